/*
 * Holds the static state shared by the other parts of the live-screen form. It declares flags for
 * the stream thread, the History window, and signal and TCP/IP triggers, plus a listener socket
 * and a ManualResetEvent for waiting on asynchronous TCP work. It also keeps per-camera image
 * arrays sized by Constants.MaxCameraNum and a set of fixed lowercase keyword strings. Small types
 * round it out: SignalState, StateObject for asynchronous receives, CameraImageInfo for cloned
 * frames, and two enums.
 */
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.Drawing.Imaging;
using OpenCvSharp;


namespace FactoryDriveRecorder
{
    /// <summary>
    /// ライブ画面
    /// </summary>
    public partial class LiveScreenForm : Form
    {
        #region フィールド

        /// <summary>
        /// Streamタブのイメージ取得スレッド実行中フラグ
        /// </summary>
        public static bool getStreamFlag = true;

        /// <summary>
        /// History画面の開閉状態フラグ            
        /// </summary>
        public static bool historyFlag = false;

        /// <summary>信号によるトリガー受信フラグ</summary>
        private static bool acceptSignal = true;

        /// <summary>
        /// オプションの常時記録フォルダ設定
        /// </summary>
        public static string[] saveDeviceName = new string[Constants.MaxCameraNum];
        /// <summary>
        /// This is a single path for every camera, unlike the per-camera saveDeviceName array above
        /// it; the summary comment above that array covers both fields.
        /// </summary>
        public static string alwaysSavePath = "";

        /// <summary>
        /// TCP/IPによるトリガー受信フラグ
        /// </summary>
        private static bool tcpTriggerRecStop = false;

        /// <summary>
        /// TCP/IPによるトリガー受信スレッド開始フラグ
        /// </summary>
        private static bool isStarting = false;

        /// <summary>
        /// TCP/IPによるトリガー受信フラグ
        /// </summary>
        private static bool acceptTrigger = false;

        /// <summary>
        /// TCP/IPトリガー受信用の非同期版ソケット
        /// </summary>
        private static Socket triggerListener = null;

        /// <summary>
        /// TCP/IPのスレッド待ち
        /// </summary>
        public static ManualResetEvent allDone = new ManualResetEvent(false);
        /// <summary>
        /// 信号パスの構造体
        /// </summary>
        private struct SignalState
        {
            /// <summary>
            /// The parameter exit is stored in Ext. Because SignalState is a struct, a copy read
            /// from a field or collection is a separate value, so setting Before or Ext on that
            /// copy leaves the original unchanged.
            /// </summary>
            public SignalState(bool before, bool exit)
            {
                // Both auto-properties are assigned here because a struct constructor has to leave
                // every backing field assigned before it returns.
                this.Before = before;
                Ext = exit;
            }

            public bool Before { get; set; }
            public bool Ext { get; set; }
        }

        /// <summary>
        /// TCP/IP通信非同期版で使用するコールバックオブジェクト
        /// </summary>
        private class StateObject
        {
            /// <summary>
            /// This starts as null and is filled with the socket whose data is read into buffer, so
            /// a callback can reach both through one object.
            /// </summary>
            public Socket clientSocket = null;
            public const int BufferSize = 1024;
            /// <summary>
            /// A single receive into this array can take at most BufferSize (1024) bytes; a longer
            /// message needs more than one read.
            /// </summary>
            public byte[] buffer = new byte[BufferSize];
            public StateObject()
            { }
        }
        #endregion

        #region カメラ画像情報

        /// <summary>
        /// These keywords are all lowercase and readonly, so their values are fixed once the type
        /// is initialized.
        /// </summary>
        private static readonly string triggerStr = "trigger";
        private static readonly string recstartStr = "recstart";
        private static readonly string recstopStr = "recstop";
        private static readonly string captureStr = "capture";
        private static readonly string settingsStr = "settings";
        private static readonly string manualStr = "manual";
        private static readonly string recnameStr = "recname";
        private static readonly string recdirectoryStr = "recdirectory";
        private static readonly string triggertypeStr = "triggertype";
        private static readonly string timerStr = "timer";
        private static readonly string motionStr = "motion";
        private static readonly string masterStr = "master";
        private static readonly string signalStr = "signal";
        #endregion

        #region Property Variables

        /// <summary>
        /// プロパティのグリッド化でクリック行を取得
        /// </summary>
        public static int selectedCamIndex = -1;

        /// <summary>
        /// プロパティ展開リスト行構築終了フラグ
        /// </summary>
        public static bool clickListChange = false;
        #endregion

        #region カメラメタデータ

        /// <summary>
        /// カメラごとの画像データの保存
        /// </summary>
        public static CameraImageInfo[] camImageInfo = new CameraImageInfo[Constants.MaxCameraNum];
        /// <summary>
        /// 露光完了時点のタイムスタンプ
        /// </summary>
        public static ulong exposureTimeStamp = 0;
        #endregion

        /// <summary>
        /// カメラごとの画像データの保存
        /// </summary>
        public static CameraImageInfo[] streamList = new CameraImageInfo[Constants.MaxCameraNum];

        /// <summary>
        /// streamの画像を取得しているデバイスのデバイスインフォ
        /// </summary>
        public static string streamDeviceName = "";

        #region デリゲート定義

        /// <summary>
        /// フォーカスセットデリゲート定義
        /// </summary>
        private delegate void SetFocusDelegate();
        #endregion

        /// <summary>
        /// カメラ画像情報構造体
        /// </summary>
        public struct CameraImageInfo
        {
            public CameraImageInfo(Mat mat, bool isColor)
            {
                // Clone gives each CameraImageInfo its own copy of the pixel data, so later
                // changes to or disposal of the source Mat do not affect it. A null input is
                // stored as null instead of being cloned.
                this.Mat = (mat == null) ? null : mat.Clone();
                this.IsColor = isColor;
            }

            /// <summary>
            /// The property is get-only, but copies of this struct still share one Mat reference,
            /// so disposing the Mat through one copy affects every copy.
            /// </summary>
            public Mat Mat { get; }
            public bool IsColor { get; }
        }

        /// <summary>
        /// The underlying type is ushort, and the values 0 to 5 are set explicitly, so casts
        /// between numbers and members stay stable if members are reordered.
        /// </summary>
        public enum RecordingEvent : ushort
        {
            /// <summary>
            /// 常時記録
            /// </summary>
            always = 0,

            /// <summary>
            /// 手動取得
            /// </summary>
            manual = 1,

            /// <summary>
            /// モーション取得
            /// </summary>
            motion = 2,

            /// <summary>
            /// マスター取得
            /// </summary>
            master = 3,

            /// <summary>
            /// タイマー取得
            /// </summary>
            timer = 4,

            /// <summary>
            /// 信号取得
            /// </summary>
            signal = 5,
        }

        /// <summary>
        /// sendeventで使用
        /// </summary>
        public enum SendEvent : int
        {
            /// <summary>
            /// With recstart equal to 0, an uninitialized SendEvent (default) reads as recstart.
            /// </summary>
            recstart = 0,
            recstop = 1
        }
    }
}
