/*
 * Shows the rows of a bound DataTable in an editable grid, filtered by a date range from two
 * checkable pickers and an optional number typed in a text box. The host passes tables in through
 * SetActiveTable and SetArchiveTable. SetActiveTable must run before any filtering, because
 * UpdateFilter writes the filter and sort to the view that call captures and then binds that view
 * to the grid. Toolbar buttons add a blank row, delete the selection after a confirmation, and
 * copy the grid text to the clipboard or save it to a file. Grid handlers normalise typed dates,
 * offer autocomplete lists built from existing rows, clear cells on Delete and paste tab-separated
 * text on Ctrl+V, and errors in handlers are shown through ErrorReporter instead of being thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class DateFilteredGrid : UserControl
{
  #region インスタンス

  #region フィールド

  #region フィールド･コンポーネント

  /// <summary>
  /// 必要なデザイナ変数です。
  /// </summary>
  private System.ComponentModel.IContainer components;

  #endregion

  #region フィールド･コントロール

  BorderPanel borderPanel;
  Panel mainPanel;
  DataGridView dataGrid;
  Label labelTo;
  ImeDisabledDatePicker datePickerTo;
  Label labelPeriod;
  ImeDisabledDatePicker datePickerFrom;

  HeaderPanel headerPanel;
  Button buttonLoad;
  ImageList imageList;
  AppToolTip toolTip;
  HeaderPanel footerPanel;
  Label labelNote;
  ToolStrip toolStrip;
  ToolStripSeparator toolSeparator1;
  ToolStripButton toolButtonAdd;
  ToolStripButton toolButtonDelete;
  ToolStripSeparator toolSeparator2;
  ToolStripSeparator toolSeparator3;
  ToolStripButton toolButtonCopy;
  ToolStripButton toolButtonSave;
  TextBox textToNumber;
  Label labelToNumber;
  ToolStripSeparator toolSeparator4;
  ToolStripLabel toolLabelFilter;
  DataGridViewTextBoxColumn columnContactDate;
  DataGridViewTextBoxColumn columnMakerName;
  DataGridViewTextBoxColumn columnCargoName;
  DataGridViewTextBoxColumn columnPortName;
  DataGridViewComboBoxColumn columnSendKind;
  DataGridViewComboBoxColumn columnCarrier;
  DataGridViewComboBoxColumn columnDueDate;

  #endregion

  #region フィールド･コレクション

  /// <summary>
  /// View over activeTable's DefaultView, replaced by SetActiveTable; its RowFilter and Sort decide
  /// which rows the grid shows and in what order.
  /// </summary>
  DataView activeView;
  /// <summary>
  /// Read only when maker-name autocomplete candidates are built; while it is null that list comes
  /// back empty.
  /// </summary>
  DataTable archiveTable;
  DataTable activeTable;

  #endregion

  /// <summary>
  /// Comma-separated column widths in grid column order, refreshed by GetColumnWidths and stored by
  /// SetColumnWidths; for the default columns it reads "70,120,120,120,120,75,65".
  /// </summary>
  string columnWidths;

  #endregion

  public DateFilteredGrid()
  {
    this.InitializeComponent();
    this.borderPanel.Dock = DockStyle.Fill;
    this.mainPanel.BringToFront();
    this.mainPanel.Dock = DockStyle.Fill;
    this.headerPanel.Dock = DockStyle.Top;
    this.dataGrid.Dock = DockStyle.Fill;
    // The range defaults to the whole current month: the first of next month minus one day gives
    // this month's last day whatever its length (28 to 31), and AddMonths rolls December over into
    // January of the next year.
    DateTime today = DateTime.Today;
    DateTime firstDay = new DateTime( today.Year , today.Month , 1 );
    DateTime nextMonth = today.AddMonths( 1 );
    DateTime nextFirstDay = new DateTime( nextMonth.Year , nextMonth.Month , 1 );
    DateTime lastDay = nextFirstDay.AddDays( -1d );
    this.datePickerFrom.Value = firstDay;
    this.datePickerTo.Value = lastDay;
    // Must follow InitializeComponent, since it adds columns to the dataGrid created there.
    this.InitializeColumns();
    this.buttonLoad.Click += new System.EventHandler( this.OnLoadClick );
    this.buttonLoad.TextImageRelation = TextImageRelation.ImageBeforeText;
    // Images are looked up by the key names given with SetKeyName in InitializeComponent, so a
    // renamed key must be changed in both places.
    this.buttonLoad.Image = this.imageList.Images["button_reset.png"];
    this.buttonLoad.Text = StringTable.Get( -76153659 );
    this.toolButtonAdd.Image = this.imageList.Images["印刷プレビュー.png"];
    this.toolButtonDelete.Image = this.imageList.Images["印刷.png"];
    this.toolButtonCopy.Image = this.imageList.Images["新規登録.png"];
    this.toolButtonSave.Image = this.imageList.Images["削除.png"];
    this.headerPanel.SetTopColor( Color.White );
    this.headerPanel.SetBottomColor( Color.White );
    this.headerPanel.SetBorderColor( Color.LightSlateGray );
    this.headerPanel.SetFillColor( Color.FromArgb( 234 , 240 , 242 ) );
    this.footerPanel.SetTopColor( Color.White );
    this.footerPanel.SetBottomColor( Color.White );
    this.footerPanel.SetBorderColor( Color.LightSlateGray );
    this.footerPanel.SetFillColor( Color.FromArgb( 234 , 240 , 242 ) );
    this.toolTip.SetToolTip( this.datePickerFrom , StringTable.Get( -76153682 ) );
    this.toolTip.SetToolTip( this.datePickerTo , StringTable.Get( -76153682 ) );
    this.toolTip.SetToolTip( this.buttonLoad , StringTable.Get( -76153707 ) );
    this.toolSeparator2.Visible = false;
    this.toolLabelFilter.ForeColor = Color.Navy;
    // The toolbar buttons are wired here, after InitializeComponent, so each Click has exactly one
    // handler.
    this.toolButtonAdd.Click += new System.EventHandler( this.OnAddClick );
    this.toolButtonDelete.Click += new System.EventHandler( this.OnDeleteClick );
    this.toolButtonCopy.Click += new System.EventHandler( this.OnCopyClick );
    this.toolButtonSave.Click += new System.EventHandler( this.OnSaveClick );
  }

  #region DB Dispose
  /// <summary>
  /// 使用中のリソースをすべてクリーンアップします。
  /// </summary>
  protected override void Dispose( bool disposing )
  {
    // The imageList is created with components as its container, so disposing components releases
    // it together with the control.
    if( disposing && components != null )
    {
      components.Dispose();
    }
    base.Dispose( disposing );
  }
  #endregion

  #region デザイナ生成コード
  /// <summary>
  /// デザイナ サポートに必要なメソッドです。
  /// このメソッドの内容をコード エディタで変更しないでください。
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateFilteredGrid));
    this.imageList = new System.Windows.Forms.ImageList(this.components);
    this.borderPanel = new BorderPanel();
    this.mainPanel = new System.Windows.Forms.Panel();
    this.dataGrid = new System.Windows.Forms.DataGridView();
    this.toolStrip = new System.Windows.Forms.ToolStrip();
    this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    this.toolButtonAdd = new System.Windows.Forms.ToolStripButton();
    this.toolButtonDelete = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
    this.toolButtonCopy = new System.Windows.Forms.ToolStripButton();
    this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
    this.toolLabelFilter = new System.Windows.Forms.ToolStripLabel();
    this.headerPanel = new HeaderPanel();
    this.textToNumber = new System.Windows.Forms.TextBox();
    this.labelToNumber = new System.Windows.Forms.Label();
    this.buttonLoad = new System.Windows.Forms.Button();
    this.labelPeriod = new System.Windows.Forms.Label();
    this.labelTo = new System.Windows.Forms.Label();
    this.datePickerFrom = new ImeDisabledDatePicker();
    this.datePickerTo = new ImeDisabledDatePicker();
    this.footerPanel = new HeaderPanel();
    this.labelNote = new System.Windows.Forms.Label();
    this.toolTip = new AppToolTip();
    this.borderPanel.SuspendLayout();
    this.mainPanel.SuspendLayout();
    ( (System.ComponentModel.ISupportInitialize)( this.dataGrid ) ).BeginInit();
    this.toolStrip.SuspendLayout();
    this.headerPanel.SuspendLayout();
    this.footerPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // imageList
    // 
    this.imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "bcf.ImageStream" ) ) );
    this.imageList.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList.Images.SetKeyName( 0, "新規登録.png" );
    this.imageList.Images.SetKeyName( 1, "削除.png" );
    this.imageList.Images.SetKeyName( 2, "button_reset.png" );
    this.imageList.Images.SetKeyName( 3, "印刷プレビュー.png" );
    this.imageList.Images.SetKeyName( 4, "印刷.png" );
    // 
    // borderPanel
    // 
    this.borderPanel.SetBorderColor( System.Drawing.Color.LightSlateGray );
    this.borderPanel.Controls.Add( mainPanel );
    this.borderPanel.Location = new System.Drawing.Point( 8, 12 );
    this.borderPanel.Name = "bbw";
    this.borderPanel.Size = new System.Drawing.Size( 828, 356 );
    this.borderPanel.TabIndex = 0;
    // 
    // mainPanel
    // 
    this.mainPanel.Controls.Add( this.dataGrid );
    this.mainPanel.Controls.Add( this.toolStrip );
    this.mainPanel.Controls.Add( this.headerPanel );
    this.mainPanel.Controls.Add( this.footerPanel );
    this.mainPanel.Location = new System.Drawing.Point( 8, 8 );
    this.mainPanel.Name = "bbx";
    this.mainPanel.Size = new System.Drawing.Size( 808, 340 );
    this.mainPanel.TabIndex = 0;
    // 
    // dataGrid
    // 
    this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGrid.Location = new System.Drawing.Point( 8, 140 );
    this.dataGrid.Name = "bby";
    this.dataGrid.RowTemplate.Height = 21;
    this.dataGrid.ShowEditingIcon = false;
    this.dataGrid.Size = new System.Drawing.Size( 788, 136 );
    this.dataGrid.TabIndex = 1;
    // 
    // toolStrip
    // 
    this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
    this.toolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
          this.toolSeparator1,
          this.toolButtonAdd,
          this.toolButtonDelete,
          this.toolSeparator2,
          this.toolSeparator3,
          this.toolButtonCopy,
          this.toolButtonSave,
          this.toolSeparator4,
          this.toolLabelFilter} );
    this.toolStrip.Location = new System.Drawing.Point( 0, 44 );
    this.toolStrip.Name = "toolStrip1";
    this.toolStrip.Size = new System.Drawing.Size( 808, 25 );
    this.toolStrip.TabIndex = 7;
    this.toolStrip.Text = "toolStrip1";
    // 
    // toolSeparator1
    // 
    this.toolSeparator1.Name = "bck";
    this.toolSeparator1.Size = new System.Drawing.Size( 6, 25 );
    // 
    // toolButtonAdd
    // 
    this.toolButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolButtonAdd.Image = ( (System.Drawing.Image)( resources.GetObject( "bcl.Image" ) ) );
    this.toolButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolButtonAdd.Name = "toolButtonClear";
    this.toolButtonAdd.Size = new System.Drawing.Size( 23, 22 );
    this.toolButtonAdd.Text = "クリア";
    // 
    // toolButtonDelete
    // 
    this.toolButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolButtonDelete.Image = ( (System.Drawing.Image)( resources.GetObject( "bcm.Image" ) ) );
    this.toolButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolButtonDelete.Name = "toolButtonDelete";
    this.toolButtonDelete.Size = new System.Drawing.Size( 23, 22 );
    this.toolButtonDelete.Text = "削除";
    // 
    // toolSeparator2
    // 
    this.toolSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolSeparator2.Name = "toolButtonSep";
    this.toolSeparator2.Size = new System.Drawing.Size( 6, 25 );
    // 
    // toolSeparator3
    // 
    this.toolSeparator3.Name = "toolButtonSep2";
    this.toolSeparator3.Size = new System.Drawing.Size( 6, 25 );
    // 
    // toolButtonCopy
    // 
    this.toolButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolButtonCopy.Image = ( (System.Drawing.Image)( resources.GetObject( "bcp.Image" ) ) );
    this.toolButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolButtonCopy.Name = "toolButtonCopy";
    this.toolButtonCopy.Size = new System.Drawing.Size( 23, 22 );
    this.toolButtonCopy.Text = "全てコピー";
    // 
    // toolButtonSave
    // 
    this.toolButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolButtonSave.Image = ( (System.Drawing.Image)( resources.GetObject( "bcq.Image" ) ) );
    this.toolButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolButtonSave.Name = "toolButtonPaste";
    this.toolButtonSave.Size = new System.Drawing.Size( 23, 22 );
    this.toolButtonSave.Text = "貼り付け";
    // 
    // toolSeparator4
    // 
    this.toolSeparator4.Name = "toolButtonSep3";
    this.toolSeparator4.Size = new System.Drawing.Size( 6, 25 );
    // 
    // toolLabelFilter
    // 
    this.toolLabelFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolLabelFilter.Name = "toolLabelFilter";
    this.toolLabelFilter.Size = new System.Drawing.Size( 0, 22 );
    // 
    // headerPanel
    // 
    this.headerPanel.Controls.Add( this.textToNumber );
    this.headerPanel.Controls.Add( this.labelToNumber );
    this.headerPanel.Controls.Add( this.buttonLoad );
    this.headerPanel.Controls.Add( this.labelPeriod );
    this.headerPanel.Controls.Add( this.labelTo );
    this.headerPanel.Controls.Add( this.datePickerFrom );
    this.headerPanel.Controls.Add( this.datePickerTo );
    this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
    this.headerPanel.Location = new System.Drawing.Point(0, 0);
    this.headerPanel.Name = "bcd";
    this.headerPanel.Size = new System.Drawing.Size( 808, 44 );
    this.headerPanel.TabIndex = 0;
    // 
    // textToNumber
    // 
    this.textToNumber.Location = new System.Drawing.Point( 436, 12 );
    this.textToNumber.Name = "bcr";
    this.textToNumber.Size = new System.Drawing.Size( 176, 19 );
    this.textToNumber.TabIndex = 9;
    // 
    // labelToNumber
    // 
    this.labelToNumber.BackColor = System.Drawing.Color.Transparent;
    this.labelToNumber.Location = new System.Drawing.Point( 384, 12 );
    this.labelToNumber.Name = "bcs";
    this.labelToNumber.Size = new System.Drawing.Size( 48, 19 );
    this.labelToNumber.TabIndex = 8;
    this.labelToNumber.Text = "T/O番号";
    this.labelToNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    // 
    // buttonLoad
    // 
    this.buttonLoad.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
    this.buttonLoad.Location = new System.Drawing.Point( 712, 8 );
    this.buttonLoad.Name = "bce";
    this.buttonLoad.Size = new System.Drawing.Size( 88, 28 );
    this.buttonLoad.TabIndex = 4;
    this.buttonLoad.Text = "読み込み";
    this.buttonLoad.UseVisualStyleBackColor = true;
    // 
    // labelPeriod
    // 
    this.labelPeriod.BackColor = System.Drawing.Color.Transparent;
    this.labelPeriod.Location = new System.Drawing.Point( 4, 12 );
    this.labelPeriod.Name = "bcb";
    this.labelPeriod.Size = new System.Drawing.Size( 36, 19 );
    this.labelPeriod.TabIndex = 0;
    this.labelPeriod.Text = "期間";
    this.labelPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    // 
    // labelTo
    // 
    this.labelTo.BackColor = System.Drawing.Color.Transparent;
    this.labelTo.Location = new System.Drawing.Point( 192, 12 );
    this.labelTo.Name = "bbz";
    this.labelTo.Size = new System.Drawing.Size( 36, 19 );
    this.labelTo.TabIndex = 2;
    this.labelTo.Text = "～";
    this.labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // datePickerFrom
    // 
    this.datePickerFrom.CustomFormat = "yyyy/MM/dd";
    this.datePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
    this.datePickerFrom.ImeMode = System.Windows.Forms.ImeMode.Disable;
    this.datePickerFrom.Location = new System.Drawing.Point( 44, 12 );
    this.datePickerFrom.Name = "bcc";
    this.datePickerFrom.ShowCheckBox = true;
    this.datePickerFrom.Size = new System.Drawing.Size( 148, 19 );
    this.datePickerFrom.TabIndex = 1;
    // 
    // datePickerTo
    // 
    this.datePickerTo.CustomFormat = "yyyy/MM/dd";
    this.datePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
    this.datePickerTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
    this.datePickerTo.Location = new System.Drawing.Point( 228, 12 );
    this.datePickerTo.Name = "bca";
    this.datePickerTo.ShowCheckBox = true;
    this.datePickerTo.Size = new System.Drawing.Size( 148, 19 );
    this.datePickerTo.TabIndex = 3;
    // 
    // footerPanel
    // 
    this.footerPanel.Controls.Add( this.labelNote );
    this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.footerPanel.Location = new System.Drawing.Point( 0, 308 );
    this.footerPanel.Name = "bch";
    this.footerPanel.Size = new System.Drawing.Size( 808, 32 );
    this.footerPanel.TabIndex = 6;
    // 
    // labelNote
    // 
    this.labelNote.BackColor = System.Drawing.Color.Transparent;
    this.labelNote.Location = new System.Drawing.Point( 8, 8 );
    this.labelNote.Name = "bci";
    this.labelNote.Size = new System.Drawing.Size( 756, 16 );
    this.labelNote.TabIndex = 6;
    this.labelNote.Text = "yyyy/mm/dd形式、forward分離です";
    this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    // 
    // toolTip
    // 
    this.toolTip.AutoPopDelay = 5000;
    this.toolTip.InitialDelay = 500;
    this.toolTip.ReshowDelay = 100;
    // 
    // DateFilteredGrid
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add( this.borderPanel );
    this.Name = "dp";
    this.Size = new System.Drawing.Size( 854, 385 );
    this.borderPanel.ResumeLayout( false );
    this.mainPanel.ResumeLayout( false );
    this.mainPanel.PerformLayout();
    ( (System.ComponentModel.ISupportInitialize)( this.dataGrid ) ).EndInit();
    this.toolStrip.ResumeLayout( false );
    this.toolStrip.PerformLayout();
    this.headerPanel.ResumeLayout( false );
    this.headerPanel.PerformLayout();
    this.footerPanel.ResumeLayout( false );
    this.ResumeLayout( false );

  }
  #endregion

  #region ファンクション
  internal DataTable GetArchiveTable()
  {
    return this.archiveTable;
  }
  /// <summary>
  /// Only the reference is stored; GetMakerNameCandidates reads it each time a maker-name cell
  /// starts editing.
  /// </summary>
  internal void SetArchiveTable( DataTable table )
  {
    this.archiveTable = table;
  }
  internal DataTable GetActiveTable()
  {
    return this.activeTable;
  }
  /// <summary>
  /// The table's DefaultView is captured here, so every later filter is applied to this table's
  /// default view.
  /// </summary>
  internal void SetActiveTable( DataTable table )
  {
    this.activeTable = table;
    // Anything else bound to the same DefaultView sees the RowFilter and Sort that UpdateFilter
    // sets.
    this.activeView = this.activeTable.DefaultView;
  }
  /// <summary>
  /// Reads the current width of each grid column and joins the widths with commas, with no trailing
  /// comma; a grid with columns 70, 120 and 65 wide gives "70,120,65", and a grid with no columns
  /// gives an empty string.
  /// </summary>
  internal string GetColumnWidths()
  {
    DataGridView grid = this.dataGrid;
    StringBuilder builder = new StringBuilder();
    {
      for( int i = 0 ; i < grid.Columns.Count ; i++ )
      {
        int width = grid.Columns[i].Width;
        // A separator goes before every width except the first, which is the only time the builder
        // is still empty.
        if( 0 < builder.Length )
        {
          builder.Append( ',' );
        }
        builder.Append( width.ToString() );
      }
    }
    // The result is also cached, so the field matches the grid at the time of the last read.
    this.columnWidths = builder.ToString();
    return this.columnWidths;
  }
  /// <summary>
  /// Applies a list in the GetColumnWidths format back to the grid by position. An entry that does
  /// not parse is skipped but still uses up its position, so "70,x,65" sets column 0 to 70 and
  /// column 2 to 65 and leaves column 1 as it is.
  /// </summary>
  internal void SetColumnWidths( string widths )
  {
    this.columnWidths = widths;
    //
    if( 0 < this.columnWidths.Length )
    {
      string[] parts = this.columnWidths.Split( new Char[] { ',' } );
      for( int i = 0 ; i < parts.Length ; i++ )
      {
        string part = parts[i];
        int width = -1;
        if( Int32.TryParse( part , out width ) )
        {
          // Entries beyond the last column end the loop; earlier widths have already been applied.
          if( this.dataGrid.Columns.Count <= i )
          {
            return ;
          }
          this.dataGrid.Columns[i].Width = width;
        }
      }
    }
  }

  /// <summary>
  /// The same as ApplyFilter(true): rebuilds the filter from the header inputs.
  /// </summary>
  internal void ApplySearch()
  {
    this.ApplyFilter( true );
  }
  /// <summary>
  /// True rebuilds the filter and caption from the pickers and the number box. False keeps the
  /// view's current RowFilter and only reapplies the sort and rebinds the grid.
  /// </summary>
  internal void ApplyFilter( bool useInput )
  {
    if( useInput )
    {
      UpdateFilter( true , true );
    }
    else
    {
      UpdateFilter( false , false );
    }
  }
  /// <summary>
  /// Creates the seven grid columns and binds each one to a table column through DataPropertyName.
  /// The Name strings set here are compared by literal text in OnGridCellValidating and
  /// OnGridCellEndEdit, so renaming a column means changing those case labels as well.
  /// </summary>
  void InitializeColumns()
  {
    this.columnContactDate = new DataGridViewTextBoxColumn();
    this.columnMakerName = new DataGridViewTextBoxColumn();
    this.columnCargoName = new DataGridViewTextBoxColumn();
    this.columnPortName = new DataGridViewTextBoxColumn();
    this.columnSendKind = new DataGridViewComboBoxColumn();
    this.columnCarrier = new DataGridViewComboBoxColumn();
    this.columnDueDate = new DataGridViewComboBoxColumn();
    this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
          this.columnContactDate,
          this.columnMakerName,
          this.columnCargoName,
          this.columnPortName,
          this.columnSendKind,
          this.columnCarrier,
          this.columnDueDate} );
    // 
    // tColumnRDate
    // 
    this.columnContactDate.HeaderText = "天ア連絡日";
    // The handlers use this name to recognise the date column.
    this.columnContactDate.Name = "tColumnRDate";
    this.columnContactDate.DataPropertyName = "TENA_RENRAKU_DT";
    this.columnContactDate.Width = 70;
    // 
    // tColumnMName
    // 
    this.columnMakerName.HeaderText = "メーカー名";
    this.columnMakerName.Name = "tColumnMName";
    this.columnMakerName.DataPropertyName = "MAKER_NM";
    this.columnMakerName.Width = 120;
    // 
    // tColumnGName
    // 
    this.columnCargoName.HeaderText = "貨物名";
    this.columnCargoName.Name = "tColumnGName";
    this.columnCargoName.DataPropertyName = "KAMOTSU_NM";
    this.columnCargoName.Width = 120;
    // 
    // tColumnSName
    // 
    this.columnPortName.HeaderText = "仕出港名";
    this.columnPortName.Name = "tColumnSName";
    this.columnPortName.DataPropertyName = "SIDASHIKO_NM";
    this.columnPortName.Width = 120;
    // 
    // tColumnSKind
    // 
    this.columnSendKind.HeaderText = "送り種類";
    this.columnSendKind.Name = "tColumnSKind";
    this.columnSendKind.DataPropertyName = "OKURI_TYPE";
    this.columnSendKind.Width = 120;
    // A bound value missing from a combo column's Items makes the grid raise DataError, which
    // OnGridDataError handles.
    this.columnSendKind.Items.Clear();
    this.columnSendKind.Items.Add( "配送" );
    this.columnSendKind.Items.Add( "集荷" );
    this.columnSendKind.Items.Add( "倉庫搬入" );
    this.columnSendKind.Items.Add( "積込み" );
    this.columnSendKind.Items.Add( "積出し" );
    // 
    // tColumnEKind
    // 
    this.columnCarrier.HeaderText = "運送会社";
    this.columnCarrier.Name = "tColumnEKind";
    this.columnCarrier.DataPropertyName = "UNSO_NM";
    this.columnCarrier.Width = 75;
    this.columnCarrier.Items.Clear();
    this.columnCarrier.Items.Add( "ヤマト" );
    this.columnCarrier.Items.Add( "福山通運" );
    this.columnCarrier.Items.Add( StringTable.Get( -76154604 ) );
    this.columnCarrier.Items.Add( "会社直配" );
    this.columnCarrier.Items.Add( "1階直配" );
    // 
    // tColumnEDate
    // 
    this.columnDueDate.HeaderText = "完了予定日";
    this.columnDueDate.Name = "tColumnEDate";
    this.columnDueDate.DataPropertyName = "KANRYO_YOUTEI_DT";
    this.columnDueDate.Resizable = DataGridViewTriState.True;
    // The loop below runs afterwards and sets every column, this one included, to NotSortable.
    this.columnDueDate.SortMode = DataGridViewColumnSortMode.Automatic;
    this.columnDueDate.Width = 65;
    this.columnDueDate.Items.Clear();
    this.columnDueDate.Items.Add( "積残し" );
    this.columnDueDate.Items.Add( "延　着" );
    this.columnDueDate.Items.Add( StringTable.Get( -76154604 ) );
    this.columnDueDate.Items.Add( "目標日" );
    this.columnDueDate.Items.Add( "到　着" );
    // Rows are ordered by the view's Sort in UpdateFilter, not by clicking headers.
    for( int i = 0 ; i < this.dataGrid.Columns.Count ; i++ )
    {
      this.dataGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
    }
    this.dataGrid.AllowUserToAddRows = false;
    // Set before UpdateFilter first assigns DataSource, so binding shows only the seven columns
    // above and not one column for each table column.
    this.dataGrid.AutoGenerateColumns = false;
    this.dataGrid.AllowUserToResizeRows = false;
    this.dataGrid.RowHeadersWidth = 24;
    this.dataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
    // 
    // dataGrid
    // 
    this.dataGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler( this.OnGridEditingControlShowing );
    this.dataGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler( this.OnGridCellEndEdit );
    this.dataGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler( this.OnGridCellValidating );
    this.dataGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler( this.OnGridUserDeletingRow );
    this.dataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler( this.OnGridKeyDown );
    this.dataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler( this.OnGridDataError );
  }
  /// <summary>
  /// Merges maker names from both tables into one sorted list with no duplicates, and only when
  /// both tables are set. Empty values, including DBNull, whose ToString is empty, are skipped. For
  /// archive names {"B","A"} and active names {"A","","C"} the result is A, B, C.
  /// </summary>
  AutoCompleteStringCollection GetMakerNameCandidates()
  {
    AutoCompleteStringCollection candidates = new AutoCompleteStringCollection();
    if( ( this.archiveTable != null ) && ( this.activeTable != null ) )
    {
      ArrayList names = new ArrayList();
      {
        for( int i = 0 ; i < this.archiveTable.Rows.Count ; i++ )
        {
          DataRow row = this.archiveTable.Rows[i];
          // The archive table's column name comes from StringTable; the active table's loop below
          // uses MAKER_NM.
          string name = row[StringTable.Get( -76186477 )].ToString();
          if( 0 == name.Length )
          {
            continue;
          }
          if( names.Contains( name ) )
          {
            continue;
          }
          names.Add( name );
        }
        for( int i = 0 ; i < this.activeTable.Rows.Count ; i++ )
        {
          DataRow row = this.activeTable.Rows[i];
          string name = row["MAKER_NM"].ToString();
          if( 0 == name.Length )
          {
            continue;
          }
          if( names.Contains( name ) )
          {
            continue;
          }
          names.Add( name );
        }
      }
      // ArrayList.Sort uses the default comparer, so the order follows the current culture's
      // string comparison.
      names.Sort();
      {
        for( int i = 0 ; i < names.Count ; i++ )
        {
          string name = names[i] as string;
          candidates.Add( name );
        }
      }
    }
    return candidates;
  }
  /// <summary>
  /// Same merge as the maker list, but it reads only the active table's KAMOTSU_NM values.
  /// </summary>
  AutoCompleteStringCollection GetCargoNameCandidates()
  {
    AutoCompleteStringCollection candidates = new AutoCompleteStringCollection();
    if( this.activeTable != null )
    {
      ArrayList names = new ArrayList();
      {
        for( int i = 0 ; i < this.activeTable.Rows.Count ; i++ )
        {
          DataRow row = this.activeTable.Rows[i];
          string name = row["KAMOTSU_NM"].ToString();
          if( 0 == name.Length )
          {
            continue;
          }
          if( names.Contains( name ) )
          {
            continue;
          }
          names.Add( name );
        }
      }
      names.Sort();
      {
        for( int i = 0 ; i < names.Count ; i++ )
        {
          string name = names[i] as string;
          candidates.Add( name );
        }
      }
    }
    return candidates;
  }
  /// <summary>
  /// Same again for SIDASHIKO_NM in the active table.
  /// </summary>
  AutoCompleteStringCollection GetPortNameCandidates()
  {
    AutoCompleteStringCollection candidates = new AutoCompleteStringCollection();
    if( this.activeTable != null )
    {
      ArrayList names = new ArrayList();
      {
        for( int i = 0 ; i < this.activeTable.Rows.Count ; i++ )
        {
          DataRow row = this.activeTable.Rows[i];
          string name = row["SIDASHIKO_NM"].ToString();
          if( 0 == name.Length )
          {
            continue;
          }
          if( names.Contains( name ) )
          {
            continue;
          }
          names.Add( name );
        }
      }
      names.Sort();
      {
        for( int i = 0 ; i < names.Count ; i++ )
        {
          string name = names[i] as string;
          candidates.Add( name );
        }
      }
    }
    return candidates;
  }
  /// <summary>
  /// Builds a DataView filter expression from the checked pickers and the number box, joining the
  /// parts with AND inside one pair of parentheses, and writes a matching caption. With only the
  /// start date checked and number 12 entered, the result is "( TENA_RENRAKU_DT &gt;=
  /// '&lt;from&gt;' AND TO_NO = 12&lt;suffix&gt; )".
  /// </summary>
  void UpdateFilter( bool useInput , bool refresh )
  {
    bool hasFrom = false;
    bool hasTo = false;
    bool hasToNumber = false;
    string filter = string.Empty;
    if( useInput )
    {
      // The opening parenthesis is dropped further down if no condition follows it.
      filter = "( ";
      if( this.datePickerFrom.Checked )
      {
        // Dates are formatted with NumberFormats.DateFormat and quoted as string literals.
        filter += "TENA_RENRAKU_DT >= '" + this.datePickerFrom.Value.ToString( NumberFormats.DateFormat ) + "'";
        hasFrom = true;
      }
      if( this.datePickerTo.Checked )
      {
        // Each condition after the first is joined with AND; an unchecked start leaves none before.
        filter += ( hasFrom ? " AND " : string.Empty ) + "TENA_RENRAKU_DT <= '" + this.datePickerTo.Value.ToString( NumberFormats.DateFormat ) + "'";
        hasTo = true;
      }
      string toNumber = this.textToNumber.Text;
      if( 0 < toNumber.Length )
      {
        // Doubling a single quote is how a quote is written inside a DataView expression string
        // literal.
        toNumber = toNumber.Replace( "'" , "''" );
        // AND is added only if a date condition comes before this one.
        filter += ( ( hasFrom || hasTo ) ? " AND " : string.Empty ) + "TO_NO = " + toNumber.ToString() + StringTable.Get( -76153188 );
        hasToNumber = true;
      }
      // With no condition at all every row is shown.
      filter = ( hasFrom || hasTo || hasToNumber ) ? filter + " )" : string.Empty;
      // Both dates give "通知日：from ～ to" plus the StringTable suffix, and only the start date gives
      // "… 以降". With no condition the caption falls back to "指定期間". "で表示中" is appended in every
      // case.
      string caption = string.Empty;
      if( ( hasFrom ) && ( false != hasTo ) )
      {
        caption = "通知日：" + this.datePickerFrom.Value.ToString( NumberFormats.DateFormat ) + " ～ " + this.datePickerTo.Value.ToString( NumberFormats.DateFormat ) + StringTable.Get( -76153285 );
      }
      else if( hasFrom )
      {
        caption = "通知日：" + this.datePickerFrom.Value.ToString( NumberFormats.DateFormat ) + " 以降";
      }
      else if( hasTo )
      {
        caption = "通知日：" + this.datePickerTo.Value.ToString( NumberFormats.DateFormat ) + StringTable.Get( -76153285 );
      }
      if( hasToNumber )
      {
        caption += "、T/O番号：" + this.textToNumber.Text + "";
      }
      if( 0 == caption.Length )
      {
        caption = "指定期間";
      }
      caption += "で表示中";
      this.toolLabelFilter.Text = caption;
    }
    else
    {
      // This branch leaves the caption unchanged and reuses the filter already on the view.
      filter = this.activeView.RowFilter;
    }
    // An expression that DataView cannot parse throws here; OnLoadClick catches it and shows it.
    this.activeView.RowFilter = filter;
    // Rows are ordered by contact date, then by TO_NO; this is the only ordering, since header
    // sorting is turned off.
    this.activeView.Sort = "TENA_RENRAKU_DT , TO_NO";
    // Rebinding on each call makes the grid show the view's current filter and sort.
    this.dataGrid.DataSource = this.activeView;
  }
  void OnLoadClick( object sender , System.EventArgs e )
  {
    try
    {
      UpdateFilter( true , true );
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  void OnAddClick( object sender , System.EventArgs e )
  {
    try
    {
      // Every column is set to an empty string, so the new row shows blanks instead of DBNull.
      DataRow row = this.activeTable.NewRow();
      for( int i = 0 ; i < this.activeTable.Columns.Count ; i++ )
      {
        row[this.activeTable.Columns[i].ColumnName] = string.Empty;
      }
      // The row goes into activeTable, so the grid shows it only if it passes the view's current
      // RowFilter.
      this.activeTable.Rows.Add( row );
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  void OnDeleteClick( object sender , System.EventArgs e )
  {
    try
    {
      // Both collections are taken before anything is deleted; whole selected rows are deleted
      // first, then the rows that own each selected cell.
      DataGridViewSelectedRowCollection selectedRows = this.dataGrid.SelectedRows;
      DataGridViewSelectedCellCollection selectedCells = this.dataGrid.SelectedCells;
      if( ( 0 == selectedRows.Count ) && ( 0 == selectedCells.Count ) )
      {
        return ;
      }
      // One confirmation covers the whole selection; Cancel returns before any row is touched.
      string message = NumberFormats.DeleteConfirm();
      DialogResult result = ErrorReporter.ShowQuestion( this , message , MessageBoxButtons.OKCancel );
      if( DialogResult.Cancel == result )
      {
        return ;
      }
      for( int i = 0 ; i < selectedRows.Count ; i++ )
      {
        DataGridViewRow row = selectedRows[i];
        // Mono's grid does not pass a removed row on to the bound view, so the row is deleted there.
        ( (DataRowView)row.DataBoundItem ).Delete();
      }
      for( int i = 0 ; i < selectedCells.Count ; i++ )
      {
        DataGridViewCell cell = selectedCells[i];
        // Mono keeps the old index of a cell whose row is gone: such a cell counts as having none.
        int rowIndex = ( null == cell.OwningRow.DataGridView ) ? -1 : cell.RowIndex;
        if( 0 <= rowIndex )
        {
          // Deleting through the DataRowView removes the row from the view, which drops it from
          // the grid.
          DataGridViewRow row = this.dataGrid.Rows[rowIndex];
          ( (DataRowView)row.DataBoundItem ).Delete();
        }
      }
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  void OnCopyClick( object sender , System.EventArgs e )
  {
    try
    {
      this.CopyToClipboard();
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  void OnSaveClick( object sender , System.EventArgs e )
  {
    try
    {
      this.SaveToFile();
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  #region Copy
  /// <summary>
  /// Copies the grid text from ErrorReporter.GetGridText; when that text is empty, neither the
  /// clipboard nor a message is shown.
  /// </summary>
  internal void CopyToClipboard()
  {
    DataGridView grid = this.dataGrid;
    string text = ErrorReporter.GetGridText( grid , true , true );
    if( 0 < text.Length )
    {
      System.Windows.Forms.Clipboard.SetText( text );
      ErrorReporter.ShowInformation( this , "この情報はクリップボードにコピーされています。" );
    }
  }
  #endregion
  #region Save
  /// <summary>
  /// Asks for a file name and writes the grid text with code page 932, replacing any existing file.
  /// Nothing happens for an empty grid text or a cancelled dialog.
  /// </summary>
  internal void SaveToFile()
  {
    DataGridView grid = this.dataGrid;
    string text = ErrorReporter.GetGridText( grid , true , true );
    if( 0 < text.Length )
    {
      SaveFileDialog dialog = new SaveFileDialog();
      dialog.Title = NumberFormats.SaveTitle;
      dialog.Filter = NumberFormats.TextFilter;
      // Only Cancel stops the save; any other result goes on to write the file.
      if( DialogResult.Cancel == dialog.ShowDialog( this ) )
      {
        return ;
      }
      string fileName = dialog.FileName;
      try
      {
        // A failed write shows a warning instead of going to the caller's error handler.
        System.IO.File.WriteAllText( fileName , text , Encoding.GetEncoding( 932 ) );
      }
      catch
      {
        ErrorReporter.ShowWarning( this , "この情報を保存できませんでした。" );
      }
    }
  }
  #endregion
  /// <summary>
  /// Sets up the text editor each time a text cell starts editing. ImeMode and AutoCompleteMode are
  /// set in every branch because the grid can reuse one editing control across columns, and a
  /// setting left over from the last cell would otherwise carry over.
  /// </summary>
  void OnGridEditingControlShowing( object sender , System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e )
  {
    try
    {
      if( e.Control is DataGridViewTextBoxEditingControl )
      {
        DataGridView grid = (System.Windows.Forms.DataGridView)sender;
        DataGridViewTextBoxEditingControl editor = (DataGridViewTextBoxEditingControl)e.Control;
        if( this.columnContactDate.Name == grid.CurrentCell.OwningColumn.Name )
        {
          editor.ImeMode = ImeMode.Disable;
          // IME is turned off in the date column so dates are typed as plain characters.
          editor.MaxLength = 12;
        }
        else
        {
          editor.ImeMode = ImeMode.NoControl;
          if( this.columnMakerName.Name == grid.CurrentCell.OwningColumn.Name )
          {
            editor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            editor.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // The list is rebuilt each time editing starts, so it includes names typed into other
            // rows since the last edit.
            AutoCompleteStringCollection candidates = GetMakerNameCandidates();
            editor.AutoCompleteCustomSource = candidates;
          }
          else if( this.columnCargoName.Name == grid.CurrentCell.OwningColumn.Name )
          {
            editor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            editor.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection candidates = GetCargoNameCandidates();
            editor.AutoCompleteCustomSource = candidates;
          }
          else if( this.columnPortName.Name == grid.CurrentCell.OwningColumn.Name )
          {
            editor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            editor.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection candidates = GetPortNameCandidates();
            editor.AutoCompleteCustomSource = candidates;
          }
          else
          {
            // Other text columns turn autocomplete off, so a list set for a name column does not
            // carry over.
            editor.AutoCompleteMode = AutoCompleteMode.None;
          }
        }
      }
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  /// <summary>
  /// Only the date column is handled. The typed text goes through DateInputParser.NormalizeDate and
  /// then DateTime.TryParse. Text that parses is written back in NumberFormats.DateFormat, and text
  /// that does not becomes an empty string. Validation is never cancelled, so the user can always
  /// leave the cell.
  /// </summary>
  void OnGridCellValidating( object sender , System.Windows.Forms.DataGridViewCellValidatingEventArgs e )
  {
    try
    {
      System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
      if( grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn )
      {
        string text = string.Empty;
        if( null != e.FormattedValue )
        {
          text = e.FormattedValue.ToString();
        }
        string columnName = grid.Columns[e.ColumnIndex].Name;
        switch( columnName )
        {
        case "tColumnRDate":
          {
            string normalized = DateInputParser.NormalizeDate( text );
            string newValue = string.Empty;
            DateTime date;
            if( DateTime.TryParse( normalized , out date ) )
            {
              newValue = date.ToString( NumberFormats.DateFormat );
            }
            string oldValue = string.Empty;
            if( null != grid[e.ColumnIndex , e.RowIndex].Value )
            {
              oldValue = grid[e.ColumnIndex , e.RowIndex].Value.ToString();
            }
            // Writing only on change leaves the cell as it is when the value already matches.
            if( newValue != oldValue )
            {
              grid[e.ColumnIndex , e.RowIndex].Value = newValue;
            }
          }
          break;
        }
      }
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  /// <summary>
  /// Repeats the date normalisation from OnGridCellValidating after the edit ends, this time from
  /// EditedFormattedValue, so the stored value ends up either in NumberFormats.DateFormat or empty.
  /// </summary>
  void OnGridCellEndEdit( object sender , System.Windows.Forms.DataGridViewCellEventArgs e )
  {
    try
    {
      System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
      if( grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn )
      {
        string text = string.Empty;
        if( null != grid[e.ColumnIndex , e.RowIndex].EditedFormattedValue )
        {
          text = grid[e.ColumnIndex , e.RowIndex].EditedFormattedValue.ToString();
        }
        string columnName = grid.Columns[e.ColumnIndex].Name;
        switch( columnName )
        {
        case "tColumnRDate":
          {
            string normalized = DateInputParser.NormalizeDate( text );
            string newValue = string.Empty;
            DateTime date;
            if( DateTime.TryParse( normalized , out date ) )
            {
              newValue = date.ToString( NumberFormats.DateFormat );
            }
            string oldValue = string.Empty;
            if( null != grid[e.ColumnIndex , e.RowIndex].Value )
            {
              oldValue = grid[e.ColumnIndex , e.RowIndex].Value.ToString();
            }
            if( newValue != oldValue )
            {
              grid[e.ColumnIndex , e.RowIndex].Value = newValue;
            }
          }
          break;
        }
      }
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  /// <summary>
  /// Raised when the grid deletes selected rows itself on the Delete key. The confirmation names
  /// the row by its contact date and maker name, and Cancel sets e.Cancel so the row stays.
  /// </summary>
  void OnGridUserDeletingRow( object sender , System.Windows.Forms.DataGridViewRowCancelEventArgs e )
  {
    try
    {
      int rowIndex = e.Row.Index;
      string contactDate = string.Empty;
      string makerName = string.Empty;
      if( null != this.dataGrid[this.columnContactDate.Index , rowIndex].Value )
      {
        contactDate = this.dataGrid[this.columnContactDate.Index , rowIndex].Value.ToString();
      }
      if( null != this.dataGrid[this.columnMakerName.Index , rowIndex].Value )
      {
        makerName = this.dataGrid[this.columnMakerName.Index , rowIndex].Value.ToString();
      }
      string target = "天ア連絡日：" + contactDate + "、メーカー名：" + makerName + "";
      string message = NumberFormats.DeleteConfirm( target );
      DialogResult result = ErrorReporter.ShowQuestion( this , message , MessageBoxButtons.OKCancel );
      if( DialogResult.Cancel == result )
      {
        e.Cancel = true;
      }
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  /// <summary>
  /// With whole rows selected, the grid's own row deletion runs and ClearSelectedCells returns at
  /// once. With only cells selected, Delete clears their values.
  /// </summary>
  void OnGridKeyDown( object sender , System.Windows.Forms.KeyEventArgs e )
  {
    try
    {
      if( Keys.Delete == e.KeyCode )
      {
        this.ClearSelectedCells();
      }
      if( ( e.Control ) && ( Keys.V == e.KeyCode ) )
      {
        this.PasteFromClipboard();
      }
    }
    catch( System.Exception ex )
    {
      ErrorReporter.ShowError( this , ex );
    }
  }
  /// <summary>
  /// Handling this event keeps the grid from showing its default error dialog, for example for a
  /// combo value that is not in Items.
  /// </summary>
  void OnGridDataError( object sender , System.Windows.Forms.DataGridViewDataErrorEventArgs e )
  {
    e.Cancel = false;
  }
  /// <summary>
  /// Blanks each selected cell. It does nothing when the whole grid is selected or when any full
  /// row is selected, because row selections go through OnGridUserDeletingRow instead.
  /// </summary>
  void ClearSelectedCells()
  {
    if( this.dataGrid.AreAllCellsSelected( true ) )
    {
      return ;
    }
    if( 0 < this.dataGrid.SelectedRows.Count )
    {
      return ;
    }
    for( int i = 0 ; i < this.dataGrid.SelectedCells.Count ; i++ )
    {
      this.dataGrid.SelectedCells[i].Value = string.Empty;
    }
  }
  /// <summary>
  /// Pastes the first line of clipboard text into one grid row, splitting the line on tabs. The
  /// fields fill columns left to right, starting at the leftmost selected column, and writing stops
  /// after the port-name column. It is skipped under the same selection rules as
  /// ClearSelectedCells, and also for empty clipboard text.
  /// </summary>
  void PasteFromClipboard()
  {
    if( this.dataGrid.AreAllCellsSelected( true ) )
    {
      return ;
    }
    if( 0 < this.dataGrid.SelectedRows.Count )
    {
      return ;
    }
    string text = Clipboard.GetText();
    if( null == text )
    {
      return ;
    }
    if( 0 == text.Length )
    {
      return ;
    }
    #region '\r'（行頭）とできてしまうので'\n'（行）に変える
    text = text.Replace( '\r' , '\n' );
    #endregion
    // Only lines[0] is used below, so any further pasted lines are ignored.
    string[] lines = text.Split( new Char[] { '\n' } );
    if( 0 == lines.Length )
    {
      return ;
    }
    string firstLine = lines[0];
    if( 0 == firstLine.Length )
    {
      return ;
    }
    string[] fields = firstLine.Split( new Char[] { '\t' } );
    if( 0 == fields.Length )
    {
      return ;
    }
    int startRow = -1;
    int startColumn = -1;
    #region 選択されているセルの列を探して開始位置にする
    // Row and column minimums are found separately: selected cells at (row 2, column 1) and (row
    // 1, column 3) give startRow 1 and startColumn 1. With no selected cells both stay -1, no
    // branch below matches, and nothing is written.
    for( int i = 0 ; i < this.dataGrid.SelectedCells.Count ; i++ )
    {
      int rowIndex = this.dataGrid.SelectedCells[i].RowIndex;
      if( ( -1 == startRow ) || ( rowIndex < startRow ) )
      {
        startRow = rowIndex;
      }
      int columnIndex = this.dataGrid.SelectedCells[i].ColumnIndex;
      if( ( -1 == startColumn ) || ( columnIndex < startColumn ) )
      {
        startColumn = columnIndex;
      }
    }
    #endregion
    int contactDateIndex = this.columnContactDate.Index;
    int makerNameIndex = this.columnMakerName.Index;
    int cargoNameIndex = this.columnCargoName.Index;
    int portNameIndex = this.columnPortName.Index;
    int sendKindIndex = this.columnSendKind.Index;
    #region 開始位置の列が貼り付け対象の列に無ければ何もしない
    // Only the four text columns, which come before the send-kind column in the order they were
    // added, accept pasted values; the combo columns are left alone.
    if( sendKindIndex <= startColumn )
    {
      return ;
    }
    #endregion
    // Starting at the date column, "d\tA\tB\tC\tD" puts the normalised d, then A, B and C into the
    // date, maker, cargo and port columns; D has no target and is dropped.
    if( startColumn == contactDateIndex )
    {
      #region 連絡日
      if( 0 < fields.Length )
      {
        string value = fields[0];
        string date = DateInputParser.NormalizeDate( value );
        // A date that normalises to an empty string leaves the cell's current value unchanged.
        if( 0 < date.Length )
        {
          this.dataGrid[contactDateIndex , startRow].Value = date;
        }
      }
      #endregion
      #region メーカー名
      if( 1 < fields.Length )
      {
        string value = fields[1];
        this.dataGrid[makerNameIndex , startRow].Value = value;
      }
      #endregion
      #region 貨物名
      if( 2 < fields.Length )
      {
        string value = fields[2];
        this.dataGrid[cargoNameIndex , startRow].Value = value;
      }
      #endregion
      #region 仕出港名
      if( 3 < fields.Length )
      {
        string value = fields[3];
        this.dataGrid[portNameIndex , startRow].Value = value;
      }
      #endregion
    }
    else
    {
      if( startColumn == makerNameIndex )
      {
        #region メーカー名
        if( 0 < fields.Length )
        {
          string value = fields[0];
          this.dataGrid[makerNameIndex , startRow].Value = value;
        }
        #endregion
        #region 貨物名
        if( 1 < fields.Length )
        {
          string value = fields[1];
          this.dataGrid[cargoNameIndex , startRow].Value = value;
        }
        #endregion
        #region 仕出港名
        if( 2 < fields.Length )
        {
          string value = fields[2];
          this.dataGrid[portNameIndex , startRow].Value = value;
        }
        #endregion
      }
      // This is a plain if, not else if, but startColumn matches at most one column index, so at
      // most one of these branches runs.
      if( startColumn == cargoNameIndex )
      {
        #region 貨物名
        if( 0 < fields.Length )
        {
          string value = fields[0];
          this.dataGrid[cargoNameIndex , startRow].Value = value;
        }
        #endregion
        #region 仕出港名
        if( 1 < fields.Length )
        {
          string value = fields[1];
          this.dataGrid[portNameIndex , startRow].Value = value;
        }
        #endregion
      }
      // Starting at the port column, only the first field is used.
      if( ( startColumn == portNameIndex ) && ( 0 < fields.Length ) )
      {
        #region 仕出港名
        string value = fields[0];
        this.dataGrid[portNameIndex , startRow].Value = value;
        #endregion
      }
    }
  }
  #endregion

  #endregion
}
