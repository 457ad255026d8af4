// Stand-in for DirectShowLib (DirectShow video input devices): enumerates BELTEVIO_SIM_UVC simulated UVC cameras
// (default 0) named "SimUVC Camera N", with the controls UvcDeviceList.cs reads: exposure, gain and white balance
// ranges and values, and the frame rate list. Frames cannot be grabbed (OpenCV has no DirectShow capture here).
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public static class PinCategory
    {
        public static readonly Guid Capture = new Guid("fb6c4281-0353-11d1-905f-0000c0cc16ba");
    }

    public enum CameraControlProperty { Exposure = 4 }

    [Flags]
    public enum CameraControlFlags { None = 0, Auto = 1, Manual = 2 }

    public enum VideoProcAmpProperty { WhiteBalance = 7, Gain = 9 }

    [Flags]
    public enum VideoProcAmpFlags { None = 0, Auto = 1, Manual = 2 }

    public interface IPin
    {
    }

    public interface IBaseFilter
    {
    }

    public interface IAMCameraControl
    {
        int GetRange(CameraControlProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out CameraControlFlags pCapsFlags);
        int Get(CameraControlProperty Property, out int lValue, out CameraControlFlags Flags);
    }

    public interface IAMVideoProcAmp
    {
        int GetRange(VideoProcAmpProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out VideoProcAmpFlags pCapsFlags);
        int Get(VideoProcAmpProperty Property, out int lValue, out VideoProcAmpFlags Flags);
    }

    public interface IAMVideoControl
    {
        int GetFrameRateList(IPin pPin, int iIndex, Size Dimensions, out int ListSize, out IntPtr FrameRates);
        int GetCurrentActualFrameRate(IPin pPin, out long ActualFrameRate);
    }

    public class DsDevice : IDisposable
    {
        public string Name { get; private set; }
        public string DevicePath { get; private set; }
        public Guid ClassID { get; private set; }
        public DsMoniker Mon { get; private set; }

        /// <summary>The devices of a category; only video input devices exist here.</summary>
        public static DsDevice[] GetDevicesOfCat(Guid FilterCategory)
        {
            int count;
            if (FilterCategory != DirectShowLib.FilterCategory.VideoInputDevice
                || !int.TryParse(Environment.GetEnvironmentVariable("BELTEVIO_SIM_UVC"), out count) || count < 0)
            {
                count = 0;
            }
            DsDevice[] devices = new DsDevice[count];
            for (int i = 0; i < count; i++)
            {
                string serial = "SIM" + (i + 1).ToString("D4");
                devices[i] = new DsDevice
                {
                    Name = "SimUVC Camera " + (i + 1),
                    DevicePath = @"\\?\usb#vid_0000&pid_0001&mi_00#7&" + serial + "&0&0000#{65e8773d-8f56-11d0-a3b9-00a0c9223196}\\global",
                    ClassID = new Guid("17CCA71B-ECD7-11D0-B908-00A0C9223196"),
                    Mon = new DsMoniker(i),
                };
            }
            return devices;
        }

        /// <summary>Releases the device's moniker.</summary>
        public void Dispose()
        {
            Mon = null;
        }
    }

    /// <summary>The device moniker: binds to the device's capture filter.</summary>
    public class DsMoniker
    {
        private readonly int index;

        internal DsMoniker(int index)
        {
            this.index = index;
        }

        public void BindToObject(object pbc, object pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            // The bind context, moniker and requested interface id are ignored here; binding
            // always gives a new filter object and cannot fail, unlike a real device bind.
            ppvResult = new SimUvcFilter(index);
        }
    }

    public static class DsFindPin
    {
        public static IPin ByCategory(IBaseFilter vSource, Guid PinCategory, int iIndex)
        {
            return (vSource as SimUvcFilter)?.CapturePin(PinCategory, iIndex);
        }
    }

    /// <summary>A simulated UVC camera's capture filter with its camera, video and frame rate controls.</summary>
    internal class SimUvcFilter : IBaseFilter, IAMCameraControl, IAMVideoProcAmp, IAMVideoControl
    {
        private class Pin : IPin
        {
            internal int Device;
        }

        // Frame intervals in 100 ns units (30, 15, 10, 5 fps), handed out as DirectShow does: a new native copy that the caller frees.
        private static readonly long[] Intervals = { 333333, 666666, 1000000, 2000000 };
        private readonly int index;
        private readonly Pin pin;

        internal SimUvcFilter(int index)
        {
            this.index = index;
            pin = new Pin { Device = index };
        }

        private static IntPtr Copy(long[] values)
        {
            IntPtr p = Marshal.AllocCoTaskMem(values.Length * sizeof(long));
            Marshal.Copy(values, 0, p, values.Length);
            return p;
        }

        internal IPin CapturePin(Guid category, int iIndex)
        {
            return category == PinCategory.Capture && iIndex == 0 ? pin : null;
        }

        // Exposure as log2 of seconds (-13..-1), gain 0..100, white balance 2800..6500 K; each camera's current values differ a little.
        public int GetRange(CameraControlProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out CameraControlFlags pCapsFlags)
        {
            // Property is ignored in this stub: every camera control reports this exposure range,
            // whereas DirectShow asks the device about the property requested.
            pMin = -13;
            pMax = -1;
            pSteppingDelta = 1;
            pDefault = -6;
            pCapsFlags = CameraControlFlags.Auto | CameraControlFlags.Manual;
            return 0;
        }

        public int Get(CameraControlProperty Property, out int lValue, out CameraControlFlags Flags)
        {
            // Property is ignored here too, and the value is fixed per camera rather than read
            // from hardware: index 1 gives -5.
            lValue = -6 + index % 3;
            Flags = CameraControlFlags.Manual;
            return 0;
        }

        public int GetRange(VideoProcAmpProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out VideoProcAmpFlags pCapsFlags)
        {
            bool gain = Property == VideoProcAmpProperty.Gain;
            pMin = gain ? 0 : 2800;
            pMax = gain ? 100 : 6500;
            pSteppingDelta = gain ? 1 : 10;
            pDefault = gain ? 32 : 4600;
            pCapsFlags = VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual;
            return 0;
        }

        public int Get(VideoProcAmpProperty Property, out int lValue, out VideoProcAmpFlags Flags)
        {
            // Fixed per camera instead of read from the device: index 2 gives gain 34 and white
            // balance 4800.
            lValue = Property == VideoProcAmpProperty.Gain ? 32 + index : 4600 + 100 * index;
            Flags = VideoProcAmpFlags.Manual;
            return 0;
        }

        public int GetFrameRateList(IPin pPin, int iIndex, Size Dimensions, out int ListSize, out IntPtr FrameRates)
        {
            ListSize = 0;
            FrameRates = IntPtr.Zero;
            if (!IsMine(pPin) || iIndex != 0)
            {
                return unchecked((int)0x80070057); // E_INVALIDARG
            }
            // Dimensions is ignored, so every frame size gets the same four rates.
            ListSize = Intervals.Length;
            FrameRates = Copy(Intervals);
            return 0;
        }

        public int GetCurrentActualFrameRate(IPin pPin, out long ActualFrameRate)
        {
            // A fixed 30 fps interval rather than the rate the device measures.
            ActualFrameRate = IsMine(pPin) ? Intervals[0] : 0;
            return IsMine(pPin) ? 0 : unchecked((int)0x80070057);
        }

        // The filter is bound afresh for each control, so a pin of the same device is accepted.
        private bool IsMine(IPin p)
        {
            return (p as Pin)?.Device == index;
        }
    }
}
