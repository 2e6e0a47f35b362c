/*
 * Lets the user pick one of four display types from a drop-down list and shows the matching entry
 * panel: the first two entries show the decimal range panel, the last two the value panel. Both
 * panels sit at the same position, so only their visibility changes. A display mode set on this
 * control is pushed into both panels at once. Six string accessors pass text in and out of the
 * three values of each panel, parsing and formatting it as nullable decimals through
 * ReportBuilder, so callers deal only in strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Switches between two value entry panels.
/// </summary>
public sealed class ViewSwitcher : System.Windows.Forms.UserControl
{
    #region Declarations and Initialization

    /// <summary>
    /// Selected index of the display type.
    /// </summary>
    private int mintDisplay;

    /// <summary>
    /// Mode passed to both panels.
    /// </summary>
    private DisplayMode mintSelection;

    /// <summary>
    /// Values of the panels as text.
    /// </summary>
    private string mstrSourceText;
    /// <summary>
    /// Each field holds the last text passed in or read out for one panel value; every getter
    /// overwrites its field with the panel's current value, so a field holds whichever came later,
    /// the last set or the last read.
    /// </summary>
    private string mstrSourceValue;
    private string mstrSourceFilter;
    private string mstrDetailText;
    private string mstrDetailValue;
    private string mstrDetailFilter;

    /// <summary>
    /// Components
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblDateType;
    /// <summary>
    /// Both panels are placed at the same location below the combo; cboDateTypeExchanger shows one
    /// and hides the other.
    /// </summary>
    private ValuePanel cbcMain;
    private DecimalRangePanel dtpMain;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ComboBox cboDateType;

    /// <summary>
    /// Initialize form
    /// </summary>
    public ViewSwitcher()
    {
        //This call is required by the Windows.Forms Designer.
        InitializeComponent();

        //Initialize form controls
        this.SetSelectedItem(DisplayMode.Default);
                    
        //Initialize general variables
        this.InitializeGeneral();

        //Default some display features
        this.cboDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

        //Link in the date type changer
        this.cboDateType.SelectedIndexChanged += new EventHandler(cboDateTypeExchanger);

        // InitializeGeneral selects index 0 before the SelectedIndexChanged handler is attached,
        // so the handler never ran for that selection; hiding the value panel here gives the state
        // index 0 expects, with the range panel showing.
        this.cbcMain.Visible = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null) components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewSwitcher));
        this.lblDateType = new System.Windows.Forms.Label();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.cbcMain = new ValuePanel();
        this.dtpMain = new DecimalRangePanel();
        this.cboDateType = new System.Windows.Forms.ComboBox();
        this.SuspendLayout();
        // 
        // lblDateType
        // 
        this.lblDateType.Location = new System.Drawing.Point(0, 0);
        this.lblDateType.Name = "lblDateType";
        this.lblDateType.Size = new System.Drawing.Size(100, 24);
        this.lblDateType.TabIndex = 0;
        this.lblDateType.Text = "Date Type:";
        this.lblDateType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList1.Images.SetKeyName(0, "");
        this.imageList1.Images.SetKeyName(1, "");
        // 
        // cbcMain
        // 
        this.cbcMain.Location = new System.Drawing.Point(0, 52);
        this.cbcMain.Name = "cbcMain";
        this.cbcMain.Size = new System.Drawing.Size(248, 124);
        this.cbcMain.TabIndex = 3;
        // 
        // dtpMain
        // 
        this.dtpMain.Location = new System.Drawing.Point(0, 52);
        this.dtpMain.Name = "dtpMain";
        this.dtpMain.Size = new System.Drawing.Size(360, 124);
        this.dtpMain.TabIndex = 2;
        // 
        // cboDateType
        // 
        this.cboDateType.FormattingEnabled = true;
        this.cboDateType.Location = new System.Drawing.Point(0, 24);
        this.cboDateType.Name = "cboDateType";
        this.cboDateType.Size = new System.Drawing.Size(356, 20);
        this.cboDateType.TabIndex = 1;
        // 
        // DateControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.cboDateType);
        this.Controls.Add(this.cbcMain);
        this.Controls.Add(this.lblDateType);
        this.Controls.Add(this.dtpMain);
        this.Name = "DateControl";
        this.Size = new System.Drawing.Size(360, 176);
        this.ResumeLayout(false);
    }
    #endregion

    #region Properties, Events and Methods
    /// <summary>
    /// The mode currently used by both panels.
    /// </summary>
    internal DisplayMode GetSelectedItem()
    {
        return this.mintSelection;
    }

    internal void SetSelectedItem(DisplayMode value)
    {
        this.mintSelection = value;
        // The same mode goes to both panels, including the hidden one, so switching the display
        // type later needs no mode update.
        this.dtpMain.SetMode(this.mintSelection);
        this.cbcMain.SetSelectedItem(this.mintSelection);
    }

    /// <summary>
    /// The type of display being shown in the control.
    /// </summary>
    internal int GetSelectedIndex()
    {
        this.mintDisplay = this.cboDateType.SelectedIndex;
        return this.mintDisplay;
    }

    internal void SetSelectedIndex(int value)
    {
        this.mintDisplay = value;
        try
        {
            // A ComboBox throws for an index outside -1 to Items.Count - 1; the empty catch drops
            // that exception, leaving the combo and the visible panel as they were while the field
            // keeps the requested value.
            this.cboDateType.SelectedIndex = this.mintDisplay;
        }
        catch
        {
        }
    }

    internal string GetSourceText()
    {
        // The getter formats what the range panel currently holds rather than returning the last
        // string set, so callers see the value as ReportBuilder formats it, which need not equal
        // the text they passed in.
        this.mstrSourceText = ReportBuilder.FormatNullableDecimal(this.dtpMain.GetFirstValue());
        return this.mstrSourceText;
    }

    internal void SetSourceText(string value)
    {
        this.mstrSourceText = value;
        this.dtpMain.SetFirstValue(ReportBuilder.ParseNullableDecimal(this.mstrSourceText));
    }

    internal string GetSourceValue()
    {
        this.mstrSourceValue = ReportBuilder.FormatNullableDecimal(this.dtpMain.GetSecondValue());
        return this.mstrSourceValue;
    }

    internal void SetSourceValue(string value)
    {
        this.mstrSourceValue = value;
        this.dtpMain.SetSecondValue(ReportBuilder.ParseNullableDecimal(this.mstrSourceValue));
    }

    internal string GetSourceFilter()
    {
        this.mstrSourceFilter = ReportBuilder.FormatNullableDecimal(this.dtpMain.GetThirdValue());
        return this.mstrSourceFilter;
    }

    internal void SetSourceFilter(string value)
    {
        this.mstrSourceFilter = value;
        this.dtpMain.SetThirdValue(ReportBuilder.ParseNullableDecimal(this.mstrSourceFilter));
    }

    internal string GetDetailText()
    {
        // The detail accessors mirror the source ones but work on the value panel instead of the
        // range panel.
        this.mstrDetailText = ReportBuilder.FormatNullableDecimal(this.cbcMain.GetFirstValue());
        return this.mstrDetailText;
    }

    internal void SetDetailText(string value)
    {
        this.mstrDetailText = value;
        this.cbcMain.SetFirstValue(ReportBuilder.ParseNullableDecimal(this.mstrDetailText));
    }

    internal string GetDetailValue()
    {
        this.mstrDetailValue = ReportBuilder.FormatNullableDecimal(this.cbcMain.GetSecondValue());
        return this.mstrDetailValue;
    }

    internal void SetDetailValue(string value)
    {
        this.mstrDetailValue = value;
        this.cbcMain.SetSecondValue(ReportBuilder.ParseNullableDecimal(this.mstrDetailValue));
    }

    internal string GetDetailFilter()
    {
        this.mstrDetailFilter = ReportBuilder.FormatNullableDecimal(this.cbcMain.GetThirdValue());
        return this.mstrDetailFilter;
    }

    internal void SetDetailFilter(string value)
    {
        this.mstrDetailFilter = value;
        this.cbcMain.SetThirdValue(ReportBuilder.ParseNullableDecimal(this.mstrDetailFilter));
    }

    /// <summary>
    /// Changes the visible panel.
    /// </summary>
    private void cboDateTypeExchanger(object sender, System.EventArgs e)
    {
        // Indices 0 and 1 map to the range panel and 2 and 3 to the value panel; any other index,
        // such as -1 when nothing is selected, leaves visibility as it was.
        switch (this.cboDateType.SelectedIndex)
        {
            case 0:
            case 1:
                cbcMain.Visible = false;
                dtpMain.Visible = true;
                break;

            case 2:
            case 3:
                dtpMain.Visible = false;
                cbcMain.Visible = true;
                break;
        }
    }

    /// <summary>
    /// Initializes general variables.
    /// </summary>
    private void InitializeGeneral()
    {
        // Clearing first means a second call does not duplicate the four entries.
        this.cboDateType.Items.Clear();
        //Fill combo box list
        this.cboDateType.Items.Add(ProviderMessages.cboCmb016);
        this.cboDateType.Items.Add(ProviderMessages.cboCmb017);
        this.cboDateType.Items.Add(ProviderMessages.cboCmb018);
        this.cboDateType.Items.Add(ProviderMessages.cboCmb019);
        this.cboDateType.SelectedIndex = 0;
    }
    #endregion
}
