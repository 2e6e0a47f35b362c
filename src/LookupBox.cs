/*
 * Shows a drop-down list of rows from a DataTable and lets the user pick one directly or through
 * one of two dialogs. SetDataSource binds the combo box to the table returned by
 * ReportBuilder.SortedCopy, with a blank row put first so the control can show no selection. Both
 * buttons pass editTable and dataSource to their dialog and write the chosen key back into the
 * combo box's SelectedValue. Each change of selected index is relayed to handlers registered
 * through AddSelectionChangedHandler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// SkinnedTaskGroup
/// </summary>
internal sealed partial class LookupBox : UserControl
{
    #region Members.

    /// <summary>
    /// An event that clients can use to be notified whenever the selection changes.
    /// </summary>
    private EventHandler selectionChanged;

    /// <summary>
    /// A data table of all registered items.
    /// </summary>
    private DataTable dataSource;

    /// <summary>
    /// A data table of available items.
    /// </summary>
    private DataTable editTable;

    /// <summary>
    /// Result of selected by user.
    /// </summary>
    private string selectedKey;

    #endregion

    #region Constructors

    /// <summary>
    /// InitializeComponent must run first because every control used below is created there.
    /// </summary>
    public LookupBox()
    {
        InitializeComponent();

        // Initialize controls.
        panelTask.Dock = DockStyle.Top;

        // The button does not accept the cursor. 
        buttonTaskGroupContent.TabStop = false;
        buttonTaskSearch.TabStop = false;

        // Subscribe to events.
        buttonTaskGroupContent.Click += new EventHandler(buttonTaskGroupContent_Click);
        buttonTaskSearch.Click += new EventHandler(buttonTaskSearch_Click);
        // Each resize snaps the height back to the panel's, so the control stays one row tall
        // whatever size its parent gives it.
        this.Resize += new EventHandler(LookupBox_Resize);
        Load += new EventHandler(LookupBox_Load);

        // Gives a drop-down list.
        comboBoxTaskGroup.DropDownStyle = ComboBoxStyle.DropDownList;

        // Adjust height.
        AdjustHeight();

        // Subscribe to events.
        comboBoxTaskGroup.SelectedIndexChanged += new EventHandler(comboBoxTaskGroup_SelectedIndexChanged);
    }

    #endregion

    #region Events.

    /// <summary>
    /// Handlers added here are raised from comboBoxTaskGroup_SelectedIndexChanged with this control
    /// as sender.
    /// </summary>
    internal void AddSelectionChangedHandler(EventHandler value)
    {
        selectionChanged += value;
    }

    internal void RemoveSelectionChangedHandler(EventHandler value)
    {
        selectionChanged -= value;
    }

    #endregion

    #region Methods

    public DataTable GetDataSource()
    {
        return this.dataSource;
    }

    /// <summary>
    /// Rebinds the combo box at once; a null table leaves the current binding as it was.
    /// </summary>
    public void SetDataSource(DataTable value)
    {
        dataSource = value;
        BindDataSource();
    }
    internal DataTable GetEditTable()
    {
        return editTable;
    }

    /// <summary>
    /// Only stored; the table reaches the dialogs when a button is clicked and never changes the
    /// combo box list.
    /// </summary>
    internal void SetEditTable(DataTable value)
    {
        editTable = value;
    }

    /// <summary>
    /// Reads the combo box each time, so user picks are reflected; no selection and the blank first
    /// row both give an empty string.
    /// </summary>
    public string GetSelectedKey()
    {
        if (null == comboBoxTaskGroup.SelectedValue)
        {
            selectedKey = string.Empty;
        }
        else
        {
            selectedKey = comboBoxTaskGroup.SelectedValue.ToString();
        }

        return selectedKey;
    }

    /// <summary>
    /// Selects the row whose key column equals value; if that moves the selected index,
    /// selectionChanged handlers run too.
    /// </summary>
    public void SetSelectedKey(string value)
    {
        selectedKey = value;
        comboBoxTaskGroup.SelectedValue = selectedKey;
    }

    public ComboBox GetComboBox()
    {
        return this.comboBoxTaskGroup;
    }

    #endregion

    #region Event handlers

    private void LookupBox_Load(object sender, EventArgs e)
    {
        if (DesignMode)
        {
            return;
        }

        try
        {
            toolTip.InitialDelay = 100;

            this.toolTip.SetToolTip(this.buttonTaskGroupContent, "作業種別の編集を行います");
            this.toolTip.SetToolTip(this.buttonTaskSearch, "作業種別の検索ができます");

            // These keys match the names given to the image list entries in InitializeComponent.
            buttonTaskGroupContent.Image = imageList.Images["edit"];
            buttonTaskSearch.Image = imageList.Images["search"];
        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
    }

    private void LookupBox_Resize(object sender, EventArgs e)
    {
        try
        {
            AdjustHeight();
        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
    }

    private void comboBoxTaskGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (selectionChanged != null)
        {
            selectionChanged(this, e);
        }
    }

    /// <summary>
    /// On OK, the dialog's GetSelectedValue result becomes SelectedValue, which fires
    /// selectionChanged if the index moves.
    /// </summary>
    private void buttonTaskGroupContent_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            ItemPickerDialog form = new ItemPickerDialog();
            try
            {
                form.SummaryTable(this.editTable);
                form.DetailTable(this.dataSource);

                DialogResult result = form.ShowDialog(this);
                if (DialogResult.Cancel == result)
                {
                    // Returning here still runs both finally blocks, so the dialog is disposed and
                    // the cursor restored.
                    return;
                }

                // Update.
                string name = form.GetSelectedValue();
                comboBoxTaskGroup.SelectedValue = name;
            }
            finally
            {
                form.Dispose();
            }
        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Same flow as buttonTaskGroupContent_Click, with LookupEditDialog2 and its GetSelectedKey
    /// supplying the new value.
    /// </summary>
    private void buttonTaskSearch_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            LookupEditDialog2 form = new LookupEditDialog2();
            try
            {
                form.SummaryTable(this.editTable);
                form.DetailTable(this.dataSource);

                DialogResult result = form.ShowDialog(this);
                if (DialogResult.Cancel == result)
                {
                    return;
                }

                // Update.
                string name = form.GetSelectedKey();
                comboBoxTaskGroup.SelectedValue = name;
            }
            finally
            {
                form.Dispose();
            }
        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Adjust panel height.
    /// </summary>
    private void AdjustHeight()
    {
        // The panel is docked to the top with the designer's height of 28, so the control ends up
        // 28 pixels tall.
        int height = this.panelTask.Size.Height;
        this.Height = height;
    }

    private void BindDataSource()
    {
        if (null == dataSource)
        {
            return;
        }

        // Copy queried data table.
        DataTable dataTable = ReportBuilder.SortedCopy(dataSource);

        // Add a NULL.
        DataRow record = dataTable.NewRow();
        record[ColumnNames.KeyColumn] = string.Empty;
        record[ColumnNames.NameColumn] = string.Empty;
        // The blank row has an empty key, so three source rows give four entries and index 0 reads
        // back as an empty key.
        dataTable.Rows.InsertAt(record, 0);

        // Property of data source.
        comboBoxTaskGroup.ValueMember = ColumnNames.KeyColumn;
        // Both members are set before DataSource so the list binds on these columns from the
        // start.
        comboBoxTaskGroup.DisplayMember = ColumnNames.NameColumn;
        comboBoxTaskGroup.DataSource = dataTable;

        // Set focus to nothing.
        comboBoxTaskGroup.SelectedIndex = 0;
    }

    #endregion
}
