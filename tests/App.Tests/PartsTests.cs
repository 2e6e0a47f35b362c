/*
 * Builds three WinForms parts directly and checks their controls or output: the about box's
 * version label, how the CSV reader splits fields, and the totals panel's list order. The CSV test
 * deletes its temporary file in a finally block, even when an assertion fails.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Parts with a job of their own: the about box, the CSV reader and the sorted list of the totals panel.
public class PartsTests
{
	[Fact]
	public void AboutBoxShowsTheAssemblyVersion()
	{
		using (AboutForm about = new AboutForm())
		{
			string version = typeof(AboutForm).Assembly.GetName().Version.ToString(3);
			Assert.Equal("バージョン " + version, about.Controls.Find("labelVersion", true)[0].Text);
		}
	}

	[Fact]
	public void CsvLineWithQuotedCommasIsSplitIntoItsFields()
	{
		string path = Path.GetTempFileName();
		try
		{
			File.WriteAllText(path, "a,b\n1,\"2,5\",\" x \"\n", Encoding.UTF8);
			DataTable table = CsvReader.ParseCsv(path, true, null, Encoding.UTF8);
			Assert.Equal(3, table.Columns.Count);
			Assert.Equal(2, table.Rows.Count);
			// Even with true passed, the header line comes back as a data row; it has two fields,
			// so its third cell is DBNull, and the widest line sets the column count.
			Assert.Equal(new object[] { "a", "b", DBNull.Value }, table.Rows[0].ItemArray);
			// The quoted comma stays inside one field, and the spaces around x are trimmed.
			Assert.Equal(new object[] { "1", "2,5", "x" }, table.Rows[1].ItemArray);
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void TotalsPanelListsItsRowsSortedByName()
	{
		// The table has the columns ReportBuilder.BuildMonthlyTable gives the panel.
		string name = StringTable.agv(-76190726);
		DataTable table = new DataTable();
		table.Columns.Add(name, typeof(string));
		table.Columns.Add(Constants.col_Val, typeof(decimal));
		table.Columns.Add(Constants.col_AddVal, typeof(decimal));
		table.Columns.Add(Constants.col_MinVal, typeof(decimal));
		table.Columns.Add(Constants.col_Save, typeof(bool));
		table.Rows.Add("b", 1m, 0m, 0m, false);
		table.Rows.Add("a", 2m, 0m, 0m, false);
		table.Rows.Add("b", 3m, 0m, 0m, false);
		using (DataGridPanel panel = new DataGridPanel())
		{
			panel.SetColumnTitle(StringTable.agv(-76192185));
			panel.SetDisplayColumn(name);
			panel.SetDataTable(table);
			ListView list = (ListView)panel.Controls.Find("_listView", true)[0];
			Assert.Equal(3, list.Items.Count);
			Assert.Equal(new[] { "a", "2" }, new[] { list.Items[0].Text, list.Items[0].SubItems[1].Text });
			// The two "b" rows keep the order they were added in, so 1 comes before 3.
			Assert.Equal(new[] { "b", "1" }, new[] { list.Items[1].Text, list.Items[1].SubItems[1].Text });
			Assert.Equal(new[] { "b", "3" }, new[] { list.Items[2].Text, list.Items[2].SubItems[1].Text });
		}
	}
}
