/*
 * Drives MainForm2 without showing it: each test builds the window through Create or Start, calls
 * its private handlers by reflection as the menus would, and uses Drive to answer the modal
 * dialogs that open from a timer. The constructor points the configuration and desktop folders at
 * a new temporary folder through environment variables. Dispose disposes every created form and
 * its clock timer, restores each variable it changed and deletes the folder. Opened programs run
 * in other processes and log to files in that folder, so the tests poll those files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The main window's jobs (MainForm2 on a hidden window, its handlers called as the menus call them), with a temporary configuration folder.
public class MainWindowTests : IDisposable
{
	/// <summary>
	/// The address typed into the link dialog; the test compares it only with the stored setting
	/// and with the logged lines.
	/// </summary>
	private const string Url = "http://example.invalid/page";
	/// <summary>
	/// A GUID makes the folder unique; xUnit creates a new instance for each test, so no two tests
	/// share a configuration.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Holds the value each variable had before the test, or null if it was unset; setting the same
	/// name twice in one test throws, because Add refuses a duplicate key.
	/// </summary>
	private readonly Dictionary<string, string> variables = new Dictionary<string, string>();
	/// <summary>
	/// Holds every form made by Create, so that Dispose can release each of them.
	/// </summary>
	private readonly List<MainForm2> forms = new List<MainForm2>();

	public MainWindowTests()
	{
		Directory.CreateDirectory(this.folder);
		// The configuration the window writes and the desktop files it lists both go to the
		// temporary folder; the shortcut test puts its file there.
		this.SetVariable("XDG_CONFIG_HOME", this.folder);
		this.SetVariable("XDG_DESKTOP_DIR", this.folder);
	}

	public void Dispose()
	{
		foreach (MainForm2 form in this.forms)
		{
			// The clock timer is disposed before the form, so no tick reaches the form after it is
			// gone.
			Get<System.Windows.Forms.Timer>(form, "clockTimer").Dispose();
			form.Dispose();
		}
		foreach (KeyValuePair<string, string> pair in this.variables)
		{
			// A null old value removes the variable again.
			Environment.SetEnvironmentVariable(pair.Key, pair.Value);
		}
		Directory.Delete(this.folder, true);
	}

	[Fact]
	public void FirstStartAsksTheViewModeWritesTheConfigurationAndShowsANewDocument()
	{
		MainForm2 form = this.Create(null);
		// With no configuration, OnFormLoad asks for the view mode; choosing create-new and OK
		// must be the only dialog, so Drive returns an empty list.
		Assert.Empty(Drive(() => Click(form, "OnFormLoad"), Answer<ImageChoiceForm>(d => { Get<RadioButton>(d, "createNewRadioButton").Checked = true; d.DialogResult = DialogResult.OK; })));
		DataSet config = ErrorReporter.ReadDataSet(ErrorReporter.gaz() + NumberFormats.ConfigFolderName + NumberFormats.ConfigFileName);
		// The view mode is stored as integer text in the value column of the setting's first row.
		Assert.Equal(((int)ViewMode.CreateNew).ToString(), config.Tables[NumberFormats.GXMLD_SETTING_IMAGE].Rows[0][DataSetDefaults.ValueColumnName]);
		Assert.Equal(9, Get<DataSet>(form, "documentDataSet").Tables.Count);
	}

	[Fact]
	public void StartWithAPathOpensThatDocumentAndAMissingPathGivesANewOne()
	{
		string path = this.WriteDocument("a");
		// Start goes through the same steps as a normal start that already has a configuration, so
		// the path passed in is opened.
		MainForm2 form = this.Start(path);
		Assert.Equal(path, Get<string>(form, "currentFilePath"));
		Assert.Equal("a", Get<DataTable>(form, "itemTable").Rows[0][ColumnNames.NameColumn]);
		MainForm2 missing = this.Start(path + ".gone");
		// A path that does not exist gives an empty item table, not an error.
		Assert.Equal(0, Get<DataTable>(missing, "itemTable").Rows.Count);
		// A file that is no document gives a new, untitled one, so a save cannot overwrite that file.
		string other = Path.Combine(this.folder, "other.txt");
		File.WriteAllText(other, "text");
		Assert.Equal(string.Empty, Get<string>(this.Start(other), "currentFilePath"));
	}

	[Fact]
	public void FileNewReplacesTheOpenDocumentWithAnEmptyOne()
	{
		MainForm2 form = this.Start(this.WriteDocument("a"));
		// A null answer counts every dialog as unexpected; an untouched document must open none.
		Assert.Empty(Drive(() => Click(form, "OnNewClick"), null));
		Assert.Equal(string.Empty, Get<string>(form, "currentFilePath"));
		// The itemTable field has to follow the new DataSet, not keep the table of the replaced
		// one.
		Assert.Same(form.CurrentDataSet().Tables[NumberFormats.ItemTable], Get<DataTable>(form, "itemTable"));
		Assert.Equal(0, Get<DataTable>(form, "itemTable").Rows.Count);
		Assert.True(Get<ToolStripMenuItem>(form, "fileSaveMenuItem").Enabled);

		// Yes to saving an edited, untitled document, then Cancel in the save dialog, keeps that document.
		Get<TextOutputView>(form, "textOutputView").SetFirstTitle("title");
		DataSet edited = Get<DataSet>(form, "documentDataSet");
		// This answers message boxes only; for any other form it returns false, so Drive closes
		// that form and records it.
		Func<Form, bool> yes = d =>
		{
			if (d.GetType().Name != "MessageBoxForm")
			{
				return false;
			}
			d.DialogResult = DialogResult.Yes;
			return true;
		};
		// The one dialog closed unanswered is the save dialog.
		Assert.Single(Drive(() => Click(form, "OnNewClick"), yes));
		// Cancel keeps the very same DataSet instance, not a copy.
		Assert.Same(edited, Get<DataSet>(form, "documentDataSet"));
	}

	[Fact]
	public void SaveChangesCheckAsksNothingForAnUntouchedDocumentAndSeesAnEditInTheTextView()
	{
		MainForm2 form = this.Start(null);
		// Invoke writes a by-ref argument back into the array, so args[0] is read after the call.
		object[] args = { false };
		Assert.Empty(Drive(() => Assert.True((bool)Call(form, "ConfirmDiscard", args)), null));
		Assert.False((bool)args[0]);
		Get<TextOutputView>(form, "textOutputView").SetFirstTitle("title");
		// The text view's edit reaches documentDataSet only after StoreDocumentProperties;
		// IsChanged then sees a difference from savedDataSet.
		Call(form, "StoreDocumentProperties");
		Assert.True(ErrorReporter.IsChanged(Get<DataSet>(form, "savedDataSet"), Get<DataSet>(form, "documentDataSet")));
	}

	[Fact]
	public void ConfigurationWrittenAtExitIsReadBackAtTheNextStart()
	{
		string path = this.WriteDocument("a");
		MainForm2 first = this.Start(null);
		// The document is opened first so that SaveConfig records its path along with the bounds
		// and the tab.
		Call(first, "OpenFile", path);
		first.Bounds = new Rectangle(30, 40, 900, 700);
		Get<TabControl>(first, "mainTabControl").SelectedIndex = 5;
		Call(first, "SaveConfig");

		MainForm2 second = null;
		// The second start finds a last file in the configuration and asks through
		// OpenLastFileDialog; ticking skip and pressing OK opens that file and sets the flag
		// checked below.
		Assert.Empty(Drive(() => second = this.Start(null), Answer<OpenLastFileDialog>(d => { Get<CheckBox>(d, "skipCheckBox").Checked = true; d.DialogResult = DialogResult.OK; })));
		Assert.Equal(new Rectangle(30, 40, 900, 700), second.Bounds);
		Assert.Equal(5, Get<int>(second, "lastTabIndex"));
		Assert.Equal(path, Get<string>(second, "currentFilePath"));
		Assert.True(second.GetBool(DataSetDefaults.FlagColumnName, false));
	}

	[Fact]
	public void RecentFilesOpensThePickedFileAndDropsTheTickedOnes()
	{
		string path = this.WriteDocument("a");
		// One path only: several are joined and split by a hidden separator.
		FileListHelper.SaveList(FileListHelper.ParseList(path));
		MainForm2 form = this.Start(null);
		// The one item is both checked and selected: OK opens the selected file and drops the
		// checked one from the saved list.
		Assert.Empty(Drive(() => Click(form, "OnRecentFilesClick"), Answer<RecentFilesDialog>(d =>
		{
			ListViewItem item = Get<ListView>(d, "fileListView").Items[0];
			item.Checked = true;
			item.Selected = true;
			Get<Button>(d, "okButton").PerformClick();
		})));
		Assert.Equal(path, Get<string>(form, "currentFilePath"));
		// A list with every entry dropped is saved as an empty string, not null.
		Assert.Equal(string.Empty, FileListHelper.ReadSavedList());
	}

	[Fact]
	public void ViewOptionsWriteTheOptionRowAndApplyTheViewMode()
	{
		MainForm2 form = this.Start(null);
		Assert.Empty(Drive(() => Click(form, "OnViewOptionsClick"), Answer<ViewOptionsDialog>(d => { Get<RadioButton>(d, "secondaryRadioButton").Checked = true; Get<Button>(d, "okButton").PerformClick(); })));
		// The chosen mode is written as integer text into the first row of CurrentTable.
		Assert.Equal(((int)ViewMode.Secondary).ToString(), form.CurrentTable().Rows[0][DataSetDefaults.ValueColumnName]);
		Assert.Equal(ViewMode.Secondary, Get<LedgerOverviewControl>(form, "overviewControl").GetViewMode());
	}

	[Fact]
	public void WindowMenuPlacesTheWindowOnTheScreenHalves()
	{
		MainForm2 form = this.Create(null);
		Rectangle area = Screen.PrimaryScreen.WorkingArea;
		Assert.Empty(Drive(() => Click(form, "OnWindowRightClick"), null));
		// The right half starts at half the working width; for a 1920 by 1040 working area that is
		// (960, 0), with the height 1040.
		Assert.Equal(new Point(area.Width / 2, 0), form.Location);
		Assert.Equal(area.Height, form.Height);
		Assert.Empty(Drive(() => Click(form, "OnWindowBottomClick"), null));
		// The bottom half starts at half the working height and takes the full width.
		Assert.Equal(new Point(0, area.Height / 2), form.Location);
		Assert.Equal(area.Width, form.Width);
	}

	[Fact]
	public void WebLinkAsksForTheAddressOnceThenOpensTheStoredOne()
	{
		this.UseStubs();
		MainForm2 form = this.Start(null);
		// With no stored address, the first click asks for one; OK stores it in the text column
		// and opens it.
		Assert.Empty(Drive(() => Click(form, "OnWebLinkClick"), Answer<UrlInputForm>(d => { Get<TextBox>(d, "textBoxFileName").Text = Url; Get<Button>(d, "okButton").PerformClick(); })));
		Assert.Equal(Url, form.GetString(DataSetDefaults.TextColumnName, null));
		// The second click finds the stored address and opens it with no dialog, so the log gains
		// a second line.
		Assert.Empty(Drive(() => Click(form, "OnWebLinkClick"), null));
		Assert.Equal(new[] { Url, Url }, this.WaitForLines("open.log", 2));
	}

	[Fact]
	public void HelpOpensTheHelpFileInTheViewerTheWebHelpAndTheAboutBox()
	{
		this.UseStubs();
		MainForm2 form = this.Create(null);
		Assert.Empty(Drive(() => Click(form, "OnAboutClick"), null));
		Assert.EndsWith(NumberFormats.HelpFileName, this.WaitForLines("help.log", 1)[0]);
		Assert.Empty(Drive(() => Click(form, "OnWebHelpClick"), null));
		Assert.Equal(new[] { StringTable.agv(-76212063) }, this.WaitForLines("open.log", 1));
		bool shown = false;
		// The licence item shows AboutForm; the answer records that it appeared and closes it.
		Assert.Empty(Drive(() => Click(form, "OnLicenseClick"), Answer<AboutForm>(d => { shown = true; d.Close(); })));
		Assert.True(shown);
	}

	[Fact]
	public void ToolShortcutsAreListedFromTheDesktopFolderAndOpened()
	{
		this.UseStubs();
		string tool = Path.Combine(this.folder, "tool.sh");
		// An empty file is enough: only its name in the desktop folder is listed.
		File.WriteAllText(tool, string.Empty);
		MainForm2 form = this.Create(null);
		// BuildShortcutItems appends one item per desktop file to the view menu, named without its
		// extension, so the last item is this file.
		Call(form, "BuildShortcutItems");
		ToolStripItemCollection items = Get<ToolStripMenuItem>(form, "viewMenu").DropDownItems;
		ToolStripItem item = items[items.Count - 1];
		Assert.Equal("tool", item.Text);
		// The menu item is passed as the sender, so the handler can tell which shortcut to open.
		Assert.Empty(Drive(() => Call(form, "OnShortcutMenuClick", item, EventArgs.Empty), null));
		Assert.Equal(new[] { tool }, this.WaitForLines("open.log", 1));
	}

	[Fact]
	public void ClockTickShowsTheDateAndNoticesANewDay()
	{
		MainForm2 form = this.Create(null);
		// Setting lastDate to yesterday makes the next tick see a new day.
		typeof(MainForm2).GetField("lastDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, DateTime.Today.AddDays(-1));
		Click(form, "OnClockTick");
		Assert.Equal(DateTime.Today, Get<DateTime>(form, "lastDate"));
		// The date label shows today in yyyy/MM/dd form, in double quotes.
		Assert.Equal("\"" + DateTime.Now.ToString("yyyy/MM/dd") + "\"", Get<MainStatusBar>(form, "statusBar").DateLabel.Text);
	}

	[Fact]
	public void LedgerTabShowsTheDaysEntriesAndRereadsThemWhenSelectedAgain()
	{
		MainForm2 form = this.Start(this.WriteDocument("a"));
		// The day list is a private field of the ledger view inside the form.
		ListView day = Get<ListView>(Get<LedgerView>(form, "ledgerView"), "dayListView");
		Assert.Equal("a", day.Items[0].Text);
		// An entry added after the tab was filled does not show until the tab is selected again.
		AddEntry(form.CurrentDataSet(), "b");
		Assert.Single(day.Items);
		// A hidden TabControl raises no SelectedIndexChanged under Mono: the handler is called as it would be.
		Get<TabControl>(form, "mainTabControl").SelectedIndex = 5;
		Get<TabControl>(form, "mainTabControl").SelectedIndex = 0;
		// OnTabChanged rereads the day's entries, so both items appear in order.
		Assert.Empty(Drive(() => Click(form, "OnTabChanged"), null));
		Assert.Equal(new[] { "a", "b" }, new[] { day.Items[0].Text, day.Items[1].Text });
	}

	[Fact]
	public void TextViewGivesBackItsTableUntouchedUntilTheTextIsEdited()
	{
		DataTable output = ColumnNames.CreateSchema().Tables[NumberFormats.OutputTable];
		output.Rows.Add("one");
		output.Rows.Add("two");
		// AcceptChanges leaves every row Unchanged, so any write by GetFirstTable would show in
		// RowState.
		output.AcceptChanges();
		TextOutputView view = new TextOutputView();
		view.SetFirstTable(output);
		// Before any edit, the very table passed in comes back, with no row touched.
		Assert.Same(output, view.GetFirstTable());
		Assert.Equal(DataRowState.Unchanged, output.Rows[1].RowState);
		Get<RichTextPanel>(view, "firstTextPanel").SetDisplayText("one" + Environment.NewLine + "three");
		view.GetFirstTable();
		// After an edit, the second line's new text is written into the same row's line column.
		Assert.Equal("three", output.Rows[1][TextOutputView.LineColumnName]);
		view.Dispose();
	}

	[Fact]
	public void TextPanelSaveOpensThePreviewWithItsPagesAndPrintSendsOneJobToThePrinter()
	{
		TextOutputView view = new TextOutputView();
		RichTextPanel panel = Get<RichTextPanel>(view, "firstTextPanel");
		// More lines than one page holds.
		panel.SetDisplayText(string.Join("\n", new string('x', 200).ToCharArray()));
		// The job count is taken before the print, since the queue already holds earlier jobs.
		int jobs = PrinterJobs();
		int pages = 0;
		Assert.Empty(Drive(() => Click(panel, "save_Clicked"), Answer<PrintPreviewForm>(preview =>
		{
			// The timer keeps ticking while the preview is open, so the guard makes the check and
			// the print run only once.
			if (pages == 0)
			{
				PrintPreviewControl control = Get<PrintPreviewControl>(preview, "previewControl");
				// Refresh lays out the preview so that its page_infos array holds one entry per
				// page.
				control.Refresh();
				pages = Get<System.Drawing.Printing.PreviewPageInfo[]>(control, "page_infos").Length;
				Get<ToolStripButton>(preview, "printButton").PerformClick();
				preview.Close();
			}
		})));
		Assert.True(1 < pages);
		// Exactly one new job means all the pages went out as a single print job.
		Assert.Equal(jobs + 1, PrinterJobs());
		view.Dispose();
	}

	// The jobs the default printer's queue has seen, finished or not.
	private static int PrinterJobs()
	{
		// lpstat with -W all -o lists the jobs of the default queue, finished or not, one per
		// line.
		using (System.Diagnostics.Process lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W all -o") { RedirectStandardOutput = true, UseShellExecute = false }))
		{
			// RemoveEmptyEntries drops the empty piece after the final newline, so only the lines
			// with jobs are counted.
			string[] lines = lpstat.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			// The output is read to the end before WaitForExit, so a full pipe cannot block
			// lpstat.
			lpstat.WaitForExit();
			return lines.Length;
		}
	}

	private MainForm2 Create(string path)
	{
		// A null path uses the constructor without a file.
		MainForm2 form = path == null ? new MainForm2() : new MainForm2(path);
		this.forms.Add(form);
		// Load runs once the window has its handle.
		Assert.NotEqual(IntPtr.Zero, form.Handle);
		// The splash shown during load is closed, so it does not stay open as another form.
		Call(form, "CloseSplash");
		return form;
	}

	// As OnFormLoad does once a configuration exists (no view-mode question, no shortcut items).
	private MainForm2 Start(string path)
	{
		MainForm2 form = this.Create(path);
		// ClearDocument comes first, so LoadConfig opens the remembered or given file over a new,
		// empty document.
		Call(form, "ClearDocument", true);
		Call(form, "LoadConfig", false);
		return form;
	}

	private string WriteDocument(string name)
	{
		DataSet document = ColumnNames.CreateSchema();
		AddEntry(document, name);
		// Each document is written as name.xml in the temporary folder, which Dispose deletes.
		string path = Path.Combine(this.folder, name + ".xml");
		ErrorReporter.WriteDataSet(path, document);
		return path;
	}

	// An item and an entry of today that names it.
	private static void AddEntry(DataSet document, string name)
	{
		DataTable items = document.Tables[NumberFormats.ItemTable];
		DataTable entries = document.Tables[NumberFormats.EntryTable];
		// The values go in column order as key, name and order; the order is the count before the
		// add, so the first item gets 0.
		DataRow item = items.Rows.Add(ErrorReporter.NewKey(items, ColumnNames.KeyColumn), name, items.Rows.Count);
		DataRow entry = entries.NewRow();
		entry[ColumnNames.KeyColumn] = ErrorReporter.NewKey(entries, ColumnNames.KeyColumn);
		// Today's year, month and day are stored as text, and the item's key links the entry to
		// that item.
		entry[StringTable.agv(-76188562)] = DateTime.Today.Year.ToString();
		entry[StringTable.agv(-76188653)] = DateTime.Today.Month.ToString();
		entry[StringTable.agv(-76195489)] = DateTime.Today.Day.ToString();
		entry[StringTable.agv(-76196513)] = item[ColumnNames.KeyColumn];
		entries.Rows.Add(entry);
	}

	private void SetVariable(string name, string value)
	{
		// Only the first value is recorded, since it is the one Dispose has to restore.
		this.variables.Add(name, Environment.GetEnvironmentVariable(name));
		Environment.SetEnvironmentVariable(name, value);
	}

	// The stand-ins of stubs/ log what they are asked to open: xdg-open (first on PATH) and the help viewer.
	private void UseStubs()
	{
		// The folder is five levels above the test binaries.
		string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
		// Putting that folder first on PATH means its programs are found before the system's.
		this.SetVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
		this.SetVariable("APP_OPEN_LOG", Path.Combine(this.folder, "open.log"));
		this.SetVariable("MONO_HELP_VIEWER", Path.Combine(stubs, "mono-help-viewer"));
		this.SetVariable("APP_HELP_LOG", Path.Combine(this.folder, "help.log"));
	}

	private string[] WaitForLines(string name, int count)
	{
		string log = Path.Combine(this.folder, name);
		// Up to 100 tries of 50 ms, so about five seconds, before it gives up.
		for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllLines(log).Length >= count); i++)
		{
			Thread.Sleep(50);
		}
		// Returns whatever lines exist, even fewer than count, so the assertion shows the
		// shortfall; a missing log gives an empty array.
		return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
	}

	// Runs call while a timer answers this thread's modal dialogs; any other one (a message box) is closed and returned.
	internal static List<string> Drive(Action call, Func<Form, bool> answer)
	{
		List<string> unexpected = new List<string>();
		// A Forms timer ticks through this thread's message loop, which a modal dialog keeps
		// running, so it fires while call is blocked.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
		timer.Tick += delegate
		{
			// The list is copied because closing forms changes OpenForms; Modal leaves out the
			// main window and InvokeRequired leaves out forms of other threads.
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
			{
				// A dialog that is not answered is recorded by its type name and closed, so call
				// can return.
				if (answer == null || !answer(dialog))
				{
					unexpected.Add(dialog.GetType().Name);
					dialog.Close();
				}
			}
		};
		timer.Start();
		try
		{
			call();
		}
		finally
		{
			// Disposing in finally stops the timer even when call throws.
			timer.Dispose();
		}
		return unexpected;
	}

	/// <summary>
	/// Returns true only for a dialog of type T, after act has run on it; any other dialog counts
	/// as unexpected.
	/// </summary>
	private static Func<Form, bool> Answer<T>(Action<T> act) where T : Form => dialog =>
	{
		if (dialog is T typed)
		{
			act(typed);
		}
		return dialog is T;
	};

	/// <summary>
	/// Passes the target itself as sender, with empty event data, as a control's event would.
	/// </summary>
	private static void Click(object target, string handler) => Call(target, handler, target, EventArgs.Empty);

	/// <summary>
	/// Takes the first non-public instance method with that name and number of parameters; a public
	/// method is not found.
	/// </summary>
	private static object Call(object target, string name, params object[] args) =>
		target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

	private static T Get<T>(object target, string name)
	{
		Type type = target.GetType();
		// Private fields of a base class are not seen through the derived type, so the search
		// walks up the base types; a name found nowhere ends in a NullReferenceException.
		while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
		{
			type = type.BaseType;
		}
		return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}
}
