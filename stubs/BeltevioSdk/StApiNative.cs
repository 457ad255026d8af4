// Stands in for the camera SDK's native StApi runtime (StApi::IStSystem, IStDevice, IStDataStream, ...):
// the native interfaces the wrapper holds pointers to, forwarding to the simulated cameras.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using BeltevioSim;
using GenApi_3_2_Beltevio;

namespace Beltevio.StApiDotNET.StApi
{
    /// <summary>A native callback: param is the event's IStCallbackParamBase*, context what was registered with it.</summary>
    public delegate void NativeCallback(IntPtr param, IntPtr context);

    /// <summary>
    /// Every struct here wraps one IntPtr handle, which SimObject.From resolves to the simulated
    /// system, camera, stream, buffer, node map, converter or window it stands for. The struct then
    /// forwards the call to that object. Each pointer the stub hands out is the P of a simulated
    /// object, so a stream, buffer or image pointer can be turned back into that object.
    /// DataStreamArrayHelper polls every registered stream about once per millisecond until one
    /// yields a buffer or the timeout has passed.
    /// </summary>
    public enum EStTimeoutHandling_t { StTimeoutHandling_ReturnNull, StTimeoutHandling_ThrowException }
    public enum EStPixelFormatNamingConvention_t { StPFNC_Unknown = 0, StPFNC_Mono8 = 0x01080001, StPFNC_BayerRG8 = 0x01080009, StPFNC_BGR8 = 0x02180015 }
    public enum EStPixelComponent_t { }
    public enum EStPixelColorFilter_t { StPixelColorFilter_None, StPixelColorFilter_BayerRG, StPixelColorFilter_BayerGR, StPixelColorFilter_BayerGB, StPixelColorFilter_BayerBG }
    public enum EStConverterType_t { StConverterType_PixelFormat }
    public enum EStFilerType_t { StFilerType_StillImage, StFilerType_Video }
    public enum EStFilterType_t { StFilterType_BalanceRatio, StFilterType_ChromaSuppression, StFilterType_ColorTransformation }
    public enum _EStWindowType_t { StWindowType_ImageDisplay, StWindowType_NodeMapDisplay }
    public enum _EStInterfaceType_t { }
    public enum _EStSystemVendor_t { }
    public enum EStBalanceRatioSelector_t { StBalanceRatioSelector_Red, StBalanceRatioSelector_Green, StBalanceRatioSelector_Blue, StBalanceRatioSelector_Y, StBalanceRatioSelector_Cb, StBalanceRatioSelector_Cr, StBalanceRatioSelector__Undefined }
    public enum EStChromaSuppressionPartSelector_t { StChromaSuppressionPartSelector_AllPart, StChromaSuppressionPartSelector_HighLuminancePart, StChromaSuppressionPartSelector__Undefined }
    public enum EStColorTransformationValueSelector_t
    {
        StColorTransformationValueSelector_Gain00, StColorTransformationValueSelector_Gain01, StColorTransformationValueSelector_Gain02, StColorTransformationValueSelector_Offset0,
        StColorTransformationValueSelector_Gain10, StColorTransformationValueSelector_Gain11, StColorTransformationValueSelector_Gain12, StColorTransformationValueSelector_Offset1,
        StColorTransformationValueSelector_Gain20, StColorTransformationValueSelector_Gain21, StColorTransformationValueSelector_Gain22, StColorTransformationValueSelector_Offset2,
        StColorTransformationValueSelector__Undefined
    }

    public unsafe struct IStSystem
    {
        IntPtr h;
        /// <summary>Null when every camera is already open.</summary>
        public IStDeviceReleasable* CreateFirstIStDevice()
        {
            SimCamera c = SimObject.From<SimSystem>(h).OpenNext();
            return c == null ? null : (IStDeviceReleasable*)c.P;
        }
    }
    public unsafe struct IStSystemReleasable { IntPtr h; public void Release() => SimObject.From<SimSystem>(h).Free(); }

