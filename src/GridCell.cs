using System;
using System.Drawing;

/// <summary>
/// One cell of a GridModel: its text and its back and fore colours. Color.Empty marks a colour as
/// unset, and GridRenderer then draws white behind black text.
/// </summary>
internal sealed class GridCell
{
	private string text;
	private Color backColor;
	private Color foreColor;
	public GridCell()
	{
		this.text = string.Empty;
		this.backColor = Color.Empty;
		this.foreColor = Color.Empty;
	}
	public string GetText()
	{
		return this.text;
	}
	/// <summary>
	/// Takes a DataRow value; DBNull and null give an empty string.
	/// </summary>
	public void SetText(object value)
	{
		this.text = Convert.ToString(value);
	}
	public Color GetBackColor()
	{
		return this.backColor;
	}
	public Color GetForeColor()
	{
		return this.foreColor;
	}
}
