using System;
using System.Windows.Forms;

/// <summary>
/// データグリッドビューの汎用文字列入力セルクラスです。
/// </summary>
internal sealed class EditableTextCell : DataGridViewTextBoxCell
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public EditableTextCell()
    {
        // コンストラクタ
    }

    /// <summary>
    /// 編集コントロールを初期化します。
    /// </summary>
    /// <param name="rowIndex">行インデックス</param>
    /// <param name="initialFormattedValue">初期表示値</param>
    /// <param name="dataGridViewCellStyle">セルのスタイル</param>
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
        // The base call prepares the editing control first. The text assigned below then replaces
        // its initial text with the raw Value.
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

        // 編集コントロールを取得します。
        var ctl = this.DataGridView.EditingControl as TextBox;

        // セルの値を文字列にします。
        string text = string.Empty;
        // A null Value shows as an empty box.
        if (this.Value != null)
        {
            text = this.Value.ToString();
        }

        // 値を表示します。
        ctl.Text = text;
    }

    /// <summary>
    /// セルを編集するコントロールの型です。
    /// </summary>
    public override Type EditType
    {
        get
        {
            // InitializeEditingControl casts the editing control to TextBox, which this type is.
            return typeof(EditingTextBox);
        }
    }

    /// <summary>
    /// セルに格納されている基になる値の型です。
    /// </summary>
    public override Type ValueType
    {
        get
        {
            return typeof(string);
        }
    }

    /// <summary>
    /// 新しい行の既定値を返します。
    /// </summary>
    public override object DefaultNewRowValue
    {
        get
        {
            // New rows start with an empty string instead of null.
            return string.Empty;
        }
    }
}
