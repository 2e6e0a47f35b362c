/*
 * Shows twelve monthly rows for one year, built from the totals table, in a list, a chart and two
 * footer figures. A change of year in the combo box, or a call to SetCategoryColumn, goes through
 * RefreshTaishouShain(), which reads the selected year. RefreshTaishouShain(int) then asks
 * ReportBuilder for a per-month table and fills the list. It also builds a local table of the same
 * twelve months and hands that table to the chart and the footer. The totals table and both column
 * names are plain fields read on every refresh. Set the totals table and value column before the
 * category column, because only the category setter refreshes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#pragma warning disable 1591

/// <summary>
/// 月別集計表示コントロール
/// </summary>
public sealed class MonthlyTotalsView : UserControl
{
    #region デザイナ
    /// <summary>
    /// Owns the image list created in InitializeComponent and is disposed with the control.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlExpand;
    private ResultListView lsvTaishouShain;
    private System.Windows.Forms.Splitter splitter;
    private SectionHeader mnuLeft;
    private System.Windows.Forms.ColumnHeader columnHeadder1;
    private System.Windows.Forms.ColumnHeader columnHeadder2;
    private YearComboBox cmbNendo;
    private HeaderPanel footerWarikomi;
    private ListViewToolStrip tblKyryoo;
    private ListViewContextMenu context;
    private KeyValueRow kvrSougou;
    private KeyValueRow kvrNendoSougou;
    private System.Windows.Forms.ImageList imgTaishouShain;
    private TrendChart chtSoojiki;
    private System.Data.DataTable dtbKyryoo;
    private System.Data.DataTable dtbKojinkyryoo;
    private System.Data.DataTable dtbWarikomi;
    private System.String strTeigen;
    private System.String strYousiki;
    /// <summary>
    /// Cached copy of the side panel width; the getter re-reads it from the panel, so splitter
    /// drags are reflected.
    /// </summary>
    private int pnlExpandWidth;

    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MonthlyTotalsView() {
        // Must run first; every following line uses controls this call creates.
        this.InitializeComponent();

        // Fill docking replaces the fixed sizes and locations the designer gave these two
        // controls.
        this.lsvTaishouShain.Dock = DockStyle.Fill;
        this.chtSoojiki.Dock = DockStyle.Fill;

        this.mnuLeft.SetTitle(StringTable.Get(-76190379));
        this.mnuLeft.SetBottomLineVisible(false);

        this.footerWarikomi.SetTopColor(Color.White);
        this.footerWarikomi.SetBottomColor(Color.White);
        this.footerWarikomi.SetBorderColor(Color.LightSlateGray);
        this.footerWarikomi.SetFillColor(Color.FromArgb(234, 240, 242));

        // The designer binds these to null; here the toolbar and context menu are attached to the
        // monthly list.
        this.tblKyryoo.SetListView(lsvTaishouShain);
        this.context.SetListView(lsvTaishouShain);
        this.lsvTaishouShain.ContextMenuStrip = context;

        this.lsvTaishouShain.SmallImageList = imgTaishouShain;
        // Subscribed only after InitializeComponent, so the designer's SelectYear(1992) cannot
        // reach RefreshTaishouShain.
        this.cmbNendo.SelectedValueChanged += new EventHandler(RefreshTaishouShain);
    }

    #endregion

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only when disposing is true, not on the finalizer path.
        if(disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region 公開プロパティ
    internal System.Data.DataTable GetSourceTable()
    {
        return this.dtbKyryoo;
    }
    internal void SetSourceTable(System.Data.DataTable value)
    {
        this.dtbKyryoo = value;
    }
    internal System.Data.DataTable GetTotalsTable()
    {
        return this.dtbKojinkyryoo;
    }
    /// <summary>
    /// Only stores the table; the view redraws on the next category change or year change.
    /// </summary>
    internal void SetTotalsTable(System.Data.DataTable value)
    {
        this.dtbKojinkyryoo = value;
    }
    internal System.Data.DataTable GetReferenceTable()
    {
        return this.dtbWarikomi;
    }
    internal void SetReferenceTable(System.Data.DataTable value)
    {
        this.dtbWarikomi = value;
    }

    internal string GetCategoryColumn()
    {
        return this.strTeigen;
    }
    internal void SetCategoryColumn(string value)
    {
        // The refresh here uses the current value column and totals table, so set those first or
        // they are stale for this refresh.
        this.strTeigen = value;
        RefreshTaishouShain();
    }
    internal string GetValueColumn()
    {
        return this.strYousiki;
    }
    internal void SetValueColumn(string value)
    {
        this.strYousiki = value;
    }
    // パネル幅
    internal int GetSidePanelWidth()
    {
        // Reads the live panel width into the cache before returning it.
        pnlExpandWidth = this.pnlExpand.Width;
        return this.pnlExpandWidth;
    }
    internal void SetSidePanelWidth(int value)
    {
        pnlExpandWidth = value;
        this.pnlExpand.Width = pnlExpandWidth;
    }

    #endregion

    /// <summary>
    /// ロード イベント
    /// </summary>
    /// <param name="e">e</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Replaces the designer's default year with the current calendar year.
        this.cmbNendo.SelectYear(DateTime.Today.Year);
    }

    #region 非公開メソッド
    /// <summary>
    /// 一覧を再更新する
    /// </summary>
    private void RefreshTaishouShain(object sender, EventArgs e) {
        RefreshTaishouShain();
    }

    /// <summary>
    /// 選択中の年で一覧を再更新する
    /// </summary>
    private void RefreshTaishouShain() {
        // Bridges the event handler and the year-specific overload by taking the year from the
        // combo box.
        int nendo = cmbNendo.GetSelectedYear();
        RefreshTaishouShain(nendo);
    }

    /// <summary>
    /// 月別一覧の読み込み
    /// </summary>
    /// <param name="nendo"></param>
    private void RefreshTaishouShain(int nendo) {
        try {
            // Paired with EndUpdate in finally, so redraw resumes even on the early return below
            // or on an exception.
            lsvTaishouShain.BeginUpdate();

            lsvTaishouShain.Items.Clear();
            // Without a totals table the list stays cleared, and the chart and footer keep their
            // previous contents.
            if(dtbKojinkyryoo == null) return;
            DataTable nTable = ReportBuilder.BuildMonthlyTableForKeys(dtbKojinkyryoo, this.strTeigen, this.strYousiki, new int?(nendo));

            DataTable table = new DataTable("Taishou");
            table.Columns.Add("key", typeof(string));
            table.Columns.Add("month", typeof(string));
            table.Columns.Add("syuukin", typeof(decimal));
            table.Columns.Add("kojo", typeof(decimal));
            table.Columns.Add("sabun", typeof(decimal));
            table.Columns.Add("sabunDisp", typeof(string));

            // Always emits months 1 to 12 whatever the data holds; month 3 gives key "3" and label
            // "03月".
            for(int i = 0; i < 12; i++) {
                int month = i + 1;
                string key = month.ToString();
                string label = month.ToString("00") + "月";

                // If several rows match, the last one's values win. If none match, all amounts
                // stay 0 and the icon stays md030.
                DataRow[] rows = nTable.Select("key = " + key + StringTable.Get(-76191229));
                decimal syuukin = 0.0M;
                decimal kojo = 0.0M;
                decimal sabun = 0.0M;
                string typeImage = "md030";
                foreach(var drow in rows) {
                    syuukin = System.Convert.ToDecimal(drow["syuukin"]);
                    kojo = System.Convert.ToDecimal(drow["kojo"]);
                    sabun = System.Convert.ToDecimal(drow["sabun"]);
                    // Any matching row marks the month as having data.
                    typeImage = "md001";
                }
                string sabunDisp = sabun.ToString(NumberFormats.Amount) + StringTable.Get(-76191157);

                ListViewItem item = lsvTaishouShain.AddItem(false, label, sabunDisp);
                // The sign of sabun overrides the data icon: 1200 gives md010 and -500 gives
                // md002. Zero keeps md001, or md030 when there is no row.
                if(0 < sabun) {
                    typeImage = "md010";
                }
                if(sabun < 0) {
                    typeImage = "md002";
                }
                item.ImageKey = typeImage;

                // Mirrors each list row with raw decimals so the chart and footer do not parse
                // display text.
                DataRow row = table.NewRow();
                row["key"] = key;
                row["month"] = label;
                row["syuukin"] = syuukin;
                row["kojo"] = kojo;
                row["sabun"] = sabun;
                row["sabunDisp"] = sabunDisp;

                table.Rows.Add(row);
            }
            // Done after all twelve items exist so widths fit the final text.
            ErrorReporter.ResizeColumns(this.lsvTaishouShain);
            setChtSoojiki(table, nendo);

            SetSougoukazei(table, nendo);
        }
        finally {
            this.lsvTaishouShain.EndUpdate();
        }
    }

    /// <summary>
    /// For 2024 the header reads "2024年の給与総合金額".
    /// </summary>
    private void setChtSoojiki(DataTable table, int nendo) {
        string header = nendo + "年の給与総合金額";
        this.chtSoojiki.BindData(header, table);
    }

    private void SetSougoukazei(DataTable table, int nendo) {
        if(dtbKojinkyryoo == null) return;

        this.kvrNendoSougou.SetValueText(nendo + "年の給与総合金額");
        this.kvrSougou.SetValueText(StringTable.Get(-76202227));

        // Passing the year restricts the sum to that year; the next call passes null to sum across
        // all years. Both calls pass the value column before the category column.
        decimal syuukinSougou = ReportBuilder.SumForCodeAndKind(dtbKojinkyryoo, this.strYousiki, this.strTeigen, new int?(nendo));
        decimal kojoSougou = ReportBuilder.SumForCodeAndKind(dtbKojinkyryoo, this.strYousiki, this.strTeigen, null);

        this.kvrNendoSougou.SetCaptionText(syuukinSougou.ToString(NumberFormats.Amount) + StringTable.Get(-76191157));
        this.kvrSougou.SetCaptionText(kojoSougou.ToString(NumberFormats.Amount) + StringTable.Get(-76191157));
    }

    #endregion

    #region デザイナが生成したコード

    /// <summary>
    /// The image list keys md001, md002, md010 and md030 set here are the ImageKey values the
    /// refresh assigns.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthlyTotalsView));
        this.pnlExpand = new System.Windows.Forms.Panel();
        this.lsvTaishouShain = new ResultListView();
        this.columnHeadder1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeadder2 = new System.Windows.Forms.ColumnHeader();
        this.tblKyryoo = new ListViewToolStrip();
        this.splitter = new System.Windows.Forms.Splitter();
        this.imgTaishouShain = new System.Windows.Forms.ImageList(this.components);
        this.cmbNendo = new YearComboBox();
        this.mnuLeft = new SectionHeader();
        this.footerWarikomi = new HeaderPanel();
        this.kvrSougou = new KeyValueRow();
        this.kvrNendoSougou = new KeyValueRow();
        this.context = new ListViewContextMenu();
        this.chtSoojiki = new TrendChart();
        this.pnlExpand.SuspendLayout();
        this.footerWarikomi.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlExpand
        // 
        this.pnlExpand.Controls.Add(this.lsvTaishouShain);
        this.pnlExpand.Controls.Add(this.tblKyryoo);
        this.pnlExpand.Dock = System.Windows.Forms.DockStyle.Left;
        this.pnlExpand.Location = new System.Drawing.Point(0, 24);
        this.pnlExpand.Name = "pnlExpand";
        this.pnlExpand.Size = new System.Drawing.Size(160, 296);
        this.pnlExpand.TabIndex = 2;
        // 
        // lsvTaishouShain
        // 
        this.lsvTaishouShain.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeadder1,
        this.columnHeadder2});
        this.lsvTaishouShain.FullRowSelect = true;
        this.lsvTaishouShain.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lsvTaishouShain.HideSelection = false;
        this.lsvTaishouShain.Location = new System.Drawing.Point(4, 32);
        this.lsvTaishouShain.SetMinimumColumnWidth(70);
        this.lsvTaishouShain.MultiSelect = false;
        this.lsvTaishouShain.Name = "lsvTaishouShain";
        this.lsvTaishouShain.Size = new System.Drawing.Size(116, 156);
        this.lsvTaishouShain.TabIndex = 1;
        this.lsvTaishouShain.UseCompatibleStateImageBehavior = false;
        this.lsvTaishouShain.View = System.Windows.Forms.View.Details;
        // 
        // columnHeadder1
        // 
        this.columnHeadder1.Text = "月";
        // 
        // columnHeadder2
        // 
        this.columnHeadder2.Text = StringTable.Get(-76192351);
        this.columnHeadder2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // tblKyryoo
        // 
        this.tblKyryoo.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.tblKyryoo.SetListView(null);
        this.tblKyryoo.Location = new System.Drawing.Point(0, 0);
        this.tblKyryoo.Name = "tblKyryoo";
        this.tblKyryoo.Size = new System.Drawing.Size(160, 25);
        this.tblKyryoo.TabIndex = 0;
        this.tblKyryoo.Text = StringTable.Get(-76192364);
        // 
        // splitter
        // 
        this.splitter.Location = new System.Drawing.Point(160, 24);
        this.splitter.Name = "splitter";
        this.splitter.Size = new System.Drawing.Size(3, 296);
        this.splitter.TabIndex = 3;
        this.splitter.TabStop = false;
        // 
        // imgTaishouShain
        // 
        this.imgTaishouShain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTaishouShain.ImageStream")));
        this.imgTaishouShain.TransparentColor = System.Drawing.Color.Transparent;
        this.imgTaishouShain.Images.SetKeyName(0, "md001");
        this.imgTaishouShain.Images.SetKeyName(1, "md002");
        this.imgTaishouShain.Images.SetKeyName(2, "md010");
        this.imgTaishouShain.Images.SetKeyName(3, "md030");
        // 
        // cmbNendo
        // 
        this.cmbNendo.SetShowEmpty(false);
        this.cmbNendo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.cmbNendo.DisplayMember = StringTable.Get(-76188662);
        this.cmbNendo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbNendo.FormattingEnabled = true;
        this.cmbNendo.Location = new System.Drawing.Point(470, 1);
        this.cmbNendo.MaxDropDownItems = 50;
        this.cmbNendo.Name = "cmbNendo";
        this.cmbNendo.Size = new System.Drawing.Size(72, 20);
        this.cmbNendo.SetStartYear(null);
        this.cmbNendo.TabIndex = 1;
        this.cmbNendo.ValueMember = StringTable.Get(-76188562);
        this.cmbNendo.SelectYear(1992);
        // 
        // mnuLeft
        // 
        this.mnuLeft.BackColor = System.Drawing.Color.SlateGray;
        this.mnuLeft.Dock = System.Windows.Forms.DockStyle.Top;
        this.mnuLeft.ForeColor = System.Drawing.Color.White;
        this.mnuLeft.SetBackgroundImage((System.Drawing.Image)resources.GetObject(StringTable.Get(-76202035)));
        this.mnuLeft.Location = new System.Drawing.Point(0, 0);
        this.mnuLeft.Name = "mnuLeft";
        this.mnuLeft.SetBottomLineVisible(true);
        this.mnuLeft.SetLeftBorderVisible(true);
        this.mnuLeft.SetRightBorderVisible(true);
        this.mnuLeft.Size = new System.Drawing.Size(544, 24);
        this.mnuLeft.TabIndex = 0;
        this.mnuLeft.TabStop = false;
        this.mnuLeft.SetTitle(StringTable.Get(-76187128));
        // 
        // footerWarikomi
        // 
        this.footerWarikomi.Controls.Add(this.kvrSougou);
        this.footerWarikomi.Controls.Add(this.kvrNendoSougou);
        this.footerWarikomi.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.footerWarikomi.Location = new System.Drawing.Point(0, 320);
        this.footerWarikomi.Name = "footerWarikomi";
        this.footerWarikomi.Size = new System.Drawing.Size(544, 44);
        this.footerWarikomi.TabIndex = 5;
        // 
        // kvrSougou
        // 
        this.kvrSougou.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.kvrSougou.SetLineColor(System.Drawing.Color.SteelBlue);
        this.kvrSougou.Location = new System.Drawing.Point(368, 12);
        this.kvrSougou.Name = StringTable.Get(-76202066);
        this.kvrSougou.Size = new System.Drawing.Size(168, 20);
        this.kvrSougou.SetCaptionText(StringTable.Get(-76209322));
        this.kvrSougou.TabIndex = 1;
        this.kvrSougou.SetValueText(StringTable.Get(-76209357));
        // 
        // kvrNendoSougou
        // 
        this.kvrNendoSougou.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.kvrNendoSougou.SetLineColor(System.Drawing.Color.SteelBlue);
        this.kvrNendoSougou.Location = new System.Drawing.Point(172, 12);
        this.kvrNendoSougou.Name = StringTable.Get(-76202077);
        this.kvrNendoSougou.Size = new System.Drawing.Size(172, 20);
        this.kvrNendoSougou.SetCaptionText(StringTable.Get(-76209322));
        this.kvrNendoSougou.TabIndex = 0;
        this.kvrNendoSougou.SetValueText(StringTable.Get(-76209357));
        // 
        // context
        // 
        this.context.SetListView(null);
        this.context.Name = "context";
        this.context.Size = new System.Drawing.Size(179, 48);
        // 
        // chtSoojiki
        // 
        this.chtSoojiki.Location = new System.Drawing.Point(168, 28);
        this.chtSoojiki.Name = "chtSoojiki";
        this.chtSoojiki.Size = new System.Drawing.Size(292, 236);
        this.chtSoojiki.TabIndex = 4;
        // 
        // MonthlyTotalsView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.chtSoojiki);
        this.Controls.Add(this.cmbNendo);
        this.Controls.Add(this.splitter);
        this.Controls.Add(this.pnlExpand);
        this.Controls.Add(this.mnuLeft);
        this.Controls.Add(this.footerWarikomi);
        this.Name = "MonthlyTotalsView";
        this.Size = new System.Drawing.Size(544, 364);
        this.pnlExpand.ResumeLayout(false);
        this.pnlExpand.PerformLayout();
        this.footerWarikomi.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
}
#pragma warning restore 1591
