using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// ヘルプ/利用規約の画面。アセンブリの製品名、バージョン、著作権と説明の属性を
/// 読み取り専用のテキストで表示する。表示するだけで、結果は返さない。
/// </summary>
internal sealed class m : Form
{
    private System.ComponentModel.IContainer components;
    private TextBox termsTextBox;
    private Button closeButton;

    public m()
    {
        this.InitializeComponent();

        this.Text = NumberFormats.bld;
        this.termsTextBox.Text = BuildTermsText();
        this.termsTextBox.Select(0, 0);
    }

    /// <summary>
    /// アセンブリの属性から表示する文章を組み立てる。無い属性の行は出さない。
    /// </summary>
    private static string BuildTermsText()
    {
        Assembly assembly = Assembly.GetExecutingAssembly();
        StringBuilder text = new StringBuilder();

        AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
        text.AppendLine(product != null && product.Product.Length != 0 ? product.Product : NumberFormats.bld);
        text.AppendLine(assembly.GetName().Version.ToString());

        AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
        if (copyright != null && copyright.Copyright.Length != 0)
        {
            text.AppendLine();
            text.AppendLine(copyright.Copyright);
        }

        AssemblyDescriptionAttribute description = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute));
        if (description != null && description.Description.Length != 0)
        {
            text.AppendLine();
            text.AppendLine(description.Description);
        }

        return text.ToString();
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
        this.termsTextBox = new TextBox();
        this.closeButton = new Button();
        this.SuspendLayout();
        // 
        // termsTextBox
        // 
        this.termsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.termsTextBox.BackColor = SystemColors.Window;
        this.termsTextBox.Location = new Point(12, 12);
        this.termsTextBox.Multiline = true;
        this.termsTextBox.Name = "termsTextBox";
        this.termsTextBox.ReadOnly = true;
        this.termsTextBox.ScrollBars = ScrollBars.Vertical;
        this.termsTextBox.Size = new Size(396, 236);
        this.termsTextBox.TabIndex = 1;
        // 
        // closeButton
        // 
        this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.closeButton.DialogResult = DialogResult.OK;
        this.closeButton.Location = new Point(328, 258);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new Size(80, 28);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = "閉じる";
        this.closeButton.UseVisualStyleBackColor = true;
        // 
        // m
        // 
        this.AcceptButton = this.closeButton;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(420, 298);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.termsTextBox);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "m";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
