/*
 * A two-step wizard built on WizardFormBase: the constructor registers both steps, stacks two page
 * panels in one container, and hooks the step and finish events. Whenever the step changes, only
 * the panel for the current step is made visible. The changing and finishing handlers leave the
 * cancel flag untouched, so every step change and finish proceeds, and finishing only toggles the
 * cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#region class WizardForm

/// <summary>
/// ウィザード画面クラス
/// </summary>
internal sealed class WizardForm : WizardFormBase {

    #region コンポーネント変数

    /// <summary>
    /// Pages in step order: index 0 is step 1 and index 1 is step 2, matching the count given to
    /// SetStepCount.
    /// </summary>
    private Panel[] pagePanels;
    private IContainer components; // コンポーネント変数
    private Panel panelPage2P;
    private Label labelPage2L;
    private Panel panelPage1P;
    private Label labelPage1L;
    private Panel panelPagesP;
    private Label labelPage2NoteL;
    private ImageList aImageList1;

    #endregion
    #region コンストラクタ

    /// <summary>
    /// ウィザード画面クラスのインスタンスを生成する。
    /// </summary>
    public WizardForm() {
        this.InitializeComponent();

        // 画面設定
        this.Text = string.Empty;
        this.Size = new Size(600, 550);
        // Step count and last step are both 2, the length of pagePanels. A larger count would
        // reach steps with no page, which showPage answers by hiding every panel.
        this.SetStepCount(2);
        this.SetLastStep(2);

        // ページ設定
        this.pagePanels = new Panel[2];
        this.pagePanels[0] = this.panelPage1P;
        this.pagePanels[1] = this.panelPage2P;
        // Both pages fill the same container and overlap, so visibility alone decides which one is
        // seen.
        this.panelPage1P.Dock = DockStyle.Fill;
        this.panelPage2P.Dock = DockStyle.Fill;

        // イベントセット
        this.AddStepChangedHandler(new FormatEventHandler(this.onStepChanged));
        // Empty handlers never set e.Cancel, so these events never block a step change or
        // finishing.
        this.AddStepChangingHandler(new System.ComponentModel.CancelEventHandler(this.onStepChanging));
        this.AddFinishingHandler(new System.ComponentModel.CancelEventHandler(this.onStepClosing));
        this.AddFinishedHandler(new EventHandler(this.onFinish));
    }

    #endregion
    #region イベント

    #region ステップ変更時

    /// <summary>
    /// ステップ変更時
    /// </summary>
    private void onStepChanged(object sender, HostHolder e) {
        try {
            this.Cursor = Cursors.WaitCursor;
            WizardStep step = e.GetDialogHost();
            // A failure here is reported, and the cursor is still restored by the finally block.
            this.showPage(step);

        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);

        } finally {
            this.Cursor = Cursors.Default;
        }
    }

    #endregion
    #region ステップ変更前

    /// <summary>
    /// ステップ変更前
    /// </summary>
    private void onStepChanging(object sender, CancelEventArgs e) {
    }

    #endregion
    #region ステップ終了前

    /// <summary>
    /// ステップ終了前
    /// </summary>
    private void onStepClosing(object sender, CancelEventArgs e) {
    }

    #endregion
    #region 完了時

    /// <summary>
    /// 完了時
    /// </summary>
    private void onFinish(object sender, EventArgs e) {
        try {
            this.Cursor = Cursors.WaitCursor;

        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);

        } finally {
            this.Cursor = Cursors.Default;
        }
    }

    #endregion

    #endregion
    #region ページ表示メソッド

    /// <summary>
    /// 現在のステップのページだけを表示する。
    /// </summary>
    private void showPage(WizardStep step) {
        // Every panel is visited, so the page shown before is hidden in the same pass that shows
        // the new one.
        for (int ix = 0; ix < this.pagePanels.Length; ix++) {
            // GetCurrentStep() is treated as 1-based. For example, 2 gives index 1, which shows panelPage2P
            // and hides panelPage1P. A value outside 1 to 2 hides every page.
            int currentI = this.GetCurrentStep() - 1;
            if (ix == currentI) {
                this.pagePanels[ix].Visible = true;
            } else {
                this.pagePanels[ix].Visible = false;
            }
        }
    }

    #endregion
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
        this.panelPage2P = new System.Windows.Forms.Panel();
        this.labelPage2NoteL = new System.Windows.Forms.Label();
        this.labelPage2L = new System.Windows.Forms.Label();
        this.panelPage1P = new System.Windows.Forms.Panel();
        this.labelPage1L = new System.Windows.Forms.Label();
        this.panelPagesP = new System.Windows.Forms.Panel();
        this.aImageList1 = new System.Windows.Forms.ImageList(this.components);
        this.headerPanel.SuspendLayout();
        this.buttonPanel.SuspendLayout();
        this.panelPage2P.SuspendLayout();
        this.panelPage1P.SuspendLayout();
        this.panelPagesP.SuspendLayout();
        this.SuspendLayout();
        // 
        // headerPanel
        // 
        this.headerPanel.Size = new System.Drawing.Size(554, 64);
        // 
        // buttonPanel
        // 
        this.buttonPanel.Location = new System.Drawing.Point(0, 513);
        this.buttonPanel.Size = new System.Drawing.Size(554, 40);
        this.buttonPanel.TabIndex = 2;
        // 
        // headerPictureBox
        // 
        this.headerPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76214125))));
        this.headerPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        // 
        // finishButton
        // 
        this.finishButton.Location = new System.Drawing.Point(380, 6);
        // 
        // nextButton
        // 
        this.nextButton.Location = new System.Drawing.Point(292, 6);
        // 
        // backButton
        // 
        this.backButton.Location = new System.Drawing.Point(204, 6);
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(468, 6);
        // 
        // headerLabel
        // 
        this.headerLabel.Size = new System.Drawing.Size(482, 48);
        // 
        // panelPage2P
        // 
        this.panelPage2P.Controls.Add(this.labelPage2NoteL);
        this.panelPage2P.Controls.Add(this.labelPage2L);
        this.panelPage2P.Location = new System.Drawing.Point(16, 284);
        this.panelPage2P.Name = StringTable.agv(-76214158);
        this.panelPage2P.Size = new System.Drawing.Size(316, 148);
        this.panelPage2P.TabIndex = 1;
        // 
        // labelPage2NoteL
        // 
        this.labelPage2NoteL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.labelPage2NoteL.AutoSize = true;
        this.labelPage2NoteL.Location = new System.Drawing.Point(56, 120);
        this.labelPage2NoteL.Name = StringTable.agv(-76189764);
        this.labelPage2NoteL.Size = new System.Drawing.Size(235, 12);
        this.labelPage2NoteL.TabIndex = 6;
        this.labelPage2NoteL.Text = StringTable.agv(-76213596);
        // 
        // labelPage2L
        // 
        this.labelPage2L.AutoSize = true;
        this.labelPage2L.Location = new System.Drawing.Point(12, 12);
        this.labelPage2L.Name = StringTable.agv(-76190185);
        this.labelPage2L.Size = new System.Drawing.Size(133, 12);
        this.labelPage2L.TabIndex = 0;
        this.labelPage2L.Text = StringTable.agv(-76155841);
        // 
        // panelPage1P
        // 
        this.panelPage1P.Controls.Add(this.labelPage1L);
        this.panelPage1P.Location = new System.Drawing.Point(12, 12);
        this.panelPage1P.Name = StringTable.agv(-76213793);
        this.panelPage1P.Size = new System.Drawing.Size(408, 268);
        this.panelPage1P.TabIndex = 0;
        // 
        // labelPage1L
        // 
        this.labelPage1L.AutoSize = true;
        this.labelPage1L.Location = new System.Drawing.Point(12, 12);
        this.labelPage1L.Name = StringTable.agv(-76190053);
        this.labelPage1L.Size = new System.Drawing.Size(168, 12);
        this.labelPage1L.TabIndex = 0;
        this.labelPage1L.Text = StringTable.agv(-76155876);
        // 
        // panelPagesP
        // 
        this.panelPagesP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.panelPagesP.Controls.Add(this.panelPage1P);
        this.panelPagesP.Controls.Add(this.panelPage2P);
        this.panelPagesP.Location = new System.Drawing.Point(4, 68);
        this.panelPagesP.Name = StringTable.agv(-76213977);
        this.panelPagesP.Size = new System.Drawing.Size(546, 442);
        this.panelPagesP.TabIndex = 1;
        // 
        // aImageList1
        // 
        this.aImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.aImageList1.TransparentColor = System.Drawing.Color.Transparent;
        this.aImageList1.Images.SetKeyName(0, StringTable.agv(-76186625));
        this.aImageList1.Images.SetKeyName(1, StringTable.agv(-76186638));
        this.aImageList1.Images.SetKeyName(2, StringTable.agv(-76155403));
        this.aImageList1.Images.SetKeyName(3, StringTable.agv(-76155448));
        this.aImageList1.Images.SetKeyName(4, StringTable.agv(-76155426));
        this.aImageList1.Images.SetKeyName(5, StringTable.agv(-76155435));
        this.aImageList1.Images.SetKeyName(6, StringTable.agv(-76155484));
        this.aImageList1.Images.SetKeyName(7, StringTable.agv(-76155470));
        this.aImageList1.Images.SetKeyName(8, StringTable.agv(-76155514));
        this.aImageList1.Images.SetKeyName(9, StringTable.agv(-76155493));
        this.aImageList1.Images.SetKeyName(10, StringTable.agv(-76155540));
        // 
        // WizardForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(554, 555);
        this.Controls.Add(this.panelPagesP);
        this.Name = StringTable.agv(-76155552);
        this.Text = string.Empty;
        this.Controls.SetChildIndex(this.buttonPanel, 0);
        this.Controls.SetChildIndex(this.headerPanel, 0);
        this.Controls.SetChildIndex(this.panelPagesP, 0);
        this.headerPanel.ResumeLayout(false);
        this.buttonPanel.ResumeLayout(false);
        this.panelPage2P.ResumeLayout(false);
        this.panelPage2P.PerformLayout();
        this.panelPage1P.ResumeLayout(false);
        this.panelPage1P.PerformLayout();
        this.panelPagesP.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}

#endregion
