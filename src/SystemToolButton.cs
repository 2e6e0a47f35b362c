/*
 * A 28-pixel square button that, outside design mode, looks for a fixed file name in the system
 * folder. If the file exists, the button shows an image and a tooltip and opens the file through
 * ErrorReporter.OpenWithShell when clicked; otherwise it hides itself.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// システムツール起動ボタン
/// </summary>
public sealed class SystemToolButton : System.Windows.Forms.Button
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ToolTip toolTip;
	private string mToolPath;
	
	public SystemToolButton()
	{
		this.InitializeComponent();
		
		this.Size = new Size(28, 28);
		this.toolTip.InitialDelay = 100;
		
		this.Setup();
	}
	
	protected override void Dispose(bool isDisposing)
	{
		if (isDisposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(isDisposing);
	}
	
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.SuspendLayout();
		this.ResumeLayout(false);
	}
	
	private void Setup()
	{
		// At design time the button keeps its text, gets no tooltip or click handler, and stays
		// visible.
		if (this.DesignMode)
		{
			return;
		}
		
		this.Text = String.Empty;
		this.toolTip.SetToolTip(this, StringTable.Get(-76187897));
		
		string folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
		string fileName = StringTable.Get(-76187878);
		// Makes sure the folder ends with the separator string before the file name is appended.
		if (!folder.EndsWith(StringTable.Get(-76187411)))
		{
			folder += StringTable.Get(-76187411);
		}
		
		string path = folder + fileName;
		if (File.Exists(path))
		{
			this.mToolPath = path;
			this.Click += new EventHandler(this.OnToolClick);
			
			Image image = ImageCatalog.GetBitmap(StringTable.Get(-76187419));
			if (image != null)
			{
				this.Image = image;
			}
		}
		else
		{
			this.Visible = false;
		}
	}
	
	private void OnToolClick(object sender, EventArgs e)
	{
		try
		{
			if (this.mToolPath != null)
			{
				string path = this.mToolPath;
				// The file's existence is checked again at click time; any failure while opening
				// it is swallowed.
				if (File.Exists(path))
				{
					ErrorReporter.OpenWithShell(path);
				}
			}
		}
		catch
		{
		}
	}
}
