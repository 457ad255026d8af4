/******************************************************************************/
/*!
 * @file    CStSystem.cs
 * @brief   These classes wrap the library lifetime and the interface object IStSystem.
 * */
/******************************************************************************/
using System;
using Beltevio.GenApiDotNET;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Keeps the native library initialised until disposed.
    /// </summary>
    public class CStApiAutoInit : IDisposable
    {
        private bool m_Initialized = false;

        public CStApiAutoInit()
        {
            StApiNative.Initialize();
            m_Initialized = true;
        }
        public void Dispose()
        {
            if (m_Initialized)
            {
                StApiNative.Terminate();
                m_Initialized = false;
            }
        }
    }

    /******************************************************************************/
    /*!
     * @brief   This class wraps the interface object IStSystem allocated by the StApiNET.
     * */
    /******************************************************************************/
    public class CStSystem : IDisposable
    {
        unsafe private StApi.IStSystemReleasable* m_pIStSystem = null;

        // constructor
        public unsafe CStSystem()
        {
            m_pIStSystem = StApiNative.CreateIStSystem();
        }
        /// <summary>
        /// Opens the first device that is not open yet; throws when none is left.
        /// </summary>
        public unsafe CStDevice CreateFirstStDevice()
        {
            CheckStatus();
            StApi.IStDeviceReleasable* pIStDevice = ((StApi.IStSystem*)m_pIStSystem)->CreateFirstIStDevice();
            if (pIStDevice == null)
            {
                throw new GenericException("No device is left to open");
            }
            return new CStDevice(new IntPtr(pIStDevice));
        }
        public void Dispose()
        {
            ReleaseInstance();
            GC.SuppressFinalize(this);
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStSystem != null)
            {
                m_pIStSystem->Release();
                m_pIStSystem = null;
            }
        }
        private unsafe void CheckStatus()
        {
            if (m_pIStSystem == null)
            {
                throw new System.InvalidOperationException("System has been disposed");
            }
        }
    }
}
