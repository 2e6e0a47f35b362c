/*
 * Checks that a new document keeps its schema, column types and contents through a write and read
 * to a temporary file. It also checks that a document missing one of its tables fails validation,
 * and that MergeDefaults then gives a valid document that still holds the old rows.
 */
using System.Data;
using System.IO;
using Xunit;

// The document file: new (ColumnNames.CreateSchema), save (ErrorReporter.WriteDataSet), open (ReadDataSet), check and upgrade.
public class DocumentTests
{
	[Fact]
	public void SavedDocumentReadsBackWithItsTypes()
	{
		DataSet document = ColumnNames.CreateSchema();
		DataRow item = document.Tables[NumberFormats.ItemTable].NewRow();
		// NewKey is given the item table and key column, so it can work out a key from what that
		// table already holds.
		item[ColumnNames.KeyColumn] = ErrorReporter.NewKey(document.Tables[NumberFormats.ItemTable], ColumnNames.KeyColumn);
		item[ColumnNames.NameColumn] = "a";
		item[ColumnNames.OrderColumn] = 10;
		document.Tables[NumberFormats.ItemTable].Rows.Add(item);
		string path = Path.GetTempFileName();
		try
		{
			ErrorReporter.WriteDataSet(path, document);
			DataSet read = ErrorReporter.ReadDataSet(path);
			Assert.True(ColumnNames.IsDataSetValid(read));
			// The order column must come back as int, not as text, so the written file has to keep
			// the column types.
			Assert.Equal(typeof(int), read.Tables[NumberFormats.ItemTable].Columns[ColumnNames.OrderColumn].DataType);
			// The read copy is a different DataSet, so IsChanged has to compare contents: it finds
			// no change until a cell differs.
			Assert.False(ErrorReporter.IsChanged(document, read));
			read.Tables[NumberFormats.ItemTable].Rows[0][ColumnNames.NameColumn] = "b";
			Assert.True(ErrorReporter.IsChanged(document, read));
		}
		finally
		{
			// The temporary file is deleted even when an assertion fails.
			File.Delete(path);
		}
	}

	[Fact]
	public void OlderDocumentIsUpgradedAndKeepsItsRows()
	{
		DataSet document = ColumnNames.CreateSchema();
		DataRow item = document.Tables[NumberFormats.ItemTable].NewRow();
		item[ColumnNames.KeyColumn] = "1";
		document.Tables[NumberFormats.ItemTable].Rows.Add(item);
		document.Tables.Remove(NumberFormats.ActiveTable);
		Assert.False(ColumnNames.IsDataSetValid(document));
		DataSet upgraded = ColumnNames.MergeDefaults(document);
		Assert.True(ColumnNames.IsDataSetValid(upgraded));
		Assert.Equal("1", upgraded.Tables[NumberFormats.ItemTable].Rows[0][ColumnNames.KeyColumn]);
	}
}
