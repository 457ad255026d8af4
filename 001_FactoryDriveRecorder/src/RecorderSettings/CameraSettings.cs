/*
 * Holds per-camera settings for up to Constants.MaxCameraNum slots and maps a slot index onto the
 * individually numbered entries of the application's Settings. CameraSettings keeps one array per
 * property, all indexed by the same camera slot. CameraSettingsEditor reads and writes the saved
 * device names and the UVC frame rate and exposure values one slot at a time. Writes only change
 * the in-memory Settings.Default; nothing here saves them to disk.
 */
using FactoryDriveRecorder.Properties;
using System;

namespace FactoryDriveRecorder.RecorderSettings
{
    /// <summary>
    /// These are parallel arrays: entry i of every array describes the same camera slot i, from 0
    /// to MaxCameraNum minus 1.
    /// </summary>
    public class CameraSettings
    {
        public String[] DeviceName;
        public Decimal[] ExposureTime;
        public Decimal[] Gain;
        public Decimal[] Framerate;
        public Decimal[] WhiteBalance_R;
        public Decimal[] WhiteBalance_G;
        public Decimal[] WhiteBalance_B;
        /// <summary>
        /// Every array gets MaxCameraNum (8) entries. Names start as null and numeric values as 0
        /// until a caller fills them.
        /// </summary>
        public CameraSettings()
        {
            DeviceName = new String[Constants.MaxCameraNum];
            ExposureTime = new Decimal[Constants.MaxCameraNum];
            Gain = new Decimal[Constants.MaxCameraNum];
            Framerate = new Decimal[Constants.MaxCameraNum];
            WhiteBalance_R = new Decimal[Constants.MaxCameraNum];
            WhiteBalance_G = new Decimal[Constants.MaxCameraNum];
            WhiteBalance_B = new Decimal[Constants.MaxCameraNum];
        }

    }

    /// <summary>
    /// The Settings properties are separate named values rather than an array, so each accessor
    /// picks one by comparing the index against each slot number in turn.
    /// </summary>
    public class CameraSettingsEditor
    {
        /// <summary>
        /// Indices 0 to 6 select their own property. Every other value, including negative numbers
        /// and 8 or more, falls through to cameraDevice7; for example, readDeviceName(9) returns
        /// cameraDevice7.
        /// </summary>
        static public String readDeviceName(int i)
        {
            if (i == 0)
                return Settings.Default.cameraDevice0;
            else if (i == 1)
                return Settings.Default.cameraDevice1;
            else if (i == 2)
                return Settings.Default.cameraDevice2;
            else if (i == 3)
                return Settings.Default.cameraDevice3;
            else if (i == 4)
                return Settings.Default.cameraDevice4;
            else if (i == 5)
                return Settings.Default.cameraDevice5;
            else if (i == 6)
                return Settings.Default.cameraDevice6;
            else
                return Settings.Default.cameraDevice7;
        }
        /// <summary>
        /// Uses the same index mapping as readDeviceName, so an out-of-range index overwrites slot
        /// 7's device name instead of failing.
        /// </summary>
        static public void writeDeviceName(int i, String value)
        {
            if (i == 0)
                Settings.Default.cameraDevice0 = value;
            else if (i == 1)
                Settings.Default.cameraDevice1 = value;
            else if (i == 2)
                Settings.Default.cameraDevice2 = value;
            else if (i == 3)
                Settings.Default.cameraDevice3 = value;
            else if (i == 4)
                Settings.Default.cameraDevice4 = value;
            else if (i == 5)
                Settings.Default.cameraDevice5 = value;
            else if (i == 6)
                Settings.Default.cameraDevice6 = value;
            else
                Settings.Default.cameraDevice7 = value;
        }
        /// <summary>
        /// Returns the saved UVC frame rate for the slot; out-of-range indices read slot 7, as with
        /// the device names.
        /// </summary>
        static public decimal ReadUVCFramerate(int i)
        {
            if (i == 0)
                return Settings.Default.framerateUVCCamera0;
            else if (i == 1)
                return Settings.Default.framerateUVCCamera1;
            else if (i == 2)
                return Settings.Default.framerateUVCCamera2;
            else if (i == 3)
                return Settings.Default.framerateUVCCamera3;
            else if (i == 4)
                return Settings.Default.framerateUVCCamera4;
            else if (i == 5)
                return Settings.Default.framerateUVCCamera5;
            else if (i == 6)
                return Settings.Default.framerateUVCCamera6;
            else
                return Settings.Default.framerateUVCCamera7;
        }
        /// <summary>
        /// Uses the same index mapping as ReadUVCFramerate and returns the saved UVC exposure for
        /// the slot.
        /// </summary>
        static public decimal ReadUVCExposure(int i)
        {
            if (i == 0)
                return Settings.Default.exposureUVCCamera0;
            else if (i == 1)
                return Settings.Default.exposureUVCCamera1;
            else if (i == 2)
                return Settings.Default.exposureUVCCamera2;
            else if (i == 3)
                return Settings.Default.exposureUVCCamera3;
            else if (i == 4)
                return Settings.Default.exposureUVCCamera4;
            else if (i == 5)
                return Settings.Default.exposureUVCCamera5;
            else if (i == 6)
                return Settings.Default.exposureUVCCamera6;
            else
                return Settings.Default.exposureUVCCamera7;
        }
        /// <summary>
        /// Stores the frame rate in memory only; persisting it needs Settings.Default.Save. Index 7
        /// and every out-of-range index share one property.
        /// </summary>
        static public void WriteUVCFramerate(int i, decimal value)
        {
            if (i == 0)
                Settings.Default.framerateUVCCamera0 = value;
            else if (i == 1)
                Settings.Default.framerateUVCCamera1 = value;
            else if (i == 2)
                Settings.Default.framerateUVCCamera2 = value;
            else if (i == 3)
                Settings.Default.framerateUVCCamera3 = value;
            else if (i == 4)
                Settings.Default.framerateUVCCamera4 = value;
            else if (i == 5)
                Settings.Default.framerateUVCCamera5 = value;
            else if (i == 6)
                Settings.Default.framerateUVCCamera6 = value;
            else
                Settings.Default.framerateUVCCamera7 = value;
        }
        /// <summary>
        /// Mirrors WriteUVCFramerate for exposure, with the same fall-through to slot 7.
        /// </summary>
        static public void WriteUVCExposure(int i, decimal value)
        {
            if (i == 0)
                Settings.Default.exposureUVCCamera0 = value;
            else if (i == 1)
                Settings.Default.exposureUVCCamera1 = value;
            else if (i == 2)
                Settings.Default.exposureUVCCamera2 = value;
            else if (i == 3)
                Settings.Default.exposureUVCCamera3 = value;
            else if (i == 4)
                Settings.Default.exposureUVCCamera4 = value;
            else if (i == 5)
                Settings.Default.exposureUVCCamera5 = value;
            else if (i == 6)
                Settings.Default.exposureUVCCamera6 = value;
            else
                Settings.Default.exposureUVCCamera7 = value;
        }
    }
}
