/*
 * Holds the program's named colours as public static fields, plus two helpers that derive a
 * lighter or darker opaque colour from a given one. The fields are not readonly, so any code can
 * reassign them and later readers see the new value.
 */
using System;
using System.Drawing;

/// <summary>
/// 色の定義
/// </summary>
internal sealed class ColorPalette
{
	public ColorPalette()
	{
	}
	
	/// <summary>
	/// ErrorBackground and WarningBackground hold the same value, as do ErrorForeground and
	/// WarningForeground.
	/// </summary>
	public static Color ErrorBackground = Color.FromArgb(255, 239, 239);
	public static Color ErrorForeground = Color.Red;
	public static Color InfoBackground = Color.FromArgb(239, 239, 255);
	public static Color InfoForeground = Color.Blue;
	public static Color WarningBackground = Color.FromArgb(255, 239, 239);
	public static Color WarningForeground = Color.Red;
	public static Color LightBackground = Color.FromArgb(255, 255, 255);
	public static Color BlackText = Color.Black;
	public static Color LightGrayBackground = Color.FromArgb(239, 239, 239);
	public static Color GrayBorder = Color.FromArgb(192, 192, 192);
	public static Color PaleYellowBackground = Color.FromArgb(255, 255, 239);
	public static Color OliveAccent = Color.FromArgb(128, 128, 0);
	public static Color LavenderAccent = Color.FromArgb(128, 128, 255);
	public static Color WhiteAccent = Color.White;
	public static Color SalmonAccent = Color.FromArgb(255, 128, 128);
	public static Color WhiteSurface = Color.White;
	public static Color MidGray = Color.FromArgb(128, 128, 128);
	public static Color WhiteHighlight = Color.White;
	public static Color PaleBlueBackground = Color.FromArgb(231, 231, 255);
	public static Color BlueAccent = Color.Blue;
	public static Color PalePinkBackground = Color.FromArgb(255, 231, 231);
	public static Color RedAccent = Color.Red;
	public static Color SilverBackground = Color.FromArgb(231, 231, 231);
	public static Color BlackAccent = Color.Black;
	
	/// <summary>
	/// Resolved once, when the class is first used.
	/// </summary>
	internal static readonly string ResourceLabel = StringTable.Get(-76191477);
	
	/// <summary>
	/// 各成分を1.5倍にした色（上限255）
	/// </summary>
	internal static Color Brighten(Color color)
	{
		int r = color.R;
		int g = color.G;
		int b = color.B;
		
		// For example, 100 becomes 150, and 200 becomes 300, which Cap lowers to 255.
		// Convert.ToInt32 rounds halves to even, so 11 gives 16.5, which becomes 16.
		int newR = Convert.ToInt32(r * 1.5f);
		int newG = Convert.ToInt32(g * 1.5f);
		int newB = Convert.ToInt32(b * 1.5f);
		
		int max = 255;
		newR = Cap(newR, max);
		newG = Cap(newG, max);
		newB = Cap(newB, max);
		
		// FromArgb with three components sets alpha to 255, so any transparency in the input is
		// dropped; the same holds in Darken.
		Color ret = Color.FromArgb(newR, newG, newB);
		return ret;
	}
	
	/// <summary>
	/// 各成分を1/3にした色
	/// </summary>
	internal static Color Darken(Color color)
	{
		int r = color.R;
		int g = color.G;
		int b = color.B;
		
		// Integer division truncates: 200 becomes 66, values below 3 become 0, and no result
		// exceeds 85, so no cap is needed.
		int newR = r / 3;
		int newG = g / 3;
		int newB = b / 3;
		
		Color ret = Color.FromArgb(newR, newG, newB);
		return ret;
	}
	
	/// <summary>
	/// Only the upper bound is checked; Brighten's inputs are 0 to 255, so its results are never
	/// negative.
	/// </summary>
	private static int Cap(int value, int max)
	{
		if (max < value)
		{
			return max;
		}
		return value;
	}
}
