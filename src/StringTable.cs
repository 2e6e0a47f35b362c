// Stand-in for the program's obfuscated string store, which is not part of this source.
// Every id returns "#" + id (invariant culture): no table, no decoding, no plain text.
using System.Globalization;

internal static class StringTable
{
	public static string agv(int id)
	{
		return "#" + id.ToString(CultureInfo.InvariantCulture);
	}

	public static string Get(int id)
	{
		return agv(id);
	}

	public static string GetString(int id)
	{
		return agv(id);
	}
}
