// Stand-in for SQL Server, which can't be had here: a DbProviderFactory whose connections hand the T-SQL
// that LINQ to SQL sends on to SQLite (Mono.Data.Sqlite), with the few rewrites SQLite needs.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerOnSqlite
{
    /// <summary>
    /// Only CreateConnection is overridden, so the factory's other Create methods keep
    /// DbProviderFactory's null results, unlike SqlClientFactory, which returns SqlClient objects.
    /// </summary>
    public class SqlServerOnSqliteFactory : DbProviderFactory
    {
        public static readonly SqlServerOnSqliteFactory Instance = new SqlServerOnSqliteFactory();

        public override DbConnection CreateConnection()
        {
            return new TSqlConnection();
        }
    }

    public class TSqlConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database
        {
            get { return Inner.Database; }
        }

        public override string DataSource
        {
            get { return Inner.DataSource; }
        }

        /// <summary>
        /// LINQ to SQL takes this for SQL Server 2008
        /// </summary>
        public override string ServerVersion
        {
            get { return "10.00.1600"; }
        }

        public override ConnectionState State
        {
            get { return Inner.State; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            Inner.Open();
        }

        public override void Close()
        {
            Inner.Close();
        }

        /// <summary>
        /// The requested isolation level is ignored and SQLite's default transaction is begun,
        /// unlike SqlConnection, which applies the level it is given.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new TSqlTransaction(this, Inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new TSqlCommand(this);
        }
    }

    public class TSqlTransaction : DbTransaction
    {
        private readonly TSqlConnection m_Connection;
        internal readonly SqliteTransaction Inner;

        public TSqlTransaction(TSqlConnection connection, SqliteTransaction inner)
        {
            m_Connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return Inner.IsolationLevel; }
        }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }
    }

    public class TSqlCommand : DbCommand
    {
        private readonly SqliteCommand m_Inner = new SqliteCommand();
        private TSqlConnection m_Connection;
        private TSqlTransaction m_Transaction;

        public TSqlCommand(TSqlConnection connection)
        {
            DbConnection = connection;
        }

        /// <summary>
        /// T-SQL as LINQ to SQL writes it, turned into SQLite's
        /// </summary>
        public static string Translate(string sql)
        {
            sql = sql.Replace("[dbo].", "");
            sql = Regex.Replace(sql, @"SELECT CONVERT\(Int,SCOPE_IDENTITY\(\)\)", ";SELECT last_insert_rowid()");
            return Regex.Replace(sql, @"^SELECT TOP \((\d+)\) (.*)$", "SELECT $2 LIMIT $1", RegexOptions.Singleline);
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return m_Inner.CommandTimeout; }
            set { m_Inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return m_Inner.CommandType; }
            set { m_Inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return m_Inner.UpdatedRowSource; }
            set { m_Inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
            set
            {
                m_Connection = (TSqlConnection)value;
                m_Inner.Connection = m_Connection == null ? null : m_Connection.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_Inner.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return m_Transaction; }
            set
            {
                m_Transaction = (TSqlTransaction)value;
                m_Inner.Transaction = m_Transaction == null ? null : m_Transaction.Inner;
            }
        }

        public override void Cancel()
        {
            m_Inner.Cancel();
        }

        protected override DbParameter CreateDbParameter()
        {
            return m_Inner.CreateParameter();
        }

        /// <summary>
        /// Empty body: nothing is prepared, unlike SqlCommand, which prepares the command on the
        /// server.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            m_Inner.CommandText = Translate(CommandText);
            return m_Inner.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            m_Inner.CommandText = Translate(CommandText);
            return m_Inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            m_Inner.CommandText = Translate(CommandText);
            return m_Inner.ExecuteScalar();
        }
    }
}
