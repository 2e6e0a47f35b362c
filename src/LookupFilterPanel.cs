/*
 * Shows three owner-drawn drop-down lists side by side and exposes the value behind each list's
 * selection. The first and third lists are rebuilt together from one table, and the second from
 * another. Each list starts with a blank item whose value is empty. Value setters pick the
 * matching item without raising the panel's selection-changed notification, while any other
 * selection change in a list is forwarded to subscribers with the panel as sender. Setting a value
 * before its table has filled the list leaves the list unselected, and a later refill does not
 * reapply the stored value.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Data;

public sealed class LookupFilterPanel : UserControl
{
    private ImageComboBox primaryBox;
    private ImageComboBox secondaryBox;
    private ImageComboBox tertiaryBox;
    private ImageList imageList;
    /// <summary>
    /// Owns the image list, so Dispose releases it.
    /// </summary>
    private IContainer components = null;
    private DataTable primaryTable;
    private DataTable secondaryTable;
    private string primaryValue;
    private string secondaryValue;
    private string tertiaryValue;
    private System.Drawing.Color color;
    /// <summary>
    /// Subscriber chain for the selection-changed notification, changed only through
    /// AddSelectionChanged and RemoveSelectionChanged.
    /// </summary>
    private EventHandler selectionChanged;
    /// <summary>
    /// True while the panel changes a selection itself, so ComboBox_SelectedIndexChanged stays
    /// silent.
    /// </summary>
    private bool suppressEvents;

    public LookupFilterPanel()
    {
        InitializeComponent();
        // Only the first and third lists get the image list; the second list is filled with
        // single-argument items.
        primaryBox.SetImageList(this.imageList);
        tertiaryBox.SetImageList(this.imageList);
        // Sizes the panel to the combined list widths before the Resize handler is hooked.
        AdjustSize();
        primaryBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
        secondaryBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
        tertiaryBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
        this.Load += new EventHandler(this.LookupFilterPanel_Load);
        this.Resize += new EventHandler(this.LookupFilterPanel_Resize);
        suppressEvents = false;
    }

    /// <summary>
    /// Child lists are released by the base call; only the container, and with it the image list,
    /// is released here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Places the lists at x = 0, 80 and 144 with widths 80, 64 and 80, in tab order from left to
    /// right.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupFilterPanel));
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.tertiaryBox = new ImageComboBox();
        this.secondaryBox = new ImageComboBox();
        this.primaryBox = new ImageComboBox();
        this.SuspendLayout();
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585))));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, StringTable.agv(-76162064));
        this.imageList.Images.SetKeyName(1, StringTable.agv(-76162105));
        this.imageList.Images.SetKeyName(2, StringTable.agv(-76162088));
        this.imageList.Images.SetKeyName(3, StringTable.agv(-76162129));
        this.imageList.Images.SetKeyName(4, StringTable.agv(-76162142));
        this.imageList.Images.SetKeyName(5, StringTable.agv(-76162124));
        this.imageList.Images.SetKeyName(6, StringTable.agv(-76192843));
        this.tertiaryBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.tertiaryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.tertiaryBox.FormattingEnabled = true;
        this.tertiaryBox.ItemHeight = 18;
        this.tertiaryBox.Location = new System.Drawing.Point(144, 0);
        this.tertiaryBox.Name = StringTable.agv(-76162170);
        this.tertiaryBox.Size = new System.Drawing.Size(80, 24);
        this.tertiaryBox.TabIndex = 2;
        this.secondaryBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.secondaryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.secondaryBox.FormattingEnabled = true;
        this.secondaryBox.ItemHeight = 18;
        this.secondaryBox.Location = new System.Drawing.Point(80, 0);
        this.secondaryBox.Name = StringTable.agv(-76162156);
        this.secondaryBox.Size = new System.Drawing.Size(64, 24);
        this.secondaryBox.TabIndex = 1;
        this.primaryBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.primaryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.primaryBox.FormattingEnabled = true;
        this.primaryBox.ItemHeight = 18;
        this.primaryBox.Location = new System.Drawing.Point(0, 0);
        this.primaryBox.Name = StringTable.agv(-76162201);
        this.primaryBox.Size = new System.Drawing.Size(80, 24);
        this.primaryBox.TabIndex = 0;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tertiaryBox);
        this.Controls.Add(this.secondaryBox);
        this.Controls.Add(this.primaryBox);
        this.Name = StringTable.agv(-76162187);
        this.Size = new System.Drawing.Size(230, 30);
        this.ResumeLayout(false);

    }
    public DataTable GetPrimaryTable()
    {
        return primaryTable;
    }

    public void SetPrimaryTable(DataTable value)
    {
        primaryTable = value;
        // Replacing the table clears both the first and third lists and drops their selection.
        // Call SetPrimaryValue or SetTertiaryValue afterwards to choose items again.
        FillPrimaryBoxes();
    }

    public DataTable GetSecondaryTable()
    {
        return secondaryTable;
    }
    public void SetSecondaryTable(DataTable value)
    {
        secondaryTable = value;
        FillSecondaryBox();
    }

    public string GetPrimaryValue()
    {
        // Refreshes the cached field from the list, so the field is current only right after a
        // get.
        primaryValue = GetSelectedValue(primaryBox);
        return primaryValue;
    }

    public void SetPrimaryValue(string value)
    {
        primaryValue = value;
        // If no item carries the value, the first item is selected instead, yet the field keeps
        // the requested value until the next get.
        SelectValue(primaryBox, primaryValue);
    }

    public string GetSecondaryValue()
    {
        secondaryValue = GetSelectedValue(secondaryBox);
        return secondaryValue;
    }

    public void SetSecondaryValue(string value)
    {
        secondaryValue = value;
        SelectValue(secondaryBox, secondaryValue);
    }

    public string GetTertiaryValue()
    {
        tertiaryValue = GetSelectedValue(tertiaryBox);
        return tertiaryValue;
    }

    public void SetTertiaryValue(string value)
    {
        tertiaryValue = value;
        SelectValue(tertiaryBox, tertiaryValue);
    }

    internal ImageComboBox GetPrimaryBox()
    {
        return primaryBox;
    }

    internal ImageComboBox GetSecondaryBox()
    {
        return secondaryBox;
    }

    internal ImageComboBox GetTertiaryBox()
    {
        return tertiaryBox;
    }

    public System.Drawing.Color GetColor() { 
        // Reads the panel's own color, which differs from the lists' colors if BackColor was set
        // directly.
        color = this.BackColor;
        return color;
    }

    public void SetColor(System.Drawing.Color value)
    {
        color = value;
        this.BackColor = color;
        primaryBox.BackColor = color;
        secondaryBox.BackColor = color;
        tertiaryBox.BackColor = color;
    }

    internal void AddSelectionChanged(EventHandler value)
    {
        // Combines the new handler with the current chain and swaps the result in only if no other
        // thread replaced the chain meanwhile. Otherwise it retries with the chain that won.
        EventHandler h2 = selectionChanged;
        EventHandler h1;
        do
        {
            h1 = h2;
            EventHandler h3 = (EventHandler)Delegate.Combine(h1, value);
            h2 = System.Threading.Interlocked.CompareExchange(ref selectionChanged, h3, h1);
        }
        while (!ReferenceEquals(h2, h1));
    }

    internal void RemoveSelectionChanged(EventHandler value)
    {
        EventHandler h2 = selectionChanged;
        EventHandler h1;
        do
        {
            h1 = h2;
            // Uses the same retry loop as AddSelectionChanged. Removing a handler that was never
            // added leaves the chain unchanged.
            EventHandler h3 = (EventHandler)Delegate.Remove(h1, value);
            h2 = System.Threading.Interlocked.CompareExchange(ref selectionChanged, h3, h1);
        }
        while (!ReferenceEquals(h2, h1));
    }

    internal void ResetSelection()
    {
        // Each list needs at least one item, or setting index 0 throws. The finally block
        // re-enables notifications even then.
        try
        {
            suppressEvents = true;
            primaryBox.SelectedIndex = 0;
            secondaryBox.SelectedIndex = 0;
            tertiaryBox.SelectedIndex = 0;
        }
        finally
        {
            suppressEvents = false;
        }
    }

    private void LookupFilterPanel_Load(object sender, EventArgs e)
    {
    }

    private void LookupFilterPanel_Resize(object sender, EventArgs e)
    {
        AdjustSize();
    }
  
    private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (suppressEvents)
        {
            return;
        }
        try
        {
            // Exceptions thrown by subscribers go to ErrorReporter.ShowError instead of reaching
            // the list's event.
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

    private void AdjustSize()
    {
        // With the designer widths, 80 + 64 + 80 makes the panel 224 wide, narrower than its
        // initial 230.
        this.Height = primaryBox.Height;
        this.Width = primaryBox.Width + secondaryBox.Width + tertiaryBox.Width;
    }
    private void FillPrimaryBoxes()
    {
        primaryBox.Items.Clear();
        tertiaryBox.Items.Clear();
        if (primaryTable == null)
        {
            return;
        }
        // Each list gets its own leading blank item with an empty value. ClearSelection and the
        // not-found fallback in SelectValue land on this item.
        ComboItem GlnDataItem = new ComboItem(string.Empty, StringTable.agv(-76192843));
        ComboItem HmjDataItem = new ComboItem(string.Empty, StringTable.agv(-76192843));
        GlnDataItem.SetValue(string.Empty);
        HmjDataItem.SetValue(string.Empty);
        primaryBox.Items.Add(GlnDataItem);
        tertiaryBox.Items.Add(HmjDataItem);
        for (int i = 0; i < primaryTable.Rows.Count; i++)
        {
            DataRow rdr = primaryTable.Rows[i];
            // ToString turns a DBNull code into an empty string. That row then shares the leading
            // item's value, and SelectValue matches the leading item first.
            string gln = rdr[ColumnNames.CodeColumn].ToString();
            string hmj = rdr[ColumnNames.NameColumn].ToString();
            string kuraiki = rdr[ColumnNames.SubTextColumn].ToString();
            // Both lists get separate items built from the same row, so their contents match index
            // for index.
            ComboItem GlnDataItem1 = new ComboItem(hmj, kuraiki);
            ComboItem HmjDataItem1 = new ComboItem(hmj, kuraiki);
            GlnDataItem1.SetValue(gln);
            HmjDataItem1.SetValue(gln);
            primaryBox.Items.Add(GlnDataItem1);
            tertiaryBox.Items.Add(HmjDataItem1);
        }

    }
    private void FillSecondaryBox()
    {
        secondaryBox.Items.Clear();
        if (secondaryTable == null)
        {
            return;
        }
        ComboItem emptyItem = new ComboItem(string.Empty);
        emptyItem.SetValue(string.Empty);
        secondaryBox.Items.Add(emptyItem);
        for (int i = 0; i < secondaryTable.Rows.Count; i++)
        {
            DataRow rdr = secondaryTable.Rows[i];
            string gln = rdr[ColumnNames.CodeColumn].ToString();
            string nnkmei = rdr[ColumnNames.NameColumn].ToString();

            ComboItem item = new ComboItem(nnkmei);
            item.SetValue(gln);
            secondaryBox.Items.Add(item);
        }
    }

    private void SelectValue(ImageComboBox combobox, string selected)
    {
        try
        {
            suppressEvents = true;

            // Linear search with ordinal string equality, where the first match wins. Example:
            // with values "", "A01" and "B02", selecting "B02" picks index 2, while "ZZ" falls
            // back to index 0.
            for (int index = 0; index < combobox.Items.Count; index++)
            {
                ComboItem GlnDataItem = (ComboItem)combobox.Items[index];
                string gln = GlnDataItem.GetValue();

                if (selected == gln)
                {
                    combobox.SelectedIndex = index;
                    // Returning inside try still runs the finally block, so notifications are
                    // re-enabled.
                    return;
                }
            }
            //対象の情報が存在しない時、1行目を選択する
            if (0 < combobox.Items.Count)
            {
                combobox.SelectedIndex = 0;
            }
        }
        finally
        {
            suppressEvents = false;
        }
    }

    internal string GetSelectedValue(ImageComboBox combobox)
    {
        // Returns empty when nothing is selected, which cannot be told apart from the leading
        // blank item being selected.
        string empid = string.Empty;
        if (combobox.SelectedItem != null)
        {
            ComboItem item = (ComboItem)(combobox.SelectedItem);
            empid = item.GetValue();
        }
        return empid;
    }
    /// <summary>
    /// Selects each list's leading blank item without raising the selection-changed notification; a
    /// list with no items is left as it is.
    /// </summary>
    internal void ClearSelection()
    {
        SelectValue(primaryBox, string.Empty);
        SelectValue(secondaryBox, string.Empty);
        SelectValue(tertiaryBox, string.Empty);
    }
}
