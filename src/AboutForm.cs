/*
 * Fills a fixed-size dialog with text read from the executing assembly's custom attributes and
 * opens two link labels through ErrorReporter.OpenWithShell. The constructor must call
 * InitializeComponent first, because every label it writes to is created there. Each attribute
 * getter reflects over the assembly on every call and takes the first matching attribute. Only the
 * title falls back to the executable's file name; the other getters fall back to an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// AboutForm
/// </summary>
internal sealed class AboutForm : Form {
    private IContainer components;
    private Button buttonClose;
    private Panel panelBackground;
    private Label labelCompanyName;
    private Label labelCopyright;
    private Label labelVersion;
    private Label labelProductName;
    private LinkLabel linkLabelUrl;
    private LinkLabel linkLabelMail;

    public AboutForm() {
        this.InitializeComponent();

        // The assembly title is passed to Constants.titleTemplate as format argument 0.
        this.Text = String.Format(Constants.titleTemplate, GetAssemblyTitle());
        this.labelProductName.Text = GetProduct();
        this.labelVersion.Text = String.Format(Constants.versionTemplate, GetVersion());
        this.labelCopyright.Text = GetCopyright();
        this.labelCompanyName.Text = GetCompany();

        // Zero width is applied on top of the Visible = false that InitializeComponent already
        // gives these three controls.
        this.labelCompanyName.Width = 0;
        this.labelProductName.Width = 0;
        this.buttonClose.Width = 0;
    }

    public string GetAssemblyTitle() {
        // Assembly のすべてのカスタム属性を取得する
        object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().
            GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
        // The attribute title is used only if the attribute exists and its Title is not the empty
        // string; otherwise control falls through to the file-name fallback below.
        if (0 < attributes.Length) {
            // 取得した属性から Title 属性の情報を取得する
            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
            if (titleAttribute.Title != "") {
                // Title があれば、それを返す
                return titleAttribute.Title;
            }
        }
        // 無ければ、実行ファイルの名称を返して終了する
        return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
    }

    /// <summary>
    /// バージョン
    /// </summary>
    public string GetVersion() {
        string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        if (version.EndsWith(".0")) {
            version = version.Substring(0, version.Length - 2);
        }
        return version;
    }

    /// <summary>
    /// アセンブリに関連付けられている詳細な説明を取得します。
    /// </summary>
    public string GetDescription() {
        // Assembly のすべてのカスタム属性を取得する
        object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().
            GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
        // When the assembly has no description attribute this returns an empty string rather than
        // null, and GetProduct, GetCopyright and GetCompany follow the same rule.
        if (attributes.Length == 0) {
            return "";
        }
        return ((AssemblyDescriptionAttribute)attributes[0]).Description;
    }

    /// <summary>
    /// アセンブリがどの製品の一部であるかを取得します。
    /// </summary>
    public string GetProduct() {
        // Assembly のすべてのカスタム属性を取得する
        object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().
            GetCustomAttributes(typeof(AssemblyProductAttribute), false);
        if (attributes.Length == 0) {
            return "";
        }
        return ((AssemblyProductAttribute)attributes[0]).Product;
    }

    /// <summary>
    /// アセンブリに関連するすべての著作権情報を取得します。
    /// </summary>
    public string GetCopyright() {
        // Assembly のすべてのカスタム属性を取得する
        object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().
            GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
        if (attributes.Length == 0) {
            return "";
        }
        return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
    }

    /// <summary>
    /// アセンブリに関連付けられている会社の名前を取得します。
    /// </summary>
    public string GetCompany() {
        // Assembly のすべてのカスタム属性を取得する
        object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().
            GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
        if (attributes.Length == 0) {
            return "";
        }
        return ((AssemblyCompanyAttribute)attributes[0]).Company;
    }

    private void linkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // The link text itself is handed to the desktop's opener, which opens it with the default handler.
        ErrorReporter.OpenWithShell(this.linkLabelUrl.Text);
    }

    private void linkMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // The address is prefixed with Constants.mailLink before being handed to the desktop's opener.
        ErrorReporter.OpenWithShell(Constants.mailLink + this.linkLabelMail.Text);
    }

    protected override void Dispose(bool disposing) {
        // The component container is released only on an explicit Dispose, not from a finalizer,
        // and only if one exists.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The controls get absolute positions on a 391 by 261 background panel that fills the form.
    /// The background image is loaded from the form's resources, and the hidden OK button is the
    /// AcceptButton and closes the dialog with DialogResult.Cancel.
    /// </summary>
    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
        this.buttonClose = new Button();
        this.panelBackground = new Panel();
        this.linkLabelMail = new LinkLabel();
        this.labelCopyright = new Label();
        this.labelProductName = new Label();
        this.linkLabelUrl = new LinkLabel();
        this.labelCompanyName = new Label();
        this.labelVersion = new Label();
        this.panelBackground.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonClose
        // 
        this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonClose.DialogResult = DialogResult.Cancel;
        this.buttonClose.Location = new Point(16, 116);
        this.buttonClose.Name = "buttonClose";
        this.buttonClose.Size = new Size(32, 24);
        this.buttonClose.TabIndex = 1;
        this.buttonClose.Text = "OK";
        this.buttonClose.Visible = false;
        // 
        // panelBackground
        // 
        this.panelBackground.BackgroundImage = ((Image)(resources.GetObject("panelBackground.BackgroundImage")));
        this.panelBackground.BackgroundImageLayout = ImageLayout.Stretch;
        this.panelBackground.Controls.Add(this.buttonClose);
        this.panelBackground.Controls.Add(this.linkLabelMail);
        this.panelBackground.Controls.Add(this.labelCopyright);
        this.panelBackground.Controls.Add(this.labelProductName);
        this.panelBackground.Controls.Add(this.linkLabelUrl);
        this.panelBackground.Controls.Add(this.labelCompanyName);
        this.panelBackground.Controls.Add(this.labelVersion);
        this.panelBackground.Dock = DockStyle.Fill;
        this.panelBackground.Location = new Point(0, 0);
        this.panelBackground.Name = "panelBackground";
        this.panelBackground.Size = new Size(391, 261);
        this.panelBackground.TabIndex = 0;
        // 
        // linkLabelMail
        // 
        this.linkLabelMail.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.linkLabelMail.BackColor = Color.Transparent;
        this.linkLabelMail.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.linkLabelMail.Location = new Point(243, 234);
        this.linkLabelMail.Name = "linkLabelMail";
        this.linkLabelMail.Size = new Size(138, 16);
        this.linkLabelMail.TabIndex = 1;
        this.linkLabelMail.TabStop = true;
        this.linkLabelMail.Text = "support@vendor.example";
        this.linkLabelMail.TextAlign = ContentAlignment.MiddleRight;
        this.linkLabelMail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkMail_LinkClicked);
        // 
        // labelCopyright
        // 
        this.labelCopyright.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.labelCopyright.BackColor = Color.Transparent;
        this.labelCopyright.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.labelCopyright.Location = new Point(12, 234);
        this.labelCopyright.Name = "labelCopyright";
        this.labelCopyright.Size = new Size(227, 16);
        this.labelCopyright.TabIndex = 0;
        this.labelCopyright.Text = "Copyright";
        this.labelCopyright.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelProductName
        // 
        this.labelProductName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.labelProductName.BackColor = Color.Transparent;
        this.labelProductName.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.labelProductName.Location = new Point(16, 92);
        this.labelProductName.Name = "labelProductName";
        this.labelProductName.Size = new Size(103, 16);
        this.labelProductName.TabIndex = 4;
        this.labelProductName.Text = "Product";
        this.labelProductName.TextAlign = ContentAlignment.MiddleLeft;
        this.labelProductName.Visible = false;
        // 
        // linkLabelUrl
        // 
        this.linkLabelUrl.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.linkLabelUrl.BackColor = Color.Transparent;
        this.linkLabelUrl.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.linkLabelUrl.Location = new Point(243, 217);
        this.linkLabelUrl.Name = "linkLabelUrl";
        this.linkLabelUrl.Size = new Size(138, 16);
        this.linkLabelUrl.TabIndex = 0;
        this.linkLabelUrl.TabStop = true;
        this.linkLabelUrl.Text = "https://www.vendor.example/";
        this.linkLabelUrl.TextAlign = ContentAlignment.MiddleRight;
        // Mono lays a link wider than its label outside the label, where it can be neither seen nor clicked; cut short it stays.
        this.linkLabelUrl.AutoEllipsis = true;
        this.linkLabelUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkUrl_LinkClicked);
        // 
        // labelCompanyName
        // 
        this.labelCompanyName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.labelCompanyName.BackColor = Color.Transparent;
        this.labelCompanyName.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.labelCompanyName.Location = new Point(16, 72);
        this.labelCompanyName.Name = "labelCompanyName";
        this.labelCompanyName.Size = new Size(103, 16);
        this.labelCompanyName.TabIndex = 3;
        this.labelCompanyName.Text = "Company";
        this.labelCompanyName.TextAlign = ContentAlignment.MiddleLeft;
        this.labelCompanyName.Visible = false;
        // 
        // labelVersion
        // 
        this.labelVersion.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.labelVersion.BackColor = Color.Transparent;
        this.labelVersion.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.labelVersion.Location = new Point(293, 76);
        this.labelVersion.Name = "labelVersion";
        this.labelVersion.Size = new Size(84, 16);
        this.labelVersion.TabIndex = 2;
        this.labelVersion.Text = "Version";
        this.labelVersion.TextAlign = ContentAlignment.MiddleRight;
        // 
        // AboutForm
        // 
        this.AcceptButton = this.buttonClose;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(391, 261);
        this.Controls.Add(this.panelBackground);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AboutForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "AboutForm";
        this.panelBackground.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
