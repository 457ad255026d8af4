/******************************************************************************/
/*!
 * @file    CStDeviceInfo.cs
 * @brief   This class wraps the interface object IStDeviceInfo allocated by the StApiNET.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Borrowed pointer to device info; it is not released here and must not outlive the device.
    /// </summary>
    internal partial class CStDeviceInfo : IStDeviceInfo
    {
        unsafe private StApi.IStDeviceInfo* m_pIStDeviceInfo = null;

        // constructor
        public unsafe CStDeviceInfo(IntPtr handle)
        {
            m_pIStDeviceInfo = (StApi.IStDeviceInfo*)handle.ToPointer();

            // Only a zero handle is rejected.
            if (m_pIStDeviceInfo == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStDeviceInfo object");
            }
        }
    }
}
