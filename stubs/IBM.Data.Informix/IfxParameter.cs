// Stand-in for IBM's Informix .NET client (IBM.Data.Informix) that runs the queries on SQLite files of a
// stand-in server: the parameter types the callers name, and the parameters bound to SQLite by position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IBM.Data.Informix
{
    public enum IfxType
    {
        SmallInt,
        Integer,
        Int8,
        BigInt,
        Boolean,
        DateTime,
        VarChar,
        NVarChar,
        LVarChar
    }

    public sealed class IfxParameter : DbParameter
    {
        public IfxParameter()
        {
        }

        public IfxParameter(string parameterName, IfxType ifxType)
        {
            ParameterName = parameterName;
            IfxType = ifxType;
        }

        /// <summary>
        /// Setting IfxType leaves DbType as it was in this stub, unlike the IBM client, which keeps
        /// the two types in step.
        /// </summary>
        public IfxType IfxType { get; set; }

        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }

    public sealed class IfxParameterCollection : DbParameterCollection
    {
        private readonly List<IfxParameter> _parameters = new List<IfxParameter>();

        public override int Count { get { return _parameters.Count; } }

        public override bool IsFixedSize { get { return false; } }

        public override bool IsReadOnly { get { return false; } }

        public override bool IsSynchronized { get { return false; } }

        public override object SyncRoot { get { return ((ICollection)_parameters).SyncRoot; } }

        public IfxParameter Add(string parameterName, object value)
        {
            var parameter = new IfxParameter { ParameterName = parameterName, Value = value };
            _parameters.Add(parameter);
            return parameter;
        }

        public override int Add(object value)
        {
            _parameters.Add((IfxParameter)value);
            return _parameters.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            _parameters.Clear();
        }

        public override bool Contains(object value)
        {
            return _parameters.Contains(value as IfxParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)_parameters).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return _parameters.IndexOf(value as IfxParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return _parameters.FindIndex(parameter => string.Equals(parameter.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            _parameters.Insert(index, (IfxParameter)value);
        }

        public override void Remove(object value)
        {
            _parameters.Remove(value as IfxParameter);
        }

        public override void RemoveAt(int index)
        {
            _parameters.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            _parameters.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return _parameters[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return _parameters[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _parameters[index] = (IfxParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            _parameters[IndexOf(parameterName)] = (IfxParameter)value;
        }
    }
}
