/******************************************************************************/
/*!
 * @file    CCallback.cs
 * @brief   Registration of a managed method as a callback of a native object.
 * */
/******************************************************************************/
using System;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// One registration: the native object calls OnNativeCallback, which calls the handler with the
    /// event's parameter and the registered param array.
    /// </summary>
    public class CCallback
    {
        unsafe private void* m_pInstance = null;
        private CallbackEventHandler m_Handler = null;
        private object[] m_Param = null;
        // Held here so the delegate given to the native side is not collected.
        private StApi.NativeCallback m_NativeCallback = null;

        // constructor
        public unsafe CCallback(IntPtr instance)
        {
            m_pInstance = instance.ToPointer();

            if (m_pInstance == null)
            {
                throw new System.InvalidOperationException("The object to register a callback on has been disposed");
            }
        }
        public unsafe IntPtr RegisterMethod(CallbackEventHandler handler, object[] param)
        {
            m_Handler = handler;
            m_Param = param;
            m_NativeCallback = OnNativeCallback;
            return StApiNative.RegisterCallback(m_pInstance, m_NativeCallback, IntPtr.Zero);
        }
        private void OnNativeCallback(IntPtr pParam, IntPtr context)
        {
            m_Handler(new CStCallbackParamBase(pParam), m_Param);
        }
    }

    /// <summary>
    /// The parameter of a callback; valid only while the callback runs.
    /// </summary>
    public class CStCallbackParamBase : IStCallbackParamBase
    {
        unsafe private StApi.IStCallbackParamBase* m_pIStCallbackParamBase = null;

        protected CStCallbackParamBase()
        {
        }
        // constructor
        internal unsafe CStCallbackParamBase(IntPtr handle)
        {
            m_pIStCallbackParamBase = (StApi.IStCallbackParamBase*)handle.ToPointer();

            if (m_pIStCallbackParamBase == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStCallbackParamBase object");
            }
        }
        public unsafe eStCallbackType CallbackType
        {
            get
            {
                if (m_pIStCallbackParamBase == null)
                {
                    throw new System.InvalidOperationException("The callback parameter holds no native parameter");
                }
                return (eStCallbackType)m_pIStCallbackParamBase->GetCallbackType();
            }
        }
    }
}
