/******************************************************************************/
/*!
 * @file    CStFilterInfo.cs
 * @brief   This class wraps the interface object IStFilterInfo allocated by the StApiNET.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Wraps a native info pointer without taking ownership; there is no Dispose here, so the
    /// native object must outlive this wrapper.
    /// </summary>
    internal class CStFilterInfo : IStFilterInfo
    {
        unsafe private StApi.IStFilterInfo* m_pIStFilterInfo = null;

        // constructor
        public unsafe CStFilterInfo(IntPtr handle)
        {
            m_pIStFilterInfo = (StApi.IStFilterInfo*)handle.ToPointer();

            // Only a zero handle is rejected; a non-zero handle of the wrong type is not detected
            // here.
            if (m_pIStFilterInfo == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStFilterInfo object");
            }
        }
    }
}
