using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// OK/キャンセル ダイアログの基底クラス。
/// 左下の wu が実行(OK)ボタン、右下の wt がキャンセル(閉じる)ボタン、その上の wv が区切り線。
/// wu は wx() が true を返したときだけ DialogResult.OK でダイアログを閉じる。
/// サブクラスのデザイナは wt/wu/wv の Location/Size/TabIndex/Text だけを設定する。
/// </summary>
public class BaseForm4 : BaseForm2
{
    #region [ feilds ]
    private IContainer components;
    /// <summary>右下のキャンセル(閉じる)ボタン。</summary>
    protected Button wt;
    /// <summary>左下の実行(OK)ボタン。</summary>
    protected Button wu;
    /// <summary>ボタンの上の 2px の区切り線。</summary>
    protected Label wv;
    #endregion

    #region [ constractor ]
    public BaseForm4()
    {
        this.InitializeComponent();
    }
    #endregion

    #region [ event methods ]
    private void wu_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // DialogResult is set only when wx() accepts; setting it is what closes a modal
            // dialog, so a false result leaves the dialog open.
            if (!this.wx())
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
    protected virtual bool wx()
    {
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
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.wt = new System.Windows.Forms.Button();
        this.wu = new System.Windows.Forms.Button();
        this.wv = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // wt
        // 
        this.wt.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.wt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.wt.Location = new System.Drawing.Point(204, 230);
        this.wt.Name = "wt";
        this.wt.Size = new System.Drawing.Size(80, 28);
        this.wt.TabIndex = 2;
        this.wt.Text = StringTable.agv(-76197877);
        this.wt.UseVisualStyleBackColor = true;
        // 
        // wu
        // 
        this.wu.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.wu.Location = new System.Drawing.Point(8, 230);
        this.wu.Name = "wu";
        this.wu.Size = new System.Drawing.Size(80, 28);
        this.wu.TabIndex = 1;
        this.wu.Text = StringTable.agv(-76193325);
        this.wu.UseVisualStyleBackColor = true;
        this.wu.Click += new System.EventHandler(this.wu_Click);
        // 
        // wv
        // 
        this.wv.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.wv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.wv.Location = new System.Drawing.Point(4, 222);
        this.wv.Name = "wv";
        this.wv.Size = new System.Drawing.Size(284, 2);
        this.wv.TabIndex = 0;
        // 
        // BaseForm4
        // 
        this.AcceptButton = this.wu;
        this.CancelButton = this.wt;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.wv);
        this.Controls.Add(this.wt);
        this.Controls.Add(this.wu);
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
