using System;

#region class ItemSelectedEventArgs2

/// <summary>
/// 項目選択イベント引数クラス
/// </summary>
internal sealed class ItemSelectedEventArgs2 : EventArgs {

    private DayStyle item;
    private ItemAction kind;

    /// <summary>
    /// 項目選択イベント引数クラスのインスタンスを生成する。
    /// </summary>
    public ItemSelectedEventArgs2() {
        // Both values start empty: a null item and ItemAction's zero value. Handlers must cope
        // with a null item if SetItem was never called.
        this.item = null;
        this.kind = default(ItemAction);
    }

    /// <summary>
    /// 項目をゲットする。
    /// </summary>
    internal DayStyle GetItem() {
        return this.item;
    }

    /// <summary>
    /// 項目をセットする。
    /// </summary>
    internal void SetItem(DayStyle value) {
        this.item = value;
    }

    /// <summary>
    /// 種別をゲットする。
    /// </summary>
    internal ItemAction GetKind() {
        return this.kind;
    }

    /// <summary>
    /// 種別をセットする。
    /// </summary>
    internal void SetKind(ItemAction value) {
        this.kind = value;
    }
}

#endregion
