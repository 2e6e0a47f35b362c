using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The overview tab's report tiles (LedgerOverviewControl.OpenReport) and their windows, on a document from ColumnNames.CreateSchema();
// the totals themselves run through hidden filter strings, and the chart tile runs one as soon as it gets the entries.
public class OverviewTests
{
	// The order BuildReportList puts the tiles in.
	private const int ReportTile = 4;
	private const int BoundsTile = 6;

	// Sums or ratios as the banding after them gets them (the sums' per-code filters are hidden); with the bounds 100, 50, 10
	// they fall from the top band down, lower bounds inclusive, and a ratio of -1 (no entries) gets no band.
	private static readonly decimal[] Values = { 120, 100, 50, 49, 10, 9, -1 };

	[Theory]
	[InlineData(typeof(MainForm), "ctlYear", "ctlSummary", "ctlPrimary", "ctlSecondary", "ctlTertiary")]
	[InlineData(typeof(MainForm4), "yearSelector", "printPanel", "dataTablePanel", "importPanel", "exportPanel")]
	[InlineData(typeof(YearlyReportForm), "ndpGenyoku", "dgvByCompany", "dgvByFactory", "dgvByDepartment", "dgvByEmployee")]
	public void YearWindowShowsTheFourTotalsByTheirLabelsAndHandsBackItsYearChoice(Type window, string selector, params string[] grids)
	{
		using (BaseForm3 form = (BaseForm3)Activator.CreateInstance(window))
		{
			// The user's switches to all years and to one year, made before the tables come so that no total is run.
			YearSelector years = Field<YearSelector>(form, selector);
			years.SetSpecificYear(true);
			years.SetSpecificYear(false);
			Assert.False(Field<YearComboBox>(years, "_cmbYear").Enabled);
			years.SetSpecificYear(true);
			Hand(form, Document());
			form.Confirmed(false);

			// The label columns of BuildMonthlyTable, BuildDayOfMonthTable, BuildWeekdayTable and BuildRangeBandTable.
			int[] labels = { -76190726, -76190774, -76190756, -76190801 };
			for (int i = 0; i < grids.Length; i++)
			{
				// YearlyReportForm names its month column by the literal "month".
				string label = (window == typeof(YearlyReportForm) && i == 0) ? "month" : StringTable.agv(labels[i]);
				Assert.Equal(label, Field<DataGridPanel>(form, grids[i]).GetDisplayColumn());
			}
			Invoke(form, "OnClosing", new CancelEventArgs());
			Assert.True(form.Confirmed());
		}
	}

	[Fact]
	public void AccountBreakdownOffersTheRangeColumnsAndKeepsTheChosenOnes()
	{
		ReportBuilder.ColumnDefinition[] columns = new ReportBuilder.ColumnDefinitionCatalog().GetColumns();
		string kept = columns[2].GetKey() + "," + columns[6].GetKey();
		using (FilterDialog form = new FilterDialog())
		{
			// Only the entries: the item and tag tables go on through LookupBox's hidden sort and
			// SourceSelectorControl's hidden filter into the error box.
			form.SummaryTable(Document().Tables[NumberFormats.EntryTable]);
			form.SetViewMode(ViewMode.Primary);
			form.SetSelectedColumns(kept);
			Loaded(form);

			ListView list = Field<ListView>(form, "columnList");
			Assert.Equal(new int[] { 0, 2, 6 }, CheckedRows(list));
			list.Items[0].Checked = false;
			Assert.True(list.Items[0].Checked);
			// Nothing was run, so the kept choice goes back unchanged.
			Assert.Equal(kept, form.SelectedColumns());
		}
	}

	[Fact]
	public void ReportTileChecksTheKeptKeysAndHandsThemBack()
	{
		ReportBuilder.ColumnSpec[] specs = new ReportBuilder.ColumnSpecCatalog().GetColumns();
		string kept = specs[3].GetKey() + "," + specs[5].GetKey();
		using (Form host = new Form())
		{
			LedgerOverviewControl overview = Overview(host, Document());
			overview.SetNoteText(kept);
			int[] chosen = null;
			bool period = true;
			OpenTile(overview, ReportTile, form =>
			{
				Assert.IsType<ReportForm>(form);
				ListView list = Field<ListView>(form, "columnList");
				list.Items[0].Checked = false;
				chosen = CheckedRows(list);
				period = Field<DateTimePicker>(form, "startDatePicker").Checked || Field<DateTimePicker>(form, "endDatePicker").Checked;
			});
			Assert.Equal(new int[] { 0, 3, 5 }, chosen);
			Assert.False(period);
			Assert.Equal(kept, overview.GetNoteText());
		}
	}

