#pragma warning disable 1591,612,108

using System;
using System.Windows.Forms;

/// <summary>
///     General-purpose, extensible EventArgs to pass a text string to event handlers
/// </summary>
internal sealed class TextEventArgs2 : EventArgs
{
	internal TextEventArgs2() {
	}

	/// <summary>
	/// Returns null until SetText has been called, since construction sets no text.
	/// </summary>
	internal string GetText() {
		return this.text;
	}

	internal void SetText(string value) {
		this.text = value;
	}

	private string text;
}
