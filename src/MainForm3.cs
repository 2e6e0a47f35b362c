/*
 * Empty WinForms form: InitializeComponent only creates the component container, sets font-based
 * autoscaling and takes the window title from the string table, and Dispose releases that
 * container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 0219
#pragma warning disable 0618
#pragma warning disable 1591
#pragma warning disable 1634, 1691

public sealed class MainForm3 : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;

    public MainForm3()
    {
        InitializeComponent();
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

        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Text = StringTable.agv(-76166755);
    }
}
