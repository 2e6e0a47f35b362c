/*
 * Maps one settings row onto three controls. OnLoad reads the value, flag and text columns through
 * the BaseForm2 accessors. The OK handler writes all three back before setting DialogResult.
 * Cancel closes through its own DialogResult and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 表示項目の設定画面。MainForm2 が設定の画像表 (GXMLD_SETTING_IMAGE) を CurrentTable で渡し、
/// この画面はその 1 行目を BaseForm2 の GetString/GetBool/SetValue で読み書きする。
/// 編集するのは表示モード (ImageChoiceForm と同じ二択、文字列の "1"/"2")、前回のファイルを開くときの
/// 確認を省くフラグ、ツール/アドレスを開くで使うアドレスの 3 つ。OK で書き戻し、キャンセルでは何も変えない。
/// </summary>
internal sealed class ViewOptionsDialog : BaseForm2
{
    private System.ComponentModel.IContainer components;
    private GroupBox modeGroupBox;
    private RadioButton primaryRadioButton;
    private RadioButton secondaryRadioButton;
    private CheckBox skipConfirmCheckBox;
    private Label addressLabel;
    private TextBox addressTextBox;
    private Button okButton;
    private Button cancelButton;

    public ViewOptionsDialog()
    {
        this.InitializeComponent();

        this.Text = NumberFormats.ProgramTitle;
        this.okButton.Click += new EventHandler(this.OnOkClick);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // The value is stored as the text of the ViewMode number, as ChooseViewMode writes it.
        int mode = Convert.ToInt32(this.GetString(DataSetDefaults.ValueColumnName, ((int)ViewMode.Primary).ToString()));
        // Any stored number other than 2 checks the first button, so an unexpected value such as
        // "0" or "5" still leaves exactly one button checked.
        this.primaryRadioButton.Checked = (ViewMode)mode != ViewMode.Secondary;
        this.secondaryRadioButton.Checked = (ViewMode)mode == ViewMode.Secondary;
        this.skipConfirmCheckBox.Checked = this.GetBool(DataSetDefaults.FlagColumnName, false);
        this.addressTextBox.Text = this.GetString(DataSetDefaults.TextColumnName, string.Empty);
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        ViewMode mode = ViewMode.Primary;
        if (this.secondaryRadioButton.Checked)
        {
            mode = ViewMode.Secondary;
        }
        // The mode goes back as the text of its number, "1" or "2", the same form OnLoad parses;
        // the address is trimmed so that surrounding spaces are not stored.
        this.SetValue(DataSetDefaults.ValueColumnName, ((int)mode).ToString());
        this.SetValue(DataSetDefaults.FlagColumnName, this.skipConfirmCheckBox.Checked);
        this.SetValue(DataSetDefaults.TextColumnName, this.addressTextBox.Text.Trim());
        // Setting DialogResult closes the modal dialog; because okButton is the AcceptButton,
        // pressing Enter also ends up here.
        this.DialogResult = DialogResult.OK;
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
        this.modeGroupBox = new GroupBox();
        this.primaryRadioButton = new RadioButton();
        this.secondaryRadioButton = new RadioButton();
        this.skipConfirmCheckBox = new CheckBox();
        this.addressLabel = new Label();
        this.addressTextBox = new TextBox();
        this.okButton = new Button();
        this.cancelButton = new Button();
        this.modeGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // modeGroupBox
        // 
        this.modeGroupBox.Controls.Add(this.secondaryRadioButton);
        this.modeGroupBox.Controls.Add(this.primaryRadioButton);
        this.modeGroupBox.Location = new Point(8, 8);
        this.modeGroupBox.Name = "modeGroupBox";
        this.modeGroupBox.Size = new Size(276, 80);
        this.modeGroupBox.TabIndex = 0;
        this.modeGroupBox.TabStop = false;
        this.modeGroupBox.Text = "表示モード";
        // 
        // primaryRadioButton
        // 
        this.primaryRadioButton.Location = new Point(12, 20);
        this.primaryRadioButton.Name = "primaryRadioButton";
        this.primaryRadioButton.Size = new Size(252, 24);
        this.primaryRadioButton.TabIndex = 0;
        this.primaryRadioButton.TabStop = true;
        this.primaryRadioButton.Text = "Modify current document";
        this.primaryRadioButton.UseVisualStyleBackColor = true;
        // 
        // secondaryRadioButton
        // 
        this.secondaryRadioButton.Location = new Point(12, 48);
        this.secondaryRadioButton.Name = "secondaryRadioButton";
        this.secondaryRadioButton.Size = new Size(252, 24);
        this.secondaryRadioButton.TabIndex = 1;
        this.secondaryRadioButton.TabStop = true;
        this.secondaryRadioButton.Text = "Create new document";
        this.secondaryRadioButton.UseVisualStyleBackColor = true;
        // 
        // skipConfirmCheckBox
        // 
        this.skipConfirmCheckBox.Location = new Point(12, 96);
        this.skipConfirmCheckBox.Name = "skipConfirmCheckBox";
        this.skipConfirmCheckBox.Size = new Size(272, 36);
        this.skipConfirmCheckBox.TabIndex = 1;
        this.skipConfirmCheckBox.Text = "前回のファイルを確認せずに開く";
        this.skipConfirmCheckBox.UseVisualStyleBackColor = true;
        // 
        // addressLabel
        // 
        this.addressLabel.Location = new Point(12, 140);
        this.addressLabel.Name = "addressLabel";
        this.addressLabel.Size = new Size(272, 16);
        this.addressLabel.TabIndex = 2;
        this.addressLabel.Text = "アドレス";
        // 
        // addressTextBox
        // 
        this.addressTextBox.Location = new Point(12, 160);
        this.addressTextBox.Name = "addressTextBox";
        this.addressTextBox.Size = new Size(268, 19);
        this.addressTextBox.TabIndex = 3;
        // 
        // okButton
        // 
        this.okButton.Location = new Point(8, 226);
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(80, 28);
        this.okButton.TabIndex = 4;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // cancelButton
        // 
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(204, 226);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new Size(80, 28);
        this.cancelButton.TabIndex = 5;
        this.cancelButton.Text = "キャンセル";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // ViewOptionsDialog
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(292, 266);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.addressTextBox);
        this.Controls.Add(this.addressLabel);
        this.Controls.Add(this.skipConfirmCheckBox);
        this.Controls.Add(this.modeGroupBox);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ViewOptionsDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.modeGroupBox.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
