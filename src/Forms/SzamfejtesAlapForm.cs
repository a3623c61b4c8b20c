using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A számfejtő ablakok (alkalmazott, egyszerűsített, egyéb jogviszony) közös őse: a számfejtés betöltése,
    /// számolása, mentése és elvetése, valamint a minden számfejtésnél közös figyelmeztetések.
    /// </summary>
    public abstract class SzamfejtesAlapForm : OsForm
    {
        /// <summary>Az ablakban szerkesztett számfejtés (a számító objektum a sorával).</summary>
        protected Szamfejtes szamfejtes;

        /// <summary>Csak megtekintés: nem számol, nem ment.</summary>
        public bool CsakMegtekintes { get; protected set; }

        /// <summary>Az ablak új számfejtést vett fel (Mégse esetén törlendő).</summary>
        protected bool UjSzamfejtes { get; set; }

        // a szerkesztés előtti állapot (Mégse esetén erre áll vissza), ill. az önellenőrzött eredeti számfejtés
        private SZAMFEJT mentettAdatok;
        private List<EntityObject> mentettSorok;
        private NORA mentettNora;
        private SZAMFEJT onellenorzottEredeti;

        /// <summary>
        /// A számfejtés betöltése (SzamfejtesAzon) vagy új felvétele a jogviszonyhoz (JogAzon), a számító objektum létrehozása.
        /// Onellenorzes: a betöltött számfejtés helyett annak másolatán dolgozik.
        /// </summary>
        protected abstract void SzamfejtesInitializalasa(int? JogAzon, int? SzamfejtesAzon, bool Onellenorzes);

        /// <summary>
        /// Számol a számfejtés adataival (csak megtekintésnél nem).
        /// </summary>
        protected virtual void Szamol()
        {
            if (CsakMegtekintes || szamfejtes == null) return;
            Cursor = Cursors.WaitCursor;
            try
            {
                szamfejtes.Szamol();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region Mentés, másolás, elvetés

        // a számfejtés kapcsolt sorai (a részletfizetések a levonásoknál)
        private static IEnumerable<EntityObject> KapcsoltSorok(SZAMFEJT sz)
        {
            return sz.SZTAVOL.Cast<EntityObject>().Concat(sz.SZBERPOT).Concat(sz.SZEJUT).Concat(sz.SZNEMREND)
                .Concat(sz.SZTBEL).Concat(sz.SZLEVON).Concat(sz.SzamfejtFelosztas).ToList();
        }

        // a sor hozzáadása a számfejtés megfelelő gyűjteményéhez
        private static void KapcsoltSorHozzaadasa(SZAMFEJT sz, EntityObject sor)
        {
            if (sor is SZTAVOL) sz.SZTAVOL.Add((SZTAVOL)sor);
            else if (sor is SZBERPOT) sz.SZBERPOT.Add((SZBERPOT)sor);
            else if (sor is SZEJUT) sz.SZEJUT.Add((SZEJUT)sor);
            else if (sor is SZNEMREND) sz.SZNEMREND.Add((SZNEMREND)sor);
            else if (sor is SZTBEL) sz.SZTBEL.Add((SZTBEL)sor);
            else if (sor is SZLEVON) sz.SZLEVON.Add((SZLEVON)sor);
            else if (sor is SzamfejtFelosztas) sz.SzamfejtFelosztas.Add((SzamfejtFelosztas)sor);
        }

        // a tárolt, nem kulcs mezők átmásolása
        private static void MezokMasolasa(EntityObject cel, EntityObject forras)
        {
            foreach (PropertyInfo mezo in cel.GetType().GetProperties())
            {
                var attr = (EdmScalarPropertyAttribute)Attribute.GetCustomAttribute(mezo, typeof(EdmScalarPropertyAttribute));
                if (attr != null && !attr.EntityKeyProperty) mezo.SetValue(cel, mezo.GetValue(forras, null), null);
            }
        }

        // a számfejtés törlése kapcsolt soraival
        private static void SzamfejtesTorlese(SZAMFEJT sz)
        {
            foreach (SZLEVON levonas in sz.SZLEVON.ToList())
                foreach (SZLEVONReszletFizetes fizetes in levonas.SZLEVONReszletFizetes.ToList())
                    Adatbazis.DB.DbForintBer.DeleteObject(fizetes);
            foreach (EntityObject sor in KapcsoltSorok(sz).Concat(sz.SzamfejtModositottAdat).Concat(sz.TeljBerFelosztas).ToList())
                Adatbazis.DB.DbForintBer.DeleteObject(sor);
            if (sz.NORA != null) Adatbazis.DB.DbForintBer.DeleteObject(sz.NORA);
            Adatbazis.DB.DbForintBer.DeleteObject(sz);
        }

        /// <summary>
        /// Önellenőrzéshez az eredeti számfejtés másolata a kapcsolt soraival: a másolat lesz az érvényes, az eredeti nem.
        /// </summary>
        protected SZAMFEJT SzamfejtesMasolasa(SZAMFEJT eredeti)
        {
            SZAMFEJT masolat = (SZAMFEJT)eredeti.Clone();
            masolat.AKTUALIS = true;
            masolat.ONELL = true;
            masolat.ONELLSZAMF = eredeti.SZAMFAZON;
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(masolat);
            foreach (EntityObject sor in KapcsoltSorok(eredeti)) KapcsoltSorHozzaadasa(masolat, (EntityObject)sor.Clone());
            if (eredeti.NORA != null)
            {
                NORA nora = (NORA)eredeti.NORA.Clone();
                Adatbazis.DB.DbForintBer.AddToNORA(nora);
                masolat.NORA = nora;
            }
            eredeti.AKTUALIS = false;
            onellenorzottEredeti = eredeti;
            Adatbazis.DB.SaveDB(true, true, false);
            return masolat;
        }

        /// <summary>
        /// A betöltött számfejtés állapotának megjegyzése: a Mégse erre állítja vissza.
        /// </summary>
        protected void SzamfejtesMent()
        {
            mentettAdatok = (SZAMFEJT)szamfejtes.szDB.Clone();
            mentettSorok = KapcsoltSorok(szamfejtes.szDB).Select(s => (EntityObject)s.Clone()).ToList();
            mentettNora = szamfejtes.szDB.NORA == null ? null : (NORA)szamfejtes.szDB.NORA.Clone();
        }

        /// <summary>
        /// Mégse: az új számfejtés (ill. önellenőrzött másolat) törlése, a meglévő visszaállítása a betöltéskori állapotára.
        /// </summary>
        protected void SzamfejtesElvetese()
        {
            if (CsakMegtekintes || szamfejtes == null) return;
            SZAMFEJT sz = szamfejtes.szDB;
            if (UjSzamfejtes || onellenorzottEredeti != null)
            {
                SzamfejtesTorlese(sz);
                if (onellenorzottEredeti != null) onellenorzottEredeti.AKTUALIS = true;
            }
            else if (mentettAdatok != null)
            {
                foreach (SZLEVON levonas in sz.SZLEVON.ToList())
                    foreach (SZLEVONReszletFizetes fizetes in levonas.SZLEVONReszletFizetes.ToList())
                        Adatbazis.DB.DbForintBer.DeleteObject(fizetes);
                foreach (EntityObject sor in KapcsoltSorok(sz)) Adatbazis.DB.DbForintBer.DeleteObject(sor);
                foreach (EntityObject sor in mentettSorok) KapcsoltSorHozzaadasa(sz, (EntityObject)sor.Clone());
                MezokMasolasa(sz, mentettAdatok);
                if (mentettNora == null && sz.NORA != null) Adatbazis.DB.DbForintBer.DeleteObject(sz.NORA);
                else if (mentettNora != null && sz.NORA != null) MezokMasolasa(sz.NORA, mentettNora);
                else if (mentettNora != null)
                {
                    NORA nora = (NORA)mentettNora.Clone();
                    Adatbazis.DB.DbForintBer.AddToNORA(nora);
                    sz.NORA = nora;
                }
            }
            Adatbazis.DB.SaveDB(true, true, false);
        }

        #endregion

        #region Közös figyelmeztetések

        /// <summary>
        /// Az üzenetablakok címe: a számfejtett személy neve, adóazonosító jele és a hónap.
        /// </summary>
        public static string Alany(Szamfejtes szamfejtes)
        {
            SZAMFEJT sz = szamfejtes.szDB;
            string nev = ((sz.NevTitulus ?? "") + " " + (sz.NevVezeteknev ?? "") + " " + (sz.NevUtonev ?? "")).Trim();
            return nev + " (" + sz.Adoazonosito + ") - " + Globalis.szamfejtesiEv + "." + sz.IDOSZAK.ToString("00");
        }

        /// <summary>
        /// Minden számfejtésnél közös figyelmeztetések: hiányzó adóazonosító jel, a hónapban nem élő jogviszony.
        /// </summary>
        public static void KozosFigyelmeztetesek(bool CsakMegtekintes, Szamfejtes szamfejtes)
        {
            if (CsakMegtekintes) return;
            string ablaknev = Alany(szamfejtes);
            if (string.IsNullOrWhiteSpace(szamfejtes.szDB.Adoazonosito))
                MsgBox.Show("A személynek nincs adóazonosító jele, a bevallásokba nem kerülhet be!", ablaknev);
            JOGVISZONY jogviszony = szamfejtes.szDB.JOGVISZONY;
            if ((jogviszony.BELEPES ?? DateTime.MinValue) > Segedeszkoz.HonapVege(szamfejtes.szDB.IDOSZAK) ||
                (jogviszony.KILEPES ?? DateTime.MaxValue) < Segedeszkoz.HonapEleje(szamfejtes.szDB.IDOSZAK))
                MsgBox.Show("A jogviszony nem él a számfejtés hónapjában!", ablaknev);
        }

        /// <summary>
        /// TB-kifizetőhelynél a táppénz jellegű (TB ellátáshoz tartozó) távollétek és a rögzített TB ellátások összevetése.
        /// Kerdes: a hiányra rákérdez, hogy menthető-e a számfejtés (a Nem válasz: false); különben csak figyelmeztet.
        /// </summary>
        public static bool TBEllatasFigyelmeztetes(bool CsakMegtekintes, Szamfejtes szamfejtes, bool Kerdes = false)
        {
            if (CsakMegtekintes || szamfejtes.szDB.HOKOZI) return true;
            if (Adatbazis.DB.vallalat == null || Adatbazis.DB.vallalat.TBKIFHELY == Allando.TBKifizetoHely.NemN) return true;

            List<string> ellatasTavollet = Adatbazis.DB.DbForintBer.TBELLATAS.Where(t => t.TAVOKAZON != null && t.TAVOKAZON != "")
                .Select(t => t.TAVOKAZON).ToList();
            List<string> rogzitett = szamfejtes.szDB.SZTBEL.Select(t => t.KapcsolodoTavolletKod).Where(k => k != null).ToList();
            StringBuilder hianyok = new StringBuilder();
            foreach (SZTAVOL tavollet in szamfejtes.szDB.SZTAVOL.Where(t => ellatasTavollet.Contains(t.TAVOKAZ.ToString())))
            {
                if (!rogzitett.Contains(tavollet.TAVOKAZ.ToString()))
                    hianyok.AppendLine((tavollet.TAVOK != null ? tavollet.TAVOK.NEV : tavollet.TAVOKAZ.ToString()) + " (" + tavollet.TOL + "-" + tavollet.IG + ". nap)");
            }
            if (hianyok.Length == 0) return true;

            string szoveg = "Az alábbi távollétekhez nincs TB ellátás rögzítve:\n" + hianyok;
            if (!Kerdes)
            {
                MsgBox.Show(szoveg, Alany(szamfejtes));
                return true;
            }
            return MsgBox.Show(szoveg + "\nMenti a számfejtést?", Alany(szamfejtes), MsgButtons.YesNo, MsgBoxIcon.Warning,
                MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes;
        }

        /// <summary>
        /// A ledolgozott időre jutó bér magyarázata (a ledolgozott idő tooltipje): napok, órák, bér, a távollétek napjai;
        /// Naponkent: a számolás napi részletezésével.
        /// </summary>
        protected string NapokOrakMagyarazat(bool Naponkent)
        {
            SZAMFEJT sz = szamfejtes.szDB;
            StringBuilder s = new StringBuilder();
            s.AppendLine("Munkanapok (céges naptár): " + sz.MunkanapokSzamaCeges + ", személyes naptár: " + sz.MunkanapokSzamaSzemelyes.toStringHu(0, 2));
            s.AppendLine("Ledolgozott napok: " + (sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama).toStringHu(0, 2)
                + ", órák: " + (sz.KeziLedolgozottOrakSzama ?? sz.LedolgozottOrakSzama).toStringHu(0, 2));
            s.AppendLine("Fizetett távollét: " + sz.FizTavolletNapokSzama.toStringHu(0, 2) + " nap, nem fizetett: " + sz.NemFizTavolletNapokSzama + " nap");
            s.Append(sz.OraBer > 0 ? "Órabér: " + sz.OraBer.toStringHu(0, 2) + " Ft" : "Havibér: " + sz.HaviBer.toStringHu() + " Ft");
            s.Append(", a ledolgozott időre: " + (sz.KeziAlapBer ?? sz.AlapBer).toStringHu() + " Ft");
            if (Naponkent)
            {
                foreach (NapokOrakReszlet nap in szamfejtes.NapokOrakReszletek.OrderBy(n => n.Datum))
                    s.Append("\n" + nap.Datum.ToString("MM.dd") + (nap.Tavollet ? " távollét " : " munka ") + nap.Orak.toStringHu(0, 2) + " óra, "
                        + nap.SzemelyesErtek.toStringHu(0, 2) + " Ft");
            }
            return s.ToString();
        }

        #endregion
    }
}
