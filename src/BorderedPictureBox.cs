/*
 * A PictureBox that, after its normal painting, outlines its whole area with a one-pixel dim gray
 * rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class BorderedPictureBox : PictureBox
{
    private System.ComponentModel.IContainer components;

    public BorderedPictureBox()
    {
        InitializeComponent();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    /// <summary>
    /// 線矩形を描画
    ///  @param e
    /// </summary>
    protected override void OnPaint( PaintEventArgs e )
    {
        base.OnPaint(e);

        Pen p = Pens.DimGray;
        // DrawRectangle covers one pixel more than the size given, so a 100×50 box draws a 99×49
        // rectangle and keeps the right and bottom edges visible.
        Rectangle rctg = new Rectangle(0, 0, this.Width - 1,this.Height - 1);

        e.Graphics.DrawRectangle(p, rctg);
        
    }
}
