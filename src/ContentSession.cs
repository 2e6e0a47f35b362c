/*
 * Component that owns a 16x16, 32-bit image list for day images and hands out new blank 16x16
 * bitmaps as fill-ins. The image list is created inside the components container, so disposing
 * this component disposes the list too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 組み込みの画像をまとめた部品。dayImages は日にち ("1" から "31") をキーにした画像、CreateBlankImage() は
/// 登録された画像が無いときの代わりの画像。画像そのものはこのソースに無いので、dayImages には
/// 画像が無く (キーで引くと null)、CreateBlankImage() は何も描いていない画像を返す。
/// </summary>
internal sealed class ContentSession : System.ComponentModel.Component
{
    private System.ComponentModel.IContainer components;

    /// <summary>日にちの画像。キーは日にちの数字の文字列。</summary>
    internal System.Windows.Forms.ImageList dayImages;

    public ContentSession()
    {
        InitializeComponent();
    }

    public ContentSession(System.ComponentModel.IContainer container)
    {
        // Adding this component to the container lets the container dispose it along with the
        // other components it holds.
        container.Add(this);
        InitializeComponent();
    }

    /// <summary>
    /// 代わりの画像 (16x16、何も描いていない)。呼び出し側が ImageList に加えるので毎回新しく作る。
    /// </summary>
    internal Image CreateBlankImage()
    {
        return new Bitmap(16, 16);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();

        this.dayImages = new System.Windows.Forms.ImageList(this.components);
        this.dayImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.dayImages.ImageSize = new System.Drawing.Size(16, 16);
        this.dayImages.TransparentColor = System.Drawing.Color.Transparent;
    }
}
