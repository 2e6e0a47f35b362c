using System;

/// <summary>
/// The measured layout of a table that GridRenderer draws: one ViewSettings per row (height and
/// vertical mode), one GridColumn per column (width and alignment), a GridCell for each row and
/// column, and the padding that was added around every cell's text.
/// </summary>
internal sealed class GridModel
{
	private RowCollection rows;
	private GridColumnCollection columns;
	private GridCell[,] cells;
	private float padding;
	public GridModel(int rowCount, int columnCount)
	{
		this.rows = new RowCollection();
		for (int i = 0; i < rowCount; i++)
		{
			this.rows.AddRow(new ViewSettings());
		}
		this.columns = new GridColumnCollection();
		for (int i = 0; i < columnCount; i++)
		{
			this.columns.Add(new GridColumn());
		}
		this.cells = new GridCell[rowCount, columnCount];
		for (int row = 0; row < rowCount; row++)
		{
			for (int column = 0; column < columnCount; column++)
			{
				this.cells[row, column] = new GridCell();
			}
		}
		this.padding = 0f;
	}
	public float GetPadding()
	{
		return this.padding;
	}
	public void SetPadding(float value)
	{
		this.padding = value;
	}
	public RowCollection GetRows()
	{
		return this.rows;
	}
	public GridColumnCollection GetColumns()
	{
		return this.columns;
	}
	/// <summary>
	/// A row or column outside the grid throws IndexOutOfRangeException.
	/// </summary>
	public GridCell GetCell(int row, int column)
	{
		return this.cells[row, column];
	}
}