	[Fact]
	public void BoundsTileListsTheItemsInOrderBandsByItsBoundsAndKeepsThemOnCancel()
	{
		DataSet document = Document();
		DataTable items = document.Tables[NumberFormats.ItemTable];
		using (Form host = new Form())
		{
			LedgerOverviewControl overview = Overview(host, document);
			overview.SetSelectedYear(2);
			overview.SetReportName("100");
			overview.SetReportPrefix("50");
			overview.SetReportSuffix("10");
			overview.SetReportFooter("8");
			overview.SetReportHeader("5");
			overview.SetReportNote("x");
			string[] nodes = null;
			string[] bands = null;
			bool accept = true;
			OpenTile(overview, BoundsTile, form =>
			{
				Assert.IsType<TreeSelectionForm>(form);
				TreeNodeCollection tree = Field<TreeView>(form, "masterTree").Nodes;
				nodes = new string[tree.Count];
				for (int i = 0; i < nodes.Length; i++)
				{
					nodes[i] = tree[i].Text + " " + tree[i].ImageKey;
				}
				accept = Field<Button>(form, "okButton").Enabled;
				bands = Banded(form, "ApplyBoundFlags", -76206864, false);
			});
			Assert.Equal(new string[] { "c folder.ico", "a " + StringTable.agv(-76191522) + "2", "b folder.ico" }, nodes);
			Assert.False(accept);
			Assert.Equal(new string[] { "1", "1", "2", "3", "3", "4", "4" }, bands);
			// The bounds come back whatever the result; a bound that is no number comes back empty.
			Assert.Equal(2, overview.GetSelectedYear());
			Assert.Equal(new string[] { "100", "50", "10", "8", "5", string.Empty }, new string[] {
				overview.GetReportName(), overview.GetReportPrefix(), overview.GetReportSuffix(),
				overview.GetReportFooter(), overview.GetReportHeader(), overview.GetReportNote() });
			// The tree works on a copy: the items keep their order.
			Assert.Equal(2, items.Rows[0][ColumnNames.OrderColumn]);
		}
	}

	[Fact]
	public void RankBucketsPutTheViewsGroupFirstAndRankRatiosFromTheTopThresholdDown()
	{
		DataSet document = Document();
		using (BucketReportForm form = new BucketReportForm())
		{
			// As OpenReport hands it on, less the tag table: with it, SetSource's group change
			// refills the tag tree through a hidden filter into the error box.
			form.SummaryTable(document.Tables[NumberFormats.EntryTable]);
			form.DetailTable(document.Tables[NumberFormats.ItemTable]);
			form.SetSource(ViewMode.Secondary);
			form.SetThreshold4("100");
			form.SetThreshold5("50");
			form.SetThreshold6("10");

			ComboBox groups = Field<ComboBox>(Field<ChoiceSelectorControl>(form, "wg_itaku"), "comboBox");
			Assert.Equal(new string[] { string.Empty, ReportBuilder.CodeGroups.SecondaryCode, ReportBuilder.CodeGroups.PrimaryCode },
				new string[] { ((ComboItem)groups.Items[0]).GetValue(), ((ComboItem)groups.Items[1]).GetValue(), ((ComboItem)groups.Items[2]).GetValue() });
			Assert.False(Field<Button>(form, "okButton").Enabled);
			Assert.Null(form.GetResultTable());
			Assert.Equal(new string[] { "1", "1", "2", "3", "3", "4", string.Empty }, Banded(form, "_assignRanks", -76217193, true));
		}
	}

