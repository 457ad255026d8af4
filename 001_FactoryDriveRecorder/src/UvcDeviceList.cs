/*
 * Wraps the DirectShow video input devices on the machine and reads their capture ranges.
 * UvcDeviceListContoller is one shared instance that enumerates the devices once and builds a
 * UvcDevice for each, named by its friendly name plus a serial taken from the device path. Each
 * UvcDevice binds its filter again on every query, reads a property range once and caches it as a
 * three-entry list. The setters only replace a cached current value, and a failed query leaves the
 * cache null so the next call tries again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using DirectShowLib;

namespace FactoryDriveRecorder
{
    /// <summary>
    /// Each cached list stays null until its first successful Get call. Index 0 holds the minimum,
    /// index 1 the maximum, and index 2 the current value clamped into that range.
    /// </summary>
    public class UvcDevice
    {
        private IBaseFilter baseFilter;
        private IAMVideoControl videoControl;
        private IAMVideoProcAmp videoProcAmp;
        private IAMCameraControl cameraControl;
        private long[] rateList;
        /// <summary>
        /// frameRateList holds the raw frame intervals returned by
        /// IAMVideoControl.GetFrameRateList; rateList holds the frames per second derived from
        /// them.
        /// </summary>
        private long[] frameRateList;
        private double[] exposureList;
        private double[] gainList;
        private long[] wbList;
        private string deviceName;
        private string serialId;

        public static int FRAMERATE_APPLY_INTERVAL = 2000;

        public DsDevice device { get; }

        /// <summary>
        /// Appending the serial keeps two cameras of the same model apart. Without a serial the
        /// plain friendly name is used, so such cameras share a name.
        /// </summary>
        public UvcDevice(DsDevice dsDevice)
        {
            this.device = dsDevice;
            this.serialId = this.getSerialId(device.DevicePath);
            if (this.serialId != null)
            {
                this.deviceName = device.Name + "_" + serialId;
            }
            else
            {
                this.deviceName = device.Name;
            }
        }

        public string Name
        {
            get { return this.deviceName; }
        }

        /// <summary>
        /// Takes the path segment that starts after the first '#' following the case-sensitive text
        /// pid and runs to the next '#', then keeps its second '&amp;'-separated field when there
        /// is one. For ...#vid_aaaa&amp;pid_bbbb&amp;mi_00#6&amp;abc123&amp;0&amp;0000#{...}, the
        /// segment is 6&amp;abc123&amp;0&amp;0000 and the result is abc123. A segment without
        /// '&amp;' is returned whole, and a missing pid or '#' gives null.
        /// </summary>
        private string getSerialId(string devicePath)
        {
            string retSerialId;

            int index = devicePath.IndexOf("pid");
            if (index == -1)
            {
                return null;
            }
            int index2 = devicePath.IndexOf("#", index + 1);
            if (index2 == -1)
            {
                return null;
            }
            index2++;
            int index3 = devicePath.IndexOf("#", index2);
            if (index3 == -1)
            {
                return null;
            }
            retSerialId = devicePath.Substring(index2, index3 - index2);
            String[] values = retSerialId.Split('&');
            if (values.Length > 1)
            {
                retSerialId = values[1];
            }
            return retSerialId;
        }

        /// <summary>
        /// Enumerates all video input devices again and binds the one whose DevicePath matches.
        /// When none matches, the previously bound filter is returned, which is null if none was
        /// ever bound.
        /// </summary>
        private IBaseFilter getBaseFilter()
        {
            DsDevice[] devs = DirectShowLib.DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            for (int i = 0; i < devs.Length; i++)
            {
                if (this.device.DevicePath == devs[i].DevicePath)
                {
                    Guid guid = typeof(IBaseFilter).GUID;
                    object obj = null;
                    devs[i].Mon.BindToObject(null, null, ref guid, out obj);
                    this.baseFilter = (IBaseFilter)obj;
                    break;
                }
            }

            return this.baseFilter;
        }

        /// <summary>
        /// The three control getters cast the same bound filter. A device that lacks the interface
        /// yields null; the caller's use of it then throws inside its try block, and the caller
        /// returns null.
        /// </summary>
        private IAMVideoControl getVideoControl()
        {
            this.videoControl = this.getBaseFilter() as IAMVideoControl;
            return this.videoControl;
        }

        private IAMVideoProcAmp getVideoProcAmp()
        {
            this.videoProcAmp = this.getBaseFilter() as IAMVideoProcAmp;
            return this.videoProcAmp;
        }

        private IAMCameraControl getCameraControl()
        {
            this.cameraControl = this.getBaseFilter() as IAMCameraControl;
            return this.cameraControl;
        }


        /// <summary>
        /// DirectShow reports exposure as a base-2 logarithm of seconds, so 2 raised to that value
        /// times one million gives microseconds. A device value of -5 becomes 1/32 s, which is
        /// 31250.
        /// </summary>
        public double[] GetExposureList()
        {
            try
            {
                if (this.exposureList == null)
                {
                    int exposureMin, exposureMax, exposureStep, exposureDefault;
                    CameraControlFlags exposureFlags;
                    this.getCameraControl().GetRange(CameraControlProperty.Exposure, out exposureMin, out exposureMax, out exposureStep, out exposureDefault, out exposureFlags);
                    this.exposureList = new double[3];
                    this.exposureList[0] = Math.Pow(2, exposureMin) * 1000 * 1000;
                    this.exposureList[1] = Math.Pow(2, exposureMax) * 1000 * 1000;

                    int exposureValue;
                    this.getCameraControl().Get(CameraControlProperty.Exposure, out exposureValue, out exposureFlags);
                    this.exposureList[2] = Math.Pow(2, exposureValue) * 1000 * 1000;
                    if (this.exposureList[2] > this.exposureList[1])
                    {
                        this.exposureList[2] = this.exposureList[1];
                    }
                    else if (this.exposureList[2] < this.exposureList[0])
                    {
                        this.exposureList[2] = this.exposureList[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure no partly filled list is kept: callers receive null, and the next
                // call asks the device again.
                this.exposureList = null;
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }

            return this.exposureList;
        }

        /// <summary>
        /// Only updates the cached current value that later GetExposureList calls return. If the
        /// list was never read, or its read failed, the value is dropped; the method always returns
        /// 0.
        /// </summary>
        public int SetEcposure(double exposure)
        {
            Program.LogWriteLine("UVC: set exposure={0:g}", exposure);

            int ret = 0;

            if (this.exposureList != null)
            {
                this.exposureList[2] = exposure;
            }

            return ret;
        }

        /// <summary>
        /// Gain stays in the device's own units with no conversion; the list layout and clamping
        /// match GetExposureList.
        /// </summary>
        public double[] GetGainList()
        {
            try
            {
                if (this.gainList == null)
                {
                    int value = 0;
                    int step = 0;
                    int minimum = 0;
                    int maximum = 0;
                    VideoProcAmpFlags flags = 0;
                    this.getVideoProcAmp().GetRange(VideoProcAmpProperty.Gain, out minimum, out maximum, out step, out value, out flags);
                    this.gainList = new double[3];
                    this.gainList[0] = minimum;
                    this.gainList[1] = maximum;

                    this.getVideoProcAmp().Get(VideoProcAmpProperty.Gain, out value, out flags);
                    this.gainList[2] = value;
                    if (this.gainList[2] > this.gainList[1])
                    {
                        this.gainList[2] = this.gainList[1];
                    }
                    else if (this.gainList[2] < this.gainList[0])
                    {
                        this.gainList[2] = this.gainList[0];
                    }
                }
            }
            catch (Exception ex)
            {
                this.gainList = null;
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }

            return this.gainList;
        }

        /// <summary>
        /// Like SetEcposure, this only replaces the cached current gain and returns 0.
        /// </summary>
        public int SetGain(double gain)
        {
            Program.LogWriteLine("UVC: set gain={0:g}", gain);

            int ret = 0;

            if (this.gainList != null)
            {
                this.gainList[2] = gain;
            }

            return ret;
        }

        /// <summary>
        /// Approximates the colour of a black body, working in hundreds of kelvin with integer
        /// division, so 6550 and 6500 both give 65. Each channel is clamped to 0..255 and packed
        /// with R in bits 16-23, G in bits 8-15 and B in bits 0-7; the higher bits stay zero. For
        /// 6500 K: R = 255, G = 99.47·ln 65 − 161.12 ≈ 254, and B = 138.52·ln 55 − 305.04 ≈ 250,
        /// giving 0xFFFEFA.
        /// </summary>
        public static Int64 K2RGB(int kelvin)
        {
            Int64 argb;
            Int64 R;
            Int64 G;
            Int64 B;

            Int64 temp = kelvin / 100;

            if (temp <= 66)
            {
                R = 255;
                G = (Int64)(99.4708025861 * Math.Log(temp) - 161.1195681661);
                if (temp <= 19)
                {
                    B = 0;
                }
                else
                {
                    B = (Int64)(138.5177312231 * Math.Log(temp - 10) - 305.0447927307);
                }
            }
            else
            {
                // Above 6600 K, red and green fall off as powers of temp − 60 while blue stays at
                // full value.
                R = (Int64)(329.698727446 * Math.Pow(temp - 60, -0.1332047592));
                G = (Int64)(288.1221695283 * Math.Pow(temp - 60, -0.0755148492));
                B = 255;
            }

            if (R < 0) R = 0;
            else if (R > 255) R = 255;
            if (G < 0) G = 0;
            else if (G > 255) G = 255;
            if (B < 0) B = 0;
            else if (B > 255) B = 255;

            argb = (B) & 0xff;
            argb |= ((G) & 0xff) << 8;
            argb |= ((R) & 0xff) << 16;

            return argb;
        }

        /// <summary>
        /// The minimum, maximum and current white balance are each converted with K2RGB, so this
        /// list holds packed colours rather than kelvin.
        /// </summary>
        public Int64[] GetWhiteBalanceList()
        {
            try
            {
                if (this.wbList == null)
                {
                    int value = 0;
                    int step = 0;
                    int minimum = 0;
                    int maximum = 0;
                    VideoProcAmpFlags flags = 0;

                    this.getVideoProcAmp().GetRange(VideoProcAmpProperty.WhiteBalance, out minimum, out maximum, out step, out value, out flags);
                    this.wbList = new Int64[3];
                    this.wbList[0] = K2RGB(minimum);
                    this.wbList[1] = K2RGB(maximum);
                    this.getVideoProcAmp().Get(VideoProcAmpProperty.WhiteBalance, out value, out flags);
                    this.wbList[2] = K2RGB(value);
                    // The current value is clamped in kelvin: packed colours do not sort by kelvin.
                    if (value > maximum)
                    {
                        this.wbList[2] = this.wbList[1];
                    }
                    else if (value < minimum)
                    {
                        this.wbList[2] = this.wbList[0];
                    }
                }
            }
            catch (Exception ex)
            {
                this.wbList = null;
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }

            return this.wbList;
        }

        /// <summary>
        /// 設定可能なフレームレートを取得
        /// API関数取得エラー時は、CurrentActualFrameRateを代用する
        /// </summary>
        /// <param name="uvcFrameRateList"></param>
        /// <returns></returns>
        public long[] GetFrameRateList(out long[] uvcFrameRateList)
        {
            // The out list is set first from the cache, so once rateList is cached the caller
            // receives the same frameRateList array. A fresh copy is made only on the call that
            // reads the device list.
            uvcFrameRateList = this.frameRateList;

            try
            {
                if (this.rateList == null)
                {
                    int cap;
                    IntPtr pFrameRates;
                    long actualFrameRate;

                    IPin cPin = DsFindPin.ByCategory(getBaseFilter(), PinCategory.Capture, 0);
                    // Frame rates are requested for the first capture pin at a fixed 1920x1080
                    // size.
                    Size size = new Size(1920, 1080);
                    int result = this.getVideoControl().GetFrameRateList(cPin, 0, size, out cap, out pFrameRates);
                    if (result == 0)
                    {
                        this.frameRateList = new long[cap];
                        Marshal.Copy(pFrameRates, this.frameRateList, 0, cap);
                        this.rateList = new long[3];
                        // Intervals are in 100-nanosecond units, so 10,000,000 divided by an
                        // interval gives whole frames per second, and the longest interval gives
                        // the minimum. For intervals 333333 and 666666, index 0 becomes 15 and
                        // index 1 becomes 30.
                        this.rateList[0] = 10000000 / this.frameRateList.Max();
                        this.rateList[1] = 10000000 / this.frameRateList.Min();
                        uvcFrameRateList = new long[cap];
                        Marshal.Copy(pFrameRates, uvcFrameRateList, 0, cap);
                        Marshal.FreeCoTaskMem(pFrameRates);
                    }

                    result = this.getVideoControl().GetCurrentActualFrameRate(cPin, out actualFrameRate);
                    if (result == 0 && actualFrameRate != 0)
                    {
                        // If the list query failed, the current actual rate stands in as minimum,
                        // maximum and current value, so the range collapses to a single rate.
                        if (this.rateList == null)
                        {
                            this.rateList = new long[3];
                            this.rateList[0] = 10000000 / actualFrameRate;
                            this.rateList[1] = 10000000 / actualFrameRate;
                        }
                        this.rateList[2] = 10000000 / actualFrameRate;
                    }

                    // When the list was read but the current rate was not, index 2 is still 0, and
                    // the clamp below lifts it to the minimum.
                    if (this.rateList != null)
                    {
                        if (this.rateList[2] > this.rateList[1])
                        {
                            this.rateList[2] = this.rateList[1];
                        }
                        else if (this.rateList[2] < this.rateList[0])
                        {
                            this.rateList[2] = this.rateList[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.rateList = null;
                Program.ErrorLogWriteLine(ex.Message);
                Program.ErrorLogWriteLine(ex.StackTrace);
            }


            return this.rateList;
        }

        /// <summary>
        /// Stores the value as the cached current frame rate only. The value is dropped when
        /// GetFrameRateList has not produced a list, and the method always returns 0.
        /// </summary>
        public int SetFrameRate(int value)
        {
            Program.LogWriteLine("UVC: set framerate={0:g}", value);

            if (this.rateList != null)
            {
                this.rateList[2] = value;
            }

            return 0;
        }
    }

    /// <summary>
    /// There is a single shared instance, created when the class is first used; the constructor is
    /// private, so Instance is the only way to reach it.
    /// </summary>
    public sealed class UvcDeviceListContoller
    {
        public UvcDevice[] deviceList;

        public static UvcDeviceListContoller Instance
        {
            get { return instance; }
        }
        private static readonly UvcDeviceListContoller instance = new UvcDeviceListContoller();
        private Boolean isInitialize = false;

        private UvcDeviceListContoller()
        {
        }

        /// <summary>
        /// Returns true only on the call that enumerates devices. Later calls return false without
        /// enumerating again until Dispose resets the flag. The deviceList order follows
        /// DirectShow's enumeration order.
        /// </summary>
        public Boolean Initialize()
        {
            Boolean ret = false;
            if (this.isInitialize)
            {
                return ret;
            }

            DsDevice[] devs = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            this.deviceList = new UvcDevice[devs.Length];
            for (int i = 0; i < devs.Length; i++)
            {
                this.deviceList[i] = new UvcDevice(devs[i]);
                Program.LogWriteLine("UVC: DeviceName=" + this.deviceList[i].device.Name + " DevicePath=" + this.deviceList[i].device.DevicePath + " ClassID=" + this.deviceList[i].device.ClassID.ToString());
                Program.LogWriteLine("UVC: Name=" + this.deviceList[i].Name);
            }
            ret = true;
            this.isInitialize = true;

            return ret;
        }

        /// <summary>
        /// Disposes each enumerated DsDevice, then clears the list and the flag so that a later
        /// Initialize enumerates afresh.
        /// </summary>
        public void Dispose()
        {
            if (this.deviceList != null)
            {
                foreach (UvcDevice d in this.deviceList) d.device.Dispose();
            }
            this.deviceList = null;
            this.isInitialize = false;
        }
    }
}
