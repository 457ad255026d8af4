/*
 * Collects the current exposure, gain, frame rate and white balance settings, each with its
 * allowed range where the camera reports one, for every usable camera. GenICam devices (GigE/USB)
 * are read through their remote node map, and UVC devices through their own getters.
 * getConnectedDeviceInfoList walks the shared DeviceListContoller list and the UVC array, keeps
 * only models and names whose prefixes appear in the application settings, and calls updateValues
 * on each camera, dropping any camera whose read fails. Reading is not passive: updateValues
 * writes the user set selector, the exposure mode, the gain selector and the white balance
 * selector on the camera before reading the values.
 */
using Beltevio.GenApiDotNET;
using Beltevio.StApiDotNET;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// GigEカメラの情報取得を行うクラス
    /// </summary>
    public class CameraInfo
    {

        public string deviceName = string.Empty;
        public string ipAddress = string.Empty;
        public double exposureTime = 0;
        public double exposureTimeMin = 0;
        public double exposureTimeMax = 0;
        public double gain = 0;
        public double gainMin = 0;
        public double gainMax = 0;
        public double framerate = 0;
        public double framerateMin = 0;
        public double framerateMax = 0;
        /// <summary>
        /// -1 marks a channel whose ratio could not be read. IsWhiteBalanceAvailable returns false
        /// only when all three are -1.
        /// </summary>
        public double whiteBalance_R = -1;
        public double whiteBalance_G = -1;
        public double whiteBalance_B = -1;
        /// <summary>
        /// Selectable frame rates, copied from the group that a UVC device reports. updateValues
        /// never sets it for GenICam devices.
        /// </summary>
        public long[] frameRateList = null;

        /// <summary>
        /// Each constructor and the list builder set at most one of these handles. updateValues
        /// reads from whichever one is non-null.
        /// </summary>
        private CStDevice device = null;
        private UvcDevice uvcDevice = null;

        public int index = -1; // StreamingManager.ConnectCameraの中で使われる変数

        // 参照渡し対応用
        public CameraInfo(CameraInfo info, int index)
        {
            // Copies only the values already read. device and uvcDevice stay null, so calling
            // updateValues on the copy changes nothing.
            this.deviceName = info.deviceName;
            this.ipAddress = info.ipAddress;
            this.exposureTime = info.exposureTime;
            this.exposureTimeMin = info.exposureTimeMin;
            this.exposureTimeMax = info.exposureTimeMax;
            this.gainMin = info.gainMin;
            this.gainMax = info.gainMax;
            this.gain = info.gain;
            this.framerate = info.framerate;
            this.framerateMin = info.framerateMin;
            this.framerateMax = info.framerateMax;
            this.whiteBalance_R = info.whiteBalance_R;
            this.whiteBalance_G = info.whiteBalance_G;
            this.whiteBalance_B = info.whiteBalance_B;
            if (info.frameRateList != null)
            {
                // The array is cloned, so a change to one instance's frame-rate list does not show
                // in the other.
                this.frameRateList = new long[info.frameRateList.Length];
                Array.Copy(info.frameRateList, this.frameRateList, info.frameRateList.Length);
            }
            else
            {
                this.frameRateList = null;
            }

            this.index = index;
        }

        private CameraInfo()
        {
            // Unlike the field initialisers, this sets the white balance values to 0. updateValues
            // replaces them only for GenICam devices, so UVC entries keep 0.
            this.deviceName = "";
            this.ipAddress = "";
            this.exposureTime = 0;
            this.exposureTimeMin = 0;
            this.exposureTimeMax = 0;
            this.gain = 0;
            this.gainMin = 0;
            this.gainMax = 0;
            this.framerate = 0;
            this.framerateMin = 0;
            this.framerateMax = 0;
            this.whiteBalance_R = 0;
            this.whiteBalance_G = 0;
            this.whiteBalance_B = 0;
            this.frameRateList = null;
            this.index = -1;
        }

        /// <summary>
        /// GigEカメラ情報の初期化
        /// </summary>
        /// <param name="device"></param>
        public CameraInfo(CStDevice device)
        {
            // Reads the camera at once. Exceptions from the camera reach the caller, unlike in
            // getConnectedDeviceInfoList, which catches them per camera.
            this.device = device;
            updateValues();
            this.index = -1;
        }

        public CameraInfo(UvcDevice device)
        {
            this.uvcDevice = device;
            updateValues();
            this.index = -1;
        }

        /// <summary>
        /// GigEカメラ情報の取得
        /// </summary>
        /// <param name="deviceList"></param>
        /// <returns></returns>
        public static CameraInfo[] getConnectedDeviceInfoList(CStDeviceArray deviceList, UvcDevice[] UvcDeviceList)
        {
            // Cameras are added in scan order: GenICam devices first, then UVC devices, each group
            // only if its setting flag is on.
            List<CameraInfo> infoList = new List<CameraInfo>();

            try
            {
                //GigE
                if (Properties.Settings.Default.gigeUSB == true)
                {
                    using (new CStApiAutoInit())
                    {
                        // Iterates DeviceListContoller.Instance.deviceList, so
                        // DeviceListContoller.Initialize must have run first.
                        foreach (var d in DeviceListContoller.Instance.deviceList)
                        {
                            if (IsUsableModel(d) == true)
                            {
                                CameraInfo info = new CameraInfo();
                                info.deviceName = d.GetIStDeviceInfo().DisplayName;

                                // IPAddress
                                try
                                {
                                    // IP Adressを取得する
                                    // GigE以外でエラーになる
                                    if (d.GetIStInterface().GetIStInterfaceInfo().TLType.Equals("GEV") == true)
                                    {
                                        // Only the GEV transport layer has this address node.
                                        // Other transports get "-". If reading fails, ipAddress
                                        // keeps the empty string from the private constructor, and
                                        // the camera is still listed.
                                        info.ipAddress = d.GetLocalIStPort().GetINodeMap().GetNode<IInteger>("GevDeviceIPAddress").ToString();
                                    }
                                    else
                                    {
                                        info.ipAddress = "-";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Program.ErrorLogWriteLine("CameraInfo : failed to get IP Address. \r\n" + ex.Message);
                                }

                                info.device = d;
                                info.uvcDevice = null;
                                // A camera whose parameters cannot be read is left out rather than
                                // added with partial values.
                                if (!TryUpdateValues(info)) continue;
                                infoList.Add(info);
                            }
                            else
                            { //設定にないカメラは無視
                                // Cameras whose model is not in BeltevioCameraList are not
                                // included.
                                continue;
                            }
                        }
                    }
                }

                //UVC
                if (Properties.Settings.Default.uvc == true)
                {
                    // UVC devices are filtered by name prefix only. Their values come from the UVC
                    // device itself.
                    foreach (UvcDevice Ud in UvcDeviceList)
                    {
                        //OpenCvとの区別
                        if (IsBeltevioUVC(Ud) == true)
                        { 
                            CameraInfo info = new CameraInfo();
                            info.deviceName = Ud.Name;                                               
                            info.ipAddress = "-";
                            info.uvcDevice = Ud;
                            info.device = null;
                            if (!TryUpdateValues(info)) continue;
                            infoList.Add(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-camera handling ends the scan. Cameras collected so
                // far are still returned, so the array can be partial.
                Program.ErrorLogWriteLine("CameraInfo : An exception occurred. \r\n" + ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }

            return infoList.ToArray();
        }

        // Reads one camera's parameters. A camera whose parameters cannot be read is logged and
        // left out of the list, and the others are still listed.
        private static bool TryUpdateValues(CameraInfo info)
        {
            try
            {
                info.updateValues();
                return true;
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine("CameraInfo : failed to read " + info.deviceName + ". \r\n" + ex.Message);
                return false;
            }
        }

        //カメラが使用可能な型番かどうか判定
        //設定のカメラリストのいずれかの型番で始まっていればよし。
        private static bool IsUsableModel(CStDevice d)
        {
            //成功判定
            bool flag = false;

            try
            {
                string model = d.GetIStDeviceInfo().Model;
                // Entries are used exactly as Split returns them, without trimming, so "A, B"
                // gives the prefix " B". An empty entry, such as one from a trailing comma,
                // matches every model, because every string starts with the empty string.
                string[] modelArray = Properties.Settings.Default.BeltevioCameraList.Split(',');
                foreach (var s in modelArray)
                {
                    if (model.StartsWith(s))
                    {
                        flag = true;
                        break;
                    }
                } 
            }
            catch (Exception ex)
            {
                // Any exception, such as a null setting or model, makes the camera count as not
                // usable.
                Program.ErrorLogWriteLine(ex.Message);
            }
            return flag;
        }  

        private static bool IsBeltevioUVC(UvcDevice d)
        {
            //成功判定
            bool flag = false;

            try
            {
                // A null name or setting throws here, and the catch below turns that into false.
                flag = d.Name.StartsWith(Properties.Settings.Default.UVCCamera);
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine(ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// 現在のカメラのパラメータを読込
        /// </summary>
        public void updateValues()
        {
            if (device != null)
            {

                var nodeMap = device.GetRemoteIStPort().GetINodeMap();

                // Only selects UserSet1. Loading the set is done by
                // DeviceListContoller.Initialize, not here.
                SetEnumeration(nodeMap, USER_SET_SELECTOR, USER_SET_TARGET);

                // GetExposureTime writes ExposureMode and GetGain writes GainSelector on the
                // camera before reading their values.
                NodeValue exposureTimeValues = GetExposureTime(nodeMap);
                exposureTime = exposureTimeValues.Value;
                exposureTimeMin = exposureTimeValues.Min;
                exposureTimeMax = exposureTimeValues.Max;

                NodeValue gainValues = GetGain(nodeMap);
                gain = gainValues.Value;
                gainMin = gainValues.Min;
                gainMax = gainValues.Max;

                NodeValue framerateValues = GetFramerate(nodeMap);
                framerate = framerateValues.Value;
                framerateMin = framerateValues.Min;
                framerateMax = framerateValues.Max;

                // Each getter switches BalanceRatioSelector, so after these three calls the camera
                // is left with Blue selected.
                whiteBalance_R = GetWhiteBalance_R(nodeMap);
                whiteBalance_G = GetWhiteBalance_G(nodeMap);
                whiteBalance_B = GetWhiteBalance_B(nodeMap);
            }

            // If both handles were set, both branches would run and the UVC values would overwrite
            // the GenICam ones.
            if (uvcDevice != null) //UVCならWinAPIから取得できる
            {
                // Each list is ordered [min, max, current]. For example, {-13, -1, -6} gives
                // exposureTimeMin -13, exposureTimeMax -1 and exposureTime -6. A null list leaves
                // the previous values unchanged.
                double[] exposureList = uvcDevice.GetExposureList();
                if (exposureList != null)
                {
                    exposureTimeMin = exposureList[0];
                    exposureTimeMax = exposureList[1];
                    exposureTime = exposureList[2];
                }
                double[] gainList = uvcDevice.GetGainList();
                if (gainList != null)
                {
                    gainMin = gainList[0];
                    gainMax = gainList[1];
                    gain = gainList[2];
                }
                long[] frGroup;
                // frGroup is copied only when the range list is non-null. Otherwise
                // this.frameRateList keeps its earlier value.
                long[] frameRateList = uvcDevice.GetFrameRateList(out frGroup);
                if (frameRateList != null)
                {
                    framerateMin = frameRateList[0];
                    framerateMax = frameRateList[1];
                    framerate = frameRateList[2];
                    if (frGroup != null)
                    {
                        this.frameRateList = new long[frGroup.Length];
                        Array.Copy(frGroup, this.frameRateList, frGroup.Length);
                    }
                    else
                    {
                        this.frameRateList = null;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the current, minimum and maximum value of one numeric feature. The getters return
        /// (0, 0, 0) when the feature could not be read.
        /// </summary>
        private struct NodeValue
        {
            /// <summary>
            /// 設定値
            /// </summary>
            public double Value { get; }

            /// <summary>
            /// 最小値
            /// </summary>
            public double Min { get; }

            /// <summary>
            /// 最大値
            /// </summary>
            public double Max { get; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="val">設定値</param>
            /// <param name="min">最小値</param>
            /// <param name="max">最大値</param>
            public NodeValue(double val, double min, double max)
            {
                this.Value = val;
                this.Min = min;
                this.Max = max;
            }
        }

        private const string GET_EXPOSURE_MODE = "ExposureMode"; // 露出制御モードを取得するために使用
        private const string GET_EXPOSURE_TIME = "ExposureTime"; // 露出時間を取得するために使用(FloatNode)
        private const string GET_EXPOSURE_TIME_RAW = "ExposureTimeRaw"; // 露出時間を取得するために使用(IntegerNode)
        private const string GET_GAIN_SELECTOR = "GainSelector"; // ゲインを制御するコンポーネントを選択するFloatNodeの名前
        private const string GET_GAIN = "Gain"; // ゲインを取得するために使用(Floatnode)
        private const string GET_GAIN_RAW = "GainRaw"; // ゲインを取得するために使用(IntegerNode)
        private const string USER_SET_SELECTOR = "UserSetSelector"; // ユーザーセットの種類を選択するEnumerationの名前
        private const string USER_SET_TARGET = "UserSet1"; // 転送・保存先のユーザーセットの名前
        private const string GET_ACQUISITION_FRAMERATE = "AcquisitionFrameRate"; // フレームレートを取得するために使用

        // WhiteBalanceの設定/取得時に使用する定数 
        private const string BALANCERATIOSELECTOR = "BalanceRatioSelector";     // ホワイトバランスの適用色を選択するEnumerationの名前
        private const string BALANCERATIO = "BalanceRatio";                     // ホワイトバランスの値を設定するFloatNodeの名前

        /// <summary>
        /// 露出時間を取得する
        /// </summary>
        /// <param name="nodeMap">Nodemap</param>
        /// <returns>取得した値</returns>
        private static NodeValue GetExposureTime(INodeMap nodeMap)
        {
            // Writes the ExposureMode entry at position 1, counting every entry, before reading.
            // Which mode that is depends on the order of entries the camera reports.
            Enumeration(nodeMap, GET_EXPOSURE_MODE, 1); // 手動で露出設定を行うようにする
            // A float ExposureTime node takes priority, and ExposureTimeRaw is read only when it
            // is absent. A float node that exists but cannot be read gives (0, 0, 0) without
            // trying the integer node.
            if (nodeMap.GetNode<FloatNode>(GET_EXPOSURE_TIME) != null)
            {
                FloatNode floatNode = (FloatNode)nodeMap[GET_EXPOSURE_TIME];

                if (floatNode.IsReadable)
                {
                    return new NodeValue(floatNode.Value, floatNode.Minimum, floatNode.Maximum);
                }
            }
            else
            {
                IntegerNode integerNode = (IntegerNode)nodeMap[GET_EXPOSURE_TIME_RAW];
                if (integerNode.IsReadable)
                {
                    return new NodeValue(integerNode.Value, integerNode.Minimum, integerNode.Maximum);
                }
            }

            return new NodeValue(0, 0, 0);
        }

        private static NodeValue GetGain(INodeMap nodeMap)
        {
            // Selects the first GainSelector entry, so the values returned belong to that
            // component.
            Enumeration(nodeMap, GET_GAIN_SELECTOR, 0); // Gainの値を変更
            if (nodeMap.GetNode<FloatNode>(GET_GAIN) != null)
            {
                FloatNode floatNode = (FloatNode)nodeMap[GET_GAIN];

                if (floatNode.IsReadable)
                {
                    return new NodeValue(floatNode.Value, floatNode.Minimum, floatNode.Maximum);
                }
            }
            else
            {
                IntegerNode integerNode = (IntegerNode)nodeMap[GET_GAIN_RAW];
                if (integerNode.IsReadable)
                {
                    return new NodeValue(integerNode.Value, integerNode.Minimum, integerNode.Maximum);
                }
            }

            return new NodeValue(0, 0, 0);
        }

        /// <summary>
        /// フレームレートを取得する
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <returns></returns>
        private static NodeValue GetFramerate(INodeMap nodeMap)
        {
            // The same feature name is tried as a float node first and as an integer node
            // otherwise.
            if (nodeMap.GetNode<FloatNode>(GET_ACQUISITION_FRAMERATE) != null)
            {
                FloatNode floatNode = (FloatNode)nodeMap[GET_ACQUISITION_FRAMERATE];
                if (floatNode.IsReadable)
                {
                    return new NodeValue(floatNode.Value, floatNode.Minimum, floatNode.Maximum);
                }
            }
            else
            {
                IntegerNode integerNode = (IntegerNode)nodeMap[GET_ACQUISITION_FRAMERATE];
                if (integerNode.IsReadable)
                {
                    return new NodeValue(integerNode.Value, integerNode.Minimum, integerNode.Maximum);
                }
            }

            return new NodeValue(0, 0, 0);
        }

        public bool IsWhiteBalanceAvailable()
        {
            // Returns true when any one channel was read, even if the other two are -1.
            if (whiteBalance_R == -1 && whiteBalance_G == -1 && whiteBalance_B == -1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// White Balance RATIOの取得: Red
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <returns></returns>
        private static double GetWhiteBalance_R(INodeMap nodeMap)
        {
            // If the selector is missing or not available, -1 is returned without writing anything
            // to the camera. An unreadable BalanceRatio also gives -1.
            if (nodeMap.GetNode<IEnum>(BALANCERATIOSELECTOR)?.IsAvailable == true)
            {
                SetEnumeration(nodeMap, BALANCERATIOSELECTOR, "Red");
                FloatNode floatNode = (FloatNode)nodeMap[BALANCERATIO];

                if (floatNode.IsReadable)
                {
                    return floatNode.Value;
                }
            }

            return -1;
        }

        /// <summary>
        /// White Balance RATIOの取得: Green
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <returns></returns>
        private static double GetWhiteBalance_G(INodeMap nodeMap)
        {
            if (nodeMap.GetNode<IEnum>(BALANCERATIOSELECTOR)?.IsAvailable == true)
            {
                SetEnumeration(nodeMap, BALANCERATIOSELECTOR, "Green");
                FloatNode floatNode = (FloatNode)nodeMap[BALANCERATIO];

                if (floatNode.IsReadable)
                {
                    return floatNode.Value;
                }
            }

            return -1;
        }

        /// <summary>
        /// White Balance RATIOの取得: Blue
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <returns></returns>
        private static double GetWhiteBalance_B(INodeMap nodeMap)
        {
            if (nodeMap.GetNode<IEnum>(BALANCERATIOSELECTOR)?.IsAvailable == true)
            {
                SetEnumeration(nodeMap, BALANCERATIOSELECTOR, "Blue");
                FloatNode floatNode = (FloatNode)nodeMap[BALANCERATIO];

                if (floatNode.IsReadable)
                {
                    return floatNode.Value;
                }
            }

            return -1;
        }

        /// <summary>
        /// Enumerationの設定
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <param name="enumerationName"></param>
        /// <param name="valueName"></param>
        private static void SetEnumeration(INodeMap nodeMap, string enumerationName, string valueName)
        {
            IEnum iEnum = nodeMap.GetNode<IEnum>(enumerationName);
            // Sets the entry by its symbolic name. Unlike Enumeration, it does not check whether
            // the node is writable, so a failure reaches the caller.
            iEnum.StringValue = valueName;
        }

        /// <summary>
        /// Enumerationをインデックスで設定
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <param name="nodeName"></param>
        /// <param name="index"></param>
        private static void Enumeration(INodeMap nodeMap, string nodeName, int index)
        {
            // GET_NODE_NAMEによって指定されたエニュメレーションノードの名前を使用して、INodeのインターフェイスを取得する
            IEnum enumNode = nodeMap.GetNode<IEnum>(nodeName);

            // 現在の設定が変更可能かチェックする
            if (enumNode.IsWritable)
            {
                // -------------------------------------------------------------

                Program.LogWriteLine(nodeName);

                //LIST ALL ENTRIES
                for (int i = 0; i < enumNode.Entries.Length; i++)
                {
                    // Positions count every entry, available or not, so the numbers in the log
                    // match the index argument of this method.
                    IEnumEntry enumEntry = enumNode.Entries[i];

                    if (enumEntry.IsAvailable)
                    {
                        Program.LogWrite(i + " : " + enumEntry.Symbolic);

                        if (enumNode.IntValue == enumEntry.Value)
                        {
                            Program.LogWrite("(Current)");
                        }

                        Program.LogWrite(Environment.NewLine);
                    }
                }

                // SELECTING

                Program.LogWriteLine("Select : ");

                // Runs only when the node is writable; otherwise nothing is logged or changed.
                // index is a position in the full entry list, and an index past the end throws.
                // The chosen entry is converted to a string and applied with FromString.
                string selectedEnumValue = (string)enumNode.Entries[index];


                enumNode.FromString(selectedEnumValue);
            }

        }
    }
}