    public unsafe struct IStDevice
    {
        IntPtr h;
        SimCamera S => SimObject.From<SimCamera>(h);
        public IStDeviceInfo* GetIStDeviceInfo() => (IStDeviceInfo*)S.P;
        public IStInterface* GetIStInterface() => (IStInterface*)S.System.Interface.P;
        public IStPort* GetRemoteIStPort() => (IStPort*)S.Remote.P;
        public IStPort* GetLocalIStPort() => (IStPort*)S.Local.P;
        /// <summary>Null when the camera has no stream of that index.</summary>
        public IStDataStreamReleasable* CreateIStDataStream(uint index) { SimStream s = S.OpenStream(index); return s == null ? null : (IStDataStreamReleasable*)s.P; }
        public bool AcquisitionStart() => S.Remote.Find("AcquisitionStart").Run();
        public bool AcquisitionStop() => S.Remote.Find("AcquisitionStop").Run();
    }
    public unsafe struct IStDeviceReleasable { IntPtr h; public void Release() => SimObject.From<SimCamera>(h).Close(); }
    public unsafe struct IStDeviceInfo
    {
        IntPtr h;
        public string GetDisplayName() => SimObject.From<SimCamera>(h).DisplayName;
        public string GetModel() => SimObject.From<SimCamera>(h).Model;
    }
    public unsafe struct IStInterface { IntPtr h; public IStInterfaceInfo* GetIStInterfaceInfo() => (IStInterfaceInfo*)SimObject.From<SimInterface>(h).P; }
    public unsafe struct IStInterfaceInfo
    {
        IntPtr h;
        public string GetTLType() => SimObject.From<SimInterface>(h).TLType;
        public string GetDisplayName() => SimObject.From<SimInterface>(h).DisplayName;
    }
    public unsafe struct IStPort { IntPtr h; public INodeMap* GetINodeMap() => (INodeMap*)SimObject.From<SimNodeMap>(h).P; }

    public unsafe struct IStDataStream
    {
        IntPtr h;
        SimStream S => SimObject.From<SimStream>(h);
        public void StartAcquisition(ulong count) => S.Start(count);
        public void StopAcquisition() => S.Stop();
        public bool IsGrabbing() => S.IsGrabbing;
        public int GetStreamBufferCount() => S.BufferCount;
        public void SetStreamBufferCount(int count) => S.BufferCount = count;
        public IStDevice* GetIStDevice() => (IStDevice*)S.Camera.P;
        /// <summary>Null when no buffer came within timeout ms (at once when the stream is not grabbing).</summary>
        public IStStreamBufferReleasable* RetrieveBuffer(uint timeout) { SimBuffer b = S.Retrieve(timeout); return b == null ? null : (IStStreamBufferReleasable*)b.P; }
    }
    public unsafe struct IStDataStreamReleasable { IntPtr h; public void Release() => SimObject.From<SimStream>(h).Free(); }
    public struct IStDataStreamInfo { }

    public unsafe struct IStStreamBuffer
    {
        IntPtr h;
        SimBuffer S => SimObject.From<SimBuffer>(h);
        public IStStreamBufferInfo* GetIStStreamBufferInfo() => (IStStreamBufferInfo*)S.P;
        public IStDataStream* GetIStDataStream() => (IStDataStream*)S.Stream.P;
        public IStImage* GetIStImage() => (IStImage*)S.P;
    }
    public unsafe struct IStStreamBufferReleasable { IntPtr h; public void Release() => SimObject.From<SimBuffer>(h).Free(); }
    public unsafe struct IStStreamBufferInfo
    {
        IntPtr h;
        public bool IsImagePresent() => SimObject.From<SimBuffer>(h).Data != IntPtr.Zero;
        public ulong GetTimestamp() => SimObject.From<SimBuffer>(h).Timestamp;
    }
    public unsafe struct IStImage
    {
        IntPtr h;
        SimBuffer S => SimObject.From<SimBuffer>(h);
        public EStPixelFormatNamingConvention_t GetImagePixelFormat() => (EStPixelFormatNamingConvention_t)S.PixelFormat;
        public uint GetImageWidth() => S.Width;
        public uint GetImageHeight() => S.Height;
        public void* GetImageBuffer() => S.Data.ToPointer();
        public uint GetImageSize() => (uint)S.Size;
    }

