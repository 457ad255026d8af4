/*
 * Tests trigger recording end to end through LiveScreenForm with two simulated cameras, plus the
 * frame-difference check on its own. Each test first sets the trigger settings with Kind,
 * TriggerSettingsEditor and the simulated frames or input line, then opens the form. It starts
 * detection with StartDetection and polls the form's private flags through TestEnv until the
 * trigger has fired and cleared. It then stops with StopDetection and checks the AVI files that
 * Recordings finds in the test's own folder. Dispose closes the form and puts back every setting a
 * test may have changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Beltevio.GenApiDotNET;
using FactoryDriveRecorder.Properties;
using FactoryDriveRecorder.RecorderSettings;
using OpenCvSharp;
using Xunit;
using static FactoryDriveRecorder.Tests.LiveScreenFormTests;

namespace FactoryDriveRecorder.Tests
{
    /// <summary>Trigger recording (time, motion, master image, input signal) through LiveScreenForm with two simulated cameras.</summary>
    public class TriggerTests : IDisposable
    {
        /// <summary>
        /// The form a test opened. It stays null until Open runs, so Dispose closes it only when it
        /// was set and is not yet disposed.
        /// </summary>
        private LiveScreenForm f;
        private string folder;

        public TriggerTests()
        {
            // A new folder for each test instance, so Recordings counts only the files this test
            // produced.
            folder = Path.Combine(TestEnv.Home, "trigger-" + Guid.NewGuid().ToString("N"));
            Settings.Default.videoSavingFolder = folder;
        }

        public void Dispose()
        {
            if (f != null && !f.IsDisposed) TestEnv.Close(f);
            TestEnv.SimFrames(null);
            TestEnv.SimLine(null);
            Settings.Default.videoSavingFolder = Path.Combine(TestEnv.Home, "Video");
            // Restores the defaults: only the time trigger is checked, and all four kinds get 5 s
            // before and 10 s after.
            Kind("time", 5, 10);
            Settings.Default.allCameras = true;
            Settings.Default.onlyCameraEvent = false;
            Settings.Default.triggerReceiveDeviceName = "";
            Settings.Default.detectionInterval = 1;
            for (int i = 0; i < 2; i++)
            {
                // Clears area 0 and the master image path of both cameras, which the motion and
                // master tests wrote.
                TriggerSettingsEditor.writeRect(i, 0, new System.Drawing.Rectangle());
                TriggerSettingsEditor.writeMasterImagePath(i, "");
            }
        }

        /// <summary>Chooses the trigger kind with before/after times of one second.</summary>
        internal static void Kind(string kind, decimal before = 1, decimal after = 1)
        {
            // A known kind sets exactly one of the four checks; any other string clears all four.
            Settings.Default.timeTriggerCheck = kind == "time";
            Settings.Default.motionDetectionCheck = kind == "motion";
            Settings.Default.masterComparisonCheck = kind == "master";
            Settings.Default.triggerSignalCheck = kind == "signal";
            // The chained assignment gives every trigger kind the same before time, and the next
            // line does the same for the after time.
            Settings.Default.timeTriggerBeforeTime = Settings.Default.motionDetectBeforeTime = Settings.Default.masterDetectBeforeTime = Settings.Default.triggerSignalBeforeTime = before;
            Settings.Default.timeTriggerAfterTime = Settings.Default.motionDetectAfterTime = Settings.Default.masterDetectAfterTime = Settings.Default.triggerSignalAfterTime = after;
        }

        /// <summary>A folder holding the images, each repeated count times (the cameras show them in name order).</summary>
        internal static string Frames(int count, params Mat[] images)
        {
            string dir = Path.Combine(TestEnv.Home, "frames-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < images.Length; i++)
                for (int j = 0; j < count; j++) Cv2.ImWrite(Path.Combine(dir, i + "-" + j.ToString("00") + ".png"), images[i]);
            TestEnv.SimFrames(dir);
            return dir;
        }

        internal static Mat Image(bool rightHalfWhite)
        {
            var m = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(0));
            // Whitens x 320 to 639. Camera 2's motion area (340 to 639) sees the change, and
            // camera 1's area (0 to 299) never does.
            if (rightHalfWhite) m[new OpenCvSharp.Rect(320, 0, 320, 480)].SetTo(Scalar.All(255));
            return m;
        }

        /// <summary>Switches to trigger recording and presses the record button (detection starts).</summary>
        internal static void StartDetection(LiveScreenForm f)
        {
            // Index 1 of recordingType is trigger recording.
            TestEnv.OnUi(() => Ctl<ComboBox>(f, "recordingType").SelectedIndex = 1);
            Click(f, "recordingButton").Wait();
            // triggerState changes from "検知開始" to this value once detection is running; the
            // missing-master test checks that it stays at "検知開始".
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<string>(f, "triggerState") == "検知終了"));
        }

        /// <summary>
        /// IsCompleted is also true for faulted or cancelled tasks, so this shows only that no
        /// combination is still running.
        /// </summary>
        internal static bool Combined(LiveScreenForm f) =>
            TestEnv.Field<Task[]>(f, "taskCombineVideo").All(t => t == null || t.IsCompleted);

        internal static void StopDetection(LiveScreenForm f)
        {
            // The second click is made only after the combination work has finished and the button
            // is enabled again.
            Assert.True(TestEnv.WaitUntil(() => Combined(f) && TestEnv.OnUi(() => Ctl<Button>(f, "recordingButton").Enabled)));
            Click(f, "recordingButton").Wait();
            // Recordings must not read the folder until recording has stopped and every
            // combination has ended.
            Assert.True(TestEnv.WaitUntil(() => !TestEnv.Field<bool>(f, "isRecording") && Combined(f)));
        }

        /// <summary>The trigger recordings: camera number → seconds of video; the temporary pieces are gone.</summary>
        internal static (int camera, double seconds)[] Recordings(string folder, double fps = 30)
        {
            string dir = Path.Combine(folder, "Trigger");
            // Every temporary piece must already have been combined and removed.
            Assert.Empty(Directory.Exists(Path.Combine(dir, "tmp")) ? Directory.GetFiles(Path.Combine(dir, "tmp")) : new string[0]);
            // Sorting on the part from "_camera" on puts camera 1 before camera 2, whatever comes
            // before it in the name.
            return (Directory.Exists(dir) ? Directory.GetFiles(dir, "*.avi") : new string[0]).OrderBy(n => n.Substring(n.LastIndexOf("_camera"))).Select(file =>
            {
                int count = 0;
                using (var capture = new VideoCapture(file))
                using (var frame = new Mat())
                    while (capture.Read(frame) && !frame.Empty()) count++;
                // Takes the one digit after "_camera" (7 characters), and the length as frames /
                // fps; for example, 8 frames at 4 fps gives 2 s.
                return (int.Parse(file.Substring(file.LastIndexOf("_camera") + 7, 1)), count / fps);
            }).ToArray();
        }

        private static string[] CameraNames()
        {
            // Dispose then Initialize rebuilds the list for the current simulated camera count; it
            // is disposed again once the names are read, as in OpenLiveScreen.
            DeviceListContoller list = DeviceListContoller.Instance;
            list.Dispose();
            list.Initialize();
            string[] names = list.deviceList.Select(d => d.GetIStDeviceInfo().DisplayName).ToArray();
            list.Dispose();
            return names;
        }

        [Fact]
        public void MotionInAnAreaRecordsOnlyThatCameraAroundTheEvent()
        {
            // Every 4 s the right half turns white or black; camera 1 watches the left half, camera 2 the right.
            Frames(16, Image(false), Image(true));
            Kind("motion");
            Settings.Default.allCameras = false;
            Settings.Default.onlyCameraEvent = true;
            Settings.Default.detectionInterval = 0.5m;
            TriggerSettingsEditor.writeRect(0, 0, new System.Drawing.Rectangle(0, 0, 300, 480));
            TriggerSettingsEditor.writeRect(1, 0, new System.Drawing.Rectangle(340, 0, 300, 480));
            f = Open();
            // At 4 frames per second, each image's 16 copies last 4 s. Recordings is given the
            // same rate.
            foreach (var d in DeviceListContoller.Instance.deviceList) d.GetRemoteIStPort().GetINodeMap().GetNode<IFloat>("AcquisitionFrameRate").Value = 4;
            AdvancedSetting.enabledDeviceList.ForEach(c => c.framerate = 4);
            StartDetection(f);
            // Index 1 is camera 2; camera 1's flag must stay false.
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<bool[]>(f, "motionTriggerStsFlag")[1], 10000));
            Assert.False(TestEnv.Field<bool[]>(f, "motionTriggerStsFlag")[0]);
            Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => Ctl<Label>(f, "statusLabel").Text) == Resources.DisplayStatusVideoSaving));
            Assert.True(TestEnv.WaitUntil(() => !TestEnv.Field<bool[]>(f, "motionTriggerStsFlag")[1]));
            StopDetection(f);
            var recordings = Recordings(folder, 4);
            Assert.Single(recordings);
            Assert.Equal(2, recordings[0].camera);
            // The before and after times add up to about 2 s.
            Assert.InRange(recordings[0].seconds, 1.5, 4);
        }

        [Fact]
        public void AMasterImageThatDiffersRecordsOnceAndOneThatMatchesNever()
        {
            string frames = Frames(1, Image(false));
            // The master images sit beside the frames folder, not in it, so the cameras never show
            // them.
            string match = Path.Combine(frames, "..", "match.png"), differ = Path.Combine(frames, "..", "differ.png");
            Cv2.ImWrite(match, Image(false));
            Cv2.ImWrite(differ, Image(true));
            Kind("master");
            Settings.Default.allCameras = false;
            Settings.Default.onlyCameraEvent = true;
            // The first comparison comes one interval after the start: one second of "before" is there.
            Settings.Default.detectionInterval = 1.2m;
            // Both cameras compare the whole 640 × 480 frame.
            for (int i = 0; i < 2; i++) TriggerSettingsEditor.writeRect(i, 0, new System.Drawing.Rectangle(0, 0, 640, 480));
            // Camera 1's master equals the shown image; camera 2's has a white right half.
            TriggerSettingsEditor.writeMasterImagePath(0, match);
            TriggerSettingsEditor.writeMasterImagePath(1, differ);
            f = Open();
            StartDetection(f);
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<bool[]>(f, "masterTriggerStsFlag")[1]));
            Assert.True(TestEnv.WaitUntil(() => !TestEnv.Field<bool[]>(f, "masterTriggerStsFlag")[1]));
            // Still differing: no new recording without a match in between.
            Thread.Sleep(2000);
            Assert.False(TestEnv.Field<bool[]>(f, "masterTriggerStsFlag").Contains(true));
            StopDetection(f);
            var recordings = Recordings(folder);
            Assert.Single(recordings);
            Assert.Equal(2, recordings[0].camera);
            Assert.InRange(recordings[0].seconds, 1.5, 4);
        }

        [Fact]
        public void AMissingMasterImageRefusesToStartDetection()
        {
            Kind("master");
            // The path does not exist.
            TriggerSettingsEditor.writeMasterImagePath(0, Path.Combine(TestEnv.Home, "none.png"));
            f = Open();
            TestEnv.OnUi(() => Ctl<ComboBox>(f, "recordingType").SelectedIndex = 1);
            // The click's task is not waited on; TakeMessageBox takes the message box the click
            // raises.
            Click(f, "recordingButton");
            Assert.Equal(Resources.master_recordingButton_Click, TakeMessageBox());
            Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => Ctl<Button>(f, "recordingButton").Enabled)));
            Assert.Equal("検知開始", TestEnv.Field<string>(f, "triggerState"));
            Assert.False(TestEnv.Field<bool>(f, "isRecording"));
        }

        [Fact]
        public void TheChosenEdgeOfTheInputLineRecordsAllCamerasAndTheOtherEdgeNothing()
        {
            // The line is low before the form opens, so the only change is the one made below.
            TestEnv.SimLine(false);
            Kind("signal");
            // The first simulated camera receives the input line.
            Settings.Default.triggerReceiveDeviceName = CameraNames()[0];
            Settings.Default.CameraLineEdgeOn0 = true;
            f = Open();
            StartDetection(f);
            // Leaves time for the 1 s "before" buffer to fill.
            Thread.Sleep(1500);
            // Rising edge (0 to 1): with all cameras set, both flags must rise.
            TestEnv.SimLine(true);
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<bool[]>(f, "signalTriggerStsFlag").Count(s => s) == 2));
            Assert.True(TestEnv.WaitUntil(() => !TestEnv.Field<bool[]>(f, "signalTriggerStsFlag").Contains(true) && Combined(f)));
            // Falling edge: nothing may start.
            TestEnv.SimLine(false);
            Thread.Sleep(2000);
            Assert.False(TestEnv.Field<bool[]>(f, "signalTriggerStsFlag").Contains(true));
            StopDetection(f);
            var recordings = Recordings(folder);
            Assert.Equal(new[] { 1, 2 }, recordings.Select(r => r.camera));
            Assert.All(recordings, r => Assert.InRange(r.seconds, 1.5, 4));
        }

        [Fact]
        public void TheTimeTriggerRecordsAroundTheSetMinute()
        {
            Kind("time", 2, 2);
            // The next minute at least 6 s away; detection starts 4 s before its recording should.
            DateTime target = DateTime.Now.AddSeconds(6);
            // Example: at 10:15:57 the time plus 6 s is 10:16:03, so the target is 10:17:00; at
            // 10:15:20 it is 10:16:00.
            target = target.Date.AddHours(target.Hour).AddMinutes(target.Minute + 1);
            Settings.Default.hour = target.Hour;
            Settings.Default.minute = target.Minute;
            f = Open();
            TimeSpan wait = target.AddSeconds(-6) - DateTime.Now;
            if (wait > TimeSpan.Zero) Thread.Sleep(wait);
            StartDetection(f);
            // With 2 s of "before", recording must not yet have begun 2.5 s ahead of the target.
            Thread.Sleep(target.AddSeconds(-2.5) - DateTime.Now);
            Assert.False(TestEnv.Field<bool>(f, "isRecording"));
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<bool>(f, "isRecording")));
            // Recording must start between 2.5 s and 1 s before the minute.
            Assert.InRange(DateTime.Now, target.AddSeconds(-2.5), target.AddSeconds(-1));
            Assert.True(TestEnv.WaitUntil(() => !TestEnv.Field<bool>(f, "isRecording")));
            StopDetection(f);
            var recordings = Recordings(folder);
            Assert.Equal(new[] { 1, 2 }, recordings.Select(r => r.camera));
            // The 2 s before plus the 2 s after give about 4 s.
            Assert.All(recordings, r => Assert.InRange(r.seconds, 3, 5));
        }

        [Fact]
        public void DetectFrameDiffJudgesPixelDifferenceAndAreaRatio()
        {
            using (var a = new Mat(100, 100, MatType.CV_8UC1, Scalar.All(100)))
            using (var b = a.Clone())
            {
                // Identical frames give no detection and a difference and ratio of 0.
                Assert.False(LiveScreenForm.DetectFrameDiff(a, b, 30, 1, true, out int diff, out int ratio));
                Assert.Equal((0, 0), (diff, ratio));
                // 2 % of the pixels differ by 30: detected at a 2 % ratio, not at 3 %; not below the threshold.
                b[new OpenCvSharp.Rect(0, 0, 10, 20)].SetTo(Scalar.All(130));
                // 10 × 20 = 200 of 10,000 pixels is 2 %, with a difference of 30.
                Assert.True(LiveScreenForm.DetectFrameDiff(a, b, 30, 2, true, out diff, out ratio));
                Assert.Equal((30, 2), (diff, ratio));
                Assert.False(LiveScreenForm.DetectFrameDiff(a, b, 30, 3, true, out _, out _));
                // At threshold 31 no pixel counts, so the ratio is 0.
                Assert.False(LiveScreenForm.DetectFrameDiff(a, b, 31, 1, true, out _, out ratio));
                Assert.Equal(0, ratio);
                // Colour frames are compared in grey unless they are said to be grey already.
                using (var ca = a.CvtColor(ColorConversionCodes.GRAY2BGR))
                using (var cb = b.CvtColor(ColorConversionCodes.GRAY2BGR))
                {
                    // Passing false makes the colour frames count as not grey, and the result
                    // matches the grey case.
                    Assert.True(LiveScreenForm.DetectFrameDiff(ca, cb, 30, 2, false, out diff, out ratio));
                    Assert.Equal((30, 2), (diff, ratio));
                }
            }
        }
    }
}
