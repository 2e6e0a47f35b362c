/*
 * Asks at startup whether to reopen the previous file. The caller sets the message and the skip
 * box's starting state, shows the dialog, then reads IsSkipChecked once it has closed. OK and
 * Cancel close it through their DialogResult values, and Enter and Escape press them through
 * AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 起動時に前回のファイルを開くかどうかを訊く確認画面。OK で開く。
/// 「次回から確認しない」のチェックは閉じた後に IsSkipChecked で読み出され、設定の確認省略フラグに書き戻される。
/// </summary>
internal sealed class OpenLastFileDialog : Form
{
    private System.ComponentModel.IContainer components;
    private Label messageLabel;
    private CheckBox skipCheckBox;
    private Button okButton;
    private Button cancelButton;

    public OpenLastFileDialog()
    {
        this.InitializeComponent();

        // The title bar shows the program title from NumberFormats rather than the designer name.
        this.Text = NumberFormats.ProgramTitle;
    }

    /// <summary>
    /// 表示するメッセージを設定する。
    /// </summary>
    internal void SetMessage(string message)
    {
        this.messageLabel.Text = message;
    }

    /// <summary>
    /// 「次回から確認しない」の初期状態を設定する。
    /// </summary>
    internal void SetSkipChecked(bool initialChecked)
    {
        this.skipCheckBox.Checked = initialChecked;
    }

    /// <summary>
    /// 「次回から確認しない」の状態を返す。
    /// </summary>
    internal bool IsSkipChecked()
    {
        return this.skipCheckBox.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.messageLabel = new Label();
        this.skipCheckBox = new CheckBox();
        this.okButton = new Button();
        this.cancelButton = new Button();
        this.SuspendLayout();
        // 
        // messageLabel
        // 
        this.messageLabel.Location = new Point(12, 12);
        this.messageLabel.Name = "messageLabel";
        this.messageLabel.Size = new Size(396, 72);
        this.messageLabel.TabIndex = 0;
        // 
        // skipCheckBox
        // 
        this.skipCheckBox.Location = new Point(12, 92);
        this.skipCheckBox.Name = "skipCheckBox";
        this.skipCheckBox.Size = new Size(396, 20);
        this.skipCheckBox.TabIndex = 1;
        this.skipCheckBox.Text = "次回から確認しない";
        this.skipCheckBox.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Location = new Point(236, 124);
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(80, 28);
        this.okButton.TabIndex = 2;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // cancelButton
        // 
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(328, 124);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new Size(80, 28);
        this.cancelButton.TabIndex = 3;
        this.cancelButton.Text = "キャンセル";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // OpenLastFileDialog
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(420, 164);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.skipCheckBox);
        this.Controls.Add(this.messageLabel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "OpenLastFileDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ResumeLayout(false);
    }
}
