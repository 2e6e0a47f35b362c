/*
 * A compact two-field picker: a start combo box lists whole numbers from minValue to maxValue (0
 * to 23 by default), a label sits between, and an end combo box lists values from 0 to below 60,
 * advancing by the int value of stepSize. Any change of a bound or of the step rebuilds both lists
 * as DataTables. Each table gets a leading row with value -1 and empty text, while startValues and
 * endValues record only the generated numbers. When either box is validated, its typed text is
 * parsed and checked against those lists, and then 入力整合調整 reconciles the pair. Layout is
 * recomputed on every resize.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class IntervalPicker : UserControl {
    private IContainer components;
    private Label separatorLabel;
    private ComboBox endCombo;
    private ComboBox startCombo;
    /// <summary>
    /// Plain lists of the generated numbers, used by the setters and the validation handlers. They
    /// never hold the -1 row, so -1 cannot be set through SetStartValue or SetEndValue.
    /// </summary>
    private ArrayList startValues;
    private ArrayList endValues;
    private int startValue;
    private int endValue;
    private int maxValue;
    private int minValue;
    private IntervalUnit stepSize;

    public IntervalPicker() {
        InitializeComponent();

        this.startValue = -1;
        this.endValue = -1;
        this.stepSize = IntervalUnit.Minute;
        this.maxValue = 23;
        this.minValue = 0;
        this.startValues = new ArrayList();
        this.endValues = new ArrayList();

        // Layout runs before the lists are built and uses the combo sizes set in
        // InitializeComponent.
        this.コントロールの配置調整();
        this.選択肢の作成();

        this.startCombo.MaxDropDownItems = 50;
        this.endCombo.MaxDropDownItems = 60;
	}

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.separatorLabel = new Label();
        this.endCombo = new ComboBox();
        this.startCombo = new ComboBox();
        this.SuspendLayout();

        this.separatorLabel.Location = new Point(44, 0);
        this.separatorLabel.Name = StringTable.agv(-76163948);
        this.separatorLabel.Size = new Size(12, 20);
        this.separatorLabel.TabIndex = 1;
        this.separatorLabel.Text = StringTable.agv(-76190009);
        this.separatorLabel.TextAlign = ContentAlignment.MiddleCenter;

        this.endCombo.FormattingEnabled = true;
        this.endCombo.Location = new Point(56, 0);
        this.endCombo.Name = StringTable.agv(-76163997);
        this.endCombo.Size = new Size(40, 20);
        this.endCombo.TabIndex = 2;
        this.endCombo.Validated += new EventHandler(this.終了区画検査);

        this.startCombo.FormattingEnabled = true;
        this.startCombo.Location = new Point(0, 0);
        this.startCombo.Name = StringTable.agv(-76163981);
        this.startCombo.Size = new Size(40, 20);
        this.startCombo.TabIndex = 0;
        this.startCombo.Validated += new EventHandler(this.開始区画検査);

        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.separatorLabel);
        this.Controls.Add(this.endCombo);
        this.Controls.Add(this.startCombo);
        this.Name = StringTable.agv(-76164027);
        this.ResumeLayout(false);
    }

    #region プロパティ

    public int GetStartValue() {
        this.startValue = -1;

        // The leading row's value -1 converts back to -1, the same result as an unset picker.
        string text = this.startCombo.SelectedValue.ToString();
        if (!text.Equals(String.Empty)) {
            this.startValue = Convert.ToInt32(text);
        }

        return this.startValue;
    }
    public void SetStartValue(int value) {
        // Values outside the generated range are ignored, and the current selection stays as it
        // was.
        if (this.startValues.Contains(value)) {
            this.startValue = value;
            this.startCombo.SelectedValue = value;
        }
    }
    public int GetEndValue() {
        this.endValue = -1; 

        string text = this.endCombo.SelectedValue.ToString();
        if (!text.Equals(
            String.Empty)
        ) {
            this.endValue = Convert.ToInt32(text);
        }

        return this.endValue;
    }
    public void SetEndValue(int value) {
        if (this.endValues.Contains(value)) {
            this.endValue = value;
            this.endCombo.SelectedValue = value;
        }
    }

    public int GetMaxValue() { return this.maxValue; }
    /// <summary>
    /// Each change of a bound or of the step rebuilds both lists from scratch.
    /// </summary>
    public void SetMaxValue(int value) { this.maxValue = value; this.選択肢の作成(); }
    public int GetMinValue() { return this.minValue; }
    public void SetMinValue(int value) { this.minValue = value; this.選択肢の作成(); }

    public IntervalUnit GetStepSize() { return this.stepSize; }
    public void SetStepSize(IntervalUnit value) { this.stepSize = value; this.選択肢の作成(); }

    #endregion

    #region プライベート メソッド

    private void コントロールの配置調整() {
        // Gap in pixels between the start box and the separator label.
        int 中間部幅 = 2;

        this.startCombo.Top = 0;
        this.startCombo.Left = 0;
        this.separatorLabel.Top = 0;
        this.separatorLabel.Left = this.startCombo.Width + 中間部幅;
        this.endCombo.Top = 0;
        this.endCombo.Left = this.separatorLabel.Left + this.separatorLabel.Width;

        int height = this.startCombo.Height;
        // Example: start 40, label 12, end 40 and a gap of 2 put the label at 42 and the end box
        // at 54, for a control width of 94. The control's own size is then set to fit its
        // children.
        int width = this.startCombo.Width + this.separatorLabel.Width + this.endCombo.Width + 中間部幅;

        this.Height = height;
        this.Width = width;
    }
    private void 選択肢の作成() {
        // Cleared first so that repeated rebuilds do not pile up duplicate numbers.
        this.startValues.Clear();
        this.endValues.Clear();

        DataTable s = new DataTable();
        s.Columns.Add(StringTable.agv(-76164052), typeof(int));
        s.Columns.Add(StringTable.agv(-76164061), typeof(string));

        DataTable m = new DataTable();
        m.Columns.Add(StringTable.agv(-76164042), typeof(int));
        m.Columns.Add(StringTable.agv(-76164061), typeof(string));

        // If minValue is greater than maxValue, the loop adds nothing and the start list holds
        // only the -1 row.
        for (int value = this.minValue; value <= this.maxValue; value++) {
            this.startValues.Add(value);
            string ff_name = value.ToString(StringTable.agv(-76190002));
            DataRow add_row = s.NewRow();
            add_row[StringTable.agv(-76164052)] = value;
            add_row[StringTable.agv(-76164061)] = ff_name;
            s.Rows.Add(add_row);
        }
        // Advances by the step's int value; a step of 15 would give 0, 15, 30 and 45.
        for (int value = 0; value < 60; ) {
            this.endValues.Add(value);
            string ff_name = value.ToString(StringTable.agv(-76190002));
            DataRow add_row = m.NewRow();
            add_row[StringTable.agv(-76164042)] = value;
            add_row[StringTable.agv(-76164061)] = ff_name;
            m.Rows.Add(add_row);

            value = value + (int)this.stepSize;
        }
        // The -1 rows are inserted at index 0 after the loops. They show first but never enter
        // startValues or endValues.
        DataRow s_ = s.NewRow();
        s_[StringTable.agv(-76164052)] = -1;
        s_[StringTable.agv(-76164061)] = string.Empty;
        s.Rows.InsertAt(s_, 0);
        DataRow m_ = m.NewRow();
        m_[StringTable.agv(-76164042)] = -1;
        m_[StringTable.agv(-76164061)] = string.Empty;
        m.Rows.InsertAt(m_, 0);

        // ValueMember and DisplayMember name the columns created above and are set before the
        // DataSource is assigned.
        this.startCombo.ValueMember = StringTable.agv(-76164052);
        this.startCombo.DisplayMember = StringTable.agv(-76164061);
        this.startCombo.DataSource = s;

        this.endCombo.ValueMember = StringTable.agv(-76164042);
        this.endCombo.DisplayMember = StringTable.agv(-76164061);
        this.endCombo.DataSource = m;
    }

    #endregion

    #region コンストラクターで初期化できない処理
    protected override void OnResize(System.EventArgs e) {
        base.OnResize(e);

        this.コントロールの配置調整();
    }
    /// <summary>
    /// Limits typing to two characters, turns off the IME, and assigns each box an empty
    /// ContextMenuStrip.
    /// </summary>
    protected override void OnLoad(System.EventArgs e) {
        base.OnLoad(e);

        this.startCombo.MaxLength = 2;
        this.endCombo.MaxLength = 2;

        this.startCombo.ImeMode = ImeMode.Disable;
        this.endCombo.ImeMode = ImeMode.Disable;

        this.startCombo.ContextMenuStrip = new ContextMenuStrip();
        this.endCombo.ContextMenuStrip = new ContextMenuStrip();
    }
    #endregion

    #region イベント

    private void 開始区画検査(object sender, System.EventArgs e) {
        // The finally block makes 入力整合調整 run on every outcome, including the early returns that
        // clear the box.
        try {
            int 入力値 = -1;
            string ff = this.startCombo.Text;

            // Text that is not an integer, or an integer not in startValues, resets the box to the
            // -1 row with empty text.
            if (!int.TryParse(ff, out 入力値)) {
                this.startCombo.SelectedValue = -1;
                this.startCombo.Text = string.Empty;
                return;
            }
            if (!this.startValues.Contains(入力値)) {
                this.startCombo.SelectedValue = -1;
                this.startCombo.Text = string.Empty;
                return;
            }

            this.startCombo.SelectedValue = 入力値;
        } finally {
            this.入力整合調整();
        }
    }
    private void 終了区画検査(object sender, System.EventArgs e) {
        // Works like the start handler, but checks against endValues.
        try {
            int 入力値 = -1;
            string ff = this.endCombo.Text;

            if (!int.TryParse(ff, out 入力値)) {
                this.endCombo.SelectedValue = -1;
                this.endCombo.Text = string.Empty;
                return;
            }
            if (!this.endValues.Contains(入力値)) {
                this.endCombo.SelectedValue = -1;
                this.endCombo.Text = string.Empty;
                return;
            }

            this.endCombo.SelectedValue = 入力値;
        } finally {
            this.入力整合調整();
        }
    }
    private void 入力整合調整() {
        // A null selected value on either side ends reconciliation without any change.
        if (this.startCombo.SelectedValue == null) {
            return;
        }
        if (this.endCombo.SelectedValue == null) {
            return;
        }

        string start = this.startCombo.SelectedValue.ToString();
        string end = this.endCombo.SelectedValue.ToString();

        // Both selections are compared as text with the same looked-up marker string. If both
        // match, nothing changes. If start differs while end matches, end becomes 0. If start
        // matches while end differs, end becomes -1. If neither matches, nothing changes.
        if (start.Equals(StringTable.agv(-76164085)) && end.Equals(StringTable.agv(-76164085))) {
            return; // OK
        }
        if (!start.Equals(StringTable.agv(-76164085)) && end.Equals(StringTable.agv(-76164085))) {
            this.endCombo.SelectedValue = 0;
        }
        if (start.Equals(StringTable.agv(-76164085)) && !end.Equals(StringTable.agv(-76164085))) {
            this.endCombo.SelectedValue = -1;
        }
    }

    #endregion

    /// <summary>
    /// Sets -1 directly, which selects the leading rows even though -1 is not in startValues or
    /// endValues.
    /// </summary>
    internal void ClearSelection() {
        this.startCombo.SelectedValue = -1;
        this.endCombo.SelectedValue = -1;
    }
}
