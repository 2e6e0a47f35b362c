/*
 * Declares an empty sealed public class with no members.
 */
using System.Windows.Forms;

public sealed class FillerMarker
{
}
