/*
 * Gives the internal device wrapper the same operations as CStDevice. Each member calls the native
 * device pointer directly, with no released-state check, and every member is virtual. Getters wrap
 * the returned native pointers in new managed objects, and native failures in stream creation or
 * acquisition become GenericException.
 */
using System;
using Beltevio.GenApiDotNET;

namespace Beltevio.StApiDotNET
{
    internal partial class CStDeviceInside
    {
        public virtual unsafe IStDeviceInfo GetIStDeviceInfo()
        {
            return new CStDeviceInfo(new IntPtr(m_pIStDevice->GetIStDeviceInfo()));
        }
        public virtual unsafe IStInterface GetIStInterface()
        {
            return new CStInterface(new IntPtr(m_pIStDevice->GetIStInterface()));
        }
        public virtual unsafe IStPort GetRemoteIStPort()
        {
            return new CStPort(new IntPtr(m_pIStDevice->GetRemoteIStPort()));
        }
        public virtual unsafe IStPort GetLocalIStPort()
        {
            return new CStPort(new IntPtr(m_pIStDevice->GetLocalIStPort()));
        }
        public virtual unsafe CStDataStream CreateStDataStream(uint streamIndex)
        {
            // A null pointer from the native call means the device has no stream at that index,
            // and the method throws rather than returning null.
            StApi.IStDataStreamReleasable* pIStDataStream = m_pIStDevice->CreateIStDataStream(streamIndex);
            if (pIStDataStream == null)
            {
                throw new GenericException("The device has no data stream " + streamIndex);
            }
            return new CStDataStream(new IntPtr(pIStDataStream));
        }
        /// <summary>
        /// AcquisitionStart and AcquisitionStop throw GenericException when the native call returns
        /// false.
        /// </summary>
        public virtual unsafe void AcquisitionStart()
        {
            if (!m_pIStDevice->AcquisitionStart())
            {
                throw new GenericException("AcquisitionStart failed");
            }
        }
        public virtual unsafe void AcquisitionStop()
        {
            if (!m_pIStDevice->AcquisitionStop())
            {
                throw new GenericException("AcquisitionStop failed");
            }
        }
    }
}
