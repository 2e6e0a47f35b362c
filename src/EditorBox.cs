/*
 * Wraps one borderless, multiline, vertically scrolling MultilineTextBox that fills the control,
 * and paints four single-pixel edge lines on the control's own surface around it. The editor is
 * created once in the constructor and reaches other code through GetEditor and AttachToolStrip,
 * which hands it to an EditToolStrip. Each border setter stores its value and invalidates, and
 * OnPaint reads all five border fields on the next repaint.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Box that hosts a MultilineTextBox inside its padding and draws a one-pixel line along each
/// side, each side in its own colour. An EditToolStrip attached to it acts on its editor.
/// </summary>
internal sealed class EditorBox : UserControl
{
    /// <summary>
    /// Created in the constructor and never replaced, so references handed out by GetEditor or
    /// AttachToolStrip stay valid for the control's lifetime.
    /// </summary>
    private MultilineTextBox editor;
    private Color topBorderColor;
    private Color leftBorderColor;
    private Color rightBorderColor;
    private Color bottomBorderColor;
    private bool showBorder;

    public EditorBox()
    {
        // ResizeRedraw repaints the whole control on every resize; without it the right and bottom
        // lines drawn at an old size would stay on screen.
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        this.editor = new MultilineTextBox();
        this.editor.BorderStyle = BorderStyle.None;
        this.editor.Multiline = true;
        this.editor.AcceptsReturn = true;
        this.editor.AcceptsTab = true;
        this.editor.ScrollBars = ScrollBars.Vertical;
        // Fill docking honours the control's Padding, so the border lines are visible only where
        // the padding leaves a strip between the editor and the edge.
        this.editor.Dock = DockStyle.Fill;
        this.editor.Name = "editor";
        this.Controls.Add(this.editor);
        this.topBorderColor = SystemColors.ControlDark;
        this.leftBorderColor = SystemColors.ControlDark;
        this.rightBorderColor = SystemColors.ControlDark;
        this.bottomBorderColor = SystemColors.ControlDark;
        this.showBorder = true;
    }

    /// <summary>中のエディタを返す。</summary>
    internal MultilineTextBox GetEditor()
    {
        return this.editor;
    }

    /// <summary>ツールバーをつなぎ、そのボタンがこのエディタに働くようにする。</summary>
    internal void AttachToolStrip(EditToolStrip toolStrip)
    {
        toolStrip.SetEditor(this.editor);
    }

    /// <summary>
    /// The text the editor starts with; it also becomes the start of the editor's undo history.
    /// </summary>
    internal void SetText(string value)
    {
        this.editor.Text = value;
        this.editor.StartUndoRedoText = value;
    }

    /// <summary>エディタを読み取り専用にするかどうか。</summary>
    internal void SetReadOnly(bool value)
    {
        this.editor.ReadOnly = value;
    }

    /// <summary>枠線を描くかどうか。</summary>
    internal void SetShowBorder(bool value)
    {
        this.showBorder = value;
        this.Invalidate();
    }

    /// <summary>上の枠線の色。</summary>
    internal void SetTopBorderColor(Color value)
    {
        this.topBorderColor = value;
        this.Invalidate();
    }

    /// <summary>左の枠線の色。</summary>
    internal void SetLeftBorderColor(Color value)
    {
        this.leftBorderColor = value;
        this.Invalidate();
    }

    /// <summary>右の枠線の色。</summary>
    internal void SetRightBorderColor(Color value)
    {
        this.rightBorderColor = value;
        this.Invalidate();
    }

    /// <summary>下の枠線の色。</summary>
    internal void SetBottomBorderColor(Color value)
    {
        this.bottomBorderColor = value;
        this.Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (!this.showBorder)
        {
            return;
        }
        Rectangle r = this.ClientRectangle;
        if (r.Width <= 0 || r.Height <= 0)
        {
            return;
        }
        using (Pen top = new Pen(this.topBorderColor))
        using (Pen left = new Pen(this.leftBorderColor))
        using (Pen right = new Pen(this.rightBorderColor))
        using (Pen bottom = new Pen(this.bottomBorderColor))
        {
            // ClientRectangle's Right and Bottom are one past the last pixel, hence the -1: at
            // width 100 the top line runs from x 0 to x 99.
            e.Graphics.DrawLine(top, r.Left, r.Top, r.Right - 1, r.Top);
            e.Graphics.DrawLine(left, r.Left, r.Top, r.Left, r.Bottom - 1);
            e.Graphics.DrawLine(right, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
            e.Graphics.DrawLine(bottom, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
        }
    }
}
