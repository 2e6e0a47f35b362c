/*
 * Provides a grid column whose cells edit through GridComboEditor and store plain strings. When
 * editing starts, the cell copies its current value's text into the editor. The column restricts
 * its cell template and exposes the template's list of choices.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

#endregion

/// <summary>
///     DataGridView編集時カスタムｺﾝﾎﾞﾎﾞｯｸｽ
/// </summary>
internal sealed class ComboBoxCell : DataGridViewComboBoxCell
{
    ///<summary>コンストラクタ</summary>
    public ComboBoxCell()
    {
    }

    [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults")]
    [SuppressMessage("Microsoft.QualityDesign", "CA1062:ValidateArgumentsOfPublicMethods")]
    public override void InitializeEditingControl(int lRowIndex, object lInitialFormattedValue, DataGridViewCellStyle lDataGridViewCellStyle)
    {
        base.InitializeEditingControl(lRowIndex, lInitialFormattedValue, lDataGridViewCellStyle);

        // The editor comes from DataGridView.EditingControl, which the grid creates from the type
        // returned by EditType.
        GridComboEditor combo = DataGridView.EditingControl as GridComboEditor;

        string stext = string.Empty;
        // A null value shows as empty text instead of failing on ToString.
        if (Value != null)
        {
            stext = Value.ToString();
        }

        combo.Text = stext;
    }

    public override Type EditType
    {
        get { return typeof (GridComboEditor); }
    }

    public override Type ValueType
    {
        get { return typeof (string); }
    }

    public override object DefaultNewRowValue
    {
        // New rows start with an empty string, matching the string ValueType.
        get { return string.Empty; }
    }
}

/// <summary>
///     DataGridView編集時カスタムｺﾝﾎﾞﾎﾞｯｸｽのカラム定義
/// </summary>
internal sealed class ComboBoxColumn : DataGridViewColumn
{
    /// <summary>コンストラクタ</summary>
    public ComboBoxColumn() : base(new ComboBoxCell())
    {
    }

    public override DataGridViewCell CellTemplate
    {
        get { return base.CellTemplate; }
        set
        {
            // A null template is accepted. Otherwise the template's runtime type must be
            // assignable from ComboBoxCell, or an InvalidCastException is thrown.
            if (value != null &&
                !value.GetType().IsAssignableFrom(typeof (ComboBoxCell)))
            {
                throw new InvalidCastException(StringTable.agv(-76197810));
            }
            base.CellTemplate = value;
        }
    }

    /// <summary>セルの選択肢を返す</summary>
    internal DataGridViewComboBoxCell.ObjectCollection GetCellItems()
    {
        // Returns the template cell's Items, so choices are added to the template itself. The cast
        // throws if the template is not a ComboBoxCell.
        return ((ComboBoxCell) CellTemplate).Items;
    }
}
