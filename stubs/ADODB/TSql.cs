// Stand-in helper: turns the few SQL Server (T-SQL) constructs that the ERP adapters send into
// SQLite, for the ERP stand-ins that keep their data in a SQLite file.
using System.Text.RegularExpressions;

namespace StandIn
{
    internal static class TSql
    {
        public static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"\b(CDN|ModelDanychContainer|dbo)\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            sql = Regex.Replace(sql, @"\bRIGHT\(([^,()]+),\s*(\d+)\)", "substr($1, -$2)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bSTR\(([^,()]+),\s*(\d+),\s*(\d+)\)", "printf('%$2.$3f', $1)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bISNULL\(", "ifnull(", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@IDENTITY\b", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length).TrimEnd(' ', ';') + " LIMIT " + top.Groups[1].Value;
            return sql;
        }

        /// <summary>SQL Server hands back Int32 for int columns and counts, and Decimal for
        /// money and sums; SQLite hands back Int64 and Double.</summary>
        public static object Value(object v)
        {
            if (v is long l && l >= int.MinValue && l <= int.MaxValue) return (int)l;
            if (v is double d) return (decimal)d;
            return v;
        }
    }
}
