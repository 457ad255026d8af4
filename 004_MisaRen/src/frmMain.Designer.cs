namespace MisaRen
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            this.trackBarOffset = new System.Windows.Forms.TrackBar();
            this.trackBarMag = new System.Windows.Forms.TrackBar();
            this.numericUpDownBandWidth = new System.Windows.Forms.NumericUpDown();
            this.buttonAutoAdjust = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numericUpDownCameraCount = new System.Windows.Forms.NumericUpDown();
            this.panelCameraSetting = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelImage = new System.Windows.Forms.Panel();
            this.drawPacketAll = new MisaRen.DrawPacket();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBandWidth)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCameraCount)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(185, 16);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(77, 12);
            label1.TabIndex = 2;
            label1.Text = "Band Width[%]";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(13, 13);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(78, 12);
            label2.TabIndex = 0;
            label2.Text = "Camera Count";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Left;
            label3.Location = new System.Drawing.Point(0, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(46, 12);
            label3.TabIndex = 0;
            label3.Text = "Position";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Right;
            label4.Location = new System.Drawing.Point(969, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(76, 12);
            label4.TabIndex = 2;
            label4.Text = "Maginification";
            // 
            // trackBarOffset
            // 
            this.trackBarOffset.AutoSize = false;
            this.trackBarOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarOffset.Location = new System.Drawing.Point(46, 0);
            this.trackBarOffset.Margin = new System.Windows.Forms.Padding(2);
            this.trackBarOffset.Maximum = 50000;
            this.trackBarOffset.Name = "trackBarOffset";
            this.trackBarOffset.Size = new System.Drawing.Size(923, 49);
            this.trackBarOffset.TabIndex = 1;
            this.trackBarOffset.TickFrequency = 10000;
            this.trackBarOffset.Scroll += new System.EventHandler(this.trackBarOffset_Scroll);
            // 
            // trackBarMag
            // 
            this.trackBarMag.AutoSize = false;
            this.trackBarMag.Dock = System.Windows.Forms.DockStyle.Right;
            this.trackBarMag.Location = new System.Drawing.Point(1045, 0);
            this.trackBarMag.Margin = new System.Windows.Forms.Padding(2);
            this.trackBarMag.Maximum = 5000;
            this.trackBarMag.Minimum = 2000;
            this.trackBarMag.Name = "trackBarMag";
            this.trackBarMag.Size = new System.Drawing.Size(261, 49);
            this.trackBarMag.TabIndex = 3;
            this.trackBarMag.TickFrequency = 1000;
            this.trackBarMag.Value = 2000;
            this.trackBarMag.Scroll += new System.EventHandler(this.trackBarMag_Scroll);
            // 
            // numericUpDownBandWidth
            // 
            this.numericUpDownBandWidth.DecimalPlaces = 2;
            this.numericUpDownBandWidth.Location = new System.Drawing.Point(277, 11);
            this.numericUpDownBandWidth.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownBandWidth.Name = "numericUpDownBandWidth";
            this.numericUpDownBandWidth.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownBandWidth.TabIndex = 3;
            this.numericUpDownBandWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownBandWidth.Value = new decimal(new int[] {
            9161,
            0,
            0,
            131072});
            // 
            // buttonAutoAdjust
            // 
            this.buttonAutoAdjust.Location = new System.Drawing.Point(357, 10);
            this.buttonAutoAdjust.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAutoAdjust.Name = "buttonAutoAdjust";
            this.buttonAutoAdjust.Size = new System.Drawing.Size(92, 18);
            this.buttonAutoAdjust.TabIndex = 4;
            this.buttonAutoAdjust.Text = "Auto Adjust";
            this.buttonAutoAdjust.UseVisualStyleBackColor = true;
            this.buttonAutoAdjust.Click += new System.EventHandler(this.buttonAutoAdjust_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numericUpDownCameraCount);
            this.panel1.Controls.Add(this.buttonAutoAdjust);
            this.panel1.Controls.Add(label2);
            this.panel1.Controls.Add(label1);
            this.panel1.Controls.Add(this.numericUpDownBandWidth);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1306, 47);
            this.panel1.TabIndex = 0;
            // 
            // numericUpDownCameraCount
            // 
            this.numericUpDownCameraCount.Location = new System.Drawing.Point(97, 11);
            this.numericUpDownCameraCount.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDownCameraCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCameraCount.Name = "numericUpDownCameraCount";
            this.numericUpDownCameraCount.Size = new System.Drawing.Size(61, 19);
            this.numericUpDownCameraCount.TabIndex = 1;
            this.numericUpDownCameraCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownCameraCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownCameraCount.ValueChanged += new System.EventHandler(this.numericUpDownCameraCount_ValueChanged);
            // 
            // panelCameraSetting
            // 
            this.panelCameraSetting.AutoScroll = true;
            this.panelCameraSetting.AutoSize = true;
            this.panelCameraSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCameraSetting.Location = new System.Drawing.Point(0, 47);
            this.panelCameraSetting.Name = "panelCameraSetting";
            this.panelCameraSetting.Size = new System.Drawing.Size(1306, 0);
            this.panelCameraSetting.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.trackBarOffset);
            this.panel2.Controls.Add(label4);
            this.panel2.Controls.Add(label3);
            this.panel2.Controls.Add(this.trackBarMag);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 656);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1306, 49);
            this.panel2.TabIndex = 9;
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.drawPacketAll);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImage.Location = new System.Drawing.Point(0, 47);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(1306, 609);
            this.panelImage.TabIndex = 10;
            // 
            // drawPacketAll
            // 
            this.drawPacketAll.BackColor = System.Drawing.SystemColors.Window;
            this.drawPacketAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawPacketAll.Location = new System.Drawing.Point(0, 0);
            this.drawPacketAll.Magnification = ((uint)(1000u));
            this.drawPacketAll.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.drawPacketAll.Name = "drawPacketAll";
            this.drawPacketAll.OffsetNs = ((ulong)(0ul));
            this.drawPacketAll.Size = new System.Drawing.Size(1306, 609);
            this.drawPacketAll.TabIndex = 0;
            this.drawPacketAll.SizeChanged += new System.EventHandler(this.drawPacketAll_SizeChanged);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1306, 705);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelCameraSetting);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmMain";
            this.Text = "MisaRen";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBandWidth)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCameraCount)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar trackBarOffset;
        private System.Windows.Forms.TrackBar trackBarMag;
        private System.Windows.Forms.NumericUpDown numericUpDownBandWidth;
        private System.Windows.Forms.Button buttonAutoAdjust;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numericUpDownCameraCount;
        private System.Windows.Forms.Panel panelCameraSetting;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelImage;
        private DrawPacket drawPacketAll;
    }
}
