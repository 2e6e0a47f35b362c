using System;
using System.Collections.Generic;
using System.Text;

using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// リストビューの内容をコピー・出力する機能ボタン
/// </summary>
internal sealed class ListViewToolStrip : ToolStrip
{
    //--------------------------------------------------------------------
    // フィールド
    //--------------------------------------------------------------------
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton toolStripButtonCopyAll;
    private System.Windows.Forms.ToolStripButton toolOutputButtonForTip;
    private System.Windows.Forms.ListView listListViewEachControl;

    private IContainer components = null;

    private System.Windows.Forms.ImageList imageListToolStripTips;

    //--------------------------------------------------------------------
    //  コンストラクタ
    //--------------------------------------------------------------------
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ListViewToolStrip()
    {
        // 自己
        InitializeComponent();

        // コントロール
        this.InitializeFormComponent();
    }

    //--------------------------------------------------------------------
    //  メソッド
    //--------------------------------------------------------------------
    /// <summary>
    /// ボタンを生成します
    /// </summary>
    private void InitializeFormComponent()
    {
        // コンポーネントクラス
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonCopyAll = new System.Windows.Forms.ToolStripButton();
        this.toolOutputButtonForTip = new System.Windows.Forms.ToolStripButton();

        // グリップ非表示
        this.GripStyle = ToolStripGripStyle.Hidden;

        // 
        // toolBarMenu RENTETIAToolStrip
        //
        // 上位ボタン
        this.Items.AddRange(
            new System.Windows.Forms.ToolStripItem[] {
                this.toolStripSeparator1, this.toolStripButtonCopyAll,
                this.toolOutputButtonForTip } );
        this.Location = new System.Drawing.Point( 0, 24 );
        this.Name = "toolBarMenu";
        this.Size = new System.Drawing.Size( 176, 25 );
        this.TabIndex = 3;
        this.Text = "RENTETIAToolStrip1";

        // 
        // toolStripSeparator1
        //
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );

        // 
        // toolStripButtonCopyAll
        //
        //  ボタン1:止まれマーク
        //
        this.toolStripButtonCopyAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonCopyAll.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonCopyAll.Name = "toolStripButtonCopyAll";
        this.toolStripButtonCopyAll.Size = new System.Drawing.Size( 23, 22 );
        this.toolStripButtonCopyAll.Text = "toolStripButtonCopyAll";

        // 
        // toolOutputButtonForTip
        //
        //  ボタン2:添付ファイル
        //
        this.toolOutputButtonForTip.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolOutputButtonForTip.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolOutputButtonForTip.Name = "toolOutputButtonForTip";
        this.toolOutputButtonForTip.Size = new System.Drawing.Size( 23, 22 );
        this.toolOutputButtonForTip.Text = "toolOutputButtonForTip";


        // --- 
        // --- ボタンに登録ビットマップ(イメージリスト経由ロード)
        // --- 
        this.toolStripButtonCopyAll.Image = this.imageListToolStripTips.Images[ "NO_ENTRY_SIGN.ICO" ];
        this.toolOutputButtonForTip.Image = this.imageListToolStripTips.Images[ "ATTACHMENT.ICO" ];

        // ***
        // *** イベント
        // ***
        this.toolStripButtonCopyAll.Click += new EventHandler( this.OnCopyAll );
        this.toolOutputButtonForTip.Click += new EventHandler( this.OnOutput );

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
    /// コピーボタン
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
    /// 出力ボタン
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
    internal void SaveToFile()
    {
        if (listListViewEachControl == null)
        {
            return;
        }

        String ST = ErrorReporter.MakeListViewToString(listListViewEachControl);

        if (0 < ST.Length)
        {
            SaveFileDialog dlgInput = new SaveFileDialog();

            dlgInput.Title = NumberFormats.GMTTL_SAV;
            dlgInput.Filter = NumberFormats.GMTTL_EXT;

            if (DialogResult.Cancel == dlgInput.ShowDialog(this))
            {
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
            new System.ComponentModel.ComponentResourceManager(typeof(ListViewToolStrip));
        this.imageListToolStripTips = new System.Windows.Forms.ImageList( this.components );

        this.SuspendLayout( );

        //
        // imageListToolStripTips
        //
        this.imageListToolStripTips.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageListToolStripTips.ImageStream" ) ) );
        this.imageListToolStripTips.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListToolStripTips.Images.SetKeyName( 0, "NO_ENTRY_SIGN.ICO" );
        this.imageListToolStripTips.Images.SetKeyName( 1, "ATTACHMENT.ICO" );

        this.ResumeLayout( false );
    }
}
