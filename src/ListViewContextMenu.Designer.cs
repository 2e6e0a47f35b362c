using System;
using System.Collections.Generic;
using System.Text;

using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// リストビューの内容をコピー・出力するコンテキストメニュー
/// </summary>
internal sealed class ListViewContextMenu : ContextMenuStrip
{
    //-------------------------------------------------------------------
    //  DECLARE
    //-------------------------------------------------------------------
    private System.Windows.Forms.ToolStripMenuItem contextMenuCopyAll;
    private System.Windows.Forms.ToolStripMenuItem contextMenuOutputData;
    private System.Windows.Forms.ListView listListViewEachControl;

    private IContainer components = null;

    private System.Windows.Forms.ImageList imageListToolStripTips;

    //-------------------------------------------------------------------
    //  CONSTRUCTOR
    //-------------------------------------------------------------------
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ListViewContextMenu()
    {
        // 自己
        InitializeComponent();

        // コントロール
        this.InitializeFormComponent();
    }

    //-------------------------------------------------------------------
    //  METHOD
    //-------------------------------------------------------------------
    /// <summary>
    /// メニュー項目を生成します
    /// </summary>
    private void InitializeFormComponent()
    {
        // コンポーネント クラス
        this.contextMenuCopyAll = new ToolStripMenuItem();
        this.contextMenuOutputData = new ToolStripMenuItem();

        // 項目
        this.Items.AddRange(
            new ToolStripItem[] {
                this.contextMenuCopyAll, this.contextMenuOutputData });

        this.Name = "contextMenu";
        this.Size = new System.Drawing.Size( 116, 48 );
        // 
        // contextMenuCopyAll
        // 
        this.contextMenuCopyAll.Name = "contextMenuCopyAll";
        this.contextMenuCopyAll.Size = new System.Drawing.Size(115, 22);
        this.contextMenuCopyAll.Text = "Copy";

        // 
        // contextMenuOutputData
        //
        this.contextMenuOutputData.Name = "contextMenuOutputData";
        this.contextMenuOutputData.Size = new System.Drawing.Size( 115, 22 );
        this.contextMenuOutputData.Text = "Output";

        // --- 
        // --- ボタンに登録ビットマップ(イメージリスト経由ロード)
        // --- 
        this.contextMenuCopyAll.Image = this.imageListToolStripTips.Images[ "NO_ENTRY_SIGN.ICO" ];
        this.contextMenuOutputData.Image = this.imageListToolStripTips.Images[ "ATTACHMENT.ICO" ];

        //***
        //*** CopyAll ボタン
        //***
        this.contextMenuCopyAll.Click += new EventHandler( this.OnCopyAll );
        this.contextMenuOutputData.Click += new EventHandler( this.OnOutput);
    }

    /// <summary>
    /// 対象のリストビューを返します
    /// </summary>
    /// <returns></returns>
    public ListView GetListView()
    {
        return this.listListViewEachControl;
    }

    /// <summary>
    /// 対象のリストビューを設定します
    /// </summary>
    /// <param name="listViewComponents"></param>
    public void SetListView( ListView listViewComponents )
    {
        this.listListViewEachControl = listViewComponents;
    }

    /// <summary>
    /// コピー項目
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCopyAll( object sender, EventArgs e )
    {
        try
        {
            // カーソルを砂時計にする
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.CopyToClipboard();
        }
        catch( System.Exception ex )
        {
            ErrorReporter.ShowMSGE( this, ex );
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// 出力項目
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOutput( object sender, EventArgs e )
    {
        try
        {
            // カーソルを砂時計にする
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.SaveToFile();
        }
        catch( System.Exception ex )
        {
            ErrorReporter.ShowMSGE( this, ex );
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    //***
    //***リストビューをコピーする
    //***
    internal void CopyToClipboard()
    {
        if (listListViewEachControl == null)
        {
            return;
        }

        String ST = ErrorReporter.MakeListViewToString(listListViewEachControl);

        if (0 < ST.Length)
        {
            // クリップボードへコピー
            Clipboard.SetText(ST);

            // 各種操作したよ、メッセージ
            ErrorReporter.ShowMSGI(this, "コピーしました");
        }
    }

    //***
    //***リストビューを出力する
    //***
    internal void SaveToFile() {
        if (listListViewEachControl == null) {
            return;
        }

        String ST = ErrorReporter.MakeListViewToString(listListViewEachControl);

        if (0 < ST.Length) {
            SaveFileDialog dlgInput = new SaveFileDialog();

            dlgInput.Title = NumberFormats.GMTTL_SAV;
            dlgInput.Filter = NumberFormats.GMTTL_EXT;

            if (DialogResult.Cancel == dlgInput.ShowDialog(this)) {
                return;
            }
            String sPath = dlgInput.FileName;

            try
            {
                System.IO.File.WriteAllText(sPath, ST, System.Text.Encoding.GetEncoding(932));
            }
            catch
            {
                // 出力上手くいかないよ、メッセージ
                ErrorReporter.ShowMSGW(this, "出力に失敗しました");
            }
        }
    }
    /// <summary>
    /// アプリケーションによって使用されているすべてのリソースをクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true。破棄されない場合は false</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(ListViewContextMenu));
        this.imageListToolStripTips = new System.Windows.Forms.ImageList(this.components);

        this.SuspendLayout();

        //
        // imageListToolStripTips
        //
        this.imageListToolStripTips.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolStripTips.ImageStream")));
        this.imageListToolStripTips.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListToolStripTips.Images.SetKeyName(0, "NO_ENTRY_SIGN.ICO");
        this.imageListToolStripTips.Images.SetKeyName(1, "ATTACHMENT.ICO");

        this.ResumeLayout( false );
    }
}
