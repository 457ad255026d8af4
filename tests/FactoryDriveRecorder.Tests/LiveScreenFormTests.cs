/*
 * Drives the main window end to end with simulated cameras, reaching its private controls and
 * fields by name through TestEnv. Open clears the shared static frame table, opens the window and
 * waits until the streaming worker runs and every registered camera has a frame. Click and
 * TakeMessageBox let a test press a button off the UI thread and then collect the message box that
 * press raised; RecordingTests and RemoteTests import these helpers statically. Dispose closes a
 * window a test left open and sets back the frame source, input line, overlay positions, UVC
 * setting and environment variable that the tests change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using OpenCvSharp;
using Xunit;

namespace FactoryDriveRecorder.Tests
{
    /// <summary>Opening the main window with simulated cameras; helpers shared with RecordingTests.</summary>
    public class LiveScreenFormTests : IDisposable
    {
        /// <summary>
        /// The window under test is kept in a field so that Dispose can close it when an assertion
        /// fails before the test's own close.
        /// </summary>
        private LiveScreenForm f;

        public void Dispose()
        {
            // This runs after every test, failed ones included, so the next test never inherits an
            // open window or changed settings.
            if (f != null && !f.IsDisposed) TestEnv.Close(f);
            TestEnv.SimFrames(null);
            TestEnv.SimLine(null);
            // Only camera 0's positions need setting back: the date test also sets
            // dateTimePosition1, but it sets it to 0.
            Settings.Default.dateTimePosition0 = 0;
            Settings.Default.inputPosition0 = 0;
            Settings.Default.uvc = false;
            // Only the GigE-after-UVC test sets this variable, and passing null removes it from
            // the process environment.
            Environment.SetEnvironmentVariable("BELTEVIO_SIM_UVC", null);
        }

        /// <summary>Opens the window and waits until every registered camera has delivered a frame.</summary>
        internal static LiveScreenForm Open(int cameras = 2)
        {
            // camImageInfo is static and outlives a window, so a frame left by an earlier test
            // would satisfy the wait below at once. Clearing it makes the wait count only frames
            // from this window.
            Array.Clear(LiveScreenForm.camImageInfo, 0, LiveScreenForm.camImageInfo.Length);
            LiveScreenForm f = TestEnv.OpenLiveScreen(cameras);
            // Slots 0 to cameras - 1 must each hold a Mat. With cameras = 0 the range is empty and
            // All is true, so only the running streaming worker is awaited. The 20 s limit covers
            // camera start-up.
            Assert.True(TestEnv.WaitUntil(() => Ctl<BackgroundWorker>(f, "StreamingWorker").IsBusy && Enumerable.Range(0, cameras).All(i => LiveScreenForm.camImageInfo[i].Mat != null), 20000));
            return f;
        }

        internal static T Ctl<T>(LiveScreenForm f, string name) => TestEnv.Field<T>(f, name);

        /// <summary>Clicks without waiting (a message box may hold the UI thread).</summary>
        internal static Task Click(LiveScreenForm f, string button) => Task.Run(() => TestEnv.OnUi(() => Ctl<Button>(f, button).PerformClick()));

        /// <summary>Waits for a message box, returns its text and closes it.</summary>
        internal static string TakeMessageBox()
        {
            // The message box form is matched by its type name. OpenForms is read on the UI
            // thread, and the lookup is polled until the box appears.
            Func<Form> box = () => TestEnv.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType().Name == "MessageBoxForm"));
            Assert.True(TestEnv.WaitUntil(() => box() != null));
            Form mb = box();
            string text = TestEnv.Field<string>(mb, "msgbox_text");
            // Closing the box releases the UI thread that showed it, which lets a pending Click
            // task finish.
            TestEnv.OnUi(() => mb.Close());
            return text;
        }

        [Fact]
        public void ShowsFramesOfTwoCamerasInTheLiveAreaAndStopsItsWorkersOnClose()
        {
            f = Open();
            // This counts lit samples in camera num's cell of the live picture, taking every
            // fourth pixel in both directions and skipping the cell's top 30 rows. A sample counts
            // when its brightness is above 0.05 on a 0 to 1 scale; for example, a fully lit 200 by
            // 150 cell gives 50 × 30 = 1500 samples. A null image counts 0.
            Func<int, int> litPixels = num => TestEnv.OnUi(() =>
            {
                var image = (Bitmap)Ctl<PictureBox>(f, "liveScreen").Image;
                var cell = (System.Drawing.Rectangle)TestEnv.Call(f, "GetLiveRect", num);
                int lit = 0;
                for (int y = cell.Top + 30; y < cell.Bottom; y += 4)
                    for (int x = cell.Left; x < cell.Right; x += 4)
                        if (image != null && image.GetPixel(x, y).GetBrightness() > 0.05f) lit++;
                return lit;
            });
            // A threshold of 100 samples in each cell means frames from both cameras must have
            // been drawn, not just one.
            Assert.True(TestEnv.WaitUntil(() => litPixels(0) > 100 && litPixels(1) > 100));
            Assert.True(Ctl<Label[]>(f, "cameraInfoLabel")[1].Visible);

            TestEnv.Close(f);
            // No wait comes before this check, so Close must leave the streaming worker stopped by
            // the time it returns.
            Assert.False(Ctl<BackgroundWorker>(f, "StreamingWorker").IsBusy);
            var workers = Ctl<List<BackgroundWorker>>(f, "streamworker").Concat(Ctl<List<BackgroundWorker>>(f, "liveworker")).ToList();
            // With two cameras, the stream worker list and the live worker list together hold four
            // workers.
            Assert.Equal(4, workers.Count);
            Assert.All(workers, w => Assert.False(w.IsBusy));
        }

        [Fact]
        public void ClosedWhileTheStreamsRestartAfterTheSettingsDialogItClosesAndStartsNoStreamAgain()
        {
            f = Open();
            // Cancel reloads the stored settings, so saving first keeps what the fixture set.
            Settings.Default.Save();
            var streaming = Ctl<BackgroundWorker>(f, "StreamingWorker");
            bool closed = false, startedAfterClose = false;
            f.FormClosed += (s, e) => closed = true;
            // This extra handler runs every time the streaming worker starts and records any start
            // that comes after FormClosed has fired.
            streaming.DoWork += (s, e) => startedAfterClose |= closed;
            AdvancedSetting d = SettingsDialogTests.Dialog(f, out Task click);
            SettingsDialogTests.Press(d, "cancelButton");
            // The restart waits for the streams to stop: the window is closed then.
            Assert.True(TestEnv.WaitUntil(() => streaming.CancellationPending));
            // Closing while CancellationPending is true puts the close between the stop and the
            // restart that the cancel button set off.
            TestEnv.OnUi(() => f.Close());
            // click ends only when the settings button's handler returns, and that handler is
            // waiting on the restart; 60 s bounds the wait.
            Assert.True(click.Wait(60000));
            Assert.True(TestEnv.WaitUntil(() => f.IsDisposed && !streaming.IsBusy, 20000));
            Assert.False(startedAfterClose);
        }

        [Fact]
        public void DrawsTheDateWhereItsPositionIsSetAndTheInputLineState()
        {
            // A single black 640 by 480 image is the simulated frame, so any lit pixel in a camera
            // frame comes from an overlay the window drew.
            string frames = Path.Combine(TestEnv.Home, "black");
            Directory.CreateDirectory(frames);
            using (var black = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(0))) Cv2.ImWrite(Path.Combine(frames, "0.png"), black);
            TestEnv.SimFrames(frames);
            TestEnv.SimLine(true);
            // The test expects position 1 to put camera 0's date in its top band and position 0 to
            // leave camera 1's top band dark.
            Settings.Default.dateTimePosition0 = 1;
            Settings.Default.dateTimePosition1 = 0;
            // The test looks for this input overlay in camera 0's band starting at row 420, at the
            // bottom left.
            Settings.Default.inputPosition0 = 4;
            f = Open();
            // Lit pixels of the camera's latest frame in rows [top, top + 60).
            Func<int, int, OpenCvSharp.Rect> lit = (num, top) =>
            {
                // The measurement works on a copy, so the frame stays fixed while it is measured.
                using (Mat frame = LiveScreenForm.camImageInfo[num].Mat.Clone())
                using (Mat gray = frame.Channels() == 3 ? frame.CvtColor(ColorConversionCodes.BGR2GRAY) : frame.Clone())
                using (Mat band = new Mat(gray, new OpenCvSharp.Rect(0, top, 640, 60)))
                using (Mat mask = band.Threshold(100, 255, ThresholdTypes.Binary))
                using (Mat points = new Mat())
                {
                    Cv2.FindNonZero(mask, points);
                    // An empty mask returns a zero rectangle instead of calling BoundingRect on no
                    // points, so a width of 0 means nothing was drawn in the band.
                    return points.Total() == 0 ? new OpenCvSharp.Rect() : Cv2.BoundingRect(points);
                }
            };
            Assert.True(lit(0, 0).Width > 100);
            Assert.Equal(0, lit(1, 0).Width);

            // The input overlay (bottom left) is as wide as "IN ON" while the line is on, as "IN OFF" after it goes off.
            Func<string, int> width = text => Cv2.GetTextSize(Settings.Default.inputAddString0 + text, HersheyFonts.HersheyDuplex, 1, 1, out _).Width;
            // The nearer expected width wins, so small drawing differences do not matter. For
            // example, a measured 160 against expected widths of 150 and 175 picks the first.
            Func<string, string, bool> closerTo = (text, other) => { int w = lit(0, 420).Width; return Math.Abs(w - width(text)) < Math.Abs(w - width(other)); };
            Assert.True(TestEnv.WaitUntil(() => closerTo("ON", "OFF")));
            // Later frames must show the new line state; the wait polls for it.
            TestEnv.SimLine(false);
            Assert.True(TestEnv.WaitUntil(() => closerTo("OFF", "ON")));
        }

        [Fact]
        public void AGigECameraAfterAUvcOneStreamsAndTheWindowStillCloses()
        {
            // Slot 1: a UVC camera (not grabbed here), slot 2: a GigE camera. Worker, stream and slot numbers differ.
            TestEnv.SimCameras(1);
            // The variable and the setting are set before the device lists are initialized,
            // because deviceList[0] is read from the UVC list right afterwards.
            Environment.SetEnvironmentVariable("BELTEVIO_SIM_UVC", "1");
            Settings.Default.uvc = true;
            UvcDeviceListContoller.Instance.Initialize();
            DeviceListContoller.Instance.Initialize();
            Settings.Default.cameraDevice0 = UvcDeviceListContoller.Instance.deviceList[0].Name;
            // Single throws unless exactly one GigE camera is listed, which matches SimCameras(1).
            Settings.Default.cameraDevice1 = DeviceListContoller.Instance.deviceList.Single().GetIStDeviceInfo().DisplayName;
            DeviceListContoller.Instance.Dispose();
            UvcDeviceListContoller.Instance.Dispose();
            Array.Clear(LiveScreenForm.camImageInfo, 0, LiveScreenForm.camImageInfo.Length);
            // The window is built directly instead of through Open: Open would also wait for slot
            // 0, which holds the UVC camera that is not grabbed here.
            f = TestEnv.OnUi(() => { var form = new LiveScreenForm(); form.Show(); return form; });
            Assert.True(TestEnv.WaitUntil(() => LiveScreenForm.camImageInfo[1].Mat != null, 20000));
            // Close runs on a task so that a hang fails the test after 30 s instead of blocking
            // it.
            Assert.True(Task.Run(() => TestEnv.Close(f)).Wait(30000));
        }

        [Fact]
        public void OpensWithoutARegisteredCameraAndSaysSo()
        {
            // With zero cameras, Open waits only for the streaming worker.
            f = Open(0);
            Assert.Empty(AdvancedSetting.enabledDeviceList);
            Assert.Equal(Resources.LiveScreenForm_Load_msg1, TestEnv.OnUi(() => Ctl<Label>(f, "statusLabel").Text));
            TestEnv.Close(f);
        }

        [Fact]
        public void HelpButtonOpensTheHelpWindow()
        {
            f = Open(0);
            // The click is awaited, so the help window must open without a modal loop; after it
            // closes, the main window must be enabled again.
            Click(f, "helpButton").Wait();
            Help help = TestEnv.OnUi(() => Application.OpenForms.OfType<Help>().Single(h => h.Visible));
            Assert.Equal("1.0.0.0", TestEnv.OnUi(() => TestEnv.Field<Label>(help, "VersionLabel").Text));
            TestEnv.OnUi(() => TestEnv.Field<Button>(help, "CloseButton").PerformClick());
            Assert.True(TestEnv.OnUi(() => !help.Visible && f.Enabled));
            TestEnv.Close(f);
            Assert.True(f.IsDisposed);
        }
    }
}
