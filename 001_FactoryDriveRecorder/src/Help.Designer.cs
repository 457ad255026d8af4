using System.ComponentModel;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
	partial class Help
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Help));
			AppName = new Label();
			VersionLabel = new Label();
			CopyrightLabel = new Label();
			CloseButton = new Button();
			AppIcon = new PictureBox();
			btnActibate = new Button();
			((System.ComponentModel.ISupportInitialize)AppIcon).BeginInit();
			SuspendLayout();
			// 
			// AppName
			// 
			resources.ApplyResources(AppName, "AppName");
			AppName.Name = "AppName";
			// 
			// VersionLabel
			// 
			resources.ApplyResources(VersionLabel, "VersionLabel");
			VersionLabel.Name = "VersionLabel";
			// 
			// CopyrightLabel
			// 
			resources.ApplyResources(CopyrightLabel, "CopyrightLabel");
			CopyrightLabel.Name = "CopyrightLabel";
			// 
			// CloseButton
			// 
			resources.ApplyResources(CloseButton, "CloseButton");
			CloseButton.Name = "CloseButton";
			CloseButton.UseVisualStyleBackColor = true;
			CloseButton.Click += new System.EventHandler(CloseButton_Click);
			// 
			// AppIcon
			// 
			resources.ApplyResources(AppIcon, "AppIcon");
			AppIcon.BackgroundImage = Properties.Resources.FactroyDriveRecoder;
			AppIcon.Name = "AppIcon";
			AppIcon.TabStop = false;
			// 
			// btnActibate
			// 
			resources.ApplyResources(btnActibate, "btnActibate");
			btnActibate.Name = "btnActibate";
			btnActibate.UseVisualStyleBackColor = true;
			btnActibate.Click += new System.EventHandler(btnActibate_Click);
			// 
			// Help
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(btnActibate);
			Controls.Add(CloseButton);
			Controls.Add(AppIcon);
			Controls.Add(CopyrightLabel);
			Controls.Add(VersionLabel);
			Controls.Add(AppName);
			Name = "Help";
			Load += Help_Load;
			((System.ComponentModel.ISupportInitialize)AppIcon).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
