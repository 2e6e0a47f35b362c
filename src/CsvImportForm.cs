/// <summary>
/// Runs a four-step wizard that imports a delimited text file: choose a mode, pick which file
/// columns hold codes and names, choose among the distinct codes, then confirm a result list. The
/// caller sets the file path and delimiter before the form loads. The Load handler then parses the
/// file into an all-string DataTable, which feeds the preview grid and both column pickers. Moving
/// forward into steps 3 and 4 rebuilds them from the step before: the chosen columns become a
/// distinct code table checked against an existing lookup, and its filtered rows become the
/// confirmation list. On finish the confirmed table and a code-group token are stored for the
/// caller to read.
/// </summary>
internal sealed class CsvImportForm : WizardFormBase {
    /// <summary>
    /// Mode passed in by the caller; SetMode mirrors it into the radio buttons, while OnFinished
    /// and BuildSelectionTable read the radio buttons rather than this field.
    /// </summary>
    private ViewMode mode;

    /// <summary>
    /// Path of the file to import; it must be set before the form's Load event, which reads it
    /// once.
    /// </summary>
    private string filePath;

    /// <summary>
    /// Sole delimiter handed to the parser; like filePath it must be set before Load.
    /// </summary>
    private string delimiter;

    /// <summary>
    /// Rows confirmed on the last step, set in OnFinished from the result list's Tag.
    /// </summary>
    private System.Data.DataTable selectedTable;

    /// <summary>
    /// Code-group token chosen in OnFinished from the mode radio buttons.
    /// </summary>
    private string filterToken;

    /// <summary>
    /// Panels for the four steps in order; index i belongs to step i + 1, and ShowStep makes only
    /// the current one visible.
    /// </summary>
    private System.Windows.Forms.Panel[] stepPanels;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Panel columnPanel;
    private System.Windows.Forms.Label columnDescriptionLabel;
    private System.Windows.Forms.Panel modePanel;

    private System.Windows.Forms.Label modeDescriptionLabel;

    private System.Windows.Forms.Panel contentPanel;

    private System.Windows.Forms.ImageList modeImageList;

    private System.Windows.Forms.RadioButton secondaryRadioButton;

    private System.Windows.Forms.RadioButton primaryRadioButton;

    private System.Windows.Forms.DataGridView previewGrid;

    private System.Windows.Forms.Panel confirmPanel;
    private System.Windows.Forms.Label confirmNoteLabel;
    private System.Windows.Forms.Label confirmDescriptionLabel;
    private System.Windows.Forms.Panel selectionPanel;

    private System.Windows.Forms.DataGridView selectionGrid;

    private System.Windows.Forms.Label selectionDescriptionLabel;

    private System.Windows.Forms.ComboBox codeColumnComboBox;

    private System.Windows.Forms.Label codeColumnLabel;
    private System.Windows.Forms.ComboBox nameColumnComboBox;
    private System.Windows.Forms.Label nameColumnLabel;
    private System.Windows.Forms.GroupBox previewGroupBox;
    private ResultListView resultListView;
    private System.Windows.Forms.ColumnHeader codeColumnHeader;

    private System.Windows.Forms.ColumnHeader nameColumnHeader;

    /// <summary>
    /// Builds the controls, docks all four step panels to fill the same area so visibility alone
    /// decides which one shows, and wires the wizard events. The radio-button images are looked up
    /// with the same keys InitializeComponent assigns to the image list, so those keys must stay in
    /// step.
    /// </summary>
    public CsvImportForm() {
        this.InitializeComponent();
        this.Text = StringTable.GetString(-76214784);
        // Replaces the designer's client size of 912 by 555 set in InitializeComponent.
        this.Size = new System.Drawing.Size(600, 550);
        // Four steps with the fourth as the last; stepPanels below must hold the same count.
        this.SetStepCount(4);
        this.SetLastStep(4);
        this.stepPanels = new System.Windows.Forms.Panel[4];
        this.stepPanels[0] = this.modePanel;
        this.stepPanels[1] = this.columnPanel;
        this.stepPanels[2] = this.selectionPanel;
        this.stepPanels[3] = this.confirmPanel;
        this.modePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.columnPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.selectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.confirmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.AddStepChangedHandler(new FormatEventHandler(this.OnStepChanged));
        this.AddStepChangingHandler(new System.ComponentModel.CancelEventHandler(this.OnStepChanging));
        this.AddFinishingHandler(new System.ComponentModel.CancelEventHandler(this.OnFinishing));
        this.AddFinishedHandler(new System.EventHandler(this.OnFinished));
        this.primaryRadioButton.Image = this.modeImageList.Images[StringTable.GetString(-76214303)];
        this.secondaryRadioButton.Image = this.modeImageList.Images[StringTable.GetString(-76214284)];
        this.Load += new System.EventHandler(this.CsvImportForm_Load);
    }

