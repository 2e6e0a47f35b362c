/*
 * User control that lists the entries of one day. SetDate, SetTable and SetOwnerKey each store
 * their value and rebuild the list at once, so setting all three rebuilds it three times. Reload
 * passes the stored table, owner key and date to ReportBuilder.BuildTableForDate and shows one
 * item per returned row, keeping that row in the item's Tag. Selecting an item calls every handler
 * added through AddItemSelected.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 一日分の項目 (日ごとの記録) の一覧コントロールです。
/// 項目テーブルを、所有者のキーと日付で ReportBuilder.BuildTableForDate により絞り込み、
/// 各行の表題を一覧に表示します (行は項目の Tag に入ります)。
/// 利用者が項目を選択すると、項目選択後イベントを発生させます。
/// テーブルが null の間は一覧は空です。
/// </summary>
internal sealed class DatePicker : UserControl
{
    private IContainer components;
    private Label labelDate;
    private ListView listView;
    private ColumnHeader columnTitle;

    /// <summary>
    /// 項目選択後イベントの登録先です。null は登録なしを表します。
    /// </summary>
    private EventHandler afterItemSelected;

    /// <summary>
    /// 表示する日付です。
    /// </summary>
    private DateTime date;

    /// <summary>
    /// 項目テーブル全体です。
    /// </summary>
    private DataTable table;

    /// <summary>
    /// 所有者のキーです。null または空はすべての所有者を表します。
    /// </summary>
    private string ownerKey;

    public DatePicker()
    {
        this.InitializeComponent();
        // The control starts on today's date, but the date label stays blank until SetDate is
        // called, because only SetDate writes the label text.
        this.date = DateTime.Today;
        this.table = null;
        this.ownerKey = null;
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
        this.labelDate = new Label();
        this.listView = new ListView();
        this.columnTitle = new ColumnHeader();
        this.SuspendLayout();
        // 
        // labelDate
        // 
        this.labelDate.Dock = DockStyle.Top;
        this.labelDate.Location = new Point(0, 0);
        this.labelDate.Name = "labelDate";
        this.labelDate.Size = new Size(124, 20);
        this.labelDate.TabIndex = 0;
        this.labelDate.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // listView
        // 
        this.listView.BorderStyle = BorderStyle.None;
        this.listView.Columns.AddRange(new ColumnHeader[] { this.columnTitle });
        this.listView.Dock = DockStyle.Fill;
        this.listView.FullRowSelect = true;
        this.listView.HeaderStyle = ColumnHeaderStyle.None;
        this.listView.HideSelection = false;
        this.listView.Location = new Point(0, 20);
        this.listView.MultiSelect = false;
        this.listView.Name = "listView";
        this.listView.Size = new Size(124, 92);
        this.listView.TabIndex = 1;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = View.Details;
        this.listView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
        this.listView.Resize += new EventHandler(this.listView_Resize);
        // 
        // columnTitle
        // 
        this.columnTitle.Text = "";
        this.columnTitle.Width = 120;
        // 
        // DatePicker
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.listView);
        this.Controls.Add(this.labelDate);
        this.Name = "DatePicker";
        this.Size = new Size(124, 112);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// 表示する日付を設定して一覧を作り直します。
    /// </summary>
    public void SetDate(DateTime value)
    {
        this.date = value;
        this.labelDate.Text = this.date.ToLongDateString();
        this.Reload();
    }

    /// <summary>
    /// 項目テーブルを設定して一覧を作り直します。
    /// </summary>
    public void SetTable(DataTable value)
    {
        this.table = value;
        this.Reload();
    }

    /// <summary>
    /// 所有者のキーを設定して一覧を作り直します。
    /// </summary>
    public void SetOwnerKey(string value)
    {
        this.ownerKey = value;
        this.Reload();
    }

    /// <summary>
    /// 一覧の背景色を設定します。
    /// </summary>
    public void SetListBackColor(Color value)
    {
        this.listView.BackColor = value;
    }

    /// <summary>
    /// 一覧の文字色を設定します。日付の見出しも同じ色で描きます。
    /// </summary>
    public void SetListForeColor(Color value)
    {
        this.listView.ForeColor = value;
        this.labelDate.ForeColor = value;
    }

    /// <summary>
    /// 日付の見出しを表示するかどうかを設定します。
    /// </summary>
    public void SetDateVisible(bool value)
    {
        this.labelDate.Visible = value;
    }

    /// <summary>
    /// 項目選択後イベントを登録します。
    /// </summary>
    public void AddItemSelected(EventHandler handler)
    {
        // Delegate.Combine appends to the invocation list, so a handler added twice runs twice for
        // each selection.
        this.afterItemSelected = (EventHandler)Delegate.Combine(this.afterItemSelected, handler);
    }

    /// <summary>
    /// テーブル、所有者、日付で絞り込んだ行を一覧に並べます。
    /// </summary>
    private void Reload()
    {
        // BeginUpdate with EndUpdate in finally pauses drawing during the rebuild. Drawing resumes
        // even when the early return or an exception leaves the block.
        this.listView.BeginUpdate();
        try
        {
            // The list is cleared before the null check, so a null table leaves an empty list
            // rather than the previous day's items.
            this.listView.Items.Clear();
            if (this.table == null)
            {
                return;
            }
            DataTable rows = ReportBuilder.BuildTableForDate(this.table, this.ownerKey, this.date);
            for (int rowIndex = 0; rowIndex < rows.Rows.Count; rowIndex++)
            {
                DataRow row = rows.Rows[rowIndex];
                // The title goes through ToString, so a DBNull title shows as an empty item
                // instead of throwing.
                ListViewItem item = this.listView.Items.Add(row[StringTable.agv(-76217766)].ToString());
                item.Tag = row;
            }
        }
        finally
        {
            this.listView.EndUpdate();
        }
    }

    /// <summary>
    /// 項目が選択されたときに項目選択後イベントを発生させます。選択の解除では発生させません。
    /// </summary>
    private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // ItemSelectionChanged also fires for the item being deselected. With single selection,
        // moving from A to B raises two calls, and only the call for B passes this check.
        if (!e.IsSelected)
        {
            return;
        }
        if (this.afterItemSelected == null)
        {
            return;
        }
        // Handlers get this control as the sender and empty args, with no data about the chosen
        // item.
        this.afterItemSelected(this, EventArgs.Empty);
    }

    /// <summary>
    /// 列の幅を一覧の幅に合わせます。
    /// </summary>
    private void listView_Resize(object sender, EventArgs e)
    {
        // The single column follows the client width so a title can use the whole row. The clamp
        // keeps the width from going below zero.
        this.columnTitle.Width = Math.Max(0, this.listView.ClientSize.Width);
    }
}
