using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;


//
// fixes some of the problems with DataGridViews and the ENTER key
//
public sealed class KeyFilterDataGridView : DataGridView
{
	private IContainer _components = null;

	public KeyFilterDataGridView()
	{
		this.InitializeComponent();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing && this._components != null )
		{
			this._components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this._components = new System.ComponentModel.Container();
	}
	#endregion

	/// <summary>
	/// Only the key code is masked, so Enter and Tab are caught with any modifier held. For these
	/// keys the grid's dialog-key handling is skipped, so it does not move the current cell. Every
	/// other key takes the default path.
	/// </summary>
	[UIPermissionAttribute(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
	protected override bool ProcessDialogKey( Keys keyData )
	{
		// Take care of the ENTER key ourselves
		if( (keyData & Keys.KeyCode) == Keys.Return )
		{
			return (false);
		}

		if( ( keyData & Keys.KeyCode) == Keys.Tab )
		{
			return (false);
		}

		return base.ProcessDialogKey( keyData );
	}


	/// <summary>
	/// Keeps the same two keys out of the grid's own key processing. Both overrides must agree, or
	/// the key would still be handled on the other path.
	/// </summary>
	[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	protected override bool ProcessDataGridViewKey( KeyEventArgs e )
	{
		// Take care of the ENTER key ourselves.
		if( e.KeyCode == Keys.Return )
		{
			return (false);
		}

		if( e.KeyCode == Keys.Tab )
		{
			return (false);
		}

		return base.ProcessDataGridViewKey( e );
	}
}
