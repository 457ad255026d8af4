using System.Configuration;

namespace FactoryDriveRecorder.Properties {
    /// <summary>
    /// The program's user settings (Settings.settings).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool isUpgrade { get { return ((bool)(this["isUpgrade"])); } set { this["isUpgrade"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool english { get { return ((bool)(this["english"])); } set { this["english"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool japanese { get { return ((bool)(this["japanese"])); } set { this["japanese"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool gigeUSB { get { return ((bool)(this["gigeUSB"])); } set { this["gigeUSB"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool uvc { get { return ((bool)(this["uvc"])); } set { this["uvc"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool recordingAtStartup { get { return ((bool)(this["recordingAtStartup"])); } set { this["recordingAtStartup"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool timeTriggerCheck { get { return ((bool)(this["timeTriggerCheck"])); } set { this["timeTriggerCheck"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool motionDetectionCheck { get { return ((bool)(this["motionDetectionCheck"])); } set { this["motionDetectionCheck"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool masterComparisonCheck { get { return ((bool)(this["masterComparisonCheck"])); } set { this["masterComparisonCheck"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCheck { get { return ((bool)(this["triggerSignalCheck"])); } set { this["triggerSignalCheck"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool onlyCameraEvent { get { return ((bool)(this["onlyCameraEvent"])); } set { this["onlyCameraEvent"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool allCameras { get { return ((bool)(this["allCameras"])); } set { this["allCameras"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool triggerSignalCamera0 { get { return ((bool)(this["triggerSignalCamera0"])); } set { this["triggerSignalCamera0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCamera1 { get { return ((bool)(this["triggerSignalCamera1"])); } set { this["triggerSignalCamera1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCamera2 { get { return ((bool)(this["triggerSignalCamera2"])); } set { this["triggerSignalCamera2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCamera3 { get { return ((bool)(this["triggerSignalCamera3"])); } set { this["triggerSignalCamera3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCamera4 { get { return ((bool)(this["triggerSignalCamera4"])); } set { this["triggerSignalCamera4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCamera5 { get { return ((bool)(this["triggerSignalCamera5"])); } set { this["triggerSignalCamera5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCamera6 { get { return ((bool)(this["triggerSignalCamera6"])); } set { this["triggerSignalCamera6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("False")]
        public bool triggerSignalCamera7 { get { return ((bool)(this["triggerSignalCamera7"])); } set { this["triggerSignalCamera7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn0 { get { return ((bool)(this["CameraLineEdgeOn0"])); } set { this["CameraLineEdgeOn0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn1 { get { return ((bool)(this["CameraLineEdgeOn1"])); } set { this["CameraLineEdgeOn1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn2 { get { return ((bool)(this["CameraLineEdgeOn2"])); } set { this["CameraLineEdgeOn2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn3 { get { return ((bool)(this["CameraLineEdgeOn3"])); } set { this["CameraLineEdgeOn3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn4 { get { return ((bool)(this["CameraLineEdgeOn4"])); } set { this["CameraLineEdgeOn4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn5 { get { return ((bool)(this["CameraLineEdgeOn5"])); } set { this["CameraLineEdgeOn5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn6 { get { return ((bool)(this["CameraLineEdgeOn6"])); } set { this["CameraLineEdgeOn6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool CameraLineEdgeOn7 { get { return ((bool)(this["CameraLineEdgeOn7"])); } set { this["CameraLineEdgeOn7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int logLevel { get { return ((int)(this["logLevel"])); } set { this["logLevel"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition0 { get { return ((int)(this["dateTimePosition0"])); } set { this["dateTimePosition0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition1 { get { return ((int)(this["dateTimePosition1"])); } set { this["dateTimePosition1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition2 { get { return ((int)(this["dateTimePosition2"])); } set { this["dateTimePosition2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition3 { get { return ((int)(this["dateTimePosition3"])); } set { this["dateTimePosition3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition4 { get { return ((int)(this["dateTimePosition4"])); } set { this["dateTimePosition4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition5 { get { return ((int)(this["dateTimePosition5"])); } set { this["dateTimePosition5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition6 { get { return ((int)(this["dateTimePosition6"])); } set { this["dateTimePosition6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int dateTimePosition7 { get { return ((int)(this["dateTimePosition7"])); } set { this["dateTimePosition7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition0 { get { return ((int)(this["inputPosition0"])); } set { this["inputPosition0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition1 { get { return ((int)(this["inputPosition1"])); } set { this["inputPosition1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition2 { get { return ((int)(this["inputPosition2"])); } set { this["inputPosition2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition3 { get { return ((int)(this["inputPosition3"])); } set { this["inputPosition3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition4 { get { return ((int)(this["inputPosition4"])); } set { this["inputPosition4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition5 { get { return ((int)(this["inputPosition5"])); } set { this["inputPosition5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition6 { get { return ((int)(this["inputPosition6"])); } set { this["inputPosition6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int inputPosition7 { get { return ((int)(this["inputPosition7"])); } set { this["inputPosition7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale0 { get { return ((double)(this["dateTimeScale0"])); } set { this["dateTimeScale0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale1 { get { return ((double)(this["dateTimeScale1"])); } set { this["dateTimeScale1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale2 { get { return ((double)(this["dateTimeScale2"])); } set { this["dateTimeScale2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale3 { get { return ((double)(this["dateTimeScale3"])); } set { this["dateTimeScale3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale4 { get { return ((double)(this["dateTimeScale4"])); } set { this["dateTimeScale4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale5 { get { return ((double)(this["dateTimeScale5"])); } set { this["dateTimeScale5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale6 { get { return ((double)(this["dateTimeScale6"])); } set { this["dateTimeScale6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double dateTimeScale7 { get { return ((double)(this["dateTimeScale7"])); } set { this["dateTimeScale7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale0 { get { return ((double)(this["inputScale0"])); } set { this["inputScale0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale1 { get { return ((double)(this["inputScale1"])); } set { this["inputScale1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale2 { get { return ((double)(this["inputScale2"])); } set { this["inputScale2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale3 { get { return ((double)(this["inputScale3"])); } set { this["inputScale3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale4 { get { return ((double)(this["inputScale4"])); } set { this["inputScale4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale5 { get { return ((double)(this["inputScale5"])); } set { this["inputScale5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale6 { get { return ((double)(this["inputScale6"])); } set { this["inputScale6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public double inputScale7 { get { return ((double)(this["inputScale7"])); } set { this["inputScale7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("7")]
        public decimal recordingDays { get { return ((decimal)(this["recordingDays"])); } set { this["recordingDays"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal recordingIntervalTime { get { return ((decimal)(this["recordingIntervalTime"])); } set { this["recordingIntervalTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("5")]
        public decimal recordingMinutes { get { return ((decimal)(this["recordingMinutes"])); } set { this["recordingMinutes"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal hour { get { return ((decimal)(this["hour"])); } set { this["hour"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal minute { get { return ((decimal)(this["minute"])); } set { this["minute"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionInterval { get { return ((decimal)(this["detectionInterval"])); } set { this["detectionInterval"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("5")]
        public decimal timeTriggerBeforeTime { get { return ((decimal)(this["timeTriggerBeforeTime"])); } set { this["timeTriggerBeforeTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal timeTriggerAfterTime { get { return ((decimal)(this["timeTriggerAfterTime"])); } set { this["timeTriggerAfterTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("5")]
        public decimal motionDetectBeforeTime { get { return ((decimal)(this["motionDetectBeforeTime"])); } set { this["motionDetectBeforeTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal motionDetectAfterTime { get { return ((decimal)(this["motionDetectAfterTime"])); } set { this["motionDetectAfterTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("5")]
        public decimal masterDetectBeforeTime { get { return ((decimal)(this["masterDetectBeforeTime"])); } set { this["masterDetectBeforeTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal masterDetectAfterTime { get { return ((decimal)(this["masterDetectAfterTime"])); } set { this["masterDetectAfterTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("5")]
        public decimal triggerSignalBeforeTime { get { return ((decimal)(this["triggerSignalBeforeTime"])); } set { this["triggerSignalBeforeTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal triggerSignalAfterTime { get { return ((decimal)(this["triggerSignalAfterTime"])); } set { this["triggerSignalAfterTime"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("12001")]
        public decimal sendPortNumber { get { return ((decimal)(this["sendPortNumber"])); } set { this["sendPortNumber"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("12000")]
        public decimal recievePortNumber { get { return ((decimal)(this["recievePortNumber"])); } set { this["recievePortNumber"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint0 { get { return ((decimal)(this["detectionPoint0"])); } set { this["detectionPoint0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint1 { get { return ((decimal)(this["detectionPoint1"])); } set { this["detectionPoint1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint2 { get { return ((decimal)(this["detectionPoint2"])); } set { this["detectionPoint2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint3 { get { return ((decimal)(this["detectionPoint3"])); } set { this["detectionPoint3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint4 { get { return ((decimal)(this["detectionPoint4"])); } set { this["detectionPoint4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint5 { get { return ((decimal)(this["detectionPoint5"])); } set { this["detectionPoint5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint6 { get { return ((decimal)(this["detectionPoint6"])); } set { this["detectionPoint6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("1")]
        public decimal detectionPoint7 { get { return ((decimal)(this["detectionPoint7"])); } set { this["detectionPoint7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference0 { get { return ((decimal)(this["detectionDifference0"])); } set { this["detectionDifference0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference1 { get { return ((decimal)(this["detectionDifference1"])); } set { this["detectionDifference1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference2 { get { return ((decimal)(this["detectionDifference2"])); } set { this["detectionDifference2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference3 { get { return ((decimal)(this["detectionDifference3"])); } set { this["detectionDifference3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference4 { get { return ((decimal)(this["detectionDifference4"])); } set { this["detectionDifference4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference5 { get { return ((decimal)(this["detectionDifference5"])); } set { this["detectionDifference5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference6 { get { return ((decimal)(this["detectionDifference6"])); } set { this["detectionDifference6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal detectionDifference7 { get { return ((decimal)(this["detectionDifference7"])); } set { this["detectionDifference7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio0 { get { return ((decimal)(this["detectDifferenceAreaRatio0"])); } set { this["detectDifferenceAreaRatio0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio1 { get { return ((decimal)(this["detectDifferenceAreaRatio1"])); } set { this["detectDifferenceAreaRatio1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio2 { get { return ((decimal)(this["detectDifferenceAreaRatio2"])); } set { this["detectDifferenceAreaRatio2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio3 { get { return ((decimal)(this["detectDifferenceAreaRatio3"])); } set { this["detectDifferenceAreaRatio3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio4 { get { return ((decimal)(this["detectDifferenceAreaRatio4"])); } set { this["detectDifferenceAreaRatio4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio5 { get { return ((decimal)(this["detectDifferenceAreaRatio5"])); } set { this["detectDifferenceAreaRatio5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio6 { get { return ((decimal)(this["detectDifferenceAreaRatio6"])); } set { this["detectDifferenceAreaRatio6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("10")]
        public decimal detectDifferenceAreaRatio7 { get { return ((decimal)(this["detectDifferenceAreaRatio7"])); } set { this["detectDifferenceAreaRatio7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera0 { get { return ((decimal)(this["framerateUVCCamera0"])); } set { this["framerateUVCCamera0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera1 { get { return ((decimal)(this["framerateUVCCamera1"])); } set { this["framerateUVCCamera1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera2 { get { return ((decimal)(this["framerateUVCCamera2"])); } set { this["framerateUVCCamera2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera3 { get { return ((decimal)(this["framerateUVCCamera3"])); } set { this["framerateUVCCamera3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera4 { get { return ((decimal)(this["framerateUVCCamera4"])); } set { this["framerateUVCCamera4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera5 { get { return ((decimal)(this["framerateUVCCamera5"])); } set { this["framerateUVCCamera5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera6 { get { return ((decimal)(this["framerateUVCCamera6"])); } set { this["framerateUVCCamera6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("30")]
        public decimal framerateUVCCamera7 { get { return ((decimal)(this["framerateUVCCamera7"])); } set { this["framerateUVCCamera7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera0 { get { return ((decimal)(this["exposureUVCCamera0"])); } set { this["exposureUVCCamera0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera1 { get { return ((decimal)(this["exposureUVCCamera1"])); } set { this["exposureUVCCamera1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera2 { get { return ((decimal)(this["exposureUVCCamera2"])); } set { this["exposureUVCCamera2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera3 { get { return ((decimal)(this["exposureUVCCamera3"])); } set { this["exposureUVCCamera3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera4 { get { return ((decimal)(this["exposureUVCCamera4"])); } set { this["exposureUVCCamera4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera5 { get { return ((decimal)(this["exposureUVCCamera5"])); } set { this["exposureUVCCamera5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera6 { get { return ((decimal)(this["exposureUVCCamera6"])); } set { this["exposureUVCCamera6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public decimal exposureUVCCamera7 { get { return ((decimal)(this["exposureUVCCamera7"])); } set { this["exposureUVCCamera7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("SimCam")]
        public string BeltevioCameraList { get { return ((string)(this["BeltevioCameraList"])); } set { this["BeltevioCameraList"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("SimUVC")]
        public string UVCCamera { get { return ((string)(this["UVCCamera"])); } set { this["UVCCamera"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string triggerReceiveDeviceName { get { return ((string)(this["triggerReceiveDeviceName"])); } set { this["triggerReceiveDeviceName"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string videoSavingFolder { get { return ((string)(this["videoSavingFolder"])); } set { this["videoSavingFolder"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("video")]
        public string videoFileName { get { return ((string)(this["videoFileName"])); } set { this["videoFileName"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string imageSavingFolder { get { return ((string)(this["imageSavingFolder"])); } set { this["imageSavingFolder"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("image")]
        public string imageFileName { get { return ((string)(this["imageFileName"])); } set { this["imageFileName"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("png")]
        public string imageType { get { return ((string)(this["imageType"])); } set { this["imageType"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string HTMLSavingFolder { get { return ((string)(this["HTMLSavingFolder"])); } set { this["HTMLSavingFolder"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("127.0.0.1")]
        public string IPAddress { get { return ((string)(this["IPAddress"])); } set { this["IPAddress"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("127.0.0.1")]
        public string recieveIPAddress { get { return ((string)(this["recieveIPAddress"])); } set { this["recieveIPAddress"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice0 { get { return ((string)(this["cameraDevice0"])); } set { this["cameraDevice0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice1 { get { return ((string)(this["cameraDevice1"])); } set { this["cameraDevice1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice2 { get { return ((string)(this["cameraDevice2"])); } set { this["cameraDevice2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice3 { get { return ((string)(this["cameraDevice3"])); } set { this["cameraDevice3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice4 { get { return ((string)(this["cameraDevice4"])); } set { this["cameraDevice4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice5 { get { return ((string)(this["cameraDevice5"])); } set { this["cameraDevice5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice6 { get { return ((string)(this["cameraDevice6"])); } set { this["cameraDevice6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string cameraDevice7 { get { return ((string)(this["cameraDevice7"])); } set { this["cameraDevice7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath0 { get { return ((string)(this["masterPath0"])); } set { this["masterPath0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath1 { get { return ((string)(this["masterPath1"])); } set { this["masterPath1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath2 { get { return ((string)(this["masterPath2"])); } set { this["masterPath2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath3 { get { return ((string)(this["masterPath3"])); } set { this["masterPath3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath4 { get { return ((string)(this["masterPath4"])); } set { this["masterPath4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath5 { get { return ((string)(this["masterPath5"])); } set { this["masterPath5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath6 { get { return ((string)(this["masterPath6"])); } set { this["masterPath6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string masterPath7 { get { return ((string)(this["masterPath7"])); } set { this["masterPath7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort0 { get { return ((string)(this["inputPort0"])); } set { this["inputPort0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort1 { get { return ((string)(this["inputPort1"])); } set { this["inputPort1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort2 { get { return ((string)(this["inputPort2"])); } set { this["inputPort2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort3 { get { return ((string)(this["inputPort3"])); } set { this["inputPort3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort4 { get { return ((string)(this["inputPort4"])); } set { this["inputPort4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort5 { get { return ((string)(this["inputPort5"])); } set { this["inputPort5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort6 { get { return ((string)(this["inputPort6"])); } set { this["inputPort6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("Line0")]
        public string inputPort7 { get { return ((string)(this["inputPort7"])); } set { this["inputPort7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString0 { get { return ((string)(this["inputAddString0"])); } set { this["inputAddString0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString1 { get { return ((string)(this["inputAddString1"])); } set { this["inputAddString1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString2 { get { return ((string)(this["inputAddString2"])); } set { this["inputAddString2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString3 { get { return ((string)(this["inputAddString3"])); } set { this["inputAddString3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString4 { get { return ((string)(this["inputAddString4"])); } set { this["inputAddString4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString5 { get { return ((string)(this["inputAddString5"])); } set { this["inputAddString5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString6 { get { return ((string)(this["inputAddString6"])); } set { this["inputAddString6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("IN:")]
        public string inputAddString7 { get { return ((string)(this["inputAddString7"])); } set { this["inputAddString7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime0 { get { return ((global::System.Drawing.Color)(this["colorDateTime0"])); } set { this["colorDateTime0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime1 { get { return ((global::System.Drawing.Color)(this["colorDateTime1"])); } set { this["colorDateTime1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime2 { get { return ((global::System.Drawing.Color)(this["colorDateTime2"])); } set { this["colorDateTime2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime3 { get { return ((global::System.Drawing.Color)(this["colorDateTime3"])); } set { this["colorDateTime3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime4 { get { return ((global::System.Drawing.Color)(this["colorDateTime4"])); } set { this["colorDateTime4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime5 { get { return ((global::System.Drawing.Color)(this["colorDateTime5"])); } set { this["colorDateTime5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime6 { get { return ((global::System.Drawing.Color)(this["colorDateTime6"])); } set { this["colorDateTime6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorDateTime7 { get { return ((global::System.Drawing.Color)(this["colorDateTime7"])); } set { this["colorDateTime7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput0 { get { return ((global::System.Drawing.Color)(this["colorInput0"])); } set { this["colorInput0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput1 { get { return ((global::System.Drawing.Color)(this["colorInput1"])); } set { this["colorInput1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput2 { get { return ((global::System.Drawing.Color)(this["colorInput2"])); } set { this["colorInput2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput3 { get { return ((global::System.Drawing.Color)(this["colorInput3"])); } set { this["colorInput3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput4 { get { return ((global::System.Drawing.Color)(this["colorInput4"])); } set { this["colorInput4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput5 { get { return ((global::System.Drawing.Color)(this["colorInput5"])); } set { this["colorInput5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput6 { get { return ((global::System.Drawing.Color)(this["colorInput6"])); } set { this["colorInput6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("White")]
        public global::System.Drawing.Color colorInput7 { get { return ((global::System.Drawing.Color)(this["colorInput7"])); } set { this["colorInput7"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect0 { get { return ((global::System.Drawing.Rectangle[])(this["rect0"])); } set { this["rect0"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect1 { get { return ((global::System.Drawing.Rectangle[])(this["rect1"])); } set { this["rect1"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect2 { get { return ((global::System.Drawing.Rectangle[])(this["rect2"])); } set { this["rect2"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect3 { get { return ((global::System.Drawing.Rectangle[])(this["rect3"])); } set { this["rect3"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect4 { get { return ((global::System.Drawing.Rectangle[])(this["rect4"])); } set { this["rect4"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect5 { get { return ((global::System.Drawing.Rectangle[])(this["rect5"])); } set { this["rect5"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect6 { get { return ((global::System.Drawing.Rectangle[])(this["rect6"])); } set { this["rect6"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("<ArrayOfRectangle><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /><Rectangle /></ArrayOfRectangle>")]
        public global::System.Drawing.Rectangle[] rect7 { get { return ((global::System.Drawing.Rectangle[])(this["rect7"])); } set { this["rect7"] = value; } }
    }
}
