/*
 * Entity Framework object for the TAVOK type of DBForintBerModel, keyed by TAVOKAZ, with optional
 * flags and several optional text columns.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="TAVOK")]
    public partial class TAVOK : EntityObject
    {
        /// <summary>
        /// The key is an int, while TBELLATAS keeps TAVOKAZON as a string, so matching rows of the
        /// two tables needs a conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int TAVOKAZ { get; set; }
        /// <summary>
        /// ATLAGKER and FIZETETT are bool?, so each has three states, and callers must handle null
        /// separately from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? ATLAGKER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? FIZETETT { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JOGSZABALY { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevAngol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevNemet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevXNyelv { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string OEPKod { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string RNEV { get; set; }
    }
}
