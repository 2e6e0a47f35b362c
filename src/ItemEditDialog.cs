using System;
using System.Windows.Forms;

#region class ItemEditDialog

/// <summary>
/// 項目編集画面クラス
/// 記録タブの項目の追加・編集で、名前(NameColumn)、パス(UrlColumn)、種類(KindColumn)、拡張(FlagColumn)、説明(DescriptionColumn) を入力する。
/// 種類・拡張の候補は SetDataSource の表にある値から作る。
/// </summary>
public sealed class ItemEditDialog : TreeRowEditDialog<TextBox> {

    #region コンストラクタ

    /// <summary>
    /// 項目編集画面クラスのインスタンスを生成する。
    /// </summary>
    public ItemEditDialog() : base("path", "パス(&P)", 19) {
        // The title is set after the base constructor has built the fields.
        this.Text = "項目の設定";
    }

    #endregion
    #region プロパティ

    internal string GetPath() {
        // The value is the text box's current contents, read and written without trimming.
        return this.secondBox.Text;
    }

    internal void SetPath(string value) {
        this.secondBox.Text = value;
    }

    #endregion
}

#endregion
