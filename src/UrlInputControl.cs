/*
 * A single-row input control: a caption label over a text box that suggests URLs, with a small
 * button at the right. The control's height is kept equal to its panel's height at construction
 * and on every resize. Load sets the button's tooltip and icon outside the designer. A click tries
 * to open NumberFormats.bov through the shell and shows an information message when that call
 * returns false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

#region class UrlInputControl

/// <summary>
/// 入力エリアクラス
/// </summary>
internal sealed class UrlInputControl : UserControl {

    private IContainer components; // コンポーネント変数
    private Panel panelCommentP;
    private Label labelNameL;
    private TextBox textBoxCommentT;
    private Button buttonPlayMusicB;
    private ToolTip aToolTip1;
    private ImageList aImageList1;
    private string wordNameS;
    private string wordCommentS;

    /// <summary>
    /// 入力エリアのインスタンスを生成する。
    /// </summary>
    public UrlInputControl() {
        this.InitializeComponent();

        this.panelCommentP.Dock = DockStyle.Top;
        this.textBoxCommentT.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        this.textBoxCommentT.AutoCompleteSource = AutoCompleteSource.AllUrl;
        // Tab skips the button, so keyboard focus does not stop on it.
        this.buttonPlayMusicB.TabStop = false;
        this.buttonPlayMusicB.Click += new EventHandler(this.onButtonPlayMusicB_Click);
        // Setting Height inside adjustHeight resizes the control again, but the second call sets
        // the same height, which raises no further Resize.
        this.Resize += new EventHandler(this.onResize);
        Load += new EventHandler(this.onLoad);
        
        // 画面設定
        this.adjustHeight();
    }

    #region 消去メソッド

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion
    #region コンポーネント・デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容
    /// をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UrlInputControl));
        this.panelCommentP = new System.Windows.Forms.Panel();
        this.labelNameL = new System.Windows.Forms.Label();
        this.textBoxCommentT = new System.Windows.Forms.TextBox();
        this.buttonPlayMusicB = new System.Windows.Forms.Button();
        this.aToolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.aImageList1 = new System.Windows.Forms.ImageList(this.components);
        this.panelCommentP.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelCommentP
        // 
        this.panelCommentP.Controls.Add(this.labelNameL);
        this.panelCommentP.Controls.Add(this.textBoxCommentT);
        this.panelCommentP.Controls.Add(this.buttonPlayMusicB);
        this.panelCommentP.Location = new System.Drawing.Point(4, 4);
        this.panelCommentP.Name = "panelCommentP";
        this.panelCommentP.Size = new System.Drawing.Size(402, 40);
        this.panelCommentP.TabIndex = 11;
        // 
        // labelNameL
        // 
        this.labelNameL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.labelNameL.Location = new System.Drawing.Point(0, 0);
        this.labelNameL.Name = "labelNameL";
        this.labelNameL.Size = new System.Drawing.Size(368, 20);
        this.labelNameL.TabIndex = 0;
        this.labelNameL.Text = "...";
        this.labelNameL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxCommentT
        // 
        this.textBoxCommentT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxCommentT.Location = new System.Drawing.Point(0, 20);
        this.textBoxCommentT.Name = "textBoxCommentT";
        this.textBoxCommentT.Size = new System.Drawing.Size(374, 19);
        this.textBoxCommentT.TabIndex = 1;
        // 
        // buttonPlayMusicB
        // 
        this.buttonPlayMusicB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonPlayMusicB.Location = new System.Drawing.Point(374, 11);
        this.buttonPlayMusicB.Name = "buttonPlayMusicB";
        this.buttonPlayMusicB.Size = new System.Drawing.Size(28, 28);
        this.buttonPlayMusicB.TabIndex = 4;
        this.buttonPlayMusicB.UseVisualStyleBackColor = true;
        // 
        // imageList1
        // 
        this.aImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.aImageList1.TransparentColor = System.Drawing.Color.Transparent;
        this.aImageList1.Images.SetKeyName(0, "playMusic1.png");
        this.aImageList1.Images.SetKeyName(1, "directory.png");
        // 
        // UrlInputControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelCommentP);
        this.Name = "UrlInputControl";
        this.Size = new System.Drawing.Size(411, 61);
        this.panelCommentP.ResumeLayout(false);
        this.panelCommentP.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion
    #region wordNameSプロパティ

    /// <summary>
    /// 名前をゲットする。
    /// </summary>
    public string GetLabelText() {
        this.wordNameS = this.labelNameL.Text;
        return this.wordNameS;
    }

    /// <summary>
    /// 名前をセットする。
    /// </summary>
    public void SetLabelText(string value) {
        this.wordNameS = value;
        this.labelNameL.Text = this.wordNameS;
    }

    #endregion
    #region wordCommentSプロパティ

    /// <summary>
    /// 入力値をゲットする。
    /// </summary>
    public string GetInputText() {
        // Reads the text box each time, so text typed by the user is returned, not just the last
        // value set.
        this.wordCommentS = this.textBoxCommentT.Text;
        return this.wordCommentS;
    }

    /// <summary>
    /// 入力値をセットする。
    /// </summary>
    public void SetInputText(string value) {
        this.wordCommentS = value;
        this.textBoxCommentT.Text = this.wordCommentS;
    }

    #endregion
    #region 雑多なメソッド

    #region コンポーネントLabelの取得処理

    /// <summary>
    /// コンポーネントLabelの取得
    /// </summary>
    public Label GetCaptionLabel() {
        // Exposes the child label so callers can change its properties directly.
        return this.labelNameL;
    }

    #endregion
    #region コンポーネントTextBoxの取得処理

    /// <summary>
    /// コンポーネントTextBoxの取得
    /// </summary>
    public TextBox GetInputBox() {
        return this.textBoxCommentT;
    }

    #endregion
    #region 画面設定メソッド

    /// <summary>
    /// 画面設定メソッド
    /// </summary>
    private void adjustHeight() {
        // Only the height follows the panel. With the designer panel height of 40, the control
        // shrinks from 61 to 40 while its width stays.
        int heightI = this.panelCommentP.Size.Height;
        this.Height = heightI;
    }

    #endregion

    #endregion
    #region イベント

    #region 読込時

    /// <summary>
    /// 読込時
    /// </summary>
    private void onLoad(object sender, EventArgs e) {
        // In the designer, the tooltip and image lookups are skipped.
        if (this.DesignMode) {
            return;
        }

        try {

            // 初期設定
            this.aToolTip1.InitialDelay = 100;
            // A 100 ms initial delay makes the tooltip appear shortly after the pointer rests on
            // the button.
            this.aToolTip1.SetToolTip(this.buttonPlayMusicB, StringTable.agv(-76211259));

            // アイコン作成
            this.buttonPlayMusicB.Image = ImageCatalog.GetBitmap("playMusic1.png");

        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);
        }
    }

    #endregion
    #region 大きさ変更時

    /// <summary>
    /// 大きさ変更時
    /// </summary>
    private void onResize(object sender, EventArgs e) {
        try {
            this.adjustHeight();

        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);
        }
    }

    #endregion
    #region ボタンクリック時

    /// <summary>
    /// ボタンクリック時
    /// </summary>
    private void onButtonPlayMusicB_Click(object sender, EventArgs e) {
        try {

            this.Cursor = Cursors.WaitCursor;

            try {
                // The inner catch drops any exception from the open call or the message, so no
                // error dialog appears for it. The outer handler only covers the cursor changes.
                if (ErrorReporter.OpenWithShell(NumberFormats.bov) == false) {
                    ErrorReporter.ShowInformation(this, StringTable.agv(-76211380));
                }
            } catch {
            }

        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);

        } finally {
            this.Cursor = Cursors.Default;
        }
    }

    #endregion

    #endregion
}

#endregion
