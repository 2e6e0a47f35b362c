/*
 * Shows a tree of entries beside a monthly totals view, and keeps both fed from the same three
 * tables: each table setter stores its table and hands it to _Tree and _Totals. Selecting a node
 * that has a Tag shows the detail panel and calls RefreshDetail. RefreshDetail looks up the
 * selected key and kind in the details table, fills the name and comment labels, and points
 * _Totals at that kind and key. A node without a Tag shows only the pa_fun header. The width and
 * path getters read the live control on each call and cache the result in a field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

///<summary>カテゴリ別確認 メインコントロール</summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
public sealed class CategoryBrowser : UserControl
{
    #region フィールドたち

    private IContainer components;
    private BorderPanel pa_border;
    private HeaderPanel hd_title;
    private Label lb_commentCaption;
    private Label lb_nameCaption;
    private Panel pa_detail;
    private MonthlyTotalsView _Totals;
    private Panel pa_main;
    private Splitter sp_tree;
    private PageTreePanel _Tree;
    private ImageList il_icons;
    private Label _lblItakuMei;
    private Label _lblCommentTakusei;
    private Panel pa_syurui;
    private HeaderPanel pa_fun;

    /// <summary>
    /// Each table reaches _Tree and _Totals only through its setter. Assigning a field directly
    /// would leave both views on the old table.
    /// </summary>
    private DataTable _itakuTable;
    private DataTable _itakuM2;
    private DataTable _kyazaTable;
    private ViewMode _settei;
    private int _treeWidth;
    private int _browserWidth;
    private string _kyanriKakuninKubun;

    #endregion

    #region コンストラクタ

    /// <summary>コンストラクタ</summary>
    public CategoryBrowser()
    {
        InitializeComponent();

        // Docking here overrides the designer's fixed positions, so the panels resize with the
        // control.
        pa_border.Dock = DockStyle.Fill;
        pa_main.BringToFront();
        pa_main.Dock = DockStyle.Fill;
        pa_syurui.Dock = DockStyle.Fill;
        hd_title.Dock = DockStyle.Top;
        pa_detail.Dock = DockStyle.Fill;
        _Totals.Dock = DockStyle.Fill;
        pa_fun.Dock = DockStyle.Fill;

        lb_nameCaption.BackColor = Color.Transparent;
        _lblItakuMei.BackColor = Color.Transparent;
        lb_commentCaption.BackColor = Color.Transparent;
        _lblCommentTakusei.BackColor = Color.Transparent;

        hd_title.SetTopColor(Color.White);
        hd_title.SetBottomColor(Color.White);
        hd_title.SetBorderColor(Color.LightSlateGray);
        hd_title.SetFillColor(Color.FromArgb(234, 240, 242));
        pa_fun.SetTopColor(Color.White);
        pa_fun.SetBottomColor(Color.White);
        pa_fun.SetBorderColor(Color.LightSlateGray);
        pa_fun.SetFillColor(Color.FromArgb(234, 240, 242));

        // Both tree events end in RefreshDetail, so the detail labels and totals follow the tree's
        // selection and content.
        _Tree.AddSelectionChangedHandler(new JobEventHandler(_Tree_TvNodeSelect));
        _Tree.AddContentChangedHandler(new EventHandler(_Tree_ContentChanged));
    }

    #endregion

    #region プロパティたち

    /// <summary>カテゴリテーブルを返す</summary>
    /// <value>カテゴリテーブル</value>
    internal DataTable GetCategories()
    {
        return _itakuTable;
    }
    /// <summary>カテゴリテーブルをセットする</summary>
    /// <param name="value">カテゴリテーブルを指定</param>
    internal void SetCategories(DataTable value)
    {
        _itakuTable = value;
        _Tree.SetContentTable(_itakuTable);
        _Totals.SetTotalsTable(_itakuTable);
    }

    /// <summary>明細テーブルを返す</summary>
    /// <value>明細テーブル</value>
    internal DataTable GetItems()
    {
        return _itakuM2;
    }
    /// <summary>明細テーブルをセットする</summary>
    /// <param name="value">明細テーブルを指定</param>
    internal void SetItems(DataTable value)
    {
        _itakuM2 = value;
        _Tree.SetHistoryTable(_itakuM2);
        _Totals.SetSourceTable(_itakuM2);
    }

    /// <summary>詳細テーブルを返す</summary>
    /// <value>詳細テーブル</value>
    internal DataTable GetDetails()
    {
        return _kyazaTable;
    }
    /// <summary>詳細テーブルをセットする</summary>
    /// <param name="value">詳細テーブルを指定</param>
    internal void SetDetails(DataTable value)
    {
        _kyazaTable = value;
        _Tree.SetPageTable(_kyazaTable);
        _Totals.SetReferenceTable(_kyazaTable);

        // Loading new details returns the right side to the header-only state until a node is
        // selected.
        pa_syurui.Visible = false;
        pa_fun.Visible = true;
    }

    /// <summary>設定情報を返す</summary>
    /// <value>設定情報</value>
    internal ViewMode GetViewMode()
    {
        return _settei;
    }
    /// <summary>設定情報をセットする</summary>
    /// <param name="value">設定情報を指定</param>
    internal void SetViewMode(ViewMode value)
    {
        _settei = value;
        _Tree.SetDisplayOrder(_settei);
    }

    /// <summary>ツリー部の幅を返す</summary>
    /// <value>ツリー部の幅</value>
    internal int GetTreeWidth()
    {
        // Reads the live tree width, so a splitter drag made by the user is reflected.
        _treeWidth = _Tree.Width;
        return _treeWidth;
    }
    /// <summary>ツリー部の幅をセットする</summary>
    /// <param name="value">ツリー部の幅を指定</param>
    internal void SetTreeWidth(int value)
    {
        _treeWidth = value;
        _Tree.Width = _treeWidth;
    }

    /// <summary>集計部のサイドパネルの幅を返す</summary>
    /// <value>サイドパネルの幅</value>
    internal int GetPageSize()
    {
        _browserWidth = _Totals.GetSidePanelWidth();
        return _browserWidth;
    }
    /// <summary>集計部のサイドパネルの幅をセットする</summary>
    /// <param name="value">サイドパネルの幅を指定</param>
    internal void SetPageSize(int value)
    {
        _browserWidth = value;
        _Totals.SetSidePanelWidth(_browserWidth);
    }

    /// <summary>選択中のパスを返す</summary>
    /// <value>選択中のパス</value>
    internal string GetFilterText()
    {
        // Reads the current path from the tree on each call; the field only caches it.
        _kyanriKakuninKubun = _Tree.GetSelectedPath();
        return _kyanriKakuninKubun;
    }
    /// <summary>選択中のパスをセットする</summary>
    /// <param name="value">選択中のパスを指定</param>
    internal void SetFilterText(string value)
    {
        _kyanriKakuninKubun = value;
        _Tree.SetSelectedPath(_kyanriKakuninKubun);
    }

    #endregion

    #region イベント

    /// <summary>
    /// ツリーのノード選択時
    /// </summary>
    private void _Tree_TvNodeSelect(object sender, NodeSelectionState e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            TreeNode node = e.GetNode();
            // For a node without a Tag, the detail panel is hidden and RefreshDetail is skipped.
            if (node.Tag == null)
            {
                pa_syurui.Visible = false;
                pa_fun.Visible = true;
            }
            else
            {
                pa_syurui.Visible = true;
                pa_fun.Visible = false;

                RefreshDetail();
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// ツリーの内容変更時
    /// </summary>
    private void _Tree_ContentChanged(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            // Runs on every content change, whichever panel is currently visible.
            RefreshDetail();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// レイアウトのリセット
    /// </summary>
    internal void ResetLayout()
    {
    }

    #endregion

    #region イベントから呼び出し
    /// <summary>選択中の情報を表示部に渡す</summary>
    internal void RefreshDetail()
    {
        string key = _Tree.GetSelectedKey();
        string kind = _Tree.GetSelectedKind();

        // When no row matches the key and kind, the labels keep their previous text, but _Totals
        // is still switched to the new kind and key.
        DataRow row = ReportBuilder.FindRowByTwoKeys(_kyazaTable, key, kind);
        if (row != null)
        {
            string name = row[ColumnNames.NameColumn].ToString();
            string comment = row[ColumnNames.GroupValueColumn].ToString();
            _lblItakuMei.Text = name;
            _lblCommentTakusei.Text = comment;
        }

        _Totals.SetValueColumn(kind);
        _Totals.SetCategoryColumn(key);
    }

    #endregion

    #region デザイナ

    /// <summary>
    /// Disposing components also releases il_icons, which was created with that container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the nesting pa_border, then pa_main holding _Tree, the splitter, pa_syurui and
    /// pa_fun. pa_syurui holds hd_title and pa_detail, which wraps _Totals, and the constructor
    /// then re-docks these panels.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CategoryBrowser));
        il_icons = new ImageList(components);
        pa_border = new BorderPanel();
        pa_main = new Panel();
        pa_fun = new HeaderPanel();
        pa_syurui = new Panel();
        pa_detail = new Panel();
        _Totals = new MonthlyTotalsView();
        hd_title = new HeaderPanel();
        _lblItakuMei = new Label();
        _lblCommentTakusei = new Label();
        lb_commentCaption = new Label();
        lb_nameCaption = new Label();
        sp_tree = new Splitter();
        _Tree = new PageTreePanel();
        pa_border.SuspendLayout();
        pa_main.SuspendLayout();
        pa_syurui.SuspendLayout();
        pa_detail.SuspendLayout();
        hd_title.SuspendLayout();
        SuspendLayout();
        //
        // il_icons
        //
        il_icons.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.agv(-76192585));
        il_icons.TransparentColor = Color.Transparent;
        il_icons.Images.SetKeyName(0, StringTable.agv(-76186666));
        //
        // pa_border
        //
        pa_border.SetBorderColor(Color.LightSlateGray);
        pa_border.Controls.Add(pa_main);
        pa_border.Location = new Point(4, 4);
        pa_border.Name = StringTable.agv(-76192613);
        pa_border.Size = new Size(696, 552);
        pa_border.TabIndex = 0;
        //
        // pa_main
        //
        pa_main.Controls.Add(pa_fun);
        pa_main.Controls.Add(pa_syurui);
        pa_main.Controls.Add(sp_tree);
        pa_main.Controls.Add(_Tree);
        pa_main.Location = new Point(8, 8);
        pa_main.Name = StringTable.agv(-76192306);
        pa_main.Size = new Size(676, 532);
        pa_main.TabIndex = 0;
        //
        // pa_fun
        //
        pa_fun.Location = new Point(168, 464);
        pa_fun.Name = StringTable.agv(-76216699);
        pa_fun.Size = new Size(440, 32);
        pa_fun.TabIndex = 3;
        //
        // pa_syurui
        //
        pa_syurui.Controls.Add(pa_detail);
        pa_syurui.Controls.Add(hd_title);
        pa_syurui.Location = new Point(168, 4);
        pa_syurui.Name = StringTable.agv(-76216686);
        pa_syurui.Size = new Size(440, 456);
        pa_syurui.TabIndex = 2;
        //
        // pa_detail
        //
        pa_detail.Controls.Add(_Totals);
        pa_detail.Location = new Point(4, 68);
        pa_detail.Name = StringTable.agv(-76216734);
        pa_detail.Size = new Size(424, 380);
        pa_detail.TabIndex = 1;
        //
        // _Totals
        //
        _Totals.Location = new Point(4, 12);
        _Totals.Name = StringTable.agv(-76210312);
        _Totals.Size = new Size(412, 368);
        _Totals.TabIndex = 0;
        //
        // hd_title
        //
        hd_title.Controls.Add(_lblItakuMei);
        hd_title.Controls.Add(_lblCommentTakusei);
        hd_title.Controls.Add(lb_commentCaption);
        hd_title.Controls.Add(lb_nameCaption);
        hd_title.Location = new Point(4, 4);
        hd_title.Name = StringTable.agv(-76191919);
        hd_title.Size = new Size(420, 56);
        hd_title.TabIndex = 0;
        //
        // _lblItakuMei
        //
        _lblItakuMei.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        _lblItakuMei.BackColor = Color.Transparent;
        _lblItakuMei.Font = new Font(StringTable.agv(-76193386), 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        _lblItakuMei.Location = new Point(60, 4);
        _lblItakuMei.Name = StringTable.agv(-76210338);
        _lblItakuMei.Size = new Size(356, 23);
        _lblItakuMei.TabIndex = 1;
        _lblItakuMei.Text = StringTable.agv(-76190195);
        _lblItakuMei.TextAlign = ContentAlignment.BottomLeft;
        //
        // _lblCommentTakusei
        //
        _lblCommentTakusei.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        _lblCommentTakusei.BackColor = Color.Transparent;
        _lblCommentTakusei.Location = new Point(60, 32);
        _lblCommentTakusei.Name = StringTable.agv(-76210385);
        _lblCommentTakusei.Size = new Size(356, 16);
        _lblCommentTakusei.TabIndex = 3;
        _lblCommentTakusei.TabStop = true;
        _lblCommentTakusei.Text = StringTable.agv(-76195679);
        _lblCommentTakusei.TextAlign = ContentAlignment.BottomLeft;
        //
        // lb_commentCaption
        //
        lb_commentCaption.BackColor = Color.Transparent;
        lb_commentCaption.Location = new Point(4, 32);
        lb_commentCaption.Name = StringTable.agv(-76210370);
        lb_commentCaption.Size = new Size(56, 16);
        lb_commentCaption.TabIndex = 2;
        lb_commentCaption.Text = StringTable.agv(-76210422);
        lb_commentCaption.TextAlign = ContentAlignment.BottomLeft;
        //
        // lb_nameCaption
        //
        lb_nameCaption.BackColor = Color.Transparent;
        lb_nameCaption.Location = new Point(4, 8);
        lb_nameCaption.Name = StringTable.agv(-76210405);
        lb_nameCaption.Size = new Size(56, 19);
        lb_nameCaption.TabIndex = 0;
        lb_nameCaption.Text = StringTable.agv(-76160795);
        lb_nameCaption.TextAlign = ContentAlignment.BottomLeft;
        //
        // sp_tree
        //
        sp_tree.Location = new Point(160, 0);
        sp_tree.Name = StringTable.agv(-76216328);
        sp_tree.Size = new Size(3, 532);
        sp_tree.TabIndex = 1;
        sp_tree.TabStop = false;
        //
        // _Tree
        //
        _Tree.Dock = DockStyle.Left;
        _Tree.Location = new Point(0, 0);
        _Tree.Name = StringTable.agv(-76160780);
        _Tree.Size = new Size(160, 532);
        _Tree.TabIndex = 0;
        _Tree.SetTitle(StringTable.agv(-76197099));
        //
        // CategoryBrowser
        //
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(pa_border);
        Name = StringTable.agv(-76160802);
        Size = new Size(709, 570);
        pa_border.ResumeLayout(false);
        pa_main.ResumeLayout(false);
        pa_syurui.ResumeLayout(false);
        pa_detail.ResumeLayout(false);
        hd_title.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
