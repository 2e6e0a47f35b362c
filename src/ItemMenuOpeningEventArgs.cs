/*
 * Event data for a menu about to open: an item and the context menu. Both stay null until the
 * raising code assigns the internal fields, and handlers then read them through GetItem and
 * GetMenu.
 */
using System;
using System.Windows.Forms;

#region class ItemMenuOpeningEventArgs

/// <summary>
/// 項目メニュー表示イベント引数クラス
/// </summary>
internal sealed class ItemMenuOpeningEventArgs : EventArgs {

    internal DayStyle item;
    internal ContextMenuStrip menu;

    /// <summary>
    /// 項目メニュー表示イベント引数クラスのインスタンスを生成する。
    /// </summary>
    public ItemMenuOpeningEventArgs() {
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
