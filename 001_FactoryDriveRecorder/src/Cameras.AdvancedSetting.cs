/*
 * Moves the advanced-setting form's values between three places: persisted settings, the form's
 * per-camera arrays and controls, and the connected cameras. settingLoad fills the arrays and
 * controls from the settings editors, Settings.Default and the enabled camera list. settingSave
 * writes them back and ends with Settings.Default.Save(). SettingValueReflect first has
 * SettingValueSet turn the camera arrays into strings, clamping frame rates into each device's
 * range. It then writes those strings to each Beltevio camera whose display name matches a slot
 * and stores them in the camera's user set. SetAdvancedCameraValue and the Save*Value methods push
 * single edits live to whichever Beltevio or UVC device carries the slot's name, and these
 * camera-facing entry points log exceptions instead of throwing them.
 */
using System;
using System.Windows.Forms;
using FactoryDriveRecorder.Properties;
using FactoryDriveRecorder.RecorderSettings;
using Beltevio.GenApiDotNET;
using Beltevio.StApiDotNET;
using System.Text.RegularExpressions;

namespace FactoryDriveRecorder
{
    public partial class AdvancedSetting : Form
    {
        /// <summary>
        /// 
        /// 設定情報の読み込み
        /// 
        /// </summary>
        public void settingLoad()
        {
            // Saved per-slot values are read for every slot up to Constants.MaxCameraNum, whether
            // or not a camera is currently connected to that slot.
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                cameraDeviceArray.DeviceName[cameraNo] = CameraSettingsEditor.readDeviceName(cameraNo);
                detectionPointArray[cameraNo] = TriggerSettingsEditor.readDetectionPoint(cameraNo);
                detectionDifferenceArray[cameraNo] = TriggerSettingsEditor.readDetectionDifference(cameraNo);
                detectionDifferenceAreaRaitoArray[cameraNo] = TriggerSettingsEditor.readDetectDifferenceAreaRatio(cameraNo);
                // triggerSignalCamera holds one check control per slot, and the saved flag goes
                // directly into that control's Checked state rather than into a separate array.
                triggerSignalCamera[cameraNo].Checked = TriggerSettingsEditor.readTriggerSignalCamera(cameraNo);
                masterPathArray[cameraNo] = TriggerSettingsEditor.readMasterImagePath(cameraNo);
            }

            // Exposure, gain, frame rate and white balance come from the enabled devices, not from
            // saved settings. Each entry's index names the slot whose array elements it fills, so
            // a slot with no enabled device keeps whatever its elements already held.
            foreach (CameraInfo deviceInfo in enabledDeviceList)
            {
                // An index of -1 means the device is not assigned to any slot; used as an array
                // index it would be out of range, so the device is skipped.
                if (deviceInfo.index == -1)
                {
                    continue;
                }

                // The device reports doubles, and these are cast to decimal because the camera
                // arrays hold decimals.
                cameraDeviceArray.ExposureTime[deviceInfo.index] = (decimal)deviceInfo.exposureTime;
                cameraDeviceArray.Gain[deviceInfo.index] = (decimal)deviceInfo.gain;
                cameraDeviceArray.Framerate[deviceInfo.index] = (decimal)deviceInfo.framerate;
                if (deviceInfo.IsWhiteBalanceAvailable())
                {
                    cameraDeviceArray.WhiteBalance_R[deviceInfo.index] = (decimal)deviceInfo.whiteBalance_R;
                    cameraDeviceArray.WhiteBalance_G[deviceInfo.index] = (decimal)deviceInfo.whiteBalance_G;
                    cameraDeviceArray.WhiteBalance_B[deviceInfo.index] = (decimal)deviceInfo.whiteBalance_B;
                }
                else
                {
                    // A camera without white balance gets 0 on all three channels, so the slot
                    // does not keep channel values left over from an earlier load.
                    cameraDeviceArray.WhiteBalance_R[deviceInfo.index] = 0;
                    cameraDeviceArray.WhiteBalance_G[deviceInfo.index] = 0;
                    cameraDeviceArray.WhiteBalance_B[deviceInfo.index] = 0;
                }
            }

