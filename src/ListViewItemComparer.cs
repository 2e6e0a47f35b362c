/*
 * Compares two ListView items by the text of one subitem, ignoring case, and returns the result in
 * ascending or descending order.
 */
using System.Collections;
using System.Windows.Forms;

// ソートを行うクラス
public sealed class ListViewItemComparer : IComparer
{
	private int sortColumn;   // ソートする列
	private System.Windows.Forms.SortOrder sortOrder; // 並び順
	private CaseInsensitiveComparer comparer;			// 比較

	public ListViewItemComparer()
	{
		sortColumn = 0;
		sortOrder = SortOrder.None;
		comparer = new CaseInsensitiveComparer();
	}

	// 比較メソッドをオーバーライド
	public int Compare(object x, object y)
	{
		int result;    // 結果
		ListViewItem itemX  = (ListViewItem)x;   // 比較する object を ListViewItem に変換
		ListViewItem itemY = (ListViewItem)y;

		// A negative column makes every pair equal, so the order is left as it is.
		if (sortColumn < 0) return 0;      // ソートする列が負ならやらない

		// For example, "abc" against "ABD" is negative, so it sorts first when ascending.
		result = comparer.Compare(itemX.SubItems[sortColumn].Text, itemY.SubItems[sortColumn].Text); // 比較実行

		if (sortOrder == SortOrder.Ascending) return result;     // 昇順
		if (sortOrder == SortOrder.Descending) return -result;   // 逆順
		// With SortOrder.None, the default, every pair compares equal.
		return 0;     // 並び順なし
	}
}
