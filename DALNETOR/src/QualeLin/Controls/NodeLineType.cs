/*
 * Defines three internal line kinds for a node.
 */
namespace QualeLin.Controls {
	#region NodeLineType enumeration

	internal enum NodeLineType{
		/// <summary>
		/// None is zero, so default(NodeLineType) is None.
		/// </summary>
		None = 0,
		Straight = 1,
		WithChildren = 2
	}
	#endregion
}
