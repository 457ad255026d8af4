using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;


namespace FactoryDriveRecorder
{
    public partial class AdvancedSetting : Form
    {
        /// <summary>
        /// Builds the settings tabs; detection interval defaults to 0.2, range 0.2–10.0.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSetting));
            settingTab = new System.Windows.Forms.TabControl();
            camera = new System.Windows.Forms.TabPage();
            cameraRegist = new System.Windows.Forms.GroupBox();
            checkRegisteredCamera = new System.Windows.Forms.ListBox();
            menu = new System.Windows.Forms.ContextMenuStrip(components);
            登録したカメラを削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cameraNo = new System.Windows.Forms.ComboBox();
            registButton = new System.Windows.Forms.Button();
            registerCameraLabel = new System.Windows.Forms.Label();
            recognizedCameraList = new System.Windows.Forms.ListBox();
            recognizedCameraLabel = new System.Windows.Forms.Label();
            cameraIndivSetting = new System.Windows.Forms.GroupBox();
            uvcFramerate = new System.Windows.Forms.ComboBox();
            whiteBalanceB = new System.Windows.Forms.NumericUpDown();
            framerate = new System.Windows.Forms.NumericUpDown();
            whiteBalanceG = new System.Windows.Forms.NumericUpDown();
            previewLayer = new System.Windows.Forms.PictureBox();
            whiteBalanceR = new System.Windows.Forms.NumericUpDown();
            whiteBalanceBLabel = new System.Windows.Forms.Label();
            StViewer = new System.Windows.Forms.Button();
            whiteBalanceGLabel = new System.Windows.Forms.Label();
            targetCamera = new System.Windows.Forms.Label();
            whiteBalanceRLabel = new System.Windows.Forms.Label();
            microSecondLabel = new System.Windows.Forms.Label();
            whiteBalanceLabel = new System.Windows.Forms.Label();
            fps = new System.Windows.Forms.Label();
            db = new System.Windows.Forms.Label();
            gain = new System.Windows.Forms.NumericUpDown();
            exposureTime = new System.Windows.Forms.NumericUpDown();
            frameRateLabel = new System.Windows.Forms.Label();
            DetailSettingLabel = new System.Windows.Forms.Label();
            GainLabel = new System.Windows.Forms.Label();
            exposureTimeLabel = new System.Windows.Forms.Label();
            recording = new System.Windows.Forms.TabPage();
            manualRecordingSettingLabel = new System.Windows.Forms.GroupBox();
            labelMinute = new System.Windows.Forms.Label();
            recordingMinutes = new System.Windows.Forms.NumericUpDown();
            manualRecordingTimeLabel = new System.Windows.Forms.Label();
            alwaysRecordingSettingLabel = new System.Windows.Forms.GroupBox();
            recordingDaysLabel = new System.Windows.Forms.Label();
            daysLabel = new System.Windows.Forms.Label();
            recordingDays = new System.Windows.Forms.NumericUpDown();
            alwaysIntervalMinuteLabel = new System.Windows.Forms.Label();
            recordingIntervalTime = new System.Windows.Forms.NumericUpDown();
            recordingIntervalTimeLabel = new System.Windows.Forms.Label();
            trigger = new System.Windows.Forms.TabPage();
            detectionConditionTrigger = new System.Windows.Forms.GroupBox();
            signalTriggerSettings = new System.Windows.Forms.Button();
            recieveTriggerLabel = new System.Windows.Forms.Label();
            recordingTarget = new System.Windows.Forms.GroupBox();
            allCameras = new System.Windows.Forms.RadioButton();
            onlyCameraEvent = new System.Windows.Forms.RadioButton();
            eventSignal = new System.Windows.Forms.GroupBox();
            triggerSignalCheck = new System.Windows.Forms.RadioButton();
            masterComparisonCheck = new System.Windows.Forms.RadioButton();
            motionDetectionCheck = new System.Windows.Forms.RadioButton();
            timeTriggerCheck = new System.Windows.Forms.RadioButton();
            recordingTime = new System.Windows.Forms.GroupBox();
            afterLabel = new System.Windows.Forms.Label();
            afterTime = new System.Windows.Forms.NumericUpDown();
            beforeLabel = new System.Windows.Forms.Label();
            beforeTime = new System.Windows.Forms.NumericUpDown();
            detectionCondition = new System.Windows.Forms.GroupBox();
            commonSetting = new System.Windows.Forms.GroupBox();
            secondLabel = new System.Windows.Forms.Label();
            detectionInterval = new System.Windows.Forms.NumericUpDown();
            detectionIntervalLabel = new System.Windows.Forms.Label();
            indivSetting = new System.Windows.Forms.GroupBox();
            percentLabel = new System.Windows.Forms.Label();
            detectDifferenceAreaRatio = new System.Windows.Forms.NumericUpDown();
            differenceAreaRatioLabel = new System.Windows.Forms.Label();
            masterPathButton = new System.Windows.Forms.Button();
            masterPath = new System.Windows.Forms.TextBox();
            masterPathLabel = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            settingPointDifferenceButton = new System.Windows.Forms.Button();
            countLabel = new System.Windows.Forms.Label();
            detectionDifference = new System.Windows.Forms.NumericUpDown();
            detectionDifferenceLabel = new System.Windows.Forms.Label();
            detectionPoint = new System.Windows.Forms.NumericUpDown();
            detectionPointLabel = new System.Windows.Forms.Label();
            triggerEventTime = new System.Windows.Forms.GroupBox();
            minuteLabel = new System.Windows.Forms.Label();
            minute = new System.Windows.Forms.NumericUpDown();
            hourLabel = new System.Windows.Forms.Label();
            hour = new System.Windows.Forms.NumericUpDown();
            save = new System.Windows.Forms.TabPage();
            DateTimeSetting = new System.Windows.Forms.GroupBox();
            dateTimeColorTrack = new System.Windows.Forms.TrackBar();
            dateTime_cameraLabel = new System.Windows.Forms.Label();
            dateTimeScale = new System.Windows.Forms.NumericUpDown();
            dateTimeScaleLabel = new System.Windows.Forms.Label();
            dateTimePositionLabel = new System.Windows.Forms.Label();
            dateTimeColorLabel = new System.Windows.Forms.Label();
            dateTime_camera8 = new System.Windows.Forms.RadioButton();
            dateTimePosition = new System.Windows.Forms.ComboBox();
            colorBoxDateTime = new System.Windows.Forms.PictureBox();
            colorDateTime = new System.Windows.Forms.Button();
            dateTime_camera7 = new System.Windows.Forms.RadioButton();
            dateTime_camera6 = new System.Windows.Forms.RadioButton();
            dateTime_camera5 = new System.Windows.Forms.RadioButton();
            dateTime_camera4 = new System.Windows.Forms.RadioButton();
            dateTime_camera3 = new System.Windows.Forms.RadioButton();
            dateTime_camera2 = new System.Windows.Forms.RadioButton();
            dateTime_camera1 = new System.Windows.Forms.RadioButton();
            videoSavingPath = new System.Windows.Forms.GroupBox();
            videoSavingFolderLabel = new System.Windows.Forms.Label();
            videoSavingNameLabel = new System.Windows.Forms.Label();
            videoFileName = new System.Windows.Forms.TextBox();
            moviePathButton = new System.Windows.Forms.Button();
            videoSavingFolder = new System.Windows.Forms.TextBox();
            imageSavingPath = new System.Windows.Forms.GroupBox();
            imageSavingFolderLabel = new System.Windows.Forms.Label();
            imageFileName = new System.Windows.Forms.TextBox();
            imageSavingNameLabel = new System.Windows.Forms.Label();
            imageSavingFolder = new System.Windows.Forms.TextBox();
            imagePathButton = new System.Windows.Forms.Button();
            imageSavingTypeLabel = new System.Windows.Forms.Label();
            imageType = new System.Windows.Forms.DomainUpDown();
            HTMLSavingPath = new System.Windows.Forms.GroupBox();
            HTMLPathButton = new System.Windows.Forms.Button();
            HTMLSavingFolder = new System.Windows.Forms.TextBox();
            HTMLSavingFolderLabel = new System.Windows.Forms.Label();
            connect = new System.Windows.Forms.TabPage();
            inputShow = new System.Windows.Forms.GroupBox();
            inputTrack = new System.Windows.Forms.TrackBar();
            input_cameraLabel = new System.Windows.Forms.Label();
            inputScale = new System.Windows.Forms.NumericUpDown();
            inputScaleLabel = new System.Windows.Forms.Label();
            inputAddString = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            inputPort = new System.Windows.Forms.ComboBox();
            inputPortLabel = new System.Windows.Forms.Label();
            inputPositionLabel = new System.Windows.Forms.Label();
            input_camera5 = new System.Windows.Forms.RadioButton();
            input_camera4 = new System.Windows.Forms.RadioButton();
            inputColorLabel = new System.Windows.Forms.Label();
            input_camera6 = new System.Windows.Forms.RadioButton();
            input_camera3 = new System.Windows.Forms.RadioButton();
            input_camera8 = new System.Windows.Forms.RadioButton();
            input_camera7 = new System.Windows.Forms.RadioButton();
            input_camera2 = new System.Windows.Forms.RadioButton();
            inputPosition = new System.Windows.Forms.ComboBox();
            colorInput = new System.Windows.Forms.Button();
            input_camera1 = new System.Windows.Forms.RadioButton();
            colorBoxInput = new System.Windows.Forms.PictureBox();
            TCPInputSetting = new System.Windows.Forms.GroupBox();
            recieveIPAddress = new System.Windows.Forms.ComboBox();
            recieveIPLabel = new System.Windows.Forms.Label();
            recievePortNumber = new System.Windows.Forms.NumericUpDown();
            recievePortNumberLabel = new System.Windows.Forms.Label();
            TCPOutputSetting = new System.Windows.Forms.GroupBox();
            sendPortNumber = new System.Windows.Forms.NumericUpDown();
            IPAddress = new System.Windows.Forms.TextBox();
            sendPortNumberLabel = new System.Windows.Forms.Label();
            IPAddressLabel = new System.Windows.Forms.Label();
            startup = new System.Windows.Forms.TabPage();
            recordingAtStartupSetting = new System.Windows.Forms.GroupBox();
            recordingAtStartup = new System.Windows.Forms.CheckBox();
            cameraKind = new System.Windows.Forms.GroupBox();
            uvc = new System.Windows.Forms.RadioButton();
            gigeUSB = new System.Windows.Forms.RadioButton();
            languageSetting = new System.Windows.Forms.GroupBox();
            english = new System.Windows.Forms.RadioButton();
            japanese = new System.Windows.Forms.RadioButton();
            cancelButton = new System.Windows.Forms.Button();
            applyButton = new System.Windows.Forms.Button();
            info = new System.Windows.Forms.ToolTip(components);
            CameraPreviewWorker = new System.ComponentModel.BackgroundWorker();
            colorDialogDateTime = new System.Windows.Forms.ColorDialog();
            colorDialogInput = new System.Windows.Forms.ColorDialog();
            settingTab.SuspendLayout();
            camera.SuspendLayout();
            cameraRegist.SuspendLayout();
            menu.SuspendLayout();
            cameraIndivSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(whiteBalanceB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(framerate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(whiteBalanceG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(previewLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(whiteBalanceR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(exposureTime)).BeginInit();
            recording.SuspendLayout();
            manualRecordingSettingLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(recordingMinutes)).BeginInit();
            alwaysRecordingSettingLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(recordingDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(recordingIntervalTime)).BeginInit();
            trigger.SuspendLayout();
            detectionConditionTrigger.SuspendLayout();
            recordingTarget.SuspendLayout();
            eventSignal.SuspendLayout();
            recordingTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(afterTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(beforeTime)).BeginInit();
            detectionCondition.SuspendLayout();
            commonSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(detectionInterval)).BeginInit();
            indivSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(detectDifferenceAreaRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(detectionDifference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(detectionPoint)).BeginInit();
            triggerEventTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(minute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(hour)).BeginInit();
            save.SuspendLayout();
            DateTimeSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateTimeColorTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateTimeScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(colorBoxDateTime)).BeginInit();
            videoSavingPath.SuspendLayout();
            imageSavingPath.SuspendLayout();
            HTMLSavingPath.SuspendLayout();
            connect.SuspendLayout();
            inputShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(inputTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(inputScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(colorBoxInput)).BeginInit();
            TCPInputSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(recievePortNumber)).BeginInit();
            TCPOutputSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(sendPortNumber)).BeginInit();
            startup.SuspendLayout();
            recordingAtStartupSetting.SuspendLayout();
            cameraKind.SuspendLayout();
            languageSetting.SuspendLayout();
            SuspendLayout();
            // 
            // settingTab
            // 
            resources.ApplyResources(settingTab, "settingTab");
            settingTab.Controls.Add(camera);
            settingTab.Controls.Add(recording);
            settingTab.Controls.Add(trigger);
            settingTab.Controls.Add(save);
            settingTab.Controls.Add(connect);
            settingTab.Controls.Add(startup);
            settingTab.Name = "settingTab";
            settingTab.SelectedIndex = 0;
            settingTab.SelectedIndexChanged += new System.EventHandler(settingTab_SelectedIndexChanged);
            // 
            // camera
            // 
            resources.ApplyResources(camera, "camera");
            camera.BackColor = System.Drawing.SystemColors.Window;
            camera.Controls.Add(cameraRegist);
            camera.Controls.Add(cameraIndivSetting);
            camera.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            camera.Name = "camera";
            // 
            // cameraRegist
            // 
            resources.ApplyResources(cameraRegist, "cameraRegist");
            cameraRegist.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            cameraRegist.Controls.Add(checkRegisteredCamera);
            cameraRegist.Controls.Add(cameraNo);
            cameraRegist.Controls.Add(registButton);
            cameraRegist.Controls.Add(registerCameraLabel);
            cameraRegist.Controls.Add(recognizedCameraList);
            cameraRegist.Controls.Add(recognizedCameraLabel);
            cameraRegist.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            cameraRegist.Name = "cameraRegist";
            cameraRegist.TabStop = false;
            // 
            // checkRegisteredCamera
            // 
            checkRegisteredCamera.ContextMenuStrip = menu;
            resources.ApplyResources(checkRegisteredCamera, "checkRegisteredCamera");
            checkRegisteredCamera.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            checkRegisteredCamera.FormattingEnabled = true;
            checkRegisteredCamera.Name = "checkRegisteredCamera";
            // 
            // menu
            // 
            menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            登録したカメラを削除ToolStripMenuItem});
            menu.Name = "menu";
            resources.ApplyResources(menu, "menu");
            // 
            // 登録したカメラを削除ToolStripMenuItem
            // 
            登録したカメラを削除ToolStripMenuItem.Name = "登録したカメラを削除ToolStripMenuItem";
            resources.ApplyResources(登録したカメラを削除ToolStripMenuItem, "登録したカメラを削除ToolStripMenuItem");
            登録したカメラを削除ToolStripMenuItem.Click += new System.EventHandler(登録したカメラを削除ToolStripMenuItem_Click);
            // 
            // cameraNo
            // 
            resources.ApplyResources(cameraNo, "cameraNo");
            cameraNo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            cameraNo.FormattingEnabled = true;
            cameraNo.Items.AddRange(new object[] {
            resources.GetString("cameraNo.Items"),
            resources.GetString("cameraNo.Items1"),
            resources.GetString("cameraNo.Items2"),
            resources.GetString("cameraNo.Items3"),
            resources.GetString("cameraNo.Items4"),
            resources.GetString("cameraNo.Items5"),
            resources.GetString("cameraNo.Items6"),
            resources.GetString("cameraNo.Items7")});
            cameraNo.Name = "cameraNo";
            cameraNo.SelectedIndexChanged += new System.EventHandler(cameraNo_SelectedIndexChanged);
            // 
            // registButton
            // 
            registButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(registButton, "registButton");
            registButton.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            registButton.Name = "registButton";
            registButton.UseVisualStyleBackColor = false;
            registButton.Click += new System.EventHandler(registButton_Click);
            // 
            // registerCameraLabel
            // 
            resources.ApplyResources(registerCameraLabel, "registerCameraLabel");
            registerCameraLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            registerCameraLabel.Name = "registerCameraLabel";
            // 
            // recognizedCameraList
            // 
            resources.ApplyResources(recognizedCameraList, "recognizedCameraList");
            recognizedCameraList.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            recognizedCameraList.FormattingEnabled = true;
            recognizedCameraList.Name = "recognizedCameraList";
            // 
            // recognizedCameraLabel
            // 
            resources.ApplyResources(recognizedCameraLabel, "recognizedCameraLabel");
            recognizedCameraLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            recognizedCameraLabel.Name = "recognizedCameraLabel";
            // 
            // cameraIndivSetting
            // 
            resources.ApplyResources(cameraIndivSetting, "cameraIndivSetting");
            cameraIndivSetting.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            cameraIndivSetting.Controls.Add(uvcFramerate);
            cameraIndivSetting.Controls.Add(whiteBalanceB);
            cameraIndivSetting.Controls.Add(framerate);
            cameraIndivSetting.Controls.Add(whiteBalanceG);
            cameraIndivSetting.Controls.Add(previewLayer);
            cameraIndivSetting.Controls.Add(whiteBalanceR);
            cameraIndivSetting.Controls.Add(whiteBalanceBLabel);
            cameraIndivSetting.Controls.Add(StViewer);
            cameraIndivSetting.Controls.Add(whiteBalanceGLabel);
            cameraIndivSetting.Controls.Add(targetCamera);
            cameraIndivSetting.Controls.Add(whiteBalanceRLabel);
            cameraIndivSetting.Controls.Add(microSecondLabel);
            cameraIndivSetting.Controls.Add(whiteBalanceLabel);
            cameraIndivSetting.Controls.Add(fps);
            cameraIndivSetting.Controls.Add(db);
            cameraIndivSetting.Controls.Add(gain);
            cameraIndivSetting.Controls.Add(exposureTime);
            cameraIndivSetting.Controls.Add(frameRateLabel);
            cameraIndivSetting.Controls.Add(DetailSettingLabel);
            cameraIndivSetting.Controls.Add(GainLabel);
            cameraIndivSetting.Controls.Add(exposureTimeLabel);
            cameraIndivSetting.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            cameraIndivSetting.Name = "cameraIndivSetting";
            cameraIndivSetting.TabStop = false;
            // 
            // uvcFramerate
            // 
            uvcFramerate.BackColor = System.Drawing.SystemColors.Window;
            uvcFramerate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(uvcFramerate, "uvcFramerate");
            uvcFramerate.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            uvcFramerate.FormatString = "N0";
            uvcFramerate.FormattingEnabled = true;
            uvcFramerate.Name = "uvcFramerate";
            uvcFramerate.SelectedValueChanged += new System.EventHandler(uvcFramerate_SelectedValueChanged);
            // 
            // whiteBalanceB
            // 
            resources.ApplyResources(whiteBalanceB, "whiteBalanceB");
            whiteBalanceB.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            whiteBalanceB.Maximum = new decimal(new int[] {
            511,
            0,
            0,
            0});
            whiteBalanceB.Name = "whiteBalanceB";
            whiteBalanceB.Value = new decimal(new int[] {
            122,
            0,
            0,
            0});
            whiteBalanceB.ValueChanged += new System.EventHandler(whiteBalance_ValueChanged);
            // 
            // framerate
            // 
            resources.ApplyResources(framerate, "framerate");
            framerate.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            framerate.Maximum = new decimal(new int[] {
            900000000,
            0,
            0,
            0});
            framerate.Name = "framerate";
            framerate.ValueChanged += new System.EventHandler(framerate_ValueChanged);
            // 
            // whiteBalanceG
            // 
            resources.ApplyResources(whiteBalanceG, "whiteBalanceG");
            whiteBalanceG.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            whiteBalanceG.Maximum = new decimal(new int[] {
            511,
            0,
            0,
            0});
            whiteBalanceG.Name = "whiteBalanceG";
            whiteBalanceG.Value = new decimal(new int[] {
            122,
            0,
            0,
            0});
            whiteBalanceG.ValueChanged += new System.EventHandler(whiteBalance_ValueChanged);
            // 
            // previewLayer
            // 
            resources.ApplyResources(previewLayer, "previewLayer");
            previewLayer.BackColor = System.Drawing.Color.Transparent;
            previewLayer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            previewLayer.Name = "previewLayer";
            previewLayer.TabStop = false;
            // 
            // whiteBalanceR
            // 
            resources.ApplyResources(whiteBalanceR, "whiteBalanceR");
            whiteBalanceR.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            whiteBalanceR.Maximum = new decimal(new int[] {
            511,
            0,
            0,
            0});
            whiteBalanceR.Name = "whiteBalanceR";
            whiteBalanceR.Value = new decimal(new int[] {
            122,
            0,
            0,
            0});
            whiteBalanceR.ValueChanged += new System.EventHandler(whiteBalance_ValueChanged);
            // 
            // whiteBalanceBLabel
            // 
            resources.ApplyResources(whiteBalanceBLabel, "whiteBalanceBLabel");
            whiteBalanceBLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            whiteBalanceBLabel.Name = "whiteBalanceBLabel";
            // 
            // StViewer
            // 
            StViewer.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(StViewer, "StViewer");
            StViewer.Name = "StViewer";
            StViewer.UseVisualStyleBackColor = false;
            StViewer.Click += new System.EventHandler(StViewer_Click);
            // 
            // whiteBalanceGLabel
            // 
            resources.ApplyResources(whiteBalanceGLabel, "whiteBalanceGLabel");
            whiteBalanceGLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            whiteBalanceGLabel.Name = "whiteBalanceGLabel";
            // 
            // targetCamera
            // 
            resources.ApplyResources(targetCamera, "targetCamera");
            targetCamera.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            targetCamera.Name = "targetCamera";
            // 
            // whiteBalanceRLabel
            // 
            resources.ApplyResources(whiteBalanceRLabel, "whiteBalanceRLabel");
            whiteBalanceRLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            whiteBalanceRLabel.Name = "whiteBalanceRLabel";
            // 
            // microSecondLabel
            // 
            resources.ApplyResources(microSecondLabel, "microSecondLabel");
            microSecondLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            microSecondLabel.Name = "microSecondLabel";
            // 
            // whiteBalanceLabel
            // 
            resources.ApplyResources(whiteBalanceLabel, "whiteBalanceLabel");
            whiteBalanceLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            whiteBalanceLabel.Name = "whiteBalanceLabel";
            // 
            // fps
            // 
            resources.ApplyResources(fps, "fps");
            fps.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            fps.Name = "fps";
            // 
            // db
            // 
            resources.ApplyResources(db, "db");
            db.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            db.Name = "db";
            // 
            // gain
            // 
            resources.ApplyResources(gain, "gain");
            gain.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            gain.Maximum = new decimal(new int[] {
            900000000,
            0,
            0,
            0});
            gain.Name = "gain";
            gain.ValueChanged += new System.EventHandler(gain_ValueChanged);
            // 
            // exposureTime
            // 
            resources.ApplyResources(exposureTime, "exposureTime");
            exposureTime.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            exposureTime.Maximum = new decimal(new int[] {
            900000000,
            0,
            0,
            0});
            exposureTime.Name = "exposureTime";
            exposureTime.Value = new decimal(new int[] {
            122,
            0,
            0,
            0});
            exposureTime.ValueChanged += new System.EventHandler(exposureTime_ValueChanged);
            // 
            // frameRateLabel
            // 
            resources.ApplyResources(frameRateLabel, "frameRateLabel");
            frameRateLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            frameRateLabel.Name = "frameRateLabel";
            // 
            // DetailSettingLabel
            // 
            resources.ApplyResources(DetailSettingLabel, "DetailSettingLabel");
            DetailSettingLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            DetailSettingLabel.Name = "DetailSettingLabel";
            // 
            // GainLabel
            // 
            resources.ApplyResources(GainLabel, "GainLabel");
            GainLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            GainLabel.Name = "GainLabel";
            // 
            // exposureTimeLabel
            // 
            resources.ApplyResources(exposureTimeLabel, "exposureTimeLabel");
            exposureTimeLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            exposureTimeLabel.Name = "exposureTimeLabel";
            // 
            // recording
            // 
            resources.ApplyResources(recording, "recording");
            recording.Controls.Add(manualRecordingSettingLabel);
            recording.Controls.Add(alwaysRecordingSettingLabel);
            recording.Name = "recording";
            recording.UseVisualStyleBackColor = true;
            // 
            // manualRecordingSettingLabel
            // 
            resources.ApplyResources(manualRecordingSettingLabel, "manualRecordingSettingLabel");
            manualRecordingSettingLabel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            manualRecordingSettingLabel.Controls.Add(labelMinute);
            manualRecordingSettingLabel.Controls.Add(recordingMinutes);
            manualRecordingSettingLabel.Controls.Add(manualRecordingTimeLabel);
            manualRecordingSettingLabel.Name = "manualRecordingSettingLabel";
            manualRecordingSettingLabel.TabStop = false;
            // 
            // labelMinute
            // 
            resources.ApplyResources(labelMinute, "labelMinute");
            labelMinute.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            labelMinute.Name = "labelMinute";
            // 
            // recordingMinutes
            // 
            resources.ApplyResources(recordingMinutes, "recordingMinutes");
            recordingMinutes.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            recordingMinutes.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            recordingMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            recordingMinutes.Name = "recordingMinutes";
            recordingMinutes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // manualRecordingTimeLabel
            // 
            resources.ApplyResources(manualRecordingTimeLabel, "manualRecordingTimeLabel");
            manualRecordingTimeLabel.Name = "manualRecordingTimeLabel";
            // 
            // alwaysRecordingSettingLabel
            // 
            resources.ApplyResources(alwaysRecordingSettingLabel, "alwaysRecordingSettingLabel");
            alwaysRecordingSettingLabel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            alwaysRecordingSettingLabel.Controls.Add(recordingDaysLabel);
            alwaysRecordingSettingLabel.Controls.Add(daysLabel);
            alwaysRecordingSettingLabel.Controls.Add(recordingDays);
            alwaysRecordingSettingLabel.Controls.Add(alwaysIntervalMinuteLabel);
            alwaysRecordingSettingLabel.Controls.Add(recordingIntervalTime);
            alwaysRecordingSettingLabel.Controls.Add(recordingIntervalTimeLabel);
            alwaysRecordingSettingLabel.Name = "alwaysRecordingSettingLabel";
            alwaysRecordingSettingLabel.TabStop = false;
            // 
            // recordingDaysLabel
            // 
            resources.ApplyResources(recordingDaysLabel, "recordingDaysLabel");
            recordingDaysLabel.Name = "recordingDaysLabel";
            // 
            // daysLabel
            // 
            resources.ApplyResources(daysLabel, "daysLabel");
            daysLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            daysLabel.Name = "daysLabel";
            // 
            // recordingDays
            // 
            resources.ApplyResources(recordingDays, "recordingDays");
            recordingDays.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            recordingDays.Maximum = new decimal(new int[] {
            366,
            0,
            0,
            0});
            recordingDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            recordingDays.Name = "recordingDays";
            recordingDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // alwaysIntervalMinuteLabel
            // 
            resources.ApplyResources(alwaysIntervalMinuteLabel, "alwaysIntervalMinuteLabel");
            alwaysIntervalMinuteLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            alwaysIntervalMinuteLabel.Name = "alwaysIntervalMinuteLabel";
            // 
            // recordingIntervalTime
            // 
            resources.ApplyResources(recordingIntervalTime, "recordingIntervalTime");
            recordingIntervalTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            recordingIntervalTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            recordingIntervalTime.Name = "recordingIntervalTime";
            recordingIntervalTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // recordingIntervalTimeLabel
            // 
            resources.ApplyResources(recordingIntervalTimeLabel, "recordingIntervalTimeLabel");
            recordingIntervalTimeLabel.Name = "recordingIntervalTimeLabel";
            // 
            // trigger
            // 
            resources.ApplyResources(trigger, "trigger");
            trigger.BackColor = System.Drawing.SystemColors.Window;
            trigger.Controls.Add(detectionConditionTrigger);
            trigger.Controls.Add(recordingTarget);
            trigger.Controls.Add(eventSignal);
            trigger.Controls.Add(recordingTime);
            trigger.Controls.Add(detectionCondition);
            trigger.Controls.Add(triggerEventTime);
            trigger.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            trigger.Name = "trigger";
            // 
            // detectionConditionTrigger
            // 
            resources.ApplyResources(detectionConditionTrigger, "detectionConditionTrigger");
            detectionConditionTrigger.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            detectionConditionTrigger.Controls.Add(signalTriggerSettings);
            detectionConditionTrigger.Controls.Add(recieveTriggerLabel);
            detectionConditionTrigger.Name = "detectionConditionTrigger";
            detectionConditionTrigger.TabStop = false;
            // 
            // signalTriggerSettings
            // 
            signalTriggerSettings.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(signalTriggerSettings, "signalTriggerSettings");
            signalTriggerSettings.Name = "signalTriggerSettings";
            signalTriggerSettings.UseVisualStyleBackColor = false;
            signalTriggerSettings.Click += new System.EventHandler(signalTriggerSettings_Click);
            // 
            // recieveTriggerLabel
            // 
            resources.ApplyResources(recieveTriggerLabel, "recieveTriggerLabel");
            recieveTriggerLabel.Name = "recieveTriggerLabel";
            // 
            // recordingTarget
            // 
            resources.ApplyResources(recordingTarget, "recordingTarget");
            recordingTarget.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            recordingTarget.Controls.Add(allCameras);
            recordingTarget.Controls.Add(onlyCameraEvent);
            recordingTarget.Name = "recordingTarget";
            recordingTarget.TabStop = false;
            // 
            // allCameras
            // 
            resources.ApplyResources(allCameras, "allCameras");
            allCameras.Name = "allCameras";
            allCameras.TabStop = true;
            allCameras.UseVisualStyleBackColor = true;
            allCameras.CheckedChanged += new System.EventHandler(allCameras_CheckedChanged);
            // 
            // onlyCameraEvent
            // 
            resources.ApplyResources(onlyCameraEvent, "onlyCameraEvent");
            onlyCameraEvent.Name = "onlyCameraEvent";
            onlyCameraEvent.TabStop = true;
            onlyCameraEvent.UseVisualStyleBackColor = true;
            onlyCameraEvent.CheckedChanged += new System.EventHandler(onlyCameraEvent_CheckedChanged);
            // 
            // eventSignal
            // 
            eventSignal.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            eventSignal.Controls.Add(triggerSignalCheck);
            eventSignal.Controls.Add(masterComparisonCheck);
            eventSignal.Controls.Add(motionDetectionCheck);
            eventSignal.Controls.Add(timeTriggerCheck);
            resources.ApplyResources(eventSignal, "eventSignal");
            eventSignal.Name = "eventSignal";
            eventSignal.TabStop = false;
            // 
            // triggerSignalCheck
            // 
            resources.ApplyResources(triggerSignalCheck, "triggerSignalCheck");
            triggerSignalCheck.Name = "triggerSignalCheck";
            triggerSignalCheck.TabStop = true;
            triggerSignalCheck.UseVisualStyleBackColor = true;
            triggerSignalCheck.CheckedChanged += new System.EventHandler(triggerSignal_CheckedChanged);
            // 
            // masterComparisonCheck
            // 
            resources.ApplyResources(masterComparisonCheck, "masterComparisonCheck");
            masterComparisonCheck.Name = "masterComparisonCheck";
            masterComparisonCheck.TabStop = true;
            masterComparisonCheck.UseVisualStyleBackColor = true;
            masterComparisonCheck.CheckedChanged += new System.EventHandler(masterComparisonCheck_CheckedChanged);
            // 
            // motionDetectionCheck
            // 
            resources.ApplyResources(motionDetectionCheck, "motionDetectionCheck");
            motionDetectionCheck.Name = "motionDetectionCheck";
            motionDetectionCheck.TabStop = true;
            motionDetectionCheck.UseVisualStyleBackColor = true;
            motionDetectionCheck.CheckedChanged += new System.EventHandler(motionDetectionCheck_CheckedChanged);
            // 
            // timeTriggerCheck
            // 
            resources.ApplyResources(timeTriggerCheck, "timeTriggerCheck");
            timeTriggerCheck.Name = "timeTriggerCheck";
            timeTriggerCheck.TabStop = true;
            timeTriggerCheck.UseVisualStyleBackColor = true;
            timeTriggerCheck.CheckedChanged += new System.EventHandler(timeTriggerCheck_CheckedChanged);
            // 
            // recordingTime
            // 
            resources.ApplyResources(recordingTime, "recordingTime");
            recordingTime.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            recordingTime.Controls.Add(afterLabel);
            recordingTime.Controls.Add(afterTime);
            recordingTime.Controls.Add(beforeLabel);
            recordingTime.Controls.Add(beforeTime);
            recordingTime.Name = "recordingTime";
            recordingTime.TabStop = false;
            // 
            // afterLabel
            // 
            resources.ApplyResources(afterLabel, "afterLabel");
            afterLabel.Name = "afterLabel";
            // 
            // afterTime
            // 
            resources.ApplyResources(afterTime, "afterTime");
            afterTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            afterTime.Name = "afterTime";
            afterTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            afterTime.ValueChanged += new System.EventHandler(afterTime_ValueChanged);
            // 
            // beforeLabel
            // 
            resources.ApplyResources(beforeLabel, "beforeLabel");
            beforeLabel.Name = "beforeLabel";
            // 
            // beforeTime
            // 
            resources.ApplyResources(beforeTime, "beforeTime");
            beforeTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            beforeTime.Name = "beforeTime";
            beforeTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            beforeTime.ValueChanged += new System.EventHandler(beforeTime_ValueChanged);
            // 
            // detectionCondition
            // 
            resources.ApplyResources(detectionCondition, "detectionCondition");
            detectionCondition.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            detectionCondition.Controls.Add(commonSetting);
            detectionCondition.Controls.Add(indivSetting);
            detectionCondition.Name = "detectionCondition";
            detectionCondition.TabStop = false;
            // 
            // commonSetting
            // 
            resources.ApplyResources(commonSetting, "commonSetting");
            commonSetting.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            commonSetting.Controls.Add(secondLabel);
            commonSetting.Controls.Add(detectionInterval);
            commonSetting.Controls.Add(detectionIntervalLabel);
            commonSetting.Name = "commonSetting";
            commonSetting.TabStop = false;
            // 
            // secondLabel
            // 
            resources.ApplyResources(secondLabel, "secondLabel");
            secondLabel.Name = "secondLabel";
            // 
            // detectionInterval
            // 
            detectionInterval.DecimalPlaces = 1;
            resources.ApplyResources(detectionInterval, "detectionInterval");
            detectionInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            detectionInterval.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            detectionInterval.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            detectionInterval.Name = "detectionInterval";
            detectionInterval.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            // 
            // detectionIntervalLabel
            // 
            resources.ApplyResources(detectionIntervalLabel, "detectionIntervalLabel");
            detectionIntervalLabel.Name = "detectionIntervalLabel";
            // 
            // indivSetting
            // 
            resources.ApplyResources(indivSetting, "indivSetting");
            indivSetting.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            indivSetting.Controls.Add(percentLabel);
            indivSetting.Controls.Add(detectDifferenceAreaRatio);
            indivSetting.Controls.Add(differenceAreaRatioLabel);
            indivSetting.Controls.Add(masterPathButton);
            indivSetting.Controls.Add(masterPath);
            indivSetting.Controls.Add(masterPathLabel);
            indivSetting.Controls.Add(label1);
            indivSetting.Controls.Add(settingPointDifferenceButton);
            indivSetting.Controls.Add(countLabel);
            indivSetting.Controls.Add(detectionDifference);
            indivSetting.Controls.Add(detectionDifferenceLabel);
            indivSetting.Controls.Add(detectionPoint);
            indivSetting.Controls.Add(detectionPointLabel);
            indivSetting.Name = "indivSetting";
            indivSetting.TabStop = false;
            // 
            // percentLabel
            // 
            resources.ApplyResources(percentLabel, "percentLabel");
            percentLabel.Name = "percentLabel";
            // 
            // detectDifferenceAreaRatio
            // 
            resources.ApplyResources(detectDifferenceAreaRatio, "detectDifferenceAreaRatio");
            detectDifferenceAreaRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            detectDifferenceAreaRatio.Name = "detectDifferenceAreaRatio";
            detectDifferenceAreaRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            detectDifferenceAreaRatio.ValueChanged += new System.EventHandler(detectDifferenceAreaRatio_ValueChanged);
            // 
            // differenceAreaRatioLabel
            // 
            resources.ApplyResources(differenceAreaRatioLabel, "differenceAreaRatioLabel");
            differenceAreaRatioLabel.Name = "differenceAreaRatioLabel";
            // 
            // masterPathButton
            // 
            masterPathButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(masterPathButton, "masterPathButton");
            masterPathButton.Name = "masterPathButton";
            masterPathButton.UseVisualStyleBackColor = false;
            masterPathButton.Click += new System.EventHandler(masterPathButton_Click);
            // 
            // masterPath
            // 
            resources.ApplyResources(masterPath, "masterPath");
            masterPath.Name = "masterPath";
            masterPath.ReadOnly = true;
            masterPath.TabStop = false;
            // 
            // masterPathLabel
            // 
            resources.ApplyResources(masterPathLabel, "masterPathLabel");
            masterPathLabel.Name = "masterPathLabel";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // settingPointDifferenceButton
            // 
            settingPointDifferenceButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(settingPointDifferenceButton, "settingPointDifferenceButton");
            settingPointDifferenceButton.Name = "settingPointDifferenceButton";
            settingPointDifferenceButton.UseVisualStyleBackColor = false;
            settingPointDifferenceButton.Click += new System.EventHandler(settingPointDifferenceButton_Click);
            // 
            // countLabel
            // 
            resources.ApplyResources(countLabel, "countLabel");
            countLabel.Name = "countLabel";
            // 
            // detectionDifference
            // 
            resources.ApplyResources(detectionDifference, "detectionDifference");
            detectionDifference.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            detectionDifference.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            detectionDifference.Name = "detectionDifference";
            detectionDifference.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            detectionDifference.ValueChanged += new System.EventHandler(detectionDifference_ValueChanged);
            // 
            // detectionDifferenceLabel
            // 
            resources.ApplyResources(detectionDifferenceLabel, "detectionDifferenceLabel");
            detectionDifferenceLabel.Name = "detectionDifferenceLabel";
            // 
            // detectionPoint
            // 
            resources.ApplyResources(detectionPoint, "detectionPoint");
            detectionPoint.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            detectionPoint.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            detectionPoint.Name = "detectionPoint";
            detectionPoint.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            detectionPoint.ValueChanged += new System.EventHandler(detectionPoint_ValueChanged);
            // 
            // detectionPointLabel
            // 
            resources.ApplyResources(detectionPointLabel, "detectionPointLabel");
            detectionPointLabel.Name = "detectionPointLabel";
            // 
            // triggerEventTime
            // 
            resources.ApplyResources(triggerEventTime, "triggerEventTime");
            triggerEventTime.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            triggerEventTime.Controls.Add(minuteLabel);
            triggerEventTime.Controls.Add(minute);
            triggerEventTime.Controls.Add(hourLabel);
            triggerEventTime.Controls.Add(hour);
            triggerEventTime.Name = "triggerEventTime";
            triggerEventTime.TabStop = false;
            // 
            // minuteLabel
            // 
            resources.ApplyResources(minuteLabel, "minuteLabel");
            minuteLabel.Name = "minuteLabel";
            // 
            // minute
            // 
            resources.ApplyResources(minute, "minute");
            minute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            minute.Name = "minute";
            // 
            // hourLabel
            // 
            resources.ApplyResources(hourLabel, "hourLabel");
            hourLabel.Name = "hourLabel";
            // 
            // hour
            // 
            resources.ApplyResources(hour, "hour");
            hour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            hour.Name = "hour";
            // 
            // save
            // 
            resources.ApplyResources(save, "save");
            save.BackColor = System.Drawing.SystemColors.Window;
            save.Controls.Add(DateTimeSetting);
            save.Controls.Add(videoSavingPath);
            save.Controls.Add(imageSavingPath);
            save.Controls.Add(HTMLSavingPath);
            save.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            save.Name = "save";
            // 
            // DateTimeSetting
            // 
            DateTimeSetting.Controls.Add(dateTimeColorTrack);
            DateTimeSetting.Controls.Add(dateTime_cameraLabel);
            DateTimeSetting.Controls.Add(dateTimeScale);
            DateTimeSetting.Controls.Add(dateTimeScaleLabel);
            DateTimeSetting.Controls.Add(dateTimePositionLabel);
            DateTimeSetting.Controls.Add(dateTimeColorLabel);
            DateTimeSetting.Controls.Add(dateTime_camera8);
            DateTimeSetting.Controls.Add(dateTimePosition);
            DateTimeSetting.Controls.Add(colorBoxDateTime);
            DateTimeSetting.Controls.Add(colorDateTime);
            DateTimeSetting.Controls.Add(dateTime_camera7);
            DateTimeSetting.Controls.Add(dateTime_camera6);
            DateTimeSetting.Controls.Add(dateTime_camera5);
            DateTimeSetting.Controls.Add(dateTime_camera4);
            DateTimeSetting.Controls.Add(dateTime_camera3);
            DateTimeSetting.Controls.Add(dateTime_camera2);
            DateTimeSetting.Controls.Add(dateTime_camera1);
            resources.ApplyResources(DateTimeSetting, "DateTimeSetting");
            DateTimeSetting.Name = "DateTimeSetting";
            DateTimeSetting.TabStop = false;
            // 
            // dateTimeColorTrack
            // 
            resources.ApplyResources(dateTimeColorTrack, "dateTimeColorTrack");
            dateTimeColorTrack.LargeChange = 1;
            dateTimeColorTrack.Maximum = 255;
            dateTimeColorTrack.Name = "dateTimeColorTrack";
            dateTimeColorTrack.TickStyle = System.Windows.Forms.TickStyle.None;
            dateTimeColorTrack.Scroll += new System.EventHandler(dateTimeColorTrack_Scroll);
            // 
            // dateTime_cameraLabel
            // 
            resources.ApplyResources(dateTime_cameraLabel, "dateTime_cameraLabel");
            dateTime_cameraLabel.Name = "dateTime_cameraLabel";
            // 
            // dateTimeScale
            // 
            dateTimeScale.DecimalPlaces = 1;
            resources.ApplyResources(dateTimeScale, "dateTimeScale");
            dateTimeScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            dateTimeScale.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            dateTimeScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            dateTimeScale.Name = "dateTimeScale";
            dateTimeScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            dateTimeScale.ValueChanged += new System.EventHandler(dateTimeScale_ValueChanged);
            // 
            // dateTimeScaleLabel
            // 
            resources.ApplyResources(dateTimeScaleLabel, "dateTimeScaleLabel");
            dateTimeScaleLabel.Name = "dateTimeScaleLabel";
            // 
            // dateTimePositionLabel
            // 
            resources.ApplyResources(dateTimePositionLabel, "dateTimePositionLabel");
            dateTimePositionLabel.Name = "dateTimePositionLabel";
            // 
            // dateTimeColorLabel
            // 
            resources.ApplyResources(dateTimeColorLabel, "dateTimeColorLabel");
            dateTimeColorLabel.Name = "dateTimeColorLabel";
            // 
            // dateTime_camera8
            // 
            resources.ApplyResources(dateTime_camera8, "dateTime_camera8");
            dateTime_camera8.Name = "dateTime_camera8";
            dateTime_camera8.TabStop = true;
            dateTime_camera8.UseVisualStyleBackColor = true;
            dateTime_camera8.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // dateTimePosition
            // 
            resources.ApplyResources(dateTimePosition, "dateTimePosition");
            dateTimePosition.FormattingEnabled = true;
            dateTimePosition.Items.AddRange(new object[] {
            resources.GetString("dateTimePosition.Items"),
            resources.GetString("dateTimePosition.Items1"),
            resources.GetString("dateTimePosition.Items2"),
            resources.GetString("dateTimePosition.Items3"),
            resources.GetString("dateTimePosition.Items4"),
            resources.GetString("dateTimePosition.Items5"),
            resources.GetString("dateTimePosition.Items6")});
            dateTimePosition.Name = "dateTimePosition";
            dateTimePosition.SelectedIndexChanged += new System.EventHandler(dateTimePosition_SelectedIndexChanged);
            // 
            // colorBoxDateTime
            // 
            colorBoxDateTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(colorBoxDateTime, "colorBoxDateTime");
            colorBoxDateTime.Name = "colorBoxDateTime";
            colorBoxDateTime.TabStop = false;
            // 
            // colorDateTime
            // 
            resources.ApplyResources(colorDateTime, "colorDateTime");
            colorDateTime.Name = "colorDateTime";
            colorDateTime.UseVisualStyleBackColor = true;
            colorDateTime.Click += new System.EventHandler(colorDateTime_Click);
            // 
            // dateTime_camera7
            // 
            resources.ApplyResources(dateTime_camera7, "dateTime_camera7");
            dateTime_camera7.Name = "dateTime_camera7";
            dateTime_camera7.TabStop = true;
            dateTime_camera7.UseVisualStyleBackColor = true;
            dateTime_camera7.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // dateTime_camera6
            // 
            resources.ApplyResources(dateTime_camera6, "dateTime_camera6");
            dateTime_camera6.Name = "dateTime_camera6";
            dateTime_camera6.TabStop = true;
            dateTime_camera6.UseVisualStyleBackColor = true;
            dateTime_camera6.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // dateTime_camera5
            // 
            resources.ApplyResources(dateTime_camera5, "dateTime_camera5");
            dateTime_camera5.Name = "dateTime_camera5";
            dateTime_camera5.TabStop = true;
            dateTime_camera5.UseVisualStyleBackColor = true;
            dateTime_camera5.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // dateTime_camera4
            // 
            resources.ApplyResources(dateTime_camera4, "dateTime_camera4");
            dateTime_camera4.Name = "dateTime_camera4";
            dateTime_camera4.TabStop = true;
            dateTime_camera4.UseVisualStyleBackColor = true;
            dateTime_camera4.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // dateTime_camera3
            // 
            resources.ApplyResources(dateTime_camera3, "dateTime_camera3");
            dateTime_camera3.Name = "dateTime_camera3";
            dateTime_camera3.TabStop = true;
            dateTime_camera3.UseVisualStyleBackColor = true;
            dateTime_camera3.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // dateTime_camera2
            // 
            resources.ApplyResources(dateTime_camera2, "dateTime_camera2");
            dateTime_camera2.Name = "dateTime_camera2";
            dateTime_camera2.TabStop = true;
            dateTime_camera2.UseVisualStyleBackColor = true;
            dateTime_camera2.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // dateTime_camera1
            // 
            resources.ApplyResources(dateTime_camera1, "dateTime_camera1");
            dateTime_camera1.Name = "dateTime_camera1";
            dateTime_camera1.TabStop = true;
            dateTime_camera1.UseVisualStyleBackColor = true;
            dateTime_camera1.CheckedChanged += new System.EventHandler(dateTime_camera_CheckedChanged);
            // 
            // videoSavingPath
            // 
            resources.ApplyResources(videoSavingPath, "videoSavingPath");
            videoSavingPath.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            videoSavingPath.Controls.Add(videoSavingFolderLabel);
            videoSavingPath.Controls.Add(videoSavingNameLabel);
            videoSavingPath.Controls.Add(videoFileName);
            videoSavingPath.Controls.Add(moviePathButton);
            videoSavingPath.Controls.Add(videoSavingFolder);
            videoSavingPath.Name = "videoSavingPath";
            videoSavingPath.TabStop = false;
            // 
            // videoSavingFolderLabel
            // 
            resources.ApplyResources(videoSavingFolderLabel, "videoSavingFolderLabel");
            videoSavingFolderLabel.Name = "videoSavingFolderLabel";
            // 
            // videoSavingNameLabel
            // 
            resources.ApplyResources(videoSavingNameLabel, "videoSavingNameLabel");
            videoSavingNameLabel.Name = "videoSavingNameLabel";
            // 
            // videoFileName
            // 
            resources.ApplyResources(videoFileName, "videoFileName");
            videoFileName.Name = "videoFileName";
            videoFileName.TextChanged += new System.EventHandler(videoFileName_TextChanged_1);
            // 
            // moviePathButton
            // 
            moviePathButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(moviePathButton, "moviePathButton");
            moviePathButton.Name = "moviePathButton";
            moviePathButton.UseVisualStyleBackColor = false;
            moviePathButton.Click += new System.EventHandler(moviePathButton_Click);
            // 
            // videoSavingFolder
            // 
            resources.ApplyResources(videoSavingFolder, "videoSavingFolder");
            videoSavingFolder.Name = "videoSavingFolder";
            videoSavingFolder.ReadOnly = true;
            videoSavingFolder.TabStop = false;
            // 
            // imageSavingPath
            // 
            resources.ApplyResources(imageSavingPath, "imageSavingPath");
            imageSavingPath.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            imageSavingPath.Controls.Add(imageSavingFolderLabel);
            imageSavingPath.Controls.Add(imageFileName);
            imageSavingPath.Controls.Add(imageSavingNameLabel);
            imageSavingPath.Controls.Add(imageSavingFolder);
            imageSavingPath.Controls.Add(imagePathButton);
            imageSavingPath.Controls.Add(imageSavingTypeLabel);
            imageSavingPath.Controls.Add(imageType);
            imageSavingPath.Name = "imageSavingPath";
            imageSavingPath.TabStop = false;
            // 
            // imageSavingFolderLabel
            // 
            resources.ApplyResources(imageSavingFolderLabel, "imageSavingFolderLabel");
            imageSavingFolderLabel.Name = "imageSavingFolderLabel";
            // 
            // imageFileName
            // 
            resources.ApplyResources(imageFileName, "imageFileName");
            imageFileName.Name = "imageFileName";
            imageFileName.TextChanged += new System.EventHandler(imageFileName_TextChanged_1);
            // 
            // imageSavingNameLabel
            // 
            resources.ApplyResources(imageSavingNameLabel, "imageSavingNameLabel");
            imageSavingNameLabel.Name = "imageSavingNameLabel";
            // 
            // imageSavingFolder
            // 
            resources.ApplyResources(imageSavingFolder, "imageSavingFolder");
            imageSavingFolder.Name = "imageSavingFolder";
            imageSavingFolder.ReadOnly = true;
            imageSavingFolder.TabStop = false;
            // 
            // imagePathButton
            // 
            imagePathButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(imagePathButton, "imagePathButton");
            imagePathButton.Name = "imagePathButton";
            imagePathButton.UseVisualStyleBackColor = false;
            imagePathButton.Click += new System.EventHandler(imagePathButton_Click);
            // 
            // imageSavingTypeLabel
            // 
            resources.ApplyResources(imageSavingTypeLabel, "imageSavingTypeLabel");
            imageSavingTypeLabel.Name = "imageSavingTypeLabel";
            // 
            // imageType
            // 
            resources.ApplyResources(imageType, "imageType");
            imageType.Items.Add(resources.GetString("imageType.Items"));
            imageType.Items.Add(resources.GetString("imageType.Items1"));
            imageType.Items.Add(resources.GetString("imageType.Items2"));
            imageType.Name = "imageType";
            // 
            // HTMLSavingPath
            // 
            resources.ApplyResources(HTMLSavingPath, "HTMLSavingPath");
            HTMLSavingPath.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            HTMLSavingPath.Controls.Add(HTMLPathButton);
            HTMLSavingPath.Controls.Add(HTMLSavingFolder);
            HTMLSavingPath.Controls.Add(HTMLSavingFolderLabel);
            HTMLSavingPath.Name = "HTMLSavingPath";
            HTMLSavingPath.TabStop = false;
            // 
            // HTMLPathButton
            // 
            HTMLPathButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(HTMLPathButton, "HTMLPathButton");
            HTMLPathButton.Name = "HTMLPathButton";
            HTMLPathButton.UseVisualStyleBackColor = false;
            HTMLPathButton.Click += new System.EventHandler(HTMLPathButton_Click);
            // 
            // HTMLSavingFolder
            // 
            resources.ApplyResources(HTMLSavingFolder, "HTMLSavingFolder");
            HTMLSavingFolder.Name = "HTMLSavingFolder";
            HTMLSavingFolder.ReadOnly = true;
            HTMLSavingFolder.TabStop = false;
            // 
            // HTMLSavingFolderLabel
            // 
            resources.ApplyResources(HTMLSavingFolderLabel, "HTMLSavingFolderLabel");
            HTMLSavingFolderLabel.Name = "HTMLSavingFolderLabel";
            // 
            // connect
            // 
            resources.ApplyResources(connect, "connect");
            connect.BackColor = System.Drawing.SystemColors.Window;
            connect.Controls.Add(inputShow);
            connect.Controls.Add(TCPInputSetting);
            connect.Controls.Add(TCPOutputSetting);
            connect.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            connect.Name = "connect";
            // 
            // inputShow
            // 
            inputShow.Controls.Add(inputTrack);
            inputShow.Controls.Add(input_cameraLabel);
            inputShow.Controls.Add(inputScale);
            inputShow.Controls.Add(inputScaleLabel);
            inputShow.Controls.Add(inputAddString);
            inputShow.Controls.Add(label2);
            inputShow.Controls.Add(inputPort);
            inputShow.Controls.Add(inputPortLabel);
            inputShow.Controls.Add(inputPositionLabel);
            inputShow.Controls.Add(input_camera5);
            inputShow.Controls.Add(input_camera4);
            inputShow.Controls.Add(inputColorLabel);
            inputShow.Controls.Add(input_camera6);
            inputShow.Controls.Add(input_camera3);
            inputShow.Controls.Add(input_camera8);
            inputShow.Controls.Add(input_camera7);
            inputShow.Controls.Add(input_camera2);
            inputShow.Controls.Add(inputPosition);
            inputShow.Controls.Add(colorInput);
            inputShow.Controls.Add(input_camera1);
            inputShow.Controls.Add(colorBoxInput);
            resources.ApplyResources(inputShow, "inputShow");
            inputShow.Name = "inputShow";
            inputShow.TabStop = false;
            // 
            // inputTrack
            // 
            resources.ApplyResources(inputTrack, "inputTrack");
            inputTrack.Maximum = 255;
            inputTrack.Name = "inputTrack";
            inputTrack.TickStyle = System.Windows.Forms.TickStyle.None;
            inputTrack.Scroll += new System.EventHandler(inputTrack_Scroll);
            // 
            // input_cameraLabel
            // 
            resources.ApplyResources(input_cameraLabel, "input_cameraLabel");
            input_cameraLabel.Name = "input_cameraLabel";
            // 
            // inputScale
            // 
            inputScale.DecimalPlaces = 1;
            resources.ApplyResources(inputScale, "inputScale");
            inputScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            inputScale.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            inputScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            inputScale.Name = "inputScale";
            inputScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            inputScale.ValueChanged += new System.EventHandler(inputScale_ValueChanged);
            // 
            // inputScaleLabel
            // 
            resources.ApplyResources(inputScaleLabel, "inputScaleLabel");
            inputScaleLabel.Name = "inputScaleLabel";
            // 
            // inputAddString
            // 
            resources.ApplyResources(inputAddString, "inputAddString");
            inputAddString.Name = "inputAddString";
            inputAddString.Leave += new System.EventHandler(inputAddString_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // inputPort
            // 
            resources.ApplyResources(inputPort, "inputPort");
            inputPort.FormattingEnabled = true;
            inputPort.Items.AddRange(new object[] {
            resources.GetString("inputPort.Items"),
            resources.GetString("inputPort.Items1"),
            resources.GetString("inputPort.Items2")});
            inputPort.Name = "inputPort";
            inputPort.SelectedIndexChanged += new System.EventHandler(inputPort_SelectedIndexChanged);
            // 
            // inputPortLabel
            // 
            resources.ApplyResources(inputPortLabel, "inputPortLabel");
            inputPortLabel.Name = "inputPortLabel";
            // 
            // inputPositionLabel
            // 
            resources.ApplyResources(inputPositionLabel, "inputPositionLabel");
            inputPositionLabel.Name = "inputPositionLabel";
            // 
            // input_camera5
            // 
            resources.ApplyResources(input_camera5, "input_camera5");
            input_camera5.Name = "input_camera5";
            input_camera5.TabStop = true;
            input_camera5.UseVisualStyleBackColor = true;
            input_camera5.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // input_camera4
            // 
            resources.ApplyResources(input_camera4, "input_camera4");
            input_camera4.Name = "input_camera4";
            input_camera4.TabStop = true;
            input_camera4.UseVisualStyleBackColor = true;
            input_camera4.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // inputColorLabel
            // 
            resources.ApplyResources(inputColorLabel, "inputColorLabel");
            inputColorLabel.Name = "inputColorLabel";
            // 
            // input_camera6
            // 
            resources.ApplyResources(input_camera6, "input_camera6");
            input_camera6.Name = "input_camera6";
            input_camera6.TabStop = true;
            input_camera6.UseVisualStyleBackColor = true;
            input_camera6.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // input_camera3
            // 
            resources.ApplyResources(input_camera3, "input_camera3");
            input_camera3.Name = "input_camera3";
            input_camera3.TabStop = true;
            input_camera3.UseVisualStyleBackColor = true;
            input_camera3.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // input_camera8
            // 
            resources.ApplyResources(input_camera8, "input_camera8");
            input_camera8.Name = "input_camera8";
            input_camera8.TabStop = true;
            input_camera8.UseVisualStyleBackColor = true;
            input_camera8.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // input_camera7
            // 
            resources.ApplyResources(input_camera7, "input_camera7");
            input_camera7.Name = "input_camera7";
            input_camera7.TabStop = true;
            input_camera7.UseVisualStyleBackColor = true;
            input_camera7.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // input_camera2
            // 
            resources.ApplyResources(input_camera2, "input_camera2");
            input_camera2.Name = "input_camera2";
            input_camera2.TabStop = true;
            input_camera2.UseVisualStyleBackColor = true;
            input_camera2.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // inputPosition
            // 
            resources.ApplyResources(inputPosition, "inputPosition");
            inputPosition.FormattingEnabled = true;
            inputPosition.Items.AddRange(new object[] {
            resources.GetString("inputPosition.Items"),
            resources.GetString("inputPosition.Items1"),
            resources.GetString("inputPosition.Items2"),
            resources.GetString("inputPosition.Items3"),
            resources.GetString("inputPosition.Items4"),
            resources.GetString("inputPosition.Items5"),
            resources.GetString("inputPosition.Items6")});
            inputPosition.Name = "inputPosition";
            inputPosition.SelectedIndexChanged += new System.EventHandler(inputPosition_SelectedIndexChanged);
            // 
            // colorInput
            // 
            resources.ApplyResources(colorInput, "colorInput");
            colorInput.Name = "colorInput";
            colorInput.UseVisualStyleBackColor = true;
            colorInput.Click += new System.EventHandler(colorInput_Click);
            // 
            // input_camera1
            // 
            resources.ApplyResources(input_camera1, "input_camera1");
            input_camera1.Name = "input_camera1";
            input_camera1.TabStop = true;
            input_camera1.UseVisualStyleBackColor = true;
            input_camera1.CheckedChanged += new System.EventHandler(input_camera_CheckedChanged);
            // 
            // colorBoxInput
            // 
            colorBoxInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(colorBoxInput, "colorBoxInput");
            colorBoxInput.Name = "colorBoxInput";
            colorBoxInput.TabStop = false;
            // 
            // TCPInputSetting
            // 
            resources.ApplyResources(TCPInputSetting, "TCPInputSetting");
            TCPInputSetting.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            TCPInputSetting.Controls.Add(recieveIPAddress);
            TCPInputSetting.Controls.Add(recieveIPLabel);
            TCPInputSetting.Controls.Add(recievePortNumber);
            TCPInputSetting.Controls.Add(recievePortNumberLabel);
            TCPInputSetting.Name = "TCPInputSetting";
            TCPInputSetting.TabStop = false;
            // 
            // recieveIPAddress
            // 
            resources.ApplyResources(recieveIPAddress, "recieveIPAddress");
            recieveIPAddress.FormattingEnabled = true;
            recieveIPAddress.Name = "recieveIPAddress";
            // 
            // recieveIPLabel
            // 
            resources.ApplyResources(recieveIPLabel, "recieveIPLabel");
            recieveIPLabel.Name = "recieveIPLabel";
            // 
            // recievePortNumber
            // 
            resources.ApplyResources(recievePortNumber, "recievePortNumber");
            recievePortNumber.Maximum = new decimal(new int[] {
            49151,
            0,
            0,
            0});
            recievePortNumber.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            recievePortNumber.Name = "recievePortNumber";
            recievePortNumber.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            // 
            // recievePortNumberLabel
            // 
            resources.ApplyResources(recievePortNumberLabel, "recievePortNumberLabel");
            recievePortNumberLabel.Name = "recievePortNumberLabel";
            // 
            // TCPOutputSetting
            // 
            resources.ApplyResources(TCPOutputSetting, "TCPOutputSetting");
            TCPOutputSetting.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            TCPOutputSetting.Controls.Add(sendPortNumber);
            TCPOutputSetting.Controls.Add(IPAddress);
            TCPOutputSetting.Controls.Add(sendPortNumberLabel);
            TCPOutputSetting.Controls.Add(IPAddressLabel);
            TCPOutputSetting.Name = "TCPOutputSetting";
            TCPOutputSetting.TabStop = false;
            // 
            // sendPortNumber
            // 
            resources.ApplyResources(sendPortNumber, "sendPortNumber");
            sendPortNumber.Maximum = new decimal(new int[] {
            49151,
            0,
            0,
            0});
            sendPortNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            sendPortNumber.Name = "sendPortNumber";
            sendPortNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // IPAddress
            // 
            resources.ApplyResources(IPAddress, "IPAddress");
            IPAddress.Name = "IPAddress";
            IPAddress.TextChanged += new System.EventHandler(IPAddress_TextChanged);
            // 
            // sendPortNumberLabel
            // 
            resources.ApplyResources(sendPortNumberLabel, "sendPortNumberLabel");
            sendPortNumberLabel.Name = "sendPortNumberLabel";
            // 
            // IPAddressLabel
            // 
            resources.ApplyResources(IPAddressLabel, "IPAddressLabel");
            IPAddressLabel.Name = "IPAddressLabel";
            // 
            // startup
            // 
            resources.ApplyResources(startup, "startup");
            startup.BackColor = System.Drawing.SystemColors.Window;
            startup.Controls.Add(recordingAtStartupSetting);
            startup.Controls.Add(cameraKind);
            startup.Controls.Add(languageSetting);
            startup.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            startup.Name = "startup";
            // 
            // recordingAtStartupSetting
            // 
            resources.ApplyResources(recordingAtStartupSetting, "recordingAtStartupSetting");
            recordingAtStartupSetting.Controls.Add(recordingAtStartup);
            recordingAtStartupSetting.Name = "recordingAtStartupSetting";
            recordingAtStartupSetting.TabStop = false;
            // 
            // recordingAtStartup
            // 
            resources.ApplyResources(recordingAtStartup, "recordingAtStartup");
            recordingAtStartup.Name = "recordingAtStartup";
            recordingAtStartup.UseVisualStyleBackColor = true;
            // 
            // cameraKind
            // 
            resources.ApplyResources(cameraKind, "cameraKind");
            cameraKind.BackColor = System.Drawing.SystemColors.ControlLightLight;
            cameraKind.Controls.Add(uvc);
            cameraKind.Controls.Add(gigeUSB);
            cameraKind.Name = "cameraKind";
            cameraKind.TabStop = false;
            // 
            // uvc
            // 
            resources.ApplyResources(uvc, "uvc");
            uvc.Name = "uvc";
            uvc.TabStop = true;
            uvc.UseVisualStyleBackColor = true;
            uvc.CheckedChanged += new System.EventHandler(uvc_CheckedChanged);
            // 
            // gigeUSB
            // 
            resources.ApplyResources(gigeUSB, "gigeUSB");
            gigeUSB.Name = "gigeUSB";
            gigeUSB.TabStop = true;
            gigeUSB.UseVisualStyleBackColor = true;
            gigeUSB.CheckedChanged += new System.EventHandler(gigeUSB_CheckedChanged);
            // 
            // languageSetting
            // 
            resources.ApplyResources(languageSetting, "languageSetting");
            languageSetting.BackColor = System.Drawing.SystemColors.ControlLightLight;
            languageSetting.Controls.Add(english);
            languageSetting.Controls.Add(japanese);
            languageSetting.Name = "languageSetting";
            languageSetting.TabStop = false;
            // 
            // english
            // 
            resources.ApplyResources(english, "english");
            english.Name = "english";
            english.TabStop = true;
            english.UseVisualStyleBackColor = true;
            // 
            // japanese
            // 
            resources.ApplyResources(japanese, "japanese");
            japanese.Name = "japanese";
            japanese.TabStop = true;
            japanese.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.BackColor = System.Drawing.SystemColors.Control;
            cancelButton.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = false;
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // applyButton
            // 
            resources.ApplyResources(applyButton, "applyButton");
            applyButton.BackColor = System.Drawing.SystemColors.Control;
            applyButton.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            applyButton.Name = "applyButton";
            applyButton.UseVisualStyleBackColor = false;
            applyButton.Click += new System.EventHandler(applyButton_Click);
            // 
            // info
            // 
            info.IsBalloon = true;
            info.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            info.ToolTipTitle = FactoryDriveRecorder.Properties.Resources.Common_error_msg;
            // 
            // CameraPreviewWorker
            // 
            CameraPreviewWorker.WorkerSupportsCancellation = true;
            CameraPreviewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(CameraPreviewWorker_DoWork);
            // 
            // AdvancedSetting
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cancelButton);
            Controls.Add(applyButton);
            Controls.Add(settingTab);
            DoubleBuffered = true;
            Name = "AdvancedSetting";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(AdvancedSetting_FormClosing);
            Load += new System.EventHandler(AdvancedSetting_Load);
            Shown += new System.EventHandler(AdvancedSetting_Shown);
            settingTab.ResumeLayout(false);
            camera.ResumeLayout(false);
            cameraRegist.ResumeLayout(false);
            cameraRegist.PerformLayout();
            menu.ResumeLayout(false);
            cameraIndivSetting.ResumeLayout(false);
            cameraIndivSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(whiteBalanceB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(framerate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(whiteBalanceG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(previewLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(whiteBalanceR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(exposureTime)).EndInit();
            recording.ResumeLayout(false);
            manualRecordingSettingLabel.ResumeLayout(false);
            manualRecordingSettingLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(recordingMinutes)).EndInit();
            alwaysRecordingSettingLabel.ResumeLayout(false);
            alwaysRecordingSettingLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(recordingDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(recordingIntervalTime)).EndInit();
            trigger.ResumeLayout(false);
            detectionConditionTrigger.ResumeLayout(false);
            detectionConditionTrigger.PerformLayout();
            recordingTarget.ResumeLayout(false);
            recordingTarget.PerformLayout();
            eventSignal.ResumeLayout(false);
            eventSignal.PerformLayout();
            recordingTime.ResumeLayout(false);
            recordingTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(afterTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(beforeTime)).EndInit();
            detectionCondition.ResumeLayout(false);
            commonSetting.ResumeLayout(false);
            commonSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(detectionInterval)).EndInit();
            indivSetting.ResumeLayout(false);
            indivSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(detectDifferenceAreaRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(detectionDifference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(detectionPoint)).EndInit();
            triggerEventTime.ResumeLayout(false);
            triggerEventTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(minute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(hour)).EndInit();
            save.ResumeLayout(false);
            DateTimeSetting.ResumeLayout(false);
            DateTimeSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateTimeColorTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateTimeScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(colorBoxDateTime)).EndInit();
            videoSavingPath.ResumeLayout(false);
            videoSavingPath.PerformLayout();
            imageSavingPath.ResumeLayout(false);
            imageSavingPath.PerformLayout();
            HTMLSavingPath.ResumeLayout(false);
            HTMLSavingPath.PerformLayout();
            connect.ResumeLayout(false);
            inputShow.ResumeLayout(false);
            inputShow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(inputTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(inputScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(colorBoxInput)).EndInit();
            TCPInputSetting.ResumeLayout(false);
            TCPInputSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(recievePortNumber)).EndInit();
            TCPOutputSetting.ResumeLayout(false);
            TCPOutputSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(sendPortNumber)).EndInit();
            startup.ResumeLayout(false);
            recordingAtStartupSetting.ResumeLayout(false);
            recordingAtStartupSetting.PerformLayout();
            cameraKind.ResumeLayout(false);
            cameraKind.PerformLayout();
            languageSetting.ResumeLayout(false);
            languageSetting.PerformLayout();
            ResumeLayout(false);
        }
    }
}
