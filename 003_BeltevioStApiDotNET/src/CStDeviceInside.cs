/******************************************************************************/
/*!
 * @file    CStDeviceInside.cs
 * @brief   This class wraps the interface object IStDevice allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using System.Collections.Generic;

namespace Beltevio.StApiDotNET
{
    internal partial class CStDeviceInside : IStDevice
    {
        // map of internal member managed of callback
        private Dictionary<IntPtr, CCallback> m_Dict = null;
        /// <summary>
        /// Non-owning device view with no Dispose, so the owning wrapper controls the native
        /// lifetime.
        /// </summary>
        unsafe private StApi.IStDevice* m_pIStDevice = null;

        // constructor
        public unsafe CStDeviceInside(IntPtr handle)
        {
            m_pIStDevice = (StApi.IStDevice*)handle.ToPointer();

            if (m_pIStDevice == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStDevice object");
            }
            // generate a map of callback
            m_Dict = new Dictionary<IntPtr, CCallback>();
        }
        /// <summary>
        /// Uses stream index 0.
        /// </summary>
        public virtual CStDataStream CreateStDataStream()
        {
            return CreateStDataStream(0);
        }
        /// <summary>
        /// The callback object is stored in m_Dict so it is not collected while native code may
        /// call it.
        /// </summary>
        public virtual unsafe IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param)
        {
            IntPtr ptrIStCallbackRegistry = IntPtr.Zero;            // Object that is being executed at the same time as the method to be called back
            CCallback sampleCallback = null;

            IntPtr instance = new IntPtr(m_pIStDevice);

            sampleCallback = new CCallback(instance);
            ptrIStCallbackRegistry = sampleCallback.RegisterMethod(handler, param);
            m_Dict.Add(ptrIStCallbackRegistry, sampleCallback);

            return ptrIStCallbackRegistry;
        }
        public virtual IntPtr RegisterCallbackMethod(CallbackEventHandler handler)
        {
            return RegisterCallbackMethod(handler, null);
        }
    }
}