    internal ViewMode GetMode() {
        return this.mode;
    }

    /// <summary>
    /// Checks the matching radio button; any value other than Secondary checks the primary one.
    /// </summary>
    internal void SetMode(ViewMode value) {
        this.mode = value;
        if (this.mode == ViewMode.Secondary) {
            this.secondaryRadioButton.Checked = true;
            return;
        }
        this.primaryRadioButton.Checked = true;
    }

    internal string GetFilePath() {
        return this.filePath;
    }

    internal void SetFilePath(string value) {
        this.filePath = value;
    }

    internal string GetDelimiter() {
        return this.delimiter;
    }

    internal void SetDelimiter(string value) {
        this.delimiter = value;
    }

    internal System.Data.DataTable GetSelectedTable() {
        return this.selectedTable;
    }

    internal string GetFilterToken() {
        return this.filterToken;
    }

    /// <summary>
    /// Runs when the form loads, so the path and delimiter must already be set. A missing file
    /// gives a null table: the preview stays empty and both pickers hold only their blank entry.
    /// </summary>
    private void CsvImportForm_Load(object sender, System.EventArgs e) {
        this.InitializeGrids();
        System.Data.DataTable table = this.LoadCsvFile();
        this.previewGrid.DataSource = table;
        System.Collections.Generic.List<string> columnNames = new System.Collections.Generic.List<string>();
        if (table != null) {
            for (int i = 0; i < table.Columns.Count; i++) {
                columnNames.Add(table.Columns[i].ColumnName);
            }
        }
        this.FillColumnComboBox(columnNames, this.codeColumnComboBox);
        this.FillColumnComboBox(columnNames, this.nameColumnComboBox);
    }

