// Stand-in for IBM's Informix .NET client (IBM.Data.Informix) that runs the queries on SQLite files of a
// stand-in server. The Informix forms the callers send are turned into SQLite's before they run.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IBM.Data.Informix
{
    public sealed class IfxCommand : DbCommand
    {
        private static readonly Regex StringLiteral = new Regex("('(?:[^']|'')*')");
        private static readonly Regex TypeCast = new Regex(@"::\s*(?:(?:datetime|interval)\s+\w+(?:\s*\(\d+\))?\s+to\s+\w+(?:\s*\(\d+\))?|\w+(?:\s*\([\d\s,]*\))?)", RegexOptions.IgnoreCase);
        private static readonly Regex ToLowerFunction = new Regex(@"\bfn_tolower\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex SelectFirst = new Regex(@"^\s*SELECT\s+FIRST\s+(\d+)\s+(.*?)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex SetLockMode = new Regex(@"^\s*SET\s+LOCK\s+MODE\s+TO\s+WAIT\s+(\d+)[\s;]*$", RegexOptions.IgnoreCase);
        private static readonly Regex ExecuteProcedure = new Regex(@"^\s*EXECUTE\s+PROCEDURE\s+(\w+)\s*\((.*)\)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex ProcedureArgument = new Regex(@"(\w+)\s*=\s*('(?:[^']|'')*'|[^,]*)");
        private static readonly Regex ProcedureParameter = new Regex(@"@\w+");

        private readonly IfxParameterCollection _parameters = new IfxParameterCollection();

        public IfxCommand()
        {
        }

        public IfxCommand(string commandText, IfxConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new IfxConnection Connection { get; set; }

        public new IfxParameterCollection Parameters { get { return _parameters; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (IfxConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
            throw new NotSupportedException("The Informix stand-in cannot cancel a command");
        }

        public override void Prepare()
        {
            throw new NotSupportedException("The Informix stand-in does not prepare commands");
        }

        protected override DbParameter CreateDbParameter()
        {
            return new IfxParameter();
        }

        public new IfxDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new IfxDataReader ExecuteReader(CommandBehavior behavior)
        {
            SQLiteCommand command = ToSqliteCommand();
            return new IfxDataReader(command.ExecuteReader(behavior), command);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            using (SQLiteCommand command = ToSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (SQLiteCommand command = ToSqliteCommand())
            {
                return command.ExecuteScalar();
            }
        }

        //values bind by position to the ? marks; a procedure call runs the SQL kept for it in standin_procedure
        private SQLiteCommand ToSqliteCommand()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("IfxCommand needs an open IfxConnection");
            }
            var command = new SQLiteCommand(Connection.SqliteConnection);
            Match procedureCall = ExecuteProcedure.Match(CommandText ?? "");
            if (procedureCall.Success)
            {
                BindProcedure(command, procedureCall.Groups[1].Value, ToSqliteText(procedureCall.Groups[2].Value));
                return command;
            }
            command.CommandText = ToSqliteText(CommandText ?? "");
            foreach (IfxParameter parameter in _parameters)
            {
                command.Parameters.Add(new SQLiteParameter { Value = SqliteValue(parameter.Value) });
            }
            return command;
        }

        private static void BindProcedure(SQLiteCommand command, string procedureName, string arguments)
        {
            command.CommandText = "SELECT Sql FROM standin_procedure WHERE lower(Name)=lower(?)";
            command.Parameters.Add(new SQLiteParameter { Value = procedureName });
            object procedureSql = command.ExecuteScalar();
            if (procedureSql == null || procedureSql is DBNull)
            {
                throw new InvalidOperationException("Procedure " + procedureName + " is not in standin_procedure of the stand-in database");
            }

            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (Match argument in ProcedureArgument.Matches(arguments))
            {
                values[argument.Groups[1].Value] = ProcedureValue(argument.Groups[2].Value.Trim());
            }

            command.Parameters.Clear();
            command.CommandText = procedureSql.ToString();
            var boundNames = new HashSet<string>();
            foreach (Match parameterName in ProcedureParameter.Matches(StringLiteral.Replace(command.CommandText, "")))
            {
                object value;
                if (boundNames.Add(parameterName.Value))
                {
                    command.Parameters.Add(new SQLiteParameter(parameterName.Value, values.TryGetValue(parameterName.Value.Substring(1), out value) ? value : DBNull.Value));
                }
            }
        }

        private static object ProcedureValue(string text)
        {
            long integer;
            double number;
            if (text.StartsWith("'"))
            {
                return text.Substring(1, text.Length - 2).Replace("''", "'");
            }
            if (string.Equals(text, "NULL", StringComparison.OrdinalIgnoreCase))
            {
                return DBNull.Value;
            }
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
            {
                return integer;
            }
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            return text;
        }

        //dates are kept as yyyy-MM-dd HH:mm:ss text on the stand-in server
        private static object SqliteValue(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return value;
        }

        //outside string literals: casts dropped, fn_tolower to lower; then FIRST n to LIMIT n and the lock wait to busy_timeout
        private static string ToSqliteText(string sql)
        {
            string[] parts = StringLiteral.Split(sql);
            for (int i = 0; i < parts.Length; i += 2)
            {
                parts[i] = ToLowerFunction.Replace(TypeCast.Replace(parts[i], ""), "lower(");
            }
            sql = string.Concat(parts);

            Match match = SetLockMode.Match(sql);
            if (match.Success)
            {
                return "PRAGMA busy_timeout=" + long.Parse(match.Groups[1].Value) * 1000;
            }
            match = SelectFirst.Match(sql);
            if (match.Success)
            {
                return "SELECT " + match.Groups[2].Value + " LIMIT " + match.Groups[1].Value;
            }
            return sql;
        }
    }
}
