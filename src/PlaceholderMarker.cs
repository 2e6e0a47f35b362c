/*
 * Declares an empty sealed internal class with no members.
 */
using System.Windows.Forms;

internal sealed class PlaceholderMarker
{
}
