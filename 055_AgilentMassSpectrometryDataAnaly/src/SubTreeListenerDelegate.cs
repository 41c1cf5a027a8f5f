namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
	/// <summary>
	/// Called by AtomTreeNode.EnumSubTrees for each subtree: its root and the frontier (the deepest
	/// included node of each branch).
	/// </summary>
	public delegate void SubTreeListenerDelegate(AtomTreeNode root, AtomTreeNodeSet leaves);
}
