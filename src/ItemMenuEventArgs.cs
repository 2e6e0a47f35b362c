/*
 * Carries an item and a context menu to event handlers. Both start null and, being internal
 * fields, are filled in directly by the raising code, while handlers read them through the two
 * getters.
 */
using System;
using System.Windows.Forms;

#region class ItemMenuEventArgs

/// <summary>
/// 項目メニューイベント引数クラス
/// </summary>
internal sealed class ItemMenuEventArgs : EventArgs {

    internal DayStyle item;
    internal ContextMenuStrip menu;

    /// <summary>
    /// 項目メニューイベント引数クラスのインスタンスを生成する。
    /// </summary>
    public ItemMenuEventArgs() {
        this.item = null;
        this.menu = null;
    }

    /// <summary>
    /// 項目をゲットする。
    /// </summary>
    public DayStyle GetItem() {
        return this.item;
    }

    /// <summary>
    /// メニューをゲットする。
    /// </summary>
    public ContextMenuStrip GetMenu() {
        return this.menu;
    }
}

#endregion
