using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Owner-drawn combo box. A ComboItem whose image key is in the image list is drawn with that
/// image before its text; any other item (a ComboItem without image, or a data-bound row) is drawn
/// as the combo's item text. With an image list set, every text starts after the image column so
/// the rows line up.
/// </summary>
internal sealed class ImageComboBox : ComboBox
{
    private ImageList imageList;

    public ImageComboBox()
    {
        this.DrawMode = DrawMode.OwnerDrawFixed;
        this.imageList = null;
    }

    /// <summary>項目の画像を取り出すイメージリストを設定する。</summary>
    internal void SetImageList(ImageList imageList)
    {
        this.imageList = imageList;
        this.Invalidate();
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        e.DrawBackground();
        if (0 <= e.Index && e.Index < this.Items.Count)
        {
            object item = this.Items[e.Index];
            Rectangle bounds = e.Bounds;
            int textLeft = bounds.Left + 2;
            if (null != this.imageList)
            {
                Size imageSize = this.imageList.ImageSize;
                ComboItem comboItem = item as ComboItem;
                if (null != comboItem)
                {
                    string key = comboItem.GetImageKey();
                    if (!string.IsNullOrEmpty(key) && this.imageList.Images.ContainsKey(key))
                    {
                        Image image = this.imageList.Images[key];
                        int top = bounds.Top + (bounds.Height - imageSize.Height) / 2;
                        e.Graphics.DrawImage(image, new Rectangle(bounds.Left + 2, top, imageSize.Width, imageSize.Height));
                    }
                }
                textLeft = bounds.Left + 2 + imageSize.Width + 4;
            }
            Rectangle textBounds = new Rectangle(textLeft, bounds.Top, bounds.Right - textLeft, bounds.Height);
            TextRenderer.DrawText(e.Graphics, this.GetItemText(item), e.Font, textBounds, e.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }
        e.DrawFocusRectangle();
        base.OnDrawItem(e);
    }
}
