/*
 * Drives the live camera screen: it builds the window's controls and toggles manual recording or
 * trigger detection from one button. It also takes still captures, shows the current status, and
 * stops, restarts and restores the streaming workers when settings change. The value of
 * recordingType.SelectedIndex picks the mode: 0 is manual, 1 is trigger. The string fields state
 * and triggerState hold the toggle position and are read again by the status label and the restart
 * worker. The status text also depends on the taskCombineVideo tasks, the changeCombineVideoSts
 * flags and the per-camera Record arrays. UI work that starts on a BackgroundWorker is sent back
 * to the window thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using FactoryDriveRecorder.RecorderSettings;
namespace FactoryDriveRecorder
{
    public partial class LiveScreenForm : Form
    {
        /// <summary>
        /// Creates every control and worker, applies the localized text, sizes and layout from the
        /// form's resource file, and wires the click, change, DoWork and form lifecycle handlers.
        /// Layout is suspended before the changes and resumed after them, so the form lays out
        /// once. Of the workers, only StreamingWorker is set to support cancellation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveScreenForm));
            this.help = new System.Windows.Forms.ToolTip(this.components);
            this.recordingType = new System.Windows.Forms.ComboBox();
            this.triggerType = new System.Windows.Forms.Label();
            this.helpButton = new System.Windows.Forms.Button();
            this.recordingHistoryButton = new System.Windows.Forms.Button();
            this.settingButton = new System.Windows.Forms.Button();
            this.pictureSavingButton = new System.Windows.Forms.Button();
            this.recordingButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.alwaysRecordingButton = new System.Windows.Forms.CheckBox();
            this.recordingGroupBox = new System.Windows.Forms.GroupBox();
            this.triggerAdditionalInfo = new System.Windows.Forms.Label();
            this.StreamingWorker = new System.ComponentModel.BackgroundWorker();
            this.alwaysWorker = new System.ComponentModel.BackgroundWorker();
            this.manualWorker = new System.ComponentModel.BackgroundWorker();
            this.captureWorker = new System.ComponentModel.BackgroundWorker();
            this.timeRecording = new System.ComponentModel.BackgroundWorker();
            this.picturePanel = new System.Windows.Forms.Panel();
            this.liveScreen = new System.Windows.Forms.PictureBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.detectCheck = new System.Windows.Forms.CheckBox();
            this.cameraLabel = new System.Windows.Forms.Label();
            this.lblLicenseName = new System.Windows.Forms.Label();
            this.restartWorker = new System.ComponentModel.BackgroundWorker();
            this.recordingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.liveScreen)).BeginInit();
            this.SuspendLayout();
            // 
            // recordingType
            // 
            this.recordingType.BackColor = System.Drawing.SystemColors.Window;
            this.recordingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.recordingType, "recordingType");
            this.recordingType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.recordingType.FormattingEnabled = true;
            this.recordingType.Items.AddRange(new object[] {
            resources.GetString("recordingType.Items"),
            resources.GetString("recordingType.Items1")});
            this.recordingType.Name = "recordingType";
            this.recordingType.SelectedIndexChanged += new System.EventHandler(this.recordingType_SelectedIndexChanged);
            // 
            // triggerType
            // 
            resources.ApplyResources(this.triggerType, "triggerType");
            this.triggerType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.triggerType.Name = "triggerType";
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.helpButton.Image = global::FactoryDriveRecorder.Properties.Resources.ヘルプ_ダーク1;
            this.helpButton.Name = "helpButton";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // recordingHistoryButton
            // 
            this.recordingHistoryButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.recordingHistoryButton, "recordingHistoryButton");
            this.recordingHistoryButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.recordingHistoryButton.Image = global::FactoryDriveRecorder.Properties.Resources.録画履歴ボタン_ダーク2;
            this.recordingHistoryButton.Name = "recordingHistoryButton";
            this.recordingHistoryButton.UseVisualStyleBackColor = false;
            this.recordingHistoryButton.Click += new System.EventHandler(this.recordingHistoryButton_Click);
            // 
            // settingButton
            // 
            this.settingButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.settingButton, "settingButton");
            this.settingButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.settingButton.Image = global::FactoryDriveRecorder.Properties.Resources.設定ボタン_ダーク1;
            this.settingButton.Name = "settingButton";
            this.settingButton.UseVisualStyleBackColor = false;
            this.settingButton.Click += new System.EventHandler(this.settingButton_Click);
            // 
            // pictureSavingButton
            // 
            this.pictureSavingButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureSavingButton, "pictureSavingButton");
            this.pictureSavingButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pictureSavingButton.Image = global::FactoryDriveRecorder.Properties.Resources.キャプチャ_ダーク1;
            this.pictureSavingButton.Name = "pictureSavingButton";
            this.pictureSavingButton.UseVisualStyleBackColor = false;
            this.pictureSavingButton.Click += new System.EventHandler(this.pictureSavingButton_Click);
            // 
            // recordingButton
            // 
            this.recordingButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.recordingButton, "recordingButton");
            this.recordingButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.recordingButton.Image = global::FactoryDriveRecorder.Properties.Resources.録画ボタン_ダーク1;
            this.recordingButton.Name = "recordingButton";
            this.recordingButton.UseVisualStyleBackColor = false;
            this.recordingButton.Click += new System.EventHandler(this.recordingButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Name = "label1";
            // 
            // alwaysRecordingButton
            // 
            resources.ApplyResources(this.alwaysRecordingButton, "alwaysRecordingButton");
            this.alwaysRecordingButton.BackColor = System.Drawing.SystemColors.Control;
            this.alwaysRecordingButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.alwaysRecordingButton.Name = "alwaysRecordingButton";
            this.alwaysRecordingButton.UseVisualStyleBackColor = false;
            this.alwaysRecordingButton.CheckedChanged += new System.EventHandler(this.alwaysRecordingButton_CheckedChanged);
            // 
            // recordingGroupBox
            // 
            this.recordingGroupBox.Controls.Add(this.recordingType);
            this.recordingGroupBox.Controls.Add(this.triggerType);
            this.recordingGroupBox.Controls.Add(this.recordingButton);
            resources.ApplyResources(this.recordingGroupBox, "recordingGroupBox");
            this.recordingGroupBox.Name = "recordingGroupBox";
            this.recordingGroupBox.TabStop = false;
            // 
            // triggerAdditionalInfo
            // 
            resources.ApplyResources(this.triggerAdditionalInfo, "triggerAdditionalInfo");
            this.triggerAdditionalInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.triggerAdditionalInfo.Name = "triggerAdditionalInfo";
            // 
            // StreamingWorker
            // 
            this.StreamingWorker.WorkerSupportsCancellation = true;
            this.StreamingWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.StreamingWorker_DoWork);
            // 
            // alwaysWorker
            // 
            this.alwaysWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.alwaysWorker_DoWork);
            // 
            // manualWorker
            // 
            this.manualWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.manualWorker_DoWork);
            // 
            // captureWorker
            // 
            this.captureWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.captureWorker_DoWork);
            // 
            // timeRecording
            // 
            this.timeRecording.DoWork += new System.ComponentModel.DoWorkEventHandler(this.timeRecording_DoWork);
            // 
            // picturePanel
            // 
            resources.ApplyResources(this.picturePanel, "picturePanel");
            this.picturePanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.picturePanel.Name = "picturePanel";
            // 
            // liveScreen
            // 
            resources.ApplyResources(this.liveScreen, "liveScreen");
            this.liveScreen.BackColor = System.Drawing.Color.Black;
            this.liveScreen.Name = "liveScreen";
            this.liveScreen.TabStop = false;
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.statusLabel.Name = "statusLabel";
            // 
            // detectCheck
            // 
            resources.ApplyResources(this.detectCheck, "detectCheck");
            this.detectCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.detectCheck.Name = "detectCheck";
            this.detectCheck.UseVisualStyleBackColor = true;
            // 
            // cameraLabel
            // 
            resources.ApplyResources(this.cameraLabel, "cameraLabel");
            this.cameraLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cameraLabel.Name = "cameraLabel";
            // 
            // lblLicenseName
            // 
            resources.ApplyResources(this.lblLicenseName, "lblLicenseName");
            this.lblLicenseName.ForeColor = System.Drawing.Color.Red;
            this.lblLicenseName.Name = "lblLicenseName";
            // 
            // restartWorker
            // 
            this.restartWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.restartWorker_DoWork);
            // 
            // LiveScreenForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.triggerAdditionalInfo);
            this.Controls.Add(this.lblLicenseName);
            this.Controls.Add(this.cameraLabel);
            this.Controls.Add(this.detectCheck);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.liveScreen);
            this.Controls.Add(this.picturePanel);
            this.Controls.Add(this.recordingGroupBox);
            this.Controls.Add(this.alwaysRecordingButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.recordingHistoryButton);
            this.Controls.Add(this.settingButton);
            this.Controls.Add(this.pictureSavingButton);
            this.DoubleBuffered = true;
            this.Name = "LiveScreenForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LiveScreenForm_FormClosing_1);
            this.Load += new System.EventHandler(this.LiveScreenForm_Load);
            this.Shown += new System.EventHandler(this.LiveScreenForm_Shown);
            this.recordingGroupBox.ResumeLayout(false);
            this.recordingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.liveScreen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private async void recordingButton_Click(object sender, EventArgs e)
        {
            // Manual mode. Each click flips state between "録画開始" (idle, the next click starts) and
            // "録画終了" (recording, the next click stops).
            if (recordingType.SelectedIndex == 0)
            {
                if (state == "録画開始")
                {
                    // Nothing changes if the video folder check fails, so state stays at "録画開始"
                    // and the button stays usable.
                    if (filePathCheck(Properties.Settings.Default.videoSavingFolder))
                    {
                        recordingButton.Enabled = false;
                        state = "録画終了";
                        // The manual-recording notice is sent only when allSignalManualFlag is set
                        // or no camera has signalManualFlag true. It runs on the thread pool and
                        // is not awaited, so the click does not wait for it.
                        if (allSignalManualFlag || !signalManualFlag.Contains(true)) Task.Run(() => 
                            SendClientNotifyRecording(RecordingEvent.manual, true ,0));
                        updateButtonEnable(false);
                        if (recordingType.Enabled) recordingType.Enabled = false;
                        recordingButton.BackColor = SystemColors.ActiveBorder;
                        manualStart = System.DateTime.Now;
                        // Logs the planned window as start plus recordingMinutes; for example, a
                        // start at 10:00 with 5 minutes logs an end of 10:05.
                        Program.LogWriteLine("マニュアル録画開始時間：{0}　終了時間：{1}", manualStart, manualStart.AddMinutes((double)Properties.Settings.Default.recordingMinutes));
                        updateVideoStatusLabel();
                        Program.LogWriteLine("動画を保存中です");
                        // The recording itself runs on manualWorker. RunWorkerAsync throws
                        // InvalidOperationException if that worker is still busy.
                        manualWorker.RunWorkerAsync();
                    }
                }
                else if (state == "録画終了")
                {
                    // The stop branch only flips state back and restores the UI; it calls nothing
                    // on manualWorker.
                    recordingButton.Enabled = false;
                    state = "録画開始";
                    Program.LogWriteLine("撮影中です");
                    // Settings and history stay disabled while always-recording is on, because
                    // that mode also holds them off.
                    if (!isAlwaysRecording) updateButtonEnable(true);
                    if (!recordingType.Enabled) recordingType.Enabled = true;
                    recordingButton.BackColor = SystemColors.Control;
                    Program.LogWriteLine("動画を保存しました");
                }
                else
                {
                }
                // In manual mode the handler only waits one second here; it does not re-enable
                // recordingButton itself.
                await Task.Delay(1000);
            }
            else if (recordingType.SelectedIndex == 1)
            {
                // Trigger mode. triggerState "検知開始" means detection is off and the click arms it;
                // "検知終了" means detection is armed and the click disarms it.
                if (triggerState == "検知開始")
                {
                    if (filePathCheck(Properties.Settings.Default.videoSavingFolder))
                    {
                        recordingButton.Enabled = false;
                        triggerState = "検知終了";
                        updateButtonEnable(false);
                        if (recordingType.Enabled) recordingType.Enabled = false;
                        recordingButton.BackColor = SystemColors.ActiveBorder;
                        // A fresh AdvancedSetting is built only to read its check box captions,
                        // which are compared with the triggerType label to choose the trigger
                        // kind.
                        AdvancedSetting advancedSetting = new AdvancedSetting();
                        if (triggerType.Text == advancedSetting.triggerSignalCheck.Text)
                        {
                            Program.LogWriteLine("トリガー検知を行います");
                            updateLabelToPreparation();
                            Program.LogWriteLine("録画準備中です");
                            // Records each camera's current line edge as the Before baseline and
                            // clears Ext, so a signal trigger fires on a change after arming, not
                            // on the level at the moment of arming.
                            for (int index = 0; index < Constants.MaxCameraNum; index++)
                            {
                                signalStatus[index].Before = TriggerSettingsEditor.ReadCameraLineEdgeOn(index);
                                signalStatus[index].Ext = false;
                            }
                            signalRecordingStartSet();
                        }
                        else if (triggerType.Text == advancedSetting.masterComparisonCheck.Text)
                        {
                            // Master comparison is armed only if every enabled camera has a
                            // loadable master image. Otherwise the button colour, triggerState and
                            // button enables are rolled back to the idle look.
                            if (canStartMagerImageTrigger())
                            {
                                Program.LogWriteLine("マスター画像比較を開始します");
                                updateLabelToPreparation();
                                Program.LogWriteLine("録画準備中です");
                                masterRecordingStartSet();
                            }
                            else
                            {
                                //撮影録画ボタンのBackColor初期化
                                recordingButton.BackColor = SystemColors.Control;
                                //状態管理を「検知開始」に戻す
                                triggerState = "検知開始";

                                if (!isAlwaysRecording) updateButtonEnable(true);
                                if (!recordingType.Enabled) recordingType.Enabled = true;
                            }
                        }
                        else if (triggerType.Text == advancedSetting.motionDetectionCheck.Text)
                        {
                            Program.LogWriteLine("モーション検知を開始します");
                            updateLabelToPreparation();
                            Program.LogWriteLine("録画準備中です");
                            motionRecordingStartSet();
                        }
                        else if (triggerType.Text == advancedSetting.timeTriggerCheck.Text)
                        {
                            Program.LogWriteLine("時刻トリガ検知を開始します");
                            updateLabelToPreparation();
                            Program.LogWriteLine("時刻トリガ待ち");
                            timeTriggerSet();
                        }
                        // The button is held disabled for one second after arming, so a quick
                        // double click cannot arm and disarm at once.
                        await Task.Delay(1000);
                        recordingButton.Enabled = true;
                    }
                }
                else if (triggerState == "検知終了")
                {
                    // Scans the combine tasks. allNull stays true only if every entry is null;
                    // allCompleted turns false at the first unfinished non-null task. For example,
                    // [null, done, running] gives allNull false and allCompleted false.
                    bool taskCombineVideoIsAllNull = true;
                    bool taskCombineVideoIsAllCompleted = true;
                    foreach (Task task in taskCombineVideo)
                    {
                        if (task != null)
                        {
                            taskCombineVideoIsAllNull = false;
                            if (!task.IsCompleted)
                            {
                                taskCombineVideoIsAllCompleted = false;
                                break;
                            }
                        }
                    }
                    // Disarming goes ahead with no prompt when there is nothing to combine, when
                    // all combining is done, or when tcpTriggerRecStop is set. Otherwise a Yes/No
                    // box asks, with No as the default. Answering No leaves detection armed and
                    // changes nothing. Short-circuit evaluation means the box is only shown in
                    // that last case.
                    if (taskCombineVideoIsAllNull || taskCombineVideoIsAllCompleted || 
                        (!taskCombineVideoIsAllCompleted && (tcpTriggerRecStop ||
                         MessageBox.Show(Properties.Resources.Warning_File_Combining,Properties.Resources.LiveScreenForm_FormClosing_2,
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes))
                    )

                    {
                        recordingButton.Enabled = false;
                        AdvancedSetting advancedSetting = new AdvancedSetting();
                        triggerState = "検知開始";
                        // Calls AcceptListening(false) as part of disarming, before the UI is set
                        // back to idle.
                        AcceptListening(false);
                        if (!isAlwaysRecording) updateButtonEnable(true);
                        if (!recordingType.Enabled) recordingType.Enabled = true;
                        recordingButton.BackColor = SystemColors.Control;
                        updateVideoStatusLabel();
                        Program.LogWriteLine("撮影中です");
                        await Task.Delay(1000);
                        recordingButton.Enabled = true;
                    }
                }
                else
                {
                }
            }
            else
            {
            }
        }
        private async void pictureSavingButton_Click(object sender, EventArgs e)
        {
            // Starts a capture if captureWorker is idle; if a capture is already running, the
            // button is only disabled.
            if (!captureWorker.IsBusy)
            {
                captureWorker.RunWorkerAsync();
            }
            else {
                pictureSavingButton.Enabled = false;
            }
            int counter = 0;
            // Polls every 200 ms while the worker is busy, but always at least six times, because
            // counter runs 0 through 5. Even an instant capture therefore keeps the button off for
            // about 1.2 seconds.
            while (captureWorker.IsBusy || counter <= 5)
            {
                await Task.Delay(200);
                counter++;
            }
            pictureSavingButton.Enabled = true;

            // Passes refresh false, so the label text changes without forcing an immediate
            // repaint.
            updateVideoStatusLabel(false);
            Program.LogWriteLine("撮影中です");
        }
        /// <summary>
        /// With refresh true, the label is repainted at once instead of waiting for the message
        /// loop. This matters when the caller keeps the UI thread busy right afterwards.
        /// </summary>
        private void updateStatusLabel(string state, bool refresh = true)
        {
            statusLabel.Text = state;
            if (refresh) statusLabel.Refresh();
        }
        /// <summary>
        /// Chooses one of four status texts: saving, combining, preparation or recording, in that
        /// order of priority.
        /// </summary>
        private void updateVideoStatusLabel(bool refresh = true)
        {
            bool isSaving = false;
            bool isManualMode = false;
            if (recordingType.SelectedIndex == 0)
            {
                // In manual mode, "録画終了" means a recording is in progress, so the status is
                // "saving".
                if (state == "録画終了") isSaving = true;
                isManualMode = true;
            }
            else if (recordingType.SelectedIndex == 1)
            {
                // The settings flags are tested in the fixed order time, motion, master, signal,
                // and only the first one that is true is used.
                if (Properties.Settings.Default.timeTriggerCheck)
                {
                    isSaving = IsRecording(timeRecord);
                }
                else if (Properties.Settings.Default.motionDetectionCheck)
                {
                    // The Record array is consulted only if at least one camera's trigger flag for
                    // that kind is set; otherwise isSaving stays false.
                    if (motionTriggerStsFlag.Contains(true)) isSaving = IsRecording(motionRecord);
                }
                else if (Properties.Settings.Default.masterComparisonCheck)
                {
                    if (masterTriggerStsFlag.Contains(true)) isSaving = IsRecording(masterRecord);
                }
                else if (Properties.Settings.Default.triggerSignalCheck)
                {
                    if (signalTriggerStsFlag.Contains(true)) isSaving = IsRecording(signalRecord);
                }
                else
                {
                }
            }
            else
            {
            }
            // Saving outranks every other status; the combine scan below runs only when nothing is
            // being recorded.
            if (isSaving)
            {
                updateStatusLabel(Properties.Resources.DisplayStatusVideoSaving, refresh);

            }
            else
            {
                bool taskCombineVideoIsAllNull = true;
                bool taskCombineVideoIsAllCompleted = true;
                foreach (Task task in taskCombineVideo)
                {
                    if (task != null)
                    {
                        taskCombineVideoIsAllNull = false;
                        if (!task.IsCompleted)
                        {
                            taskCombineVideoIsAllCompleted = false;
                            break;
                        }
                    }
                }
                Program.LogWriteLine("changeCombineVideoSts[0]:" + changeCombineVideoSts[0].ToString());
                // "Combining" is shown only while detection is active, at least one combine task
                // is unfinished and some camera's changeCombineVideoSts is false. With all
                // statuses true, or outside manual mode (isManualMode false), "Preparation" is shown instead.
                // Detection not active ("検知開始") always shows "Recording".
                if (triggerState != "検知開始" && !taskCombineVideoIsAllNull && !taskCombineVideoIsAllCompleted && changeCombineVideoSts.Contains(false))
                {
                    updateStatusLabel(Properties.Resources.DisplayStatusVideoCombining, refresh);
                }
                else if (triggerState != "検知開始" && ((!taskCombineVideoIsAllNull &&
                         changeCombineVideoSts.Contains(false) == false) || !isManualMode))
                {
                    updateStatusLabel(Properties.Resources.DisplayStatusPreparation, refresh);
                }
                else
                    updateStatusLabel(Properties.Resources.DisplayStatusRecording, refresh);
            }
        }
        /// <summary>
        /// Returns true at the first record that is RECORDING or INITIALIZED, so a record that is
        /// set up but not yet writing also counts. An empty array gives false.
        /// </summary>
        private bool IsRecording(Record[] records)
        {
            bool result = false;
            foreach (var record in records)
            {
                if (record.GetState() == Record.STATE.RECORDING || record.GetState() == Record.STATE.INITIALIZED)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Each Enabled property is written only when it differs, so a redundant assignment raises
        /// no change.
        /// </summary>
        private void updateButtonEnable(bool enable)
        {
            if (settingButton.Enabled != enable) settingButton.Enabled = enable;
            if (recordingHistoryButton.Enabled != enable) recordingHistoryButton.Enabled = enable;
        }
        /// <summary>
        /// Same as updateButtonEnable, for callers on a worker thread. Each assignment is
        /// marshalled with Invoke, which blocks until the UI thread has run it.
        /// </summary>
        private void updateButtonEnableOnWorker(bool enable)
        {
            if (settingButton.Enabled != enable)
                settingButton.Invoke(new MethodInvoker(delegate
                {
                    settingButton.Enabled = enable;
                }));
            if (recordingHistoryButton.Enabled != enable)
                recordingHistoryButton.Invoke(new MethodInvoker(delegate
                {
                    recordingHistoryButton.Enabled = enable;
                }));
        }
        /// <summary>
        /// Checks the first recordNum entries of enabledDeviceList. Each camera's master image path
        /// must exist and must load as an image. Any failure is logged, a message is shown and the
        /// result is false. With recordNum at 0 the result is true.
        /// </summary>
        private bool canStartMagerImageTrigger()
        {
            bool result = false;
            try
            {
                for (int recordNum = 0; recordNum < this.recordNum; recordNum++)
                {
                    var cameraInfo = AdvancedSetting.enabledDeviceList[ recordNum ];
                    int cameraIndex = cameraInfo.index;
                    string path = TriggerSettingsEditor.readMasterImagePath(cameraIndex);
                    if (!CheckMasterFileExist(path)) {
                        throw new Exception( "マスター画像ファイルが存在しません:" + path);
                    }
                    // The image is disposed straight after its size is logged, so the file is not
                    // left locked.
                    using (Image img = Image.FromFile(path))
                    {
                        Program.LogWriteLine("マスター画像情報(Width={0}, Height={1})", img.Width, img.Height);
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine(ex.Message);
                MessageBox.Show(Properties.Resources.master_recordingButton_Click);
            }
            return result;
        }
        // 前回の画像を持ち越しているキューをクリアする
        private void clearAllStreamQueue()
        {
            foreach (var q in streamQueue) {
                q.Clear();
            }
        }
        //解像度、露光時間、色調設定を行う際のワーカー
        private void restartWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //設定反映前の状態を記録を保持する
            bool preRecording = isRecording;
            // Both flags are copied before anything is stopped; they decide what is restarted and
            // whether an abort warning is shown.
            bool preAlwaysRecording = isAlwaysRecording;
            Program.LogWriteLine(string.Format("restartWorker_DoWork: preRecording ={0} preAlwaysRecording={1}", 
                preRecording, preAlwaysRecording));
            // Touches controls through Invoke because DoWork runs on a worker thread.
            liveScreen.Invoke(new MethodInvoker(delegate {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Program.LogWriteLine("restartWorker_DoWork: state=" + state + " triggerState=" + triggerState);
                // A running manual recording ("録画終了") or trigger detection ("検知終了") is
                // stopped by clicking the button.
                if (state == "録画終了" || triggerState == "検知終了") {
                    if( triggerState == "検知終了" )
                    {
                        // Setting tcpTriggerRecStop makes the click below disarm at once, skipping
                        // the combine-in-progress prompt in recordingButton_Click.
                        tcpTriggerRecStop = true;
                    }
                    recordingButton.PerformClick();
                } else {
                    // Nothing manual or triggered was running, so preRecording is cleared and no
                    // click will be replayed later.
                    preRecording = false;
                }
                Program.LogWriteLine(string.Format("restartWorker_DoWork: alwaysRecordingButton.Checked={0}", alwaysRecordingButton.Checked));
                if (alwaysRecordingButton.Checked) {
                    // Unchecking fires alwaysRecordingButton_CheckedChanged, which is how
                    // always-recording is stopped here.
                    alwaysRecordingButton.Checked = false;
                } else {
                    preAlwaysRecording = false;
                }
            }));
            //ワーカー停止まで最低10秒待機し、録画中の間は待ち続ける
            int counter = 0;
            // Waits at least 10 seconds (20 polls of 500 ms), then keeps waiting while either
            // recording flag is still set. The wait runs on this worker thread, between the two
            // Invokes, so the window stays responsive and the recording workers may use it.
            while (counter++ < 20 || isRecording == true || isAlwaysRecording == true) {
                Thread.Sleep(500);
            }
            // Because counter is post-incremented in the loop test, the logged value is at least
            // 21.
            Program.LogWriteLine(string.Format("restartWorker_DoWork: counter={0}", counter));
            liveScreen.Invoke(new MethodInvoker(delegate {
                // If restarting the streaming workers throws, the cursor is reset and the error is
                // logged. The abort warning is shown only if something was running. The method
                // then returns without restoring the earlier recording state.
                try {
                    //ワーカーを再起動
                    RestartStreamingWorkers();
                }
                catch (Exception ex) {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    Program.ErrorLogWriteLine("カメラ画像読出しスレッドの再起動に失敗");
                    Program.ErrorLogWriteLine(ex.Message);
                    //録画開始・常時録画開始を実行していた場合には、エラーメッセージを出力しておく
                    if (preRecording || preAlwaysRecording) {
                        MessageBox.Show(Properties.Resources.Warning_recording_abort_Message, Properties.Resources.Warning_recording_abort_Title);
                    }
                    return;
                }
                //設定反映前の状態に戻す（撮影録画ボタンのクリック、常時録画の有効化）
                if (preRecording) {
                    recordingButton.PerformClick();
                }
                if (preAlwaysRecording) {
                    alwaysRecordingButton.Checked = true;
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }));
        }
        /// <summary>
        /// e.Argument must be a List of objects whose item 0 is a bool choosing the camera path.
        /// When it is true, the items are a UvcDevice and two uints. When it is false, they are a
        /// CStDataStream, a CStDevice and one uint. Any other layout throws on the casts.
        /// </summary>
        private void StreamWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            var arguments = e.Argument as List<object>;
            if ((bool)arguments[ 0 ]) {
                getStreamShow(worker, (UvcDevice)arguments[ 1 ], (uint)arguments[ 2 ], (uint)arguments[ 3 ]);
            } else {
                getStreamShow(worker, (Beltevio.StApiDotNET.CStDataStream)arguments[ 1 ], (Beltevio.StApiDotNET.CStDevice)arguments[ 2 ], (uint)arguments[ 3 ]);
            }
        }
    }
}
