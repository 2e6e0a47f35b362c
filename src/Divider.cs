using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Etched horizontal separator line, two pixels high: a dark line over a light one, like the
/// 2-pixel GroupBox that RecordListForm uses for the same job. Not selectable.
/// </summary>
internal sealed class Divider : Control
{
    public Divider()
    {
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.Selectable, false);
        this.TabStop = false;
    }

    protected override Size DefaultSize
    {
        get { return new Size(100, 2); }
    }

    /// <summary>
    /// The dark line takes the top half of the height and the light line the rest, so a control
    /// taller than 2 pixels still shows one etched edge.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        int width = this.ClientSize.Width;
        int half = this.ClientSize.Height / 2;
        if (half < 1)
        {
            half = 1;
        }
        using (Pen dark = new Pen(SystemColors.ControlDark))
        using (Pen light = new Pen(SystemColors.ControlLightLight))
        {
            for (int y = 0; y < half; y++)
            {
                e.Graphics.DrawLine(dark, 0, y, width, y);
            }
            for (int y = half; y < this.ClientSize.Height; y++)
            {
                e.Graphics.DrawLine(light, 0, y, width, y);
            }
        }
    }
}