    public unsafe struct IStPixelFormatInfo
    {
        IntPtr h;
        uint Code => SimObject.From<SimPixelFormat>(h).Code;
        // Bayer ids of the PFNC: GR, RG, GB, BG for 8, 10, 12 and 16 bits.
        int BayerIndex
        {
            get
            {
                uint code = Code;
                return (code >> 24) != 1 ? -1 : new[] { 0x08, 0x0C, 0x10, 0x2E }.Select(b => (int)(code & 0xFFFF) - b).Where(d => d >= 0 && d < 4).DefaultIfEmpty(-1).First();
            }
        }
        public bool IsMono() => (Code >> 24) == 1 && BayerIndex < 0;
        public bool IsBayer() => BayerIndex >= 0;
        public uint GetEachComponentTotalBitCount() => (Code >> 24) == 2 ? ((Code >> 16) & 0xFF) / 3 : (Code >> 16) & 0xFF;
        public EStPixelColorFilter_t GetPixelColorFilter()
        {
            switch (BayerIndex)
            {
                case 0: return EStPixelColorFilter_t.StPixelColorFilter_BayerGR;
                case 1: return EStPixelColorFilter_t.StPixelColorFilter_BayerRG;
                case 2: return EStPixelColorFilter_t.StPixelColorFilter_BayerGB;
                case 3: return EStPixelColorFilter_t.StPixelColorFilter_BayerBG;
                default: return EStPixelColorFilter_t.StPixelColorFilter_None;
            }
        }
    }

    public unsafe struct IStConverterReleasable { IntPtr h; public void Release() => SimObject.From<SimConverter>(h).Free(); }
    public struct IStConverter { }
    public struct IStConverterInfo { }
    public unsafe struct IStPixelFormatConverter
    {
        IntPtr h;
        SimConverter S => SimObject.From<SimConverter>(h);
        public EStPixelFormatNamingConvention_t GetDestinationPixelFormat() => (EStPixelFormatNamingConvention_t)S.Destination;
        public void SetDestinationPixelFormat(EStPixelFormatNamingConvention_t format) => S.Destination = (uint)format;
        /// <summary>Null when the source or destination format is not supported.</summary>
        public IStImage* Convert(IStImage* src) { SimBuffer b = S.Convert(SimObject.From<SimBuffer>(*(IntPtr*)src)); return b == null ? null : (IStImage*)b.P; }
    }

    public unsafe struct IStWndReleasable { IntPtr h; public void Release() => SimObject.From<SimWnd>(h).Free(); }
    public unsafe struct IStWnd
    {
        IntPtr h;
        public void SetPosition(int x, int y, int width, int height) => SimObject.From<SimWnd>(h).Bounds = new System.Drawing.Rectangle(x, y, width, height);
        public void Show(bool modal) => SimObject.From<SimWnd>(h).Show(modal);
    }
    public struct IStImageDisplayWnd { }
    public unsafe struct IStNodeMapDisplayWnd
    {
        IntPtr h;
        public void RegisterINode(INode* node, string name) => SimObject.From<SimWnd>(h).Nodes.Add(new KeyValuePair<SimNode, string>((SimNode)SimObject.At(node), name));
    }

    public unsafe struct IStFilerReleasable { IntPtr h; public void Release() => SimObject.From<SimPlain>(h).Free(); }
    public struct IStVideoFiler { }
    public unsafe struct IStFilterReleasable { IntPtr h; public void Release() => SimObject.From<SimPlain>(h).Free(); }
    public struct IStFilterInfo { }
    public struct IStBalanceRatioFilter { }
    public struct IStChromaSuppressionFilter { }
    public struct IStColorTransformationFilter { }

