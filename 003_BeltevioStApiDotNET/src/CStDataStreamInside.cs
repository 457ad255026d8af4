/******************************************************************************/
/*!
 * @file    CStDataStreamInside.cs
 * @brief   This class wraps the interface object IStDataStream allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using System.Collections.Generic;

namespace Beltevio.StApiDotNET
{
    internal partial class CStDataStreamInside : IStDataStream
    {
        // map of internal member managed of callback
        private Dictionary<IntPtr, CCallback> m_Dict = null;
        /// <summary>
        /// Plain native stream interface pointer. Unlike CStDataStream, this class holds no
        /// releasable pointer and does not implement IDisposable.
        /// </summary>
        unsafe private StApi.IStDataStream* m_pIStDataStream = null;

        // constructor
        public unsafe CStDataStreamInside(IntPtr handle)
        {
            // Takes the handle's address without type checks. Only zero is rejected below.
            m_pIStDataStream = (StApi.IStDataStream*)handle.ToPointer();

            if (m_pIStDataStream == null)
            {
                // Thrown before m_Dict exists, so a zero handle never produces a half-built
                // wrapper.
                throw new System.InvalidCastException("The given handle is not a valid IStDataStream object");
            }
            // generate a map of callback
            m_Dict = new Dictionary<IntPtr, CCallback>();
        }
        /// <summary>
        /// Virtual overload that treats a timeout as an exception by passing ThrowException.
        /// </summary>
        public virtual CStStreamBuffer RetrieveBuffer(uint timeoutTime)
        {
            return RetrieveBuffer(timeoutTime, eStTimeoutHandling.ThrowException);
        }
        public virtual void StartAcquisition(ulong numToAcquire)
        {
            StartAcquisition(numToAcquire, eAcqStartFlags.DEFAULT);
        }
        public virtual void StartAcquisition()
        {
            // Passes the largest ulong value as the count, together with the default start flags.
            StartAcquisition(System.UInt64.MaxValue, eAcqStartFlags.DEFAULT);
        }
        public virtual void StopAcquisition()
        {
            StopAcquisition(eAcqStopFlags.DEFAULT);
        }
        /// <summary>
        /// Binds a new CCallback to the plain stream pointer and registers the handler. The
        /// returned registry pointer keys m_Dict, and keeping the CCallback in m_Dict holds a
        /// reference to it for as long as this wrapper is reachable. A repeated key makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public virtual unsafe IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param)
        {
            IntPtr ptrIStCallbackRegistry = IntPtr.Zero;            // Object that is being executed at the same time as the method to be called back
            CCallback sampleCallback = null;

            IntPtr instance = new IntPtr(m_pIStDataStream);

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
