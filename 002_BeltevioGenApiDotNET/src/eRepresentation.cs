namespace Beltevio.GenApiDotNET
{
	/// <summary>
	/// For <see cref="IFloat"/> nodes the representation specifies how a value of this node can be displayed on a scalable widget.
	/// This representation is defined here and can be retrieved by use of <see cref="INode.Representation"/>. The standard GenApi widget
	/// is suggested to understand these eRepresentation hints.
	/// <para>
	/// - If the representation is <i>eRepresentation.Linear</i> the value range of the integer value on the widget should be displayed on
	/// a linear scale.
	/// </para>
	/// <para>
	/// - If the representation is <i>eRepresentation.Logarithmic</i> the value range of the integer value on the widget should be displayed on
	/// a logarithmical scale.
	/// </para>
	/// <para>
	/// - if the representation is <i>eRepresentation.Boolean</i> the value of the underlying integer node can only be 0 or 1.<br/>
	/// Setting the node to a value of 0 (typically displayed as "false" or "no", while a value of 1 is displayed as "true" or "yes") will make the feature
	/// 'absent', or 'not available' which is (in the sense of GenICam) equal to its default value.
	/// </para>
	/// <para>
	/// - if the representation is <i>eRepresentation.PureNumber</i> the value of the underlying integer node is a simple number
	/// </para>
	/// <para>
	/// - if the representation is <i>eRepresentation.HexNumber</i> the value of the underlying integer node is a hexadecimal number.
	/// (This usually will include a leading and/or trailing 'x' in the value). 
	/// </para>
	/// <para>
	/// - if the representation is <i>eRepresentation.IPV4Address</i> the value of the underlying integer node is an IP address in "dot" notation 
	/// </para>
	/// <para>
	/// - if the representation is <i>eRepresentation.MACAddress</i> the value of the underlying integer node is an MAC address
	/// </para>
	/// <para>
	/// - if the representation is <i>eRepresentation.UndefinedRepresentation</i> the representation of the underlying integer node is not defined and can not be retrieved.
	/// </para>
	/// </summary>
	public enum eRepresentation
	{
		/// <summary>
		/// The representation of the value should be displayed on a linear scale.
		/// </summary>
		Linear,
		/// <summary>
		/// The representation of the value should be displayed on a logarithmical scale.
		/// </summary>
		Logarithmic,
		/// <summary>
		/// The node is represented as boolean. The value of the underlying integer node can only be 0 or 1.
		/// Setting the node to a value of 0 (typically displayed as false or no, while a value of 1 is displayed as true or yes)
		/// will make the feature 'absent', or 'not available' which is (in the sense of GenICam) equal to its default value.
		/// </summary>
		Boolean,
		/// <summary>
		/// The value of the underlying integer node is a simple number.
		/// </summary>
		PureNumber,
		/// <summary>
		/// The value of the underlying integer node is a hexadecimal number.
		/// (This usually will include a leading and/or trailing 'x' in the value). 
		/// </summary>
		HexNumber,
        /// <summary>
        /// The value of the underlying integer node is an IPV4 address.
        /// </summary>
        IPV4Address,
        /// <summary>
        /// The value of the underlying integer node is a MAC address.
        /// </summary>
        MACAddress,
        /// <summary>
        /// The representation or the node is undefined.
        /// </summary>
        UndefinedRepresentation
	}	
}
