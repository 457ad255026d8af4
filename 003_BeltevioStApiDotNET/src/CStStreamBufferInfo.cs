/******************************************************************************/
/*!
 * @file    CStStreamBufferInfo.cs
 * @brief   This class wraps the interface object IStStreamBufferInfo allocated by the StApiNET.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    internal partial class CStStreamBufferInfo : IStStreamBufferInfo
    {
        /// <summary>
        /// Native stream buffer info pointer taken from a handle. This class does not release it.
        /// </summary>
        unsafe private StApi.IStStreamBufferInfo* m_pIStStreamBufferInfo = null;

        // constructor
        public unsafe CStStreamBufferInfo(IntPtr handle)
        {
            // Reinterprets the handle's address. Only a zero handle is caught.
            m_pIStStreamBufferInfo = (StApi.IStStreamBufferInfo*)handle.ToPointer();

            if (m_pIStStreamBufferInfo == null)
            {
                // Thrown for IntPtr.Zero. Any other address is accepted as it is.
                throw new System.InvalidCastException("The given handle is not a valid IStStreamBufferInfo object");
            }
        }
    }
}
