/*
 * Wraps Visual Basic FileSystem calls for creating, renaming, deleting, reading and writing files
 * and directories, so callers get a bool or null back instead of an exception. Each method runs
 * its call inside try/catch and passes any exception to HandleException. HandleException does
 * nothing for a user cancel, shows the message for a fixed set of I/O and argument exception
 * types, and rethrows anything else. Both create methods join parent and name with the table's
 * separator entry, and add it only when the parent does not already end with it.
 */
using System;
using Microsoft.VisualBasic.FileIO;
using System.Text;

#pragma warning disable 0219
#pragma warning disable 0618
#pragma warning disable 1591
#pragma warning disable 1634, 1691

internal sealed class FileOperations
{
    /// <summary>
    /// Returns false without creating anything when the joined path already exists as a directory,
    /// and also after a reported exception. createdPath is set only on success. Example: parent P
    /// without a trailing separator and name N give P + separator + N.
    /// </summary>
    internal static bool TryCreateDirectory(string parent, string name, out string createdPath)
    {
        createdPath = string.Empty;

        try
        {
            string directory = parent;
            if (!directory.EndsWith(StringTable.agv(-76187411))) { directory += StringTable.agv(-76187411); }
            string path = directory + name;

            if (FileSystem.DirectoryExists(path))
            {
                return false;
            }

            FileSystem.CreateDirectory(path);
            createdPath = path;

            return true;
        }
        catch (Exception ex)
        {
            HandleException(ex);
            return false;
        }
    }


    internal static bool RenameDirectory(string path, string newName)
    {
        try
        {
            FileSystem.RenameDirectory(path, newName);
            return true;
        }
        catch (Exception ex)
        {
            HandleException(ex);
            return false;
        }
    }


    internal static bool DeleteDirectory(string path, bool toRecycleBin)
    {
        try
        {
            // Both branches show all dialogs, so the user can cancel. FileSystem then throws
            // OperationCanceledException, which HandleException swallows, and the method returns
            // false.
            if (toRecycleBin)
            {
                FileSystem.DeleteDirectory(path, UIOption.AllDialogs, RecycleOption.SendToRecycleBin);
            }
            else
            {
                FileSystem.DeleteDirectory(path, UIOption.AllDialogs, RecycleOption.DeletePermanently);
            }
            return true;
        }
        catch (Exception ex)
        {
            HandleException(ex);
            return false;
        }
    }


    internal static bool TryCreateFile(string parent, string name, out string createdPath)
    {
        createdPath = string.Empty;

        try
        {
            string directory = parent;
            if (!directory.EndsWith(StringTable.agv(-76187411))) { directory += StringTable.agv(-76187411); }
            string path = directory + name;

            // Unlike TryCreateDirectory, an existing file is not an error: the method still
            // returns true but leaves createdPath empty. Callers must check createdPath to know
            // whether a file was made. A new file is written empty using code page 932.
            if (!FileSystem.FileExists(path))
            {
                FileSystem.WriteAllText(path, string.Empty, false, Encoding.GetEncoding(932));
                createdPath = path;
            }
            return true;
        }
        catch (Exception ex)
        {
            HandleException(ex);
            return false;
        }
    }


    internal static bool RenameFile(string path, string newName)
    {
        try { FileSystem.RenameFile(path, newName); return true; }
        catch (Exception ex) { HandleException(ex); return false; }
    }


    internal static bool DeleteFile(string path, bool toRecycleBin)
    {
        try
        {
            if (toRecycleBin) { FileSystem.DeleteFile(path, UIOption.AllDialogs, RecycleOption.SendToRecycleBin); }
            else { FileSystem.DeleteFile(path, UIOption.AllDialogs, RecycleOption.DeletePermanently); }

            return true;
        }
        catch (Exception ex) { HandleException(ex); return false; }
    }


    internal static string ReadAllText(string path, Encoding encoding)
    {
        // Returns null instead of throwing when the exception is one of the types HandleException
        // reports.
        try { string text = FileSystem.ReadAllText(path, encoding); return text; }
        catch (Exception ex) { HandleException(ex); return null; }
    }


    internal static bool WriteAllText(string path, string text, bool append, Encoding encoding)
    {
        try { FileSystem.WriteAllText(path, text, append, encoding); return true; }
        catch (Exception ex) { HandleException(ex); return false; }

    }


    /// <summary>
    /// Types are compared exactly rather than with is, so a subclass of a listed type that is not
    /// itself named here is rethrown, not reported. Cancel is checked first and returns before any
    /// message is shown, so to callers a cancelled dialog looks like a plain false or null result.
    /// </summary>
    private static void HandleException(Exception exception)
    {
        bool report = false;
        Type type = exception.GetType();

        if (type == typeof(OperationCanceledException))
        {
            return;
        }
        if (type == typeof(System.ArgumentException)) { report = true; }
        if (type == typeof(System.ArgumentNullException)) { report = true; }
        if (type == typeof(System.IO.DirectoryNotFoundException)) { report = true; }
        if (type == typeof(System.IO.FileNotFoundException)) { report = true; }
        if (type == typeof(System.IO.IOException)) { report = true; }
        if (type == typeof(System.NotSupportedException)) { report = true; }
        if (type == typeof(System.OutOfMemoryException)) { report = true; }
        if (type == typeof(System.IO.PathTooLongException)) { report = true; }
        if (type == typeof(System.UnauthorizedAccessException)) { report = true; }

        // Only reported exceptions reach ShowError, and the caller then receives false or null.
        if (report)
        {
            string message = exception.Message;
            ErrorReporter.ShowError(message);
            return;
        }
        throw exception;

    }
}
