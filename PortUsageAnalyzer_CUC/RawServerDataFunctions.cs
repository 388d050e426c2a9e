/*
 * Builds a local SQLite copy of port usage data from a Connection server. The expected order is
 * CreateCleanRawServerDb to replace the target file with a template, then ConnectToSqliteDb to
 * open the shared connection. Next, GetDataFromServer reads media ports, port groups, and port and
 * call activity into DataTables, and GenerateRawData inserts them and closes the connection.
 * FillDataTable, ExecuteNonQuery and DoesTableExist all use the one SQLiteConnection held in a
 * field, so they need a successful ConnectToSqliteDb first. Failures are logged and reported as
 * false or as an unsuccessful result object rather than thrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Calranex.Utility;
using Calranex.Unity.Connection;
using System.Data.SQLite;

namespace PortUsageAnalyzer_CUC
{
    class RawServerDataFunctions
    {
        /// <summary>
        /// Rebuilt from the file path on each open attempt and then handed to the connection.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Created on the first ConnectToSqliteDb call and reused by every later call, including
        /// after Close, because closing keeps the object and only changes its State.
        /// </summary>
        private SQLiteConnection _connection;

        #region RawServerDataFunctions Methods
        //Delete the existing raw server data file if it exists and copy in a clean one
        internal bool CreateCleanRawServerDb(string pRawServerDataFile)
        {
            // Returns false only when deleting the old file or copying the template throws. The
            // caller's path can lie outside RawServerDataFileLocation, which is created
            // regardless.
            Logger.Log("[debug] Entering IsRawServerDBExits on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            #region check for RawServerDataFolder Folder
            var folderPath = GlobalItems.RawServerDataFileLocation;

            if (!Directory.Exists(folderPath))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(folderPath);
            }
            #endregion
            var dbFilePath = pRawServerDataFile;

            #region remove if exiists and create file
            // The old file must be removed first because File.Copy without an overwrite flag
            // throws when the destination already exists.
            if (File.Exists(dbFilePath))
            {
                try
                {
                    File.Delete(dbFilePath);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while deleting sqlite database in OpenRawServerDataDB on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                    return false;
                }
            }

            // The template is looked up beside the running executable; when it is absent, no copy
            // is made and the method goes on to return true.
            if (File.Exists(Directory.GetParent(Application.ExecutablePath) + @"\RawServerData_clean.db3"))
            {
                try
                {
                    File.Copy(Directory.GetParent(Application.ExecutablePath) + @"\RawServerData_clean.db3", dbFilePath);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while creating new sqlite database in IsRawServerDBExits on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                    return false;
                }
            }
            #endregion
            return true;
        }

        //Connect to the local SQLite database
        internal bool ConnectToSqliteDb(string pSqliteDbFile)
        {
            // Returns true when the shared connection is open afterwards. Once it is open, the
            // connection is reused as is, so a pSqliteDbFile naming a different file is ignored
            // until CloseDatabase or GenerateRawData closes it.
            Logger.Log("[debug] Entering ConnectToSqliteDB on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            #region Create Connection Object if Necessary
            // The parameterless constructor builds an unconfigured connection; the file path is
            // supplied later through ConnectionString.
            if (_connection == null)
            {
                try
                {
                    _connection = new SQLiteConnection();
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) connecting to SQLite database in RawServerDataFunctions:" + ex, true, true, false, false, false, false, false);

                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    return false;
                }
            }
            #endregion

            #region If the database is already open then do nothing
            // Returns before ConnectionString is touched, so an open connection keeps the file it
            // already has.
            if (_connection.State == ConnectionState.Open)
            {
                return true;
            }
            #endregion

            // Example: a path of Raw.db3 yields "Data Source=Raw.db3;", with the path inserted
            // exactly as passed.
            _connectionString = string.Format(@"Data Source={0};", pSqliteDbFile);

            _connection.ConnectionString = _connectionString;
            try
            {
                // Only InvalidOperationException and SQLiteException are caught here; any other
                // exception type from Open propagates to the caller.
                _connection.Open();
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log("(error) Failed to open local settings Sqlite file in OpenRawServerDataDB on RawServerDataFunction.cs with an InvalidOperatonException:" + ex.Message, true, true, false, false, true, false, false);
                if (_connection != null)
                {
                    _connection.Close();
                }
                return false;
            }
            catch (SQLiteException ex)
            {
                Logger.Log("(error) Failed to open local settings Sqlite file in OpenRawServerDataDB on RawServerDataFunction.cs with an SQLiteException:" + ex.Message, true, true, false, false, true, false, false);

                //Close the database if the open failed
                if (_connection != null)
                {
                    _connection.Close();
                }
                return false;
            }
            return true;
        }

        public void CloseDatabase()
        {
            Logger.Log("[debug] Entering CloseDatabase on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            // Does nothing when no connection was ever created or it is already closed, so it can
            // be called more than once.
            if (_connection == null || (_connection.State != ConnectionState.Open))
            {
                return;
            }
            _connection.Close();
        }

        /// <summary>
        /// Runs a query with positional parameters and loads all returned rows into pDataTable.
        /// pDataTable is always replaced by a new table, so on failure the caller gets an empty
        /// table plus ErrorDetails. SQLQuery is recorded only after the open-connection check
        /// passes.
        /// </summary>
        public DbFetchResultSqlLite FillDataTable(string pSqlQuery, out DataTable pDataTable, params object[] pParams)
        {
            Logger.Log("[debug] Entering FillDataTable on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            var fetchResult = new DbFetchResultSqlLite { Successful = false };

            pDataTable = new DataTable();

            #region Check if connected to db
            // Reads _connection directly, so ConnectToSqliteDb must have created it before this
            // call.
            if (_connection.State != ConnectionState.Open)
            {
                fetchResult.ErrorDetails = "Connection is not open to SQLite database in FillDataTable";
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
                        // Each value is bound as an unnamed string parameter, filling the query's
                        // ? placeholders in list order. For example, a query ending "WHERE Name =
                        // ?" with one argument "Port1" binds Port1 to that placeholder.
                        var dbParameter = new SQLiteParameter(@"", DbType.String) { Value = parameter };

                        command.Parameters.Add(dbParameter);
                    }

                    //Execute reader
                    var dataReader = command.ExecuteReader();

                    // DataTable.Load reads the reader to the end and builds the columns from the
                    // result schema before the reader is closed.
                    pDataTable.Load(dataReader);
                    dataReader.Close();

                    fetchResult.Successful = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure in building, binding or running the command becomes ErrorDetails,
                // with Successful left false.
                fetchResult.ErrorDetails = "Failed executing SQL in FillDataTable:" + ex.Message;
            }

            return fetchResult;
        }



        //this function fetches port and activity data from the databases of the Connection server
        internal bool GetDataFromServer(ClusterNode oClusterNode, out DataTable dtMediaPort, out DataTable dtMediaPortGroup, out DataTable dtPortActivityData, out DataTable dtCallActivityData)
        {
            // Reads the two port tables from the node's main ConnectionServer and the two activity
            // views from its report database, stopping at the first exception or unsuccessful
            // result. Each out table starts as an empty DataTable so the out contract holds on
            // every early return, and tables after a failing one stay empty.
            dtMediaPort = new DataTable();
            dtMediaPortGroup = new DataTable();
            dtPortActivityData = new DataTable();
            dtCallActivityData = new DataTable();

            Logger.Log("[debug] Entering GetDataFromServer on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            DbFetchResult result;
            // These four column names are the ones GenerateRawData reads from each row, so a
            // change to this list needs a matching change there.
            string sql = "Select ObjectId, DisplayName, MediaPortGroupDisplayName, MediaPortGroupObjectId from vw_MediaPort";
            try
            {
                result = oClusterNode.ConnectionServer.DatabaseFunctions.FillDataTableBlocking(sql, out dtMediaPort, false);
            }
            catch (Exception ex)
            {
                Logger.Log("(error)while getting port data for Connection server in GetDataFromServer on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                return false;
            }

            // result.ToString() goes to the error log, while the query text and ErrorDetails go to
            // the debug log.
            if (!result.Successful)
            {
                Logger.Log("(error) fetching report database details for Connection server in GetDataFromServer on RawServerDataFunction.cs. Error: " + result.ToString(), true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading port data for Connection server in GetDataFromServer on RawServerDataFunction.cs. Query={0}\nError={1}", result.SqlQuery, result.ErrorDetails), true, true, false, true, false, false, false);
                return false;
            }

            sql = "Select ObjectId, DisplayName from vw_MediaPortGroup";
            try
            {
                result = oClusterNode.ConnectionServer.DatabaseFunctions.FillDataTableBlocking(sql, out dtMediaPortGroup, false);
            }
            catch (Exception ex)
            {
                Logger.Log("(error)while getting media port group data for Connection server in GetDataFromServer on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                return false;
            }

            if (!result.Successful)
            {
                Logger.Log("(error) fetching media port group data for Connection server in GetDataFromServer on RawServerDataFunction.cs. Error: " + result.ToString(), true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading media port group data for Connection server in GetDataFromServer on RawServerDataFunction.cs. Query={0}\nError={1}", result.SqlQuery, result.ErrorDetails), true, true, false, true, false, false, false);
                return false;
            }

            ConnectionServer connectionServer;
            try
            {
                // TryGetValue leaves connectionServer null when ReportDb has no "ReportDB" entry,
                // and the null check below turns that into a logged failure rather than an
                // exception.
                oClusterNode.ReportDb.TryGetValue("ReportDB", out connectionServer);
            }
            catch (Exception ex)
            {
                Logger.Log("(error) while getting report database details for Connection server in GetDataFromServer on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                return false;
            }

            if (connectionServer == null)
            {
                Logger.Log("(error) null returned fetching report database in RawServerDataFunctions.cs", true, true, false, false, false, false, false);
                return false;
            }

            // Select * keeps every view column, but GenerateRawData copies only CALLGUID,
            // CALLTYPE, CREATEDDATETIME, PHONENUMBER, PORTID, PORTSAVAILABLETOTAKECALLS and
            // PORTSINUSE, and each of these must be present in the result.
            sql = "Select * from vw_PortActivity";
            try
            {
                result = connectionServer.DatabaseFunctions.FillDataTableBlocking(sql, out dtPortActivityData, false);
            }
            catch (Exception ex)
            {
                Logger.Log("(error) while getting port activity data in GetDataFromServer on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                return false;
            }

            if (!result.Successful)
            {
                Logger.Log("(error) fetching port activity data in GetDataFromServer on RawServerDataFunction.cs. Error: " + result.ToString(), true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading port activity data in GetDataFromServer on RawServerDataFunction.cs. Query={0}\nError={1}", result.SqlQuery, result.ErrorDetails), true, true, false, true, false, false, false);
                return false;
            }

            // Only CallDuration, CallGUID and CreatedDateTime are later read from this view.
            sql = "Select * from vw_CallActivity";
            try
            {
                result = connectionServer.DatabaseFunctions.FillDataTableBlocking(sql, out dtCallActivityData, false);
            }
            catch (Exception ex)
            {
                Logger.Log("(error) while getting call activity data in GetDataFromServer on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                return false;
            }

            if (!result.Successful)
            {
                Logger.Log("(error) fetching call activity data in GetDataFromServer on RawServerDataFunction.cs. Error: " + result.ToString(), true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading call activity data in GetDataFromServer on RawServerDataFunction.cs. Query={0}\nError={1}", result.SqlQuery, result.ErrorDetails), true, true, false, true, false, false, false);
                return false;
            }
            return true;
        }

        //Write the fetched server data into the local raw data database
        internal bool GenerateRawData(string pServerName, string pIpAddress, string pVersion, DataTable dtMediaPort, DataTable dtMediaPortGroup, DataTable dtPortActivityData, DataTable dtCallActivityData)
        {
            // Inserts one Server row, then every row of the four tables in a fixed order, stopping
            // at the first exception or unsuccessful insert. Each insert runs as its own
            // statement, so rows written before a failure remain in the file. The connection is
            // closed only after all inserts succeed.
            Logger.Log("[debug] Entering GenerateRawData on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            DbFetchResultSqlLite fetchResult;

            #region Insert the server details in the Server table
            var sql = "INSERT INTO Server (Name, IPAddress, Version) Values (?,?,?)";
            try
            {
                fetchResult = ExecuteNonQuery(sql, pServerName, pIpAddress, pVersion);
            }
            catch (Exception ex)
            {
                Logger.Log("(error) while adding server data into Server table in GenerateRawData on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                return false;
            }

            if (!fetchResult.Successful)
            {
                Logger.Log("(error) while inserting server data into Server table in GenerateRawData on RawServerDataFunction.cs. Error: " + fetchResult.ErrorDetails, true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Inserting server data into Server table in GenerateRawData on RawServerDataFunction.cs. Query={0}\nError={1}", fetchResult.SQLQuery, fetchResult.ErrorDetails), true, true, false, true, false, false, false);
                return false;
            }
            #endregion

            #region Insert records into vw_MediaPort table
            sql = "INSERT INTO vw_MediaPort (ObjectId, DisplayName, MediaPortGroupDisplayName, MediaPortGroupObjectId) Values (?,?,?,?)";
            // An empty table inserts nothing, and the method moves on to the next table.
            foreach (DataRow row in dtMediaPort.Rows)
            {
                try
                {
                    // Values pass through ToString(), and DBNull.ToString() gives an empty string,
                    // so missing server values are stored as empty text rather than NULL.
                    fetchResult = ExecuteNonQuery(sql, row["ObjectId"].ToString(), row["DisplayName"].ToString(), row["MediaPortGroupDisplayName"].ToString(), row["MediaPortGroupObjectId"].ToString());
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while adding media port data into vw_MediaPort table in GenerateRawData on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                    return false;
                }

                if (!fetchResult.Successful)
                {
                    Logger.Log("(error) while inserting media port data into vw_MediaPort table in GenerateRawData on RawServerDataFunction.cs. Error: " + fetchResult.ErrorDetails, true, true, false, false, true, false, false);
                    Logger.Log(string.Format("[debug] Inserting media port data into vw_MediaPort table in GenerateRawData on RawServerDataFunction.cs. Query={0}\nError={1}", fetchResult.SQLQuery, fetchResult.ErrorDetails), true, true, false, true, false, false, false);
                    return false;
                }
            }
            #endregion

            #region Insert records into vw_MediaPortGroup table
            sql = "INSERT INTO vw_MediaPortGroup (ObjectId, DisplayName) Values (?,?)";
            foreach (DataRow row in dtMediaPortGroup.Rows)
            {
                try
                {
                    fetchResult = ExecuteNonQuery(sql, row["ObjectId"].ToString(), row["DisplayName"].ToString());
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while adding medid port group data into vw_MediaPortGroup table in GenerateRawData on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                    return false;
                }

                if (!fetchResult.Successful)
                {
                    Logger.Log("(error) while inserting media port group data into vw_MediaPortGroup table in GenerateRawData on RawServerDataFunction.cs. Error: " + fetchResult.ErrorDetails, true, true, false, false, true, false, false);
                    Logger.Log(string.Format("[debug] Inserting media port group data into vw_MediaPortGroup table in GenerateRawData on RawServerDataFunction.cs. Query={0}\nError={1}", fetchResult.SQLQuery, fetchResult.ErrorDetails), true, true, false, true, false, false, false);
                    return false;
                }
            }
            #endregion

            #region Insert records into vw_PortActivity table
            sql = "INSERT INTO vw_PortActivity (CALLGUID, CALLTYPE, CREATEDDATETIME, PHONENUMBER, PORTID, PORTSAVAILABLETOTAKECALLS, PORTSINUSE) VALUES (?,?,?,?,?,?,?)";
            foreach (DataRow row in dtPortActivityData.Rows)
            {
                // Convert.ToDateTime accepts a DateTime value directly and parses a string value
                // using the current culture.
                DateTime createdDateTime = Convert.ToDateTime(row["CREATEDDATETIME"]);
                // The fixed pattern uses a four-digit year, zero-padded fields and a 24-hour
                // clock, so comparing these strings as text orders them by time. Seconds are kept
                // and any fraction of a second is dropped.
                string ConvertedDateTime = String.Format("{0:yyyy-MM-dd HH:mm:ss}", createdDateTime);
              
                try
                {
                    // The argument order must match the column list in the INSERT above, because
                    // the placeholders are positional.
                    fetchResult = ExecuteNonQuery(sql, row["CALLGUID"].ToString(), row["CALLTYPE"].ToString(), ConvertedDateTime , row["PHONENUMBER"].ToString(), row["PORTID"].ToString(), row["PORTSAVAILABLETOTAKECALLS"].ToString(), row["PORTSINUSE"].ToString());
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while adding port activity data into vw_PortActivity table in GenerateRawData on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                    return false;
                }

                if (!fetchResult.Successful)
                {
                    Logger.Log("(error) while inserting port activity data into vw_PortActivity table in GenerateRawData on RawServerDataFunction.cs. Error: " + fetchResult.ErrorDetails, true, true, false, false, true, false, false);
                    Logger.Log(string.Format("[debug] Inserting port activity data into vw_PortActivity table in GenerateRawData on RawServerDataFunction.cs. Query={0}\nError={1}", fetchResult.SQLQuery, fetchResult.ErrorDetails), true, true, false, true, false, false, false);
                    return false;
                }
            }
            #endregion

            #region Insert records into vw_CallActivity table
            sql = "INSERT INTO vw_CallActivity (CallDuration, CallGUID, CreatedDateTime) VALUES (?,?,?)";
            foreach (DataRow row in dtCallActivityData.Rows)
            {
                // String.Format applies the pattern only when the boxed value is a DateTime or
                // another formattable type; a plain string value is written unchanged.
                try
                {
                    // CreatedDateTime is stored in the same sortable form as port activity dates.
                    fetchResult = ExecuteNonQuery(sql, row["CallDuration"].ToString(), row["CallGUID"].ToString(), String.Format("{0:yyyy-MM-dd HH:mm:ss}", row["CreatedDateTime"]));
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while adding call activity data into vw_CallActivity table in GenerateRawData on RawServerDataFunction.cs. Error: " + ex.Message, true, true, false, false, true, false, false);
                    return false;
                }

                if (!fetchResult.Successful)
                {
                    Logger.Log("(error) while inserting call activity data into vw_CallActivity table in GenerateRawData on RawServerDataFunction.cs. Error: " + fetchResult.ErrorDetails, true, true, false, false, true, false, false);
                    Logger.Log(string.Format("[debug] Inserting call activity data into vw_CallActivity table in GenerateRawData on RawServerDataFunction.cs. Query={0}\nError={1}", fetchResult.SQLQuery, fetchResult.ErrorDetails), true, true, false, true, false, false, false);
                    return false;
                }
            }
            #endregion
            // After this close, any further FillDataTable or ExecuteNonQuery call needs
            // ConnectToSqliteDb again.
            if (_connection != null)
            {
                _connection.Close();
            }
            return true;
        }
        /// <summary>
        /// Runs one statement with positional string parameters and reports the outcome in a
        /// DbFetchResultSqlLite instead of throwing. The affected row count is discarded, so a
        /// statement that changes no rows still counts as Successful.
        /// </summary>
        internal DbFetchResultSqlLite ExecuteNonQuery(string pSql, params object[] pParams)
        {
            Logger.Log("[debug] Entering ExecuteNonQuery on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            var fetchResult = new DbFetchResultSqlLite { Successful = false };

            // A closed connection yields ErrorDetails without touching SQLite, and GenerateRawData
            // turns that into a logged false.
            if (_connection.State != ConnectionState.Open)
            {
                fetchResult.ErrorDetails = "Connection is not open to SQLite database in ExecuteNonQuery on RawServerDataFunctions.cs";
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
                        // Unnamed parameters are matched to ? placeholders by position. In the
                        // Server insert, for example, the name, IP address and version fill the
                        // three placeholders in that order.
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

            return fetchResult;
        }
        #endregion

        /// <summary>
        /// Returns true when at least one table or view has the given name, and false when the
        /// connection is not open or the query throws. The name is compared with SQLite's default
        /// case-sensitive text comparison.
        /// </summary>
        public bool DoesTableExist(string pTableName)
        {
            Logger.Log("[debug] Entering DoesTableExist on RawServerDataFunctions page.", true, true, false, true, false, false, false);

            if (_connection.State != ConnectionState.Open)
            {
                const string dbIsNotOpen = "(error) SQLite settings database is not open - DoesTableExists call aborted in SettingsSqliteDatabaseFunctions";
                Logger.Log(dbIsNotOpen, true, true, false, false, true, false, false);
                return false;
            }

            using (SQLiteCommand command = new SQLiteCommand())
            {
                command.Connection = _connection;
                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type IN ('table','view') AND name = ?";
                command.Parameters.Add(new SQLiteParameter(@"", DbType.String) { Value = pTableName });
                try
                {
                    // COUNT(*) is 0 for a missing name and 1 for a match, because a table and a
                    // view cannot share a name in sqlite_master.
                    return Convert.ToInt64(command.ExecuteScalar()) > 0;
                }
                catch
                {
                    // The bare catch turns any query error into false, so a false result does not
                    // tell a missing table apart from a failed check.
                    return false;
                }
            }
        }
    }
}
