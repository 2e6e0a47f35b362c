/*
 * Binds two line-per-row tables to two editors and keeps a read-only preview of their joined
 * output. Set...Table loads a table's Line rows into an editor, and Get...Table writes the edited
 * text back first, so the table is current only after the getter runs. Every edit of a text, title
 * or flag rebuilds the preview through BuildOutput, and the same builder produces the text saved
 * to a file. The editor entered last is shared state that the find and replace dialog works on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// テキスト出力タブ。文書の 2 つの表 (出力表と出力スタイル表) に 1 行 1 レコードで入っている
/// 2 つの文章を、それぞれ RichTextPanel で編集する。文章ごとに見出しの文字列と、見出しを出力に
/// 含めるかどうかのフラグを持つ (文書のプロパティ表に保存される)。
/// 右上には 2 つの文章をつないだ出力を読み取り専用で表示し、その印刷プレビューの題名と、
/// 出力をファイルに保存するときのファイルの種類は利用者の設定 (SetPrintTitle、SetFileFilter) から取る。
/// 左の文章の幅 (GetFirstWidth) と下の文章の高さ (GetSecondHeight) も利用者の設定に保存される。
/// </summary>
internal sealed class TextOutputView : UserControl
{
    /// <summary>
    /// 文章の 1 行を入れる表の列の名前。表にこの列が無ければ、書き戻すときに追加する。
    /// </summary>
    internal static readonly string LineColumnName = "Line";

    private System.ComponentModel.IContainer components;
    private ToolStrip toolStrip;
    private ToolStripButton saveButton;
    private ToolStripButton findButton;
    private Panel firstPanel;
    private Panel firstHeaderPanel;
    private CheckBox firstFlagCheckBox;
    private TextBox firstTitleTextBox;
    private RichTextPanel firstTextPanel;
    private Splitter splitterLeft;
    private Panel rightPanel;
    private Panel secondPanel;
    private Panel secondHeaderPanel;
    private CheckBox secondFlagCheckBox;
    private TextBox secondTitleTextBox;
    private RichTextPanel secondTextPanel;
    private Splitter splitterBottom;
    private RichTextPanel outputTextPanel;

    /// <summary>
    /// Null until a Set...Table call and again after ClearContent; WriteText then does nothing, so
    /// Get...Table returns null.
    /// </summary>
    private DataTable firstTable;
    private DataTable secondTable;
    private string printTitle;
    private string fileFilter;
    /// <summary>
    /// Editor that last took focus, one of the two text editors or the output; it starts as the
    /// first editor, so find has a target before any focus change.
    /// </summary>
    private MultilineTextBox activeEditor;

    public TextOutputView()
    {
        this.InitializeComponent();

        this.printTitle = string.Empty;
        this.fileFilter = string.Empty;
        // The designer only places the three text panels by location and size; filling them here
        // lets them follow their panels and the splitters.
        this.firstTextPanel.Dock = DockStyle.Fill;
        this.secondTextPanel.Dock = DockStyle.Fill;
        this.outputTextPanel.Dock = DockStyle.Fill;
        // The preview is never edited directly; it is rebuilt from the two texts on every change.
        this.outputTextPanel.GetEditor().ReadOnly = true;
        this.activeEditor = this.firstTextPanel.GetEditor();

        // Each of these six handlers rebuilds the whole preview, so a title, flag or text set from
        // code also refreshes it.
        this.firstTextPanel.GetEditor().TextChanged += new EventHandler(this.OnContentChanged);
        this.secondTextPanel.GetEditor().TextChanged += new EventHandler(this.OnContentChanged);
        this.firstTitleTextBox.TextChanged += new EventHandler(this.OnContentChanged);
        this.secondTitleTextBox.TextChanged += new EventHandler(this.OnContentChanged);
        this.firstFlagCheckBox.CheckedChanged += new EventHandler(this.OnContentChanged);
        this.secondFlagCheckBox.CheckedChanged += new EventHandler(this.OnContentChanged);
        // The output editor is included so that find can search the preview too.
        this.firstTextPanel.GetEditor().Enter += new EventHandler(this.OnEditorEnter);
        this.secondTextPanel.GetEditor().Enter += new EventHandler(this.OnEditorEnter);
        this.outputTextPanel.GetEditor().Enter += new EventHandler(this.OnEditorEnter);
        this.saveButton.Click += new EventHandler(this.OnSaveClick);
        this.findButton.Click += new EventHandler(this.OnFindClick);
    }

    #region 利用者の設定

    /// <summary>
    /// 1 番目の文章の幅を設定する。
    /// </summary>
    internal void SetFirstWidth(int value)
    {
        // firstPanel is docked left beside splitterLeft, so this width is what the user changes by
        // dragging that splitter.
        this.firstPanel.Width = value;
    }

    internal int GetFirstWidth()
    {
        return this.firstPanel.Width;
    }

    /// <summary>
    /// 2 番目の文章の高さを設定する。
    /// </summary>
    internal void SetSecondHeight(int value)
    {
        // secondPanel is docked at the bottom below splitterBottom, so this height follows that
        // splitter.
        this.secondPanel.Height = value;
    }

    internal int GetSecondHeight()
    {
        return this.secondPanel.Height;
    }

    /// <summary>
    /// 出力の印刷プレビューの題名を設定する。
    /// </summary>
    internal void SetPrintTitle(string value)
    {
        this.printTitle = value;
        this.outputTextPanel.SetContent(this.printTitle);
    }

    internal string GetPrintTitle()
    {
        return this.printTitle;
    }

    /// <summary>
    /// 出力を保存するときのファイルの種類 (ファイル ダイアログの Filter) を設定する。
    /// </summary>
    internal void SetFileFilter(string value)
    {
        this.fileFilter = value;
    }

    internal string GetFileFilter()
    {
        return this.fileFilter;
    }

    #endregion

    #region 文書の値

    /// <summary>
    /// 1 番目の文章の表を設定し、その文章を表示する。
    /// </summary>
    internal void SetFirstTable(DataTable value)
    {
        this.firstTable = value;
        this.firstTextPanel.SetDisplayText(ReadText(this.firstTable));
    }

    /// <summary>
    /// 編集した 1 番目の文章を表に書き戻して返す。
    /// </summary>
    internal DataTable GetFirstTable()
    {
        // The table returned is the same object given to SetFirstTable, changed in place.
        WriteText(this.firstTable, this.firstTextPanel.GetDisplayText());
        return this.firstTable;
    }

    internal void SetSecondTable(DataTable value)
    {
        this.secondTable = value;
        this.secondTextPanel.SetDisplayText(ReadText(this.secondTable));
    }

    internal DataTable GetSecondTable()
    {
        WriteText(this.secondTable, this.secondTextPanel.GetDisplayText());
        return this.secondTable;
    }

    /// <summary>
    /// 1 番目の文章の見出し。
    /// </summary>
    internal void SetFirstTitle(string value)
    {
        this.firstTitleTextBox.Text = value;
    }

    internal string GetFirstTitle()
    {
        return this.firstTitleTextBox.Text;
    }

    /// <summary>
    /// 2 番目の文章の見出し。
    /// </summary>
    internal void SetSecondTitle(string value)
    {
        this.secondTitleTextBox.Text = value;
    }

    internal string GetSecondTitle()
    {
        return this.secondTitleTextBox.Text;
    }

    /// <summary>
    /// 1 番目の文章の見出しを出力に含めるかどうか。
    /// </summary>
    internal void SetFirstTitleShown(bool value)
    {
        this.firstFlagCheckBox.Checked = value;
    }

    internal bool IsFirstTitleShown()
    {
        return this.firstFlagCheckBox.Checked;
    }

    /// <summary>
    /// 2 番目の文章の見出しを出力に含めるかどうか。
    /// </summary>
    internal void SetSecondTitleShown(bool value)
    {
        this.secondFlagCheckBox.Checked = value;
    }

    internal bool IsSecondTitleShown()
    {
        return this.secondFlagCheckBox.Checked;
    }

    /// <summary>
    /// 文書が無いときの状態にする。表を手放し、文章と見出しを空に、フラグを外す。
    /// </summary>
    internal void ClearContent()
    {
        // With both flags off and both titles and texts empty, BuildOutput returns an empty
        // string, since AppendSection adds the blank-line separator only after something was
        // written.
        this.firstTable = null;
        this.secondTable = null;
        this.firstTextPanel.SetDisplayText(string.Empty);
        this.secondTextPanel.SetDisplayText(string.Empty);
        this.firstTitleTextBox.Text = string.Empty;
        this.secondTitleTextBox.Text = string.Empty;
        this.firstFlagCheckBox.Checked = false;
        this.secondFlagCheckBox.Checked = false;
    }

    #endregion

    #region 表と文章

    /// <summary>
    /// 表の行を 1 行ずつつないだ文章を返す。表が無いか、行の列が無ければ空。
    /// </summary>
    private static string ReadText(DataTable table)
    {
        // A table without the Line column reads as empty text, so WriteText with empty text
        // returns early and adds no column.
        if (table == null || !table.Columns.Contains(LineColumnName))
        {
            return string.Empty;
        }
        List<string> lines = new List<string>();
        foreach (DataRow row in table.Rows)
        {
            // Deleted rows stay in Rows until changes are accepted, and reading their current
            // value throws, so they are skipped.
            if (row.RowState != DataRowState.Deleted)
            {
                lines.Add(row[LineColumnName].ToString());
            }
        }
        // Example: rows "a" and "b" give "a", NewLine, "b"; no rows give an empty string.
        return string.Join(Environment.NewLine, lines.ToArray());
    }

    /// <summary>
    /// 文章を 1 行 1 レコードで表に書く。表の文章と同じなら表には触れないので、
    /// 保存済みの写しとの比較で変更とみなされない。
    /// </summary>
    private static void WriteText(DataTable table, string text)
    {
        if (table == null)
        {
            return;
        }
        // Line breaks in the edited text become Environment.NewLine before the comparison, so "a",
        // a line feed, "b" against rows "a" and "b" counts as unchanged and leaves the rows alone.
        if (ReadText(table) == text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine))
        {
            return;
        }
        if (!table.Columns.Contains(LineColumnName))
        {
            table.Columns.Add(LineColumnName, typeof(string));
        }
        // Every row is replaced, not only the changed ones. A trailing break yields a last empty
        // row: "a" plus a line feed writes rows "a" and "", which read back as "a" plus NewLine
        // and so match next time.
        table.Rows.Clear();
        foreach (string line in SplitLines(text))
        {
            DataRow row = table.NewRow();
            row[LineColumnName] = line;
            table.Rows.Add(row);
        }
    }

    private static string[] SplitLines(string text)
    {
        // Empty text gives no lines rather than one empty line, so it writes no rows and reads
        // back as empty. Only CRLF and LF count as breaks; a lone CR stays inside its line.
        if (text.Length == 0)
        {
            return new string[0];
        }
        return text.Replace("\r\n", "\n").Split('\n');
    }

    /// <summary>
    /// 出力: 見出しを含める文章はその見出しを先に置き、2 つの文章を空行をはさんでつなぐ。
    /// </summary>
    private string BuildOutput()
    {
        StringBuilder output = new StringBuilder();
        // Example: first flag on with title T and text x, second flag off with text y, gives T,
        // NewLine, x, two NewLines, y.
        AppendSection(output, this.firstFlagCheckBox.Checked, this.firstTitleTextBox.Text, this.firstTextPanel.GetDisplayText());
        AppendSection(output, this.secondFlagCheckBox.Checked, this.secondTitleTextBox.Text, this.secondTextPanel.GetDisplayText());
        return output.ToString();
    }

    private static void AppendSection(StringBuilder output, bool withTitle, string title, string text)
    {
        // The separator depends on what was already written: if the first section added nothing,
        // the second starts at the beginning with no blank line.
        if (0 < output.Length)
        {
            output.Append(Environment.NewLine);
            output.Append(Environment.NewLine);
        }
        if (withTitle)
        {
            output.Append(title);
            output.Append(Environment.NewLine);
        }
        // Splitting and rejoining turns every LF or CRLF in the text into Environment.NewLine.
        output.Append(string.Join(Environment.NewLine, SplitLines(text)));
    }

    #endregion

    #region イベント

    private void OnContentChanged(object sender, EventArgs e)
    {
        this.outputTextPanel.SetDisplayText(this.BuildOutput());
    }

    private void OnEditorEnter(object sender, EventArgs e)
    {
        // Only the three editors are subscribed to this handler, so the sender is always a
        // MultilineTextBox.
        this.activeEditor = (MultilineTextBox)sender;
    }

    /// <summary>
    /// 出力を、設定のファイルの種類で選んだファイルに書く。
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        try
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = this.fileFilter;
                // Cancel returns from inside the try, and the finally block still restores the
                // cursor.
                if (DialogResult.OK != dialog.ShowDialog(this))
                {
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                // The output is rebuilt from the editors here rather than read from the preview;
                // Encoding.UTF8 writes a byte order mark first.
                File.WriteAllText(dialog.FileName, this.BuildOutput(), Encoding.UTF8);
            }
        }
        catch (Exception ex)
        {
            // Failures of the dialog or of the write, such as an unwritable path, are reported
            // here instead of leaving the handler.
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// 最後に入力した文章で検索と置換をする。
    /// </summary>
    private void OnFindClick(object sender, EventArgs e)
    {
        try
        {
            using (FindReplaceForm form = new FindReplaceForm())
            {
                form.SetTargetBox(this.activeEditor);
                // Replace is offered only for a writable editor, so the read-only output can be
                // searched but not changed.
                form.SetReplaceMode(!this.activeEditor.ReadOnly);
                form.ShowDialog(this);
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The control added last is docked first, so toolStrip takes the top, firstPanel the left,
    /// splitterLeft (left by default) sits beside it and rightPanel fills the rest. Inside
    /// rightPanel, secondPanel takes the bottom before the output fills, and in each header the
    /// check box docks left before the title fills.
    /// </summary>
    private void InitializeComponent()
    {
        this.toolStrip = new ToolStrip();
        this.saveButton = new ToolStripButton();
        this.findButton = new ToolStripButton();
        this.firstPanel = new Panel();
        this.firstTextPanel = new RichTextPanel();
        this.firstHeaderPanel = new Panel();
        this.firstTitleTextBox = new TextBox();
        this.firstFlagCheckBox = new CheckBox();
        this.splitterLeft = new Splitter();
        this.rightPanel = new Panel();
        this.outputTextPanel = new RichTextPanel();
        this.splitterBottom = new Splitter();
        this.secondPanel = new Panel();
        this.secondTextPanel = new RichTextPanel();
        this.secondHeaderPanel = new Panel();
        this.secondTitleTextBox = new TextBox();
        this.secondFlagCheckBox = new CheckBox();
        this.toolStrip.SuspendLayout();
        this.firstPanel.SuspendLayout();
        this.firstHeaderPanel.SuspendLayout();
        this.rightPanel.SuspendLayout();
        this.secondPanel.SuspendLayout();
        this.secondHeaderPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStrip
        // 
        this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new ToolStripItem[] {
        this.saveButton,
        this.findButton});
        this.toolStrip.Location = new Point(0, 0);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new Size(632, 25);
        this.toolStrip.TabIndex = 0;
        // 
        // saveButton
        // 
        this.saveButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.saveButton.Name = "saveButton";
        this.saveButton.Text = "名前を付けて保存";
        // 
        // findButton
        // 
        this.findButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.findButton.Name = "findButton";
        this.findButton.Text = "検索と置換";
        // 
        // firstPanel
        // 
        this.firstPanel.Controls.Add(this.firstTextPanel);
        this.firstPanel.Controls.Add(this.firstHeaderPanel);
        this.firstPanel.Dock = DockStyle.Left;
        this.firstPanel.Location = new Point(0, 25);
        this.firstPanel.Name = "firstPanel";
        this.firstPanel.Size = new Size(160, 287);
        this.firstPanel.TabIndex = 1;
        // 
        // firstTextPanel
        // 
        this.firstTextPanel.Location = new Point(0, 24);
        this.firstTextPanel.Name = "firstTextPanel";
        this.firstTextPanel.Size = new Size(160, 263);
        this.firstTextPanel.TabIndex = 1;
        // 
        // firstHeaderPanel
        // 
        this.firstHeaderPanel.Controls.Add(this.firstTitleTextBox);
        this.firstHeaderPanel.Controls.Add(this.firstFlagCheckBox);
        this.firstHeaderPanel.Dock = DockStyle.Top;
        this.firstHeaderPanel.Location = new Point(0, 0);
        this.firstHeaderPanel.Name = "firstHeaderPanel";
        this.firstHeaderPanel.Size = new Size(160, 24);
        this.firstHeaderPanel.TabIndex = 0;
        // 
        // firstTitleTextBox
        // 
        this.firstTitleTextBox.Dock = DockStyle.Fill;
        this.firstTitleTextBox.Name = "firstTitleTextBox";
        this.firstTitleTextBox.TabIndex = 1;
        // 
        // firstFlagCheckBox
        // 
        this.firstFlagCheckBox.Dock = DockStyle.Left;
        this.firstFlagCheckBox.Name = "firstFlagCheckBox";
        this.firstFlagCheckBox.Size = new Size(20, 24);
        this.firstFlagCheckBox.TabIndex = 0;
        this.firstFlagCheckBox.UseVisualStyleBackColor = true;
        // 
        // splitterLeft
        // 
        this.splitterLeft.Location = new Point(160, 25);
        this.splitterLeft.Name = "splitterLeft";
        this.splitterLeft.Size = new Size(3, 287);
        this.splitterLeft.TabIndex = 2;
        this.splitterLeft.TabStop = false;
        // 
        // rightPanel
        // 
        this.rightPanel.Controls.Add(this.outputTextPanel);
        this.rightPanel.Controls.Add(this.splitterBottom);
        this.rightPanel.Controls.Add(this.secondPanel);
        this.rightPanel.Dock = DockStyle.Fill;
        this.rightPanel.Location = new Point(163, 25);
        this.rightPanel.Name = "rightPanel";
        this.rightPanel.Size = new Size(469, 287);
        this.rightPanel.TabIndex = 3;
        // 
        // outputTextPanel
        // 
        this.outputTextPanel.Location = new Point(0, 0);
        this.outputTextPanel.Name = "outputTextPanel";
        this.outputTextPanel.Size = new Size(469, 124);
        this.outputTextPanel.TabIndex = 0;
        // 
        // splitterBottom
        // 
        this.splitterBottom.Dock = DockStyle.Bottom;
        this.splitterBottom.Location = new Point(0, 124);
        this.splitterBottom.Name = "splitterBottom";
        this.splitterBottom.Size = new Size(469, 3);
        this.splitterBottom.TabIndex = 1;
        this.splitterBottom.TabStop = false;
        // 
        // secondPanel
        // 
        this.secondPanel.Controls.Add(this.secondTextPanel);
        this.secondPanel.Controls.Add(this.secondHeaderPanel);
        this.secondPanel.Dock = DockStyle.Bottom;
        this.secondPanel.Location = new Point(0, 127);
        this.secondPanel.Name = "secondPanel";
        this.secondPanel.Size = new Size(469, 160);
        this.secondPanel.TabIndex = 2;
        // 
        // secondTextPanel
        // 
        this.secondTextPanel.Location = new Point(0, 24);
        this.secondTextPanel.Name = "secondTextPanel";
        this.secondTextPanel.Size = new Size(469, 136);
        this.secondTextPanel.TabIndex = 1;
        // 
        // secondHeaderPanel
        // 
        this.secondHeaderPanel.Controls.Add(this.secondTitleTextBox);
        this.secondHeaderPanel.Controls.Add(this.secondFlagCheckBox);
        this.secondHeaderPanel.Dock = DockStyle.Top;
        this.secondHeaderPanel.Location = new Point(0, 0);
        this.secondHeaderPanel.Name = "secondHeaderPanel";
        this.secondHeaderPanel.Size = new Size(469, 24);
        this.secondHeaderPanel.TabIndex = 0;
        // 
        // secondTitleTextBox
        // 
        this.secondTitleTextBox.Dock = DockStyle.Fill;
        this.secondTitleTextBox.Name = "secondTitleTextBox";
        this.secondTitleTextBox.TabIndex = 1;
        // 
        // secondFlagCheckBox
        // 
        this.secondFlagCheckBox.Dock = DockStyle.Left;
        this.secondFlagCheckBox.Name = "secondFlagCheckBox";
        this.secondFlagCheckBox.Size = new Size(20, 24);
        this.secondFlagCheckBox.TabIndex = 0;
        this.secondFlagCheckBox.UseVisualStyleBackColor = true;
        // 
        // TextOutputView
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.rightPanel);
        this.Controls.Add(this.splitterLeft);
        this.Controls.Add(this.firstPanel);
        this.Controls.Add(this.toolStrip);
        this.Name = "TextOutputView";
        this.Size = new Size(632, 312);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.firstPanel.ResumeLayout(false);
        this.firstHeaderPanel.ResumeLayout(false);
        this.firstHeaderPanel.PerformLayout();
        this.rightPanel.ResumeLayout(false);
        this.secondPanel.ResumeLayout(false);
        this.secondHeaderPanel.ResumeLayout(false);
        this.secondHeaderPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
