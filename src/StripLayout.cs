/// <summary>
/// Render mode handed to EditToolStrip.SetLayout. The value equals
/// System.Windows.Forms.ToolStripRenderMode.Professional, so a cast gives the render mode.
/// </summary>
internal enum StripLayout
{
    Professional = 2,
}
