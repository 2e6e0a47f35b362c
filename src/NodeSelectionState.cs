/*
 * Mutable holder pairing a flag, a TreeNode and a label string, with no validation; each getter
 * returns whatever its setter last stored.
 */
#pragma warning disable 1591,612,108

using System.Windows.Forms;

/// <summary>
///     Holds a flag, a TreeNode and a label string
/// </summary>
internal sealed class NodeSelectionState
{
	/// <summary>
	/// Label is not set here, so it stays null until SetLabel is called.
	/// </summary>
	internal NodeSelectionState() {
		this.flag = false;
		this.node = null;
	}

	public bool GetFlag() {
		return this.flag;
	}

	public void SetFlag(bool value) {
		this.flag = value;
	}

	internal TreeNode GetNode() {
		return this.node;
	}

	internal void SetNode(TreeNode value) {
		this.node = value;
	}

	internal string GetLabel() {
		return this.label;
	}

	internal void SetLabel(string value) {
		this.label = value;
	}

	private bool flag;
	private TreeNode node;
	private string label;
}
