using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// OK/キャンセル ダイアログの基底クラス。
/// 左下の okButton が実行(OK)ボタン、右下の cancelButton がキャンセル(閉じる)ボタン、その上の separatorLabel が区切り線。
/// okButton は CheckInput() が true を返したときだけ DialogResult.OK でダイアログを閉じる。
/// サブクラスのデザイナは cancelButton/okButton/separatorLabel の Location/Size/TabIndex/Text だけを設定する。
/// </summary>
public class BaseForm4 : BaseForm2
{
    #region [ feilds ]
    private IContainer components;
    /// <summary>右下のキャンセル(閉じる)ボタン。</summary>
    protected Button cancelButton;
    /// <summary>左下の実行(OK)ボタン。</summary>
    protected Button okButton;
    /// <summary>ボタンの上の 2px の区切り線。</summary>
    protected Label separatorLabel;
    #endregion

    #region [ constractor ]
    public BaseForm4()
    {
        this.InitializeComponent();
    }
    #endregion

    #region [ event methods ]
    /// <summary>
    /// Wired to okButton.Click in InitializeComponent. Enter runs it too, because okButton is the
    /// form's AcceptButton.
    /// </summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // DialogResult is set only when CheckInput() accepts; setting it is what closes a modal
            // dialog, so a false result leaves the dialog open.
            if (!this.CheckInput())
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            // A thrown exception is reported and the dialog stays open.
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    #endregion

    #region [ overides ]
    /// <summary>
    /// OKボタンクリック時の処理。false を返すとダイアログは閉じない。
    /// </summary>
    protected virtual bool CheckInput()
    {
        // The base accepts any input, so OK closes the dialog unless a subclass overrides this.
        return true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region [ windows methods ]
    /// <summary>
    /// cancelButton closes the dialog through its own DialogResult and is also the form's
    /// CancelButton, so Escape and the cancel button close it without calling CheckInput.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.cancelButton = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.separatorLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(204, 230);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(80, 28);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = StringTable.agv(-76197877);
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.okButton.Location = new System.Drawing.Point(8, 230);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(80, 28);
        this.okButton.TabIndex = 1;
        this.okButton.Text = StringTable.agv(-76193325);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.OnOkClick);
        // 
        // separatorLabel
        // 
        this.separatorLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.separatorLabel.Location = new System.Drawing.Point(4, 222);
        this.separatorLabel.Name = "separatorLabel";
        this.separatorLabel.Size = new System.Drawing.Size(284, 2);
        this.separatorLabel.TabIndex = 0;
        // 
        // BaseForm4
        // 
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.separatorLabel);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "BaseForm4";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "BaseForm4";
        this.ResumeLayout(false);
    }
    #endregion
}
