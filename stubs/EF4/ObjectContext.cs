// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which does not run under Mono;
// this replacement stores into SQLite. The context: identity map, change tracking, SaveChanges, store commands.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;

namespace System.Data.Objects
{
    /// <summary>
    /// Keeps an identity map and change tracking for entity types stored in SQLite tables, in place
    /// of the Entity Framework 4 ObjectContext. Each entity type has a SetData holding its key map,
    /// its persisted rows in store order and its Added entries. A whole table is read on first use
    /// and read again once the set is marked stale, which a rollback, Detach, ExecuteStoreCommand
    /// or cascaded delete causes. SaveChanges works in a transaction of its own when none is open.
    /// It inserts in AddObject order, holding back an entity whose foreign key still carries a
    /// pending temporary key, then updates changed columns and deletes in descending Rank. Only
    /// after the commit succeeds does it move entries to Unchanged or Detached.
    /// </summary>
    public class ObjectContext : IDisposable
    {
        sealed class SetData
        {
            public bool Loaded, Stale, Dirty;   // Dirty: Rows holds detached entries
            public readonly Dictionary<object, Entry> Map = new Dictionary<object, Entry>();
            public readonly List<Entry> Rows = new List<Entry>();     // persisted entities, store order
            public readonly List<Entry> Added = new List<Entry>();
        }

        readonly EntityConnection connection;
        readonly Dictionary<EntityMeta, SetData> sets = new Dictionary<EntityMeta, SetData>();
        long addSeq, tempKey;
        internal readonly Model Model;

        public ObjectContext(string connectionString) : this(connectionString, null) { }

        public ObjectContext(string connectionString, string defaultContainerName)
        {
            connection = new EntityConnection(connectionString);
            connection.RolledBack += MarkStale;
            DefaultContainerName = defaultContainerName;
            Model = Model.Get(GetType().Assembly, connection.Metadata);
        }

        public DbConnection Connection => connection;
        public string DefaultContainerName { get; set; }

        public ObjectSet<TEntity> CreateObjectSet<TEntity>(string entitySetName) where TEntity : class
            => new ObjectSet<TEntity>(this, Model.Meta(typeof(TEntity)), entitySetName);

        /// <summary>
        /// The entity set name is ignored in this stub, and the set is chosen by the entity's
        /// runtime type; Entity Framework 4 uses the name to pick the entity set.
        /// </summary>
        public void AddObject(string entitySetName, object entity) => Track(AsEntity(entity), false);
        public void Attach(object entity) => Track(AsEntity(entity), true);
        /// <summary>
        /// The entity set name is ignored here as well, unlike Entity Framework 4, which attaches
        /// the entity to the named set.
        /// </summary>
        public void AttachTo(string entitySetName, object entity) => Attach(entity);
        public void Detach(object entity)
        {
            Entry e = Own(entity);
            if (e.State != EntityState.Added) Set(e.Meta).Stale = true;   // the store row is queried as a new object again
            Remove(e);
        }

        public void DeleteObject(object entity)
        {
            Entry e = Own(entity);
            if (e.State == EntityState.Added) Remove(e);
            else e.State = EntityState.Deleted;
        }

        /// <summary>
        /// Only EntityObject subclasses are accepted in this stub, and any other object raises
        /// ArgumentException; Entity Framework 4 also tracks plain CLR (POCO) entities.
        /// </summary>
        static EntityObject AsEntity(object entity) =>
            entity as EntityObject ?? throw new ArgumentException("The object is not an entity object.", nameof(entity));

        Entry Own(object entity)
        {
            Entry e = AsEntity(entity).Entry;
            if (e == null || e.Context != this) throw new InvalidOperationException("The object is not attached to this ObjectContext.");
            return e;
        }

        SetData Set(EntityMeta m)
        {
            if (!sets.TryGetValue(m, out var s)) sets[m] = s = new SetData();
            return s;
        }

        List<Entry> Rows(SetData s)
        {
            if (s.Dirty) { s.Rows.RemoveAll(r => r.State == EntityState.Detached); s.Dirty = false; }
            return s.Rows;
        }

