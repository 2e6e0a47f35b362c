/// <summary>
/// 上限、下限設定画面
/// </summary>
partial class TreeSelectionForm
{
    /// <summary>
    /// 区分
    /// </summary>
    private int selectedIndex;

    /// <summary>
    /// 境界値1-上段
    /// </summary>
    private string lowerBound;

    /// <summary>
    /// 境界値2-上段
    /// </summary>
    private string middleBound;

    /// <summary>
    /// 境界値3-上段
    /// </summary>
    private string upperBound;

    /// <summary>
    /// 境界値1-下段
    /// </summary>
    private string altLowerBound;

    /// <summary>
    /// 境界値2-下段
    /// </summary>
    private string altMiddleBound;

    /// <summary>
    /// 境界値3-下段
    /// </summary>
    private string altUpperBound;

    /// <summary>
    /// 計算結果のデータ
    /// </summary>
    private System.Data.DataTable table;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Visualize用コントロール
    /// </summary>
    private ViewSwitcher atVisualize;

    /// <summary>
    /// 色付きフォルダツリー左
    /// </summary>
    private DataTreeView masterTree;

    /// <summary>
    /// 色付きフォルダリスト左
    /// </summary>
    private System.Windows.Forms.Label masterLabel;

    /// <summary>
    /// 色付きフォルダリスト右
    /// </summary>
    private System.Windows.Forms.Label boundsLabel;

    /// <summary>
    /// 色付きフォルダツリー右
    /// </summary>
    private DataTreeView boundsTree;

    /// <summary>
    /// 実行ボタン
    /// </summary>
    private System.Windows.Forms.Button executeButton;

    /// <summary>
    /// アイコン
    /// </summary>
    private System.Windows.Forms.ImageList folderImages;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region コード エディタで生成されたコード

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeSelectionForm));
        this.atVisualize = new ViewSwitcher();
        this.masterTree = new DataTreeView();
        this.masterLabel = new System.Windows.Forms.Label();
        this.boundsLabel = new System.Windows.Forms.Label();
        this.boundsTree = new DataTreeView();
        this.executeButton = new System.Windows.Forms.Button();
        this.folderImages = new System.Windows.Forms.ImageList(this.components);
        this.SuspendLayout();

        this.cancelButton.Location = new System.Drawing.Point(560, 232);
        this.cancelButton.TabIndex = 8;

        this.okButton.Location = new System.Drawing.Point(8, 232);
        this.okButton.Size = new System.Drawing.Size(132, 28);
        this.okButton.TabIndex = 7;
        this.okButton.Text = "閉じる";

        this.separatorLabel.Location = new System.Drawing.Point(4, 224);
        this.separatorLabel.Size = new System.Drawing.Size(640, 2);
        this.separatorLabel.TabIndex = 6;

        this.atVisualize.Location = new System.Drawing.Point(148, 4);
        this.atVisualize.Name = "atVisualize";
        this.atVisualize.Size = new System.Drawing.Size(356, 176);
        this.atVisualize.TabIndex = 2;

        this.masterTree.FullRowSelect = true;
        this.masterTree.HideSelection = false;
        this.masterTree.LabelEdit = true;
        this.masterTree.Location = new System.Drawing.Point(8, 28);
        this.masterTree.Name = "tb";
        this.masterTree.ShowLines = false;
        this.masterTree.ShowRootLines = false;
        this.masterTree.Size = new System.Drawing.Size(132, 188);
        this.masterTree.TabIndex = 1;

        this.masterLabel.Location = new System.Drawing.Point(8, 4);
        this.masterLabel.Name = "label1";
        this.masterLabel.Size = new System.Drawing.Size(132, 24);
        this.masterLabel.TabIndex = 0;
        this.masterLabel.Text = "マスタフォルダ";
        this.masterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.boundsLabel.Location = new System.Drawing.Point(508, 4);
        this.boundsLabel.Name = "label2";
        this.boundsLabel.Size = new System.Drawing.Size(132, 24);
        this.boundsLabel.TabIndex = 4;
        this.boundsLabel.Text = "上限、下限フォルダ";
        this.boundsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.boundsTree.FullRowSelect = true;
        this.boundsTree.HideSelection = false;
        this.boundsTree.LabelEdit = true;
        this.boundsTree.Location = new System.Drawing.Point(508, 28);
        this.boundsTree.Name = "tb";
        this.boundsTree.ShowLines = false;
        this.boundsTree.ShowRootLines = false;
        this.boundsTree.Size = new System.Drawing.Size(132, 188);
        this.boundsTree.TabIndex = 5;

        this.executeButton.Location = new System.Drawing.Point(144, 188);
        this.executeButton.Name = "n1";
        this.executeButton.Size = new System.Drawing.Size(360, 28);
        this.executeButton.TabIndex = 3;
        this.executeButton.Text = "計算実行";
        this.executeButton.UseVisualStyleBackColor = true;

        this.folderImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("im.ImageStream")));
        this.folderImages.TransparentColor = System.Drawing.Color.Transparent;
        this.folderImages.Images.SetKeyName(0, "folder.ico");
        this.folderImages.Images.SetKeyName(1, "black_folder.ico");
        this.folderImages.Images.SetKeyName(2, "red_folder.ico");
        this.folderImages.Images.SetKeyName(3, "blue_folder.ico");
        this.folderImages.Images.SetKeyName(4, "yellow_folder.ico");
        this.folderImages.Images.SetKeyName(5, "green_folder.ico");

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(648, 268);
        this.Controls.Add(this.executeButton);
        this.Controls.Add(this.boundsLabel);
        this.Controls.Add(this.boundsTree);
        this.Controls.Add(this.masterLabel);
        this.Controls.Add(this.atVisualize);
        this.Controls.Add(this.masterTree);
        this.Name = "TreeSelectionForm";
        this.Text = "Performance setup";

        this.Controls.SetChildIndex(this.masterTree, 0);
        this.Controls.SetChildIndex(this.atVisualize, 0);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.separatorLabel, 0);
        this.Controls.SetChildIndex(this.masterLabel, 0);
        this.Controls.SetChildIndex(this.boundsTree, 0);
        this.Controls.SetChildIndex(this.boundsLabel, 0);
        this.Controls.SetChildIndex(this.executeButton, 0);
        this.ResumeLayout(false);
    }

    #endregion
}
