using System;
using System.Reflection;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
	public partial class Help : Form
	{

		private Label AppName;
		private Label VersionLabel;
		private Label CopyrightLabel;
		private PictureBox AppIcon;
		private Button CloseButton;
		private Button btnActibate;

		public Help()
		{
			InitializeComponent();
		}

		private void Help_Load(object sender, EventArgs e)
		{
			var assembly = Assembly.GetExecutingAssembly();
			AppName.Text = FactoryDriveRecorder.Properties.Resources.ProductName;
			VersionLabel.Text = GetAttribute<AssemblyFileVersionAttribute>().Version;
			CopyrightLabel.Text = GetAttribute<AssemblyCopyrightAttribute>().Copyright;

			T GetAttribute<T>() where T : Attribute
			{
				return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			// Hide leaves the form undisposed, so the same instance can be shown again.
			this.Hide();
		}

		private void btnActibate_Click(object sender, EventArgs e)
		{
			ActivateLicense.ActivateLicense.InputCode("FDR");

		}
	}
}
