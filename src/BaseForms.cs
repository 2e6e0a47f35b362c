/*
 * Defines WinForms forms and a report control that show monthly totals from DataTables as a list
 * and a chart. BaseForm2 holds several DataTables and raises a separate changed event whenever one
 * is assigned through its setter. It also reads typed settings from the first row of its current
 * table. ChartDialog registers handlers for three table-changed events of its base form, pushes
 * each table into its ReportView, and listens for the view's totals event so it can show two
 * formatted sums in the status text. ReportView rebuilds its result table, list items and chart
 * whenever a period, lookup or source selector changes, but does nothing until a source table has
 * been set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#region ChartDialog
/// <summary>
/// Hosts one ReportView that fills the client area; tables arrive through the base form's changed
/// events, and totals come back through the view's totals event.
/// </summary>
public sealed class ChartDialog : FormBase
{
    #region [ feilds ]
    /// <summary>
    /// Last mode passed to Selection; it is forwarded to the view at once.
    /// </summary>
    private ViewMode _customer;
    private IContainer components;
    private ReportView _basePanel;
    #endregion
    #region [ constractor ]
    /// <summary>
    /// InitializeComponent must run first because it creates _basePanel, which every later line
    /// dereferences. The handlers registered here are never removed in this class, so they stay
    /// attached as long as the dialog lives.
    /// </summary>
    public ChartDialog()
    {
        this.InitializeComponent();
        this.Text = "個人帳タイプ別集計表";
        this.MinimumSize = new Size(700, 450);
        this._basePanel.Dock = DockStyle.Fill;
        this.AddFirstTableChangedHandler(new EventHandler(this.OnSummaryTableChanged));
        this.AddSecondTableChangedHandler(new EventHandler(this.OnDetailTableChanged));
        this.AddThirdTableChangedHandler(new EventHandler(this.OnLookupTableChanged));
        // The view raises this event at the end of each recalculation, so the status text follows
        // every selector change.
        this._basePanel.AddTotalsChangedHandler(new EventHandler(this.BtExecute_Click));
    }
    #endregion

    #region [ property ]
    internal ViewMode Selection()
    {
        return _customer;
    }
    /// <summary>
    /// The view only stores the mode; it hands it to its source selector in its OnLoad, so a mode
    /// set after the view has loaded does not reach that selector through this path.
    /// </summary>
    internal void Selection(ViewMode value)
    {
        _customer = value;
        this._basePanel.ActiveFilter(this._customer);
    }
    #endregion
    #region [ event method handler ]
    /// <summary>
    /// Assigning the source table makes the view reset its year ranges and default period from the
    /// earliest date in that table.
    /// </summary>
    private void OnSummaryTableChanged(object sender, EventArgs e)
    {
        this._basePanel.SourceTable(this.SummaryTable());
    }
    private void OnDetailTableChanged(object sender, EventArgs e)
    {
        this._basePanel.CategoryTable(this.DetailTable());
    }
    private void OnLookupTableChanged(object sender, EventArgs e)
    {
        this._basePanel.GroupTable(this.LookupTable());
    }

    /// <summary>
    /// Reads the two totals from the view's last recalculation and shows them on two lines; the
    /// "#,#0" format adds group separators and no decimals, so 1234567 is shown as "1,234,567円".
    /// </summary>
    private void BtExecute_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            decimal kashi = this._basePanel.FirstTotal();
            decimal kari = this._basePanel.SecondTotal();
            string msg = string.Empty;
            msg += @"貸方合計：" + kashi.ToString("#,#0") + "円";
            msg += "\r\n";
            msg += "借方合計：" + kari.ToString("#,#0") + "円";
            this.SetStatusText(msg);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            // Restored in finally, so a failure while formatting or setting the status text never
            // leaves the wait cursor showing.
            this.Cursor = Cursors.Default;
        }
    }
    #endregion
    #region [ overides ]
    /// <summary>
    /// components is never assigned in this class, so the guard skips it and only the base disposal
    /// runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);

    }
    #endregion
    #region [ windows methods ]
    /// <summary>
    /// Creates the view at a fixed designer size, which matters only until the constructor docks it
    /// to fill the form. Child index 0 puts it at the front of the z-order.
    /// </summary>
    private void InitializeComponent()
    {
        this._basePanel = new ReportView();
        this.SuspendLayout();
        // BasePanel
        this._basePanel.Location = new System.Drawing.Point(8, 8);
        this._basePanel.Name = "_BasePanel";
        this._basePanel.Size = new System.Drawing.Size(570, 377);
        this._basePanel.TabIndex = 5;
        // Form
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(792, 516);
        this.Controls.Add(this._basePanel);
        this.Name = "ps";
        this.Text = "ps";
        this.Controls.SetChildIndex(this._basePanel, 0);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
#endregion
#region BaseForm2

/// <summary>
/// Base form that stores a DataSet, a current settings table and four report tables; each table
/// setter raises its own event synchronously.
/// </summary>
public class BaseForm2 : Form
{
    #region [ event handlers ]
    /// <summary>
    /// One delegate field per report table; the Add and Remove methods below update these fields,
    /// and the table setters invoke them.
    /// </summary>
    private EventHandler UriageTourokuListHandler;
    private EventHandler KaiteitalbeBStockHandler;
    private EventHandler UrneDetaTableHandler;
    private EventHandler KashinTableHandler;
    #endregion

    #region [ feilds ]
    private DataSet itemDataSet;
    private DataTable customerDataTable;
    private DataTable uriageTourokuListDataTable;
    private DataTable stockDataTable;
    private DataTable urneDataTable;
    private DataTable kashinDataTable;
    private IContainer components;
    private System.Windows.Forms.HelpProvider helpProvider;
    /// <summary>
    /// Never added to Controls; it serves only as the parent argument for Help.ShowHelp.
    /// </summary>
    private Label label100 = new Label();
    #endregion

    #region [ constractor ]
    /// <summary>
    /// Keeps the current font family but sets 9-point regular with an explicit GDI character set
    /// byte, then points the help provider at a file under a Help folder.
    /// </summary>
    public BaseForm2()
    {
        this.InitializeComponent();
        this.Font = new Font(this.Font.Name, 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.helpProvider.SetHelpNavigator(this, HelpNavigator.TableOfContents);
        this.helpProvider.HelpNamespace = "Help\\" + NumberFormats.HelpFileName;
    }

    #endregion
    #region [ public methods ]

    /// <summary>
    /// Concatenates the base path and the relative help namespace as plain strings with no
    /// separator added, so the form of the base path decides whether the result is a valid path.
    /// </summary>
    protected void ShowHelp()
    {
        string s = ErrorReporter.GetBasePath();
        s += this.helpProvider.HelpNamespace;
        Help.ShowHelp(this.label100, s);
    }
    #endregion
    #region [ property ]

    /// <summary>
    /// Lock-free subscribe: reads the current delegate list, builds a combined one, and swaps it in
    /// only if the field still holds what was read. If another thread changed the field in the
    /// meantime, CompareExchange returns the newer value and the loop retries against it, so
    /// concurrent subscribers are not lost.
    /// </summary>
    internal void AddFirstTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.UriageTourokuListHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.UriageTourokuListHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }
    /// <summary>
    /// Same retry loop with Delegate.Remove; removing a handler that was never added leaves the
    /// list unchanged, and removing the last one sets the field to null, which the setters check
    /// before invoking.
    /// </summary>
    internal void RemoveFirstTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.UriageTourokuListHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.UriageTourokuListHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }

    /// <summary>
    /// Same compare-and-swap pattern as the first pair, applied to the second table's event.
    /// </summary>
    internal void AddSecondTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.KaiteitalbeBStockHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.KaiteitalbeBStockHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }
    internal void RemoveSecondTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.KaiteitalbeBStockHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.KaiteitalbeBStockHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }

    internal void AddThirdTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.UrneDetaTableHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.UrneDetaTableHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }
    internal void RemoveThirdTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.UrneDetaTableHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.UrneDetaTableHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }

    /// <summary>
    /// Same pattern for the fourth table; AuxTable's setter invokes this list.
    /// </summary>
    internal void AddFourthTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.KashinTableHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.KashinTableHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }
    internal void RemoveFourthTableChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.KashinTableHandler;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.KashinTableHandler, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }


    internal DataSet CurrentDataSet()
    {
        return this.itemDataSet;
    }
    /// <summary>
    /// Plain store; unlike the report tables, replacing the DataSet or the current table raises no
    /// event.
    /// </summary>
    internal void CurrentDataSet(DataSet value)
    {
        this.itemDataSet = value;
    }

    internal DataTable CurrentTable()
    {
        return this.customerDataTable;
    }
    internal void CurrentTable(DataTable value)
    {
        this.customerDataTable = value;
    }

    protected internal DataTable SummaryTable()
    {
        return this.uriageTourokuListDataTable;
    }

    /// <summary>
    /// Stores the table first and then raises the event synchronously, so handlers that read
    /// SummaryTable see the new value. Assigning the same table again still raises the event.
    /// </summary>
    protected internal void SummaryTable(DataTable value)
    {
        this.uriageTourokuListDataTable = value;
        // The null check covers the case where no handler is registered.
        if (this.UriageTourokuListHandler != null)
        {
            this.UriageTourokuListHandler(this, new EventArgs());
        }
    }

    protected internal DataTable DetailTable()
    {
        return this.stockDataTable;
    }
    protected internal void DetailTable(DataTable value)
    {
        this.stockDataTable = value;
        if (this.KaiteitalbeBStockHandler != null)
        {
            this.KaiteitalbeBStockHandler(this, new EventArgs());
        }
    }

    protected internal DataTable LookupTable()
    {
        return this.urneDataTable;
    }
    protected internal void LookupTable(DataTable value)
    {
        this.urneDataTable = value;
        if (this.UrneDetaTableHandler != null)
        {
            this.UrneDetaTableHandler(this, new EventArgs());
        }
    }

    protected internal DataTable AuxTable()
    {
        return this.kashinDataTable;
    }
    protected internal void AuxTable(DataTable value)
    {
        this.kashinDataTable = value;
        if (this.KashinTableHandler != null)
        {
            this.KashinTableHandler(this, new EventArgs());
        }
    }

    #endregion

    #region [ methods ]
    /// <summary>
    /// Writes into the first row of the current table. CurrentTable must be set and must hold at
    /// least one row; otherwise Rows[0] throws.
    /// </summary>
    internal void SetValue(string key, object value)
    {
        DataRow campanyRow = this.customerDataTable.Rows[0];
        campanyRow[key] = value;
    }

    /// <summary>
    /// Returns null both when the table has no rows and when the column holds a database null, so
    /// callers cannot tell a missing row from an empty value. A key naming no column makes IsNull
    /// throw.
    /// </summary>
    internal object GetValue(string key)
    {
        if (this.customerDataTable.Rows.Count == 0)
        {
            return null;
        }
        DataRow campanyRow = this.customerDataTable.Rows[0];
        if (campanyRow.IsNull(key))
        {
            return null;
        }
        object result = campanyRow[key];
        return result;
    }

    /// <summary>
    /// The second argument is the fallback, returned only when GetValue yields null; otherwise the
    /// stored value's ToString is returned.
    /// </summary>
    internal string GetString(string key, string value)
    {
        object tempObj = this.GetValue(key);
        if (tempObj == null)
        {
            return value;
        }
        return tempObj.ToString();
    }
    /// <summary>
    /// Convert.ToBoolean accepts bools, numbers (non-zero gives true) and the strings "True" and
    /// "False". Any other string throws FormatException instead of falling back to the default.
    /// </summary>
    internal bool GetBool(string key, bool value)
    {
        object tempObj = this.GetValue(key);
        if (tempObj == null)
        {
            return value;
        }
        return Convert.ToBoolean(tempObj);
    }

    /// <summary>
    /// Convert.ToInt32 rounds fractional values to the nearest even integer, so a stored 2.5 gives
    /// 2 and a stored 3.5 gives 4.
    /// </summary>
    internal int GetInt32(string key, int value)
    {
        object tempObj = this.GetValue(key);
        if (tempObj == null)
        {
            return value;
        }
        return Convert.ToInt32(tempObj);
    }

    /// <summary>
    /// Falls back only on null; a non-numeric string throws instead of returning the default.
    /// </summary>
    internal decimal GetDecimal(string key, decimal value)
    {
        object tempObj = this.GetValue(key);
        if (tempObj == null)
        {
            return value;
        }
        return Convert.ToDecimal(tempObj);
    }
    /// <summary>
    /// Builds options from one flag column of the settings row, treating a missing row or a null
    /// value as false.
    /// </summary>
    internal StartupOptions LoadSettings()
    {
        StartupOptions tempComInfo = new StartupOptions();
        bool useFuriganaInReport = this.GetBool(DataSetDefaults.FlagColumnName, false);
        tempComInfo.IsEnabled = useFuriganaInReport;
        return tempComInfo;
    }
    #endregion
    #region [ windows methods ]

    /// <summary>
    /// components is not created anywhere in this class, so the guard skips it here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region [ Windows method ]
    /// <summary>
    /// Sets an empty help namespace, which the constructor replaces right after this method
    /// returns.
    /// </summary>
    private void InitializeComponent()
    {
        this.helpProvider = new System.Windows.Forms.HelpProvider();
        this.SuspendLayout();
        // helpProvider
        this.helpProvider.HelpNamespace = "";
        // BaseForm2
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
        this.Name = "bs";
        this.helpProvider.SetShowHelp(this, true);
        this.Text = "bs";
        this.ResumeLayout(false);

    }
    #endregion


}
#endregion

#region FormBase
/// <summary>
/// Dialog-style form: no icon, no taskbar entry, and centered on its parent when shown.
/// </summary>
public class FormBase : BaseForm
{
    #region [ feilds ]
    private IContainer components;
    #endregion

    #region [ constractor ]
    public FormBase()
    {
        this.InitializeComponent();
        /*form property*/
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
    }
    #endregion

    #region [ overides ]
    /// <summary>
    /// Disposes the container created in InitializeComponent before the base form's own disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);

    }

    #endregion
    #region [ windows methods ]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Text = "bv";
    }
    #endregion
}
#endregion

