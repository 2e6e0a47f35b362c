/*
 * Starts the main window only when no other instance holds the named mutex, and passes the first
 * command-line argument to it when one is given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

internal static class Program
{
	// エントリ メソッド
	[STAThread]
	private static void Main(string[] args)
	{
	    mutex = new Mutex(false, NumberFormats.ProgramTitle);
		// WaitOne(0) returns at once, and false means another process already owns the mutex.
		bool flag = !mutex.WaitOne(0, false);
		if (flag)
		{
			ErrorReporter.ShowWarning(NumberFormats.ProgramTitle + StringTable.agv(-76154768));
		}
		else
		{
			string firstArg = null;
			foreach (string arg in args)
			{
				Console.WriteLine(arg);
				firstArg = arg;
				break;
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			bool flag2 = firstArg == null;
			if (flag2)
			{
				Application.Run(new MainForm2());
			}
			else
			{
				Application.Run(new MainForm2(firstArg));
			}
		}
	}
    private static Mutex mutex;
}
internal sealed class PlaceholderHost
{
}
