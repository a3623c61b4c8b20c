// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which does not run under Mono;
// this replacement stores into SQLite. Navigation properties, resolved through the foreign-key properties.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Data.Objects.DataClasses
{
    public class RelationshipManager
    {
        internal readonly EntityObject Owner;
        readonly Dictionary<string, RelatedEnd> ends = new Dictionary<string, RelatedEnd>();

        internal RelationshipManager(EntityObject owner) { Owner = owner; }

        public EntityReference<T> GetRelatedReference<T>(string relationshipName, string targetRoleName) where T : class, IEntityWithRelationships
        {
            if (!ends.TryGetValue(relationshipName + "|" + targetRoleName, out var end))
                Initialize(relationshipName, targetRoleName, end = new EntityReference<T>());
            return (EntityReference<T>)end;
        }

        public EntityCollection<T> GetRelatedCollection<T>(string relationshipName, string targetRoleName) where T : class, IEntityWithRelationships
        {
            if (!ends.TryGetValue(relationshipName + "|" + targetRoleName, out var end))
                Initialize(relationshipName, targetRoleName, end = new EntityCollection<T>());
            return (EntityCollection<T>)end;
        }

        public void InitializeRelatedReference<T>(string relationshipName, string targetRoleName, EntityReference<T> entityReference) where T : class, IEntityWithRelationships
            => Initialize(relationshipName, targetRoleName, entityReference);

        public void InitializeRelatedCollection<T>(string relationshipName, string targetRoleName, EntityCollection<T> entityCollection) where T : class, IEntityWithRelationships
            => Initialize(relationshipName, targetRoleName, entityCollection);

        void Initialize(string relationshipName, string targetRoleName, RelatedEnd end)
        {
            if (end.Owner != null && end.Owner != Owner)
                throw new InvalidOperationException("The related end is already attached to another object.");
            end.Owner = Owner; end.RelationshipName = relationshipName; end.TargetRoleName = targetRoleName;
            ends[relationshipName + "|" + targetRoleName] = end;
        }

        /// <summary>Owner has just entered a context: link what was set on it while it was detached.</summary>
        internal void ApplyPending()
        {
            foreach (RelatedEnd end in ends.Values.ToList()) end.ApplyPending();
        }
    }

    public abstract class RelatedEnd
    {
        internal EntityObject Owner;
        internal string RelationshipName, TargetRoleName;

        internal abstract void ApplyPending();

        internal Assoc Assoc(Entry owner)
        {
            Assoc a = owner.Context.Model.Assoc(RelationshipName);
            if (a.PrincipalRole != TargetRoleName && a.DependentRole != TargetRoleName)
                throw new InvalidOperationException("'" + TargetRoleName + "' is not a role of the relationship '" + RelationshipName + "'.");
            return a;
        }

        internal EntityMeta Target(Entry owner) { Assoc a = Assoc(owner); return a.PrincipalRole == TargetRoleName ? a.Principal : a.Dependent; }

        /// <summary>Tracked dependents (any state but Deleted) whose foreign key equals the owner's key.</summary>
        internal List<Entry> Dependents(Entry owner, Assoc a)
        {
            object key = Store.KeyOf(a.PKeys, Owner);
            if (key == null) return new List<Entry>();
            return owner.Context.Tracked(a.Dependent).Where(d => d.State != EntityState.Deleted && Equals(Store.KeyOf(a.FKeys, d.Entity), key)).ToList();
        }

        /// <summary>Owner's entry; a detached owner joins the context of a tracked partner first.</summary>
        internal Entry Join(object partner)
        {
            Entry e = Owner.Entry, pe = (partner as EntityObject)?.Entry;
            if (e == null && pe != null) { pe.Context.Track(Owner, false); e = Owner.Entry; }
            if (e != null && pe != null && pe.Context != e.Context)
                throw new InvalidOperationException("The relationship between the two objects cannot be defined because they are attached to different ObjectContext objects.");
            if (e != null && partner != null && pe == null) e.Context.Track((EntityObject)partner, false);
            return e;
        }

        internal static void SetNull(Prop[] props, object entity)
        {
            foreach (Prop p in props) if (p.CanBeNull) p.Set(entity, null);
        }

        /// <summary>
        /// IsLoaded and Load here ask the context about the whole target entity type, not about
        /// this end; in EF4 each end keeps its own flag, set by its own Load or by a query that
        /// fills it.
        /// </summary>
        public bool IsLoaded { get { Entry e = Owner?.Entry; return e != null && e.Context.IsLoaded(Target(e)); } }

        public void Load()
        {
            Entry e = Owner?.Entry ?? throw new InvalidOperationException("Load is not possible on a detached object.");
            e.Context.EnsureLoaded(Target(e));
        }
    }

    public sealed class EntityReference<TEntity> : RelatedEnd where TEntity : class, IEntityWithRelationships
    {
        TEntity pending;

        public TEntity Value
        {
            get
            {
                Entry e = Owner.Entry;
                if (e == null) return pending;
                Assoc a = Assoc(e);
                if (a.PrincipalRole == TargetRoleName)
                {
                    object key = Store.KeyOf(a.FKeys, Owner);
                    Entry p = key == null ? null : e.Context.Find(a.Principal, key);
                    return p == null || p.State == EntityState.Deleted ? null : p.Entity as TEntity;
                }
                return Dependents(e, a).FirstOrDefault()?.Entity as TEntity;
            }
            set
            {
                Entry e = Join(value);
                if (e == null) { pending = value; return; }
                Assoc a = Assoc(e);
                if (a.PrincipalRole == TargetRoleName)
                {
                    if (value == null) SetNull(a.FKeys, Owner);
                    else Store.Copy(a.PKeys, value, a.FKeys, Owner);
                    return;
                }
                foreach (Entry d in Dependents(e, a))
                    if (d.Entity != value) SetNull(a.FKeys, d.Entity);
                if (value != null) Store.Copy(a.PKeys, Owner, a.FKeys, value);
            }
        }

        internal override void ApplyPending()
        {
            TEntity v = pending;
            pending = null;
            if (v != null) Value = v;
        }
    }

    public sealed class EntityCollection<TEntity> : RelatedEnd, ICollection<TEntity> where TEntity : class, IEntityWithRelationships
    {
        readonly List<TEntity> pending = new List<TEntity>();

        List<TEntity> Items()
        {
            Entry e = Owner.Entry;
            if (e == null) return pending;
            Assoc a = Assoc(e);
            // Only the principal end of a foreign-key association can hold a collection here; EF4
            // also gives collections on many-to-many relationships, which have no foreign-key
            // properties.
            if (a.DependentRole != TargetRoleName) throw new NotSupportedException("Collections are supported on the principal end only.");
            return Dependents(e, a).Select(d => (TEntity)(object)d.Entity).ToList();
        }

        public int Count => Items().Count;
        public bool IsReadOnly => false;
        public bool Contains(TEntity item) => Items().Contains(item);
        public void CopyTo(TEntity[] array, int arrayIndex) => Items().CopyTo(array, arrayIndex);
        public IEnumerator<TEntity> GetEnumerator() => Items().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(TEntity item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            Entry e = Join(item);
            if (e == null) { if (!pending.Contains(item)) pending.Add(item); return; }
            Store.Copy(Assoc(e).PKeys, Owner, Assoc(e).FKeys, item);
        }

        public bool Remove(TEntity item)
        {
            Entry e = Owner.Entry;
            if (e == null) return pending.Remove(item);
            if (!Items().Contains(item)) return false;
            Assoc a = Assoc(e);
            // If any foreign-key property is non-nullable, Remove deletes the dependent here; in
            // EF4 only an identifying relationship deletes it, and otherwise SaveChanges fails
            // because the key cannot be set to null.
            if (a.FKeys.All(p => p.CanBeNull)) SetNull(a.FKeys, item);
            else e.Context.DeleteObject(item);
            return true;
        }

        public void Clear()
        {
            foreach (TEntity item in Items().ToList()) Remove(item);
        }

        internal override void ApplyPending()
        {
            List<TEntity> items = pending.ToList();
            pending.Clear();
            foreach (TEntity item in items) Add(item);
        }
    }
}
