/*
 * Lists recent files from a table of rows holding a drop flag, a path and an exists flag. The
 * dialog works on a copy of that table: ticking a row writes the flag into the copied row kept in
 * the item's Tag. OK or a double-click reads the selected row's path into selectedPath and closes
 * the dialog. The caller then reads GetSelectedPath and GetFileTable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 最近使用したファイルの一覧画面。FileListHelper.ParseList の表 (削除フラグ、パス、存在フラグ) を受け取り、
/// 1 行ずつ表示する。存在しないファイルは灰色で表示する。チェックした行は削除フラグが立ち、
/// 次に一覧を保存するときに外される (FileListHelper.JoinLines)。表は OK でもキャンセルでも GetFileTable で返される。
/// OK で選んだ行のパスが GetSelectedPath で返される。
/// </summary>
internal sealed class RecentFilesDialog : Form
{
    private System.ComponentModel.IContainer components;
    private ListView fileListView;
    private ColumnHeader pathColumn;
    private Label noteLabel;
    private Button okButton;
    private Button cancelButton;

    private DataTable fileTable;
    private string selectedPath;

    public RecentFilesDialog()
    {
        this.InitializeComponent();

        this.Text = NumberFormats.ProgramTitle;
        this.selectedPath = string.Empty;
        // OK starts disabled, and OnSelectedIndexChanged enables it only while a row is selected.
        this.okButton.Enabled = false;

        this.fileListView.ItemChecked += new ItemCheckedEventHandler(this.OnItemChecked);
        this.fileListView.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
        this.fileListView.DoubleClick += new EventHandler(this.OnListDoubleClick);
        this.okButton.Click += new EventHandler(this.OnOkClick);
    }

    /// <summary>
    /// 一覧の表を設定する。表の写しに対して削除フラグを書き込む。
    /// </summary>
    internal void SetFileTable(DataTable list)
    {
        // Because this is a copy, ticks change only the dialog's table, never the caller's. A null
        // list throws here.
        this.fileTable = list.Copy();

        // The column names come from StringTable, and OnItemChecked and OnOkClick look up the same
        // keys.
        string dropColumn = StringTable.Get(-76187674);
        string pathColumnName = StringTable.Get(-76187653);
        string existsColumn = StringTable.Get(-76187702);

        // EndUpdate runs in finally, so the list redraws even if a row fails to convert.
        this.fileListView.BeginUpdate();
        try
        {
            this.fileListView.Items.Clear();
            for (int i = 0; i < this.fileTable.Rows.Count; i++)
            {
                DataRow row = this.fileTable.Rows[i];
                ListViewItem item = new ListViewItem(row[pathColumnName].ToString());
                item.Checked = Convert.ToBoolean(row[dropColumn]);
                if (!Convert.ToBoolean(row[existsColumn]))
                {
                    item.ForeColor = SystemColors.GrayText;
                }
                // The row is kept in Tag, so the check and OK handlers read and write the copied
                // table directly.
                item.Tag = row;
                this.fileListView.Items.Add(item);
            }
        }
        finally
        {
            this.fileListView.EndUpdate();
        }
    }

    /// <summary>
    /// 削除フラグを反映した一覧の表を返す。
    /// </summary>
    internal DataTable GetFileTable()
    {
        return this.fileTable;
    }

    /// <summary>
    /// OK で選ばれたファイルのパスを返す。
    /// </summary>
    internal string GetSelectedPath()
    {
        return this.selectedPath;
    }

    private void OnItemChecked(object sender, ItemCheckedEventArgs e)
    {
        DataRow row = (DataRow)e.Item.Tag;
        if (row != null)
        {
            row[StringTable.Get(-76187674)] = e.Item.Checked;
        }
    }

    private void OnSelectedIndexChanged(object sender, EventArgs e)
    {
        this.okButton.Enabled = (0 < this.fileListView.SelectedItems.Count);
    }

    private void OnListDoubleClick(object sender, EventArgs e)
    {
        if (0 < this.fileListView.SelectedItems.Count)
        {
            this.OnOkClick(sender, e);
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        // This guard matters because the handler is reachable both from the button and from
        // OnListDoubleClick.
        if (this.fileListView.SelectedItems.Count == 0)
        {
            return;
        }
        DataRow row = (DataRow)this.fileListView.SelectedItems[0].Tag;
        this.selectedPath = row[StringTable.Get(-76187653)].ToString();
        // Setting DialogResult closes the modal dialog. After Cancel, selectedPath stays empty.
        this.DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.fileListView = new ListView();
        this.pathColumn = new ColumnHeader();
        this.noteLabel = new Label();
        this.okButton = new Button();
        this.cancelButton = new Button();
        this.SuspendLayout();
        // 
        // fileListView
        // 
        this.fileListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.fileListView.CheckBoxes = true;
        this.fileListView.Columns.AddRange(new ColumnHeader[] { this.pathColumn });
        this.fileListView.FullRowSelect = true;
        this.fileListView.HeaderStyle = ColumnHeaderStyle.None;
        this.fileListView.HideSelection = false;
        this.fileListView.Location = new Point(12, 12);
        this.fileListView.MultiSelect = false;
        this.fileListView.Name = "fileListView";
        this.fileListView.Size = new Size(456, 212);
        this.fileListView.TabIndex = 0;
        this.fileListView.UseCompatibleStateImageBehavior = false;
        this.fileListView.View = View.Details;
        // 
        // pathColumn
        // 
        this.pathColumn.Width = 436;
        // 
        // noteLabel
        // 
        this.noteLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.noteLabel.Location = new Point(12, 234);
        this.noteLabel.Name = "noteLabel";
        this.noteLabel.Size = new Size(276, 28);
        this.noteLabel.TabIndex = 1;
        this.noteLabel.Text = "チェックしたファイルは一覧から外します。";
        this.noteLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // okButton
        // 
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.Location = new Point(296, 234);
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(80, 28);
        this.okButton.TabIndex = 2;
        this.okButton.Text = "開く";
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(388, 234);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new Size(80, 28);
        this.cancelButton.TabIndex = 3;
        this.cancelButton.Text = "閉じる";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // RecentFilesDialog
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(480, 274);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.noteLabel);
        this.Controls.Add(this.fileListView);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(320, 200);
        this.Name = "RecentFilesDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ResumeLayout(false);
    }
}
