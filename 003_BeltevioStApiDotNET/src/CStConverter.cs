/******************************************************************************/
/*!
 * @file    CStConverter.cs
 * @brief   This class wraps the interface object IStConverter allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using System.Collections.Generic;

namespace Beltevio.StApiDotNET
{
    /******************************************************************************/
    /*!
     * @brief   This class wraps the interface object IStConverter allocated by the StApiNET.
     * */
    /******************************************************************************/
    public class CStConverter : IStConverter
    {
        // map of internal member managed of callback
        private Dictionary<IntPtr, CCallback> m_Dict = null;
        unsafe private StApi.IStConverter* m_pIStConverter = null;

        // constructor
        public unsafe CStConverter(IntPtr handle)
        {
            m_pIStConverter = (StApi.IStConverter*)handle.ToPointer();

            if (m_pIStConverter == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid IStConverter object");
            }
            // generate a map of callback
            m_Dict = new Dictionary<IntPtr, CCallback>();
        }
        // constructor for derived classes that hold no native converter yet
        protected CStConverter()
        {
            m_Dict = new Dictionary<IntPtr, CCallback>();
        }
        /// <summary>
        /// Forgets the native converter once the derived owner has released it.
        /// </summary>
        protected unsafe void ResetHandle()
        {
            m_pIStConverter = null;
        }
        /// <summary>
        /// Each registration gets its own CCallback kept in m_Dict, keyed by the native registry
        /// pointer it returns, so the managed delegate stays reachable while native code may call
        /// it.
        /// </summary>
        public unsafe IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param)
        {
            IntPtr ptrIStCallbackRegistry = IntPtr.Zero;            // Object that is being executed at the same time as the method to be called back
            CCallback sampleCallback = null;

            IntPtr instance = new IntPtr(m_pIStConverter);

            sampleCallback = new CCallback(instance);
            ptrIStCallbackRegistry = sampleCallback.RegisterMethod(handler, param);
            // Dictionary.Add throws if the same registry pointer is returned twice, leaving that
            // callback unstored.
            m_Dict.Add(ptrIStCallbackRegistry, sampleCallback);

            return ptrIStCallbackRegistry;
        }
        /// <summary>
        /// A null parameter array is passed through when the handler needs no extra arguments.
        /// </summary>
        public IntPtr RegisterCallbackMethod(CallbackEventHandler handler)
        {
            return RegisterCallbackMethod(handler, null);
        }
    }// class CStConverter : IStConverter
} // namespace Beltevio.StApiDotNET
