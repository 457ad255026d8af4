/******************************************************************************/
/*!
 * @file    CStDataStreamInfo.cs
 * @brief   This class wraps the interface object IStDataStreamInfo allocated by the StApiNET.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Holds a native stream info pointer taken from a handle. Nothing in this class owns or
    /// releases it.
    /// </summary>
    internal class CStDataStreamInfo : IStDataStreamInfo
    {
        unsafe private StApi.IStDataStreamInfo* m_pIStDataStreamInfo = null;

        // constructor
        public unsafe CStDataStreamInfo(IntPtr handle)
        {
            // Converts the handle's address directly. Only a zero handle is caught below.
            m_pIStDataStreamInfo = (StApi.IStDataStreamInfo*)handle.ToPointer();

            if (m_pIStDataStreamInfo == null)
            {
                // Thrown for IntPtr.Zero. Any non-zero handle is stored unchecked.
                throw new System.InvalidCastException("The given handle is not a valid IStDataStreamInfo object");
            }
        }
    }
}
