/******************************************************************************/
/*!
 * @file    CStColorTransformationFilter.cs
 * @brief   This class wraps the interface object IStColorTransformationFilter allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Beltevio.StApiDotNET
{
    /******************************************************************************/
    /*!
     * @brief   This class wraps the interface object IStColorTransformationFilter allocated by the StApiNET.
     * */
    /******************************************************************************/
    public partial class CStColorTransformationFilter : CStFilter, IStColorTransformationFilter, IDisposable
    {
        /// <summary>
        /// Second native pointer held next to the typed one. CheckStatus does not look at it, so
        /// only m_pIStColorTransformationFilter decides whether the wrapper counts as disposed.
        /// </summary>
        unsafe private StApi.IStFilterReleasable* m_pIStFilterReleasable = null;
        /// <summary>
        /// Typed native pointer for the color transformation interface. A null value means disposed
        /// to CheckStatus.
        /// </summary>
        unsafe private StApi.IStColorTransformationFilter* m_pIStColorTransformationFilter = null;

        /// <summary>
        /// Throws InvalidOperationException while the typed pointer is null, so a released wrapper
        /// fails in managed code before any native call.
        /// </summary>
        private unsafe void CheckStatus()
        {
            if (m_pIStColorTransformationFilter == null)
            {
                throw new System.InvalidOperationException("CStColorTransformationFilter has been disposed");
            }
        }
        /// <summary>
        /// Converts the managed selector with a fixed twelve-case table. Each managed name drops
        /// its underscore, so Gain_12 becomes StColorTransformationValueSelector_Gain12 and
        /// Offset_2 becomes StColorTransformationValueSelector_Offset2. The cases come in three
        /// groups of three gains followed by one offset, listed in the same order on both sides,
        /// with no index swapped. Anything unmatched returns
        /// StColorTransformationValueSelector__Undefined rather than throwing.
        /// </summary>
        private StApi.EStColorTransformationValueSelector_t ToNative_CTVS(eStColorTransformationValueSelector colorTransformationValueSelector)
        {
            switch (colorTransformationValueSelector)
            {
                // First group: Gain_00, Gain_01 and Gain_02, then Offset_0, all with leading index
                // 0.
                case eStColorTransformationValueSelector.Gain_00: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain00;
                case eStColorTransformationValueSelector.Gain_01: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain01;
                case eStColorTransformationValueSelector.Gain_02: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain02;
                case eStColorTransformationValueSelector.Offset_0: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Offset0;
                // Second group, leading index 1. The third group below repeats the pattern with
                // index 2.
                case eStColorTransformationValueSelector.Gain_10: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain10;
                case eStColorTransformationValueSelector.Gain_11: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain11;
                case eStColorTransformationValueSelector.Gain_12: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain12;
                case eStColorTransformationValueSelector.Offset_1: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Offset1;
                case eStColorTransformationValueSelector.Gain_20: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain20;
                case eStColorTransformationValueSelector.Gain_21: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain21;
                case eStColorTransformationValueSelector.Gain_22: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Gain22;
                case eStColorTransformationValueSelector.Offset_2: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector_Offset2;
                // Reached for any value outside the twelve members, including integers cast to the
                // enum.
                default: return StApi.EStColorTransformationValueSelector_t.StColorTransformationValueSelector__Undefined;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call ReleaseInstance, so explicit disposal and the disposing-false
            // path release identically.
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
            // Tells the runtime not to finalize this object after it has been released explicitly.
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
