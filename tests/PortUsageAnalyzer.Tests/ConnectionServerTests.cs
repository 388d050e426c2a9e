/*
 * Exercises ConnectionServer sign-in against the host LibraryTests provides, its two failure
 * paths, the part-by-part version comparison, and Logger's counters and log file.
 * LibraryTests.Login returns a signed-in server, which each using block disposes. Failing logins
 * are checked through DatabaseLastError and DatabaseConnectionStatus instead. Logger's counters
 * are static and shared with every other test, so each check snapshots a count first and asserts a
 * delta rather than an absolute value.
 */
using System;
using System.IO;
using Calranex.Unity.Connection;
using Calranex.Utility;
using Xunit;

namespace PortUsageAnalyzer.Tests
{
    /// <summary>ConnectionServer's login and version check, and Logger.</summary>
    public class ConnectionServerTests
    {
        private const string Host = LibraryTests.Host;

        [Fact]
        public void Login_FillsServerNameAddressVersionAndPrimaryLocation()
        {
            using (var server = LibraryTests.Login())
            {
                Assert.Equal(ConnectionStatus.Connected, server.DatabaseConnectionStatus);
                // Server name and IP address both come back as the host string that was passed in,
                // and the primary location read from the server is the same on the server and on
                // its DatabaseFunctions.
                Assert.Equal(new[] { Host, Host, "admin", "secret", "12.5.1.10000-1", "loc-5", "loc-5" },
                    new[] { server.DatabaseServerName, server.DatabaseServerIpAddress, server.DatabaseLoginName, server.DatabaseLoginPassword,
                        server.UnityVersionString, server.PrimaryLocationObjectId, server.DatabaseFunctions.PrimaryLocationObjectId });
                Assert.True(server.ChangeActiveDatabase("UNITYRPTDB"));
                Assert.Equal("UNITYRPTDB", server.CxnDbConnection.Database);
            }
            // A location id given to the constructor wins over the one the server reports, as the
            // DatabaseFunctions check on the next line shows.
            using (var server = new ConnectionServer("given-loc"))
            {
                Assert.True(server.LoginDatabaseBlocking("admin", "secret", Host, "", "") && server.DatabaseFunctions.PrimaryLocationObjectId == "given-loc");
            }
        }

        [Fact]
        public void Login_FailsOnMissingServerOrVersion_WithLastError()
        {
            // Snapshot taken because the static error counter is shared; the failed login must add
            // exactly one error.
            int errors = Logger.ErrorCount;
            var server = new ConnectionServer();
            Assert.False(server.LoginDatabaseBlocking("admin", "secret", "no-such-server", "", ""));
            Assert.StartsWith("connecting to server no-such-server:", server.DatabaseLastError);
            Assert.Equal(ConnectionStatus.Failed, server.DatabaseConnectionStatus);
            Assert.Null(server.DatabaseFunctions);
            Assert.Equal(errors + 1, Logger.ErrorCount);

            // Once StandIn.Server has set up the host, the connection succeeds and the failure
            // moves to the version-reading step, which has its own message prefix;
            // ChangeActiveDatabase is still refused afterwards.
            StandIn.Server(Host);
            Assert.False(server.LoginDatabaseBlocking("admin", "secret", Host, "", ""));
            Assert.StartsWith("reading version from server " + Host, server.DatabaseLastError);
            Assert.False(server.ChangeActiveDatabase("UNITYRPTDB"));
        }

        /// <summary>
        /// Each row compares the server version with major.minor.maintenance.build.patch. Against
        /// 12.5.1.10000-1, 11.9.9.9.9 is lower at the first part, so the result is true.
        /// 12.5.1.10001.0 is higher at the build part, so it is false. The short string 12.5 counts
        /// as at least 12.5.0.0.0. The unparsable 12.x.1 gives false.
        /// </summary>
        [Theory]
        [InlineData("12.5.1.10000-1", 11, 9, 9, 9, 9, true)]
        [InlineData("12.5.1.10000-1", 12, 5, 1, 10000, 1, true)]
        [InlineData("12.5.1.10000-1", 12, 5, 1, 10001, 0, false)]
        [InlineData("12.5", 12, 5, 0, 0, 0, true)]
        [InlineData("12.x.1", 12, 0, 0, 0, 0, false)]
        public void IsConnectionVersionAtLeast_ComparesPartByPart(string version, int major, int minor, int maintenance, int build, int patch, bool expected)
        {
            using (var server = LibraryTests.Login("", version))
            {
                int warnings = Logger.WarningCount;
                Assert.Equal(expected, server.IsConnectionVersionAtLeast(major, minor, maintenance, build, patch));
                // Only the unparsable version string logs a warning; valid strings leave the
                // warning count unchanged.
                Assert.Equal(version.Contains("x") ? warnings + 1 : warnings, Logger.WarningCount);
            }
        }

        [Fact]
        public void Logger_CountsErrorsAndWarnings_WritesDebugLinesOnlyInDebugMode()
        {
            int errors = Logger.ErrorCount, warnings = Logger.WarningCount;
            // The prefix of the text decides what is counted: (error) and (warning) each raise
            // their own counter once, and (info) raises neither.
            Logger.Log("(error) library test");
            Logger.Log("(warning) library test");
            Logger.Log("(info) library test");
            Assert.Equal(new[] { errors + 1, warnings + 1 }, new[] { Logger.ErrorCount, Logger.WarningCount });

            // GUID suffixes make these lines unique, so text left in the shared log file by other
            // tests or runs cannot match.
            string off = "[debug] off " + Guid.NewGuid(), on = "[debug] on " + Guid.NewGuid();
            bool debugMode = Logger.DebugMode;
            try
            {
                Logger.DebugMode = false;
                // The second line is written with the same arguments after DebugMode is turned on,
                // and only that line reaches the file, so this argument set is gated on DebugMode.
                Logger.Log(off, true, false, false, true);
                Logger.DebugMode = true;
                Logger.Log(on, true, false, false, true);
            }
            finally
            {
                // Restored in finally so that a failed assertion cannot leave the static DebugMode
                // changed for later tests.
                Logger.DebugMode = debugMode;
            }
            // Flushed before reading; FileShare.ReadWrite lets the file open while another handle
            // to it may still be open for writing.
            Logger.FlushLogging();
            using (var reader = new StreamReader(new FileStream(Logger.CurrentLogFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string log = reader.ReadToEnd();
                Assert.Contains(on, log);
                Assert.DoesNotContain(off, log);
            }

            Ui.TakeMessages();
            // Logged with the sixth argument true, the text is then among the strings
            // Ui.TakeMessages returns.
            Ui.Run(() => Logger.Log("(error) shown to the user", true, false, false, false, true));
            Assert.Contains("(error) shown to the user", Ui.TakeMessages());
        }
    }
}
