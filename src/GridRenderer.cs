/*
 * Lays out a DataTable as a grid of measured cells and paints it onto a Graphics, and provides two
 * context menus that check or uncheck every item of a ListView. GridRenderer works in two steps:
 * BuildGrid measures each cell's text with the stored Graphics and Font to fill a GridModel, then
 * DrawGrid paints that model from the stored origin. Graphics and font must therefore be set
 * before either step runs. Each menu keeps its own check-all and uncheck-all subscriber lists and
 * acts on the ListView given through SetListView; the second menu can also copy or export that
 * list's text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Holds the drawing target, font, origin and colours that BuildGrid and DrawGrid share; none are
/// passed per call, so each grid is drawn with whatever settings the instance holds at that moment.
/// </summary>
internal sealed class GridRenderer
{
	private Graphics graphics;
	private Font font;
	/// <summary>
	/// Top-left corner of the grid in Graphics units; DrawGrid starts the first row at originY and
	/// resets every row to originX.
	/// </summary>
	private float originY;
	private float originX;
	/// <summary>
	/// End colour of the vertical gradient painted behind the first row; starts as Color.Empty.
	/// </summary>
	private Color headerColor;

	/// <summary>
	/// Left as Color.Empty, DrawGrid uses the stock black pen instead of building one.
	/// </summary>
	private Color borderColor;
	/// <summary>
	/// When false, rows between the first and the last get no horizontal lines; vertical lines are
	/// unaffected. Starts true.
	/// </summary>
	private bool drawInnerBorders;
	public GridRenderer()
	{
		headerColor = Color.Empty;
		borderColor = Color.Empty;
		drawInnerBorders = true;
	}

	public Graphics GetGraphics()
	{
		return graphics;
	}
	public void SetGraphics(Graphics value)
	{
		graphics = value;
	}

	public Font GetFont()
	{
		return font;
	}
	public void SetFont(Font value)
	{
		font = value;
	}

	public float GetOriginY()
	{
		return originY;
	}
	public void SetOriginY(float value)
	{
		originY = value;
	}

	public float GetOriginX()
	{
		return originX;
	}
	public void SetOriginX(float value)
	{
		originX = value;
	}

	public Color GetHeaderColor()
	{
		return headerColor;
	}
	public void SetHeaderColor(Color value)
	{
		headerColor = value;
	}

	public Color GetBorderColor()
	{
		return borderColor;
	}
	public void SetBorderColor(Color value)
	{
		borderColor = value;
	}

	public bool GetDrawInnerBorders()
	{
		return drawInnerBorders;
	}
	public void SetDrawInnerBorders(bool value)
	{
		drawInnerBorders = value;
	}
	/// <summary>
	/// Draws only the first table of the set, with no padding.
	/// </summary>
	public void DrawDataSet(DataSet dataSet)
	{
		this.DrawDataTable(dataSet.Tables[0]);
	}
	public void DrawDataSet(DataSet dataSet, float padding)
	{
		this.DrawDataTable(dataSet.Tables[0], padding);
	}
	/// <summary>
	/// Looks the table up by name in the set's table collection.
	/// </summary>
	public void DrawDataSet(DataSet dataSet, string tableName)
	{
		this.DrawDataTable(dataSet.Tables[tableName]);
	}
	public void DrawDataSet(DataSet dataSet, string tableName, float padding)
	{
		this.DrawDataTable(dataSet.Tables[tableName], padding);
	}
	public void DrawDataTable(DataTable table)
	{
		this.DrawDataTable(table, 0f);
	}
	/// <summary>
	/// Measures and then paints in one call; SetGraphics and SetFont must come first, since
	/// BuildGrid measures with them.
	/// </summary>
	public void DrawDataTable(DataTable table, float padding)
	{
		GridModel grid = this.BuildGrid(table, padding);
		this.DrawGrid(grid);
	}

	/// <summary>
	/// Paints cells row by row from the origin, moving left by each column width and top by each
	/// row height. The first row always gets the header gradient instead of its cell back colour.
	/// Cell colours left as Color.Empty fall back to a white background and black text.
	/// </summary>
	public void DrawGrid(GridModel grid)
	{
		float padding = grid.GetPadding();
		float top = this.originY;
		float left = this.originX;
		Pen borderPen = Pens.Black;
		// A new pen is built only when a border colour is set; otherwise the shared black pen is
		// used.
		if (Color.Empty != this.borderColor)
		{
			borderPen = new Pen(this.borderColor);
		}
		for (int rowIndex = 0; rowIndex < grid.GetRows().Count; rowIndex++)
		{
			ViewSettings row = grid.GetRows().GetRow(rowIndex);
			left = this.originX;
			// The row's level holds its height; BuildGrid stores the measured row height there.
			float rowHeight = row.GetLevel();
			DisplayMode2 rowMode = row.GetMode();
			for (int columnIndex = 0; columnIndex < grid.GetColumns().Count; columnIndex++)
			{
				GridColumn column = grid.GetColumns().GetColumn(columnIndex);
				float columnWidth = column.GetWidth();
				GridCell cell = grid.GetCell(rowIndex, columnIndex);
				string text = cell.GetText();
				Brush backBrush = Brushes.White;
				if (Color.Empty != cell.GetBackColor())
				{
					backBrush = new SolidBrush(cell.GetBackColor());
				}
				Brush foreBrush = Brushes.Black;
				if (Color.Empty != cell.GetForeColor())
				{
					foreBrush = new SolidBrush(cell.GetForeColor());
				}
				HorizontalAlignment2 columnAlignment = column.GetAlignment();
				StringFormat format = new StringFormat();
				// The row mode sets vertical placement and the column alignment sets horizontal
				// placement; a value outside the listed cases keeps the StringFormat default.
				switch (rowMode)
				{
				case DisplayMode2.Near:
					format.LineAlignment = StringAlignment.Near;
					break;
				case DisplayMode2.Center:
					format.LineAlignment = StringAlignment.Center;
					break;
				case DisplayMode2.Far:
					format.LineAlignment = StringAlignment.Far;
					break;
				}
				switch (columnAlignment)
				{
				case HorizontalAlignment2.Near:
					format.Alignment = StringAlignment.Near;
					break;
				case HorizontalAlignment2.Center:
					format.Alignment = StringAlignment.Center;
					break;
				case HorizontalAlignment2.Far:
					format.Alignment = StringAlignment.Far;
					break;
				}
				// Row 0 is the header: a vertical gradient from white at the top to headerColor at
				// the bottom, filled over exactly the cell rectangle.
				if (rowIndex == 0)
				{
					RectangleF headerRect = new RectangleF(left, top, columnWidth, rowHeight);
					LinearGradientBrush headerBrush = new LinearGradientBrush(headerRect, Color.White, this.headerColor, LinearGradientMode.Vertical);
					this.graphics.FillRectangle(headerBrush, headerRect);
				}
				else
				{
					this.graphics.FillRectangle(backBrush, left, top, columnWidth, rowHeight);
				}
				float right = left + columnWidth;
				float bottom = top + rowHeight;

				// Neighbouring cells share borders, so each line is drawn once. Only the first row
				// draws its top and only the first column draws its left. Every cell draws its
				// right edge, and drawInnerBorders decides whether it draws its bottom edge.
				bool drawTop = true;
				bool drawBottom = true;
				bool drawLeft = true;
				bool drawRight = true;
				// With inner borders off, the header keeps both lines and the last row keeps its
				// bottom, giving a frame with a line under the header; middle rows draw no
				// horizontal line. Example with 4 rows: rows 0 and 3 draw bottoms, rows 1 and 2 do
				// not.
				if (!this.drawInnerBorders)
				{
					if (rowIndex == 0)
					{
						drawTop = true;
						drawBottom = true;
					}
					else if (grid.GetRows().Count - 1 == rowIndex)
					{
						drawTop = false;
						drawBottom = true;
					}
					else
					{
						drawTop = false;
						drawBottom = false;
					}
				}
				else if (rowIndex == 0)
				{
					drawTop = true;
					drawBottom = true;
				}
				else if (grid.GetRows().Count - 1 == rowIndex)
				{
					drawTop = false;
					drawBottom = true;
				}
				else
				{
					drawTop = false;
					drawBottom = true;
				}
				// Vertical borders do not depend on drawInnerBorders: every column after the first
				// draws only its right edge, because its left edge is the previous column's right.
				if (columnIndex == 0)
				{
					drawLeft = true;
					drawRight = true;
				}
				else if (grid.GetColumns().Count - 1 == columnIndex)
				{
					drawLeft = false;
					drawRight = true;
				}
				else
				{
					drawLeft = false;
					drawRight = true;
				}
				if (drawLeft)
				{
					this.graphics.DrawLine(borderPen, left, top, left, bottom);
				}
				if (drawTop)
				{
					this.graphics.DrawLine(borderPen, left, top, right, top);
				}
				if (drawRight)
				{
					this.graphics.DrawLine(borderPen, right, top, right, bottom);
				}
				if (drawBottom)
				{
					this.graphics.DrawLine(borderPen, left, bottom, right, bottom);
				}
				// Text is inset by padding on all four sides. Example: a 44 by 18 cell with
				// padding 2 gives a 40 by 14 text box, the measured size before BuildGrid added
				// padding.
				RectangleF textRect = new RectangleF(left + padding, top + padding, columnWidth - padding * 2f, rowHeight - padding * 2f);
				this.graphics.DrawString(text, this.font, foreBrush, textRect, format);
				left += columnWidth;
			}
			top += rowHeight;
		}
	}
	public GridModel BuildGrid(DataTable table)
	{
		return BuildGrid(table, 0f);
	}
	/// <summary>
	/// Makes two passes over the table: the first measures every cell and the second copies sizes
	/// and values into the model. Column names are not added, so the first data row is the one
	/// DrawGrid paints as the header.
	/// </summary>
	public GridModel BuildGrid(DataTable table, float padding)
	{
		DataTable source = table;
		GridModel grid = new GridModel(source.Rows.Count, source.Columns.Count);
		grid.SetPadding(padding);
		// One height is kept for the whole table, so every row gets the height of the tallest
		// cell; widths are kept per column.
		float rowHeight = 0f;
		float[] columnWidths = new float[source.Columns.Count];
		for (int rowIndex = 0; rowIndex < source.Rows.Count; rowIndex++)
		{
			DataRow dataRow = source.Rows[rowIndex];
			for (int columnIndex = 0; columnIndex < source.Columns.Count; columnIndex++)
			{
				DataColumn dataColumn = source.Columns[columnIndex];
				string text = dataRow[dataColumn].ToString();
				SizeF size = this.graphics.MeasureString(text, this.font);
				// Padding is added on both sides. Example: text measuring 40 by 14 with padding 2
				// needs 44 by 18; if another cell in that column needs 50, the column becomes 50
				// wide.
				float height = size.Height + padding * 2f;
				if (rowHeight < height)
				{
					rowHeight = height;
				}
				float width = size.Width + padding * 2f;
				if (columnWidths[columnIndex] < width)
				{
					columnWidths[columnIndex] = width;
				}
			}
		}
		for (int rowIndex = 0; rowIndex < source.Rows.Count; rowIndex++)
		{
			DataRow dataRow = source.Rows[rowIndex];
			ViewSettings row = grid.GetRows().GetRow(rowIndex);
			row.SetLevel(rowHeight);
			for (int columnIndex = 0; columnIndex < source.Columns.Count; columnIndex++)
			{
				DataColumn dataColumn = source.Columns[columnIndex];
				GridColumn column = grid.GetColumns().GetColumn(columnIndex);
				// Each row sets the same widths again; with no rows, no width is set at all.
				column.SetWidth(columnWidths[columnIndex]);
				GridCell cell = grid.GetCell(rowIndex, columnIndex);
				// The raw cell value is passed to SetText, not the string that was measured above.
				cell.SetText(dataRow[dataColumn]);
			}
		}
		return grid;
	}
}
/// <summary>
/// Context menu whose two items set the Checked state of every item in an attached ListView and
/// then notify subscribers.
/// </summary>
public sealed class CheckableContextMenu : ContextMenuStrip
{
	private ToolStripMenuItem menuItemSelectAll;
	private ToolStripMenuItem menuItemNotSelectAll;
	private EventHandler checkAll;
	private EventHandler uncheckAll;
	private ListView listView;
	private IContainer components;
	private ImageList menuImageList;
	public CheckableContextMenu()
	{
		// InitializeComponent must run first, because it creates menuImageList, from which the
		// item images are taken by key below.
		this.InitializeComponent();

		this.menuItemSelectAll = new ToolStripMenuItem();
		this.menuItemNotSelectAll = new ToolStripMenuItem();
		ToolStripItemCollection collection = this.Items;
		ToolStripItem[] items = new ToolStripItem[2];
		items[0] = this.menuItemSelectAll;
		items[1] = this.menuItemNotSelectAll;
		collection.AddRange(items);
		this.menuItemSelectAll.Name = "menuItemSelectAll";
		this.menuItemSelectAll.Text = NumberFormats.SelectAllText;
		this.menuItemNotSelectAll.Name = "menuItemNotSelectAll";
		this.menuItemNotSelectAll.Text = NumberFormats.ClearAllText;


		this.menuItemSelectAll.Image = this.menuImageList.Images["g01_menu_16_make.png"];
		this.menuItemNotSelectAll.Image = this.menuImageList.Images["g01_user.png"];

		// Opening decides again, each time the menu is shown, whether the items are enabled.
		this.Opening += new System.ComponentModel.CancelEventHandler(this.OnOpening);
		this.menuItemSelectAll.Click += new EventHandler(this.OnCheckAllClick);
		this.menuItemNotSelectAll.Click += new EventHandler(this.OnUncheckAllClick);
	}
	/// <summary>
	/// Adds a subscriber without a lock: it builds the combined delegate from the value it read and
	/// stores it only if the field still holds that value, otherwise retrying, so a concurrent add
	/// or remove is not lost. The other three add and remove methods use the same loop.
	/// </summary>
	internal void AddCheckAll(EventHandler handler)
	{
		EventHandler current = this.checkAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.checkAll, combined, previous);
		} while (current != previous);
	}
	/// <summary>
	/// Removing a handler that is not subscribed leaves the list unchanged.
	/// </summary>
	internal void RemoveCheckAll(EventHandler handler)
	{
		EventHandler current = this.checkAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.checkAll, combined, previous);
		} while (current != previous);
	}
	internal void AddUncheckAll(EventHandler handler)
	{
		EventHandler current = this.uncheckAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.uncheckAll, combined, previous);
		} while (current != previous);
	}
	internal void RemoveUncheckAll(EventHandler handler)
	{
		EventHandler current = this.uncheckAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.uncheckAll, combined, previous);
		} while (current != previous);
	}
	internal ListView GetListView()
	{
		return this.listView;
	}
	internal void SetListView(ListView value)
	{
		this.listView = value;
	}
	/// <summary>
	/// Both items are disabled when no ListView is attached or it has no items, and enabled
	/// otherwise.
	/// </summary>
	private void OnOpening(object sender, CancelEventArgs e)
	{
		if (this.listView == null)
		{
			this.menuItemSelectAll.Enabled = false;
			this.menuItemNotSelectAll.Enabled = false;
			return;
		}
		if (this.listView.Items.Count == 0)
		{
			this.menuItemSelectAll.Enabled = false;
			this.menuItemNotSelectAll.Enabled = false;
			return;
		}
		this.menuItemSelectAll.Enabled = true;
		this.menuItemNotSelectAll.Enabled = true;
	}
	/// <summary>
	/// Subscribers are raised even when SetAllChecked changed nothing, for example on a ListView
	/// without checkboxes.
	/// </summary>
	private void OnCheckAllClick(object sender, EventArgs e)
	{
		this.SetAllChecked(true);
		if (this.checkAll != null)
		{
			this.checkAll(this, e);
		}
	}
	private void OnUncheckAllClick(object sender, EventArgs e)
	{
		this.SetAllChecked(false);
		if (this.uncheckAll != null)
		{
			this.uncheckAll(this, e);
		}
	}
	/// <summary>
	/// Returns without change when no ListView is attached or the ListView shows no checkboxes;
	/// otherwise sets every item to the given state.
	/// </summary>
	internal void SetAllChecked(bool value)
	{
		if (this.listView == null)
		{
			return;
		}
		if (!this.listView.CheckBoxes)
		{
			return;
		}
		for (int index = 0; index < this.listView.Items.Count; index++)
		{
			this.listView.Items[index].Checked = value;
		}
	}
	/// <summary>
	/// Disposing components also disposes the image list created with it.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CheckableContextMenu));
		this.menuImageList = new ImageList(this.components);
		this.SuspendLayout();
		this.menuImageList.ImageStream = ((ImageListStreamer)componentResourceManager.GetObject("menuImageList.ImageStream"));
		this.menuImageList.TransparentColor = Color.Transparent;
		this.menuImageList.Images.SetKeyName(0, "g01_menu_16_make.png");
		this.menuImageList.Images.SetKeyName(1, "g01_user.png");
		this.ResumeLayout(false);
	}
}
/// <summary>
/// Menu for an attached ListView that checks or unchecks all items and can copy or export the
/// list's text. Unlike CheckableContextMenu, it has no Opening handler, so its items stay enabled,
/// and it sets Checked without looking at the CheckBoxes setting.
/// </summary>
internal sealed class CheckableListContextMenu : ContextMenuStrip
{
	private EventHandler checkAll;
	private EventHandler uncheckAll;
	private ToolStripMenuItem menuItemSelectAll;
	private ToolStripMenuItem menuItemNotSelectAll;
	private ListView listView;
	private IContainer components;
	private ImageList logImageList;
	public CheckableListContextMenu()
	{
		this.InitializeComponent();
		// InitializeMenuItems reads logImageList, so it must run after InitializeComponent.
		this.InitializeMenuItems();
	}
	/// <summary>
	/// Uses the same lock-free add loop as CheckableContextMenu; the three methods that follow do
	/// too.
	/// </summary>
	internal void AddCheckAll(EventHandler handler)
	{
		EventHandler current = this.checkAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.checkAll, combined, previous);
		} while (current != previous);
	}
	internal void RemoveCheckAll(EventHandler handler)
	{
		EventHandler current = this.checkAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.checkAll, combined, previous);
		} while (current != previous);
	}
	internal void AddUncheckAll(EventHandler handler)
	{
		EventHandler current = this.uncheckAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.uncheckAll, combined, previous);
		} while (current != previous);
	}
	internal void RemoveUncheckAll(EventHandler handler)
	{
		EventHandler current = this.uncheckAll;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.uncheckAll, combined, previous);
		} while (current != previous);
	}
	private void InitializeMenuItems()
	{
		this.menuItemSelectAll = new ToolStripMenuItem();
		this.menuItemNotSelectAll = new ToolStripMenuItem();
		ToolStripItemCollection collection = this.Items;
		ToolStripItem[] items = new ToolStripItem[2];
		items[0] = this.menuItemSelectAll;
		items[1] = this.menuItemNotSelectAll;
		collection.AddRange(items);
		this.Name = "conetxtMenuItemClipboard";
		this.Size = new Size(116, 48);
		this.menuItemSelectAll.Name = "menuItemSelectAll";
		this.menuItemSelectAll.Size = new Size(115, 22);
		this.menuItemSelectAll.Text = NumberFormats.SelectAllText;
		this.menuItemNotSelectAll.Name = "menuItemNotSelectAll";
		this.menuItemNotSelectAll.Size = new Size(115, 22);
		this.menuItemNotSelectAll.Text = NumberFormats.ClearAllText;
		this.menuItemSelectAll.Image = this.logImageList.Images["g01_menu_16_make.png"];
		this.menuItemNotSelectAll.Image = this.logImageList.Images["g01_user.png"];
		this.menuItemSelectAll.Click += new EventHandler(this.OnCheckAllClick);
		this.menuItemNotSelectAll.Click += new EventHandler(this.OnUncheckAllClick);
	}
	public ListView GetListView()
	{
		return this.listView;
	}
	public void SetListView(ListView value)
	{
		this.listView = value;
	}
	private void OnCheckAllClick(object sender, EventArgs e)
	{
		// Any exception from the loop or the subscribers goes to ErrorReporter.ShowError instead of
		// escaping the click; finally always restores the cursor.
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if (this.listView != null)
			{
				for (int index = 0; index < this.listView.Items.Count; index++)
				{
					this.listView.Items[index].Checked = true;
				}
			}
			if (this.checkAll != null)
			{
				this.checkAll(this, e);
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}
	/// <summary>
	/// Mirrors OnCheckAllClick: clears every item, raises uncheckAll, reports any exception and
	/// restores the cursor.
	/// </summary>
	private void OnUncheckAllClick(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if (this.listView != null)
			{
				for (int index = 0; index < this.listView.Items.Count; index++)
				{
					this.listView.Items[index].Checked = false;
				}
			}
			if (this.uncheckAll != null)
			{
				this.uncheckAll(this, e);
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}
	/// <summary>
	/// Builds the list's text through ErrorReporter; when that text is empty, nothing goes to the
	/// clipboard and no message is shown.
	/// </summary>
	internal void CopyToClipboard()
	{
		if (this.listView == null)
		{
			return;
		}
		string text = ErrorReporter.MakeListViewToString(this.listView);
		if (0 < text.Length)
		{
			Clipboard.SetText(text);
			ErrorReporter.ShowInformation(this, NumberFormats.CopiedMessage);
		}
	}
	/// <summary>
	/// Returns false when no ListView is attached or the dialog is cancelled. It returns true
	/// otherwise, including when the list text is empty and no dialog opens, and when the write
	/// fails.
	/// </summary>
	internal bool ExportToFile()
	{
		if (this.listView == null)
		{
			return false;
		}
		// This first build only checks that there is text; the file text is built again below once
		// the format is known.
		string text = ErrorReporter.GetListViewText(this.listView, true, true);
		if (0 < text.Length)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = NumberFormats.SaveTitle;
			dialog.Filter = NumberFormats.CsvFileFilter;
			if (DialogResult.Cancel == dialog.ShowDialog(this))
			{
				return false;
			}
			string fileName = dialog.FileName;
			int filterIndex = dialog.FilterIndex;
			string format = "csv";
			// The first filter entry writes csv; any other choice writes txt.
			if (filterIndex == 1)
			{
				format = "csv";
			}
			else
			{
				format = "txt";
			}
			text = ErrorReporter.GetListViewText(this.listView, true, true, format);
			try
			{
				// The file is overwritten and encoded with code page 932. A failed write is
				// reported through ErrorReporter.ShowWarning and not rethrown.
				File.WriteAllText(fileName, text, Encoding.GetEncoding(932));
			}
			catch
			{
				ErrorReporter.ShowWarning(this, NumberFormats.SaveFailedMessage);
			}
		}
		return true;
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CheckableListContextMenu));
		this.logImageList = new ImageList(this.components);
		this.SuspendLayout();
		this.logImageList.ImageStream = ((ImageListStreamer)componentResourceManager.GetObject("LogImageList.ImageStream"));
		this.logImageList.TransparentColor = Color.Transparent;
		this.logImageList.Images.SetKeyName(0, "g01_menu_16_make.png");
		this.logImageList.Images.SetKeyName(1, "g01_user.png");
		this.ResumeLayout(false);
	}
}
