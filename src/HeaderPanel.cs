using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Container panel for header and footer bars: a one-pixel border, a vertical gradient from the
/// top colour into the fill colour over the upper half, the flat fill colour below it and a
/// one-pixel line in the bottom colour just inside the lower border. Child controls are laid out
/// inside the border.
/// </summary>
public sealed class HeaderPanel : Panel
{
    private Color fillColor;
    private Color topColor;
    private Color bottomColor;
    private Color borderColor;

    public HeaderPanel()
    {
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        this.fillColor = Color.FromArgb(234, 240, 242);
        this.topColor = Color.White;
        this.bottomColor = Color.White;
        this.borderColor = Color.LightSlateGray;
        // Docked children stay clear of the one-pixel border.
        this.Padding = new Padding(1);
    }

    /// <summary>平坦部の色(グラデーションの行き先)。</summary>
    internal void SetFillColor(Color value)
    {
        this.fillColor = value;
        this.Invalidate();
    }

    /// <summary>上端の色(グラデーションの始まり)。</summary>
    internal void SetTopColor(Color value)
    {
        this.topColor = value;
        this.Invalidate();
    }

    /// <summary>下枠の内側に引く線の色。</summary>
    internal void SetBottomColor(Color value)
    {
        this.bottomColor = value;
        this.Invalidate();
    }

    /// <summary>枠線の色。</summary>
    internal void SetBorderColor(Color value)
    {
        this.borderColor = value;
        this.Invalidate();
    }

    /// <summary>
    /// Painted as the background, so labels with a transparent BackColor show the gradient.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        Rectangle bounds = this.ClientRectangle;
        if (bounds.Width <= 0 || bounds.Height <= 0)
        {
            return;
        }
        using (SolidBrush fill = new SolidBrush(this.fillColor))
        {
            g.FillRectangle(fill, bounds);
        }
        Rectangle upper = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2);
        if (0 < upper.Height)
        {
            using (LinearGradientBrush gradient = new LinearGradientBrush(
                new Rectangle(upper.X, upper.Y, upper.Width, upper.Height + 1),
                this.topColor, this.fillColor, LinearGradientMode.Vertical))
            {
                g.FillRectangle(gradient, upper);
            }
        }
        using (Pen line = new Pen(this.bottomColor))
        {
            g.DrawLine(line, bounds.Left + 1, bounds.Bottom - 2, bounds.Right - 2, bounds.Bottom - 2);
        }
        using (Pen border = new Pen(this.borderColor))
        {
            g.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
        }
    }
}
