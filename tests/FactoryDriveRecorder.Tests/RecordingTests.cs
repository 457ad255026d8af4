/*
 * Records through the main window's buttons and workers with two simulated cameras, then checks
 * the files written to disk. NewFolder points the video and image folders at a new unique
 * directory, so each test sees only its own files. Idle polls the window's state text, its
 * recording flag and its manual worker to tell when a recording has fully ended. Frames and
 * AssertOneFilePerCamera read each AVI back with OpenCV and compare its frame count with the
 * elapsed time multiplied by the camera's frame rate. Dispose closes the window and restores every
 * setting these tests change.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using OpenCvSharp;
using Xunit;
using static FactoryDriveRecorder.Tests.LiveScreenFormTests;

namespace FactoryDriveRecorder.Tests
{
    /// <summary>Manual and continuous recording and still images, through LiveScreenForm with two simulated cameras.</summary>
    public class RecordingTests : IDisposable
    {
        private LiveScreenForm f;

        public void Dispose()
        {
            // Restores the folders and recording timings changed by NewFolder and by the tests, so
            // a failed test cannot pass them on to the next one.
            if (f != null && !f.IsDisposed) TestEnv.Close(f);
            Settings.Default.videoSavingFolder = Path.Combine(TestEnv.Home, "Video");
            Settings.Default.imageSavingFolder = Path.Combine(TestEnv.Home, "Image");
            Settings.Default.recordingMinutes = 5;
            Settings.Default.recordingIntervalTime = 10;
            Settings.Default.recordingDays = 7;
            Settings.Default.imageType = "png";
        }

        private static string NewFolder(string name)
        {
            // The GUID suffix gives a new folder on every run, so files counted later cannot come
            // from an earlier run or another test.
            string folder = Path.Combine(TestEnv.Home, name + "-" + Guid.NewGuid().ToString("N"));
            Settings.Default.videoSavingFolder = folder;
            Settings.Default.imageSavingFolder = folder;
            return folder;
        }

        /// <summary>
        /// All three conditions must hold. A recording whose flag has cleared while the manual
        /// worker is still busy does not count as idle.
        /// </summary>
        private static bool Idle(LiveScreenForm f) =>
            TestEnv.Field<string>(f, "state") == "録画開始" && !TestEnv.Field<bool>(f, "isRecording") && !Ctl<BackgroundWorker>(f, "manualWorker").IsBusy;

        /// <summary>Reads the file back: all its frames decode, at the camera's size; returns the frame count.</summary>
        private static int Frames(string avi)
        {
            // Frames are read until Read fails or returns an empty Mat, and each one must be 640
            // by 480. The number read must equal the container's FrameCount, so a truncated file
            // fails.
            using (var capture = new VideoCapture(avi))
            using (var frame = new Mat())
            {
                Assert.True(capture.IsOpened());
                int count = 0;
                while (capture.Read(frame) && !frame.Empty())
                {
                    Assert.Equal(new OpenCvSharp.Size(640, 480), frame.Size());
                    count++;
                }
                Assert.Equal(capture.FrameCount, count);
                return count;
            }
        }

        private static void AssertOneFilePerCamera(string manual, double seconds)
        {
            // Sorting by name lets index i pair with camera i + 1 through the _cameraN suffix.
            string[] files = Directory.GetFiles(manual, "*.avi").OrderBy(n => n).ToArray();
            Assert.Equal(2, files.Length);
            for (int i = 0; i < 2; i++)
            {
                Assert.EndsWith("_camera" + (i + 1) + ".avi", files[i]);
                // The expected count is seconds × frame rate, checked within ±50%; for example, 3
                // s at 10 fps expects 30 frames and accepts 15 to 45.
                double expected = seconds * AdvancedSetting.enabledDeviceList[i].framerate;
                int count = Frames(files[i]);
                Assert.InRange(count, expected * 0.5, expected * 1.5);
            }
        }

        [Fact]
        public void ManualRecordingWritesOneAviPerCameraUntilTheButtonStopsIt()
        {
            string folder = NewFolder("manual");
            f = Open();
            // The button is usable again once the start has finished, and the wait below marks
            // that point, so the second click stops the recording.
            Click(f, "recordingButton").Wait();
            DateTime start = DateTime.Now;
            Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => Ctl<Button>(f, "recordingButton").Enabled)));
            Thread.Sleep(3000);
            Click(f, "recordingButton").Wait();
            // start is taken after the first click returns, so seconds is slightly short; the ±50%
            // band absorbs the difference.
            double seconds = (DateTime.Now - start).TotalSeconds;
            // The files are read only once the window is idle and the writers have stopped.
            Assert.True(TestEnv.WaitUntil(() => Idle(f)));
            TestEnv.Close(f);
            AssertOneFilePerCamera(Path.Combine(folder, "Manual"), seconds);
        }

        [Fact]
        public void ManualRecordingEndsByItselfAfterRecordingMinutes()
        {
            string folder = NewFolder("minutes");
            // 0.05 minutes is 3 s, the duration checked at the end.
            Settings.Default.recordingMinutes = 0.05m;
            f = Open();
            try
            {
                Click(f, "recordingButton").Wait();
                // Waiting first for the recording to begin keeps the next wait from passing at
                // once.
                Assert.True(TestEnv.WaitUntil(() => !Idle(f)));
                Assert.True(TestEnv.WaitUntil(() => Idle(f), 15000));
                // After the timed recording ends by itself, both buttons must be usable again.
                Assert.True(TestEnv.OnUi(() => Ctl<Button>(f, "recordingButton").Enabled && Ctl<Button>(f, "settingButton").Enabled));
                Assert.Equal(Resources.DisplayStatusVideoSaved, TestEnv.OnUi(() => Ctl<Label>(f, "statusLabel").Text));
            }
            finally
            {
                TestEnv.Close(f);
                Settings.Default.recordingMinutes = 5;
            }
            AssertOneFilePerCamera(Path.Combine(folder, "Manual"), 3);
        }

        [Fact]
        public void ARestartDuringManualRecordingStopsItAndStartsItAgain()
        {
            string folder = NewFolder("restart");
            f = Open();
            Click(f, "recordingButton").Wait();
            Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => Ctl<Button>(f, "recordingButton").Enabled)));
            Thread.Sleep(2000);
            var restart = Ctl<BackgroundWorker>(f, "restartWorker");
            // The worker is started on the UI thread, as the window's own code would start it.
            TestEnv.OnUi(() => restart.RunWorkerAsync());
            // The restart waits at least 10 s for the recording to stop; the window answers meanwhile.
            Thread.Sleep(2000);
            Assert.True(restart.IsBusy);
            // An empty UI call that finishes within 2 s shows that the restart does not block the
            // message loop.
            Assert.True(Task.Run(() => TestEnv.OnUi(() => { })).Wait(2000));
            Assert.True(TestEnv.WaitUntil(() => !restart.IsBusy, 60000));
            // After the restart, recording must resume by itself: the window is not idle and its
            // button is usable.
            Assert.True(TestEnv.WaitUntil(() => !Idle(f) && TestEnv.OnUi(() => Ctl<Button>(f, "recordingButton").Enabled)));
            Thread.Sleep(2000);
            Click(f, "recordingButton").Wait();
            Assert.True(TestEnv.WaitUntil(() => Idle(f)));
            // The first recording and the one resumed after the restart each write one file per
            // camera, four in all.
            Assert.Equal(4, Directory.GetFiles(Path.Combine(folder, "Manual"), "*.avi").Length);
        }

        [Fact]
        public void ContinuousRecordingStartsNewFilesAfterTheIntervalAndRemovesOldOnes()
        {
            string folder = NewFolder("always");
            // 0.05 minutes makes each file about 3 s long, so the 7 s run below should roll over
            // to at least a second file per camera.
            Settings.Default.recordingIntervalTime = 0.05m;
            // With recordingDays = 1, old.avi, set 2 days back, is due for removal, while
            // recent.avi keeps the current time.
            Settings.Default.recordingDays = 1;
            f = Open();
            // Continuous recordings go to Always/deviceName under the saving folder, one directory
            // per camera.
            string[] dirs = AdvancedSetting.enabledDeviceList.Select(c => Path.Combine(folder, "Always", c.deviceName)).ToArray();
            string old = Path.Combine(dirs[0], "old.avi"), recent = Path.Combine(dirs[0], "recent.avi");
            Directory.CreateDirectory(dirs[0]);
            // Empty files are enough, because only their write times are judged.
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-2));
            TestEnv.OnUi(() => Ctl<CheckBox>(f, "alwaysRecordingButton").Checked = true);
            // The settings button being disabled shows that continuous recording has started.
            Assert.True(TestEnv.WaitUntil(() => !TestEnv.OnUi(() => Ctl<Button>(f, "settingButton").Enabled)));
            Thread.Sleep(7000);
            TestEnv.OnUi(() => Ctl<CheckBox>(f, "alwaysRecordingButton").Checked = false);
            Assert.True(TestEnv.WaitUntil(() => !Ctl<BackgroundWorker>(f, "alwaysWorker").IsBusy));
            Assert.True(TestEnv.OnUi(() => Ctl<Button>(f, "settingButton").Enabled));
            TestEnv.Close(f);
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            for (int i = 0; i < 2; i++)
            {
                // Only names with this camera's suffix are counted, so old.avi and recent.avi are
                // left out.
                string[] files = Directory.GetFiles(dirs[i], "*_camera" + (i + 1) + ".avi");
                Assert.True(files.Length >= 2);
                Assert.All(files, file => Assert.True(Frames(file) > 0));
            }
        }

        [Fact]
        public void CaptureWritesOneImagePerCamera()
        {
            string folder = NewFolder("capture");
            // Not jpg: here OpenCV's JPEG codec clashes with libgdiplus's libjpeg once forms are loaded (the process crashes).
            Settings.Default.imageType = "png";
            f = Open();
            Click(f, "pictureSavingButton").Wait();
            // Both cameras' PNG files land directly in the image folder, not in a subfolder.
            Assert.True(TestEnv.WaitUntil(() => Directory.Exists(folder) && Directory.GetFiles(folder, "*.png").Length == 2));
            Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => Ctl<Label>(f, "statusLabel").Text) == Resources.DisplayStatusImageSaved));
            TestEnv.Close(f);
            foreach (string file in Directory.GetFiles(folder, "*.png"))
            {
                using (Mat image = Cv2.ImRead(file)) Assert.Equal(new OpenCvSharp.Size(640, 480), image.Size());
            }
        }

        [Fact]
        public void ManualRecordingRefusesAFolderThatCannotBeMade()
        {
            // A plain file sits where a folder is expected, so the Video path under it cannot be
            // created.
            string file = Path.Combine(TestEnv.Home, "not-a-folder");
            File.WriteAllText(file, "");
            Settings.Default.videoSavingFolder = Path.Combine(file, "Video");
            f = Open();
            // The click is not awaited, because the message box holds the UI thread until
            // TakeMessageBox closes it.
            Click(f, "recordingButton");
            Assert.Equal(Resources.filePathCheck_msg1 + Environment.NewLine + Resources.filePathCheck_msg2, TakeMessageBox());
            // The pause gives any recording start time to show before Idle is checked.
            Thread.Sleep(500);
            Assert.True(Idle(f));
            TestEnv.Close(f);
        }
    }
}
