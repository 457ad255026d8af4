using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using Xunit;
using static FactoryDriveRecorder.Tests.LiveScreenFormTests;
using static FactoryDriveRecorder.Tests.TriggerTests;

namespace FactoryDriveRecorder.Tests
{
    /// <summary>Remote control over TCP (127.0.0.1, ports of the tests' own) and the recording notifications.</summary>
    public class RemoteTests : IDisposable
    {
        private LiveScreenForm f;
        /// <summary>
        /// The GUID makes the folder unique to each test instance, so the existence checks see only
        /// this test's output.
        /// </summary>
        private readonly string folder = Path.Combine(TestEnv.Home, "remote-" + Guid.NewGuid().ToString("N"));

        public RemoteTests()
        {
            Settings.Default.videoSavingFolder = Settings.Default.imageSavingFolder = folder;
            Settings.Default.recievePortNumber = FreePort();
            Settings.Default.sendPortNumber = FreePort();
        }

        public void Dispose()
        {
            if (f != null && !f.IsDisposed) TestEnv.Close(f);
            Settings.Default.videoSavingFolder = Path.Combine(TestEnv.Home, "Video");
            Settings.Default.imageSavingFolder = Path.Combine(TestEnv.Home, "Image");
            Settings.Default.recievePortNumber = 12000;
            Settings.Default.sendPortNumber = 12001;
            Kind("time", 5, 10);
            TestEnv.SimFrames(null);
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the operating system pick a free port. The port is read and
            // released, so it is free only until something else binds it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Opens the window; the listener is restarted on this test's receive port.</summary>
        private LiveScreenForm OpenListening()
        {
            f = Open();
            f.StopListening();
            Assert.True(TestEnv.WaitUntil(() =>
            {
                // A successful connection means the listener is up. A refused one throws
                // SocketException, and the poll tries again.
                try { using (new TcpClient("127.0.0.1", (int)Settings.Default.recievePortNumber)) return true; }
                catch (SocketException) { return false; }
            }));
            return f;
        }

        private static void Send(string text)
        {
            using (var client = new TcpClient("127.0.0.1", (int)Settings.Default.recievePortNumber))
            {
                // Each command ends in a newline, so several commands can share one write, as the
                // triggertype test does.
                byte[] data = Encoding.UTF8.GetBytes(text + "\n");
                client.GetStream().Write(data, 0, data.Length);
            }
        }

        private static string Receive(TcpListener listener)
        {
            // The connection must arrive within 10 s. ReadToEnd returns when the window closes its
            // side, so each notification is one connection.
            var accept = listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(10000));
            using (TcpClient client = accept.Result)
            using (var reader = new StreamReader(client.GetStream()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// This is the same idle check as in RecordingTests, without the manual worker.
        /// </summary>
        private bool Idle() => TestEnv.Field<string>(f, "state") == "録画開始" && !TestEnv.Field<bool>(f, "isRecording");

        private void RecordManually()
        {
            Send("recstart");
            // Recording has started when isRecording is set and the button is usable again.
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<bool>(f, "isRecording") && TestEnv.OnUi(() => Ctl<Button>(f, "recordingButton").Enabled)));
            Thread.Sleep(2000);
            Send("recstop");
            Assert.True(TestEnv.WaitUntil(() => Idle()));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "Manual"), "*.avi").Length);
        }

        [Fact]
        public void RecstartAndRecstopMakeAManualRecordingAndNotifyBoth()
        {
            // The listener must be started before the window sends anything, because each
            // notification opens a new connection.
            var notify = new TcpListener(IPAddress.Loopback, (int)Settings.Default.sendPortNumber);
            notify.Start();
            try
            {
                OpenListening();
                RecordManually();
                Assert.Equal("recstart manual 0", Receive(notify));
                Assert.Equal("recstop manual 0", Receive(notify));
            }
            finally
            {
                notify.Stop();
            }
        }

        [Fact]
        public void RecordingRunsWithNoListenerOnTheSendPort()
        {
            // Nothing listens on the send port, so the notification connections fail; the
            // recording must still finish with its two files.
            OpenListening();
            RecordManually();
        }

        [Fact]
        public void CaptureSavesOneImagePerCamera()
        {
            OpenListening();
            Send("capture");
            Assert.True(TestEnv.WaitUntil(() => Directory.Exists(folder) && Directory.GetFiles(folder, "*.png").Length == 2));
        }

        [Fact]
        public void TriggertypeChangesTheKindAndAnUnknownWordNothing()
        {
            OpenListening();
            string name = Settings.Default.videoFileName;
            // "dance" is an unknown word that shares the write with a real command, and that
            // command must still take effect.
            Send("dance\ntriggertype motion");
            Assert.True(TestEnv.WaitUntil(() => Settings.Default.motionDetectionCheck));
            Assert.False(Settings.Default.timeTriggerCheck || Settings.Default.masterComparisonCheck || Settings.Default.triggerSignalCheck);
            // The expected text is taken from a fresh settings dialog's radio button, so the check
            // follows whatever the resources say.
            string text = TestEnv.OnUi(() => { using (var a = new AdvancedSetting()) return a.motionDetectionCheck.Text; });
            Assert.Equal(text, TestEnv.OnUi(() => Ctl<Label>(f, "triggerType").Text));
            Assert.Equal(text, AdvancedSetting.setTriggerTypeName);
            Assert.True(Idle() && TestEnv.Field<string>(f, "triggerState") == "検知開始");
            // The command changes only the trigger kind: the file name stays the same and no
            // folder is made, so nothing was recorded.
            Assert.Equal(name, Settings.Default.videoFileName);
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void TriggerDuringDetectionRecordsAllCameras()
        {
            Frames(1, Image(false));
            Kind("motion");
            OpenListening();
            StartDetection(f);
            Thread.Sleep(1500);
            Send("trigger");
            // Both flags turning true shows the trigger reached every camera; they must all clear
            // again once those recordings end.
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<bool[]>(f, "motionTriggerStsFlag").Count(s => s) == 2));
            Assert.True(TestEnv.WaitUntil(() => !TestEnv.Field<bool[]>(f, "motionTriggerStsFlag").Contains(true)));
            StopDetection(f);
            // There is one recording per camera, for cameras 1 and 2 in that order.
            Assert.Equal(new[] { 1, 2 }, Recordings(folder).Select(r => r.camera));
        }
    }
}
