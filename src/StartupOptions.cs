/*
 * Holds a single flag, IsEnabled, which starts out false.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

internal sealed class StartupOptions
{
	internal bool IsEnabled = false;
}
