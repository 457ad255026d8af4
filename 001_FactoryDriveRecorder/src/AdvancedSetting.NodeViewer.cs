/*
 * Writes white balance ratios to one connected camera, and opens the camera SDK's node tree window
 * for the camera selected on the form before loading that camera's exposure and gain back into the
 * form. Both paths find a camera by comparing the display name stored in
 * cameraDeviceArray.DeviceName with the display names in DeviceListContoller.Instance.deviceList,
 * so that shared list must already be filled. The static arrays hold the per-camera overlay
 * settings for the date/time and input text, indexed by camera number. Exceptions are logged, and
 * ShowStViewer also shows the message in a message box.
 */
using OpenCvSharp;
using Beltevio.GenApiDotNET;
using Beltevio.StApiDotNET;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

/// <summary>
/// 詳細設定の処理を記述
/// </summary>
namespace FactoryDriveRecorder
{
    /// <summary>
    /// 詳細設定フォーム
    /// </summary>
    public partial class AdvancedSetting : Form
    {
        /// <summary>
        /// ホワイトバランスを調整
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <param name="whiteBalance_R"></param>
        /// <param name="whiteBalance_G"></param>
        /// <param name="whiteBalance_B"></param>
        private void SaveWhiteBalanceValue(int cameraNo, decimal whiteBalance_R, decimal whiteBalance_G, decimal whiteBalance_B)
        {
            try
            {
                // Keeps the camera API initialised for the length of the block. The device found
                // below belongs to the shared list and is not disposed here.
                using (new CStApiAutoInit())
                {
                    CStDevice device = null;

                    // 接続している機器から設定に登録されているカメラを探す
                    if (DeviceListContoller.Instance.deviceList != null && DeviceListContoller.Instance.deviceList.GetSize() != 0)
                    {
                        foreach (CStDevice d in DeviceListContoller.Instance.deviceList)
                        {
                            // Names must match exactly, and the first match wins, so of two
                            // cameras with the same display name the one earlier in the list is
                            // used.
                            if (cameraDeviceArray.DeviceName[cameraNo] == d.GetIStDeviceInfo().DisplayName)
                            {
                                device = d;
                                break;
                            }
                        }
                    }

                    // If no camera matched, or the list is null or empty, the method returns
                    // without writing anything and without logging.
                    if (device == null)
                    {
                        return;
                    }


                    //カメラの情報を取得
                    Program.LogWriteLine("Device=" + device.GetIStDeviceInfo().DisplayName);
                    var nodeMap = device.GetRemoteIStPort().GetINodeMap();

                    // R, G, Bそれぞれを設定する
                    EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Red");
                    // The selector call just above must come first, so that this write and the
                    // read-back that follows go to that channel. If the two calls were swapped,
                    // the value would go to whichever channel was selected before.
                    Enumeration(nodeMap, BALANCERATIO, whiteBalance_R.ToString());
                    DisplayEnumerationFloat(nodeMap, BALANCERATIO);

                    EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Green");
                    Enumeration(nodeMap, BALANCERATIO, whiteBalance_G.ToString());
                    DisplayEnumerationFloat(nodeMap, BALANCERATIO);

                    EnumerationEnum(nodeMap, BALANCERATIOSELECTOR, "Blue");
                    Enumeration(nodeMap, BALANCERATIO, whiteBalance_B.ToString());
                    DisplayEnumerationFloat(nodeMap, BALANCERATIO);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller gets no sign of the
                // failure. Channels written before the failure keep their new values.
                Program.ErrorLogWriteLine("An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }

        private static void ShowStViewer(AdvancedSetting advancedSetting)
        {
            try
            {
                using (new CStApiAutoInit())
                {
                    // Takes the first checked control in cameraSelect. If none is checked, camera
                    // 0 is used.
                    uint selectedCameraNodeNo = 0;
                    for (uint i = 0; i < advancedSetting.cameraSelect.Length; i++)
                    {
                        if (advancedSetting.cameraSelect[i].Checked == true)
                        {
                            selectedCameraNodeNo = i;
                            break;
                        }
                    }

                    string deviceName = cameraDeviceArray.DeviceName[selectedCameraNodeNo];
                    // The index is reused to find the same camera's position in deviceList, whose
                    // order can differ from the order in the settings. If no display name matches,
                    // position 0 is used.
                    selectedCameraNodeNo = 0;
                    for (uint i = 0; i < Constants.MaxCameraNum; i++)
                    {
                        if (DeviceListContoller.Instance.deviceList[i].GetIStDeviceInfo().DisplayName == deviceName)
                        {
                            selectedCameraNodeNo = i;
                            break;
                        }
                    }

                    CStDevice device = DeviceListContoller.Instance.deviceList[selectedCameraNodeNo];

                    // Opens the tree from the node named "Root". DisplayNodes shows it in modal
                    // mode.
                    DisplayNodes(device.GetRemoteIStPort().GetINodeMap().GetNode<INode>("Root"));

                    // The camera is read again after the window so that values changed in the node
                    // tree reach the form. Building CameraInfo also writes UserSetSelector,
                    // ExposureMode, GainSelector and BalanceRatioSelector on the camera.
                    CameraInfo info = new CameraInfo(device);
                    advancedSetting.updateCameraSetings(info, (decimal)info.exposureTime, (decimal)info.gain);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
        }
        private static void DisplayNodes(INode node)
        {
            // The window is disposed when the using block ends, after the modal display returns.
            using (CStNodeMapDisplayWnd nodeMapDispWnd = new CStNodeMapDisplayWnd())
            {
                nodeMapDispWnd.RegisterINode(node, "Root");
                nodeMapDispWnd.SetPosition(0, 0, 480, 640);    // Porition on screen and Size 
                nodeMapDispWnd.Show(eStWindowMode.Modal);   // ウィンドウの表示
            }
        }

        // ConnectCameraで接続するカメラを設定
        public static RecorderSettings.CameraSettings cameraDeviceArray = new RecorderSettings.CameraSettings();

        // インスタンスを初期化する毎にOKって言われないようにするフラグ
        public static bool detectionFlag = false;

        // Restart要求
        public static bool execRestart = false;

        public static bool isShowing = false;

        //メインカメラ用のパラメータ設定を行うか
        public static bool setValueFlag = false;

        //日時表示の色
        public static Color[] colorDateTimeArray = new Color[Constants.MaxCameraNum];
        //日時表示の位置 0:左上、1:右上、2:左下、3:右下
        public static int[] dateTimePositionArray = new int[Constants.MaxCameraNum];
        //日時表示のスケール
        public static double[] dateTimeScaleArray =
            new double[] { 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0 };


        //入力表示の色
        public static Color[] colorInputArray = new Color[Constants.MaxCameraNum];
        //入力表示の位置 0:左上、1:右上、2:左下、3:右下
        public static int[] inputPositionArray = new int[Constants.MaxCameraNum];
        //入力表示シリアル番号
        public static string[] inputPortArray = new string[Constants.MaxCameraNum];
        //入力表示の追加テキスト
        public static string[] inputAddStringArray = new string[Constants.MaxCameraNum];

        //入力表示のスケール
        public static double[] inputScaleArray =
            new double[] { 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0 };
    }
}
