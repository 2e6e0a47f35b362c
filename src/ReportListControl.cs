/*
 * Shows two DataTables as grouped rows in a detail list view, with a toolbar and a column context
 * menu bound to that list. PopulateList clears the list, picks which table and group come first
 * from the ViewMode, and passes each table to Paint. Paint turns every row into twelve cells of
 * amounts and ratios, picks an image key and keeps the DataRow on the item. All list changes
 * happen between BeginUpdate and EndUpdate, so the view redraws once.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

/* 損益状況推移分析表(部門別)
 *
 *  |-----| Panel
 *        | @panSetting  
 *        | |----| ListView
 *        |      | @lvwList
 *        | |----| ToolStrip
 *        |      | @cmsLvwList
 * 
 */

public sealed class ReportListControl : UserControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panSetting;
    private ResultListView lvwList;
    private ListViewToolStrip cmsLvwList;
    private ListViewContextMenu cmsListColumn;
    private System.Windows.Forms.ImageList imgSmall;

    public ReportListControl()
    {
        InitializeComponent();

        this.panSetting.Dock = DockStyle.Fill;

        this.lvwList.Dock = DockStyle.Fill;
        // Twelve headers, matching the twelve cells each row gets in Paint; changing one side
        // without the other misaligns the data.
        lvwList.Columns.Add("科目・部門");
        lvwList.Columns.Add("今期実績");
        lvwList.Columns.Add("今期比率(%)");
        lvwList.Columns.Add("今期増減");
        lvwList.Columns.Add("前期実績");
        lvwList.Columns.Add("前期比率(%)");
        lvwList.Columns.Add("前期増減");
        lvwList.Columns.Add("今年度実績");
        lvwList.Columns.Add("本年度予算");
        lvwList.Columns.Add("今年度比率(%)");
        lvwList.Columns.Add("予算比率(%)");
        lvwList.Columns.Add("予算増減");
        // Starting at 1 leaves the label column left-aligned and right-aligns every numeric
        // column.
        for (int i = 1; i < this.lvwList.Columns.Count; i++)
        {
            ColumnHeader ch = this.lvwList.Columns[i];
            ch.TextAlign = HorizontalAlignment.Right;
        }
        lvwList.SmallImageList = this.imgSmall;
        lvwList.ContextMenuStrip = cmsListColumn;
        // InitializeComponent binds both helpers to null, so they are bound to the real list here,
        // after its columns are in place.
        cmsListColumn.SetListView(lvwList);
        cmsLvwList.SetListView(lvwList);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsPanel));
        this.panSetting = new System.Windows.Forms.Panel();
        this.lvwList = new ResultListView();
        this.cmsLvwList = new ListViewToolStrip();
        this.cmsListColumn = new ListViewContextMenu();
        this.imgSmall = new System.Windows.Forms.ImageList(this.components);
        this.panSetting.SuspendLayout();
        this.SuspendLayout();
        // 
        // panSetting
        // 
        this.panSetting.Controls.Add(this.lvwList);
        this.panSetting.Controls.Add(this.cmsLvwList);
        this.panSetting.Location = new System.Drawing.Point(4, 4);
        this.panSetting.Name = "panSetting";
        this.panSetting.Size = new System.Drawing.Size(480, 296);
        this.panSetting.TabIndex = 0;
        // 
        // lvwList
        // 
        this.lvwList.FullRowSelect = true;
        this.lvwList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lvwList.HideSelection = false;
        this.lvwList.Location = new System.Drawing.Point(4, 32);
        this.lvwList.SetMinimumColumnWidth(70);
        this.lvwList.MultiSelect = false;
        this.lvwList.Name = "lvwList";
        this.lvwList.Size = new System.Drawing.Size(152, 156);
        this.lvwList.TabIndex = 1;
        this.lvwList.UseCompatibleStateImageBehavior = false;
        this.lvwList.View = System.Windows.Forms.View.Details;
        // 
        // cmsLvwList
        // 
        this.cmsLvwList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.cmsLvwList.SetListView(null);
        this.cmsLvwList.Location = new System.Drawing.Point(0, 0);
        this.cmsLvwList.Name = "cmsLvwList";
        this.cmsLvwList.Size = new System.Drawing.Size(480, 25);
        this.cmsLvwList.TabIndex = 0;
        this.cmsLvwList.Text = "cmsLvwList";
        // 
        // cmsListColumn
        // 
        this.cmsListColumn.SetListView(null);
        this.cmsListColumn.Name = "cmsListColumn";
        this.cmsListColumn.Size = new System.Drawing.Size(150, 48);
        // 
        // imgSmall
        // 
        this.imgSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmall.ImageStream")));
        this.imgSmall.TransparentColor = System.Drawing.Color.Transparent;
        this.imgSmall.Images.SetKeyName(0, "none");
        this.imgSmall.Images.SetKeyName(1, "black");
        this.imgSmall.Images.SetKeyName(2, "red");
        this.imgSmall.Images.SetKeyName(3, "blue");
        // 
        // Pj32
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panSetting);
        this.Name = "Pj32";
        this.Size = new System.Drawing.Size(500, 309);
        this.panSetting.ResumeLayout(false);
        this.panSetting.PerformLayout();
        this.ResumeLayout(false);

    }
    /// <summary>
    /// cntKesn only decides which group is added and filled first: dtbKmbm always lands in the
    /// Primary group and dtbBmbm in the Secondary group.
    /// </summary>
    internal void PopulateList(ViewMode cntKesn, System.Data.DataTable dtbKmbm, System.Data.DataTable dtbBmbm)
    {
        try
        {
            // EndUpdate sits in finally, so the early return below and any exception still resume
            // drawing.
            lvwList.BeginUpdate();
            lvwList.Items.Clear();
            lvwList.Groups.Clear();

            // Items and groups are already cleared, so a null table leaves the list empty.
            if ((null == dtbKmbm) || (null == dtbBmbm))
                return;

            System.Data.DataTable dtbKmk, dtbBmk;
            ListViewGroup grpKmk, grpBmk;
            if (cntKesn == ViewMode.Primary)
            {
                dtbKmk = dtbKmbm;
                dtbBmk = dtbBmbm;
                grpKmk = lvwList.Groups.Add(ReportBuilder.CodeGroups.PrimaryCode, ReportBuilder.CodeGroups.PrimaryName);
                grpBmk = lvwList.Groups.Add(ReportBuilder.CodeGroups.SecondaryCode, ReportBuilder.CodeGroups.SecondaryName);
            }
            else
            {
                dtbKmk = dtbBmbm;
                dtbBmk = dtbKmbm;
                grpKmk = lvwList.Groups.Add(ReportBuilder.CodeGroups.SecondaryCode, ReportBuilder.CodeGroups.SecondaryName);
                grpBmk = lvwList.Groups.Add(ReportBuilder.CodeGroups.PrimaryCode, ReportBuilder.CodeGroups.PrimaryName);
            }

            Paint(dtbKmk, grpKmk);
            Paint(dtbBmk, grpBmk);

            ErrorReporter.SetColumnWidth(lvwList);
        }
        finally
        {
            lvwList.EndUpdate();
        }
    }

    /// <summary>
    /// Adds one item to grp for each row of dtb; each row needs the amount columns read below and a
    /// VPrint value convertible to bool.
    /// </summary>
    private void Paint(System.Data.DataTable dtb, ListViewGroup grp)
    {
        string tagKKmk = "";
        for (int irow = 0; irow < dtb.Rows.Count; irow++)
        {
            System.Data.DataRow dr = dtb.Rows[irow];
            string KamokuName = dr[tagKKmk].ToString();
            decimal decKON = ReportBuilder.ToDecimal(dr["ConsecutiveJissekiKingaku"]);
            decimal decKHN = ReportBuilder.ToDecimal(dr["ConsecutiveHikakuKingaku"]);
            decimal decKZO = ReportBuilder.ToDecimal(dr["ConsecutiveZogenKingaku"]);
            decimal decYJS = ReportBuilder.ToDecimal(dr["JissekiKingaku"]);
            decimal decHJS = ReportBuilder.ToDecimal(dr["PreJissekiKingaku"]);
            decimal decSJBN = ReportBuilder.ToDecimal(dr["SakuJissekiKingaku"]);
            // This ratio is taken only when the divisor is positive; zero or a negative divisor
            // leaves 0. Example: 300 over 200 gives 1.5, shown as "1.5".
            decimal decBJBN = 0M;
            if (0M < decSJBN)
                decBJBN = decYJS / decSJBN;
            // Here the check is only for non-zero, so a negative divisor still divides.
            decimal decBHBN = 0M;
            if (0M != decKON)
                decBHBN = decKHN / decKON;
            decimal decMTKJ = 0M;
            decimal decKNBN = 0M;
            decimal decYKBN = 0M;
            // The three values below share one divisor; when it is zero all three stay 0.
            if (0M != decSJBN)
            {
                decMTKJ = decKON / decSJBN;
                decKNBN = decKHN / decSJBN;
                decYKBN = decKZO / decSJBN;
            }
            string strKON = decKON.ToString(NumberFormats.keySEIJTxtBD) + "";
            string strKHN = decKHN.ToString(NumberFormats.keySEIJTxtBD) + "";
            string strKZO = decKZO.ToString(NumberFormats.keySEIJTxtBD) + "";


            string strYJS = decYJS.ToString() + "%";
            string strHJS = decHJS.ToString() + "%";
            string strSBN = decSJBN.ToString() + "%";
            string strKNBNBD = decBJBN.ToString("#0.0");
            string strYBNBD = decBHBN.ToString("#0.0");
            string strMTKJ = decMTKJ.ToString(NumberFormats.keySEIJTxtBD) + "";
            string strKNBN = decKNBN.ToString(NumberFormats.keySEIJTxtBD) + "";
            string strYKBN = decYKBN.ToString(NumberFormats.keySEIJTxtBD) + "";
            bool blnVPrint = System.Convert.ToBoolean(dr["VPrint"]);

            ListViewItem lvi = this.lvwList.AddItem(false, new string[] {
                    KamokuName ,strKON , strKHN , strKZO , strYJS , strHJS , strSBN ,
                    strKNBNBD ,strYBNBD ,strMTKJ ,strKNBN ,strYKBN });

            // Later checks override earlier ones: blue by default, none when VPrint is false, then
            // red for a positive change amount and black for a negative one, so the sign wins over
            // VPrint. With VPrint false and a change of 5 the key is red; with a change of 0 it
            // stays none.
            string currentImageKey = "blue";
            if (!blnVPrint)
            {
                currentImageKey = "none";
            }
            if (0 < decKZO)
            {
                currentImageKey = "red";
            }
            if (decKZO < 0)
            {
                currentImageKey = "black";
            }



            lvi.ImageKey = currentImageKey;
            // The source DataRow stays on the item, so code handling a selected item can reach its
            // full row.
            lvi.Tag = dr;
            lvi.Group = grp;
        }
    }
}
