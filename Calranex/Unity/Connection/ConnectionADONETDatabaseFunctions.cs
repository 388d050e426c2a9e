/*
 * Wraps one Informix connection for WinForms screens: parameterised queries returning one value, a
 * count, a reader, a DataSet or a DataTable; a text builder for "execute procedure" statements;
 * lookups of users, handlers and lists by name or extension; and combo-box helpers that keep an
 * object id behind each display name. Most methods that use the shared IfxCommand serialise on one
 * of two monitors and reopen a closed connection once. A procedure call runs StartNewCommand, then
 * AddCommandParam calls, then ExecuteProc or GetProcString on one thread, since StartNewCommand
 * keeps a monitor held until that last step. Background variants fill on a task behind a modal
 * splash screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calranex.Utility;
using IBM.Data.Informix;

namespace Calranex.Unity.Connection
{
    /// <summary>
    /// One instance holds one connection, one reusable command and one statement under
    /// construction. Every method that touches the command or the statement text relies on the two
    /// monitors declared below. Because the statement text is a single field, only one procedure
    /// can be assembled at a time per instance.
    /// </summary>
    public class ConnectionAdoNetDatabaseFunctions : IDisposable
    {
        /// <summary>
        /// Kinds of owner an extension can belong to. ExtensionExists picks one from the parent
        /// columns of a vw_DtmfaccessId row, and GetObjectDescription uses it to choose the view
        /// that describes the owner.
        /// </summary>
        public enum ObjectsTypesWithExtensions
        {
            User,
            Handler,
            PublicDistributionList,
            Contact,
            Location
        }

        /// <summary>
        /// Item type that FillComboBoxWithObjects places in combo boxes. The ComboBox shows
        /// ToString, which is the display name, while the object id stays hidden.
        /// GetIdFromCurrentComboBoxItem and the other combo helpers read the id back, and they
        /// ignore items of any other type.
        /// </summary>
        private class ConnectionObject
        {
            private string DisplayName { get; set; }

            public string ObjectId { get; private set; }

            public ConnectionObject(string pDisplayName, string pObjectId)
            {
                DisplayName = pDisplayName;
                ObjectId = pObjectId;
            }

            /// <summary>
            /// ComboBox renders items through ToString, so this is the text the user sees;
            /// GetComboBoxDisplayNameByItemId also returns it.
            /// </summary>
            public override string ToString()
            {
                return DisplayName;
            }
        }

        /// <summary>
        /// Timeout for Monitor.TryEnter on both lock objects. At 20000 ms, a method waits up to 20
        /// seconds for another thread, then logs and returns its failure value.
        /// </summary>
        private const int LockWaitTimeMs = 20000;

        #region constants

        /// <summary>
        /// Format used to write DateTime arguments into procedure statements as literals cast to
        /// datetime year to fraction. The format stops at whole seconds, so milliseconds of the
        /// value are dropped.
        /// </summary>
        public const string InformixDateFormatString = "yyyy-MM-dd HH:mm:ss";

        #endregion

        #region Private Variables
        /// <summary>
        /// Nesting counters for the two monitors. Each is raised after a successful enter and
        /// lowered after an exit. They only feed the "Monitor lock=" log lines and take no part in
        /// locking decisions.
        /// </summary>
        private int _lockCountProc;
        private int _lockCountCommand;
        /// <summary>
        /// Text of the procedure statement being assembled. StartNewCommand sets it to "execute
        /// procedure name ( ", each AddCommandParam appends "name=value,", and ExecuteProc or
        /// GetProcString replaces the last character with ")".
        /// </summary>
        private string _commandString;
        private readonly IfxConnection _iFxConnection;
        /// <summary>
        /// Single command reused by GetCount, ExecuteQuery, ExecuteNonQuery, FillDataReader,
        /// SetLockMode and the stored-procedure runners. Each of them clears the parameters and
        /// resets text, type and connection before use, because the previous caller's settings stay
        /// on the object.
        /// </summary>
        private readonly IfxCommand _command = new IfxCommand();
        /// <summary>
        /// Monitor for the generic query methods that use _command or run DataTable fills. Monitor
        /// is re-entrant, which lets GetPrimaryDtmfAccessId and GetAliasOfObject hold it while
        /// FillDataTableBlocking enters it again on the same thread.
        /// </summary>
        private volatile object _lockCommandObject = new object();
        /// <summary>
        /// Monitor for procedure building and execution. Unlike the query lock, it is held across
        /// calls: StartNewCommand takes it, and only the ExecuteProc path, GetProcString or
        /// ClearProcMonitor release it. All of these must run on the thread that took it, because
        /// Monitor.Exit from another thread throws SynchronizationLockException.
        /// </summary>
        private volatile object _lockProcBuildObject = new object();
        /// <summary>
        /// Login sent as the pAuditAlias argument of every procedure built with audit info. It
        /// stays empty when the constructor receives a null connection, and AddCommandParam skips
        /// an empty value by default.
        /// </summary>
        private readonly string _netAdoLogin = "";
        private readonly string _serverName;
        #endregion

        #region External Properties

        /// <summary>
        /// Location id used when a search is restricted to the local location:
        /// FillComboBoxWithObjects, FindUserByAliasOrExtension,
        /// FindDistributionListByAliasNameOrExtension and FetchUserInfoByAliasOrExtension. When it
        /// is null those methods bind an empty string instead.
        /// </summary>
        public string PrimaryLocationObjectId { get; set; }

        private string _greetingsAdministratorRoleObjectId;

        public string GreetingsAdministratorRoleObjectId
        {
            get
            {
                // Lazy cache: the role lookup runs on the first read. Only a non-empty result is
                // kept, so a missing role makes every later read query again and log a no-rows
                // error.
                if (string.IsNullOrEmpty(_greetingsAdministratorRoleObjectId))
                {
                    _greetingsAdministratorRoleObjectId = GetSingleValueFromQuery("SELECT ObjectID FROM vw_role where rolename='Greeting Administrator'");
                }

                return _greetingsAdministratorRoleObjectId;
            }
        }
        #endregion

        #region Private Variables
        #region Threading
        /// <summary>
        /// Results written by the background task and read by the UI thread after the splash
        /// closes. The Background methods null the table or set field before starting, so a result
        /// left from an earlier call is not handed back.
        /// </summary>
        private DataSet _backgroundDataSet = new DataSet();
        private DataTable _backgroundDataTable = new DataTable();
        /// <summary>
        /// Modal dialog shown while a background fill runs; CloseSplash closes it from the task. A
        /// form shown with ShowDialog is hidden rather than disposed when it closes, so this one
        /// instance can be shown again for each background call until Dispose.
        /// </summary>
        private readonly FrmSplashScreen _splashScreen = new FrmSplashScreen();
        /// <summary>
        /// Task of the most recent background fill. Its status is checked only when the user
        /// cancels the splash.
        /// </summary>
        private Task _backgroundTask;
        private DbFetchResult _backgroundReturnValue;
        #endregion
        #endregion


        #region Public Variables
        /// <summary>
        /// Owner passed to ShowDialog for the splash. Null is allowed, and
        /// FillDataSetSortedColumnNamesBackground sets it to null when the form is disposing or
        /// disposed.
        /// </summary>
        public Form InvokingForm { get; set; }
        #endregion

        /// <summary>
        /// Reports Closed when the constructor received no connection, and otherwise the provider's
        /// current state. It does not try to reconnect.
        /// </summary>
        public ConnectionState GetIfxConnectionStatus()
        {
            if (_iFxConnection == null)
            {
                return ConnectionState.Closed;
            }
            return _iFxConnection.State;
        }

        //constructor
        public ConnectionAdoNetDatabaseFunctions(IfxConnection pIFxConnectionToUse, string pNetAdoLogin, Form pInvokingForm, string pServerName = "")
        {
            // With a null connection the instance is left unusable. The fields keep their defaults
            // (empty login, null server name and form), and database methods later fail at their
            // connection check, because CycleDatabaseConnection returns false for a null
            // connection.
            _iFxConnection = null;
            if (pIFxConnectionToUse == null)
            {
                Logger.Log("Error - Empty IfxConnection object passed into ConnectionAdoNetDatabaseFunctions create");
                return;
            }

            _iFxConnection = pIFxConnectionToUse;
            InvokingForm = pInvokingForm;
            _netAdoLogin = pNetAdoLogin;
            _serverName = pServerName;
        }

        /// <summary>
        /// Standard dispose pattern without a finalizer. Only managed members are released, and
        /// only on the call from Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _backgroundDataSet?.Dispose();
                // The connection comes from the caller but is disposed here. The caller must not
                // use it after disposing this object.
                _iFxConnection?.Dispose();
                _splashScreen.Dispose();
                _command.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets the Informix lock mode so statements in this session wait up to 40 seconds for a
        /// locked row instead of failing at once. It needs an already open connection and does not
        /// try to reopen one. Failures are only logged.
        /// </summary>
        public void SetLockMode()
        {
            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                Logger.Log("(error) setting lock mode failed - adodb connection not open");
                return;
            }
            _command.Parameters.Clear();
            _command.CommandType = CommandType.Text;
            _command.Connection = _iFxConnection;
            _command.CommandText = "SET LOCK MODE TO WAIT 40";
            try
            {
                _command.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                Logger.Log("(error) setting lock mode:" + ex);
            }
        }

        /// <summary>
        /// Reconnect step used by nearly every query path when the connection is not open. It
        /// closes and reopens the same connection object. It returns false on a null connection or
        /// any exception, and otherwise reports whether the state ended up Open.
        /// </summary>
        private bool CycleDatabaseConnection()
        {
            Logger.Log("(warning) attempting to reconnect via ODBC - connection has been lost");
            if (_iFxConnection == null)
            {
                return false;
            }

            try
            {
                _iFxConnection.Close();
                _iFxConnection.Open();
            }
            catch (Exception ex)
            {
                Logger.Log("(error) failed to reestablish database connectivity in CycleDatabaseConnection:" + ex);
                return false;
            }

            return _iFxConnection.State==ConnectionState.Open;
        }


        #region Command Generation 
        /// <summary>
        /// Builds the text stored in DbFetchResult.SqlQuery for error reports: the statement, a
        /// "Parameters:" line, and one indented "name = value" line per bound parameter. For
        /// "SELECT a FROM t WHERE b=?" with one unnamed parameter 7, the last line is an indented "
        /// = 7". Procedure statements carry their values inline and run with no parameters, so for
        /// them only the statement text comes back.
        /// </summary>
        private string GetFullSQLQueryWithParams(string pBaseSqlQuery, IfxCommand pCommand, string pIndentString = "    ")
        {
            string fullQueryString = pBaseSqlQuery;
            if (pCommand.Parameters.Count > 0)
            {
                fullQueryString = fullQueryString + Environment.NewLine + "Parameters:" + Environment.NewLine;
                foreach (IfxParameter param in pCommand.Parameters)
                {
                    fullQueryString += string.Format("{0}{1} = {2}{3}", pIndentString, param.ParameterName, param.Value,
                        Environment.NewLine);
                }
            }
            return fullQueryString;
        }
        #endregion Command generation

        #region public database access methods - directory system

        /// <summary>
        /// Reads one configuration value from vw_Configuration by its full name. An empty name is
        /// rejected before any query. A name with no row logs a no-rows error in
        /// GetSingleValueFromQuery and returns an empty string, which is the same result as a null
        /// Value column.
        /// </summary>
        public string GetConfigurationString(string pFullConfigurationItemName)
        {
            if (string.IsNullOrEmpty(pFullConfigurationItemName))
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) empty full name value passed into GetConfigurationString on ConnectionADONETDatabaseFunctions");
                return "";
            }

            Logger.Log("[debug] GetConfigurationString param pFullConfigurationItemName=" + pFullConfigurationItemName, true, false, true, true);

            // The name is bound as a parameter, so it is never embedded in the query text.
            return GetSingleValueFromQuery("SELECT Value FROM vw_Configuration WHERE FullName=?", false, "", pFullConfigurationItemName);
        }

        /// <summary>
        /// Calls csp_allocatevoicefile with only the audit arguments and returns the first column
        /// of its result row. It returns an empty string when either the build or the call fails.
        /// </summary>
        public string GetRemoteFileName()
        {
            if (!StartNewCommand("csp_allocatevoicefile"))
            {
                return "";
            }

            string fileNameOut;
            // ExecuteProc closes and runs the statement and releases the procedure lock that
            // StartNewCommand took. The early return above happens before that lock is taken, so
            // neither path leaves it held.
            DbFetchResult dbResult = ExecuteProc(out fileNameOut);
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) failure fetching remote file name in GetRemoteFileName on ConnectionADONETDatabaseFunctions:" + dbResult.ErrorDetails);
                return "";
            }

            return fileNameOut;
        }

        /// <summary>
        /// Returns true only when vw_StreamFile holds a TimeDeleted for the file that parses as a
        /// date at or before the local current time. No row or a null column gives an empty string
        /// and false, and the missing row is logged as an error. An unparseable value is logged and
        /// gives false. A null file name is queried as an empty string.
        /// </summary>
        public bool IsStreamFileMarkedDeleted(string pStreamFileName)
        {
            DateTime timeDeleted;

            string time = GetSingleValueFromQuery("SELECT TimeDeleted FROM vw_StreamFile WHERE FileName=?", false, "",
                                        pStreamFileName ?? "");
            if (time.Length == 0)
            {
                return false;
            }

            if (!DateTime.TryParse(time,out timeDeleted))
            {
                Logger.Log("(error) converting date in IsStreamFileMarkedDeleted:" + time);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return false;
            }

            if (timeDeleted.CompareTo(DateTime.Now) <= 0)
            {
                return true;
            }
            // A deletion time later than now is reported as not deleted; the debugger break only
            // flags this case while debugging.
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            return false;
        }

        /// <summary>
        /// Static input check that needs no connection. Worked cases with the defaults (minimum 0,
        /// blank allowed): null or empty passes; "12a" fails; "-5" fails the sign check; "0042"
        /// passes. With pMinimumDigits 4, "123" fails on length. Message boxes appear only when
        /// pDisplayErrorReasons is true.
        /// </summary>
        public static bool IsValidExtension(string pExtension, int pMinimumDigits = 0, bool pAllowBlank = true, bool pDisplayErrorReasons = false)
        {
            if (string.IsNullOrEmpty(pExtension))
            {
                if (pAllowBlank)
                {
                    return true;
                }
                return false;
            }

            // Trimming happens after the blank test, so pAllowBlank applies only to null or empty
            // input. With a minimum of 0, "   " trims to empty and passes at the next check even
            // when pAllowBlank is false.
            pExtension = pExtension.Trim();

            //check for any too small
            if (pExtension.Length < pMinimumDigits)
            {
                if (pDisplayErrorReasons)
                {
                    MessageBox.Show("Extensions must be at least " + pMinimumDigits + " digits in length");
                }

                return false;
            }
            if (pExtension.Length == 0 && pMinimumDigits == 0)
            {
                return true;
            }

            long longValue;


            // long.TryParse with default styles accepts a leading sign, so "+12" passes as 12.
            // More digits than a long can hold fail here with the "only numbers" message rather
            // than a length message.
            if (!long.TryParse(pExtension, out longValue))
            {
                if (pDisplayErrorReasons)
                {
                    MessageBox.Show("Only numbers are allowed for the extension number");
                }

                return false;
            }

            // Reached only for values that parsed with a leading minus, such as "-5"; "-0" parses
            // as 0 and passes.
            if (longValue < 0)
            {
                if (pDisplayErrorReasons)
                {
                    MessageBox.Show("Only non negative numbers are allowed for the extension number");
                }

                return false;
            }



            return true;


        }

        /// <summary>
        /// returns 1 for true and 0 for false
        /// </summary>
        /// <param name="pBool"></param>
        /// <returns></returns>
        public static int IntFromBool(bool pBool)
        {
            if (pBool)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Turns a menu-key action code and its target into display text. Codes 0, 1, 3, 4, 5, 6
        /// and 8 map to fixed text; 7 reads the alternate contact number of the menu entry; 2
        /// (route) switches on the conversation name, case-insensitively, and queries the
        /// destination object for the handler cases. Unknown codes or names return an "(error) ..."
        /// string instead of throwing, and a failed handler lookup returns "Invalid Link!".
        /// </summary>
        public string GetActionDescription(string pConversationName, int pAction, string pDestinationObjectId, string pMenuEntryObjectId)
        {
// ReSharper disable once JoinDeclarationAndInitializer
            string query;


            // Only codes 7 and 2 touch the database; every other listed code returns constant
            // text.
            switch (pAction)
            {
                case 0:
                    return "Ignore Key";
                case 1:
                    return "Hang Up";
                case 3:
                    return "Goto Error Greeting";
                case 4:
                    return "Take Message";
                case 5:
                    return "Skip Greeting";
                case 6:
                    return "Repeat Greeting";
                case 8:
                    return "Route from next call routing rule";
                case 7:
                    string transferNumber = GetSingleValueFromQuery("SELECT TransferNumber FROM vw_AlternateContactNumber WHERE MenuEntryObjectID=?", false, "", pMenuEntryObjectId ?? "");
                    // An empty transfer number (no row or a null column) is replaced by a fixed
                    // placeholder, so the description never ends in a bare colon.
                    if (transferNumber.Length == 0)
                    {
                        transferNumber = "[EMPTU]";
                    }
                    return "Transfer to alternate contact number:" + transferNumber;
                case 2://route
                    if (string.IsNullOrEmpty(pConversationName))
                    {
                        return "(error) invalid empty conversaton name passed to GetActionDescription on ConnectionADONETDatabaseFunctions";
                    }
                    // Several conversation names share one description, for example
                    // "avconvsystemtransfer" and "subsystransfer", so those cases fall through in
                    // pairs.
                    switch (pConversationName.ToLower())
                    {
                        case "subsignin":
                            return "Route to user sign in";
                        case "greetingsadministrator":
                            return "Route to Greetings administrator";
                        case "convhotelcheckedout":
                            return "Route to checked out hotel guest conversation";
                        case "convcvmmboxreset":
                            return "Route to Community Voice Mail box reset";
                        case "avconvsystemtransfer":
                        case "subsystransfer":
                            return "Route to user system transfer";
                        case "systemtransfer":
                            return "Route to system transfer";
                        case "avconveasysignin":
                        case "easysignin":
                            return "Route to easy subscriber sign in";
                        case "transferaltcontactnumber":
                            return "Alternate contact number";
                        case "broadcastmessageadministrator":
                            return "Broadcast message administrator";
                        case "ad":
                            query="SELECT DisplayName, DTMFAccessID FROM vw_DirectoryHandler WHERE ObjectID=?";
                            DataSet tempDataSet;
                            // pFailIfNoData is true, so a missing destination row makes the result
                            // unsuccessful. That is what guarantees Tables[0].Rows[0] exists in
                            // the return below.
                            DbFetchResult dbResult = FillDataSetBlocking(query, out tempDataSet, true, pDestinationObjectId ?? "");

                            if (!dbResult.Successful)
                            {
                                return "Invalid Link!";
                            }

                            return "Route to name lookup handler:" + tempDataSet.Tables[0].Rows[0]["DisplayName"];
                        case "phtransfer":
                            query="SELECT DisplayName, Recipient_SubscriberObjectID, isPrimary FROM vw_CallHandler WHERE ObjectID=?";
                            dbResult = FillDataSetBlocking(query, out tempDataSet, true, pDestinationObjectId ?? "");

                            if (!dbResult.Successful)
                            {
                                return "Invalid Link!";
                            }

                            // isPrimary is unboxed straight to short, so the view must return it
                            // as a 16-bit integer; otherwise an InvalidCastException leaves this
                            // method. A nonzero value makes the description use the display name
                            // of the linked Recipient_SubscriberObjectID instead of the handler's
                            // own name.
                            if ((short)tempDataSet.Tables[0].Rows[0]["isPrimary"] != 0)
                            {
                                string tempValue = GetSingleValueFromQuery("SELECT DisplayName from vw_Subscriber WHERE ObjectId=?", false, "", tempDataSet.Tables[0].Rows[0]["Recipient_SubscriberObjectID"].ToString());
                                if (tempValue.Length > 0)
                                {
                                    return "Ring phone for subscriber:" + tempValue;
                                }
                                return "Ring phone for subscriber: (empty)";
                            }
                            else
                            {
                                return "Ring phone for call handler=" + tempDataSet.Tables[0].Rows[0]["DisplayName"];
                            }
                        case "phgreeting":
                            query="SELECT DisplayName, isPrimary, Recipient_SubscriberObjectID FROM vw_CallHandler WHERE ObjectID=?";
                            dbResult = FillDataSetBlocking(query, out tempDataSet, true, pDestinationObjectId ?? "");

                            if (!dbResult.Successful)
                            {
                                return "Invalid Link!";
                            }

                            // Same primary/non-primary split as the phtransfer case, with wording
                            // about sending to the greeting.
                            if ((short)tempDataSet.Tables[0].Rows[0]["isPrimary"] != 0)
                            {
                                string tempValue = GetSingleValueFromQuery("SELECT DisplayName from vw_Subscriber WHERE ObjectId=?", false, "", tempDataSet.Tables[0].Rows[0]["Recipient_SubscriberObjectID"].ToString());
                                if (tempValue.Length > 0)
                                {
                                    return "Send to greeting for subscriber:" + tempValue;
                                }
                                return "Send to greeting for subscriber: (empty)";
                            }
                            else
                            {
                                return "Send to greeting for call handler=" + tempDataSet.Tables[0].Rows[0]["DisplayName"];
                            }

                        case "phinterview":
                        case "chinterview":
                            query = "SELECT DisplayName FROM vw_InterviewHandler WHERE ObjectID=?";
                            // Here the no-data text is the fallback itself: a missing interview
                            // handler yields "Send to interviewer:Invalid Link!" without logging
                            // an error.
                            string tempHandlerName = GetSingleValueFromQuery(query, true, "Invalid Link!", pDestinationObjectId ?? "");

                            return "Send to interviewer:" + tempHandlerName;
                    default:
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                            Logger.Log("(error) unknown conversation name encountered in ConstructActionDescription on ConnectionADONETDatabaseFunctions:" + pConversationName);
                            return "(error) invalid conversation name:" + pConversationName;
                    }

                default:
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) unknown action ID encountered in ConstructActionDescription on ConnectionADONETDatabaseFunctions:" + pAction);
                    return "(error) invalid action ID:" + pAction;
            }
        }

        /// <summary>
        /// Static map from a table or view name, in any case, to the columns that identify one row.
        /// For example "VW_Greeting" gives callhandlerobjectid and greetingtype, and an unlisted
        /// "vw_foo" gives objectid. A null or empty name returns an empty list. The returned column
        /// names keep the mixed casing written in each case.
        /// </summary>
        public static List<string> GetUniqueColumnForTable(string pTableName)
        {
            var tempList = new List<string>();
            if (String.IsNullOrEmpty(pTableName))
            {
                Logger.Log("(error) empty pTableName passed to GetUniqueColumnForTable on ConnectionODBCDatabaseFunctons");
                return tempList;
            }
            // Lowercasing first lets "TBL_Greeting" and "tbl_greeting" hit the same case.
            switch (pTableName.ToLower())
            {
                case "tbl_broadcastmessagerecipient":
                case "vw_broadcastmessagerecipient":
                    tempList.Add("BroadcastMessageObjectID");
                    tempList.Add("SubscriberObjectID");
                    break;
                case "tbl_callactionparentobjectmap":
                case "vw_callactionparentobjectmap":
                    tempList.Add("LocalizationKey");
                    break;
                case "tbl_conversation":
                case "vw_conversation":
                    tempList.Add("ConversationName");
                    break;
                case "tbl_directoryhandlerpromptstreamfile":
                case "vw_directoryhandlerpromptstreamfile":
                    tempList.Add("StreamFileObjectID");
                    break;
                case "tbl_dispatchmessage":
                    tempList.Add("MessageObjectID");
                    break;
                case "tbl_externalserviceserver":
                case "vw_externalserviceserver":
                    tempList.Add("ExternalServiceObjectID");
                    break;
                case "tbl_greeting":
                case "vw_greeting":
                case "vw_greetingdisplay":
                    tempList.Add("callhandlerobjectid");
                    tempList.Add("greetingtype");
                    break;
                case "tbl_greetingstreamfile":
                case "vw_greetingstreamfile":
                    tempList.Add("StreamFileObjectID");
                    break;
                case "tbl_hospitalityguest":
                case "vw_hospitalityguest":
                    tempList.Add("GuestID");
                    break;
                case "tbl_installedlanguage":
                case "vw_installedlanguage":
                    tempList.Add("LanguageCode");
                    tempList.Add("LanguageType");
                    break;
                case "tbl_interviewquestion":
                case "vw_interviewquestion":
                    tempList.Add("interviewhandlerobjectid");
                    tempList.Add("questionnumber");
                    break;
                case "tbl_languagemap":
                case "vw_languagemap":
                    tempList.Add("LanguageCode");
                    break;
                case "tbl_localizedtext":
                case "vw_localizedtext":
                    tempList.Add("localizationKey");
                    break;
                case "tbl_loggerjavamapping":
                case "vw_loggerjavamapping":
                    tempList.Add("classes");
                    tempList.Add("flag");
                    break;
                case "tbl_mailboxmap":
                case "vw_mailboxmap":
                    tempList.Add("UserObjectID");
                    break;
                case "tbl_mediaportconfigstate":
                    tempList.Add("mediaportObjectID");
                    break;
                case "tbl_mediaportgroupconfigstate":
                    tempList.Add("MediaPortGroupObjectID");
                    break;
                case "tbl_notificationrulecriteria":
                case "tbl_notificationruleevent":
                case "vw_notificationrulecriteria":
                case "vw_notificationruleevent":
                    tempList.Add("NotificationRuleObjectID");
                    break;
                case "tbl_personalcontactphone":
                case "vw_personalcontactphone":
                case "vw_personalcontactphonenumber":
                    tempList.Add("personalContactObjectID");
                    break;
                case "tbl_postgreetingrecordingstreamfile":
                case "vw_postgreetingrecordingstreamfile":
                    tempList.Add("StreamFileObjectID");
                    break;
                case "tbl_privilegeoperationmap":
                    tempList.Add("ID");
                    break;
                case "tbl_roleprivilegemap":
                    tempList.Add("RoleObjectID");
                    tempList.Add("PrivalegeObjectID");
                    break;

                case "tbl_schedulesetmembermap":
                case "vw_schedulesetmembermap":
                    tempList.Add("ScheduleSetObjectID");
                    break;

                case "tbl_schemainformation":
                case "vw_schemainformation":
                    tempList.Add("product");
                    break;

                case "tbl_subscribertimelastcall":
                case "vw_subscribertimelastcall":
                    tempList.Add("SubscriberObjectID");
                    break;

                case "tbl_taskcontext":
                    tempList.Add("Name");
                    tempList.Add("TaskPeriodicObjectID");
                    break;
                case "tbl_taskdefinition":
                    tempList.Add("name");
                    break;

                case "tbl_timezone":
                case "vw_timezone":
                    tempList.Add("tzname");
                    break;

                case "tbl_transferoption":
                case "vw_transferoption":
                case "vw_transferoptiondisplay":
                    tempList.Add("CallHandlerObjectID");
                    tempList.Add("TransferOptionType");
                    break;
                case "tbl_usercredentialhistory":
                case "vw_usercredentialhistory":
                    tempList.Add("UserObjectID");
                    tempList.Add("CredentialType");
                    tempList.Add("ChangeID");
                    break;



                case "vw_chk_mediaport_portsneedrestart":
                    tempList.Add("VMSServerObjectID");
                    break;
                case "vw_chk_mediaportgroup_nommwinoffcodes":
                    tempList.Add("displayname");
                    break;
                case "vw_chk_mediaswitch_nomwi":
                case "vw_chk_mediaswitch_noportsanswer":
                case "vw_chk_mediaswitch_noportsnotification":
                case "vw_chk_mediaswitch_noportstrap":
                    tempList.Add("mediaswitchObjectID");
                    break;
                case "vw_configuration_advsetting_api":
                case "vw_configuration_advsetting_conversations":
                case "vw_configuration_advsetting_cpca":
                case "vw_configuration_advsetting_ethicalfirewall":
                case "vw_configuration_advsetting_exceptions":
                case "vw_configuration_advsetting_externalservices":
                case "vw_configuration_advsetting_gax":
                case "vw_configuration_advsetting_groupware":
                case "vw_configuration_advsetting_ldap":
                case "vw_configuration_advsetting_messaging":
                case "vw_configuration_advsetting_networking":
                case "vw_configuration_advsetting_reports":
                case "vw_configuration_advsetting_rss":
                case "vw_configuration_advsetting_sa":
                case "vw_configuration_advsetting_securemessaging":
                case "vw_configuration_advsetting_speechtotext":
                case "vw_configuration_advsetting_srm":
                case "vw_configuration_advsetting_systemsetup":
                case "vw_configuration_advsetting_telephony":
                case "vw_configuration_advsetting_throttle":
                case "vw_configuration_advsetting_trap":
                case "vw_configuration_logmgr":
                case "vw_configurationvalue":
                    tempList.Add("FullName");
                    break;
                case "vw_currentprivileges":
                     tempList.Add("operationname");
                    tempList.Add("UserObjectID");
                    break;
                case "vw_dbinfo":
                    tempList.Add("name");
                    break;
                case "vw_feedercontactobjects":
                case "vw_feederlistobjects":
                case "vw_feederpartitionobjects":
                case "vw_feedersearchspaceobjects":
                case "vw_feederuserobjects":
                    tempList.Add("usn");
                    break;
                case "vw_ipaddressaccesslist_composite":
                    tempList.Add("smtpserverobjectid");
                    break;
                case "vw_licensecount":
                    tempList.Add("tagname");
                    break;
                case "vw_mailbox":
                case "vw_mailboxcos":
                    tempList.Add("MailboxID");
                    break;
                case "vw_mediaport_summarybyvmsserver":
                    tempList.Add("VMSServerObjectID");
                    break;
                case "vw_mediaport_usingmediaremoteservice":
                case "vw_mediaportconfigstate":
                    tempList.Add("MediaPortObjectID");
                    break;
                case "vw_mediaportgroup_resetrequest":
                    tempList.Add("MediaPortGroupObjectID");
                    break;
                case "vw_mediaswitch_portsanswerbyvmserver":
                case "vw_mediaswitch_portsmwibyvmserver":
                case "vm_mediaswitch_portsnotificationbyvmsserver":
                case "vm_mediaswitch_portstrapbyvmsserver":
                    tempList.Add("MediaSwitchObjectID");
                    break;
                case "vw_notificationallactivedevices":
                    tempList.Add("SubscriberObjectID");
                    tempList.Add("DeviceDisplayName");
                    break;
                case "vw_roleprivilegemap":
                    tempList.Add("Privilegeobjectid");
                    tempList.Add("RoleObjectID");
                    break;
                case "vw_smtpaddressdup":
                case "vw_smtpaddressunresolvable":
                    tempList.Add("smtpaddress");
                    break;
                case "vw_subscribercalendarcache":
                    tempList.Add("subscriberobjectid");
                    break;
                case "vw_subscriberdependency":
                    tempList.Add("DependentEntityObjectID");
                    tempList.Add("DependencyType");
                    break;
                case "vw_subscriberpolicy":
                    tempList.Add("Alias");
                    break;
                case "vw_dbspaces":
                    tempList.Add("name");
                    break;
                case "vw_tableinformation":
                case "vw_taskcontext":
                case "vw_taskdefinition":
                    tempList.Add("name");
                    break;
                case "vw_taskdefinitionresult_admin":
                    tempList.Add("taskResultObjectID");
                    break;
                case "vw_usermailboxmap":
                    tempList.Add("userObjectID");
                    break;
                case "vw_userprimarysmtpaddress":
                    tempList.Add("userObjectID");
                    break;
                // These views return an empty list rather than the objectid default, so callers
                // must handle a list with no columns.
                case "vw_directorystatus": //no primary key
                    break;
                case "vw_subscriberexternalservicemap_nocos_mbxsynch":
                    break;
                case "vw_subscriberexternalservicemap_nocos_tts":
                    break;
                // Any name not listed, including a misspelling, gets objectid with no warning.
                default:
                    tempList.Add("objectid");
                    break;
            }
            return tempList;
        }
        #endregion public database access methods - directory system

        #region Threading support & closing the splash on background operations

        private delegate void CloseSplashDelegate();
        /// <summary>
        /// Closes the splash screen from whichever thread finishes a background fill.
        /// </summary>
        private void CloseSplash()
        {
            if (_splashScreen == null)
            {
                return;
            }

            // Invoke is synchronous, so the task waits until the UI thread has closed the splash;
            // that close is what makes ShowDialog return in the Background methods.
            if (_splashScreen.InvokeRequired)
            {
                _splashScreen.Invoke(new CloseSplashDelegate(CloseSplash));
            }
            else
            {
                _splashScreen.Close();
            }
        }

        #endregion Threading support & closing the splash on background operations

        #region Connection Object Specific Public functions

        /// <summary>
        /// Case-insensitive existence check: the argument is lowercased here and compared with
        /// fn_tolower of the column. A null name throws NullReferenceException at ToLower before
        /// any query runs.
        /// </summary>
        public bool ConnectionConversationNameExists(string pConversationName)
        {
            return GetCount("SELECT COUNT(*) FROM vw_Conversation WHERE fn_tolower(ConversationName)=?", pConversationName.ToLower()) > 0;
        }

        /// <summary>
        /// Reloads a ComboBox with ConnectionObject items from one view. The column, view and
        /// where-clause arguments go into the SQL text as given, so they must be valid Informix SQL
        /// fragments; only the location filter is bound as a parameter. An optional default item
        /// with an empty id goes first, and index 0 is selected whenever rows were found.
        /// pDefaultItemDescription must not be null, because its Length is read.
        /// </summary>
        public void FillComboBoxWithObjects(ComboBox pComboBox, string pViewName, string pDisplayStringColumnName, string pUniqueIdColumnName, bool pLocalOnly = true, string pWhereClause = "", string pDefaultItemDescription = "", bool pLogWarningForNoData = true)
        {
            if (pComboBox==null)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return;
            }

            pComboBox.Items.Clear();

            ConnectionObject tempConnectionObject;
            if (pDefaultItemDescription.Length > 0)
            {
                tempConnectionObject = new ConnectionObject(pDefaultItemDescription, "");
                pComboBox.Items.Add(tempConnectionObject);
            }
            // ReSharper disable once JoinDeclarationAndInitializer
            string sqlQuery;
            IfxDataReader tempDataReader;
            var queryParams = new List<object>();

            // Aliasing the chosen columns to ObjectID and DisplayName lets the read loop use fixed
            // names for any view. Example: view vw_Location, columns DisplayName and ObjectID,
            // local-only and no where clause give "SELECT ObjectID as ObjectID, DisplayName as
            // DisplayName FROM vw_Location WHERE LocationObjectID=?".
            sqlQuery = "SELECT " + pUniqueIdColumnName + " as ObjectID, " + pDisplayStringColumnName + " as DisplayName FROM " + pViewName;
            if (!string.IsNullOrEmpty(pWhereClause))
            {
                sqlQuery = sqlQuery + " WHERE " + pWhereClause;
            }
            // The location filter joins with WHERE or AND depending on whether a caller clause was
            // added. pWhereClause must therefore be a complete condition without the WHERE
            // keyword.
            if (pLocalOnly)
            {
                sqlQuery = sqlQuery + (string.IsNullOrEmpty(pWhereClause) ? " WHERE" : " AND") + " LocationObjectID=?";
                queryParams.Add(PrimaryLocationObjectId ?? "");
            }

            // A failed fetch is only logged. The box stays cleared, holding just the default item
            // when one was given.
            DbFetchResult dbResult = FillDataReader(sqlQuery, out tempDataReader, false, queryParams.ToArray());

            if (!dbResult.Successful)
            {
                Logger.Log("(error) Fetching data in FillComboBoxWithObjects on ConnectionADONETDatabaseFunctions with query=" + sqlQuery + "\nError=" + dbResult.ErrorDetails);
            }

            // The first Read both tests for rows and moves onto row one, so the do-while adds that
            // row before reading on. With no rows and a default item present, nothing is selected.
            if (tempDataReader != null && tempDataReader.Read())
            {
                do
                {
                    tempConnectionObject = new ConnectionObject(tempDataReader["DisplayName"].ToString(), tempDataReader["ObjectID"].ToString());

                    pComboBox.Items.Add(tempConnectionObject);
                } while (tempDataReader.Read());
                // Index 0 is the default item when one was added, and otherwise the first row from
                // the view.
                pComboBox.SelectedIndex = 0;
            }
            else if (pLogWarningForNoData)
            {
                Logger.Log("(info) No objects found in FillComboBoxWithObjects on ConnectionADONETDatabaseFunctions using query=" + sqlQuery);
            }

            if (tempDataReader != null)
            {
                tempDataReader.Close();
            }
        }

        /// <summary>
        /// Returns the hidden object id of the selected item. It returns an empty string when the
        /// box is null or empty, when no ConnectionObject is selected, or when called from a non-UI
        /// thread. Selecting the default item also yields an empty string, because that item is
        /// created with an empty id.
        /// </summary>
        public static string GetIdFromCurrentComboBoxItem(ComboBox pComboBox)
        {
            if (pComboBox == null)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) NULL reference for ComboBox passed to GetIDFromCurrentComboBoxItem on ConnectionADONETDatabaseFunctions");
                return "";
            }


            // Cross-thread access to a WinForms control is not supported, so the call returns an
            // empty string instead of marshalling to the UI thread.
            if (pComboBox.InvokeRequired)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return "";
            }

            if (pComboBox.Items.Count < 1)
            {
                return "";
            }

            var tempItem = pComboBox.SelectedItem as ConnectionObject;
            if (tempItem == null)
            {
                Logger.Log("(error) pulling ObjectId from the currently selected item from ComboBox: "+pComboBox.Name+" in GetIDFromCurrentComboBoxItem on ConnectionADONETDatabaseFunctions");
                return "";
            }

            return tempItem.ObjectId;
        }

        /// <summary>
        /// Selects the first ConnectionObject whose id equals pUniqueId, using ordinal comparison.
        /// It returns false when the box is null or empty or when no id matches, including for a
        /// null pUniqueId, and the current selection is then left unchanged.
        /// </summary>
        public static bool SetSelectedComboBoxItemById(ComboBox pComboBox, string pUniqueId)
        {
            if (pComboBox == null)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) NULL reference for ComboBox passed to SetSelectedComboBoxItemById on ConnectionADONETDatabaseFunctions", true, true, false, false, true);
                return false;
            }

            if (pComboBox.Items.Count < 1)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) Empty ComboBox passed to SetSelectedComboBoxItemById on ConnectionADONETDatabaseFunctions", true, true, false, false, true);
                return false;
            }
            foreach (object item in pComboBox.Items)
            {
                var tempItem = item as ConnectionObject;
                if (tempItem != null && (tempItem.ObjectId.Equals(pUniqueId)))
                {
                    pComboBox.SelectedItem = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reverse lookup over the same items: returns the display name for an id. A null or empty
        /// box, or no match, gives an empty string. Nothing is selected or changed.
        /// </summary>
        public static string GetComboBoxDisplayNameByItemId(ComboBox pComboBox, string pUniqueId)
        {
            if (pComboBox == null)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) NULL reference for ComboBox passed to GetComboBoxDisplayNameByItemId on ConnectionADONETDatabaseFunctions", true, true, false, false, true);
                return "";
            }

            if (pComboBox.Items.Count < 1)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) Empty ComboBox passed to GetComboBoxDisplayNameByItemId on ConnectionADONETDatabaseFunctions", true, true, false, false, true);
                return "";
            }

            foreach (object item in pComboBox.Items)
            {
                var tempItem = item as ConnectionObject;
                if (tempItem != null && (tempItem.ObjectId.Equals(pUniqueId)))
                {
                    return tempItem.ToString();
                }
            }
            return "";
        }
        #endregion

        #region Countless Stored Procedures
        
        

        #region call stored proc
        /// <summary>
        /// First step of a procedure call. It checks the connection (reopening once if needed),
        /// takes the procedure monitor and keeps it, starts _commandString, and by default appends
        /// pAuditAlias and pAuditComponent. False means the monitor was not taken and nothing
        /// should follow. True obliges the same thread to finish with ExecuteProc, GetProcString or
        /// ClearProcMonitor; otherwise other threads time out after 20 seconds in StartNewCommand,
        /// CallStoredProc and CallStoredProcNoRet.
        /// </summary>
        public bool StartNewCommand(string pProcedureName, bool pIncludeAuditInfo = true)
        {
            Logger.Log("[debug] enter StartNewCommand", true, true, false, true);
            if (string.IsNullOrEmpty(pProcedureName))
            {
                Logger.Log("(error) empty procedure name passed to StartNewCommand on ConnectionADONETDatabaseFunctions");
                return false;
            }

            // The connection is reopened before the lock is taken, so a failed reopen returns
            // false while holding nothing.
            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    Logger.Log("(error) IfxConnection is not active or attached in StartNewCommand on ConnectionADONETDatabaseFunctions");
                    return false;
                }
            }

            // TryEnter with a timeout turns a build held on another thread into a logged false
            // after 20 seconds instead of an indefinite wait. The same thread can enter again, so
            // nested builds on one thread are not blocked.
            if (!Monitor.TryEnter(_lockProcBuildObject, LockWaitTimeMs))
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) Could not get lock to db access in StartNewCommand");
                return false;
            }
            _lockCountProc++;
            Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);

            //enter lockCountProc on stored procedures to build command object for an action
            //followed by call to a single stored procedure -- otherwise thread running another stored proc through the class
            //will wipe out the command object
            _commandString = "execute procedure " + pProcedureName.Trim() + " ( ";

            // The opening "( " ends with a space so that a build with no arguments still closes
            // correctly. ExecuteProc drops the last character, turning "execute procedure x ( "
            // into "execute procedure x (" and then "execute procedure x ()". When audit info is
            // on, an empty login or application name is skipped by AddCommandParam's empty-value
            // rule.
            if (pIncludeAuditInfo)
            {
                // ReSharper disable once RedundantArgumentDefaultValue
                AddCommandParam("pAuditAlias", IfxType.VarChar, _netAdoLogin, false);
                // ReSharper disable once RedundantArgumentDefaultValue
                AddCommandParam("pAuditComponent", IfxType.VarChar, Logger.ApplicationName, false);
            }
            return true;
        }

        /// <summary>
        /// Appends "name=value," for one procedure argument given as text, formatting it for
        /// pIfxType. It must follow a successful StartNewCommand, because it reads _commandString.
        /// Null logs and adds nothing; empty adds nothing unless pAddOnlyIfNonEmpty is false;
        /// "NULL" in any case becomes SQL NULL; text types are quoted and cast to lvarchar; dates
        /// and integers must parse; booleans accept "1" or true/false. A value that fails to parse
        /// is logged and skipped, so the statement runs without it.
        /// </summary>
        public void AddCommandParam(string pParamName, IfxType pIfxType, string pValue, bool pAddOnlyIfNonZero = false, bool pAddOnlyIfNonEmpty = true)
        {
            if (string.IsNullOrEmpty(pParamName))
            {
                Logger.Log("(error) empty pParamName passed to AddCommandParam in ConnectionADONETDatabaseFunctions");
                return;
            }

            if (pValue == null)
            {
                Logger.Log("(error) null value passed to AddCommandParam for param name=" + pParamName);
                return;
            }

            // With pAddOnlyIfNonEmpty false, an empty value carries on. The lvarchar types still
            // append a cast argument, Boolean appends name=0, DateTime and the integer types fail
            // to parse and add nothing, and the default branch adds nothing because of its length
            // test.
            if (string.IsNullOrEmpty(pValue))
            {
                if (pAddOnlyIfNonEmpty)
                {
                    Logger.Log("[debug] empty pValue passed to AddCommandParam in ConnectionADONETDatabaseFunctions", true, true, false, true);
                    return;
                }
            }
            // This is only a warning; the argument is appended anyway. The check is a substring
            // search on "name=", so adding "Alias" after "pAuditAlias" also triggers it, because
            // "pAuditAlias=" contains "Alias=".
            if (_commandString.Contains(pParamName + "="))
            {
                Logger.Log("(warning) duplicate parameter may be included:" + pParamName + "=" + pValue + ", in full command= " + _commandString);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            // The word NULL, in any case, is sent as SQL NULL rather than as text. The lvarchar
            // types get the same ::lvarchar cast their non-null values use.
            if (String.Compare("NULL", pValue, StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (pIfxType == IfxType.LVarChar || pIfxType == IfxType.NVarChar)
                {
                    _commandString = _commandString + pParamName + "=NULL::lvarchar,";
                }
                else
                {
                    _commandString = _commandString + pParamName + "=NULL,";
                }
            }
            else
            {
                string strValue;
                bool tempBool;
                DateTime tempDate;
                long tempInt;
                switch (pIfxType)
                {
                    case IfxType.NVarChar:
                    case IfxType.LVarChar:
                        // QuerySafe from Calranex.Utility is applied before the value is placed
                        // between single quotes, because values here are written into the
                        // statement text rather than bound as parameters.
                        strValue = pValue.QuerySafe();
                        _commandString = _commandString + pParamName + "='" + strValue + "'::lvarchar,";
                        break;
                    case IfxType.DateTime:
                        // DateTime.TryParse uses the current culture, so the text must be in a
                        // form that culture reads. The parsed value is then rewritten in the fixed
                        // Informix format, whatever form it was typed in.
                        if (!DateTime.TryParse(pValue, out tempDate))
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                            Logger.Log("(error) parsing date value in AddCommandParam string version:" + pValue);
                            return;
                        }

                        // The literal has the shape 'year-month-day hour:minute:second' with a
                        // 24-hour clock, followed by the datetime cast.
                        strValue = string.Format("{0:" + InformixDateFormatString + "}", tempDate);
                        _commandString = _commandString + pParamName + "='" + strValue + "'::datetime year to fraction,";
                        break;
                    case IfxType.SmallInt:
                    case IfxType.Integer:
                    case IfxType.BigInt:
                        // The value is trimmed and must parse as a long, whatever integer type was
                        // requested; no narrower range is checked for SmallInt or Integer. The
                        // trimmed original text is appended, not the parsed number, so "  042 "
                        // becomes name=042.
                        if (!long.TryParse(pValue.Trim(), out tempInt))
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                            Logger.Log("(error) Invalid integer value passed into AddCommandParam - strValue=" + pValue + ", Param name=" + pParamName);
                            return;
                        }
                        // Zero is tested on the parsed value, so "0", " 00 " and "-0" are all
                        // skipped when pAddOnlyIfNonZero is set.
                        if (pAddOnlyIfNonZero && tempInt == 0)
                        {
                            return;
                        }
                        _commandString = _commandString + pParamName + "=" + pValue.Trim() + ",";
                        break;
                    case IfxType.Boolean:
                        // Exactly "1", or any casing of "true", gives 1. "false" gives 0, and so
                        // does any other text such as "yes" or "2", without a warning.
                        if (pValue.Equals("1"))
                        {
                            _commandString = _commandString + pParamName + "=1,";
                        }
                        else if (bool.TryParse(pValue, out tempBool))
                        {
                            if (tempBool)
                            {
                                _commandString = _commandString + pParamName + "=1,";
                            }
                            else
                            {
                                _commandString = _commandString + pParamName + "=0,";
                            }
                        }
                        else
                        {
                            _commandString = _commandString + pParamName + "=0,";
                        }
                        break;
                    default:
                        // Other types, such as the VarChar used for the audit arguments, are
                        // quoted without a cast. An empty value either was already filtered above
                        // or is skipped here by the length test.
                        strValue = pValue.QuerySafe();
                        if (pValue.Length > 0)
                        {
                            _commandString = _commandString + pParamName + "='" + strValue + "',";
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Integer overload: applies the zero filter itself, then widens to long and forwards to
        /// the long overload, relying on that overload's default of no zero filter.
        /// </summary>
        public void AddCommandParam(string pParamName, IfxType pIfxType, int pValue, bool pAddOnlyIfNonZero = false)
        {
            if (string.IsNullOrEmpty(pParamName))
            {
                Logger.Log("(error) empty pParamName passed to AddCommandParam integer type in ConnectionADONETDatabaseFunctions");
                return;
            }
            if (pAddOnlyIfNonZero && pValue==0)
            {
                return;
            }

            AddCommandParam(pParamName, pIfxType, Convert.ToInt64(pValue));
        }

        /// <summary>
        /// Threshold overload: skips the argument when pValue is below the given minimum. For
        /// example, a minimum of 1 drops 0 and negative values but keeps 1. Otherwise it forwards
        /// to the long overload with no zero filter.
        /// </summary>
        public void AddCommandParam(string pParamName, IfxType pIfxType, long pValue, int pAddOnlyIfGreaterThanOrEqualTo ) 
        {
            if (string.IsNullOrEmpty(pParamName))
            {
                Logger.Log("(error) empty pParamName passed to AddCommandParam integer type in ConnectionADONETDatabaseFunctions");
                return;
            }
            if (pValue < pAddOnlyIfGreaterThanOrEqualTo)
            {
                return;
            }

            AddCommandParam(pParamName, pIfxType, pValue);
        }

        /// <summary>
        /// Boolean overload: writes 1 or 0 for the integer types and Boolean. Any other type is
        /// logged and the argument is left out of the statement.
        /// </summary>
        public void AddCommandParam(string pParamName, IfxType pIfxType, bool pValue)
        {
            if (string.IsNullOrEmpty(pParamName))
            {
                Logger.Log("(error) empty pParamName passed to AddCommandParam bolean type in ConnectionADONETDatabaseFunctions");
                return;
            }

            switch (pIfxType)
            {
                case IfxType.SmallInt:
                case IfxType.Integer:
                case IfxType.BigInt:
                case IfxType.Boolean:
                    if (pValue)
                    {
                        _commandString = _commandString + pParamName + "=1,";
                    }
                    else
                    {
                        _commandString = _commandString + pParamName + "=0,";
                    }
                    break;
                default:
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) invalid DBType passed to AddcommandParam for boolean value on ConnectionADONetDatabaseFunctions.cs:" + pIfxType);
                    break;
            }
        }

        /// <summary>
        /// Long overload that the int and threshold overloads end in. Integer types write the
        /// decimal value, so -3 becomes name=-3. Boolean writes 1 for any nonzero value, including
        /// -3, and 0 for zero. Other types log an error and add nothing.
        /// </summary>
        public void AddCommandParam(string pParamName, IfxType pIfxType, long pValue, bool pAddOnlyIfNonZero = false)
        {
            if (string.IsNullOrEmpty(pParamName))
            {
                Logger.Log("(error) empty pParamName passed to AddCommandParam long type in ConnectionADONETDatabaseFunctions");
                return;
            }
            if (pAddOnlyIfNonZero && pValue == 0)
            {
                return;
            }

            switch (pIfxType)
            {
                case IfxType.SmallInt:
                case IfxType.Integer:
                case IfxType.Int8:
                case IfxType.BigInt:
                    _commandString = _commandString + pParamName + "=" + (pValue) + ",";
                    break;
                case IfxType.Boolean:
                    if (pValue == 0)
                    {
                        _commandString = _commandString + pParamName + "=0,";
                    }
                    else
                    {
                        _commandString = _commandString + pParamName + "=1,";
                    }
                    break;
                default:
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) invalid DBType passed to AddcommandParam for integer value on ConnectionADONetDatabaseFunctions.cs:" + pIfxType);
                    break;
            }
        }

        /// <summary>
        /// DateTime overload: only IfxType.DateTime is accepted. The value is written with
        /// InformixDateFormatString and cast to datetime year to fraction; its Kind plays no part
        /// in the formatting.
        /// </summary>
        public void AddCommandParam(string pParamName, IfxType pIfxType, DateTime pValue)
        {
            if (string.IsNullOrEmpty(pParamName))
            {
                Logger.Log("(error) empty pParamName passed to AddCommandParam Date type in ConnectionADONETDatabaseFunctions");
                return;
            }


            switch (pIfxType)
            {
                case IfxType.DateTime:
                    string strValue = string.Format("{0:" + InformixDateFormatString + "}", pValue);
                    _commandString = _commandString + pParamName + "='" + strValue + "'::datetime year to fraction,";
                    break;
                default:
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) invalid IfxType value passed to AddcommandParam for DateTime value on ConnectionADONetDatabaseFunctions.cs:" + pIfxType);
                    break;
            }
        }

        /// <summary>
        /// Finishes and runs a built procedure that returns no row. The trailing comma of the last
        /// argument, or the space after "(" when there are none, becomes ")". For example "execute
        /// procedure p ( a=1,b=2," becomes "execute procedure p ( a=1,b=2)". It requires a
        /// successful StartNewCommand on this thread, and the run also releases that call's monitor
        /// hold.
        /// </summary>
        public DbFetchResult ExecuteProc()
        {
            _commandString = _commandString.Remove(_commandString.Length - 1);
            _commandString += ")";
            return CallStoredProcNoRet(_commandString);
        }

        // ReSharper disable once UnusedMethodReturnValue.Global
        public DbFetchResult ExecuteProc(out string pObjectIdReturn, string pObjectIdColumnName = "", bool pIgnoreReturnValue = false)
        {
            // Same closing step for procedures that return a row. The value of the first column,
            // or of pObjectIdColumnName when given, comes back in pObjectIdReturn, which is empty
            // when the call fails.
            _commandString = _commandString.Remove(_commandString.Length - 1);
            _commandString += ")";
            return CallStoredProc(_commandString, out pObjectIdReturn, pObjectIdColumnName, pIgnoreReturnValue);
        }

        /// <summary>
        /// Runs a complete procedure statement and reads one value from its first row. Order:
        /// connection check and reopen, empty-text check, re-entrant monitor enter (StartNewCommand
        /// on this thread already holds it), execute with SingleRow, Read, extract, close. The
        /// inner finally releases the enter made here. The outer finally releases one more hold,
        /// the one StartNewCommand left, and logs rather than throws if there is none. Errors come
        /// back in DbFetchResult, with the statement in SqlQuery.
        /// </summary>
        private DbFetchResult CallStoredProc(string pExecuteString, out string pObjectIdReturn, string pObjectIdColumnName = "", bool pIgnoreReturnValue = false)
        {
            IfxDataReader dataReader = null;
            var tempResult = new DbFetchResult();
            pObjectIdReturn = "";

            Logger.Log("[debug] Entering CallStoredProc in ConnectionADONETDatabaseFunctions, pExecuteString=:" + pExecuteString, true, false, true, true);

            tempResult.Successful = true;
            tempResult.ErrorDetails = "";

            try
            {
                // Any early return before the enter below still runs the outer finally. That
                // finally releases the StartNewCommand hold, so a failed call leaves no monitor
                // held.
                if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    bool cycled = CycleDatabaseConnection();
                    if (!cycled)
                    {
                        tempResult.ErrorDetails = "ODBC Connection to server is closed.";
                        tempResult.Successful = false;
                        Logger.Log("(error) IfxConnection is not open in CallStoredProc");
                        return tempResult;
                    }
                }

                if (string.IsNullOrEmpty(pExecuteString))
                {
                    tempResult.ErrorDetails = "(error) invalid executeString value passed into CallSToredPRoc on ConnectionODBCDatabseFunctions: empty string";
                    tempResult.Successful = false;
                    return tempResult;
                }

                // Re-entering on the holding thread succeeds at once. A timeout here means another
                // thread holds the build lock while this thread runs the statement.
                if (!Monitor.TryEnter(_lockProcBuildObject, LockWaitTimeMs))
                {
                    Logger.Log("(error) Could not get lock to db access in CallStoredProc");
                    tempResult.ErrorDetails = "Could not get lock for db access";
                    tempResult.Successful = false;
                    return tempResult;
                }
                _lockCountProc++;
                Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);

                try
                {
                    // Parameters from the previous user of the shared command are cleared, because
                    // the statement carries its values inline and must run with none bound.
                    _command.Parameters.Clear();
                    _command.Connection = _iFxConnection;
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = pExecuteString;
                    try
                    {
                        // SingleRow tells the provider only one row is wanted, which matches
                        // procedures that return one id or value.
                        dataReader = _command.ExecuteReader(CommandBehavior.SingleRow);
                        Logger.Log("[debug] command execution complete", true, false, false, true);
                    }
                    catch (Exception ex)
                    {
                        // The server's credential-history rejection is recognised by its message
                        // text, and this branch builds a PIN-specific result instead of the
                        // generic execute error.
                        if (ex.Message.Contains("The credential matches a previous credential"))
                        {
                            tempResult.Successful = false;
                            tempResult.ErrorDetails = "(warning) the PIN for the subscriber password matches a previous PIN for this user - the authentication rules do not allow for this, PIN has not been reset.  Informix return=" + ex.Message;
                            tempResult.SqlQuery = GetFullSQLQueryWithParams(pExecuteString, _command);
                        }
                        else
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }

                            tempResult.Successful = false;
                            tempResult.ErrorDetails = "CallStoredProc on ConnectionADONETDatabaseFunctions returned error on execute: \n" + ex.Message;
                            tempResult.SqlQuery = GetFullSQLQueryWithParams(pExecuteString, _command);
                            Logger.Log("(error) " + tempResult.ErrorDetails);

                            //stop stored proc from running
                            if (dataReader != null)
                            {
                                dataReader.Close();
                            }
                            return tempResult;
                        }
                    }

                    if (dataReader == null)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        tempResult.Successful = false;
                        tempResult.ErrorDetails = "No ObjectID returned in CallStoredProc on ConnectionADONETDatabaseFunctions";
                        tempResult.SqlQuery = GetFullSQLQueryWithParams(pExecuteString, _command);
                        Logger.Log("(error) " + tempResult.ErrorDetails);
                        return tempResult;
                    }
                    if (!tempResult.Successful)
                    {
                        dataReader.Close();
                        return tempResult;
                    }

                    try
                    {

                        // The result of Read becomes the success flag. If Read itself throws,
                        // pIgnoreReturnValue true keeps the result successful with an empty
                        // pObjectIdReturn, so a procedure whose row cannot be enumerated can still
                        // count as run.
                        tempResult.Successful = dataReader.Read();
                    }
                    catch (Exception ex)
                    {
                        if (!pIgnoreReturnValue)
                        {
                            tempResult.Successful = false;
                            tempResult.ErrorDetails = "Stored Procedure raised an error enumerating return values: " + ex.Message;
                            tempResult.SqlQuery = GetFullSQLQueryWithParams(pExecuteString, _command);
                        }
                        dataReader.Close();
                        return tempResult;
                    }
                    if (pObjectIdColumnName.Length == 0)
                    {
                        // Values are read with ToString, so a database NULL comes back as an empty
                        // string.
                        pObjectIdReturn = dataReader[0].ToString();
                    }
                    else
                    {
                        pObjectIdReturn = dataReader[pObjectIdColumnName].ToString();
                    }

                    dataReader.Close();
                }
                catch (Exception ex)
                {
                    tempResult.Successful = false;
                    tempResult.ErrorDetails = "(error) in CallStoredProc fetching return value from stored procedure: " + ex.Message;
                    tempResult.SqlQuery = GetFullSQLQueryWithParams(pExecuteString, _command);
                    Logger.Log(tempResult.ErrorDetails);
                    dataReader?.Close();
                }
                finally
                {
                    // Releases the enter made in this method. It runs on every path after that
                    // enter, including the early returns inside the try.
                    Monitor.Exit(_lockProcBuildObject);
                    _lockCountProc--;
                    Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);
                }
            }
            catch
            {
            }
            finally
            {
                // Releases the hold left by StartNewCommand on this thread. If there is no such
                // hold, Monitor.Exit throws SynchronizationLockException, which is caught and
                // logged here.
                try
                {
                    Monitor.Exit(_lockProcBuildObject);
                    _lockCountProc--;
                    Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) releasing _lockProcBuildObject in CallStoredProc:" + ex);
                }
            }
            return tempResult;
        }

        /// <summary>
        /// Releases pCount holds on the procedure monitor, for a caller that ran StartNewCommand
        /// and then decided not to execute. It must run on the thread that holds the monitor. The
        /// first failed Exit ends the loop, and the counter is lowered only for exits that
        /// succeeded.
        /// </summary>
        public void ClearProcMonitor(int pCount = 1)
        {
            Logger.Log("[debug] enter ClearProcMonitor, lock count=" + _lockCountProc, true, true, false, true);
            try
            {
                for (var i = 0; i < pCount; i++)
                {
                    Monitor.Exit(_lockProcBuildObject);
                    _lockCountProc--;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);
        }

        /// <summary>
        /// Other way to end a build: closes the statement as ExecuteProc does, releases the
        /// StartNewCommand hold and returns the text instead of running it. Each call drops one
        /// more character, so call it once per build. An empty or unset statement returns an empty
        /// string without releasing the monitor.
        /// </summary>
        public string GetProcString()
        {
            Logger.Log("[debug] enter GetProcString", true, true, false, true);

            if (string.IsNullOrEmpty(_commandString))
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return "";
            }

            _commandString = _commandString.Remove(_commandString.Length - 1);
            _commandString += ")";

            try
            {
                Monitor.Exit(_lockProcBuildObject);
                _lockCountProc--;
                Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) releasing _lockProcBuildObject in GetProcString:" + ex);
            }

            return _commandString;
        }

        /// <summary>
        /// Runs a complete procedure statement with ExecuteNonQuery when no row is expected. It
        /// uses the same lock pattern as CallStoredProc: the inner finally releases the enter made
        /// here and the outer one releases the StartNewCommand hold. An execute error is returned
        /// in the result together with the statement text.
        /// </summary>
        private DbFetchResult CallStoredProcNoRet(string pExecuteString)
        {
            var tempResult = new DbFetchResult { Successful = true, ErrorDetails = "" };

            Logger.Log("[debug] Entering CallStoredProcNoRet in ConnectionADONETDatabaseFunctions, pExecuteString=:" + pExecuteString, true, false, true, true);

            try
            {
                if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    bool cycled = CycleDatabaseConnection();
                    if (!cycled)
                    {
                        tempResult.ErrorDetails = "ODBC connection to server is closed.";
                        tempResult.Successful = false;
                        Logger.Log("(error) IfxConnection is not open in CallSToredProc_NoRet");
                        return tempResult;
                    }
                }

                if (string.IsNullOrEmpty(pExecuteString))
                {
                    tempResult.ErrorDetails = "(error) invalid executeString value passed into CallSToredPRoc_NoRet";
                    tempResult.Successful = false;
                    return tempResult;
                }

                // As in CallStoredProc, this enter nests inside the hold from StartNewCommand when
                // both run on one thread.
                if (!Monitor.TryEnter(_lockProcBuildObject, LockWaitTimeMs))
                {
                    Logger.Log("(error) Could not get lock to db access in CallStoredProc");
                    tempResult.ErrorDetails = "Could not get lock for db access";
                    tempResult.Successful = false;
                    return tempResult;
                }
                _lockCountProc++;
                Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);

                _command.Parameters.Clear();
                _command.Connection = _iFxConnection;
                _command.CommandType = CommandType.Text;
                _command.CommandText = pExecuteString;
                try
                {
                    // No row is read, and the affected-row count from ExecuteNonQuery is not kept.
                    _command.ExecuteNonQuery();
                    Logger.Log("[debug] command execution complete", true, false, false, true);
                }
                catch (Exception ex)
                {
                    tempResult.ErrorDetails = "(error) StoredProc returned error on execute: " + ex.Message;
                    tempResult.Successful = false;
                    tempResult.SqlQuery = GetFullSQLQueryWithParams(pExecuteString, _command);

                }
                finally
                {
                    Monitor.Exit(_lockProcBuildObject);
                    _lockCountProc--;
                    Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);
                }
            }
            catch
            {
            }
            finally
            {
                // Releases the StartNewCommand hold. Without one, the exception from Monitor.Exit
                // is caught and logged.
                try
                {
                    Monitor.Exit(_lockProcBuildObject);
                    _lockCountProc--;
                    Logger.Log("** Proc Monitor lock=" + _lockCountProc + " **", true, true, false, true);
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) releasing _lockProcBuildObject in CallSToredProcnoRet:" + ex);
                }
            }
            return tempResult;
        }
        #endregion

        #endregion Countless Stored Procedures

        #region Make the magic happen -- query functions
        /// <summary>
        /// Runs a query and returns the first column of the first row as text. It uses its own
        /// command from CreateCommand and takes neither monitor, so the shared command is
        /// untouched. No rows or an execute exception return pNoDataReturnString, and the no-rows
        /// case is logged unless pSuppressErrorOnNoData is set. A connection that cannot be
        /// reopened always returns an empty string.
        /// </summary>
        public string GetSingleValueFromQuery(string pQueryString, bool pSuppressErrorOnNoData = false, string pNoDataReturnString = "", params object[] pParams)
        {
            IfxDataReader tempDataReader = null;

            Logger.Log(string.Format("[debug] GetSingleValueFromQuery server=[{0}] param pQueryString={1}",_serverName, pQueryString), true, false, true, true);

            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    Logger.Log("(error) IfxConnection is not open in GetSingleValueFromQuery");
                    return "";
                }
            }
            // The using block disposes this private command after the reader is closed and the
            // value copied.
            using (IfxCommand selectCommand = _iFxConnection.CreateCommand())
            {

                selectCommand.Parameters.Clear();
                selectCommand.CommandType = CommandType.Text;
                selectCommand.Connection = _iFxConnection;
                selectCommand.CommandText = pQueryString;
                // Parameters are positional: the first element fills the first "?". Every value is
                // declared NVarChar, whatever its .NET type.
                foreach (object tempValue in pParams)
                {
                    var tempParam = new IfxParameter("", IfxType.NVarChar);
                    tempParam.Value = tempValue;
                    selectCommand.Parameters.Add(tempParam);
                }

                try
                {
                    tempDataReader = selectCommand.ExecuteReader();
                }
                catch (InvalidOperationException ex)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) InvalidOperationException in GetSingleValueFromQuery on ConnectionADONETDatabaseFunctions:" + ex.Message);
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Logger.Log("(error) in GetSingleValueFromQuery on ConnectionADONETDatabaseFunctions:" + ex.Message);
                }


                string tempBuffer;
                // A null reader here means ExecuteReader threw and was logged above. That case, a
                // result without rows and a failed Read all fall to the no-data text.
                if (tempDataReader == null || !tempDataReader.HasRows || !tempDataReader.Read())
                {
                    if (!pSuppressErrorOnNoData)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        Logger.Log("(error) Query returned no rows in GetSingleValueFromQuery on ConnectionADONETDatabaseFunctions:" + pQueryString);
                    }

                    tempBuffer = pNoDataReturnString;
                }
                else
                {
                    // A database NULL in the first column becomes an empty string, which callers
                    // such as IsStreamFileMarkedDeleted treat like no row.
                    tempBuffer = tempDataReader[0].ToString();
                }

                if (tempDataReader != null)
                {
                    tempDataReader.Close();
                }
                return tempBuffer;
            }
        }

        /// <summary>
        /// Returns every MailDatabase value from vw_MailboxStoreMap in query order, keeping
        /// duplicates. Any failure and an empty result both give an empty list, so callers can tell
        /// them apart only through the log.
        /// </summary>
        public List<string> GetMailstoresList()
        {
            var tempReturn = new List<string>();

            IfxDataReader tempDataReader;
            DbFetchResult dbResult = FillDataReader("SELECT MailDatabase FROM vw_MailboxStoreMap", out tempDataReader);
            if (!dbResult.Successful)
            {
                Logger.Log("(error) fetching MailDatabse values from vw_MailboxStoreMap in GetMailstoresList on ConnectionADONETDatabaseFunctions:" + dbResult.ErrorDetails);
                if (tempDataReader != null)
                {
                    tempDataReader.Close();
                }
                return tempReturn;
            }

            // FillDataReader was called without pFailIfNoData, so the reader still sits before the
            // first row, and this Read both checks for data and moves onto row one.
            if (!tempDataReader.Read())
            {
                Logger.Log("(error) No mailstores found in GetMailstoresList on ConnectionADONETDatabaseFunctions");
                tempDataReader.Close();
                return tempReturn;
            }

            do
            {
                tempReturn.Add(tempDataReader[0].ToString());
            } while (tempDataReader.Read());

            tempDataReader.Close();
            return tempReturn;
        }
        /// <summary>
        /// Returns the extension at IDIndex 0 for an object that may be a contact, distribution
        /// list, global user or handler. It returns an empty string when the connection cannot be
        /// reopened, the lock times out, the query fails or no row matches.
        /// </summary>
        public string GetPrimaryDtmfAccessId(string pParentObjectId)
        {
            DataTable tempTable;
            string dtmfAccessId = "";
            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    Logger.Log("(error) IfxConnection is not open in GetPrimaryDTMFAccessID");
                    return "";
                }
            }
            // The query monitor is held around the fill. FillDataTableBlocking enters it again on
            // this thread, which Monitor allows, and releases only its own hold, so other threads
            // stay out of the lock across both steps.
            if (!Monitor.TryEnter(_lockCommandObject, LockWaitTimeMs))
            {
                Logger.Log("(error) Could not get lock to db access in GetPrimaryDtmfAccessId", true, true, false, false, true);
                return "";
            }
            _lockCountCommand++;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            string parentObjectId = pParentObjectId ?? "";
            // The same id is bound to all four "?" placeholders, so one query covers every kind of
            // owner. IDIndex=0 limits the match to the entry this method returns as primary.
            string query = "SELECT DTMFAccessID FROM vw_DTMFAccessID WHERE (Parent_ContactObjectID=? OR Parent_DistributionListObjectID=? OR Parent_GlobalUserObjectID=? OR Parent_HandlerObjectID=?) AND IDIndex=0";
            DbFetchResult tempResult = FillDataTableBlocking(query,out tempTable, false, parentObjectId, parentObjectId, parentObjectId, parentObjectId);

            if (!tempResult.Successful)
            {
                Logger.Log("(warning) error finding Primary DTMFAccessId using ParentObjectID=" + pParentObjectId + " in GetPRimaryDTMFAccessID on ConnectionADONETDatabaseFunctions:" + tempResult);
            }
            else if (tempTable.Rows.Count > 0)
            {
                dtmfAccessId = tempTable.Rows[0][0].ToString();
            }

            // Reached on every path after the enter, because there is no return between the enter
            // and this release.
            Monitor.Exit(_lockCommandObject);
            _lockCountCommand--;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            return dtmfAccessId;
        }

        /// <summary>
        /// Returns the first alias owned by the given object, or an empty string on any failure or
        /// when nothing matches. It uses the same lock arrangement as GetPrimaryDtmfAccessId.
        /// pObjectId must not be null, because FillDataTableBlocking reads the type of each
        /// parameter.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public string GetAliasOfObject(string pObjectId)
        {
            string alias = "";
            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    Logger.Log("(error) IfxConnection is not open in GetAliasOfObject");
                    return "";
                }
            }

            if (!Monitor.TryEnter(_lockCommandObject, LockWaitTimeMs))
            {
                Logger.Log("(error) Could not get lock to db access in GetAliasOfObject", true, true, false, false, true);
                return "";
            }
            _lockCountCommand++;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            DataTable resultTable;
            // Both placeholders take pObjectId, so the object matches whether it is stored as a
            // global user or as a contact.
            DbFetchResult result = FillDataTableBlocking("SELECT Alias from vw_Alias WHERE Object_GlobalUserObjectID=? or Object_ContactObjectId=?", out resultTable, false, pObjectId, pObjectId);
            if (!result.Successful)
            {
                Logger.Log("(error) in GetAliasOfObject in ConnectionADONETDatabaseFunctions:"+result);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            else if (resultTable.Rows.Count > 0)
            {
                alias = resultTable.Rows[0][0].ToString();
            }




            Monitor.Exit(_lockCommandObject);
            _lockCountCommand--;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            return alias;
        }

        /// <summary>
        /// Runs a scalar query such as SELECT COUNT(*) on the shared command under the query
        /// monitor and returns it as an int. A closed connection, a lock timeout, an execute error
        /// or an unparseable value all return 0, so 0 can also mean that something went wrong.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public int GetCount(string pCountQueryString, params object[] pParams)
        {
            Logger.Log(string.Format("[debug] GetCount server=[{0}] param pCountQueryString={1}",_serverName, pCountQueryString), true, false, true, true);

            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    Logger.Log("(error) IfxConnection is not open in GetCount");
                    return 0;
                }
            }

            if (!Monitor.TryEnter(_lockCommandObject, LockWaitTimeMs))
            {
                Logger.Log("(error) Could not get lock to db access in GetCount");
                return 0;
            }
            _lockCountCommand++;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            // The text and parameters left by the previous user of the shared command are reset
            // before this call's values are bound.
            _command.Parameters.Clear();
            _command.CommandType = CommandType.Text;
            _command.Connection = _iFxConnection;
            _command.CommandText = pCountQueryString;
            foreach (object tempValue in pParams)
            {
                var tempParam = new IfxParameter("", IfxType.NVarChar);
                tempParam.Value = tempValue;
                _command.Parameters.Add(tempParam);
            }

            int tempReturnValue;
            try
            {
                // The scalar is parsed from its text, which works for any numeric type the server
                // returns. A value outside the int range fails the parse, leaves 0 and logs a
                // warning.
                object tempResult = _command.ExecuteScalar();
                if (!int.TryParse(tempResult.ToString(), out tempReturnValue))
                {
                    Logger.Log("(warning) could not cast value to int in GetCount on ConnectionADODbDatabaseFunctions:" + tempResult);
                }
            }
            catch (InvalidCastException ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) casing value in GetCount on ConnectionOBECDatabaseFunctions:" + ex.Message);
                tempReturnValue = 0;
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in GetCount on ConnectionOBECDatabaseFunctions:" + ex.Message);
                tempReturnValue = 0;
            }


            // Every exception is caught above, so this release is always reached once the monitor
            // was entered.
            Monitor.Exit(_lockCommandObject);
            _lockCountCommand--;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            return tempReturnValue;
        }

        /// <summary>
        /// Runs a statement for its side effects through a reader that is closed straight away. It
        /// returns true when execution raised no exception. The finally releases the query monitor
        /// on both the success and the error path.
        /// </summary>
        public bool ExecuteQuery(string pQueryString, params object[] pParams)
        {
            Logger.Log(string.Format("[debug] ExecuteQuery server=[{0}] param pQueryString={1}", _serverName, pQueryString), true, false, true, true);

            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    Logger.Log("(error) IfxConnection is not open in ExecuteQuery");
                    return false;
                }
            }

            if (!Monitor.TryEnter(_lockCommandObject, LockWaitTimeMs))
            {
                Logger.Log("(error) Could not get lock to db access in ExecuteQuery");
                return false;
            }
            _lockCountCommand++;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            _command.Parameters.Clear();
            _command.CommandType = CommandType.Text;
            _command.Connection = _iFxConnection;
            _command.CommandText = pQueryString;
            foreach (object tempValue in pParams)
            {
                var tempParam = new IfxParameter("", IfxType.NVarChar);
                tempParam.Value = tempValue;
                _command.Parameters.Add(tempParam);
            }
            try
            {
                // Closing the reader at once frees the shared command for the next caller; any
                // rows the statement produced are discarded.
                _command.ExecuteReader().Close();
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in ExecuteQuery on ConnectionOBECDatabaseFunctions:" + ex.Message);
                return false;
            }
            finally
            {
                Monitor.Exit(_lockCommandObject);
                _lockCountCommand--;
                Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);
            }

            return true;
        }

        /// <summary>
        /// Runs an insert, update or delete on the shared command and returns the affected row
        /// count. A closed connection, a lock timeout and an execute error all return 0, which
        /// looks the same as a statement that matched no rows.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public int ExecuteNonQuery(string pQueryString, params object[] pParams)
        {
            Logger.Log(string.Format("[debug] ExecuteNonQuery server=[{0}] param pQueryString={1}", _serverName, pQueryString), true, false, true, true);

            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    Logger.Log("(error) IfxConnection is not open in GetCount");
                    return 0;
                }
            }

            if (!Monitor.TryEnter(_lockCommandObject, LockWaitTimeMs))
            {
                Logger.Log("(error) Could not get lock to db access in GetCount");
                return 0;
            }
            _lockCountCommand++;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            _command.Parameters.Clear();
            _command.CommandType = CommandType.Text;
            _command.Connection = _iFxConnection;
            _command.CommandText = pQueryString;
            foreach (object tempValue in pParams)
            {
                var tempParam = new IfxParameter("", IfxType.NVarChar);
                tempParam.Value = tempValue;
                _command.Parameters.Add(tempParam);
            }

            int tempReturnValue;
            try
            {
                tempReturnValue = _command.ExecuteNonQuery();
            }
            catch (InvalidCastException ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) casing value in ExecuteNonQuery on ConnectionOBECDatabaseFunctions:" + ex.Message);
                tempReturnValue = 0;
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in ExecuteNonQuery on ConnectionOBECDatabaseFunctions:" + ex.Message);
                tempReturnValue = 0;
            }

            Monitor.Exit(_lockCommandObject);
            _lockCountCommand--;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            return tempReturnValue;
        }
        #endregion Make the magic happen -- query functions

        #region support functions for Call Handler Editors

        /// <summary>
        /// Looks up one non-template global user in a partition by alias, by extension, or by both.
        /// The alias is lowercased and compared with fn_tolower of the column cast to varchar(64).
        /// pMatchCountReturn is 0 for no match or an error, 1 for exactly one match (the only true
        /// return), and 2 for two or more. In the multiple case the first row's ObjectID is still
        /// returned.
        /// </summary>
        public bool FindUserByAliasOrExtension(string pAlias, string pExtension, bool pRestrictSearchToLocalOnly, out int pMatchCountReturn, out string pObjectIdReturn, out string pMatchDescriptionReturn)
        {
            pMatchDescriptionReturn = "Error searching for matches";
            pObjectIdReturn = "";
            pMatchCountReturn = 0;

            string query;
            var queryParams = new List<object>();
            // Query choice: when both values are non-empty both are searched; with only an alias,
            // the alias is searched; otherwise the extension is used, so two empty inputs search
            // for an empty extension.
            if (!string.IsNullOrEmpty(pAlias) && !string.IsNullOrEmpty(pExtension))
            {
                query = "SELECT ObjectID FROM vw_GlobalUser WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0 AND fn_tolower(Alias)::varchar(64) = ? AND DTMFAccessID=?";
                queryParams.Add(pAlias.ToLower());
                queryParams.Add(pExtension);
            }
            else if (!string.IsNullOrEmpty(pAlias))
            {
                query = "SELECT ObjectID FROM vw_GlobalUser WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0 AND fn_tolower(Alias)::varchar(64) = ?";
                queryParams.Add(pAlias.ToLower());
            }
            else
            {
                query = "SELECT ObjectID FROM vw_GlobalUser WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0 AND DTMFAccessID=?";
                queryParams.Add(pExtension ?? "");
            }

            // The location filter is appended to whichever query was chosen, and its parameter is
            // added last, keeping "?" order and parameter order aligned.
            if (pRestrictSearchToLocalOnly)
            {
                query = query + " AND LocationObjectID=?";
                queryParams.Add(PrimaryLocationObjectId ?? "");
            }

            DataTable tempDataTable;
            DbFetchResult dbResult = FillDataTableBlocking(query, out tempDataTable, false, queryParams.ToArray());
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in fetching users FindUserByAliasOrExtension in ConnectionADONETDatabaseFunctions with query=" + query + "\nError=" + dbResult.ErrorDetails);
                return false;
            }

            //check for empty result set
            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                pMatchDescriptionReturn = "No matches found";
                return false;
            }

            pObjectIdReturn = tempDataTable.Rows[0][0].ToString();
            //check for multiple rows
            if (tempDataTable.Rows.Count > 1)
            {
                // 2 means two or more, not an exact count.
                pMatchCountReturn = 2;
                pMatchDescriptionReturn = "Multiple users match alias and extension";
                return false;
            }
            //must be one valid row
            pMatchCountReturn = 1;
            return true;
        }

        /// <summary>
        /// Finds one non-template call handler by display name, extension or both, with the same
        /// branch order and match codes as FindUserByAliasOrExtension. IsPrimary = 0 leaves out
        /// handlers flagged primary, which GetActionDescription resolves to a subscriber. On a
        /// unique match the description is cleared to empty.
        /// </summary>
        public bool FindHandlerByNameOrExtension(string pDisplayName, string pExtension, out int pMatchCountReturn, out string pObjectIdReturn, out string pMatchDescriptionReturn)
        {
            pMatchDescriptionReturn = "Error searching for matches";
            pObjectIdReturn = "";
            pMatchCountReturn = 0;

// ReSharper disable once JoinDeclarationAndInitializer
            string query;
            var queryParams = new List<object>();
            if (!string.IsNullOrEmpty(pDisplayName) && !string.IsNullOrEmpty(pExtension))
            {
                query = "SELECT ObjectID FROM vw_CallHandler WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0 and IsPrimary = 0 AND fn_tolower(DisplayName)::varchar(64) = ? AND DTMFAccessID=?";
                queryParams.Add(pDisplayName.ToLower());
                queryParams.Add(pExtension);
            }
            else if (!string.IsNullOrEmpty(pDisplayName))
            {
                query = "SELECT ObjectID FROM vw_CallHandler WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0 and IsPrimary = 0 AND fn_tolower(DisplayName)::varchar(64) = ?";
                queryParams.Add(pDisplayName.ToLower());
            }
            else
            {
                    query = "SELECT ObjectID FROM vw_CallHandler WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0 and IsPrimary = 0 AND  DTMFAccessID=?";
                    queryParams.Add(pExtension ?? "");
            } 

            DataTable tempDataTable;
            DbFetchResult dbResult = FillDataTableBlocking(query, out tempDataTable, false, queryParams.ToArray());
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in fetching handlers in FindHandlerByNameOrExtension in ConnectionADONETDatabaseFunctions with query=" + query + "\nError=" + dbResult.ErrorDetails);
                return false;
            }

            //check for empty result set
            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                pMatchDescriptionReturn = "No matches found";
                return false;
            }

            pObjectIdReturn = tempDataTable.Rows[0][0].ToString();
            pMatchDescriptionReturn = "";

            // pMatchCountReturn was set to 0 at the start, so this makes it 1; the multiple-row
            // check then overwrites it with 2.
            pMatchCountReturn = pMatchCountReturn + 1;
            //check for multiple rows
            if (tempDataTable.Rows.Count > 1)
            {
                pMatchDescriptionReturn = "Multiple handlers match name and extension";
                pMatchCountReturn = 2;
                return false;
            }
            //must be one valid row
            return true;
        }

        /// <summary>
        /// Same search for interview handlers. This view is filtered on partition only, with no
        /// template or primary condition, and uses the same 0/1/2 match codes.
        /// </summary>
        public bool FindInterviewHandlerByNameOrExtension(string pDisplayName, string pExtension, out int pMatchCountReturn, out string pObjectIdReturn, out string pMatchDescriptionReturn)
        {
            pMatchDescriptionReturn = "Error searching for matches";
            pObjectIdReturn = "";
            pMatchCountReturn = 0;

            string query;
            var queryParams = new List<object>();
            if (!string.IsNullOrEmpty(pDisplayName) && !string.IsNullOrEmpty(pExtension))
            {
                query = "SELECT ObjectID FROM vw_InterviewHandler WHERE PartitionObjectID IS NOT NULL AND fn_tolower(DisplayName)::varchar(64) = ? AND DTMFAccessID=?";
                queryParams.Add(pDisplayName.ToLower());
                queryParams.Add(pExtension);
            }
            else if (!string.IsNullOrEmpty(pDisplayName))
            {
                query = "SELECT ObjectID FROM vw_InterviewHandler WHERE PartitionObjectID IS NOT NULL AND fn_tolower(DisplayName)::varchar(64) = ?";
                queryParams.Add(pDisplayName.ToLower());
            }
            else
            {
                query = "SELECT ObjectID FROM vw_InterviewHandler WHERE PartitionObjectID IS NOT NULL AND  DTMFAccessID=?";
                queryParams.Add(pExtension ?? "");
            }

            DataTable tempDataTable;
            DbFetchResult dbResult = FillDataTableBlocking(query, out tempDataTable, false, queryParams.ToArray());
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in fetching handlers in FindInterviewHandlerByNameOrExtension in ConnectionADONETDatabaseFunctions with query=" + query + "\nError=" + dbResult.ErrorDetails);
                return false;
            }

            //check for empty result set
            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                pMatchDescriptionReturn = "No matches found";
                return false;
            }

            pObjectIdReturn = tempDataTable.Rows[0][0].ToString();
            pMatchDescriptionReturn = "";

            pMatchCountReturn = pMatchCountReturn + 1;
            //check for multiple rows
            if (tempDataTable.Rows.Count > 1)
            {
                pMatchDescriptionReturn = "Multiple interview handlers match name and extension";
                pMatchCountReturn = 2;
                return false;
            }
            //must be one valid row
            return true;
        }

        /// <summary>
        /// Same search for name lookup handlers in vw_DirectoryHandler, again filtered only on
        /// partition.
        /// </summary>
        public bool FindNameLookupHandlerByNameOrExtension(string pDisplayName, string pExtension, out int pMatchCountReturn, out string pObjectIdReturn, out string pMatchDescriptionReturn)
        {
            pMatchDescriptionReturn = "Error searching for matches";
            pObjectIdReturn = "";
            pMatchCountReturn = 0;

            string query;
            var queryParams = new List<object>();
            if (!string.IsNullOrEmpty(pDisplayName) && !string.IsNullOrEmpty(pExtension))
            {
                query = "SELECT ObjectID FROM vw_DirectoryHandler WHERE PartitionObjectID IS NOT NULL AND fn_tolower(DisplayName)::varchar(64) = ? AND DTMFAccessID=?";
                queryParams.Add(pDisplayName.ToLower());
                queryParams.Add(pExtension);
            }
            else if (!string.IsNullOrEmpty(pDisplayName))
            {
                query = "SELECT ObjectID FROM vw_DirectoryHandler WHERE PartitionObjectID IS NOT NULL AND fn_tolower(DisplayName)::varchar(64) = ?";
                queryParams.Add(pDisplayName.ToLower());
            }
            else
            {
                query = "SELECT ObjectID FROM vw_DirectoryHandler WHERE PartitionObjectID IS NOT NULL AND  DTMFAccessID=?";
                queryParams.Add(pExtension ?? "");
            }

            DataTable tempDataTable;
            DbFetchResult dbResult = FillDataTableBlocking(query, out tempDataTable, false, queryParams.ToArray());
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in fetching handlers in FindNameLookupHandlerByNameOrExtension in ConnectionADONETDatabaseFunctions with query=" + query + "\nError=" + dbResult.ErrorDetails);
                return false;
            }

            //check for empty result set
            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                pMatchDescriptionReturn = "No matches found";
                return false;
            }

            pObjectIdReturn = tempDataTable.Rows[0][0].ToString();
            pMatchDescriptionReturn = "";

            pMatchCountReturn = pMatchCountReturn + 1;
            //check for multiple rows
            if (tempDataTable.Rows.Count > 1)
            {
                pMatchDescriptionReturn = "Multiple name lookup handlers match name and extension";
                pMatchCountReturn = 2;
                return false;
            }
            //must be one valid row
            return true;
        }

        /// <summary>
        /// Finds one distribution list from any mix of alias, display name and extension. Both text
        /// values are lowercased and compared with fn_tolower of the column. On a unique match the
        /// description names the list's alias. pSearchLocalPartitionOnly adds a LocationObjectId
        /// filter bound to PrimaryLocationObjectId.
        /// </summary>
        public bool FindDistributionListByAliasNameOrExtension(string pAlias, string pName, string pExtension, out int pMatchCountReturn, out string pObjectIdReturn, out string pMatchDescriptionReturn, bool pSearchLocalPartitionOnly=false)
        {
            pMatchDescriptionReturn = "Error searching for matches";
            pObjectIdReturn = "";
            pMatchCountReturn = 0;

            string query;
            var queryParams = new List<object>();
            // The branches go from most to fewest criteria, so every value supplied is used.
            // Example: alias "sales", an empty name and extension "100" skip the first two tests
            // and take the alias-and-extension query. All three empty fall through to an
            // empty-extension search.
            if (!string.IsNullOrEmpty(pAlias) && !string.IsNullOrEmpty(pExtension) && !string.IsNullOrEmpty(pName))
            {
                query = "SELECT ObjectID,Alias FROM vw_DistributionList WHERE PartitionObjectID IS NOT NULL AND fn_tolower(Alias)::varchar(64) = ? AND fn_tolower(DisplayName)::varchar(64) = ? AND DTMFAccessID=?";
                queryParams.Add(pAlias.ToLower());
                queryParams.Add(pName.ToLower());
                queryParams.Add(pExtension);
            }
            else if (!string.IsNullOrEmpty(pAlias) && !string.IsNullOrEmpty(pName))
            {
                query = "SELECT ObjectID,Alias FROM vw_DistributionList WHERE PartitionObjectID IS NOT NULL AND fn_tolower(Alias)::varchar(64) = ? AND fn_tolower(DisplayName)::varchar(64) = ?";
                queryParams.Add(pAlias.ToLower());
                queryParams.Add(pName.ToLower());
            }
            else if (!string.IsNullOrEmpty(pAlias) && !string.IsNullOrEmpty(pExtension))
            {
                query = "SELECT ObjectID,Alias FROM vw_DistributionList WHERE PartitionObjectID IS NOT NULL AND fn_tolower(Alias)::varchar(64) = ? AND DTMFAccessID=?";
                queryParams.Add(pAlias.ToLower());
                queryParams.Add(pExtension);
            } 
            else if (!string.IsNullOrEmpty(pExtension) && !string.IsNullOrEmpty(pName))
            {
                query = "SELECT ObjectID,Alias FROM vw_DistributionList WHERE PartitionObjectID IS NOT NULL AND fn_tolower(DisplayName)::varchar(64) = ? AND DTMFAccessID=?";
                queryParams.Add(pName.ToLower());
                queryParams.Add(pExtension);
            }
            else if (!string.IsNullOrEmpty(pAlias))
            {
                query = "SELECT ObjectID,Alias FROM vw_DistributionList WHERE PartitionObjectID IS NOT NULL AND fn_tolower(Alias)::varchar(64) = ?";
                queryParams.Add(pAlias.ToLower());
            }
            else if (!string.IsNullOrEmpty(pName))
            {

                query = "SELECT ObjectID,Alias FROM vw_DistributionList WHERE PartitionObjectID IS NOT NULL AND fn_tolower(DisplayName)::varchar(64) = ?";
                queryParams.Add(pName.ToLower());
            } 
            else
            {
                query = "SELECT ObjectID,Alias FROM vw_DistributionList WHERE PartitionObjectID IS NOT NULL AND  DTMFAccessID=?";
                queryParams.Add(pExtension ?? "");
            }

            if (pSearchLocalPartitionOnly)
            {
                query += " AND LocationObjectId=?";
                queryParams.Add(PrimaryLocationObjectId ?? "");
            }

            DataTable tempDataTable;
            DbFetchResult dbResult = FillDataTableBlocking(query, out tempDataTable, false, queryParams.ToArray());
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in fetching data in FindDistributionListByAliasOrExtension in ConnectionADONETDatabaseFunctions with query=" + query + "\nError=" + dbResult.ErrorDetails);
                return false;
            }

            //check for empty result set
            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                pMatchDescriptionReturn = "No matches found";
                return false;
            }

            // Columns are read by name because this query returns both ObjectID and Alias; a null
            // Alias leaves the description ending after "alias=".
            pObjectIdReturn = tempDataTable.Rows[0]["ObjectID"].ToString();
            pMatchDescriptionReturn = "Distribution List with alias=" + tempDataTable.Rows[0]["Alias"];

            pMatchCountReturn = pMatchCountReturn + 1;
            //check for multiple rows
            if (tempDataTable.Rows.Count > 1)
            {
                pMatchDescriptionReturn = "Multiple lists match name and extension";
                pMatchCountReturn = 2;
                return false;
            }
            //must be one valid row
            return true;
        }

        /// <summary>
        /// Works like FindUserByAliasOrExtension but reads vw_Subscriber and returns the row's id,
        /// primary call handler, alias, extension, names and location. All outputs start empty.
        /// They are filled from the first row whenever any row matches, even when a second row
        /// makes the method return false with pMatchCountReturn 2. A failed query and no match both
        /// return false with count 0.
        /// </summary>
        public bool FetchUserInfoByAliasOrExtension(string pAlias, string pExtension, bool pRestrictSearchToLocalOnly, out int pMatchCountReturn, out string pObjectId, out string pPrimaryCallHandler, out string pAliasReturn, out string pExtensionReturn, out string pFirstName, out string pLastName, out string pDisplayName, out string pLocationObjectId)
        {

            pObjectId = "";
            pPrimaryCallHandler = "";
            pAliasReturn = "";
            pExtensionReturn = "";
            pFirstName = "";
            pLastName = "";
            pDisplayName = "";
            pLocationObjectId = "";
            pMatchCountReturn = 0;

            // ReSharper disable once JoinDeclarationAndInitializer
            string query;
            var queryParams = new List<object>();
            if (!string.IsNullOrEmpty(pAlias) && !string.IsNullOrEmpty(pExtension))
            {
                // string.Format only joins a fixed column list and base condition; the alias,
                // extension and location values are bound as parameters.
                query = string.Format("{0} {1} AND IsTemplate=0 AND fn_tolower(Alias)::varchar(64)=? AND DTMFAccessID=?",
                    "SELECT ObjectID, CallHandlerObjectId, Alias, FirstName, LastName, DisplayName, DTMFAccessID, LocationObjectId FROM vw_Subscriber",
                    "WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0");
                queryParams.Add(pAlias.ToLower());
                queryParams.Add(pExtension);
            }
            else if (!string.IsNullOrEmpty(pAlias))
            {
                query = string.Format("{0} {1} AND IsTemplate=0 AND fn_tolower(Alias)::varchar(64) =?",
                    "SELECT ObjectID, CallHandlerObjectId, Alias, FirstName, LastName, DisplayName, DTMFAccessID, LocationObjectId FROM vw_Subscriber",
                    "WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0");
                queryParams.Add(pAlias.ToLower());
            }
            else
            {
                query = string.Format("{0} {1} AND IsTemplate=0 AND DTMFAccessID=?",
                    "SELECT ObjectID, CallHandlerObjectId, Alias, FirstName, LastName, DisplayName, DTMFAccessID, LocationObjectId FROM vw_Subscriber", "WHERE PartitionObjectID IS NOT NULL AND IsTemplate= 0");
                queryParams.Add(pExtension ?? "");
            }

            if (pRestrictSearchToLocalOnly)
            {
                query = query + " AND LocationObjectID=?";
                queryParams.Add(PrimaryLocationObjectId ?? "");
            }

            DataTable tempDataTable;
            DbFetchResult dbResult = FillDataTableBlocking(query, out tempDataTable, false, queryParams.ToArray());
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) in fetching users FetchUserInfoByAliasOrExtension in ConnectionADONETDatabaseFunctions with query=" + query + "\nError=" + dbResult.ErrorDetails);
                return false;
            }

            //check for empty result set
            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                return false;
            }

            // DataTable column lookup by name falls back to a case-insensitive match, so the mixed
            // casing used here finds the columns whatever case the server reports.
            pObjectId = tempDataTable.Rows[0]["ObjectId"].ToString();
            pPrimaryCallHandler = tempDataTable.Rows[0]["CallHandlerObjectId"].ToString();
            pLocationObjectId = tempDataTable.Rows[0]["LocationObjectId"].ToString();
            pAliasReturn = tempDataTable.Rows[0]["Alias"].ToString();
            pExtensionReturn = tempDataTable.Rows[0]["DTMFAccessId"].ToString();
            pFirstName = tempDataTable.Rows[0]["FirstName"].ToString();
            pLastName = tempDataTable.Rows[0]["LastName"].ToString();
            pDisplayName = tempDataTable.Rows[0]["DisplayName"].ToString();

            //check for multiple rows
            if (tempDataTable.Rows.Count > 1)
            {
                pMatchCountReturn = 2;
                return false;
            }
            //must be one valid row
            pMatchCountReturn = 1;
            return true;
        }

        #endregion support functions for Call Handler Editors

        #region Generic fill from query functions

        /// <summary>
        /// Runs a query on the shared command and returns the open reader. The query monitor is
        /// released before returning but the reader stays open, so the caller must read and Close
        /// it. Elements of pParams that are already IfxParameter objects are added unchanged,
        /// letting callers pick the type; other values bind as NVarChar. On failure pDataReader is
        /// null, except when pFailIfNoData found no rows.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public DbFetchResult FillDataReader(string pQueryString, out IfxDataReader pDataReader, bool pFailIfNoData = false, params object[] pParams)
        {
            var result = new DbFetchResult { Successful = true, ErrorDetails = "", SqlQuery = "" };
            Logger.Log(string.Format("[debug] FillDataReader server=[{0}] param pQueryString={1}", _serverName, pQueryString), true, false, true, true);
            pDataReader = null;

            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    result.Successful = false;
                    result.ErrorDetails = "ODBC Connection to server is closed.";
                    Logger.Log("(error) IfxConnection is not open in FillDataReader");
                    return result;
                }
            }

            //get the lock on the command object
            if (!Monitor.TryEnter(_lockCommandObject, LockWaitTimeMs))
            {
                Logger.Log("(error) Could not get lock for DB access in FillDataReader");
                result.ErrorDetails = "Timed out waiting for DB lock to free";
                result.Successful = false;
                return result;
            }
            _lockCountCommand++;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            try
            {

                _command.Parameters.Clear();
                _command.CommandType = CommandType.Text;
                _command.Connection = _iFxConnection;
                _command.CommandText = pQueryString;

                foreach (object tempValue in pParams)
                {
                    if (tempValue is IfxParameter)
                    {
                        _command.Parameters.Add(tempValue);
                    }
                    else
                    {
                        var tempParam = new IfxParameter("", IfxType.NVarChar);
                        tempParam.Value = tempValue;
                        _command.Parameters.Add(tempParam);
                    }
                }

                try
                {
                    pDataReader = _command.ExecuteReader();
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    result.Successful = false;
                    result.ErrorDetails = ex.ToString();
                    result.SqlQuery = GetFullSQLQueryWithParams(pQueryString, _command);
                    Logger.Log("(error) in FillDataReader on ConnectionOBECDatabaseFunctions:" + ex.Message);
                    return result;
                }

                if (pDataReader == null)
                {
                    result.Successful = false;
                    result.ErrorDetails = "Query returned NULL result set";
                    result.SqlQuery = GetFullSQLQueryWithParams(pQueryString, _command);
                    Logger.Log("(warning) empty data reader created in FillDataReader on ConnectionOBECDatabaseFunctions for query=" + pQueryString);
                    return result;
                }

                // With pFailIfNoData set, this Read consumes the first row. On success the reader
                // already sits on row one, so the caller must read the current row before calling
                // Read again. On failure the reader is still open and must be closed by the
                // caller.
                if (pFailIfNoData)
                {
                    if (!pDataReader.Read())
                    {
                        result.Successful = false;
                        result.ErrorDetails = "No data returned on a query that required results";
                        result.SqlQuery = GetFullSQLQueryWithParams(pQueryString, _command);
                    }
                }

            }
            catch (Exception ex)
            {
                result.Successful = false;
                result.ErrorDetails = ex.ToString();
                pDataReader?.Close();
                pDataReader = null;
                Logger.Log("(error) in FillDataReader on ConnectionOBECDatabaseFunctions:" + ex.Message);
            }
            finally
            {
                // The monitor is released whether the query worked or not; after this point the
                // returned reader is outside the lock.
                Monitor.Exit(_lockCommandObject);
                _lockCountCommand--;
                Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);
            }
            return result;
        }

        /// <summary>
        /// Fills a new DataSet from a query on a command of its own, without either monitor.
        /// pDataSet is never null; it stays empty when the connection is closed or the fill fails.
        /// pFailIfNoData turns an empty first table into a failed result while keeping the data
        /// set.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public DbFetchResult FillDataSetBlocking(string pQueryString, out DataSet pDataSet, bool pFailIfNoData = false, params object[] pParams)
        {
            var result = new DbFetchResult { Successful = true, ErrorDetails = "", SqlQuery = "" };
            pDataSet = new DataSet();

            Logger.Log(string.Format("[debug] FillDataSetBlocking server=[{0}] param pQueryString={1}", _serverName, pQueryString), true, false, true, true);
            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    result.ErrorDetails = "ODBC Connection to server is closed.";
                    result.Successful = false;
                    Logger.Log("(error) IfxConnection is not open in FillDataSetBlocking");
                    return result;
                }
            }

            pDataSet.Clear();
            // A fresh command per call keeps the adapter away from the shared command's text and
            // parameters. The using blocks dispose both command and adapter before the row check.
            using (var tempSelectCommand = new IfxCommand(pQueryString, _iFxConnection))
            {

                foreach (object tempValue in pParams)
                {
                    var tempParam = new IfxParameter("", IfxType.NVarChar);
                    tempParam.Value = tempValue;
                    tempSelectCommand.Parameters.Add(tempParam);
                }

                using (var tempAdapter = new IfxDataAdapter(tempSelectCommand))
                {
                    try
                    {
                        tempAdapter.Fill(pDataSet);
                    }
                    catch (Exception ex)
                    {
                        result.ErrorDetails = ex.Message;
                        result.Successful = false;
                        result.SqlQuery = GetFullSQLQueryWithParams(pQueryString, tempSelectCommand);
                        Logger.Log("(error) in FillDataSetBlocking on ConnectionOBECDatabaseFunctions:" + ex.Message);
                        return result;
                    }
                }
            }

            // Only Tables[0] is checked, so a query that returns several result sets counts as
            // having data when the first one has rows.
            if (pFailIfNoData)
            {
                if (pDataSet.Tables.Count == 0 || pDataSet.Tables[0].Rows.Count == 0)
                {
                    result.ErrorDetails = "No data returned on a query that required data to be returned";
                    result.Successful = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills a new DataTable from a query under the query monitor, using a command created for
        /// this call. pDataTable is never null; on failure it is empty, and the result carries the
        /// message and the expanded query text.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public DbFetchResult FillDataTableBlocking(string pQueryString, out DataTable pDataTable, bool pFailIfNoData = false, params object[] pParams)
        {
            var result = new DbFetchResult { Successful = true };
            pDataTable = new DataTable();

            Logger.Log(string.Format("[debug] FillDataTableBlocking server=[{0}] param pQueryString={1}", _serverName, pQueryString), true, false, true, true);
            if (_iFxConnection == null || _iFxConnection.State != ConnectionState.Open)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                bool cycled = CycleDatabaseConnection();
                if (!cycled)
                {
                    result.ErrorDetails = "database Connection to server is closed.";
                    result.Successful = false;
                    Logger.Log("(error) IfxConnection is not open in FillDataTableBlocking");
                    return result;
                }
            }

            // Unlike FillDataSetBlocking, this fill is serialised on the query monitor. That is
            // what lets GetPrimaryDtmfAccessId and GetAliasOfObject hold the monitor across the
            // call.
            if (!Monitor.TryEnter(_lockCommandObject, LockWaitTimeMs))
            {
                Logger.Log("(error) Could not get lock for database access in FillDataTableBlocking");
                result.ErrorDetails = "Timed out waiting for DB lock to free";
                result.Successful = false;
                return result;
            }
            _lockCountCommand++;
            Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);

            using (var tempSelectCommand = new IfxCommand(pQueryString, _iFxConnection))
            {
                foreach (object tempValue in pParams)
                {
                    var tempParam = new IfxParameter();
                    // Every parameter must be non-null, because its type is read here. Strings
                    // bind as NVarChar.
                    if (tempValue.GetType() == typeof(string))
                    {
                        tempParam.IfxType = IfxType.NVarChar;
                        tempParam.Value = tempValue;
                        tempSelectCommand.Parameters.Add(tempParam);
                    }
                    else
                    {
                        // Other values are sent as their ToString text, so an int 5 is bound as
                        // "5" and a DateTime in the current culture's format.
                        tempSelectCommand.Parameters.Add("", tempValue.ToString());
                    }
                }

                using (var tempAdapter = new IfxDataAdapter(tempSelectCommand))
                {
                    try
                    {
                        tempAdapter.Fill(pDataTable);
                    }
                    catch (Exception ex)
                    {
                        result.ErrorDetails = ex.Message;
                        result.Successful = false;
                        result.SqlQuery = GetFullSQLQueryWithParams(pQueryString, tempSelectCommand);
                        Logger.Log("(error) in FillDataSetBlocking on ConnectionOBECDatabaseFunctions:" + ex.Message);
                        return result;
                    }
                    finally
                    {
                        // Released after the fill whether it succeeded or threw, including the
                        // early return from the catch.
                        Monitor.Exit(_lockCommandObject);
                        _lockCountCommand--;
                        Logger.Log("** Command Monitor lock=" + _lockCountCommand + " **", true, true, false, true);
                    }
                }
            }

            if (pFailIfNoData)
            {
                if (pDataTable.Rows.Count == 0)
                {
                    result.ErrorDetails = "No data returned on a query that required data to be returned";
                    result.Successful = false;
                }
            }

            return result;
        }
        /// <summary>
        /// Runs FillDataTableBlocking on a task while the splash blocks the UI thread as a modal
        /// dialog. The task stores its result in the background fields and then closes the splash,
        /// so when ShowDialog returns without Cancel the fields are set. If the user cancels, the
        /// method returns at once with a null table and a cancel message, and the query itself runs
        /// on to completion on the task.
        /// </summary>
        public DbFetchResult FillTableBackground(string pQueryString, out DataTable pDataTable)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            try
            {
                // Cleared before starting so that a table from an earlier call is not taken for
                // this call's result.
                _backgroundDataTable = null;
                _backgroundTask = Task.Factory.StartNew(() =>
                {
                    _backgroundReturnValue = FillDataTableBlocking(pQueryString, out _backgroundDataTable);
                    // After a cancel the task skips CloseSplash, because the user has already
                    // closed the dialog.
                    if (!tokenSource.IsCancellationRequested)
                    {
                        CloseSplash();
                    }
                }, tokenSource.Token);

                // ShowDialog blocks here, running its own message loop, until the task's
                // CloseSplash or a user cancel closes the splash.
                if (_splashScreen.ShowDialog(InvokingForm) == DialogResult.Cancel)
                {
                    // The token is only consulted by the task before it closes the splash;
                    // cancelling does not stop a fill that is already executing.
                    if (_backgroundTask.Status == TaskStatus.Running)
                    {
                        try
                        {
                            tokenSource.Cancel();
                        }
                        catch
                        {

                        }
                    }

                    pDataTable = null;
                    return new DbFetchResult { ErrorDetails = "Cancelled before the query finished" };
                }
            } finally
            {
                if (tokenSource!=null)
                {
                    tokenSource.Dispose();
                }
            }

            // Read only after the dialog closed normally, which in this flow happens after the
            // task assigned both fields.
            pDataTable = _backgroundDataTable;
            return _backgroundReturnValue;
        }

        /// <summary>
        /// Background version of FillDataSetSortedColumnNamesBlocking with no row limit; only the
        /// success flag is returned. On cancel it returns false and pDataSet is still the empty
        /// DataSet created at the start, whereas FillDataSetBackground returns null in that case.
        /// </summary>
        public bool FillDataSetSortedColumnNamesBackground(string pTableName, string pTableId, out DataSet pDataSet)
        {
            pDataSet = new DataSet();
            _backgroundDataSet = null;
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            try
            {
                _backgroundTask = Task.Factory.StartNew(() =>
                {
                    _backgroundReturnValue = FillDataSetSortedColumnNamesBlocking(pTableName, pTableId, out _backgroundDataSet, false);
                    if (!tokenSource.IsCancellationRequested)
                    {
                        CloseSplash();
                    }
                }, tokenSource.Token);

                //if the window is currenlt disposing or disposed, then we are just going to end up throwing exceptions.
                if (InvokingForm != null && (InvokingForm.IsDisposed|InvokingForm.Disposing))
                {
                    // Clearing InvokingForm makes the splash ownerless for this call and for every
                    // later background call on this instance.
                    InvokingForm = null;
                }
                if (_splashScreen.ShowDialog(InvokingForm) == DialogResult.Cancel)
                {
                    if (_backgroundTask.Status == TaskStatus.Running)
                    {
                        try
                        {
                            tokenSource.Cancel();
                        }
                        catch
                        {
                            
                        }
                    }

                    return false;
                }
            }
            finally
            {
                tokenSource.Dispose();
            }

            // Error details from the blocking fill reach the caller only through its log line,
            // since just the flag is returned.
            pDataSet = _backgroundDataSet;
            return _backgroundReturnValue.Successful;
        }

        //fetch a table from the database ordering the columns by name
        //this allows the DB Browser to sort the columns if the DB schema does not match the overrides in ConnectionADONETDatabaseFunctions
        public DbFetchResult FillDataSetSortedColumnNamesBlocking(string pTableName, string pTableId, out DataSet pDataSet, bool pLimitTo100Rows)
        {
            // Selects each column explicitly, with objectid moved to the front, so the columns
            // come back in alphabetical order after objectid. pTableName and pTableId must refer
            // to the same table. The name is inserted into the SQL text as given, while the id is
            // bound.
            var result = new DbFetchResult();

            pDataSet = null;
            result.Successful = true;

            // ReSharper disable once JoinDeclarationAndInitializer
            DataSet tempColumnNames;
            // SysColumns is the Informix column catalog; ColName rows for the given TabID come
            // back already sorted.
            DbFetchResult dbResult = FillDataSetBlocking("SELECT ColName from SysColumns WHERE TabID=? ORDER BY ColName", out tempColumnNames, false, pTableId);

            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                result.Successful = false;
                result.ErrorDetails = dbResult.ErrorDetails;
                result.SqlQuery = dbResult.SqlQuery;
                Logger.Log("(error) fetching column names for table:" + pTableName + " in FillDataSetSortedColumnNamesBlocking on ConnectionADONETDatabaseFunctions:" + result.ErrorDetails, true, true, false, false, true);
                return result;
            }

            string columnList = "";
            // Example: column names alias, displayname and objectid build "alias, ", then "alias,
            // displayname, ", then "objectid, alias, displayname, ". objectid is matched
            // case-insensitively and prepended, and the trailing ", " is cut below.
            foreach (DataRow dataRow in tempColumnNames.Tables[0].Rows)
            {
                if (String.Compare("objectid", dataRow[0].ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    columnList = "objectid, " + columnList;
                }
                else
                {
                    columnList = columnList + dataRow[0] + ", ";
                }
            }
            // Fewer than two characters means no column names were found, for example for a wrong
            // table id, so no SELECT is attempted.
            if (columnList.Length < 2)
            {
                result.Successful = false;
                result.ErrorDetails = "invalid empty query constructed in FillDataSetSortedColumnNamesBlocking for table =" + pTableName;
                Logger.Log("(warning) " + result.ErrorDetails);
                return result;
            }
            // Drops the final ", " that every appended name leaves. A lone objectid also ends in
            // ", ", so a single-column table still gives "objectid".
            columnList = columnList.Substring(0, columnList.Length - 2);

            if (pLimitTo100Rows)
            {
                // FIRST 100 is the Informix row cap. There is no ORDER BY, so the server decides
                // which 100 rows come back.
                columnList = "SELECT FIRST 100 " + columnList + " FROM " + pTableName;
            }
            else
            {
                columnList = "SELECT " + columnList + " FROM " + pTableName;
            }

            dbResult = FillDataSetBlocking(columnList, out pDataSet);
            if (!dbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                result.Successful = false;
                result.ErrorDetails = dbResult.ErrorDetails;
                result.SqlQuery = dbResult.SqlQuery;
                Logger.Log("(error) fetching table data for: " + pTableName + " in FillDataSetSortedColumnNamesBlocking: " + dbResult.ErrorDetails);
            }
            return result;
        }

        /// <summary>
        /// Same splash-and-task pattern as FillTableBackground, but filling a DataSet through
        /// FillDataSetBlocking, which takes no monitor. Cancelling returns a null DataSet and a
        /// cancel message.
        /// </summary>
        public DbFetchResult FillDataSetBackground(string pQueryString, out DataSet pDataSet)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            try
            {
                _backgroundDataSet = null;
                _backgroundTask = Task.Factory.StartNew(() =>
                {
                    _backgroundReturnValue = FillDataSetBlocking(pQueryString, out _backgroundDataSet);
                    if (!tokenSource.IsCancellationRequested)
                    {
                        CloseSplash();
                    }
                }, tokenSource.Token);

                if (_splashScreen.ShowDialog(InvokingForm) == DialogResult.Cancel)
                {
                    if (_backgroundTask.Status == TaskStatus.Running)
                    {
                        try
                        {
                            tokenSource.Cancel();
                        }
                        catch
                        {

                        }
                    }

                    pDataSet = null;
                    return new DbFetchResult { ErrorDetails = "Cancelled before the query finished" };
                }
            }
            finally
            {
                tokenSource.Dispose();
            }

            pDataSet = _backgroundDataSet;
            return _backgroundReturnValue;
        }

        #endregion Generic fill from query functions

        #region Extensions

        /// <summary>
        /// Checks whether an extension is already taken in a partition and, if so, describes its
        /// owner. It returns false for an empty extension, a failed query or no row. Only the first
        /// row is examined.
        /// </summary>
        public bool ExtensionExists(string pDtmfAccessId, string pPartitionObjectId, out string pMatchDescription)
        {
            pMatchDescription = "";
            if (string.IsNullOrEmpty(pDtmfAccessId))
            {
                return false;
            }


            DataTable tempDtmfTable;
            // SELECT * is used because the owner can be recorded in any of the parent columns
            // examined below.
            DbFetchResult tempDbResult = FillDataTableBlocking("SELECT * from vw_DtmfaccessId WHERE DTMFAccessId=? AND PartitionObjectId=?", out tempDtmfTable, false, pDtmfAccessId, pPartitionObjectId);
            if (!tempDbResult.Successful)
            {
                Logger.Log("(error) fetching data in CheckForExtensionConflict on ConnectionADONETDatabaseFunctions:" + tempDbResult);
                return false;
            }
            if (tempDtmfTable.Rows.Count == 0)
            {
                return false;
            }

            // Defaults used when no parent column in the row is filled; the description is then
            // looked up for an empty id.
            ObjectsTypesWithExtensions tempType = ObjectsTypesWithExtensions.User;
            string tempId = "";
            if (tempDtmfTable.Rows[0]["parent_contactObjectId"].ToString().Length > 0)
            {
                tempType = ObjectsTypesWithExtensions.Contact;
                tempId = tempDtmfTable.Rows[0]["parent_contactObjectId"].ToString();
            }
            else if (tempDtmfTable.Rows[0]["parent_distributionListObjectId"].ToString().Length > 0)
            {
                tempType = ObjectsTypesWithExtensions.PublicDistributionList;
                tempId = tempDtmfTable.Rows[0]["parent_distributionListObjectId"].ToString();
            }
            // These tests are separate ifs rather than else-ifs, so a later filled column wins.
            // Example: a row with both parent_HandlerObjectId and parent_SubscriberObjectId filled
            // ends as User with the subscriber id.
            if (tempDtmfTable.Rows[0]["parent_GlobalUserObjectId"].ToString().Length > 0)
            {
                tempType = ObjectsTypesWithExtensions.User;
                tempId = tempDtmfTable.Rows[0]["parent_GlobalUserObjectId"].ToString();
            }
            if (tempDtmfTable.Rows[0]["parent_HandlerObjectId"].ToString().Length > 0)
            {
                tempType = ObjectsTypesWithExtensions.Handler;
                tempId = tempDtmfTable.Rows[0]["parent_HandlerObjectId"].ToString();
            }
            if (tempDtmfTable.Rows[0]["parent_LocationObjectId"].ToString().Length > 0)
            {
                tempType = ObjectsTypesWithExtensions.Location;
                tempId = tempDtmfTable.Rows[0]["parent_LocationObjectId"].ToString();
            }
            if (tempDtmfTable.Rows[0]["parent_SubscriberObjectId"].ToString().Length > 0)
            {
                tempType = ObjectsTypesWithExtensions.User;
                tempId = tempDtmfTable.Rows[0]["parent_SubscriberObjectId"].ToString();
            }
            // The description comes from a second lookup, so a true return can still carry "NO
            // MATCH FOUND" or an error text when that lookup fails.
            pMatchDescription = GetObjectDescription(tempId, tempType);
            return true;
        }

        /// <summary>
        /// Builds "[Kind] DisplayName x Extension" for an object of the given kind. For example, a
        /// user named Front Desk with extension 1000 gives "[User] Front Desk x 1000", and the " x
        /// " part is omitted when the extension is empty. Failures return bracketed or "(error)"
        /// text instead of throwing.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public string GetObjectDescription(string pObjectId, ObjectsTypesWithExtensions pObjectType)
        {
            string tempQuery;
            string tempPrefix;

            DataTable tempTable;
            // ReSharper disable once JoinDeclarationAndInitializer
            string tempHandlerType;

            switch (pObjectType)
            {
                case ObjectsTypesWithExtensions.Handler:
                    // A handler's ObjectType is read first and compared as text: "3" selects
                    // vw_CallHandler, "6" vw_DirectoryHandler and "5" vw_InterviewHandler. Any
                    // other value, or no row, returns "[Unknown Handler Type]".
                    tempHandlerType = GetSingleValueFromQuery("SELECT ObjectType FROM vw_Handler WHERE ObjectId=?", false, "", pObjectId);
                    if (tempHandlerType.Length == 0)
                    {
                        Logger.Log("(error) unable to get objectType for handler in GetObjectDescription on ConnectionObjectDatabaseFunctions.cs:" + pObjectId);
                        return "[Unknown Handler Type]";
                    }
                    //queyr handler
                    if (tempHandlerType.Equals("3"))
                    {
                        tempPrefix = "[Call Hanlder] ";
                        tempQuery = "SELECT DisplayName, DTMFAccessId FROM vw_CallHandler WHERE ObjectId=?";
                    }
                    else if (tempHandlerType.Equals("6"))
                    {
                        tempPrefix = "[Name Lookup Hanlder] ";
                        tempQuery = "SELECT DisplayName, DTMFAccessId FROM vw_DirectoryHandler WHERE ObjectId=?";
                    }
                    else if (tempHandlerType.Equals("5"))
                    {
                        tempPrefix = "[Interview Hanlder] ";
                        tempQuery = "SELECT DisplayName, DTMFAccessId FROM vw_InterviewHandler WHERE ObjectId=?";
                    }
                    else
                    {
                        Logger.Log("(error) unknown handler type encountered in in GetObjectDescription on ConnectionObjectDatabaseFunctions.cs:" + tempHandlerType);
                        return "[Unknown Handler Type]";
                    }
                    break;
                case ObjectsTypesWithExtensions.User:
                    tempPrefix = "[User] ";
                    tempQuery = "SELECT DisplayName, DTMFAccessId FROM vw_GlobalUser WHERE ObjectId=?";
                    break;
                case ObjectsTypesWithExtensions.PublicDistributionList:
                    tempPrefix = "[Distribution List] ";
                    tempQuery = "SELECT DisplayName, DTMFAccessId FROM vw_DistributionList WHERE ObjectId=?";
                    break;
                case ObjectsTypesWithExtensions.Contact:
                    tempPrefix = "[Contact] ";
                    tempQuery = "SELECT DisplayName, DTMFAccessId FROM vw_Contact WHERE ObjectId=?";
                    break;
                case ObjectsTypesWithExtensions.Location:
                    tempPrefix = "[Location] ";
                    tempQuery = "SELECT DisplayName, DTMFAccessId FROM vw_Location WHERE ObjectId=?";
                    break;
                default:
                    Logger.Log("(error) invalid object type passed to GetObjectDescription:" + pObjectType);
                    return "(error) invalid object type passed to GetObjectDescription:" + pObjectType;
            }

            // pObjectId is the only parameter and must be non-null, because FillDataTableBlocking
            // reads the type of each parameter.
            DbFetchResult tempDb = FillDataTableBlocking(tempQuery, out tempTable, false, pObjectId);
            if (!tempDb.Successful)
            {
                Logger.Log("(error) fetching data in GetObjectDescription on ConnectionADONETDatabaseFunctions.cs:" + tempDb);
                return "(error): " + tempDb;
            }
            if (tempTable.Rows.Count == 0)
            {
                Logger.Log("(error) no match found for object in GetObjectDescription on ConnectionADONETDatabaseFunctions with query=" + tempDb.SqlQuery);
                return "NO MATCH FOUND";
            }

            tempPrefix += tempTable.Rows[0]["DisplayName"];
            // DTMFAccessID is read with ToString, so a null extension counts as empty and leaves
            // the name without the " x " suffix.
            if (tempTable.Rows[0]["DTMFAccessID"].ToString().Length > 0)
            {
                tempPrefix = tempPrefix + " x " + tempTable.Rows[0]["DTMFAccessId"];
            }

            return tempPrefix;
        }

        #endregion
    }
}
