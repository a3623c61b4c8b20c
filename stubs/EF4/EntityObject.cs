// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which does not run under Mono;
// this replacement stores into SQLite. Base classes of the generated entity types.
using System.ComponentModel;
using System.Runtime.Serialization;

namespace System.Data.Objects.DataClasses
{
    [Serializable, DataContract(IsReference = true)]
    public abstract class StructuralObject : INotifyPropertyChanging, INotifyPropertyChanged
    {
        [field: NonSerialized] public event PropertyChangingEventHandler PropertyChanging;
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

        protected void ReportPropertyChanging(string property) => PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(property));
        protected void ReportPropertyChanged(string property) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));

        // Generated setters pass every value through these; nothing to validate here.
        protected internal static string SetValidValue(string value, bool isNullable) => value;
        protected internal static byte[] SetValidValue(byte[] value, bool isNullable) => value;
        protected internal static T SetValidValue<T>(T value) where T : struct => value;
        protected internal static T? SetValidValue<T>(T? value) where T : struct => value;
    }

    public interface IEntityWithRelationships
    {
        RelationshipManager RelationshipManager { get; }
    }

    [Serializable, DataContract(IsReference = true)]
    public abstract class EntityObject : StructuralObject, IEntityWithRelationships
    {
        [NonSerialized] Entry entry;
        [NonSerialized] RelationshipManager relationships;

        /// <summary>The context entry, or null when detached (a MemberwiseClone copy is detached too).</summary>
        internal Entry Entry
        {
            get => entry != null && entry.Entity == this && entry.State != EntityState.Detached ? entry : null;
            set => entry = value;
        }

        internal RelationshipManager Relationships => relationships != null && relationships.Owner == this ? relationships : null;

        public EntityState EntityState => Entry?.CurrentState ?? EntityState.Detached;

        RelationshipManager IEntityWithRelationships.RelationshipManager =>
            Relationships ?? (relationships = new RelationshipManager(this));
    }
}

namespace System.Data.Objects
{
    using System.Data.Objects.DataClasses;

    /// <summary>State of one tracked entity: snapshot of the scalar values as last read from or written to the store.</summary>
    internal sealed class Entry
    {
        public ObjectContext Context;
        public EntityObject Entity;
        public EntityMeta Meta;
        public EntityState State;   // Added, Unchanged, Deleted (Modified is computed), Detached
        public object[] Snapshot;
        public object Key;          // identity-map key of a persisted entity
        public object TempKey;      // temporary key given on AddObject
        public long Seq;            // order of AddObject

        public EntityState CurrentState => State == EntityState.Unchanged && IsModified ? EntityState.Modified : State;

        public bool IsModified
        {
            get
            {
                if (Snapshot == null) return false;
                for (int i = 0; i < Meta.Props.Length; i++)
                    if (!Store.SameValue(Meta.Props[i].Get(Entity), Snapshot[i])) return true;
                return false;
            }
        }

        public void TakeSnapshot()
        {
            Snapshot = new object[Meta.Props.Length];
            for (int i = 0; i < Snapshot.Length; i++)
            {
                object v = Meta.Props[i].Get(Entity);
                Snapshot[i] = v is byte[] b ? (byte[])b.Clone() : v;
            }
        }
    }
}
