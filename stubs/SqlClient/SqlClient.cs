// Stand-in for System.Data.SqlClient (SQL Server cannot be had here): the classes and members the program
// calls, handed on to SQLite through Mono.Data.Sqlite. Compiled into the program, where these classes take the
// place of the framework's (warning CS0436). The T-SQL the program sends (getdate(), Select Top n, @name
// parameters) is turned into SQLite's dialect before it runs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    /// <summary>
    /// A connection to the SQLite file named by the connection string (Data Source=path).
    /// </summary>
    public sealed class SqlConnection : IDisposable
    {
        internal SqliteConnection m_pConnection;
        /// <summary>
        /// The commands and readers opened on this connection: the program leaves many of them open, and SQLite
        /// keeps the file locked until each is disposed, so they are disposed when the connection closes.
        /// </summary>
        internal List<IDisposable> m_pOpenObjects = new List<IDisposable>();

        public SqlConnection(string strConnectionString)
        {
            // Mono.Data.Sqlite sets the journal mode at each open; the geodatabase holds the file open in WAL mode
            m_pConnection = new SqliteConnection(strConnectionString + ";Journal Mode=WAL");
        }

        public void Open()
        {
            m_pConnection.Open();
            using (SqliteCommand pCommand = new SqliteCommand("PRAGMA busy_timeout=5000;", m_pConnection))
            {
                pCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A transaction on this connection; if it is not committed, it is rolled back when the connection closes.
        /// </summary>
        public SqlTransaction BeginTransaction()
        {
            SqlTransaction pTransaction = new SqlTransaction(m_pConnection.BeginTransaction());
            m_pOpenObjects.Add(pTransaction);
            return pTransaction;
        }

        public void Close()
        {
            for (int i = m_pOpenObjects.Count - 1; i >= 0; i--)
            {
                m_pOpenObjects[i].Dispose();
            }
            m_pOpenObjects.Clear();
            m_pConnection.Close();
        }

        public void Dispose()
        {
            Close();
            m_pConnection.Dispose();
        }
    }

    /// <summary>
    /// A transaction of a connection.
    /// </summary>
    public sealed class SqlTransaction : IDisposable
    {
        internal SqliteTransaction m_pTransaction;

        internal SqlTransaction(SqliteTransaction pTransaction)
        {
            m_pTransaction = pTransaction;
        }

        public void Commit()
        {
            m_pTransaction.Commit();
        }

        public void Dispose()
        {
            m_pTransaction.Dispose();
        }
    }

    /// <summary>
    /// One parameter; its value goes to SQLite as it is.
    /// </summary>
    public sealed class SqlParameter
    {
        internal SqliteParameter m_pParameter;

        internal SqlParameter(SqliteParameter pParameter)
        {
            m_pParameter = pParameter;
        }

        public object Value
        {
            get { return m_pParameter.Value; }
            set { m_pParameter.Value = value; }
        }
    }

    /// <summary>
    /// The parameters of a command.
    /// </summary>
    public sealed class SqlParameterCollection
    {
        private SqliteCommand m_pCommand;

        internal SqlParameterCollection(SqliteCommand pCommand)
        {
            m_pCommand = pCommand;
        }

        public SqlParameter AddWithValue(string strName, object value)
        {
            return new SqlParameter(m_pCommand.Parameters.AddWithValue(strName, value ?? DBNull.Value));
        }
    }

    /// <summary>
    /// A T-SQL command run on SQLite.
    /// </summary>
    public sealed class SqlCommand : IDisposable
    {
        private static readonly Regex s_pTopRegex = new Regex(@"^\s*Select\s+Top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex s_pGetDateRegex = new Regex(@"getdate\(\)", RegexOptions.IgnoreCase);
        private static readonly Regex s_pTableLockRegex = new Regex(@"\s*WITH\s*\(\s*TABLOCKX\s*\)", RegexOptions.IgnoreCase);

        internal SqliteCommand m_pCommand;
        private SqlConnection m_pConnection;
        private SqlParameterCollection m_pParameters;

        public SqlCommand(string strCommandText, SqlConnection pConnection)
        {
            m_pCommand = new SqliteCommand();
            m_pParameters = new SqlParameterCollection(m_pCommand);
            CommandText = strCommandText;
            Connection = pConnection;
        }

        public SqlCommand(string strCommandText, SqlConnection pConnection, SqlTransaction pTransaction) : this(strCommandText, pConnection)
        {
            m_pCommand.Transaction = pTransaction.m_pTransaction;
        }

        public string CommandText
        {
            get { return m_pCommand.CommandText; }
            set { m_pCommand.CommandText = ToSqlite(value); }
        }

        public SqlConnection Connection
        {
            get { return m_pConnection; }
            set
            {
                m_pConnection = value;
                m_pCommand.Connection = value == null ? null : value.m_pConnection;
                if (value != null) value.m_pOpenObjects.Add(m_pCommand);
            }
        }

        public SqlParameterCollection Parameters
        {
            get { return m_pParameters; }
        }

        /// <summary>
        /// T-SQL to SQLite: "Select Top n ..." becomes "Select ... Limit n", getdate() the local time. The hint
        /// WITH (TABLOCKX) is dropped: in SQLite a transaction that writes keeps every other writer out until it ends.
        /// </summary>
        private static string ToSqlite(string strSql)
        {
            if (strSql == null) return null;
            strSql = s_pGetDateRegex.Replace(strSql, "datetime('now','localtime')");
            strSql = s_pTableLockRegex.Replace(strSql, "");
            Match pMatch = s_pTopRegex.Match(strSql);
            if (pMatch.Success)
            {
                strSql = "Select " + strSql.Substring(pMatch.Length) + " Limit " + pMatch.Groups[1].Value;
            }
            return strSql;
        }

        public SqlDataReader ExecuteReader()
        {
            SqliteDataReader pReader = m_pCommand.ExecuteReader();
            m_pConnection.m_pOpenObjects.Add(pReader);
            return new SqlDataReader(pReader);
        }

        public int ExecuteNonQuery()
        {
            return m_pCommand.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return m_pCommand.ExecuteScalar();
        }

        public void Dispose()
        {
            m_pCommand.Dispose();
        }
    }

    /// <summary>
    /// Reads the rows of a query. Values are converted to the type asked for, as SQL Server's typed columns give them.
    /// </summary>
    public sealed class SqlDataReader : IDisposable
    {
        private SqliteDataReader m_pReader;

        internal SqlDataReader(SqliteDataReader pReader)
        {
            m_pReader = pReader;
        }

        public bool Read()
        {
            return m_pReader.Read();
        }

        public bool IsDBNull(int i)
        {
            return m_pReader.IsDBNull(i);
        }

        public object this[int i]
        {
            get { return m_pReader.GetValue(i); }
        }

        public double GetDouble(int i)
        {
            return Convert.ToDouble(m_pReader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(m_pReader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public bool GetBoolean(int i)
        {
            return Convert.ToBoolean(m_pReader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public string GetString(int i)
        {
            return Convert.ToString(m_pReader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public DateTime GetDateTime(int i)
        {
            return Convert.ToDateTime(m_pReader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public void Close()
        {
            m_pReader.Close();
        }

        public void Dispose()
        {
            m_pReader.Dispose();
        }
    }

    /// <summary>
    /// Fills a table with the rows of its select command.
    /// </summary>
    public sealed class SqlDataAdapter
    {
        private SqlCommand m_pSelectCommand;

        public SqlDataAdapter(string strSelectCommandText, SqlConnection pConnection)
        {
            m_pSelectCommand = new SqlCommand(strSelectCommandText, pConnection);
        }

        public SqlCommand SelectCommand
        {
            get { return m_pSelectCommand; }
        }

        public int Fill(DataTable pDataTable)
        {
            using (SqliteDataAdapter pAdapter = new SqliteDataAdapter(m_pSelectCommand.m_pCommand))
            {
                return pAdapter.Fill(pDataTable);
            }
        }

        public int Fill(DataSet pDataSet)
        {
            using (SqliteDataAdapter pAdapter = new SqliteDataAdapter(m_pSelectCommand.m_pCommand))
            {
                return pAdapter.Fill(pDataSet);
            }
        }
    }
}
