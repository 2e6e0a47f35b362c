/// <summary>
/// Holds page, font, layout and mode settings for printing and passes them to a PrintPreviewForm,
/// either shown as a modal preview or printed straight away. The values are copied onto a new form
/// only when ShowPreview, ShowPreviewOn or Print runs, so every setter must be called first.
/// Setters store their value as given except SetPagesPerSheet, which rejects counts outside 2 to
/// 16. The print mode decides which extra values reach the form: Normal sends printerName as rich
/// text, any other mode sends pagesPerSheet and title.
/// </summary>
internal sealed class PrintSettings : System.ComponentModel.Component
{
    private string title;
    private System.Drawing.Size pageSize;
    private System.Drawing.Font font;
    private string printerName;
    private PrintMode printMode;
    private int pagesPerSheet;
    private ColorMode colorMode;
    private string headerText;
    private float headerHeight;
    private string footerText;
    private float cellWidth;
    private float cellHeight;
    private string dateFormat;
    private float rowHeight;
    private float columnWidth;
    private System.Drawing.Printing.PaperKind paperKind;
    private bool landscape;
    private System.Drawing.Printing.Margins margins;
    private PrintSort printSort;
    private string reportTitle;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Defaults are filled in before the component container is created.
    /// </summary>
    internal PrintSettings()
    {
        this.InitializeDefaults();
        this.InitializeComponent();
    }
    /// <summary>
    /// Defaults: Multiple mode with 4 pages per sheet, A4 portrait, 100 on each margin (Margins
    /// counts hundredths of an inch, so one inch), an 800 by 600 form size and 30 for every header,
    /// cell, row and column dimension; reportTitle is not set here and stays null.
    /// </summary>
    private void InitializeDefaults()
    {
        this.title = string.Empty;
        this.pageSize = new System.Drawing.Size(800, 600);
        // A 9-point font in a family named by the string table.
        this.font = new System.Drawing.Font(StringTable.agv(-76193386), 9F);
        this.printerName = string.Empty;
        this.printMode = PrintMode.Multiple;
        this.pagesPerSheet = 4;
        this.colorMode = ColorMode.Color;
        this.headerText = string.Empty;
        this.headerHeight = 30F;
        this.footerText = string.Empty;
        this.cellWidth = 30F;
        this.cellHeight = 30F;
        this.dateFormat = string.Empty;
        this.rowHeight = 30F;
        this.columnWidth = 30F;
        this.paperKind = System.Drawing.Printing.PaperKind.A4;
        this.landscape = false;
        this.margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);
        this.printSort = PrintSort.None;
    }
    internal string GetTitle()
    {
        return this.title;
    }
    internal void SetTitle(string value)
    {
        this.title = value;
    }
    internal System.Drawing.Size GetPageSize()
    {
        return this.pageSize;
    }
    internal void SetPageSize(System.Drawing.Size value)
    {
        this.pageSize = value;
    }
    internal System.Drawing.Font GetFont()
    {
        return this.font;
    }
    internal void SetFont(System.Drawing.Font value)
    {
        this.font = value;
    }
    internal string GetPrinterName()
    {
        return this.printerName;
    }
    internal void SetPrinterName(string value)
    {
        this.printerName = value;
    }
    internal PrintMode GetPrintMode()
    {
        return this.printMode;
    }
    internal void SetPrintMode(PrintMode value)
    {
        this.printMode = value;
    }
    internal int GetPagesPerSheet()
    {
        return this.pagesPerSheet;
    }
    /// <summary>
    /// Accepts 2 to 16 inclusive; 1 or 17 throws ArgumentException with the value formatted into
    /// the message and leaves the stored count unchanged.
    /// </summary>
    internal void SetPagesPerSheet(int value)
    {
        if (((value < 2) 
                    || (16 < value)))
        {
            string message = string.Format(StringTable.agv(-76152943), value);
            throw new System.ArgumentException(message);
        }
        this.pagesPerSheet = value;
    }
    internal ColorMode GetColorMode()
    {
        return this.colorMode;
    }
    internal void SetColorMode(ColorMode value)
    {
        this.colorMode = value;
    }
    internal string GetHeaderText()
    {
        return this.headerText;
    }
    internal void SetHeaderText(string value)
    {
        this.headerText = value;
    }
    internal float GetHeaderHeight()
    {
        return this.headerHeight;
    }
    internal void SetHeaderHeight(float value)
    {
        this.headerHeight = value;
    }
    internal string GetFooterText()
    {
        return this.footerText;
    }
    internal void SetFooterText(string value)
    {
        this.footerText = value;
    }
    internal float GetCellWidth()
    {
        return this.cellWidth;
    }
    internal void SetCellWidth(float value)
    {
        this.cellWidth = value;
    }
    internal float GetCellHeight()
    {
        return this.cellHeight;
    }
    internal void SetCellHeight(float value)
    {
        this.cellHeight = value;
    }
    internal string GetDateFormat()
    {
        return this.dateFormat;
    }
    internal void SetDateFormat(string value)
    {
        this.dateFormat = value;
    }
    internal float GetRowHeight()
    {
        return this.rowHeight;
    }
    internal void SetRowHeight(float value)
    {
        this.rowHeight = value;
    }
    internal float GetColumnWidth()
    {
        return this.columnWidth;
    }
    internal void SetColumnWidth(float value)
    {
        this.columnWidth = value;
    }
    internal System.Drawing.Printing.PaperKind GetPaperKind()
    {
        return this.paperKind;
    }
    internal void SetPaperKind(System.Drawing.Printing.PaperKind value)
    {
        this.paperKind = value;
    }
    internal bool IsLandscape()
    {
        return this.landscape;
    }
    internal void SetLandscape(bool value)
    {
        this.landscape = value;
    }
    internal System.Drawing.Printing.Margins GetMargins()
    {
        return this.margins;
    }
    internal void SetMargins(System.Drawing.Printing.Margins value)
    {
        this.margins = value;
    }
    internal PrintSort GetPrintSort()
    {
        return this.printSort;
    }
    internal void SetPrintSort(PrintSort value)
    {
        this.printSort = value;
    }
    internal string GetReportTitle()
    {
        return this.reportTitle;
    }
    internal void SetReportTitle(string value)
    {
        this.reportTitle = value;
    }
    /// <summary>
    /// Same as ShowPreviewOn with no owner, which makes the form use ShowDialog without an owner
    /// window.
    /// </summary>
    internal void ShowPreview()
    {
        this.ShowPreviewOn(null);
    }
    /// <summary>
    /// Builds a fresh form from the current settings and blocks until the user closes it.
    /// </summary>
    internal void ShowPreviewOn(System.Windows.Forms.IWin32Window owner)
    {
        PrintPreviewForm f = new PrintPreviewForm();
        f.SetPrintMode(this.printMode);
        // Both branches set the font; pagesPerSheet and title are sent only outside Normal mode,
        // so their values have no effect in Normal.
        if ((this.printMode == PrintMode.Normal))
        {
            f.SetRichText(this.printerName);
            f.SetPrintFont(this.font);
        }
        else
        {
            f.SetPrintFont(this.font);
            f.SetPagesPerSheet(this.pagesPerSheet);
            f.SetTitle(this.title);
        }
        f.SetPaperKind(this.paperKind);
        f.SetLandscape(this.landscape);
        f.SetMargins(this.margins);
        // pageSize sets the window size of the form, not the paper, which comes from paperKind and
        // landscape.
        f.Size = this.pageSize;
        f.SetColorMode(this.colorMode);
        f.SetHeaderText(this.headerText);
        f.SetHeaderHeight(this.headerHeight);
        f.SetFooterText(this.footerText);
        f.SetCellWidth(this.cellWidth);
        f.SetCellHeight(this.cellHeight);
        f.SetDateFormat(this.dateFormat);
        f.SetRowHeight(this.rowHeight);
        f.SetColumnWidth(this.columnWidth);
        f.SetPrintSort(this.printSort);
        // Centered on the screen whether or not an owner is given.
        f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        if ((owner != null))
        {
            f.ShowDialog(owner);
        }
        else
        {
            f.ShowDialog();
        }
    }
    /// <summary>
    /// Copies the same settings as ShowPreviewOn in the same order but calls PrintDirect instead of
    /// showing the form; a setting added to one method needs adding to the other for preview and
    /// print to match.
    /// </summary>
    internal void Print()
    {
        PrintPreviewForm f = new PrintPreviewForm();
        f.SetPrintMode(this.printMode);
        if ((this.printMode == PrintMode.Normal))
        {
            f.SetRichText(this.printerName);
            f.SetPrintFont(this.font);
        }
        else
        {
            f.SetPrintFont(this.font);
            f.SetPagesPerSheet(this.pagesPerSheet);
            f.SetTitle(this.title);
        }
        f.SetPaperKind(this.paperKind);
        f.SetLandscape(this.landscape);
        f.SetMargins(this.margins);
        f.Size = this.pageSize;
        f.SetColorMode(this.colorMode);
        f.SetHeaderText(this.headerText);
        f.SetHeaderHeight(this.headerHeight);
        f.SetFooterText(this.footerText);
        f.SetCellWidth(this.cellWidth);
        f.SetCellHeight(this.cellHeight);
        f.SetDateFormat(this.dateFormat);
        f.SetRowHeight(this.rowHeight);
        f.SetColumnWidth(this.columnWidth);
        f.SetPrintSort(this.printSort);
        f.PrintDirect();
    }
    /// <summary>
    /// Releases the container made in InitializeComponent when disposing explicitly.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if ((disposing 
                    && (this.components != null)))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
}
