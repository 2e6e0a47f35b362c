/*
 * Draws a one-pixel coloured frame around a panel by docking four thin child panels to its edges
 * and painting their backgrounds. The constructor builds, sizes and orders the strips.
 * SetBorderColor stores a colour and applies it to all four strips, and GetBorderColor reads back
 * the stored value.
 */
using System.Drawing;
using System.Windows.Forms;


public sealed class BorderPanel : System.Windows.Forms.Panel
{
    private System.ComponentModel.IContainer _components = null;
    private System.Windows.Forms.Panel _blockTop;
    private System.Windows.Forms.Panel _blockLeft;
    private System.Windows.Forms.Panel _blockBottom;
    private System.Windows.Forms.Panel _blockRight;
    private System.Drawing.Color _color;

    public BorderPanel()
    {
        this.InitializeComponent();

        this._blockTop = new Panel();
        this._blockLeft = new Panel();
        this._blockBottom = new Panel();
        this._blockRight = new Panel();

        // set borders to one pixel
        this._blockTop.Height = 1;
        this._blockLeft.Width = 1;
        this._blockBottom.Height = 1;
        this._blockRight.Width = 1;

        // dock 'em all
        this._blockTop.Dock = System.Windows.Forms.DockStyle.Top;
        this._blockLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this._blockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this._blockRight.Dock = System.Windows.Forms.DockStyle.Right;

        // The strips already exist at this point, though they are not yet in Controls, so the
        // default colour reaches all four.
        this.SetBorderColor(Color.LightSlateGray);

        this.Controls.AddRange(new Control[] { 
            this._blockTop, 
            this._blockLeft, 
            this._blockBottom, 
            this._blockRight
        });
        // WinForms docks controls from the back of the z-order forward. After these calls the
        // order from the back is top, left, right, bottom. The top strip therefore takes the full
        // width, the side strips run from under it to the bottom edge, and the bottom strip fits
        // between them.
        this._blockBottom.SendToBack();
        this._blockRight.SendToBack();
        this._blockLeft.SendToBack();
        this._blockTop.SendToBack();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && this._components != null)
        {
            this._components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this._components = new System.ComponentModel.Container();
    }
    #endregion
    public Color GetBorderColor()
    {
        return this._color;
    }

    public void SetBorderColor(Color value)
    {
        this._color = value;
        this._blockTop.BackColor = this._color;
        this._blockLeft.BackColor = this._color;
        this._blockBottom.BackColor = this._color;
        this._blockRight.BackColor = this._color;
    }
}
