/******************************************************************************/
/*!
 * @file    CStDeviceArray.cs
 * @brief   This class represents device array.
 * */
/******************************************************************************/
using System;
using System.Collections;
using System.Collections.Generic;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Owns the registered devices: disposing the array disposes them.
    /// </summary>
    public class CStDeviceArray : IEnumerable<CStDevice>, IDisposable
    {
        /// <summary>
        /// Devices are kept in registration order, and that order is the order of indexing,
        /// enumeration, start, stop and disposal.
        /// </summary>
        private List<CStDevice> m_List = new List<CStDevice>();

        public uint GetSize()
        {
            return (uint)m_List.Count;
        }
        public CStDevice this[uint index]
        {
            get
            {
                // The index must be below the count. For example, with 2 devices, index 2 throws
                // IndexOutOfRangeException.
                if ((uint)m_List.Count <= index)
                {
                    throw new IndexOutOfRangeException();
                }
                return m_List[(int)index];
            }
        }
        public void Register(CStDevice device)
        {
            m_List.Add(device);
        }
        public void AcquisitionStart()
        {
            // Devices start one at a time. If one throws, the devices after it are not started.
            foreach (CStDevice device in m_List)
            {
                device.AcquisitionStart();
            }
        }
        public void AcquisitionStop()
        {
            // The same holds when stopping: a failing device leaves later ones running.
            foreach (CStDevice device in m_List)
            {
                device.AcquisitionStop();
            }
        }
        public IEnumerator<CStDevice> GetEnumerator()
        {
            return m_List.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_List.GetEnumerator();
        }
        public void Dispose()
        {
            // Each registered device is disposed, then the list is cleared so the array is empty
            // afterward.
            foreach (CStDevice device in m_List)
            {
                device.Dispose();
            }
            m_List.Clear();
        }
    }
}
