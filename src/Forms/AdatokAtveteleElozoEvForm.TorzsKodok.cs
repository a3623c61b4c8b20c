/*
 * Merges one incoming master-data entity of six possible kinds into its table in DB.DbForintBer
 * and reconciles its code with the rows already there. HozzaadTorzsBejegyzes copies the source
 * into a new entity of the target type and looks up the row that has the same code. It then uses
 * SorKulonbsegekSzama, a reflection-based count of differing scalar properties, to decide whether
 * the row already exists, should map to another existing code, or needs the next free code. Each
 * code change is queued through TorzsKodSzotarUjElem into TorzsKodSzotar, and TorzsAzonosito reads
 * those entries back to translate old codes, as done for an egyéb juttatás row's Biztosito
 * reference. Every HozzaadTorzsBejegyzes call ends by saving through DB.SaveDB, so mappings from
 * earlier calls are in the table for later lookups.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using static Ber.Adatbazis;
using ClassExtensions;
using ObjectData = System.Data.Objects.DataClasses;

namespace Ber
{
    public partial class AdatokAtveteleElozoEvForm : OsForm
    {
        /// <summary>
        /// Returns a newly issued code only when a fresh code had to be assigned. It returns 0 when
        /// the row is inserted under its own code, when an identical row already exists, when the
        /// row is remapped to another existing code, and for any tipus outside the six handled
        /// kinds, which still reach the save at the end.
        /// </summary>
        public int HozzaadTorzsBejegyzes(ObjectData.EntityObject elem, Allando.TorzsTipus tipus)
        {
            // Stays 0 unless a branch reaches the new-code path.
            int ujTorzsKod = 0;
            // Every branch follows the same steps: copy, look up the same code, compare, then
            // reuse, remap or issue a new code. The branches differ in key column, in whether
            // VAzon and ADLAPSOR are adjusted, and in a few extra per-kind steps.
            if (tipus == Allando.TorzsTipus.Berpotlek)
            {
                POTLEK ujElem = new POTLEK();
                // The new entity takes its scalar values from elem, which may be of another entity
                // type; the POTAZON lookup below relies on the key having been filled this way.
                ujElem.CopyDifferentType(elem);
                // VAzon is cleared here, and SorKulonbsegekSzama also skips it by name, so the
                // source row's value plays no part in matching.
                ujElem.VAzon = null;  //torzs elemeknek "VAzon" nevu INT (NULL megengedett!) elemük van
                // A code match is only the first check; a row with the same POTAZON may still hold
                // different data, which the comparison below detects.
                POTLEK eredetiElem = DB.DbForintBer.POTLEK.FirstOrDefault(e => e.POTAZON == ujElem.POTAZON);
                // A code not yet present is inserted as it is, without any comparison, and the
                // method returns 0.
                if (eredetiElem != null)
                {
                    string s = "";
                    // The true flag resets s to the " Különbségek:" prefix and appends each
                    // differing property name, so s later carries the difference list into the log
                    // line. A result of 0 means the same-code row already matches completely and
                    // nothing is added.
                    if (SorKulonbsegekSzama(ujElem, eredetiElem, tipus, ref s, true) != 0) //eltérés esetén új kódszám kell
                    {
                        bool voltLehetoseg = false;
                        // Scans every existing row for an acceptable match: an identical row (0
                        // differences) or one differing in exactly one property.
                        foreach (POTLEK x in DB.DbForintBer.POTLEK)
                        {
                            // Passing false leaves s as built by the earlier comparison, so the
                            // log keeps the differences against the same-code row, not against the
                            // scanned rows.
                            int t = SorKulonbsegekSzama(ujElem, x, tipus, ref s, false);
                            if (t == 0) //ilyen azonosítójú sor már volt, nem kell felvenni az ujElemet
                            {
                                voltLehetoseg = true;
                                break;
                            }
                            else
                            {
                                // With exactly one difference and unequal codes, the code is that
                                // difference, so the incoming code is mapped to x's code instead
                                // of adding a row.
                                if (t == 1)
                                {
                                    if (ujElem.POTAZON != x.POTAZON)
                                    {
                                        TorzsKodSzotarUjElem(ujElem.POTAZON, x.POTAZON, tipus);
                                        voltLehetoseg = true;
                                        break;
                                    }
                                    // Here the codes are equal, so x differs in one other
                                    // property. When that property is the name, the existing row
                                    // is kept and no code is issued. For example, same POTAZON,
                                    // all fields alike but POTNEV changed gives no insert and no
                                    // mapping. Any other single difference keeps the scan going.
                                    if (ujElem.POTNEV != x.POTNEV) //egyezni fognak a főbb adatok (POTAZON!), de nem teljesen azonosak
                                    {
                                        voltLehetoseg = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!voltLehetoseg) //nincs ilyen azonosítójú és főbb adatú sor, új elemet kell felvenni
                        {
                            // The next code is one above the current maximum. With codes 3, 7 and
                            // 42 present the new code is 43. The int? cast makes Max yield null on
                            // an empty table, so the result would then be 1.
                            int ujid = (DB.DbForintBer.POTLEK.Max(e => (int?)e.POTAZON) ?? 0) + 1; //új azonosító
                            // The user message names the existing row that holds the clashing
                            // code; the log line also carries the difference list in s.
                            Uzenet("A(z) " + ujElem.POTAZON.ToString() + " kódú bérpótlék(" + eredetiElem.POTNEV + ") bejegyzés új kódja:" + ujid.ToString(), false);
                            log.Info("A(z) " + ujElem.POTAZON.ToString() + " kódú bérpótlék bejegyzés új kódja:" + ujid.ToString() + s);
                            // The mapping must be queued before POTAZON is overwritten, because it
                            // uses the incoming code as the old one.
                            TorzsKodSzotarUjElem(ujElem.POTAZON, ujid, tipus);
                            ujElem.POTAZON = ujid;
                            ujTorzsKod = ujid;
                            DB.DbForintBer.AddToPOTLEK(ujElem);
                        }
                    }
                }
                else //nincs ilyen azonosítójú elem, felevéve
                    DB.DbForintBer.AddToPOTLEK(ujElem);

            }
            else   //(tipus == Allando.TorzsTipus.Berpotlek)
                if (tipus == Allando.TorzsTipus.NemRendszeresJovedelem)
                {
                NemRend ujElem = new NemRend();
                    ujElem.CopyDifferentType(elem);
                    ujElem.VAzon = null;
                    // ADLAPSOR is normalised before any comparison, so values that differ only by
                    // surrounding spaces, or by the code ujKileposor replaces, do not count as a
                    // difference.
                    ujElem.ADLAPSOR = ujKileposor(ujElem.ADLAPSOR);
                    // Same reconciliation as for bérpótlék, keyed on NEMRAZ.
                    NemRend eredetiElem = DB.DbForintBer.NemRend.FirstOrDefault(e => e.NEMRAZ  == ujElem.NEMRAZ);
                    if (eredetiElem != null)
                    {
                        string s = "";
                        if (SorKulonbsegekSzama(ujElem, eredetiElem, tipus, ref s, true) != 0) //eltérés esetén új kódszám kell
                        {
                            bool voltLehetoseg = false;
                            foreach (NemRend x in DB.DbForintBer.NemRend)
                            {
                                int t = SorKulonbsegekSzama(ujElem, x, tipus, ref s, false);
                                if (t == 0) //ilyen azonosítójú sor már volt, nem kell felvenni az ujElemet
                                {
                                    voltLehetoseg = true;
                                    break;
                                }
                                else
                                    if (t == 1 && ujElem.NEMRAZ != x.NEMRAZ)
                                {
                                    // Unlike the bérpótlék branch, a single difference with an
                                    // equal NEMRAZ is not accepted here, so the loop moves on to
                                    // later rows.
                                    TorzsKodSzotarUjElem(ujElem.NEMRAZ, x.NEMRAZ, tipus);
                                    voltLehetoseg = true;
                                    break;
                                }
                            }
                            if (!voltLehetoseg) //nincs ilyen azonosítójú és főbb adatú sor, új elemet kell felvenni
                            {
                                // Same maximum-plus-one rule as above, over NEMRAZ.
                                int ujid = (DB.DbForintBer.NemRend.Max(e => (int?)e.NEMRAZ) ?? 0) + 1; //új azonosító
                                Uzenet("A(z) " + ujElem.NEMRAZ.ToString() + " kódú nem rendszeres juttatás bejegyzés új kódja:" + ujid.ToString(), false);
                                log.Info("A(z) " + ujElem.NEMRAZ.ToString() + " kódú nem rendszeres juttatás bejegyzés új kódja:" + ujid.ToString() + s);
                                TorzsKodSzotarUjElem(ujElem.NEMRAZ, ujid, tipus);
                                ujElem.NEMRAZ = ujid;
                                ujTorzsKod = ujid;
                                DB.DbForintBer.AddToNemRend(ujElem);
                            }
                        }
                    }
                    else //nincs ilyen azonosítójú elem, felevéve
                        DB.DbForintBer.AddToNemRend(ujElem);
             }
                 else
                    if (tipus == Allando.TorzsTipus.Levonas)
                    {
                        Levonas ujElem = new Levonas();
                        ujElem.CopyDifferentType(elem);
                        ujElem.VAzon = null;
                        // ADLAPSOR is normalised the same way as for nem rendszeres juttatás rows
                        // before comparing.
                        ujElem.ADLAPSOR = ujKileposor(ujElem.ADLAPSOR);
                        // Levonás rows are matched on LEVAZON, following the same steps as the
                        // NemRend branch.
                        Levonas eredetiElem = DB.DbForintBer.Levonas.FirstOrDefault(e => e.LEVAZON == ujElem.LEVAZON);
                        if (eredetiElem != null)
                        {
                            string s = "";
                            if (SorKulonbsegekSzama(ujElem, eredetiElem, tipus, ref s, true) != 0) //eltérés esetén új kódszám kell
                            {
                                bool voltLehetoseg = false;
                                foreach (Levonas x in DB.DbForintBer.Levonas)
                                {
                                    int t = SorKulonbsegekSzama(ujElem, x, tipus, ref s, false);
                                    if (t == 0) //ilyen azonosítójú sor már volt, nem kell felvenni az ujElemet
                                    {
                                        voltLehetoseg = true;
                                        break;
                                    }
                                    else
                                        if (t == 1 && ujElem.LEVAZON != x.LEVAZON)
                                        {
                                            TorzsKodSzotarUjElem(ujElem.LEVAZON, x.LEVAZON, tipus);
                                            voltLehetoseg = true;
                                            break;
                                        }
                                }
                                if (!voltLehetoseg) //nincs ilyen azonosítójú és főbb adatú sor, új elemet kell felvenni
                                {
                                    int ujid = (DB.DbForintBer.Levonas.Max(e => (int?)e.LEVAZON) ?? 0) + 1; //új azonosító
                                    Uzenet("A(z) " + ujElem.LEVAZON.ToString() + " kódú levonás bejegyzés új kódja:" + ujid.ToString(), false);
                                    log.Info("A(z) " + ujElem.LEVAZON.ToString() + " kódú levonás bejegyzés új kódja:" + ujid.ToString() + s);
                                    TorzsKodSzotarUjElem(ujElem.LEVAZON, ujid, tipus);
                                    ujElem.LEVAZON = ujid;
                                    ujTorzsKod = ujid;
                                    DB.DbForintBer.AddToLevonas(ujElem);
                                }
                            }
                        }
                        else //nincs ilyen azonosítójú elem, felevéve
                            DB.DbForintBer.AddToLevonas(ujElem);
                     }
                        else
                            if (tipus == Allando.TorzsTipus.TBellatas)
                            {
                                // Unlike the other kinds, TB ellátás rows keep their copied VAzon
                                // and get no ADLAPSOR normalisation; the comparison still ignores
                                // VAzon by name.
                                TBELLATAS ujElem = new TBELLATAS();
                                ujElem.CopyDifferentType(elem);
                                TBELLATAS eredetiElem = DB.DbForintBer.TBELLATAS.FirstOrDefault(e => e.ELLAZON == ujElem.ELLAZON);
                                if (eredetiElem != null)
                                {
                                    string s = "";
                                    if (SorKulonbsegekSzama(ujElem, eredetiElem, tipus, ref s, true) != 0) //eltérés esetén új kódszám kell
                                    {
                                        bool voltLehetoseg = false;
                                        foreach (TBELLATAS x in DB.DbForintBer.TBELLATAS)
                                        {
                                            int t = SorKulonbsegekSzama(ujElem, x, tipus, ref s, false);
                                            if (t == 0) //ilyen azonosítójú sor már volt, nem kell felvenni az ujElemet
                                            {
                                                voltLehetoseg = true;
                                                break;
                                            }
                                            else
                                                if (t == 1 && ujElem.ELLAZON != x.ELLAZON)
                                                {
                                                    TorzsKodSzotarUjElem(ujElem.ELLAZON, x.ELLAZON, tipus);
                                                    voltLehetoseg = true;
                                                    break;
                                                }
                                        }
                                        if (!voltLehetoseg) //nincs ilyen azonosítójú és főbb adatú sor, új elemet kell felvenni
                                        {
                                            // The new code is one above the highest ELLAZON, or 1
                                            // on an empty table.
                                            int ujid = (DB.DbForintBer.TBELLATAS.Max(e => (int?)e.ELLAZON) ?? 0) + 1; //új azonosító
                                            Uzenet("A(z) " + ujElem.ELLAZON.ToString() + " kódú TB ellátás bejegyzés új kódja:" + ujid.ToString(), false);
                                            log.Info("A(z) " + ujElem.ELLAZON.ToString() + " kódú TB ellátás bejegyzés új kódja:" + ujid.ToString() + s);
                                            TorzsKodSzotarUjElem(ujElem.ELLAZON, ujid, tipus);
                                            ujElem.ELLAZON = ujid;
                                            ujTorzsKod = ujid;
                                            DB.DbForintBer.AddToTBELLATAS(ujElem);
                                        }
                                    }
                                }
                                else //nincs ilyen azonosítójú elem, felevéve
                                    DB.DbForintBer.AddToTBELLATAS(ujElem);
                            }
                            else
                                if (tipus == Allando.TorzsTipus.Biztosito)
                                {
                                    // Insurer rows are reconciled on Azon. The mappings queued
                                    // here are what TorzsAzonosito later uses to rewrite the
                                    // Biztosito reference of egyéb juttatás rows.
                                    Biztosito ujElem = new Biztosito();
                                    ujElem.CopyDifferentType(elem);
                                    Biztosito eredetiElem = DB.DbForintBer.Biztosito.FirstOrDefault(e => e.Azon == ujElem.Azon);
                                    if (eredetiElem != null)
                                    {
                                        string s = "";
                                        if (SorKulonbsegekSzama(ujElem, eredetiElem, tipus, ref s, true) != 0) //eltérés esetén új kódszám kell
                                        {
                                            bool voltLehetoseg = false;
                                            foreach (Biztosito x in DB.DbForintBer.Biztosito)
                                            {
                                                int t = SorKulonbsegekSzama(ujElem, x, tipus, ref s, false);
                                                if (t == 0) //ilyen azonosítójú sor már volt, nem kell felvenni az ujElemet
                                                {
                                                    voltLehetoseg = true;
                                                    break;
                                                }
                                                else
                                                    if (t == 1 && ujElem.Azon != x.Azon)
                                                    {
                                                        TorzsKodSzotarUjElem(ujElem.Azon, x.Azon, tipus);
                                                        voltLehetoseg = true;
                                                        break;
                                                    }
                                            }
                                            if (!voltLehetoseg) //nincs ilyen azonosítójú és főbb adatú sor, új elemet kell felvenni
                                            {
                                                int ujid = (DB.DbForintBer.Biztosito.Max(e => (int?)e.Azon) ?? 0) + 1; //új azonosító
                                                Uzenet("A(z) " + ujElem.Azon.ToString() + " kódú biztosító bejegyzés új kódja:" + ujid.ToString(), false);
                                                log.Info("A(z) " + ujElem.Azon.ToString() + " kódú biztosító bejegyzés új kódja:" + ujid.ToString() + s);
                                                TorzsKodSzotarUjElem(ujElem.Azon, ujid, tipus);
                                                ujElem.Azon = ujid;
                                                ujTorzsKod = ujid;
                                                DB.DbForintBer.AddToBiztosito(ujElem);
                                            }
                                        }
                                    }
                                    else //nincs ilyen azonosítójú elem, felevéve
                                        DB.DbForintBer.AddToBiztosito(ujElem);
                                }
                                else
                                    if (tipus == Allando.TorzsTipus.EgyebJuttatas)
                                    {
                                        EGYEBJUT ujElem = new EGYEBJUT();
                                        ujElem.CopyDifferentType(elem);
                                        ujElem.VAzon = null;
                                        ujElem.ADLAPSOR = ujKileposor(ujElem.ADLAPSOR);
                                        // Specific incoming amounts are replaced before
                                        // comparison, so a row carrying one of the listed values
                                        // is compared and stored with the substituted value.
                                        // LevonhatoFT takes Allando.MinimalBer(1) for either of
                                        // its two listed values.
                                        if (ujElem.LevonhatoFT == 161000)
                                            ujElem.LevonhatoFT = Allando.MinimalBer(1);
                                        if (ujElem.LevonhatoFT == 167400)
                                            ujElem.LevonhatoFT = Allando.MinimalBer(1);
                                        // BerenKivuliErthatFT is checked against three fixed
                                        // amounts, each replaced by its own value; any other
                                        // amount is kept unchanged.
                                        if (ujElem.BerenKivuliErthatFT == 265000)
                                            ujElem.BerenKivuliErthatFT = 150000;
                                        else
                                            if (ujElem.BerenKivuliErthatFT == 400000)
                                                ujElem.BerenKivuliErthatFT = 225000;
                                            else
                                                if (ujElem.BerenKivuliErthatFT == 135000)
                                                    ujElem.BerenKivuliErthatFT = 75000;
                                        // Matching uses EGYEBAZ after the substitutions above, so
                                        // the amounts compared are the adjusted ones.
                                        EGYEBJUT eredetiElem = DB.DbForintBer.EGYEBJUT.FirstOrDefault(e => e.EGYEBAZ == ujElem.EGYEBAZ);
                                        if (eredetiElem != null)
                                        {
                                            string s = "";
                                            if (SorKulonbsegekSzama(ujElem, eredetiElem, tipus, ref s, true) != 0) //eltérés esetén új kódszám kell
                                            {
                                                bool voltLehetoseg = false;
                                                foreach (EGYEBJUT x in DB.DbForintBer.EGYEBJUT)
                                                {
                                                    int t = SorKulonbsegekSzama(ujElem, x, tipus, ref s, false);
                                                    if (t == 0) //ilyen azonosítójú sor már volt, nem kell felvenni az ujElemet
                                                    {
                                                        voltLehetoseg = true;
                                                        break;
                                                    }
                                                    else
                                                        if (t == 1 && ujElem.EGYEBAZ != x.EGYEBAZ)
                                                        {
                                                            TorzsKodSzotarUjElem(ujElem.EGYEBAZ, x.EGYEBAZ, tipus);
                                                            voltLehetoseg = true;
                                                            break;
                                                        }
                                                }
                                                if (!voltLehetoseg) //nincs ilyen azonosítójú és főbb adatú sor, új elemet kell felvenni
                                                {
                                                    int ujid = (DB.DbForintBer.EGYEBJUT.Max(e => (int?)e.EGYEBAZ) ?? 0) + 1; //új azonosító
                                                    Uzenet("A(z) " + ujElem.EGYEBAZ.ToString() + " kódú egyéb juttatás bejegyzés új kódja:" + ujid.ToString(), false);
                                                    log.Info("A(z) " + ujElem.EGYEBAZ.ToString() + " kódú egyéb juttatás bejegyzés új kódja:" + ujid.ToString() + s);
                                                    TorzsKodSzotarUjElem(ujElem.EGYEBAZ, ujid, tipus);
                                                    ujElem.EGYEBAZ = ujid;
                                                    ujTorzsKod = ujid;
                                                    // The Biztosito reference is translated only when a
                                                    // row is actually inserted. Because this runs after
                                                    // the comparisons, matching uses the untranslated
                                                    // value. A code with no mapping is kept as it is.
                                                    if (ujElem.Biztosito != null)
                                                        ujElem.Biztosito = TorzsAzonosito(Allando.TorzsTipus.Biztosito, (int)ujElem.Biztosito);
                                                    DB.DbForintBer.AddToEGYEBJUT(ujElem);
                                                }
                                            }
                                        }
                                        else //nincs ilyen azonosítójú elem, felevéve
                                        {
                                            // Also translated on the plain-insert path, where no
                                            // row with the same code exists.
                                            if (ujElem.Biztosito != null)
                                                ujElem.Biztosito = TorzsAzonosito(Allando.TorzsTipus.Biztosito, (int)ujElem.Biztosito);
                                            DB.DbForintBer.AddToEGYEBJUT(ujElem);
                                        }
                                    }
            // Persists everything queued in this call, including the TorzsKodSzotar mapping rows
            // that TorzsAzonosito queries in later calls.
            DB.SaveDB(false, false, false);
            return ujTorzsKod;
        }
        /// <summary>
        /// Translates a code through the TorzsKodSzotar entries for the given kind. For example,
        /// with a Biztosito entry RegiAzon 5 and UjAzon 9, an input of 5 yields 9. A matching entry
        /// whose UjAzon is null yields 0, and with no entry the input comes back unchanged. When
        /// several entries match, the first one returned by the query is used.
        /// </summary>
        private int TorzsAzonosito(Allando.TorzsTipus tipus, int Azonosito)
        {
            IQueryable<TorzsKodSzotar> tabla = DB.DbForintBer.TorzsKodSzotar.Where(l => l.TorzsTipus == (int)tipus && l.RegiAzon == Azonosito);
            if (tabla.Count() > 0) //bentmaradt valahol az elavult érték
                return (tabla.First().UjAzon == null) ? 0 : (int)tabla.First().UjAzon; //ha nem töröltu, akkor a megfelelő értéket adja vissza
            else return Azonosito;
        }
        /// <summary>
        /// Only queues a mapping row in the context; it is persisted by the DB.SaveDB call at the
        /// end of HozzaadTorzsBejegyzes. Existing entries for the same old code are not checked.
        /// </summary>
        private void TorzsKodSzotarUjElem(int eredetiAzon, int ujAzon, Allando.TorzsTipus tipus)
        {
            TorzsKodSzotar ujE = new TorzsKodSzotar();
            ujE.TorzsTipus = (int)tipus;
            ujE.RegiAzon = eredetiAzon;
            ujE.UjAzon = ujAzon;
            DB.DbForintBer.AddToTorzsKodSzotar(ujE);
        }
        /// <summary>
        /// Counts the scalar properties whose values differ between two entities of the same
        /// runtime type; different types give int.MaxValue, which callers treat as no match.
        /// Navigation properties and the fields MODDATE, MODNEV, VAzon and NemEredmenyezFoglalk are
        /// skipped, so the key column is compared like any other field. When kellKulonbsegSzoveg is
        /// true, kulonbsegSzoveg is rebuilt as a prefix plus each differing name and a comma;
        /// otherwise it is left untouched.
        /// </summary>
        private static int SorKulonbsegekSzama(ObjectData.EntityObject bazis, ObjectData.EntityObject lehetoseg, Allando.TorzsTipus tipus, ref string kulonbsegSzoveg, bool kellKulonbsegSzoveg = false)
        {
            int ki = 0;
            if (kellKulonbsegSzoveg)
                kulonbsegSzoveg = " Különbségek:";
            string regiAzon;
            string amiAzon;
            string MezoNevek;
            SorOsszehasonlito.TorzsInformacio(tipus, out regiAzon, out amiAzon, out MezoNevek);
            Type t = bazis.GetType();
            Type u = lehetoseg.GetType();
            // Both callers pass entities read from the same table as the copied one, so in this
            // file the types match.
            if (t != u) return int.MaxValue; //erre nem lehet rendezni a tipust
            // DeclaredOnly limits the list to properties declared on the entity class itself,
            // leaving out those inherited from EntityObject such as EntityKey and EntityState.
            var properties = t.GetProperties(
                System.Reflection.BindingFlags.DeclaredOnly |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.GetProperty |
                System.Reflection.BindingFlags.SetProperty);
            foreach (var property in properties)
            {
                // Only plain column properties pass these filters: EntityReference<T> wrappers,
                // EntityCollection<T> navigation sets and direct references to other entities are
                // all excluded.
                if (!property.PropertyType.IsGenericType ||
                    property.PropertyType.GetGenericTypeDefinition() != typeof(ObjectData.EntityReference<>))
                {
                    if (!property.PropertyType.IsGenericType ||
                        property.PropertyType.GetGenericTypeDefinition() != typeof(ObjectData.EntityCollection<>))
                    {
                        if (!property.PropertyType.IsSubclassOf(typeof(ObjectData.EntityObject)))
                            if (property.Name != "MODDATE")
                                if (property.Name != "MODNEV")
                                    if (property.Name != "VAzon") //IDENTITY,ezt beszűrni nem lehet, más miatt csak simán mellőzzük
                                        if (property.Name != "NemEredmenyezFoglalk")
                                            if (property.CanRead)
                                            {
                                                // Since t and u are the same type at this point, the
                                                // property is looked up by name on the identical
                                                // type.
                                                var lehetosegPropertyE = u.GetProperty(property.Name);
                                                if (lehetosegPropertyE == null) ki++; //nem vettük figyelembe egy sort
                                                // Values come back boxed, so Equals compares
                                                // numbers, strings and dates by value rather than by
                                                // reference.
                                                var tI = property.GetValue(bazis, null); //alap
                                                var uI = lehetosegPropertyE.GetValue(lehetoseg, null); //lehetőség

                                                // A difference counts when only the base value is
                                                // null or the values are unequal, but two strings
                                                // that both pass NullOrEmpty are treated as equal.
                                                // For example, tI null and uI "" pass the first test
                                                // but ki stays unchanged; tI "A" and uI "B" raise ki
                                                // by one; tI "A" and uI null also count.
                                                if ((tI == null) && (uI != null) || ((tI != null) && !(tI.Equals(uI))))
                                                    if ((property.PropertyType != typeof(string)) || !((string)tI).NullOrEmpty() || !((string)uI).NullOrEmpty())
                                                    {
                                                        // Each counted property adds exactly one, so a
                                                        // result of 1 means the two rows differ in a single
                                                        // column, which the caller uses to spot a code-only
                                                        // difference.
                                                        ki++; //talált eltérés, a visszatérő érték nő
                                                        if (kellKulonbsegSzoveg)
                                                            kulonbsegSzoveg = kulonbsegSzoveg + property.Name + ", ";
                                                    }
                                            }
                    }
                }
            }
            return ki;
        }

        /// <summary>
        /// Releases the designer-created components on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Unchecking the company master-data box switches off the dependent options. Both
        /// master-data checkboxes are unchecked and disabled, the person list is reset to the
        /// AktivJogviszonyesEgysz choice, and the deduction code list selection is emptied.
        /// Checking it again re-enables the controls but does not restore earlier check states or
        /// selections.
        /// </summary>
        private void cegTorzsadatChBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!cegTorzsadatChBox.Checked)
            {
                this.TorzsadatokChBox.Checked = this.TorzsadatokChBox.Enabled = false;
                this.TorzsadatokTolreseChBox.Checked = this.TorzsadatokTolreseChBox.Enabled = false;
                this.AtveendoSzemelyekLista.Enabled = false;
                this.AtveendoSzemelyekLista.KivalasztottAzon = (string)Allando.AtveendoSzemlyek.AktivJogviszonyesEgysz;
                this.berLevonasKodLista.Enabled = false;
                this.berLevonasKodLista.KivalasztottAzon = "";
            }
            else
            {
                this.TorzsadatokChBox.Enabled = true;
                this.TorzsadatokTolreseChBox.Enabled = true;
                this.cegTorzsadatChBox.Enabled = true;
                this.SzamfejtesAdatokChBox.Enabled = true;
                this.AtveendoSzemelyekLista.Enabled = true;
                this.berLevonasKodLista.Enabled = true;
            }
        }
        /// <summary>
        /// Normalises a text code: null becomes an empty string, surrounding whitespace is removed,
        /// and "609" is replaced by "608"; anything else is returned trimmed. For example, " 609 "
        /// becomes "608" and " 12 " becomes "12".
        /// </summary>
        static public string ujKileposor(string regisor) //Minden ügyfélnél vizsgálni
        {
            if (regisor == null)
                return "";
            string ujK = regisor.Trim();
            if (ujK == "609") 
                ujK = "608";
            return ujK;
        }
    }
}
