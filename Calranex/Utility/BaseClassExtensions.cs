/*
 * String extensions for building CSV fields and SQL string literals; both trim their input and
 * turn null or empty into an empty string.
 */
namespace Calranex.Utility {  
    using System;
    using IBM.Data.Informix;
    using System.Data.Sql;
    using System.Windows.Forms;
public static class BaseClassExtensions { 
    /// <summary>
    /// Add quote
    /// </summary>
    static public string WrapWithQuotesIfContainsComman(this string pString) {
        if(string.IsNullOrEmpty(pString)) {
            return "";
        } else {
            if(pString.Contains(",")) {
                return "\"" + pString.Trim() + "\"";
            } else {
                return pString.Trim();
            }
        } 
    }
    /// <summary>
    /// Escape string
    /// </summary>
    static public string QuerySafe(this string pString)
    {
        if(string.IsNullOrEmpty(pString)) {
            return "";
        } else {
            string pOutput = pString.Trim();
            // Collapsing quotes that are already doubled keeps them from being doubled twice, so
            // both it's and it''s become it''s.
            pOutput = pOutput.Replace("''", @"'");
            pOutput = pOutput.Replace("'", @"''");
            return pOutput;
        }
    }
}
}
