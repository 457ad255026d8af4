/*
 * Drives frmMain the way a user would, reaching its private controls by reflection, and checks the
 * values each camera panel shows. Each test creates and shows a form, changes numeric boxes, combo
 * boxes, check boxes, buttons or sliders. It then reads the text boxes of the CameraParamCtrl
 * panels held in panelCameraSetting. The expected texts follow the same size and frame-time
 * arithmetic that CameraParam computes. Panels are fetched again after any change that adds or
 * removes them, because each call to Panels returns a fixed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MisaRen;
using Xunit;

namespace MisaRen.Tests
{
    /// <summary>MisaRen's jobs, through frmMain as the program opens it.</summary>
    public class FrmMainTests
    {
        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null and this
        /// line throw, so a renamed control fails the test here.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Cast throws if the panel holds any control that is not a CameraParamCtrl, and the
        /// returned list does not follow later additions or removals.
        /// </summary>
        static List<CameraParamCtrl> Panels(frmMain f) =>
            Field<Panel>(f, "panelCameraSetting").Controls.Cast<CameraParamCtrl>().ToList();

        static string Shown(CameraParamCtrl c, string box) => Field<TextBox>(c, box).Text;

        [Fact]
        public void OpensWithTwoCamerasShowingTheirComputedValues()
        {
            using (var f = new frmMain())
            {
                // Show raises the form's Load event and creates its controls, so the checks see
                // the form as it first opens.
                f.Show();
                Assert.StartsWith("MisaRen v", f.Text);
                var panels = Panels(f);
                Assert.Equal(2, panels.Count);
                foreach (var c in panels)
                {
                    Assert.Equal("12000000", Shown(c, "textBoxPayloadSize"));
                    // 1479 payload packets plus the leader and the trailer.
                    Assert.Equal("1481", Shown(c, "textBoxPacketCount"));
                    Assert.Equal("12127410", Shown(c, "textBoxTotalSize"));
                    // 1e9 / 105,905,280 ns is about 9.44 frames per second. The expected text is
                    // formatted with the current culture, so its decimal separator matches.
                    Assert.Equal(9.44.ToString("0.00"), Shown(c, "textBoxTheoreticalMaximumFrameRate"));
                }
                // The second panel lies wholly to the right of the first.
                Assert.True(panels[1].Left >= panels[0].Right);
            }
        }

        [Fact]
        public void CameraCountAddsAndRemovesPanels()
        {
            using (var f = new frmMain())
            {
                f.Show();
                var count = Field<NumericUpDown>(f, "numericUpDownCameraCount");
                Field<NumericUpDown>(Panels(f)[1], "numericUpDownWidth").Value = 640;
                count.Value = 4;
                Assert.Equal(4, Panels(f).Count);
                // a new camera starts from the last one's parameters
                Assert.Equal((640 * 3000).ToString(), Shown(Panels(f)[3], "textBoxPayloadSize"));
                count.Value = 1;
                Assert.Single(Panels(f));
            }
        }

        [Fact]
        public void EditingACameraUpdatesItsComputedValues()
        {
            using (var f = new frmMain())
            {
                f.Show();
                var c = Panels(f)[0];
                Field<NumericUpDown>(c, "numericUpDownWidth").Value = 1000;
                Field<NumericUpDown>(c, "numericUpDownHeight").Value = 1000;
                Assert.Equal("1000000", Shown(c, "textBoxPayloadSize"));
                Field<ComboBox>(c, "comboBoxPixelFormat").SelectedItem = PixelFormat_t.PixelFormat_10p;
                // 1,000,000 pixels × 1.25 bytes for 10p.
                Assert.Equal("1250000", Shown(c, "textBoxPayloadSize"));
                Field<NumericUpDown>(c, "numericUpDownPacketSize").Value = 1048;
                // Extended ID leaves 1048 − 48 = 1000 data bytes per packet, so 1250 payload
                // packets plus leader and trailer.
                Assert.Equal((1250 + 2).ToString(), Shown(c, "textBoxPacketCount"));
                Field<CheckBox>(c, "checkBoxExtendedID").Checked = false;
                // standard ID: 36-byte header, 10-byte trailer, so 1012 bytes per packet
                Assert.Equal((1236 + 2).ToString(), Shown(c, "textBoxPacketCount"));
                string total = Shown(c, "textBoxTotalSize");
                // Leader 36, trailer 10, the payload, and 74 bytes of overhead for each of the
                // 1238 packets; 1,250,000 / 1012 rounds up to 1236 payload packets.
                Assert.Equal((36 + 10 + 1250000 + 74 * 1238).ToString(), total);
                Field<NumericUpDown>(c, "numericUpDownGevSCPD").Value = 0;
                Field<NumericUpDown>(c, "numericUpDownGevSCFTD").Value = 0;
                // With both delays at zero, the frame time in ns equals the frame's bit count, at
                // one bit per nanosecond.
                Assert.Equal((1e9 / (long.Parse(total) * 8.0)).ToString("0.00"), Shown(c, "textBoxTheoreticalMaximumFrameRate"));
                Field<NumericUpDown>(c, "numericUpDownGevSCFTD").Value = 1000000;
                // The start delay is added once per frame, in nanoseconds.
                Assert.Equal((1e9 / (long.Parse(total) * 8.0 + 1000000)).ToString("0.00"), Shown(c, "textBoxTheoreticalMaximumFrameRate"));
                // the other camera is untouched
                Assert.Equal("12000000", Shown(Panels(f)[1], "textBoxPayloadSize"));
            }
        }

        [Fact]
        public void AutoAdjustGivesCamerasOfDifferentSizesOneFrameRate()
        {
            using (var f = new frmMain())
            {
                f.Show();
                // The check below reads band width 100 as the full 1e9 bits/s.
                Field<NumericUpDown>(f, "numericUpDownBandWidth").Value = 100;
                Field<NumericUpDown>(Panels(f)[1], "numericUpDownWidth").Value = 2000;
                // PerformClick raises Click as a user click would, and the panels then show the
                // adjusted delays.
                Field<Button>(f, "buttonAutoAdjust").PerformClick();
                var panels = Panels(f);
                // The first camera gets no start delay and the second is started later.
                Assert.Equal("0", Field<NumericUpDown>(panels[0], "numericUpDownGevSCFTD").Value.ToString());
                Assert.True(Field<NumericUpDown>(panels[1], "numericUpDownGevSCFTD").Value > 0);
                // a frame's time without the start delay: its bits plus the packet delay after each packet
                double[] rates = panels.Select(c => 1e9 / (long.Parse(Shown(c, "textBoxTotalSize")) * 8.0
                    + (double)Field<NumericUpDown>(c, "numericUpDownGevSCPD").Value * long.Parse(Shown(c, "textBoxPacketCount")))).ToArray();
                // The shared rate should be 1e9 divided by the cameras' combined bits, so together
                // their frames fill the band width.
                double total = panels.Sum(c => long.Parse(Shown(c, "textBoxTotalSize")) * 8.0);
                foreach (double rate in rates)
                    Assert.InRange(rate, 0.99 * 1e9 / total, 1.01 * 1e9 / total);
            }
        }

        [Fact]
        public void TimelineSlidersSetOffsetAndMagnification()
        {
            using (var f = new frmMain())
            {
                f.Show();
                var draw = Field<DrawPacket>(f, "drawPacketAll");
                var offset = Field<TrackBar>(f, "trackBarOffset");
                var mag = Field<TrackBar>(f, "trackBarMag");
                offset.Value = 123;
                // Setting Value in code does not raise Scroll, so the handler is invoked through
                // reflection.
                f.GetType().GetMethod("trackBarOffset_Scroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { offset, EventArgs.Empty });
                // Each offset step is 10,000 ns: 123 × 10,000 = 1,230,000.
                Assert.Equal(1230000UL, draw.OffsetNs);
                mag.Value = 4000;
                f.GetType().GetMethod("trackBarMag_Scroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { mag, EventArgs.Empty });
                // Higher slider values give smaller magnifications: 4000 gives 1001 and the
                // maximum gives 1.
                Assert.Equal(1001U, draw.Magnification);
                mag.Value = mag.Maximum;
                f.GetType().GetMethod("trackBarMag_Scroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { mag, EventArgs.Empty });
                Assert.Equal(1U, draw.Magnification);
            }
        }
    }
}
