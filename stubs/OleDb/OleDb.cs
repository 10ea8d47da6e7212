// Replacement for the System.Data.OleDb members that E3sConnection.getCSFlags calls, which Mono
// does not implement. It hands the connection string and the SQL unchanged to SQLite through
// Mono.Data.Sqlite. Compiled into the program only when not building on Windows, where the real
// System.Data.OleDb stays.
namespace System.Data.OleDb
{
    using Mono.Data.Sqlite;

    public class OleDbConnection
    {
        internal readonly SqliteConnection Connection;

        public OleDbConnection(string connectionString)
        {
            Connection = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand _command;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            _command = new SqliteCommand(sql, connection.Connection);
            Parameters = new OleDbParameterCollection(_command);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(_command.ExecuteReader());
        }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand _command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            _command = command;
        }

        /// <summary>
        /// OleDb parameters are positional ('?'), so the value is added without a name.
        /// </summary>
        public void AddWithValue(string name, object value)
        {
            _command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public int FieldCount
        {
            get { return _reader.FieldCount; }
        }

        public object this[int i]
        {
            get { return _reader[i]; }
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public int GetInt32(int i)
        {
            return _reader.GetInt32(i);
        }

        public void Close()
        {
            _reader.Close();
        }
    }
}
