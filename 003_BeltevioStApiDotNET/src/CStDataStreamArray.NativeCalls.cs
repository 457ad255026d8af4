/*
 * Combines several data streams so that one call can wait for a buffer from any of them. A
 * registered stream is handed both to the native helper and to a managed list, and that list is
 * what lets ReleaseInstance dispose every stream before the helper is destroyed. Each public call
 * checks the helper pointer first, so any use after release throws InvalidOperationException.
 */
using System;

namespace Beltevio.StApiDotNET
{
    public partial class CStDataStreamArray
    {
        ~CStDataStreamArray()
        {
            Dispose(false);
        }
        /// <summary>
        /// The array takes the stream over: disposing the array disposes it.
        /// </summary>
        public unsafe void Register(CStDataStream dataStream)
        {
            CheckStatus();
            // The native helper gets the stream's releasable pointer; the managed wrapper stays in
            // m_List as its owner.
            m_pDataStreamArrayHelper->Register((StApi.IStDataStreamReleasable*)dataStream.Handle.ToPointer());
            m_List.Add(dataStream);
        }
        /// <summary>
        /// The first buffer that any registered stream delivers within timeoutTime ms.
        /// </summary>
        public unsafe CStStreamBuffer RetrieveBuffer(uint timeoutTime, eStTimeoutHandling timeoutHandling)
        {
            CheckStatus();
            // The native buffer pointer is wrapped by CStStreamBuffer.Create together with the
            // timeout settings.
            return CStStreamBuffer.Create(new IntPtr(m_pDataStreamArrayHelper->RetrieveBuffer(timeoutTime)), timeoutTime, timeoutHandling);
        }
        private unsafe void CheckStatus()
        {
            if (m_pDataStreamArrayHelper == null)
            {
                throw new System.InvalidOperationException("DataStreamArray has been disposed");
            }
        }
        private unsafe void ReleaseInstance()
        {
            foreach (CStDataStream dataStream in m_List)
            {
                dataStream.Dispose();
            }
            // Clearing the list means a second release does not dispose the same streams again.
            m_List.Clear();
            if (m_pDataStreamArrayHelper != null)
            {
                // The helper is destroyed in two steps: its destructor runs, then its memory is
                // freed. Setting the pointer to null makes a repeat call do nothing and makes
                // CheckStatus throw.
                m_pDataStreamArrayHelper->Destruct();
                StApiNative.operatorDelete(m_pDataStreamArrayHelper);
                m_pDataStreamArrayHelper = null;
            }
        }
    }
}
