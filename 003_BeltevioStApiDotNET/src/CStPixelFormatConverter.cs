/******************************************************************************/
/*!
 * @file    CStPixelFormatConverter.cs
 * @brief   This class wraps the interface object IStPixelFormatConverter allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using Beltevio.GenApiDotNET;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Owns a native pixel format converter; callbacks registered on it fire after each conversion.
    /// </summary>
    public class CStPixelFormatConverter : CStConverter, IStPixelFormatConverter, IDisposable
    {
        /// <summary>
        /// The owning view of the native converter: ReleaseInstance calls Release through it once
        /// and then nulls it, so a second Dispose does nothing.
        /// </summary>
        unsafe private StApi.IStConverterReleasable* m_pIStConverterReleasable = null;
        /// <summary>
        /// The same native object seen as a pixel format converter; every member goes through it,
        /// and CheckStatus treats null here as disposed.
        /// </summary>
        unsafe private StApi.IStPixelFormatConverter* m_pIStPixelFormatConverter = null;

        // constructor
        public unsafe CStPixelFormatConverter() : this(new IntPtr(StApiNative.CreateIStConverter(StApi.EStConverterType_t.StConverterType_PixelFormat)))
        {
        }
        private unsafe CStPixelFormatConverter(IntPtr handle) : base(handle)
        {
            // Both fields take the same address under two interface types. A zero handle leaves
            // both null, so every member then throws from CheckStatus.
            m_pIStConverterReleasable = (StApi.IStConverterReleasable*)handle.ToPointer();
            m_pIStPixelFormatConverter = (StApi.IStPixelFormatConverter*)handle.ToPointer();
        }
        /// <summary>
        /// Get and set both pass through Module1's mapping between the managed and native pixel
        /// format enums on every access; nothing is cached.
        /// </summary>
        public unsafe eStPixelFormatNamingConvention DestinationPixelFormat
        {
            get
            {
                CheckStatus();
                return CppCli.Module1.FromNativePixelFormat(m_pIStPixelFormatConverter->GetDestinationPixelFormat());
            }
            set
            {
                CheckStatus();
                m_pIStPixelFormatConverter->SetDestinationPixelFormat(CppCli.Module1.ToNativePixelFormat(value));
            }
        }
        /// <summary>
        /// The converted image stays valid until the next conversion or disposal.
        /// </summary>
        public unsafe IStImage Convert(IStImage image)
        {
            CheckStatus();
            // The explicit cast needs a CStImage; any other IStImage implementation throws
            // InvalidCastException before the native call.
            StApi.IStImage* pIStImage = m_pIStPixelFormatConverter->Convert((StApi.IStImage*)((CStImage)image).Handle.ToPointer());
            // Null from the native Convert marks a failed conversion; building the message reads
            // DestinationPixelFormat again, which repeats CheckStatus.
            if (pIStImage == null)
            {
                throw new GenericException("Cannot convert " + image.ImagePixelFormat + " to " + DestinationPixelFormat);
            }
            // Each call builds a new wrapper around the native result; nothing here releases that
            // image.
            return new CStImage(new IntPtr(pIStImage));
        }
        public void Dispose()
        {
            ReleaseInstance();
            GC.SuppressFinalize(this);
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStConverterReleasable != null)
            {
                m_pIStConverterReleasable->Release();
                m_pIStConverterReleasable = null;
            }
            // Cleared even when the releasable pointer was already null, so CheckStatus treats the
            // object as disposed from here on.
            m_pIStPixelFormatConverter = null;
            ResetHandle();
        }
        private unsafe void CheckStatus()
        {
            if (m_pIStPixelFormatConverter == null)
            {
                throw new System.InvalidOperationException("CStPixelFormatConverter has been disposed");
            }
        }
    }
}
