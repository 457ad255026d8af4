/******************************************************************************/
/*!
 * @file    CStDevice.cs
 * @brief   This class wraps the interface object IStDevice allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Beltevio.StApiDotNET
{
    /******************************************************************************/
    /*!
     * @brief   This class wraps the interface object IStDevice allocated by the StApiNET.
     * */
    /******************************************************************************/
    public partial class CStDevice : IStDevice , IDisposable
    {
        // map of internal member managed of callback
        private Dictionary<IntPtr, CCallback> m_Dict = null;
        /// <summary>
        /// Releasable native device pointer. A null value makes CheckStatus throw.
        /// </summary>
        unsafe private StApi.IStDeviceReleasable* m_pIStDevice = null;

        // constructor
        public unsafe CStDevice(IntPtr handle)
        {
            // Reinterprets the handle's address directly. Only IntPtr.Zero can be detected as
            // invalid.
            m_pIStDevice = (StApi.IStDeviceReleasable*)handle.ToPointer();

            if (m_pIStDevice == null)
            {
                // Thrown before the callback dictionary is created when the handle is zero.
                throw new System.InvalidCastException("The given handle is not a valid IStDeviceReleasable object");
            }
            // generate a map of callback
            m_Dict = new Dictionary<IntPtr, CCallback>();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The two branches take different routes but reach the same place: DestroyInstance
            // only forwards to ReleaseInstance, so both release identically.
            if (disposing)
            {
                DestroyInstance();
            }
            else
            {
                ReleaseInstance();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Prevents a finalizer run after the device was released through Dispose().
            GC.SuppressFinalize(this);
        }
        private void DestroyInstance()
        {
            ReleaseInstance();
        }
        /// <summary>
        /// Convenience overload that passes 0 to the one-argument CreateStDataStream.
        /// </summary>
        public CStDataStream CreateStDataStream()
        {
            return CreateStDataStream(0);
        }
        /// <summary>
        /// Creates a CCallback bound to the device pointer and registers the handler with it. The
        /// returned registry pointer is both the result and the key in m_Dict, and storing the
        /// CCallback there holds a reference to it while the device wrapper is reachable. A
        /// duplicate key makes Add throw ArgumentException after the registration.
        /// </summary>
        public unsafe IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param)
        {
            IntPtr ptrIStCallbackRegistry = IntPtr.Zero;            // Object that is being executed at the same time as the method to be called back
            CCallback sampleCallback = null;

            IntPtr instance = new IntPtr(m_pIStDevice);

            sampleCallback = new CCallback(instance);
            ptrIStCallbackRegistry = sampleCallback.RegisterMethod(handler, param);
            m_Dict.Add(ptrIStCallbackRegistry, sampleCallback);

            return ptrIStCallbackRegistry;
        }
        public IntPtr RegisterCallbackMethod(CallbackEventHandler handler)
        {
            return RegisterCallbackMethod(handler, null);
        }
        /// <summary>
        /// Throws InvalidOperationException while the device pointer is null, before any native
        /// access.
        /// </summary>
        private unsafe void CheckStatus()
        {
            if (m_pIStDevice == null)
            {
                throw new System.InvalidOperationException("Device has been disposed");
            }
        }
    }
}