        /// <summary>Adds (state Added, temporary key) or attaches (state Unchanged) an entity, then links what was set on it while detached.</summary>
        internal void Track(EntityObject o, bool attach)
        {
            Entry e = o.Entry;
            if (e != null)
            {
                if (e.Context == this) return;
                throw new InvalidOperationException("An entity object cannot be referenced by multiple instances of ObjectContext.");
            }
            EntityMeta m = Model.Meta(o.GetType());
            SetData s = Set(m);
            e = new Entry { Context = this, Entity = o, Meta = m };
            if (attach)
            {
                e.Key = Store.KeyOf(m.Keys, o) ?? throw new InvalidOperationException("The object has no key value.");
                if (s.Map.ContainsKey(e.Key)) throw new InvalidOperationException("An object with the same key already exists in the ObjectStateManager.");
                e.State = EntityState.Unchanged;
                e.TakeSnapshot();
                s.Map[e.Key] = e;
                s.Rows.Add(e);
            }
            else
            {
                e.State = EntityState.Added;
                e.Seq = ++addSeq;
                if (m.AutoKey && (m.Identity || Convert.ToInt64(m.Keys[0].Get(o)) == 0))
                {
                    m.Keys[0].Set(o, Store.FromDb(--tempKey, m.Keys[0].Type));
                    e.TempKey = tempKey;
                }
                s.Added.Add(e);
            }
            o.Entry = e;
            o.Relationships?.ApplyPending();
        }

        void Remove(Entry e)
        {
            SetData s = Set(e.Meta);
            if (e.State == EntityState.Added) s.Added.Remove(e);
            else if (e.Key != null && s.Map.TryGetValue(e.Key, out var x) && x == e) s.Map.Remove(e.Key);
            e.State = EntityState.Detached;
            e.Entity.Entry = null;
            s.Dirty = true;
        }

        void MarkStale()
        {
            foreach (SetData s in sets.Values) s.Stale = true;
        }

        // ---- reading ----

        internal bool IsLoaded(EntityMeta m) => sets.TryGetValue(m, out var s) && s.Loaded && !s.Stale;

        internal void EnsureLoaded(EntityMeta m)
        {
            if (!IsLoaded(m)) ReadTable(m, null);
        }

        /// <summary>Entities the store holds (Unchanged, Modified, Deleted), loading or merging the table first.</summary>
        internal List<T> Query<T>(EntityMeta m)
        {
            EnsureLoaded(m);
            return Rows(Set(m)).Select(e => (T)(object)e.Entity).ToList();
        }

        /// <summary>All tracked entities of a type, Added ones included.</summary>
        internal List<Entry> Tracked(EntityMeta m)
        {
            EnsureLoaded(m);
            SetData s = Set(m);
            return Rows(s).Concat(s.Added).ToList();
        }

        internal Entry Find(EntityMeta m, object key)
        {
            EnsureLoaded(m);
            SetData s = Set(m);
            return s.Map.TryGetValue(key, out var e) ? e : s.Added.FirstOrDefault(a => Equals(Store.KeyOf(m.Keys, a.Entity), key));
        }

        // A column the file lacks (a file of another year's schema, e.g. the previous year's database) reads as NULL: the property's default.
        string Columns(EntityMeta m)
        {
            if (!storeColumns.TryGetValue(m.Table, out var have))
            {
                have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (DbCommand cmd = Command("PRAGMA table_info([" + m.Table + "])"))
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read()) have.Add(Convert.ToString(r["name"]));
                storeColumns[m.Table] = have;
            }
            return string.Join(", ", m.Props.Select(p => have.Count == 0 || have.Contains(p.Name) ? "[" + p.Name + "]" : "NULL AS [" + p.Name + "]"));
        }
        readonly Dictionary<string, HashSet<string>> storeColumns = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        object[] ReadRow(EntityMeta m, DbDataReader r)
        {
            var vals = new object[m.Props.Length];
            for (int i = 0; i < vals.Length; i++) vals[i] = Store.FromDb(r.GetValue(i), m.Props[i].Type);
            return vals;
        }

        /// <summary>Reads the whole table. refresh == null: AppendOnly merge; otherwise Refresh of every tracked row.</summary>
        void ReadTable(EntityMeta m, RefreshMode? refresh)
        {
            SetData s = Set(m);
            var seen = new HashSet<object>();
            using (DbCommand cmd = Command("SELECT " + Columns(m) + " FROM [" + m.Table + "]"))
            using (DbDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    object[] vals = ReadRow(m, r);
                    object key = Store.KeyOf(m.Keys, p => vals[m.Index(p)]);
                    seen.Add(key);
                    if (s.Map.TryGetValue(key, out var e)) { if (refresh != null) Apply(e, vals, refresh.Value); }
                    else Materialize(m, s, key, vals);
                }
            if (s.Loaded || refresh != null)
                foreach (Entry e in Rows(s).ToList())
                    if (!seen.Contains(e.Key) && (refresh != null || e.CurrentState == EntityState.Unchanged)) Remove(e);
            s.Loaded = true;
            s.Stale = false;
        }

