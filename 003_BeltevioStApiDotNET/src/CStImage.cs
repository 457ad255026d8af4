/******************************************************************************/
/*!
 * @file    CStImage.cs
 * @brief   This class wraps the interface object IStImage allocated by the StApiNET.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    internal partial class CStImage : IStImage
    {
        /// <summary>
        /// Native image interface pointer. It is set once in the constructor and never cleared
        /// here.
        /// </summary>
        unsafe private StApi.IStImage* m_pIStImage = null;

        // constructor
        public unsafe CStImage(IntPtr handle)
        {
            // Converts the handle's address unchecked. A zero handle becomes null and is rejected.
            m_pIStImage = (StApi.IStImage*)handle.ToPointer();

            if (m_pIStImage == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStImage object");
            }
        }

        /// <summary>
        /// Returns the stored native address unchanged. Because it is virtual, a subclass may
        /// expose a different handle.
        /// </summary>
        public unsafe virtual IntPtr Handle
        {
            get
            {
                IntPtr pIStImage = new IntPtr(m_pIStImage);

                return pIStImage;
            }
        }
    }
}