	// A new document with three entries and three items (shown in the order c, a, b; a has band 2).
	private static DataSet Document()
	{
		DataSet document = ColumnNames.CreateSchema();
		DataTable entries = document.Tables[NumberFormats.EntryTable];
		string[] days = { "2024/01/05", "2024/01/20", "2024/02/03" };
		for (int i = 0; i < days.Length; i++)
		{
			DataRow entry = entries.NewRow();
			entry[ColumnNames.KeyColumn] = "e" + i;
			entry[StringTable.agv(-76196513)] = "k" + i;
			entry[StringTable.agv(-76196716)] = days[i];
			entry[StringTable.agv(-76190462)] = 100m * i;
			entry[StringTable.agv(-76190444)] = 150m;
			entries.Rows.Add(entry);
		}
		string[] names = { "b", "a", "c" };
		for (int i = 0; i < names.Length; i++)
		{
			DataRow item = document.Tables[NumberFormats.ItemTable].NewRow();
			item[ColumnNames.KeyColumn] = "k" + i;
			item[ColumnNames.NameColumn] = names[i];
			item[ColumnNames.OrderColumn] = 2 - i;
			item[ColumnNames.KindColumn] = i == 1 ? "2" : string.Empty;
			document.Tables[NumberFormats.ItemTable].Rows.Add(item);
		}
		return document;
	}

	// The three tables as OpenReport hands them to every window.
	private static void Hand(BaseForm2 form, DataSet document)
	{
		form.SummaryTable(document.Tables[NumberFormats.EntryTable]);
		form.DetailTable(document.Tables[NumberFormats.ItemTable]);
		form.LookupTable(document.Tables[NumberFormats.TagTable]);
	}

	// As MainForm2.ShowDocument hands the overview its tables; the tiles are built on load.
	private static LedgerOverviewControl Overview(Form host, DataSet document)
	{
		LedgerOverviewControl overview = new LedgerOverviewControl();
		host.Controls.Add(overview);
		overview.SetDataTable(document.Tables[NumberFormats.EntryTable]);
		overview.SetDetailTable(document.Tables[NumberFormats.ItemTable]);
		overview.SetSummaryTable(document.Tables[NumberFormats.TagTable]);
		overview.SetSettingsTable(document.Tables[NumberFormats.ActiveTable]);
		Loaded(overview);
		return overview;
	}

	// What activating a tile runs; a timer reads the modal window once it is up, then closes it (a cancel).
	private static void OpenTile(LedgerOverviewControl overview, int tile, Action<Form> look)
	{
		Exception failure = null;
		using (Timer timer = new Timer())
		{
			timer.Interval = 100;
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open.Modal)
					{
						timer.Stop();
						try
						{
							look(open);
						}
						catch (Exception ex)
						{
							failure = ex;
						}
						open.Close();
						return;
					}
				}
			};
			timer.Start();
			ListViewItem item = Field<ListView>(overview, "reportList").Items[tile];
			Invoke(overview, "OpenReport", item);
		}
		if (failure != null)
		{
			throw failure;
		}
	}

	// The band each dialog's banding step writes for each value, in the value column its sums go to.
	private static string[] Banded(Form form, string method, int column, bool ratio)
	{
		DataTable table = new DataTable();
		table.Columns.Add(ColumnNames.KindColumn, typeof(string));
		table.Columns.Add(StringTable.agv(column), typeof(decimal));
		foreach (decimal value in Values)
		{
			table.Rows.Add(null, value);
		}
		Invoke(form, method, table, ratio);
		string[] bands = new string[Values.Length];
		for (int i = 0; i < bands.Length; i++)
		{
			bands[i] = table.Rows[i][ColumnNames.KindColumn].ToString();
		}
		return bands;
	}

	private static void Loaded(Control control)
	{
		Invoke(control, "OnLoad", EventArgs.Empty);
	}

	private static int[] CheckedRows(ListView list)
	{
		int[] rows = new int[list.CheckedIndices.Count];
		((ICollection)list.CheckedIndices).CopyTo(rows, 0);
		return rows;
	}

	private static void Invoke(object owner, string name, params object[] args)
	{
		Type[] types = Array.ConvertAll(args, arg => arg.GetType());
		owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, types, null).Invoke(owner, args);
	}

	private static T Field<T>(object owner, string name)
	{
		for (Type type = owner.GetType(); ; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
			if (field != null)
			{
				return (T)field.GetValue(owner);
			}
		}
	}
}
