// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which does not run under Mono;
// this replacement stores into SQLite. Queries: entity sets (LINQ to Objects over tracked rows) and SQL text queries.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace System.Data.Objects
{
    public abstract class ObjectQuery : IOrderedQueryable
    {
        internal readonly EntityMeta SetMeta;   // set of an ObjectSet; null for a text query

        internal ObjectQuery(string commandText, ObjectContext context, EntityMeta setMeta)
        {
            CommandText = commandText; Context = context; SetMeta = setMeta;
        }

        public string CommandText { get; }
        public ObjectContext Context { get; }
        public ObjectParameterCollection Parameters { get; } = new ObjectParameterCollection();

        public abstract Type ElementType { get; }
        public abstract Expression Expression { get; }
        public abstract IQueryProvider Provider { get; }
        internal abstract IEnumerator GetEnumeratorCore();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumeratorCore();
    }

    public class ObjectQuery<T> : ObjectQuery, IOrderedQueryable<T>
    {
        public ObjectQuery(string commandText, ObjectContext context) : base(commandText, context, null) { }
        internal ObjectQuery(ObjectContext context, EntityMeta setMeta, string setName) : base("[" + setName + "]", context, setMeta) { }

        /// <summary>Navigation properties resolve on demand, so there is nothing to include.</summary>
        public ObjectQuery<T> Include(string path) => this;

        // LINQ to Objects: System.Linq's EnumerableQuery over a plain (non-IQueryable) view of the results.
        EnumerableQuery<T> linq;
        /// <summary>
        /// LINQ operators on this query run in memory through LINQ to Objects, so any method or
        /// lambda is accepted; EF4 translates them into a store query and throws
        /// NotSupportedException for what it cannot translate.
        /// </summary>
        EnumerableQuery<T> Linq => linq ?? (linq = new EnumerableQuery<T>(Results()));
        IEnumerable<T> Results() { foreach (T item in this) yield return item; }
        public override Type ElementType => typeof(T);
        public override Expression Expression => ((IQueryable)Linq).Expression;
        public override IQueryProvider Provider => Linq;

        public IEnumerator<T> GetEnumerator() =>
            (SetMeta != null ? Context.Query<T>(SetMeta) : Context.RunText<T>(CommandText, Parameters)).GetEnumerator();

        internal override IEnumerator GetEnumeratorCore() => GetEnumerator();
    }

    public class ObjectSet<TEntity> : ObjectQuery<TEntity> where TEntity : class
    {
        internal ObjectSet(ObjectContext context, EntityMeta meta, string entitySetName) : base(context, meta, entitySetName) { }

        public void AddObject(TEntity entity) => Context.AddObject(null, entity);
        public void DeleteObject(TEntity entity) => Context.DeleteObject(entity);
        public void Attach(TEntity entity) => Context.Attach(entity);
        public void Detach(TEntity entity) => Context.Detach(entity);
    }

    public sealed class ObjectParameter
    {
        public ObjectParameter(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; set; }
    }

    public sealed class ObjectParameterCollection : IEnumerable<ObjectParameter>
    {
        readonly List<ObjectParameter> items = new List<ObjectParameter>();
        public int Count => items.Count;
        /// <summary>
        /// A name already in the collection is added again here, while EF4 rejects a duplicate
        /// name; this stub also has no indexer by name, no Remove and no Contains, which EF4's
        /// collection offers.
        /// </summary>
        public void Add(ObjectParameter parameter) => items.Add(parameter ?? throw new ArgumentNullException(nameof(parameter)));
        public IEnumerator<ObjectParameter> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
