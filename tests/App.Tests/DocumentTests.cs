using System.Data;
using System.IO;
using Xunit;

// The document file: new (ColumnNames.fzq), save (ErrorReporter.gay), open (hng), check and upgrade.
public class DocumentTests
{
	[Fact]
	public void SavedDocumentReadsBackWithItsTypes()
	{
		DataSet document = ColumnNames.fzq();
		DataRow item = document.Tables[NumberFormats.bma].NewRow();
		item[ColumnNames.fyx] = ErrorReporter.NewKey(document.Tables[NumberFormats.bma], ColumnNames.fyx);
		item[ColumnNames.fyy] = "a";
		item[ColumnNames.fyz] = 10;
		document.Tables[NumberFormats.bma].Rows.Add(item);
		string path = Path.GetTempFileName();
		try
		{
			ErrorReporter.WriteDataSet(path, document);
			DataSet read = ErrorReporter.ReadDataSet(path);
			Assert.True(ColumnNames.fzq(read));
			Assert.Equal(typeof(int), read.Tables[NumberFormats.bma].Columns[ColumnNames.fyz].DataType);
			Assert.False(ErrorReporter.IsChanged(document, read));
			read.Tables[NumberFormats.bma].Rows[0][ColumnNames.fyy] = "b";
			Assert.True(ErrorReporter.IsChanged(document, read));
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void OlderDocumentIsUpgradedAndKeepsItsRows()
	{
		DataSet document = ColumnNames.fzq();
		DataRow item = document.Tables[NumberFormats.bma].NewRow();
		item[ColumnNames.fyx] = "1";
		document.Tables[NumberFormats.bma].Rows.Add(item);
		document.Tables.Remove(NumberFormats.bmh);
		Assert.False(ColumnNames.fzq(document));
		DataSet upgraded = ColumnNames.hmu(document);
		Assert.True(ColumnNames.fzq(upgraded));
		Assert.Equal("1", upgraded.Tables[NumberFormats.bma].Rows[0][ColumnNames.fyx]);
	}
}
