using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class LookupBox
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupBox));
        this.panelTask = new System.Windows.Forms.Panel();
        this.buttonTaskSearch = new System.Windows.Forms.Button();
        this.comboBoxTaskGroup = new ImageComboBox();
        this.buttonTaskGroupContent = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.panelTask.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelTask
        // 
        this.panelTask.Controls.Add(this.buttonTaskSearch);
        this.panelTask.Controls.Add(this.comboBoxTaskGroup);
        this.panelTask.Controls.Add(this.buttonTaskGroupContent);
        this.panelTask.Location = new System.Drawing.Point(4, 4);
        this.panelTask.Name = "";
        this.panelTask.Size = new System.Drawing.Size(400, 28);
        this.panelTask.TabIndex = 0;
        // 
        // buttonTaskSearch
        // 
        this.buttonTaskSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonTaskSearch.Location = new System.Drawing.Point(372, 0);
        this.buttonTaskSearch.Name = "";
        this.buttonTaskSearch.Size = new System.Drawing.Size(28, 28);
        this.buttonTaskSearch.TabIndex = 3;
        this.buttonTaskSearch.UseVisualStyleBackColor = true;
        // 
        // comboBoxTaskGroup
        // 
        this.comboBoxTaskGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.comboBoxTaskGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxTaskGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxTaskGroup.FormattingEnabled = true;
        this.comboBoxTaskGroup.ItemHeight = 20;
        this.comboBoxTaskGroup.Location = new System.Drawing.Point(0, 1);
        this.comboBoxTaskGroup.Name = "";
        this.comboBoxTaskGroup.Size = new System.Drawing.Size(345, 26);
        this.comboBoxTaskGroup.TabIndex = 1;
        // 
        // buttonTaskGroupContent
        // 
        this.buttonTaskGroupContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonTaskGroupContent.Location = new System.Drawing.Point(345, 0);
        this.buttonTaskGroupContent.Name = "";
        this.buttonTaskGroupContent.Size = new System.Drawing.Size(28, 28);
        this.buttonTaskGroupContent.TabIndex = 2;
        this.buttonTaskGroupContent.UseVisualStyleBackColor = true;
        // 
        // imageList
        // 
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CmbMaterialClassification.ImageStream")));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, "edit");
        this.imageList.Images.SetKeyName(1, "search");
        // 
        // LookupBox
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelTask);
        this.Name = "";
        this.Size = new System.Drawing.Size(411, 61);
        this.panelTask.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelTask;
    private System.Windows.Forms.Button buttonTaskGroupContent;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ImageList imageList;
    private ImageComboBox comboBoxTaskGroup;
    private System.Windows.Forms.Button buttonTaskSearch;
}
