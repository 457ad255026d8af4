namespace Beltevio.GenApiDotNET
{
	/// <summary>
	/// The increment mode determines if and how a value of a node can be modified in discrete steps.
	/// <para>
	/// If the increment mode of a node is <i>eIncrementMode.FixedIncrement</i> the underlaying value can be modified in a fixed step width.
	/// This step width can be determined by use of <see cref="INode.Inc"/>.
	/// </para>
	/// <para>
	/// If the increment mode of a node is <i>eIncrementMode.ListIncrement</i> the underlaying value can be modified in variable steps.
	/// The variable step values are given as a list and can be retrieved by means of <see cref="IEnumeration.GetEntriesList()"/>.
	/// </para>
	/// <para>	
	/// If the increment mode of a node is <i>eIncrementMode.NoIncrement</i>, the value of this node can not be incremented by steps.
	/// </para>
	/// </summary>
	public enum eIncrementMode
	{
		/// <summary>
		/// The underlaying value of this node can not be incremented in steps.
		/// </summary>
		NoIncrement,
		/// <summary>
		/// The underlaying value of this node can be incremented in fixed steps.
		/// The step width for this node can be retrieved by use of <see cref="INode.Inc"/>.
		/// </summary>
		FixedIncrement,
		/// <summary>
		/// The underlaying value of this node can be incremented in variable steps.
		/// The available set of values and therefore the discrete steps can be retrieved by use of <see cref="IEnumeration.GetEntriesList"/>.
		/// </summary>
		ListIncrement
	}
}
