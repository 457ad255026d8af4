/******************************************************************************/
/*!
 * @file    Node.cs
 * @brief   These classes wrap the interface object INode of the GenApi.
 * */
/******************************************************************************/
using System;
using NativeNode = GenApi_3_2_Beltevio.INode;
using EInterfaceType = GenApi_3_2_Beltevio.EInterfaceType;

namespace Beltevio.GenApiDotNET
{
    /// <summary>
    /// Wraps a native node; the node map owns it, so this wrapper never frees it.
    /// </summary>
    public class Node : INode
    {
        /// <summary>
        /// The node map owns this pointer. Every member below dereferences it without a further
        /// null check, so the constructor's check is the only guard.
        /// </summary>
        unsafe protected NativeNode* m_pINode = null;

        // constructor
        public unsafe Node(IntPtr handle)
        {
            m_pINode = (NativeNode*)handle.ToPointer();

            if (m_pINode == null)
            {
                throw new System.InvalidCastException("The given handle is not a valid INode object");
            }
        }
        /// <summary>
        /// Creates the wrapper that matches the node's principal interface; null for a null handle.
        /// </summary>
        internal static unsafe Node Create(NativeNode* pNode)
        {
            // The constructor throws on a null handle, so this check is what lets a missing node
            // come back as null instead of an exception.
            if (pNode == null)
            {
                return null;
            }
            IntPtr handle = new IntPtr(pNode);
            // The principal interface type picks the wrapper class. Any type not listed, such as a
            // register or port node, gets a plain Node, so a later "as" cast to a typed interface
            // yields null.
            switch (pNode->GetPrincipalInterfaceType())
            {
                case EInterfaceType.intfIFloat: return new FloatNode(handle);
                case EInterfaceType.intfIInteger: return new IntegerNode(handle);
                case EInterfaceType.intfIBoolean: return new BoolNode(handle);
                case EInterfaceType.intfIString: return new StringNode(handle);
                case EInterfaceType.intfICommand: return new CommandNode(handle);
                case EInterfaceType.intfIEnumeration: return new EnumNode(handle);
                case EInterfaceType.intfIEnumEntry: return new EnumEntryNode(handle);
                case EInterfaceType.intfICategory: return new CategoryNode(handle);
                default: return new Node(handle);
            }
        }
        public unsafe IntPtr Handle
        {
            // This is the same native address the wrapper was built from, so another wrapper can
            // be created over the same node.
            get { return new IntPtr(m_pINode); }
        }
        public unsafe string Name
        {
            get { return m_pINode->GetName(); }
        }
        public unsafe eInterfaceType InterfaceType
        {
            // The native enum is cast numerically to the managed eInterfaceType.
            get { return (eInterfaceType)m_pINode->GetPrincipalInterfaceType(); }
        }
        public unsafe bool IsAvailable
        {
            // Each of these flags calls into the native node on every read; nothing is cached on
            // the managed side.
            get { return m_pINode->IsAvailable(); }
        }
        public unsafe bool IsReadable
        {
            get { return m_pINode->IsReadable(); }
        }
        public unsafe bool IsWritable
        {
            get { return m_pINode->IsWritable(); }
        }
        /// <summary>
        /// The value as text (an IPv4 address in dot notation where the node says so).
        /// </summary>
        public unsafe override string ToString()
        {
            // An unreadable node throws GenericException here rather than returning whatever text
            // the native side would give.
            CheckReadable();
            return m_pINode->GetValueString();
        }
        public unsafe void FromString(string value)
        {
            if (!m_pINode->FromString(value))
            {
                // A false return from the native parse becomes a GenericException that names the
                // node and the rejected text.
                throw new GenericException(Name + ": cannot set \"" + value + "\"");
            }
        }
        protected unsafe double GetNativeValue()
        {
            CheckReadable();
            return m_pINode->GetValue();
        }
        protected unsafe void SetNativeValue(double value)
        {
            if (!m_pINode->SetValue(value))
            {
                // The number is formatted with the invariant culture, so 1.5 reads "1.5" in any
                // locale. The suffix depends only on IsWritable: a writable node reports "(out of
                // range)" for any refused value.
                throw new GenericException(Name + ": cannot set " + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + (IsWritable ? " (out of range)" : " (not writable)"));
            }
        }
        protected unsafe INode[] GetChildren()
        {
            // The array is sized from the native child count. Each child becomes a new typed
            // wrapper through Create, and a null child pointer leaves a null element.
            INode[] children = new INode[m_pINode->GetChildCount()];
            for (int i = 0; i < children.Length; ++i)
            {
                children[i] = Create(m_pINode->GetChild(i));
            }
            return children;
        }
        private void CheckReadable()
        {
            if (!IsReadable)
            {
                throw new GenericException(Name + " is not readable");
            }
        }
    }

