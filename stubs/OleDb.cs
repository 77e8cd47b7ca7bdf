// Stand-in for the Jet OLE DB provider ("Microsoft.Jet.OLEDB.4.0"), compiled into the program
// only off Windows, where Mono's System.Data.OleDb is not implemented. It has only the members
// CameraDB calls and hands them on to Mono.Data.Sqlite: the connection string's Data Source is
// opened as an existing SQLite file (the build writes stubs/cameras.sql into cameras.mdb).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private SqliteConnection connection;

        public string ConnectionString { get; set; }

        public void Open()
        {
            // Only the Data Source key is read, with backslashes turned into slashes. Provider and
            // every other key are ignored, whereas the real OleDbConnection will not open without
            // a Provider. A missing file throws FileNotFoundException here, where the real class
            // throws OleDbException.
            string path = new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"].ToString().Replace('\\', '/');
            // As with Jet, a missing file is an error and is not created.
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + path + "'.");
            connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
            connection.Open();
        }

        /// <summary>
        /// As with Jet, closing a connection that never opened does nothing.
        /// </summary>
        public void Close()
        {
            if (connection != null)
                connection.Close();
        }

        public OleDbCommand CreateCommand()
        {
            // The real OleDbConnection hands out a command before Open. Here the SQLite connection
            // is created only in Open, so calling this first throws NullReferenceException.
            return new OleDbCommand(connection.CreateCommand());
        }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand command;

        internal OleDbCommand(SqliteCommand command)
        {
            this.command = command;
            Parameters = new OleDbParameterCollection(command);
        }

        public string CommandText
        {
            get { return command.CommandText; }
            set { command.CommandText = value; }
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(command.ExecuteReader());
        }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// As in OLE DB, parameters bind to the '?' marks by position; the name is not used.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    /// <summary>
    /// The SQLite reader under the OLE DB name, for DataTable.Load.
    /// </summary>
    public class OleDbDataReader : DbDataReader
    {
        private readonly DbDataReader reader;

        internal OleDbDataReader(DbDataReader reader)
        {
            this.reader = reader;
        }

        public override int Depth { get { return reader.Depth; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override object this[int ordinal] { get { return reader[ordinal]; } }
        public override object this[string name] { get { return reader[name]; } }
        public override void Close() { reader.Close(); }
        public override bool GetBoolean(int ordinal) { return reader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return reader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return reader.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return reader.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return reader.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
        public override string GetString(int ordinal) { return reader.GetString(ordinal); }
        public override object GetValue(int ordinal) { return reader.GetValue(ordinal); }
        public override int GetValues(object[] values) { return reader.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
        public override bool NextResult() { return reader.NextResult(); }
        public override bool Read() { return reader.Read(); }
    }
}
