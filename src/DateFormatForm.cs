/*
 * Lets the user pick or type a date format pattern and previews it on a chosen date before
 * confirming. Load fills tb_Style with preset patterns and selects the first one. Every change to
 * the date, the selection or the typed text re-renders lbl_Result through SetResultLabel, which
 * keeps okButton enabled only while the pattern renders. Callers read the outcome through
 * GetSelectedDate, GetSelectedItemText and GetDisplayedText, each of which refreshes its backing
 * field from the control at the time of the call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// 年月日フォーマットダイアログ
/// </summary>
public sealed class DateFormatForm : BaseForm4
{
	// 必要なデザイナ変数。
	private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox tb_Style;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lbl_Result;
    private System.Windows.Forms.DateTimePicker _DateTimePicker;
    private System.Windows.Forms.Label label2;

    /// <summary>
    /// Each getter overwrites these fields from the controls, so a field holds only the value most
    /// recently read or set.
    /// </summary>
    private DateTime selectedDate;
    private string selectedItemText;
    private string displayedText;
	
	/// <summary>
	/// 構築子
	/// </summary>
	public DateFormatForm()
	{
		InitializeComponent();
        // Keeps the dialog above other windows.
        this.TopMost = true;
        this.lbl_Result.Dock = DockStyle.Fill;

        this.Load += new EventHandler(DateFormatForm_Load);
        this.tb_Style.SelectedIndexChanged += new EventHandler(tb_Style_SelectedIndexChanged);
        // Handling both TextChanged and SelectedIndexChanged makes typed patterns preview as well
        // as picked ones.
        this.tb_Style.TextChanged += new EventHandler(tb_Style_TextChanged);
        this._DateTimePicker.ValueChanged += new EventHandler(_DateTimePicker_ValueChanged);
        this.panel1.BackColor = Color.LightSlateGray;
	}

	/// <summary>
	/// 事後に残りのリソースをクリーンアップする。
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

    #region "デザインフォームが自動生成するコード"
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。 
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.tb_Style = new System.Windows.Forms.ComboBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.panel1 = new System.Windows.Forms.Panel();
        this.lbl_Result = new System.Windows.Forms.Label();
        this._DateTimePicker = new System.Windows.Forms.DateTimePicker();
        this.label2 = new System.Windows.Forms.Label();
        this.groupBox1.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(204, 196);
        this.cancelButton.TabIndex = 7;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(8, 196);
        this.okButton.TabIndex = 6;
        // 
        // separatorLabel
        // 
        this.separatorLabel.Location = new System.Drawing.Point(4, 188);
        this.separatorLabel.TabIndex = 5;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 48);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(108, 20);
        this.label1.TabIndex = 2;
        this.label1.Text = "変換形式";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tb_Style
        // 
        this.tb_Style.FormattingEnabled = true;
        this.tb_Style.Location = new System.Drawing.Point(8, 68);
        this.tb_Style.Name = "tb_Style";
        this.tb_Style.Size = new System.Drawing.Size(272, 20);
        this.tb_Style.TabIndex = 3;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.panel1);
        this.groupBox1.Location = new System.Drawing.Point(12, 100);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(264, 80);
        this.groupBox1.TabIndex = 4;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "検証用";
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.Color.LightSlateGray;
        this.panel1.Controls.Add(this.lbl_Result);
        this.panel1.Location = new System.Drawing.Point(12, 24);
        this.panel1.Name = "panel1";
        this.panel1.Padding = new System.Windows.Forms.Padding(1);
        this.panel1.Size = new System.Drawing.Size(240, 44);
        this.panel1.TabIndex = 0;
        // 
        // lbl_Result
        // 
        this.lbl_Result.BackColor = System.Drawing.Color.White;
        this.lbl_Result.Location = new System.Drawing.Point(12, 8);
        this.lbl_Result.Name = "lbl_Result";
        this.lbl_Result.Size = new System.Drawing.Size(116, 30);
        this.lbl_Result.TabIndex = 0;
        this.lbl_Result.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // _DateTimePicker
        // 
        this._DateTimePicker.CustomFormat = "yyyy/M/d";
        this._DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this._DateTimePicker.Location = new System.Drawing.Point(8, 24);
        this._DateTimePicker.Name = "_DateTimePicker";
        this._DateTimePicker.Size = new System.Drawing.Size(272, 19);
        this._DateTimePicker.TabIndex = 1;
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(8, 4);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(108, 20);
        this.label2.TabIndex = 0;
        this.label2.Text = "日付";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // DateFormatForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 232);
        this.Controls.Add(this._DateTimePicker);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.tb_Style);
        this.Controls.Add(this.label1);
        this.Name = "DateFormatForm";
        this.Text = "年月日フォーマット";
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.separatorLabel, 0);
        this.Controls.SetChildIndex(this.label1, 0);
        this.Controls.SetChildIndex(this.tb_Style, 0);
        this.Controls.SetChildIndex(this.groupBox1, 0);
        this.Controls.SetChildIndex(this.label2, 0);
        this.Controls.SetChildIndex(this._DateTimePicker, 0);
        this.groupBox1.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    internal DateTime GetSelectedDate()
    {
        selectedDate = this._DateTimePicker.Value;
        return selectedDate;
    }

    internal void SetSelectedDate(DateTime value)
    {
        selectedDate = value;
        // Setting Value raises ValueChanged when the date differs, which refreshes the preview.
        this._DateTimePicker.Value = selectedDate;
    }

    internal string GetSelectedItemText()
    {
        selectedItemText = this.tb_Style.Text;
        return selectedItemText;
    }

    internal void SetSelectedItemText(string value)
    {
        // Only the field changes here; tb_Style keeps its text, and the next call to
        // GetSelectedItemText overwrites the field.
        selectedItemText = value;
    }

    internal string GetDisplayedText()
    {
        displayedText = this.lbl_Result.Text;
        return displayedText;
    }

    void _DateTimePicker_ValueChanged(object sender, EventArgs e)
    {
        SetResultLabel();
    }

    void DateFormatForm_Load(Object sender, EventArgs e)
    {
        // Design-time loads skip filling the list.
        if (this.DesignMode) { return; }

        //コンボボックスにアイテムを追加
        this.tb_Style.Items.Clear();
        // Each pattern is passed unchanged to DateTime.ToString, so quoted parts such as '年' come
        // out literally, and letters that are not format specifiers are copied as they stand.
        this.tb_Style.Items.Add(@"yy/MM/dd");
        this.tb_Style.Items.Add(@"yy-MM-dd");
        this.tb_Style.Items.Add(@"yyyy'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"yyyy'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"ggy'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"ggy'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"YY/M/d");
        this.tb_Style.Items.Add(@"YY/MM/dd");
        this.tb_Style.Items.Add(@"YY-M-d");
        this.tb_Style.Items.Add(@"yyyy/M/d");
        this.tb_Style.Items.Add(@"YYYY");
        this.tb_Style.Items.Add(@"YYYY/M/d");
        this.tb_Style.Items.Add(@"YYYY/MM/dd");
        this.tb_Style.Items.Add(@"YYYY-M-d");
        this.tb_Style.Items.Add(@"YYYY-MM-dd");
        this.tb_Style.Items.Add(@"OOYY/M/d");
        this.tb_Style.Items.Add(@"OOYY/MM/dd");
        this.tb_Style.Items.Add(@"OOYY-M-d");
        this.tb_Style.Items.Add(@"OOYY-MM-dd");
        this.tb_Style.Items.Add(@"SSYY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"SSYY'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"HHYY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"HHYY'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"令和YY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"令和YY'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"平成YY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"平成YY'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"昭和YY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"昭和YY'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"大正YY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"大正YY'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"明治YY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"明治YY'年'MM'月'dd'日'");
        this.tb_Style.Items.Add(@"神武YY'年'M'月'd'日'");
        this.tb_Style.Items.Add(@"神武YY'年'MM'月'dd'日'");

        // Selecting index 0 raises SelectedIndexChanged, and the explicit call below renders the
        // preview again regardless.
        this.tb_Style.SelectedIndex = 0;

        SetResultLabel();
    }

    void tb_Style_TextChanged(object sender, EventArgs e)
    {
        SetResultLabel();
    }

    void tb_Style_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetResultLabel();
    }

    private void SetResultLabel()
    {
        try
        {
            string format = this.tb_Style.Text;
            // Formatting uses the current culture, so era output such as gg follows that culture's
            // calendar; a pattern that ToString rejects throws and ends in the catch.
            string text = this._DateTimePicker.Value.ToString(format);
            this.lbl_Result.Text = text;
            // Enabling here on every successful render undoes a disable left by an earlier bad
            // pattern.
            this.okButton.Enabled = true;
        }
        catch
        {
            // Any failure keeps the previous preview text and disables okButton until a pattern
            // renders again.
            ErrorReporter.ShowWarning(this, "不正なフォーマット書式です");
            this.okButton.Enabled = false;
        }
    }
}
