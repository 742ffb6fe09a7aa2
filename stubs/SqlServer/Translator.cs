// Stand-in for SQL Server (part of stubs/SqlServer): turns the T-SQL that LINQ to SQL and the
// schema scripts use into SQLite statements.
using System.Text;
using System.Text.RegularExpressions;

static class Translator
{
    /// <summary>Splits a schema script on GO lines and turns each CREATE TABLE into SQLite DDL.</summary>
    public static IEnumerable<string> Schema(string script)
    {
        foreach (string part in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            string sql = part.Trim();
            if (sql.Length == 0) continue;
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+NOT NULL\s+PRIMARY KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            // SQL Server's default collations ignore case when comparing text while SQLite's
            // default does not, so text columns get NOCASE here.
            sql = Regex.Replace(sql, @"\b(nvarchar\s*\(\s*\w+\s*\)|ntext|text)(?=[\s,])", "$1 COLLATE NOCASE", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\browversion\s+NOT NULL", "rowversion NOT NULL DEFAULT (randomblob(8))", RegexOptions.IgnoreCase);
            yield return sql;
            Match table = Regex.Match(sql, @"CREATE TABLE\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
            Match version = Regex.Match(sql, @"(\w+)\s+rowversion", RegexOptions.IgnoreCase);
            if (table.Success && version.Success)
            {
                string t = table.Groups[1].Value, v = version.Groups[1].Value;
                // SQL Server sets a rowversion column itself on each insert and update to an
                // increasing value; here the value is random, and this trigger renews it only when
                // an update leaves it unchanged.
                yield return $"CREATE TRIGGER [{t}_version] AFTER UPDATE ON [{t}] WHEN NEW.[{v}] = OLD.[{v}] " +
                             $"BEGIN UPDATE [{t}] SET [{v}] = randomblob(8) WHERE rowid = NEW.rowid; END";
            }
        }
    }

    /// <summary>Splits a batch into its statements (LINQ to SQL separates them by a blank line) and rewrites each.</summary>
    public static List<string> Batch(string sql)
    {
        var statements = new List<string>();
        foreach (string part in Regex.Split(sql, @"\r?\n\s*\r?\n"))
        {
            string s = part.Trim().TrimEnd(';');
            if (s.Length > 0) statements.Add(Statement(s));
        }
        return statements;
    }

    static string Statement(string sql)
    {
        sql = Regex.Replace(sql, @"\[dbo\]\.|\bdbo\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bN'", "'");
        sql = Regex.Replace(sql, @"SCOPE_IDENTITY\(\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"@@ROWCOUNT", "changes()", RegexOptions.IgnoreCase);
        sql = Converts(sql);
        Match top = Regex.Match(sql, @"^SELECT\s+TOP\s*\(\s*(@?\w+)\s*\)\s*", RegexOptions.IgnoreCase);
        if (top.Success)
            sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
        return sql;
    }

    /// <summary>CONVERT(Type, expr) becomes CAST(expr AS sqliteType).</summary>
    static string Converts(string sql)
    {
        int at;
        while ((at = sql.IndexOf("CONVERT(", StringComparison.OrdinalIgnoreCase)) >= 0)
        {
            int start = at + "CONVERT(".Length, depth = 0, comma = -1, end = start;
            for (; end < sql.Length; end++)
            {
                char c = sql[end];
                if (c == '(') depth++;
                else if (c == ')') { if (depth == 0) break; depth--; }
                else if (c == ',' && depth == 0 && comma < 0) comma = end;
            }
            string type = sql.Substring(start, comma - start).Trim().ToLowerInvariant();
            string expr = sql.Substring(comma + 1, end - comma - 1);
            string target = type.StartsWith("int") || type.StartsWith("bigint") || type == "bit" ? "INTEGER"
                          : type.StartsWith("float") || type.StartsWith("real") || type.StartsWith("decimal") ? "REAL" : "TEXT";
            sql = sql.Substring(0, at) + "CAST(" + expr + " AS " + target + ")" + sql.Substring(end + 1);
        }
        return sql;
    }
}
