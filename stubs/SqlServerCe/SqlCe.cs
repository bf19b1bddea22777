// Replacement for SQL Server Compact (System.Data.SqlServerCe): only the members Highlighterr
// calls, handing on to Mono's Mono.Data.Sqlite, so a solution's .sdf is a SQLite file here.
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        readonly SqliteConnection _Connection;

        public SqlCeConnection(string connectionString)
        {
            // Like SQL CE, opening a database file that does not exist fails instead of creating it.
            _Connection = new SqliteConnection(connectionString + ";FailIfMissing=True");
        }

        public void Open() { _Connection.Open(); }

        public void Close() { _Connection.Close(); }

        public void Dispose() { _Connection.Dispose(); }

        public SqlCeCommand CreateCommand() { return new SqlCeCommand(_Connection.CreateCommand()); }
    }

    public class SqlCeCommand : IDisposable
    {
        readonly SqliteCommand _Command;

        internal SqlCeCommand(SqliteCommand command) { _Command = command; }

        public string CommandText
        {
            get { return _Command.CommandText; }
            set { _Command.CommandText = value; }
        }

        /// <summary>
        /// Each read wraps the same SQLite collection in a new object, whereas SQL Server Compact
        /// returns one collection per command.
        /// </summary>
        public SqlCeParameterCollection Parameters { get { return new SqlCeParameterCollection(_Command.Parameters); } }

        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(_Command.ExecuteReader()); }

        public void Dispose() { _Command.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        readonly SqliteParameterCollection _Parameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters) { _Parameters = parameters; }

        public void AddWithValue(string parameterName, object value) { _Parameters.AddWithValue(parameterName, value); }
    }

    public class SqlCeDataReader : IDisposable
    {
        readonly SqliteDataReader _Reader;

        internal SqlCeDataReader(SqliteDataReader reader) { _Reader = reader; }

        public bool Read() { return _Reader.Read(); }

        public short GetInt16(int i) { return _Reader.GetInt16(i); }

        public int GetInt32(int i) { return _Reader.GetInt32(i); }

        public long GetInt64(int i) { return _Reader.GetInt64(i); }

        public string GetString(int i) { return _Reader.GetString(i); }

        public void Close() { _Reader.Close(); }

        public void Dispose() { _Reader.Dispose(); }
    }
}
