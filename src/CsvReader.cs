/*
 * Reads a comma-delimited file through TextFieldParser into a DataTable whose columns are all
 * strings named F0, F1 and so on. Columns are added whenever a row is wider than any row before
 * it, so the table ends as wide as its widest row.
 */
#region Using Directives

using System;
using System.Data;
using System.Text;

#endregion

internal sealed class CsvReader
{
	#region CSV ファイル
	internal static DataTable ParseCsv(
		string fileName, bool isSpaceTrim, char[] isTrim, Encoding encoding)
	{
		DataTable table = new DataTable();
		int maxColumns = 0;
		using (Microsoft.VisualBasic.FileIO.TextFieldParser parser =
			new Microsoft.VisualBasic.FileIO.TextFieldParser(fileName, encoding))
		{
			// 区切り文字で初期化
			parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
			parser.SetDelimiters(",");
			while (!parser.EndOfData)
			{
				string[] row = parser.ReadFields();
				// 項目数を取得
				int columns = row.Length;
				// Rows with no fields are skipped. A row narrower than the table leaves its later
				// cells unset.
				if (columns == 0) continue;
				if (maxColumns < columns)
				{
					// カラム足りない時は作る
					int setColumn = columns - maxColumns;
					int all = table.Columns.Count;
					int add = all;
					// Example: with 3 columns and a 5-field row, j runs over 3 and 4, which adds
					// F3 and F4.
					for (int j = add; j < all + setColumn; j++)
					{
						string columnName = ("F" + j.ToString());
						table.Columns.Add(columnName, typeof(string));
					}
					maxColumns = columns;
				}
				DataRow aRow = table.NewRow();
				for (int index = 0; index < columns; index++)
				{
					string value = row[index];
					if (isSpaceTrim)
					{
						if (null != isTrim)
						{
							for (int i = 0; i < isTrim.Length; i++)
							{
								char isT = isTrim[i];
								// Each listed char is trimmed once, in array order, before the
								// final whitespace trim.
								value = value.Trim(isT);
							}
						}
						value = value.Trim();
					}
					string columnIndex = ("F" + index.ToString());
					aRow[columnIndex] = value;
				}
				table.Rows.Add(aRow);
			}
		}
		return table;
	}
	#endregion
}
