using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic.Devices;

/// <summary>
/// 画面下部のステータスバー
/// </summary>
public sealed class MainStatusBar : StatusStrip
{
    //--------------------------------------------------------------------
    //  フィールド
    //--------------------------------------------------------------------
    /// <summary>
    /// 暗黙のコンポーネント オブジェクト
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// 日付
    /// </summary>
    public ToolStripStatusLabel DateLabel;

    /// <summary>
    /// 時刻
    /// </summary>
    public ToolStripStatusLabel TimeLabel;

    /// <summary>
    /// NUMLock
    /// </summary>
    public ToolStripStatusLabel NumLockLabel;

    /// <summary>
    /// CapsLock
    /// </summary>
    public ToolStripStatusLabel CapsLockLabel;

    /// <summary>
    /// プログレスバー
    /// </summary>
    public ToolStripProgressBar ProgressBar;

    /// <summary>
    /// メッセージ
    /// </summary>
    public ToolStripStatusLabel MessageLabel;

    //--------------------------------------------------------------------
    //  CONSTRUCTOR
    //--------------------------------------------------------------------
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MainStatusBar()
        : base()
    {
        // 設計フォーム
        this.InitializeComponent();

        // コントロール
        this.Items.AddRange(
            new ToolStripItem[] {
                this.MessageLabel, this.ProgressBar, this.CapsLockLabel,
                this.NumLockLabel, this.TimeLabel, this.DateLabel } );
    }

    //--------------------------------------------------------------------
    //  メソッド
    //--------------------------------------------------------------------
    /// <summary>
    /// アプリケーションによって使用されているすべてのリソースをクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true。破棄されない場合は false</param>
    protected override void Dispose( bool disposing )
    {
        if( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        //
        // コンポーネントクラス-ToolStripStatusLabel
        //
        this.DateLabel = new ToolStripStatusLabel();
        this.TimeLabel = new ToolStripStatusLabel();
        this.NumLockLabel = new ToolStripStatusLabel();
        this.CapsLockLabel = new ToolStripStatusLabel();
        this.ProgressBar = new ToolStripProgressBar();
        this.MessageLabel = new ToolStripStatusLabel();

        this.SuspendLayout();

        // --- 
        // --- textStatus ToolStripStatusLabel
        // --- 
        this.DateLabel.Name = "textStatus";
        this.DateLabel.Size = new System.Drawing.Size(38, 18);
        this.DateLabel.Text = "ｘxｘx";

        // --- 
        // --- labelStatus4 -- ToolStripStatusLabel
        // --- 
        this.TimeLabel.Name = "labelStatus4";
        this.TimeLabel.Size = new System.Drawing.Size(36, 18);
        this.TimeLabel.Text = "XX";
        this.TimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


        // --- 
        // --- labelStatus2 -- ToolStripStatusLabel
        // --- 
        this.NumLockLabel.Name = "labelStatus2";
        this.NumLockLabel.Size = new System.Drawing.Size(36, 18);
        this.NumLockLabel.Text = "NUM";

        // ***
        // *** labelStatusCapsLock -- ToolStripStatusLabel
        // ***
        this.CapsLockLabel.Name = "labelStatusCapsLock";
        this.CapsLockLabel.Size = new System.Drawing.Size(36, 18);
        this.CapsLockLabel.Text = "CAP";

        // ***
        // *** labelProgressBar -- ToolStripProgressBar
        // ***
        this.ProgressBar.Name = "labelProgressBar";
        this.ProgressBar.Size = new System.Drawing.Size(140, 17);

        // ***
        // *** labelStatus1 -- ToolStripStatusLabel
        // ***
        this.MessageLabel.AutoSize = false;
        this.MessageLabel.Name = "labelStatus1";
        this.MessageLabel.Size = new System.Drawing.Size(480, 18);
        this.MessageLabel.Spring = true;
        this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.ResumeLayout( false );

    }

    /// <summary>
    /// メッセージラベルを返します
    /// </summary>
    /// <returns></returns>
    public ToolStripStatusLabel GetMessageLabel()
    {
        return MessageLabel;
    }

    /// <summary>
    /// プログレスバーを返します
    /// </summary>
    /// <returns></returns>
    public ToolStripProgressBar GetProgressBar()
    {
        return ProgressBar;
    }

    /// <summary>
    /// 日付、時刻、キーの状態を更新します
    /// </summary>
    internal void UpdateStatus()
    {
        DateTime dtmDetail = DateTime.Now;

        String strTime = "\"" + dtmDetail.ToString( "HH:mm:ss" ) + "\"";
        String strDate = "\"" + dtmDetail.ToString( "yyyy/MM/dd" ) + "\"";

        // CapsLockとNumLock の状態を取得する
        String status_cap = String.Empty;
        String status_num = String.Empty;
        Keyboard kbrCognitive = new Keyboard();

        if( kbrCognitive.CapsLock ) {
            status_cap = "CAP";
        }

        if( kbrCognitive.NumLock ) {
            status_num = "NUM";
        }

        // 時刻を設定
        // 日付を設定
        CapsLockLabel.Text = status_cap;
        NumLockLabel.Text = status_num;

        TimeLabel.Text = strTime;
        DateLabel.Text = strDate;

        this.Refresh();

        System.Windows.Forms.Application.DoEvents();
    }
}
