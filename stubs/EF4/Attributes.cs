// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which does not run under Mono;
// this replacement stores into SQLite. Enums and mapping attributes used by generated entity code.
using System;

namespace System.Data
{
    public enum EntityState { Detached = 1, Unchanged = 2, Added = 4, Deleted = 8, Modified = 16 }
}

namespace System.Data.Objects
{
    public enum RefreshMode { StoreWins, ClientWins }
    public enum MergeOption { AppendOnly, OverwriteChanges, PreserveChanges, NoTracking }
}

namespace System.Data.Objects.DataClasses
{
    public enum RelationshipMultiplicity { ZeroOrOne, One, Many }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EdmEntityTypeAttribute : Attribute
    {
        public string NamespaceName { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EdmScalarPropertyAttribute : Attribute
    {
        public bool EntityKeyProperty { get; set; }
        public bool IsNullable { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EdmRelationshipNavigationPropertyAttribute : Attribute
    {
        public EdmRelationshipNavigationPropertyAttribute(string namespaceName, string relationshipName, string targetRoleName)
        {
            NamespaceName = namespaceName; RelationshipName = relationshipName; TargetRoleName = targetRoleName;
        }
        public string NamespaceName { get; }
        public string RelationshipName { get; }
        public string TargetRoleName { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class EdmSchemaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class EdmRelationshipAttribute : Attribute
    {
        public EdmRelationshipAttribute(string relationshipNamespaceName, string relationshipName,
            string role1Name, RelationshipMultiplicity role1Multiplicity, Type role1Type,
            string role2Name, RelationshipMultiplicity role2Multiplicity, Type role2Type)
            : this(relationshipNamespaceName, relationshipName, role1Name, role1Multiplicity, role1Type,
                   role2Name, role2Multiplicity, role2Type, false) { }

        public EdmRelationshipAttribute(string relationshipNamespaceName, string relationshipName,
            string role1Name, RelationshipMultiplicity role1Multiplicity, Type role1Type,
            string role2Name, RelationshipMultiplicity role2Multiplicity, Type role2Type, bool isForeignKey)
        {
            // Only the namespace, relationship name and foreign-key flag are kept. The role names,
            // multiplicities and types are accepted but dropped, unlike Entity Framework, whose
            // attribute exposes them as Role1Name, Role1Type, Role2Multiplicity and the like.
            RelationshipNamespaceName = relationshipNamespaceName; RelationshipName = relationshipName;
            IsForeignKey = isForeignKey;
        }
        public string RelationshipNamespaceName { get; }
        public string RelationshipName { get; }
        public bool IsForeignKey { get; }
    }
}
