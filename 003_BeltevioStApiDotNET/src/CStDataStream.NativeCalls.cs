using System;

namespace Beltevio.StApiDotNET
{
    public partial class CStDataStream
    {
        ~CStDataStream()
        {
            Dispose(false);
        }
        /// <summary>
        /// The stream interface of the owned pointer; throws once released.
        /// </summary>
        private unsafe StApi.IStDataStream* Stream
        {
            get
            {
                CheckStatus();
                return (StApi.IStDataStream*)m_pIStDataStream;
            }
        }
        /// <summary>
        /// Waits up to timeoutTime ms for the oldest delivered buffer; a stream that is not
        /// grabbing gives none at once.
        /// </summary>
        public unsafe CStStreamBuffer RetrieveBuffer(uint timeoutTime, eStTimeoutHandling timeoutHandling)
        {
            return CStStreamBuffer.Create(new IntPtr(Stream->RetrieveBuffer(timeoutTime)), timeoutTime, timeoutHandling);
        }
        public unsafe void StartAcquisition(ulong numToAcquire, eAcqStartFlags acqStartFlags)
        {
            Stream->StartAcquisition(numToAcquire);
        }
        public unsafe void StopAcquisition(eAcqStopFlags acqStopFlags)
        {
            Stream->StopAcquisition();
        }
        public unsafe bool IsGrabbing
        {
            get { return Stream->IsGrabbing(); }
        }
        /// <summary>
        /// How many delivered buffers the stream keeps; beyond that the oldest is dropped.
        /// </summary>
        public unsafe int StreamBufferCount
        {
            get { return Stream->GetStreamBufferCount(); }
            set { Stream->SetStreamBufferCount(value); }
        }
        public unsafe IStDevice GetIStDevice()
        {
            return new CStDeviceInside(new IntPtr(Stream->GetIStDevice()));
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStDataStream != null)
            {
                m_pIStDataStream->Release();
                m_pIStDataStream = null;
            }
        }
    }
}