#region ReportView
/// <summary>
/// User control combining a selector header, a result list and a chart. All three views are rebuilt
/// from YearTableDataTable, which MakeReport recomputes from a copy of the source table.
/// </summary>
public sealed class ReportView : System.Windows.Forms.UserControl
{
    #region [ event handlers ]
    /// <summary>
    /// Raised after each recalculation of the two totals.
    /// </summary>
    private EventHandler ExecuteEvent;
    #endregion
    #region [ feilds ]
    /// <summary>
    /// Chart title built by CreateConditionKeys: the criteria lines followed by the period line.
    /// </summary>
    private string _KamodukeName;
    /// <summary>
    /// Name of the result column used for the list text and the chart values; CreateConditionKeys
    /// sets it.
    /// </summary>
    private string _YearName;
    private System.Data.DataTable InvoiceDataTable;
    private System.Data.DataTable stockDataTable;
    private System.Data.DataTable urneDataTable;
    /// <summary>
    /// Holds the ViewMode set through ActiveFilter; OnLoad hands it to the source selector.
    /// </summary>
    private ViewMode customerDataTable;
    private System.Data.DataTable YearTableDataTable;
    /// <summary>
    /// Totals read from the result table by CreateConditionKeys; each stays 0 until the first
    /// recalculation and whenever the result is empty.
    /// </summary>
    private decimal kashikin;
    private decimal karikin;
    private System.ComponentModel.IContainer components;
    private ChartPanel _ReportViewerPanel;
    private System.Windows.Forms.ImageList _ImageList;
    private ListViewContextMenu _ContextMenuStrip;
    private HeaderPanel _Panel1;
    private LookupBox _KamokuTree;
    private SourceSelectorControl _OwnReferenceControl;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label2;
    private MonthComboBox StartMonthcomboBoxEx;
    private YearComboBox _YearcomboBoxFrom;
    private MonthComboBox EndMonthcomboBoxEx;
    private YearComboBox _YearcomboBoxTo;
    private System.Windows.Forms.Panel panel1;
    private ResultListView _ListView;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private ListViewToolStrip _ToolStrip1;
    private System.Windows.Forms.Splitter _Splitter;
    #endregion

