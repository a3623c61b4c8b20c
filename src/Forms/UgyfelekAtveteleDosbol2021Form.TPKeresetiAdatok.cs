/*
 * Loads one person's previous-year payroll data from the DBF tables under vallalatPath and writes
 * it into a JOGVISZONY record. It also holds a few form helpers. TP_AllaskerJarAdatokAtvetele
 * first marks the record's quarterly base rows, monthly insurance-base rows and irregular-income
 * rows for deletion. It then rebuilds them from ALKTB21 rows and adds TAGTB21 rows onto the same
 * monthly entries. KeresetiAdatokAtvetele fills monthly absence amounts from ALKTB21.
 * EltartotakAtveszt maps fetus data, declaration dates and per-month dependant and allowance rows
 * from an old record row, using the form's eltartott fields and cache. Every dated value belongs
 * to the year before Globalis.SzamfejtesiEvInt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using static Ber.Adatbazis;
using System.Data.OleDb;
using System.Windows;
using System.Xml.Linq;
using TXTextControl;
using ClassExtensions;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Security.Permissions;
using log4net;

namespace Ber
{
    public partial class UgyfelekAtveteleDosbol2021Form : OsForm
    {
        private void TP_AllaskerJarAdatokAtvetele(JOGVISZONY jogviszony, string SZEMSZAM)
        {
            try
            {
                // Maps each NEMRKOD code to its NEMRJELL value, for filling Jelleg below. Add
                // throws on a repeated code, which lands in the first catch, logs the ALKTB
                // message and ends the whole import.
                Dictionary<string, string> ITdic = new Dictionary<string, string>();
                foreach (DataRow dr in Segedeszkoz.BeolvasDFBTable(vallalatPath, "select * FROM NEMREND").Rows)
                {
                    ITdic.Add(dr["NEMRKOD"].ToString(), dr["NEMRJELL"].ToString());
                }

                DataTable AlkTb21 = Segedeszkoz.BeolvasDFBTable(vallalatPath,
                    "select SZEMSZAM,HONAP,UTBJALAP,UTBJAR,EBALAP,NEMRKOD1,NEMRKOD2,NEMRKOD3,NEMRKOD4,NEMRKOD5,NEMRKOD6,NEMREND1,NEMREND2,NEMREND3,NEMREND4,NEMREND5,NEMREND6,EUJARP,EUJARM,TAVOL " +
                    "FROM ALKTB21 WHERE EZREGI IS NULL AND SZEMSZAM = '" + SqlSzoveg(SZEMSZAM) + "'");

                // ToList snapshots each collection, so deleting objects does not alter the
                // sequence being enumerated. The deletions come before any row is built, so the
                // rebuilt entries start from empty accumulators.
                foreach (MunkPJarulekNegyedevek mu in jogviszony.MunkPJarulekNegyedevek.ToList())
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(mu);
                }

                foreach (EGBiztJarulekElozoEv ItemToDelete in jogviszony.EGBiztJarulekElozoEv.ToList())
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(ItemToDelete);
                }

                foreach (ElozoEvNemRend elern in jogviszony.ElozoEvNemRend.ToList())
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(elern);
                }

                foreach (DataRow dr in AlkTb21.Rows)
                {
                    // A missing or unparsable month becomes 0 and fails the 1..12 check, so that
                    // row is skipped after a message.
                    int honap = KonvertalInt(dr["HONAP"].ToString(), "TP adat", 0) ?? 0;
                    if (honap < 1 || honap > 12)
                    {
                        Hibauzenet("Érvénytelen hónap a ALKTB táblában!");
                        continue;
                    }
                    decimal ebalap = KonvertalDecimal(dr["EBALAP"].ToString(), "TP adat", 0) ?? decimal.Zero;
                    // One EBALAP value feeds two results. ebalap goes to the monthly insurance
                    // split and is zeroed when EUJARP is zero. rendszrJarulekAlap goes to the
                    // quarterly base and is zeroed when EUJARM is zero. For example, EBALAP 300000
                    // with EUJARP 0 and EUJARM 1000 gives 0 and 300000.
                    decimal rendszrJarulekAlap = ebalap;
                    if ((KonvertalDecimal(dr["EUJARP"].ToString(), "TP adat", 0) ?? decimal.Zero) == decimal.Zero)  
                    {
                        ebalap = decimal.Zero;
                    }

                    if ((KonvertalDecimal(dr["EUJARM"].ToString(), "TP adat", 0) ?? decimal.Zero) == decimal.Zero)  
                    {
                        rendszrJarulekAlap = decimal.Zero;
                    }
                    decimal utbJarulekAlap = KonvertalDecimal(dr["UTBJALAP"].ToString(), "TP adat", 0) ?? decimal.Zero;

                    if ((KonvertalDecimal(dr["UTBJAR"].ToString(), "TP adat", 0) ?? decimal.Zero) == decimal.Zero)  
                    {
                        utbJarulekAlap = decimal.Zero;
                    }

                    // TAVOL holds the absence days used later for the worked fraction of this
                    // month.
                    decimal tavolletNapokSzama = KonvertalDecimal(dr["TAVOL"].ToString(), "TP adat", 0) ?? decimal.Zero;

                    // Sums the six NEMREND amounts for the month. Each nonzero amount also becomes
                    // its own ElozoEvNemRend entry spanning that whole month. Jelleg is null when
                    // the code is not in ITdic.
                    decimal nemRendszJarulekAlapOsszesen = decimal.Zero;
                    for (int i = 1; i <= 6; i++)
                    {
                        decimal nemrend = KonvertalDecimal(dr["NEMREND" + i.ToString()].ToString(), "TP adat", 0) ?? decimal.Zero;
                        nemRendszJarulekAlapOsszesen += nemrend;


                        if (nemrend != decimal.Zero)  
                        {
                            string nemrendkod = dr["NEMRKOD" + i.ToString()].ToString();

                            ElozoEvNemRend elern = new ElozoEvNemRend()
                            {
                                Ev = Globalis.ElozoSzamfejtesiEvInt,
                                Honap = honap,
                                IdoszakKezdete = Segedeszkoz.HonapEleje(honap),
                                IdoszakVege = Segedeszkoz.HonapVege(honap),
                                KifizetesNapja = Segedeszkoz.HonapVege(honap),
                                Osszeg = nemrend,
                                JogCim = Segedeszkoz.toInt(nemrendkod),
                                Jelleg = ITdic.ContainsKey(nemrendkod.ToString()) ? ITdic[nemrendkod.ToString()] : null,
                                MODDATE = DateTime.Now,
                                MODNEV = Globalis.Felhasznalo.Nev
                            };

                            jogviszony.ElozoEvNemRend.Add(elern);
                        }
                    }

                    EGBiztJarulekElozoEv egb = jogviszony.EGBiztJarulekElozoEv.FirstOrDefault(eg => eg.Ho == honap);
                    if (egb == null)
                    {
                        egb = new EGBiztJarulekElozoEv();
                        egb.Ho = honap;
                        jogviszony.EGBiztJarulekElozoEv.Add(egb);
                    }
                    // Splits the month's insured base ebalap + utbJarulekAlap into an irregular
                    // part capped by that base, and the regular remainder. For example, 300000 +
                    // 50000 with 100000 irregular gives 100000 irregular and 250000 regular. With
                    // 400000 irregular it gives 350000 and 0. The two parts always sum to the
                    // base.
                    egb.NemRendszeresJarulekAlap += Math.Min(nemRendszJarulekAlapOsszesen, ebalap + utbJarulekAlap);
                    egb.RendszeresJarulekAlap += ebalap + utbJarulekAlap - Math.Min(nemRendszJarulekAlapOsszesen, ebalap + utbJarulekAlap);

                    // Finds the quarter of this month in the previous year. Rows are found or
                    // created by (Ev, Negyed), so the three months of a quarter accumulate into
                    // one MunkPJarulekNegyedevek.
                    Segedeszkoz.NegyedEv negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt - 1, honap, 1), false);

                    MunkPJarulekNegyedevek mu = jogviszony.MunkPJarulekNegyedevek.FirstOrDefault(m => m.Ev == Globalis.SzamfejtesiEvInt - 1 && m.Negyed == negyedev.Negyed);
                    if (mu == null)
                    {
                        mu = new MunkPJarulekNegyedevek();
                        mu.Ev = Globalis.SzamfejtesiEvInt - 1;
                        mu.Negyed = negyedev.Negyed;
                        jogviszony.MunkPJarulekNegyedevek.Add(mu);
                    }
                    mu.JarulekAlap += rendszrJarulekAlap;
                    mu.JarulekAlap += utbJarulekAlap;

                    // Share of the month not absent. If NaptariNapokSzama returns 30 and TAVOL is
                    // 6, this is 1 - 6/30 = 0.8. It is counted only for months with a nonzero
                    // base, so empty months add no month fraction.
                    decimal munkHonapokSzama = decimal.One - tavolletNapokSzama / Segedeszkoz.NaptariNapokSzama(Globalis.SzamfejtesiEvInt - 1, honap);

                    if (rendszrJarulekAlap + utbJarulekAlap != decimal.Zero)  
                    {
                        mu.HonapokSzama += munkHonapokSzama;
                    }
                }
            }
            catch (Exception)
            {
                log.InfoFormat(@"Nincs meg a ALKTB tabla (SZEMSZAM: {0})", SZEMSZAM);
                return;
            }
            try
            {
                // TAGTB21 rows add to the same per-month EGBiztJarulekElozoEv entries as the
                // ALKTB21 pass. All of their base counts as regular, with none treated as
                // irregular.
                DataTable TagTb21 = Segedeszkoz.BeolvasDFBTable(vallalatPath,
                    "select SZEMSZAM,HONAP,EBALAP,UTBJALAP,UTBJAR,EUJARP,KATA " +
                    "FROM TAGTB21 WHERE EZREGI IS NULL AND SZEMSZAM = '" + SqlSzoveg(SZEMSZAM) + "'");

                foreach (DataRow dr in TagTb21.Rows)
                {
                    int honap = KonvertalInt(dr["HONAP"].ToString(), "TP adat", 0) ?? 0;
                    decimal ebalap = KonvertalDecimal(dr["EBALAP"].ToString(), "TP adat", 0) ?? decimal.Zero;

                    if ((KonvertalDecimal(dr["EUJARP"].ToString(), "TP adat", 0) ?? decimal.Zero) == decimal.Zero)
                    {
                        ebalap = decimal.Zero;
                    }

                    decimal utbJarulekAlap = KonvertalDecimal(dr["UTBJALAP"].ToString(), "TP adat", 0) ?? decimal.Zero;

                    if ((KonvertalDecimal(dr["UTBJAR"].ToString(), "TP adat", 0) ?? decimal.Zero) == decimal.Zero)  
                    {
                        utbJarulekAlap = decimal.Zero;
                    }

                    decimal kata = KonvertalDecimal(dr["KATA"].ToString(), "TP adat", 0) ?? decimal.Zero;

                    if (honap < 1 || honap > 12)
                    {
                        Hibauzenet("Érvénytelen hónap a ALKTB táblában!");
                        continue;
                    }

                    EGBiztJarulekElozoEv egb = jogviszony.EGBiztJarulekElozoEv.FirstOrDefault(eg => eg.Ho == honap);
                    if (egb == null)
                    {
                        egb = new EGBiztJarulekElozoEv();
                        egb.Ho = honap;
                        jogviszony.EGBiztJarulekElozoEv.Add(egb);
                    }

                    egb.RendszeresJarulekAlap += ebalap + utbJarulekAlap;
                    // Only a KATA of exactly 50000 or 75000 adds the matching monthly constant
                    // from Allando. Any other value adds nothing beyond EBALAP and UTBJALAP.
                    if (kata == 50000m)  
                    {
                        egb.RendszeresJarulekAlap += Allando.KATAFoallasuEllatasAlapjaElozoEv(honap);
                    }
                    else if (kata == 75000m)  
                    {
                        egb.RendszeresJarulekAlap += Allando.KATAFoallasuMagasabbEllatasAlapjaElozoEv(honap);
                    }
                }
            }
            catch (Exception)
            {
                log.InfoFormat(@"Nincs meg a TAGTB tabla (SZEMSZAM: {0})", SZEMSZAM);
            }
        }
        /// <summary>
        /// For each valid ALKTB21 month, finds or creates the TavolletAdatok whose Idoszak is the
        /// first day of that month in the previous year. NettoBerOsszeg is assigned, not added, as
        /// KIFIZ + LEVONAS; for example 200000 + 50000 gives 250000. If a month appears twice, the
        /// later row wins. Failures are logged and swallowed.
        /// </summary>
        private void KeresetiAdatokAtvetele(JOGVISZONY jogviszony, string SZEMSZAM)
        {
            try
            {
                DataTable AlkTb21 = Segedeszkoz.BeolvasDFBTable(vallalatPath,
                    "select SZEMSZAM,HONAP,LEVONAS,KIFIZ " +
                    "FROM ALKTB21 WHERE EZREGI IS NULL AND SZEMSZAM = '" + SqlSzoveg(SZEMSZAM) + "'");
                foreach (DataRow dr in AlkTb21.Rows)
                {
                    int honap = KonvertalInt(dr["HONAP"].ToString(), "TP adat", 0) ?? 0;
                    if (honap < 1 || honap > 12)
                    {
                        Hibauzenet("Érvénytelen hónap a ALKTB táblában!");
                        continue;
                    }
                    DateTime datum = new DateTime(Globalis.SzamfejtesiEvInt - 1, honap, 1);
                    decimal BER22_KIF_NEM_EV_LEVONAS = KonvertalDecimal(dr["LEVONAS"].ToString(), "TP adat", 0) ?? decimal.Zero;
                    decimal BER22_KIF_NEM_ORA_B_KIFIZETVE = KonvertalDecimal(dr["KIFIZ"].ToString(), "TP adat", 0) ?? decimal.Zero;
                    TavolletAdatok ta = jogviszony.TavolletAdatok.FirstOrDefault(t => t.Idoszak == datum);
                    if (ta == null)
                    {
                        ta = new TavolletAdatok();
                        jogviszony.TavolletAdatok.Add(ta);
                        ta.Idoszak = datum;
                    }
                    ta.NettoBerOsszeg = BER22_KIF_NEM_ORA_B_KIFIZETVE + BER22_KIF_NEM_EV_LEVONAS;
                }
            }
            catch (Exception ex)
            {
                log.Error("Nincs meg a ALKTB tábla", ex);
            }
        }

        /// <summary>
        /// Doubles every apostrophe so the value can sit inside a single-quoted SQL literal; a'b
        /// becomes a''b. Null stays null, and string concatenation then inserts nothing.
        /// </summary>
        private static string SqlSzoveg(string ertek)
        {
            return ertek == null ? null : ertek.Replace("'", "''");
        }

        private void AtutalLevonasKodTextBox_Enter(object sender, EventArgs e)
        {
            // Shows the hint when focus enters the box. It is placed just below the box by using
            // the box's height as the vertical offset.
            toolTip.Show("Ha kitölti, akkor az ilyen kódú levonás esetén a jogviszonyoknál átutalásos bérfizetést jelöl és beírja a bankszámlaszámot.", AtutalLevonasKodTextBox, 0, AtutalLevonasKodTextBox.Height);
        }

        private void TesztUjVAzonTextBox_Validated(object sender, CancelEventArgs e)
        {
            // A zero value flags the box. Any other value clears the flag, because an empty
            // message removes the error icon.
            if (TesztUjVAzonTextBox.ValueDecimal == decimal.Zero)
            {
                errorProviderAll.SetError(TesztUjVAzonTextBox, @"Nem lehet nulla!");
            }
            else
            {
                errorProviderAll.SetError(TesztUjVAzonTextBox, @"");
            }
        }

        /// <summary>
        /// Scales the yearly allowance Alap by the part of the previous year from Belepes to 31
        /// December, divided by 365. Entry before 1 January, or no entry date, counts the full
        /// year. Entry on 1 July of a 365-day year gives 184 days, so 184/365 × 20 = 10.08, which
        /// rounds to 10. A null Alap gives 0.
        /// </summary>
        private short IdoaranyosSzabadsagIdeiglenes(short? Alap, DateTime? Belepes)
        {
            DateTime ev_eleje = new DateTime(Globalis.SzamfejtesiEvInt - 1, 1, 1);
            DateTime ev_vege = new DateTime(Globalis.SzamfejtesiEvInt - 1, 12, 31);
            if (Belepes < ev_eleje) Belepes = ev_eleje;
            decimal Evben_nap_ossz = (decimal)(ev_vege - (Belepes ?? ev_eleje)).TotalDays + 1;
            Evben_nap_ossz.HaNegativLegyenNulla();
            decimal Evben_muszak_ossz = Evben_nap_ossz / 365;
            return (short)Math.Round((Evben_muszak_ossz * (Alap ?? 0)).HaNegativLegyenNulla(), MidpointRounding.AwayFromZero);
        }

        private void EltartotakAtveszt(DataRow regiJogviszony, JOGVISZONY jogviszony, SZEMELY szemely)
        {
            // A fetus count of 0 is stored as null, so start and end dates are read only for a
            // real count. A missing start date is set to HonapEleje(1), after a message.
            jogviszony.Magzat1Szam = (int?)KonvertalDecimal(regiJogviszony["MAGZAT1"].ToString(), "Magzatok száma(1)", 0);
            if (jogviszony.Magzat1Szam == 0) jogviszony.Magzat1Szam = null;
            if (jogviszony.Magzat1Szam != null)
            {
                jogviszony.Magzat1Kezdet = KonvertalDatum(regiJogviszony["VARAND1K"].ToString(), "VARAND1K");
                if (jogviszony.Magzat1Kezdet == null)
                {
                    Hibauzenet("Ha a magzatok száma meg van adva, akkor kötelező kitölteni a kezdődátumot is! (Az év eleje lett beállítva)");
                    jogviszony.Magzat1Kezdet = Segedeszkoz.HonapEleje(1);

                }
                jogviszony.Magzat1Veg = KonvertalDatum(regiJogviszony["VARAND1V"].ToString(), "VARAND1V");
            }

            jogviszony.Magzat2Szam = (int?)KonvertalDecimal(regiJogviszony["MAGZAT2"].ToString(), "Magzatok száma(2)", 0);
            if (jogviszony.Magzat2Szam == 0) jogviszony.Magzat2Szam = null;
            if (jogviszony.Magzat2Szam != null)
            {
                jogviszony.Magzat2Kezdet = KonvertalDatum(regiJogviszony["VARAND2K"].ToString(), "VARAND2K");
                if (jogviszony.Magzat2Kezdet == null)
                {
                    Hibauzenet("Ha a magzatok száma meg van adva, akkor kötelező kitölteni a kezdődátumot is! (Az év eleje lett beállítva)");
                    jogviszony.Magzat2Kezdet = Segedeszkoz.HonapEleje(1);

                }
                jogviszony.Magzat2Veg = KonvertalDatum(regiJogviszony["VARAND2V"].ToString(), "VARAND2V");
            }

            // DateTime.MinValue means no declaration date was found, and then the record's
            // existing dates are left as they are.
            if (eltartottNyilatkozatValtozasDatum != DateTime.MinValue)
            {
                jogviszony.EltartottKedvNyilatDatum = eltartottNyilatkozatValtozasDatum;
            }

            if (eltartottNyilatkozatNyilatkozatDatum != DateTime.MinValue)
            {
                jogviszony.EltartottKedvNyilatBekovDatum = eltartottNyilatkozatNyilatkozatDatum;
            }

            // NOCSALK equal to "N" makes every month's dependant type NemSzamit0 and turns
            // allowance sharing off. Any other value, including empty, allows the cached types.
            bool eltartottak_szamithatok = regiJogviszony["NOCSALK"].ToString() != "N";
            foreach (ELTARTOTT item in szemely.ELTARTOTT)
            {
                // Adds twelve monthly JOGEltartott rows per dependant. All twelve take the same
                // type, read from position 11 of the cached entry for that ELTARTAZ.
                for (int i = 1; i <= 12; i++)
                {
                    JOGEltartott je = new JOGEltartott();
                    je.Honap = i;
                    je.ELTARTAZ = item.ELTARTAZ;
                    if (eltartottak_szamithatok)
                    {
                        je.Tipus = eltartottKodokCache[je.ELTARTAZ][11];
                    }
                    else
                    {
                        je.Tipus = (string)Allando.EltartottTipus.NemSzamit0;
                    }
                    jogviszony.JOGEltartott.Add(je);
                    je.MODDATE = DateTime.Now;
                    je.MODNEV = Globalis.Felhasznalo.Nev;
                }
            }

            // The Magzat counts are nullable, and null > 0 is false. So a person with no
            // dependants and no fetus count gets no allowance rows and no mode.
            if (szemely.ELTARTOTT.Count() > 0 || jogviszony.Magzat1Szam > 0 || jogviszony.Magzat2Szam > 0)
            {
                // The mode is joint only when the spouse type is Hazastars1; every other value,
                // including null, gives the alone mode.
                if (szemely.HazasTTipus == (string)Allando.HazastarsTipus.Hazastars1)
                {
                    jogviszony.CsaladiKedvErvenyesitesModja = (string)Allando.CsaladiKedvErvenyesitesMod.Kozosen2;
                }
                else
                {
                    jogviszony.CsaladiKedvErvenyesitesModja = (string)Allando.CsaladiKedvErvenyesitesMod.Egyedul1;
                }

                for (int i = 1; i <= 12; i++)
                {
                    JOGEltartottKedvezmeny jeke = new JOGEltartottKedvezmeny();
                    jeke.Honap = i;
                    jogviszony.JOGEltartottKedvezmeny.Add(jeke);
                    if (eltartottak_szamithatok)
                    {
                        jeke.CsaladiKedvJarulekokbol = regiJogviszony["CSJKNEM12"].ToString() != "N";
                        // GYERKAT12 empty or zero means no sharing. Otherwise GYERKJV12 equal to
                        // "X" selects sharing against the own record (OsszegSajatJogv4), and
                        // anything else selects Osszeg2. The value is stored as 0 when null. All
                        // twelve months get identical settings.
                        decimal? Kedvmerteke = KonvertalDecimal(regiJogviszony["GYERKAT12"].ToString(), "eltartott kedvezmény megosztás mértéke", 0);
                        if (Kedvmerteke == null || Kedvmerteke == 0.0m)
                        {
                            jeke.KedvMegosztasMod = (string)Allando.EltartottMegosztasMod.Nincs1;
                        }
                        else
                        {
                            if (regiJogviszony["GYERKJV12"].ToString() == "X")
                            {
                                jeke.KedvMegosztasMod = (string)Allando.EltartottMegosztasMod.OsszegSajatJogv4;
                            }
                            else
                            {
                                jeke.KedvMegosztasMod = (string)Allando.EltartottMegosztasMod.Osszeg2;
                            }
                        }
                        jeke.KedvMegosztasErteke = Kedvmerteke ?? decimal.Zero;
                    }
                    else
                    {
                        jeke.CsaladiKedvJarulekokbol = false;
                        jeke.KedvMegosztasMod = (string)Allando.EltartottMegosztasMod.Nincs1;
                        jeke.KedvMegosztasErteke = 0.0m;
                    }
                    jeke.MODDATE = DateTime.Now;
                    jeke.MODNEV = Globalis.Felhasznalo.Nev;
                }
            }
        }

        private string KonvertalSzochoTvCsokkKedv(string ertek)
        {
            // Only the empty string is mapped to Egyiksem_0. Null and every other value are
            // returned unchanged.
            if (ertek == "")
            {
                return (string)Allando.SzochoTvCsokkentettOsszeguKedvezmeny.Egyiksem_0;
            }
            return ertek;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components container only on explicit disposal, not from a
            // finalizer, then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
