/*
 * Shows a dialog in which the user types a URL, with suggestions drawn from the system's URL
 * history, and hands the text back through GetUrl. The OK, Cancel and separator controls come from
 * the base form and are only repositioned here. The small button beside the text box opens the
 * fixed target NumberFormats.bov through ErrorReporter.OpenWithShell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>URL入力ダイアログ</summary>
public sealed class UrlInputForm : BaseForm4 {
    /// <summary>デザイナで使用。</summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>URLを入力する編集コントロール。</summary>
    private System.Windows.Forms.TextBox textBoxFileName;
    /// <summary>URLを入力する編集コントロールのラベル。</summary>
    private System.Windows.Forms.Label labelFileName;
    /// <summary>参照ボタンのコントロール。</summary>
    private System.Windows.Forms.Button buttonRef;
    /// <summary>注釈ラベルのコントロール。</summary>
    private System.Windows.Forms.Label labelNote;
    /// <summary>使用条件ラベルのコントロール。</summary>
    private System.Windows.Forms.Label labelPolicy;
    /// <summary>参照ボタンのツールチップ。</summary>
    private AppToolTip toolTip;

    /// <summary>コンストラクタ。</summary>
    public UrlInputForm() {
        InitializeComponent();

        // SuggestAppend both lists matching entries and completes the text in place, taking
        // candidates from the AllUrl source.
        textBoxFileName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        textBoxFileName.AutoCompleteSource = AutoCompleteSource.AllUrl;

        buttonRef.Click += new EventHandler(this.buttonRef_Click);
        Load += new EventHandler(this.JournalDialog_Load);
    }

    /// <summary>ユーザが入力したURLを提供する。</summary>
    /// <returns>ユーザが入力したURLを返す。</returns>
    internal string GetUrl() {return textBoxFileName.Text;}

    /// <summary>本ダイアログのロード時の設定を行う。</summary>
    /// <param name="sender">イベントの発生源。</param>
    /// <param name="e">イベントを発生させる原因となったイベント引数。</param>
    private void JournalDialog_Load(Object sender, EventArgs e) {
        // The tooltip and button image are set at load time rather than in the constructor, and
        // are skipped in the designer.
        if (this.DesignMode) {
            return;
        }

        try {
            toolTip.SetToolTip(buttonRef, StringTable.agv(-76211259));
            buttonRef.Image = ImageCatalog.GetBitmap(StringTable.agv(-76211278));
        } catch (Exception exc) {
            // A failure to set the tooltip or image is reported, but the dialog still opens
            // without them.
            ErrorReporter.ShowError(this, exc);
        }
    }

    /// <summary>参照ボタン押下時の確認を行い、失敗時は警告を表示する。</summary>
    /// <param name="sender">イベントの発生源。</param>
    /// <param name="e">イベントを発生させる原因となったイベント引数。</param>
    private void buttonRef_Click(Object sender, EventArgs e) {
        try {
            /* 処理中 */
            this.Cursor = Cursors.WaitCursor;

            try {
                // A false return shows an information message. Any exception inside this inner
                // block is discarded, so only failures outside it reach the outer error report.
                if (!ErrorReporter.OpenWithShell(NumberFormats.bov)) {
                    ErrorReporter.ShowInformation(this, StringTable.agv(-76211380));
                }
            } catch {
            }
        } catch (Exception exc) {
            ErrorReporter.ShowError(this, exc);
        } finally {
            // Restores the normal cursor on every path, including after a discarded or reported
            // error.
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>使用リソースを解放する。</summary>
    /// <param name="disposing">マネージリソースも解放する場合はtrue。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>デザイナサポートに必要な設定を行う。</summary>
    private void InitializeComponent() {
        this.textBoxFileName = new System.Windows.Forms.TextBox();
        this.labelFileName = new System.Windows.Forms.Label();
        this.buttonRef = new System.Windows.Forms.Button();
        this.labelNote = new System.Windows.Forms.Label();
        this.labelPolicy = new System.Windows.Forms.Label();
        this.toolTip = new AppToolTip();
        this.SuspendLayout();

        //
        // cancelButton
        //
        this.cancelButton.Location = new System.Drawing.Point(386, 124);
        this.cancelButton.TabIndex = 7;
        //
        // okButton
        //
        this.okButton.Location = new System.Drawing.Point(8, 124);
        this.okButton.TabIndex = 6;
        //
        // separatorLabel
        //
        this.separatorLabel.Location = new System.Drawing.Point(4, 116);
        this.separatorLabel.Size = new System.Drawing.Size(466, 2);
        this.separatorLabel.TabIndex = 5;
        //
        // textBoxFileName
        //
        this.textBoxFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBoxFileName.Location = new System.Drawing.Point(12, 84);
        this.textBoxFileName.Name = StringTable.agv(-76217513);
        this.textBoxFileName.Size = new System.Drawing.Size(424, 19);
        this.textBoxFileName.TabIndex = 3;
        //
        // labelFileName
        //
        this.labelFileName.Location = new System.Drawing.Point(12, 64);
        this.labelFileName.Name = StringTable.agv(-76190195);
        this.labelFileName.Size = new System.Drawing.Size(164, 20);
        this.labelFileName.TabIndex = 2;
        this.labelFileName.Text = StringTable.agv(-76217532);
        this.labelFileName.TextAlign = ContentAlignment.MiddleLeft;
        //
        // buttonRef
        //
        this.buttonRef.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.buttonRef.Location = new System.Drawing.Point(436, 76);
        this.buttonRef.Name = StringTable.agv(-76210982);
        this.buttonRef.Size = new System.Drawing.Size(28, 28);
        this.buttonRef.TabIndex = 4;
        this.buttonRef.UseVisualStyleBackColor = true;
        //
        // labelNote
        //
        this.labelNote.Location = new System.Drawing.Point(8, 8);
        this.labelNote.Name = StringTable.agv(-76190053);
        this.labelNote.Size = new System.Drawing.Size(460, 20);
        this.labelNote.TabIndex = 0;
        this.labelNote.Text = StringTable.agv(-76163146);
        this.labelNote.TextAlign = ContentAlignment.MiddleLeft;
        //
        // labelPolicy
        //
        this.labelPolicy.Location = new System.Drawing.Point(8, 32);
        this.labelPolicy.Name = StringTable.agv(-76190185);
        this.labelPolicy.Size = new System.Drawing.Size(460, 20);
        this.labelPolicy.TabIndex = 1;
        this.labelPolicy.Text = StringTable.agv(-76163223);
        this.labelPolicy.TextAlign = ContentAlignment.MiddleLeft;
        //
        // ToolTip
        //
        this.toolTip.AutoPopDelay = 5000;
        this.toolTip.InitialDelay = 500;
        this.toolTip.ReshowDelay = 100;
        //
        // JournalDialog
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(474, 160);
        this.Controls.Add(this.textBoxFileName);
        this.Controls.Add(this.labelPolicy);
        this.Controls.Add(this.labelFileName);
        this.Controls.Add(this.buttonRef);
        this.Controls.Add(this.labelNote);
        this.Name = StringTable.agv(-76163276);
        this.Text = StringTable.agv(-76163323);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.separatorLabel, 0);
        this.Controls.SetChildIndex(this.labelNote, 0);
        this.Controls.SetChildIndex(this.buttonRef, 0);
        this.Controls.SetChildIndex(this.labelFileName, 0);
        this.Controls.SetChildIndex(this.labelPolicy, 0);
        this.Controls.SetChildIndex(this.textBoxFileName, 0);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
