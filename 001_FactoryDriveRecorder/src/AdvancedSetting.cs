/*
 * Manages camera slots in the advanced settings form: it assigns a detected device to a numbered
 * slot and adjusts that slot's exposure, gain, frame rate and white balance. Slot state lives in
 * dict (slot label to device name), mirrored by index in cameraDeviceArray, and in the static
 * enabledDeviceList and five radio-button arrays indexed by slot. Registering copies the device's
 * current values into cameraDeviceArray, adds an enabledDeviceList entry and asks the owning
 * LiveScreenForm to reconnect. Choosing a slot's radio button loads the stored values into the
 * controls, clamped to the device's limits. Edits write back to the checked slot and set change
 * flags.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using Encoder = System.Drawing.Imaging.Encoder;
using Size = System.Drawing.Size;
using Bitmap = System.Drawing.Bitmap;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// 詳細設定画面
    /// </summary>
    public partial class AdvancedSetting : Form
    {            
        /// <summary>
        /// カメラ設定取得用のプロパティ名
        /// </summary>
        #region プロパティ名
        private const string GET_GAIN = "Gain";
        /// <summary>
        /// These hold the same strings as GAIN, EXPOSURE_TIME, EXPOSURE_MODE and
        /// ACQUISITION_FRAMERATE in the user-set region below. The two sets are independent
        /// constants, so renaming one without the other lets them disagree.
        /// </summary>
        private const string GET_GAIN_RAW = "GainRaw";
        private const string GET_GAIN_SELECTOR = "GainSelector";
        private const string GET_EXPOSURE_MODE = "ExposureMode";
        private const string GET_EXPOSURE_TIME = "ExposureTime";
        private const string GET_EXPOSURE_TIME_RAW = "ExposureTimeRaw";
        private const string GET_ACQUISITION_FRAMERATE = "AcquisitionFrameRate";
        #endregion
        /// <summary>
        /// トリガー取得方法
        /// </summary>
        public static string setTriggerTypeName;
        /// <summary>
        /// メインスレッドのmemberのcameraIdxをセットする
        /// </summary>
        public int previewCameraIdx;
        /// <summary>
        /// トリガー信号からの受信チェック
        /// </summary>
        public string trrigerCheckState;
        /// <summary>
        /// 登録済みのデバイスリスト
        /// </summary>
        public static List<CameraInfo> saveEnabledDeviceList;
        /// <summary>
        /// 有効なデバイスリスト
        /// </summary>
        public static List<CameraInfo> enabledDeviceList;
        /// <summary>
        /// 接続済みデバイスリスト
        /// </summary>
        public static List<CameraInfo> connectedDeviceList;        
        /// <summary>
        /// トリガー信号受信カメラを選択するラジオボタン用の配列
        /// </summary>
        private RadioButton[] triggerSignalCamera;
        /// <summary>
        /// カメラ設定を操作するラジオボタン用の配列
        /// </summary>
        private RadioButton[] cameraSelect;
        /// <summary>
        /// トリガー設定を操作するラジオボタン用の配列
        /// </summary>
        private RadioButton[] triggerCamera;
        /// <summary>
        /// 撮影日表示カメラ設定用の配列
        /// </summary>
        private RadioButton[] datetimeCamera;
        /// <summary>
        /// 入力内容表示カメラ設定用の配列
        /// </summary>
        private RadioButton[] inputCamera;
        /// <summary>
        /// タブの切り替え判定のフラグ
        /// </summary>
        private bool cameraPreviewRunning;
        /// <summary>
        /// プレビュータスクの終了判定
        /// </summary>
        private bool cameraPreviewEnd;
        /// <summary>
        /// 露光時間のより細かい調整をするためのタイマーの無効化判定
        /// </summary>
        private bool saveExposureFlag;
        /// <summary>
        /// ゲインのより細かい調整をするためのタイマーの無効化判定
        /// </summary>
        private bool saveGainFlag;
        /// <summary>
        /// フレームレートのより細かい調整をするためのタイマーの無効化判定
        /// </summary>
        private bool saveFramerateFlag;
        /// <summary>
        /// ホワイトバランスのより細かい調整をするためのタイマーの無効化判定
        /// </summary>
        private bool saveWhiteBalanceFlag;
        /// <summary>
        /// 遅延実行用のタイマーのエラー防止用カウント
        /// </summary>
        private int saveCount;

        /// <summary>
        /// 設定タブ
        /// </summary>
        private TabControl settingTab;
        /// <summary>
        /// 取得設定用のタブ
        /// </summary>
        private TabPage camera;
        /// <summary>
        /// カメラの個別設定補助テキスト
        /// </summary>
        private Label DetailSettingLabel;
        /// <summary>
        /// カメラ登録用のテキストボックス
        /// </summary>
        private GroupBox cameraRegist;
        /// <summary>
        /// 登録カメラ一覧の右クリックメニュー
        /// </summary>
        private ContextMenuStrip menu;
        /// <summary>
        /// 登録したカメラを削除するためのメニュー
        /// </summary>
        private ToolStripMenuItem 登録したカメラを削除ToolStripMenuItem;
        /// <summary>
        /// 右クック時のツールチップ表示メッセージ用の箱
        /// </summary>
        private ToolTip info;
        /// <summary>
        /// 設定に登録したカメラを表示する
        /// </summary>
        private ListBox checkRegisteredCamera;
        /// <summary>
        /// 登録するカメラを選択するコンボボックス
        /// </summary>
        private ComboBox cameraNo;
        /// <summary>
        /// 登録するカメラのボタン
        /// </summary>
        private Button registButton;
        /// <summary>
        /// 登録中のカメラ名表示ラベル
        /// </summary>
        private Label registerCameraLabel;
        /// <summary>
        /// 接続中カメラ一覧の表示ボックス
        /// </summary>
        private ListBox recognizedCameraList;
        /// <summary>
        /// 接続中カメラ一覧のラベル
        /// </summary>
        private Label recognizedCameraLabel;
        /// <summary>
        /// カメラごとの設定テキストボックス
        /// </summary>
        private GroupBox cameraIndivSetting;
        /// <summary>
        /// カメラのプレビュー画像ボックス
        /// </summary>
        private PictureBox previewLayer;
        /// <summary>
        /// StViewerを開くボタン
        /// </summary>
        private Button StViewer;
        /// <summary>
        /// 設定対象カメララベル
        /// </summary>
        private Label targetCamera;        
        /// <summary>
        /// フレームレート設定
        /// </summary>
        private NumericUpDown framerate;
        /// <summary>
        /// ホワイトバランス設定(B)
        /// </summary>
        private NumericUpDown whiteBalanceB;
        /// <summary>
        /// ホワイトバランス設定(G)
        /// </summary>
        private NumericUpDown whiteBalanceG;
        /// <summary>
        /// ホワイトバランス設定(R)
        /// </summary>
        private NumericUpDown whiteBalanceR;
        /// <summary>
        /// ホワイトバランス設定ラベル(B)
        /// </summary>
        private Label whiteBalanceBLabel;
        /// <summary>
        /// ホワイトバランス設定ラベル(G)
        /// </summary>
        private Label whiteBalanceGLabel;
        /// <summary>
        /// ホワイトバランス設定ラベル(R)
        /// </summary>
        private Label whiteBalanceRLabel;
        /// <summary>
        /// ホワイトバランス設定ラベル
        /// </summary>
        private Label whiteBalanceLabel;
        /// <summary>
        /// フレームレート表示ラベル
        /// </summary>
        private Label frameRateLabel;
        /// <summary>
        ///マイクロ秒単位変数
        /// </summary>
        private Label microSecondLabel;
        /// <summary>
        ///fps変数
        /// </summary>
        private Label fps;
        /// <summary>
        ///db変数
        /// </summary>
        private Label db;
        /// <summary>
        /// ゲイン設定
        /// </summary>
        private NumericUpDown gain;
        /// <summary>
        /// 露光時間設定
        /// </summary>
        private NumericUpDown exposureTime;
        /// <summary>
        /// ゲインラベル
        /// </summary>
        private Label GainLabel;
        /// <summary>
        /// 露光時間ラベル
        /// </summary>
        private Label exposureTimeLabel;
        /// <summary>
        /// カメラプレビュー用Worker
        /// </summary>
        private BackgroundWorker CameraPreviewWorker;
        /// <summary>
        /// 録画設定のタブ
        /// </summary>
        private TabPage recording;
        /// <summary>
        /// 常時録画エリアのテキストボックス
        /// </summary>
        private GroupBox alwaysRecordingSettingLabel;
        /// <summary>
        /// 常時録画日数設定ヘルプ
        /// </summary>
        private Label recordingDaysLabel;
        /// <summary>
        /// 常時録画日数設定ラベル
        /// </summary>
        public Label daysLabel;
        /// <summary>
        /// 常時録画日数設定
        /// </summary>
        public NumericUpDown recordingDays;
        /// <summary>
        /// 常時録画間隔ラベル
        /// </summary>
        private Label alwaysIntervalMinuteLabel;
        /// <summary>
        /// 常時録画間隔
        /// </summary>
        private NumericUpDown recordingIntervalTime;
        /// <summary>
        /// 常時録画間隔ヘルプ
        /// </summary>
        private Label recordingIntervalTimeLabel;
        /// <summary>
        /// 手動録画設定テキストボックス
        /// </summary>
        private GroupBox manualRecordingSettingLabel;
        /// <summary>
        /// 手動録画秒数設定ラベル
        /// </summary>
        public Label labelMinute;
        /// <summary>
        /// 手動録画秒数設定
        /// </summary>
        public NumericUpDown recordingMinutes;
        /// <summary>
        /// 手動録画秒数設定ヘルプ
        /// </summary>
        private Label manualRecordingTimeLabel;
        /// <summary>
        /// トリガー取得設定のタグ
        /// </summary>
        private TabPage trigger;
        /// <summary>
        /// トリガー取得条件のテキストボックス
        /// </summary>
        private GroupBox detectionConditionTrigger;
        /// <summary>
        /// トリガー(録画取得)のテキスト表示
        /// </summary>
        private Label recieveTriggerLabel;
        /// <summary>
        /// 録画対象選択テキストボックス
        /// </summary>
        private GroupBox recordingTarget;
        /// <summary>
        /// 全数選択
        /// </summary>
        private RadioButton allCameras;
        /// <summary>
        /// 録画対象選択
        /// </summary>
        private RadioButton onlyCameraEvent;
        /// <summary>
        /// イベント信号選択テキストボックス
        /// </summary>
        private GroupBox eventSignal;
        /// <summary>
        /// トリガーチェック
        /// </summary>
        public RadioButton triggerSignalCheck;
        /// <summary>
        /// マスター画像比較チェック
        /// </summary>
        public RadioButton masterComparisonCheck;
        /// <summary>
        /// 動体検知
        /// </summary>
        public RadioButton motionDetectionCheck;
        /// <summary>
        /// 時間トリガー
        /// </summary>
        public RadioButton timeTriggerCheck;
        /// <summary>
        /// イベント時間テキストボックス
        /// </summary>
        private GroupBox recordingTime;
        /// <summary>
        /// 録画時間終了ラベル
        /// </summary>
        private Label afterLabel;
        /// <summary>
        /// 録画時間終了
        /// </summary>
        private NumericUpDown afterTime;
        /// <summary>
        /// 録画時間開始ラベル
        /// </summary>
        private Label beforeLabel;
        /// <summary>
        /// 録画時間開始
        /// </summary>
        private NumericUpDown beforeTime;
        /// <summary>
        /// 検知条件選択基準テキストボックス
        /// </summary>
        private GroupBox detectionCondition;
        /// <summary>
        /// 共通設定テキストボックス
        /// </summary>
        private GroupBox commonSetting;
        /// <summary>
        /// 判定間隔時間単位ラベル
        /// </summary>
        private Label secondLabel;
        /// <summary>
        /// 判定間隔時間設定
        /// </summary>
        private NumericUpDown detectionInterval;
        /// <summary>
        /// 判定間隔時間ラベル
        /// </summary>
        private Label detectionIntervalLabel;
        /// <summary>
        /// 個別設定テキストボックス
        /// </summary>
        private GroupBox indivSetting;
        /// <summary>
        /// マスター画像比較時の面積率単位ラベル
        /// </summary>
        private Label percentLabel;
        /// <summary>
        /// マスター画像比較時の面積率
        /// </summary>
        private NumericUpDown detectDifferenceAreaRatio;
        /// <summary>
        /// マスター画像比較時の面積率ラベル
        /// </summary>
        private Label differenceAreaRatioLabel;
        /// <summary>
        /// マスター画像読み込みボタン
        /// </summary>
        private Button masterPathButton;
        /// <summary>
        /// マスター画像パスの表示
        /// </summary>
        private TextBox masterPath;
        /// <summary>
        /// マスター画像パスラベル
        /// </summary>
        private Label masterPathLabel;
        /// <summary>
        /// マスター画像比較時の比較指標判定ラベル単位
        /// </summary>
        private Label label1;
        /// <summary>
        /// 検知差分
        /// </summary>
        private NumericUpDown detectionDifference;
        /// <summary>
        /// 検知差分ラベル
        /// </summary>
        private Label detectionDifferenceLabel;
        /// <summary>
        /// 検知比較指標しきい値比率
        /// </summary>
        private NumericUpDown detectionPoint;
        /// <summary>
        /// 検知比較指標しきい値比率ラベル
        /// </summary>
        private Label detectionPointLabel;
        /// <summary>
        /// マスター画像比較の比較指標しきい値比率を検知する
        /// </summary>
        private Button settingPointDifferenceButton;
        /// <summary>
        /// マスター画像比較の比較指標判定の時間ラベル
        /// </summary>
        private Label countLabel;
        /// <summary>
        /// トリガー信号を検知した時間を設定するテキストボックス
        /// </summary>
        private GroupBox triggerEventTime;
        /// <summary>
        /// トリガー信号を検知する時間の単位ラベル(分)
        /// </summary>
        private Label minuteLabel;
        /// <summary>
        /// トリガー信号を検知する時間の設定
        /// </summary>
        private NumericUpDown minute;
        /// <summary>
        /// トリガー信号を検知する時間の単位ラベル(時間)
        /// </summary>
        private Label hourLabel;
        /// <summary>
        /// トリガー信号を検知する時間の設定
        /// </summary>
        private NumericUpDown hour;
        /// <summary>
        /// 保存設定のタグ
        /// </summary>
        private TabPage save;
        /// <summary>
        /// 動画保存先のテキストボックス
        /// </summary>
        private GroupBox videoSavingPath;
        /// <summary>
        /// 動画保存先選択ボタン
        /// </summary>
        private Button moviePathButton;
        /// <summary>
        /// 動画保存先のパス
        /// </summary>
        public TextBox videoSavingFolder;
        /// <summary>
        /// 動画保存先パスのラベル
        /// </summary>
        private Label videoSavingFolderLabel;
        /// <summary>
        /// 動画ファイル名
        /// </summary>
        private TextBox videoFileName;
        /// <summary>
        /// 動画保存先ファイル名のラべル
        /// </summary>
        private Label videoSavingNameLabel;
        /// <summary>
        /// 画像保存先のテキストボックス
        /// </summary>
        private GroupBox imageSavingPath;
        /// <summary>
        /// 画像ファイルの保存場所
        /// </summary>
        public TextBox imageSavingFolder;
        /// <summary>
        /// 画像ファイル保存場所選択ボタン
        /// </summary>
        private Button imagePathButton;
        /// <summary>
        /// 画像ファイル名
        /// </summary>
        private TextBox imageFileName;
        /// <summary>
        /// 画像の保存場所のラべル
        /// </summary>
        private Label imageSavingFolderLabel;
        /// <summary>
        /// 画像ファイル名のラベル
        /// </summary>
        private Label imageSavingNameLabel;
        /// <summary>
        /// 画像の拡張子のラベル
        /// </summary>
        private Label imageSavingTypeLabel;
        /// <summary>
        /// 保存する画像の拡張子の選択
        /// </summary>
        private DomainUpDown imageType;
        /// <summary>
        /// HTML保存先のテキストボックス
        /// </summary>
        private GroupBox HTMLSavingPath;
        /// <summary>
        /// HTML保存先選択ボタン
        /// </summary>
        private Button HTMLPathButton;
        /// <summary>
        /// HTML保存先のパス
        /// </summary>
        public TextBox HTMLSavingFolder;
        /// <summary>
        /// HTML保存先パスのラベル
        /// </summary>
        private Label HTMLSavingFolderLabel;
        /// <summary>
        /// 通信設定のタグ
        /// </summary>
        private TabPage connect;
        /// <summary>
        /// TCP入力側の受信IPアドレス設定のテキストボックス
        /// </summary>
        private GroupBox TCPInputSetting;
        /// <summary>
        /// TCP入力側の受信ポート番号
        /// </summary>
        private NumericUpDown recievePortNumber;
        /// <summary>
        /// TCP入力側の受信ポート番号ラベル
        /// </summary>
        private Label recievePortNumberLabel;
        /// <summary>
        /// TCP出力側の送信設定のテキストボックス
        /// </summary>
        private GroupBox TCPOutputSetting;
        /// <summary>
        /// TCP出力側の送信ポート番号
        /// </summary>
        private NumericUpDown sendPortNumber;
        /// <summary>
        /// TCP出力側の送信IPアドレス
        /// </summary>
        private TextBox IPAddress;
        /// <summary>
        /// TCP出力側の送信ポート番号ラベル
        /// </summary>
        private Label sendPortNumberLabel;
        /// <summary>
        /// TCP出力側の送信IPアドレスラベル
        /// </summary>
        private Label IPAddressLabel;
        /// <summary>
        /// 起動時の設定のタグ
        /// </summary>
        private TabPage startup;
        /// <summary>
        /// 起動時の言語切り替えボタン
        /// </summary>
        private GroupBox languageSetting;
        /// <summary>
        /// 英語
        /// </summary>
        private RadioButton english;
        /// <summary>
        /// 日本語
        /// </summary>
        private RadioButton japanese;
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        public Button cancelButton;
        /// <summary>
        /// 適用ボタン
        /// </summary>
        public Button applyButton;
        /// <summary>
        /// 撮影日時の表示位置選択
        /// </summary>
        private ComboBox dateTimePosition;
        /// <summary>
        /// 撮影日時表示設定のテキストボックス
        /// </summary>
        private GroupBox DateTimeSetting;
        /// <summary>
        /// 撮影日時表示のカメラ指定ラベル
        /// </summary>
        private Label dateTime_cameraLabel;
        /// <summary>
        /// 撮影日時の表示サイズ指定
        /// </summary>
        private NumericUpDown dateTimeScale;
        /// <summary>
        /// 撮影日時の表示サイズラベル
        /// </summary>
        private Label dateTimeScaleLabel;
        /// <summary>
        /// 撮影日時の表示位置ラベル
        /// </summary>
        private Label dateTimePositionLabel;
        /// <summary>
        /// 撮影日時の文字色ラベル
        /// </summary>
        private Label dateTimeColorLabel;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera8;
        /// <summary>
        /// 撮影日時の文字色表示ボックス
        /// </summary>
        private PictureBox colorBoxDateTime;
        /// <summary>
        /// 撮影日時の表示の文字色選択ボタン
        /// </summary>
        private Button colorDateTime;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera7;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera6;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera5;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera4;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera3;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera2;
        /// <summary>
        /// 撮影日時のカメラ指定を設定
        /// </summary>
        private RadioButton dateTime_camera1;
        /// <summary>
        /// 起動時録画設定のテキストボックス
        /// </summary>
        private GroupBox recordingAtStartupSetting;
        /// <summary>
        /// 起動時に録画開始のチェックボックス
        /// </summary>
        private CheckBox recordingAtStartup;
        /// <summary>
        /// 入力内容表示のテキストボックス
        /// </summary>
        private GroupBox inputShow;
        /// <summary>
        /// 入力内容表示のカメラ指定ラベル
        /// </summary>
        private Label input_cameraLabel;
        /// <summary>
        /// 入力内容表示の表示サイズ
        /// </summary>
        private NumericUpDown inputScale;
        /// <summary>
        /// 入力内容表示の表示サイズラベル
        /// </summary>
        private Label inputScaleLabel;
        /// <summary>
        /// 入力内容表示に追加する文字列
        /// </summary>
        private TextBox inputAddString;
        /// <summary>
        /// 入力内容表示のラベル
        /// </summary>
        private Label label2;
        /// <summary>
        /// 入力内容表示のポート選択
        /// </summary>
        private ComboBox inputPort;
        /// <summary>
        /// 入力内容表示のポート選択ラベル
        /// </summary>
        private Label inputPortLabel;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera5;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera4;
        /// <summary>
        /// 入力内容表示の文字色ラベル
        /// </summary>
        private Label inputColorLabel;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera6;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera3;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera8;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera7;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera2;
        /// <summary>
        /// 入力内容表示の表示位置ラベル
        /// </summary>
        private Label inputPositionLabel;
        /// <summary>
        /// カメラ指定ラジオボタン
        /// </summary>
        private RadioButton input_camera1;
        /// <summary>
        /// 入力内容表示の色ボックス
        /// </summary>
        private PictureBox colorBoxInput;
        /// <summary>
        /// 入力内容表示の表示位置選択
        /// </summary>
        private ComboBox inputPosition;
        /// <summary>
        /// 入力内容表示の文字色選択ボタン
        /// </summary>
        private Button colorInput;
        /// <summary>
        /// 撮影日時の文字色選択ダイアログ
        /// </summary>
        private ColorDialog colorDialogDateTime;
        /// <summary>
        /// 入力内容表示の文字色選択ダイアログ
        /// </summary>
        private ColorDialog colorDialogInput;
        /// <summary>
        /// 受信IPアドレスの指定コンボボックス
        /// </summary>
        private ComboBox recieveIPAddress;
        /// <summary>
        /// 受信IPアドレスラベル
        /// </summary>
        private Label recieveIPLabel;
        /// <summary>
        /// カメラの種類
        /// </summary>
        private GroupBox cameraKind;
        /// <summary>
        /// UVCカメラ
        /// </summary>
        private RadioButton uvc;
        /// <summary>
        /// GigE/USBカメラ
        /// </summary>
        private RadioButton gigeUSB;
        /// <summary>
        /// UVCカメラのフレームレート選択
        /// </summary>
        private ComboBox uvcFramerate;
        /// <summary>
        /// 撮影日時の文字色調整
        /// </summary>
        private TrackBar dateTimeColorTrack;
        /// <summary>
        /// 入力内容表示の文字色調整
        /// </summary>
        private TrackBar inputTrack;
        private Button signalTriggerSettings;
        #region ユーザセット関連名
        /// <summary>
        /// ユーザーセットセレクタ名
        /// </summary>
        private const string USER_SET_SELECTOR = "UserSetSelector";
        /// <summary>
        /// ユーザーセット名1
        /// </summary>
        private const string USER_SET_TARGET = "UserSet1";
        /// <summary>
        /// ユーザーセットデフォルト名
        /// </summary>
        private const string USER_SET_DEFAULT = "UserSetDefault";
        /// <summary>
        /// ユーザーセットセーブ名
        /// </summary>
        private const string USER_SET_SAVE = "UserSetSave";
        /// <summary>
        /// UserSetDefaultSelector
        /// </summary>
        private const string USER_SET_DEFAULT_SELECTOR = "UserSetDefaultSelector";
        /// <summary>
        /// AcquisitionFrameRate
        /// </summary>
        private const string ACQUISITION_FRAMERATE = "AcquisitionFrameRate";
        /// <summary>
        /// Gain
        /// </summary>
        private const string GAIN = "Gain";
        /// <summary>
        /// ExposureTime
        /// </summary>
        private const string EXPOSURE_TIME = "ExposureTime";
        /// <summary>
        /// ExposureMode
        /// </summary>
        private const string EXPOSURE_MODE = "ExposureMode";
        /// <summary>
        /// BalanceRatioSelector
        /// </summary>
        private const string BALANCERATIOSELECTOR = "BalanceRatioSelector";
        /// <summary>
        /// BalanceRatio　
        /// </summary>
        private const string BALANCERATIO = "BalanceRatio";
        #endregion

        /// <summary>
        /// カメラ選択のチェック判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cameraSelect_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being set.
            // Returning when Checked is false means a slot switch loads settings once, for the
            // newly selected slot only.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            Program.LogWriteLine("カメラ設定において" + ((RadioButton)sender).Name + "が選択されました");
            CameraIndividualEnabled(true);
            // The slot number is the radio button's TabIndex, so each cameraSelect button must
            // carry its slot's TabIndex (0 for the first camera) for the right cameraDeviceArray
            // entries to be read. The controls are enabled before their ranges and values are
            // assigned.
            cameraSettingCall(((RadioButton)sender).TabIndex);
        }

        /// <summary>
        /// カメラ設定を呼び出す
        /// </summary>
        /// <param name="cameraNo"></param>
        private void cameraSettingCall(int cameraNo)
        {
            // previewCameraIdx is updated before the range check, so even a number that is then
            // rejected becomes the preview index.
            previewCameraIdx = cameraNo;
            if (cameraNo < Constants.MaxCameraNum)
            {
                try
                {
                    // The shown values come from cameraDeviceArray, the per-slot store written by
                    // registration and the ValueChanged handlers. An enabled device, when there is
                    // one, supplies only limits and fallback values.
                    Decimal initExposureTimeValue = cameraDeviceArray.ExposureTime[cameraNo];
                    Decimal initGainValue = cameraDeviceArray.Gain[cameraNo];
                    Decimal initFramerateValue = cameraDeviceArray.Framerate[cameraNo];
                    CameraInfo selectedDevice = getEnableCamera(cameraNo);
                    // With no enabled device for the slot, each control is pinned so that Minimum,
                    // Maximum and Value all equal the stored number. This shows the value but
                    // leaves no room to change it. NumericUpDown drags the other bound along when
                    // Minimum and Maximum cross, so setting Maximum first still ends with both
                    // equal and Value in range.
                    if (selectedDevice == null)
                    {
                        exposureTime.Maximum = initExposureTimeValue;
                        exposureTime.Minimum = initExposureTimeValue;
                        exposureTime.Value = initExposureTimeValue;
                        gain.Maximum = initGainValue;
                        gain.Minimum = initGainValue;
                        gain.Value = initGainValue;
                        framerate.Maximum = initFramerateValue;
                        framerate.Minimum = initFramerateValue;
                        framerate.Value = initFramerateValue;
                        // The UVC frame-rate combo box only receives the stored number as text; it
                        // has no range to pin.
                        uvcFramerate.Text = initFramerateValue.ToString();
                    }
                    else
                    {
                        // 設定値の範囲の初期化
                        exposureTime.Minimum = (decimal)selectedDevice.exposureTimeMin;
                        // Minimum is set before Maximum, and each assignment clamps the current
                        // Value into the new range. The range changes themselves therefore never
                        // put Value outside it.
                        exposureTime.Maximum = (decimal)selectedDevice.exposureTimeMax;
                        // The stored exposure is kept only if it lies within the device's limits;
                        // otherwise the device's current exposure is shown. Example: limits 20 to
                        // 1000000 and a stored 10 show selectedDevice.exposureTime instead.
                        exposureTime.Value = (initExposureTimeValue <= exposureTime.Maximum && initExposureTimeValue >= exposureTime.Minimum) ? initExposureTimeValue : (decimal)selectedDevice.exposureTime;
                        gain.Minimum = (decimal)selectedDevice.gainMin;
                        gain.Maximum = (decimal)selectedDevice.gainMax;
                        // Gain follows the same rule: the stored value is kept inside the device's
                        // limits, and the device's current gain is used outside them.
                        gain.Value = (initGainValue <= gain.Maximum && initGainValue >= gain.Minimum) ? initGainValue : (decimal)selectedDevice.gain;
                        // The frame-rate range and value are handed to setFramerateConfig and
                        // setUVCFramerateListConfig, together with the slot's stored frame rate.
                        setFramerateConfig(framerate, selectedDevice, cameraDeviceArray.Framerate[cameraNo]);
                        setUVCFramerateListConfig(uvcFramerate, selectedDevice, cameraDeviceArray.Framerate[cameraNo]);
                    }
                    // ホワイトバランスの設定は表示/非表示のみ
                    if (Properties.Settings.Default.gigeUSB &&
                        selectedDevice != null &&
                        selectedDevice.IsWhiteBalanceAvailable())
                    {
                        // White balance is shown only when the gigeUSB setting is on, a device is
                        // enabled for the slot and it reports support. Otherwise the three
                        // controls are hidden and keep whatever values they had.
                        WhiteBalanceVisible(true);
                        whiteBalanceR.Value = cameraDeviceArray.WhiteBalance_R[cameraNo];
                        whiteBalanceG.Value = cameraDeviceArray.WhiteBalance_G[cameraNo];
                        whiteBalanceB.Value = cameraDeviceArray.WhiteBalance_B[cameraNo];
                    }
                    else
                    {
                        WhiteBalanceVisible(false);
                    }
                    // This runs after either branch has fixed framerate's range, so it sees the
                    // final Minimum and Maximum.
                    OverwriteNumericUpDownRange(frameRateLabel, framerate);
                }
                catch (Exception ex)
                {
                    // Any exception above is logged with its stack trace, for example an index
                    // outside cameraDeviceArray or a Value outside a control's range
                    // (NumericUpDown throws ArgumentOutOfRangeException). The controls then drop
                    // to their minimums, the UVC text becomes "1" and white balance becomes zero.
                    Program.ErrorLogWriteLine(ex.Message);
                    Program.ErrorLogWriteLine(ex.StackTrace);
                    // any error -> set values to min
                    exposureTime.Value = exposureTime.Minimum;
                    gain.Value = gain.Minimum;
                    framerate.Value = framerate.Minimum;
                    uvcFramerate.Text = "1";
                    whiteBalanceR.Value = 0;
                    whiteBalanceG.Value = 0;
                    whiteBalanceB.Value = 0;
                }
            }
            else
            {
                // Numbers at or above Constants.MaxCameraNum only produce a log line; the controls
                // keep what they showed before.
                Program.LogWriteLine(
                    String.Format("想定していないカメラ番号 {0}が通知されました", cameraNo));
            }
            // The form is repainted whether the slot was loaded, fell back after an error, or was
            // rejected.
            this.Refresh();
        }

        /// <summary>
        /// 読み込むカメラデバイスを設定
        /// </summary>
        private void cameraDeviceLoad()
        {
            // Null names become empty strings, so an unregistered slot is always "" rather than
            // null. registButton_Click tests for "" to tell a free slot from an occupied one, and
            // ContainsValue compares against these strings.
            for (int i = 0; i < cameraDeviceArray.DeviceName.Length; i++)
            {
                if (cameraDeviceArray.DeviceName[i] == null)
                {
                    cameraDeviceArray.DeviceName[i] = "";
                    continue;
                }
            }
            // Keys are the resource prefix followed by the 1-based slot number, so index 0 maps to
            // prefix + "1" and, with eight slots, index 7 maps to prefix + "8". Other methods look
            // up dict by cameraNo.SelectedItem but index arrays by cameraNo.SelectedIndex, so the
            // combo box's Nth item must be exactly the key built here for index N. DeviceName
            // needs at least MaxCameraNum entries.
            for (int i = 0; i < Constants.MaxCameraNum; i++)
            {
                string str = Properties.Resources.cameraDeviceLoad_msg1 + (i + 1).ToString();
                // The indexer overwrites existing keys, so calling this again refreshes dict from
                // DeviceName instead of failing on duplicates.
                dict[str] = cameraDeviceArray.DeviceName[i];
            }
        }

        /// <summary>
        /// 新規のカメラ登録処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void registButton_Click(object sender, EventArgs e)
        {
            // Registration needs a detected device selected in recognizedCameraList; the target
            // slot comes from cameraNo.
            if (recognizedCameraList.SelectedItem == null)
            {
                Program.LogWriteLine("登録するデバイスが未選択。");
                return;
            }
            // flag becomes true only when the slot was actually assigned or overwritten.
            // Everything after the try block runs only then: copying device values, updating
            // enabledDeviceList and requesting a reconnect. An exception inside the try is logged
            // and leaves flag as it stood at that moment.
            bool flag = false;
            try
            {

                // 指定したカメラのシリアルを参照するための処理
                if (dict.ContainsKey((string)cameraNo.SelectedItem))
                {
                    // ContainsValue checks every slot, including the chosen one. A device already
                    // held by any slot is refused: a tooltip is shown for 5000 ms at (400, 62) and
                    // nothing changes, so this path never puts one device into two slots.
                    if (dict.ContainsValue((string)recognizedCameraList.SelectedItem))
                    {
                        // 指定したカメラデバイスが既に登録されている時の処理
                        info.Show(Properties.Resources.registButton_Click_msg1, this, new System.Drawing.Point(400, 62), 5000); // 5000 == 5sec
                        Program.LogWriteLine("指定したカメラデバイスは選択中のカメラもしくはそれ以外のカメラに既に登録されています");
                    }
                    else
                    {
                        // An empty string marks a free slot (see cameraDeviceLoad). Any other
                        // value means a different device occupies the slot, and replacing it needs
                        // confirmation.
                        if (dict[(string)cameraNo.SelectedItem] == "")
                        {
                            // 新規登録
                            checkRegisteredCamera.Items.Clear();
                            // The name is written into dict and into DeviceName at the same index.
                            // The list box is left showing only the new name.
                            dict[(string)cameraNo.SelectedItem] = (string)recognizedCameraList.SelectedItem;
                            cameraDeviceArray.DeviceName[cameraNo.SelectedIndex] = dict[(string)cameraNo.SelectedItem];
                            checkRegisteredCamera.Items.Add(dict[(string)cameraNo.SelectedItem]);
                            Program.LogWriteLine(cameraDeviceArray.DeviceName[cameraNo.SelectedIndex] + ":" + dict[(string)cameraNo.SelectedItem]);
                            // Enabling the slot's button in all five radio arrays assumes every
                            // array is indexed by slot in the same order as cameraNo's items.
                            triggerSignalCamera[cameraNo.SelectedIndex].Enabled = true;
                            cameraSelect[cameraNo.SelectedIndex].Enabled = true;
                            triggerCamera[cameraNo.SelectedIndex].Enabled = true;
                            datetimeCamera[cameraNo.SelectedIndex].Enabled = true;
                            inputCamera[cameraNo.SelectedIndex].Enabled = true;
                            // If this slot is already chosen as the trigger-signal receiver,
                            // triggerReceiveDeviceName is switched to the newly registered device.
                            if (triggerSignalCamera[cameraNo.SelectedIndex].Checked)
                            {
                                triggerReceiveDeviceName = dict[(string)cameraNo.SelectedItem];
                            }
                            // If this slot is already the selected one for camera settings or
                            // trigger settings, that group of controls is enabled now.
                            if (cameraSelect[cameraNo.SelectedIndex].Checked)
                            {
                                CameraIndividualEnabled(true);
                            }
                            if (triggerCamera[cameraNo.SelectedIndex].Checked)
                            {
                                TriggerIndividualEnabled(true);
                            }
                            flag = true;
                        }
                        else
                        {
                            // cameraPreviewRunning is cleared while the modal confirmation is open
                            // and set back to true as soon as it closes, whatever the answer.
                            cameraPreviewRunning = false;
                            // 上書き確認ダイアログ
                            DialogResult ret = MessageBox.Show(
                                Properties.Resources.registButton_Click_msg2_1 + Environment.NewLine + Properties.Resources.registButton_Click_msg2_2,
                                Properties.Resources.registButton_Click_msg3,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // This line is logged before the answer is checked, so it also appears
                            // when the user declines.
                            Program.LogWriteLine("既にカメラが登録されているため上書きします");
                            cameraPreviewRunning = true;
                            // Yes repeats the new-registration steps, except that the camera and
                            // trigger setting groups are not re-enabled. No returns at once: dict,
                            // the arrays and enabledDeviceList stay unchanged and no reconnect is
                            // requested.
                            if (ret == DialogResult.Yes)
                            {
                                //Yesは上書きする
                                checkRegisteredCamera.Items.Clear();
                                dict[(string)cameraNo.SelectedItem] = (string)recognizedCameraList.SelectedItem;
                                cameraDeviceArray.DeviceName[cameraNo.SelectedIndex] = dict[(string)cameraNo.SelectedItem];
                                checkRegisteredCamera.Items.Add(dict[(string)cameraNo.SelectedItem]);
                                Program.LogWriteLine(cameraDeviceArray.DeviceName[cameraNo.SelectedIndex] + ":" + dict[(string)cameraNo.SelectedItem]);
                                triggerSignalCamera[cameraNo.SelectedIndex].Enabled = true;
                                cameraSelect[cameraNo.SelectedIndex].Enabled = true;
                                triggerCamera[cameraNo.SelectedIndex].Enabled = true;
                                datetimeCamera[cameraNo.SelectedIndex].Enabled = true;
                                inputCamera[cameraNo.SelectedIndex].Enabled = true;
                                if (triggerSignalCamera[cameraNo.SelectedIndex].Checked)
                                {
                                    triggerReceiveDeviceName = dict[(string)cameraNo.SelectedItem];
                                }
                                flag = true;
                            }
                            else
                            {
                                // Noは上書きしない
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // A selection that is not one of dict's slot keys is only logged, and flag
                    // stays false.
                    Program.LogWriteLine("カメラ１～カメラ８以外の値を選択しているため、カメラの登録ができません");
                }
            }
            catch (Exception ex)
            {
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }
            if (flag)
            {
                // deviceExposure holds the connected device whose name matches the registered one.
                // It stays null if that device is missing from the combined GigE/USB and UVC list,
                // which skips both the control refresh and the enabledDeviceList update below.
                CameraInfo deviceExposure = null;
                // 各カメラ設定を呼び出す
                foreach (CameraInfo info in CameraInfo.getConnectedDeviceInfoList(DeviceListContoller.Instance.deviceList, UvcDeviceListContoller.Instance.deviceList))
                {
                    // Inside these loops the name info refers to the CameraInfo loop variable,
                    // which hides the ToolTip field of the same name.
                    if (dict[(string)cameraNo.SelectedItem].Equals(info.deviceName))
                    {
                        deviceExposure = info;
                        cameraDeviceArray.ExposureTime[cameraNo.SelectedIndex] = (decimal)info.exposureTime;
                        cameraDeviceArray.Gain[cameraNo.SelectedIndex] = (decimal)info.gain;
                        // Frame rates above 60 are capped before storing. The cap is written into
                        // info itself, and deviceExposure refers to that same object. Example: a
                        // device reporting 120 fps stores 60 as this slot's Framerate.
                        if (info.framerate > 60d)
                        {
                            info.framerate = 60d;
                        }
                        cameraDeviceArray.Framerate[cameraNo.SelectedIndex] = (decimal)info.framerate;
                        cameraDeviceArray.WhiteBalance_R[cameraNo.SelectedIndex] = (decimal)info.whiteBalance_R;
                        cameraDeviceArray.WhiteBalance_G[cameraNo.SelectedIndex] = (decimal)info.whiteBalance_G;
                        cameraDeviceArray.WhiteBalance_B[cameraNo.SelectedIndex] = (decimal)info.whiteBalance_B;

                        // 設定項目を押下可にする
                        SetCameraSettingsEnable(true, deviceExposure);
                        // When no device is enabled yet, sameInstallCheck stays true only if every
                        // non-empty slot in dict holds this same device name. Example: slots {"",
                        // "A", ""} while registering A give true; {"B", "A", ""} give false. When
                        // true, this slot's camera-settings and trigger-settings buttons are
                        // checked, which raises their CheckedChanged events.
                        if (enabledDeviceList.Count == 0)
                        {
                            // 登録がなくてせっていが１つ目の場合カメラ設定を押下可にする
                            // 形式上登録する
                            // 接続されたデバイスを確認する
                            bool sameInstallCheck = true;
                            foreach (string values in dict.Values)
                            {
                                if (values != string.Empty && !values.Equals(info.deviceName))
                                {
                                    // 指定されたデバイスが他に設定されていない
                                    sameInstallCheck = false;
                                    break;
                                }
                            }
                            if (sameInstallCheck)
                            {
                                // 今まで設定されたカメラがない場合
                                // トリガーを受け取るカメラ設定をチェックする
                                cameraSelect[cameraNo.SelectedIndex].Checked = true;
                                triggerCamera[cameraNo.SelectedIndex].Checked = true;
                            }
                        }
                        // Only the first connected device with a matching name is used.
                        break;
                    }
                }
                // The controls are refreshed only when the registered slot is the one currently
                // checked in the camera settings group; otherwise they keep showing the other
                // slot. The exposure and gain passed in are the values just copied from the
                // device.
                if (deviceExposure != null && cameraNo.SelectedIndex == checkCameraNo())
                {
                    updateCameraSetings(deviceExposure, cameraDeviceArray.ExposureTime[cameraNo.SelectedIndex], cameraDeviceArray.Gain[cameraNo.SelectedIndex]);
                    // A device that cannot run below 60 fps gets a framerate minimum of 60 and a
                    // "60" entry in the UVC list, matching the 60 fps cap applied when storing.
                    if (deviceExposure.framerateMin > 60d)
                    {
                        // 最低フレームレートが60以上の場合には60以下にしない
                        framerate.Minimum = 60m;
                        uvcFramerate.Items.Add("60");
                        OverwriteNumericUpDownRange(frameRateLabel, framerate);
                    }
                    // Rounding is MidpointRounding.AwayFromZero, so 30.5 fps becomes 31 rather
                    // than the banker's-rounding result of 30.
                    framerate.Value = (decimal)Math.Round(deviceExposure.framerate, MidpointRounding.AwayFromZero);
                    uvcFramerate.Text = deviceExposure.framerate.ToString("0");

                }
                // cameraPreviewRunning is held false across the enabledDeviceList update and the
                // reconnect request, then set back to true.
                cameraPreviewRunning = false;
                this.Refresh();
                if (deviceExposure != null)
                {
                    // 有効なデバイスの一つ目のみ登録
                    // 登録するカメラが参照できたかの判定
                    string devicename = deviceExposure.deviceName;
                    // The connected list is read again and the device matched by name before
                    // enabledDeviceList is changed.
                    foreach (CameraInfo info in CameraInfo.getConnectedDeviceInfoList(DeviceListContoller.Instance.deviceList, UvcDeviceListContoller.Instance.deviceList))
                    {
                        if (devicename.Equals(info.deviceName))
                        {
                            // 有効なデバイスに下記で設定する情報を登録しておく
                            // デバイスの削除処理
                            foreach (CameraInfo dev in enabledDeviceList)
                            {
                                // At most one existing entry for this slot is removed. The break
                                // ends the foreach right after Remove, which is required because
                                // continuing to enumerate a List after changing it throws
                                // InvalidOperationException.
                                if (dev.index == cameraNo.SelectedIndex)
                                {
                                    enabledDeviceList.Remove(dev);
                                    break;
                                }
                            }
                            // A new CameraInfo built from the device and the slot index replaces
                            // the removed entry, leaving one entry for the slot.
                            enabledDeviceList.Add(new CameraInfo(info, cameraNo.SelectedIndex));
                            // After this line the owner is asked to reconnect cameras. The cast
                            // requires Owner to be a LiveScreenForm or null.
                            Program.LogWriteLine("有効なデバイス: " + info.deviceName);
                            break;
                        }
                    }
                    // カメラ接続ボタン処理
                    LiveScreenForm.CallCameraReConnect((LiveScreenForm)Owner);
                }
                // settingEnable runs after each completed registration, once cameraPreviewRunning
                // is true again.
                cameraPreviewRunning = true;
                //プレビューに必要
                settingEnable();
            }
        }

        /// <summary>
        /// 選択状態で表示を切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cameraNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Registration is allowed only for slot positions below the number of connected
            // devices. Example: with two connected devices, only slot indexes 0 and 1 enable
            // registButton.
            if (cameraNo.SelectedIndex < connectedDeviceList.Count)
            {
                registButton.Enabled = true;
            }
            else
            {
                registButton.Enabled = false;
            }
            checkRegisteredCamera.Items.Clear();
            // The list box is reset to the slot's registered name, which is "" for a free slot
            // once cameraDeviceLoad has run.
            checkRegisteredCamera.Items.Add(dict[(string)cameraNo.SelectedItem]);
        }

        /// <summary>
        /// 設定中のtabIndexを取得する
        /// </summary>
        /// <returns></returns>
        public int checkCameraNo()
        {
            // The checked button's TabIndex is the slot index that the handlers below use for
            // cameraDeviceArray; the result is 0 when the group holds no radio buttons. Single
            // throws InvalidOperationException if none or more than one is checked, so callers
            // depend on a slot being selected whenever the group has buttons.
            if (cameraIndivSetting.Controls.OfType<RadioButton>().Count() > 0)
            {
                RadioButton radioButton = cameraIndivSetting.Controls.OfType<RadioButton>()
                      .Single(rb => rb.Checked);
                return radioButton.TabIndex;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// The edited exposure is copied into the slot currently checked in cameraIndivSetting, and
        /// saveExposureFlag is set; nothing is sent to the device here. When attached to
        /// ValueChanged, this also runs for Value assignments made by code, such as those in
        /// cameraSettingCall, and stores them into the slot checked at that moment.
        /// </summary>
        private void exposureTime_ValueChanged(object sender, EventArgs e)
        {
            int cameraNo = checkCameraNo();
            cameraDeviceArray.ExposureTime[cameraNo] = exposureTime.Value;
            saveExposureFlag = true;
        }
        /// <summary>
        /// ゲインに適当な値を入力したときに呼ばれる。
        /// connectDeviceで設定した値になるまで値をスリープ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gain_ValueChanged(object sender, EventArgs e)
        {
            // Same pattern as exposure: checkCameraNo picks the slot, the value goes into Gain,
            // and saveGainFlag records the change.
            int cameraNo = checkCameraNo();
            cameraDeviceArray.Gain[cameraNo] = gain.Value;
            saveGainFlag = true;
        }

        /// <summary>
        /// フレームレートに適当な値を入力したときに呼ばれる。
        /// connectDeviceで設定した値になるまで値をスリープ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void framerate_ValueChanged(object sender, EventArgs e)
        {
            // Same pattern again: the value goes into the checked slot's Framerate entry, and
            // saveFramerateFlag is set.
            int cameraNo = checkCameraNo();
            cameraDeviceArray.Framerate[cameraNo] = framerate.Value;
            saveFramerateFlag = true;
        }

        /// <summary>
        /// One handler serves all three white-balance controls. sender decides which channel array
        /// receives the value, and saveWhiteBalanceFlag is set for any of them.
        /// </summary>
        private void whiteBalance_ValueChanged(object sender, EventArgs e)
        {
            int cameraNo = checkCameraNo();
            if (sender.Equals(whiteBalanceR)) cameraDeviceArray.WhiteBalance_R[cameraNo] = whiteBalanceR.Value;
            if (sender.Equals(whiteBalanceG)) cameraDeviceArray.WhiteBalance_G[cameraNo] = whiteBalanceG.Value;
            if (sender.Equals(whiteBalanceB)) cameraDeviceArray.WhiteBalance_B[cameraNo] = whiteBalanceB.Value;
            saveWhiteBalanceFlag = true;
        }

        /// <summary>
        /// 登録したカメラを削除する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 登録したカメラを削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 指定したカメラのリセットをLiveScreenに通知する
            LiveScreenForm.ResetTriggerSignal(cameraDeviceArray.DeviceName[cameraNo.SelectedIndex]);
            // The slot's enabled entry is removed whether or not its device is still connected.
            // デバイスの削除処理
            foreach (CameraInfo dev in enabledDeviceList)
            {
                // Same removal as in registration: only the first entry for this slot goes, and
                // break stops enumerating the List once it has been changed.
                if (dev.index == cameraNo.SelectedIndex)
                {
                    enabledDeviceList.Remove(dev);
                    break;
                }
            }
            // 登録の削除処理
            checkRegisteredCamera.Items.Clear();
            // The slot is marked free with "" in both dict and DeviceName. This happens after
            // ResetTriggerSignal, which receives the old name. Deleting a slot that is already
            // empty just repeats these steps.
            dict[(string)cameraNo.SelectedItem] = "";
            cameraDeviceArray.DeviceName[cameraNo.SelectedIndex] = dict[(string)cameraNo.SelectedItem];
            Program.LogWriteLine("カメラ削除中");
            Program.LogWriteLine(cameraDeviceArray.DeviceName[cameraNo.SelectedIndex] + ":" + dict[(string)cameraNo.SelectedItem]);
            // The slot's buttons are disabled in all five arrays but keep their Checked state,
            // which lets the checks below see whether this slot was the selected one.
            triggerSignalCamera[cameraNo.SelectedIndex].Enabled = false;
            cameraSelect[cameraNo.SelectedIndex].Enabled = false;
            triggerCamera[cameraNo.SelectedIndex].Enabled = false;
            datetimeCamera[cameraNo.SelectedIndex].Enabled = false;
            inputCamera[cameraNo.SelectedIndex].Enabled = false;
            // detailSetting設定項目を押下不可にする
            if (cameraSelect[cameraNo.SelectedIndex].Checked)
            {
                CameraIndividualEnabled(false);
            }
            if (triggerCamera[cameraNo.SelectedIndex].Checked)
            {
                TriggerIndividualEnabled(false);
            }
            // If this slot was the trigger-signal receiver, triggerReceiveDeviceName is cleared so
            // that no removed device stays as the receiver.
            if(triggerSignalCamera[cameraNo.SelectedIndex].Checked)
            {
                triggerReceiveDeviceName = "";
            }
            // カメラ登録がなくても設定に移動できるようにする
            settingEnable();
        }

        /// <summary>
        /// StViewerを起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StViewer_Click(object sender, EventArgs e)
        {
            Program.LogWriteLine("StViewerを起動します");
            // ShowStViewer receives this form as its argument.
            ShowStViewer(this);
        }

        /// <summary>
        /// 設定項目の制御
        /// </summary>
        /// <param name="enable"></param>
        private void SetCameraSettingsEnable(Boolean enable, CameraInfo caeraInfo = null)
        {
            // Exposure, gain, both frame-rate controls and the StViewer button are enabled or
            // disabled together.
            exposureTime.Enabled = enable;
            gain.Enabled = enable;
            framerate.Enabled = enable;
            uvcFramerate.Enabled = enable;
            StViewer.Enabled = enable;
            // ホワイトバランスの設定は表示/非表示のみ
            if (enable && Properties.Settings.Default.gigeUSB &&
                caeraInfo != null &&
                caeraInfo.IsWhiteBalanceAvailable())
            {
                // White balance appears only when enabling, with the gigeUSB setting on and a
                // given device that supports it. Disabling always hides it.
                WhiteBalanceVisible(true);
            }
            else
            {
                WhiteBalanceVisible(false);
            }
        }

        /// <summary>
        /// カメラ設定の変更に従って、カラメ設定用オブジェクトを更新する
        /// </summary>
        /// <param name="cameraInfo"></param>
        private void updateCameraSetings(CameraInfo cameraInfo, Decimal exposureTimeValue, Decimal gainValue)
        {
            // updateValues runs first, so the limits and fallback values read below are the ones
            // present after it.
            cameraInfo.updateValues();
            // Each control update goes through Invoke, which runs the delegate synchronously on
            // the thread that owns the control. That lets this method be called off the UI thread,
            // but the control's handle must already exist.
            this.exposureTime.Invoke(new MethodInvoker(delegate
            {
                this.exposureTime.Minimum = (decimal)cameraInfo.exposureTimeMin;
                this.exposureTime.Maximum = (decimal)cameraInfo.exposureTimeMax;
                // A requested exposure within the device's limits is kept. Otherwise the control
                // is pinned so Minimum, Maximum and Value all equal the device's current exposure.
                // Example: limits 20 to 1000000 and a requested 5 lock the control at
                // cameraInfo.exposureTime.
                if (exposureTimeValue <= this.exposureTime.Maximum && exposureTimeValue >= this.exposureTime.Minimum)
                {
                    this.exposureTime.Value = exposureTimeValue;
                }
                else
                {
                    this.exposureTime.Minimum = (decimal)cameraInfo.exposureTime;
                    this.exposureTime.Maximum = (decimal)cameraInfo.exposureTime;
                    this.exposureTime.Value = (decimal)cameraInfo.exposureTime;
                }
            }));
            this.gain.Invoke(new MethodInvoker(delegate
            {
                this.gain.Minimum = (decimal)cameraInfo.gainMin;
                this.gain.Maximum = (decimal)cameraInfo.gainMax;
                // Gain uses the same keep-or-pin rule, pinning to cameraInfo.gain when the
                // requested value is out of range.
                if (gainValue <= this.gain.Maximum && gainValue >= this.gain.Minimum)
                {
                    this.gain.Value = gainValue;
                }
                else
                {
                    this.gain.Minimum = (decimal)cameraInfo.gain;
                    this.gain.Maximum = (decimal)cameraInfo.gain;
                    this.gain.Value = (decimal)cameraInfo.gain;
                }
            }));
            this.framerate.Invoke(new MethodInvoker(delegate
            {
                // Frame rate is configured from the device's own current frame rate, not from a
                // stored slot value, and the range override is applied after it.
                setFramerateConfig(this.framerate, cameraInfo, (decimal)cameraInfo.framerate);
                OverwriteNumericUpDownRange(frameRateLabel, this.framerate);
            }));
            this.uvcFramerate.Invoke(new MethodInvoker(delegate
            {
                setUVCFramerateListConfig(this.uvcFramerate,cameraInfo, (decimal)cameraInfo.framerate);
            }));
            // White balance values are assigned only when the device supports them. Unlike
            // SetCameraSettingsEnable, this does not check the gigeUSB setting and does not change
            // the controls' visibility.
            if (cameraInfo.IsWhiteBalanceAvailable())
            {
                this.whiteBalanceR.Invoke(new MethodInvoker(delegate
                {
                    this.whiteBalanceR.Value = (decimal)cameraInfo.whiteBalance_R;
                }));
                this.whiteBalanceG.Invoke(new MethodInvoker(delegate
                {
                    this.whiteBalanceG.Value = (decimal)cameraInfo.whiteBalance_G;
                }));
                this.whiteBalanceB.Invoke(new MethodInvoker(delegate
                {
                    this.whiteBalanceB.Value = (decimal)cameraInfo.whiteBalance_B;
                }));
            }
        }

    }
}
