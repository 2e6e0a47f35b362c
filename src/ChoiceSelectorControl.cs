using System;
using System.Windows.Forms;

/// <summary>
/// One-row chooser between the two code groups (ReportBuilder.CodeGroups: primary and secondary).
/// The group the view mode names comes first; an optional empty entry before them stands for "all"
/// and has the empty code. GetSelectedValue returns the code of the chosen entry.
/// </summary>
internal sealed class ChoiceSelectorControl : UserControl
{
    private EventHandler selectionChanged;	// 選択が変更されたときのイベントハンドラ
    private bool hasEmptyOption;	// 先頭に空の項目を置くかどうか
    private ViewMode choiceOrder;	// 先に並べる区分

    private System.ComponentModel.IContainer components = null;	// デザイナで使用

    private ImageComboBox comboBox;

    public ChoiceSelectorControl()
        : base()
    {
        InitializeComponent();
        // Runs after InitializeComponent because it reads comboBox, which is created there.
        AdjustHeight();

        comboBox.Location = new System.Drawing.Point(0, 0);
        comboBox.Width = Width;

        comboBox.SelectedIndexChanged += new System.EventHandler(OnComboSelectedIndexChanged);

        this.hasEmptyOption = false;
        this.choiceOrder = ViewMode.Primary;
        LoadItems();
    }

    internal void AddSelectionChangedHandler(System.EventHandler handler)
    {
        selectionChanged += handler;
    }

    /// <summary>空の項目(全区分)を先頭に置くかどうかを設定する。項目は作り直され、先頭が選ばれる。</summary>
    internal void SetHasEmptyOption(bool value)
    {
        this.hasEmptyOption = value;
        LoadItems();
    }

    /// <summary>
    /// Puts the group of the given view mode first: Secondary lists the secondary group before the
    /// primary one, every other mode the primary group first. The items are rebuilt and the first
    /// one is selected.
    /// </summary>
    internal void SetChoiceOrder(ViewMode value)
    {
        this.choiceOrder = value;
        LoadItems();
    }

    /// <summary>選ばれている区分のコード。空の項目か未選択なら空文字列。</summary>
    internal string GetSelectedValue()
    {
        ComboItem item = comboBox.SelectedItem as ComboItem;
        if (null == item)
        {
            return string.Empty;
        }
        return item.GetValue();
    }

    /// <summary>コードが一致する項目を選ぶ。一致しなければ先頭を選ぶ。</summary>
    internal void SetSelectedValue(string value)
    {
        for (int i = 0; i < comboBox.Items.Count; i++)
        {
            ComboItem item = (ComboItem)comboBox.Items[i];
            if (item.GetValue() == value)
            {
                comboBox.SelectedIndex = i;
                return;
            }
        }
        if (0 < comboBox.Items.Count)
        {
            comboBox.SelectedIndex = 0;
        }
    }

    // コントロールのサイズが変更されたとき、高さをコンボボックスに合わせる。
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        AdjustHeight();
    }

    private void LoadItems()
    {
        comboBox.Items.Clear();

        ComboItem primaryItem = new ComboItem(ReportBuilder.CodeGroups.PrimaryName);
        primaryItem.SetValue(ReportBuilder.CodeGroups.PrimaryCode);
        ComboItem secondaryItem = new ComboItem(ReportBuilder.CodeGroups.SecondaryName);
        secondaryItem.SetValue(ReportBuilder.CodeGroups.SecondaryCode);

        if (this.hasEmptyOption)
        {
            ComboItem emptyItem = new ComboItem(string.Empty);
            emptyItem.SetValue(string.Empty);
            comboBox.Items.Add(emptyItem);
        }
        if (ViewMode.Secondary == this.choiceOrder)
        {
            comboBox.Items.Add(secondaryItem);
            comboBox.Items.Add(primaryItem);
        }
        else
        {
            comboBox.Items.Add(primaryItem);
            comboBox.Items.Add(secondaryItem);
        }

        // This raises SelectedIndexChanged, so subscribers see the new first entry.
        comboBox.SelectedIndex = 0;
    }

    private void AdjustHeight()
    {
        // The control's height always follows the combo, overriding any height the parent sets.
        Height = comboBox.Height;
    }

    private void OnComboSelectedIndexChanged(object sender, EventArgs e)
    {
        // Errors from subscribers are shown here rather than escaping the combo's event.
        try
        {
            if (selectionChanged != null)
            {
                selectionChanged(this, e);
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();

        comboBox = new ImageComboBox();
        this.SuspendLayout();

        comboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBox.FormattingEnabled = true;
        comboBox.ItemHeight = 20;
        comboBox.Location = new System.Drawing.Point(0, 0);
        comboBox.Name = "comboBox";
        comboBox.Size = new System.Drawing.Size(136, 26);
        comboBox.TabIndex = 0;

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(comboBox);
        this.Name = "ChoiceSelectorControl";
        this.Size = new System.Drawing.Size(136, 26);
        this.ResumeLayout(false);
    }
}
