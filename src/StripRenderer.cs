using System.Windows.Forms;

/// <summary>
/// Renderer that an EditToolStrip can be given; it draws like the professional tool strip style.
/// </summary>
internal sealed class StripRenderer : ToolStripProfessionalRenderer
{
    public StripRenderer()
        : base()
    {
    }
}
