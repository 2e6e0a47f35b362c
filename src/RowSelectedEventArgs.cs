/*
 * Event data carrying a timestamp and a DataRow, filled either by the two-argument constructor or
 * by the setters.
 */
using System;

using System.Data;
using System.Windows.Forms;

/// <summary>
/// イベント引数
/// </summary>
internal sealed class RowSelectedEventArgs : EventArgs
{
	private System.DateTime mDate;
	
	private DataRow mRow;
	
	/// <summary>
	/// With this constructor the timestamp is DateTime.MinValue and the row is null until the
	/// setters run.
	/// </summary>
	internal RowSelectedEventArgs() : base()
	{
	}
	
	internal RowSelectedEventArgs(System.DateTime date, DataRow row)
	{
		this.mDate = date;
		this.mRow = row;
	}
	internal System.DateTime GetTimestamp()
	{
		return mDate;
	}
	internal void SetTimestamp(System.DateTime value)
	{
		mDate = value;
	}
	
	internal DataRow GetRow()
	{
		return mRow;
	}
	internal void SetRow(DataRow value)
	{
		mRow = value;
	}
}
