/*
 * Implements the native-backed members of the device wrapper. Every call goes through the Device
 * property, so a released device throws before the native pointer is touched. The getters wrap
 * each returned native pointer in a new managed wrapper. Stream creation and the acquisition
 * commands turn native failure into GenericException. ReleaseInstance releases the native device
 * once and clears the pointer, so later releases do nothing.
 */
using System;
using Beltevio.GenApiDotNET;

namespace Beltevio.StApiDotNET
{
    public partial class CStDevice
    {
        ~CStDevice()
        {
            Dispose(false);
        }
        /// <summary>
        /// The device interface of the owned pointer; throws once released.
        /// </summary>
        private unsafe StApi.IStDevice* Device
        {
            get
            {
                CheckStatus();
                return (StApi.IStDevice*)m_pIStDevice;
            }
        }
        public unsafe IStDeviceInfo GetIStDeviceInfo()
        {
            return new CStDeviceInfo(new IntPtr(Device->GetIStDeviceInfo()));
        }
        public unsafe IStInterface GetIStInterface()
        {
            return new CStInterface(new IntPtr(Device->GetIStInterface()));
        }
        public unsafe IStPort GetRemoteIStPort()
        {
            return new CStPort(new IntPtr(Device->GetRemoteIStPort()));
        }
        public unsafe IStPort GetLocalIStPort()
        {
            return new CStPort(new IntPtr(Device->GetLocalIStPort()));
        }
        public unsafe CStDataStream CreateStDataStream(uint streamIndex)
        {
            StApi.IStDataStreamReleasable* pIStDataStream = Device->CreateIStDataStream(streamIndex);
            // A null pointer from the native call means no stream exists at that index. For
            // example, a device with a single stream asked for index 1 throws GenericException
            // with the index in the message.
            if (pIStDataStream == null)
            {
                throw new GenericException("The device has no data stream " + streamIndex);
            }
            // The new CStDataStream takes over the releasable pointer; disposing it releases the
            // native stream.
            return new CStDataStream(new IntPtr(pIStDataStream));
        }
        /// <summary>
        /// Executes the camera's AcquisitionStart command.
        /// </summary>
        public unsafe void AcquisitionStart()
        {
            // A false result from the native command becomes a GenericException.
            if (!Device->AcquisitionStart())
            {
                throw new GenericException("AcquisitionStart failed");
            }
        }
        public unsafe void AcquisitionStop()
        {
            if (!Device->AcquisitionStop())
            {
                throw new GenericException("AcquisitionStop failed");
            }
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStDevice != null)
            {
                m_pIStDevice->Release();
                m_pIStDevice = null;
            }
        }
    }
}
