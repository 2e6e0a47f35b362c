/*
 * Drives the document's tab controls against a fresh DataSet from ColumnNames.CreateSchema, the
 * way a user would: reordering, renaming and deleting tree nodes, searching, adding to, pasting
 * into and deleting from the date grid, editing two grid column types, and choosing in the year,
 * month and day pickers. Helpers hang rows into trees with each row in its node's Tag, reach
 * private fields by reflection, and answer dialogs. Each test builds its own document, so no state
 * passes between tests.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tab controls on a document from ColumnNames.CreateSchema(): records and category trees, date grid, year/month/day pickers.
public class ControlTests
{
	[Fact]
	public void RecordsTreeMovesRenamesAndDeletesItsRows()
	{
		DataSet document = ColumnNames.CreateSchema();
		DataTable items = document.Tables[NumberFormats.ItemTable];
		// The tables RecordBrowser hands on; SetMainTable(items) reloads through a hidden sort string, so the rows are hung here.
		TreeBrowserControl browser = new TreeBrowserControl();
		browser.SetExtraTable(document.Tables[NumberFormats.EntryTable]);
		browser.SetOtherTable(document.Tables[NumberFormats.TagTable]);
		DataTreeView tree = browser.GetTreeView();
		TreeNode[] nodes = AddNodes(tree.Nodes, items, null, "a", "b", "c");

		// The third node is selected first because ExpandAllNodes is expected to move the selected
		// node up one place. Its index drops from 2 to 1, and its Order value swaps with the
		// second node's.
		tree.SelectedNode = nodes[2];
		browser.ExpandAllNodes();
		Assert.Equal(1, nodes[2].Index);
		// Positions reads the Order column in the array's order (a, b, c), so 0, 2, 1 means b and
		// c traded their stored order.
		Assert.Equal(new int[] { 0, 2, 1 }, Positions(nodes));
		// CollapseAllNodes is expected to move the still-selected node back down, restoring 0, 1,
		// 2.
		browser.CollapseAllNodes();
		Assert.Equal(new int[] { 0, 1, 2 }, Positions(nodes));

		Rename(nodes[0], "z");
		Assert.Equal("z", ((DataRow)nodes[0].Tag)[ColumnNames.NameColumn]);

		// Three rows were added and never accepted, so deleting the node's row removes it from the
		// table outright, leaving a count of 2.
		Assert.True(tree.DeleteNode(nodes[1], false));
		Assert.Equal(2, tree.Nodes.Count);
		Assert.Equal(2, items.Rows.Count);
	}

	[Fact]
	public void CategoryTreeMovesRenamesAndDeletesItsRowsButKeepsItsGroups()
	{
		DataSet document = ColumnNames.CreateSchema();
		DataTable tags = document.Tables[NumberFormats.TagTable];
		// The tables CategoryBrowser hands on; SetPageTable(tags) binds through a hidden filter, so the rows are hung here.
		PageTreePanel panel = new PageTreePanel();
		panel.SetContentTable(document.Tables[NumberFormats.EntryTable]);
		panel.SetHistoryTable(document.Tables[NumberFormats.ItemTable]);
		DataTreeView tree = panel.GetNodeTree();
		TreeNode group = panel.GetArchiveRootNode();
		// Each row carries SecondaryCode in its group code column and hangs under the archive
		// root, so the panel can report the kind of the selected node.
		TreeNode[] nodes = AddNodes(group.Nodes, tags, ReportBuilder.CodeGroups.SecondaryCode, "a", "b", "c");

		tree.SelectedNode = nodes[2];
		Assert.Equal(ReportBuilder.CodeGroups.SecondaryCode, panel.GetSelectedKind());
		// Here RemoveSelectedNode and MoveSelectedNode are the calls expected to move the selected
		// node up and then back down.
		panel.RemoveSelectedNode();
		Assert.Equal(1, nodes[2].Index);
		Assert.Equal(new int[] { 0, 2, 1 }, Positions(nodes));
		panel.MoveSelectedNode();
		Assert.Equal(new int[] { 0, 1, 2 }, Positions(nodes));

		Rename(nodes[0], "z");
		// The group node is also renamed, but it is expected to keep its text; only the row's node
		// takes the new name.
		Rename(group, "z");
		Assert.Equal("z", ((DataRow)nodes[0].Tag)[ColumnNames.NameColumn]);
		Assert.NotEqual("z", group.Text);

		Assert.True(tree.DeleteNode(nodes[1], false));
		Assert.Equal(2, group.Nodes.Count);
		Assert.Equal(2, tags.Rows.Count);
	}

	[Fact]
	public void TreeLabelIsCutToTheLimitAndAnEmptyOneIsRefused()
	{
		DataSet document = ColumnNames.CreateSchema();
		TreeBrowserControl browser = new TreeBrowserControl();
		TreeNode node = AddNodes(browser.GetTreeView().Nodes, document.Tables[NumberFormats.ItemTable], null, "a")[0];
		DataRow row = (DataRow)node.Tag;

		// The label is one character longer than TreeLabelMaxLength. It is expected to be cut back
		// to the limit in both the row and the node text.
		string kept = new string('x', NumberFormats.TreeLabelMaxLength);
		Rename(node, kept + "x");
		Assert.Equal(kept, row[ColumnNames.NameColumn]);
		Assert.Equal(kept, node.Text);
		// An empty label is refused, so the previous name stays in the row and on the node.
		Rename(node, string.Empty);
		Assert.Equal(kept, row[ColumnNames.NameColumn]);
		Assert.Equal(kept, node.Text);
	}

	[Fact]
	public void DateGridSearchesByDateAndAddsAnEmptyRow()
	{
		DataSet document = ColumnNames.CreateSchema();
		DataTable active = document.Tables[NumberFormats.ActiveTable];
		// The dates are added out of order (Jan 20, Feb 5, Jan 10).
		AddDated(active, Day(1, 20), Day(2, 5), Day(1, 10));
		using (Form form = new Form())
		{
			DateFilteredGrid grid = NewGrid(form, document);
			Field<DateTimePicker>(grid, "datePickerFrom").Value = new DateTime(2024, 1, 1);
			Field<DateTimePicker>(grid, "datePickerTo").Value = new DateTime(2024, 1, 31);
			// What the search button runs, less its error box.
			grid.ApplySearch();
			// The January period keeps Jan 10 and Jan 20 and shows them ascending, so the search
			// both filters and sorts.
			Assert.Equal(new string[] { Day(1, 10), Day(1, 20) }, Shown(grid));

			// The add button appends a fourth row. Every field of that row is expected to hold an
			// empty string, not DBNull.
			Field<ToolStripButton>(grid, "toolButtonAdd").PerformClick();
			Assert.Equal(4, active.Rows.Count);
			Assert.All(active.Rows[3].ItemArray, value => Assert.Equal(string.Empty, value));

			// Ctrl+V on the maker cell with a line copied from a spreadsheet fills maker, cargo and port.
			DataGridView view = Field<DataGridView>(grid, "dataGrid");
			int maker = Field<DataGridViewColumn>(grid, "columnMakerName").Index;
			view.ClearSelection();
			view[maker, 0].Selected = true;
			Clipboard.SetText("Maker\tCargo\tPort");
			// OnGridKeyDown is private, so it is invoked by reflection with the view as sender and
			// the same key arguments Ctrl+V would bring. The three tab-separated values go into
			// the selected maker cell and the next two columns.
			grid.GetType().GetMethod("OnGridKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { view, new KeyEventArgs(Keys.Control | Keys.V) });
			Assert.Equal(new object[] { "Maker", "Cargo", "Port" }, new object[] { view[maker, 0].Value, view[maker + 1, 0].Value, view[maker + 2, 0].Value });
		}
	}

	[Fact]
	public void DateGridSearchesAnOpenPeriod()
	{
		DataSet document = ColumnNames.CreateSchema();
		AddDated(document.Tables[NumberFormats.ActiveTable], Day(1, 20), Day(2, 5), Day(1, 10));
		using (Form form = new Form())
		{
			DateFilteredGrid grid = NewGrid(form, document);
			// An unchecked From picker leaves the period without a lower bound, so only Jan 10
			// falls on or before Jan 15.
			Field<DateTimePicker>(grid, "datePickerFrom").Checked = false;
			Field<DateTimePicker>(grid, "datePickerTo").Value = new DateTime(2024, 1, 15);
			grid.ApplySearch();
			Assert.Equal(new string[] { Day(1, 10) }, Shown(grid));
			// With both bounds unchecked, all three rows show: Jan 10, Jan 20, Feb 5.
			Field<DateTimePicker>(grid, "datePickerTo").Checked = false;
			grid.ApplySearch();
			Assert.Equal(new string[] { Day(1, 10), Day(1, 20), Day(2, 5) }, Shown(grid));
		}
	}

	[Fact]
	public void DateGridDeletesTheChosenRowsFromTheDocument()
	{
		// The arguments are byCells, the dates in ascending order, and the grid row indexes to
		// delete: one middle row here, two adjacent rows next.
		Delete(false, new string[] { Day(1, 1), Day(1, 2), Day(1, 3) }, 1);
		Delete(false, new string[] { Day(1, 1), Day(1, 2), Day(1, 3), Day(1, 4) }, 1, 2);
		// Rows chosen by one or more of their cells.
		Delete(true, new string[] { Day(1, 1), Day(1, 2), Day(1, 3), Day(1, 4) }, 0, 2);
	}

	[Fact]
	public void TemplateColumnCellEditsItsRawValue()
	{
		using (Form form = new Form())
		{
			DataGridView view = new DataGridView { AllowUserToAddRows = false };
			view.Columns.Add(new TemplateColumn());
			view.Rows.Add("raw");
			form.Controls.Add(view);
			form.Show();
			view.CurrentCell = view.Rows[0].Cells[0];
			Assert.True(view.BeginEdit(false));
			// The editing control is expected to start from the cell's stored value unchanged.
			Assert.Equal("raw", view.EditingControl.Text);
			view.EditingControl.Text = "typed";
			Assert.True(view.EndEdit());
			Assert.Equal("typed", view.Rows[0].Cells[0].Value);
		}
	}

	[Fact]
	public void CalendarColumnCellEditsItsDate()
	{
		using (Form form = new Form())
		{
			DataGridView view = new DataGridView { AllowUserToAddRows = false };
			view.Columns.Add(new CalendarColumn());
			view.Rows.Add(new DateTime(2025, 3, 4));
			form.Controls.Add(view);
			form.Show();
			view.CurrentCell = view.Rows[0].Cells[0];
			Assert.True(view.BeginEdit(false));
			DateTimeEditingControl picker = (DateTimeEditingControl)view.EditingControl;
			// Only the date part is compared, since the picker may carry a time of day.
			Assert.Equal(new DateTime(2025, 3, 4), picker.Value.Date);
			picker.Value = new DateTime(2026, 1, 2);
			Assert.True(view.EndEdit());
			Assert.Equal(new DateTime(2026, 1, 2), view.Rows[0].Cells[0].Value);

			// Text that is no date opens the picker on today.
			view.Rows[0].Cells[0].Value = "text";
			Assert.True(view.BeginEdit(false));
			Assert.Equal(DateTime.Today, ((DateTimeEditingControl)view.EditingControl).Value.Date);
		}
	}

	[Fact]
	public void YearPickerRunsFromTheStartYearToThisYear()
	{
		int thisYear = DateTime.Today.Year;
		using (Form form = new Form())
		{
			YearComboBox years = new YearComboBox();
			form.Controls.Add(years);
			// As the month-total views' designers set it up (once parented: Mono binds a list only under a form).
			years.SetShowEmpty(false);
			years.SetStartYear(null);
			// With no start year, the list holds the 50 years that end with this year.
			Assert.Equal(50, years.Items.Count);
			years.SelectYear(thisYear);
			Assert.Equal(thisYear, years.GetSelectedYear());

			years.SetStartYear(thisYear - 2);
			// Years thisYear-2 to thisYear make 3 items. thisYear-3 is not listed, so SelectYear
			// falls back to index 0, the start year.
			years.SelectYear(thisYear - 3);
			Assert.Equal(3, years.Items.Count);
			Assert.Equal(thisYear - 2, years.GetSelectedYear());
			years.SetShowEmpty(true);
			// Once the blank entry is shown, it sits at index 0. An unlisted year therefore
			// selects it, and its value -1 is returned.
			years.SelectYear(thisYear + 1);
			Assert.Equal(-1, years.GetSelectedYear());
		}
	}

	[Fact]
	public void MonthAndDayPickersRunOneToTwelveAndOneToThirtyOne()
	{
		using (Form form = new Form())
		{
			MonthComboBox months = new MonthComboBox();
			DayComboBox days = new DayComboBox();
			form.Controls.Add(months);
			form.Controls.Add(days);
			months.SetShowEmpty(false);
			days.SetShowEmptyOption(false);
			// 13 and 32 are outside the lists, so both pickers fall back to their first item, 1.
			months.SelectValue(13);
			days.SetSelectedDay(32);
			Assert.Equal(12, months.Items.Count);
			Assert.Equal(31, days.Items.Count);
			Assert.Equal(1, months.GetSelectedValue());
			Assert.Equal(1, days.GetSelectedDay());

			months.SetShowEmpty(true);
			days.SetShowEmptyOption(true);
			months.SelectValue(12);
			// Day 0 is not listed, so the blank entry at the top is chosen and -1 comes back.
			days.SetSelectedDay(0);
			Assert.Equal(12, months.GetSelectedValue());
			Assert.Equal(-1, days.GetSelectedDay());
		}
	}

	// One node per new row, the row in its Tag, as the panels' own bind hangs them.
	private static TreeNode[] AddNodes(TreeNodeCollection nodes, DataTable table, string group, params string[] names)
	{
		TreeNode[] added = new TreeNode[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			DataRow row = table.NewRow();
			row[ColumnNames.KeyColumn] = ErrorReporter.NewKey(table, ColumnNames.KeyColumn);
			row[ColumnNames.NameColumn] = names[i];
			// Order is set to i, so a fresh set of nodes reads 0, 1, 2 in Positions. Each row is
			// added before the next NewKey call, which is handed the same table.
			row[ColumnNames.OrderColumn] = i;
			if (group != null)
			{
				row[ColumnNames.GroupCodeColumn] = group;
			}
			table.Rows.Add(row);
			added[i] = nodes.Add(names[i]);
			added[i].Tag = row;
		}
		return added;
	}

	private static int[] Positions(TreeNode[] nodes)
	{
		return Array.ConvertAll(nodes, node => (int)((DataRow)node.Tag)[ColumnNames.OrderColumn]);
	}

	// The user's F2 edit: Mono's tree puts its edit box among the tree's own controls.
	private static void Rename(TreeNode node, string label)
	{
		// EndEdit(false) commits the edit rather than cancelling it. The new label therefore goes
		// through the tree's label-edit handling, as a user's F2 edit would.
		node.BeginEdit();
		foreach (Control box in node.TreeView.Controls)
		{
			box.Text = label;
		}
		node.EndEdit(false);
	}

	private static void AddDated(DataTable active, params string[] dates)
	{
		foreach (string date in dates)
		{
			DataRow row = active.NewRow();
			foreach (DataColumn column in active.Columns)
			{
				// Every column is set to an empty string first, so the only value that differs
				// between rows is the date.
				row[column] = string.Empty;
			}
			row["TENA_RENRAKU_DT"] = date;
			active.Rows.Add(row);
		}
	}

	// A date of 2024 as the grid stores and searches it.
	private static string Day(int month, int day)
	{
		// Dates are stored and compared as strings in NumberFormats.DateFormat, so the assertions
		// compare text, not DateTime values.
		return new DateTime(2024, month, day).ToString(NumberFormats.DateFormat);
	}

	// As MainForm2.ShowDocument hands the grid its tables.
	private static DateFilteredGrid NewGrid(Form form, DataSet document)
	{
		DateFilteredGrid grid = new DateFilteredGrid();
		// The grid is parented before its tables are set, and an initial search fills it as the
		// window would.
		form.Controls.Add(grid);
		grid.SetArchiveTable(document.Tables[NumberFormats.ItemTable]);
		grid.SetActiveTable(document.Tables[NumberFormats.ActiveTable]);
		grid.ApplySearch();
		return grid;
	}

	// The user selects rows by their headers (or cells), clicks Delete and answers OK: the other rows stay, the chosen ones are deleted in the document, and no error box shows.
	private static void Delete(bool byCells, string[] dates, params int[] chosen)
	{
		DataSet document = ColumnNames.CreateSchema();
		DataTable active = document.Tables[NumberFormats.ActiveTable];
		AddDated(active, dates);
		// AcceptChanges marks the rows Unchanged. Deleting them afterwards leaves them in Rows as
		// Deleted instead of removing them, which the RowState check below relies on.
		active.AcceptChanges();
		using (Form form = new Form())
		{
			DateFilteredGrid grid = NewGrid(form, document);
			// Both bounds are unchecked so every row shows. Since the dates are ascending, grid
			// row i is dates[i].
			Field<DateTimePicker>(grid, "datePickerFrom").Checked = false;
			Field<DateTimePicker>(grid, "datePickerTo").Checked = false;
			grid.ApplySearch();
			DataGridView view = Field<DataGridView>(grid, "dataGrid");
			view.ClearSelection();
			foreach (int i in chosen)
			{
				// When selecting by cells, the row itself is not selected; cells 0 and 1 are
				// selected either way.
				view.Rows[i].Selected = !byCells;
				view[0, i].Selected = true;
				view[1, i].Selected = true;
			}
			// The question is answered OK; any other box (an error) is closed and returned.
			bool asked = false;
			Assert.Empty(MainWindowTests.Drive(() => Field<ToolStripButton>(grid, "toolButtonDelete").PerformClick(), box =>
			{
				bool first = !asked;
				asked = true;
				if (first)
				{
					box.DialogResult = DialogResult.OK;
				}
				return first;
			}));
			Assert.True(asked);
			// This keeps the dates whose index is not chosen; for four dates with 1 and 2 chosen,
			// that leaves Jan 1 and Jan 4. It relies on the dates being distinct.
			string[] kept = Array.FindAll(dates, date => Array.IndexOf(chosen, Array.IndexOf(dates, date)) < 0);
			Assert.Equal(kept, Shown(grid));
			for (int i = 0; i < dates.Length; i++)
			{
				Assert.Equal(Array.IndexOf(chosen, i) < 0 ? DataRowState.Unchanged : DataRowState.Deleted, active.Rows[i].RowState);
			}
		}
	}

	private static string[] Shown(DateFilteredGrid grid)
	{
		DataGridView view = Field<DataGridView>(grid, "dataGrid");
		string[] dates = new string[view.Rows.Count];
		for (int i = 0; i < dates.Length; i++)
		{
			// Column 0 of the grid holds the date string.
			dates[i] = (string)view[0, i].Value;
		}
		return dates;
	}

	private static T Field<T>(object owner, string name)
	{
		// Only private instance fields of the runtime type are searched. A wrong name makes
		// GetField return null, and the GetValue call then throws.
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}
}
