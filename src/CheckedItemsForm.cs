/*
 * Shows a checkable list of rows for the value picked in _ChkList, and defines two small helpers.
 * Each selection change in _ChkList clears lvw_Souchi and refills it from
 * ReportBuilder.GetRowsByCode, keeping the source DataRow in each item's Tag. On confirmation,
 * CheckInput requires at least one checked row and then delegates to contextMenu.ExportToFile.
 * currentMode reaches _ChkList only in OnLoad, so it must be set before the form is shown.
 * DkCollection is a CalendarDay-typed list over CollectionBase, and DayComboBox offers days 1 to
 * 31 with an optional blank entry whose value is -1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// パラメータ複数一括追加
/// </summary>
public sealed class CheckedItemsForm : BaseForm4
{
	private System.ComponentModel.IContainer components = null;
    private ItemListView lvw_Souchi;
    private ChoiceSelectorControl _ChkList;
    private System.Windows.Forms.Label label1;
    private CheckableListContextMenu contextMenu;
    /// <summary>
    /// Set in the constructor and passed to _ChkList.SetChoiceOrder only in OnLoad, so a change
    /// made after the form has loaded does not reach the selector.
    /// </summary>
    private ViewMode currentMode;
	/// <summary>
	/// 構築子
	/// </summary>
	public CheckedItemsForm()
	{
		InitializeComponent();
        this.Text = "追加するパラメータを指定";
        // These lines run after InitializeComponent, so they override the designer values; for
        // example, the designer's LabelEdit = true ends up false.
        this.lvw_Souchi.CheckBoxes = true;
        this.lvw_Souchi.FullRowSelect = true;
        this.lvw_Souchi.LabelEdit = false;
        this._ChkList.SetHasEmptyOption(true);
        this._ChkList.AddSelectionChangedHandler(new EventHandler(chkList_CheckChanged));

        this.lvw_Souchi.Columns.Add("属性");
        this.lvw_Souchi.Columns.Add("参照");
        this.lvw_Souchi.Columns.Add("形式");
        ColumnHeader column = this.lvw_Souchi.Columns.Add("分類");
        column.TextAlign = HorizontalAlignment.Center;
        this.lvw_Souchi.Columns.Add("名称");
        // This is the default mode; callers can replace it through SetCurrentMode, but only before
        // the form loads.
        this.currentMode = (ViewMode)2;

        // The designer binds the menu to null, so it is tied to lvw_Souchi only here, once the
        // list view exists.
        this.contextMenu.SetListView(this.lvw_Souchi);
        this.lvw_Souchi.ContextMenuStrip = this.contextMenu;
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

    #region "デザインフォームが自動生成するコード"
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。 
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.lvw_Souchi = new ItemListView();
        this._ChkList = new ChoiceSelectorControl();
        this.label1 = new System.Windows.Forms.Label();
        this.contextMenu = new CheckableListContextMenu();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(506, 382);
        this.cancelButton.TabIndex = 5;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(8, 382);
        this.okButton.TabIndex = 4;
        this.okButton.Text = "キャンセル(&C)";
        // 
        // separatorLabel
        // 
        this.separatorLabel.Location = new System.Drawing.Point(4, 374);
        this.separatorLabel.Size = new System.Drawing.Size(586, 2);
        this.separatorLabel.TabIndex = 3;
        // 
        // lvw_Souchi
        // 
        this.lvw_Souchi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lvw_Souchi.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lvw_Souchi.HideSelection = false;
        this.lvw_Souchi.LabelEdit = true;
        this.lvw_Souchi.Location = new System.Drawing.Point(8, 60);
        this.lvw_Souchi.MultiSelect = false;
        this.lvw_Souchi.Name = "lvw_Souchi";
        this.lvw_Souchi.Size = new System.Drawing.Size(578, 308);
        this.lvw_Souchi.TabIndex = 2;
        this.lvw_Souchi.UseCompatibleStateImageBehavior = false;
        this.lvw_Souchi.View = System.Windows.Forms.View.Details;
        // 
        // _ChkList
        // 
        this._ChkList.Location = new System.Drawing.Point(8, 28);
        this._ChkList.Name = "_ChkList";
        this._ChkList.Size = new System.Drawing.Size(136, 26);
        this._ChkList.TabIndex = 1;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(12, 4);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(128, 24);
        this.label1.TabIndex = 0;
        this.label1.Text = "参照ファイルを選択";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // contextMenu
        // 
        this.contextMenu.SetListView(null);
        this.contextMenu.Name = "contextMenuStrip1";
        this.contextMenu.Size = new System.Drawing.Size(146, 48);
        // 
        // CheckedItemsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(594, 418);
        this.Controls.Add(this._ChkList);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.lvw_Souchi);
        this.Name = "CheckedItemsForm";
        this.Text = "CheckedItemsForm";
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.separatorLabel, 0);
        this.Controls.SetChildIndex(this.lvw_Souchi, 0);
        this.Controls.SetChildIndex(this.label1, 0);
        this.Controls.SetChildIndex(this._ChkList, 0);
        this.ResumeLayout(false);
    }
    #endregion
    internal ViewMode GetCurrentMode()
    {
        return this.currentMode;
    }

    internal void SetCurrentMode(ViewMode value)
    {
        this.currentMode = value;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this._ChkList.SetChoiceOrder(this.currentMode);
    }

    void chkList_CheckChanged(Object sender, EventArgs e)
    {
        dispResult();
    }

    void dispResult()
    {
        try
        {
            // BeginUpdate is paired with EndUpdate in finally, so the list repaints even if the
            // lookup or a row read throws.
            this.lvw_Souchi.BeginUpdate();
            // The list is rebuilt from scratch on every selection change, so check marks from the
            // previous selection are lost.
            this.lvw_Souchi.Items.Clear();

            string selectedValue = this._ChkList.GetSelectedValue();
            DataTable table = ReportBuilder.GetRowsByCode(this.LookupTable(), selectedValue);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                string attribute = row["属性"].ToString();
                string format = row["形式"].ToString();
                string category = row["分類"].ToString();
                category = this.GetCategoryName(category);
                string name = row["名称"].ToString();
                // A non-empty 名称 is shown as the fixed text 別 rather than the stored name, and an
                // empty one stays blank.
                if (0 < name.Length)
                {
                    name = "別";
                }
                string reference = row["参照"].ToString();
                // Storing the DataRow in Tag keeps the full source row reachable from each listed
                // item.
                this.lvw_Souchi.AddItem(false, attribute, format, category, name, reference).Tag = row;
            }

            // Widths are adjusted once, after all rows are in, so that they fit the new contents.
            ErrorReporter.AdjustColumnWidths(this.lvw_Souchi);
        }
        finally
        {
            this.lvw_Souchi.EndUpdate();
        }
    }

    private string GetCategoryName(string code)
    {
        // A code outside the four cases, including null, falls through to default and yields an
        // empty string, so the 分類 column shows blank.
        string result = string.Empty;

        switch (code)
        {
            case "Cai_ID": result = "採取・送付・受理の日時"; break;
            case "Cai_IIS": result = "採取年月日"; break;
            case "Suk_Hk": result = "書き込みに関するパラメータ"; break;
            case "Din": result = "その他"; break;
            default: break;
        }

        return result;
    }

    protected override bool CheckInput()
    {
        // With no row checked, a warning is shown and false is returned before any export is
        // attempted.
        if (this.lvw_Souchi.CheckedItems.Count == 0)
        {
            ErrorReporter.ShowWarning(this, "最低でも１つ以上を選択してください。");
            return false;
        }

        // Otherwise the export's own success flag becomes the result of the input check.
        bool result = this.contextMenu.ExportToFile();
        return result;
    }
}


/// <summary>
/// CollectionBase validation rejects null, so Add, Insert and AddRange throw ArgumentNullException
/// on a null value, while Contains and IndexOf accept it.
/// </summary>
sealed class DkCollection : System.Collections.CollectionBase
{
    public DkCollection()
    {
    }
    public CalendarDay GetItem(int index)
    {
        // The stored object is cast back to CalendarDay; an index outside 0..Count-1 throws
        // ArgumentOutOfRangeException.
        return (CalendarDay)this.List[index];
    }
    public CalendarDay Add(CalendarDay value)
    {
        this.List.Add(value);
        return value;
    }
    public void AddRange(CalendarDay[] items)
    {
        if (items == null)
        {
            throw new ArgumentNullException(@"array");
        }
        // Items are added one at a time, so if a null element throws partway through, the earlier
        // elements stay in the list.
        foreach (CalendarDay item in items)
        {
            this.Add(item);
        }
    }
    public void Remove(CalendarDay value)
    {
        // Removing a value that is not in the list throws ArgumentException from CollectionBase.
        this.List.Remove(value);
    }
    public int IndexOf(CalendarDay value)
    {
        return this.List.IndexOf(value);
    }
    public void Insert(int index, CalendarDay value)
    {
        CalendarDay item = value;
        this.List.Insert(index, item);
    }
    public bool Contains(CalendarDay value)
    {
        return this.List.Contains(value);
    }
}

/// <summary>
/// 日にち指定コンボボックス
/// </summary>
sealed class DayComboBox : System.Windows.Forms.ComboBox
{
    /// <summary>
    /// When true, LoadData puts a blank entry valued -1 ahead of the days.
    /// </summary>
    private bool showEmptyOption;
    private int selectedDay;

    // 必要なデザイナ変数
    private System.ComponentModel.IContainer components = null;

    public DayComboBox()
    {
        this.InitializeComponent();
        this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.showEmptyOption = false;
        this.DisplayMember = "display";
        this.ValueMember = "value";
        // 32 fits days 1 to 31 plus the optional blank entry without scrolling.
        this.MaxDropDownItems = 32;

        this.LoadData();
    }

    public bool GetShowEmptyOption()
    {
        return this.showEmptyOption;
    }
    public void SetShowEmptyOption(bool value)
    {
        this.showEmptyOption = value;
        // Rebuilding replaces the DataSource and drops the current choice, so call SetSelectedDay
        // again after toggling this.
        this.LoadData();
    }

    public int GetSelectedDay()
    {
        // Returns -1 both when nothing is selected and when the blank entry is selected, because
        // that entry's Value is also -1.
        DayItem item = (DayItem)base.SelectedItem;
        if (item == null)
        {
            return -1;
        }

        selectedDay = item.Value;

        return selectedDay;
    }
    public void SetSelectedDay(int day)
    {
        // The requested day is stored even when no entry matches it.
        this.selectedDay = day;

        bool found = false;
        for (int i = 0; i < this.Items.Count; i++)
        {
            DayItem item = (DayItem)this.Items[i];
            if (item.Value == this.selectedDay)
            {
                base.SelectedIndex = i;
                found = true;
                break;
            }
        }

        // An unmatched day falls back to index 0, which is the blank entry when showEmptyOption is
        // true and 1日 otherwise. Example: SetSelectedDay(32) with no blank entry selects 1日, and
        // GetSelectedDay then returns 1.
        if (!found && 0 < this.Items.Count)
        {
            base.SelectedIndex = 0;
        }
    }

    private void LoadData()
    {
        // Skipped in the designer, so no data is bound at design time.
        if (this.DesignMode) { return; }

        System.Collections.ArrayList list = new System.Collections.ArrayList();
        if (this.showEmptyOption)
        {
            list.Add(new DayItem(string.Empty, -1));
        }

        for (int i = 1; i <= 31; i++)
        {
            // Each label is the number followed by 日, and each value is the number itself; day 5
            // becomes label "5日" with value 5.
            list.Add(new DayItem(i.ToString() + "日", i));
        }

        DayItem[] items = (DayItem[])list.ToArray(typeof(DayItem));
        // Assigning a new array as DataSource replaces every item at once.
        this.DataSource = items;
    }

    #region "コンポーネント デザイナで生成されたコード "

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
    }
    #endregion

    internal sealed class DayItem
    {
        public string Label;
        public int Value;

        internal DayItem()
        {
            this.Label = string.Empty;
        }

        internal DayItem(string label, int value)
        {
            this.Label = label;
            this.Value = value;
        }

        public override string ToString()
        {
            return this.Label;
        }
    }
}
