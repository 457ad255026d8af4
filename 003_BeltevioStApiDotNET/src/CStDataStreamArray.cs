/******************************************************************************/
/*!
 * @file    CStDataStreamArray.cs
 * @brief   This class represents data stream array.
 * */
/******************************************************************************/
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Beltevio.StApiDotNET.Native; // DataStreamArrayHelper

namespace Beltevio.StApiDotNET
{
    /******************************************************************************/
    /*!
     * @brief   This class represents data stream array.
     * */
    /******************************************************************************/
    public partial class CStDataStreamArray : IEnumerable<CStDataStream>, IDisposable
    {
        // Managed array of data streams
        private List<CStDataStream> m_List = null;

        // Pointer to helper object
        unsafe private DataStreamArrayHelper* m_pDataStreamArrayHelper = null;

        // constructor
        public unsafe CStDataStreamArray()
        {
            // Create helper object
            m_List = new List<CStDataStream>();
            // Allocates raw native storage of the given byte size and then constructs the helper
            // in that storage as a separate step.
            DataStreamArrayHelper* pHelper = (DataStreamArrayHelper*)StApiNative.operatorNew(12);
            // If construction throws, the storage from operatorNew would otherwise be lost. It is
            // freed with operatorDelete and the exception is rethrown unchanged.
            try
            {
                // When allocation returns null, the helper field stays null and no exception is
                // raised.
                if (pHelper != null)
                    m_pDataStreamArrayHelper = StApiNative.ConstructDataStreamArrayHelper(pHelper);
                else
                    m_pDataStreamArrayHelper = null;
            }
            catch
            {
                StApiNative.operatorDelete(pHelper);
                throw;
            }
        }
        private void DestroyInstance()
        {
            ReleaseInstance();
        }
        public uint GetSize()
        {
            // Counts the managed wrappers in m_List, not any native structure.
            return (uint)m_List.Count;
        }
        public CStDataStream this[uint index]
        {
            get {
                // Compares as uint, so an index equal to or above Count throws. For example, with
                // Count 3, index 3 throws and index 2 returns the last stream. The later cast to
                // int is safe because index is then below Count.
                if ((uint)m_List.Count <= index)
                {
                    throw new IndexOutOfRangeException();
                }

                return m_List[(int)index];
            }
        }

        public CStStreamBuffer RetrieveBuffer(uint timeoutTime)
        {
            return RetrieveBuffer(timeoutTime, eStTimeoutHandling.ThrowException);
        }
        /// <summary>
        /// Starts each stream in list order. If one stream throws, the loop stops, and streams
        /// later in the list are not started.
        /// </summary>
        public void StartAcquisition(ulong numToAcquire, eAcqStartFlags acqStartFlags)
        {
            uint i = 0;
            for (; i < (uint)m_List.Count; ++i)
            {
                this[i].StartAcquisition(numToAcquire, acqStartFlags);
            }
        }
        public void StartAcquisition(ulong numToAcquire)
        {
            StartAcquisition(numToAcquire, eAcqStartFlags.DEFAULT);
        }
        public void StartAcquisition()
        {
            StartAcquisition(System.UInt64.MaxValue, eAcqStartFlags.DEFAULT);
        }
        /// <summary>
        /// Stops each stream in list order. An exception from one stream leaves the remaining
        /// streams running.
        /// </summary>
        public void StopAcquisition(eAcqStopFlags acqStopFlags)
        {
            uint i = 0;
            for (; i < (uint)m_List.Count; ++i)
            {
                this[i].StopAcquisition(acqStopFlags);
            }
        }
        public void StopAcquisition()
        {
            StopAcquisition(eAcqStopFlags.DEFAULT);
        }
        /// <summary>
        /// True only when every stream reports IsGrabbing. The loop breaks at the first stream that
        /// is not grabbing. An empty array returns true, because the loop never runs.
        /// </summary>
        public bool IsGrabbingAll
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get {
                bool result = true;
                uint i = 0;
                for (; i < (uint)m_List.Count; ++i)
                {
                    if (!this[i].IsGrabbing)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// True as soon as one stream reports IsGrabbing. An empty array returns false.
        /// </summary>
        public bool IsGrabbingAny
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = false;
                uint i = 0;
                for (; i < (uint)m_List.Count; ++i)
                {
                    if (this[i].IsGrabbing)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Hands out the list's own enumerator. Changing m_List during enumeration makes the
        /// enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<CStDataStream> GetEnumerator()
        {
            return m_List.GetEnumerator();
        }
        /// <summary>
        /// Virtual hook used only by the non-generic IEnumerable path. Overriding it does not
        /// change the typed GetEnumerator above.
        /// </summary>
        protected virtual IEnumerator GetEnumeratorImpl()
        {
            return m_List.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorImpl();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call ReleaseInstance, so the disposing flag does not change what is
            // released.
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
            // Skips finalization once the array has been disposed explicitly.
            GC.SuppressFinalize(this);
        }
    }
}
