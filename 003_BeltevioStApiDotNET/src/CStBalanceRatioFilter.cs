/******************************************************************************/
/*!
 * @file    CStBalanceRatioFilter.cs
 * @brief   This class wraps the interface object IStBalanceRatioFilter allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Beltevio.StApiDotNET
{
    /******************************************************************************/
    /*!
     * @brief   This class wraps the interface object IStBalanceRatioFilter allocated by the StApiNET.
     * */
    /******************************************************************************/
    public partial class CStBalanceRatioFilter : CStFilter, IStBalanceRatioFilter, IDisposable
    {
        /// <summary>
        /// Second native pointer kept beside the typed filter interface. CheckStatus does not
        /// consult it, so the disposed state is judged only by m_pIStBalanceRatioFilter.
        /// </summary>
        unsafe private StApi.IStFilterReleasable* m_pIStFilterReleasable = null;
        /// <summary>
        /// Typed native interface pointer. While it is null, CheckStatus treats the wrapper as
        /// disposed and throws.
        /// </summary>
        unsafe private StApi.IStBalanceRatioFilter* m_pIStBalanceRatioFilter = null;

        /// <summary>
        /// Call before touching native state: throws InvalidOperationException when the typed
        /// pointer is null, so the caller gets a managed error instead of a null pointer reaching
        /// native code.
        /// </summary>
        private unsafe void CheckStatus()
        {
            if (m_pIStBalanceRatioFilter == null)
            {
                throw new System.InvalidOperationException("CStBalanceRatioFilter has been disposed");
            }
        }
        /// <summary>
        /// Translates the managed selector to the native enum case by case, for example Blue to
        /// StBalanceRatioSelector_Blue. Any value outside the six listed members, such as an
        /// integer cast to the enum, falls to the default and yields
        /// StBalanceRatioSelector__Undefined instead of an exception.
        /// </summary>
        private StApi.EStBalanceRatioSelector_t ToNative_BRS(eStBalanceRatioSelector balanceRatioSelector)
        {
            switch (balanceRatioSelector)
            {
                case eStBalanceRatioSelector.Red: return StApi.EStBalanceRatioSelector_t.StBalanceRatioSelector_Red;
                case eStBalanceRatioSelector.Green: return StApi.EStBalanceRatioSelector_t.StBalanceRatioSelector_Green;
                case eStBalanceRatioSelector.Blue: return StApi.EStBalanceRatioSelector_t.StBalanceRatioSelector_Blue;
                case eStBalanceRatioSelector.Y: return StApi.EStBalanceRatioSelector_t.StBalanceRatioSelector_Y;
                case eStBalanceRatioSelector.Cb: return StApi.EStBalanceRatioSelector_t.StBalanceRatioSelector_Cb;
                case eStBalanceRatioSelector.Cr: return StApi.EStBalanceRatioSelector_t.StBalanceRatioSelector_Cr;
                default: return StApi.EStBalanceRatioSelector_t.StBalanceRatioSelector__Undefined;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call ReleaseInstance, so the result does not depend on the disposing
            // flag.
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
            // Runs after Dispose(true) so the runtime skips finalizing this object once it has
            // been released explicitly.
            GC.SuppressFinalize(this);
        }
        private void DestroyInstance()
        {
            ReleaseInstance();
        }
    }
}