    /// <summary>
    /// Shows the panel for the new step under a wait cursor; the finally block restores the default
    /// cursor even when ShowStep throws, and errors are reported instead of propagated.
    /// </summary>
    private void OnStepChanged(object sender, HostHolder e) {
        try {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            WizardStep step = e.GetDialogHost();
            this.ShowStep(step);
        } catch (System.Exception ex) {
            ErrorReporter.ShowError(this, ex);
        } finally {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Validates the column step before the wizard moves on; setting Cancel keeps the user on the
    /// current step.
    /// </summary>
    private void OnStepChanging(object sender, System.ComponentModel.CancelEventArgs e) {
        try {
            switch (this.GetCurrentStep()) {
            case 2:
                // Index 0 is the blank entry FillColumnComboBox puts first, so a code column is
                // required.
                if (this.codeColumnComboBox.SelectedIndex == 0) {
                    string message = StringTable.GetString(-76214325);
                    ErrorReporter.ShowWarning(this, message);
                    e.Cancel = true;
                } else {
                    string codeColumn = string.Empty;
                    string nameColumn = string.Empty;
                    if (this.codeColumnComboBox.SelectedItem != null) {
                        codeColumn = this.codeColumnComboBox.SelectedItem.ToString();
                    }
                    if (this.nameColumnComboBox.SelectedItem != null) {
                        nameColumn = this.nameColumnComboBox.SelectedItem.ToString();
                    }
                    // The code and name columns must differ; since the code is non-empty here, a
                    // blank name column always passes.
                    if (codeColumn == nameColumn) {
                        string sameColumnMessage = StringTable.GetString(-76214358);
                        ErrorReporter.ShowWarning(this, sameColumnMessage);
                        e.Cancel = true;
                    }
                }
                break;
            case 3:
                break;
            default:
                break;
            }
        } catch (System.Exception ex) {
            ErrorReporter.ShowError(this, ex);
        }
    }

    private void OnFinishing(object sender, System.ComponentModel.CancelEventArgs e) {
    }

    /// <summary>
    /// Reads the rows BuildResultList stored in the list view's Tag; if step 4 was never built, the
    /// Tag and so selectedTable stay null.
    /// </summary>
    private void OnFinished(object sender, System.EventArgs e) {
        try {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.selectedTable = (System.Data.DataTable)this.resultListView.Tag;
            // Primary token by default, replaced by the secondary one when that radio button is
            // checked; BuildSelectionTable picks its code group by the same rule.
            this.filterToken = ReportBuilder.CodeGroups.PrimaryCode;
            if (this.secondaryRadioButton.Checked) {
                this.filterToken = ReportBuilder.CodeGroups.SecondaryCode;
            }
        } catch (System.Exception ex) {
            ErrorReporter.ShowError(this, ex);
        } finally {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// AutoGenerateColumns is off for the selection grid so only the four columns
    /// BuildSelectionTable adds, bound by DataPropertyName, are shown.
    /// </summary>
    private void InitializeGrids() {
        this.previewGrid.ReadOnly = true;
        this.previewGrid.RowHeadersVisible = false;
        this.previewGrid.AllowUserToResizeRows = false;
        this.previewGrid.AllowUserToAddRows = false;
        this.selectionGrid.RowHeadersWidth = 20;
        this.selectionGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.selectionGrid.AllowUserToResizeRows = false;
        this.selectionGrid.AutoGenerateColumns = false;
        this.selectionGrid.AllowUserToAddRows = false;
        this.selectionGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
    }

    /// <summary>
    /// Refills a picker with a blank first entry followed by the column names and selects the
    /// blank, so index 0 means no column chosen. DropDownList prevents typing names that are not in
    /// the list.
    /// </summary>
    private void FillColumnComboBox(System.Collections.Generic.List<string> columnNames, System.Windows.Forms.ComboBox comboBox) {
        comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBox.MaxDropDownItems = 30;
        comboBox.Items.Clear();
        comboBox.Items.Add(string.Empty);
        for (int i = 0; i < columnNames.Count; i++) {
            comboBox.Items.Add(columnNames[i]);
        }
        comboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Shows the current step's panel and sets its description. Steps 3 and 4 are rebuilt only when
    /// reached with Next, so going Back from step 4 to step 3 keeps the user's edits in the
    /// selection grid.
    /// </summary>
    private void ShowStep(WizardStep step) {
        for (int i = 0; i < this.stepPanels.Length; i++) {
            // Steps are numbered from 1 while the array is indexed from 0.
            int currentIndex = this.GetCurrentStep() - 1;
            if (i == currentIndex) {
                this.stepPanels[i].Visible = true;
            } else {
                this.stepPanels[i].Visible = false;
            }
        }
        switch (this.GetCurrentStep()) {
        case 1:
            this.SetStepDescription(StringTable.GetString(-76214377));
            this.primaryRadioButton.Focus();
            break;
        case 2:
            this.SetStepDescription(StringTable.GetString(-76214432));
            if (step == WizardStep.Next) {
                this.codeColumnComboBox.Focus();
                return;
            }
            break;
        case 3:
            this.SetStepDescription(StringTable.GetString(-76214451));
            if (step == WizardStep.Next) {
                this.selectionGrid.Focus();
                string codeColumn = string.Empty;
                string nameColumn = string.Empty;
                if (this.codeColumnComboBox.SelectedItem != null) {
                    codeColumn = this.codeColumnComboBox.SelectedItem.ToString();
                }
                if (this.nameColumnComboBox.SelectedItem != null) {
                    nameColumn = this.nameColumnComboBox.SelectedItem.ToString();
                }
                // Rebuilds from the current column choices, so changes made on step 2 take effect
                // only by passing Next again.
                this.BuildSelectionTable(codeColumn, nameColumn);
                return;
            }
            break;
        case 4:
            this.SetStepDescription(StringTable.GetString(-76214444));
            if (step == WizardStep.Next) {
                this.resultListView.Focus();
                this.BuildResultList();
                return;
            }
            break;
        }
    }

    /// <summary>
    /// Builds the table of distinct codes to choose from. It filters the preview table with an
    /// expression built around the code column name and keeps distinct code and name rows. It then
    /// adds a check flag and a status text and renames the columns to fixed names the grid is bound
    /// to. Finally it marks each code by whether the lookup table already holds it for the chosen
    /// code group.
    /// </summary>
    private void BuildSelectionTable(string codeColumn, string nameColumn) {
        // Unbinds the previous table and removes its columns so each rebuild starts from an empty
        // grid.
        this.selectionGrid.DataSource = null;
        this.selectionGrid.Columns.Clear();
        System.Data.DataTable sourceTable = (System.Data.DataTable)this.previewGrid.DataSource;
        System.Data.DataView sourceView = new System.Data.DataView(sourceTable);
        string sourceFilter = StringTable.GetString(-76186732) + codeColumn + StringTable.GetString(-76214465);
        sourceView.RowFilter = sourceFilter;
        System.Collections.Generic.List<string> columnNames = new System.Collections.Generic.List<string>();
        System.Windows.Forms.DataGridViewColumn statusColumn = new System.Windows.Forms.DataGridViewColumn(new System.Windows.Forms.DataGridViewTextBoxCell());
        statusColumn.HeaderText = StringTable.GetString(-76214514);
        statusColumn.DataPropertyName = StringTable.GetString(-76187702);
        statusColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        statusColumn.ReadOnly = true;
        this.selectionGrid.Columns.Add(statusColumn);
        System.Windows.Forms.DataGridViewColumn checkColumn = new System.Windows.Forms.DataGridViewColumn(new System.Windows.Forms.DataGridViewCheckBoxCell());
        checkColumn.HeaderText = StringTable.GetString(-76214527);
        checkColumn.DataPropertyName = StringTable.GetString(-76214508);
        checkColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.selectionGrid.Columns.Add(checkColumn);
        System.Windows.Forms.DataGridViewColumn codeGridColumn = new System.Windows.Forms.DataGridViewColumn(new System.Windows.Forms.DataGridViewTextBoxCell());
        codeGridColumn.HeaderText = StringTable.GetString(-76192342);
        this.selectionGrid.Columns.Add(codeGridColumn);
        System.Windows.Forms.DataGridViewColumn nameGridColumn = new System.Windows.Forms.DataGridViewColumn(new System.Windows.Forms.DataGridViewTextBoxCell());
        nameGridColumn.HeaderText = StringTable.GetString(-76214039);
        this.selectionGrid.Columns.Add(nameGridColumn);
        // The name column is optional; when it is blank only the code column is kept and an empty
        // name column is added below.
        columnNames.Add(codeColumn);
        if (0 < nameColumn.Length) {
            columnNames.Add(nameColumn);
        }
        string[] columnArray = columnNames.ToArray();
        // Passing true keeps one row per distinct combination of the listed columns: if three file
        // rows hold code A with name X and one holds A with Y, the result has two rows for A.
        System.Data.DataTable selectionTable = sourceView.ToTable(true, columnArray);
        selectionTable.Columns.Add(StringTable.GetString(-76214508), typeof(bool));
        selectionTable.Columns.Add(StringTable.GetString(-76187702), typeof(string));
        // Renaming to fixed names lets the grid columns and BuildResultList use one set of names
        // whichever file columns were chosen.
        selectionTable.Columns[codeColumn].ColumnName = StringTable.GetString(-76186477);
        codeGridColumn.DataPropertyName = StringTable.GetString(-76186477);
        if (0 < nameColumn.Length) {
            selectionTable.Columns[nameColumn].ColumnName = StringTable.GetString(-76195679);
        } else {
            selectionTable.Columns.Add(StringTable.GetString(-76195679), typeof(string));
        }
        nameGridColumn.DataPropertyName = StringTable.GetString(-76195679);
        string codeGroup = ReportBuilder.CodeGroups.PrimaryCode;
        if (this.secondaryRadioButton.Checked) {
            codeGroup = ReportBuilder.CodeGroups.SecondaryCode;
        }
        // One view over the lookup table is reused, with its filter reset for each row.
        System.Data.DataView existingView = new System.Data.DataView(this.LookupTable());
        for (int i = 0; i < selectionTable.Rows.Count; i++) {
            System.Data.DataRow row = selectionTable.Rows[i];
            string code = row[StringTable.GetString(-76186477)].ToString();
            string filter = string.Empty;
            // Doubling single quotes keeps a code containing an apostrophe from ending the
            // RowFilter string literal early.
            filter = filter + StringTable.GetString(-76214024) + code.Replace("'", "''") + StringTable.GetString(-76191229);
            filter = filter + StringTable.GetString(-76196324) + codeGroup + StringTable.GetString(-76191229);
            existingView.RowFilter = filter;
            // A code already present for this code group starts unchecked with one status text; a
            // new code starts checked with another.
            if (0 < existingView.Count) {
                row[StringTable.GetString(-76214508)] = false;
                row[StringTable.GetString(-76187702)] = StringTable.GetString(-76214067);
            } else {
                row[StringTable.GetString(-76214508)] = true;
                row[StringTable.GetString(-76187702)] = StringTable.GetString(-76214080);
            }
        }
        this.selectionGrid.DataSource = selectionTable;
        for (int i = 0; i < this.selectionGrid.Columns.Count; i++) {
            this.selectionGrid.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        }
    }

    /// <summary>
    /// Copies the selection rows that pass the string-table filter into a new table and stores it
    /// in the list view's Tag for OnFinished. It then lists each row's code and name. BeginUpdate
    /// with EndUpdate in finally avoids a repaint per item and releases the list even if adding
    /// fails.
    /// </summary>
    private void BuildResultList() {
        System.Data.DataTable selectionTable = (System.Data.DataTable)this.selectionGrid.DataSource;
        System.Data.DataView checkedView = new System.Data.DataView(selectionTable);
        checkedView.RowFilter = StringTable.GetString(-76214057);
        // ToTable makes a new table, so later edits in the selection grid do not change the stored
        // result.
        System.Data.DataTable checkedTable = checkedView.ToTable();
        this.resultListView.Tag = checkedTable;
        try {
            this.resultListView.BeginUpdate();
            this.resultListView.Items.Clear();
            for (int i = 0; i < checkedTable.Rows.Count; i++) {
                System.Data.DataRow row = checkedTable.Rows[i];
                ResultListView listView = this.resultListView;
                // Items are added unchecked, and each keeps its source DataRow in Tag.
                bool isChecked = false;
                string[] values = new string[2];
                values[0] = row[StringTable.GetString(-76186477)].ToString();
                values[1] = row[StringTable.GetString(-76195679)].ToString();
                System.Windows.Forms.ListViewItem item = listView.AddItem(isChecked, values);
                item.Tag = row;
            }
            this.resultListView.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
        } finally {
            this.resultListView.EndUpdate();
        }
    }

    /// <summary>
    /// Falls back to code page 932 when DetectEncoding throws or returns null. It then parses with
    /// quoted fields, trimmed whitespace and in-field line-break handling on, using an empty
    /// replacement.
    /// </summary>
    private System.Data.DataTable LoadCsvFile() {
        // A missing file is reported and null returned; the caller then shows an empty preview.
        if (!System.IO.File.Exists(this.filePath)) {
            ErrorReporter.ShowError(this, this.filePath + StringTable.GetString(-76214107));
            return null;
        }
        System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(932);
        try {
            encoding = ErrorReporter.DetectEncoding(this.filePath);
        } catch {
            encoding = System.Text.Encoding.GetEncoding(932);
        }
        if (encoding == null) {
            encoding = System.Text.Encoding.GetEncoding(932);
        }
        System.Data.DataTable table = this.ReadDelimitedFile(this.filePath, encoding, this.delimiter, true, true, true, string.Empty);
        return table;
    }

    /// <summary>
    /// Reads every record first, then builds columns for the longest one so ragged rows fit.
    /// Example: records with 3, 5 and 4 fields give five string columns named with the prefix and
    /// numbers 1 to 5, and the 3-field row leaves columns 4 and 5 as DBNull.
    /// </summary>
    private System.Data.DataTable ReadDelimitedFile(string path, System.Text.Encoding encoding, string fieldDelimiter, bool fieldsEnclosedInQuotes, bool trimWhiteSpace, bool replaceNewLines, string newLineReplacement) {
        if (newLineReplacement == null) {
            newLineReplacement = string.Empty;
        }
        System.Collections.ArrayList records = new System.Collections.ArrayList();
        int maxFieldCount = 0;
        Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(path, encoding);
        // The using block closes the file once all records are read.
        using (parser) {
            parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
            parser.SetDelimiters(new string[] {
                fieldDelimiter
            });
            parser.HasFieldsEnclosedInQuotes = fieldsEnclosedInQuotes;
            parser.TrimWhiteSpace = trimWhiteSpace;
            while (!parser.EndOfData) {
                string[] fields = parser.ReadFields();
                records.Add(fields);
                if (maxFieldCount < fields.Length) {
                    maxFieldCount = fields.Length;
                }
            }
        }
        System.Data.DataTable table = new System.Data.DataTable();
        string columnPrefix = StringTable.GetString(-76214114);
        for (int i = 0; i < maxFieldCount; i++) {
            int columnNumber = i + 1;
            table.Columns.Add(columnPrefix + columnNumber.ToString(), typeof(string));
        }
        for (int i = 0; i < records.Count; i++) {
            System.Data.DataRow row = table.NewRow();
            string[] fields = (string[])records[i];
            for (int j = 0; j < fields.Length; j++) {
                string value = fields[j];
                if (replaceNewLines) {
                    // Applies three replacements in order: the first string-table pair, then every
                    // carriage return to a line feed, then the second table string to
                    // newLineReplacement.
                    value = value.Replace(StringTable.GetString(-76187850), StringTable.GetString(-76187889)).Replace('\r', '\n').Replace(StringTable.GetString(-76187889), newLineReplacement);
                }
                int columnNumber = j + 1;
                row[columnPrefix + columnNumber.ToString()] = value;
            }
            table.Rows.Add(row);
        }
        return table;
    }

    /// <summary>
    /// Disposes the designer container, which owns the image list, before the base form.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Panel positions and sizes set here are replaced at run time: the
    /// constructor docks every step panel to fill and resizes the form, and ShowStep sets which
    /// panel is visible.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvImportForm));
        System.Windows.Forms.DataGridViewCellStyle previewHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle previewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle previewRowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle selectionHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle selectionCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle selectionRowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
        this.columnPanel = new System.Windows.Forms.Panel();
        this.previewGroupBox = new System.Windows.Forms.GroupBox();
        this.previewGrid = new System.Windows.Forms.DataGridView();
        this.nameColumnComboBox = new System.Windows.Forms.ComboBox();
        this.codeColumnComboBox = new System.Windows.Forms.ComboBox();
        this.nameColumnLabel = new System.Windows.Forms.Label();
        this.codeColumnLabel = new System.Windows.Forms.Label();
        this.columnDescriptionLabel = new System.Windows.Forms.Label();
        this.modePanel = new System.Windows.Forms.Panel();
        this.secondaryRadioButton = new System.Windows.Forms.RadioButton();
        this.modeImageList = new System.Windows.Forms.ImageList(this.components);
        this.modeDescriptionLabel = new System.Windows.Forms.Label();
        this.primaryRadioButton = new System.Windows.Forms.RadioButton();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.selectionPanel = new System.Windows.Forms.Panel();
        this.selectionGrid = new System.Windows.Forms.DataGridView();
        this.selectionDescriptionLabel = new System.Windows.Forms.Label();
        this.confirmPanel = new System.Windows.Forms.Panel();
        this.resultListView = new ResultListView();
        this.codeColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.confirmNoteLabel = new System.Windows.Forms.Label();
        this.confirmDescriptionLabel = new System.Windows.Forms.Label();
        this.headerPanel.SuspendLayout();
        this.buttonPanel.SuspendLayout();
        this.columnPanel.SuspendLayout();
        this.previewGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.previewGrid).BeginInit();
        this.modePanel.SuspendLayout();
        this.contentPanel.SuspendLayout();
        this.selectionPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.selectionGrid).BeginInit();
        this.confirmPanel.SuspendLayout();
        base.SuspendLayout();
        this.headerPanel.Size = new System.Drawing.Size(912, 64);
        this.buttonPanel.Location = new System.Drawing.Point(0, 513);
        this.buttonPanel.Size = new System.Drawing.Size(912, 40);
        this.buttonPanel.TabIndex = 2;
        this.headerPictureBox.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.GetString(-76214125));
        this.headerPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.finishButton.Location = new System.Drawing.Point(738, 6);
        this.nextButton.Location = new System.Drawing.Point(650, 6);
        this.backButton.Location = new System.Drawing.Point(562, 6);
        this.cancelButton.Location = new System.Drawing.Point(826, 6);
        this.headerLabel.Size = new System.Drawing.Size(840, 48);
        this.columnPanel.Controls.Add(this.previewGroupBox);
        this.columnPanel.Controls.Add(this.nameColumnComboBox);
        this.columnPanel.Controls.Add(this.codeColumnComboBox);
        this.columnPanel.Controls.Add(this.nameColumnLabel);
        this.columnPanel.Controls.Add(this.codeColumnLabel);
        this.columnPanel.Controls.Add(this.columnDescriptionLabel);
        this.columnPanel.Location = new System.Drawing.Point(264, 140);
        this.columnPanel.Name = StringTable.GetString(-76214158);
        this.columnPanel.Size = new System.Drawing.Size(312, 292);
        this.columnPanel.TabIndex = 1;
        this.previewGroupBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.previewGroupBox.Controls.Add(this.previewGrid);
        this.previewGroupBox.Location = new System.Drawing.Point(12, 88);
        this.previewGroupBox.Name = StringTable.GetString(-76189174);
        this.previewGroupBox.Size = new System.Drawing.Size(288, 192);
        this.previewGroupBox.TabIndex = 4;
        this.previewGroupBox.TabStop = false;
        this.previewGroupBox.Text = StringTable.GetString(-76214201);
        this.previewGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        previewHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        previewHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        previewHeaderStyle.Font = new System.Drawing.Font(StringTable.GetString(-76193386), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        previewHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        previewHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        previewHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        previewHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.previewGrid.ColumnHeadersDefaultCellStyle = previewHeaderStyle;
        this.previewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        previewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        previewCellStyle.BackColor = System.Drawing.SystemColors.Window;
        previewCellStyle.Font = new System.Drawing.Font(StringTable.GetString(-76193386), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        previewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        previewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        previewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        previewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.previewGrid.DefaultCellStyle = previewCellStyle;
        this.previewGrid.Location = new System.Drawing.Point(8, 20);
        this.previewGrid.Name = StringTable.GetString(-76214188);
        previewRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        previewRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        previewRowHeaderStyle.Font = new System.Drawing.Font(StringTable.GetString(-76193386), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        previewRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        previewRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        previewRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        previewRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.previewGrid.RowHeadersDefaultCellStyle = previewRowHeaderStyle;
        this.previewGrid.RowTemplate.Height = 21;
        this.previewGrid.Size = new System.Drawing.Size(272, 164);
        this.previewGrid.TabIndex = 1;
        this.nameColumnComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.nameColumnComboBox.FormattingEnabled = true;
        this.nameColumnComboBox.Location = new System.Drawing.Point(104, 60);
        this.nameColumnComboBox.Name = StringTable.GetString(-76214214);
        this.nameColumnComboBox.Size = new System.Drawing.Size(188, 20);
        this.nameColumnComboBox.TabIndex = 3;

        this.codeColumnComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.codeColumnComboBox.FormattingEnabled = true;
        this.codeColumnComboBox.Location = new System.Drawing.Point(104, 36);
        this.codeColumnComboBox.Name = StringTable.GetString(-76214259);
        this.codeColumnComboBox.Size = new System.Drawing.Size(188, 20);
        this.codeColumnComboBox.TabIndex = 3;
        this.nameColumnLabel.Location = new System.Drawing.Point(20, 60);
        this.nameColumnLabel.Name = StringTable.GetString(-76189601);
        this.nameColumnLabel.Size = new System.Drawing.Size(84, 20);
        this.nameColumnLabel.TabIndex = 2;
        this.nameColumnLabel.Text = StringTable.GetString(-76214241);
        this.nameColumnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.codeColumnLabel.Location = new System.Drawing.Point(20, 36);
        this.codeColumnLabel.Name = StringTable.GetString(-76189914);
        this.codeColumnLabel.Size = new System.Drawing.Size(84, 20);
        this.codeColumnLabel.TabIndex = 2;
        this.codeColumnLabel.Text = StringTable.GetString(-76187072);
        this.codeColumnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.columnDescriptionLabel.AutoSize = true;
        this.columnDescriptionLabel.Location = new System.Drawing.Point(12, 12);
        this.columnDescriptionLabel.Name = StringTable.GetString(-76190185);
        this.columnDescriptionLabel.Size = new System.Drawing.Size(163, 12);
        this.columnDescriptionLabel.TabIndex = 0;
        this.columnDescriptionLabel.Text = StringTable.GetString(-76213788);
        this.modePanel.Controls.Add(this.secondaryRadioButton);
        this.modePanel.Controls.Add(this.modeDescriptionLabel);
        this.modePanel.Controls.Add(this.primaryRadioButton);
        this.modePanel.Location = new System.Drawing.Point(12, 12);
        this.modePanel.Name = StringTable.GetString(-76213793);
        this.modePanel.Size = new System.Drawing.Size(244, 292);
        this.modePanel.TabIndex = 0;
        this.secondaryRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.secondaryRadioButton.ImageKey = StringTable.GetString(-76192797);
        this.secondaryRadioButton.ImageList = this.modeImageList;
        this.secondaryRadioButton.Location = new System.Drawing.Point(72, 176);
        this.secondaryRadioButton.Name = StringTable.GetString(-76213808);
        this.secondaryRadioButton.Size = new System.Drawing.Size(100, 28);
        this.secondaryRadioButton.TabIndex = 1;
        this.secondaryRadioButton.TabStop = true;
        this.secondaryRadioButton.Text = StringTable.GetString(-76213854);
        this.secondaryRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.secondaryRadioButton.UseVisualStyleBackColor = true;
        this.modeImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.GetString(-76192585));
        this.modeImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.modeImageList.Images.SetKeyName(0, StringTable.GetString(-76214303));
        this.modeImageList.Images.SetKeyName(1, StringTable.GetString(-76214284));
        this.modeImageList.Images.SetKeyName(2, StringTable.GetString(-76213875));
        this.modeDescriptionLabel.AutoSize = true;
        this.modeDescriptionLabel.Location = new System.Drawing.Point(12, 12);
        this.modeDescriptionLabel.Name = StringTable.GetString(-76190053);
        this.modeDescriptionLabel.Size = new System.Drawing.Size(155, 12);
        this.modeDescriptionLabel.TabIndex = 0;
        this.modeDescriptionLabel.Text = StringTable.GetString(-76213887);
        this.primaryRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.primaryRadioButton.ImageKey = StringTable.GetString(-76213894);
        this.primaryRadioButton.ImageList = this.modeImageList;
        this.primaryRadioButton.Location = new System.Drawing.Point(72, 88);
        this.primaryRadioButton.Name = StringTable.GetString(-76213938);
        this.primaryRadioButton.Size = new System.Drawing.Size(100, 28);
        this.primaryRadioButton.TabIndex = 0;
        this.primaryRadioButton.TabStop = true;
        this.primaryRadioButton.Text = StringTable.GetString(-76213924);
        this.primaryRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.primaryRadioButton.UseVisualStyleBackColor = true;
        this.contentPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.contentPanel.Controls.Add(this.selectionPanel);
        this.contentPanel.Controls.Add(this.confirmPanel);
        this.contentPanel.Controls.Add(this.modePanel);
        this.contentPanel.Controls.Add(this.columnPanel);
        this.contentPanel.Location = new System.Drawing.Point(4, 68);
        this.contentPanel.Name = StringTable.GetString(-76213977);
        this.contentPanel.Size = new System.Drawing.Size(904, 442);
        this.contentPanel.TabIndex = 1;
        this.selectionPanel.Controls.Add(this.selectionGrid);
        this.selectionPanel.Controls.Add(this.selectionDescriptionLabel);
        this.selectionPanel.Location = new System.Drawing.Point(584, 140);
        this.selectionPanel.Name = StringTable.GetString(-76213961);
        this.selectionPanel.Size = new System.Drawing.Size(312, 144);
        this.selectionPanel.TabIndex = 3;
        this.selectionGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        selectionHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        selectionHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        selectionHeaderStyle.Font = new System.Drawing.Font(StringTable.GetString(-76193386), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        selectionHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        selectionHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        selectionHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        selectionHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.selectionGrid.ColumnHeadersDefaultCellStyle = selectionHeaderStyle;
        this.selectionGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        selectionCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        selectionCellStyle.BackColor = System.Drawing.SystemColors.Window;
        selectionCellStyle.Font = new System.Drawing.Font(StringTable.GetString(-76193386), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        selectionCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        selectionCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        selectionCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        selectionCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.selectionGrid.DefaultCellStyle = selectionCellStyle;
        this.selectionGrid.Location = new System.Drawing.Point(12, 36);
        this.selectionGrid.Name = StringTable.GetString(-76214008);
        selectionRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        selectionRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        selectionRowHeaderStyle.Font = new System.Drawing.Font(StringTable.GetString(-76193386), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        selectionRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        selectionRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        selectionRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        selectionRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.selectionGrid.RowHeadersDefaultCellStyle = selectionRowHeaderStyle;
        this.selectionGrid.RowTemplate.Height = 21;
        this.selectionGrid.Size = new System.Drawing.Size(288, 96);
        this.selectionGrid.TabIndex = 1;
        this.selectionDescriptionLabel.AutoSize = true;
        this.selectionDescriptionLabel.Location = new System.Drawing.Point(12, 12);
        this.selectionDescriptionLabel.Name = StringTable.GetString(-76189764);
        this.selectionDescriptionLabel.Size = new System.Drawing.Size(167, 12);
        this.selectionDescriptionLabel.TabIndex = 0;
        this.selectionDescriptionLabel.Text = StringTable.GetString(-76213999);
        this.confirmPanel.Controls.Add(this.resultListView);
        this.confirmPanel.Controls.Add(this.confirmNoteLabel);
        this.confirmPanel.Controls.Add(this.confirmDescriptionLabel);
        this.confirmPanel.Location = new System.Drawing.Point(584, 292);
        this.confirmPanel.Name = StringTable.GetString(-76213562);
        this.confirmPanel.Size = new System.Drawing.Size(292, 124);
        this.confirmPanel.TabIndex = 2;
        this.resultListView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        System.Windows.Forms.ListView.ColumnHeaderCollection listColumns = this.resultListView.Columns;
        System.Windows.Forms.ColumnHeader[] columnHeaders = new System.Windows.Forms.ColumnHeader[2];
        columnHeaders[0] = this.codeColumnHeader;
        columnHeaders[1] = this.nameColumnHeader;
        listColumns.AddRange(columnHeaders);
        this.resultListView.FullRowSelect = true;
        this.resultListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.resultListView.HideSelection = false;
        this.resultListView.Location = new System.Drawing.Point(12, 36);
        this.resultListView.SetMinimumColumnWidth(70);
        this.resultListView.MultiSelect = false;
        this.resultListView.Name = StringTable.GetString(-76213541);
        this.resultListView.Size = new System.Drawing.Size(268, 48);
        this.resultListView.TabIndex = 7;
        this.resultListView.UseCompatibleStateImageBehavior = false;
        this.resultListView.View = System.Windows.Forms.View.Details;
        this.codeColumnHeader.Text = StringTable.GetString(-76192342);
        this.nameColumnHeader.Text = StringTable.GetString(-76214039);
        this.confirmNoteLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.confirmNoteLabel.AutoSize = true;
        this.confirmNoteLabel.Location = new System.Drawing.Point(32, 96);
        this.confirmNoteLabel.Name = StringTable.GetString(-76190195);
        this.confirmNoteLabel.Size = new System.Drawing.Size(235, 12);
        this.confirmNoteLabel.TabIndex = 6;
        this.confirmNoteLabel.Text = StringTable.GetString(-76213596);
        this.confirmDescriptionLabel.AutoSize = true;
        this.confirmDescriptionLabel.Location = new System.Drawing.Point(12, 12);
        this.confirmDescriptionLabel.Name = StringTable.GetString(-76189876);
        this.confirmDescriptionLabel.Size = new System.Drawing.Size(167, 12);
        this.confirmDescriptionLabel.TabIndex = 0;
        this.confirmDescriptionLabel.Text = StringTable.GetString(-76213655);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(912, 555);
        base.Controls.Add(this.contentPanel);
        base.Name = StringTable.GetString(-76213666);
        this.Text = string.Empty;
        base.Controls.SetChildIndex(this.buttonPanel, 0);
        base.Controls.SetChildIndex(this.headerPanel, 0);
        base.Controls.SetChildIndex(this.contentPanel, 0);
        this.headerPanel.ResumeLayout(false);
        this.buttonPanel.ResumeLayout(false);
        this.columnPanel.ResumeLayout(false);
        this.columnPanel.PerformLayout();
        this.previewGroupBox.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.previewGrid).EndInit();
        this.modePanel.ResumeLayout(false);
        this.modePanel.PerformLayout();
        this.contentPanel.ResumeLayout(false);
        this.selectionPanel.ResumeLayout(false);
        this.selectionPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.selectionGrid).EndInit();
        this.confirmPanel.ResumeLayout(false);
        this.confirmPanel.PerformLayout();
        base.ResumeLayout(false);
    }
}
