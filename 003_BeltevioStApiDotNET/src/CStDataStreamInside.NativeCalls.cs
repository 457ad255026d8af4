/*
 * Gives the internal stream wrapper the same operations as CStDataStream, each one forwarded
 * straight to the native stream pointer. There is no released-state check here, and every member
 * is virtual.
 */
using System;

namespace Beltevio.StApiDotNET
{
    internal partial class CStDataStreamInside
    {
        public virtual unsafe CStStreamBuffer RetrieveBuffer(uint timeoutTime, eStTimeoutHandling timeoutHandling)
        {
            return CStStreamBuffer.Create(new IntPtr(m_pIStDataStream->RetrieveBuffer(timeoutTime)), timeoutTime, timeoutHandling);
        }
        public virtual unsafe void StartAcquisition(ulong numToAcquire, eAcqStartFlags acqStartFlags)
        {
            m_pIStDataStream->StartAcquisition(numToAcquire);
        }
        public virtual unsafe void StopAcquisition(eAcqStopFlags acqStopFlags)
        {
            m_pIStDataStream->StopAcquisition();
        }
        public virtual unsafe bool IsGrabbing
        {
            get { return m_pIStDataStream->IsGrabbing(); }
        }
        public virtual unsafe int StreamBufferCount
        {
            get { return m_pIStDataStream->GetStreamBufferCount(); }
            set { m_pIStDataStream->SetStreamBufferCount(value); }
        }
        public virtual unsafe IStDevice GetIStDevice()
        {
            // Each call wraps the native device pointer in a new CStDeviceInside.
            return new CStDeviceInside(new IntPtr(m_pIStDataStream->GetIStDevice()));
        }
    }
}
