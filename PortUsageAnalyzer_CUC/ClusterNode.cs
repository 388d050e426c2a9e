/*
 * Wraps one Connection server node. It keeps the node's main database connection and a second
 * login switched to the UNITYRPTDB report database, stored in ReportDb. The first constructor
 * starts from an already connected ConnectionServer, copies its login details, reads this node's
 * cluster identity from vw_vmsserver by IP address, then opens the report connection. The second
 * constructor takes the cluster details and credentials as given, logs into a new ConnectionServer
 * and then opens the report connection. Either constructor throws if a step fails, and Dispose
 * releases the main connection and every report connection.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using Calranex.Unity.Connection;
using Calranex.Utility;

namespace PortUsageAnalyzer_CUC {
    #region ClusterNode

    public class ClusterNode {
        #region Public Properties

        public ConnectionServer ConnectionServer { get; private set; }
        /// <summary>
        /// Filled by ConnectToReportDb under the single key "ReportDB"; each constructor calls it
        /// once, and Dispose disposes every value held here.
        /// </summary>
        public ConcurrentDictionary<string, ConnectionServer> ReportDb = new ConcurrentDictionary<string, ConnectionServer>();

        public string ServerName { get; private set; }
        public string LoginName { get; set; }
        public string Password { get; set; }

        public string ServerIpAddress { get; private set; }
        public string ClusterObjectId { get; private set; }
        public string ClusterMemberId { get; private set; }
        public string ClusterState { get; private set; }

        #endregion

        #region Constructors

        internal ClusterNode(ConnectionServer pConnectionServer) {
            Logger.Log("[debug] Entering ClusterNode on ClusterNode.cs.", true, false, false, true);
            if (pConnectionServer == null) {
                throw new ArgumentException("Invalid Conenction server object passed to ClusterNode constructor");
            }

            // Must be assigned before either helper runs, since ConstructClusterList reads its
            // version and IP address and ConnectToReportDb copies its login and server name.
            ConnectionServer = pConnectionServer;
            ServerName = pConnectionServer.DatabaseServerName;
            LoginName = pConnectionServer.DatabaseLoginName; //store login information in case we need to remote login to other cluster nodes.
            Password = pConnectionServer.DatabaseLoginPassword;
            ServerIpAddress = pConnectionServer.DatabaseServerIpAddress;

            // Both helpers report failure by returning false, and the constructor turns that into
            // an exception, so no partly built node is handed back.
            if (!ConstructClusterList()) {
                throw new Exception("(error) while creating cluster list in ClusterNode on ClusterNode.cs. Please view log file for more details.");
            }

            if (!ConnectToReportDb()) {
                throw new Exception("(error) while connecting to Connection server " + ServerName + ". Please view log file for more details.");
            }
        }

        /// <summary>
        /// Unlike the first constructor, it skips the cluster lookup and trusts the supplied object
        /// id, member id and state as they are.
        /// </summary>
        internal ClusterNode(string pClusterObjectId, string pClusterMemberId, string pClusterState, string pServerName, string pIpAddress, string pLoginName, string pPassword) {
            ConnectionServer = new ConnectionServer();
            ClusterObjectId = pClusterObjectId;
            ClusterMemberId = pClusterMemberId;
            ClusterState = pClusterState;
            ServerName = pServerName;
            ServerIpAddress = pIpAddress;
            LoginName = pLoginName;
            Password = pPassword;

            //login to remote Connection server.
            if (!ConnectionServer.LoginDatabaseBlocking(LoginName, Password, ServerName, "", "")) {
                throw new Exception("(error) while connecting to remote Connection server: " + ServerName);
            }

            // Runs only after the login above succeeds, because ConnectToReportDb needs a
            // connected ConnectionServer and takes its credentials and server name from it.
            if (!ConnectToReportDb()) {
                throw new Exception("(error) while connection to report database onto remote Connection server: " + ServerName);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Closes the main database connection before disposing the server object, then disposes
        /// the report connections in ReportDb.
        /// </summary>
        public void Dispose() {
            Logger.Log("** Starting dispose of cluster node for server=" + ServerName, true, true);

            if (ConnectionServer != null) {
                ConnectionServer.CxnDbConnection.Close();
                ConnectionServer.CxnDbConnection.Dispose();
                ConnectionServer.Dispose();
            }
            // Report connections are disposed here even when ConnectionServer is null, since this
            // loop sits outside that check.
            foreach (ConnectionServer reportServer in ReportDb.Values) {
                reportServer.Dispose();
            }

            Logger.Log("** Finished dispose of cluster node for server=" + ServerName, true, true);
        }

        #endregion

        #region Private Methods

        private bool ConstructClusterList() {
            Logger.Log("[debug] Entering ConstructNeighborsList on ClusterNode.cs.", true, false, false, true);
            DataTable myDt;

            // For versions before 7.1 the node is treated as standalone: empty object id, member
            // id "0", state "1". It returns true without querying, so the constructor carries on.
            if (!ConnectionServer.IsConnectionVersionAtLeast(7, 1, 0, 0, 0)) {
                ClusterObjectId = "";
                ClusterMemberId = "0";
                ClusterState = "1";
                Logger.Log(
                    "(warning) the Connection version is prior to 7.1 so data is only pulled from the server connected to - there is no cluster awareness for Port Usage Analyzer for versions of Connection earlier than this.",
                    true, true);
                return true;
            }


            //Query server table for the cluster details of this node
            var queryResult = ConnectionServer.DatabaseFunctions.FillDataTableBlocking(
                "Select ObjectId, ClusterMemberId, ClusterState, HostName, IpAddress from vw_vmsserver where IpAddress =?",
                out myDt, false, new object[] {ConnectionServer.DatabaseServerIpAddress});
            // Logs the query and error detail at debug level, plus a general error line, then
            // returns false, which makes the calling constructor throw.
            if (!queryResult.Successful) {
                var error = String.Format("[debug] Constructing cluster list. Query={0}\nError={1}", queryResult.SqlQuery, queryResult.ErrorDetails);
                Logger.Log(error, true, false, false, true);
                Logger.Log("(error) fetching cluster details in ConstructClusterList in ClusterNode.cs:" + queryResult, true, true);
                return false;
            }

            // The cluster fields are set only when exactly one row matches the IP address. With
            // zero or several matches they stay unset (null), yet the method still returns true.
            if (myDt.Rows.Count == 1) {
                var myDataRow = myDt.Rows[0];

                ClusterObjectId = myDataRow["ObjectId"].ToString();
                ClusterMemberId = myDataRow["ClusterMemberId"].ToString();
                ClusterState = myDataRow["ClusterState"].ToString();
            }

            return true;
        }

        private bool ConnectToReportDb() {
            Logger.Log("[debug] Entering ConnectToReportDB on ClusterNode.cs.", true, false, false, true);

            // Unlike the checks that return false, this throws at once. Its message names the
            // constructor because both constructors are its only callers.
            if (ConnectionServer == null || ConnectionServer.DatabaseConnectionStatus != ConnectionStatus.Connected) {
                throw new Exception("Invalid Conenction server object passed to ClusterNode constructor.");
            }

            // The report connection is a separate ConnectionServer built with the main server's
            // primary location id, so switching databases below leaves the main connection on its
            // own database.
            var reportServer = new ConnectionServer(ConnectionServer.PrimaryLocationObjectId);

            //log into report db using info found when creating cluster member
            if (!reportServer.LoginDatabaseBlocking(ConnectionServer.DatabaseLoginName, ConnectionServer.DatabaseLoginPassword, ConnectionServer.DatabaseServerName, "", "")) {
                Logger.Log("(error) while connecting to Connection server " + ConnectionServer.DatabaseServerName + ". " + reportServer.DatabaseLastError, true, true);
                return false;
            }

            //change database from CUCXNDB to UNITYRPTDB 
            if (!reportServer.ChangeActiveDatabase("UNITYRPTDB")) {
                Logger.Log("(error) while changing database to UNITYRPTDB in ConnectToReportDB on ClusterNode.cs. " + reportServer.DatabaseLastError, true, true);
                // Disposed here because it will not be added to ReportDb and nothing else holds
                // it.
                reportServer.Dispose();
                return false;
            }

            // Stored under the fixed key "ReportDB", the only key this class uses.
            ReportDb.TryAdd("ReportDB", reportServer);
            return true;
        }
        #endregion
    }

    #endregion
}
