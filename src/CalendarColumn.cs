/*
 * A DataGridView column that uses CalendarCell as its template; its CellTemplate setter accepts
 * only CalendarCell or one of CalendarCell's base types.
 */
using System;


using System.Windows.Forms;


/// <summary>
/// 日付コントロール：列
/// </summary>
public sealed class CalendarColumn : System.Windows.Forms.DataGridViewColumn
{
	public CalendarColumn(): base(new Man.Windows.Tools.CalendarCell())
	{
	}
	
	public override System.Windows.Forms.DataGridViewCell CellTemplate {
		get {
			return base.CellTemplate;
		}
		set {
			// Null is passed through to the base setter without the type check.
			if ((value != null) 
					&& !value.GetType().IsAssignableFrom(typeof(Man.Windows.Tools.CalendarCell)))
			{
				throw new System.InvalidCastException(StringTable.Get(-76187446));
			}
			base.CellTemplate = value;
		}
	}
}
