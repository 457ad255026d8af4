namespace Beltevio.GenApiDotNET
{
	/// <summary>
	/// The name space determines to which group of definitions the node is compatible.
	/// <para>
	/// If the name space is <i>eNameSpace.UndefinedNameSpace</i> the information about the name space is not relevant for this node.
	/// </para>
	/// <para>
	/// If the name space is <i>eNameSpace.Standard</i> the node is compatible with the standard feature names defined by the standard.
	/// </para>
	/// <para>
	/// If the name space is <i>eNameSpace.Custom</i> the node is compatible with a user/vendor specific extension.
	/// </para>
	/// </summary>
	public enum eNameSpace
	{
		/// <summary>
		/// This node supports a user/vendor specific extension.
		/// </summary>
		Custom,
		/// <summary>
		/// This node supports the standard feature names as defined by the standard.
		/// </summary>
		Standard,
		/// <summary>
		/// This node is not intended to be compatible with a specific category of standard feature names.
		/// </summary>
		UndefinedNameSpace
	}
}
