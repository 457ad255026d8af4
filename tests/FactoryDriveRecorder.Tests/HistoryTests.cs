/*
 * Tests the RecordingHistory window on real clips. MakeRecordings writes three short MJPEG files
 * with Record into a fresh folder named in Settings. OpenHistory opens the main window and clicks
 * its history button, and the tests read the window's grid, combo boxes, labels and player through
 * TestEnv.Field, on the UI thread. Dispose closes both windows and points the video and HTML
 * folders back under TestEnv.Home, because tests change those settings. Open, Click and
 * TakeMessageBox come from LiveScreenFormTests through the static import.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using OpenCvSharp;
using Xunit;
using static FactoryDriveRecorder.Tests.LiveScreenFormTests;

namespace FactoryDriveRecorder.Tests
{
    /// <summary>The recording history, opened from the main window's button, on clips written by Record.</summary>
    public class HistoryTests : IDisposable
    {
        /// <summary>
        /// The time includes milliseconds so that the full yyyyMMddHHmmssfff stamp can be checked;
        /// the clips are made at T0, T0 + 1 min and T0 + 2 min.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2026, 1, 2, 3, 4, 5, 678);
        private LiveScreenForm f;
        private RecordingHistory h;

        public void Dispose()
        {
            // The history window is closed before the main window that opened it.
            if (h != null && !h.IsDisposed) TestEnv.OnUi(() => h.Close());
            if (f != null && !f.IsDisposed) TestEnv.Close(f);
            Settings.Default.videoSavingFolder = Path.Combine(TestEnv.Home, "Video");
            Settings.Default.HTMLSavingFolder = Path.Combine(TestEnv.Home, "HTML");
        }

        /// <summary>
        /// Normalises separators so that paths compare equal whichever slash each side uses.
        /// </summary>
        private static string N(string path) => path.Replace('\\', '/');

        /// <summary>Records short clips as the workers do (manual camera1, trigger camera2, manual camera2, a minute apart); their paths newest first.</summary>
        private static string[] MakeRecordings()
        {
            // A new folder on each call, so the history lists only this test's clips.
            Settings.Default.videoSavingFolder = Path.Combine(TestEnv.Home, "history-" + Guid.NewGuid().ToString("N"));
            var kinds = new[] { Record.RECORDING_TYPE.MANUAL, Record.RECORDING_TYPE.TRIGGER_SIGNAL, Record.RECORDING_TYPE.MANUAL };
            // Index 0 goes to camera 1 and the rest to camera 2. Reverse makes paths[0] the manual
            // camera2 clip at T0 + 2, paths[1] the trigger clip at T0 + 1 and paths[2] the camera1
            // clip at T0.
            return kinds.Select((kind, i) =>
            {
                var r = new Record();
                using (var frame = new Mat(480, 640, MatType.CV_8UC3, Scalar.Gray))
                {
                    string path = r.WritePreparationForMJPEG(frame, T0.AddMinutes(i), kind, i == 0 ? 1 : 2, 10);
                    for (int k = 0; k < 20; k++) r.EncodeMJPEG(frame.Clone());
                    r.WriteEndMJPEG();
                    return N(path);
                }
            }).Reverse().ToArray();
        }

        /// <summary>Opens the main window and clicks its history button; returns the history window.</summary>
        private RecordingHistory OpenHistory()
        {
            f = Open();
            Click(f, "recordingHistoryButton");
            // h is assigned while waiting, so Dispose can close the window even if a later
            // assertion fails.
            Assert.True(TestEnv.WaitUntil(() => (h = TestEnv.OnUi(() => Application.OpenForms.OfType<RecordingHistory>().FirstOrDefault())) != null));
            Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => h.Visible)));
            return h;
        }

        private T C<T>(string name) => TestEnv.Field<T>(h, name);

        /// <summary>
        /// Each row becomes the string values of its cells: number, time stamp, camera, mode and
        /// path.
        /// </summary>
        private string[][] Rows() => TestEnv.OnUi(() => C<DataGridView>("recordingHistoryView").Rows.Cast<DataGridViewRow>()
            .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToArray());

        [Fact]
        public void ListsTheRecordingsNewestFirstWhileLiveStreamingPauses()
        {
            string[] paths = MakeRecordings();
            OpenHistory();
            string[][] rows = Rows();
            Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => r[0]));
            Assert.Equal(new[] { T0.AddMinutes(2), T0.AddMinutes(1), T0 }.Select(t => t.ToString("yyyyMMddHHmmssfff")), rows.Select(r => r[1]));
            Assert.Equal(new[] { "camera2", "camera2", "camera1" }, rows.Select(r => r[2]));
            Assert.Equal(new[] { "manual", "trigger", "manual" }, rows.Select(r => r[3]));
            Assert.Equal(paths, rows.Select(r => N(r[4])));
            // Opening the history sets historyFlag and stops live frames, which shows as
            // camImageInfo[0].Mat turning null.
            Assert.True(LiveScreenForm.historyFlag);
            Assert.True(TestEnv.WaitUntil(() => LiveScreenForm.camImageInfo[0].Mat == null));

            // Closed by the title bar's button, not by closeButton: streaming resumes all the same.
            TestEnv.OnUi(() => h.Close());
            // Streaming counts as resumed only once the flag is cleared, the stream flag is set
            // and a frame is present again.
            Assert.True(TestEnv.WaitUntil(() => !LiveScreenForm.historyFlag && LiveScreenForm.getStreamFlag && LiveScreenForm.camImageInfo[0].Mat != null));
        }

        [Fact]
        public void TheTimeRangeNarrowsTheListAndAStartAfterTheEndIsMovedToIt()
        {
            MakeRecordings();
            OpenHistory();
            // Ending at entry 1 (T0 + 1) drops the newest clip; the remaining rows keep their
            // numbers 2 and 3 from the full list.
            TestEnv.OnUi(() => C<ComboBox>("ToTime").SelectedIndex = 1);
            Assert.Equal(new[] { "2", "3" }, Rows().Select(r => r[0]));
            TestEnv.OnUi(() => C<ComboBox>("FromTime").SelectedIndex = 1);
            Assert.Equal(new[] { "2" }, Rows().Select(r => r[0]));
            // Entry 0 is T0 + 2, later than the chosen end, so the start is set back to the end's
            // entry, index 1, and only row 2 remains.
            TestEnv.OnUi(() => C<ComboBox>("FromTime").SelectedIndex = 0);
            Assert.Equal(new[] { "2" }, Rows().Select(r => r[0]));
            Assert.Equal(1, TestEnv.OnUi(() => C<ComboBox>("FromTime").SelectedIndex));
        }

        [Fact]
        public void SelectingARowShowsItsDetailsAndPlaysItFullScreen()
        {
            string[] paths = MakeRecordings();
            OpenHistory();
            var player = C<AxWMPLib.AxWindowsMediaPlayer>("videoPlayer");
            TestEnv.OnUi(() =>
            {
                var view = C<DataGridView>("recordingHistoryView");
                // Moving the current cell is enough to load the clip and fill the detail labels.
                view.CurrentCell = view.Rows[1].Cells[0];
                Assert.Equal(paths[1], N(player.URL));
                Assert.Equal(new[] { T0.AddMinutes(1).ToString("yyyyMMddHHmmssfff"), "camera2", "trigger", paths[1] },
                    new[] { "recordingDay", "recordingCamera", "recordingMode", "filePath" }.Select(n => N(C<Label>(n).Text)));
                Assert.Equal(WMPLib.WMPPlayState.wmppsPlaying, player.playState);
                C<Button>("fullScreenButton").PerformClick();
                Assert.True(player.fullScreen);
            });
        }

        [Fact]
        public void ExportWritesEveryRowIntoAnHtmlTable()
        {
            string[] paths = MakeRecordings();
            string html = Path.Combine(TestEnv.Home, "html-" + Guid.NewGuid().ToString("N"));
            Settings.Default.HTMLSavingFolder = html;
            OpenHistory();
            TestEnv.OnUi(() => C<ComboBox>("ToTime").SelectedIndex = 1);
            // PerformClick does not return while its message box is open, so it runs on a task
            // while TakeMessageBox reads the message, and the task is awaited after that.
            var click = System.Threading.Tasks.Task.Run(() => TestEnv.OnUi(() => C<Button>("outputHTML").PerformClick()));
            Assert.Contains(Path.Combine(html, "RecordingHistory.html"), N(TakeMessageBox()));
            click.Wait();
            // The export is read as Shift-JIS.
            string text = File.ReadAllText(Path.Combine(html, "RecordingHistory.html"), Encoding.GetEncoding("SHIFT-JIS"));
            Assert.Contains("<th>" + TestEnv.OnUi(() => C<DataGridView>("recordingHistoryView").Columns[1].HeaderText) + "</th>", text);
            // Row 2 is written cell by cell, with its path as a link.
            Assert.Contains("<td>2</td><td>" + T0.AddMinutes(1).ToString("yyyyMMddHHmmssfff") + "</td><td>camera2</td><td>trigger</td><td><a href=\"", text);
            // With the range ending at T0 + 1, the oldest clip is exported and the newest is not;
            // only the file names are compared.
            Assert.Contains(paths[2].Substring(paths[2].LastIndexOf('/')), text);
            Assert.DoesNotContain(paths[0].Substring(paths[0].LastIndexOf('/')), text);
        }

        [Fact]
        public void NoRecordingsGiveAnEmptyListWithoutRangeOrExport()
        {
            // A new folder with no clips in it.
            Settings.Default.videoSavingFolder = Path.Combine(TestEnv.Home, "empty-" + Guid.NewGuid().ToString("N"));
            OpenHistory();
            Assert.Empty(Rows());
            // Without recordings, both the start selector and the export button stay disabled.
            Assert.False(TestEnv.OnUi(() => C<ComboBox>("FromTime").Enabled || C<Button>("outputHTML").Enabled));
        }
    }
}
