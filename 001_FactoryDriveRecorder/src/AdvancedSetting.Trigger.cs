/*
 * Holds the trigger and camera-range part of the advanced settings form. It picks save folders and
 * a master image, and enables the controls that match the checked trigger mode. It keeps
 * per-camera detection values in arrays indexed by the TabIndex of the checked radio button, and
 * writes the before/after recording times into the Settings.Default entries of each checked mode.
 * It also reads exposure, gain and frame-rate limits from the first listed camera through its
 * GenApi node map, appending each minimum and maximum to two lists in call order. The constructor
 * either queries the camera (while setValueFlag is false) or applies the ranges cached in
 * enabledDeviceList[0]. It then builds the radio-button rows in code and fills the receive-address
 * list with the machine's IPv4 addresses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using Beltevio.GenApiDotNET;
using Beltevio.StApiDotNET;

namespace FactoryDriveRecorder
{
    public partial class AdvancedSetting : Form
    {
        /// <summary>
        /// Stores the chosen UVC frame rate into the cameraDeviceArray slot given by checkCameraNo,
        /// then calls SaveFramerate. decimal.Parse reads Text with the current culture and throws
        /// FormatException if the text is not a number.
        /// </summary>
        private void uvcFramerate_SelectedValueChanged(object sender, EventArgs e)
        {
            int index = checkCameraNo();
            cameraDeviceArray.Framerate[index] = decimal.Parse(uvcFramerate.Text);
            SaveFramerate();
        }

        /// <summary>
        /// Only an OK result changes videoSavingFolder; on cancel the previous path stays and only
        /// a log line is written.
        /// </summary>
        private void moviePathButton_Click(object sender, EventArgs e)
        {
            Program.LogWriteLine("動画の保存先を指定します");
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = Resources.movieFolderBrowser;

            if (folder.ShowDialog() == DialogResult.OK)
            {
                Program.LogWriteLine("動画の保存先は" + folder.SelectedPath + "を保存先に指定しました");
                videoSavingFolder.Text = folder.SelectedPath;
            }
            else
            {
                Program.LogWriteLine("動画の保存先指定がキャンセルされました");
            }
        }

        /// <summary>
        /// Same flow as the video folder button, but it writes the result into imageSavingFolder.
        /// </summary>
        private void imagePathButton_Click(object sender, EventArgs e)
        {
            Program.LogWriteLine("画像の保存先を指定します");
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = Resources.imageFolderBrowser;

            if (folder.ShowDialog() == DialogResult.OK)
            {
                Program.LogWriteLine("画像の保存先は" + folder.SelectedPath + "を保存先に指定しました");
                imageSavingFolder.Text = folder.SelectedPath;
            }
            else
            {
                Program.LogWriteLine("画像の保存先指定がキャンセルされました");
            }
        }

        /// <summary>
        /// Same flow again; the chosen folder goes into HTMLSavingFolder.
        /// </summary>
        private void HTMLPathButton_Click(object sender, EventArgs e)
        {
            Program.LogWriteLine("HTMLの保存先を指定します");
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = Resources.HTMLFolderBrowser;

            if (folder.ShowDialog() == DialogResult.OK)
            {
                Program.LogWriteLine("HTMLの保存先は" + folder.SelectedPath + "を保存先に指定しました");

                HTMLSavingFolder.Text = folder.SelectedPath;
            }
            else
            {
                Program.LogWriteLine("HTMLの保存先指定がキャンセルされました");
            }
        }

        /// <summary>
        /// Hands the current detection values to the detection-setting dialog, hides this form and
        /// shows the dialog modally. The save, cancel and closing handlers are subscribed before
        /// ShowDialog, so any of them can show this form again while the modal loop is still
        /// running.
        /// </summary>
        private void settingPointDifferenceButton_Click(object sender, EventArgs e)
        {
            TriggerDetectionSetting triggerDetectionSetting = new TriggerDetectionSetting();

            triggerDetectionSetting.detectionSaveButton.Click += new EventHandler(detectionSaveButton_Click);
            triggerDetectionSetting.detectionCancelButton.Click += new EventHandler(detectionCancelButton_Click);
            triggerDetectionSetting.FormClosing += new FormClosingEventHandler(TriggerDetectionSetting_FormClosing);

            // These three values go into instance fields of the new dialog. The pass* values below
            // are static fields of TriggerDetectionSetting, so they are shared by every instance
            // of it.
            triggerDetectionSetting.detectPointMax = detectionPoint.Value;
            triggerDetectionSetting.detectDifferenceValue = detectionDifference.Value;
            triggerDetectionSetting.detectAreaRaitoValue = detectDifferenceAreaRatio.Value;

            // checkTriggerCameraNo throws if no radio button in indivSetting is checked, so a
            // trigger camera must be selected before this button can open the dialog.
            TriggerDetectionSetting.passCameraNo = checkTriggerCameraNo();
            TriggerDetectionSetting.passTriggerInterval = (int)detectionInterval.Value;
            TriggerDetectionSetting.passTriggerType = checkTriggerType();
            TriggerDetectionSetting.passMasterImagePath = masterPath.Text;
            Program.LogWriteLine(masterPath.Text);

            triggerDetectionSetting.settingCameraNo = checkTriggerCameraNo();
            cameraPreviewEnd = false;
            Hide();
            Program.LogWriteLine("検知箇所・差分値設定画面を表示します");
            triggerDetectionSetting.Owner = this;
            // Blocks until the dialog closes. Meanwhile its buttons call the handlers of this
            // form, which Show() it again.
            triggerDetectionSetting.ShowDialog();
            // Mono leaves this window disabled when the modal child ends by Hide() (Windows enables it again itself).
            Enabled = true;
        }

        /// <summary>
        /// Fires both for the button being unchecked and for the one being checked; in each case it
        /// looks up whichever button is checked now. TabIndex equals the array index set in
        /// InitTriggerSignalCamera, so it maps straight to cameraDeviceArray.DeviceName.
        /// SingleOrDefault throws if more than one radio button in the group is checked.
        /// </summary>
        private void triggerSignalCamera_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton checkedRb = detectionConditionTrigger.Controls
                .OfType<RadioButton>()
                .SingleOrDefault(rb => rb.Checked);
            int signalCameraIndex = checkedRb.TabIndex;

            triggerReceiveDeviceName = cameraDeviceArray.DeviceName[signalCameraIndex];
            Program.LogWriteLine("トリガを取得するカメラ：" + triggerReceiveDeviceName);
        }

        /// <summary>
        /// Copies the static values left by the dialog back into the numeric controls. Each
        /// assignment raises that control's ValueChanged handler, which stores the value into the
        /// per-camera array at checkTriggerCameraNo(). NumericUpDown throws
        /// ArgumentOutOfRangeException if a value lies outside its Minimum/Maximum.
        /// </summary>
        public void detectionSaveButton_Click(object sender, EventArgs e)
        {
            detectionDifference.Value = TriggerDetectionSetting.passSettingDifference;
            detectDifferenceAreaRatio.Value = TriggerDetectionSetting.passSettingAreaRaito;

            Show();
            Refresh();
        }

        /// <summary>
        /// Cancel does not copy any values back; it only shows and repaints this form.
        /// </summary>
        public void detectionCancelButton_Click(object sender, EventArgs e)
        {
            Show();
            Refresh();
        }

        /// <summary>
        /// Covers the dialog being closed by its title bar, so this form is shown even when neither
        /// button was pressed.
        /// </summary>
        private void TriggerDetectionSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            Show();
            Refresh();
        }

        /// <summary>
        /// Returns the TabIndex of the checked radio button in eventSignal as the trigger type.
        /// Single throws InvalidOperationException when none or more than one is checked.
        /// </summary>
        public int checkTriggerType()
        {
            RadioButton checkRb = eventSignal.Controls.OfType<RadioButton>()
                .Single(rb => rb.Checked);
            return checkRb.TabIndex;
        }

        /// <summary>
        /// The returned TabIndex is the camera index used for the detectionPointArray,
        /// detectionDifferenceArray, detectionDifferenceAreaRaitoArray and masterPathArray slots.
        /// Like checkTriggerType, it needs exactly one checked button in indivSetting.
        /// </summary>
        public int checkTriggerCameraNo()
        {
            RadioButton checkRb = indivSetting.Controls.OfType<RadioButton>()
                .Single(rb => rb.Checked);
            return checkRb.TabIndex;
        }

        /// <summary>
        /// Acts only when the box becomes checked. It forces allCameras on, updates control
        /// enabling, and loads the time-trigger before/after times saved in settings.
        /// </summary>
        private void timeTriggerCheck_CheckedChanged(object sender, EventArgs e)
        {
            if(timeTriggerCheck.Checked == true)
            {
                allCameras.Checked = true;
                settingEnable();
                // Assigning the times fires beforeTime_ValueChanged and afterTime_ValueChanged,
                // which write the same values back to the time-trigger settings because this box
                // is now checked.
                initRecordingTime(Settings.Default.timeTriggerBeforeTime, Settings.Default.timeTriggerAfterTime);
            }
        }

        /// <summary>
        /// Motion detection leaves allCameras as it is, unlike the time and signal triggers.
        /// </summary>
        private void motionDetectionCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (motionDetectionCheck.Checked == true)
            {
                settingEnable();
                initRecordingTime(Settings.Default.motionDetectBeforeTime, Settings.Default.motionDetectAfterTime);
            }
        }

        private void masterComparisonCheck_CheckedChanged(object sender, EventArgs e)
        {
            if(masterComparisonCheck.Checked == true)
            {
                settingEnable();
                initRecordingTime(Settings.Default.masterDetectBeforeTime, Settings.Default.masterDetectAfterTime);
            }
        }

        /// <summary>
        /// Unlike the other mode boxes, this one also clears triggerReceiveDeviceName when it
        /// becomes unchecked.
        /// </summary>
        private void triggerSignal_CheckedChanged(object sender, EventArgs e)
        {
            if(triggerSignalCheck.Checked == true)
            {
                allCameras.Checked = true;
                settingEnable();
                initRecordingTime(Settings.Default.triggerSignalBeforeTime, Settings.Default.triggerSignalAfterTime);

                // With gigeUSB set, the first checked signal-camera button picks the device name.
                // If none is checked, the index stays 0 and camera 1's name is used.
                if (Settings.Default.gigeUSB)
                {
                    int signalCameraIndex = 0;
                    for (int i = 0; i < triggerSignalCamera.Length; i++)
                    {
                        if (triggerSignalCamera[i].Checked == true)
                        {
                            signalCameraIndex = i;
                            break;
                        }
                    }
                    triggerReceiveDeviceName = cameraDeviceArray.DeviceName[signalCameraIndex];
                }
                else
                {
                    triggerReceiveDeviceName = "";
                }
            }
            else
            {
                triggerReceiveDeviceName = "";
            }
        }

        /// <summary>
        /// beforeTime.Minimum is lowered to 0 first because checkRecordingTime may have raised it
        /// to 1. Assigning a 0 while the minimum is 1 would throw ArgumentOutOfRangeException.
        /// </summary>
        private void initRecordingTime(decimal before, decimal after)
        {
            beforeTime.Minimum = 0;
            beforeTime.Value = before;
            afterTime.Value = after;
        }

        /// <summary>
        /// Enables the group boxes that belong to the trigger mode. The modes are tested in the
        /// order time, motion, master comparison, signal, and the first checked one decides; with
        /// none checked, every group is disabled.
        /// </summary>
        public void settingEnable()
        {
            if (timeTriggerCheck.Checked)
            {
                triggerEventTime.Enabled = true;
                detectionCondition.Enabled = false;
                detectionConditionTrigger.Enabled = false;
                recordingTarget.Enabled = false;
                masterPathLabel.Enabled = false;
                masterPath.Enabled = false;
                masterPathButton.Enabled = false;
            }
            else if (motionDetectionCheck.Checked)
            {
                // The detection inputs count as usable when at least one trigger-camera button is
                // enabled or checked. With an empty triggerCamera array they stay disabled.
                bool visible = false;
                foreach(RadioButton triggerRadioButton in triggerCamera)
                {
                    if(triggerRadioButton.Enabled == true || triggerRadioButton.Checked == true)
                    {
                        visible = true;
                        break;
                    }
                }

                triggerEventTime.Enabled = false;
                detectionCondition.Enabled = true;
                detectionConditionTrigger.Enabled = false;
                recordingTarget.Enabled = true;
                masterPathLabel.Enabled = false;
                masterPath.Enabled = false;
                masterPathButton.Enabled = false;

                SetTriggerSettingsEnable(visible);
            }
            else if (masterComparisonCheck.Checked)
            {
                bool visible = false;
                foreach (RadioButton triggerRadioButton in triggerCamera)
                {
                    if (triggerRadioButton.Enabled == true || triggerRadioButton.Checked == true)
                    {
                        visible = true;
                        break;
                    }
                }

                triggerEventTime.Enabled = false;
                detectionCondition.Enabled = true;
                detectionConditionTrigger.Enabled = false;
                recordingTarget.Enabled = true;
                masterPathLabel.Enabled = true;
                // In master-comparison mode the label is always enabled, but the path box and its
                // button follow the same availability test as the detection inputs.
                masterPath.Enabled = visible;
                masterPathButton.Enabled = visible;
                SetTriggerSettingsEnable(visible);
            }
            else if (triggerSignalCheck.Checked)
            {
                triggerEventTime.Enabled = false;
                detectionCondition.Enabled = false;
                // The trigger-source camera row and the recording target are disabled when uvc is
                // checked.
                detectionConditionTrigger.Enabled = !uvc.Checked;
                // Enables the signal button at each enabled device's index, skipping null entries.
                // Buttons of cameras not in the list keep their previous Enabled state.
                if (allCameras.Checked)
                {
                    foreach (var item in enabledDeviceList)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        triggerSignalCamera[item.index].Enabled = true;
                    }
                }
                else
                {
                    foreach (var item in triggerSignalCamera)
                    {
                        item.Enabled = false;
                    }
                }
                recordingTarget.Enabled = !uvc.Checked;
                masterPathLabel.Enabled = false;
                masterPath.Enabled = false;
                masterPathButton.Enabled = false;
            }
            else
            {
                triggerEventTime.Enabled = false;
                detectionCondition.Enabled = false;
                detectionConditionTrigger.Enabled = false;
                recordingTarget.Enabled = false;
                masterPathLabel.Enabled = false;
                masterPath.Enabled = false;
                masterPathButton.Enabled = false;
            }
        }

        /// <summary>
        /// Turns the detection point, difference, area-ratio controls and the dialog button on or
        /// off together.
        /// </summary>
        private void SetTriggerSettingsEnable(bool enable)
        {
            detectionPoint.Enabled = enable;
            detectionDifference.Enabled = enable;
            detectDifferenceAreaRatio.Enabled = enable;
            settingPointDifferenceButton.Enabled = enable;
        }
        /// <summary>
        /// Only image files are offered. On OK the path goes both into the text box and into
        /// masterPathArray at the current trigger camera's index, so each camera keeps its own
        /// master image.
        /// </summary>
        private void masterPathButton_Click(object sender, EventArgs e)
        {
            Program.LogWriteLine("マスター画像を指定します");
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "画像ファイル(*.jpg;*.bmp;*.png)|*.jpg;*.bmp;*.png";
            open.Title = Resources.masterPathButton_Click_msg1;

            if (open.ShowDialog() == DialogResult.OK)
            {
                Program.LogWriteLine("マスター画像は" + open.FileName + "を使用します");
                int index = checkTriggerCameraNo();
                masterPath.Text = open.FileName;
                masterPathArray[index] = masterPath.Text;
            }
            else
            {
                Program.LogWriteLine("マスター画像の指定がキャンセルされました");
            }
        }

        /// <summary>
        /// Each of these three handlers saves its control's value into the slot of the trigger
        /// camera that is checked at that moment, so the checked button must already be the target
        /// camera when a value is loaded.
        /// </summary>
        private void detectionPoint_ValueChanged(object sender, EventArgs e)
        {
            int index = checkTriggerCameraNo();
            detectionPointArray[index] = detectionPoint.Value;
        }

        private void detectionDifference_ValueChanged(object sender, EventArgs e)
        {
            int index = checkTriggerCameraNo();
            detectionDifferenceArray[index] = detectionDifference.Value;
        }

        private void detectDifferenceAreaRatio_ValueChanged(object sender, EventArgs e)
        {
            int index = checkTriggerCameraNo();
            detectionDifferenceAreaRaitoArray[index] = detectDifferenceAreaRatio.Value;
        }

        /// <summary>
        /// Keeps the two recording times from both being zero. Example: beforeTime 0 and afterTime
        /// 5 gives afterTime a minimum of 1, so it can be lowered only to 1. With afterTime 0 and
        /// beforeTime 3, beforeTime can be lowered only to 1. When both are non-zero, both minimums
        /// return to 0.
        /// </summary>
        private void checkRecordingTime()
        {
            if (beforeTime.Value == 0)
            {
                afterTime.Minimum = 1;
                beforeTime.Minimum = 0;
            }
            else if (afterTime.Value == 0)
            {
                afterTime.Minimum = 0;
                beforeTime.Minimum = 1;
            }
            else
            {
                afterTime.Minimum = 0;
                beforeTime.Minimum = 0;
            }
        }

        /// <summary>
        /// The mode checks are separate ifs, not else-ifs, so every checked mode's before-time
        /// setting receives the value.
        /// </summary>
        private void beforeTime_ValueChanged(object sender, EventArgs e)
        {
            checkRecordingTime();

            if (timeTriggerCheck.Checked)
            {
                Settings.Default.timeTriggerBeforeTime = beforeTime.Value;
            }
            if (motionDetectionCheck.Checked)
            {
                Settings.Default.motionDetectBeforeTime = beforeTime.Value;
            }
            if (masterComparisonCheck.Checked)
            {
                Settings.Default.masterDetectBeforeTime = beforeTime.Value;
            }
            if (triggerSignalCheck.Checked)
            {
                Settings.Default.triggerSignalBeforeTime = beforeTime.Value;
            }
        }

        /// <summary>
        /// Mirrors beforeTime_ValueChanged for the after-time setting of each checked mode.
        /// </summary>
        private void afterTime_ValueChanged(object sender, EventArgs e)
        {
            checkRecordingTime();

            if (timeTriggerCheck.Checked)
            {
                Settings.Default.timeTriggerAfterTime = afterTime.Value;
            }
            if (motionDetectionCheck.Checked)
            {
                Settings.Default.motionDetectAfterTime = afterTime.Value;
            }
            if (masterComparisonCheck.Checked)
            {
                Settings.Default.masterDetectAfterTime = afterTime.Value;
            }
            if (triggerSignalCheck.Checked)
            {
                Settings.Default.triggerSignalAfterTime = afterTime.Value;
            }
        }

        /// <summary>
        /// Loads one camera's stored values into the controls. Each assignment fires a ValueChanged
        /// handler that writes the value back into the array slot of the checked trigger camera. A
        /// null masterPathArray entry (never set) gives an empty text box.
        /// </summary>
        private void triggerSettingStore(int cameraNo)
        {
            detectionPoint.Value = detectionPointArray[cameraNo];
            detectionDifference.Value = detectionDifferenceArray[cameraNo];
            detectDifferenceAreaRatio.Value = detectionDifferenceAreaRaitoArray[cameraNo];
            masterPath.Text = masterPathArray[cameraNo];
        }

        /// <summary>
        /// Runs for both the button losing and the button gaining the check, so both names are
        /// logged. Only the newly checked one loads settings.
        /// </summary>
        private void triggerCamera_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton targetRb = (RadioButton)sender;
            Program.LogWriteLine("トリガ録画において" + targetRb.Name + "が選択されました");
            if (targetRb.Checked)
            {
                TriggerIndividualEnabled(true);
                // Only the checked camera's values are loaded: loading the unchecked one's would
                // make the ValueChanged handlers write them into the checked camera's slot.
                triggerSettingStore(targetRb.TabIndex);
            }
        }

        /// <summary>
        /// Reads the mode from the saved settings, not from the check boxes, so unsaved changes on
        /// the form do not affect the result. The same priority order as settingEnable applies, and
        /// a default text from resources is used when no mode is saved.
        /// </summary>
        public string setTriggerType()
        {
            string trigger;
            if (Settings.Default.timeTriggerCheck)
            {
                trigger = timeTriggerCheck.Text;
            }
            else if (Settings.Default.motionDetectionCheck)
            {
                trigger = motionDetectionCheck.Text;
            }
            else if (Settings.Default.masterComparisonCheck)
            {
                trigger = masterComparisonCheck.Text;
            }
            else if (Settings.Default.triggerSignalCheck)
            {
                trigger = triggerSignalCheck.Text;
            }
            else
            {
                trigger = Resources.setTriggerType_msg1;
            }
            return trigger;
        }

        /// <summary>
        /// Re-applies the signal-trigger enabling when the camera-scope choice changes. With
        /// allCameras checked, the enabled devices' buttons are turned on; with onlyCameraEvent
        /// checked, all are turned off. If neither is checked, the buttons are left as they were.
        /// </summary>
        private void ChangeTriggerSignalMenuState()
        {
            if (triggerSignalCheck.Checked)
            {
                detectionConditionTrigger.Enabled = !uvc.Checked;
                recordingTarget.Enabled = !uvc.Checked;
                if (allCameras.Checked)
                {
                    foreach (var item in enabledDeviceList)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        triggerSignalCamera[item.index].Enabled = true;
                    }
                }
                else if (onlyCameraEvent.Checked)
                {
                    foreach (var item in triggerSignalCamera)
                    {
                        item.Enabled = false;
                    }
                }
            }
            else
            {
                detectionConditionTrigger.Enabled = false;
            }
        }

        private void onlyCameraEvent_CheckedChanged(object sender, EventArgs e)
        {
            ChangeTriggerSignalMenuState();
        }

        private void allCameras_CheckedChanged(object sender, EventArgs e)
        {
            ChangeTriggerSignalMenuState();
        }

        /// <summary>
        /// Reads a floating-point node's range and appends it to cameraMinValue and cameraMaxValue.
        /// A node that is not writable is skipped without appending, which shifts the positions of
        /// any later entries. Convert.ToInt64 rounds to the nearest integer with ties to even, so
        /// 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private void NumericF<NODE_TYPE>(Beltevio.GenApiDotNET.INodeMap nodeMap, string nodeName)
where NODE_TYPE : Beltevio.GenApiDotNET.IFloat
        {
            NODE_TYPE node = (NODE_TYPE)nodeMap[nodeName];

            if (node.IsWritable != true)
            {
                return;
            }

            Program.LogWrite(nodeName);
            Program.LogWrite(" Minimum={0:F0}", node.Minimum);
            Program.LogWrite(" Maximum={0:F0}", node.Maximum);
            Program.LogWriteLine();
            cameraMinValue.Add(System.Convert.ToInt64(node.Minimum));
            cameraMaxValue.Add(System.Convert.ToInt64(node.Maximum));

        }

        /// <summary>
        /// Integer variant of NumericF: appends the node's limits unchanged, under the same
        /// writability rule.
        /// </summary>
        private void Numeric<NODE_TYPE>(Beltevio.GenApiDotNET.INodeMap nodeMap, string nodeName)
where NODE_TYPE : Beltevio.GenApiDotNET.IInteger
        {
            NODE_TYPE node = (NODE_TYPE)nodeMap[nodeName];

            if (node.IsWritable != true)
            {
                return;
            }

            Program.LogWrite(nodeName);
            Program.LogWrite(" Minimum={0}", node.Minimum);
            Program.LogWrite(" Maximum={0}", node.Maximum);
            Program.LogWriteLine();
            cameraMinValue.Add(node.Minimum);
            cameraMaxValue.Add(node.Maximum);
        }

        /// <summary>
        /// Logs every available entry of an enumeration node, marking the current one, then selects
        /// the entry at the given position. The position counts all entries, including unavailable
        /// ones that were not logged. An index past Entries.Length throws IndexOutOfRangeException,
        /// which GetSettingValue catches.
        /// </summary>
        private void Enumeration(Beltevio.GenApiDotNET.INodeMap nodeMap, string nodeName, int index)
        {
            Beltevio.GenApiDotNET.IEnum exposureModeEnum = nodeMap.GetNode<Beltevio.GenApiDotNET.IEnum>(nodeName);

            if (exposureModeEnum.IsWritable != true)
            {
                return;
            }

            Program.LogWriteLine(nodeName);

            for (int i = 0; i < exposureModeEnum.Entries.Length; ++i)
            {
                Beltevio.GenApiDotNET.IEnumEntry entry = exposureModeEnum.Entries[i];
                if (entry.IsAvailable == false)
                {
                    continue;
                }

                Program.LogWrite(i.ToString() + " : " + entry.Symbolic);

                if (exposureModeEnum.IntValue == entry.Value)
                {
                    Program.LogWrite("(Current)");
                }

                Program.LogWrite(System.Environment.NewLine);
            }

            Program.LogWriteLine("Select : ");

            string exposureMode = (string)exposureModeEnum.Entries[index];
            exposureModeEnum.FromString(exposureMode);
        }

        /// <summary>
        /// Sets ExposureMode to entry 1, then reads the exposure range from the float ExposureTime
        /// node. When that node is not found, it falls back to the integer node named by
        /// GET_EXPOSURE_TIME_RAW. Exposure is read first, so its limits are the first entries
        /// appended.
        /// </summary>
        private void GetExposureTime(Beltevio.GenApiDotNET.INodeMap nodeMap)
        {
            Enumeration(nodeMap, "ExposureMode", 1);

            Beltevio.GenApiDotNET.FloatNode node_nf = nodeMap.GetNode<Beltevio.GenApiDotNET.FloatNode>("ExposureTime");
            if (node_nf != null)
            {
                NumericF<Beltevio.GenApiDotNET.FloatNode>(nodeMap, "ExposureTime");
            }
            else
            {
                Numeric<Beltevio.GenApiDotNET.IntegerNode>(nodeMap, GET_EXPOSURE_TIME_RAW);
            }
        }

        /// <summary>
        /// Sets the gain selector to entry 0 before reading the gain range, from the float Gain
        /// node or the integer GET_GAIN_RAW node.
        /// </summary>
        private void GetGain(Beltevio.GenApiDotNET.INodeMap nodeMap)
        {
            Enumeration(nodeMap, GET_GAIN_SELECTOR, 0);

            Beltevio.GenApiDotNET.FloatNode node_nf = nodeMap.GetNode<Beltevio.GenApiDotNET.FloatNode>("Gain");
            if (node_nf != null)
            {
                NumericF<Beltevio.GenApiDotNET.FloatNode>(nodeMap, "Gain");
            }
            else
            {
                Numeric<Beltevio.GenApiDotNET.IntegerNode>(nodeMap, GET_GAIN_RAW);
            }
        }

        /// <summary>
        /// Both branches use the node name AcquisitionFrameRate and differ only in whether it is
        /// read as a float or an integer node.
        /// </summary>
        private void GetFramerate(Beltevio.GenApiDotNET.INodeMap nodeMap)
        {
            Beltevio.GenApiDotNET.FloatNode node_nf = nodeMap.GetNode<Beltevio.GenApiDotNET.FloatNode>("AcquisitionFrameRate");
            if (node_nf != null)
            {
                NumericF<Beltevio.GenApiDotNET.FloatNode>(nodeMap, "AcquisitionFrameRate");
            }
            else
            {
                Numeric<Beltevio.GenApiDotNET.IntegerNode>(nodeMap, "AcquisitionFrameRate");
            }
        }


        /// <summary>
        /// Filled in the order exposure, gain, frame rate. When all three nodes are writable,
        /// positions 0, 1 and 2 hold their minimums and cameraMaxValue holds the matching maximums.
        /// Nothing here clears the lists.
        /// </summary>
        private List<long> cameraMinValue = new List<long>();
        private List<long> cameraMaxValue = new List<long>();
        private Dictionary<string, string> dict = new Dictionary<string, string>();
        public bool listFlag = false;
        public bool passFlag = false;

        public int[] num = new int[Constants.MaxCameraNum];

        /// <summary>
        /// One slot per camera, indexed by the trigger camera's TabIndex. The decimal arrays start
        /// at 0 and masterPathArray starts with null entries.
        /// </summary>
        public decimal[] detectionPointArray = new decimal[Constants.MaxCameraNum];
        public decimal[] detectionDifferenceArray = new decimal[Constants.MaxCameraNum];
        public decimal[] detectionDifferenceAreaRaitoArray = new decimal[Constants.MaxCameraNum];
        public string[] masterPathArray = new string[Constants.MaxCameraNum];

        private string[] deviceNameSave = new string[Constants.MaxCameraNum];
        private string[] exposureSave = new string[Constants.MaxCameraNum];
        private string[] framerateSave = new string[Constants.MaxCameraNum];
        private string[] GainSave = new string[Constants.MaxCameraNum];
        private string[] whiteBalanceRSave = new string[Constants.MaxCameraNum];
        private string[] whiteBalanceGSave = new string[Constants.MaxCameraNum];
        private string[] whiteBalanceBSave = new string[Constants.MaxCameraNum];
        public decimal[] resolutionWidthArray = new decimal[Constants.MaxCameraNum];
        public decimal[] resolutionHeightArray = new decimal[Constants.MaxCameraNum];
        /// <summary>
        /// Pixel positions {x, y} of the signal-camera buttons in two rows of four. The table has
        /// eight rows, so InitTriggerSignalCamera indexes past it if Constants.MaxCameraNum is
        /// above 8.
        /// </summary>
        private int[,] triggerSignalCameraLocation = new int[,] { { 234, 25 }, { 383, 25 }, { 530, 25 }, { 678, 25 }, { 234, 54 }, { 382, 54 }, { 530, 54 }, { 678, 54 } };
        /// <summary>
        /// Positions for the camera-select row inside cameraIndivSetting, using the same
        /// two-by-four layout.
        /// </summary>
        private int[,] cameraSelectLocation = new int[,] { { 166, 35 }, { 302, 35 }, { 438, 35 }, { 574, 35 }, { 166, 63 }, { 302, 63 }, { 438, 63 }, { 574, 63 } };
        private int[,] triggerCameraLocation = new int[,] { { 228, 31 }, { 376, 31 }, { 524, 31 }, { 672, 31 }, { 228, 60 }, { 376, 60 }, { 524, 60 }, { 672, 60 } };
        /// <summary>
        /// Empty means no camera receives the trigger signal; it is set from
        /// cameraDeviceArray.DeviceName when a signal camera applies.
        /// </summary>
        private string triggerReceiveDeviceName = "";
        /// <summary>
        /// Matches any character other than a dot or a digit.
        /// </summary>
        private Regex ignoreIpAddress = new Regex(@"[^.0-9]");
        Regex checkIP = new Regex(@"^((25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])$");
        /// <summary>
        /// Matches any character that is not an ASCII letter or digit.
        /// </summary>
        Regex ignoreInputReg = new Regex(@"[^0-9A-Za-z]");

        /// <summary>
        /// Opens the first device in DeviceListContoller's list and reads its exposure, gain and
        /// frame-rate limits. The usings keep the API initialisation, a display window and data
        /// stream 0 alive for the reads and dispose them in reverse order. It returns true only
        /// when all three reads finish. Any exception, for example from the first-device lookup or
        /// a node read, is logged with its stack trace and leaves the result false.
        /// </summary>
        private bool GetSettingValue()
        {
            //設定フラグ
            bool settingFlag = false;

            try
            {

                using (new CStApiAutoInit())
                {

                    CStDevice device = DeviceListContoller.Instance.deviceList[0];


                    using (new CStImageDisplayWnd())
                    {
                        using (device.CreateStDataStream(0))
                        {
                            Program.LogWriteLine("Device=" + device.GetIStDeviceInfo().DisplayName);

                            // Get and display camera parameters
                            Beltevio.GenApiDotNET.INodeMap nodemap = device.GetRemoteIStPort().GetINodeMap();
                            GetExposureTime(nodemap);
                            GetGain(nodemap);
                            GetFramerate(nodemap);

                            settingFlag = true;
                        }

                    }

                }

            }
            catch (System.Exception e)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + e.Message);
                Program.ErrorLogWriteLine(e.StackTrace);
            }

            return settingFlag;
        }

        /// <summary>
        /// While setValueFlag is false, the constructor queries the camera and sets the flag only
        /// on success, so a failed query is retried on the next construction. Once the flag is set,
        /// it instead applies the ranges stored in enabledDeviceList[0], or disables the camera
        /// settings when that list is empty.
        /// </summary>
        public AdvancedSetting()
        {
            InitializeComponent();
            execRestart = false;

            if (!setValueFlag)
            {
                if (GetSettingValue())
                {
                    setValueFlag = true;
                    Program.LogWriteLine("設定しました");
                }
            }
            else
            {
                StartPosition = FormStartPosition.CenterParent;
                if (enabledDeviceList.Count != 0)
                {
                    CameraInfo cameraInfo = enabledDeviceList[0];
                    Program.LogWriteLine("ExposureTime: val = " + cameraInfo.exposureTime.ToString() + ", min = " + cameraInfo.exposureTimeMin.ToString() + ", max = " + cameraInfo.exposureTimeMax.ToString());
                    // The camera's limits become the control limits. Minimum is set before
                    // Maximum, each converted to decimal.
                    exposureTime.Minimum = (decimal)cameraInfo.exposureTimeMin;
                    exposureTime.Maximum = (decimal)cameraInfo.exposureTimeMax;
                    Program.LogWriteLine("Gain: val = " + cameraInfo.gain.ToString() + ", min = " + cameraInfo.gainMin.ToString() + ", max = " + cameraInfo.gainMax.ToString());
                    gain.Minimum = (decimal)cameraInfo.gainMin;
                    gain.Maximum = (decimal)cameraInfo.gainMax;
                    setFramerateConfig(framerate, cameraInfo, (decimal)cameraInfo.framerate);
                    OverwriteNumericUpDownRange(frameRateLabel, framerate);
                    setUVCFramerateListConfig(uvcFramerate, cameraInfo, (decimal)cameraInfo.framerate);
                    uvcFramerate.Text = cameraInfo.framerate.ToString();
                    SetCameraSettingsEnable(true, cameraInfo);
                }
                else
                {
                    SetCameraSettingsEnable(false, null);
                }
                Program.LogWriteLine("既に設定しています");
            }

            previewLayer.BackColor = Color.Black;
            saveExposureFlag = false;
            saveGainFlag = false;
            saveFramerateFlag = false;
            saveCount = 0;

            // Fills a new list with CameraInfo objects built from each enabled device and its
            // index. The list stays empty when enabledDeviceList is null or empty.
            saveEnabledDeviceList = new List<CameraInfo>();
            saveEnabledDeviceList.Clear();
            if (enabledDeviceList != null && enabledDeviceList.Count != 0)
            {
                foreach (CameraInfo device in enabledDeviceList)
                {
                    saveEnabledDeviceList.Add(new CameraInfo(device, device.index));
                }
            }

            // Builds the radio-button rows in code. Each button's TabIndex is the camera index
            // that the handlers read back.
            InitTriggerSignalCamera();
            InitCameraSelect();
            InitTriggerCamera();

            // Collects the IPv4 unicast addresses of every network interface for the
            // receive-address list.
            List<IPAddress> ipAddressList = NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(info => info.Address)
                .Where(address => address.AddressFamily == AddressFamily.InterNetwork)
                .ToList();
            foreach (IPAddress address in ipAddressList)
            {
                recieveIPAddress.Items.Add(address.ToString());
            }
            if (recieveIPAddress.Items.IndexOf(Settings.Default.recieveIPAddress) < 0)
            {
                recieveIPAddress.SelectedItem = System.Net.IPAddress.Loopback.ToString();
            }

            // Selects camera 1 and loads its date-time overlay settings, the ones ending in 0. The
            // track bar takes the red component (0 to 255) of the saved color.
            dateTime_camera1.Checked = true;
            colorBoxDateTime.BackColor = Settings.Default.colorDateTime0;
            dateTimeColorTrack.Value = colorBoxDateTime.BackColor.R;
            dateTimePosition.SelectedIndex = Settings.Default.dateTimePosition0;
            dateTimeScale.Value = (decimal)Settings.Default.dateTimeScale0;

            // Same for the input-text overlay of camera 1, including its port and added string.
            input_camera1.Checked = true;
            colorBoxInput.BackColor = Settings.Default.colorInput0;
            inputTrack.Value = colorBoxInput.BackColor.R;
            inputPosition.SelectedIndex = Settings.Default.inputPosition0;
            inputPort.Text = Settings.Default.inputPort0;
            inputAddString.Text = Settings.Default.inputAddString0;
            inputScale.Value = (decimal)Settings.Default.inputScale0;

            // With gigeUSB set, the numeric frame-rate box, gain and white-balance controls are
            // shown. Otherwise only the UVC frame-rate list is shown.
            if (Settings.Default.gigeUSB)
            {
                framerate.Visible = true;
                uvcFramerate.Visible = false;
                DetailSettingLabel.Visible = true;
                StViewer.Visible = true;
                GainLabel.Visible = true;
                gain.Visible = true;
                db.Visible = true;
                WhiteBalanceVisible(true);
            }
            else
            {
                framerate.Visible = false;
                uvcFramerate.Visible = true;
                DetailSettingLabel.Visible = false;
                StViewer.Visible = false;
                GainLabel.Visible = false;
                gain.Visible = false;
                db.Visible = false;
                WhiteBalanceVisible(false);
            }

            // Ordered camera 1 to 8, so array index i is camera i + 1.
            datetimeCamera = new RadioButton[] { dateTime_camera1, dateTime_camera2, dateTime_camera3, dateTime_camera4, dateTime_camera5, dateTime_camera6, dateTime_camera7, dateTime_camera8 };
            inputCamera = new RadioButton[] { input_camera1, input_camera2, input_camera3, input_camera4, input_camera5, input_camera6, input_camera7, input_camera8 };
        }

        /// <summary>
        /// Creates Constants.MaxCameraNum signal-camera buttons. Each is labelled with the resource
        /// text plus its camera number starting at 1, placed from triggerSignalCameraLocation and
        /// wired to triggerSignalCamera_CheckedChanged. Adding them all to
        /// detectionConditionTrigger makes them one exclusive radio group, and BringToFront draws
        /// them above the designer's controls.
        /// </summary>
        private void InitTriggerSignalCamera()
        {
            triggerSignalCamera = new RadioButton[Constants.MaxCameraNum];
            for (int i = 0; i < triggerSignalCamera.Length; i++)
            {
                triggerSignalCamera[i] = new RadioButton();
                triggerSignalCamera[i].Name = "triggerSignalCamera" + i.ToString();
                triggerSignalCamera[i].TabIndex = i;
                triggerSignalCamera[i].Text = Resources.InitTriggerSignalCamera_msg1 + (i + 1).ToString();
                triggerSignalCamera[i].ForeColor = Color.FromArgb(51, 51, 51);
                triggerSignalCamera[i].Font = new Font("Yu Gothic UI", 10f);
                triggerSignalCamera[i].BackColor = Color.White;
                triggerSignalCamera[i].Location = new Point(triggerSignalCameraLocation[i, 0], triggerSignalCameraLocation[i, 1]);
                triggerSignalCamera[i].Size = new Size(90, 20);
                triggerSignalCamera[i].CheckedChanged += new EventHandler(triggerSignalCamera_CheckedChanged);
                detectionConditionTrigger.Controls.Add(triggerSignalCamera[i]);
                triggerSignalCamera[i].BringToFront();
            }
        }

        /// <summary>
        /// Builds the camera-select row in cameraIndivSetting the same way. Every button starts
        /// unchecked and is wired to cameraSelect_CheckedChanged.
        /// </summary>
        private void InitCameraSelect()
        {
            cameraSelect = new RadioButton[Constants.MaxCameraNum];
            for (int i = 0; i < cameraSelect.Length; i++)
            {
                cameraSelect[i] = new RadioButton();
                cameraSelect[i].Name = "cameraSelect" + i.ToString();
                cameraSelect[i].TabIndex = i;
                cameraSelect[i].Text = Resources.InitCameraSelect_msg1 + (i + 1).ToString();
                cameraSelect[i].ForeColor = Color.FromArgb(51, 51, 51);
                cameraSelect[i].Font = new Font("Yu Gothic UI", 10f);
                cameraSelect[i].BackColor = Color.White;
                cameraSelect[i].Location = new Point(cameraSelectLocation[i, 0], cameraSelectLocation[i, 1]);
                cameraSelect[i].Size = new Size(90, 20);
                cameraSelect[i].Checked = false;
                cameraSelect[i].CheckedChanged += new EventHandler(cameraSelect_CheckedChanged);
                cameraIndivSetting.Controls.Add(cameraSelect[i]);
                cameraSelect[i].BringToFront();
            }
        }

        private System.ComponentModel.IContainer components = null;
    }
}
