using System;

#region class ItemEventArgs2

/// <summary>
/// 項目イベント引数クラス
/// </summary>
internal sealed class ItemEventArgs2 : EventArgs {

    /// <summary>
    /// The raiser assigns this directly; it stays null until set.
    /// </summary>
    internal DayStyle item;

    /// <summary>
    /// 項目イベント引数クラスのインスタンスを生成する。
    /// </summary>
    public ItemEventArgs2() {
        this.item = null;
    }

    /// <summary>
    /// 項目をゲットする。
    /// </summary>
    public DayStyle GetItem() {
        return this.item;
    }
}

#endregion