    #region [ constractor ]
    /// <summary>
    /// Designer setup comes first, then docking and wiring. Both list helpers get the list view,
    /// and all six selectors lead to BtExecute_Click, so any selection change recomputes the
    /// report.
    /// </summary>
    public ReportView()
    {
        this.InitializeComponent();

        this._ListView.Dock = DockStyle.Fill;
        this._ReportViewerPanel.Dock = DockStyle.Fill;
        this._ListView.SmallImageList = this._ImageList;
        this._ListView.ContextMenuStrip = this._ContextMenuStrip;
        this._ContextMenuStrip.SetListView(this._ListView);
        this._ToolStrip1.SetListView(this._ListView);
        this._Panel1.SetTopColor(System.Drawing.Color.White);
        this._Panel1.SetBottomColor(System.Drawing.Color.White);
        this._Panel1.SetBorderColor(System.Drawing.Color.LightSlateGray);
        this._Panel1.SetFillColor(System.Drawing.Color.FromArgb(234, 240, 242));
        this._YearcomboBoxFrom.SelectedIndexChanged += new System.EventHandler(this.BtExecute_Click);
        this.StartMonthcomboBoxEx.SelectedIndexChanged += new System.EventHandler(this.BtExecute_Click);
        this._YearcomboBoxTo.SelectedIndexChanged += new System.EventHandler(this.BtExecute_Click);
        this.EndMonthcomboBoxEx.SelectedIndexChanged += new System.EventHandler(this.BtExecute_Click);
        this._KamokuTree.AddSelectionChangedHandler(new System.EventHandler(this.BtExecute_Click));
        this._OwnReferenceControl.AddSelectionChanged(new System.EventHandler(this.BtExecute_Click));
        this.kashikin = 0;
        this.karikin = 0;
    }

