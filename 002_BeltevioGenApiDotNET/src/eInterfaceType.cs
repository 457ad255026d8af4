namespace Beltevio.GenApiDotNET
{
    /// <summary>
    /// Specifies all IXX-interfaces and can be retrieved by use of <see cref="INode.InterfaceType"/>.
    /// </summary>
    public enum eInterfaceType
    {
        /// <summary>
        /// The node has an IValue interface.
        /// </summary>
        IValue,

        /// <summary>
        /// The node has an IBase interface.
        /// </summary>
        IBase,

        /// <summary>
        /// The node has an IInteger interface.
        /// </summary>
        IInteger,

        /// <summary>
        /// The node has an IBoolean interface.
        /// </summary>
        IBoolean,

        /// <summary>
        /// The node has an ICommand interface.
        /// </summary>
        ICommand,

        /// <summary>
        /// The node has an IFloat interface.
        /// </summary>
        IFloat,

        /// <summary>
        /// The node has an IString interface.
        /// </summary>
        IString,

        /// <summary>
        /// The node has an IRegister interface.
        /// </summary>
        IRegister,

        /// <summary>
        /// The node has an ICategory interface.
        /// </summary>
        ICategory,

        /// <summary>
        /// The node has an IEnumeration interface.
        /// </summary>
        IEnumeration,

        /// <summary>
        /// The node has an IEnumEntry interface.
        /// </summary>
        IEnumEntry,

        /// <summary>
        /// The node has an IPort interface.
        /// </summary>
        IPort
    }
}
