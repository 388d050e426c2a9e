using System;

namespace Calranex.Utility {
    /// <summary>
    /// Object representing result of an operation on a local SQLite database
    /// </summary>
    public struct DbFetchResultSqlLite {
        public bool Successful { get; set; }
        public string ErrorDetails { set; get; }
        public string SQLQuery { set; get; }
    }
}
