namespace FactoryDriveRecorder
{
    /// <summary>
    /// Shared limits for the recorder; MaxCameraNum sizes every per-camera array, and the eight
    /// GigE delay values rise with the camera number, each a fixed step above the one before.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// カメラ接続台数
        /// </summary>
        public static readonly int MaxCameraNum = 8;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD1 = 20000L;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD2 = 90000L;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD3 = 170000L;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD4 = 250000L;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD5 = 320000L;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD6 = 400000L;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD7 = 480000L;

        /// <summary>
        /// GigE固定遅延
        /// </summary>
        public static readonly long GigEGevSCPD8 = 560000L;

    }
}
