/*
 * Maps one previous-year ELTARTOTT row, keyed by ELTARTAZ and tied to a person by the SZEMELYAZ
 * int, with name, address, identifier and flag fields. Its JOGEltartott collection is the many end
 * of FK_JOGEltartott_ELTARTOTT, whose single end is JOGEltartott.ELTARTOTT, so one ELTARTOTT can
 * have many JOGEltartott rows.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="ELTARTOTT")]
    public partial class ELTARTOTT : EntityObject
    {
        /// <summary>
        /// ELTARTAZ is the key; JOGEltartott.ELTARTAZ carries this value on linked rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ELTARTAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ACSNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ADOAZON { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AJTO { get; set; }
        /// <summary>
        /// Anyak4Kedvezmenybe and FogyatekkalElo are non-nullable, unlike most fields here, so they
        /// are false on a new instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool Anyak4Kedvezmenybe { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AUTONEV1 { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string AUTONEV2 { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string ELTKOD { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EMELET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string EPULET { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public bool FogyatekkalElo { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HAZSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string HELYSEG { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string IRSZAM { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string JogosultsagJogcim { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KNEV { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KOZTER { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string KOZTJEL { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string LEPCSO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public DateTime MODDATE { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string MODNEV { get; set; }
        /// <summary>
        /// SZEMELYAZ is a required int without a navigation property, so no person object is
        /// reachable from here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZEMELYAZ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string SZULHELY { get; set; }
        /// <summary>
        /// SZULIDO is DateTime?, so an unknown value stays null rather than DateTime.MinValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public DateTime? SZULIDO { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string TAJ { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] public string VNEV { get; set; }

        /// <summary>
        /// The relationship is named with the model namespace prefix and the role name is the
        /// target end; both must match the model or the call fails at runtime.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_JOGEltartott_ELTARTOTT", "JOGEltartott")]
        public EntityCollection<JOGEltartott> JOGEltartott
        {
            // The returned collection holds only the JOGEltartott objects already tracked and
            // related until Load() or an Include fills it, and adding to it also sets the
            // ELTARTOTT reference on the added item.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOGEltartott>("DBForintBerElozoEvModel.FK_JOGEltartott_ELTARTOTT", "JOGEltartott"); }
        }
    }
}
