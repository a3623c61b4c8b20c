// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which does not run under Mono;
// this replacement stores into SQLite. The connection wraps a Mono.Data.Sqlite connection to the file
// named by the provider connection string's Data Source.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.EntityClient
{
    public sealed class EntityConnection : DbConnection
    {
        string connectionString, dataSource;
        SqliteConnection store;
        internal string Metadata;
        internal EntityTransaction CurrentTransaction;
        internal event Action RolledBack;

        /// <summary>EF4 form: metadata=res://*/M.csdl|...;provider=...;provider connection string="Data Source=file".</summary>
        public EntityConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                if (State != ConnectionState.Closed) throw new InvalidOperationException("The connection is open.");
                // Only metadata and the provider connection string are read. The provider keyword
                // is ignored, so the store is always SQLite. A name= string is not resolved from
                // configuration as in Entity Framework, so it throws for lack of a Data Source.
                var b = new DbConnectionStringBuilder { ConnectionString = value ?? "" };
                Metadata = b.TryGetValue("metadata", out var md) ? (string)md : "";
                var pb = new DbConnectionStringBuilder { ConnectionString = b.TryGetValue("provider connection string", out var pcs) ? (string)pcs : value ?? "" };
                dataSource = pb.TryGetValue("data source", out var ds) ? ((string)ds).Trim() : throw new ArgumentException("The connection string names no Data Source.");
                store?.Dispose();
                store = new SqliteConnection("Data Source=" + dataSource + ";Version=3");
                connectionString = value;
            }
        }

        public DbConnection StoreConnection => store;
        public override string Database => "";
        public override string DataSource => dataSource;
        public override string ServerVersion => "SQLite";
        public override ConnectionState State => store?.State ?? ConnectionState.Closed;

        public override void Open() => store.Open();

        public override void Close()
        {
            CurrentTransaction?.Dispose();
            store.Close();
        }

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // A closed connection is opened here, and the isolation level is not passed to the
            // store; Entity Framework throws on a closed connection.
            if (State != ConnectionState.Open) Open();
            if (CurrentTransaction != null) throw new InvalidOperationException("EntityConnection does not support parallel transactions.");
            return CurrentTransaction = new EntityTransaction(this, store.BeginTransaction(), isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            // Gives a plain SQLite command for store SQL, not an EntityCommand taking Entity SQL
            // as in Entity Framework.
            DbCommand cmd = store.CreateCommand();
            cmd.Transaction = CurrentTransaction?.StoreTransaction;
            return cmd;
        }

        internal void Finished(EntityTransaction transaction, bool rolledBack)
        {
            if (CurrentTransaction == transaction) CurrentTransaction = null;
            if (rolledBack) RolledBack?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && store != null) { CurrentTransaction?.Dispose(); store.Dispose(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>Transaction of an EntityConnection; disposing it uncommitted rolls it back.</summary>
    public sealed class EntityTransaction : DbTransaction
    {
        readonly EntityConnection connection;
        readonly IsolationLevel level;
        internal readonly DbTransaction StoreTransaction;
        bool done;

        internal EntityTransaction(EntityConnection connection, DbTransaction store, IsolationLevel level)
        {
            this.connection = connection; StoreTransaction = store; this.level = level;
        }

        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => level;

        public override void Commit()
        {
            StoreTransaction.Commit();
            done = true;
            connection.Finished(this, false);
        }

        public override void Rollback()
        {
            StoreTransaction.Rollback();
            done = true;
            connection.Finished(this, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !done)
            {
                done = true;
                try { StoreTransaction.Rollback(); } catch (Exception) { }
                connection.Finished(this, true);
            }
            if (disposing) StoreTransaction.Dispose();
            base.Dispose(disposing);
        }
    }
}
