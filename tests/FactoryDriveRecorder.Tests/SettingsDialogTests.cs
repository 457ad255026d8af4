/*
 * Drives the settings dialog that the main window's settings button shows modally, from a test
 * thread that reaches the UI only through TestEnv.OnUi. Dialog clicks that button on a background
 * task, waits for the visible dialog and its running camera preview, and hands back a task that
 * ends when the click handler returns. Finish awaits that task after pressing Apply or Cancel.
 * Sub-dialogs are opened with Post, which queues the click through BeginInvoke so their modal loop
 * does not block the OnUi call, and they are found with Wait. Each test closes the main window in
 * finally, even when an assertion fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Beltevio.GenApiDotNET;
using FactoryDriveRecorder.Properties;
using FactoryDriveRecorder.RecorderSettings;
using Xunit;

namespace FactoryDriveRecorder.Tests
{
    /// <summary>The settings dialog as the main window's settings button opens it, and its sub-dialogs.</summary>
    public class SettingsDialogTests
    {
        /// <summary>Opens the main window and saves the settings the fixture set, as Cancel reloads them.</summary>
        static LiveScreenForm Open()
        {
            LiveScreenForm f = LiveScreenFormTests.Open();
            Settings.Default.Save();
            return f;
        }

        static T Wait<T>() where T : Form
        {
            T form = null;
            // This polls for up to 20 s for the first visible open form of type T; the assignment
            // inside the lambda keeps the form that was found.
            Assert.True(TestEnv.WaitUntil(() => (form = TestEnv.OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(o => o.Visible))) != null, 20000));
            return form;
        }

        /// <summary>Clicks the settings button; <paramref name="closed"/> ends when the click handler returns.</summary>
        internal static AdvancedSetting Dialog(LiveScreenForm f, out Task closed)
        {
            // The click is not awaited, because the modal dialog keeps the handler running until
            // it closes.
            closed = LiveScreenFormTests.Click(f, "settingButton");
            AdvancedSetting d = Wait<AdvancedSetting>();
            // Returning only once the preview runs means every test acts on a fully opened dialog.
            Assert.True(TestEnv.WaitUntil(() => TestEnv.Field<bool>(d, "cameraPreviewRunning")));
            return d;
        }

        /// <summary>Presses a button or menu item as a user does: nothing happens while it or its dialog is disabled.</summary>
        internal static void Press(Form d, string button) => TestEnv.OnUi(() => PerformClick(d, button));

        static void PerformClick(Form d, string button)
        {
            object c = TestEnv.Field<object>(d, button);
            // Menu items are not Controls, so a ToolStripItem is clicked through its own
            // PerformClick; any other field type fails the cast.
            if (c is Button b) b.PerformClick(); else ((ToolStripItem)c).PerformClick();
        }

        /// <summary>Presses a button that shows a modal sub-dialog, without waiting for it.</summary>
        static void Post(Form d, string button) => TestEnv.OnUi(() => d.BeginInvoke((MethodInvoker)(() => PerformClick(d, button))));

        /// <summary>Presses Apply or Cancel and waits until the dialog has closed.</summary>
        static void Finish(Form d, string button, Task closed)
        {
            Press(d, button);
            // 60 s allows for the work that Apply or Cancel does before the settings button's
            // handler returns.
            Assert.True(closed.Wait(60000));
        }

        /// <summary>Shows the trigger tab with the given trigger kind chosen, as a user does before its sub-dialog.</summary>
        static void TriggerTab(AdvancedSetting d, string kind) => TestEnv.OnUi(() =>
        {
            // The tab is shown before the kind's radio button is checked, as a user would do it.
            Ctl<TabControl>(d, "settingTab").SelectedTab = Ctl<TabPage>(d, "trigger");
            Ctl<RadioButton>(d, kind).Checked = true;
        });

        static T Ctl<T>(object form, string name) => TestEnv.Field<T>(form, name);

        [Fact]
        public void RemovesAndRegistersCamerasAndTheMainWindowFollows()
        {
            LiveScreenForm f = Open();
            try
            {
                // The registered names are kept so that the second half can register them again.
                string[] names = { Settings.Default.cameraDevice0, Settings.Default.cameraDevice1 };
                AdvancedSetting d = Dialog(f, out Task closed);
                foreach (int camera in new[] { 0, 1 })
                {
                    // Selecting the slot first makes the removal apply to that camera.
                    TestEnv.OnUi(() => Ctl<ComboBox>(d, "cameraNo").SelectedIndex = camera);
                    Press(d, "登録したカメラを削除ToolStripMenuItem");
                }
                Finish(d, "applyButton", closed);
                Assert.Equal("", Settings.Default.cameraDevice1);
                Assert.Empty(AdvancedSetting.enabledDeviceList);
                // After Apply both removals are in force: the main window hides the second
                // camera's label and shows the no-camera message.
                Assert.False(TestEnv.OnUi(() => Ctl<Label[]>(f, "cameraInfoLabel")[1].Visible));
                Assert.Equal(Resources.LiveScreenForm_Load_msg1, TestEnv.OnUi(() => Ctl<Label>(f, "statusLabel").Text));

                // Slot 1's old frame is replaced with an empty entry, so the final wait sees only
                // a frame from the re-registered camera.
                LiveScreenForm.camImageInfo[1] = new LiveScreenForm.CameraImageInfo(null, false);
                d = Dialog(f, out closed);
                // Both Registers are queued: the second one runs while the first waits for the streams to restart.
                TestEnv.OnUi(() =>
                {
                    foreach (int camera in new[] { 0, 1 })
                    {
                        // Each BeginInvoke posts a separate message. The lambda captures the
                        // foreach variable, which C# makes fresh on each pass, so each message
                        // keeps its own camera.
                        d.BeginInvoke((MethodInvoker)(() =>
                        {
                            Ctl<ComboBox>(d, "cameraNo").SelectedIndex = camera;
                            Ctl<ListBox>(d, "recognizedCameraList").SelectedItem = names[camera];
                            PerformClick(d, "registButton");
                        }));
                    }
                });
                Finish(d, "applyButton", closed);
                // Reload reads the saved store, so the assertion checks what Apply saved, not just
                // the values in memory.
                Settings.Default.Reload();
                Assert.Equal(names, new[] { Settings.Default.cameraDevice0, Settings.Default.cameraDevice1 });
                Assert.True(TestEnv.OnUi(() => Ctl<Label[]>(f, "cameraInfoLabel").Take(2).All(l => l.Visible)));
                Assert.Equal(Resources.DisplayStatusRecording, TestEnv.OnUi(() => Ctl<Label>(f, "statusLabel").Text));
                // Allows 20 s for the re-registered second camera to deliver a frame.
                Assert.True(TestEnv.WaitUntil(() => LiveScreenForm.camImageInfo[1].Mat != null, 20000));
            }
            finally
            {
                TestEnv.Close(f);
            }
        }

        [Fact]
        public void AChangedExposureReachesTheCameraAndCancelRestoresItAndTheSettings()
        {
            LiveScreenForm f = Open();
            try
            {
                // The ExposureTime node of camera 0's device is read directly, so the camera's own
                // value can be compared with the dialog's.
                FloatNode exposure = DeviceListContoller.Instance.deviceList
                    .First(c => c.GetIStDeviceInfo().DisplayName == Settings.Default.cameraDevice0)
                    .GetRemoteIStPort().GetINodeMap().GetNode<FloatNode>("ExposureTime");
                double before = exposure.Value;
                decimal minutes = Settings.Default.recordingMinutes;
                AdvancedSetting d = Dialog(f, out Task closed);
                // The values loaded on opening are written first: a change made before would be overwritten.
                Assert.True(TestEnv.WaitUntil(() => !new[] { "saveExposureFlag", "saveGainFlag", "saveFramerateFlag", "saveWhiteBalanceFlag" }.Any(n => Ctl<bool>(d, n))));
                decimal value = TestEnv.OnUi(() =>
                {
                    NumericUpDown n = Ctl<NumericUpDown>(d, "exposureTime");
                    // The value is a third of the way through the range, rounded, and 1 is added
                    // if it equals the current value, so the change is always real. For example, a
                    // range of 0 to 30000 gives 10000.
                    decimal v = Math.Round((n.Minimum + n.Maximum) / 3);
                    n.Value = v == n.Value ? v + 1 : v;
                    // Switching between 7 and 8 always differs from the stored value, whatever it
                    // was.
                    d.recordingMinutes.Value = minutes == 7 ? 8 : 7;
                    return n.Value;
                });
                // The new exposure must reach the camera while the dialog is still open, before
                // any Apply.
                Assert.True(TestEnv.WaitUntil(() => exposure.Value == (double)value));
                Finish(d, "cancelButton", closed);
                // Cancel must restore the camera's earlier exposure as well as the saved settings.
                Assert.Equal(before, exposure.Value);
                Assert.Equal(minutes, Settings.Default.recordingMinutes);
            }
            finally
            {
                TestEnv.Close(f);
            }
        }

        [Fact]
        public void ApplyKeepsTheChangedSettingsAcrossReload()
        {
            LiveScreenForm f = Open();
            try
            {
                // Switching between 7 and 8 always differs from the stored value.
                decimal minutes = Settings.Default.recordingMinutes == 7 ? 8 : 7;
                AdvancedSetting d = Dialog(f, out Task closed);
                TestEnv.OnUi(() =>
                {
                    d.recordingMinutes.Value = minutes;
                    Ctl<TextBox>(d, "videoFileName").Text = "line2";
                });
                Finish(d, "applyButton", closed);
                Settings.Default.Reload();
                Assert.Equal(minutes, Settings.Default.recordingMinutes);
                Assert.Equal("line2", Settings.Default.videoFileName);
            }
            finally
            {
                TestEnv.Close(f);
            }
        }

        [Fact]
        public void AnAreaDrawnInTheDetectionDialogIsSavedByApply()
        {
            LiveScreenForm f = Open();
            try
            {
                AdvancedSetting d = Dialog(f, out Task closed);
                TriggerTab(d, "motionDetectionCheck");
                Post(d, "settingPointDifferenceButton");
                TriggerDetectionSetting t = Wait<TriggerDetectionSetting>();
                Rectangle saved = TestEnv.OnUi(() =>
                {
                    PictureBox layer = Ctl<PictureBox>(t, "drawLayer");
                    // The handlers are called directly with a drag from (100, 80) to (200, 160) in
                    // layer coordinates. Only a positive stored size is checked, not these
                    // numbers.
                    TestEnv.Call(t, "point3_MouseDown", layer, new MouseEventArgs(MouseButtons.Left, 1, 100, 80, 0));
                    TestEnv.Call(t, "point3_MouseUp", layer, new MouseEventArgs(MouseButtons.Left, 1, 200, 160, 0));
                    t.detectionSaveButton.PerformClick();
                    return Ctl<Rectangle[]>(t, "rect")[0];
                });
                // Saving closes the detection dialog and returns to the settings dialog.
                Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => d.Visible && !t.Visible)));
                Assert.True(saved.Width > 0 && saved.Height > 0);
                Finish(d, "applyButton", closed);
                Settings.Default.Reload();
                // The rectangle read back after Reload must equal the one the detection dialog
                // held when it saved.
                Assert.Equal(saved, TriggerSettingsEditor.readRect(0, 0));
            }
            finally
            {
                TestEnv.Close(f);
            }
        }

        [Fact]
        public void TheDetectionDialogOpensBeforeAFrameKeepsTheSavedAreaAndItsPreviewCanBeSwitchedQuickly()
        {
            LiveScreenForm f = Open();
            var area = new Rectangle(40, 30, 100, 80);
            // The area is saved before the dialog opens, and it must survive a dialog that never
            // received a frame.
            TriggerSettingsEditor.writeRect(0, 0, area);
            Settings.Default.Save();
            try
            {
                AdvancedSetting d = Dialog(f, out Task closed);
                // As for a camera just registered: its stream is stopped and it has no frame yet.
                TestEnv.OnUi(() => f.CallStreamingCancel());
                // Emptying streamList slot 0 leaves the detection dialog with no frame for camera
                // 0.
                LiveScreenForm.streamList[0] = new LiveScreenForm.CameraImageInfo(null, false);
                TriggerTab(d, "motionDetectionCheck");
                Post(d, "settingPointDifferenceButton");
                TriggerDetectionSetting t = Wait<TriggerDetectionSetting>();
                TestEnv.OnUi(() =>
                {
                    // On, off and on again before the preview's worker has ended, then off.
                    CheckBox preview = Ctl<CheckBox>(t, "triggerEventCheck");
                    // Switching four times within one UI call gives the preview worker no chance
                    // to end between switches.
                    preview.Checked = true;
                    preview.Checked = false;
                    preview.Checked = true;
                    preview.Checked = false;
                });
                Assert.True(TestEnv.WaitUntil(() => !Ctl<BackgroundWorker>(t, "motionPreviewWorker").IsBusy));
                TestEnv.OnUi(() => t.detectionSaveButton.PerformClick());
                Assert.True(TestEnv.WaitUntil(() => TestEnv.OnUi(() => d.Visible && !t.Visible)));
                Finish(d, "applyButton", closed);
                Settings.Default.Reload();
                // Nothing was drawn, so the area saved before the dialog opened must come back
                // unchanged.
                Assert.Equal(area, TriggerSettingsEditor.readRect(0, 0));
            }
            finally
            {
                TestEnv.Close(f);
            }
        }

        [Fact]
        public void TheTriggerSignalDialogWritesTheEdgeOfEachCamera()
        {
            LiveScreenForm f = Open();
            try
            {
                // Camera 1's current edge is read so that the test can choose the other one.
                bool high = TriggerSettingsEditor.ReadCameraLineEdgeOn(1);
                AdvancedSetting d = Dialog(f, out Task closed);
                TriggerTab(d, "triggerSignalCheck");
                Post(d, "signalTriggerSettings");
                TriggerSignalSettings s = Wait<TriggerSignalSettings>();
                TestEnv.OnUi(() =>
                {
                    // Index 1 is picked when the edge is on and index 0 when it is off, and the
                    // stored value must flip, so the test treats index 0 as the on edge.
                    Ctl<ComboBox>(Ctl<TriggerSignalSettingsPanel[]>(s, "panels")[1], "selectEdge").SelectedIndex = high ? 1 : 0;
                    Ctl<Button>(s, "okButton").PerformClick();
                });
                // The signal dialog must be disposed after OK before Apply is pressed.
                Assert.True(TestEnv.WaitUntil(() => s.IsDisposed));
                Finish(d, "applyButton", closed);
                Settings.Default.Reload();
                Assert.Equal(!high, TriggerSettingsEditor.ReadCameraLineEdgeOn(1));
            }
            finally
            {
                TestEnv.Close(f);
            }
        }

        [Fact]
        public void ChangingTheCameraKindAsksForTheRestartAndNoKeepsTheDialogOpen()
        {
            LiveScreenForm f = Open();
            try
            {
                AdvancedSetting d = Dialog(f, out Task closed);
                // Switching to UVC changes the camera kind, and Apply answers that with a restart
                // question.
                TestEnv.OnUi(() => Ctl<RadioButton>(d, "uvc").Checked = true);
                // Apply runs on a task because the message box holds the UI thread.
                Task apply = Task.Run(() => Press(d, "applyButton"));
                Assert.Equal(Resources.ChangeStartup_Message, LiveScreenFormTests.TakeMessageBox());
                // Closing the box without a yes must leave execRestart false and the dialog open.
                Assert.True(apply.Wait(10000));
                Assert.False(AdvancedSetting.execRestart);
                Assert.True(TestEnv.OnUi(() => d.Visible));
                Finish(d, "cancelButton", closed);
                // Cancel must put back the previous camera kind: gigeUSB true, uvc false.
                Assert.True(Settings.Default.gigeUSB);
                Assert.False(Settings.Default.uvc);
            }
            finally
            {
                TestEnv.Close(f);
            }
        }
    }
}
