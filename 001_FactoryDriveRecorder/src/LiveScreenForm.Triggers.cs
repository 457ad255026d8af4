/*
 * Runs trigger recording and TCP/IP remote control. Time triggers run on the timeRecording worker.
 * Motion, master-image and signal triggers share TriggerDetectWorker, which writes each camera
 * into one-second temporary pieces and keeps only the pre-event window; after an event it keeps
 * writing until the post-event time, and FinishTriggerRecording then merges the pieces on a
 * background task. All these loops run while triggerState is "検知終了" and read frames from
 * streamQueue through WriteStreamQueue. A static listener thread posts each received text line to
 * ExecuteTriggerCommand on triggerForm's UI thread, and start/stop notices are sent over
 * short-lived TCP connections.
 */
using Beltevio.GenApiDotNET;
using Beltevio.StApiDotNET;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using FactoryDriveRecorder.RecorderSettings;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// ライブ画面（トリガ録画・TCP/IPリモート操作）
    /// </summary>
    public partial class LiveScreenForm
    {
        /// <summary>信号パスの状態（カメラごと）</summary>
        private SignalState[] signalStatus;
        /// <summary>一時ファイルの結合タスク（カメラごと）</summary>
        private Task[] taskCombineVideo;
        /// <summary>結合完了状態（カメラごと）</summary>
        private bool[] changeCombineVideoSts;
        /// <summary>
        /// One Record per slot for each trigger type. Each is created once and reused:
        /// WriteStreamQueue opens a new file whenever its state is NONE.
        /// </summary>
        private Record[] timeRecord;
        private Record[] motionRecord;
        private Record[] masterRecord;
        private Record[] signalRecord;
        /// <summary>トリガ録画中フラグ（カメラごと）</summary>
        private bool[] motionTriggerStsFlag;
        /// <summary>
        /// Same per-slot recording flags for master-image and signal triggers.
        /// </summary>
        private bool[] masterTriggerStsFlag;
        private bool[] signalTriggerStsFlag;
        /// <summary>トリガを受信するカメラ</summary>
        private static CStDevice extInputTriggerDev = null;
        private static bool extInputTriggerState = false;
        /// <summary>
        /// Compared with the deleted device name in ResetTriggerSignal.
        /// </summary>
        private static string triggerRecieveDevice = "";
        /// <summary>TCP/IPで受信したトリガ（検知ワーカーが取り出す）</summary>
        private static bool tcpTriggerEvent = false;
        /// <summary>TCP/IPのコマンドを実行する画面</summary>
        private static LiveScreenForm triggerForm = null;
        /// <summary>検知ワーカー</summary>
        private Task triggerDetectTask = null;

        /// <summary>
        /// Packet delay values indexed by stream index 0–7; SetSignalPort writes
        /// gigEGevSCPD[streamIndex], so streamIndex must be below 8.
        /// </summary>
        private static readonly long[] gigEGevSCPD = { Constants.GigEGevSCPD1, Constants.GigEGevSCPD2, Constants.GigEGevSCPD3, Constants.GigEGevSCPD4,
                                                       Constants.GigEGevSCPD5, Constants.GigEGevSCPD6, Constants.GigEGevSCPD7, Constants.GigEGevSCPD8 };

        /// <summary>
        /// トリガ関連の状態をカメラごとに確保する
        /// </summary>
        private void InitTriggerState()
        {
            int n = Constants.MaxCameraNum;
            signalStatus = new SignalState[n];
            taskCombineVideo = new Task[n];
            changeCombineVideoSts = new bool[n];
            // Every Record is created up front, so trigger code never meets a null Record.
            // taskCombineVideo entries stay null until a first merge, which FormClosing allows
            // for.
            timeRecord = Enumerable.Range(0, n).Select(i => new Record()).ToArray();
            motionRecord = Enumerable.Range(0, n).Select(i => new Record()).ToArray();
            masterRecord = Enumerable.Range(0, n).Select(i => new Record()).ToArray();
            signalRecord = Enumerable.Range(0, n).Select(i => new Record()).ToArray();
            motionTriggerStsFlag = new bool[n];
            masterTriggerStsFlag = new bool[n];
            signalTriggerStsFlag = new bool[n];
        }

        private void updateLabelToPreparation()
        {
            updateStatusLabel(Properties.Resources.DisplayStatusPreparation);
        }

        /// <summary>
        /// ワーカーからステータス表示を更新する
        /// </summary>
        private void invokeVideoStatusLabel()
        {
            // Skipped until the window handle exists, because BeginInvoke requires one.
            // BeginInvoke does not wait, so worker threads are never blocked on the UI.
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(delegate { updateVideoStatusLabel(); }));
        }

        #region 時刻トリガ

        private void timeTriggerSet()
        {
            // Enables TCP triggers, which this worker also honours, and starts the worker only if
            // it is not already running.
            AcceptListening(true);
            if (!timeRecording.IsBusy) timeRecording.RunWorkerAsync();
        }

        /// <summary>
        /// 設定時刻（時:分）の前後の時間を全カメラで録画する。検知終了まで毎日繰り返す
        /// </summary>
        private void timeRecording_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                while (triggerState == "検知終了")
                {
                    // Settings are re-read on each pass, so changes apply from the next window.
                    double before = (double)Settings.Default.timeTriggerBeforeTime;
                    double after = (double)Settings.Default.timeTriggerAfterTime;
                    DateTime now = DateTime.Now;
                    // Example: with hour 8, minute 30, before 60 and after 120, the window is
                    // 08:29:00–08:32:00. At 09:00 the end has already passed, so the target moves
                    // to 08:30 the next day.
                    DateTime time = now.Date.AddHours((double)Settings.Default.hour).AddMinutes((double)Settings.Default.minute);
                    // 録画終了時刻を過ぎていれば翌日の同時刻を待つ
                    if (now >= time.AddSeconds(after)) time = time.AddDays(1);
                    // A TCP trigger sets the target to now + before, so the window opens at once
                    // and lasts before + after seconds.
                    if (tcpTriggerEvent)
                    {
                        tcpTriggerEvent = false;
                        time = now.AddSeconds(before);
                    }
                    // Polls every 100 ms until the window opens.
                    if (now < time.AddSeconds(-before))
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    Program.LogWriteLine("時刻トリガ録画開始：{0}", time);
                    // Frames queued before the window are discarded.
                    clearAllStreamQueue();
                    isRecording = true;
                    Task.Run(() => SendClientNotifyRecording(RecordingEvent.timer, true, 0));
                    invokeVideoStatusLabel();
                    while (DateTime.Now < time.AddSeconds(after) && triggerState == "検知終了")
                    {
                        foreach (CameraInfo info in AdvancedSetting.enabledDeviceList)
                        {
                            // Only the written file matters here, so the returned copy of the last
                            // frame is disposed at once.
                            WriteStreamQueue(info, timeRecord[info.index], Record.RECORDING_TYPE.TRIGGER_TIMER, null)?.Dispose();
                        }
                        Thread.Sleep(10);
                    }
                    isRecording = false;
                    // Files are closed after each window; the same Records are reused for the next
                    // day's window.
                    foreach (CameraInfo info in AdvancedSetting.enabledDeviceList) timeRecord[info.index].WriteEndMJPEG();
                    Task.Run(() => SendClientNotifyRecording(RecordingEvent.timer, false, 0));
                    invokeVideoStatusLabel();
                }
            }
            catch (Exception ex)
            {
                // On failure, files are closed, buttons are restored, and detection stops, which
                // also ends the outer loop.
                isRecording = false;
                foreach (CameraInfo info in AdvancedSetting.enabledDeviceList) timeRecord[info.index].WriteEndMJPEG();
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
                RecordingAborted();
                triggerState = "検知開始";
                MessageBox.Show(Properties.Resources.Warning_recording_abort_Message, Properties.Resources.Warning_recording_abort_Title);
            }
        }

        #endregion

        #region モーション検知・マスター画像比較・信号トリガ

        private void motionRecordingStartSet()
        {
            StartTriggerDetection(Record.RECORDING_TYPE.TRIGGER_MOTION_DETECT, RecordingEvent.motion, motionRecord, motionTriggerStsFlag,
                Settings.Default.motionDetectBeforeTime, Settings.Default.motionDetectAfterTime);
        }

        private void masterRecordingStartSet()
        {
            StartTriggerDetection(Record.RECORDING_TYPE.TRIGGER_MASTER_IMAGE, RecordingEvent.master, masterRecord, masterTriggerStsFlag,
                Settings.Default.masterDetectBeforeTime, Settings.Default.masterDetectAfterTime);
        }

        private void signalRecordingStartSet()
        {
            StartTriggerDetection(Record.RECORDING_TYPE.TRIGGER_SIGNAL, RecordingEvent.signal, signalRecord, signalTriggerStsFlag,
                Settings.Default.triggerSignalBeforeTime, Settings.Default.triggerSignalAfterTime);
        }

        private bool CheckMasterFileExist(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        private void StartTriggerDetection(Record.RECORDING_TYPE type, RecordingEvent recordingEvent, Record[] records, bool[] stsFlag, decimal beforeTime, decimal afterTime)
        {
            AcceptListening(true);
            // 前回の検知ワーカーが終了していなければ、そのまま検知を続ける
            if (triggerDetectTask == null || triggerDetectTask.IsCompleted)
            {
                // The decimal seconds are turned into TimeSpans once, so a later settings change
                // does not reach a worker that is already running.
                triggerDetectTask = Task.Run(() => TriggerDetectWorker(type, recordingEvent, records, stsFlag,
                    TimeSpan.FromSeconds((double)beforeTime), TimeSpan.FromSeconds((double)afterTime)));
            }
        }

        /// <summary>
        /// 検知中は全カメラの映像を1秒ごとの一時ファイル（Trigger\tmp\）に書き込み、前の時間分だけ残す。
        /// イベントが起きたら後の時間まで書き続け、一時ファイルを結合して Trigger\ に1つの動画にする
        /// </summary>
        private void TriggerDetectWorker(Record.RECORDING_TYPE type, RecordingEvent recordingEvent, Record[] records, bool[] stsFlag, TimeSpan before, TimeSpan after)
        {
            int n = Constants.MaxCameraNum;
            // Per slot, the (start time, path) of each temporary piece, oldest first; the open
            // piece is always last.
            var pieces = new List<Tuple<DateTime, string>>[n];
            // Time of the event currently being recorded per slot; recording ends at eventTime +
            // after.
            var eventTime = new DateTime[n];
            // Next time a comparison is allowed, spaced by detectionInterval.
            var nextCheck = new DateTime[n];
            // Whether the last comparison found a difference; master-image mode uses it to fire
            // only on a change from match to difference.
            var differ = new bool[n];
            // モーション検知：前回の検知時の画像、マスター画像比較：マスター画像
            var reference = new Mat[n];
            // Copy of the enabled cameras, so changes to the shared list do not affect a running
            // loop.
            List<CameraInfo> cameras = AdvancedSetting.enabledDeviceList.ToList();
            Exception error = null;
            clearAllStreamQueue();
            tcpTriggerEvent = false;
            isRecording = true;
            try
            {
                foreach (CameraInfo info in cameras)
                {
                    pieces[info.index] = new List<Tuple<DateTime, string>>();
                    // 最初の検知間隔の間は比較しない
                    nextCheck[info.index] = DateTime.Now.AddSeconds((double)Settings.Default.detectionInterval);
                    if (type == Record.RECORDING_TYPE.TRIGGER_MASTER_IMAGE)
                    {
                        // Loaded once as grayscale. If the file cannot be read, ImRead returns an
                        // empty Mat; its zero size makes every area in DetectAreas empty, so
                        // nothing is detected for that camera.
                        reference[info.index] = Cv2.ImRead(TriggerSettingsEditor.readMasterImagePath(info.index).Replace('\\', Path.DirectorySeparatorChar), ImreadModes.Grayscale);
                    }
                }
                while (triggerState == "検知終了")
                {
                    DateTime now = DateTime.Now;
                    // -1:全カメラ（TCP/IP）、-2:イベントなし
                    int eventCamera = tcpTriggerEvent ? -1 : -2;
                    tcpTriggerEvent = false;
                    foreach (CameraInfo info in cameras)
                    {
                        int c = info.index;
                        // Rolls pieces every second: when a file is open and its piece started at
                        // least 1 s ago, it is closed, and WriteStreamQueue opens the next piece
                        // with the next frame. An open file always has its piece in the list, so
                        // Last() has an element.
                        if (records[c].GetState() != Record.STATE.NONE && now - pieces[c].Last().Item1 >= TimeSpan.FromSeconds(1))
                        {
                            records[c].WriteEndMJPEG();
                        }
                        // last is a copy of the newest frame taken this pass, or null when no
                        // frame arrived.
                        Mat last = WriteStreamQueue(info, records[c], type, pieces[c]);
                        if (type == Record.RECORDING_TYPE.TRIGGER_SIGNAL)
                        {
                            // Ext is set by DetectTriggerSignalEvent and cleared here, so each
                            // configured edge gives one event.
                            if (signalStatus[c].Ext)
                            {
                                signalStatus[c].Ext = false;
                                eventCamera = c;
                            }
                        }
                        else if (last != null && now >= nextCheck[c])
                        {
                            // Comparisons run only at detectionInterval steps and only when a new
                            // frame arrived this pass.
                            nextCheck[c] = now.AddSeconds((double)Settings.Default.detectionInterval);
                            // マスター画像比較は一致から相違に変わったときのみ検知する
                            bool detected = reference[c] != null && DetectAreas(c, reference[c], last);
                            // Master-image mode fires only when the previous comparison matched
                            // (differ false), so a lasting difference counts once. In motion mode
                            // every detected change fires.
                            if (detected && !(type == Record.RECORDING_TYPE.TRIGGER_MASTER_IMAGE && differ[c])) eventCamera = c;
                            differ[c] = detected;
                            // In motion mode the newest frame becomes the next reference; last is
                            // set to null so the Dispose below does not free it.
                            if (type == Record.RECORDING_TYPE.TRIGGER_MOTION_DETECT)
                            {
                                reference[c]?.Dispose();
                                reference[c] = last;
                                last = null;
                            }
                        }
                        last?.Dispose();
                    }
                    if (eventCamera != -2)
                    {
                        bool start = false;
                        // Example: with allCameras off and an event on slot 2, only slot 2 starts.
                        // A TCP event (−1) or allCameras starts every camera that is not already
                        // recording. A camera already recording keeps its eventTime, so its end is
                        // not extended.
                        foreach (CameraInfo info in cameras)
                        {
                            // 全カメラ、またはイベントのカメラのみ録画する
                            if ((eventCamera < 0 || Settings.Default.allCameras || info.index == eventCamera) && !stsFlag[info.index])
                            {
                                // eventTime is taken from this pass's now, so the post-event
                                // window is measured from detection.
                                stsFlag[info.index] = true;
                                eventTime[info.index] = now;
                                start = true;
                            }
                        }
                        if (start)
                        {
                            Program.LogWriteLine("トリガ検知：" + recordingEvent + " camera" + (eventCamera + 1));
                            // In the notice, camera 0 means all cameras; otherwise the number is
                            // the 1-based slot.
                            int camera = (eventCamera < 0 || Settings.Default.allCameras) ? 0 : eventCamera + 1;
                            Task.Run(() => SendClientNotifyRecording(recordingEvent, true, camera));
                            invokeVideoStatusLabel();
                        }
                    }
                    int stopCamera = -1;
                    foreach (CameraInfo info in cameras)
                    {
                        int c = info.index;
                        // Each camera stops on its own schedule, at eventTime + after.
                        if (stsFlag[c] && now >= eventTime[c] + after)
                        {
                            FinishTriggerRecording(info, records[c], pieces[c], type);
                            stsFlag[c] = false;
                            // If several cameras stop in one pass, stopCamera holds the last one
                            // (0 when allCameras is on), and one notice is sent.
                            stopCamera = Settings.Default.allCameras ? 0 : c + 1;
                        }
                        // 前の時間より古い一時ファイルを削除する
                        while (pieces[c].Count > 1 && pieces[c][1].Item1 <= (stsFlag[c] ? eventTime[c] : now) - before)
                        {
                            // Drops the oldest piece while the second-oldest started at or before
                            // the keep-from point (now − before, or eventTime − before while
                            // recording). Example: before 5 s, now :10, pieces :03 :04 :05 :06 →
                            // :03 and :04 are removed, :05 and :06 are kept. Count > 1 keeps the
                            // open piece.
                            File.Delete(pieces[c][0].Item2);
                            pieces[c].RemoveAt(0);
                        }
                    }
                    if (stopCamera >= 0)
                    {
                        Task.Run(() => SendClientNotifyRecording(recordingEvent, false, stopCamera));
                        invokeVideoStatusLabel();
                    }
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                error = ex;
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
            finally
            {
                // 録画中のイベントはそこまでの分を結合し、それ以外の一時ファイルは削除する
                foreach (CameraInfo info in cameras)
                {
                    int c = info.index;
                    if (stsFlag[c])
                    {
                        FinishTriggerRecording(info, records[c], pieces[c], type);
                        stsFlag[c] = false;
                    }
                    records[c].WriteEndMJPEG();
                    // pieces can be null for cameras never reached if setup threw.
                    foreach (var piece in pieces[c] ?? new List<Tuple<DateTime, string>>()) File.Delete(piece.Item2);
                    reference[c]?.Dispose();
                }
                isRecording = false;
                invokeVideoStatusLabel();
            }
            if (error != null)
            {
                // 検知を中断して待機状態に戻す
                RecordingAborted();
                // Reset after RecordingAborted, which has already captured that detection was
                // active.
                triggerState = "検知開始";
                bool motion = type == Record.RECORDING_TYPE.TRIGGER_MOTION_DETECT, master = type == Record.RECORDING_TYPE.TRIGGER_MASTER_IMAGE;
                MessageBox.Show(motion ? Properties.Resources.motionDetectWorker_msg : master ? Properties.Resources.masterComparisonWorker_msg : Properties.Resources.signalComparisonWorker_msg,
                    motion ? Properties.Resources.motionDetectWorker_caption : master ? Properties.Resources.masterComparisonWorker_caption : Properties.Resources.signalComparisonWorker_caption);
            }
        }

        /// <summary>
        /// カメラのキューの画像を録画ファイルへ書き込み、最後の画像の複製を返す。
        /// pieces を渡すと一時ファイルとして書き込み、その開始時刻とパスを追加する
        /// </summary>
        private Mat WriteStreamQueue(CameraInfo info, Record record, Record.RECORDING_TYPE type, List<Tuple<DateTime, string>> pieces)
        {
            int num = info.index;
            Mat last = null;
            while (true)
            {
                CameraImageInfo image;
                lock (streamQueue[num])
                {
                    // Drains the whole queue on each call; the lock covers only the dequeue.
                    if (streamQueue[num].Count == 0) break;
                    image = streamQueue[num].Dequeue();
                }
                // Null entries are dropped without opening a file.
                if (image.Mat == null) continue;
                if (record.GetState() == Record.STATE.NONE)
                {
                    DateTime start = DateTime.Now;
                    // The first frame opens a file. The final argument asks for a temporary piece
                    // when a list was given, and the returned path is recorded with its start
                    // time. The frame rate is floored at 1.
                    string path = record.WritePreparationForMJPEG(image.Mat, start, type, num + 1, Math.Max(1, info.framerate), pieces != null);
                    pieces?.Add(Tuple.Create(start, path));
                }
                // Only one copy is held: the previous one is freed before the newest frame is
                // cloned for the caller.
                last?.Dispose();
                last = image.Mat.Clone();
                record.EncodeMJPEG(image.Mat);
            }
            return last;
        }

        /// <summary>
        /// イベントの録画を終え、一時ファイルの結合を開始する
        /// </summary>
        private void FinishTriggerRecording(CameraInfo info, Record record, List<Tuple<DateTime, string>> pieces, Record.RECORDING_TYPE type)
        {
            record.WriteEndMJPEG();
            // Nothing to merge if no frame was written during the event.
            if (pieces.Count == 0) return;
            int c = info.index;
            // The start time and file list are copied, then pieces is cleared, so the detection
            // loop starts new pieces while the task works on its own list.
            DateTime start = pieces[0].Item1;
            List<string> files = pieces.Select(p => p.Item2).ToList();
            pieces.Clear();
            // Stays false until the task ends, whether the merge succeeds or fails.
            changeCombineVideoSts[c] = false;
            taskCombineVideo[c] = Task.Run(() =>
            {
                try
                {
                    Record combine = new Record();
                    foreach (string file in files)
                    {
                        using (VideoCapture capture = new VideoCapture(file.Replace('\\', Path.DirectorySeparatorChar)))
                        {
                            Mat frame = new Mat();
                            // Reads until Read fails or returns an empty frame. The first frame of
                            // the merge opens the output file with the first piece's start time.
                            while (capture.Read(frame) && !frame.Empty())
                            {
                                if (combine.GetState() == Record.STATE.NONE)
                                {
                                    combine.WritePreparationForMJPEG(frame, start, type, c + 1, Math.Max(1, info.framerate));
                                }
                                combine.EncodeMJPEG(frame);
                                frame = new Mat();
                            }
                            frame.Dispose();
                        }
                        // Each piece is deleted after it has been read; if the merge throws, the
                        // remaining pieces stay on disk.
                        File.Delete(file);
                    }
                    combine.WriteEndMJPEG();
                }
                catch (Exception ex)
                {
                    Program.ErrorLogWriteLine("動画の結合に失敗：" + ex.Message);
                }
                // Set even after a failure, so the status shows the merge as finished.
                changeCombineVideoSts[c] = true;
                invokeVideoStatusLabel();
            });
        }

        /// <summary>
        /// カメラの検知箇所（rect）のいずれかで差分を検知したか
        /// </summary>
        private bool DetectAreas(int num, Mat reference, Mat current)
        {
            int points = (int)TriggerSettingsEditor.readDetectionPoint(num);
            // Bounds are the area both images share, so the sub-images are valid even when their
            // sizes differ.
            Rect bounds = new Rect(0, 0, Math.Min(reference.Width, current.Width), Math.Min(reference.Height, current.Height));
            for (int i = 0; i < points; i++)
            {
                System.Drawing.Rectangle r = TriggerSettingsEditor.readRect(num, i);
                // 全て0の領域は未設定
                Rect area = new Rect(r.X, r.Y, r.Width, r.Height).Intersect(bounds);
                if (area.Width <= 0 || area.Height <= 0) continue;
                using (Mat a = new Mat(reference, area))
                using (Mat b = new Mat(current, area))
                {
                    // Returns on the first area that differs, so later areas are not checked.
                    if (DetectFrameDiff(a, b, (double)TriggerSettingsEditor.readDetectionDifference(num),
                        (int)TriggerSettingsEditor.readDetectDifferenceAreaRatio(num), false, out _, out _))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 2つの画像の差分を判定する。画素値の差が difference 以上の画素の割合（%）が areaRatio 以上なら true。
        /// isGray が false ならカラー画像をグレーに変換して比較する。
        /// differenceValue は最大の差、areaRatioValue は差のある画素の割合（%）
        /// </summary>
        public static bool DetectFrameDiff(Mat reference, Mat current, double difference, int areaRatio, bool isGray, out int differenceValue, out int areaRatioValue)
        {
            using (Mat a = new Mat())
            using (Mat b = new Mat())
            using (Mat diff = new Mat())
            {
                // Color input is reduced to one gray channel so Absdiff compares brightness only.
                if (!isGray && reference.Channels() > 1) Cv2.CvtColor(reference, a, ColorConversionCodes.BGR2GRAY); else reference.CopyTo(a);
                if (!isGray && current.Channels() > 1) Cv2.CvtColor(current, b, ColorConversionCodes.BGR2GRAY); else current.CopyTo(b);
                Cv2.Absdiff(a, b, diff);
                Cv2.MinMaxLoc(diff, out double min, out double max);
                differenceValue = (int)max;
                // Binary threshold at difference − 1 keeps pixels above difference − 1, so for
                // integer pixel values it keeps pixels at or above difference. Example with
                // difference 30: 30 becomes 255, 29 becomes 0.
                Cv2.Threshold(diff, diff, difference - 1, 255, ThresholdTypes.Binary);
                int count = Cv2.CountNonZero(diff);
                // Integer percent, truncated; the long multiplication avoids overflow. Example:
                // 1,500 differing pixels out of 100,000 gives 1, not 1.5. An empty image gives 0.
                areaRatioValue = diff.Total() == 0 ? 0 : (int)(count * 100L / diff.Total());
                // count > 0 means that even an areaRatio of 0 needs at least one differing pixel.
                return count > 0 && areaRatioValue >= areaRatio;
            }
        }

        /// <summary>
        /// 入力ラインの変化のうち、設定したエッジ（ON:立上り / OFF:立下り）をトリガとする
        /// </summary>
        private void DetectTriggerSignalEvent(uint num, CStDevice device)
        {
            bool sig = device.GetRemoteIStPort().GetINodeMap().GetNode<IBool>("LineStatus").GetValue(false, true);
            // Only level changes matter; Before holds the last level seen.
            if (sig != signalStatus[num].Before)
            {
                signalStatus[num].Before = sig;
                // The edge setting picks which new level counts: true fires on a change from false
                // to true, false fires on a change from true to false.
                if (sig == TriggerSettingsEditor.ReadCameraLineEdgeOn((int)num))
                {
                    Program.LogWriteLine("Camera " + (num + 1) + ": 入力信号を検知");
                    signalStatus[num].Ext = true;
                }
            }
        }

        /// <summary>
        /// トリガを受信するカメラを設定する
        /// </summary>
        private void SetTriggerSignal(CStDevice device, string interfaceName, int streamIndex)
        {
            Program.LogWriteLine("トリガ受信カメラのインターフェース：" + interfaceName);
            SetSignalPort(device, streamIndex);
            extInputTriggerDev = device;
            extInputTriggerState = true;
        }

        /// <summary>
        /// カメラに設定した入力ポートを入力にし、GigEカメラには接続順のパケット遅延を設定する
        /// </summary>
        private void SetSignalPort(CStDevice device, int streamIndex)
        {
            try
            {
                string displayName = device.GetIStDeviceInfo().DisplayName;
                // First throws when the device is not enabled; the catch below logs it, and the
                // port stays unchanged.
                CameraInfo info = AdvancedSetting.enabledDeviceList.First(c => c.deviceName == displayName);
                INodeMap nodeMap = device.GetRemoteIStPort().GetINodeMap();
                nodeMap.GetNode<IEnum>("LineSelector").StringValue = InputCameraSettingsEditor.readInputPort(info.index);
                IEnum lineMode = nodeMap.GetNode<IEnum>("LineMode");
                // LineMode is written only if the camera allows it.
                if (lineMode.IsWritable) lineMode.StringValue = "Input";
                if (device.GetIStInterface().GetIStInterfaceInfo().TLType.Equals("GEV"))
                {
                    // Packet delay applies only to GigE Vision transport.
                    nodeMap.GetNode<IInteger>("GevSCPD").Value = gigEGevSCPD[streamIndex];
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("入力ラインの設定に失敗：" + ex.Message);
            }
        }

        /// <summary>
        /// 登録を削除したカメラがトリガ受信カメラなら、トリガ受信を解除する
        /// </summary>
        public static void ResetTriggerSignal(string deviceName)
        {
            // Only the receiving camera's removal clears the static trigger device.
            if (deviceName == triggerRecieveDevice)
            {
                extInputTriggerDev = null;
                extInputTriggerState = false;
            }
        }

        #endregion

        #region TCP/IP

        /// <summary>
        /// 録画の開始・終了を送信先（IPAddress:sendPortNumber）に通知する。失敗しても録画には影響しない
        /// </summary>
        public void SendClientNotifyRecording(RecordingEvent recordingEvent, bool start, int camera)
        {
            try
            {
                // One connection per notice, opened and closed here; callers run this through
                // Task.Run, so the UI and recording loops do not wait on the network.
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(Settings.Default.IPAddress, (int)Settings.Default.sendPortNumber);
                    // UTF-8 payload "<start/stop> <event> <camera>" built from enum names, for
                    // example "recstart motion 0", with no line terminator.
                    byte[] data = Encoding.UTF8.GetBytes(string.Format("{0} {1} {2}", start ? SendEvent.recstart : SendEvent.recstop, recordingEvent, camera));
                    client.GetStream().Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("録画通知の送信に失敗：" + ex.Message);
            }
        }

        /// <summary>
        /// TCP/IPのトリガ受信可否を設定し、受信スレッドが無ければ開始する
        /// </summary>
        public void AcceptListening(bool accept)
        {
            acceptTrigger = accept;
            // Static, so the static socket callbacks can reach the form.
            triggerForm = this;
            // isStarting allows only one listener thread; later calls only update acceptTrigger.
            if (isStarting) return;
            isStarting = true;
            new Thread(StartListening) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 受信を止め、設定した受信アドレスで受信し直す
        /// </summary>
        public void StopListening()
        {
            // Clearing triggerListener makes the listener loop's identity check fail; closing the
            // socket and setting allDone wake it so it exits. A new thread then binds with the
            // current address and port.
            Socket listener = triggerListener;
            triggerListener = null;
            isStarting = false;
            listener?.Close();
            allDone.Set();
            AcceptListening(acceptTrigger);
        }

        private static void StartListening()
        {
            Socket listener = null;
            try
            {
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(Settings.Default.recieveIPAddress), (int)Settings.Default.recievePortNumber);
                listener = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                listener.Bind(endPoint);
                listener.Listen(10);
                triggerListener = listener;
                Program.LogWriteLine("TCP/IP受信開始：" + endPoint);
                // Runs while this socket is still the current listener; each pass posts one
                // BeginAccept and waits for AcceptCallback to signal.
                while (triggerListener == listener)
                {
                    allDone.Reset();
                    listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
                    allDone.WaitOne();
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("TCP/IP受信の開始に失敗：" + ex.Message);
                // Reset only when no listener was ever set, so a later AcceptListening can retry
                // the bind.
                if (triggerListener == null) isStarting = false;
            }
            listener?.Close();
        }

        private static void AcceptCallback(IAsyncResult ar)
        {
            // Signals first, so the listen loop posts the next accept even if this one fails.
            // EndAccept throws after StopListening closes the socket, and that is logged.
            allDone.Set();
            try
            {
                StateObject state = new StateObject();
                state.clientSocket = ((Socket)ar.AsyncState).EndAccept(ar);
                state.clientSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, new AsyncCallback(ReadCallback), state);
            }
            catch (Exception ex)
            {
                Program.LogWriteLine("TCP/IP接続終了：" + ex.Message);
            }
        }

        private static void ReadCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            try
            {
                int bytesRead = state.clientSocket.EndReceive(ar);
                // Zero bytes means the peer closed the connection.
                if (bytesRead <= 0)
                {
                    state.clientSocket.Close();
                    return;
                }
                // Each receive is decoded and split on its own, and no text is carried over to the
                // next receive. Blank lines are dropped.
                string text = Encoding.UTF8.GetString(state.buffer, 0, bytesRead);
                Program.LogWriteLine("TCP/IP受信：" + text);
                LiveScreenForm form = triggerForm;
                foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Commands run on the UI thread in arrival order through BeginInvoke.
                    if (form != null && form.IsHandleCreated) form.BeginInvoke(new MethodInvoker(delegate { form.ExecuteTriggerCommand(line.Trim()); }));
                }
                // The next read is posted on the same buffer only after this one is processed.
                state.clientSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, new AsyncCallback(ReadCallback), state);
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("TCP/IP受信に失敗：" + ex.Message);
                state.clientSocket.Close();
            }
        }

        /// <summary>
        /// 受信したコマンドをボタン操作と同様に実行する（UIスレッド）。コマンド以外は無視する
        /// </summary>
        private void ExecuteTriggerCommand(string line)
        {
            int space = line.IndexOf(' ');
            // The command is lowercased and the argument keeps its case. Example: "MANUAL 1,3"
            // gives command "manual" and argument "1,3".
            string command = (space < 0 ? line : line.Substring(0, space)).ToLower();
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            if (command == triggerStr)
            {
                // Only sets the flag; the detection and time loops pick it up, and only when
                // triggers are accepted and detection is running.
                if (acceptTrigger && triggerState == "検知終了") tcpTriggerEvent = true;
            }
            else if (command == recstartStr)
            {
                // Starts only from the idle state, by the same path as a button press.
                if (state == "録画開始" && triggerState == "検知開始") recordingButton.PerformClick();
            }
            else if (command == recstopStr)
            {
                if (state == "録画終了" || triggerState == "検知終了")
                {
                    // 結合中の確認を出さずに検知を終了する
                    tcpTriggerRecStop = true;
                    recordingButton.PerformClick();
                    tcpTriggerRecStop = false;
                }
            }
            else if (command == captureStr)
            {
                pictureSavingButton.PerformClick();
            }
            else if (command == settingsStr)
            {
                settingButton.PerformClick();
            }
            else if (command == manualStr)
            {
                // カメラ番号の指定が無ければ全カメラ
                List<string> numbers = arg.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // Numbers are compared as text: "1,3" sets the flags for slots 0 and 2, and no
                // argument selects all cameras with every per-slot flag cleared.
                allSignalManualFlag = numbers.Count == 0;
                for (int i = 0; i < signalManualFlag.Length; i++) signalManualFlag[i] = numbers.Contains((i + 1).ToString());
            }
            else if (command == recnameStr && arg != "")
            {
                // Saved at once, so the name persists across restarts.
                Settings.Default.videoFileName = arg;
                Settings.Default.Save();
            }
            else if (command == recdirectoryStr && arg != "")
            {
                Settings.Default.videoSavingFolder = arg;
                Settings.Default.Save();
            }
            else if (command == triggertypeStr && triggerState == "検知開始")
            {
                // Applied only while not detecting. Exactly one of the four checks is set, and
                // unknown kinds are ignored; the label is refreshed afterwards.
                string kind = arg.ToLower();
                if (kind == timerStr || kind == motionStr || kind == masterStr || kind == signalStr)
                {
                    Settings.Default.timeTriggerCheck = kind == timerStr;
                    Settings.Default.motionDetectionCheck = kind == motionStr;
                    Settings.Default.masterComparisonCheck = kind == masterStr;
                    Settings.Default.triggerSignalCheck = kind == signalStr;
                    Settings.Default.Save();
                    updateTriggerTypeName();
                }
            }
        }

        #endregion
    }
}
