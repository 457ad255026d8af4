namespace FactoryDriveRecorder
{
    partial class LiveScreenForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LiveScreenForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ToolTip help;
        private System.Windows.Forms.ComboBox recordingType;
        private System.Windows.Forms.Label triggerType;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button recordingHistoryButton;
        private System.Windows.Forms.Button settingButton;
        private System.Windows.Forms.Button pictureSavingButton;
        private System.Windows.Forms.Button recordingButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox alwaysRecordingButton;
        private System.Windows.Forms.GroupBox recordingGroupBox;
        private System.Windows.Forms.Label triggerAdditionalInfo;
        private System.ComponentModel.BackgroundWorker StreamingWorker;
        private System.ComponentModel.BackgroundWorker alwaysWorker;
        private System.ComponentModel.BackgroundWorker manualWorker;
        private System.ComponentModel.BackgroundWorker captureWorker;
        private System.ComponentModel.BackgroundWorker timeRecording;
        private System.Windows.Forms.Panel picturePanel;
        private System.Windows.Forms.PictureBox liveScreen;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.CheckBox detectCheck;
        private System.Windows.Forms.Label cameraLabel;
        private System.Windows.Forms.Label lblLicenseName;
        private System.ComponentModel.BackgroundWorker restartWorker;
    }
}
