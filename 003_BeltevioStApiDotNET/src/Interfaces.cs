/*
 * Declares the public contracts of the wrapper layer. A device yields its info, its interface, its
 * ports and its data streams. A data stream is started, hands out stream buffers through
 * RetrieveBuffer and is then stopped. Each buffer leads on to its info, its stream and its image,
 * and a pixel format converter turns one image into another. Devices, data streams and converters
 * accept callbacks through RegisterCallbackMethod, which returns an IntPtr. Several interfaces
 * declare no members.
 */
using System;
using Beltevio.GenApiDotNET;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Called on the native runtime's thread; paramBase is valid only during the call.
    /// </summary>
    public delegate void CallbackEventHandler(IStCallbackParamBase paramBase, object[] param);

    public interface IStDevice
    {
        IStDeviceInfo GetIStDeviceInfo();
        IStInterface GetIStInterface();
        /// <summary>
        /// In GenTL terms the remote port reaches the camera's own features and the local port
        /// reaches the transport layer's device module; each exposes them through a GenApi node
        /// map.
        /// </summary>
        IStPort GetRemoteIStPort();
        IStPort GetLocalIStPort();
        CStDataStream CreateStDataStream();
        CStDataStream CreateStDataStream(uint streamIndex);
        void AcquisitionStart();
        void AcquisitionStop();
        IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param);
        IntPtr RegisterCallbackMethod(CallbackEventHandler handler);
    }
    public interface IStDeviceInfo
    {
        string DisplayName { get; }
        string Model { get; }
    }
    public interface IStInterface
    {
        IStInterfaceInfo GetIStInterfaceInfo();
    }
    public interface IStInterfaceInfo
    {
        string TLType { get; }
        string DisplayName { get; }
    }
    public interface IStPort
    {
        INodeMap GetINodeMap();
    }
    public interface IStDataStream
    {
        void StartAcquisition();
        void StartAcquisition(ulong numToAcquire);
        void StartAcquisition(ulong numToAcquire, eAcqStartFlags acqStartFlags);
        void StopAcquisition();
        void StopAcquisition(eAcqStopFlags acqStopFlags);
        CStStreamBuffer RetrieveBuffer(uint timeoutTime);
        /// <summary>
        /// Through CStStreamBuffer.Create, timeoutTime is in milliseconds. When no buffer arrives,
        /// ThrowException raises a GenericException and ReturnNull gives null, and the caller
        /// disposes each non-null buffer.
        /// </summary>
        CStStreamBuffer RetrieveBuffer(uint timeoutTime, eStTimeoutHandling timeoutHandling);
        bool IsGrabbing { get; }
        int StreamBufferCount { get; set; }
        IStDevice GetIStDevice();
        IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param);
        IntPtr RegisterCallbackMethod(CallbackEventHandler handler);
    }
    public interface IStDataStreamInfo { }
    public interface IStStreamBuffer
    {
        IStStreamBufferInfo GetIStStreamBufferInfo();
        IStDataStream GetIStDataStream();
        IStImage GetIStImage();
    }
    public interface IStStreamBufferInfo
    {
        bool IsImagePresent { get; }
        ulong Timestamp { get; }
    }
    public interface IStImage
    {
        eStPixelFormatNamingConvention ImagePixelFormat { get; }
        uint ImageWidth { get; }
        uint ImageHeight { get; }
        byte[] GetByteArray();
    }
    public interface IStPixelFormatInfo
    {
        bool IsMono { get; }
        bool IsBayer { get; }
        uint EachComponentTotalBitCount { get; }
        eStPixelColorFilter GetPixelColorFilter();
    }
    public interface IStConverter
    {
        IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param);
        IntPtr RegisterCallbackMethod(CallbackEventHandler handler);
    }
    public interface IStConverterInfo { }
    public interface IStPixelFormatConverter : IStConverter { }
    public interface IStFilter { }
    public interface IStFilterInfo { }
    public interface IStBalanceRatioFilter : IStFilter { }
    public interface IStChromaSuppressionFilter : IStFilter { }
    public interface IStColorTransformationFilter : IStFilter { }
    public interface IStWnd
    {
        void SetPosition(int x, int y, int width, int height);
        /// <summary>
        /// In CStWnd only Modal shows the window modally; any other value, including an undefined
        /// one, gives a modeless show.
        /// </summary>
        void Show(eStWindowMode windowMode);
    }
    public interface IStImageDisplayWnd : IStWnd { }
    public interface IStNodeMapDisplayWnd : IStWnd { }
    public interface IStFiler { }
    public interface IStStillImageFiler : IStFiler { }
    public interface IStVideoFiler : IStFiler { }
    public interface IStCallbackParamBase
    {
        eStCallbackType CallbackType { get; }
    }
    public interface IStCallbackParamStApiIPVideoFilerOpen : IStCallbackParamBase { }
    public interface IStCallbackParamStApiIPVideoFilerClose : IStCallbackParamBase { }
    public interface IStAllocatorManaged
    {
        void OnDeregister();
    }
    public interface IStSpecificTypeAllocatorManaged
    {
        void OnDeregister();
    }
}