        void Materialize(EntityMeta m, SetData s, object key, object[] vals)
        {
            var o = (EntityObject)Activator.CreateInstance(m.Type, true);
            for (int i = 0; i < vals.Length; i++) m.Props[i].Set(o, vals[i]);
            var e = new Entry { Context = this, Entity = o, Meta = m, State = EntityState.Unchanged, Key = key };
            e.TakeSnapshot();
            o.Entry = e;
            s.Map[key] = e;
            s.Rows.Add(e);
        }

        void Apply(Entry e, object[] vals, RefreshMode mode)
        {
            if (mode == RefreshMode.StoreWins)
            {
                for (int i = 0; i < vals.Length; i++)
                    if (!Store.SameValue(e.Meta.Props[i].Get(e.Entity), vals[i])) e.Meta.Props[i].Set(e.Entity, vals[i]);
                e.TakeSnapshot();
                e.State = EntityState.Unchanged;
            }
            else e.Snapshot = vals;
        }

        public void Refresh(RefreshMode refreshMode, object entity)
        {
            if (entity is ObjectQuery q && q.SetMeta != null) { ReadTable(q.SetMeta, refreshMode); return; }
            if (entity is IEnumerable list && !(entity is EntityObject))
            {
                foreach (object o in list.Cast<object>().ToList()) RefreshOne(refreshMode, Own(o));
                return;
            }
            RefreshOne(refreshMode, Own(entity));
        }

        void RefreshOne(RefreshMode mode, Entry e)
        {
            if (e.State == EntityState.Added) throw new InvalidOperationException("An object in the Added state cannot be refreshed.");
            EntityMeta m = e.Meta;
            using (DbCommand cmd = Command("SELECT " + Columns(m) + " FROM [" + m.Table + "] WHERE " + KeyWhere(m)))
            {
                AddKeyParams(cmd, e);
                object[] vals = null;
                using (DbDataReader r = cmd.ExecuteReader())
                    if (r.Read()) vals = ReadRow(m, r);
                if (vals == null) Remove(e);
                else Apply(e, vals, mode);
            }
        }

        // ---- writing ----

        static string KeyWhere(EntityMeta m) => string.Join(" AND ", m.Keys.Select((k, i) => "[" + k.Name + "] = @k" + i));

        void AddKeyParams(DbCommand cmd, Entry e)
        {
            for (int i = 0; i < e.Meta.Keys.Length; i++) Param(cmd, "@k" + i, e.Snapshot[e.Meta.Index(e.Meta.Keys[i])]);
        }

        public int SaveChanges()
        {
            EnsureOpen();
            var inserted = new List<Entry>();
            var updated = new List<Entry>();
            List<Entry> deleted;
            var cascaded = new HashSet<EntityMeta>();
            EntityTransaction own = connection.CurrentTransaction == null ? (EntityTransaction)connection.BeginTransaction() : null;
            try
            {
                // Inserts: an entity waits while its foreign key holds the temporary key of an entity not yet inserted.
                var added = sets.Values.SelectMany(s => s.Added).OrderBy(e => e.Seq).ToList();
                var waiting = new Dictionary<Tuple<EntityMeta, object>, List<Tuple<Entry, Prop>>>();
                foreach (Entry d in added.Count == 0 ? new List<Entry>() : sets.Values.SelectMany(s => Rows(s).Concat(s.Added)).ToList())
                    foreach (Assoc a in d.Meta.AsDependent)
                        if (a.FKeys.Length == 1 && Store.Norm(a.FKeys[0].Get(d.Entity)) is long l && l < 0)
                        {
                            var k = Tuple.Create(a.Principal, (object)l);
                            if (!waiting.TryGetValue(k, out var list)) waiting[k] = list = new List<Tuple<Entry, Prop>>();
                            list.Add(Tuple.Create(d, a.FKeys[0]));
                        }
                while (added.Count > 0)
                {
                    var temp = new HashSet<Tuple<EntityMeta, object>>(added.Where(e => e.TempKey != null).Select(e => Tuple.Create(e.Meta, e.TempKey)));
                    var ready = added.Where(e => !e.Meta.AsDependent.Any(a => a.FKeys.Length == 1 &&
                        temp.Contains(Tuple.Create(a.Principal, Store.Norm(a.FKeys[0].Get(e.Entity)))))).ToList();
                    if (ready.Count == 0) ready.Add(added[0]);
                    foreach (Entry e in ready) { Insert(e, waiting); inserted.Add(e); }
                    var done = new HashSet<Entry>(ready);
                    added.RemoveAll(done.Contains);
                }
                foreach (SetData s in sets.Values)
                    foreach (Entry e in Rows(s))
                        if (e.State == EntityState.Unchanged && Update(e)) updated.Add(e);
                deleted = sets.Values.SelectMany(s => Rows(s)).Where(e => e.State == EntityState.Deleted).OrderByDescending(e => e.Meta.Rank).ToList();
                foreach (Entry e in deleted)
                {
                    CascadeDelete(e.Meta, KeyWhere(e.Meta), e, cascaded);
                    using (DbCommand cmd = Command("DELETE FROM [" + e.Meta.Table + "] WHERE " + KeyWhere(e.Meta)))
                    {
                        AddKeyParams(cmd, e);
                        cmd.ExecuteNonQuery();
                    }
                }
                own?.Commit();
            }
            catch
            {
                own?.Rollback();
                throw;
            }
            finally
            {
                own?.Dispose();
            }
            foreach (Entry e in inserted)
            {
                SetData s = Set(e.Meta);
                s.Added.Remove(e);
                e.State = EntityState.Unchanged;
                e.TempKey = null;
                e.Key = Store.KeyOf(e.Meta.Keys, e.Entity);
                e.TakeSnapshot();
                s.Map[e.Key] = e;
                s.Rows.Add(e);
            }
            foreach (Entry e in updated) e.TakeSnapshot();
            foreach (Entry e in deleted) Remove(e);
            foreach (EntityMeta m in cascaded) Set(m).Stale = true;     // the loaded rows deleted with their owner leave at the next query
            return inserted.Count + updated.Count + deleted.Count;
        }

