/*
 * Designer that lets a control be moved and resized only from its left and right edges.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

// コントロールのデザイナクラス（コンポーネントではなく、コントロールの場合）
public sealed class MoveableControlDesigner : ControlDesigner
{
	public MoveableControlDesigner()
		: base()
	{
	}

	// コントロールの動作の指定
	public override SelectionRules SelectionRules
	{
		get { return SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable; }
	}
}
