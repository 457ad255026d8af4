/******************************************************************************/
/*!
 * @file    NodeMap.cs
 * @brief   This class wraps the interface object INodeMap of the GenApi.
 * */
/******************************************************************************/
using System;

namespace Beltevio.GenApiDotNET
{
    /// <summary>
    /// Wraps a native node map owned by its port; the device keeps it alive.
    /// </summary>
    public class NodeMap : INodeMap
    {
        unsafe private GenApi_3_2_Beltevio.INodeMap* m_pINodeMap = null;

        // constructor
        public unsafe NodeMap(IntPtr handle)
        {
            m_pINodeMap = (GenApi_3_2_Beltevio.INodeMap*)handle.ToPointer();

            if (m_pINodeMap == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid INodeMap object");
            }
        }
        public unsafe T GetNode<T>(string name) where T : class
        {
            return Node.Create(m_pINodeMap->GetNode(name)) as T;
        }
        public INode this[string name]
        {
            get { return GetNode<INode>(name); }
        }
    }
}
