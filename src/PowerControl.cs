/*
 * Carries out named system actions: power and session commands through Win32 calls, shell methods
 * called by name on a late-bound COM object, and programs opened from resolved or configured
 * paths. ExecuteAction compares an action string with string-table entries and dispatches to a
 * private helper, to ErrorReporter to start or open a path, or to NumberFormats. Shutdown and
 * restart first enable a privilege on the process token through EnableShutdownPrivilege, then call
 * ExitWindowsEx. ResolveSystemPath maps a name to a full file path under a special folder, and
 * ImageCatalog also uses it to fetch icons, so the same names serve as both image keys and action
 * names.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Security;
using Microsoft.Win32;

#pragma warning disable 0219
#pragma warning disable 0618
#pragma warning disable 1591
#pragma warning disable 1634, 1691

internal sealed partial class PowerControl
{
    private const uint TOKEN_QUERY = 0x0008;
    private const uint TOKEN_ADJUST_PRIVILEGES = 0x0020;
    private const int SE_PRIVILEGE_ENABLED = 0x0002;

    /// <summary>
    /// Mirrors a token-privileges block holding exactly one privilege: a count, a 64-bit identifier
    /// and attribute flags, laid out in sequence as 16 bytes, matching the single-entry layout that
    /// AdjustTokenPrivileges reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct TokenPrivileges
    {
        public int PrivilegeCount;
        public Int64 Luid;
        public int Attributes;
    }


    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool ExitWindowsEx(ExitFlags flags, int reason);              //ExitWindowsEx 
    [DllImport("kernel32.dll")]
    private static extern IntPtr GetCurrentProcess();                         //GetCurrentProcess
    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool OpenProcessToken(IntPtr processHandle, UInt32 desiredAccess, out IntPtr tokenHandle);                //OpenProcessToken

    [DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    private static extern bool LookupPrivilegeValue(string systemName, string name, out Int64 luid);                 //LookupPrivilegeValue

    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAll, ref TokenPrivileges newState, Int32 bufferLength, IntPtr previousState, IntPtr returnLength);          //AdjustTokenPrivileges

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool LockWorkStation();                                                   //LockWorkStation

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool SendMessage(IntPtr hWnd, IntPtr msg, IntPtr wParam, IntPtr lParam);         //SendMessage



    /// <summary>
    /// Returns at once outside the NT platform family. The return values of the three API calls are
    /// not read, and nothing reports to the caller whether the privilege was enabled.
    /// </summary>
    public static void EnableShutdownPrivilege()
    {
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        {
            return;
        }

        IntPtr process = GetCurrentProcess();
        IntPtr token;
        OpenProcessToken(process, TOKEN_QUERY | TOKEN_ADJUST_PRIVILEGES, out token);
        TokenPrivileges privileges = default(TokenPrivileges);
        privileges.Attributes = SE_PRIVILEGE_ENABLED;
        privileges.PrivilegeCount = 1;
        LookupPrivilegeValue(null, StringTable.agv(-76168168), out privileges.Luid);
        // With a buffer length of 0 and zero pointers, the previous privilege state is not
        // returned.
        AdjustTokenPrivileges(token, false, ref privileges, 0, IntPtr.Zero, IntPtr.Zero);
    }



    /// <summary>
    /// Late-binds a COM object: it resolves the type from a ProgID table entry, creates an
    /// instance, and calls the named method through reflection with the given arguments. A wrong
    /// method name therefore shows up only at run time, as an exception from InvokeMember.
    /// </summary>
    private static void InvokeShell(string methodName, object[] arguments)
    {
        Type shellType = Type.GetTypeFromProgID(StringTable.agv(-76167682));
        object shell = Activator.CreateInstance(shellType);

        shellType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, shell, arguments);
    }



    private static bool HasConfiguredPath()
    {
        string path = string.Empty;
        return TryReadConfiguredPath(out path);
    }


    /// <summary>
    /// path stays empty unless the path value is read. The method returns true only when the key
    /// opens, its flag value converts to the integer 1, and the path value exists. Example: a flag
    /// stored as the string "1" converts to 1 and continues, while 0 or a non-numeric value returns
    /// false.
    /// </summary>
    private static bool TryReadConfiguredPath(out string path)
    {
        path = string.Empty;

        string keyPath = StringTable.agv(-76167738);
        RegistryImageStore store = new RegistryImageStore();
        RegistryKey key = null;

        if (!store.TryOpenKey(RegistryHive.LocalMachine, keyPath, out key)) { return false; }

        string flagName = StringTable.agv(-76167766);

        object flagValue = store.ReadValue(key, flagName);
        if (flagValue == null) { return false; }

        try
        {
            int flag = Convert.ToInt32(flagValue);
            if (1 == flag)
            {
                string pathName = StringTable.agv(-76167755);
                object pathValue = store.ReadValue(key, pathName);
                if (pathValue != null)
                {
                    try
                    {
                        path = pathValue.ToString();
                        return true;
                    }
                    catch
                    {
                        // If ToString throws, the method still reports true, with path left empty.
                        return true;
                    }
                }
                return false;
            }
        }
        catch { return false; }

        return false;
    }


    /// <summary>
    /// Returns false and launches nothing when no path is configured; ExecuteAction then shows an
    /// information message.
    /// </summary>
    private static bool OpenConfiguredPath()
    {
        string path = string.Empty;
        if (!TryReadConfiguredPath(out path))
        {
            return false;
        }

        // Hands the path and the string table entry to ErrorReporter.StartProgram.
        ErrorReporter.StartProgram(path, StringTable.agv(-76167808));
        return true;
    }


    /// <summary>
    /// Sends fixed message and command values to the given window. Returns true whenever
    /// SendMessage does not throw; its own result is ignored.
    /// </summary>
    private static bool StartScreenSaver(IntPtr handle)
    {
        try
        {
            IntPtr message = (IntPtr)(0x112);
            IntPtr command = (IntPtr)(0xF140);
            IntPtr parameter = IntPtr.Zero;

            SendMessage(handle, message, command, parameter);
            return true;
        }
        catch { return false; }
    }


    /// <summary>
    /// Only Shutdown and Restart enable the privilege before ExitWindowsEx; LogOff calls it
    /// directly. Suspend and Hibernate pass false for both force and disableWakeEvent to
    /// SetSuspendState.
    /// </summary>
    private static void Shutdown() { EnableShutdownPrivilege(); ExitWindowsEx(ExitFlags.PowerOff, 0); }
    private static void Restart() { EnableShutdownPrivilege(); ExitWindowsEx(ExitFlags.Reboot, 0); }
    private static void LogOff() { ExitWindowsEx(ExitFlags.LogOff, 0); }
    private static void Suspend() { Application.SetSuspendState(PowerState.Suspend, false, false); }
    private static void Hibernate() { Application.SetSuspendState(PowerState.Hibernate, false, false); }
    private static void Lock() { LockWorkStation(); }
    /// <summary>
    /// Each helper passes a table entry as the shell method name. For every helper that
    /// ExecuteAction dispatches, that entry is the same one the action was matched against, so the
    /// action string is itself the method name.
    /// </summary>
    private static void RunShellCommand1() { string command = StringTable.agv(-76167783); InvokeShell(command, new object[0]); }
    private static void RunShellCommand2() { string command = StringTable.agv(-76167837); InvokeShell(command, new object[0]); }
    internal static void IncreaseVolume() { string command = StringTable.agv(-76167862); InvokeShell(command, new object[0]); }
    private static void RunShellCommand4() { string command = StringTable.agv(-76167849); InvokeShell(command, new object[0]); }
    private static void RunShellCommand5() { string command = StringTable.agv(-76167904); InvokeShell(command, new object[0]); }
    private static void RunShellCommand6() { string command = StringTable.agv(-76167922); InvokeShell(command, new object[0]); }
    private static void RunShellCommand7() { string command = StringTable.agv(-76167912); InvokeShell(command, new object[0]); }
    private static void RunShellCommand8() { string command = StringTable.agv(-76167451); InvokeShell(command, new object[0]); }
    private static void RunShellCommandWithArgument1(string argument) { string command = StringTable.agv(-76167433); InvokeShell(command, new object[] { argument }); }
    private static void RunShellCommandWithArgument2(string argument) { string command = StringTable.agv(-76167458); InvokeShell(command, new object[] { argument }); }
    private static void RunShellCommand9() { string command = StringTable.agv(-76167472); InvokeShell(command, new object[0]); }
    private static void RunShellCommand10() { string command = StringTable.agv(-76167518); InvokeShell(command, new object[0]); }
    private static void RunShellCommand11() { string command = StringTable.agv(-76167503); InvokeShell(command, new object[0]); }
    private static void RunShellCommand12() { string command = StringTable.agv(-76167551); InvokeShell(command, new object[0]); }


    /// <summary>
    /// Each recognised name picks a special folder and a file name from the string table. A name
    /// that matches no branch leaves both empty, so the result is the separator entry alone. The
    /// final step adds the separator only when it is missing, so it is never doubled.
    /// </summary>
    internal static string ResolveSystemPath(string name)
    {
        string folder = string.Empty;
        string fileName = string.Empty;

        if (name == StringTable.agv(-76211278))
        {
            // GetFolderPath returns an empty string for ProgramFilesX86 on a 32-bit system, so the
            // code falls back to ProgramFiles.
            folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            if (folder.Length == 0)
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
            if (!folder.EndsWith(StringTable.agv(-76187411))) { folder += StringTable.agv(-76187411); }
            folder += StringTable.agv(-76167193);
            fileName = StringTable.agv(-76206136);
        }
        else if (name == StringTable.agv(-76167532))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            if (folder.Length == 0)
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
            if (!folder.EndsWith(StringTable.agv(-76187411))) { folder += StringTable.agv(-76187411); }
            folder += StringTable.agv(-76167217);
            fileName = StringTable.agv(-76206121);
        }
        else if (name == StringTable.agv(-76167555))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            fileName = StringTable.agv(-76167214);
        }
        else if (name == StringTable.agv(-76167610))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            fileName = StringTable.agv(-76167264);
        }
        else if (name == StringTable.agv(-76167598))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            fileName = StringTable.agv(-76167246);
        }
        else if (name == StringTable.agv(-76167648))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            if (!folder.EndsWith(StringTable.agv(-76187411))) { folder += StringTable.agv(-76187411); }
            // The subfolder is built by formatting one table entry with two others.
            folder += string.Format(StringTable.agv(-76167296), StringTable.agv(-76167278), StringTable.agv(-76167299));
            fileName = StringTable.agv(-76167346);
        }
        else if (name == StringTable.agv(-76167672))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            fileName = StringTable.agv(-76167331);
        }
        else if (name == StringTable.agv(-76167658))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            fileName = StringTable.agv(-76167384);

            string directory = folder;
            if (!directory.EndsWith(StringTable.agv(-76187411))) { directory += StringTable.agv(-76187411); }
            string candidate = directory + fileName;

            // When the first file is missing from the system folder, the alternative file name is
            // used instead, without checking that it exists.
            if (!File.Exists(candidate))
            {
                fileName = StringTable.agv(-76167367);
            }
        }
        else if (name == StringTable.agv(-76187419))
        {
            folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            fileName = StringTable.agv(-76187878);
        }

        if (!folder.EndsWith(StringTable.agv(-76187411))) { folder += StringTable.agv(-76187411); }
        string fullPath = folder + fileName;

        return fullPath;
    }


    /// <summary>
    /// Compares action against the table entries in order and runs the first match; an unmatched
    /// action does nothing. It returns true for every action that completes without throwing,
    /// unmatched ones included, so the result does not show whether anything ran.
    /// </summary>
    internal static bool ExecuteAction(string action)
    {
        string path = string.Empty;

        if (action == StringTable.agv(-76167416))
        {
            Shutdown();
        }
        else if (action == StringTable.agv(-76167397))
        {
            Restart();
        }
        else if (action == StringTable.agv(-76166932))
        {
            LogOff();
        }
        else if (action == StringTable.agv(-76166943))
        {
            Suspend();
        }
        else if (action == StringTable.agv(-76166925))
        {
            Hibernate();
        }
        else if (action == StringTable.agv(-76166973))
        {
            Lock();
        }
        else if (action == StringTable.agv(-76167783))
        {
            RunShellCommand1();
        }
        else if (action == StringTable.agv(-76167672) || action == StringTable.agv(-76167658))
        {
            path = ResolveSystemPath(action);
            ErrorReporter.OpenWithShell(path);
        }
        else if (action == StringTable.agv(-76166994))
        {
            if (!OpenConfiguredPath())
            {
                ErrorReporter.ShowInformation(StringTable.agv(-76167015));
            }
        }
        else if (action == StringTable.agv(-76166980))
        {
            NumberFormats.hdj();
        }
        else if (action == StringTable.agv(-76167837))
        {
            RunShellCommand2();
        }
        else if (action == StringTable.agv(-76167862))
        {
            IncreaseVolume();
        }
        else if (action == StringTable.agv(-76167849))
        {
            RunShellCommand4();
        }
        else if (action == StringTable.agv(-76167904))
        {
            RunShellCommand5();
        }
        else if (action == StringTable.agv(-76167922))
        {
            RunShellCommand6();
        }
        else if (action == StringTable.agv(-76167472))
        {
            // Here the action string is passed straight to InvokeShell as the method name, as the
            // wrapper helpers do.
            InvokeShell(StringTable.agv(-76167472), new object[0]);
        }
        else if (action == StringTable.agv(-76167503))
        {
            InvokeShell(StringTable.agv(-76167503), new object[0]);
        }
        else if (action == StringTable.agv(-76167032))
        {
            // The program and its arguments come from NumberFormats members, not from the string
            // table.
            string target = NumberFormats.SystemToolProgram;
            string arguments = NumberFormats.SystemToolArguments;
            ErrorReporter.StartProgram(target, arguments);
        }
        else if (action == StringTable.agv(-76167555)
            || action == StringTable.agv(-76167610)
            || action == StringTable.agv(-76167598)
            || action == StringTable.agv(-76167648))
        {
            path = ResolveSystemPath(action);
            ErrorReporter.OpenWithShell(path);
        }
        else if (action == StringTable.agv(-76211278))
        {
            // ResolveSystemPath also handles this name and the next one, but here they open
            // NumberFormats values instead of a resolved path.
            ErrorReporter.OpenWithShell(NumberFormats.bov);
        }
        else if (action == StringTable.agv(-76167532))
        {
            ErrorReporter.OpenWithShell(NumberFormats.bow);
        }

        return true;
    }
}
