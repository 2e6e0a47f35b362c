/*
 * Dialog for adding or editing a page, built on TreeRowEditDialog<ComboBox> with the key "lookup",
 * the label 分類(&G) and the value 20. The choices in secondBox depend on two inputs: the table from
 * SetDataSource and the group held in filter. Each of SetDataSource and SetFilter calls
 * FillChoices with the current filter, so the two can be called in either order. GetLookup and
 * SetLookup read and write the text of that same box.
 */
using System;
using System.Data;
using System.Windows.Forms;

#region class LookupEditDialog

/// <summary>
/// ページ編集画面クラス
/// 分類タブのページの追加・編集で、名前(NameColumn)、分類(GroupValueColumn)、種類(KindColumn)、拡張(FlagColumn)、説明(DescriptionColumn) を入力する。
/// 分類・種類・拡張の候補は SetDataSource の表にある値から作る。
/// </summary>
public sealed class LookupEditDialog : TreeRowEditDialog<ComboBox> {

    #region 雑多な変数

    /// <summary>分類の候補を絞り込むグループ(GroupCodeColumn)</summary>
    private string filter;

    #endregion
    #region コンストラクタ

    /// <summary>
    /// ページ編集画面クラスのインスタンスを生成する。
    /// </summary>
    public LookupEditDialog() : base("lookup", "分類(&G)", 20) {
        this.Text = "ページの設定";
        // Starts empty so FillChoices always gets a non-null filter, even when SetDataSource runs
        // before SetFilter.
        this.filter = string.Empty;
    }

    #endregion
    #region プロパティ

    /// <summary>
    /// ページの表をセットする。種類と拡張の候補はこの表の値から作る。
    /// </summary>
    internal override void SetDataSource(DataTable value) {
        // The base call comes first, so FillChoices runs only after the new table has been handed
        // to the base class.
        base.SetDataSource(value);
        FillChoices(this.secondBox, ColumnNames.GroupValueColumn, this.filter);
    }

    /// <summary>
    /// グループ(GroupCodeColumn)をセットする。分類の候補はこのグループの行の値から作る。
    /// </summary>
    internal void SetFilter(string value) {
        this.filter = value;
        // The choices are rebuilt here too, so they follow the newest group even after the table
        // is already set.
        FillChoices(this.secondBox, ColumnNames.GroupValueColumn, this.filter);
    }

    internal string GetLookup() {
        // Returns whatever text the box holds, whether it was typed or picked from the list.
        return this.secondBox.Text;
    }

    internal void SetLookup(string value) {
        this.secondBox.Text = value;
    }

    #endregion
}

#endregion
