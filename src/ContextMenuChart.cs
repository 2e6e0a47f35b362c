/*
 * Chart control that carries its own right-click menu with one edit command, also bound to Ctrl+P,
 * which opens a modal editor on this chart. The constructor attaches the designer-built menu,
 * wires the click and sets the item's image. The handler shows a wait cursor, reports any
 * exception and restores the cursor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms.DataVisualization.Charting;

internal sealed class ContextMenuChart : Chart
{
    private IContainer _components = null;

    private ContextMenuStrip _menu;
    private ToolStripMenuItem _mnuEdit;
    private ImageList _images;

    public ContextMenuChart()
    {
        this.InitializeComponent();
        this.ContextMenuStrip = this._menu;
        this._mnuEdit.Click += new System.EventHandler(OnEditClick);
        // The key is the one the designer code assigns to image 11.
        this._mnuEdit.Image = this._images.Images[StringTable.agv(-76201054)];
    }

    private void OnEditClick(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            this.ShowChartEditor(this);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    private void ShowChartEditor(Chart ctl)
    {
        ChartEditorDialog chartdlg = new ChartEditorDialog();
        try
        {
            chartdlg.SetChart(ctl);
            // The owner is the form that holds the chart, found at the time of the click; the
            // dialog is disposed even if ShowDialog throws.
            chartdlg.ShowDialog(this.FindForm());
        }
        finally
        {
            chartdlg.Dispose();
        }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContextMenuChart));
        this._menu = new System.Windows.Forms.ContextMenuStrip(this._components);
        this._mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
        this._images = new System.Windows.Forms.ImageList(this._components);
        this._menu.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // _menu
        // 
        this._menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this._mnuEdit});
        this._menu.Name = StringTable.agv(-76192524);
        this._menu.Size = new System.Drawing.Size(178, 26);
        // 
        // _mnuEdit
        // 
        this._mnuEdit.Name = StringTable.agv(-76202611);
        this._mnuEdit.Size = new System.Drawing.Size(177, 22);
        this._mnuEdit.ShortcutKeys = Keys.P | Keys.Control;
        this._mnuEdit.Text = StringTable.agv(-76204123);
        // 
        // _images
        // 
        this._images.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585)));
        this._images.TransparentColor = System.Drawing.Color.Transparent;
        this._images.Images.SetKeyName(0, StringTable.agv(-76199730));
        this._images.Images.SetKeyName(1, StringTable.agv(-76199720));
        this._images.Images.SetKeyName(2, StringTable.agv(-76202602));
        this._images.Images.SetKeyName(3, StringTable.agv(-76202647));
        this._images.Images.SetKeyName(4, StringTable.agv(-76202632));
        this._images.Images.SetKeyName(5, StringTable.agv(-76202678));
        this._images.Images.SetKeyName(6, StringTable.agv(-76202660));
        this._images.Images.SetKeyName(7, StringTable.agv(-76202706));
        this._images.Images.SetKeyName(8, StringTable.agv(-76205532));
        this._images.Images.SetKeyName(9, StringTable.agv(-76201039));
        this._images.Images.SetKeyName(10, StringTable.agv(-76200169));
        this._images.Images.SetKeyName(11, StringTable.agv(-76201054));
        this._menu.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
