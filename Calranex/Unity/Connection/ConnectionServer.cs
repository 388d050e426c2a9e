/*
 * Holds one login to a Connection server's Informix database and the state that goes with it.
 * LoginDatabaseBlocking opens an IfxConnection, resolves the server's IPv4 address, reads the
 * version and, unless one was given to the constructor, the primary location's object id. Only
 * then does it store the connection, a ConnectionAdoNetDatabaseFunctions built on it and these
 * values in the public properties. ChangeActiveDatabase and IsConnectionVersionAtLeast work on
 * that stored state, so they give useful results only after a successful login. Failures are
 * recorded in DatabaseLastError and DatabaseConnectionStatus and logged, and Dispose releases the
 * helper and the connection.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using Calranex.Utility;
using IBM.Data.Informix;

namespace Calranex.Unity.Connection
{
    /// <summary>
    /// The constructor, the start of each login and Dispose set Disconnected; Failed is set only by
    /// a login that did not complete.
    /// </summary>
    public enum ConnectionStatus
    {
        Disconnected,
        Connected,
        Failed
    }

    /// <summary>
    /// One login to the Connection server's database CUCXNDB over an IfxConnection.
    /// </summary>
    public class ConnectionServer : IDisposable
    {
        #region constants

        /// <summary>
        /// The port is used when the caller passes an empty one; the database name is the same for
        /// every login.
        /// </summary>
        private const string DefaultServicePort = "9088";
        private const string DefaultDatabaseName = "CUCXNDB";

        #endregion

        #region External Properties

        public IfxConnection CxnDbConnection { get; private set; }
        public ConnectionAdoNetDatabaseFunctions DatabaseFunctions { get; private set; }
        public ConnectionStatus DatabaseConnectionStatus { get; private set; }
        /// <summary>
        /// Empty after construction and at the start of each login; otherwise it holds the text of
        /// the last failure from a login or a database change.
        /// </summary>
        public string DatabaseLastError { get; private set; }
        public string DatabaseServerName { get; private set; }
        public string DatabaseServerIpAddress { get; private set; }
        public string DatabaseLoginName { get; private set; }
        public string DatabaseLoginPassword { get; private set; }
        public string UnityVersionString { get; private set; }
        public string PrimaryLocationObjectId { get; private set; }

        #endregion

        //constructors
        public ConnectionServer() : this("")
        {
        }

        /// <summary>
        /// A given primary location is kept, so the login does not read it from the server.
        /// </summary>
        public ConnectionServer(string pPrimaryLocationObjectId)
        {
            // A null id is stored as empty, which the login treats as a request to read the
            // primary location from the server.
            PrimaryLocationObjectId = pPrimaryLocationObjectId ?? "";
            DatabaseConnectionStatus = ConnectionStatus.Disconnected;
            DatabaseLastError = "";
        }

        /// <summary>
        /// Logs into CUCXNDB on the server. pServicePort and pInformixServerName replace the default
        /// port 9088 and the server name in the connection string when not empty.
        /// </summary>
        public bool LoginDatabaseBlocking(string pLoginName, string pPassword, string pServerName, string pServicePort, string pInformixServerName)
        {
            // Marked debug-only, so this line is written only while Logger.DebugMode is on.
            Logger.Log("[debug] Entering LoginDatabaseBlocking on ConnectionServer, server=" + pServerName, true, false, false, true);
            DatabaseLastError = "";
            // Reset first so a failed attempt never keeps the Connected status of an earlier
            // login.
            DatabaseConnectionStatus = ConnectionStatus.Disconnected;

            // Declared outside the try so that the catch can dispose a connection that opened
            // before a later step threw.
            IfxConnection connection = null;
            try
            {
                // With server "srv1", an empty port and an empty Informix name, this gives
                // Host=srv1;Server=srv1;Service=9088;Protocol=onsoctcp;Database=CUCXNDB followed
                // by the UID and PWD.
                string connectionString = string.Format("Host={0};Server={1};Service={2};Protocol=onsoctcp;Database={3};UID={4};PWD={5}",
                    pServerName, string.IsNullOrEmpty(pInformixServerName) ? pServerName : pInformixServerName,
                    string.IsNullOrEmpty(pServicePort) ? DefaultServicePort : pServicePort, DefaultDatabaseName, pLoginName, pPassword);
                connection = new IfxConnection(connectionString);
                connection.Open();

                string ipAddress = "";
                // Takes the first IPv4 address in resolver order; a lookup error throws and is
                // reported by the catch below.
                foreach (IPAddress address in Dns.GetHostAddresses(pServerName))
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipAddress = address.ToString();
                        break;
                    }
                }
                if (ipAddress.Length == 0)
                {
                    // Reached when the name resolves only to non-IPv4 addresses; LoginFailed
                    // disposes the already open connection.
                    return LoginFailed("no IPv4 address found for server " + pServerName, connection);
                }

                var databaseFunctions = new ConnectionAdoNetDatabaseFunctions(connection, pLoginName, null, pServerName);
                // The helper gets the constructor's id here, and the server's id below if none was
                // given.
                databaseFunctions.PrimaryLocationObjectId = PrimaryLocationObjectId;

                DataTable versionTable;
                DbFetchResult result = databaseFunctions.FillDataTableBlocking("SELECT FIRST 1 Version FROM vw_version", out versionTable, true);
                if (!result.Successful)
                {
                    return LoginFailed("reading version from server " + pServerName + ": " + result.ErrorDetails, connection);
                }
                // An empty result makes Rows[0] throw, and the catch then reports it as a
                // connection failure.
                string versionString = versionTable.Rows[0][0].ToString();

                string primaryLocationObjectId = PrimaryLocationObjectId;
                if (string.IsNullOrEmpty(primaryLocationObjectId))
                {
                    DataTable locationTable;
                    result = databaseFunctions.FillDataTableBlocking("SELECT FIRST 1 ObjectId FROM vw_location WHERE IsPrimary=1", out locationTable, true);
                    if (!result.Successful)
                    {
                        return LoginFailed("reading primary location from server " + pServerName + ": " + result.ErrorDetails, connection);
                    }
                    primaryLocationObjectId = locationTable.Rows[0][0].ToString();
                    databaseFunctions.PrimaryLocationObjectId = primaryLocationObjectId;
                }

                // Every property is assigned only after all steps succeeded, so a failed login
                // leaves the values of an earlier login unchanged, apart from the status and the
                // error.
                CxnDbConnection = connection;
                DatabaseFunctions = databaseFunctions;
                DatabaseServerName = pServerName;
                DatabaseServerIpAddress = ipAddress;
                DatabaseLoginName = pLoginName;
                DatabaseLoginPassword = pPassword;
                UnityVersionString = versionString;
                PrimaryLocationObjectId = primaryLocationObjectId;
                DatabaseConnectionStatus = ConnectionStatus.Connected;
            }
            catch (Exception ex)
            {
                return LoginFailed("connecting to server " + pServerName + ": " + ex.Message, connection);
            }

            Logger.Log("Connected to server " + DatabaseServerName + " (" + DatabaseServerIpAddress + ") version " + UnityVersionString);
            return true;
        }

        /// <summary>
        /// Moves the open connection to another database on the same server, e.g. UNITYRPTDB.
        /// </summary>
        public bool ChangeActiveDatabase(string pDatabaseName)
        {
            if (CxnDbConnection == null || CxnDbConnection.State != ConnectionState.Open)
            {
                DatabaseLastError = "no open connection to change to database " + pDatabaseName;
                Logger.Log("(error) " + DatabaseLastError + " in ChangeActiveDatabase on ConnectionServer");
                return false;
            }

            try
            {
                // A failure is reported through the return value and DatabaseLastError;
                // DatabaseConnectionStatus is not changed here.
                CxnDbConnection.ChangeDatabase(pDatabaseName);
            }
            catch (Exception ex)
            {
                DatabaseLastError = "changing to database " + pDatabaseName + " on server " + DatabaseServerName + ": " + ex.Message;
                Logger.Log("(error) " + DatabaseLastError + " in ChangeActiveDatabase on ConnectionServer");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares UnityVersionString (e.g. "12.5.1.10000-1") part by part; missing parts count
        /// as 0 and a version that cannot be parsed returns false.
        /// </summary>
        public bool IsConnectionVersionAtLeast(int pMajor, int pMinor, int pMaintenance, int pBuild, int pPatch)
        {
            if (string.IsNullOrEmpty(UnityVersionString))
            {
                return false;
            }

            // Splitting on both '.' and '-' turns "12.5.1.10000-1" into the five parts 12, 5, 1,
            // 10000 and 1.
            string[] versionParts = UnityVersionString.Split('.', '-');
            int[] wantedParts = { pMajor, pMinor, pMaintenance, pBuild, pPatch };
            // Compares from left to right and stops at the first part that differs: 12.5.1.10000-1
            // against (12, 5, 2, 0, 0) differs at the third part, and 1 < 2 gives false; parts
            // after the fifth are never read.
            for (int i = 0; i < wantedParts.Length; i++)
            {
                int versionPart = 0;
                // An empty or non-numeric part inside the string, such as the middle one in
                // "12..5", makes the result false rather than counting as 0.
                if (i < versionParts.Length && !int.TryParse(versionParts[i].Trim(), out versionPart))
                {
                    Logger.Log("(warning) unable to parse Connection version string: " + UnityVersionString);
                    return false;
                }
                if (versionPart != wantedParts[i])
                {
                    return versionPart > wantedParts[i];
                }
            }
            // All five parts are equal, so the version is exactly the wanted one, which counts as
            // at least.
            return true;
        }

        public void Dispose()
        {
            // The helper is released before the connection it was built on.
            if (DatabaseFunctions != null)
            {
                DatabaseFunctions.Dispose();
                DatabaseFunctions = null;
            }
            if (CxnDbConnection != null)
            {
                CxnDbConnection.Dispose();
            }
            DatabaseConnectionStatus = ConnectionStatus.Disconnected;
        }

        /// <summary>
        /// Shared failure path of the login: it records and logs the error, then disposes the
        /// connection opened for this attempt, which was never stored in CxnDbConnection.
        /// </summary>
        private bool LoginFailed(string pError, IfxConnection pConnection)
        {
            DatabaseLastError = pError;
            DatabaseConnectionStatus = ConnectionStatus.Failed;
            Logger.Log("(error) " + pError + " in LoginDatabaseBlocking on ConnectionServer");
            if (pConnection != null)
            {
                pConnection.Dispose();
            }
            return false;
        }
    }
}
