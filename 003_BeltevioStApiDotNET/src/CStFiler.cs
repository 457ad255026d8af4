/******************************************************************************/
/*!
 * @file    CStFiler.cs
 * @brief   These classes wrap the filer interface objects allocated by the StApiNET.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Base filer type with only a protected constructor, so only derived filers can be created.
    /// </summary>
    public class CStFiler : IStFiler
    {
        protected CStFiler()
        {
        }
    }

    public class CStStillImageFiler : CStFiler, IStStillImageFiler, IDisposable
    {
        unsafe private StApi.IStFilerReleasable* m_pIStFilerReleasable = null;

        // constructor
        public unsafe CStStillImageFiler()
        {
            // A still-image filer is created natively when the wrapper is constructed.
            m_pIStFilerReleasable = StApiNative.CreateIStFiler(StApi.EStFilerType_t.StFilerType_StillImage);
        }
        public unsafe void Dispose()
        {
            // The pointer is released once and then cleared, so calling Dispose again does
            // nothing.
            if (m_pIStFilerReleasable != null)
            {
                m_pIStFilerReleasable->Release();
                m_pIStFilerReleasable = null;
            }
            GC.SuppressFinalize(this);
        }
    }
}
