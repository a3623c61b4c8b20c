/*
 * Entity Framework object for the TBELLATAS type of DBForintBerModel, keyed by ELLAZON, with
 * nullable text and flag columns and a required MODDATE.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerModel", Name="TBELLATAS")]
    public partial class TBELLATAS : EntityObject
    {
        /// <summary>
        /// SorOsszehasonlito.KodMezo names ELLAZON as this table's code property, and
        /// TorzsInformacio derives ELLNEV from it as the name property. Renaming either property
        /// breaks those reflection lookups.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ELLAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string BEVKOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EBJHSOR { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ELLADO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ELLNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public bool? ELLNYJ { get; set; }
        /// <summary>
        /// SorOsszehasonlito skips MODDATE and MODNEV when comparing rows, so a change to these two
        /// alone never counts as a difference.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevAngol { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string NevNemet { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TAPPJELL { get; set; }
        /// <summary>
        /// TAVOKAZON is a string, unlike the int key of TAVOK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TAVOKAZON { get; set; }
    }
}
