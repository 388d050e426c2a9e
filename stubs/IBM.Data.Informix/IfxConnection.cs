// Stand-in for IBM's Informix .NET client (IBM.Data.Informix) that runs the queries on SQLite files of a
// stand-in server: the folder <INFORMIX_STANDIN_ROOT>/<Host> holds one <DATABASE>.db file per database.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace IBM.Data.Informix
{
    /// <summary>
    /// This stub gets its rows from SQLite files instead of an Informix server.
    /// </summary>
    public sealed class IfxConnection : DbConnection
    {
        private string _connectionString;
        private string _host = "";
        private string _database = "";
        private SQLiteConnection _sqliteConnection;

        public IfxConnection()
        {
        }

        public IfxConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                var builder = new DbConnectionStringBuilder { ConnectionString = value ?? "" };
                object host;
                object database;
                _host = builder.TryGetValue("Host", out host) ? host.ToString() : "";
                _database = builder.TryGetValue("Database", out database) ? database.ToString() : "";
            }
        }

        public override string Database { get { return _database; } }

        public override string DataSource { get { return _host; } }

        public override string ServerVersion { get { return _sqliteConnection == null ? "" : _sqliteConnection.ServerVersion; } }

        public override ConnectionState State { get { return _sqliteConnection == null ? ConnectionState.Closed : _sqliteConnection.State; } }

        internal SQLiteConnection SqliteConnection { get { return _sqliteConnection; } }

        public override void Open()
        {
            string file = DatabaseFile(_database);
            Close();
            _sqliteConnection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file, FailIfMissing = true }.ToString());
            _sqliteConnection.Open();
        }

        public override void ChangeDatabase(string databaseName)
        {
            DatabaseFile(databaseName);
            _database = databaseName;
            if (State == ConnectionState.Open)
            {
                Open();
            }
        }

        public override void Close()
        {
            if (_sqliteConnection != null)
            {
                _sqliteConnection.Dispose();
                _sqliteConnection = null;
            }
        }

        public new IfxCommand CreateCommand()
        {
            return new IfxCommand("", this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Any transaction throws in this stub, unlike the IBM client, which begins an Informix
            // transaction.
            throw new NotSupportedException("The Informix stand-in has no transactions");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        //the stand-in server cannot be reached when its folder or the database file is missing
        private string DatabaseFile(string databaseName)
        {
            string root = Environment.GetEnvironmentVariable("INFORMIX_STANDIN_ROOT");
            if (string.IsNullOrEmpty(root))
            {
                throw new InvalidOperationException("Cannot connect to server " + _host + ": INFORMIX_STANDIN_ROOT names no stand-in server folder");
            }
            string file = Path.Combine(root, _host, (databaseName ?? "").ToUpperInvariant() + ".db");
            if (!File.Exists(file))
            {
                throw new InvalidOperationException("Cannot connect to server " + _host + " database " + databaseName + ": " + file + " not found");
            }
            return file;
        }
    }
}
