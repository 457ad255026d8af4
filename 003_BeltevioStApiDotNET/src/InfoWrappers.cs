/*
 * Adds read-only properties to the device info, buffer info and image wrappers, and defines thin
 * wrappers for interfaces, interface info, ports and pixel format info. Every property and getter
 * calls the native object on each access and caches nothing. Each wrapper constructor casts an
 * IntPtr handle to its native pointer and throws InvalidCastException on null, so a null from a
 * native getter surfaces as that exception when it is wrapped. Child objects come back as a new
 * wrapper on every call, and CStApiDotNet looks up pixel format info for a managed pixel format.
 */
using System;
using System.Runtime.InteropServices;

namespace Beltevio.StApiDotNET
{
    internal partial class CStDeviceInfo
    {
        public unsafe string DisplayName
        {
            get { return m_pIStDeviceInfo->GetDisplayName(); }
        }
        public unsafe string Model
        {
            get { return m_pIStDeviceInfo->GetModel(); }
        }
    }

    internal partial class CStStreamBufferInfo
    {
        public unsafe bool IsImagePresent
        {
            get { return m_pIStStreamBufferInfo->IsImagePresent(); }
        }
        /// <summary>
        /// The camera's time stamp of the frame, in ns.
        /// </summary>
        public unsafe ulong Timestamp
        {
            get { return m_pIStStreamBufferInfo->GetTimestamp(); }
        }
    }

    internal partial class CStImage
    {
        public unsafe eStPixelFormatNamingConvention ImagePixelFormat
        {
            // Uses the same Module1 mapping from the native format that the pixel format converter
            // uses.
            get { return CppCli.Module1.FromNativePixelFormat(m_pIStImage->GetImagePixelFormat()); }
        }
        public unsafe uint ImageWidth
        {
            get { return m_pIStImage->GetImageWidth(); }
        }
        public unsafe uint ImageHeight
        {
            get { return m_pIStImage->GetImageHeight(); }
        }
        /// <summary>
        /// A copy of the image data.
        /// </summary>
        public unsafe byte[] GetByteArray()
        {
            // The length is the native byte count, not a value computed from width and height.
            byte[] data = new byte[m_pIStImage->GetImageSize()];
            // Marshal.Copy fills the managed array once; later changes to the native buffer do not
            // reach the returned array.
            Marshal.Copy(new IntPtr(m_pIStImage->GetImageBuffer()), data, 0, data.Length);
            return data;
        }
    }

    internal class CStInterface : IStInterface
    {
        unsafe private StApi.IStInterface* m_pIStInterface = null;

        // constructor
        public unsafe CStInterface(IntPtr handle)
        {
            m_pIStInterface = (StApi.IStInterface*)handle.ToPointer();

            // Each wrapper below repeats this null check, so a wrapper that was constructed never
            // holds a null pointer.
            if (m_pIStInterface == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStInterface object");
            }
        }
        public unsafe IStInterfaceInfo GetIStInterfaceInfo()
        {
            // Builds a new info wrapper on each call; a null from the native getter throws
            // InvalidCastException in that wrapper's constructor.
            return new CStInterfaceInfo(new IntPtr(m_pIStInterface->GetIStInterfaceInfo()));
        }
    }

    internal class CStInterfaceInfo : IStInterfaceInfo
    {
        unsafe private StApi.IStInterfaceInfo* m_pIStInterfaceInfo = null;

        // constructor
        public unsafe CStInterfaceInfo(IntPtr handle)
        {
            m_pIStInterfaceInfo = (StApi.IStInterfaceInfo*)handle.ToPointer();

            if (m_pIStInterfaceInfo == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStInterfaceInfo object");
            }
        }
        /// <summary>
        /// The transport layer type, e.g. "GEV" for GigE Vision.
        /// </summary>
        public unsafe string TLType
        {
            get { return m_pIStInterfaceInfo->GetTLType(); }
        }
        public unsafe string DisplayName
        {
            get { return m_pIStInterfaceInfo->GetDisplayName(); }
        }
    }

    internal class CStPort : IStPort
    {
        unsafe private StApi.IStPort* m_pIStPort = null;

        // constructor
        public unsafe CStPort(IntPtr handle)
        {
            m_pIStPort = (StApi.IStPort*)handle.ToPointer();

            if (m_pIStPort == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStPort object");
            }
        }
        public unsafe Beltevio.GenApiDotNET.INodeMap GetINodeMap()
        {
            // Wraps the port's native node map in a new NodeMap on each call.
            return new Beltevio.GenApiDotNET.NodeMap(new IntPtr(m_pIStPort->GetINodeMap()));
        }
    }

    internal class CStPixelFormatInfo : IStPixelFormatInfo
    {
        unsafe private StApi.IStPixelFormatInfo* m_pIStPixelFormatInfo = null;

        // constructor
        public unsafe CStPixelFormatInfo(IntPtr handle)
        {
            m_pIStPixelFormatInfo = (StApi.IStPixelFormatInfo*)handle.ToPointer();

            if (m_pIStPixelFormatInfo == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStPixelFormatInfo object");
            }
        }
        public unsafe bool IsMono
        {
            get { return m_pIStPixelFormatInfo->IsMono(); }
        }
        public unsafe bool IsBayer
        {
            get { return m_pIStPixelFormatInfo->IsBayer(); }
        }
        public unsafe uint EachComponentTotalBitCount
        {
            get { return m_pIStPixelFormatInfo->GetEachComponentTotalBitCount(); }
        }
        public unsafe eStPixelColorFilter GetPixelColorFilter()
        {
            // The native value is cast straight to eStPixelColorFilter, so both must use the same
            // numbers (None 0, BayerRG 1, up to BayerBG 4); a value outside that range gives an
            // unnamed enum value, not an exception.
            return (eStPixelColorFilter)m_pIStPixelFormatInfo->GetPixelColorFilter();
        }
    }

    /// <summary>
    /// Library-wide functions.
    /// </summary>
    public static class CStApiDotNet
    {
        public static unsafe IStPixelFormatInfo GetIStPixelFormatInfo(eStPixelFormatNamingConvention pixelFormat)
        {
            // Maps the managed format to the native one, then wraps the library's info object; a
            // null result throws InvalidCastException from the CStPixelFormatInfo constructor.
            return new CStPixelFormatInfo(new IntPtr(StApiNative.GetIStPixelFormatInfo(CppCli.Module1.ToNativePixelFormat(pixelFormat))));
        }
    }
}