    #endregion
    #region [ event methods ]

    /// <summary>
    /// Same compare-and-swap subscribe loop as in BaseForm2, applied to the totals event.
    /// </summary>
    internal void AddTotalsChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.ExecuteEvent;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ExecuteEvent, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }

    internal void RemoveTotalsChangedHandler(EventHandler value)
    {
        EventHandler oldHandler;
        EventHandler currentHandler = this.ExecuteEvent;
        do
        {
            oldHandler = currentHandler;
            EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
            currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ExecuteEvent, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
    }


    #endregion

    #region [ property ]

    internal string FilterExpression()
    {
        return this._KamodukeName;
    }
    internal void FilterExpression(string value)
    {
        this._KamodukeName = value;
    }

    internal string ValueField()
    {
        return this._YearName;
    }
    internal void ValueField(string value)
    {
        this._YearName = value;
    }

    protected internal DataTable SourceTable()
    {
        return this.InvoiceDataTable;
    }
    /// <summary>
    /// Besides storing the table, resets the year combo ranges and the default period. A null table
    /// is stored but leaves the selectors as they are.
    /// </summary>
    protected internal void SourceTable(DataTable value)
    {
        this.InvoiceDataTable = value;
        this.GetYearTable();
    }

    protected internal DataTable CategoryTable()
    {
        return this.stockDataTable;
    }
    /// <summary>
    /// Plain store; the lookup box receives this table only in OnLoad, so later assignments do not
    /// reach it through this setter.
    /// </summary>
    protected internal void CategoryTable(DataTable value)
    {
        this.stockDataTable = value;
    }

    protected internal DataTable GroupTable()
    {
        return this.urneDataTable;
    }
    protected internal void GroupTable(DataTable value)
    {
        this.urneDataTable = value;
    }

    internal ViewMode ActiveFilter()
    {
        return this.customerDataTable;
    }
    internal void ActiveFilter(ViewMode value)
    {
        this.customerDataTable = value;
    }

    internal DataTable ResultTable()
    {
        return this.YearTableDataTable;
    }
    /// <summary>
    /// Replaces the result and redraws the list and chart, but leaves the totals, the title text
    /// and the value column as the last CreateConditionKeys set them.
    /// </summary>
    internal void ResultTable(DataTable value)
    {
        this.YearTableDataTable = value;
        this.MakeReportWork();
    }

    internal decimal FirstTotal()
    {
        return this.kashikin;
    }
    internal decimal SecondTotal()
    {
        return this.karikin;
    }

    #endregion
    #region [ overrides ]
    /// <summary>
    /// Base OnLoad runs first. The lookup and source selectors then get the tables present at load
    /// time, and an initial report is built. Tables must therefore be assigned before the control
    /// loads for these selectors to be filled.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        this._KamokuTree.SetEditTable(this.InvoiceDataTable);
        this._KamokuTree.SetDataSource(this.stockDataTable);
        this._OwnReferenceControl.SetComparisonTable(this.SourceTable());
        this._OwnReferenceControl.SetSourceTable(this.GroupTable());
        this._OwnReferenceControl.SetDataSide(this.customerDataTable);

        this.MakeReport();
    }

    #endregion
    #region [ event methods ]
    /// <summary>
    /// Shared handler for every selector. Errors are reported instead of propagating out of the UI
    /// event, and the cursor is reset in finally.
    /// </summary>
    private void BtExecute_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.MakeReport();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    #endregion

    #region [ methods ]

    /// <summary>
    /// 年の選択範囲と初期値を設定
    /// </summary>
    private void GetYearTable()
    {
        // A null source leaves the combos untouched.
        if (InvoiceDataTable == null) { return; }

        // 初期値をセットする
        DateTime nowDate = DateTime.Today;

        // With no rows, both year ranges start at the current year.
        if (InvoiceDataTable.Rows.Count == 0)
        {
            this._YearcomboBoxFrom.SetStartYear(new int?(nowDate.Year));
            this._YearcomboBoxTo.SetStartYear(new int?(nowDate.Year));
        }
        else
        {
            // Sorting a DataView on "date" puts the earliest value in row 0, and that value
            // becomes the first selectable year.
            DataView dv = new DataView(InvoiceDataTable);
            int refnum = nowDate.Year;
            dv.Sort = "date";
            string refyear = dv[0]["date"].ToString();
            DateTime refdate;
            // int.TryParse sets refnum to 0 on failure, so the inner branch reassigns it. "2015"
            // gives 2015 directly. "2015/04/01" fails the integer parse and yields 2015 through
            // DateTime.TryParse. Unparsable text falls back to the current year.
            if (!int.TryParse(refyear, out refnum))
            {
                refnum = DateTime.TryParse(refyear, out refdate) ? refdate.Year : nowDate.Year;
            }

            this._YearcomboBoxFrom.SetStartYear(new int?(refnum));
            this._YearcomboBoxTo.SetStartYear(new int?(refnum));
        }
        // Whatever the range, the default period runs from month 1 to the current month of the
        // current year; a current month of 6 selects months 1 to 6.
        this._YearcomboBoxFrom.SelectYear(nowDate.Year);
        this._YearcomboBoxTo.SelectYear(nowDate.Year);
        this.StartMonthcomboBoxEx.SelectValue(1);
        this.EndMonthcomboBoxEx.SelectValue(nowDate.Month);
    }

    #endregion
    #region [ report making methods ]
    /// <summary>
    /// Order matters: CreateConditionKeys fills the result table, the title and the value column
    /// that MakeReportWork and Report then read.
    /// </summary>
    private void MakeReport()
    {
        if (this.InvoiceDataTable == null) { return; }

        // create keys
        this.CreateConditionKeys();
        // MakeReportWork already rebinds the chart, so the Report call below binds it a second
        // time with the same data.
        this.MakeReportWork();
        this.Report();
    }

    /// <summary>
    /// Reads all selectors and asks ReportBuilder for the monthly breakdown of a copy of the source
    /// table, so the builder's work does not alter the source. It then composes the chart title and
    /// the two totals and raises the totals event.
    /// </summary>
    private void CreateConditionKeys()
    {
        int startYear = this._YearcomboBoxFrom.GetSelectedYear();
        int startMonth = this.StartMonthcomboBoxEx.GetSelectedValue();
        int endYear = this._YearcomboBoxTo.GetSelectedYear();
        int endMonth = this.EndMonthcomboBoxEx.GetSelectedValue();
        string critKamoku = this._KamokuTree.GetSelectedKey();
        string urnename = this._OwnReferenceControl.GetSelectedOption();
        string customer = this._OwnReferenceControl.GetSelectedValue();
        this.YearTableDataTable = ReportBuilder.BuildMonthlyBreakdown(this.InvoiceDataTable.Copy(), startYear, startMonth, endYear, endMonth, critKamoku, urnename, customer);
        string KamokuKannren = string.Empty;
        string urneKannren = string.Empty;
        string customerKannren = string.Empty;
        if (0 < critKamoku.Length)
        {
            KamokuKannren = ReportBuilder.FindValueByKey(this.stockDataTable, critKamoku);
        }
        // A selected customer value takes precedence, and its text comes from the group table.
        // Only when that value is empty is the abbreviation of the selected option used.
        if (0 < customer.Length)
        {
            urneKannren = ReportBuilder.FindTextByKey(this.urneDataTable, customer);
        }
        else
        {
            customerKannren = ReportBuilder.ResolveAbbreviation(urnename);
        }
        // Parts are joined with CRLF only between non-empty pieces. Subject text "A" with customer
        // text "B" gives "A\r\nB"; either alone gives just that text; neither gives an empty
        // string.
        string criteriaTemp = string.Empty;
        bool isCriteriaKanren = false;
        if (0 < KamokuKannren.Length)
        {
            criteriaTemp += KamokuKannren;
            isCriteriaKanren = true;
        }
        if (0 < urneKannren.Length)
        {
            if (isCriteriaKanren)
            {
                criteriaTemp += "\r\n" + urneKannren;
            }
            else
            {
                criteriaTemp += urneKannren;
            }
        }
        else if (0 < customerKannren.Length)
        {
            if (isCriteriaKanren)
            {
                criteriaTemp += "\r\n" + customerKannren;
            }
            else
            {
                criteriaTemp += customerKannren;
            }
        }

        // The period line is always appended after a CRLF, so with no criteria the title starts
        // with a line break. The line reads start year, 年, start month, 月, ～, end year, 年, end
        // month, 月.
        this._KamodukeName = criteriaTemp + "\r\n" + startYear + "年" + startMonth + "月～" + endYear + "年" + endMonth + "月";
        // Fixes the column name that MakeReportWork and the chart read values from.
        this._YearName = "受入";

        decimal firstTotal = 0;
        decimal secondTotal = 0;
        // Each total is the 指定コード value of the first row, after sorting that column ascending for
        // the first and descending for the second. Text that does not parse as a decimal leaves
        // that total at 0, as does an empty result.
        if (0 < this.YearTableDataTable.Rows.Count)
        {
            DataView totalView = new DataView(this.YearTableDataTable);
            totalView.Sort = "指定コード";
            string firstText = totalView[0]["指定コード"].ToString();
            totalView.Sort = "指定コード DESC";
            string secondText = totalView[0]["指定コード"].ToString();
            decimal.TryParse(firstText, out firstTotal);
            decimal.TryParse(secondText, out secondTotal);
        }
        this.kashikin = firstTotal;
        this.karikin = secondTotal;
        // Raised only after both totals are stored, so ChartDialog's handler reads the new values.
        if (this.ExecuteEvent != null)
        {
            this.ExecuteEvent(this, new EventArgs());
        }
    }

    /// <summary>
    /// Clears and refills the list inside BeginUpdate/EndUpdate. The finally block ensures
    /// EndUpdate runs even on the early return for a null result and when a row conversion throws.
    /// </summary>
    private void MakeReportWork()
    {
        try
        {
            this._ListView.BeginUpdate();
            this._ListView.Items.Clear();
            if (this.YearTableDataTable == null)
            {
                return;
            }
            for (int i = 0; i < this.YearTableDataTable.Rows.Count; i++)
            {
                DataRow RowGroup = this.YearTableDataTable.Rows[i];
                string kamokuName = RowGroup[this._YearName].ToString();
                decimal creditMoney = ReportBuilder.ToDecimal(RowGroup["金額"]);
                string strKashi = creditMoney.ToString(NumberFormats.DefaultNumberFormat) + "円";
                // Convert.ToBoolean needs a non-null value here; a database null in this column
                // throws InvalidCastException.
                bool zanGenntaka = System.Convert.ToBoolean(RowGroup["マイそ個区分"]);
                // Icon choice: the sign of the amount wins, and the flag matters only for zero.
                // Amount 0 with flag false gives "YennoTerasu_Seami"; 0 with flag true keeps
                // "Cyosetu"; 500 gives "HanbaiNaka"; -500 gives "YennoTerasu_SiitaNketu". These
                // keys must match the names set on the image list in InitializeComponent.
                string key = "Cyosetu";
                if (zanGenntaka == false)
                {
                    key = "YennoTerasu_Seami";
                }
                if (creditMoney > 0)
                {
                    key = "HanbaiNaka";
                }
                if (creditMoney < 0)
                {
                    key = "YennoTerasu_SiitaNketu";
                }
                ListViewItem lvi = this._ListView.AddItem(false, new string[] { kamokuName, strKashi });
                lvi.ImageKey = key;
                // Keeps the source row on each item.
                lvi.Tag = RowGroup;
            }

            // Columns are resized only after all items exist, so the widths fit the new text.
            ErrorReporter.ResizeColumns(this._ListView);

            this.Report();
        }
        finally
        {
            this._ListView.EndUpdate();
        }
    }

    /// <summary>
    /// Passes the title, the result table and the value column name to the chart; all three come
    /// from the last CreateConditionKeys or ResultTable call.
    /// </summary>
    private void Report()
    {
        this._ReportViewerPanel.BindChart(this._KamodukeName, this.YearTableDataTable, this._YearName);
    }
    #endregion
    #region [ overrides ]
    /// <summary>
    /// Disposing the container also disposes the image list created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
    #region [ windows methods ]
    /// <summary>
    /// Layout depends on the order of Controls.Add: the last control added docks first. The header
    /// therefore docks to the top, the list panel to the left below it, and the splitter beside
    /// that panel, while the chart panel, docked to fill in the constructor, takes the remaining
    /// space.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportView));
        this._ImageList = new System.Windows.Forms.ImageList(this.components);
        this.panel1 = new System.Windows.Forms.Panel();
        this._ListView = new ResultListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this._ToolStrip1 = new ListViewToolStrip();
        this._Splitter = new System.Windows.Forms.Splitter();
        this._ReportViewerPanel = new ChartPanel();
        this._Panel1 = new HeaderPanel();
        this.EndMonthcomboBoxEx = new MonthComboBox();
        this._YearcomboBoxTo = new YearComboBox();
        this.StartMonthcomboBoxEx = new MonthComboBox();
        this._YearcomboBoxFrom = new YearComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this._OwnReferenceControl = new SourceSelectorControl();
        this._KamokuTree = new LookupBox();
        this._ContextMenuStrip = new ListViewContextMenu();
        this.panel1.SuspendLayout();
        this._Panel1.SuspendLayout();
        this.SuspendLayout();
        // _ImageList
        this._ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ImageList.ImageStream")));
        this._ImageList.TransparentColor = System.Drawing.Color.Transparent;
        this._ImageList.Images.SetKeyName(0, "YennoTerasu_Seami");
        this._ImageList.Images.SetKeyName(1, "YennoTerasu_SiitaNketu");
        this._ImageList.Images.SetKeyName(2, "HanbaiNaka");
        this._ImageList.Images.SetKeyName(3, "Cyosetu");
        // panel1
        this.panel1.Controls.Add(this._ListView);
        this.panel1.Controls.Add(this._ToolStrip1);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel1.Location = new System.Drawing.Point(0, 100);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(180, 277);
        this.panel1.TabIndex = 1;
        // _ListView
        this._ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
        this._ListView.FullRowSelect = true;
        this._ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this._ListView.HideSelection = false;
        this._ListView.Location = new System.Drawing.Point(4, 32);
        this._ListView.SetMinimumColumnWidth(70);
        this._ListView.MultiSelect = false;
        this._ListView.Name = "GalleryEx";
        this._ListView.Size = new System.Drawing.Size(152, 156);
        this._ListView.TabIndex = 1;
        this._ListView.UseCompatibleStateImageBehavior = false;
        this._ListView.View = System.Windows.Forms.View.Details;
        // columnHeader1
        this.columnHeader1.Text = "科目";
        // columnHeader2
        this.columnHeader2.Text = "科目名";
        this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.columnHeader2.Width = 68;
        // _ToolStrip1
        this._ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this._ToolStrip1.SetListView(null);
        this._ToolStrip1.Location = new System.Drawing.Point(0, 0);
        this._ToolStrip1.Name = "_ToolStrip1";
        this._ToolStrip1.Size = new System.Drawing.Size(180, 25);
        this._ToolStrip1.TabIndex = 0;
        this._ToolStrip1.Text = "toolStrip1";
        // _Splitter
        this._Splitter.Location = new System.Drawing.Point(180, 100);
        this._Splitter.Name = "_Splitter";
        this._Splitter.Size = new System.Drawing.Size(3, 277);
        this._Splitter.TabIndex = 2;
        this._Splitter.TabStop = false;
        // _ReportViewerPanel
        this._ReportViewerPanel.Location = new System.Drawing.Point(196, 108);
        this._ReportViewerPanel.Name = "panel2";
        this._ReportViewerPanel.Size = new System.Drawing.Size(256, 236);
        this._ReportViewerPanel.TabIndex = 3;
        // _Panel1
        this._Panel1.Controls.Add(this.EndMonthcomboBoxEx);
        this._Panel1.Controls.Add(this._YearcomboBoxTo);
        this._Panel1.Controls.Add(this.StartMonthcomboBoxEx);
        this._Panel1.Controls.Add(this._YearcomboBoxFrom);
        this._Panel1.Controls.Add(this.label2);
        this._Panel1.Controls.Add(this.label1);
        this._Panel1.Controls.Add(this.label11);
        this._Panel1.Controls.Add(this.label10);
        this._Panel1.Controls.Add(this._OwnReferenceControl);
        this._Panel1.Controls.Add(this._KamokuTree);
        this._Panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this._Panel1.Location = new System.Drawing.Point(0, 0);
        this._Panel1.Name = "panel3";
        this._Panel1.Size = new System.Drawing.Size(570, 100);
        this._Panel1.TabIndex = 0;
        // EndMonthcomboBoxEx
        this.EndMonthcomboBoxEx.SetShowEmpty(false);
        this.EndMonthcomboBoxEx.DisplayMember = "Text";
        this.EndMonthcomboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.EndMonthcomboBoxEx.FormattingEnabled = true;
        this.EndMonthcomboBoxEx.Location = new System.Drawing.Point(316, 8);
        this.EndMonthcomboBoxEx.MaxDropDownItems = 13;
        this.EndMonthcomboBoxEx.SelectValue(1);
        this.EndMonthcomboBoxEx.Name = "EndMonthcomboBoxEx";
        this.EndMonthcomboBoxEx.Size = new System.Drawing.Size(64, 20);
        this.EndMonthcomboBoxEx.TabIndex = 5;
        this.EndMonthcomboBoxEx.ValueMember = "Value";
        // _YearcomboBoxTo
        this._YearcomboBoxTo.SetShowEmpty(false);
        this._YearcomboBoxTo.DisplayMember = "Text";
        this._YearcomboBoxTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._YearcomboBoxTo.FormattingEnabled = true;
        this._YearcomboBoxTo.Location = new System.Drawing.Point(240, 8);
        this._YearcomboBoxTo.MaxDropDownItems = 50;
        this._YearcomboBoxTo.Name = "_YearcomboBoxTo";
        this._YearcomboBoxTo.Size = new System.Drawing.Size(76, 20);
        this._YearcomboBoxTo.SetStartYear(null);
        this._YearcomboBoxTo.TabIndex = 4;
        this._YearcomboBoxTo.ValueMember = "date";
        this._YearcomboBoxTo.SelectYear(1992);
        // StartMonthcomboBoxEx
        this.StartMonthcomboBoxEx.SetShowEmpty(false);
        this.StartMonthcomboBoxEx.DisplayMember = "Text";
        this.StartMonthcomboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.StartMonthcomboBoxEx.FormattingEnabled = true;
        this.StartMonthcomboBoxEx.Location = new System.Drawing.Point(144, 8);
        this.StartMonthcomboBoxEx.MaxDropDownItems = 13;
        this.StartMonthcomboBoxEx.SelectValue(1);
        this.StartMonthcomboBoxEx.Name = "StartMonthcomboBoxEx";
        this.StartMonthcomboBoxEx.Size = new System.Drawing.Size(64, 20);
        this.StartMonthcomboBoxEx.TabIndex = 2;
        this.StartMonthcomboBoxEx.ValueMember = "Value";
        // _YearcomboBoxFrom
        this._YearcomboBoxFrom.SetShowEmpty(false);
        this._YearcomboBoxFrom.DisplayMember = "Text";
        this._YearcomboBoxFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._YearcomboBoxFrom.FormattingEnabled = true;
        this._YearcomboBoxFrom.Location = new System.Drawing.Point(68, 8);
        this._YearcomboBoxFrom.MaxDropDownItems = 50;
        this._YearcomboBoxFrom.Name = "_YearcomboBoxFrom";
        this._YearcomboBoxFrom.Size = new System.Drawing.Size(76, 20);
        this._YearcomboBoxFrom.SetStartYear(null);
        this._YearcomboBoxFrom.TabIndex = 1;
        this._YearcomboBoxFrom.ValueMember = "date";
        this._YearcomboBoxFrom.SelectYear(1992);
        // label2
        this.label2.BackColor = System.Drawing.Color.Transparent;
        this.label2.Location = new System.Drawing.Point(212, 8);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(28, 20);
        this.label2.TabIndex = 3;
        this.label2.Text = "～";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // label1
        this.label1.BackColor = System.Drawing.Color.Transparent;
        this.label1.Location = new System.Drawing.Point(8, 68);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(60, 23);
        this.label1.TabIndex = 8;
        this.label1.Text = "得意先";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // label11
        this.label11.BackColor = System.Drawing.Color.Transparent;
        this.label11.Location = new System.Drawing.Point(8, 36);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(60, 23);
        this.label11.TabIndex = 6;
        this.label11.Text = "科目";
        this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // label10
        this.label10.BackColor = System.Drawing.Color.Transparent;
        this.label10.Location = new System.Drawing.Point(8, 8);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(60, 20);
        this.label10.TabIndex = 0;
        this.label10.Text = "期間";
        this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // _OwnReferenceControl
        this._OwnReferenceControl.Location = new System.Drawing.Point(68, 64);
        this._OwnReferenceControl.Name = "_AitesakiControl";
        this._OwnReferenceControl.Size = new System.Drawing.Size(440, 28);
        this._OwnReferenceControl.TabIndex = 9;
        // _KamokuTree
        this._KamokuTree.SetSelectedKey(string.Empty);
        this._KamokuTree.SetDataSource(null);
        this._KamokuTree.Location = new System.Drawing.Point(68, 32);
        this._KamokuTree.Name = "_KamokuTree";
        this._KamokuTree.Size = new System.Drawing.Size(440, 28);
        this._KamokuTree.TabIndex = 7;
        // _ContextMenuStrip
        this._ContextMenuStrip.SetListView(null);
        this._ContextMenuStrip.Name = "_ContextMenu";
        this._ContextMenuStrip.Size = new System.Drawing.Size(179, 48);
        // ReportView
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this._ReportViewerPanel);
        this.Controls.Add(this._Splitter);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this._Panel1);
        this.Name = "UrikakekinItiran";
        this.Size = new System.Drawing.Size(570, 377);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this._Panel1.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion



}
#endregion
#region BaseForm3
/// <summary>
/// Dialog base that adds a confirmation flag; the flag starts false and changes only through
/// Confirmed(bool).
/// </summary>
public class BaseForm3 : FormBase
{
    #region [ feilds ]
    private bool _pagebool;
    private System.ComponentModel.IContainer components;
    #endregion

    #region [ constractor]
    /// <summary>
    /// Restates the window settings FormBase already applies, then clears the flag.
    /// </summary>
    public BaseForm3()
    {
        this.InitializeComponent();
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this._pagebool = false;
    }
    #endregion
    #region [ property ]
    internal bool Confirmed()
    {
        return this._pagebool;
    }
    internal void Confirmed(bool value)
    {
        this._pagebool = value;
    }
    #endregion

    #region [ overrides ]
    /// <summary>
    /// Disposes the container from InitializeComponent, then the FormBase chain.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);

    }

    #endregion

    #region [ windows methods ]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Text = "bv";
    }
    #endregion



}
#endregion
