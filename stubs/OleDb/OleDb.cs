// Stand-in for System.Data.OleDb (the Jet provider of Microsoft Access), which does not exist here:
// the classes and members that OleDbHelper and CardDataAccess call, handing on to SQLite through
// Mono.Data.Sqlite. Compiled into RendaLio.Common as source, so these types take the place of the
// framework's there. The database file named by Data Source is an SQLite file; Jet-only keys of the
// connection string are ignored, the SQL is passed on unchanged and `?` parameters stay positional.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        DBTimeStamp = 135,
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Sqlite = new SqliteConnection(ToSqlite(connectionString));
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }

        // Keeps only Data Source, a Windows path made a path of this system; Provider, Jet OLEDB:* and
        // the rest mean nothing to SQLite. A missing file is an error, as with Jet.
        private static string ToSqlite(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    string path = part.Substring(eq + 1).Trim().Replace('\\', Path.DirectorySeparatorChar);
                    return new SqliteConnectionStringBuilder { DataSource = path, FailIfMissing = true }.ToString();
                }
            }
            throw new ArgumentException("The connection string names no Data Source.", "connectionString");
        }
    }

    public sealed class OleDbTransaction
    {
        public OleDbConnection Connection { get; private set; }

        internal SqliteTransaction Sqlite;
    }

    public sealed class OleDbParameter : ICloneable
    {
        private bool isDate;

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
        {
            ParameterName = name;
            isDate = dataType == OleDbType.DBTimeStamp;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        // Unnamed, so SQLite binds it to the next `?` in order, as OleDb does. A date given as text is
        // read in the current culture, as Jet does, and stored by SQLite in its sortable ISO form.
        internal SqliteParameter ToSqlite()
        {
            object value = Value;
            if (isDate && value is string)
                value = Convert.ToDateTime(value, CultureInfo.CurrentCulture);
            return new SqliteParameter { Value = value };
        }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            Items.Add(value);
            return value;
        }

        public void Clear()
        {
            Items.Clear();
        }
    }

    public sealed class OleDbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite())
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite())
                return cmd.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader(behavior));
        }

        internal SqliteCommand ToSqlite()
        {
            if (CommandType != CommandType.Text)
                throw new NotSupportedException("Only CommandType.Text is supported.");
            SqliteCommand cmd = new SqliteCommand(CommandText, Connection.Sqlite);
            if (Transaction != null)
                cmd.Transaction = Transaction.Sqlite;
            foreach (OleDbParameter p in parameters.Items)
                cmd.Parameters.Add(p.ToSqlite());
            return cmd;
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[int ordinal]
        {
            get { return reader.GetValue(ordinal); }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public int GetInt32(int ordinal)
        {
            return Convert.ToInt32(reader.GetValue(ordinal));
        }

        public DateTime GetDateTime(int ordinal)
        {
            return reader.GetDateTime(ordinal);
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand cmd = selectCommand.ToSqlite())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                return adapter.Fill(dataTable);
        }
    }
}
