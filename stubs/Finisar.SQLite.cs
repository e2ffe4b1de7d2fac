// Stand-in for the Finisar.SQLite ADO.NET provider, written for oblaria: the members that
// DataModel_Local1 (both copies) calls, handed on to Mono.Data.Sqlite and libsqlite3.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
    /// <summary>
    /// A connection to one database file. The program's connection string is
    /// "Data Source={0}; Version=3". Guids are written as text, which is what the program reads
    /// back with new Guid((string)reader["..."]).
    /// </summary>
    public class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection inner;

        public SQLiteConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object dataSource;
            // The program builds the path with backslashes; sqlite3_open gets it as it is, and
            // MONO_IOMAP does not reach native code.
            if (Path.DirectorySeparatorChar == '/' && builder.TryGetValue("Data Source", out dataSource))
            {
                builder["Data Source"] = ((string)dataSource).Replace('\\', '/');
            }
            if (!builder.ContainsKey("BinaryGUID"))
            {
                builder["BinaryGUID"] = "False";
            }
            inner = new SqliteConnection(builder.ConnectionString);
        }

        public ConnectionState State
        {
            get { return inner.State; }
        }

        public void Open()
        {
            inner.Open();
        }

        public void Close()
        {
            inner.Close();
        }

        public SQLiteTransaction BeginTransaction()
        {
            return new SQLiteTransaction(inner.BeginTransaction());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    /// <summary>
    /// A transaction on the connection. Commands made on the same connection while it is open
    /// run inside it, as SQLite transactions belong to the connection.
    /// </summary>
    public class SQLiteTransaction : IDisposable
    {
        private readonly SqliteTransaction inner;

        internal SQLiteTransaction(SqliteTransaction inner)
        {
            this.inner = inner;
        }

        public void Commit()
        {
            inner.Commit();
        }

        public void Rollback()
        {
            inner.Rollback();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    /// <summary>
    /// One SQL text, which may hold several statements separated by ';'; all parameters are bound
    /// to each statement that names them.
    /// </summary>
    public class SQLiteCommand : IDisposable
    {
        private readonly SqliteCommand inner;
        private readonly SQLiteParameterCollection parameters;

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            inner = new SqliteCommand(commandText, connection.inner);
            parameters = new SQLiteParameterCollection(inner.Parameters);
        }

        public SQLiteParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            return inner.ExecuteNonQuery();
        }

        public SQLiteDataReader ExecuteReader()
        {
            return new SQLiteDataReader(inner.ExecuteReader());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    /// <summary>
    /// Named parameters ("@name") of a command.
    /// </summary>
    public class SQLiteParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal SQLiteParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        /// <summary>Adds a parameter whose type follows the value (bool is stored as 1 or 0).</summary>
        public SqliteParameter Add(string parameterName, object value)
        {
            return inner.AddWithValue(parameterName, value);
        }

        /// <summary>Adds a typed parameter; its Value is set afterwards through the indexer.</summary>
        public SqliteParameter Add(string parameterName, DbType dbType)
        {
            return inner.Add(parameterName, dbType);
        }

        public SqliteParameter this[string parameterName]
        {
            get { return inner[parameterName]; }
        }
    }

    /// <summary>
    /// Forward-only reader over the rows of a query.
    /// </summary>
    public class SQLiteDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;

        internal SQLiteDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool Read()
        {
            return inner.Read();
        }

        public int GetOrdinal(string name)
        {
            return inner.GetOrdinal(name);
        }

        public int GetInt32(int i)
        {
            return inner.GetInt32(i);
        }

        /// <summary>Reads a guid stored as text (or as 16 bytes).</summary>
        public Guid GetGuid(int i)
        {
            return inner.GetGuid(i);
        }

        public string GetString(int i)
        {
            return inner.GetString(i);
        }

        public DateTime GetDateTime(int i)
        {
            return inner.GetDateTime(i);
        }

        /// <summary>
        /// The column's value. A guid comes back as its text, the way it is stored, since callers
        /// cast it to string.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value = inner[name];
                if (value is Guid)
                {
                    return value.ToString();
                }
                return value;
            }
        }

        public void Close()
        {
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
