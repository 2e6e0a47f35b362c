/*
 * Saves and loads a list of file paths kept in a text file under the user's app data directory. It
 * converts between that text and a DataTable with three columns: a bool flag, the path, and a bool
 * telling whether the file exists. ParseList builds the table from text. JoinLines turns it back
 * into text and leaves out flagged rows. SaveList writes that text and parses it again, which
 * drops the flagged rows and refreshes the existence column. Read and save failures are swallowed.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// ファイル一覧の保存と読み込み
/// </summary>
internal sealed class FileListHelper {
	public FileListHelper()
	{
	}
	
	internal static string ReadSavedList()
	{
		string content = String.Empty;
		
		try
		{
			string path = ErrorReporter.GetUserAppDataDirectory() + NumberFormats.GUI_DOT_BET + NumberFormats.HealthPinFileName;
			// A missing file or any read error leaves content empty, which ParseList turns into a
			// table with no rows.
			if (File.Exists(path))
			{
				content = File.ReadAllText(path);
			}
		}
		catch
		{
		}
		
		return content;
	}
	
	internal static DataTable SaveList(DataTable dt)
	{
		try
		{
			string c = JoinLines(dt);
			
			string path = ErrorReporter.GetUserAppDataDirectory() + NumberFormats.GUI_DOT_BET + NumberFormats.HealthPinFileName;
			File.WriteAllText(path, c);
			
			DataTable ret = ParseList(c);
			return ret;
		}
		catch
		{
			// On any failure the result is an empty table that still has the three columns.
			return ParseList(String.Empty);
		}
	}
	
	internal static DataTable AddItemIfMissing(DataTable dt , string p2)
	{
		// A copy is returned in every case, so dt is never changed; a null or blank p2, or a path
		// already in the table, adds nothing.
		DataTable ret = dt.Copy();
		if (p2 == null)
		{
			return ret;
		}
		if (p2.Trim().Length == 0)
		{
			return ret;
		}
		
		// Doubling single quotes keeps a path that contains one inside the string literal of the
		// Select filter.
		DataRow[] foundRows = dt.Select(StringTable.Get(-76187681) + p2.Replace("'", "''") + StringTable.Get(-76191229));
		if (0 < foundRows.Length)
		{
			return ret;
		}
		
		DataRow newRow = ret.NewRow();
		newRow[StringTable.Get(-76187674)] = false;
		newRow[StringTable.Get(-76187653)] = p2;
		// Unlike ParseList, this marks the file as existing without checking the disk.
		newRow[StringTable.Get(-76187702)] = true;
		
		ret.Rows.Add(newRow);
		return ret;
	}

	internal static DataTable ParseList(string content)
	{
		DataTable ret = new DataTable(NumberFormats.HealthPinFileTableName);
		
		ret.Columns.Add(StringTable.Get(-76187674), typeof(bool));
		ret.Columns.Add(StringTable.Get(-76187653), typeof(string));
		ret.Columns.Add(StringTable.Get(-76187702), typeof(bool));
		
		// content must not be null. After the replacement every carriage return becomes a line
		// feed, and empty pieces this produces are skipped below.
		string c = content.Trim();
		c = c.Replace(StringTable.Get(-76187850), StringTable.Get(-76187889));
		c = c.Replace('\r', '\n');
		
		string[] lines = c.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string item = lines[i];
			
			item = item.Trim();
			if (item.Length == 0)
			{
				continue;
			}
			
			// Existence is checked against the disk for each line at parse time; duplicate lines
			// become separate rows.
			bool exists = File.Exists(item);
			
			DataRow row = ret.NewRow();
			row[StringTable.Get(-76187674)] = false;
			row[StringTable.Get(-76187653)] = item;
			row[StringTable.Get(-76187702)] = exists;
			ret.Rows.Add(row);
		}
		return ret;
	}

	internal static string JoinLines(DataTable csvTable)
	{
		StringBuilder csv = new StringBuilder();
		for (int i = 0; i < csvTable.Rows.Count; i++)
		{
			DataRow r = csvTable.Rows[i];
			
			bool excluded = Convert.ToBoolean(r[StringTable.Get(-76187674)]);
			if (excluded == false)
			{
				string path = r[StringTable.Get(-76187653)].ToString();
				
				string sep = StringTable.Get(-76187850);
				// Only the table's last row drops the separator, whether or not that row is kept.
				// For example, rows A then B with B flagged give A followed by one separator.
				if (csvTable.Rows.Count - 1 == i)
				{
					sep = String.Empty;
				}
				csv.Append(path + sep);
			}
		}
		string ret = csv.ToString();
		return ret;
	}
}
