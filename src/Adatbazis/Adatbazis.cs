using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Az éves adatbázis (Ber2022.sdf) elérése: az EF context, a mentés, az újratöltés és a gyakori lekérdezések.
    /// </summary>
    public partial class Adatbazis
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Adatbazis));

        /// <summary>
        /// Shared instance. DbForintBer stays null until AdatbazisMegnyitasa runs, so every query
        /// before that throws NullReferenceException.
        /// </summary>
        public static Adatbazis DB = new Adatbazis();

        /// <summary>
        /// Written into VERZIO by AdatbazisFrissitese. A file with a higher number is refused
        /// there.
        /// </summary>
        public const int AdatbazisVerzio = 8;
        // a törölt cégek azonosítója ennyivel eltolva marad meg
        public const int ToroltVAzonEltolas = 5000;

        public DBForintBerEntities DbForintBer;
        public readonly string PeldaCegVAzon = "0000";
        public IsolationLevel TransactionIsolationLevel = IsolationLevel.ReadCommitted;

        /// <summary>
        /// Az aktuális cég.
        /// </summary>
        public VALLAL vallalat
        {
            // Each read runs a query; keep the result in a local when it is used repeatedly. Null
            // when no row has the current VAzon.
            get { return DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == Globalis.AktualisVAzon); }
        }

        #region Context

        public static void AdatbazisContextFelepiteseEF(ref DBForintBerEntities db, string fileNev)
        {
            db = new DBForintBerEntities("metadata=res://*/DBForintBerModel.csdl|res://*/DBForintBerModel.ssdl|res://*/DBForintBerModel.msl;provider=System.Data.SqlServerCe.3.5;provider connection string=\"Data Source=" + fileNev + "\"");
            // A missing file leaves the connection closed, so CreateDatabase can create the file
            // first.
            if (File.Exists(fileNev)) db.Connection.Open();
        }

        /// <summary>
        /// Eldobja a context mentetlen változásait: új contextet épít ugyanarra az adatbázisra.
        /// </summary>
        public void AdatbazisContextReset(ref DBForintBerEntities db, bool kapcsolatNyitva)
        {
            string fileNev = Globalis.kozoasApplikaciosAdatok.SQLCEDBEleresiUt;
            if (db != null)
            {
                // Entities loaded through the old context are not tracked by the new one and must
                // be loaded again.
                db.Dispose();
            }
            AdatbazisContextFelepiteseEF(ref db, fileNev);
            if (!kapcsolatNyitva) db.Connection.Close();
        }

        /// <summary>
        /// Megnyitja az éves adatbázist; ha még nincs, létrehozza az alapadatokkal.
        /// </summary>
        public void AdatbazisMegnyitasa()
        {
            string fileNev = Globalis.kozoasApplikaciosAdatok.SQLCEDBEleresiUt;
            // Checked before the context is built, because building it does not create the file.
            bool uj = !File.Exists(fileNev);
            if (uj) Directory.CreateDirectory(Path.GetDirectoryName(fileNev));
            AdatbazisContextFelepiteseEF(ref DbForintBer, fileNev);
            if (uj)
            {
                // Create, then open, then load the base data. The connection was left closed
                // because the file did not exist.
                DbForintBer.CreateDatabase();
                DbForintBer.Connection.Open();
                Alapadatok.Betoltes(DbForintBer);
            }
            // With no company chosen yet, the sample company "0000" becomes current.
            if (Globalis.AktualisVAzon == "") Globalis.AktualisVAzon = PeldaCegVAzon;
        }

        public static int AdatbazisVerzioKonverzio(VERZIO ver)
        {
            return ver.Verzio;
        }

        /// <summary>
        /// Egy régebbi verziójú adatbázis frissítése a program verziójára. A sémát a context a modellből építi,
        /// így csak a verziószám marad hátra.
        /// </summary>
        public bool AdatbazisFrissitese(int verzio, ref DBForintBerEntities db, bool uzenet, bool mentes)
        {
            try
            {
                // A database with a higher version than the program's is refused with false and no
                // message.
                if (verzio > AdatbazisVerzio) return false;
                // First throws on an empty VERZIO table; the catch then logs and returns false.
                VERZIO ver = db.VERZIO.First();
                ver.Verzio = AdatbazisVerzio;
                // This also writes every other pending change of the context.
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                log.Error(e);
                if (uzenet) MsgBox.Hiba("Az adatbázis frissítése nem sikerült!\n" + e.Message, "Hiba");
                return false;
            }
        }

        #endregion

        #region Mentés, újratöltés

        /// <summary>
        /// A context változásainak mentése.
        /// </summary>
        /// <param name="hibaUzenet">hiba esetén üzenet a felhasználónak</param>
        /// <param name="naplo">hiba esetén naplózás</param>
        /// <param name="hibaElnyeles">a hibát nem adja tovább a hívónak</param>
        public void SaveDB(bool hibaUzenet = true, bool naplo = true, bool hibaElnyeles = false)
        {
            try
            {
                // On failure the pending changes stay in the context. When hibaElnyeles swallows
                // the error, a later SaveChanges tries them again unless AdatbazisContextReset
                // drops them first.
                DbForintBer.SaveChanges();
            }
            catch (Exception e)
            {
                if (naplo) log.Error(e);
                if (hibaUzenet) MsgBox.Hiba("Hiba az adatok mentésekor!\n" + e.Message, "Hiba");
                // throw; keeps the original stack trace.
                if (!hibaElnyeles) throw;
            }
        }

        /// <summary>
        /// Egy sor újraolvasása az adatbázisból.
        /// </summary>
        public void Ujratolt(object entitas)
        {
            // Refresh throws for rows in Added state or not attached to this context, so those are
            // skipped. StoreWins overwrites the row's unsaved local changes.
            if (entitas is EntityObject eo && eo.EntityState != EntityState.Added && eo.EntityState != EntityState.Detached)
            {
                DbForintBer.Refresh(RefreshMode.StoreWins, entitas);
            }
        }

        /// <summary>
        /// Sorok (tábla, kapcsolt sorok, lekérdezés) újraolvasása az adatbázisból.
        /// </summary>
        public void Ujratolt(IEnumerable<object> entitasok)
        {
            // A whole ObjectSet is passed on as is. Enumerating it reads the table from the store,
            // so it holds no Added rows to filter.
            if (entitasok.GetType().IsGenericType && entitasok.GetType().GetGenericTypeDefinition() == typeof(ObjectSet<>))
            {
                DbForintBer.Refresh(RefreshMode.StoreWins, entitasok);
                return;
            }
            // Any other sequence is materialised and filtered first. An empty result skips the
            // call.
            List<EntityObject> sorok = entitasok.OfType<EntityObject>().Where(e => e.EntityState != EntityState.Added && e.EntityState != EntityState.Detached).ToList();
            if (sorok.Count > 0) DbForintBer.Refresh(RefreshMode.StoreWins, sorok);
        }

        #endregion

        #region Lekérdezések

        public IQueryable<SZEMELY> Szemelyek()
        {
            return DbForintBer.SZEMELY.Where(sz => sz.VAzon == Globalis.AktualisVAzon);
        }

        /// <summary>
        /// Az aktuális cég jogviszonyai.
        /// </summary>
        /// <param name="csakAktivak">csak az aktuális hónapban élő jogviszonyok</param>
        /// <param name="osszesCeg">minden cég jogviszonyai</param>
        public IQueryable<JOGVISZONY> Jogviszonyok(bool csakAktivak = false, bool osszesCeg = false)
        {
            // Activity is checked for the current month only. osszesCeg drops the company filter.
            return JogviszonyLekerdezes(csakAktivak, Globalis.AktualisHonapInt, Globalis.AktualisHonapInt, osszesCeg ? null : Globalis.AktualisVAzon);
        }

        /// <summary>
        /// A számfejtési típus jogviszonyai; a 0. hónap az aktuális hónap.
        /// </summary>
        public IQueryable<JOGVISZONY> Jogviszonyok(Szamfejtes.Tipus? tipus, bool csakAktivak = false, short honapTol = 0, short honapIg = 0, string vazon = null, bool osszesCeg = false)
        {
            List<string> jellegek = TipusJellegei(tipus);
            // Month 0 stands for the current month. An explicit vazon wins over osszesCeg.
            IQueryable<JOGVISZONY> jogviszonyok = JogviszonyLekerdezes(csakAktivak, honapTol == 0 ? Globalis.AktualisHonapInt : honapTol, honapIg == 0 ? Globalis.AktualisHonapInt : honapIg,
                vazon ?? (osszesCeg ? null : Globalis.AktualisVAzon));
            return jellegek == null ? jogviszonyok : jogviszonyok.Where(j => jellegek.Contains(j.FoglalkozasJellege));
        }

        // Szamfejtes.JellegekTipusbol (Berszamfejtes.cs) párja, amíg az a számfejtő motorral együtt be nem kerül
        private static List<string> TipusJellegei(Szamfejtes.Tipus? tipus)
        {
            // The array order must follow the Szamfejtes.Tipus values: 0 → VallakozoJellegek, 1 →
            // AlkalmazottJellegek, 2 → EgyebJellegek, 3 → EgyszerusitettJellegek. A value outside
            // 0..3 throws IndexOutOfRangeException. Null means no filter on jelleg.
            return tipus == null ? null : new[] { Szamfejtes.VallakozoJellegek, Szamfejtes.AlkalmazottJellegek, Szamfejtes.EgyebJellegek, Szamfejtes.EgyszerusitettJellegek }[(int)tipus];
        }

        private IQueryable<JOGVISZONY> JogviszonyLekerdezes(bool csakAktivak, int honapTol, int honapIg, string vazon)
        {
            // Months must be 1..12, or the DateTime constructor throws. The overload with month
            // parameters turns a 0 into the current month before calling here.
            DateTime kezdet = new DateTime(Globalis.SzamfejtesiEvInt, honapTol, 1);
            // Last day of honapIg. For year 2022 and honapIg 2 this is 2022-03-01 minus one day,
            // 2022-02-28.
            DateTime veg = new DateTime(Globalis.SzamfejtesiEvInt, honapIg, 1).AddMonths(1).AddDays(-1);
            // A relationship is active if it began by the last day and ended on or after the first
            // day. A missing BELEPES or KILEPES leaves that side open. Without csakAktivak the
            // dates are not used.
            return DbForintBer.JOGVISZONY.Where(j => (vazon == null || j.SZEMELY.VAzon == vazon) &&
                (!csakAktivak || ((j.BELEPES == null || j.BELEPES <= veg) && (j.KILEPES == null || j.KILEPES >= kezdet))));
        }

        /// <summary>
        /// Az aktuális cég érvényes (nem felülírt) számfejtései a hónapokban.
        /// </summary>
        /// <param name="hokozivel">a hóközi számfejtésekkel együtt</param>
        /// <param name="nevSzerint">név szerint rendezve</param>
        public IQueryable<SZAMFEJT> AktualisSzamfejtesek(int honapTol, int honapIg, bool hokozivel = false, bool nevSzerint = false)
        {
            // Month bounds are inclusive. Hokozi rows are included only with hokozivel.
            IQueryable<SZAMFEJT> szamfejtesek = DbForintBer.SZAMFEJT.Where(sz => sz.GyorsVAzon == Globalis.AktualisVAzon && sz.AKTUALIS &&
                sz.IDOSZAK >= honapTol && sz.IDOSZAK <= honapIg && (hokozivel || !sz.HOKOZI));
            if (nevSzerint) szamfejtesek = szamfejtesek.OrderBy(sz => sz.NevVezeteknev).ThenBy(sz => sz.NevUtonev);
            return szamfejtesek;
        }

        /// <summary>
        /// Az aktuális cég adott típusú érvényes számfejtései a hónapokban.
        /// </summary>
        public IQueryable<SZAMFEJT> Szamfejtesek(Szamfejtes.Tipus? tipus, short honapTol, short honapIg, bool hokozivel = false)
        {
            List<string> jellegek = TipusJellegei(tipus);
            IQueryable<SZAMFEJT> szamfejtesek = AktualisSzamfejtesek(honapTol, honapIg, hokozivel);
            return jellegek == null ? szamfejtesek : szamfejtesek.Where(sz => jellegek.Contains(sz.FOGJEL));
        }

        /// <summary>
        /// Az aktuális cég adott típusú érvényes számfejtései a hónapokban.
        /// </summary>
        public IQueryable<SZAMFEJT> AktualisSzamfejtesek(Szamfejtes.Tipus? tipus, int honapTol, int honapIg, bool hokozivel = false, bool nevSzerint = false)
        {
            List<string> jellegek = TipusJellegei(tipus);
            IQueryable<SZAMFEJT> szamfejtesek = AktualisSzamfejtesek(honapTol, honapIg, hokozivel, nevSzerint);
            return jellegek == null ? szamfejtesek : szamfejtesek.Where(sz => jellegek.Contains(sz.FOGJEL));
        }

        /// <summary>
        /// No company filter: the relationship key alone selects the rows.
        /// </summary>
        public IQueryable<SZAMFEJT> AktualisSzamfejtesekJogviszony(int jogazon, int honapTol, int honapIg, bool hokozivel = false)
        {
            return DbForintBer.SZAMFEJT.Where(sz => sz.JOGAZON == jogazon && sz.AKTUALIS &&
                sz.IDOSZAK >= honapTol && sz.IDOSZAK <= honapIg && (hokozivel || !sz.HOKOZI));
        }

        public IQueryable<SZAMFEJT> AktualisSzamfejtesekSzemely(int szemelyaz, int honapTol, int honapIg)
        {
            // Hokozi runs are always left out here.
            return DbForintBer.SZAMFEJT.Where(sz => sz.JOGVISZONY.SZEMELYAZ == szemelyaz && sz.AKTUALIS &&
                sz.IDOSZAK >= honapTol && sz.IDOSZAK <= honapIg && !sz.HOKOZI);
        }

        /// <summary>
        /// Az aktuális hónap számfejtései a kapcsolt soraikkal együtt betöltve.
        /// </summary>
        public IEnumerable<SZAMFEJT> AktualisSzamfejtesekPreload()
        {
            // The list is materialised first. Each row then loads JOGVISZONY and SZTAVOL with
            // separate queries, so n rows cost 2n+1 round trips.
            List<SZAMFEJT> szamfejtesek = AktualisSzamfejtesek(Globalis.AktualisHonapInt, Globalis.AktualisHonapInt).ToList();
            foreach (SZAMFEJT sz in szamfejtesek)
            {
                sz.JOGVISZONYReference.Load();
                sz.SZTAVOL.Load();
            }
            return szamfejtesek;
        }

        /// <summary>
        /// Az aktuális cég jogviszonyainak újraolvasása.
        /// </summary>
        public void JogviszonyokFrissitese()
        {
            // ToList hands Refresh the rows rather than the query.
            Ujratolt(Jogviszonyok().ToList());
        }

        /// <summary>
        /// Az alaptáblák és az aktuális cég számfejtéseinek újraolvasása.
        /// </summary>
        /// <param name="csakAktualisHonap">csak az aktuális hónap számfejtései</param>
        public void AlaptablakSzamfejtesekFrissitese(bool csakAktualisHonap = false)
        {
            // The whole VALLAL table, all companies.
            Ujratolt(DbForintBer.VALLAL);
            JogviszonyokFrissitese();
            // Hokozi runs are refreshed too. Otherwise the whole year from 1 to
            // Allando.HonapokEvben is covered.
            if (csakAktualisHonap)
                Ujratolt(AktualisSzamfejtesek(Globalis.AktualisHonapInt, Globalis.AktualisHonapInt, true).ToList());
            else
                Ujratolt(AktualisSzamfejtesek(1, Allando.HonapokEvben, true).ToList());
        }

        #endregion

        /// <summary>
        /// A sorok másolatát felveszi az adatbázisba úgy, hogy a megadott mező új értéket kap (pl. a példacég naptára egy új cégnek).
        /// </summary>
        /// <summary>
        /// A cég és minden hozzá kapcsolódó sor (a kapcsolatok mentén lefelé) törlésre jelölése; a mentés a hívó dolga.
        /// </summary>
        public void CegTorleseAlap(VALLAL vallalat)
        {
            // a cég saját törzsadatai (0..1 kapcsolat) cég nélkül megmaradnak, mint EF4-ben (a Visszatoltes visszaköti őket)
            vallalat.POTLEK.Clear(); vallalat.EGYEBJUT.Clear(); vallalat.Levonas.Clear(); vallalat.NemRend.Clear();
            Torles(vallalat, new HashSet<EntityObject>());
        }

        /// <summary>
        /// A számfejtés és kapcsolt sorai (juttatások, levonások, távollétek…) törlésre jelölése; a mentés a hívó dolga.
        /// </summary>
        public void SzamfejtesTorlese(SZAMFEJT szamfejtes)
        {
            Torles(szamfejtes, new HashSet<EntityObject>());
        }

        /// <summary>
        /// Depth-first walk. Every row in an EntityCollection property is marked before its owner.
        /// Only collections are followed, never single references, so the walk runs downward and
        /// never reaches a parent. The set keeps a row reached twice, or through a cycle, from
        /// being deleted again.
        /// </summary>
        private void Torles(EntityObject entitas, HashSet<EntityObject> torolt)
        {
            if (!torolt.Add(entitas)) return;
            // The related rows are copied with ToList because DeleteObject removes a deleted row
            // from its owner's collections, which would change the collection under the loop.
            foreach (var p in entitas.GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(EntityCollection<>)))
                foreach (EntityObject kapcsolt in ((System.Collections.IEnumerable)p.GetValue(entitas, null)).Cast<EntityObject>().ToList())
                    Torles(kapcsolt, torolt);
            // The owner is marked last, after everything below it.
            DbForintBer.DeleteObject(entitas);
        }

        public void SorokKlonozasa<T>(IQueryable<T> sorok, object ujErtek, string mezoNev) where T : EntityObject, new()
        {
            // The rows are read fully before adding, so the new rows never join the enumeration.
            foreach (T sor in sorok.ToList())
            {
                T uj = (T)sor.Clone();
                // mezoNev must name a public property of T, or GetProperty returns null and
                // SetValue throws. ujErtek must fit that property's type.
                typeof(T).GetProperty(mezoNev).SetValue(uj, ujErtek, null);
                // The entity set name comes from the type name, so the set must be named like the
                // class, as VALLAL is.
                DbForintBer.AddObject(typeof(T).Name, uj);
            }
        }
    }
}