        /// <summary>Deletes, deepest first, the store rows (loaded or not) that cascading associations make belong to the rows of m chosen by where.</summary>
        void CascadeDelete(EntityMeta m, string where, Entry e, HashSet<EntityMeta> cascaded)
        {
            foreach (Assoc a in m.AsPrincipal.Where(x => x.Cascade))
            {
                string owned = "(" + string.Join(", ", a.FKeys.Select(k => "[" + k.Name + "]")) + ") IN (SELECT "
                    + string.Join(", ", a.PKeys.Select(k => "[" + k.Name + "]")) + " FROM [" + m.Table + "] WHERE " + where + ")";
                CascadeDelete(a.Dependent, owned, e, cascaded);
                using (DbCommand cmd = Command("DELETE FROM [" + a.Dependent.Table + "] WHERE " + owned))
                {
                    AddKeyParams(cmd, e);
                    if (cmd.ExecuteNonQuery() > 0) cascaded.Add(a.Dependent);
                }
            }
        }

        /// <summary>INSERT; a temporary key is replaced by the generated one, also in the foreign keys waiting for it.</summary>
        void Insert(Entry e, Dictionary<Tuple<EntityMeta, object>, List<Tuple<Entry, Prop>>> waiting)
        {
            EntityMeta m = e.Meta;
            bool auto = e.TempKey != null && Equals(Store.KeyOf(m.Keys, e.Entity), e.TempKey);
            Prop[] cols = m.Props.Where(p => !(auto && p.IsKey)).ToArray();
            string sql = cols.Length == 0 ? "INSERT INTO [" + m.Table + "] DEFAULT VALUES"
                : "INSERT INTO [" + m.Table + "] (" + string.Join(", ", cols.Select(p => "[" + p.Name + "]")) + ") VALUES ("
                  + string.Join(", ", cols.Select((p, i) => "@p" + i)) + ")";
            using (DbCommand cmd = Command(sql))
            {
                for (int i = 0; i < cols.Length; i++) Param(cmd, "@p" + i, cols[i].Get(e.Entity));
                cmd.ExecuteNonQuery();
            }
            if (!auto) return;
            long id;
            using (DbCommand cmd = Command("SELECT last_insert_rowid()")) id = Convert.ToInt64(cmd.ExecuteScalar());
            m.Keys[0].Set(e.Entity, Store.FromDb(id, m.Keys[0].Type));
            if (waiting.TryGetValue(Tuple.Create(m, e.TempKey), out var dependents))
                foreach (var d in dependents)
                    if (Equals(Store.Norm(d.Item2.Get(d.Item1.Entity)), e.TempKey)) d.Item2.Set(d.Item1.Entity, Store.FromDb(id, d.Item2.Type));
        }

