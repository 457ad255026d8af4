/*
 * Writes camera frames into MJPEG AVI files with an OpenCvSharp VideoWriter, one file per
 * recording. WritePreparationForMJPEG builds the target folder and file name from settings,
 * recording type, start time and camera number, then opens the writer. EncodeMJPEG then writes
 * frames one by one and checks free disk space periodically. WriteEndMJPEG closes the file and
 * hands back its path. The writer, path, counter and state are shared across these calls and
 * changed under lock(this), so preparation has to come before any frame is encoded.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.IO;

namespace FactoryDriveRecorder
{
    class Record
    {
        /// <summary>
        /// Chooses the folder and the name tag in WritePreparationForMJPEG; TIMER and the last
        /// three share the trigger tag, and only the last three can go to a tmp subfolder.
        /// </summary>
        public enum RECORDING_TYPE
        {
            ALWAYS = 0,
            MANUAL,
            TRIGGER_TIMER,
            TRIGGER_MOTION_DETECT,
            TRIGGER_MASTER_IMAGE,
            TRIGGER_SIGNAL
        }

        /// <summary>
        /// NONE becomes INITIALIZED after preparation, RECORDING after each successful frame write,
        /// and NONE again when WriteEndMJPEG closes an open writer.
        /// </summary>
        public enum STATE
        {
            NONE = 0,
            INITIALIZED,
            RECORDING
        }


        // 文字列を結合して録画の日時文字列を区別する文字データを作る
        private static readonly string DATA_FORMAT = "yyyyMMdd";
        private static readonly string TIME_FORMAT = "HHmmssfff";
        /// <summary>
        /// Joins the two patterns with no separator, unlike getRecordingFileName, which puts an
        /// underscore between them.
        /// </summary>
        public static readonly string DATA_TIME_FORMATS = $"{DATA_FORMAT}" + $"{TIME_FORMAT}";


        private VideoWriter video = null;
        DriveInfo driveInfo = null;

        /// <summary>
        /// Counts frames since preparation so the disk check runs once every fps frames.
        /// </summary>
        private int checkCounter = 0;

        private string aviPath = string.Empty;

        private STATE state = STATE.NONE;

        public Record() {

            state = STATE.NONE;
        }

        // 録画ファイルの終了
        public string WriteEndMJPEG()
        {
            // Stays empty when there is no open writer, and then state and path are left
            // unchanged; the log line and GC.Collect run either way.
            string aviPathCopy = string.Empty;
            lock (this)
            {
                if ((video != null) && (!video.IsDisposed))
                {
                    video.Dispose();
                    Program.LogWriteLine($"保存完了：{aviPath}");
                    state = STATE.NONE;

                    aviPathCopy = aviPath;
                    aviPath = string.Empty; // 保存先の記録をリセット
                }
            }
            GC.Collect();
            Program.LogWriteLine("録画データを作成しました");
            return aviPathCopy;
        }

        /// <summary>
        /// 録画データの記録準備
        /// </summary>
        public string WritePreparationForMJPEG(Mat firstFrame, DateTime start, RECORDING_TYPE type
            , int cameraNo, double fps
            , bool createTemp = false)
        {
            lock (this)
            {
                Program.LogWriteLine($"録画種別：{type}\u3000Width：{firstFrame.Width}\u3000Height：{firstFrame.Height}\u3000FPS：{fps}");


                // フォルダの決定
                string addString = string.Empty;
                string saveSubString = string.Empty;
                // Cleared first, so if the folder or name steps throw, no path from an earlier
                // recording remains.
                aviPath = string.Empty;
                switch (type)
                {
                    case RECORDING_TYPE.ALWAYS: addString = @"\Always\"; saveSubString = "always"; break;
                    case RECORDING_TYPE.MANUAL: addString = @"\Manual\"; saveSubString = "manual"; break;
                    case RECORDING_TYPE.TRIGGER_TIMER: addString = @"\Trigger\"; saveSubString = "trigger"; break;
                    // 下記３つは、トリガーキャプチャ：ビデオストリームキャプチャのため同じ扱いで処理をまとめる
                    case RECORDING_TYPE.TRIGGER_MOTION_DETECT:
                    case RECORDING_TYPE.TRIGGER_MASTER_IMAGE:
                    case RECORDING_TYPE.TRIGGER_SIGNAL:
                        if(createTemp) addString = @"\Trigger\tmp\";
                        else addString = @"\Trigger\";
                        saveSubString = "trigger";
                        break;
                }

                // 保存先フォルダが無ければ作成する
                string saveDirPath = FactoryDriveRecorder.Properties.Settings.Default.videoSavingFolder + addString;
                string saveNormalName = FactoryDriveRecorder.Properties.Settings.Default.videoFileName;

                bool existsDir = System.IO.Directory.Exists(saveDirPath);
                if (!existsDir)
                {
                    Directory.CreateDirectory(saveDirPath);
                }


                string dataTimeString = getRecordingFileName(start);
                

                // For ALWAYS the folder created above is not used; the file goes straight under
                // LiveScreenForm.alwaysSavePath, so that value has to end with a separator.
                if(type == RECORDING_TYPE.ALWAYS)
                {
                    saveDirPath = LiveScreenForm.alwaysSavePath;
                }

                // Example: name setting rec, MANUAL, camera 2 gives rec_manual_<8 date digits>_<9
                // time digits>_camera2.avi.
                aviPath = saveDirPath + saveNormalName + "_" + saveSubString + "_" + dataTimeString + "_camera" + cameraNo.ToString() + ".avi";

                Program.LogWriteLine($"保存先：{aviPath}");


                Mat mat = firstFrame;
                bool isColor = true;
                // Only 8-bit single-channel frames open a grayscale writer; every other type is
                // written as colour.
                if (mat.Type() == MatType.CV_8UC1)
                {
                    isColor = false;
                }
                else
                {
                    isColor = true;
                }

                // This check throws before the writer is created if the drive reports zero free
                // bytes.
                checkCounter = 0;
                checkeDisckFull(aviPath);

                // MJPEG 書き込み準備
                video = new VideoWriter(aviPath.Replace('\\', Path.DirectorySeparatorChar), FourCC.MJPG, fps, new OpenCvSharp.Size(firstFrame.Width, firstFrame.Height), isColor);
                Program.LogWriteLine($"プロパティ\u3000Width：{video.FrameSize.Width}\u3000Height：{video.FrameSize.Height}\u3000FPS：{video.Fps}");

                state = STATE.INITIALIZED;
            }
            return aviPath;
        }

        public void EncodeMJPEG(Mat mat)
        {
            try
            {
                lock (this)
                {
                    Program.LogWriteLine("書き込み開始" + DateTime.Now.ToString("HH:mm:ss.fff") + ":" + this.aviPath);

                    // At 30 fps the disk is checked on frames 30, 60, 90 and so on, about once per
                    // second of video.
                    checkCounter++;
                    if (checkCounter % ((int)(video.Fps)) == 0)
                    {
                        checkeDisckFull(video.FileName);
                    }

                    video.Write(mat);

                    // The frame is disposed here and in the catch block, so callers give up the
                    // Mat and must not use it afterwards.
                    mat.Dispose(); // 書き込み後に破棄する
                    Program.LogWriteLine("書き込み終了" + DateTime.Now.ToString("HH:mm:ss.fff") + ":" + this.aviPath);
                    // Set inside the lock, so a WriteEndMJPEG on another thread cannot be undone.
                    // Reached only after a successful write; a failed write leaves the state unchanged.
                    state = STATE.RECORDING;
                }
            }
            catch (Exception ex)
            {
                Program.LogWriteLine("書き込み失敗" + DateTime.Now.ToString("HH:mm:ss.fff") + ":" + this.aviPath);
                Program.LogWriteLine(ex.Message);

                // Skips disposal when the failure came after the frame was already disposed.
                if ((mat != null) && (!mat.IsDisposed))
                {
                    mat.Dispose();
                }

                throw ex;
            }
        }

        /// <summary>
        /// Reads state without the lock, so another thread can change it right after it is
        /// returned.
        /// </summary>
        public STATE GetState()
        {
            return state;
        }

        public String getRecordingFileName(DateTime time) {

            return time.ToString(DATA_FORMAT + "_" + TIME_FORMAT);
        }


        private void checkeDisckFull( string path)
        {

            // Stays 0 for a null or empty path, which then throws just as a full disk does.
            long freeBytes = 0;
            if (path != null && path.Length > 0)
            {
                this.driveInfo = new DriveInfo(path.Substring(0));
                freeBytes = driveInfo.TotalFreeSpace;
            }

            Program.LogWriteLine("ディスクの空き容量は:{0}", freeBytes);

            // Only exactly zero free bytes counts as full; any remaining space lets recording
            // continue.
            if (freeBytes == 0)
            {
                throw new Exception("ディスクの空き容量が不足しています。");
            }

        }
    }
}
