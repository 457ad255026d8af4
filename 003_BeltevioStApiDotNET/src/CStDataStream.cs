/******************************************************************************/
/*!
 * @file    CStDataStream.cs
 * @brief   This class wraps the interface object IStDataStream allocated by the StApiNET.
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
     * @brief   This class wraps the interface object IStDataStream allocated by the StApiNET.
     * */
    /******************************************************************************/
    public partial class CStDataStream : IStDataStream, IDisposable
    {
        // map of internal member managed of callback
        private Dictionary<IntPtr, CCallback> m_Dict = null;
        /// <summary>
        /// Native pointer to the releasable data stream interface. While it is null, CheckStatus
        /// reports the stream as disposed, and Handle returns IntPtr.Zero.
        /// </summary>
        unsafe private StApi.IStDataStreamReleasable* m_pIStDataStream = null;

        // constructor
        public unsafe CStDataStream(IntPtr handle)
        {
            // Takes the handle's address unchecked. Only a zero handle can be rejected below.
            m_pIStDataStream = (StApi.IStDataStreamReleasable*)handle.ToPointer();

            if (m_pIStDataStream == null)
            {
                // Thrown for IntPtr.Zero, before the callback dictionary is created, so a failed
                // construction leaves no usable object.
                throw new System.InvalidCastException("The given handle is not a valid IStDataStreamReleasable object");
            }
            // generate a map of callback
            m_Dict = new Dictionary<IntPtr, CCallback>();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call ReleaseInstance, so disposal behaves the same whatever the
            // disposing flag.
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
            // Prevents a later finalizer run once Dispose(true) has released the stream.
            GC.SuppressFinalize(this);
        }
        private void DestroyInstance()
        {
            ReleaseInstance();
        }
        /// <summary>
        /// Default overload: a timeout is handled by throwing, passed on as
        /// eStTimeoutHandling.ThrowException.
        /// </summary>
        public CStStreamBuffer RetrieveBuffer(uint timeoutTime)
        {
            return RetrieveBuffer(timeoutTime, eStTimeoutHandling.ThrowException);
        }
        public void StartAcquisition(ulong numToAcquire)
        {
            StartAcquisition(numToAcquire, eAcqStartFlags.DEFAULT);
        }
        public void StartAcquisition()
        {
            // With no count given, passes System.UInt64.MaxValue, the largest count the parameter
            // can carry, together with the default start flags.
            StartAcquisition(System.UInt64.MaxValue, eAcqStartFlags.DEFAULT);
        }
        public void StopAcquisition()
        {
            StopAcquisition(eAcqStopFlags.DEFAULT);
        }
        /// <summary>
        /// Wraps this stream's native pointer in a new CCallback and registers the handler with it.
        /// The registry pointer that comes back is both the return value and the dictionary key.
        /// Keeping the CCallback in m_Dict holds a reference to it for as long as this wrapper is
        /// reachable. If RegisterMethod returns a key that is already present, Dictionary.Add
        /// throws ArgumentException after registration has already happened.
        /// </summary>
        public unsafe IntPtr RegisterCallbackMethod(CallbackEventHandler handler, object[] param)
        {
            IntPtr ptrIStCallbackRegistry = IntPtr.Zero;            // Object that is being executed at the same time as the method to be called back
            CCallback sampleCallback = null;

            // The callback is bound to the releasable stream pointer as an address. A disposed
            // wrapper with a null pointer would pass IntPtr.Zero here, because this method does
            // not call CheckStatus.
            IntPtr instance = new IntPtr(m_pIStDataStream);

            sampleCallback = new CCallback(instance);
            ptrIStCallbackRegistry = sampleCallback.RegisterMethod(handler, param);
            m_Dict.Add(ptrIStCallbackRegistry, sampleCallback);

            return ptrIStCallbackRegistry;
        }
        /// <summary>
        /// Overload with no extra arguments: forwards a null param array.
        /// </summary>
        public IntPtr RegisterCallbackMethod(CallbackEventHandler handler)
        {
            return RegisterCallbackMethod(handler, null);
        }

        public unsafe IntPtr Handle
        {
            get
            {
                // Exposes the raw native address. For a null pointer this yields IntPtr.Zero.
                IntPtr pIStDataStream = new IntPtr(m_pIStDataStream);

                return pIStDataStream;
            }
        }
        /// <summary>
        /// Throws InvalidOperationException while the stream pointer is null.
        /// </summary>
        private unsafe void CheckStatus()
        {
            if (m_pIStDataStream == null)
            {
                throw new System.InvalidOperationException("DataStream has been disposed");
            }
        }
    }
}
