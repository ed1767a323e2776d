// Stand-in for SQL Server, which can't be had here: a small ADO.NET provider that wraps Npgsql and hands
// PostgreSQL the T-SQL that LINQ to SQL writes, rewritten where the two dialects differ.
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlStandIn
{
    /// <summary>
    /// 提供程序工厂，以 providerName "SqlStandIn" 注册在 system.data/DbProviderFactories 下
    /// </summary>
    public sealed class SqlStandInFactory : DbProviderFactory
    {
        public static readonly SqlStandInFactory Instance = new SqlStandInFactory();

        /// <summary>
        /// Only connections are made here. CreateCommand, CreateParameter and the other factory
        /// methods keep DbProviderFactory's defaults, which return null, whereas SqlClientFactory
        /// builds SqlClient objects.
        /// </summary>
        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }
    }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// LINQ to SQL 只接受 Connection 为它自己的连接对象的事务，所以这里返回替身连接
    /// </summary>
    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection connection;
        internal readonly NpgsqlTransaction Inner;

        public StandInTransaction(StandInConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly NpgsqlCommand inner = new NpgsqlCommand();
        private StandInConnection connection;
        private StandInTransaction transaction;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (StandInConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (StandInTransaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Does nothing, whereas SqlCommand.Prepare creates a prepared version of the command on
        /// the server.
        /// </summary>
        public override void Prepare() { }

        public override int ExecuteNonQuery()
        {
            Rewrite();
            // Any @RETURN_VALUE parameter is set to 0 after the call, whatever the procedure
            // returned; SqlCommand would give back the procedure's own RETURN value.
            var count = inner.ExecuteNonQuery();
            // A SQL Server procedure returns 0 when it ends without RETURN.
            if (inner.Parameters.Contains("@RETURN_VALUE")) inner.Parameters["@RETURN_VALUE"].Value = 0;
            return count;
        }

        public override object ExecuteScalar()
        {
            Rewrite();
            return inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Rewrite();
            return inner.ExecuteReader(behavior);
        }

        /// <summary>
        /// [name] 改为 "name"；SELECT TOP (n) … 改为 SELECT … LIMIT n；EXEC @RETURN_VALUE = proc @a = @p0, … 改为 CALL proc(@p0, …)；
        /// 字符串参数不带类型发送，由 PostgreSQL 按列定类型，char(20) 键的比较因此与 SQL Server 一样不计尾部空格
        /// </summary>
        private void Rewrite()
        {
            var sql = Regex.Replace(CommandText, @"\[([^\]]*)\]", "\"$1\"");
            sql = Regex.Replace(sql, @"^SELECT TOP \(([^)]+)\) (.*)$", "SELECT $2 LIMIT $1", RegexOptions.Singleline);
            var call = Regex.Match(sql, @"^EXEC @RETURN_VALUE = (\S+)(.*)$", RegexOptions.Singleline);
            if (call.Success)
            {
                var arguments = Regex.Matches(call.Groups[2].Value, @"= (@\w+)").Cast<Match>().Select(m => m.Groups[1].Value);
                sql = "CALL " + call.Groups[1].Value + "(" + string.Join(", ", arguments) + ")";
            }
            inner.CommandText = sql;
            foreach (NpgsqlParameter parameter in inner.Parameters)
                if (parameter.Value is string) parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
        }
    }
}
