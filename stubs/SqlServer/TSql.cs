// Part of the SQL Server stand-in (see Program.cs): turns the T-SQL that this project sends into SQL that
// SQLite reads the same way, and keeps DATETIME values as sortable text.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

static class TSql
{
    static readonly Regex Literal = new Regex(@"(N?)'((?:[^']|'')*)'", RegexOptions.IgnoreCase);
    static readonly Regex NumberBeforeWord = new Regex(@"\b(\d+(?:\.\d+)?)(?=[A-Za-z_])");
    static readonly Regex Identity = new Regex(@"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY\b", RegexOptions.IgnoreCase);
    static readonly Regex YearFirst = new Regex(@"^(?<y>\d{4})[/-](?<m>\d{1,2})[/-](?<d>\d{1,2})(?:[ T]+(?<h>\d{1,2}):(?<n>\d{1,2})(?::(?<s>\d{1,2})(?:\.(?<f>\d{1,7}))?)?)?\s*(?<p>AM|PM)?$", RegexOptions.IgnoreCase);
    static readonly Regex MonthFirst = new Regex(@"^(?<m>\d{1,2})/(?<d>\d{1,2})/(?<y>\d{4})(?:\s+(?<h>\d{1,2}):(?<n>\d{1,2})(?::(?<s>\d{1,2})(?:\.(?<f>\d{1,7}))?)?)?\s*(?<p>AM|PM)?$", RegexOptions.IgnoreCase);

    /// <summary>
    /// SQLite's form of a T-SQL batch: N'' strings lose their N, a number written straight before a
    /// keyword (`0and`) gets its space, IDENTITY keys become SQLite's own, and date literals in the forms
    /// of DateTime.ToString() and the pages become the sortable text that DATETIME columns hold.
    /// </summary>
    public static string ToSqlite(string sql)
    {
        var result = new StringBuilder();
        int last = 0;
        foreach (Match m in Literal.Matches(sql))
        {
            bool standaloneN = m.Groups[1].Length > 0 && (m.Index == 0 || !IsWordChar(sql[m.Index - 1]));
            int start = standaloneN || m.Groups[1].Length == 0 ? m.Index : m.Index + 1;
            result.Append(Code(sql.Substring(last, start - last)));
            string text = m.Groups[2].Value;
            string date = DateText(text.Replace("''", "'"));
            result.Append('\'').Append(date ?? text).Append('\'');
            last = m.Index + m.Length;
        }
        result.Append(Code(sql.Substring(last)));
        return result.ToString();
    }

    static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

    static string Code(string code) => Identity.Replace(NumberBeforeWord.Replace(code, "$1 "), "INTEGER PRIMARY KEY AUTOINCREMENT");

    /// <summary>The stored text of a date written as year/month/day or month/day/year, or null for other text.</summary>
    public static string DateText(string text) => Date(text) is DateTime value ? Store(value) : null;

    /// <summary>How a DATETIME value is stored: text that sorts in time order.</summary>
    public static string Store(DateTime value) =>
        value.ToString(value.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

    /// <summary>The date that text written as year/month/day or month/day/year stands for, or null for other text.</summary>
    public static DateTime? Date(string text)
    {
        text = text.Trim();
        Match m = YearFirst.Match(text);
        if (!m.Success) m = MonthFirst.Match(text);
        if (!m.Success) return null;
        int Part(string name) => m.Groups[name].Success ? int.Parse(m.Groups[name].Value, CultureInfo.InvariantCulture) : 0;
        int hour = Part("h");
        if (m.Groups["p"].Success)
        {
            if (hour < 1 || hour > 12) return null;
            hour = hour % 12 + (m.Groups["p"].Value.ToUpperInvariant() == "PM" ? 12 : 0);
        }
        try
        {
            var value = new DateTime(Part("y"), Part("m"), Part("d"), hour, Part("n"), Part("s"));
            return m.Groups["f"].Success ? value.AddTicks(long.Parse(m.Groups["f"].Value.PadRight(7, '0'), CultureInfo.InvariantCulture)) : value;
        }
        catch (ArgumentOutOfRangeException)
        {
            return null;
        }
    }
}
