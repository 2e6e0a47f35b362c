/*
 * Modal dialog that collects the current password and a new one typed twice, then validates them
 * against a value the caller stores beforehand. The caller sets that value through
 * SetStoredPassword. CheckInput compares the current-password field with it and the two new fields
 * with each other, and GetNewPassword hands back the new text.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed class ChangePasswordDialog : BaseForm4
{
    private IContainer _components = null;
    private Label _lbl;
    private Panel _pnlIcon;
    private LabeledTextBox _txtNewPassword;
    private LabeledTextBox _txtConfirmPassword;
    private ImageList _img;
    private LabeledTextBox _txtCurrentPassword;
    private string _new_library_password_salt;

    public ChangePasswordDialog()
    {
        this.InitializeComponent();
        this.Text = StringTable.agv(-76201237);
        // The key is the name the designer code gives image 0 of _img, so this picks the list's
        // first image.
        this._pnlIcon.BackgroundImage = this._img.Images[StringTable.agv(-76201230)];
        this._txtCurrentPassword.GetTextBox().PasswordChar = '*';
        this._txtNewPassword.GetTextBox().PasswordChar = '*';
        this._txtConfirmPassword.GetTextBox().PasswordChar = '*';
        // Each of the three fields accepts at most 20 typed characters.
        this._txtCurrentPassword.GetTextBox().MaxLength = 20;
        this._txtNewPassword.GetTextBox().MaxLength = 20;
        this._txtConfirmPassword.GetTextBox().MaxLength = 20;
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordDialog));
        this._lbl = new System.Windows.Forms.Label();
        this._pnlIcon = new System.Windows.Forms.Panel();
        this._txtNewPassword = new LabeledTextBox();
        this._txtConfirmPassword = new LabeledTextBox();
        this._img = new System.Windows.Forms.ImageList(this._components);
        this._txtCurrentPassword = new LabeledTextBox();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(208, 204);
        this.cancelButton.TabIndex = 7;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(8, 204);
        this.okButton.TabIndex = 6;
        // 
        // separatorLabel
        // 
        this.separatorLabel.Location = new System.Drawing.Point(4, 196);
        this.separatorLabel.Size = new System.Drawing.Size(288, 2);
        this.separatorLabel.TabIndex = 5;
        // 
        // _lbl
        // 
        this._lbl.Location = new System.Drawing.Point(44, 12);
        this._lbl.Name = StringTable.agv(-76201272);
        this._lbl.Size = new System.Drawing.Size(232, 24);
        this._lbl.TabIndex = 1;
        this._lbl.Text = StringTable.agv(-76201255);
        this._lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _pnlIcon
        // 
        this._pnlIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this._pnlIcon.Location = new System.Drawing.Point(12, 12);
        this._pnlIcon.Name = StringTable.agv(-76201590);
        this._pnlIcon.Size = new System.Drawing.Size(24, 24);
        this._pnlIcon.TabIndex = 0;
        // 
        // _txtNewPassword
        // 
        this._txtNewPassword.SetLabel(StringTable.agv(-76201294));
        this._txtNewPassword.Location = new System.Drawing.Point(48, 96);
        this._txtNewPassword.Name = StringTable.agv(-76201325);
        this._txtNewPassword.Size = new System.Drawing.Size(204, 43);
        this._txtNewPassword.TabIndex = 3;
        // 
        // _txtConfirmPassword
        // 
        this._txtConfirmPassword.SetLabel(StringTable.agv(-76201375));
        this._txtConfirmPassword.Location = new System.Drawing.Point(48, 140);
        this._txtConfirmPassword.Name = StringTable.agv(-76201388);
        this._txtConfirmPassword.Size = new System.Drawing.Size(204, 43);
        this._txtConfirmPassword.TabIndex = 4;
        // 
        // _img
        // 
        this._img.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585)));
        this._img.TransparentColor = System.Drawing.Color.Transparent;
        this._img.Images.SetKeyName(0, StringTable.agv(-76201230));
        // 
        // _txtCurrentPassword
        // 
        this._txtCurrentPassword.SetLabel(StringTable.agv(-76201411));
        this._txtCurrentPassword.Location = new System.Drawing.Point(48, 44);
        this._txtCurrentPassword.Name = StringTable.agv(-76201472);
        this._txtCurrentPassword.Size = new System.Drawing.Size(204, 43);
        this._txtCurrentPassword.TabIndex = 2;
        // 
        // ChangePasswordDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(296, 240);
        this.Controls.Add(this._txtCurrentPassword);
        this.Controls.Add(this._txtConfirmPassword);
        this.Controls.Add(this._lbl);
        this.Controls.Add(this._pnlIcon);
        this.Controls.Add(this._txtNewPassword);
        this.Name = StringTable.agv(-76200979);
        this.Text = StringTable.agv(-76200970);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.separatorLabel, 0);
        this.Controls.SetChildIndex(this._txtNewPassword, 0);
        this.Controls.SetChildIndex(this._pnlIcon, 0);
        this.Controls.SetChildIndex(this._lbl, 0);
        this.Controls.SetChildIndex(this._txtConfirmPassword, 0);
        this.Controls.SetChildIndex(this._txtCurrentPassword, 0);
        this.ResumeLayout(false);
    }

    #endregion
    protected override bool CheckInput()
    {
        string p = this._txtCurrentPassword.Text;
        // The comparison is ordinal and case-sensitive; if SetStoredPassword was never called the
        // stored value is null and typed text fails here.
        if (this._new_library_password_salt != p)
        {
            ErrorReporter.ShowWarning(this, StringTable.agv(-76201023));
            return false;
        }

        string npwd = this._txtNewPassword.Text;
        string npwd2 = this._txtConfirmPassword.Text;
        // Both failures show the same warning. Two empty new fields count as equal and pass.
        if (npwd != npwd2)
        {
            ErrorReporter.ShowWarning(this, StringTable.agv(-76201023));
            return false;
        }

        return true;
    }

    internal string GetStoredPassword()
    {
        return this._new_library_password_salt;
    }

    internal void SetStoredPassword(string value)
    {
        this._new_library_password_salt = value;
    }

    /// <summary>
    /// Returns the new password as typed. It is meaningful only after CheckInput has passed.
    /// </summary>
    internal string GetNewPassword()
    {
        return this._txtNewPassword.Text;
    }
}
