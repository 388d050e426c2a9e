/*
 * Holds the application's shared state in static fields that any class can read and write:
 * connection objects, two lists of table and view names, the raw-data folder path, peak line
 * counts and a cancellation flag. It also has an exit routine that can ask the user to confirm
 * before it stops the logger and releases the database connection. A helper opens the bundled help
 * page.
 */
using Calranex.Unity.Connection;
using Calranex.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PortUsageAnalyzer_CUC
{
  public class GlobalItems
  {
    internal static ConnectionServer CurrentConnectionServer = new ConnectionServer();
    /// <summary>
    /// Static initializers run in the order they appear, so CurrentConnectionServer must stay
    /// declared above this line; otherwise reading its PrimaryLocationObjectId would throw a
    /// NullReferenceException.
    /// </summary>
    internal static ConnectionServer OConnectToReportDb = new ConnectionServer(CurrentConnectionServer.PrimaryLocationObjectId);
    internal static RawServerDataFunctions PubdbConnection;
    internal static RawServerDataFunctions SubdbConnection;
    private static readonly object CancelLock = new object();
    internal static string PubServerName;
    internal static string[] OSqLiteTables = new string[5]
    {
      "RawPortData",
      "PORTAVAILABILITY",
      "CALLDISTRIBUTION",
      "PORTTIMEUSAGE",
      "CallTraffic"
    };
    internal static string[] ORawServerDataDbTables = new string[4]
    {
      "vw_CallActivity",
      "vw_PortActivity",
      "vw_MediaPort",
      "vw_MediaPortGroup"
    };
    /// <summary>
    /// The trailing backslash lets callers append a file name directly.
    /// </summary>
    internal static string RawServerDataFileLocation = Path.GetDirectoryName(Application.ExecutablePath) + "\\RawSeverData\\";
    private static bool _userCancelationRequested;
    internal static bool IsLoadDataFromBackup = false;
    internal static List<PortIdNameCollection> LPortIdNameCollection;
    internal static int MaxLinesAvailableToTakeCalls = 0;
    internal static int MaxLinesInUse = 0;
    internal static int MaxLinesTotal = 0;

    /// <summary>
    /// The getter and setter both lock CancelLock, so a value written on one thread is read
    /// consistently on another.
    /// </summary>
    internal static bool UserCancelationRequested
    {
      get
      {
        lock (CancelLock)
          return _userCancelationRequested;
      }
      set
      {
        lock (CancelLock)
          _userCancelationRequested = value;
      }
    }

    /// <summary>
    /// If the user answers No, the method returns and nothing is released. Otherwise logging stops,
    /// the connection is closed and disposed if one exists, and Environment.Exit ends the process
    /// with code 0.
    /// </summary>
    internal static void FinalExit(bool pAskToExit)
    {
      if (pAskToExit && MessageBox.Show("Are you sure you want to exit?", "Exit application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        return;
      Logger.StopLogging();
      if (CurrentConnectionServer.CxnDbConnection != null)
      {
        CurrentConnectionServer.CxnDbConnection.Close();
        CurrentConnectionServer.CxnDbConnection.Dispose();
      }
      Environment.Exit(0);
    }

    internal static void OpenHelpFile()
    {
      string fullPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Help\\PortUsageAnalyzer_CUC.htm";
      if (File.Exists(fullPath))
      {
        try
        {
          Process.Start(fullPath);
        }
        catch (FileNotFoundException)
        {
          MessageBox.Show("Error launching help file, file not found: " + fullPath);
        }
        catch (ObjectDisposedException ex)
        {
          MessageBox.Show("Error launching help file, object disposed: " + ex.Message);
        }
        catch (Win32Exception ex)
        {
          MessageBox.Show("Error launching help file, Win32Exception: " + ex.Message);
        }
        catch (Exception ex)
        {
          MessageBox.Show("Error launching help file: " + ex.Message);
        }
      }
      else
      {
        MessageBox.Show("Help file not found under install directory");
      }
    }
  }
}
