using System;

using System.Windows.Forms;

/// <summary>
/// タブストップしない分割コンテナ
/// </summary>
internal sealed class NoTabSplitContainer : SplitContainer {

    //====================================================================
    //  メソッド
    //====================================================================
    //--------------------------------------------------------------------
    //  インスタンスメソッド
    //--------------------------------------------------------------------
    public NoTabSplitContainer() : base()
    {
        // SplitContainerのタブストップを無効
        this.TabStop = false;
        this.TabStopChanged += new EventHandler( OnChangeTabStop );
    }

    private void OnChangeTabStop( object sender, EventArgs e ) {
    }

}
