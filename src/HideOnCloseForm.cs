/*
 * Form that hides instead of closing when the user closes it, unless the caller has allowed
 * closing through SetAllowClose; it stays out of the taskbar.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed class HideOnCloseForm : BaseForm
{
    private bool _bClosing;
    private IContainer _components = null;

    public HideOnCloseForm()
    {
        this.InitializeComponent();

        this.ShowInTaskbar = false;

        this.FormClosing += new FormClosingEventHandler(OnFormClosing);

        this._bClosing = false;
    }
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (this._bClosing)
        {
            return;
        }

        // Other reasons, such as application exit or Windows shutdown, close normally. Form.Close
        // called from code also reports UserClosing, so callers set allow-close to true first when
        // they want the form really closed.
        if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
        {
            e.Cancel = true;
            this.Hide();
        }
    }

    public bool GetAllowClose()
    {
        return this._bClosing;
    }
    public void SetAllowClose(bool value)
    {
        this._bClosing = value;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && this._components != null)
        {
            this._components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this._components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Text = StringTable.agv(-76166498);
    }
    #endregion
}
