/*
 * Turns short or loosely typed date entries into one formatted date string, filling in the current
 * year and month where the entry leaves them out. The entry's length picks how the text is
 * rebuilt. DateTime.TryParse then checks it, and text that cannot be parsed comes back as an empty
 * string.
 */
using System;

internal sealed class DateInputParser
{
	internal static string NormalizeDate(string input)
	{
		DateTime today = DateTime.Today;
		int year = today.Year;
		string yearText = year.ToString();
		string dateText = string.Empty;
		switch (input.Length)
		{
		case 8:
			// Eight characters with neither separator are read as year, month and day digits:
			// 20240315 becomes 2024, 03 and 15 joined by the first separator.
			if (input.IndexOf(StringTable.agv(-76187542)) < 0 && input.IndexOf(StringTable.agv(-76194167)) < 0)
			{
				dateText = input.Substring(0, 4) + StringTable.agv(-76187542) + input.Substring(4, 2) + StringTable.agv(-76187542) + input.Substring(6, 2);
			}
			else
			{
				dateText = input;
			}
			break;
		// One or two characters are taken as a day in the current month and year.
		case 1:
		case 2:
		{
			string month = today.Month.ToString();
			string day = input;
			dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			break;
		}
		case 3:
			// A separator after the first character marks month and day, as in 3/5, and the
			// current year is put in front.
			if (input.IndexOf(StringTable.agv(-76187542)) > 0)
			{
				string[] parts = input.Split(new char[]
				{
					'/'
				});
				string month = parts[0];
				string day = parts[1];
				dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			}
			else if (input.IndexOf(StringTable.agv(-76194167)) > 0)
			{
				string[] parts = input.Split(new char[]
				{
					'-'
				});
				string month = parts[0];
				string day = parts[1];
				dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			}
			else
			{
				dateText = input;
			}
			break;
		case 4:
			if (input.IndexOf(StringTable.agv(-76187542)) > 0)
			{
				string[] parts = input.Split(new char[]
				{
					'/'
				});
				string month = parts[0];
				string day = parts[1];
				dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			}
			else if (input.IndexOf(StringTable.agv(-76194167)) > 0)
			{
				string[] parts = input.Split(new char[]
				{
					'-'
				});
				string month = parts[0];
				string day = parts[1];
				dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			}
			else
			{
				// Four digits with no separator are read as month then day: 0315 gives month 03
				// and day 15.
				string month = input.Substring(0, 2);
				string day = input.Substring(2, 2);
				dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			}
			break;
		case 5:
			if (input.IndexOf(StringTable.agv(-76187542)) > 0)
			{
				string[] parts = input.Split(new char[]
				{
					'/'
				});
				string month = parts[0];
				string day = parts[1];
				dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			}
			else if (input.IndexOf(StringTable.agv(-76194167)) > 0)
			{
				string[] parts = input.Split(new char[]
				{
					'-'
				});
				string month = parts[0];
				string day = parts[1];
				dateText = yearText + StringTable.agv(-76187542) + month + StringTable.agv(-76187542) + day;
			}
			// Five characters with neither separator leave dateText empty, so the result is an
			// empty string.
			break;
		case 0:
			break;
		// Lengths 6, 7 and above 8 go to TryParse unchanged.
		default:
			dateText = input;
			break;
		}
		string result = string.Empty;
		DateTime dateTime;
		if (DateTime.TryParse(dateText, out dateTime))
		{
			result = dateTime.ToString(StringTable.agv(-76194175));
		}
		return result;
	}
}
