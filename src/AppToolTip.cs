using System.Windows.Forms;

/// <summary>
/// The program's tool tip. Callers use only the ToolTip members (delays and SetToolTip).
/// </summary>
internal sealed class AppToolTip : ToolTip
{
    public AppToolTip()
        : base()
    {
    }
}
