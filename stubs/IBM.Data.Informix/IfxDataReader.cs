// Stand-in for IBM's Informix .NET client (IBM.Data.Informix) that runs the queries on SQLite files of a
// stand-in server: the rows come from SQLite's reader, and the adapter fills tables and data sets from them.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace IBM.Data.Informix
{
    public sealed class IfxDataReader : DbDataReader
    {
        private readonly SQLiteDataReader _reader;
        private readonly SQLiteCommand _command;

        internal IfxDataReader(SQLiteDataReader reader, SQLiteCommand command)
        {
            _reader = reader;
            _command = command;
        }

        public override int Depth { get { return _reader.Depth; } }

        public override int FieldCount { get { return _reader.FieldCount; } }

        public override bool HasRows { get { return _reader.HasRows; } }

        public override bool IsClosed { get { return _reader.IsClosed; } }

        public override int RecordsAffected { get { return _reader.RecordsAffected; } }

        public override object this[int ordinal] { get { return _reader[ordinal]; } }

        public override object this[string name] { get { return _reader[name]; } }

        public override void Close()
        {
            _reader.Close();
            _command.Dispose();
        }

        public override DataTable GetSchemaTable()
        {
            return _reader.GetSchemaTable();
        }

        public override bool NextResult()
        {
            return _reader.NextResult();
        }

        public override bool Read()
        {
            return _reader.Read();
        }

        public override IEnumerator GetEnumerator()
        {
            return _reader.GetEnumerator();
        }

        public override string GetName(int ordinal)
        {
            return _reader.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return _reader.GetOrdinal(name);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return _reader.GetDataTypeName(ordinal);
        }

        public override Type GetFieldType(int ordinal)
        {
            return _reader.GetFieldType(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            return _reader.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            return _reader.GetValues(values);
        }

        public override bool IsDBNull(int ordinal)
        {
            return _reader.IsDBNull(ordinal);
        }

        public override bool GetBoolean(int ordinal)
        {
            return _reader.GetBoolean(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return _reader.GetByte(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return _reader.GetChar(ordinal);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return _reader.GetDateTime(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return _reader.GetDecimal(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return _reader.GetDouble(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return _reader.GetFloat(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return _reader.GetGuid(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return _reader.GetInt16(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return _reader.GetInt32(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return _reader.GetInt64(ordinal);
        }

        public override string GetString(int ordinal)
        {
            return _reader.GetString(ordinal);
        }
    }

    public sealed class IfxDataAdapter : DbDataAdapter
    {
        /// <summary>
        /// Only the command constructor is here, unlike the IBM client's adapter, which also has a
        /// parameterless one and ones that take the query text.
        /// </summary>
        public IfxDataAdapter(IfxCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
