#pragma warning disable 1591,612,108

using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// IComparer for FontFamily objects, for the purpose of comparing and sorting
/// any two FontFamily.Name objects
/// </summary>
public sealed class FontFamilyComparer : IComparer<FontFamily>
{
	#region IComparer<FontFamily> Members

	/// <summary>
	/// Both arguments must be non-null, because their Name is read before any check.
	/// </summary>
	public int Compare(FontFamily first, FontFamily second)
	{
		string firstName = first.Name;
		string secondName = second.Name;

		// Handle the cases when one or both FontFamily names are null...
		if (firstName == null) {
			if (secondName == null) {
				return 0;
			}
			else {
				// A null name sorts before any non-null name, and two null names compare equal.
				return -1;
			}
		} else if (secondName == null) {
			return 1;
		}

		// Assume no cultural sensitivity issues in comparing FontFamily names
		// for equality/sorting purposes...
		int result = firstName.CompareTo(secondName);

		if (result != 0) {
			return result;
		}

		return firstName.CompareTo(secondName);
	}

	#endregion
}
