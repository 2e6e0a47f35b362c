/*
 * Paints its entire client area itself. OnPaint fills a two-colour vertical gradient, then draws
 * Text on top, inset three pixels from the left and cut with an ellipsis when too long. The two
 * colour setters, SetText and any change of Text all invalidate, so the next paint uses current
 * values. The label cannot take focus.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Title label that paints a vertical gradient (light top colour to base bottom colour) behind a
/// single line of text, drawn left-aligned and vertically centred in the control's Font and
/// ForeColor.
/// </summary>
internal sealed class HeaderLabel : Control
{
    private Color gradientTopColor;
    private Color gradientBottomColor;

    public HeaderLabel()
    {
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        // ResizeRedraw repaints the whole control on resize, so the gradient stretches to the new
        // height instead of only newly exposed strips being painted.
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.Selectable, false);
        this.TabStop = false;
        this.gradientTopColor = Color.White;
        this.gradientBottomColor = SystemColors.Control;
    }

    /// <summary>表示する文字列を設定する。</summary>
    internal void SetText(string value)
    {
        this.Text = value;
        this.Invalidate();
    }

    /// <summary>グラデーション上端(明るい側)の色を設定する。</summary>
    internal void SetGradientTopColor(Color value)
    {
        this.gradientTopColor = value;
        this.Invalidate();
    }

    /// <summary>グラデーション下端(基本色)の色を設定する。</summary>
    internal void SetGradientBottomColor(Color value)
    {
        this.gradientBottomColor = value;
        this.Invalidate();
    }

    protected override void OnTextChanged(System.EventArgs e)
    {
        base.OnTextChanged(e);
        this.Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Rectangle bounds = this.ClientRectangle;
        if (bounds.Width <= 0 || bounds.Height <= 0)
        {
            return;
        }
        // The brush rectangle is one pixel taller than the fill, because GDI+ gradients can wrap
        // at their exact end and show a line of the top colour along the bottom edge.
        using (LinearGradientBrush brush = new LinearGradientBrush(
            new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height + 1),
            this.gradientTopColor, this.gradientBottomColor, LinearGradientMode.Vertical))
        {
            e.Graphics.FillRectangle(brush, bounds);
        }
        Rectangle textBounds = new Rectangle(bounds.X + 3, bounds.Y, bounds.Width - 3, bounds.Height);
        TextRenderer.DrawText(e.Graphics, this.Text, this.Font, textBounds, this.ForeColor,
            TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        // Called last so that Paint event handlers draw over the gradient and the text.
        base.OnPaint(e);
    }
}
