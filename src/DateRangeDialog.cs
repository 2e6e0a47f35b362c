/*
 * A data-entry dialog that collects a date, two hour-style intervals, a lookup key, a source
 * selection, a minimum and maximum amount, and four free-text notes. Callers fill it through the
 * Set methods, show it, and read the results back through the Get methods. Each Get method reads
 * the live control and caches the value in the matching field. Table-change handlers pass the
 * form's tables into the lookup box and the source selector. Whenever either amount box is
 * validated, the read-only difference box is recomputed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
internal sealed class DateRangeDialog : InputDialog
{
    /// <summary>
    /// Written only by SetChoice and returned as-is by GetChoice. The selector is told about the
    /// change at the same time.
    /// </summary>
    private ViewMode viewMode;
    private DateTime date;
    /// <summary>
    /// These fields only mirror the controls: every getter overwrites its field from the control
    /// before returning it, so a value stored by a setter is not what a later getter returns.
    /// </summary>
    private string fromStart;
    private string fromEnd;
    private string toStart;
    private string toEnd;
    private string lookupValue;
    private string comboValue;
    private string comboText;
    private decimal minAmount;
    private decimal maxAmount;
    private string noteOne;
    private string noteTwo;
    private string noteThree;
    private string footerNote;
    private System.ComponentModel.IContainer components;
    private LabeledTextBox footerNoteBox;
    private Label dateLabel;
    private ImeDisabledDatePicker datePicker;
    private IntervalPicker fromIntervalPicker;
    private IntervalPicker toIntervalPicker;
    private Label rangeSeparatorLabel;
    private Label comparisonLabel;
    private SourceSelectorControl sourceSelector;
    private LookupBox lookupBox;
    private Label minAmountLabel;
    private DecimalBox minAmountBox;
    private DecimalBox maxAmountBox;
    private DecimalBox differenceBox;
    private Label maxAmountLabel;
    private Label differenceLabel;
    private LabeledTextBox noteOneBox;
    private LabeledTextBox noteTwoBox;
    private LabeledTextBox noteThreeBox;
    private SystemToolButton toolButton;
    private Label lookupLabel;
    /// <summary>
    /// Runs after InitializeComponent, so the limits set here (intervals 4 to 28 with step Five,
    /// difference allowed down to -9999999) replace the designer's values (0 to 23, step One,
    /// difference minimum 0).
    /// </summary>
    public DateRangeDialog()
    {
        this.InitializeComponent();
        this.Text = StringTable.agv(-76190379);
        this.SetCaption(StringTable.agv(-76189977));
        this.fromIntervalPicker.SetMinValue(4);
        this.fromIntervalPicker.SetMaxValue(28);
        this.fromIntervalPicker.SetStepSize(IntervalUnit.Five);
        this.toIntervalPicker.SetMinValue(4);
        this.toIntervalPicker.SetMaxValue(28);
        this.toIntervalPicker.SetStepSize(IntervalUnit.Five);
        this.sourceSelector.SetDataSide(ViewMode.Comparison);
        this.differenceBox.ReadOnly = true;
        // Each form table-change hook is wired to the control that depends on that table; see the
        // three handlers below.
        this.AddFirstTableChangedHandler(new EventHandler(this.OnComparisonTableChanged));
        this.AddSecondTableChangedHandler(new EventHandler(this.OnLookupTableChanged));
        this.AddThirdTableChangedHandler(new EventHandler(this.OnSourceTableChanged));
        // Both amount boxes share one handler, so leaving either box refreshes the difference.
        this.minAmountBox.Validated += new EventHandler(this.AmountBox_Validated);
        this.maxAmountBox.Validated += new EventHandler(this.AmountBox_Validated);
        this.minAmountBox.SetMinimum(default(decimal));
        this.minAmountBox.SetMaximum(9999999);
        this.maxAmountBox.SetMinimum(default(decimal));
        this.maxAmountBox.SetMaximum(9999999);
        this.differenceBox.SetMinimum(-9999999);
        this.differenceBox.SetMaximum(9999999);
        this.differenceBox.TabStop = false;
        this.toolButton.TabStop = false;
    }
    internal ViewMode GetChoice()
    {
        return this.viewMode;
    }
    internal void SetChoice(ViewMode value)
    {
        this.viewMode = value;
        this.sourceSelector.SetDataSide(this.viewMode);
    }
    internal DateTime GetDate()
    {
        // Drops the picker's time part, so the returned value is always midnight of the chosen
        // day.
        this.date = this.datePicker.Value.Date;
        return this.date;
    }
    internal void SetDate(DateTime value)
    {
        this.date = value;
        this.datePicker.Value = this.date;
    }
    internal string GetDateText()
    {
        // Formats the date with the application-wide entry format rather than the picker's display
        // format.
        return this.datePicker.Value.ToString(NumberFormats.EntryDateFormat);
    }
    internal string GetYearText()
    {
        return this.datePicker.Value.Year.ToString();
    }
    internal string GetMonthText()
    {
        return this.datePicker.Value.Month.ToString();
    }
    internal string GetDayText()
    {
        return this.datePicker.Value.Day.ToString();
    }
    /// <summary>
    /// A negative picker value (the designer starts both ends at -1) means no value has been
    /// chosen, and the method returns an empty string for it.
    /// </summary>
    internal string GetFromStart()
    {
        this.fromStart = string.Empty;
        if (0 <= this.fromIntervalPicker.GetStartValue())
        {
            this.fromStart = this.fromIntervalPicker.GetStartValue().ToString();
        }
        return this.fromStart;
    }
    /// <summary>
    /// The value must not be null, because its Length is read. An empty or non-integer string
    /// updates only the cached field and leaves the picker as it was.
    /// </summary>
    internal void SetFromStart(string value)
    {
        this.fromStart = value;
        if (0 < this.fromStart.Length)
        {
            int parsed = -1;
            if (int.TryParse(this.fromStart, out parsed))
            {
                this.fromIntervalPicker.SetStartValue(parsed);
            }
        }
    }
    internal string GetFromEnd()
    {
        this.fromEnd = string.Empty;
        if (0 <= this.fromIntervalPicker.GetEndValue())
        {
            this.fromEnd = this.fromIntervalPicker.GetEndValue().ToString();
        }
        return this.fromEnd;
    }
    internal void SetFromEnd(string value)
    {
        this.fromEnd = value;
        if (0 < this.fromEnd.Length)
        {
            int parsed = -1;
            if (int.TryParse(this.fromEnd, out parsed))
            {
                this.fromIntervalPicker.SetEndValue(parsed);
            }
        }
    }
    internal string GetToStart()
    {
        this.toStart = string.Empty;
        if (0 <= this.toIntervalPicker.GetStartValue())
        {
            this.toStart = this.toIntervalPicker.GetStartValue().ToString();
        }
        return this.toStart;
    }
    internal void SetToStart(string value)
    {
        this.toStart = value;
        if (0 < this.toStart.Length)
        {
            int parsed = -1;
            if (int.TryParse(this.toStart, out parsed))
            {
                this.toIntervalPicker.SetStartValue(parsed);
            }
        }
    }
    internal string GetToEnd()
    {
        this.toEnd = string.Empty;
        if (0 <= this.toIntervalPicker.GetEndValue())
        {
            this.toEnd = this.toIntervalPicker.GetEndValue().ToString();
        }
        return this.toEnd;
    }
    internal void SetToEnd(string value)
    {
        this.toEnd = value;
        if (0 < this.toEnd.Length)
        {
            int parsed = -1;
            if (int.TryParse(this.toEnd, out parsed))
            {
                this.toIntervalPicker.SetEndValue(parsed);
            }
        }
    }
    /// <summary>
    /// Returns an empty string unless both ends are set. For start 5 and end 10, each end is
    /// formatted with the same format string and the two are joined by the separator string. Any
    /// conversion exception also gives an empty string.
    /// </summary>
    internal string GetFromRange()
    {
        string result = string.Empty;
        try
        {
            string startText = this.GetFromStart();
            string endText = this.GetFromEnd();
            if (0 < startText.Length && 0 < endText.Length)
            {
                int start = Convert.ToInt32(startText);
                int end = Convert.ToInt32(endText);
                string range = start.ToString(StringTable.agv(-76190002)) + StringTable.agv(-76190009) + end.ToString(StringTable.agv(-76190002));
                result = range;
                return result;
            }
        }
        catch
        {
        }
        return result;
    }
    /// <summary>
    /// Same logic as GetFromRange, but reads the second interval picker.
    /// </summary>
    internal string GetToRange()
    {
        string result = string.Empty;
        try
        {
            string startText = this.GetToStart();
            string endText = this.GetToEnd();
            if (0 < startText.Length && 0 < endText.Length)
            {
                int start = Convert.ToInt32(startText);
                int end = Convert.ToInt32(endText);
                string range = start.ToString(StringTable.agv(-76190002)) + StringTable.agv(-76190009) + end.ToString(StringTable.agv(-76190002));
                result = range;
                return result;
            }
        }
        catch
        {
        }
        return result;
    }
    internal string GetLookupValue()
    {
        this.lookupValue = this.lookupBox.GetSelectedKey();
        return this.lookupValue;
    }
    internal void SetLookupValue(string value)
    {
        this.lookupValue = value;
        this.lookupBox.SetSelectedKey(this.lookupValue);
    }
    /// <summary>
    /// The option comes from GetSelectedOption and the text from GetSelectedValue of the same
    /// selector; the two are set independently.
    /// </summary>
    internal string GetComboValue()
    {
        this.comboValue = this.sourceSelector.GetSelectedOption();
        return this.comboValue;
    }
    internal void SetComboValue(string value)
    {
        this.comboValue = value;
        this.sourceSelector.SetSelectedOption(this.comboValue);
    }
    internal string GetComboText()
    {
        this.comboText = this.sourceSelector.GetSelectedValue();
        return this.comboText;
    }
    internal void SetComboText(string value)
    {
        this.comboText = value;
        this.sourceSelector.SetSelectedValue(this.comboText);
    }
    /// <summary>
    /// An empty amount box reads as 0 instead of null, so callers cannot tell an empty box from an
    /// entered zero.
    /// </summary>
    internal decimal GetMinAmount()
    {
        this.minAmount = default(decimal);
        decimal? value = this.minAmountBox.GetValue();
        if (value.HasValue)
        {
            this.minAmount = this.minAmountBox.GetValue().Value;
        }
        return this.minAmount;
    }
    internal void SetMinAmount(decimal value)
    {
        this.minAmount = value;
        this.minAmountBox.SetValue(new decimal?(this.minAmount));
    }
    internal decimal GetMaxAmount()
    {
        this.maxAmount = default(decimal);
        decimal? value = this.maxAmountBox.GetValue();
        if (value.HasValue)
        {
            this.maxAmount = this.maxAmountBox.GetValue().Value;
        }
        return this.maxAmount;
    }
    internal void SetMaxAmount(decimal value)
    {
        this.maxAmount = value;
        this.maxAmountBox.SetValue(new decimal?(this.maxAmount));
    }
    internal string GetNoteOne()
    {
        this.noteOne = this.noteOneBox.Text;
        return this.noteOne;
    }
    internal void SetNoteOne(string value)
    {
        this.noteOne = value;
        this.noteOneBox.Text = this.noteOne;
    }
    internal string GetNoteTwo()
    {
        this.noteTwo = this.noteTwoBox.Text;
        return this.noteTwo;
    }
    internal void SetNoteTwo(string value)
    {
        this.noteTwo = value;
        this.noteTwoBox.Text = this.noteTwo;
    }
    internal string GetNoteThree()
    {
        this.noteThree = this.noteThreeBox.Text;
        return this.noteThree;
    }
    internal void SetNoteThree(string value)
    {
        this.noteThree = value;
        this.noteThreeBox.Text = this.noteThree;
    }
    internal string GetFooterNote()
    {
        this.footerNote = this.footerNoteBox.Text;
        return this.footerNote;
    }
    internal void SetFooterNote(string value)
    {
        this.footerNote = value;
        this.footerNoteBox.Text = this.footerNote;
    }
    /// <summary>
    /// Always accepts, so pressing OK always closes the dialog with an OK result.
    /// </summary>
    protected override bool ValidateInput()
    {
        return true;
    }
    /// <summary>
    /// The same summary table goes to both the lookup box's edit table and the selector's
    /// comparison table. Failures are reported to the user and are not rethrown.
    /// </summary>
    private void OnComparisonTableChanged(object sender, EventArgs e)
    {
        try
        {
            this.lookupBox.SetEditTable(this.SummaryTable());
            this.sourceSelector.SetComparisonTable(this.SummaryTable());
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }
    /// <summary>
    /// Rebinds the lookup box's data source to the current detail table.
    /// </summary>
    private void OnLookupTableChanged(object sender, EventArgs e)
    {
        try
        {
            this.lookupBox.SetDataSource(this.DetailTable());
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }
    /// <summary>
    /// Feeds the current lookup table to the source selector as its source.
    /// </summary>
    private void OnSourceTableChanged(object sender, EventArgs e)
    {
        try
        {
            this.sourceSelector.SetSourceTable(this.LookupTable());
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }
    /// <summary>
    /// Computes max minus min, treating an empty box as 0. For example, min 1500 and max 1000 give
    /// -500, which the constructor's negative minimum allows.
    /// </summary>
    private void AmountBox_Validated(object sender, EventArgs e)
    {
        decimal difference = default(decimal);
        try
        {
            decimal min = default(decimal);
            decimal max = default(decimal);
            decimal? value = this.minAmountBox.GetValue();
            if (value.HasValue)
            {
                min = this.minAmountBox.GetValue().Value;
            }
            value = this.maxAmountBox.GetValue();
            if (value.HasValue)
            {
                max = this.maxAmountBox.GetValue().Value;
            }
            difference = max - min;
        }
        catch
        {
        }
        // This runs outside the try, so if reading the boxes throws, the difference box shows 0.
        this.differenceBox.SetValue(new decimal?(difference));
    }
    /// <summary>
    /// Releases the designer component container, then lets the base dialog dispose its own parts.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the designer layout on top of the inherited header and footer panels; TabIndex values
    /// fix the keyboard order from date to footer note. The constructor later overrides some of the
    /// limits set here.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateRangeDialog));
        this.footerNoteBox = new LabeledTextBox();
        this.dateLabel = new Label();
        this.datePicker = new ImeDisabledDatePicker();
        this.fromIntervalPicker = new IntervalPicker();
        this.toIntervalPicker = new IntervalPicker();
        this.rangeSeparatorLabel = new Label();
        this.comparisonLabel = new Label();
        this.sourceSelector = new SourceSelectorControl();
        this.lookupBox = new LookupBox();
        this.minAmountLabel = new Label();
        this.minAmountBox = new DecimalBox();
        this.maxAmountBox = new DecimalBox();
        this.differenceBox = new DecimalBox();
        this.maxAmountLabel = new Label();
        this.differenceLabel = new Label();
        this.noteOneBox = new LabeledTextBox();
        this.noteTwoBox = new LabeledTextBox();
        this.noteThreeBox = new LabeledTextBox();
        this.toolButton = new SystemToolButton();
        this.lookupLabel = new Label();
        this.HeaderPanel.SuspendLayout();
        this.FooterPanel.SuspendLayout();
        base.SuspendLayout();
        this.CancelButton.Location = new System.Drawing.Point(472, 10);
        this.CancelButton.TabIndex = 21;
        this.OkButton.TabIndex = 0;
        this.HeaderPanel.Size = new System.Drawing.Size(426, 48);
        this.HeaderPanel.TabIndex = 0;
        this.FooterPanel.Location = new System.Drawing.Point(0, 456);
        this.FooterPanel.Size = new System.Drawing.Size(426, 48);
        this.FooterPanel.TabIndex = 21;
        this.IconPanel.BackgroundImage = (Image)resources.GetObject(StringTable.agv(-76189985));
        this.IconPanel.TabIndex = 0;
        this.TitleLabel.Size = new System.Drawing.Size(378, 23);
        this.TitleLabel.TabIndex = 1;
        this.footerNoteBox.SetLabel(StringTable.agv(-76190047));
        this.footerNoteBox.Location = new System.Drawing.Point(8, 405);
        this.footerNoteBox.Name = StringTable.agv(-76190070);
        this.footerNoteBox.Size = new System.Drawing.Size(411, 43);
        this.footerNoteBox.TabIndex = 20;
        this.dateLabel.Location = new System.Drawing.Point(8, 56);
        this.dateLabel.Name = StringTable.agv(-76190053);
        this.dateLabel.Size = new System.Drawing.Size(412, 24);
        this.dateLabel.TabIndex = 1;
        this.dateLabel.Text = StringTable.agv(-76190100);
        this.dateLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.datePicker.CustomFormat = StringTable.agv(-76190087);
        this.datePicker.Format = DateTimePickerFormat.Custom;
        this.datePicker.ImeMode = ImeMode.Disable;
        this.datePicker.Location = new System.Drawing.Point(8, 80);
        this.datePicker.Name = StringTable.agv(-76190120);
        this.datePicker.Size = new System.Drawing.Size(136, 19);
        this.datePicker.TabIndex = 2;
        this.fromIntervalPicker.SetStartValue(-1);
        this.fromIntervalPicker.Location = new System.Drawing.Point(152, 80);
        this.fromIntervalPicker.SetMaxValue(23);
        this.fromIntervalPicker.SetMinValue(0);
        this.fromIntervalPicker.SetEndValue(-1);
        this.fromIntervalPicker.SetStepSize(IntervalUnit.One);
        this.fromIntervalPicker.Name = StringTable.agv(-76190165);
        this.fromIntervalPicker.Size = new System.Drawing.Size(94, 20);
        this.fromIntervalPicker.TabIndex = 3;
        this.toIntervalPicker.SetStartValue(-1);
        this.toIntervalPicker.Location = new System.Drawing.Point(272, 80);
        this.toIntervalPicker.SetMaxValue(23);
        this.toIntervalPicker.SetMinValue(0);
        this.toIntervalPicker.SetEndValue(-1);
        this.toIntervalPicker.SetStepSize(IntervalUnit.One);
        this.toIntervalPicker.Name = StringTable.agv(-76190149);
        this.toIntervalPicker.Size = new System.Drawing.Size(94, 20);
        this.toIntervalPicker.TabIndex = 5;
        this.rangeSeparatorLabel.Location = new System.Drawing.Point(248, 80);
        this.rangeSeparatorLabel.Name = StringTable.agv(-76190195);
        this.rangeSeparatorLabel.Size = new System.Drawing.Size(24, 20);
        this.rangeSeparatorLabel.TabIndex = 4;
        this.rangeSeparatorLabel.Text = StringTable.agv(-76190178);
        this.rangeSeparatorLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.comparisonLabel.Location = new System.Drawing.Point(8, 159);
        this.comparisonLabel.Name = StringTable.agv(-76190185);
        this.comparisonLabel.Size = new System.Drawing.Size(412, 24);
        this.comparisonLabel.TabIndex = 8;
        this.comparisonLabel.Text = StringTable.agv(-76189720);
        this.comparisonLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.sourceSelector.Location = new System.Drawing.Point(8, 181);
        this.sourceSelector.Name = StringTable.agv(-76189707);
        this.sourceSelector.Size = new System.Drawing.Size(412, 28);
        this.sourceSelector.TabIndex = 9;
        this.lookupBox.SetSelectedKey(string.Empty);
        this.lookupBox.SetDataSource((DataTable)null);
        this.lookupBox.Location = new System.Drawing.Point(8, 128);
        this.lookupBox.Name = StringTable.agv(-76189738);
        this.lookupBox.Size = new System.Drawing.Size(412, 28);
        this.lookupBox.TabIndex = 7;
        this.minAmountLabel.Location = new System.Drawing.Point(8, 212);
        this.minAmountLabel.Name = StringTable.agv(-76189764);
        this.minAmountLabel.Size = new System.Drawing.Size(120, 24);
        this.minAmountLabel.TabIndex = 10;
        this.minAmountLabel.Text = StringTable.agv(-76189775);
        this.minAmountLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.minAmountBox.ImeMode = ImeMode.Disable;
        this.minAmountBox.Location = new System.Drawing.Point(8, 236);
        this.minAmountBox.SetMaximum(new decimal(new int[] { 9999999, 0, 0, 0 }));
        this.minAmountBox.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
        this.minAmountBox.Name = StringTable.agv(-76189802);
        this.minAmountBox.Size = new System.Drawing.Size(120, 19);
        this.minAmountBox.TabIndex = 11;
        this.minAmountBox.TextAlign = HorizontalAlignment.Right;
        this.minAmountBox.SetEnabled(true);
        this.minAmountBox.SetFillZero(true);
        this.maxAmountBox.ImeMode = ImeMode.Disable;
        this.maxAmountBox.Location = new System.Drawing.Point(136, 237);
        this.maxAmountBox.SetMaximum(new decimal(new int[] { 9999999, 0, 0, 0 }));
        this.maxAmountBox.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
        this.maxAmountBox.Name = StringTable.agv(-76189846);
        this.maxAmountBox.Size = new System.Drawing.Size(120, 19);
        this.maxAmountBox.TabIndex = 13;
        this.maxAmountBox.TextAlign = HorizontalAlignment.Right;
        this.maxAmountBox.SetEnabled(true);
        this.maxAmountBox.SetFillZero(true);
        this.differenceBox.ImeMode = ImeMode.Disable;
        this.differenceBox.Location = new System.Drawing.Point(264, 237);
        this.differenceBox.SetMaximum(new decimal(new int[] { 9999999, 0, 0, 0 }));
        this.differenceBox.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
        this.differenceBox.Name = StringTable.agv(-76189825);
        this.differenceBox.Size = new System.Drawing.Size(120, 19);
        this.differenceBox.TabIndex = 15;
        this.differenceBox.TextAlign = HorizontalAlignment.Right;
        this.differenceBox.SetEnabled(true);
        this.differenceBox.SetFillZero(true);
        this.maxAmountLabel.Location = new System.Drawing.Point(136, 213);
        this.maxAmountLabel.Name = StringTable.agv(-76189876);
        this.maxAmountLabel.Size = new System.Drawing.Size(120, 24);
        this.maxAmountLabel.TabIndex = 12;
        this.maxAmountLabel.Text = StringTable.agv(-76189887);
        this.maxAmountLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.differenceLabel.Location = new System.Drawing.Point(264, 213);
        this.differenceLabel.Name = StringTable.agv(-76189914);
        this.differenceLabel.Size = new System.Drawing.Size(120, 24);
        this.differenceLabel.TabIndex = 14;
        this.differenceLabel.Text = StringTable.agv(-76189893);
        this.differenceLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.noteOneBox.SetLabel(StringTable.agv(-76189952));
        this.noteOneBox.Location = new System.Drawing.Point(8, 261);
        this.noteOneBox.Name = StringTable.agv(-76189461);
        this.noteOneBox.Size = new System.Drawing.Size(411, 43);
        this.noteOneBox.TabIndex = 17;
        this.noteTwoBox.SetLabel(StringTable.agv(-76189450));
        this.noteTwoBox.Location = new System.Drawing.Point(8, 309);
        this.noteTwoBox.Name = StringTable.agv(-76189475);
        this.noteTwoBox.Size = new System.Drawing.Size(411, 43);
        this.noteTwoBox.TabIndex = 18;
        this.noteThreeBox.SetLabel(StringTable.agv(-76189530));
        this.noteThreeBox.Location = new System.Drawing.Point(8, 357);
        this.noteThreeBox.Name = StringTable.agv(-76189555);
        this.noteThreeBox.Size = new System.Drawing.Size(411, 43);
        this.noteThreeBox.TabIndex = 19;
        this.toolButton.Image = (Image)resources.GetObject(StringTable.agv(-76189547));
        this.toolButton.Location = new System.Drawing.Point(392, 228);
        this.toolButton.Name = StringTable.agv(-76189577);
        this.toolButton.Size = new System.Drawing.Size(28, 28);
        this.toolButton.TabIndex = 16;
        this.toolButton.TabStop = false;
        this.toolButton.UseVisualStyleBackColor = true;
        this.lookupLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.lookupLabel.Location = new System.Drawing.Point(8, 104);
        this.lookupLabel.Name = StringTable.agv(-76189601);
        this.lookupLabel.Size = new System.Drawing.Size(412, 24);
        this.lookupLabel.TabIndex = 6;
        this.lookupLabel.Text = StringTable.agv(-76189616);
        this.lookupLabel.TextAlign = ContentAlignment.MiddleLeft;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(426, 504);
        base.Controls.Add(this.lookupLabel);
        base.Controls.Add(this.toolButton);
        base.Controls.Add(this.noteThreeBox);
        base.Controls.Add(this.noteTwoBox);
        base.Controls.Add(this.noteOneBox);
        base.Controls.Add(this.differenceLabel);
        base.Controls.Add(this.maxAmountLabel);
        base.Controls.Add(this.differenceBox);
        base.Controls.Add(this.maxAmountBox);
        base.Controls.Add(this.minAmountBox);
        base.Controls.Add(this.minAmountLabel);
        base.Controls.Add(this.lookupBox);
        base.Controls.Add(this.sourceSelector);
        base.Controls.Add(this.comparisonLabel);
        base.Controls.Add(this.rangeSeparatorLabel);
        base.Controls.Add(this.toIntervalPicker);
        base.Controls.Add(this.fromIntervalPicker);
        base.Controls.Add(this.datePicker);
        base.Controls.Add(this.dateLabel);
        base.Controls.Add(this.footerNoteBox);
        base.Name = StringTable.agv(-76189637);
        this.Text = StringTable.agv(-76190379);
        base.Controls.SetChildIndex(this.FooterPanel, 0);
        base.Controls.SetChildIndex(this.HeaderPanel, 0);
        base.Controls.SetChildIndex(this.footerNoteBox, 0);
        base.Controls.SetChildIndex(this.dateLabel, 0);
        base.Controls.SetChildIndex(this.datePicker, 0);
        base.Controls.SetChildIndex(this.fromIntervalPicker, 0);
        base.Controls.SetChildIndex(this.toIntervalPicker, 0);
        base.Controls.SetChildIndex(this.rangeSeparatorLabel, 0);
        base.Controls.SetChildIndex(this.comparisonLabel, 0);
        base.Controls.SetChildIndex(this.sourceSelector, 0);
        base.Controls.SetChildIndex(this.lookupBox, 0);
        base.Controls.SetChildIndex(this.minAmountLabel, 0);
        base.Controls.SetChildIndex(this.minAmountBox, 0);
        base.Controls.SetChildIndex(this.maxAmountBox, 0);
        base.Controls.SetChildIndex(this.differenceBox, 0);
        base.Controls.SetChildIndex(this.maxAmountLabel, 0);
        base.Controls.SetChildIndex(this.differenceLabel, 0);
        base.Controls.SetChildIndex(this.noteOneBox, 0);
        base.Controls.SetChildIndex(this.noteTwoBox, 0);
        base.Controls.SetChildIndex(this.noteThreeBox, 0);
        base.Controls.SetChildIndex(this.toolButton, 0);
        base.Controls.SetChildIndex(this.lookupLabel, 0);
        this.HeaderPanel.ResumeLayout(false);
        this.FooterPanel.ResumeLayout(false);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
