/*
 * Pairs an edit toolstrip with an editor box and turns the editor's save request into a print
 * preview. save_Clicked hands the editor's text and font to PrintPreview. PrintPreview renders
 * them to RTF in a temporary RichTextBox and configures PrintSettings, after which the preview is
 * shown on this control. The title set through SetContent becomes the footer, and SetDisplayText
 * loads text with its line breaks normalised.
 */
#pragma warning disable 1591

#region Using directives
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

public sealed class RichTextPanel : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Title from SetContent, printed as the preview footer.
    /// </summary>
    private string dialogTitle;
    /// <summary>
    /// Last text read or written through the display-text accessors.
    /// </summary>
    private string oldText;
    private MultilineTextBox editor;
    private PrintSettings printSettings;
    private IContainer components;
    private EditToolStrip toolStrip1;
    private EditorBox richTextBoxEx1;

    /// <summary>
    /// The editor field, GetEditor and the display-text accessors all go through
    /// richTextBoxEx1.GetEditor(); the save handler is attached to that editor.
    /// </summary>
    public RichTextPanel()
    {
        InitializeComponent();
        this.richTextBoxEx1.Dock = DockStyle.Fill;
        this.editor = this.richTextBoxEx1.GetEditor();
        this.richTextBoxEx1.AttachToolStrip(this.toolStrip1);
        this.printSettings = new PrintSettings();
        this.editor.AddSaveRequested(new EventHandler(save_Clicked));
    }
    internal string GetContent()
    {
        return this.dialogTitle;
    }
    internal void SetContent(string value)
    {
        this.dialogTitle = value;
    }
    internal string GetDisplayText()
    {
        this.oldText = this.richTextBoxEx1.GetEditor().Text;
        return this.oldText;
    }
    /// <summary>
    /// The first and last Replace calls use one StringTable pair in opposite directions. Text
    /// matching the first string is therefore shielded from the middle step, which turns every
    /// other carriage return into a line feed. The result becomes both Text and StartUndoRedoText.
    /// </summary>
    internal void SetDisplayText(string value)
    {
        this.oldText = value;
        this.oldText = this.oldText
            .Replace(StringTable.agv(-76187850), StringTable.agv(-76187889))
            .Replace('\r', '\n')
            .Replace(StringTable.agv(-76187889), StringTable.agv(-76187850));
        this.richTextBoxEx1.GetEditor().Text = this.oldText;
        this.richTextBoxEx1.GetEditor().StartUndoRedoText = this.oldText;
    }
    internal MultilineTextBox GetEditor()
    {
        return this.richTextBoxEx1.GetEditor();
    }
    private void save_Clicked(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // The editor's current font goes to the preview unchanged.
            PrintPreview(this.dialogTitle,
                this.editor.Text,
            this.editor.Font);
            this.printSettings.ShowPreviewOn(this);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void PrintPreview(string title, string text, Font aFont)
    {
        // Recreates the settings object if it is missing before configuring it.
        if (null == this.printSettings)
        {
            this.printSettings = new PrintSettings();
        }
        string rtfText = string.Empty;
        // A hidden RichTextBox converts plain text and one font into RTF. Selecting all text
        // applies the font to every character before Rtf is read, and the box is disposed even if
        // that step fails.
        RichTextBox r = new RichTextBox();
        try
        {
            r.Text = text;
            r.SelectAll();
            r.SelectionFont = aFont;
            rtfText = r.Rtf;

        }
        finally
        {
            r.Dispose();
        }
        this.printSettings.SetPrintMode(PrintMode.RichText);
        this.printSettings.SetFont(aFont);
        // The RTF string goes through SetPrinterName as it stands.
        this.printSettings.SetPrinterName(rtfText);
        this.printSettings.SetFooterText(title);
        this.printSettings.SetHeaderText(StringTable.agv(-76157191));
        this.printSettings.SetColorMode(ColorMode.Gray);
        // One size from NumberFormats serves for cells, columns, rows and the header, and one
        // margin serves for all four sides.
        this.printSettings.SetCellHeight(NumberFormats.PrintCellSize);
        this.printSettings.SetCellWidth(NumberFormats.PrintCellSize);
        this.printSettings.SetColumnWidth(NumberFormats.PrintCellSize);
        this.printSettings.SetRowHeight(NumberFormats.PrintCellSize);
        this.printSettings.SetHeaderHeight(NumberFormats.PrintCellSize);
        this.printSettings.SetMargins(new Margins(NumberFormats.PrintMargin, NumberFormats.PrintMargin, NumberFormats.PrintMargin, NumberFormats.PrintMargin));
    }
    #region コンポーネント デザイナで生成されたコード

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容を変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.toolStrip1 = new EditToolStrip();
        this.richTextBoxEx1 = new EditorBox();
        this.SuspendLayout();
        // 
        // toolStrip1
        // 
        this.toolStrip1.SetButtonFont(new System.Drawing.Font("Microsoft Sans Serif", 9F));
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.Location = new System.Drawing.Point(0, 0);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.SetStripRenderer((StripRenderer)null);
        this.toolStrip1.Size = new System.Drawing.Size(224, 25);
        this.toolStrip1.SetLayout(StripLayout.Professional);
        this.toolStrip1.TabIndex = 0;
        this.toolStrip1.Text = "toolStrip1";
        // 
        // richTextBoxEx1
        // 
        this.richTextBoxEx1.BackColor = System.Drawing.Color.White;
        this.richTextBoxEx1.SetBottomBorderColor(System.Drawing.Color.SlateGray);
        this.richTextBoxEx1.SetText(StringTable.agv(-76207108));
        this.richTextBoxEx1.SetLeftBorderColor(System.Drawing.Color.SlateGray);
        this.richTextBoxEx1.Location = new System.Drawing.Point(4, 28);
        this.richTextBoxEx1.Name = "richTextBoxEx1";
        this.richTextBoxEx1.Padding = new System.Windows.Forms.Padding(2);
        this.richTextBoxEx1.SetReadOnly(false);
        this.richTextBoxEx1.SetRightBorderColor(System.Drawing.Color.SlateGray);
        this.richTextBoxEx1.SetShowBorder(true);
        this.richTextBoxEx1.Size = new System.Drawing.Size(150, 150);
        this.richTextBoxEx1.TabIndex = 1;
        this.richTextBoxEx1.SetTopBorderColor(System.Drawing.Color.SlateGray);
        // 
        // RichTextPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.richTextBoxEx1);
        this.Controls.Add(this.toolStrip1);
        this.Name = "SpotTextPanel";
        this.Size = new System.Drawing.Size(224, 196);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
