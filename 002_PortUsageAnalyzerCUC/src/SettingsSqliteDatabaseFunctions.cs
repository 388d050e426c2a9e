using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using Calranex.Utility;
using Calranex.Unity.Connection;
using System.Data.SQLite;

namespace PortUsageAnalyzer_CUC
{
    /// <summary>
    /// Holds the one connection to the local working database PortUsageAnalyzer_CUC.db3 beside the
    /// executable, opened once at the program's start. The workers call from pool threads, so
    /// every use of the shared connection is taken under ConnectionLock.
    /// </summary>
    static class SettingsSqliteDatabaseFunctions
    {
        private static SQLiteConnection _connection;
        private static readonly object ConnectionLock = new object();

        #region SettingsSqliteDatabaseFunctions Methods
        //Connect to the local working database
        internal static bool ConnectToSqliteDb()
        {
            Logger.Log("[debug] Entering ConnectToSqliteDb on SettingsSqliteDatabaseFunctions page.", true, true, false, true, false, false, false);

            lock (ConnectionLock)
            {
                #region Create Connection Object if Necessary
                if (_connection == null)
                {
                    try
                    {
                        _connection = new SQLiteConnection();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("(error) connecting to SQLite database in SettingsSqliteDatabaseFunctions:" + ex, true, true, false, false, false, false, false);

                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        return false;
                    }
                }
                #endregion

                #region If the database is already open then do nothing
                if (_connection.State == ConnectionState.Open)
                {
                    return true;
                }
                #endregion

                // The base directory is the executable's folder (and the test assembly's folder under
                // a test runner). FailIfMissing keeps SQLite from creating an empty file without the
                // tables.
                _connection.ConnectionString = string.Format(@"Data Source={0};FailIfMissing=True;", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PortUsageAnalyzer_CUC.db3"));
                try
                {
                    _connection.Open();
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) Failed to open local working Sqlite file in ConnectToSqliteDb on SettingsSqliteDatabaseFunctions.cs:" + ex.Message, true, true, false, false, false, false, false);
                    _connection.Close();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs a query with positional "?" parameters bound in order, as RawServerDataFunctions
        /// binds them. The returned table is always non-null and is empty on failure.
        /// </summary>
        internal static DbFetchResultSqlLite FillDataTable(string pSqlQuery, out DataTable pDataTable, params object[] pParams)
        {
            Logger.Log("[debug] Entering FillDataTable on SettingsSqliteDatabaseFunctions page.", true, true, false, true, false, false, false);

            var fetchResult = new DbFetchResultSqlLite { Successful = false };

            pDataTable = new DataTable();

            lock (ConnectionLock)
            {
                #region Check if connected to db
                if (_connection == null || _connection.State != ConnectionState.Open)
                {
                    fetchResult.ErrorDetails = "Connection is not open to SQLite database in FillDataTable on SettingsSqliteDatabaseFunctions.cs";
                    return fetchResult;
                }
                #endregion

                fetchResult.SQLQuery = pSqlQuery;

                try
                {
                    using (var command = new SQLiteCommand(_connection) { CommandText = pSqlQuery })
                    {
                        foreach (Object parameter in pParams)
                        {
                            var dbParameter = new SQLiteParameter(@"", DbType.String) { Value = parameter };

                            command.Parameters.Add(dbParameter);
                        }

                        //Execute reader
                        var dataReader = command.ExecuteReader();

                        pDataTable.Load(dataReader);
                        dataReader.Close();

                        fetchResult.Successful = true;
                    }
                }
                catch (Exception ex)
                {
                    fetchResult.ErrorDetails = "Failed executing SQL in FillDataTable:" + ex.Message;
                }
            }

            return fetchResult;
        }

        /// <summary>
        /// Same binding rules as FillDataTable: positional "?" parameters, all bound as text.
        /// </summary>
        internal static DbFetchResultSqlLite ExecuteNonQuery(string pSql, params object[] pParams)
        {
            Logger.Log("[debug] Entering ExecuteNonQuery on SettingsSqliteDatabaseFunctions page.", true, true, false, true, false, false, false);

            var fetchResult = new DbFetchResultSqlLite { Successful = false };

            lock (ConnectionLock)
            {
                if (_connection == null || _connection.State != ConnectionState.Open)
                {
                    fetchResult.ErrorDetails = "Connection is not open to SQLite database in ExecuteNonQuery on SettingsSqliteDatabaseFunctions.cs";
                    return fetchResult;
                }

                fetchResult.SQLQuery = pSql;

                try
                {
                    using (var command = new SQLiteCommand(_connection) { CommandText = pSql })
                    {
                        // Add the parameters
                        foreach (Object parameter in pParams)
                        {
                            var dbParameter = new SQLiteParameter(@"", DbType.String) { Value = parameter };

                            command.Parameters.Add(dbParameter);
                        }
                        command.ExecuteNonQuery();

                        fetchResult.Successful = true;
                    }
                }
                catch (Exception ex)
                {
                    fetchResult.ErrorDetails = "Failed executing SQL:" + ex.Message;
                }
            }

            return fetchResult;
        }

        /// <summary>
        /// Returns the first column of the first row as an int. Errors are thrown to the caller,
        /// which logs them.
        /// </summary>
        internal static int GetCount(string pSql)
        {
            Logger.Log("[debug] Entering GetCount on SettingsSqliteDatabaseFunctions page.", true, true, false, true, false, false, false);

            lock (ConnectionLock)
            {
                using (var command = new SQLiteCommand(_connection) { CommandText = pSql })
                {
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
        }
        #endregion
    }
}