    public unsafe struct IStCallbackParamBase { IntPtr h; public int GetCallbackType() => SimObject.From<SimEvent>(h).Type; }
    public struct IStCallbackParamStApiIPVideoFilerOpen { }
    public struct IStCallbackParamStApiIPVideoFilerClose { }
}

namespace Beltevio.StApiDotNET.Native
{
    /// <summary>Native helper of CStDataStreamArray: the registered streams, and a retrieve over all of them.</summary>
    public unsafe struct DataStreamArrayHelper
    {
        IntPtr h;
        List<IntPtr> L => SimObject.From<List<IntPtr>>(h);
        internal void Construct() { h = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>())); }
        public void Destruct() { if (h != IntPtr.Zero) GCHandle.FromIntPtr(h).Free(); h = IntPtr.Zero; }
        public uint Register(StApi.IStDataStreamReleasable* stream) { L.Add((IntPtr)stream); return (uint)L.Count - 1; }
        /// <summary>The first buffer any registered stream delivers within timeout ms; null on timeout.</summary>
        public StApi.IStStreamBufferReleasable* RetrieveBuffer(uint timeout)
        {
            var sw = Stopwatch.StartNew();
            do
            {
                foreach (IntPtr p in L)
                {
                    SimBuffer b = ((SimStream)SimObject.At(p.ToPointer())).TryRetrieve();
                    if (b != null) return (StApi.IStStreamBufferReleasable*)b.P;
                }
                Thread.Sleep(1);
            } while (sw.ElapsedMilliseconds < timeout);
            return null;
        }
    }
}

namespace Beltevio.StApiDotNET
{
    using Beltevio.StApiDotNET.Native;
    using Beltevio.StApiDotNET.StApi;

    /// <summary>The native runtime's entry points.</summary>
    public static unsafe class StApiNative
    {
        static int initCount;
        static readonly Dictionary<uint, SimPixelFormat> formats = new Dictionary<uint, SimPixelFormat>();

        public static void Initialize() => Interlocked.Increment(ref initCount);
        public static void Terminate() => Interlocked.Decrement(ref initCount);
        public static IStSystemReleasable* CreateIStSystem() => (IStSystemReleasable*)new SimSystem().P;
        public static IStConverterReleasable* CreateIStConverter(EStConverterType_t type) => (IStConverterReleasable*)new SimConverter().P;
        public static IStWndReleasable* CreateIStWnd(_EStWindowType_t type) => (IStWndReleasable*)new SimWnd(type == _EStWindowType_t.StWindowType_NodeMapDisplay).P;
        public static IStFilerReleasable* CreateIStFiler(EStFilerType_t type) => (IStFilerReleasable*)new SimPlain((int)type).P;
        public static IStFilterReleasable* CreateIStFilter(EStFilterType_t type) => (IStFilterReleasable*)new SimPlain((int)type).P;
        public static IStPixelFormatInfo* GetIStPixelFormatInfo(EStPixelFormatNamingConvention_t format)
        {
            lock (formats)
            {
                SimPixelFormat f;
                if (!formats.TryGetValue((uint)format, out f)) formats[(uint)format] = f = new SimPixelFormat((uint)format);
                return (IStPixelFormatInfo*)f.P;
            }
        }
        /// <summary>Registers fn to be called with context on each event of the native object at instance; returns the registration.</summary>
        public static IntPtr RegisterCallback(void* instance, NativeCallback fn, IntPtr context) => SimObject.At(instance).AddCallback(fn, context);

        public static void* operatorNew(uint size) => Marshal.AllocHGlobal((int)size).ToPointer();
        public static void operatorDelete(void* p) => Marshal.FreeHGlobal((IntPtr)p);
        public static DataStreamArrayHelper* ConstructDataStreamArrayHelper(DataStreamArrayHelper* p) { p->Construct(); return p; }
    }
}
