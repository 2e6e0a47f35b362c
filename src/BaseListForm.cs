using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 一覧から 1 件を選ぶダイアログの基底クラス。
/// listView が一覧、RefreshList() が一覧の更新(読込時に呼ばれる)、CheckInput() が OK 時の選択処理。
/// </summary>
public class BaseListForm : BaseForm4
{
    #region [ feilds ]
    private IContainer components;
    /// <summary>選択一覧。</summary>
    protected ItemListView listView;
    #endregion

    #region [ constractor ]
    public BaseListForm()
    {
        this.InitializeComponent();
    }
    #endregion

    #region [ overides ]
    /// <summary>
    /// The list is filled once the tables handed in before showing are in place.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.RefreshList();
    }

    /// <summary>
    /// リストの更新。サブクラスが一覧を作り直す。
    /// </summary>
    protected virtual void RefreshList()
    {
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
        this.listView = new ItemListView();
        this.SuspendLayout();
        // 
        // listView
        // 
        this.listView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.listView.FullRowSelect = true;
        this.listView.HideSelection = false;
        this.listView.Location = new System.Drawing.Point(8, 8);
        this.listView.MultiSelect = false;
        this.listView.Name = "listView";
        this.listView.Size = new System.Drawing.Size(276, 206);
        this.listView.TabIndex = 0;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = System.Windows.Forms.View.Details;
        // 
        // BaseListForm
        // 
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.listView);
        this.Name = "BaseListForm";
        this.Text = "BaseListForm";
        this.Controls.SetChildIndex(this.listView, 0);
        this.ResumeLayout(false);
    }
    #endregion
}
