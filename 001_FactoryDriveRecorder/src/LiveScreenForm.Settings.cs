/*
 * Shows the advanced settings dialog and applies its outcome. If execRestart is set, the
 * application restarts. Otherwise the saved cameras that are connected are enabled again,
 * acquisition and labels are redone through CallCameraReConnect, the status line is refreshed, and
 * TCP listening is restarted when the receive port changed.
 */
using System;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// ライブ画面（詳細設定）
    /// </summary>
    public partial class LiveScreenForm
    {
        /// <summary>
        /// 詳細設定画面を表示し、閉じた後に設定を反映する
        /// </summary>
        private void settingButton_Click(object sender, EventArgs e)
        {
            Program.LogWriteLine("詳細設定画面を表示します");
            // Port captured before the dialog so a change can be detected after it closes.
            decimal port = Properties.Settings.Default.recievePortNumber;
            using (AdvancedSetting advancedSetting = new AdvancedSetting())
            {
                advancedSetting.Owner = this;
                advancedSetting.ShowDialog();
            }
            // 言語・カメラ種別の変更は再起動して反映する
            if (AdvancedSetting.execRestart)
            {
                Program.LogWriteLine("設定を反映するため再起動します");
                // Application.Restart closes the form, so the return skips the rest of the
                // handler.
                Application.Restart();
                return;
            }
            triggerType.Text = AdvancedSetting.setTriggerTypeName;

            // 保存された登録カメラのうち接続中のものを有効にする（キャンセル時は画面で登録したカメラを戻す）
            bool registered = EnableRegisteredCameras(CameraInfo.getConnectedDeviceInfoList(DeviceListContoller.Instance.deviceList, UvcDeviceListContoller.Instance.deviceList));
            CallCameraReConnect(this);
            // 起動時と同じく、カメラの未登録・未接続をステータスに表示する（登録・接続されていれば撮影中の表示に戻す）
            if (!registered) updateStatusLabel(Properties.Resources.LiveScreenForm_Load_msg1);
            else if (AdvancedSetting.enabledDeviceList.Count == 0) updateStatusLabel(Properties.Resources.DisplayStatusCameraNotConnected);
            else updateVideoStatusLabel();
            // 受信ポートの変更は受信し直して反映する（受信アドレスの変更は適用時に受信し直している）
            if (port != Properties.Settings.Default.recievePortNumber) StopListening();
        }

        /// <summary>
        /// 有効なカメラで画像の取得をやり直し、ライブ画面のカメラ名を表示し直す
        /// </summary>
        public static void CallCameraReConnect(LiveScreenForm liveScreenForm)
        {
            // Blocks until the old streaming worker stops. If a close arrived during the wait,
            // acquisition is not restarted, but the label updates below still run.
            liveScreenForm.RestartStreamingWorkers();
            // All labels are hidden first, so slots that are no longer enabled lose their label.
            foreach (Label label in liveScreenForm.cameraInfoLabel)
            {
                label.Visible = false;
            }
            foreach (CameraInfo info in AdvancedSetting.enabledDeviceList)
            {
                Label label = liveScreenForm.cameraInfoLabel[info.index];
                label.Text = Properties.Resources.InitCameraInfoLabel_msg1 + (info.index + 1) + " : " + info.deviceName;
                label.Location = liveScreenForm.GetLiveRect(info.index).Location;
                label.Visible = true;
            }
            // 分割数が変わると前の表示が残るため消す
            liveScreenForm.liveScreen.Image = null;
        }
    }
}
