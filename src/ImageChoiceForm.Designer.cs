#pragma warning disable 1591,612,108

public sealed partial class ImageChoiceForm
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.RadioButton createNewRadioButton;
	private System.Windows.Forms.RadioButton modifyCurrentRadioButton;
	private System.Windows.Forms.ImageList dialogImageList;
	private System.Windows.Forms.ImageList checkBoxImageList;
	private System.Windows.Forms.Panel operationPanel;
	private System.Windows.Forms.Label selectModeLabel;

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageChoiceForm));
		this.createNewRadioButton = new System.Windows.Forms.RadioButton();
		this.dialogImageList = new System.Windows.Forms.ImageList(this.components);
		this.modifyCurrentRadioButton = new System.Windows.Forms.RadioButton();
		this.checkBoxImageList = new System.Windows.Forms.ImageList(this.components);
		this.operationPanel = new System.Windows.Forms.Panel();
		this.selectModeLabel = new System.Windows.Forms.Label();
		this.HeaderPanel.SuspendLayout();
		this.FooterPanel.SuspendLayout();
		this.operationPanel.SuspendLayout();
		this.SuspendLayout();
		this.CancelButton.Visible = false;
		this.OkButton.Location = new System.Drawing.Point(204, 10);
		this.OkButton.TabIndex = 0;
		this.HeaderPanel.TabIndex = 0;
		this.FooterPanel.Location = new System.Drawing.Point(0, 166);
		this.FooterPanel.TabIndex = 2;
		this.IconPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aklctyybj6621da997f9beeebbeafeb4341cd4f2")));
		this.IconPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.IconPanel.TabIndex = 0;
		this.TitleLabel.TabIndex = 1;
		this.TitleLabel.Text = "Please select edit operation mode.";
		this.createNewRadioButton.ImageKey = "RadioButton_Unselect_60";
		this.createNewRadioButton.ImageList = this.dialogImageList;
		this.createNewRadioButton.Location = new System.Drawing.Point(68, 72);
		this.createNewRadioButton.Name = "rbEditOperationCreateNew";
		this.createNewRadioButton.Size = new System.Drawing.Size(156, 24);
		this.createNewRadioButton.TabIndex = 2;
		this.createNewRadioButton.TabStop = true;
		this.createNewRadioButton.Text = "Create new document";
		this.createNewRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.createNewRadioButton.UseVisualStyleBackColor = true;
		this.dialogImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("$this.ImageStream")));
		this.dialogImageList.TransparentColor = System.Drawing.Color.Transparent;
		this.dialogImageList.Images.SetKeyName(0, "CheckBox_Unselect_60");
		this.dialogImageList.Images.SetKeyName(1, "RadioButton_Select_60");
		this.dialogImageList.Images.SetKeyName(2, "RadioButton_Unselect_60");
		this.modifyCurrentRadioButton.ImageKey = "RadioButton_Select_60";
		this.modifyCurrentRadioButton.ImageList = this.dialogImageList;
		this.modifyCurrentRadioButton.Location = new System.Drawing.Point(68, 40);
		this.modifyCurrentRadioButton.Name = "rbEditOperationModifyCurrent";
		this.modifyCurrentRadioButton.Size = new System.Drawing.Size(156, 24);
		this.modifyCurrentRadioButton.TabIndex = 1;
		this.modifyCurrentRadioButton.TabStop = true;
		this.modifyCurrentRadioButton.Text = "Modify current document";
		this.modifyCurrentRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.modifyCurrentRadioButton.UseVisualStyleBackColor = true;
		this.checkBoxImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("$this.ImageStream1")));
		this.checkBoxImageList.TransparentColor = System.Drawing.Color.Transparent;
		this.checkBoxImageList.Images.SetKeyName(0, "CheckBox_Unselect_60");
		this.checkBoxImageList.Images.SetKeyName(1, "RadioButton_Select_60");
		this.checkBoxImageList.Images.SetKeyName(2, "RadioButton_Unselect_60");
		this.operationPanel.BackColor = System.Drawing.Color.White;
		this.operationPanel.Controls.Add(this.selectModeLabel);
		this.operationPanel.Controls.Add(this.modifyCurrentRadioButton);
		this.operationPanel.Controls.Add(this.createNewRadioButton);
		this.operationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.operationPanel.Location = new System.Drawing.Point(0, 48);
		this.operationPanel.Name = "_pEditOperation";
		this.operationPanel.Size = new System.Drawing.Size(292, 118);
		this.operationPanel.TabIndex = 1;
		this.selectModeLabel.Location = new System.Drawing.Point(20, 12);
		this.selectModeLabel.Name = "_llSelectMode";
		this.selectModeLabel.Size = new System.Drawing.Size(252, 16);
		this.selectModeLabel.TabIndex = 0;
		this.selectModeLabel.Text = "Please specify operation that you want to do:";
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(292, 214);
		this.Controls.Add(this.operationPanel);
		this.Name = "DialogNewOperationMode";
		this.Text = "New Document Operation Mode";
		this.Controls.SetChildIndex(this.FooterPanel, 0);
		this.Controls.SetChildIndex(this.HeaderPanel, 0);
		this.Controls.SetChildIndex(this.operationPanel, 0);
		this.HeaderPanel.ResumeLayout(false);
		this.FooterPanel.ResumeLayout(false);
		this.operationPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
