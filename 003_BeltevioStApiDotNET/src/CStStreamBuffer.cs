/******************************************************************************/
/*!
 * @file    CStStreamBuffer.cs
 * @brief   This class wraps the interface object IStStreamBuffer allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using Beltevio.GenApiDotNET;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Owns a delivered buffer; disposing it hands the buffer back, after which its image and
    /// info views are no longer valid.
    /// </summary>
    public class CStStreamBuffer : IStStreamBuffer, IDisposable
    {
        unsafe private StApi.IStStreamBufferReleasable* m_pIStStreamBuffer = null;

        // constructor
        public unsafe CStStreamBuffer(IntPtr handle)
        {
            m_pIStStreamBuffer = (StApi.IStStreamBufferReleasable*)handle.ToPointer();

            if (m_pIStStreamBuffer == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStStreamBufferReleasable object");
            }
        }
        /// <summary>
        /// Wraps a retrieved buffer; no buffer throws or gives null as timeoutHandling says.
        /// </summary>
        internal static CStStreamBuffer Create(IntPtr handle, uint timeoutTime, eStTimeoutHandling timeoutHandling)
        {
            if (handle != IntPtr.Zero)
            {
                return new CStStreamBuffer(handle);
            }
            if (timeoutHandling == eStTimeoutHandling.ThrowException)
            {
                throw new GenericException("No buffer was delivered within " + timeoutTime + " ms");
            }
            return null;
        }
        private unsafe StApi.IStStreamBuffer* Buffer
        {
            get
            {
                if (m_pIStStreamBuffer == null)
                {
                    throw new System.InvalidOperationException("StreamBuffer has been disposed");
                }
                return (StApi.IStStreamBuffer*)m_pIStStreamBuffer;
            }
        }
        public unsafe IStStreamBufferInfo GetIStStreamBufferInfo()
        {
            return new CStStreamBufferInfo(new IntPtr(Buffer->GetIStStreamBufferInfo()));
        }
        public unsafe IStDataStream GetIStDataStream()
        {
            return new CStDataStreamInside(new IntPtr(Buffer->GetIStDataStream()));
        }
        public unsafe IStImage GetIStImage()
        {
            return new CStImage(new IntPtr(Buffer->GetIStImage()));
        }
        public void Dispose()
        {
            ReleaseInstance();
            GC.SuppressFinalize(this);
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStStreamBuffer != null)
            {
                m_pIStStreamBuffer->Release();
                m_pIStStreamBuffer = null;
            }
        }
    }
}
