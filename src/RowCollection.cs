/*
 * Keeps ViewSettings rows in order in the CollectionBase list and casts them back on read; every
 * method forwards to that list, so its rules decide index ranges and duplicates.
 */
using System;
using System.Collections;
using System.Reflection;

[DefaultMember("Item")]
internal sealed class RowCollection : CollectionBase
{
	public RowCollection()
	{
	}
	public ViewSettings GetRow(int index)
	{
		return (ViewSettings)this.List[index];
	}
	public ViewSettings AddRow(ViewSettings row)
	{
		this.List.Add(row);
		return row;
	}
	/// <summary>
	/// Adds the rows in array order; a null array throws before anything is added.
	/// </summary>
	public void AddRows(ViewSettings[] rows)
	{
		if (rows == null)
		{
			throw new ArgumentNullException("tables");
		}
		ViewSettings[] array = rows;
		for (int i = 0; i < array.Length; i++)
		{
			ViewSettings row = array[i];
			this.AddRow(row);
		}
	}
	public void RemoveRow(ViewSettings row)
	{
		this.List.Remove(row);
	}
	public int IndexOfRow(ViewSettings row)
	{
		return this.List.IndexOf(row);
	}
	public void InsertRow(int index, ViewSettings row)
	{
		this.List.Insert(index, row);
	}
	public bool ContainsRow(ViewSettings row)
	{
		return this.List.Contains(row);
	}
}
