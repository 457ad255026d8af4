/******************************************************************************/
/*!
 * @file    CStChromaSuppressionFilter.cs
 * @brief   This class wraps the interface object IStChromaSuppressionFilter allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Beltevio.StApiDotNET
{
    /******************************************************************************/
    /*!
     * @brief   This class wraps the interface object IStChromaSuppressionFilter allocated by the StApiNET.
     * */
    /******************************************************************************/
    public partial class CStChromaSuppressionFilter : CStFilter, IStChromaSuppressionFilter, IDisposable
    {
        /// <summary>
        /// Kept beside the typed interface pointer. CheckStatus ignores it and tests only
        /// m_pIStChromaSuppressionFilter.
        /// </summary>
        unsafe private StApi.IStFilterReleasable* m_pIStFilterReleasable = null;
        /// <summary>
        /// Typed native pointer. A null value is what marks the wrapper as disposed.
        /// </summary>
        unsafe private StApi.IStChromaSuppressionFilter* m_pIStChromaSuppressionFilter = null;

        /// <summary>
        /// Throws InvalidOperationException when the typed pointer is null, so callers fail with a
        /// managed error rather than passing null into native code.
        /// </summary>
        private unsafe void CheckStatus()
        {
            if (m_pIStChromaSuppressionFilter == null)
            {
                throw new System.InvalidOperationException("CStChromaSuppressionFilter has been disposed");
            }
        }
        /// <summary>
        /// Maps AllPart and HighLuminancePart to their native counterparts. Any other value,
        /// whether a member not listed here or an integer cast to the enum, reaches the default and
        /// becomes StChromaSuppressionPartSelector__Undefined without an exception.
        /// </summary>
        private StApi.EStChromaSuppressionPartSelector_t ToNative_CSPS(eStChromaSuppressionPartSelector chromaSuppressionPartSelector)
        {
            switch (chromaSuppressionPartSelector)
            {
                case eStChromaSuppressionPartSelector.AllPart: return StApi.EStChromaSuppressionPartSelector_t.StChromaSuppressionPartSelector_AllPart;
                case eStChromaSuppressionPartSelector.HighLuminancePart: return StApi.EStChromaSuppressionPartSelector_t.StChromaSuppressionPartSelector_HighLuminancePart;
                default: return StApi.EStChromaSuppressionPartSelector_t.StChromaSuppressionPartSelector__Undefined;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches make the same call, so Dispose() and the disposing-false path both end
            // in ReleaseInstance.
            if (disposing)
            {
                ReleaseInstance();
            }
            else
            {
                ReleaseInstance();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization after the explicit release, so the object is not queued for
            // a finalizer run.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Private alias that only forwards to ReleaseInstance.
        /// </summary>
        private void DestroyInstance()
        {
            ReleaseInstance();
        }
    }
}
