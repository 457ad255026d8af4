/*
 * Event handlers for the advanced settings form. Most of them copy the value of one shared editor
 * control (scale, added text, date-time colour, input colour) into one slot of an eight-entry
 * per-camera array, and the slot is picked by whichever camera button is checked. The scale,
 * added-text and input-colour handlers use the input_camera buttons, and the date-time colour
 * handler uses its own dateTime_camera buttons. The rest open the trigger signal dialog, refresh
 * the trigger menu state when the device type changes, and dispose the form's components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
    public partial class AdvancedSetting : Form
    {
        /// <summary>
        /// Runs on every value change, converting the decimal control value to double before
        /// storing it for the selected camera.
        /// </summary>
        private void inputScale_ValueChanged(object sender, EventArgs e)
        {
            // The checks run in order, so the first checked button from 1 to 7 wins. The else
            // branch writes index 7, which covers camera 8 and also the case where none of buttons
            // 1 to 7 is checked.
            if (input_camera1.Checked == true)
            { inputScaleArray[0] = (double)inputScale.Value; }
            else if (input_camera2.Checked == true)
            { inputScaleArray[1] = (double)inputScale.Value; }
            else if (input_camera3.Checked == true)
            { inputScaleArray[2] = (double)inputScale.Value; }
            else if (input_camera4.Checked == true)
            { inputScaleArray[3] = (double)inputScale.Value; }
            else if (input_camera5.Checked == true)
            { inputScaleArray[4] = (double)inputScale.Value; }
            else if (input_camera6.Checked == true)
            { inputScaleArray[5] = (double)inputScale.Value; }
            else if (input_camera7.Checked == true)
            { inputScaleArray[6] = (double)inputScale.Value; }
            else
            { inputScaleArray[7] = (double)inputScale.Value; }
        }

        /// <summary>
        /// Handles Leave, so the array is updated only when the text box loses focus, not on each
        /// keystroke.
        /// </summary>
        private void inputAddString_Leave(object sender, EventArgs e)
        {
            if (input_camera1.Checked == true)
            { inputAddStringArray[0] = inputAddString.Text; }
            else if (input_camera2.Checked == true)
            { inputAddStringArray[1] = inputAddString.Text; }
            else if (input_camera3.Checked == true)
            { inputAddStringArray[2] = inputAddString.Text; }
            else if (input_camera4.Checked == true)
            { inputAddStringArray[3] = inputAddString.Text; }
            else if (input_camera5.Checked == true)
            { inputAddStringArray[4] = inputAddString.Text; }
            else if (input_camera6.Checked == true)
            { inputAddStringArray[5] = inputAddString.Text; }
            else if (input_camera7.Checked == true)
            { inputAddStringArray[6] = inputAddString.Text; }
            else
            { inputAddStringArray[7] = inputAddString.Text; }
        }
        /// <summary>
        /// 日時の文字の色を変えるためのバー
        /// </summary>
        private void dateTimeColorTrack_Scroll(object sender, EventArgs e)
        {
            // The track value is used for red, green and blue, giving a grey with alpha 240. For
            // example, 128 gives ARGB(240,128,128,128). Color.FromArgb throws if a component is
            // outside 0–255, so the track range must stay inside that.
            colorBoxDateTime.BackColor = Color.FromArgb(240, dateTimeColorTrack.Value, dateTimeColorTrack.Value, dateTimeColorTrack.Value);

            // The stored colour is read back from the preview box, so the preview and the array
            // entry always match.
            if (dateTime_camera1.Checked == true)
            { colorDateTimeArray[0] = colorBoxDateTime.BackColor; }
            else if (dateTime_camera2.Checked == true)
            { colorDateTimeArray[1] = colorBoxDateTime.BackColor; }
            else if (dateTime_camera3.Checked == true)
            { colorDateTimeArray[2] = colorBoxDateTime.BackColor; }
            else if (dateTime_camera4.Checked == true)
            { colorDateTimeArray[3] = colorBoxDateTime.BackColor; }
            else if (dateTime_camera5.Checked == true)
            { colorDateTimeArray[4] = colorBoxDateTime.BackColor; }
            else if (dateTime_camera6.Checked == true)
            { colorDateTimeArray[5] = colorBoxDateTime.BackColor; }
            else if (dateTime_camera7.Checked == true)
            { colorDateTimeArray[6] = colorBoxDateTime.BackColor; }
            else
            { colorDateTimeArray[7] = colorBoxDateTime.BackColor; }
        }
        /// <summary>
        /// 入力文字もしくはＢＯＸ番号の文字の色を変えるためのバー
        /// </summary>
        private void inputTrack_Scroll(object sender, EventArgs e)
        {
            // Same grey scheme as the date-time bar, but the slot is chosen by the input_camera
            // buttons.
            colorBoxInput.BackColor = Color.FromArgb(240, inputTrack.Value, inputTrack.Value, inputTrack.Value);

            if (input_camera1.Checked == true)
            { colorInputArray[0] = colorBoxInput.BackColor; }
            else if (input_camera2.Checked == true)
            { colorInputArray[1] = colorBoxInput.BackColor; }
            else if (input_camera3.Checked == true)
            { colorInputArray[2] = colorBoxInput.BackColor; }
            else if (input_camera4.Checked == true)
            { colorInputArray[3] = colorBoxInput.BackColor; }
            else if (input_camera5.Checked == true)
            { colorInputArray[4] = colorBoxInput.BackColor; }
            else if (input_camera6.Checked == true)
            { colorInputArray[5] = colorBoxInput.BackColor; }
            else if (input_camera7.Checked == true)
            { colorInputArray[6] = colorBoxInput.BackColor; }
            else
            { colorInputArray[7] = colorBoxInput.BackColor; }
        }
        /// <summary>
        /// トリガーボードに関するの設定画面を表示
        /// </summary>
        private void signalTriggerSettings_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once ShowDialog returns.
            using (var advanced = new TriggerSignalSettings())
            {
                // Setting Owner ties the modal dialog to this form. ShowDialog blocks until the
                // dialog is closed.
                advanced.Owner = this;
                advanced.ShowDialog();
            }
        }
        /// <summary>
        /// 画像入力機器の種類を選択
        /// </summary>
        private void gigeUSB_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, so the shared refresh can run
            // more than once per switch.
            ChangeTriggerSignalMenuState();
        }
        /// <summary>
        /// 画像入力機器の種類を選択
        /// </summary>
        private void uvc_CheckedChanged(object sender, EventArgs e)
        {
            // Shares the same refresh as the other device-type handler.
            ChangeTriggerSignalMenuState();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
