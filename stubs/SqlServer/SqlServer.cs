// Stand-in for SQL Server, which cannot be had on this machine: a small ADO.NET provider over MySqlConnector
// (MariaDB). It opens each connection in MariaDB's sql_mode MSSQL (which accepts [bracket] names) and rewrites
// only the T-SQL forms that LINQ to SQL sends for this program: TOP (n), SCOPE_IDENTITY() after an INSERT, and
// EXEC of a stored procedure. Web.config registers SqlServerFactory and names it as the connection's provider.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SPM.SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() { return new SqlServerConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerCommand(new MySqlCommand(), null); }
        /// <summary>
        /// Gives a MySqlParameter, where SqlClientFactory gives a SqlParameter, so any caller that
        /// casts the result to SqlParameter fails here.
        /// </summary>
        public override DbParameter CreateParameter() { return new MySqlParameter(); }
    }

    public sealed class SqlServerConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }

        public override void Open()
        {
            Inner.Open();
            using (var cmd = new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", Inner))
                cmd.ExecuteNonQuery();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlServerTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new SqlServerCommand(new MySqlCommand(), this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerTransaction : DbTransaction
    {
        private readonly SqlServerConnection connection;
        internal readonly MySqlTransaction Inner;

        public SqlServerTransaction(SqlServerConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlServerCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"^SELECT TOP \((\d+)\)", RegexOptions.Compiled);
        private static readonly Regex Identity = new Regex(@"\s*SELECT CONVERT\(Int,SCOPE_IDENTITY\(\)\) AS \[value\]\s*$", RegexOptions.Compiled);
        private static readonly Regex Exec = new Regex(@"^EXEC @RETURN_VALUE = \[?(\w+)\]?\s*(.*)$", RegexOptions.Compiled | RegexOptions.Singleline);
        private static readonly Regex ExecArgument = new Regex(@"@\w+ = (@\w+)", RegexOptions.Compiled);

        private readonly MySqlCommand inner;
        private SqlServerConnection connection;
        private SqlServerTransaction transaction;

        public SqlServerCommand(MySqlCommand inner, SqlServerConnection connection)
        {
            this.inner = inner;
            DbConnection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        /// <summary>
        /// Defaults to false in this stub, whereas SqlCommand's DesignTimeVisible defaults to true.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlServerConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlServerTransaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Does nothing here, unlike SqlCommand.Prepare, which prepares the command on the server.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        public override int ExecuteNonQuery()
        {
            Rewrite();
            return Run(() => inner.ExecuteNonQuery());
        }

        public override object ExecuteScalar()
        {
            Rewrite();
            return Run(() => inner.ExecuteScalar());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Rewrite();
            Match identity = Identity.Match(inner.CommandText);
            if (identity.Success)
            {
                // The INSERT and the identity query run as two commands on one connection, where
                // SQL Server takes them as one batch, and MariaDB's LAST_INSERT_ID is read in
                // place of SCOPE_IDENTITY.
                inner.CommandText = inner.CommandText.Substring(0, identity.Index);
                inner.ExecuteNonQuery();
                inner.CommandText = "SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS value";
            }
            return Run(() => inner.ExecuteReader(behavior));
        }

        // a stored procedure's @RETURN_VALUE is left out of the CALL and answered with 0 afterwards
        private T Run<T>(Func<T> execute)
        {
            DbParameter returnValue = null;
            foreach (DbParameter p in inner.Parameters)
                if (p.ParameterName.TrimStart('@') == "RETURN_VALUE") returnValue = p;
            if (returnValue == null) return execute();
            // SQL Server would fill @RETURN_VALUE with the procedure's RETURN value, but this stub
            // reports 0 whatever the procedure returns.
            inner.Parameters.Remove(returnValue);
            try { return execute(); }
            finally { returnValue.Value = 0; inner.Parameters.Add(returnValue); }
        }

        private void Rewrite()
        {
            string text = CommandText ?? "";
            Match top = Top.Match(text);
            if (top.Success)
                text = "SELECT" + text.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            Match exec = Exec.Match(text);
            if (exec.Success)
            {
                MatchCollection arguments = ExecArgument.Matches(exec.Groups[2].Value);
                string[] args = new string[arguments.Count];
                for (int i = 0; i < args.Length; i++)
                    args[i] = arguments[i].Groups[1].Value;
                text = "CALL " + exec.Groups[1].Value + "(" + string.Join(", ", args) + ")";
            }
            inner.CommandText = text;
        }
    }
}
