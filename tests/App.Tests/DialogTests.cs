using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The dialogs the main window's menus open (CSV import, import progress, web link) and the OK rule of BaseForm4.
public class DialogTests
{
	private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Instance;

	private static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, Members).GetValue(owner);
	}

	// Runs what showing the form runs on Load, without showing it.
	private static void Load(Form form)
	{
		typeof(Form).GetMethod("OnLoad", Members).Invoke(form, new object[] { EventArgs.Empty });
	}

	// Shows the dialog modally and runs the action once it is shown; a dialog still open afterwards
	// is closed, so the test cannot block. An exception in the action is rethrown after the dialog ends.
	private static DialogResult ShowAndRun(Form dialog, Action action)
	{
		Exception failure = null;
		dialog.Shown += delegate
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				failure = ex;
			}
			if (dialog.DialogResult == DialogResult.None)
			{
				dialog.Close();
			}
		};
		DialogResult result = dialog.ShowDialog();
		if (failure != null)
		{
			throw failure;
		}
		return result;
	}

	[Fact]
	public void CsvImportReadsTheFileIntoItsPreviewAndColumnLists()
	{
		DataSet document = ColumnNames.CreateSchema();
		// The file is written with the delimiter the main window hands the form.
		string delimiter = StringTable.agv(-76186604);
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, new string[] { string.Join(delimiter, "A01", "X", "1"), string.Join(delimiter, "A02", "Y"), string.Join(delimiter, "A03", "Z", "3") });
		try
		{
			using (CsvImportForm window = new CsvImportForm())
			{
				window.SetMode(ViewMode.Primary);
				window.LookupTable(document.Tables[NumberFormats.TagTable]);
				window.SetFilePath(path);
				window.SetDelimiter(delimiter);
				Load(window);
				DataTable preview = (DataTable)Field<DataGridView>(window, "previewGrid").DataSource;
				Assert.Equal(3, preview.Rows.Count);
				Assert.Equal(3, preview.Columns.Count);
				Assert.Equal("A03", preview.Rows[2][0]);
				Assert.True(preview.Rows[1].IsNull(2));
				ComboBox codeColumns = Field<ComboBox>(window, "codeColumnComboBox");
				Assert.Equal(new object[] { string.Empty }.Concat(preview.Columns.Cast<DataColumn>().Select(c => c.ColumnName)), codeColumns.Items.Cast<object>());
				Assert.Equal(0, codeColumns.SelectedIndex);
			}
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void ImportAddsTheChosenRowsToAnEmptyTagTable()
	{
		DataSet document = ColumnNames.CreateSchema();
		DataTable tags = document.Tables[NumberFormats.TagTable];
		// The columns of the table CsvImportForm.GetSelectedTable returns.
		DataTable chosen = new DataTable();
		chosen.Columns.Add(StringTable.agv(-76186477), typeof(string));
		chosen.Columns.Add(StringTable.agv(-76195679), typeof(string));
		chosen.Columns.Add(StringTable.GetString(-76214508), typeof(bool));
		chosen.Columns.Add(StringTable.GetString(-76187702), typeof(string));
		chosen.Rows.Add("A01", "X", true, string.Empty);
		chosen.Rows.Add("A02", string.Empty, true, string.Empty);
		using (ImportProgressForm window = new ImportProgressForm())
		{
			window.LookupTable(tags);
			window.SetTable(chosen);
			window.SetFilterValue(ReportBuilder.CodeGroups.SecondaryCode);
			Load(window);
			// What the form runs once shown; called directly so a failure surfaces here.
			typeof(ImportProgressForm).GetMethod("importRows", Members).Invoke(window, null);
			Assert.Equal(2, window.GetProgressBar().Maximum);
			Assert.Equal(2, window.GetProgressBar().Value);
		}
		Assert.Equal(2, tags.Rows.Count);
		Assert.Equal("A01", tags.Rows[0][ColumnNames.NameColumn]);
		Assert.Equal("X", tags.Rows[0][ColumnNames.GroupValueColumn]);
		Assert.Equal(ReportBuilder.CodeGroups.SecondaryCode, tags.Rows[1][ColumnNames.GroupCodeColumn]);
		Assert.Equal(ColumnNames.ImportedKind.ToString(), tags.Rows[1][ColumnNames.KindColumn]);
		Assert.Equal(0, tags.Rows[0][ColumnNames.OrderColumn]);
		Assert.Equal(1, tags.Rows[1][ColumnNames.OrderColumn]);
		Assert.NotEqual(tags.Rows[0][ColumnNames.KeyColumn], tags.Rows[1][ColumnNames.KeyColumn]);
	}

	[Fact]
	public void WebLinkDialogReturnsTheTypedAddressOnOk()
	{
		using (UrlInputForm form = new UrlInputForm())
		{
			DialogResult result = ShowAndRun(form, delegate
			{
				form.Controls.OfType<TextBox>().Single().Text = "http://example.invalid/a";
				Field<Button>(form, "okButton").PerformClick();
			});
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("http://example.invalid/a", form.GetUrl());
		}
	}

	// Every real dialog shows a warning box before refusing, so the refusal is taken through one
	// whose check fails silently.
	private sealed class RefusingDialog : BaseForm4
	{
		protected override bool CheckInput()
		{
			return false;
		}
	}

	[Fact]
	public void OkClosesTheDialogOnlyWhenItsCheckPasses()
	{
		using (RefusingDialog refusing = new RefusingDialog())
		{
			bool stillOpen = false;
			ShowAndRun(refusing, delegate
			{
				Field<Button>(refusing, "okButton").PerformClick();
				stillOpen = refusing.Visible && refusing.DialogResult == DialogResult.None;
			});
			Assert.True(stillOpen);
		}
		using (ChangePasswordDialog dialog = new ChangePasswordDialog())
		{
			dialog.SetStoredPassword("old");
			DialogResult result = ShowAndRun(dialog, delegate
			{
				Field<LabeledTextBox>(dialog, "_txtCurrentPassword").GetTextBox().Text = "old";
				Field<LabeledTextBox>(dialog, "_txtNewPassword").GetTextBox().Text = "new";
				Field<LabeledTextBox>(dialog, "_txtConfirmPassword").GetTextBox().Text = "new";
				Field<Button>(dialog, "okButton").PerformClick();
			});
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("new", dialog.GetNewPassword());
		}
	}
}
