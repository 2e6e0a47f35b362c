using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>年表示・選択コンボボックス。MonthComboBox と同じ作りで、年の範囲を開始年から持つ。</summary>
internal sealed class YearComboBox : System.Windows.Forms.ComboBox {
    /// <summary>
    /// Number of years listed when no start year is given: the current year and the years before
    /// it, as many as the drop-down shows at once (MaxDropDownItems 50 in every designer).
    /// </summary>
    private const int DefaultYearCount = 50;

    /// <summary>空の項目を表示するかどうか。True: 表示する, False: 表示しない</summary>
    private bool isVisibleEmpty;
    /// <summary>一覧の最初の年。null なら今年から DefaultYearCount 年さかのぼる。</summary>
    private int? startYear;
    /// <summary>選択する年の値。</summary>
    private int showYear;

    /// <summary>デザイナで使用。</summary>
    private System.ComponentModel.IContainer components;

    /// <summary>コンストラクタ。</summary>
    public YearComboBox() {
        InitializeComponent();

        // List-only style, so only the built years can be chosen and no free text is entered.
        DropDownStyle = ComboBoxStyle.DropDownList;
        isVisibleEmpty = false;
        startYear = null;

        this.DisplayMember = StringTable.agv(-76188662);
        this.ValueMember = StringTable.agv(-76188562);

        MaxDropDownItems = DefaultYearCount;

        initializeItems();
    }

    /// <summary>空の項目を表示するかどうかを設定する。</summary>
    /// <param name="isVisibleEmpty">空の項目を表示するか。True: 表示する, False: 表示しない</param>
    public void SetShowEmpty(bool isVisibleEmpty) {
        this.isVisibleEmpty = isVisibleEmpty;
        // Rebuilding replaces the data source, which resets the selection; call SelectYear
        // afterwards to keep a year chosen.
        initializeItems();
    }

    /// <summary>
    /// 一覧の最初の年を設定する。一覧は開始年から今年まで(開始年が今年より後なら開始年だけ)。
    /// null なら今年から DefaultYearCount 年分。
    /// </summary>
    public void SetStartYear(int? startYear) {
        this.startYear = startYear;
        initializeItems();
    }

    /// <summary>選択されている年を返す。</summary>
    /// <returns>選択されている年の項目の値を返す。未選択なら-1を返す。</returns>
    public int GetSelectedYear() {
        // The blank item also carries -1, so a caller cannot tell it apart from having nothing
        // selected.
        YearItem item = (YearItem)SelectedItem;
        if (item == null) {
            return -1;
        }

        this.showYear = item.Value;

        return this.showYear;
    }

    /// <summary>選択する年を設定する。</summary>
    /// <param name="showYear">設定する年。該当がなければ先頭の項目を選択する。</param>
    public void SelectYear(int showYear) {
        this.showYear = showYear;

        bool need = false;

        for (int i = 0; i < Items.Count; i++) {
            YearItem item = (YearItem)Items[i];
            if (item.Value == this.showYear) {
                SelectedIndex = i;
                need = true;
                break;
            }
        }

        // An unmatched year falls back to the first item: the blank entry when shown, otherwise
        // the first year of the list.
        if (!need && 0 < Items.Count) {
            SelectedIndex = 0;
        }
    }

    /// <summary>項目を初期化する。</summary>
    private void initializeItems() {
        if (this.DesignMode) {
            return;
        }

        int lastYear = DateTime.Today.Year;
        int firstYear;
        if (this.startYear.HasValue) {
            firstYear = this.startYear.Value;
            if (lastYear < firstYear) {
                lastYear = firstYear;
            }
        } else {
            firstYear = lastYear - DefaultYearCount + 1;
        }

        ArrayList items = new ArrayList();

        if (this.isVisibleEmpty) {
            // -1 keeps the blank entry outside any real year.
            items.Add(new YearItem(string.Empty, -1));
        }

        for (int year = firstYear; year <= lastYear; year++) {
            items.Add(new YearItem(year.ToString(), year));
        }

        YearItem[] itemArray = (YearItem[])items.ToArray(typeof(YearItem));

        this.DataSource = itemArray;
    }

    /// <summary>使用リソースを解放する。</summary>
    /// <param name="disposing">マネージリソースも解放する場合はtrue。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>デザイナサポートに必要な設定を行う。</summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
    }

    /// <summary>年の項目クラス。</summary>
    public sealed class YearItem {
        /// <summary>表示年の項目。</summary>
        public string Text;
        /// <summary>表示年の値。</summary>
        public int Value;

        /// <summary>コンストラクタ。</summary>
        /// <param name="name">項目の名称。</param>
        /// <param name="value">項目の値。</param>
        internal YearItem(string name, int value) {
            this.Text = name;
            this.Value = value;
        }

        /// <summary>名称により項目を表現する。</summary>
        /// <returns>項目の名称を返す。</returns>
        public override string ToString() {
            return this.Text;
        }
    }
}
