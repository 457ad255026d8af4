namespace Beltevio.GenApiDotNET
{
    /// <summary>
    /// A feature node of a node map.
    /// </summary>
    public interface INode
    {
        string Name { get; }
        eInterfaceType InterfaceType { get; }
        bool IsAvailable { get; }
        bool IsReadable { get; }
        bool IsWritable { get; }
    }
    /// <summary>
    /// A node with a value that converts to and from a string.
    /// </summary>
    public interface IValue : INode
    {
        string ToString();
        void FromString(string value);
    }
    public interface ICategory : INode
    {
        INode[] Features { get; }
    }
    public interface IFloat : IValue
    {
        double Value { get; set; }
        double Minimum { get; }
        double Maximum { get; }
    }
    public interface IInteger : IValue
    {
        long Value { get; set; }
        long Minimum { get; }
        long Maximum { get; }
    }
    public interface IBool : IValue
    {
        bool Value { get; set; }
        bool GetValue(bool verify, bool ignoreCache);
    }
    public interface IString : IValue
    {
        string Value { get; }
    }
    public interface ICommand : INode
    {
        void Execute();
    }
    public interface IEnumEntry : INode
    {
        string Symbolic { get; }
        long Value { get; }
    }
    public interface IEnum : IValue
    {
        string StringValue { get; set; }
        long IntValue { get; set; }
        /// <summary>
        /// Every entry, available or not, in the camera's order.
        /// </summary>
        EnumEntryNode[] Entries { get; }
    }
    public interface INodeMap
    {
        /// <summary>
        /// The node of that name, or null when the map has none or it is not a T.
        /// </summary>
        T GetNode<T>(string name) where T : class;
        INode this[string name] { get; }
    }
}