            // From here on, global settings are copied one-to-one from Settings.Default into the
            // form controls, and settingSave copies the same properties back.
            recordingDays.Value = Settings.Default.recordingDays;
            recordingIntervalTime.Value = Settings.Default.recordingIntervalTime;
            recordingMinutes.Value = Settings.Default.recordingMinutes;
            timeTriggerCheck.Checked = Settings.Default.timeTriggerCheck;
            motionDetectionCheck.Checked = Settings.Default.motionDetectionCheck;
            masterComparisonCheck.Checked = Settings.Default.masterComparisonCheck;
            triggerSignalCheck.Checked = Settings.Default.triggerSignalCheck;
            // triggerReceiveDeviceName is a plain field rather than a control, so it only carries
            // the value until settingSave writes it back.
            triggerReceiveDeviceName = Settings.Default.triggerReceiveDeviceName;
            hour.Value = Settings.Default.hour;
            minute.Value = Settings.Default.minute;
            detectionInterval.Value = Settings.Default.detectionInterval;
            onlyCameraEvent.Checked = Settings.Default.onlyCameraEvent;
            allCameras.Checked = Settings.Default.allCameras;
            videoSavingFolder.Text = Settings.Default.videoSavingFolder;
            videoFileName.Text = Settings.Default.videoFileName;
            imageSavingFolder.Text = Settings.Default.imageSavingFolder;
            imageFileName.Text = Settings.Default.imageFileName;
            imageType.Text = Settings.Default.imageType;
            HTMLSavingFolder.Text = Settings.Default.HTMLSavingFolder;
            // Date and time overlay colour, position and scale are read per slot into arrays that
            // settingSave writes back in the same slot order.
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                colorDateTimeArray[cameraNo] = DateTimeCameraSettingsEditor.readColorDateTime(cameraNo);
                dateTimePositionArray[cameraNo] = DateTimeCameraSettingsEditor.readDateTimePosition(cameraNo);
                dateTimeScaleArray[cameraNo] = DateTimeCameraSettingsEditor.readDateTimeScale(cameraNo);
            }
            IPAddress.Text = Settings.Default.IPAddress;
            sendPortNumber.Value = Settings.Default.sendPortNumber;
            recieveIPAddress.Text = Settings.Default.recieveIPAddress;
            recievePortNumber.Value = Settings.Default.recievePortNumber;
            // Input overlay colour, position, port, added text and scale are read per slot into
            // arrays that settingSave writes back in the same slot order.
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                colorInputArray[cameraNo] = InputCameraSettingsEditor.readColorInput(cameraNo);
                inputPositionArray[cameraNo] = InputCameraSettingsEditor.readInputPosition(cameraNo);
                inputPortArray[cameraNo] = InputCameraSettingsEditor.readInputPort(cameraNo);
                inputAddStringArray[cameraNo] = InputCameraSettingsEditor.readInputAddString(cameraNo);
                inputScaleArray[cameraNo] = InputCameraSettingsEditor.readInputScale(cameraNo);
            }
            // The two language flags are loaded separately. IsChangeStartupSettings later compares
            // the controls with these saved values to detect a language change.
            japanese.Checked = Settings.Default.japanese;
            english.Checked = Settings.Default.english;
            recordingAtStartup.Checked = Settings.Default.recordingAtStartup;
            // The connection-type flags are compared later by IsChangeCameraType against the
            // values saved in Settings.Default.
            gigeUSB.Checked = Settings.Default.gigeUSB;
            uvc.Checked = Settings.Default.uvc;
        }


        /// <summary>
        /// 
        /// 設定情報の保存
        /// 
        /// </summary>
        public void settingSave()
        {
            // カメラ設定
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                // Only the device name of each slot is stored here. The exposure, gain, frame rate
                // and white balance arrays are not written by this method; they reach the cameras
                // through SettingValueReflect.
                CameraSettingsEditor.writeDeviceName(cameraNo, cameraDeviceArray.DeviceName[cameraNo]);
             
            }
            // 録画設定
            Settings.Default.recordingDays = recordingDays.Value;
            Settings.Default.recordingIntervalTime = recordingIntervalTime.Value;
            Settings.Default.recordingMinutes = recordingMinutes.Value;
            // トリガー設定
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                // Trigger values are written from the same slot arrays that settingLoad filled, so
                // whatever the form changed in those arrays since loading is what gets stored.
                TriggerSettingsEditor.writeDetectionPoint(cameraNo, detectionPointArray[cameraNo]);
                TriggerSettingsEditor.writeDetectionDifference(cameraNo, detectionDifferenceArray[cameraNo]);
                TriggerSettingsEditor.writeDetectDifferenceAreaRatio(cameraNo, detectionDifferenceAreaRaitoArray[cameraNo]);
                // The per-slot trigger flag is read back from the check control's Checked state,
                // mirroring how settingLoad set it.
                TriggerSettingsEditor.writeTriggerSignalCamera(cameraNo, triggerSignalCamera[cameraNo].Checked);
                TriggerSettingsEditor.writeMasterImagePath(cameraNo, masterPathArray[cameraNo]);
            }
            Settings.Default.timeTriggerCheck = timeTriggerCheck.Checked;
            Settings.Default.motionDetectionCheck = motionDetectionCheck.Checked;
            Settings.Default.masterComparisonCheck = masterComparisonCheck.Checked;
            Settings.Default.triggerSignalCheck = triggerSignalCheck.Checked;
            Settings.Default.triggerReceiveDeviceName = triggerReceiveDeviceName;
            Settings.Default.hour = hour.Value;
            Settings.Default.minute = minute.Value;
            Settings.Default.detectionInterval = detectionInterval.Value;
            // 保存設定
            Settings.Default.onlyCameraEvent = onlyCameraEvent.Checked;
            Settings.Default.allCameras = allCameras.Checked;
            Settings.Default.videoSavingFolder = videoSavingFolder.Text;
            Settings.Default.videoFileName = videoFileName.Text;
            Settings.Default.imageSavingFolder = imageSavingFolder.Text;
            Settings.Default.imageFileName = imageFileName.Text;
            Settings.Default.imageType = imageType.Text;
            Settings.Default.HTMLSavingFolder = HTMLSavingFolder.Text;
            // 日時設定
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                DateTimeCameraSettingsEditor.writeColorDateTime(cameraNo, colorDateTimeArray[cameraNo]);
                DateTimeCameraSettingsEditor.writeDateTimePosition(cameraNo, dateTimePositionArray[cameraNo]);
                DateTimeCameraSettingsEditor.writeDateTimeScale(cameraNo, dateTimeScaleArray[cameraNo]);
            }
            // An address that fails the checkIP pattern is not assigned, so Settings.Default keeps
            // its previous address while the send port next to it is still updated.
            if (checkIP.IsMatch(IPAddress.Text))
            {
                Settings.Default.IPAddress = IPAddress.Text;
            }
            Settings.Default.sendPortNumber = sendPortNumber.Value;
            // The receive address follows the same rule: a non-matching text leaves the stored
            // address unchanged, but recievePortNumber is still saved.
            if (checkIP.IsMatch(recieveIPAddress.Text))
            {
                Settings.Default.recieveIPAddress = recieveIPAddress.Text;

            }
            Settings.Default.recievePortNumber = recievePortNumber.Value;
            // 入力設定
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                InputCameraSettingsEditor.writeColorInput(cameraNo, colorInputArray[cameraNo]);
                InputCameraSettingsEditor.writeInputPosition(cameraNo, inputPositionArray[cameraNo]);
                InputCameraSettingsEditor.writeInputPort(cameraNo, inputPortArray[cameraNo]);
                InputCameraSettingsEditor.writeInputAddString(cameraNo, inputAddStringArray[cameraNo]);
                InputCameraSettingsEditor.writeInputScale(cameraNo, inputScaleArray[cameraNo]);
            }
            // 言語設定
            Settings.Default.english = english.Checked;
            // Both language flags are stored as they stand in the controls; nothing here checks
            // that exactly one of them is set.
            Settings.Default.japanese = japanese.Checked;
            // 起動時設定
            Settings.Default.recordingAtStartup = recordingAtStartup.Checked;
            // その他設定
            Settings.Default.uvc = uvc.Checked;
            Settings.Default.gigeUSB = gigeUSB.Checked;

            // Settings.Default.Save() persists every Settings.Default property assigned above in
            // one step. Until it runs, those assignments exist only in memory.
            Settings.Default.Save();
        }

        /// <summary>
        /// 
        /// 言語や接続方式の選択が変更されているかチェックする。
        /// 
        /// </summary>
        private bool IsChangeStartupSettings()
        {
            // A change counts only when a choice is checked now but was false in Settings.Default,
            // so clearing a check alone is not detected. Example: saved japanese=true and
            // english=false; the user checks english, so english is true against a saved false and
            // the result is true. Because the comparison is against saved values, this must run
            // before settingSave overwrites them, or it returns false.
            bool isChanged = ((japanese.Checked == true) && (Settings.Default.japanese == false))
            || ((english.Checked == true) && (Settings.Default.english == false));
            bool isChangedCamera = IsChangeCameraType();
            return isChanged || isChangedCamera;
        }

        // カメラタイプが変更されているか
        private bool IsChangeCameraType()
        {
            // Same rule for the connection type: true only when gigeUSB or uvc is checked now and
            // was false in the saved settings.
            return ((gigeUSB.Checked == true) && (Settings.Default.gigeUSB == false))
            || ((uvc.Checked == true) && (Settings.Default.uvc == false));

        }

        /// <summary>
        /// 
        /// カメラの登録情報をすべて消去する。
        /// 
        /// </summary>
        private void ClearRegisterdCameraList()
        {
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                // Only the in-memory names are cleared. The stored names become empty at the next
                // settingSave, which writes these empty strings for every slot.
                cameraDeviceArray.DeviceName[cameraNo] = string.Empty;
            }

        }

        /// <summary>
        /// 
        /// コマンドを実行する
        /// 
        /// </summary>
        private void Execute(INodeMap nodeMap, string commandName)
        {
            // There is no try block here, so a missing node or a failed command throws to the
            // caller. In SettingValueReflect that ends the loop for all remaining slots.
            ICommand command = nodeMap.GetNode<ICommand>(commandName);
            command.Execute();
        }

        /// <summary>
        /// 
        /// 列挙型プロパティを設定する
        /// 
        /// </summary>
        private void SetEnumeration(INodeMap nodeMap, string enumerationName, string valueName)
        {
            try
            {
                // The entry is chosen by its symbolic name through StringValue. A failure is
                // logged and swallowed, so the caller goes on with its next node.
                IEnum iEnum = nodeMap.GetNode<IEnum>(enumerationName);
                iEnum.StringValue = valueName;
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// 列挙型プロパティを表示する
        /// 
        /// </summary>
        private void DisplayEnumerationEnum(INodeMap nodeMap, string enumerationName)
        {
            try
            {
                IEnum iEnum = nodeMap.GetNode<IEnum>(enumerationName);
                // Only reads and logs the node's text form through ToString. A lookup or read
                // failure is logged and swallowed.
                Program.LogWriteLine("Current " + enumerationName + "=" + iEnum.ToString());
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// 列挙型3プロパティを表示する
        /// 
        /// </summary>
        private void DisplayEnumerationFloat(INodeMap nodeMap, string enumerationName)
        {
            try
            {
                // The named node is read as a float node and logged through ToString. Errors are
                // logged and swallowed, so callers can log values freely between writes.
                IFloat iFloat = nodeMap.GetNode<IFloat>(enumerationName);
                Program.LogWriteLine("Current " + enumerationName + "=" + iFloat.ToString());
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// 列挙型2プロパティを設定する
        /// 
        /// </summary>
        private void EnumerationEnum(INodeMap nodeMap, string enumerationName, string strValue)
        {

            // There is no try block, so exceptions from the lookup or from FromString reach the
            // caller. An unwritable node is skipped without any log entry, and the node name is
            // logged only when a write is attempted.
            IEnum iEnum = nodeMap.GetNode<IEnum>(enumerationName);

            if (!iEnum.IsWritable)
            {
                return;
            }
            Program.LogWriteLine(enumerationName);
            iEnum.FromString(strValue);
        }

        /// <summary>
        /// 
        /// 列挙型3プロパティを設定する
        /// 
        /// </summary>
        private void Enumeration(INodeMap nodeMap, string enumerationName, string strValue)
        {
            try
            {
                // The node is treated as a float node, and its value comes as a string parsed by
                // FromString, which is why callers pass decimal.ToString() results. An unwritable
                // node is skipped silently. Parse or write failures are logged and swallowed, so
                // the next property is still written.
                IFloat iFloat = nodeMap.GetNode<IFloat>(enumerationName);

                if (!iFloat.IsWritable)
                {
                    return;
                }
                Program.LogWriteLine("[Enumeration]" + enumerationName + ":" + strValue);
                iFloat.FromString(strValue);
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// セーブした設定値を設定に反映します
        /// 
        /// </summary>
        private void SettingValueSet()
        {
            // Each slot's camera values become strings in the *Save arrays, which
            // SettingValueReflect reads back by the same slot number.
            for (int cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
            {
                deviceNameSave[cameraNo] = cameraDeviceArray.DeviceName[cameraNo];
                exposureSave[cameraNo] = cameraDeviceArray.ExposureTime[cameraNo].ToString();
                // framerateSave starts as null and stays null for a slot unless an enabled device
                // has an index equal to that slot.
                framerateSave[cameraNo] = null;
                foreach (CameraInfo deviceInfo in enabledDeviceList)
                {
                    if (deviceInfo.index != cameraNo)
                    {
                        continue;
                    }
                    // A frame rate above the device's maximum is replaced by the maximum, floored
                    // to its own decimal places, minus one unit of its last digit. Example:
                    // framerateMax 59.94 gives minimumDigit 0.01 and GetDigit 2; FloorDigit
                    // returns 59.94, so "59.93" is saved.
                    if (cameraDeviceArray.Framerate[cameraNo] > (decimal)deviceInfo.framerateMax)
                    {
                        decimal minimumDigit = FramerateMinimumDigit(deviceInfo.framerateMax);
                        framerateSave[cameraNo] = ((FloorDigit(deviceInfo.framerateMax, GetDigit(minimumDigit)) - minimumDigit).ToString());
                    }
                    else if (cameraDeviceArray.Framerate[cameraNo] < (decimal)deviceInfo.framerateMin)
                    {
                        // A frame rate below the minimum is raised one unit of the minimum's last
                        // digit above it. Example: framerateMin 1.25 gives minimumDigit 0.01, so
                        // "1.26" is saved; framerateMin 1 gives minimumDigit 1 and 0 places, so
                        // "2" is saved.
                        decimal minimumDigit = FramerateMinimumDigit(deviceInfo.framerateMin);
                        framerateSave[cameraNo] = ((FloorDigit(deviceInfo.framerateMin, GetDigit(minimumDigit)) + minimumDigit).ToString());
                    }
                    else
                    {
                        framerateSave[cameraNo] = cameraDeviceArray.Framerate[cameraNo].ToString();
                    }
                    // Only the first enabled device with this slot index is used.
                    break;
                }
                GainSave[cameraNo] = cameraDeviceArray.Gain[cameraNo].ToString();
                whiteBalanceRSave[cameraNo] = cameraDeviceArray.WhiteBalance_R[cameraNo].ToString();
                whiteBalanceGSave[cameraNo] = cameraDeviceArray.WhiteBalance_G[cameraNo].ToString();
                whiteBalanceBSave[cameraNo] = cameraDeviceArray.WhiteBalance_B[cameraNo].ToString();
            }
        }

        /// <summary>
        /// Returns one unit of the last digit place in the decimal text of framerate. Every digit
        /// is replaced by 0, and then the final 0 becomes 1. Examples: 30.5 gives "00.0", then
        /// "00.1", which parses to 0.1; 60 gives "00", then "01", which parses to 1.
        /// </summary>
        private decimal FramerateMinimumDigit(double framerate)
        {
            decimal minimumDigit = 0;
            string framerateString = ((decimal)framerate).ToString();
            framerateString = Regex.Replace(framerateString, "[0-9]", "0");
            // If the last character is not 0 after the replacement, 1 is appended instead of
            // replacing it.
            if (framerateString.Substring(framerateString.Length - 1, 1) == "0")
            {
                framerateString = framerateString.Substring(0, framerateString.Length - 1) + "1";
            }
            else
            {
                framerateString += "1";
            }
            try
            {
                // If the built text does not parse, the catch falls back to 1.
                minimumDigit = decimal.Parse(framerateString);
            }
            catch
            {
                minimumDigit = 1;
            }
            return minimumDigit;
        }

        /// <summary>
        /// 
        /// 小数点以下の桁数を取得する。
        /// 
        /// </summary>
        private int GetDigit(decimal value)
        {
            // Counts the characters after the first "." in the value's text. Example: 0.01 gives
            // "0.01", the index is 1 and the length 4, so 4 - 1 - 1 = 2. A whole number such as 1
            // has no ".", so the result is 0.
            int digit = 0;
            string strValue = value.ToString();
            int index = strValue.IndexOf(".");
            if (index != -1)
            {
                digit = strValue.Length - index - 1;
            }
            return digit;
        }

        /// <summary>
        /// 
        /// 値を切り下げる。
        /// 
        /// </summary>
        private decimal FloorDigit(double value, int digit)
        {
            // Floors to the given number of decimal places by scaling with 10^digit. Example:
            // 30.57 with 1 place becomes 305.7, then 305, then 30.5. The arithmetic is done in
            // double before the cast to decimal, so binary rounding can carry into the result.
            double calcValue = value;
            calcValue *= Math.Pow(10, digit);
            calcValue = Math.Floor(calcValue);
            calcValue /= Math.Pow(10, digit);
            return (decimal)calcValue;
        }

        /// <summary>
        /// 
        /// 値を設定に反映します
        /// 
        /// </summary>
        private void SettingValueReflect()
        {
            try
            {
                // SettingValueSet runs first so the string arrays reflect the current
                // cameraDeviceArray values, including the clamped frame rates.
                SettingValueSet();
                // All Beltevio calls for every slot happen inside this using block, while the
                // CStApiAutoInit object is alive.
                using (new CStApiAutoInit())
                {
                    for (uint cameraNo = 0; cameraNo < Constants.MaxCameraNum; cameraNo++)
                    {
                        CStDevice device = null;
                        uint beltevioDeviceIndex = 0;
                        // The Beltevio index counts only the devices passed before the match, so it
                        // ends up as the matched device's position in the list. GetNodeMapRemote
                        // and SetNodeMapRemote depend on that position.
                        if (DeviceListContoller.Instance.deviceList != null && DeviceListContoller.Instance.deviceList.GetSize() != 0)
                        {
                            foreach (CStDevice cstDevice in DeviceListContoller.Instance.deviceList)
                            {
                                // Devices are matched by display name against the name snapshot
                                // taken in SettingValueSet.
                                if (deviceNameSave[cameraNo] == cstDevice.GetIStDeviceInfo().DisplayName)
                                {
                                    device = cstDevice;
                                    break;
                                }
                                beltevioDeviceIndex++;
                            }
                        }
                        // Slots whose saved name matches no Beltevio device are skipped, so
                        // UVC-only slots are never written here.
                        if (device == null)
                        {
                            continue;
                        }

                        Program.LogWriteLine("Device=" + device.GetIStDeviceInfo().DisplayName);
                        // USER_SET_TARGET is selected on the node map read directly from the
                        // device, before the node map held by DeviceListContoller is fetched and
                        // used.
                        INodeMap nodeMap = device.GetRemoteIStPort().GetINodeMap();
                        SetEnumeration(nodeMap, USER_SET_SELECTOR, USER_SET_TARGET);

                        // From here on, the node map comes from DeviceListContoller at the counted
                        // position, and that same map is handed back with SetNodeMapRemote after
                        // each save.
                        nodeMap = DeviceListContoller.Instance.GetNodeMapRemote(beltevioDeviceIndex);
                        Program.LogWriteLine("Loaded : UserSet1");
                        {
                            // ExposureMode is set to Timed before ExposureTime is written. Frame
                            // rate, gain and exposure use the strings from SettingValueSet, and
                            // Enumeration silently skips any of them that is not writable.
                            EnumerationEnum(nodeMap, "ExposureMode", "Timed");
                            Enumeration(nodeMap, "AcquisitionFrameRate", framerateSave[cameraNo]);
                            Enumeration(nodeMap, "Gain", GainSave[cameraNo]);
                            Enumeration(nodeMap, "ExposureTime", exposureSave[cameraNo]);
                            // White balance is written only when the selector node exists and is
                            // available; the ?. makes a missing node count as unavailable.
                            // BalanceRatio applies to the channel currently selected, so each
                            // ratio is written right after selecting its channel.
                            if (nodeMap.GetNode<IEnum>(BALANCERATIOSELECTOR)?.IsAvailable == true)
                            {
                                EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Red");
                                Enumeration(nodeMap, BALANCERATIO, whiteBalanceRSave[cameraNo]);
                                DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                                EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Green");
                                Enumeration(nodeMap, BALANCERATIO, whiteBalanceGSave[cameraNo]);
                                DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                                EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Blue");
                                Enumeration(nodeMap, BALANCERATIO, whiteBalanceBSave[cameraNo]);
                                DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                                // After the writes, the current values are logged. Each channel is
                                // selected again with SetEnumeration so that its ratio as the
                                // camera now holds it is logged.
                                DisplayEnumerationEnum(nodeMap, "ExposureMode");
                                DisplayEnumerationFloat(nodeMap, "AcquisitionFrameRate");
                                DisplayEnumerationFloat(nodeMap, "Gain");
                                DisplayEnumerationFloat(nodeMap, "ExposureTime");
                                SetEnumeration(nodeMap, BALANCERATIOSELECTOR, "Red");
                                DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                                SetEnumeration(nodeMap, BALANCERATIOSELECTOR, "Green");
                                DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                                SetEnumeration(nodeMap, BALANCERATIOSELECTOR, "Blue");
                                DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                            }
                        }
                        // USER_SET_SAVE stores the camera's current values into the selected user
                        // set, and the node map is then handed back to DeviceListContoller at the
                        // same position.
                        Execute(nodeMap, USER_SET_SAVE);
                        DeviceListContoller.Instance.SetNodeMapRemote(nodeMap, beltevioDeviceIndex);
                        Program.LogWriteLine("Saved : UserSet1");

                        // The selector is set again and the save is repeated on the same node map,
                        // storing the values a second time.
                        SetEnumeration(nodeMap, USER_SET_SELECTOR, USER_SET_TARGET);
                        Execute(nodeMap, USER_SET_SAVE);
                        DeviceListContoller.Instance.SetNodeMapRemote(nodeMap, beltevioDeviceIndex);
                        Program.LogWriteLine("Saved : UserSet1");

                        // The default user set is logged under USER_SET_DEFAULT when that node
                        // exists, and under USER_SET_DEFAULT_SELECTOR otherwise.
                        if (nodeMap.GetNode<INode>(USER_SET_DEFAULT) != null)
                        {
                            DisplayEnumerationEnum(nodeMap, USER_SET_DEFAULT);
                        }
                        else
                        {
                            DisplayEnumerationEnum(nodeMap, USER_SET_DEFAULT_SELECTOR);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // An exception from Execute or EnumerationEnum lands here and stops all remaining
                // slots. Values already saved on earlier cameras stay as written.
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }



        /// <summary>
        /// 
        /// カメラ設定画面に設定値を反映する
        /// 
        /// </summary>
        private void SetAdvancedCameraValue(int cameraNo, decimal exposureTimeValue, decimal gainValue, decimal framerateValue, decimal whiteBalanceR, decimal whiteBalanceG, decimal whiteBalanceB)
        {
            // The same slot name is looked up in both the Beltevio and UVC lists, and the values
            // are applied to every device that matches.
            try
            {
                using (new CStApiAutoInit())
                {
                    CStDevice device = null;
                    uint beltevioDeviceIndex = 0;
                    if (DeviceListContoller.Instance.deviceList != null && DeviceListContoller.Instance.deviceList.GetSize() != 0)
                    {
                        foreach (CStDevice cstDevice in DeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == cstDevice.GetIStDeviceInfo().DisplayName)
                            {
                                device = cstDevice;
                                break;
                            }
                            beltevioDeviceIndex++;
                        }
                    }
                    // On a Beltevio device the write order is exposure, gain, frame rate, then
                    // each white balance channel, with a log read after each write. White balance
                    // is written without an availability check, so an exception from
                    // EnumerationEnum jumps to the catch and the UVC part below does not run.
                    if (device != null)
                    {
                        Program.LogWriteLine("Device=" + device.GetIStDeviceInfo().DisplayName);
                        INodeMap nodeMap = device.GetRemoteIStPort().GetINodeMap();
                        Enumeration(nodeMap, "ExposureTime", exposureTimeValue.ToString());
                        DisplayEnumerationFloat(nodeMap, "ExposureTime");
                        Enumeration(nodeMap, "Gain", gainValue.ToString());
                        DisplayEnumerationFloat(nodeMap, "Gain");
                        Enumeration(nodeMap, "AcquisitionFrameRate", framerateValue.ToString());
                        DisplayEnumerationFloat(nodeMap, "AcquisitionFrameRate");
                        EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Red");
                        Enumeration(nodeMap, BALANCERATIO, whiteBalanceR.ToString());
                        DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                        EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Green");
                        Enumeration(nodeMap, BALANCERATIO, whiteBalanceG.ToString());
                        DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                        EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Blue");
                        Enumeration(nodeMap, BALANCERATIO, whiteBalanceB.ToString());
                        DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                    }

                    UvcDevice uvcDevice = null;

                    if (UvcDeviceListContoller.Instance.deviceList != null && UvcDeviceListContoller.Instance.deviceList.Length != 0)
                    {
                        foreach (UvcDevice device2 in UvcDeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == device2.Name)
                            {
                                uvcDevice = device2;
                                break;
                            }
                        }
                    }

                    // A UVC device receives only exposure, gain and frame rate; the white balance
                    // arguments are not used for it.
                    if (uvcDevice != null)
                    {
                        Program.LogWriteLine("Device=" + uvcDevice.Name);
                        uvcDevice.SetEcposure((double)exposureTimeValue);
                        uvcDevice.SetGain((double)gainValue);
                        // The cast to int truncates the frame rate, so 29.97 is sent as 29.
                        uvcDevice.SetFrameRate((int)framerateValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// カメラ設定画面から露出値を保存する。
        /// 
        /// </summary>
        private CameraInfo SaveExposureValue(int cameraNo, decimal exposureTimeValue)
        {
            // Returns null when no device matches or when an exception is thrown. If both a
            // Beltevio and a UVC device match, the UVC info is returned.
            CameraInfo deviceInfo = null;
            try
            {
                using (new CStApiAutoInit())
                {
                    CStDevice device = null;
                    if (DeviceListContoller.Instance.deviceList != null && DeviceListContoller.Instance.deviceList.GetSize() != 0)
                    {
                        foreach (CStDevice cstDevice in DeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == cstDevice.GetIStDeviceInfo().DisplayName)
                            {
                                device = cstDevice;
                                // The CameraInfo is built when the name matches, before the new
                                // exposure is written to the device.
                                deviceInfo = new CameraInfo(device);
                                break;
                            }
                        }
                    }
                    if (device != null)
                    {
                        Program.LogWriteLine("Device=" + device.GetIStDeviceInfo().DisplayName);
                        INodeMap nodeMap = device.GetRemoteIStPort().GetINodeMap();
                        Enumeration(nodeMap, "ExposureTime", exposureTimeValue.ToString());
                        DisplayEnumerationFloat(nodeMap, "ExposureTime");
                    }

                    UvcDevice uvcDevice = null;

                    if (UvcDeviceListContoller.Instance.deviceList != null && UvcDeviceListContoller.Instance.deviceList.Length != 0)
                    {
                        foreach (UvcDevice device2 in UvcDeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == device2.Name)
                            {
                                uvcDevice = device2;
                                // When a UVC device also matches, its CameraInfo replaces the
                                // Beltevio one.
                                deviceInfo = new CameraInfo(uvcDevice);
                                break;
                            }
                        }
                    }

                    if (uvcDevice != null)
                    {
                        Program.LogWriteLine("Device=" + uvcDevice.Name);
                        uvcDevice.SetEcposure((double)exposureTimeValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
            // If an exception is thrown after a device has matched, the CameraInfo already created
            // for it is still returned.
            return deviceInfo;
        }

        /// <summary>
        /// 
        /// カメラ設定画面からゲイン値を保存する。
        /// 
        /// </summary>
        private void SaveGainValue(int cameraNo, decimal gainValue)
        {

            try
            {
                using (new CStApiAutoInit())
                {
                    CStDevice device = null;
                    uint beltevioDeviceIndex = 0;
                    if (DeviceListContoller.Instance.deviceList != null && DeviceListContoller.Instance.deviceList.GetSize() != 0)
                    {
                        foreach (CStDevice cstDevice in DeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == cstDevice.GetIStDeviceInfo().DisplayName)
                            {
                                device = cstDevice;
                                break;
                            }
                            beltevioDeviceIndex++;
                        }
                    }
                    // Gain goes to the Beltevio device here and separately to the UVC device
                    // below; a name found in both lists updates both.
                    if (device != null)
                    {
                        Program.LogWriteLine("Device=" + device.GetIStDeviceInfo().DisplayName);
                        INodeMap nodeMap = device.GetRemoteIStPort().GetINodeMap();
                        Enumeration(nodeMap, "Gain", gainValue.ToString());
                        DisplayEnumerationFloat(nodeMap, "Gain");
                    }

                    UvcDevice uvcDevice = null;

                    if (UvcDeviceListContoller.Instance.deviceList != null && UvcDeviceListContoller.Instance.deviceList.Length != 0)
                    {
                        foreach (UvcDevice device2 in UvcDeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == device2.Name)
                            {
                                uvcDevice = device2;
                                break;
                            }
                        }
                    }

                    if (uvcDevice != null)
                    {
                        Program.LogWriteLine("Device=" + uvcDevice.Name);
                        uvcDevice.SetGain((double)gainValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// カメラ設定画面からフレームレート値を保存する。
        /// 
        /// </summary>
        private void SaveFramerateValue(int cameraNo, decimal framerateValue)
        {
            try
            {
                using (new CStApiAutoInit())
                {
                    CStDevice device = null;
                    uint beltevioDeviceIndex = 0;
                    if (DeviceListContoller.Instance.deviceList != null && DeviceListContoller.Instance.deviceList.GetSize() != 0)
                    {
                        foreach (CStDevice cstDevice in DeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == cstDevice.GetIStDeviceInfo().DisplayName)
                            {
                                device = cstDevice;
                                break;
                            }
                            beltevioDeviceIndex++;
                        }
                    }
                    if (device != null)
                    {
                        Program.LogWriteLine("Device=" + device.GetIStDeviceInfo().DisplayName);
                        INodeMap nodeMap = device.GetRemoteIStPort().GetINodeMap();
                        // The frame rate is not clamped here as it is in SettingValueSet. A value
                        // the camera refuses is logged by Enumeration and leaves the camera's
                        // value as it was.
                        Enumeration(nodeMap, "AcquisitionFrameRate", framerateValue.ToString());
                        DisplayEnumerationFloat(nodeMap, "AcquisitionFrameRate");
                    }

                    UvcDevice uvcDevice = null;

                    if (UvcDeviceListContoller.Instance.deviceList != null && UvcDeviceListContoller.Instance.deviceList.Length != 0)
                    {
                        foreach (UvcDevice device2 in UvcDeviceListContoller.Instance.deviceList)
                        {
                            if (cameraDeviceArray.DeviceName[cameraNo] == device2.Name)
                            {
                                uvcDevice = device2;
                                break;
                            }
                        }
                    }

                    if (uvcDevice != null)
                    {
                        Program.LogWriteLine("Device=" + uvcDevice.Name);
                        // The cast to int truncates here too, so 29.97 reaches the UVC device as
                        // 29.
                        uvcDevice.SetFrameRate((int)framerateValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }
    }
}
