/******************************************************************************/
/*!
 * @file    CStConverterInfo.cs
 * @brief   This class wraps the interface object IStConverterInfo allocated by the StApiNET.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Thin wrapper around a native info interface pointer taken from a raw handle. It keeps no
    /// managed state besides that pointer.
    /// </summary>
    internal class CStConverterInfo : IStConverterInfo
    {
        unsafe private StApi.IStConverterInfo* m_pIStConverterInfo = null;

        // constructor
        public unsafe CStConverterInfo(IntPtr handle)
        {
            // Reinterprets the handle's address as the native interface. No type check is possible
            // here, so only a zero address is detected.
            m_pIStConverterInfo = (StApi.IStConverterInfo*)handle.ToPointer();

            // IntPtr.Zero converts to a null pointer and is rejected here. Any non-zero handle is
            // accepted as it is.
            if (m_pIStConverterInfo == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStConverterInfo object");
            }
        }
    }
}
