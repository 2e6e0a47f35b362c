/*
 * Lists the distinct names found in LookupTable() for a filter value and lets the user pick one.
 * SetFilter stores the value and rebuilds the list immediately. Each list item keeps its source
 * row in Tag, and CheckInput reads the chosen name from that row when OK is pressed.
 * GetSelectedName then returns that name.
 */
#region

using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

#endregion

/// <summary>
///     項目選択
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
public sealed class ItemListForm : BaseListForm
{
    #region フィールドたち

    private IContainer components;
    /// <summary>
    /// _targetTableName holds the filter passed to GetDistinctCodes. _targetItakushaCd holds the
    /// picked name and stays null until CheckInput succeeds.
    /// </summary>
    private string _targetTableName;
    private string _targetItakushaCd;

    #endregion

    #region コンストラクタ

    /// <summary>
    ///     コンストラクタ
    /// </summary>
    public ItemListForm()
    {
        InitializeComponent();

        //ウィンドウタイトル
        Text = StringTable.agv(-76214039);

        // A single untitled column with no header holds the name, so AutoResizeColumns can size it
        // to the text.
        listView.HeaderStyle = ColumnHeaderStyle.None;
        listView.Columns.Add(string.Empty);
    }

    #endregion

    #region プロパティたち
    /// <summary>抽出条件を返す</summary>
    /// <value>抽出条件</value>
    internal string GetFilter()
    {
        return _targetTableName;
    }

    /// <summary>抽出条件をセットする</summary>
    /// <param name="value">抽出条件を指定</param>
    internal void SetFilter(string value)
    {
        _targetTableName = value;
        // The list is rebuilt on every call. If LookupTable() is null, no items are added after
        // the base refresh.
        RefreshList();
    }

    /// <summary>
    /// 選択された名称を返す
    /// </summary>
    internal string GetSelectedName()
    {
        return _targetItakushaCd;
    }
    #endregion

    #region メソッド
    /// <summary>リストの更新</summary>
    protected override void RefreshList()
    {
        // The base refresh runs first, before the lookup-table check.
        base.RefreshList();

        if (LookupTable() == null)
        {
            return;
        }

        DataTable resultTable = ReportBuilder.GetDistinctCodes(LookupTable(), _targetTableName);

        try
        {
            listView.BeginUpdate();

            listView.Items.Clear();

            for (int i = 0; i < resultTable.Rows.Count; i++)
            {
                DataRow selectedRow = resultTable.Rows[i];

                string name = selectedRow[StringTable.agv(-76195679)].ToString();

                ListViewItem item = listView.AddItem(false, new[] { name });
                // The row is kept on the item so CheckInput can read the name back from it.
                item.Tag = selectedRow;
            }

            // Resizing after all rows are added fits the column to the longest name.
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }
        finally
        {
            listView.EndUpdate();
        }
    }

    /// <summary>OKボタンクリック時の処理</summary>
    protected override bool CheckInput()
    {
        // With nothing selected, a warning is shown, false is returned and the previously selected
        // name is left unchanged.
        if (listView.SelectedItems.Count == 0)
        {
            ErrorReporter.ShowWarning(StringTable.agv(-76160851));
            return false;
        }

        // Only the first selected item is used.
        ListViewItem item = listView.SelectedItems[0];
        DataRow selectedRow = (DataRow) item.Tag;
        _targetItakushaCd = selectedRow[StringTable.agv(-76195679)].ToString();
        return true;
    }
    #endregion

    #region デザイナ

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        AutoScaleMode = AutoScaleMode.Font;
        Text = StringTable.agv(-76202983);
    }

    #endregion
}
