using System.Data;
using Xunit;

// The configuration file the main window reads at start and writes at exit (DataSetDefaults).
public class ConfigTests
{
	[Fact]
	public void MergedDefaultsHoldTheRowsMainFormReads()
	{
		DataSet config = DataSetDefaults.MergeDefaults(DataSetDefaults.CreateSchema());
		// Row 0 of each table is the one row the main form reads.
		DataRow window = config.Tables[NumberFormats.GXMLD_SETTING_BASE].Rows[0];
		DataRow option = config.Tables[NumberFormats.GXMLD_SETTING_IMAGE].Rows[0];
		Assert.Equal(800, (int)window[StringTable.agv(-76165694)]);
		Assert.Equal(192, (int)window[StringTable.agv(-76165817)]);
		Assert.False((bool)option[StringTable.agv(-76166141)]);
		Assert.True(DataSetDefaults.IsDataSetValid(config));
	}

	[Fact]
	public void SetMissingATableIsNotValid()
	{
		DataSet config = DataSetDefaults.MergeDefaults(DataSetDefaults.CreateSchema());
		// One table missing from an otherwise complete set is enough to fail the check.
		config.Tables.Remove(NumberFormats.GXMLD_SETTING_IMAGE);
		Assert.False(DataSetDefaults.IsDataSetValid(config));
	}
}
