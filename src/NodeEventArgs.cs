#pragma warning disable 1591,612,108

using System;
using System.Windows.Forms;

/// <summary>
///     General-purpose, extensible event args to pass a TreeNode
/// </summary>
internal sealed class NodeEventArgs : EventArgs
{
	internal NodeEventArgs() {
		this.node = null;
	}

	/// <summary>
	/// Returns null until SetNode is called, since the constructor sets no node.
	/// </summary>
	internal TreeNode GetNode() {
		return (this.node);
	}

	internal void SetNode(TreeNode value) {
		this.node = value;
	}

	private TreeNode node;
}
