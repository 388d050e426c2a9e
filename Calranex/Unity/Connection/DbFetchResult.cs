/*
 * Holds a database call's outcome: a success flag, the error text, the SQL that ran and the number
 * of rows affected.
 */
using System;

namespace Calranex.Unity.Connection {
    /// <summary>
    /// Object representing result of a database operation
    /// </summary>
    public struct DbFetchResult {
        public bool Successful { get; set; }
        public string ErrorDetails { set; get; }
        public string SqlQuery { set; get; }
        public int RowsAffected { set; get; }
        public override string ToString() {
            // Leaves out Successful and RowsAffected, and puts the query and the error on separate
            // lines.
            return string.Format("Query={0} \n Error={1}", SqlQuery, ErrorDetails);
        }
    }
}
