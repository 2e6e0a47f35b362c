using System;
using System.Collections;

/// <summary>
/// Typed wrapper over CollectionBase for the columns of a GridModel.
/// </summary>
internal sealed class GridColumnCollection : CollectionBase
{
	public GridColumnCollection()
	{
	}
	/// <summary>
	/// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
	/// </summary>
	public GridColumn GetColumn(int index)
	{
		return (GridColumn)this.List[index];
	}
	public GridColumn Add(GridColumn column)
	{
		this.List.Add(column);
		return column;
	}
}
