/*
 * Context menu with two commands, edit and save image, that act on a chart the caller attaches
 * through SetChart. Each click handler shows a wait cursor, runs EditChart or SaveChart, reports
 * any exception and restores the cursor. Both commands do nothing while no chart is attached. Edit
 * opens a modal editor on the chart; save asks for a file and format and writes the chart image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

using System.Windows.Forms.DataVisualization.Charting;

internal sealed class ChartContextMenu : ContextMenuStrip
{
    private IContainer _components = null;

    private ImageList _images;
    private ToolStripMenuItem _mnuEdit;
    private ToolStripMenuItem _mnuSaveAs_;
    private Chart _ctl;

    public ChartContextMenu()
    {
        this.InitializeComponent();
        // This must run second, because it looks up the item images by the keys
        // InitializeComponent gives images 0 and 1.
        this.InitializeComponent_();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartContextMenu));
        this._images = new System.Windows.Forms.ImageList(this._components);
        this.SuspendLayout();
        // 
        // _images
        // 
        this._images.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585)));
        this._images.TransparentColor = System.Drawing.Color.Transparent;
        this._images.Images.SetKeyName(0, StringTable.agv(-76201054));
        this._images.Images.SetKeyName(1, StringTable.agv(-76201039));
        this.ResumeLayout(false);

    }

    private void InitializeComponent_()
    {
        this._mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
        this._mnuSaveAs_ = new System.Windows.Forms.ToolStripMenuItem();
        this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this._mnuEdit,
        this._mnuSaveAs_});
        this.Name = StringTable.agv(-76192524);
        this.Size = new System.Drawing.Size(116, 48);
        // 
        // _mnuEdit
        // 
        this._mnuEdit.Name = StringTable.agv(-76201084);
        this._mnuEdit.Size = new System.Drawing.Size(115, 22);
        this._mnuEdit.Text = StringTable.agv(-76201068);
        // 
        // _mnuSaveAs_
        // 
        this._mnuSaveAs_.Name = StringTable.agv(-76201095);
        this._mnuSaveAs_.Size = new System.Drawing.Size(115, 22);
        this._mnuSaveAs_.Text = StringTable.agv(-76201144);
        this._mnuEdit.Image = this._images.Images[StringTable.agv(-76201054)];
        this._mnuSaveAs_.Image = this._images.Images[StringTable.agv(-76201039)];
        this._mnuEdit.Click += new System.EventHandler(this.OnEditClick);
        this._mnuSaveAs_.Click += new System.EventHandler(this.OnSaveClick);
    }
    #endregion

    /// <summary>
    /// The chart is only referenced: Dispose releases the component container, not the attached
    /// chart.
    /// </summary>
    public Chart GetChart()
    {
        return this._ctl;
    }

    public void SetChart(Chart value)
    {
        this._ctl = value;
    }
    private void OnEditClick(object sender, System.EventArgs e)
    {
        try
        {
            // The cursor is set on the menu itself and reset in finally, so a failing command
            // still restores it.
            this.Cursor = Cursors.WaitCursor;

            this.EditChart();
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
    private void OnSaveClick(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            this.SaveChart();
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
    internal void EditChart()
    {
        if(null == this._ctl)
        {
            return;
        }
        this.ShowChartEditor();
    }
    // command to save chart image as a BMP, PNG, GIF, TIFF, or JPEG
    internal void SaveChart()
    {
        if(null == this._ctl)
        {
            return;
        }
        this.ShowSaveDialog();
    }
    private void ShowChartEditor()
    {
        // The editor works on the attached chart itself and has the menu as its owner; it is
        // disposed in finally even when ShowDialog throws.
        ChartEditorDialog chartdlg = new ChartEditorDialog();
        try
        {
            chartdlg.SetChart(this._ctl);
            chartdlg.ShowDialog(this);
        }
        finally
        {
            chartdlg.Dispose();
        }
    }
    //
    // dialog to save chart image as a BMP, PNG, GIF, TIFF, or JPEG
    //
    private void ShowSaveDialog()
    {
        // The filter is built from five pieces, and their order must match the FilterIndex cases
        // below, since the dialog reports the chosen entry by its one-based position.
        string filter = string.Empty;

        filter += StringTable.agv(-76201135);
        filter += StringTable.agv(-76201196);
        filter += StringTable.agv(-76200739);
        filter += StringTable.agv(-76200826);
        filter += StringTable.agv(-76200845);
        SaveFileDialog dlg = new SaveFileDialog();
        try
        {
            dlg.Title = NumberFormats.SaveTitle;
            dlg.Filter = filter;
            // Only Cancel stops here; any other result goes on to save.
            if (DialogResult.Cancel == dlg.ShowDialog(this))
            {
                return;
            }
            string FileName = dlg.FileName;
            int idxSelectedFilter = dlg.FilterIndex;
            ImageFormat chartImageFormat = ImageFormat.Bmp;
            // For example, picking the fourth entry gives FilterIndex 4 and PNG; an index outside
            // 1 to 5 keeps the Bmp default set above.
            switch (idxSelectedFilter)
            {
                case 1:
                    chartImageFormat = ImageFormat.Bmp;
                    break;
                case 2:
                    chartImageFormat = ImageFormat.Jpeg;
                    break;
                case 3:
                    chartImageFormat = ImageFormat.Gif;
                    break;
                case 4:
                    chartImageFormat = ImageFormat.Png;
                    break;
                case 5:
                    chartImageFormat = ImageFormat.Tiff;
                    break;
            }

            try
            {
                // Any exception from the write becomes a warning and ends the command, and the
                // outer finally still disposes the dialog.
                this._ctl.SaveImage(FileName, chartImageFormat);
            }
            catch
            {
                ErrorReporter.ShowWarning(this, StringTable.agv(-76200900));
                return;
            }
        }
        finally
        {
            dlg.Dispose();
        }
    }
}
