/*
 * Binds a panel of WinForms inputs to one ICameraParam. Each input's change handler writes the new
 * value into the model while m_isUpdateMySelf is raised. UpdateDispValue copies model values into
 * the inputs only when that flag is clear, and it always refreshes the read-only boxes for payload
 * size, packet count, total size and frame rate. The panel border is drawn in the camera's
 * PacketColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MisaRen
{
    public partial class CameraParamCtrl : UserControl
    {
        /// <summary>
        /// True only while a handler is writing into the model; an UpdateDispValue call made during
        /// that write leaves the inputs alone and refreshes only the derived boxes.
        /// </summary>
        protected bool m_isUpdateMySelf;
        protected ICameraParam m_ICameraParam;

        /// <summary>
        /// InitializeComponent runs while m_ICameraParam is still null, so the ValueChanged events
        /// raised by the designer's initial values and by assigning the combo's DataSource stop at
        /// the handlers' null checks. The combo lists every PixelFormat_t value, so SelectedItem is
        /// a boxed enum that casts straight back.
        /// </summary>
        public CameraParamCtrl(ICameraParam pICameraParam)
        {
            InitializeComponent();

            comboBoxPixelFormat.DataSource = Enum.GetValues(typeof(PixelFormat_t));

            m_ICameraParam = pICameraParam;
            labelCameraName.Text = "Camera " + m_ICameraParam.CameraNo;
            // Loads the model into the inputs; any input whose value changes fires its handler,
            // which writes that value back into the model.
            UpdateDispValue();
        }

        /// <summary>
        /// Outlines the panel in the model's PacketColor so each control matches its camera's
        /// colour; nothing is drawn before a model is set.
        /// </summary>
        private void panelBorder_Paint(object sender, PaintEventArgs e)
        {
            if (m_ICameraParam != null)
            {
                ControlPaint.DrawBorder(
                    e.Graphics,
                    panelBorder.ClientRectangle,
                    m_ICameraParam.PacketColor,
                    ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Pattern shared by every input handler: raise the flag, write the model, clear the flag.
        /// A CameraParam setter raises OnUpdated in between.
        /// </summary>
        private void numericUpDownWidth_ValueChanged(object sender, EventArgs e)
        {
            if (m_ICameraParam != null)
            {
                m_isUpdateMySelf = true;
                m_ICameraParam.Width = (uint)numericUpDownWidth.Value;
                m_isUpdateMySelf = false;
            }
        }

        private void numericUpDownHeight_ValueChanged(object sender, EventArgs e)
        {
            if (m_ICameraParam != null)
            {
                m_isUpdateMySelf = true;
                m_ICameraParam.Height = (uint)numericUpDownHeight.Value;
                m_isUpdateMySelf = false;
            }
        }

        private void comboBoxPixelFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ICameraParam != null)
            {
                m_isUpdateMySelf = true;
                m_ICameraParam.PixelFormat = (PixelFormat_t)comboBoxPixelFormat.SelectedItem;
                m_isUpdateMySelf = false;
            }
        }

        /// <summary>
        /// Supplies display text for each enum value; the default case leaves e.Value unchanged, so
        /// any other value keeps its default text.
        /// </summary>
        private void comboBoxPixelFormat_Format(object sender, ListControlConvertEventArgs e)
        {
            switch ((PixelFormat_t)e.ListItem)
            {
                case PixelFormat_t.PixelFormat_8:
                    {
                        e.Value = "8";
                        break;
                    }
                case PixelFormat_t.PixelFormat_10:
                    {
                        e.Value = "10";
                        break;
                    }
                case PixelFormat_t.PixelFormat_12:
                    {
                        e.Value = "12";
                        break;
                    }
                case PixelFormat_t.PixelFormat_10Packed:
                    {
                        e.Value = "10Packed";
                        break;
                    }
                case PixelFormat_t.PixelFormat_12Packed:
                    {
                        e.Value = "12Packed";
                        break;
                    }
                case PixelFormat_t.PixelFormat_10p:
                    {
                        e.Value = "10p";
                        break;
                    }
                case PixelFormat_t.PixelFormat_12p:
                    {
                        e.Value = "12p";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void numericUpDownPacketSize_ValueChanged(object sender, EventArgs e)
        {
            if (m_ICameraParam != null)
            {
                m_isUpdateMySelf = true;
                m_ICameraParam.PacketSize = (uint)numericUpDownPacketSize.Value;
                m_isUpdateMySelf = false;
            }
        }

        private void checkBoxExtendedID_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ICameraParam != null)
            {
                m_isUpdateMySelf = true;
                m_ICameraParam.IsExtendedMode = checkBoxExtendedID.Checked;
                m_isUpdateMySelf = false;
            }
        }

        public void UpdateDispValue()
        {
            // Skipped while a handler is writing, so the inputs are not reassigned during their
            // own change.
            if (!m_isUpdateMySelf)
            {
                numericUpDownWidth.Value = m_ICameraParam.Width;
                numericUpDownHeight.Value = m_ICameraParam.Height;
                comboBoxPixelFormat.SelectedItem = m_ICameraParam.PixelFormat;
                numericUpDownPacketSize.Value = m_ICameraParam.PacketSize;
                checkBoxExtendedID.Checked = m_ICameraParam.IsExtendedMode;

                numericUpDownGevSCPD.Value = m_ICameraParam.GevSCPD;
                numericUpDownGevSCFTD.Value = m_ICameraParam.GevSCFTD;
            }

            textBoxTotalSize.Text = m_ICameraParam.TotalDataSize.ToString();
            // Adds the leader and trailer packets to the payload packets, e.g. 1479 + 2 = 1481
            // with the defaults.
            textBoxPacketCount.Text = (m_ICameraParam.PayloadPacketCount + 2).ToString();
            textBoxPayloadSize.Text = m_ICameraParam.PayloadSize.ToString();
            textBoxTheoreticalMaximumFrameRate.Text = m_ICameraParam.TheoreticalMaximumFrameRate.ToString("0.00");
        }

        private void numericUpDownGevSCFTD_ValueChanged(object sender, EventArgs e)
        {
            if (m_ICameraParam != null)
            {
                m_isUpdateMySelf = true;
                m_ICameraParam.GevSCFTD = (uint)numericUpDownGevSCFTD.Value;
                m_isUpdateMySelf = false;
            }
        }

        private void numericUpDownGevSCPD_ValueChanged(object sender, EventArgs e)
        {
            if (m_ICameraParam != null)
            {
                m_isUpdateMySelf = true;
                m_ICameraParam.GevSCPD = (uint)numericUpDownGevSCPD.Value;
                m_isUpdateMySelf = false;
            }
        }
    }
}
