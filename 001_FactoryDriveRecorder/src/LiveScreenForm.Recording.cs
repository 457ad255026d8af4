/*
 * Runs the live screen's startup and shutdown, live display, manual recording and always-on
 * recording. Load enables the saved cameras that are currently connected and creates the per-slot
 * frame queues and name labels. Shown starts StreamingWorker. Frames reach streamQueue and
 * alwaysRecordingQueue while isRecording and isAlwaysRecording are set. manualWorker and
 * alwaysWorker drain those queues through WriteQueuedFrames into Record files, and they use the
 * strings state and triggerState together with the always-recording checkbox as shared run flags.
 * Closing stops these loops, waits for the writers and combine tasks to finish, and only then
 * stops streaming.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using OpenCvSharp.Extensions;
using FactoryDriveRecorder.RecorderSettings;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// ライブ画面（起動・終了、ライブ表示、マニュアル録画、常時録画）
    /// </summary>
    public partial class LiveScreenForm
    {
        /// <summary>マニュアル録画の状態（"録画開始":待機中、"録画終了":録画中）</summary>
        private string state = "録画開始";
        /// <summary>トリガー検知の状態（"検知開始":待機中、"検知終了":検知中）</summary>
        private string triggerState = "検知開始";
        /// <summary>全カメラのマニュアル録画指示</summary>
        private bool allSignalManualFlag = false;
        /// <summary>カメラごとのマニュアル録画指示</summary>
        private bool[] signalManualFlag = new bool[Constants.MaxCameraNum];
        /// <summary>
        /// Start time given to every camera's file by manualWorker_DoWork and the base of its
        /// recordingMinutes deadline, so it must be set before manualWorker runs.
        /// </summary>
        private DateTime manualStart;
        /// <summary>streamQueueへフレームを送る間 true</summary>
        private bool isRecording = false;
        /// <summary>alwaysRecordingQueueへフレームを送る間 true</summary>
        private bool isAlwaysRecording = false;
        /// <summary>録画対象のカメラ数</summary>
        private int recordNum = 0;
        /// <summary>
        /// Per-slot FIFO of frames for manual and trigger recording, indexed by CameraInfo.index;
        /// dequeues here lock the queue object itself because the producer and the consumers run on
        /// different threads.
        /// </summary>
        private Queue<CameraImageInfo>[] streamQueue = new Queue<CameraImageInfo>[Constants.MaxCameraNum];
        /// <summary>
        /// Kept separate from streamQueue so alwaysWorker and the manual/trigger writers never take
        /// each other's frames.
        /// </summary>
        private Queue<CameraImageInfo>[] alwaysRecordingQueue = new Queue<CameraImageInfo>[Constants.MaxCameraNum];
        /// <summary>ライブ画面の表示枠ごとのカメラ名ラベル</summary>
        private Label[] cameraInfoLabel = new Label[Constants.MaxCameraNum];
        /// <summary>
        /// Both worker lists are emptied at the start of every StreamingWorker_DoWork run, so a
        /// restart begins with fresh lists.
        /// </summary>
        private List<BackgroundWorker> streamworker = new List<BackgroundWorker>();
        private List<BackgroundWorker> liveworker = new List<BackgroundWorker>();
        private string[] storeDeviceName = new string[Constants.MaxCameraNum];
        /// <summary>
        /// One Help window reused across clicks; a new one is created only when it is null or has
        /// been disposed.
        /// </summary>
        private Help helpForm = null;
        /// <summary>画像取得のやり直しがストリーミングの停止を待つ間 true</summary>
        private bool restartingStreams = false;
        /// <summary>その間に閉じる操作があった（やり直しをやめて閉じ直す）</summary>
        private bool closeAfterRestart = false;

        private void LiveScreenForm_Load(object sender, EventArgs e)
        {
            // カメラ一覧を初期化し、保存されたカメラ(cameraDevice0..7)のうち接続中のものを有効にする
            DeviceListContoller.Instance.Initialize();
            // The connected list merges the device lists of both controllers and must exist before
            // EnableRegisteredCameras, which matches saved names against it.
            UvcDeviceListContoller.Instance.Initialize();
            AdvancedSetting.connectedDeviceList = CameraInfo.getConnectedDeviceInfoList(DeviceListContoller.Instance.deviceList, UvcDeviceListContoller.Instance.deviceList).ToList();
            // Must be created before EnableRegisteredCameras, which clears and refills it.
            AdvancedSetting.enabledDeviceList = new List<CameraInfo>();
            bool registered = EnableRegisteredCameras(AdvancedSetting.connectedDeviceList);

            // カメラごとの状態
            for (int i = 0; i < Constants.MaxCameraNum; i++)
            {
                // Queues and labels are created for every slot, not only the enabled ones, so
                // later code can index any slot without a null check.
                streamQueue[i] = new Queue<CameraImageInfo>();
                alwaysRecordingQueue[i] = new Queue<CameraImageInfo>();
                // Labels live inside liveScreen and start hidden; only the slots of enabled
                // cameras are made visible below.
                cameraInfoLabel[i] = new Label() { AutoSize = true, ForeColor = Color.White, BackColor = Color.Black, Visible = false };
                liveScreen.Controls.Add(cameraInfoLabel[i]);
            }
            foreach (CameraInfo info in AdvancedSetting.enabledDeviceList)
            {
                // The text is the resource prefix, the 1-based slot number and the device name
                // (slot index 2 shows as 3). The label sits at the top-left corner of that slot's
                // cell.
                cameraInfoLabel[info.index].Text = Properties.Resources.InitCameraInfoLabel_msg1 + (info.index + 1) + " : " + info.deviceName;
                cameraInfoLabel[info.index].Location = GetLiveRect(info.index).Location;
                cameraInfoLabel[info.index].Visible = true;
            }
            // Allocates the trigger arrays; closing later reads taskCombineVideo, so this must run
            // during Load.
            InitTriggerState();

            updateTriggerTypeName();
            // Selecting the first mode raises recordingType_SelectedIndexChanged, which hides the
            // trigger-type labels.
            recordingType.SelectedIndex = 0;

            help.SetToolTip(helpButton, Properties.Resources.ToolTipInit_msg1);
            help.SetToolTip(recordingHistoryButton, Properties.Resources.ToolTipInit_msg2);
            help.SetToolTip(settingButton, Properties.Resources.ToolTipInit_msg3);
            help.SetToolTip(pictureSavingButton, Properties.Resources.ToolTipInit_msg4);
            help.SetToolTip(recordingButton, Properties.Resources.ToolTipInit_msg5);
            help.SetToolTip(alwaysRecordingButton, Properties.Resources.ToolTipInit_msg6);

            // 前回終了時の位置（画面内にある場合のみ）
            Point p = Properties.LiveScreenSettings.Default.LiveScreenLocation;
            // The saved location is restored only if it lies inside some screen's working area;
            // otherwise the designer's StartPosition stays, so a position saved on a monitor that
            // is no longer attached is ignored.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(p))
                {
                    StartPosition = FormStartPosition.Manual;
                    Location = p;
                    break;
                }
            }

            // registered is false only when every slot's saved name is empty, so the "not
            // registered" message takes priority over "not connected".
            if (!registered) updateStatusLabel(Properties.Resources.LiveScreenForm_Load_msg1);
            else if (AdvancedSetting.enabledDeviceList.Count == 0) updateStatusLabel(Properties.Resources.DisplayStatusCameraNotConnected);
        }

        /// <summary>
        /// 保存されたカメラ(cameraDevice0..7)のうち接続中のものを有効にし、登録されたカメラがあるかを返す
        /// </summary>
        private static bool EnableRegisteredCameras(IEnumerable<CameraInfo> connects)
        {
            // Cleared first because settingButton_Click calls this again on a list that is already
            // filled.
            AdvancedSetting.enabledDeviceList.Clear();
            bool registered = false;
            for (int index = 0; index < Constants.MaxCameraNum; index++)
            {
                string deviceName = CameraSettingsEditor.readDeviceName(index);
                if (deviceName.Length != 0) registered = true;
                // The match is an exact name comparison and the first match wins. If two slots
                // hold the same saved name, the device is enabled in both slots, each copy tagged
                // with its own index.
                CameraInfo info = connects.FirstOrDefault(c => deviceName.Equals(c.deviceName));
                if (info != null)
                {
                    AdvancedSetting.enabledDeviceList.Add(new CameraInfo(info, index));
                    Program.LogWriteLine("有効なデバイス: " + info.deviceName);
                }
            }
            return registered;
        }

        private void LiveScreenForm_Shown(object sender, EventArgs e)
        {
            // Starts acquisition, starts TCP listening with triggers accepted and closes the
            // splash. If recordingAtStartup is set, it ticks the checkbox, whose CheckedChanged
            // handler starts alwaysWorker.
            StreamingWorker.RunWorkerAsync();
            AcceptListening(true);
            SplashForm.CloseSplash();
            if (Properties.Settings.Default.recordingAtStartup) alwaysRecordingButton.Checked = true;
        }

        private void LiveScreenForm_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // 停止待ちの中で閉じると、閉じた後にやり直しが画像取得を始めてしまうため、停止待ちの後で閉じ直す
            if (restartingStreams)
            {
                // Cancels this close and records the request; RestartStreamingWorkers sees
                // closeAfterRestart after its wait and posts Close again.
                e.Cancel = closeAfterRestart = true;
                return;
            }
            // 録画・検知を止め、録画ファイルを閉じ（結合し）終わるまで待つ
            if (state == "録画終了") state = "録画開始";
            if (triggerState == "検知終了") triggerState = "検知開始";
            alwaysRecordingButton.Checked = false;
            // Messages are pumped while waiting because the workers call Invoke on UI controls,
            // which would block forever on a plain wait. The combine tasks are awaited too, so
            // pending merges finish before exit.
            while (isRecording || isAlwaysRecording || manualWorker.IsBusy || alwaysWorker.IsBusy || taskCombineVideo.Any(t => t != null && !t.IsCompleted))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Streaming is cancelled only after every writer is done; the device controllers are
            // disposed after that.
            CallStreamingCancel();
            DeviceListContoller.Instance.Dispose();
            UvcDeviceListContoller.Instance.Dispose();

            // Saved here and checked against the screens' working areas on the next Load.
            Properties.LiveScreenSettings.Default.LiveScreenLocation = Location;
            Properties.LiveScreenSettings.Default.Save();
        }

        private void StreamingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // getStreamImage runs on this worker's thread until the worker is cancelled.
            streamworker.Clear();
            liveworker.Clear();
            // Snapshot of the enabled camera count, taken once per streaming run.
            recordNum = AdvancedSetting.enabledDeviceList.Count;
            getStreamImage(sender as BackgroundWorker, DeviceListContoller.Instance.deviceList, UvcDeviceListContoller.Instance.deviceList);
        }

        /// <summary>
        /// ストリーミングのワーカーを止める（終了まで待つ）
        /// </summary>
        public void CallStreamingCancel()
        {
            // IsBusy clears only once the worker's completion is processed on the UI thread, so
            // DoEvents is needed inside the loop; calling CancelAsync again on each pass is
            // harmless.
            while (StreamingWorker.IsBusy)
            {
                StreamingWorker.CancelAsync();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// ストリーミングのワーカーを止めて起動し直す（停止を待つ間に閉じる操作があれば、起動せずに閉じ直す）
        /// </summary>
        private void RestartStreamingWorkers()
        {
            // restartingStreams is true only during the blocking wait, when DoEvents can deliver a
            // close request; FormClosing then cancels that close and sets closeAfterRestart.
            restartingStreams = true;
            CallStreamingCancel();
            restartingStreams = false;
            if (closeAfterRestart)
            {
                // BeginInvoke posts Close, so it runs after this method returns instead of
                // re-entering FormClosing from inside it.
                BeginInvoke(new MethodInvoker(Close));
                return;
            }
            StreamingWorker.RunWorkerAsync();
        }

        /// <summary>
        /// ライブ画面の中のカメラの表示枠。使うスロットの最大番号に応じて 1, 2, 3 列に分ける
        /// </summary>
        private Rectangle GetLiveRect(int num)
        {
            // slots is one more than the highest enabled index, not the number of enabled cameras:
            // a single camera in slot index 5 still lays out 6 cells. With no cameras it is 1.
            int slots = AdvancedSetting.enabledDeviceList.Count == 0 ? 1 : AdvancedSetting.enabledDeviceList.Max(info => info.index) + 1;
            // 1 slot gives 1 column, 2 to 4 slots give 2 columns, and 5 or more give 3.
            int cols = slots <= 1 ? 1 : slots <= 4 ? 2 : 3;
            int w = liveScreen.ClientSize.Width / cols;
            // Rows are the ceiling of slots / cols. Example: a 800×600 area with 5 slots gives
            // cols 3 and rows (5+2)/3 = 2, so cells are 266×300, and slot 4 is placed at (4%3·266,
            // 4/3·300) = (266, 300).
            int h = liveScreen.ClientSize.Height / ((slots + cols - 1) / cols);
            return new Rectangle(num % cols * w, num / cols * h, w, h);
        }

        /// <summary>
        /// 引数のカメラ名のスロットへ、最新のフレーム（日時・入力信号の描画済み）を表示し続ける
        /// </summary>
        private void liveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The argument is a device name; a name that is not enabled ends the worker at once.
            CameraInfo camInfo = AdvancedSetting.enabledDeviceList.Find(info => info.deviceName == (string)e.Argument);
            if (camInfo == null) return;
            int num = camInfo.index;
            // Refresh period from the frame rate, floored at 1 fps: 30 fps gives 33 ms, while 0 or
            // 0.5 fps gives 1000 ms.
            int interval = (int)(1000 / Math.Max(camInfo.framerate, 1.0));
            while (!worker.CancellationPending)
            {
                try
                {
                    // Latest frame for this slot, shared with the streaming side; it may be null
                    // before the first frame arrives.
                    var mat = camImageInfo[num].Mat;
                    if (mat != null)
                    {
                        using (Bitmap bmp = mat.ToBitmap())
                        {
                            // Invoke blocks until the UI delegate finishes, so bmp is still valid
                            // while it is drawn and is disposed only afterward.
                            liveScreen.Invoke(new MethodInvoker(delegate
                            {
                                // All cameras draw into one shared canvas bitmap. When the control
                                // is resized, the canvas is recreated blank, and each camera's
                                // worker repaints its own cell on its next pass.
                                if (liveScreen.Image == null || liveScreen.Image.Size != liveScreen.ClientSize)
                                {
                                    Image old = liveScreen.Image;
                                    // Clamped to at least 1×1 because a Bitmap with a zero
                                    // dimension throws, for example while the control has no
                                    // client area.
                                    liveScreen.Image = new Bitmap(Math.Max(1, liveScreen.ClientSize.Width), Math.Max(1, liveScreen.ClientSize.Height));
                                    if (old != null) old.Dispose();
                                }
                                // 縦横比を保って枠の中央に描く
                                Rectangle cell = GetLiveRect(num);
                                // Fit scale example: a 1280×960 frame in a 400×250 cell gives
                                // min(0.3125, 0.2604) = 0.2604, so it is drawn at 333×250 and
                                // centered with an x offset of (400−333)/2 = 33.
                                double scale = Math.Min((double)cell.Width / bmp.Width, (double)cell.Height / bmp.Height);
                                Size size = new Size((int)(bmp.Width * scale), (int)(bmp.Height * scale));
                                Rectangle rect = new Rectangle(cell.X + (cell.Width - size.Width) / 2, cell.Y + (cell.Height - size.Height) / 2, size.Width, size.Height);
                                using (Graphics g = Graphics.FromImage(liveScreen.Image))
                                {
                                    g.DrawImage(bmp, rect);
                                }
                                // Only the drawn rectangle is invalidated, so other cameras' cells
                                // are not repainted.
                                liveScreen.Invalidate(rect);
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop keeps running; the worker stops only on
                    // cancellation.
                    Program.ErrorLogWriteLine("Camera " + (num + 1) + ": Live : " + ex.Message);
                }
                Thread.Sleep(interval);
            }
        }

        /// <summary>
        /// 保存されたトリガー種別を設定画面のラジオボタンの表示名で表示する（録画開始時に比較される）
        /// </summary>
        private void updateTriggerTypeName()
        {
            // A temporary AdvancedSetting instance computes the name. The result is stored in the
            // static setTriggerTypeName, which settingButton_Click also reads.
            using (AdvancedSetting advancedSetting = new AdvancedSetting())
            {
                AdvancedSetting.setTriggerTypeName = advancedSetting.setTriggerType();
            }
            triggerType.Text = AdvancedSetting.setTriggerTypeName;
        }

        private void recordingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // トリガー種別はトリガー録画のときだけ表示する
            triggerType.Visible = recordingType.SelectedIndex == 1;
            triggerAdditionalInfo.Visible = recordingType.SelectedIndex == 1;
            updateVideoStatusLabel();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Help は閉じると隠れるだけなので使い回す
            if (helpForm == null || helpForm.IsDisposed) helpForm = new Help() { Owner = this };
            // Activate brings an already visible window to the front.
            helpForm.Show();
            helpForm.Activate();
        }

        private void alwaysRecordingButton_CheckedChanged(object sender, EventArgs e)
        {
            if (alwaysRecordingButton.Checked)
            {
                // If the folder check fails, the box is unchecked again, which re-enters this
                // handler on the else branch.
                if (!filePathCheck(Properties.Settings.Default.videoSavingFolder))
                {
                    alwaysRecordingButton.Checked = false;
                    return;
                }
                alwaysRecordingButton.BackColor = SystemColors.ActiveBorder;
                // Started only when no previous run is active.
                if (!alwaysWorker.IsBusy) alwaysWorker.RunWorkerAsync();
            }
            else
            {
                // alwaysWorker はチェックが外れたのを見てファイルを閉じて終わる
                alwaysRecordingButton.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// 常時録画：チェック中、カメラごとに alwaysSavePath（Always\カメラ名\）へ書き込む。
        /// recordingIntervalTime 分ごとに新しいファイルにし、recordingDays 日より古い録画を消す
        /// </summary>
        private void alwaysWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Per-slot open file and the time that file started, used for rotation.
            Record[] records = new Record[Constants.MaxCameraNum];
            DateTime[] fileStart = new DateTime[Constants.MaxCameraNum];
            Exception error = null;
            updateButtonEnableOnWorker(false);
            // Queues are emptied before isAlwaysRecording is set, so frames left over from an
            // earlier run are not written.
            foreach (var q in alwaysRecordingQueue) lock (q) q.Clear();
            isAlwaysRecording = true;
            try
            {
                // Old files are purged once at the start and again after each rotation.
                DeleteOldRecordings();
                // The checkbox is polled from this worker thread; the loop ends when the user
                // unchecks it, when closing unchecks it, or when the folder check unchecks it.
                while (alwaysRecordingButton.Checked)
                {
                    foreach (CameraInfo info in AdvancedSetting.enabledDeviceList)
                    {
                        int num = info.index;
                        // Rotation example: with recordingIntervalTime 10 and a file started at
                        // 09:00, the file is closed on the first pass at or after 09:10. fileStart
                        // then resets, and WriteQueuedFrames opens a new file with the next frame.
                        if (records[num] != null && DateTime.Now >= fileStart[num].AddMinutes((double)Properties.Settings.Default.recordingIntervalTime))
                        {
                            records[num].WriteEndMJPEG();
                            records[num] = null;
                            DeleteOldRecordings();
                        }
                        // While no file is open, fileStart is refreshed on every pass, so a new
                        // file's start time is close to its first frame.
                        if (records[num] == null) fileStart[num] = DateTime.Now;
                    }
                    // Sleeps only when no camera had a frame, so a backlog is drained without
                    // pauses.
                    if (!WriteQueuedFrames(alwaysRecordingQueue, records, Record.RECORDING_TYPE.ALWAYS, fileStart)) Thread.Sleep(10);
                }
                // Cleared before the final drain so no new frames are queued; the drain then
                // writes what is already queued.
                isAlwaysRecording = false;
                while (WriteQueuedFrames(alwaysRecordingQueue, records, Record.RECORDING_TYPE.ALWAYS, fileStart)) { }
            }
            catch (Exception ex)
            {
                error = ex;
                Program.ErrorLogWriteLine(ex.Message);
            }
            isAlwaysRecording = false;
            // Every open file is closed here, including after an exception.
            foreach (Record record in records)
            {
                if (record != null) record.WriteEndMJPEG();
            }
            // Buttons are re-enabled only when neither manual recording nor trigger detection is
            // active; in those cases the manual and abort paths re-enable them.
            if (state == "録画開始" && triggerState == "検知開始") updateButtonEnableOnWorker(true);
            if (error != null)
            {
                // Unchecking goes through the UI thread; the handler's else branch only resets the
                // color, because this worker has already finished.
                alwaysRecordingButton.Invoke(new MethodInvoker(delegate { alwaysRecordingButton.Checked = false; }));
                MessageBox.Show(Properties.Resources.Warning_recording_abort_Message, Properties.Resources.alwaysRecording_caption);
            }
        }

        /// <summary>
        /// 常時録画フォルダ内の recordingDays 日より古い録画ファイルを消す
        /// </summary>
        private void DeleteOldRecordings()
        {
            string dir = Properties.Settings.Default.videoSavingFolder + @"\Always\";
            if (!Directory.Exists(dir)) return;
            // Example: with recordingDays 7 at noon on the 15th, files last written before noon on
            // the 8th are deleted.
            DateTime limit = DateTime.Now.AddDays(-(double)Properties.Settings.Default.recordingDays);
            // Searches every subfolder of Always\, so all cameras' folders are covered in one
            // pass.
            foreach (string file in Directory.GetFiles(dir, "*.avi", SearchOption.AllDirectories))
            {
                if (File.GetLastWriteTime(file) < limit)
                {
                    File.Delete(file);
                    Program.LogWriteLine("古い録画を削除しました：" + file);
                }
            }
        }

        /// <summary>
        /// 各カメラのキューから1フレームずつ録画ファイルへ書き込む（最初のフレームでファイルを準備する）。
        /// 書き込んだフレームがあれば true
        /// </summary>
        private bool WriteQueuedFrames(Queue<CameraImageInfo>[] queues, Record[] records, Record.RECORDING_TYPE type, DateTime[] start)
        {
            bool written = false;
            foreach (CameraInfo info in AdvancedSetting.enabledDeviceList)
            {
                int num = info.index;
                CameraImageInfo image;
                lock (queues[num])
                {
                    // The lock is held only for the dequeue, and encoding happens outside it. Each
                    // call takes at most one frame per camera, so cameras are written in turn.
                    if (queues[num].Count == 0) continue;
                    image = queues[num].Dequeue();
                }
                if (records[num] == null)
                {
                    // For always-on recording, the per-camera folder Always\<name>\ is created and
                    // alwaysSavePath is set just before this camera's file is prepared.
                    if (type == Record.RECORDING_TYPE.ALWAYS)
                    {
                        saveDeviceName[num] = info.deviceName;
                        alwaysSavePath = Properties.Settings.Default.videoSavingFolder + @"\Always\" + saveDeviceName[num] + @"\";
                        Directory.CreateDirectory(alwaysSavePath);
                    }
                    records[num] = new Record();
                    // The first dequeued frame opens the file, together with that slot's start
                    // time, the 1-based camera number and the camera frame rate.
                    records[num].WritePreparationForMJPEG(image.Mat, start[num], type, num + 1, info.framerate);
                }
                records[num].EncodeMJPEG(image.Mat);
                written = true;
            }
            return written;
        }

        /// <summary>
        /// マニュアル録画：録画中のカメラごとに1つの Record で streamQueue のフレームを Manual\ へ書き込む。
        /// ボタンの再押下（state が "録画開始" に戻る）か recordingMinutes の経過で終わる
        /// </summary>
        private void manualWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Record[] records = new Record[Constants.MaxCameraNum];
            // Every camera's file gets the same start time.
            DateTime[] start = Enumerable.Repeat(manualStart, Constants.MaxCameraNum).ToArray();
            // Example: with manualStart 14:00 and recordingMinutes 5, the loop ends at 14:05 even
            // if the button is not pressed.
            DateTime end = manualStart.AddMinutes((double)Properties.Settings.Default.recordingMinutes);
            Exception error = null;
            // Queues are cleared before isRecording is set, so only frames from this run are
            // written.
            clearAllStreamQueue();
            isRecording = true;
            // 録画中はボタンで止められるようにする
            recordingButton.Invoke(new MethodInvoker(delegate { recordingButton.Enabled = true; }));
            try
            {
                // "録画終了" means recording is in progress; pressing the button again or closing sets
                // state back to "録画開始".
                while (state == "録画終了" && DateTime.Now < end)
                {
                    if (!WriteQueuedFrames(streamQueue, records, Record.RECORDING_TYPE.MANUAL, start)) Thread.Sleep(10);
                }
                isRecording = false;
                // 止めるまでに届いたフレームを書き切る
                while (WriteQueuedFrames(streamQueue, records, Record.RECORDING_TYPE.MANUAL, start)) { }
            }
            catch (Exception ex)
            {
                error = ex;
                Program.ErrorLogWriteLine(ex.Message);
            }
            isRecording = false;
            foreach (Record record in records)
            {
                if (record != null) record.WriteEndMJPEG();
            }
            // A manual stop notice for camera 0 is sent when the run covered all cameras or when
            // no per-camera flag is set. A run with some per-camera flags set sends no notice.
            if (allSignalManualFlag || !signalManualFlag.Contains(true)) Task.Run(() =>
                SendClientNotifyRecording(RecordingEvent.manual, false, 0));
            // The remote camera selection is reset so it applies to only one run.
            allSignalManualFlag = false;
            Array.Clear(signalManualFlag, 0, signalManualFlag.Length);
            state = "録画開始";
            recordingButton.Invoke(new MethodInvoker(delegate
            {
                // The other buttons are re-enabled only when always-on recording is not running,
                // because alwaysWorker keeps them disabled.
                if (!isAlwaysRecording) updateButtonEnable(true);
                if (!recordingType.Enabled) recordingType.Enabled = true;
                recordingButton.BackColor = SystemColors.Control;
                recordingButton.Enabled = true;
                updateStatusLabel(Properties.Resources.DisplayStatusVideoSaved);
            }));
            Program.LogWriteLine("動画を保存しました");
            // The warning is shown after the buttons are restored, so the form is already idle
            // when the message appears.
            if (error != null) MessageBox.Show(Properties.Resources.Warning_recording_abort_Message, Properties.Resources.manualRecording_caption);
        }

        /// <summary>
        /// 録画中にカメラの読み出しに失敗したとき（ワーカースレッドから）。録画ボタンを待機状態に戻す
        /// </summary>
        private void RecordingAborted()
        {
            Program.ErrorLogWriteLine("録画を中断しました");
            // Read before posting: the callers set triggerState back to "検知開始" right after this
            // call, so the posted delegate relies on the captured value.
            bool detecting = triggerState == "検知終了";
            recordingButton.BeginInvoke(new MethodInvoker(delegate
            {
                // Stops accepting TCP triggers.
                if (detecting) AcceptListening(false);
                if (!isAlwaysRecording) updateButtonEnable(true);
                if (!recordingType.Enabled) recordingType.Enabled = true;
                recordingButton.BackColor = SystemColors.Control;
                recordingButton.Enabled = true;
            }));
        }
    }
}
