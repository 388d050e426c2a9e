/*
 * Exercises the database helper that ConnectionServer.DatabaseFunctions returns, against a server
 * that StandIn sets up at a fixed host with SQLite files under StandIn.Root holding its tables.
 * Each test calls Login to build that server with a version row, two locations and its own rows,
 * then signs in as admin and checks queries, table and data set fills, lookups, stored procedure
 * building and static helpers. Tests that open forms or message boxes run their body through
 * Ui.Run, and Ui.TakeMessages collects the message texts. Logger counters are read before and
 * after a call to check how many warnings or errors it logged.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calranex.Unity.Connection;
using Calranex.Utility;
using IBM.Data.Informix;
using Xunit;
using Db = Calranex.Unity.Connection.ConnectionAdoNetDatabaseFunctions;

namespace PortUsageAnalyzer.Tests
{
    /// <summary>ConnectionServer.DatabaseFunctions (ConnectionAdoNetDatabaseFunctions) on a stand-in server, as the program joins it.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// Every test uses this one host, and LockDatabase builds its file path from it, so both
        /// always point at the same database file.
        /// </summary>
        internal const string Host = "127.0.0.5";

        // A fresh stand-in server at Host with a version and primary location loc-5, then rows; logged in as admin.
        internal static ConnectionServer Login(string rows = "", string version = "12.5.1.10000-1")
        {
            // The server must exist before Execute can write rows into it, so this call comes
            // first.
            StandIn.Server(Host);
            // The test's rows are appended to the base inserts in one batch, so they may refer to
            // loc-5 and loc-9; the single placeholder is bound to version. An empty rows string
            // leaves only the base rows.
            StandIn.Execute(Host, "CUCXNDB", "INSERT INTO vw_version VALUES (?); INSERT INTO vw_location (ObjectId, IsPrimary) VALUES ('loc-9', 0), ('loc-5', 1);" + rows, version);
            var server = new ConnectionServer();
            // DatabaseLastError is the assertion message, so a failed login shows the server's own
            // reason.
            Assert.True(server.LoginDatabaseBlocking("admin", "secret", Host, "", ""), server.DatabaseLastError);
            return server;
        }

        // A connection of its own that holds the stand-in's exclusive database lock until it is closed.
        private static SQLiteConnection LockDatabase()
        {
            // The path is the same CUCXNDB.db file that the signed-in server reads, which
            // Query_ReconnectsDroppedConnection also deletes.
            var locker = new SQLiteConnection("Data Source=" + Path.Combine(StandIn.Root, Host, "CUCXNDB.db"));
            locker.Open();
            // An exclusive transaction keeps every other connection from reading or writing until
            // this connection closes, so the caller must dispose it to release the lock.
            using (var begin = new SQLiteCommand("BEGIN EXCLUSIVE", locker)) begin.ExecuteNonQuery();
            return locker;
        }

        [Fact]
        public void Query_SingleValueCountExecuteNonQueryAndLockMode()
        {
            // Disposing the server at the end of the block releases its connection before the next
            // test resets the same host.
            using (var server = Login())
            {
                Db db = server.DatabaseFunctions;
                // The values are bound to the placeholders by position, and the count of affected
                // rows is returned, so one insert gives 1.
                Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO vw_configuration VALUES (?, ?)", "A.One", "1"));
                Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO vw_configuration VALUES (?, ?)", "A.Two", "2"));
                Assert.Equal("2", db.GetSingleValueFromQuery("SELECT Value FROM vw_configuration WHERE FullName=?", false, "", "A.Two"));
                // No row has FullName A.Three, so with the flag true the third argument comes back
                // as the result.
                Assert.Equal("none", db.GetSingleValueFromQuery("SELECT Value FROM vw_configuration WHERE FullName=?", true, "none", "A.Three"));
                Assert.Equal(2, db.GetCount("SELECT COUNT(*) FROM vw_configuration"));
                // ExecuteQuery reports success as a bool rather than a row count.
                Assert.True(db.ExecuteQuery("DELETE FROM vw_configuration WHERE FullName=?", "A.One"));
                // ExecuteQuery leaves no open reader that keeps another connection from writing.
                Assert.True(db.ExecuteQuery("SELECT FullName FROM vw_configuration"));
                // This write goes through a separate connection and can only succeed if nothing
                // from the SELECT above still holds the file; the insert and delete cancel out, so
                // the table keeps only A.Two.
                StandIn.Execute(Host, "CUCXNDB", "INSERT INTO vw_configuration VALUES ('A.Three', '3'); DELETE FROM vw_configuration WHERE FullName='A.Three'");
                // After A.One was deleted, only A.Two matches A.%, which gives a count of 1.
                Assert.Equal(1, db.GetCount("SELECT COUNT(*) FROM vw_configuration WHERE FullName LIKE ?", "A.%"));
                db.SetLockMode();
                // SetLockMode leaves the connection waiting for a busy database instead of failing
                // at once; SQLite reports busy_timeout in milliseconds.
                Assert.Equal("40000", db.GetSingleValueFromQuery("PRAGMA busy_timeout"));
            }
        }

        [Fact]
        public void Query_FillReaderTableDataSetAndSortedColumns()
        {
            // Two contacts with extensions 100 and 200 give each filter below a single expected
            // row.
            using (var server = Login("INSERT INTO vw_contact VALUES ('c-1', 'Ann', '100'), ('c-2', 'Bob', '200');"))
            {
                Db db = server.DatabaseFunctions;
                IfxDataReader reader;
                // With the required flag true, the reader comes back already on its first row,
                // which is why the indexer can be read without a Read call.
                Assert.True(db.FillDataReader("SELECT DisplayName FROM vw_contact WHERE ObjectId=?", out reader, true, "c-2").Successful);
                Assert.Equal("Bob", reader["DisplayName"]);
                // The caller owns the returned reader and closes it before issuing further
                // commands.
                reader.Close();
                DataTable table;
                // Excluding extension 100 leaves only c-2, so Single() would throw if the filter
                // were ignored.
                Assert.True(db.FillDataTableBlocking("SELECT * FROM vw_contact WHERE DTMFAccessId<>?", out table, true, "100").Successful);
                Assert.Equal("c-2", table.Rows.Cast<DataRow>().Single()["ObjectId"]);
                DataSet set;
                Assert.True(db.FillDataSetBlocking("SELECT ObjectId FROM vw_contact", out set, true).Successful && set.Tables[0].Rows.Count == 2);
                // The table id from systables is what the sorted fill needs in addition to the
                // table name.
                string tableId = db.GetSingleValueFromQuery("SELECT TabId FROM systables WHERE TabName=?", false, "", "vw_contact");
                Assert.True(db.FillDataSetSortedColumnNamesBlocking("vw_contact", tableId, out set, true).Successful);
                // The expected order is objectid, dtmfaccessid, displayname, and names are
                // compared in lower case so the stored case does not matter.
                Assert.Equal(new[] { "objectid", "dtmfaccessid", "displayname" }, set.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToLower()));
                Assert.Equal(2, set.Tables[0].Rows.Count);
                // An unknown table with id -1 fails even with the required flag false, so the
                // failure is not about an empty result.
                Assert.False(db.FillDataSetSortedColumnNamesBlocking("vw_none", "-1", out set, false).Successful);
            }
        }

        [Fact]
        public void Query_InBackgroundBehindSplash()
        {
            // Background fills show a splash form, so the body runs on a UI thread through Ui.Run.
            Ui.Run(() =>
            {
                using (var server = Login("INSERT INTO vw_role VALUES ('r-1', 'One'), ('r-2', 'Two');"))
                {
                    DataTable table;
                    // The query runs on a background task while the splash is shown, and the call
                    // returns only once the table is filled.
                    Assert.True(server.DatabaseFunctions.FillTableBackground("SELECT * FROM vw_role", out table).Successful);
                    Assert.Equal(2, table.Rows.Count);
                    DataSet set;
                    Assert.True(server.DatabaseFunctions.FillDataSetBackground("SELECT RoleName FROM vw_role WHERE ObjectId='r-2'", out set).Successful);
                    Assert.Equal("Two", set.Tables[0].Rows[0][0]);

                    // A failed sorted fill leaves the caller's earlier data set, the next fill and Dispose working.
                    DataSet sorted;
                    // The sorted background fill returns a plain bool, unlike the other fills that
                    // return DbFetchResult.
                    Assert.False(server.DatabaseFunctions.FillDataSetSortedColumnNamesBackground("vw_none", "-1", out sorted));
                    string tableId = server.DatabaseFunctions.GetSingleValueFromQuery("SELECT TabId FROM systables WHERE TabName=?", false, "", "vw_role");
                    Assert.True(server.DatabaseFunctions.FillDataSetSortedColumnNamesBackground("vw_role", tableId, out sorted));
                    Assert.Equal(2, sorted.Tables[0].Rows.Count);
                    // The set from the earlier fill still holds Two, showing that the failed
                    // sorted fills did not touch it.
                    Assert.Equal("Two", set.Tables[0].Rows[0][0]);
                    Assert.False(server.DatabaseFunctions.FillDataSetSortedColumnNamesBackground("vw_none", "-1", out sorted));

                    // A fill that the user cancels while the database is locked gives no data and a failed result.
                    DbFetchResult cancelled;
                    // The lock keeps the query from finishing, so the only way out is the timer
                    // closing the splash after 300 ms.
                    using (LockDatabase())
                    using (var cancel = new System.Windows.Forms.Timer { Interval = 300 })
                    {
                        cancel.Tick += (s, e) =>
                        {
                            // ToArray copies the list first, because closing a form removes it
                            // from Application.OpenForms during the loop.
                            foreach (Form splash in Application.OpenForms.OfType<FrmSplashScreen>().ToArray()) splash.Close();
                        };
                        cancel.Start();
                        // A Windows Forms timer fires only while messages are pumped on this
                        // thread, so the cancel tick shows that the call keeps pumping while it
                        // waits.
                        cancelled = server.DatabaseFunctions.FillDataSetBackground("SELECT RoleName FROM vw_role", out set);
                    }
                    // The private _backgroundTask is still blocked on the lock until the locker is
                    // disposed above; waiting for it here makes the cancelled query finish before
                    // the next fill starts.
                    Ui.Field<Task>(server.DatabaseFunctions, "_backgroundTask").Wait();
                    // A cancelled fill yields a null data set and an unsuccessful result.
                    Assert.Equal(new object[] { false, null }, new object[] { cancelled.Successful, set });

                    // The cancelled fill, finished since, leaves the next fill's splash up until that fill is done.
                    using (var locker = LockDatabase())
                    using (var release = new System.Windows.Forms.Timer { Interval = 300 })
                    {
                        // Stop comes first so the tick closes the lock only once; the fill then
                        // waits at most about 300 ms.
                        release.Tick += (s, e) => { release.Stop(); locker.Close(); };
                        release.Start();
                        // The fill must return only after the lock is released, otherwise it would
                        // fail or give no rows.
                        Assert.True(server.DatabaseFunctions.FillDataSetBackground("SELECT RoleName FROM vw_role WHERE ObjectId='r-2'", out set).Successful);
                    }
                    Assert.Equal("Two", set.Tables[0].Rows[0][0]);
                }
            });
        }

        [Fact]
        public void Query_ReconnectsDroppedConnection()
        {
            using (var server = Login("INSERT INTO vw_role VALUES ('r-1', 'One');"))
            {
                int warnings = Logger.WarningCount;
                // Closing the connection behind the helper's back forces the next query to reopen
                // it.
                server.CxnDbConnection.Close();
                Assert.Equal(1, server.DatabaseFunctions.GetCount("SELECT COUNT(*) FROM vw_role"));
                Assert.Equal(ConnectionState.Open, server.CxnDbConnection.State);
                // One reconnect logs exactly one warning.
                Assert.Equal(warnings + 1, Logger.WarningCount);

                server.CxnDbConnection.Close();
                // With the connection closed and its file deleted, the reopen fails, and the fill
                // reports the fixed closed-connection message in ErrorDetails.
                File.Delete(Path.Combine(StandIn.Root, Host, "CUCXNDB.db"));
                DataTable table;
                Assert.Equal("database Connection to server is closed.", server.DatabaseFunctions.FillDataTableBlocking("SELECT * FROM vw_role", out table).ErrorDetails);
            }
        }

        [Fact]
        public void ComboBox_FilledWithObjects_SelectedAndReadBackById()
        {
            Ui.Run(() =>
            {
                // h-3 belongs to loc-9, the location that is not primary, so it shows whether the
                // location filter is applied.
                using (var server = Login("INSERT INTO vw_callhandler (ObjectId, DisplayName, LocationObjectId) VALUES ('h-1', 'Alpha', 'loc-5'), ('h-2', 'Beta', 'loc-5'), ('h-3', 'Remote', 'loc-9');"))
                using (var combo = new ComboBox())
                {
                    // With the flag true, only rows of the primary location loc-5 are loaded, the
                    // empty filter adds no condition, and the last argument is put first as a
                    // blank item.
                    server.DatabaseFunctions.FillComboBoxWithObjects(combo, "vw_CallHandler", "DisplayName", "ObjectId", true, "", "(none)");
                    Assert.Equal(new[] { "(none)", "Alpha", "Beta" }, combo.Items.Cast<object>().Select(i => i.ToString()));
                    // The blank first item is selected after filling, and its id reads back as an
                    // empty string.
                    Assert.Equal("", Db.GetIdFromCurrentComboBoxItem(combo));
                    Assert.True(Db.SetSelectedComboBoxItemById(combo, "h-2"));
                    Assert.Equal("h-2", Db.GetIdFromCurrentComboBoxItem(combo));
                    Assert.Equal("Alpha", Db.GetComboBoxDisplayNameByItemId(combo, "h-1"));
                    // h-3 was not loaded, so selecting it fails and returns false.
                    Assert.False(Db.SetSelectedComboBoxItemById(combo, "h-3"));

                    // With the flag false, all locations are loaded and the filter text drops
                    // Alpha; the old items are replaced and no blank item is added without a last
                    // argument.
                    server.DatabaseFunctions.FillComboBoxWithObjects(combo, "vw_CallHandler", "DisplayName", "ObjectId", false, "DisplayName<>'Alpha'");
                    Assert.Equal(new[] { "Beta", "Remote" }, combo.Items.Cast<object>().Select(i => i.ToString()));

                    combo.Items.Clear();
                    // Earlier messages are drained so the assertion below sees only those from the
                    // next call.
                    Ui.TakeMessages();
                    Assert.False(Db.SetSelectedComboBoxItemById(combo, "h-2"));
                    // An empty combo box is reported through a message starting with (error) Empty
                    // ComboBox, not an exception.
                    Assert.Contains(Ui.TakeMessages(), m => m.StartsWith("(error) Empty ComboBox"));
                }
            });
        }

        [Fact]
        public void Find_UserAndDistributionList_ByAliasOrExtension()
        {
            // u-3 sits at loc-9, and u-4 and u-5 share extension 2000, which sets up the no-match
            // and many-match cases.
            using (var server = Login("INSERT INTO vw_globaluser VALUES ('u-1', 'JSmith', 'John', '1001', 0, 'p-1', 'loc-5'), " +
                " ('u-3', 'Far', 'F', '1003', 0, 'p-1', 'loc-9'), ('u-4', 'A', 'A', '2000', 0, 'p-1', 'loc-5'), ('u-5', 'B', 'B', '2000', 0, 'p-1', 'loc-5');" +
                " INSERT INTO vw_distributionlist VALUES ('d-1', 'AllSales', 'All Sales', '3000', 'p-1', 'loc-5');"))
            {
                Db db = server.DatabaseFunctions;
                int count;
                string id, description;
                // The alias match ignores case, and the flag true restricts the search to the
                // primary location.
                Assert.True(db.FindUserByAliasOrExtension("jsmith", "", true, out count, out id, out description) && id == "u-1");
                Assert.True(db.FindUserByAliasOrExtension("", "1001", false, out count, out id, out description) && id == "u-1" && count == 1);
                // The alias and the extension must match the same row; 1003 belongs to another
                // user, so nothing is found.
                Assert.False(db.FindUserByAliasOrExtension("JSmith", "1003", false, out count, out id, out description));
                Assert.Equal("No matches found", description);
                // Far exists only at loc-9, so restricting to the primary location finds nothing.
                Assert.False(db.FindUserByAliasOrExtension("Far", "", true, out count, out id, out description));
                // Two users share 2000, so the call fails, reports count 2 and a multiple-match
                // description.
                Assert.False(db.FindUserByAliasOrExtension("", "2000", false, out count, out id, out description));
                Assert.Equal(new object[] { 2, "Multiple users match alias and extension" }, new object[] { count, description });

                // Here the location flag is the last argument, and the description uses the stored
                // alias case AllSales, not the lower-case input.
                Assert.True(db.FindDistributionListByAliasNameOrExtension("allsales", "", "", out count, out id, out description, true));
                Assert.Equal(new object[] { 1, "d-1", "Distribution List with alias=AllSales" }, new object[] { count, id, description });
                Assert.True(db.FindDistributionListByAliasNameOrExtension("", "", "3000", out count, out id, out description));
            }
        }

        [Fact]
        public void Find_UserInfoAndHandlers_ByNameOrExtension()
        {
            // Subscriber u-1 owns call handler ch-1, which shares extension 1001 with the user.
            using (var server = Login("INSERT INTO vw_subscriber VALUES ('u-1', 'ch-1', 'JSmith', 'John', 'Smith', 'John Smith', '1001', 0, 'p-1', 'loc-5');" +
                " INSERT INTO vw_callhandler VALUES ('h-1', 'Main', '500', 0, 0, NULL, 'p-1', 'loc-5'), ('h-2', 'Main', '501', 0, 0, NULL, 'p-1', 'loc-5'), ('ch-1', 'John', '1001', 1, 0, 'u-1', 'p-1', 'loc-5');" +
                " INSERT INTO vw_interviewhandler VALUES ('i-1', 'Survey', '600', 'p-1', 'loc-5'); INSERT INTO vw_directoryhandler VALUES ('n-1', 'Lookup', '700', 'p-1', 'loc-5');"))
            {
                Db db = server.DatabaseFunctions;
                int count;
                string id, handler, alias, extension, first, last, display, location;
                // The user's handler id ch-1 and location loc-5 come back with the name fields.
                Assert.True(db.FetchUserInfoByAliasOrExtension("", "1001", true, out count, out id, out handler, out alias, out extension, out first, out last, out display, out location));
                Assert.Equal(new[] { "u-1", "ch-1", "JSmith", "1001", "John", "Smith", "John Smith", "loc-5" }, new[] { id, handler, alias, extension, first, last, display, location });

                // The name ignores case, and the extension narrows the two Main handlers down to
                // h-2.
                Assert.True(db.FindHandlerByNameOrExtension("main", "501", out count, out id, out display) && id == "h-2");
                // ch-1, the only handler with 1001, is the one tied to user u-1, and it is not
                // returned here.
                Assert.False(db.FindHandlerByNameOrExtension("", "1001", out count, out id, out display));
                // Two handlers named Main and no extension give a failed search with count 2.
                Assert.False(db.FindHandlerByNameOrExtension("MAIN", "", out count, out id, out display));
                Assert.Equal(new object[] { 2, "Multiple handlers match name and extension" }, new object[] { count, display });
                Assert.True(db.FindInterviewHandlerByNameOrExtension("survey", "", out count, out id, out display) && id == "i-1");
                Assert.True(db.FindNameLookupHandlerByNameOrExtension("", "700", out count, out id, out display) && id == "n-1");
            }
        }

        [Fact]
        public void Lookup_ExtensionOwnerAliasAndPrimaryExtension()
        {
            // vw_handler gives h-1 the value 3 and h-9 the value 9, and vw_dtmfaccessid ties each
            // extension to a user, handler or location parent in a partition.
            using (var server = Login("INSERT INTO vw_globaluser (ObjectId, DisplayName, DTMFAccessId) VALUES ('u-1', 'John', '1001'); INSERT INTO vw_handler VALUES ('h-1', 3), ('h-9', 9);" +
                " INSERT INTO vw_callhandler (ObjectId, DisplayName, DTMFAccessId) VALUES ('h-1', 'Main', '500'); INSERT INTO vw_alias VALUES ('JSmith', 'u-1', NULL);" +
                " INSERT INTO vw_dtmfaccessid (DTMFAccessId, IdIndex, PartitionObjectId, Parent_GlobalUserObjectId, Parent_HandlerObjectId) VALUES ('1001', 0, 'p-1', 'u-1', NULL), ('500', 0, 'p-1', NULL, 'h-1');" +
                " INSERT INTO vw_location VALUES ('loc-2', 0, 'Branch', '8001'); INSERT INTO vw_dtmfaccessid (DTMFAccessId, IdIndex, PartitionObjectId, Parent_LocationObjectId) VALUES ('8001', 0, 'part-2', 'loc-2');"))
            {
                Db db = server.DatabaseFunctions;
                string description;
                // A found extension is described as bracketed type, display name, x and the
                // extension.
                Assert.True(db.ExtensionExists("1001", "p-1", out description));
                Assert.Equal("[User] John x 1001", description);
                Assert.True(db.ExtensionExists("500", "p-1", out description));
                Assert.Equal("[Call Hanlder] Main x 500", description);
                Assert.True(db.ExtensionExists("8001", "part-2", out description));
                Assert.Equal("[Location] Branch x 8001", description);
                // Extension 500 exists only in partition p-1, so the partition is part of the
                // match.
                Assert.False(db.ExtensionExists("500", "p-2", out description));
                // h-9 carries the value 9 in vw_handler, which gives the unknown handler
                // description.
                Assert.Equal("[Unknown Handler Type]", db.GetObjectDescription("h-9", Db.ObjectsTypesWithExtensions.Handler));
                // No distribution list rows exist, so the description is the fixed no-match text.
                Assert.Equal("NO MATCH FOUND", db.GetObjectDescription("d-1", Db.ObjectsTypesWithExtensions.PublicDistributionList));
                Assert.Equal("JSmith", db.GetAliasOfObject("u-1"));
                Assert.Equal("1001", db.GetPrimaryDtmfAccessId("u-1"));
            }
        }

        [Fact]
        public void Lookup_ConfigurationStreamFilesConversationsActionsAndRoles()
        {
            // The stream files have a timestamp in the past, one far in the future and one that is
            // not a date at all.
            using (var server = Login("INSERT INTO vw_mailboxstoremap VALUES ('Store1'), ('Store2'); INSERT INTO vw_configuration VALUES ('System.A', 'on');" +
                " INSERT INTO vw_streamfile VALUES ('old.wav', '2000-01-01 00:00:00'), ('new.wav', '2999-01-01 00:00:00'), ('bad.wav', 'soon');" +
                " INSERT INTO vw_conversation VALUES ('SubSignIn'); INSERT INTO vw_alternatecontactnumber VALUES ('m-1', '5551');" +
                " INSERT INTO vw_role VALUES ('r-ga', 'Greeting Administrator'); INSERT INTO vw_subscriber (ObjectId, DisplayName) VALUES ('u-1', 'John');" +
                " INSERT INTO vw_callhandler (ObjectId, DisplayName, IsPrimary, Recipient_SubscriberObjectId) VALUES ('ch-1', 'Johns', 1, 'u-1'), ('h-1', 'Main', 0, NULL);"))
            {
                Db db = server.DatabaseFunctions;
                Assert.Equal(new[] { "Store1", "Store2" }, db.GetMailstoresList());
                Assert.Equal("on", db.GetConfigurationString("System.A"));
                // Only the past timestamp counts as marked deleted; the future one, the
                // unparseable one and a missing file all give false.
                Assert.Equal(new[] { true, false, false, false }, new[] { "old.wav", "new.wav", "bad.wav", "none.wav" }.Select(db.IsStreamFileMarkedDeleted));
                // Conversation names are matched regardless of case.
                Assert.True(db.ConnectionConversationNameExists("SUBSIGNIN"));
                Assert.False(db.ConnectionConversationNameExists("other"));
                // The role id is found through the role name Greeting Administrator.
                Assert.Equal("r-ga", db.GreetingsAdministratorRoleObjectId);
                // Action 1 hangs up; 7 looks up the alternate number by the fourth argument and
                // shows the bracketed text when m-2 is missing; 2 is described from its
                // conversation name, with PHTransfer naming the subscriber that owns ch-1 and
                // PHGreeting naming handler h-1; an unknown target gives Invalid Link! and an
                // unknown action id an error text.
                Assert.Equal(new[] { "Hang Up", "Transfer to alternate contact number:5551", "Transfer to alternate contact number:[EMPTU]", "Route to user sign in",
                        "Ring phone for subscriber:John", "Send to greeting for call handler=Main", "Invalid Link!", "(error) invalid action ID:99" },
                    new[] { db.GetActionDescription("", 1, "", ""), db.GetActionDescription("", 7, "", "m-1"), db.GetActionDescription("", 7, "", "m-2"),
                        db.GetActionDescription("SubSignIn", 2, "", ""), db.GetActionDescription("PHTransfer", 2, "ch-1", ""), db.GetActionDescription("PHGreeting", 2, "h-1", ""),
                        db.GetActionDescription("AD", 2, "n-2", ""), db.GetActionDescription("", 99, "", "") });
            }
        }

        [Fact]
        public void StoredProcedure_TypedParamsAndReturnValueFromProcedureSql()
        {
            // standin_procedure maps procedure names to SQL whose @-prefixed names are bound from
            // the command parameters; csp_Test joins its values with a bar.
            using (var server = Login("INSERT INTO standin_procedure VALUES ('csp_Test', 'SELECT @pName || ''|'' || @pCount || ''|'' || @pFlag || ''|'' || @pWhen || ''|'' || @pAuditAlias')," +
                " ('csp_AddRole', 'INSERT INTO vw_role VALUES (@pId, @pName)'), ('csp_AllocateVoiceFile', 'SELECT ''file-'' || @pAuditAlias || ''.wav''');"))
            {
                Db db = server.DatabaseFunctions;
                // The one-argument form also adds pAuditAlias with the signed-in alias, which is
                // why admin ends the result below without being added.
                Assert.True(db.StartNewCommand("csp_Test"));
                db.AddCommandParam("pName", IfxType.VarChar, "O'Brien");
                db.AddCommandParam("pCount", IfxType.Integer, 5);
                db.AddCommandParam("pFlag", IfxType.Boolean, true);
                db.AddCommandParam("pWhen", IfxType.DateTime, new DateTime(2024, 1, 2, 3, 4, 5));
                db.AddCommandParam("pSkipped", IfxType.VarChar, "");
                string value;
                Assert.True(db.ExecuteProc(out value).Successful);
                // The bool comes back as 1, the date as year-to-second text and the apostrophe
                // unchanged, in the order csp_Test concatenates them.
                Assert.Equal("O'Brien|5|1|2024-01-02 03:04:05|admin", value);
                // A named return column that the procedure does not give fails the call.
                Assert.True(db.StartNewCommand("csp_Test"));
                // The new command has no parameters added, and asking for a return column the
                // procedure does not produce fails the call.
                Assert.False(db.ExecuteProc(out value, "NoSuchColumn").Successful);

                // With the flag false, no pAuditAlias is added, matching csp_AddRole, which takes
                // only pId and pName.
                Assert.True(db.StartNewCommand("csp_AddRole", false));
                db.AddCommandParam("pId", IfxType.VarChar, "r-1");
                db.AddCommandParam("pName", IfxType.LVarChar, "Role");
                Assert.True(db.ExecuteProc().Successful);
                Assert.Equal("Role", db.GetSingleValueFromQuery("SELECT RoleName FROM vw_role WHERE ObjectId='r-1'"));

                // csp_Other is never executed; the command is only rendered as text by
                // GetProcString.
                Assert.True(db.StartNewCommand("csp_Other", false));
                db.AddCommandParam("pText", IfxType.NVarChar, "a'b");
                db.AddCommandParam("pNone", IfxType.Integer, "NULL");
                // With the extra true argument, this zero value does not appear in the rendered
                // string below.
                db.AddCommandParam("pZero", IfxType.BigInt, 0L, true);
                db.AddCommandParam("pWhen", IfxType.DateTime, "2024-01-02 03:04:05");
                // Quotes are doubled, text types are cast to lvarchar, the string NULL goes in
                // bare, dates get the datetime cast, and no pAuditAlias appears because of the
                // false flag.
                Assert.Equal("execute procedure csp_Other ( pText='a''b'::lvarchar,pNone=NULL,pWhen='2024-01-02 03:04:05'::datetime year to fraction)", db.GetProcString());

                // GetRemoteFileName runs csp_AllocateVoiceFile with the audit alias itself and
                // returns the single value, here file-admin.wav.
                Assert.Equal("file-admin.wav", db.GetRemoteFileName());
                Assert.True(db.StartNewCommand("csp_Missing"));
                // The missing procedure fails, and SqlQuery carries the rendered execute statement
                // so the failure can be traced.
                DbFetchResult result = db.ExecuteProc(out value);
                Assert.False(result.Successful);
                Assert.StartsWith("execute procedure csp_Missing ( pAuditAlias='admin'", result.SqlQuery);

                Assert.True(db.StartNewCommand("csp_Test"));
                // ClearProcMonitor resets the nesting count and frees the build lock that
                // StartNewCommand took.
                db.ClearProcMonitor();
                Assert.Equal(0, Ui.Field<int>(db, "_lockCountProc"));
                object procLock = Ui.Field<object>(db, "_lockProcBuildObject");
                // Monitors are reentrant, so the probe must run on another thread; TryEnter with
                // zero wait succeeds only if no thread still holds the lock.
                Assert.True(Task.Run(() => { bool taken = Monitor.TryEnter(procLock, 0); if (taken) Monitor.Exit(procLock); return taken; }).Result);
            }
        }

        [Fact]
        public void FailedQueryOrMissingData_GivesUnsuccessfulResult()
        {
            using (var server = Login())
            {
                Db db = server.DatabaseFunctions;
                IfxDataReader reader;
                // A bad column fails even with the required flag false, and ErrorDetails names the
                // column.
                DbFetchResult result = db.FillDataReader("SELECT Nope FROM vw_role WHERE ObjectId=?", out reader, false, "r-1");
                Assert.False(result.Successful || !result.ErrorDetails.Contains("Nope"));
                // SqlQuery lists the query, a Parameters line, then one line per value indented by
                // five spaces after an equals sign.
                Assert.Equal("SELECT Nope FROM vw_role WHERE ObjectId=?" + Environment.NewLine + "Parameters:" + Environment.NewLine + "     = r-1" + Environment.NewLine, result.SqlQuery);
                DataTable table;
                // The failing query is reported with its own values, not those of the reader call above.
                result = db.FillDataTableBlocking("SELECT Nope FROM vw_role WHERE ObjectId=?", out table, false, "r-2");
                Assert.Equal(new object[] { false, true, "SELECT Nope FROM vw_role WHERE ObjectId=?" + Environment.NewLine + "Parameters:" + Environment.NewLine + "     = r-2" + Environment.NewLine },
                    new object[] { result.Successful, result.ErrorDetails.Contains("Nope"), result.SqlQuery });
                DataSet set;
                // vw_role is empty, and requiring results gives this message for the reader, while
                // the table fill below uses slightly different wording.
                Assert.Equal("No data returned on a query that required results", db.FillDataReader("SELECT * FROM vw_role", out reader, true).ErrorDetails);
                // A reader is still returned on failure and must be closed by the caller.
                reader.Close();
                result = db.FillDataTableBlocking("SELECT * FROM vw_role", out table, true);
                Assert.Equal(new object[] { false, "No data returned on a query that required data to be returned" }, new object[] { result.Successful, result.ErrorDetails });
                Assert.False(db.FillDataSetBlocking("SELECT * FROM vw_role", out set, true).Successful);

                // The three failing calls below log four errors in all, and each returns its
                // fallback instead of throwing: the default text, 0 and false.
                int errors = Logger.ErrorCount;
                Assert.Equal("-", db.GetSingleValueFromQuery("SELECT Nope FROM vw_role", false, "-"));
                Assert.Equal(0, db.GetCount("SELECT Nope FROM vw_role"));
                Assert.False(db.ExecuteQuery("SELECT Nope FROM vw_role"));
                Assert.Equal(errors + 4, Logger.ErrorCount);
            }
        }

        [Fact]
        public void Helpers_Rules()
        {
            // Null and blank input pass, the empty string fails with 0 and false, 12 is too short
            // for 3, letters and a minus sign fail, and the trimmed 1234 meets 4.
            Assert.Equal(new[] { true, false, false, false, false, true, true },
                new[] { Db.IsValidExtension(null), Db.IsValidExtension("", 0, false), Db.IsValidExtension("12", 3), Db.IsValidExtension("12a"),
                    Db.IsValidExtension("-5"), Db.IsValidExtension(" 1234 ", 4), Db.IsValidExtension("  ") });
            Ui.TakeMessages();
            // The fourth argument makes the check show a message box, so it runs under Ui.Run and
            // the text is collected afterwards.
            Ui.Run(() => Assert.False(Db.IsValidExtension("12a", 0, true, true)));
            Assert.Equal(new[] { "Only numbers are allowed for the extension number" }, Ui.TakeMessages());
            Assert.Equal(new[] { 1, 0 }, new[] { Db.IntFromBool(true), Db.IntFromBool(false) });

            // Table names are matched regardless of case, and each known table returns its key
            // column names as stored, lower or mixed case.
            Assert.Equal(new[] { "callhandlerobjectid", "greetingtype" }, Db.GetUniqueColumnForTable("VW_Greeting"));
            Assert.Equal(new[] { "objectid" }, Db.GetUniqueColumnForTable("vw_user"));
            Assert.Equal(new[] { "LanguageCode", "LanguageType" }, Db.GetUniqueColumnForTable("vw_installedlanguage"));
            // A table without a listed key, or an empty name, gives an empty array rather than
            // null.
            Assert.Empty(Db.GetUniqueColumnForTable("vw_directorystatus"));
            Assert.Empty(Db.GetUniqueColumnForTable(""));

            // QuerySafe trims and doubles single quotes, leaves already doubled quotes as they
            // are, and turns null into an empty string.
            Assert.Equal(new[] { "O''Brien", "O''Brien", "" }, new[] { " O'Brien ".QuerySafe(), "O''Brien".QuerySafe(), ((string)null).QuerySafe() });
            // Text with a comma is trimmed and wrapped in double quotes, text without one is only
            // trimmed, and null becomes an empty string.
            Assert.Equal(new[] { "\"a,b\"", "ab", "" }, new[] { " a,b ".WrapWithQuotesIfContainsComman(), " ab ".WrapWithQuotesIfContainsComman(), ((string)null).WrapWithQuotesIfContainsComman() });
            // ToString shows only the query and error text; Successful is not part of it.
            Assert.Equal("Query=q \n Error=e", new DbFetchResult { SqlQuery = "q", ErrorDetails = "e", Successful = true }.ToString());
            // Reading Successful on the default value does not throw, so DbFetchResult is a value
            // type that starts out failed.
            Assert.False(default(DbFetchResult).Successful);
        }
    }
}
