/*
 * Owns a single shared set of camera API objects: the API lifetime guard, the system, the array of
 * opened devices, and each device's remote node map. Initialize opens devices one after another
 * until opening fails, selects and loads UserSet1 on each device, and only then registers it, so
 * nodeMapRemoteList and deviceList keep the same index order. Other classes reach deviceList
 * directly through Instance. Dispose releases the devices, then the system, then the API guard,
 * and lets Initialize run again.
 */
using Beltevio.GenApiDotNET;
using Beltevio.StApiDotNET;
using System;
using System.Collections.Generic;


namespace FactoryDriveRecorder
{
    public sealed class DeviceListContoller
    {
        /// <summary>
        /// Created once, when the class is first used. The private constructor stops other code
        /// from creating a second instance.
        /// </summary>
        private static readonly DeviceListContoller instance = new DeviceListContoller();

        private const string USER_SET_SELECTOR = "UserSetSelector";     // ユーザーセットの種類を選択するEnumerationの名前
        private const string USER_SET_TARGET = "UserSet1";              // 転送・保存先のユーザーセットの名前
        private const string USER_SET_LOAD = "UserSetLoad";             // カメラのメモリにあるユーザーセットをロードするための関数名  

        //ワーニング回避のためにアクセサメソッド化
        public static DeviceListContoller Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Holds one remote node map per registered device, in the same order as deviceList.
        /// GetNodeMapRemote and SetNodeMapRemote index into this list.
        /// </summary>
        public List<INodeMap> nodeMapRemoteList;
        // Keeps the camera API initialised while system and deviceList live, until Dispose.
        private CStApiAutoInit stApiAutoInit = null;
        public CStSystem system = null;
        public CStDeviceArray deviceList = null;

        /// <summary>
        /// Set after the first Initialize whether it succeeded or not, and cleared only by Dispose.
        /// </summary>
        private bool isInitialize = false;

        /// <summary>
        /// コンストラクタ
        /// シングルトンパターンで初期化
        /// </summary>
        private DeviceListContoller()
        {
        }

        /// <summary>
        /// デバイスリスト初期化の処理
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            //成功判定
            bool flag = false;

            if (isInitialize == true)
            {//初期化済みならスキップ
                // A repeated call returns false even when the earlier call succeeded, so false
                // here does not mean the cameras are unusable.
                return flag;
            }

            //CStApiのライフタイム設定
            //Disposeまで保持する
            this.stApiAutoInit = new CStApiAutoInit();
            {
                //StApiのインスタンス化
                if (this.system == null)
                {
                    // A system or device array that is still alive is reused. After Dispose both
                    // are null and are created again.
                    this.system = new CStSystem();
                }

                //この段階でデバイス認識(networkは対象外なので後でカバー)
                if (this.deviceList == null)
                {
                    this.deviceList = new CStDeviceArray();
                }

                //NodeMapのローカル取得
                nodeMapRemoteList = new List<INodeMap>();
                try
                {
                    CStDevice device = null;

                    nodeMapRemoteList.Clear();
                    while (true)
                    {
                        try
                        {
                            // The loop ends only when this call throws.
                            device = this.system.CreateFirstStDevice();
                        }
                        catch
                        {   //失敗したら抜ける
                            if (deviceList.GetSize() == 0)
                            {
                                // With zero devices, the exception reaches the outer catch and
                                // Initialize returns false. With at least one device registered,
                                // the failure just ends the scan.
                                throw; //一つのカメラも登録できなかったらエラーを伝える
                            }
                            else
                            {
                                break; //Deviceが見つからなかったら走査終了
                            }
                        }
                        nodeMapRemoteList.Add(device.GetRemoteIStPort().GetINodeMap());

                        // Each camera loads UserSet1 before it is registered, so the settings
                        // stored on the camera take effect. A camera that cannot load it is
                        // closed and its node map dropped before the error ends the scan.
                        try
                        {
                            SetEnumeration(nodeMapRemoteList[nodeMapRemoteList.Count - 1], USER_SET_SELECTOR, USER_SET_TARGET);
                            Execute(nodeMapRemoteList[nodeMapRemoteList.Count - 1], USER_SET_LOAD);
                        }
                        catch
                        {
                            // Devices registered before this one stay in deviceList and
                            // nodeMapRemoteList, but Initialize still reports false.
                            nodeMapRemoteList.RemoveAt(nodeMapRemoteList.Count - 1);
                            device.Dispose();
                            throw;
                        }
                        this.deviceList.Register(device);
                    }
                    flag = true;
                }
                catch (Exception ex)
                {
                    Program.ErrorLogWriteLine(ex.Message);
                    Program.ErrorLogWriteLine(ex.StackTrace);

                    Program.LogWriteLine("Stream : Exception発生!!");
                }
            }

            // Success is reported only when the cameras were opened and configured without an error.
            isInitialize = true;
            return flag;
        }

        /// <summary>
        /// リソースの解放
        /// StStreamDataは不要という情報もあった
        /// </summary>
        public void Dispose()
        {
            if (this.deviceList != null)
            {
                try
                {
                    // Release errors are ignored, so the system and the API guard are still
                    // released.
                    this.deviceList.Dispose();
                }
                catch { };
                this.deviceList = null;
            }
            if (this.system != null)
            {
                try
                {
                    this.system.Dispose();
                }
                catch { };
                this.system = null;
            }
            if (this.stApiAutoInit != null)
            {
                // The API guard is released last, because the devices and the system above are
                // released while it is still active.
                this.stApiAutoInit.Dispose();
                this.stApiAutoInit = null;
            }
            isInitialize = false;
        }
        public INodeMap GetNodeMapRemote(uint idx)
        {
            // idx is the registration position. A value past the end throws from the list indexer.
            return nodeMapRemoteList[(int)idx];
        }

        public void SetNodeMapRemote(INodeMap nodeMapRemote_, uint idx)
        {
            // Replaces the stored map only and does not touch the device.
            nodeMapRemoteList[(int)idx] = nodeMapRemote_;
        }

        /// <summary>
        /// Exceptions are not caught here. Initialize relies on an exception to drop the camera
        /// that failed.
        /// </summary>
        private void SetEnumeration(INodeMap nodeMap, string enumerationName, string valueName)
        {
            IEnum iEnum = nodeMap.GetNode<IEnum>(enumerationName);
            iEnum.StringValue = valueName;
        }

        private void Execute(INodeMap nodeMap, string commandName)
        {
            ICommand iCommand = nodeMap.GetNode<ICommand>(commandName);
            iCommand.Execute();
        }
    }
}
