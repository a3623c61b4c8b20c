/*
 * Exposes the current-year Entity Framework 4 object context: each property hands out a typed
 * ObjectSet for one entity set of the DBForintBerModel container, and each AddToX method queues a
 * new entity for insertion into the named set. Queries go through the ObjectSet properties, and
 * added entities become inserts only when SaveChanges is called on the context.
 * Alapadatok.Betoltes also uses an instance directly, beginning a transaction on its Connection
 * and running raw SQL lines through ExecuteStoreCommand, so that path goes around these sets and
 * the object state manager.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace Ber
{
    /// <summary>The current-year EF4 object context over model DBForintBerModel: one ObjectSet per entity set, one AddToX per set the program adds to.</summary>
    public partial class DBForintBerEntities : ObjectContext
    {
        /// <summary>
        /// The second argument is the default container name, so the unqualified entity set names
        /// used by CreateObjectSet and AddObject below resolve against DBForintBerEntities; the
        /// connection string must therefore carry EF metadata describing that container, not a bare
        /// store connection string.
        /// </summary>
        public DBForintBerEntities(string connectionString) : base(connectionString, "DBForintBerEntities") { }

        /// <summary>
        /// Each set is created on first access and cached in its backing field, so repeated reads
        /// return the same ObjectSet for the life of this context; the string must match the entity
        /// set name in the model exactly, and a mismatch fails at runtime on that first access
        /// rather than at compile time.
        /// </summary>
        public ObjectSet<Atutalas> Atutalas { get { return _Atutalas ?? (_Atutalas = base.CreateObjectSet<Atutalas>("Atutalas")); } } private ObjectSet<Atutalas> _Atutalas;
        public ObjectSet<Biztosito> Biztosito { get { return _Biztosito ?? (_Biztosito = base.CreateObjectSet<Biztosito>("Biztosito")); } } private ObjectSet<Biztosito> _Biztosito;
        public ObjectSet<EGBiztJarulekElozoEv> EGBiztJarulekElozoEv { get { return _EGBiztJarulekElozoEv ?? (_EGBiztJarulekElozoEv = base.CreateObjectSet<EGBiztJarulekElozoEv>("EGBiztJarulekElozoEv")); } } private ObjectSet<EGBiztJarulekElozoEv> _EGBiztJarulekElozoEv;
        public ObjectSet<EGYEBJUT> EGYEBJUT { get { return _EGYEBJUT ?? (_EGYEBJUT = base.CreateObjectSet<EGYEBJUT>("EGYEBJUT")); } } private ObjectSet<EGYEBJUT> _EGYEBJUT;
        public ObjectSet<EgyediListak> EgyediListak { get { return _EgyediListak ?? (_EgyediListak = base.CreateObjectSet<EgyediListak>("EgyediListak")); } } private ObjectSet<EgyediListak> _EgyediListak;
        public ObjectSet<ElozoEvNemRend> ElozoEvNemRend { get { return _ElozoEvNemRend ?? (_ElozoEvNemRend = base.CreateObjectSet<ElozoEvNemRend>("ElozoEvNemRend")); } } private ObjectSet<ElozoEvNemRend> _ElozoEvNemRend;
        public ObjectSet<ElozoTavollet> ElozoTavollet { get { return _ElozoTavollet ?? (_ElozoTavollet = base.CreateObjectSet<ElozoTavollet>("ElozoTavollet")); } } private ObjectSet<ElozoTavollet> _ElozoTavollet;
        public ObjectSet<ELTARTOTT> ELTARTOTT { get { return _ELTARTOTT ?? (_ELTARTOTT = base.CreateObjectSet<ELTARTOTT>("ELTARTOTT")); } } private ObjectSet<ELTARTOTT> _ELTARTOTT;
        public ObjectSet<EUROArfolyam> EUROArfolyam { get { return _EUROArfolyam ?? (_EUROArfolyam = base.CreateObjectSet<EUROArfolyam>("EUROArfolyam")); } } private ObjectSet<EUROArfolyam> _EUROArfolyam;
        /// <summary>
        /// The current-year and previous-year contexts both expose a Felhasznalo set, but their
        /// entity types live in different namespaces, so an object read from one cannot be added to
        /// the other.
        /// </summary>
        public ObjectSet<Felhasznalo> Felhasznalo { get { return _Felhasznalo ?? (_Felhasznalo = base.CreateObjectSet<Felhasznalo>("Felhasznalo")); } } private ObjectSet<Felhasznalo> _Felhasznalo;
        public ObjectSet<JegybankiAlapKamat> JegybankiAlapKamat { get { return _JegybankiAlapKamat ?? (_JegybankiAlapKamat = base.CreateObjectSet<JegybankiAlapKamat>("JegybankiAlapKamat")); } } private ObjectSet<JegybankiAlapKamat> _JegybankiAlapKamat;
        public ObjectSet<JOGEJUT> JOGEJUT { get { return _JOGEJUT ?? (_JOGEJUT = base.CreateObjectSet<JOGEJUT>("JOGEJUT")); } } private ObjectSet<JOGEJUT> _JOGEJUT;
        public ObjectSet<JOGEltartott> JOGEltartott { get { return _JOGEltartott ?? (_JOGEltartott = base.CreateObjectSet<JOGEltartott>("JOGEltartott")); } } private ObjectSet<JOGEltartott> _JOGEltartott;
        public ObjectSet<JOGLEVON> JOGLEVON { get { return _JOGLEVON ?? (_JOGLEVON = base.CreateObjectSet<JOGLEVON>("JOGLEVON")); } } private ObjectSet<JOGLEVON> _JOGLEVON;
        public ObjectSet<JOGPOTLEK> JOGPOTLEK { get { return _JOGPOTLEK ?? (_JOGPOTLEK = base.CreateObjectSet<JOGPOTLEK>("JOGPOTLEK")); } } private ObjectSet<JOGPOTLEK> _JOGPOTLEK;
        public ObjectSet<JOGVISZONY> JOGVISZONY { get { return _JOGVISZONY ?? (_JOGVISZONY = base.CreateObjectSet<JOGVISZONY>("JOGVISZONY")); } } private ObjectSet<JOGVISZONY> _JOGVISZONY;
        public ObjectSet<KontirElem> KontirElem { get { return _KontirElem ?? (_KontirElem = base.CreateObjectSet<KontirElem>("KontirElem")); } } private ObjectSet<KontirElem> _KontirElem;
        public ObjectSet<KontirElemAdat> KontirElemAdat { get { return _KontirElemAdat ?? (_KontirElemAdat = base.CreateObjectSet<KontirElemAdat>("KontirElemAdat")); } } private ObjectSet<KontirElemAdat> _KontirElemAdat;
        public ObjectSet<KTGHELY> KTGHELY { get { return _KTGHELY ?? (_KTGHELY = base.CreateObjectSet<KTGHELY>("KTGHELY")); } } private ObjectSet<KTGHELY> _KTGHELY;
        public ObjectSet<Levonas> Levonas { get { return _Levonas ?? (_Levonas = base.CreateObjectSet<Levonas>("Levonas")); } } private ObjectSet<Levonas> _Levonas;
        public ObjectSet<NAPTAR> NAPTAR { get { return _NAPTAR ?? (_NAPTAR = base.CreateObjectSet<NAPTAR>("NAPTAR")); } } private ObjectSet<NAPTAR> _NAPTAR;
        public ObjectSet<NemRend> NemRend { get { return _NemRend ?? (_NemRend = base.CreateObjectSet<NemRend>("NemRend")); } } private ObjectSet<NemRend> _NemRend;
        public ObjectSet<ParamRiport> ParamRiport { get { return _ParamRiport ?? (_ParamRiport = base.CreateObjectSet<ParamRiport>("ParamRiport")); } } private ObjectSet<ParamRiport> _ParamRiport;
        public ObjectSet<ParamRiportMezoTipus> ParamRiportMezoTipus { get { return _ParamRiportMezoTipus ?? (_ParamRiportMezoTipus = base.CreateObjectSet<ParamRiportMezoTipus>("ParamRiportMezoTipus")); } } private ObjectSet<ParamRiportMezoTipus> _ParamRiportMezoTipus;
        public ObjectSet<POTLEK> POTLEK { get { return _POTLEK ?? (_POTLEK = base.CreateObjectSet<POTLEK>("POTLEK")); } } private ObjectSet<POTLEK> _POTLEK;
        /// <summary>
        /// Like every set here, this ObjectSet is queried lazily: a LINQ expression built on it
        /// sends nothing to the database until it is enumerated.
        /// </summary>
        public ObjectSet<SZAMFEJT> SZAMFEJT { get { return _SZAMFEJT ?? (_SZAMFEJT = base.CreateObjectSet<SZAMFEJT>("SZAMFEJT")); } } private ObjectSet<SZAMFEJT> _SZAMFEJT;
        public ObjectSet<SzamfejtModositottAdat> SzamfejtModositottAdat { get { return _SzamfejtModositottAdat ?? (_SzamfejtModositottAdat = base.CreateObjectSet<SzamfejtModositottAdat>("SzamfejtModositottAdat")); } } private ObjectSet<SzamfejtModositottAdat> _SzamfejtModositottAdat;
        public ObjectSet<SZBERPOT> SZBERPOT { get { return _SZBERPOT ?? (_SZBERPOT = base.CreateObjectSet<SZBERPOT>("SZBERPOT")); } } private ObjectSet<SZBERPOT> _SZBERPOT;
        public ObjectSet<SZEJUT> SZEJUT { get { return _SZEJUT ?? (_SZEJUT = base.CreateObjectSet<SZEJUT>("SZEJUT")); } } private ObjectSet<SZEJUT> _SZEJUT;
        public ObjectSet<SZEMELY> SZEMELY { get { return _SZEMELY ?? (_SZEMELY = base.CreateObjectSet<SZEMELY>("SZEMELY")); } } private ObjectSet<SZEMELY> _SZEMELY;
        public ObjectSet<SZLEVON> SZLEVON { get { return _SZLEVON ?? (_SZLEVON = base.CreateObjectSet<SZLEVON>("SZLEVON")); } } private ObjectSet<SZLEVON> _SZLEVON;
        public ObjectSet<SZNEMREND> SZNEMREND { get { return _SZNEMREND ?? (_SZNEMREND = base.CreateObjectSet<SZNEMREND>("SZNEMREND")); } } private ObjectSet<SZNEMREND> _SZNEMREND;
        public ObjectSet<SZTAVOL> SZTAVOL { get { return _SZTAVOL ?? (_SZTAVOL = base.CreateObjectSet<SZTAVOL>("SZTAVOL")); } } private ObjectSet<SZTAVOL> _SZTAVOL;
        public ObjectSet<TAVOK> TAVOK { get { return _TAVOK ?? (_TAVOK = base.CreateObjectSet<TAVOK>("TAVOK")); } } private ObjectSet<TAVOK> _TAVOK;
        public ObjectSet<TBELLATAS> TBELLATAS { get { return _TBELLATAS ?? (_TBELLATAS = base.CreateObjectSet<TBELLATAS>("TBELLATAS")); } } private ObjectSet<TBELLATAS> _TBELLATAS;
        public ObjectSet<TorzsKodSzotar> TorzsKodSzotar { get { return _TorzsKodSzotar ?? (_TorzsKodSzotar = base.CreateObjectSet<TorzsKodSzotar>("TorzsKodSzotar")); } } private ObjectSet<TorzsKodSzotar> _TorzsKodSzotar;
        public ObjectSet<VALLAL> VALLAL { get { return _VALLAL ?? (_VALLAL = base.CreateObjectSet<VALLAL>("VALLAL")); } } private ObjectSet<VALLAL> _VALLAL;
        /// <summary>
        /// Entities read through these sets are tracked by this context by default
        /// (MergeOption.AppendOnly), so reading the same row twice yields the same object rather
        /// than a fresh copy.
        /// </summary>
        public ObjectSet<VERZIO> VERZIO { get { return _VERZIO ?? (_VERZIO = base.CreateObjectSet<VERZIO>("VERZIO")); } } private ObjectSet<VERZIO> _VERZIO;

        /// <summary>
        /// Puts the entity in Added state in the Biztosito set; it is written only on the next
        /// SaveChanges, a null argument throws, and an entity already attached to another context
        /// throws.
        /// </summary>
        public void AddToBiztosito(Biztosito biztosito) { base.AddObject("Biztosito", biztosito); }
        public void AddToEGYEBJUT(EGYEBJUT eGYEBJUT) { base.AddObject("EGYEBJUT", eGYEBJUT); }
        public void AddToEgyediListak(EgyediListak egyediListak) { base.AddObject("EgyediListak", egyediListak); }
        public void AddToFelhasznalo(Felhasznalo felhasznalo) { base.AddObject("Felhasznalo", felhasznalo); }
        public void AddToLevonas(Levonas levonas) { base.AddObject("Levonas", levonas); }
        public void AddToNemRend(NemRend nemRend) { base.AddObject("NemRend", nemRend); }
        /// <summary>
        /// The NORA set has no ObjectSet property in this class; reading it back needs
        /// CreateObjectSet&lt;NORA&gt;("NORA") on the context.
        /// </summary>
        public void AddToNORA(NORA nORA) { base.AddObject("NORA", nORA); }
        public void AddToParamRiport(ParamRiport paramRiport) { base.AddObject("ParamRiport", paramRiport); }
        public void AddToPOTLEK(POTLEK pOTLEK) { base.AddObject("POTLEK", pOTLEK); }
        /// <summary>
        /// Sets without an AddToX method here, such as Atutalas or KontirElem, can still take new
        /// entities through their ObjectSet's AddObject; both routes leave the entity in the same
        /// Added state.
        /// </summary>
        public void AddToSZAMFEJT(SZAMFEJT sZAMFEJT) { base.AddObject("SZAMFEJT", sZAMFEJT); }
        public void AddToSZEMELY(SZEMELY sZEMELY) { base.AddObject("SZEMELY", sZEMELY); }
        public void AddToTBELLATAS(TBELLATAS tBELLATAS) { base.AddObject("TBELLATAS", tBELLATAS); }
        public void AddToTorzsKodSzotar(TorzsKodSzotar torzsKodSzotar) { base.AddObject("TorzsKodSzotar", torzsKodSzotar); }
        /// <summary>
        /// Nothing is validated at this call; keys and non-nullable columns are checked by the
        /// store only when SaveChanges runs, and a failure there leaves the entity in Added state
        /// in this context.
        /// </summary>
        public void AddToVALLAL(VALLAL vALLAL) { base.AddObject("VALLAL", vALLAL); }
    }
}
