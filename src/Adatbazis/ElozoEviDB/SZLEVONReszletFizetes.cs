/*
 * Maps the SZLEVONReszletFizetes entity type to an EntityObject subclass that links one SZLEVON to
 * one JOGLevonasReszlet and stores two required decimal values for that pair. Its SZLEVON
 * reference is the opposite end of SZLEVON.SZLEVONReszletFizetes, so setting it within a context
 * also updates that collection.
 */
using System;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    [EdmEntityTypeAttribute(NamespaceName="DBForintBerElozoEvModel", Name="SZLEVONReszletFizetes")]
    public partial class SZLEVONReszletFizetes : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] public int ID { get; set; }
        /// <summary>
        /// JOGLevonasReszletID and SZLEVONID are required ints, so a new instance holds 0 in both
        /// until they are assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int JOGLevonasReszletID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public int SZLEVONID { get; set; }
        // a részletre a számfejtésben levont összeg és a behajtási jutalék
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Osszeg { get; set; }
        /// <summary>
        /// Jutalek is required and defaults to 0, so a row saved without setting it records zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)] public decimal Jutalek { get; set; }

        /// <summary>
        /// Value is null until the related JOGLevonasReszlet is loaded or attached.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVONReszletFizetes_JOGLevonasReszlet", "JOGLevonasReszlet")]
        public JOGLevonasReszlet JOGLevonasReszlet
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGLevonasReszlet>("DBForintBerElozoEvModel.FK_SZLEVONReszletFizetes_JOGLevonasReszlet", "JOGLevonasReszlet").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOGLevonasReszlet>("DBForintBerElozoEvModel.FK_SZLEVONReszletFizetes_JOGLevonasReszlet", "JOGLevonasReszlet").Value = value; }
        }
        [EdmRelationshipNavigationPropertyAttribute("DBForintBerElozoEvModel", "FK_SZLEVONReszletFizetes_SZLEVON", "SZLEVON")]
        public SZLEVON SZLEVON
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZLEVON>("DBForintBerElozoEvModel.FK_SZLEVONReszletFizetes_SZLEVON", "SZLEVON").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SZLEVON>("DBForintBerElozoEvModel.FK_SZLEVONReszletFizetes_SZLEVON", "SZLEVON").Value = value; }
        }
    }
}
