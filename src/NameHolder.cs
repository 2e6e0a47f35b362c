#pragma warning disable 1591,612,108

using System.Windows.Forms;

/// <summary>
///     Holds a name string
/// </summary>
internal sealed class NameHolder
{
	internal NameHolder() {
	}

	/// <summary>
	/// Returns null until SetName has been called.
	/// </summary>
	internal string GetName() {
		return this.name;
	}

	internal void SetName(string value) {
		this.name = value;
	}

	private string name;
}