    public class FloatNode : Node, IFloat
    {
        public FloatNode(IntPtr handle) : base(handle) { }
        public double Value
        {
            get { return GetNativeValue(); }
            set { SetNativeValue(value); }
        }
        public unsafe double Minimum
        {
            // Minimum and Maximum read the native limits directly, without the readable check that
            // Value makes.
            get { return m_pINode->GetMin(); }
        }
        public unsafe double Maximum
        {
            get { return m_pINode->GetMax(); }
        }
    }

    public class IntegerNode : Node, IInteger
    {
        public IntegerNode(IntPtr handle) : base(handle) { }
        public long Value
        {
            // The native value is a double, and the cast to long truncates toward zero.
            get { return (long)GetNativeValue(); }
            set { SetNativeValue(value); }
        }
        public unsafe long Minimum
        {
            get { return (long)m_pINode->GetMin(); }
        }
        public unsafe long Maximum
        {
            get { return (long)m_pINode->GetMax(); }
        }
    }

    public class BoolNode : Node, IBool
    {
        public BoolNode(IntPtr handle) : base(handle) { }
        public bool Value
        {
            // Any nonzero native value reads as true; writing stores exactly 1 or 0.
            get { return GetNativeValue() != 0; }
            set { SetNativeValue(value ? 1 : 0); }
        }
        /// <summary>
        /// The simulated runtime keeps no cache, so both flags read the current value.
        /// </summary>
        public bool GetValue(bool verify, bool ignoreCache)
        {
            return Value;
        }
    }

    public class StringNode : Node, IString
    {
        public StringNode(IntPtr handle) : base(handle) { }
        public string Value
        {
            // Reading goes through ToString, so an unreadable string node throws GenericException.
            get { return ToString(); }
        }
    }

    public class CommandNode : Node, ICommand
    {
        public CommandNode(IntPtr handle) : base(handle) { }
        public unsafe void Execute()
        {
            // A false return from the native Execute becomes a GenericException.
            if (!m_pINode->Execute())
            {
                throw new GenericException(Name + " cannot be executed");
            }
        }
    }

    public class CategoryNode : Node, ICategory
    {
        public CategoryNode(IntPtr handle) : base(handle) { }
        public INode[] Features
        {
            // Each read builds a fresh array of new wrappers for the category's children.
            get { return GetChildren(); }
        }
    }

    public class EnumEntryNode : Node, IEnumEntry
    {
        public EnumEntryNode(IntPtr handle) : base(handle) { }
        public string Symbolic
        {
            // The symbolic name of an entry is simply its node name.
            get { return Name; }
        }
        public unsafe long Value
        {
            get { return (long)m_pINode->GetValue(); }
        }
        public static explicit operator string(EnumEntryNode entry)
        {
            // Converting a null entry throws NullReferenceException, because it reads
            // entry.Symbolic.
            return entry.Symbolic;
        }
    }

    public class EnumNode : Node, IEnum
    {
        public EnumNode(IntPtr handle) : base(handle) { }
        public string StringValue
        {
            get { return ToString(); }
            set { FromString(value); }
        }
        public long IntValue
        {
            get { return (long)GetNativeValue(); }
            set { SetNativeValue(value); }
        }
        public EnumEntryNode[] Entries
        {
            // Each child is cast to EnumEntryNode: a child of another node type throws
            // InvalidCastException, and a null child stays null.
            get { return Array.ConvertAll(GetChildren(), e => (EnumEntryNode)e); }
        }
    }
}
