/*
 * The three static colours below are handed out by overridden ProfessionalColorTable properties.
 * Menu strips and status strips run from the light tone to white. Tool strips run the other way,
 * from white to the light tone. Both menus and tool strips take the same border colour.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// メニューとツールバーの配色。MainForm2 が ToolStripProfessionalRenderer に渡し、
/// ToolStripManager.Renderer としてアプリ全体のツールストリップに使われる。
/// 色はダイアログのヘッダー (InputDialog) と同じ淡い青灰色のグラデーションと
/// LightSlateGray の枠線に合わせる。ここで上書きしない色は既定の配色のまま。
/// </summary>
internal sealed class MenuColorTable : ProfessionalColorTable
{
    /// <summary>
    /// The light tone. It is the start of the menu and status gradients, and the middle and end of
    /// the tool strip gradient.
    /// </summary>
    private static readonly Color GradientBegin = Color.FromArgb(234, 240, 242);
    private static readonly Color GradientEnd = Color.White;
    private static readonly Color Border = Color.LightSlateGray;

    public MenuColorTable()
    {
    }

    public override Color MenuStripGradientBegin
    {
        get { return GradientBegin; }
    }

    public override Color MenuStripGradientEnd
    {
        get { return GradientEnd; }
    }

    public override Color ToolStripGradientBegin
    {
        // This deliberately returns GradientEnd, so tool strips begin white, the reverse of menu
        // strips.
        get { return GradientEnd; }
    }

    public override Color ToolStripGradientMiddle
    {
        get { return GradientBegin; }
    }

    public override Color ToolStripGradientEnd
    {
        // Middle and end match, so the tool strip gradient changes only in its first half.
        get { return GradientBegin; }
    }

    public override Color ToolStripBorder
    {
        // Tool strips and menus share one border colour.
        get { return Border; }
    }

    public override Color MenuBorder
    {
        get { return Border; }
    }

    public override Color StatusStripGradientBegin
    {
        get { return GradientBegin; }
    }

    public override Color StatusStripGradientEnd
    {
        get { return GradientEnd; }
    }
}
