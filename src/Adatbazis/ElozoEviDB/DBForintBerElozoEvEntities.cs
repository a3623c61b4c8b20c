/*
 * Opens the previous-year model as an EF4 object context and exposes typed, lazily created sets
 * for eight of its entity types.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace Ber.ElozoEviDB
{
    /// <summary>Az előző évi adatbázis (Ber2021.sdf) EF4 contextje, modell DBForintBerElozoEvModel: az előző évi adatok átvétele olvassa.</summary>
    public partial class DBForintBerElozoEvEntities : ObjectContext
    {
        /// <summary>
        /// The default container is DBForintBerElozoEvEntities, so the connection string's metadata
        /// must describe that container rather than the current-year one.
        /// </summary>
        public DBForintBerElozoEvEntities(string connectionString) : base(connectionString, "DBForintBerElozoEvEntities") { }

        /// <summary>
        /// Each set is cached after first access; its entities are Ber.ElozoEviDB types, distinct
        /// from the current-year Ber types of the same name, so carrying data into the current year
        /// means building new Ber objects from their values.
        /// </summary>
        public ObjectSet<EGYEBJUT> EGYEBJUT { get { return _EGYEBJUT ?? (_EGYEBJUT = base.CreateObjectSet<EGYEBJUT>("EGYEBJUT")); } } private ObjectSet<EGYEBJUT> _EGYEBJUT;
        public ObjectSet<ELTARTOTT> ELTARTOTT { get { return _ELTARTOTT ?? (_ELTARTOTT = base.CreateObjectSet<ELTARTOTT>("ELTARTOTT")); } } private ObjectSet<ELTARTOTT> _ELTARTOTT;
        public ObjectSet<Felhasznalo> Felhasznalo { get { return _Felhasznalo ?? (_Felhasznalo = base.CreateObjectSet<Felhasznalo>("Felhasznalo")); } } private ObjectSet<Felhasznalo> _Felhasznalo;
        public ObjectSet<Levonas> Levonas { get { return _Levonas ?? (_Levonas = base.CreateObjectSet<Levonas>("Levonas")); } } private ObjectSet<Levonas> _Levonas;
        public ObjectSet<NemRend> NemRend { get { return _NemRend ?? (_NemRend = base.CreateObjectSet<NemRend>("NemRend")); } } private ObjectSet<NemRend> _NemRend;
        public ObjectSet<POTLEK> POTLEK { get { return _POTLEK ?? (_POTLEK = base.CreateObjectSet<POTLEK>("POTLEK")); } } private ObjectSet<POTLEK> _POTLEK;
        public ObjectSet<SZAMFEJT> SZAMFEJT { get { return _SZAMFEJT ?? (_SZAMFEJT = base.CreateObjectSet<SZAMFEJT>("SZAMFEJT")); } } private ObjectSet<SZAMFEJT> _SZAMFEJT;
        public ObjectSet<VALLAL> VALLAL { get { return _VALLAL ?? (_VALLAL = base.CreateObjectSet<VALLAL>("VALLAL")); } } private ObjectSet<VALLAL> _VALLAL;
    }
}
