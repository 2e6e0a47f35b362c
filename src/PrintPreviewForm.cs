/*
 * Previews or prints plain text lines framed by a header band, an optional date and a footer.
 * Callers pass values through the Set methods, then either show the form (OnLoad) or call
 * PrintDirect. Both paths first run ApplySettings, which copies paper, orientation, margins and
 * colour onto the PrintDocument defaults. Every print run starts in OnBeginPrint, which turns the
 * RTF into plain lines. OnPrintPage then draws as many lines as fit on each page, carrying
 * nextLine from one page to the next.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// 印刷プレビュー画面です。PrintSettings から用紙・余白・見出し・脚注などの設定を受け取り、
/// 見出し(と日付)・脚注の間に本文(RTF)の行を置いたページをプレビューまたは印刷します。
/// </summary>
internal sealed class PrintPreviewForm : Form
{
    private IContainer components = null;
    private PrintPreviewControl previewControl;
    private ToolStrip toolStrip;
    private ToolStripButton printButton;
    private ToolStripButton closeButton;
    private PrintDocument document;

    private PrintMode printMode;
    private Font printFont;
    private PaperKind paperKind;
    private bool landscape;
    private Margins margins;
    private ColorMode colorMode;
    private float headerHeight;
    private PrintSort printSort;
    private string title;
    private float cellWidth;
    private string richText;
    /// <summary>
    /// Plain lines of the current run and the index of the first line not yet drawn. OnBeginPrint
    /// resets both, so a preview and a later printout each start from the first line.
    /// </summary>
    private string[] bodyLines;
    private int nextLine;
    private int pagesPerSheet;
    private float cellHeight;
    private string headerText;
    private float rowHeight;
    private string footerText;
    private float columnWidth;
    private string dateFormat;

    public PrintPreviewForm()
    {
        this.InitializeComponent();
        this.Text = "印刷プレビュー";

        // Defaults apply when the caller sets nothing: A4, one-inch margins (100 hundredths),
        // colour, and the form's own font.
        this.printMode = PrintMode.Normal;
        this.printFont = this.Font;
        this.paperKind = PaperKind.A4;
        this.margins = new Margins(100, 100, 100, 100);
        this.colorMode = ColorMode.Color;
        this.title = string.Empty;
        this.richText = string.Empty;
        this.pagesPerSheet = 1;
        this.headerText = string.Empty;
        this.footerText = string.Empty;
        this.dateFormat = string.Empty;

        // These handlers drive every run of the document, whether it comes from the preview
        // control, the print button or PrintDirect.
        this.document.BeginPrint += new PrintEventHandler(this.OnBeginPrint);
        this.document.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
        this.printButton.Click += new EventHandler(this.OnPrintClick);
        this.closeButton.Click += new EventHandler(this.OnCloseClick);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.previewControl = new System.Windows.Forms.PrintPreviewControl();
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.printButton = new System.Windows.Forms.ToolStripButton();
        this.closeButton = new System.Windows.Forms.ToolStripButton();
        this.document = new System.Drawing.Printing.PrintDocument();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // previewControl
        // 
        this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.previewControl.Location = new System.Drawing.Point(0, 25);
        this.previewControl.Name = "previewControl";
        this.previewControl.Size = new System.Drawing.Size(792, 541);
        this.previewControl.TabIndex = 1;
        // 
        // toolStrip
        // 
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printButton,
            this.closeButton});
        this.toolStrip.Location = new System.Drawing.Point(0, 0);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new System.Drawing.Size(792, 25);
        this.toolStrip.TabIndex = 0;
        // 
        // printButton
        // 
        this.printButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.printButton.Name = "printButton";
        this.printButton.Text = "印刷(&P)";
        // 
        // closeButton
        // 
        this.closeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.closeButton.Name = "closeButton";
        this.closeButton.Text = "閉じる(&C)";
        // 
        // PrintPreviewForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(792, 566);
        this.Controls.Add(this.previewControl);
        this.Controls.Add(this.toolStrip);
        this.Name = "PrintPreviewForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = "PrintPreviewForm";
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #region 設定

    /// <summary>印刷モード</summary>
    internal void SetPrintMode(PrintMode value)
    {
        this.printMode = value;
    }

    /// <summary>文字のフォント</summary>
    internal void SetPrintFont(Font value)
    {
        this.printFont = value;
    }

    /// <summary>用紙の種類</summary>
    internal void SetPaperKind(PaperKind value)
    {
        this.paperKind = value;
    }

    /// <summary>横向き</summary>
    internal void SetLandscape(bool value)
    {
        this.landscape = value;
    }

    /// <summary>余白(1/100 インチ)</summary>
    internal void SetMargins(Margins value)
    {
        this.margins = value;
    }

    /// <summary>カラーかグレーか</summary>
    internal void SetColorMode(ColorMode value)
    {
        this.colorMode = value;
    }

    /// <summary>見出しの高さ(1/100 インチ)</summary>
    internal void SetHeaderHeight(float value)
    {
        this.headerHeight = value;
    }

    /// <summary>並び順</summary>
    internal void SetPrintSort(PrintSort value)
    {
        this.printSort = value;
    }

    /// <summary>文書の題名</summary>
    internal void SetTitle(string value)
    {
        this.title = value;
    }

    /// <summary>セルの幅</summary>
    internal void SetCellWidth(float value)
    {
        this.cellWidth = value;
    }

    /// <summary>印刷する本文の RTF(印刷は既定のプリンタへ)</summary>
    internal void SetRichText(string value)
    {
        this.richText = value;
    }

    /// <summary>1 画面に並べるページ数</summary>
    internal void SetPagesPerSheet(int value)
    {
        this.pagesPerSheet = value;
    }

    /// <summary>セルの高さ</summary>
    internal void SetCellHeight(float value)
    {
        this.cellHeight = value;
    }

    /// <summary>見出しの文字</summary>
    internal void SetHeaderText(string value)
    {
        this.headerText = value;
    }

    /// <summary>行の高さ</summary>
    internal void SetRowHeight(float value)
    {
        this.rowHeight = value;
    }

    /// <summary>脚注の文字</summary>
    internal void SetFooterText(string value)
    {
        this.footerText = value;
    }

    /// <summary>列の幅</summary>
    internal void SetColumnWidth(float value)
    {
        this.columnWidth = value;
    }

    /// <summary>見出しに添える日付の書式(空なら日付なし)</summary>
    internal void SetDateFormat(string value)
    {
        this.dateFormat = value;
    }

    #endregion

    /// <summary>
    /// プレビューを出さずに印刷します。
    /// </summary>
    internal void PrintDirect()
    {
        // The settings are copied before Print, so the printed page uses the caller's paper and
        // margins rather than the printer defaults.
        this.ApplySettings();
        this.document.Print();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        this.ApplySettings();
        // Multiple mode lays the given number of pages out on one screen, about as many columns
        // as rows (4 gives 2 x 2, 6 gives 3 x 2).
        int columns = 1;
        int rows = 1;
        // Normal mode, or a single page, keeps a 1 x 1 layout. For 3 pages, columns = ceil(1.73) =
        // 2 and rows = ceil(3 / 2) = 2. For 5 pages, columns = 3 and rows = ceil(5 / 3) = 2.
        if (this.printMode != PrintMode.Normal && 1 < this.pagesPerSheet)
        {
            columns = (int)Math.Ceiling(Math.Sqrt(this.pagesPerSheet));
            rows = (int)Math.Ceiling((double)this.pagesPerSheet / columns);
        }
        this.previewControl.Columns = columns;
        this.previewControl.Rows = rows;
        // Document is assigned last, so the preview renders with the settings and layout already
        // in place.
        this.previewControl.Document = this.document;
    }

    /// <summary>
    /// 受け取った設定を印刷文書に移します。
    /// </summary>
    private void ApplySettings()
    {
        // With an empty title the window keeps its fixed caption and the document keeps its
        // default name.
        if (0 < this.title.Length)
        {
            this.Text = this.title;
            this.document.DocumentName = this.title;
        }
        PageSettings page = this.document.DefaultPageSettings;
        // The paper sizes come from the printer; with no printer installed the default size stays.
        if (this.document.PrinterSettings.IsValid)
        {
            // The first size whose kind matches is used. If none matches, the page keeps the paper
            // size it already had.
            foreach (PaperSize size in this.document.PrinterSettings.PaperSizes)
            {
                if (size.Kind == this.paperKind)
                {
                    page.PaperSize = size;
                    break;
                }
            }
        }
        page.Landscape = this.landscape;
        page.Margins = this.margins;
        page.Color = (this.colorMode == ColorMode.Color);
    }

    /// <summary>
    /// 印刷(プレビューも)のたびに本文の RTF を行に分け、最初の行から始めます。
    /// </summary>
    private void OnBeginPrint(object sender, PrintEventArgs e)
    {
        this.nextLine = 0;
        this.bodyLines = new string[0];
        // With no RTF the body is empty, so one page with only the header and footer is produced.
        if (0 < this.richText.Length)
        {
            // The RichTextBox only parses the RTF into plain lines. Formatting is dropped, and the
            // box is disposed once its Lines are read.
            using (RichTextBox reader = new RichTextBox())
            {
                reader.Rtf = this.richText;
                this.bodyLines = reader.Lines;
            }
        }
    }

    /// <summary>
    /// 余白の内側の上端に見出し(と日付)を、下端に脚注を、その間に入るだけ本文の行を描きます。
    /// 残りの行は次のページに描きます。
    /// </summary>
    private void OnPrintPage(object sender, PrintPageEventArgs e)
    {
        // Mono places text on a printer's page in points whatever the page unit, so a printed page
        // is drawn in points (72 to the inch, where the margins and header height are in 1/100 inch).
        float scale = 1f;
        if (!this.document.PrintController.IsPreview)
        {
            e.Graphics.PageUnit = GraphicsUnit.Point;
            // 0.72 turns hundredths of an inch into points, so a 100 margin becomes 72 points, one
            // inch.
            scale = 0.72f;
        }
        Rectangle margin = e.MarginBounds;
        RectangleF bounds = new RectangleF(margin.X * scale, margin.Y * scale, margin.Width * scale, margin.Height * scale);
        Brush brush = Brushes.Black;
        // The height is measured in the Graphics object's current unit, so on paper it is in
        // points, the same unit as bounds.
        float lineHeight = this.printFont.GetHeight(e.Graphics);
        // The header band is at least one line tall: a header height of 0 gives a band of exactly
        // lineHeight.
        float headerBand = Math.Max(this.headerHeight * scale, lineHeight);

        RectangleF headerRect = new RectangleF(bounds.Left, bounds.Top, bounds.Width, headerBand);
        using (StringFormat format = new StringFormat())
        {
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(this.headerText, this.printFont, brush, headerRect, format);
            if (0 < this.dateFormat.Length)
            {
                format.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(DateTime.Today.ToString(this.dateFormat), this.printFont, brush, headerRect, format);
            }
            e.Graphics.DrawLine(Pens.Black, bounds.Left, bounds.Top + headerBand, bounds.Right, bounds.Top + headerBand);

            // The footer takes the last line height inside the margins, and body lines must end at
            // or above its top.
            RectangleF footerRect = new RectangleF(bounds.Left, bounds.Bottom - lineHeight, bounds.Width, lineHeight);
            format.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(this.footerText, this.printFont, brush, footerRect, format);

            format.Alignment = StringAlignment.Near;
            float y = bounds.Top + headerBand;
            // A line is drawn only if it fits whole above the footer. For example, with 10 units
            // free and a line height of 3, three lines are drawn.
            while (this.nextLine < this.bodyLines.Length && y + lineHeight <= footerRect.Top)
            {
                RectangleF lineRect = new RectangleF(bounds.Left, y, bounds.Width, lineHeight);
                e.Graphics.DrawString(this.bodyLines[this.nextLine], this.printFont, brush, lineRect, format);
                this.nextLine++;
                y += lineHeight;
            }
        }
        // While lines remain, PrintPage runs again and resumes at nextLine on the next page.
        e.HasMorePages = this.nextLine < this.bodyLines.Length;
    }

    private void OnPrintClick(object sender, EventArgs e)
    {
        try
        {
            // Mono's preview leaves its own controller on the document, so Print would only draw another preview.
            this.document.PrintController = new StandardPrintController();
            this.document.Print();
        }
        catch (Exception ex)
        {
            // A failed print is reported, and the preview stays open.
            ErrorReporter.ShowError(this, ex);
        }
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        this.Close();
    }
}