        /// <summary>UPDATE of the columns changed since the snapshot; false when nothing changed.</summary>
        bool Update(Entry e)
        {
            Prop[] props = e.Meta.Props;
            var changed = Enumerable.Range(0, props.Length).Where(i => !Store.SameValue(props[i].Get(e.Entity), e.Snapshot[i])).ToList();
            if (changed.Count == 0) return false;
            string sql = "UPDATE [" + e.Meta.Table + "] SET " + string.Join(", ", changed.Select((c, i) => "[" + props[c].Name + "] = @p" + i))
                + " WHERE " + KeyWhere(e.Meta);
            using (DbCommand cmd = Command(sql))
            {
                for (int i = 0; i < changed.Count; i++) Param(cmd, "@p" + i, props[changed[i]].Get(e.Entity));
                AddKeyParams(cmd, e);
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        // ---- store commands ----

        void EnsureOpen()
        {
            if (connection.State != ConnectionState.Open) connection.Open();
        }

        DbCommand Command(string sql)
        {
            EnsureOpen();
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        static void Param(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = Store.ToDb(value);
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// Entity Framework 4 sends the command text to the store unchanged and leaves tracked
        /// objects as they are. Here the text first goes through Store.Translate, and afterwards
        /// every set is marked stale, so the next query reads its table again.
        /// </summary>
        public int ExecuteStoreCommand(string commandText, params object[] parameters)
        {
            using (DbCommand cmd = Command(Store.Translate(commandText, Model)))
            {
                for (int i = 0; i < (parameters?.Length ?? 0); i++)
                {
                    if (!(parameters[i] is DbParameter dp)) Param(cmd, "@p" + i, parameters[i]);
                    else if (dp.GetType() == cmd.CreateParameter().GetType()) cmd.Parameters.Add(dp);
                    else Param(cmd, dp.ParameterName.StartsWith("@") ? dp.ParameterName : "@" + dp.ParameterName, dp.Value);
                }
                int n = cmd.ExecuteNonQuery();
                MarkStale();
                return n;
            }
        }

        /// <summary>Text query (SQL with @name parameters) materialized as data records.</summary>
        internal List<T> RunText<T>(string commandText, ObjectParameterCollection parameters)
        {
            // Entity Framework 4 text queries are Entity SQL and can materialize entities. Here
            // the text is store SQL with @name parameters, and any result type that cannot hold a
            // DbDataRecord is rejected.
            if (!typeof(T).IsAssignableFrom(typeof(DbDataRecord)))
                throw new NotSupportedException("Text queries are supported for DbDataRecord results only.");
            using (DbCommand cmd = Command(Store.Translate(commandText, Model)))
            {
                foreach (ObjectParameter p in parameters) Param(cmd, "@" + p.Name, p.Value);
                var rows = new List<T>();
                using (DbDataReader r = cmd.ExecuteReader())
                    for (var en = new DbEnumerator(r); en.MoveNext();) rows.Add((T)en.Current);
                return rows;
            }
        }

        public void CreateDatabase()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(connection.DataSource));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            bool wasOpen = connection.State == ConnectionState.Open;
            EnsureOpen();
            using (EntityTransaction own = connection.CurrentTransaction == null ? (EntityTransaction)connection.BeginTransaction() : null)
            {
                foreach (EntityMeta m in Model.ByType.Values.OrderBy(x => x.Table, StringComparer.Ordinal))
                {
                    var cols = m.Props.Select(p =>
                    {
                        string type = Store.SqlType(p.Type), col = "[" + p.Name + "] " + type;
                        if (m.AutoKey && p.IsKey) return col + " NOT NULL PRIMARY KEY AUTOINCREMENT";
                        if (p.IsNullable || p.CanBeNull) return col;
                        return col + " NOT NULL" + (type == "TEXT" || type == "BLOB" || p.IsKey ? "" : " DEFAULT 0");
                    }).ToList();
                    if (!m.AutoKey && m.Keys.Length > 0) cols.Add("PRIMARY KEY (" + string.Join(", ", m.Keys.Select(k => "[" + k.Name + "]")) + ")");
                    using (DbCommand cmd = Command("CREATE TABLE [" + m.Table + "] (" + string.Join(", ", cols) + ")")) cmd.ExecuteNonQuery();
                }
                own?.Commit();
            }
            if (!wasOpen) connection.Close();
        }

        public bool DatabaseExists()
        {
            if (!File.Exists(connection.DataSource)) return false;
            using (DbCommand cmd = Command("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'"))
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing) connection.Dispose();
        }
    }
}
