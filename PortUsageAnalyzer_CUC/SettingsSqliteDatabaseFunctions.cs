using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Calranex.Utility;

namespace PortUsageAnalyzer_CUC
{
    /// <summary>
    /// The local working database PortUsageAnalyzer_CUC.db3 beside the executable, opened once at
    /// the program's start and reached through one RawServerDataFunctions. The workers call from
    /// pool threads, so every use of the shared connection is taken under ConnectionLock.
    /// </summary>
    static class SettingsSqliteDatabaseFunctions
    {
        private static readonly RawServerDataFunctions Database = new RawServerDataFunctions();
        private static readonly object ConnectionLock = new object();

        #region SettingsSqliteDatabaseFunctions Methods
        //Connect to the local working database; a missing file is not created, as it would lack the tables
        internal static bool ConnectToSqliteDb()
        {
            string dbFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PortUsageAnalyzer_CUC.db3");
            if (!File.Exists(dbFile))
            {
                Logger.Log("(error) local working Sqlite file not found in ConnectToSqliteDb on SettingsSqliteDatabaseFunctions.cs: " + dbFile, true, true, false, false, false, false, false);
                return false;
            }
            lock (ConnectionLock)
            {
                return Database.ConnectToSqliteDb(dbFile);
            }
        }

        internal static DbFetchResultSqlLite FillDataTable(string pSqlQuery, out DataTable pDataTable, params object[] pParams)
        {
            lock (ConnectionLock)
            {
                return Database.FillDataTable(pSqlQuery, out pDataTable, pParams);
            }
        }

        internal static DbFetchResultSqlLite ExecuteNonQuery(string pSql, params object[] pParams)
        {
            lock (ConnectionLock)
            {
                return Database.ExecuteNonQuery(pSql, pParams);
            }
        }

        /// <summary>
        /// Returns the first column of the first row as an int. Errors are thrown to the caller,
        /// which logs them.
        /// </summary>
        internal static int GetCount(string pSql)
        {
            DataTable table;
            DbFetchResultSqlLite result = FillDataTable(pSql, out table);
            if (!result.Successful)
            {
                throw new InvalidOperationException(result.ErrorDetails);
            }
            return Convert.ToInt32(table.Rows[0][0]);
        }
        #endregion
    }
}
