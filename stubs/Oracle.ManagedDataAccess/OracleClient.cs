// Stand-in for Oracle's client for .NET Framework (Oracle.ManagedDataAccess), which no registry here
// serves. It holds only the members that the DAL calls and hands each statement to SQLite
// (Mono.Data.Sqlite) on the file that the connection string's Data Source names. `:name` placeholders
// bind as SQLite's own; to_date(text, mask) and SEQ_NAME.nextval work as Oracle's do.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        static OracleConnection()
        {
            SqliteFunction.RegisterFunction(typeof(ToDateFunction));
        }

        public OracleConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Only Data Source is read from the connection string, and user id and password are
            // never checked, whereas ODP.NET authenticates on Open.
            Inner = new SqliteConnection("Data Source=" + builder["Data Source"] + ";Version=3");
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }

        public OracleCommand CreateCommand() { return new OracleCommand(null, this); }
    }

    public class OracleParameter
    {
        public OracleParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
    }

    public class OracleCommand : IDisposable
    {
        static readonly Regex NextVal = new Regex(@"\b(\w+)\.nextval\b", RegexOptions.IgnoreCase);

        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            CommandType = CommandType.Text;
            Parameters = new OracleParameterCollection();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OracleConnection Connection { get; set; }
        public OracleParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteScalar();
        }

        public OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OracleDataReader(ToSqlite().ExecuteReader(behavior));
        }

        public void Dispose() { }

        /// <summary>The SQLite command for this statement: each SEQ_NAME.nextval is drawn from its sequence.</summary>
        internal SqliteCommand ToSqlite()
        {
            SqliteConnection conn = Connection.Inner;
            string sql = CommandText;
            if (NextVal.IsMatch(sql))
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                // A sequence that was never created is made here and starts at 1, whereas Oracle
                // raises ORA-02289 for an unknown sequence.
                sql = NextVal.Replace(sql, m => NextValue(conn, m.Groups[1].Value.ToUpperInvariant()).ToString(CultureInfo.InvariantCulture));
            }
            var cmd = new SqliteCommand(sql, conn);
            foreach (OracleParameter p in Parameters)
            {
                // Parameters bind by name here, so their order in the collection does not matter,
                // whereas ODP.NET binds by position unless BindByName is set.
                string name = p.ParameterName.StartsWith(":") ? p.ParameterName : ":" + p.ParameterName;
                cmd.Parameters.Add(new SqliteParameter(name, p.Value ?? DBNull.Value));
            }
            return cmd;
        }

        static long NextValue(SqliteConnection conn, string sequence)
        {
            using (var cmd = new SqliteCommand("CREATE TABLE IF NOT EXISTS oracle_sequences(name TEXT PRIMARY KEY, value INTEGER NOT NULL);"
                + "INSERT OR IGNORE INTO oracle_sequences VALUES(:name, 0);"
                + "UPDATE oracle_sequences SET value = value + 1 WHERE name = :name;"
                + "SELECT value FROM oracle_sequences WHERE name = :name;", conn))
            {
                cmd.Parameters.Add(new SqliteParameter(":name", sequence));
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }
    }

    public class OracleDataAdapter : IDisposable
    {
        public OracleDataAdapter(OracleCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
            : this(new OracleCommand(selectCommandText, selectConnection))
        {
        }

        public OracleCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand cmd = SelectCommand.ToSqlite())
            using (var adapter = new SqliteDataAdapter(cmd))
            {
                return adapter.Fill(dataTable);
            }
        }

        public void Dispose() { }
    }

    /// <summary>Forward-only rows of a query; closing it closes the connection when asked for.</summary>
    public class OracleDataReader : IDisposable
    {
        readonly SqliteDataReader inner;

        internal OracleDataReader(SqliteDataReader inner) { this.inner = inner; }

        public int FieldCount { get { return inner.FieldCount; } }
        public object this[int i] { get { return inner[i]; } }
        public object this[string name] { get { return inner[name]; } }

        public bool Read() { return inner.Read(); }

        public void Close() { inner.Close(); }

        public void Dispose() { inner.Dispose(); }
    }

    /// <summary>Oracle's to_date(text, mask), for masks of yyyy, MM, dd, HH24, mi and ss.</summary>
    [SqliteFunction(Name = "to_date", Arguments = 2, FuncType = FunctionType.Scalar)]
    class ToDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return null;
            string format = Regex.Replace((string)args[1], "yyyy|MM|dd|HH24|mi|ss", m =>
            {
                switch (m.Value)
                {
                    case "yyyy": return "yyyy";
                    case "MM": return "M";
                    case "dd": return "d";
                    case "HH24": return "H";
                    case "mi": return "m";
                    default: return "s";
                }
            }, RegexOptions.IgnoreCase);
            DateTime value;
            if (!DateTime.TryParseExact(Convert.ToString(args[0], CultureInfo.InvariantCulture).Trim(), format,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                // A mismatch throws FormatException carrying Oracle's message text, not an
                // OracleException with error number 1861.
                throw new FormatException("ORA-01861: literal does not match format string");
            }
            return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
