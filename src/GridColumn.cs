using System;

/// <summary>
/// One column of a GridModel: its width and the horizontal alignment of its text (Near until
/// set otherwise).
/// </summary>
internal sealed class GridColumn
{
	private float width;
	private HorizontalAlignment2 alignment;
	public GridColumn()
	{
		this.width = 0f;
		this.alignment = HorizontalAlignment2.Near;
	}
	public float GetWidth()
	{
		return this.width;
	}
	public void SetWidth(float value)
	{
		this.width = value;
	}
	public HorizontalAlignment2 GetAlignment()
	{
		return this.alignment;
	}
}
