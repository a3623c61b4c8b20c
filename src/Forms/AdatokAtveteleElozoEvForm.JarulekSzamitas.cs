/*
 * Builds the new year's derived payroll tables for one employment record (ujJogviszony) from the
 * previous year's data in ElozoEviDB. Each method takes the old JOGVISZONY, the new JOGVISZONY and
 * the old year's SZAMFEJT rows. It finds or creates the child row for each month or quarter, then
 * overwrites that row's computed fields, so running it again updates rows instead of duplicating
 * them. TavolletAdatokSzamol and MunkPJarulekNegyedevekSzamol each finish with
 * Adatbazis.DB.SaveDB. EGBiztJarulekElozoEvSzamol does not save its own changes.
 */
using Ber.ElozoEviDB;
using ClassExtensions;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using static Ber.OsForm;

namespace Ber
{
    public partial class AdatokAtveteleElozoEvForm : OsForm
    {

        /// <summary>
        /// Returns at once unless the new record's FoglalkozasJellege maps to
        /// Szamfejtes.Tipus.Alkalmazott. Otherwise it fills TavolletAdatok for each of the 12
        /// months before Allando.EvElsoNapja from that month's SZAMFEJT. It then copies older rows
        /// from regiTavAdatok, going back up to three years before EvElsoNapja.
        /// </summary>
        private void TavolletAdatokSzamol(ElozoEviDB.JOGVISZONY jogviszony, JOGVISZONY ujJogviszony, List<ElozoEviDB.SZAMFEJT> szamfejtesek, List<ElozoEviDB.TavolletAdatok> regiTavAdatok)
        {
            if (Szamfejtes.TipusJellegbol(ujJogviszony.FoglalkozasJellege) != Szamfejtes.Tipus.Alkalmazott)
            {
                return;
            }

            // If EvElsoNapja is the first day of year Y, the window runs from January of Y-1.
            // befejezoDatum stays fixed at that start, so the later copy of old rows takes only
            // Y-3 and Y-2 and never overlaps the recomputed months.
            DateTime idoszak = Allando.EvElsoNapja.AddMonths(-12);
            DateTime befejezoDatum = idoszak;

            for (int i = 0; i < 12; i++)
            {
                // Skips a month whose last day falls before BELEPES. The month is advanced here
                // because continue bypasses the increment at the end of the loop.
                if (jogviszony.BELEPES > idoszak.AddMonths(1).AddDays(-1))
                {
                    idoszak = idoszak.AddMonths(1);
                    continue;
                }

                // Matches on both month and year, because the list can also hold older rows copied
                // in by the second phase.
                TavolletAdatok? tavAdatok = ujJogviszony.TavolletAdatok.FirstOrDefault(t => t.Idoszak.Month == idoszak.Month && t.Idoszak.Year == idoszak.Year);
                if (tavAdatok == null)
                {
                    tavAdatok = new TavolletAdatok();
                    tavAdatok.Idoszak = idoszak;
                    ujJogviszony.TavolletAdatok.Add(tavAdatok);
                }

                // Matches on the month number only, so szamfejtesek is expected to hold a single
                // year. A month with no SZAMFEJT keeps its existing values, or defaults if the row
                // is new.
                ElozoEviDB.SZAMFEJT? szamfejtes = szamfejtesek.FirstOrDefault(s => s.IDOSZAK == idoszak.Month);
                if (szamfejtes != null)
                {
                    // A manually entered hour count (KeziLedolgozottOrakSzama) takes precedence
                    // over the computed one.
                    tavAdatok.LedolgozottOra = szamfejtes.KeziLedolgozottOrakSzama ?? szamfejtes.LedolgozottOrakSzama;
                    // For example, 16 paid absence hours minus 8 paid holiday hours minus 0 other
                    // hours plus 4 unpaid hours on personal-calendar workdays minus 0 gives 12.
                    tavAdatok.FizetettTavolletOra = szamfejtes.FizetettTavolletOrakSzama - szamfejtes.FizUnnOra - szamfejtes.FizKereseptelenTavolOra + szamfejtes.NemFizTavOrakAmiMunkanapSzemelyesNaptarban - szamfejtes.FelmentesiIdoreEsoUnnepnapOrakOraberesnek ;
                    // A null FizetettTavolletOra counts as zero, so the scheduled hours are then
                    // just the worked hours.
                    tavAdatok.BeosztasSzerintiOra = tavAdatok.LedolgozottOra + (tavAdatok.FizetettTavolletOra ?? 0);

                    // Each supplement group is picked by its TavolletiDijbaSzamit code, parsed
                    // from the Allando constant. A manual amount (KeziOsszeg) is preferred over
                    // Osszeg, and an empty group sums to zero.
                    IEnumerable<ElozoEviDB.SZBERPOT>? muszakEjszakaiPoltek = szamfejtes.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.MuszakEjszakai1));
                    if (muszakEjszakaiPoltek != null)
                    {
                        tavAdatok.MuszakiEjszakaiPotlekOra = muszakEjszakaiPoltek.Sum(b => b.ORA ?? 0);
                        tavAdatok.MuszakiEjszakaiPotlekOsszeg = muszakEjszakaiPoltek.Sum(b => b.KeziOsszeg ?? b.Osszeg ?? 0);
                    }

                    IEnumerable<ElozoEviDB.SZBERPOT>? ugyeletiKeszenletiPotlek = szamfejtes.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.UgyeletKeszenlet2));
                    if (ugyeletiKeszenletiPotlek != null)
                    {
                        tavAdatok.UgyeletiKeszenletiPotlekOra = ugyeletiKeszenletiPotlek.Sum(b => b.ORA ?? 0);
                        tavAdatok.UgyeletiKeszenletiPotlekOsszeg = ugyeletiKeszenletiPotlek.Sum(b => b.KeziOsszeg ?? b.Osszeg ?? 0);
                    }

                    // Counts Sundays marked "M" in the NAPTAR string. The loop stops at the
                    // shorter of the month length and the string length, so a short calendar
                    // string cannot index out of range.
                    tavAdatok.VasarnapPotlekNap = 0;
                    for (int j = 1; j <= DateTime.DaysInMonth(idoszak.Year, idoszak.Month) && j <= szamfejtes.NAPTAR.Length; j++)
                    {
                        if (Segedeszkoz.EzVasarnap(idoszak.Year, idoszak.Month, j))
                        {
                            if (szamfejtes.NAPTAR[j - 1].ToString() == "M")
                            {
                                tavAdatok.VasarnapPotlekNap++;
                            }
                        }
                    }

                    IEnumerable<ElozoEviDB.SZBERPOT>? vasaripotlek = szamfejtes.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.VasarnapiPotlek4));
                    if (vasaripotlek != null)
                    {
                        // Sunday supplement days are added to the counted calendar Sundays, but
                        // the amount on the next line replaces the old value.
                        tavAdatok.VasarnapPotlekNap += vasaripotlek.Sum(b => (decimal?)b.Nap) ?? 0;
                        tavAdatok.VasarnapPotlekOsszeg = vasaripotlek.Sum(b => b.KeziOsszeg ?? b.Osszeg) ?? 0;
                    }

                    IEnumerable<ElozoEviDB.SZBERPOT>? egyebPotlek = szamfejtes.SZBERPOT.Where(b => b.TavolletiDijbaSzamit == int.Parse(Allando.BerpotlekTavolletTipus.EgyebPotlek3));
                    if (egyebPotlek != null)
                    {
                        tavAdatok.EgyebPotlekOsszeg = egyebPotlek.Sum(b => b.KeziOsszeg ?? b.Osszeg ?? 0);
                    }

                    // A zero performance-wage hour count falls back to the worked hours, with the
                    // manual value preferred.
                    tavAdatok.TeljesitmenyberesOra = szamfejtes.TeljesitemenyBeresOra != 0 ? szamfejtes.TeljesitemenyBeresOra : szamfejtes.KeziLedolgozottOrakSzama ?? szamfejtes.LedolgozottOrakSzama;
                    tavAdatok.TeljesitmenyberOsszege = szamfejtes.TeljesitmenyBer;

                    // Sums only items that are included in the payable amount and whose
                    // calculation mode is NemPenzbeli3 or Adomentes6, preferring the manual
                    // amount.
                    decimal egyebJuttatasokIdoarany = szamfejtes.SZEJUT
                        .Where(ej => ej.KifizetendoOsszegben && (ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3 || ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Adomentes6))
                        .Sum(ej => (decimal?)(ej.KeziOsszeg ?? ej.OSSZEG)) ?? 0;

                    // For example, a payable 200000 plus deductions of 10000 and 5000 minus 3000
                    // of such items gives 212000. A null payable amount counts as zero.
                    tavAdatok.NettoBerOsszeg = (szamfejtes.KifizetedoOsszeg ?? 0) + szamfejtes.LevonasokDijaAdoAlap + szamfejtes.LevonasokDijaNemAdoAlap - egyebJuttatasokIdoarany;
                }

                idoszak = idoszak.AddMonths(1);
            }

            // Régebbi táv adatok (legfeljebb 3 évvel korábbiak)
            DateTime regiDatum = Allando.EvElsoNapja.AddYears(-3);
            // Takes old rows in the half-open range from regiDatum up to, but not including,
            // befejezoDatum.
            foreach (ElozoEviDB.TavolletAdatok? elem in regiTavAdatok.Where(t => t.Idoszak >= regiDatum && t.Idoszak < befejezoDatum))
            {
                // Rows from before the month of entry are not copied.
                if (Segedeszkoz.HonapEleje(jogviszony.BELEPES) > elem.Idoszak)
                {
                    continue;
                }

                // An existing row for exactly the same Idoszak is deleted and replaced by a fresh
                // copy made with CopyDifferentType, not updated in place.
                TavolletAdatok? tavAdat = ujJogviszony.TavolletAdatok.FirstOrDefault(t => t.Idoszak == elem.Idoszak);
                if (tavAdat != null)
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(tavAdat);
                }

                tavAdat = new TavolletAdatok();
                tavAdat.CopyDifferentType(elem);
                ujJogviszony.TavolletAdatok.Add(tavAdat);
            }

            // One save covers both the monthly recalculation and the copied rows.
            Adatbazis.DB.SaveDB(false, false, false);

        }

        /// <summary>
        /// Works through the quarter offsets -3 to 0 from the last day of the year before
        /// EvUtolsoNapja. For each quarter it stores the summed labour-market and TB contribution
        /// bases and a fractional month count in a row keyed by Ev and Negyed.
        /// </summary>
        private void MunkPJarulekNegyedevekSzamol(ElozoEviDB.JOGVISZONY jogviszony, JOGVISZONY ujJogviszony, List<ElozoEviDB.SZAMFEJT> osszSzamfejtesek)
        {
            // Megkeresem, hogy mely hónapokhoz tartoznak az előző évi negyedévek, majd azokat listázom a szamfejtesekben
            for (int negyedev = -3; negyedev <=0; negyedev ++)
            {
                Segedeszkoz.NegyedEv negyed = Segedeszkoz.NegyedEvKiszamol(negyedev, Allando.EvUtolsoNapja.AddYears(-1), false);
                int kezdet = negyed.Kezdet.Month;
                int veg = negyed.Veg.Month;

                // Payroll rows are picked by month number alone, using the quarter's first and
                // last months.
                List<ElozoEviDB.SZAMFEJT>? szamfejtesek = osszSzamfejtesek.Where(s => s.IDOSZAK >= kezdet && s.IDOSZAK <= veg).ToList();


                MunkPJarulekNegyedevek? jarulekAdat = ujJogviszony.MunkPJarulekNegyedevek.FirstOrDefault(r => r.Ev == negyed.Ev && r.Negyed == negyed.Negyed);
                if (jarulekAdat == null)
                {
                    jarulekAdat = new MunkPJarulekNegyedevek();
                    jarulekAdat.Ev = negyed.Ev;
                    jarulekAdat.Negyed = negyed.Negyed;
                    ujJogviszony.MunkPJarulekNegyedevek.Add(jarulekAdat);
                }
                // Casting to decimal? makes an empty quarter give a base of zero through the ??
                // operator.
                jarulekAdat.JarulekAlap =  szamfejtesek.Sum(s => (decimal?)s.MunkaeroPiaciJarulekAlap) ?? 0;
                jarulekAdat.JarulekAlap += szamfejtesek.Sum(s => (decimal?)s.TbJarulekAlap) ?? 0;

                jarulekAdat.HonapokSzama = 0;
                // For the Egyeb5 employment type, months are counted by calendar availability
                // rather than by payroll. For example, 20 available days in a 30-day month add
                // 0.667.
                if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
                {
                    for (int honap = negyed.Kezdet.Month; honap <= negyed.Veg.Month; honap++)
                    {
                        // The year comes from Globalis.ElozoSzamfejtesiEvInt, not from negyed.Ev.
                        DateTime datum = new DateTime(Globalis.ElozoSzamfejtesiEvInt, honap, 1);

                        DateTime kezdo = Segedeszkoz.Kesobbi(datum, jogviszony.BELEPES ?? negyed.Kezdet);
                        DateTime veg1 = new DateTime(Globalis.ElozoSzamfejtesiEvInt, honap, 1);
                        veg1 = veg1.AddMonths(1);
                        veg1 = veg1.AddDays(-1);
                        DateTime veg2 = Segedeszkoz.Korabbi(veg1, jogviszony.KILEPES ?? negyed.Veg);
                        decimal rendelkezesreAllasNapok = Segedeszkoz.NaptariNapokSzama(kezdo, veg2);
                        decimal honapNapok = Segedeszkoz.NaptariNapokSzama(datum, veg1);

                        // Guards the division for the month's fraction.
                        if(honapNapok != 0)
                        {
                            jarulekAdat.HonapokSzama += rendelkezesreAllasNapok / honapNapok;
                        }
                    }
                }
                else
                {
                    // Otherwise each payroll row with a positive contribution base adds its period
                    // days minus unpaid absence days, divided by the days in its month. For
                    // example, a 1–31 period with 3 unpaid days in a 31-day month adds 28/31 ≈
                    // 0.903.
                    foreach (ElozoEviDB.SZAMFEJT szamfejtes in szamfejtesek)
                    {
                        decimal honapNapok = (decimal) ((Segedeszkoz.HonapVege(szamfejtes.IDOSZAK, negyed.Ev) - Segedeszkoz.HonapEleje(szamfejtes.IDOSZAK, negyed.Ev)).TotalDays + 1);
                        // The +1 makes the day count inclusive, so a period that starts and ends
                        // on the same day counts as one day.
                        decimal szamfejtesNapok = (decimal) ((szamfejtes.SzamfejtesVeg - szamfejtes.SzamfejtesKezdet).TotalDays + 1);
                        decimal tavNapok = szamfejtes.NemFizTavolletNapokSzama;
                        if (szamfejtesNapok != 0)
                        {
                            if(szamfejtes.MunkaeroPiaciJarulekAlap > 0 || szamfejtes.TbJarulekAlap > 0)
                            {
                                jarulekAdat.HonapokSzama += (szamfejtesNapok - tavNapok) / honapNapok;
                            }
                        }
                    }
                }
            }

            // Saves every quarter row in one call after the loop.
            Adatbazis.DB.SaveDB(false, false, false);
        }


        /// <summary>
        /// For months 1 to 12 it finds or creates the EGBiztJarulekElozoEv row by Ho. It then
        /// rebuilds that row's regular base, non-regular base and non-regular benefit base from
        /// that month's SZAMFEJT rows. The method does not call SaveDB itself.
        /// </summary>
        private void EGBiztJarulekElozoEvSzamol(ElozoEviDB.JOGVISZONY jogviszony, JOGVISZONY ujJogviszony, List<ElozoEviDB.SZAMFEJT> szamfejtesek)
        {
            for (int ho = 1; ho <= 12; ho++)
            {
                EGBiztJarulekElozoEv? jarulekAdat = ujJogviszony.EGBiztJarulekElozoEv.FirstOrDefault(e => e.Ho == ho);
                if (jarulekAdat == null)
                {
                    jarulekAdat = new EGBiztJarulekElozoEv();
                    jarulekAdat.Ho = ho;
                    ujJogviszony.EGBiztJarulekElozoEv.Add(jarulekAdat);
                }

                List<ElozoEviDB.SZAMFEJT> honapSzamfejtesek = szamfejtesek.Where(s => s.IDOSZAK == ho).ToList();
                // The first Alkalmazott2 row is used only for the SZTAVOL adjustment further down
                // and may be null.
                ElozoEviDB.SZAMFEJT szamfejtes = honapSzamfejtesek.FirstOrDefault(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2);

                // minBerKN is the Tulora1 supplement total for the month. It is subtracted from
                // the regular base and added to the non-regular base, which moves it between the
                // two.
                decimal minBerKN = honapSzamfejtesek.SelectMany(s => s.SZBERPOT).Where(n => n.POTLEK.POTLJELL == Allando.BerpotlekJelleg.Tulora1).Sum(n => n.KeziOsszeg ?? n.Osszeg) ?? 0;
                jarulekAdat.RendszeresJarulekAlap = 0;
                // Old-rule rows (RegiTbjSzerint) start from PenzbeliEgeszsegBiztJarulekAlap, and
                // the others start from TbJarulekAlap. Under EKHO, EKHOsJovedelem reduces the
                // subtracted non-regular part, floored at zero. For example, 50000 + 20000 -
                // 100000 becomes 0, so the full base stays.
                foreach (ElozoEviDB.SZAMFEJT szam in honapSzamfejtesek)
                {
                    if (szam.RegiTbjSzerint)
                    {
                        if (szam.EKHOSzerintAdozik)
                        {
                            jarulekAdat.RendszeresJarulekAlap += szam.PenzbeliEgeszsegBiztJarulekAlap - (szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres - szam.EKHOsJovedelem).HaNegativLegyenNulla();
                        }
                        else
                        {
                            jarulekAdat.RendszeresJarulekAlap += szam.PenzbeliEgeszsegBiztJarulekAlap - szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres;
                        }
                    }
                    else
                    {
                        if (szam.EKHOSzerintAdozik)
                        {
                            jarulekAdat.RendszeresJarulekAlap += szam.TbJarulekAlap - (szam.NemRendszeresJovedelemDijaTbJarKoteles + szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres - szam.EKHOsJovedelem).HaNegativLegyenNulla();
                        }
                        else
                        {
                            jarulekAdat.RendszeresJarulekAlap += szam.TbJarulekAlap - szam.NemRendszeresJovedelemDijaTbJarKoteles - szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres;
                        }
                    }

                }
                jarulekAdat.RendszeresJarulekAlap -= minBerKN;

                // Only the first KATA row counts. A KATAOsszeg of 50000 adds the normal benefit
                // base for its period, 75000 adds the higher one, and any other amount adds
                // nothing. Every path breaks out of the loop.
                foreach (ElozoEviDB.SZAMFEJT szam in honapSzamfejtesek)
                {
                    if (KATASzerintAdozik(szam))
                    {
                        if (szam.KATAOsszeg == 50000)
                        {
                            jarulekAdat.RendszeresJarulekAlap += Allando.KATAFoallasuEllatasAlapjaElozoEv(szam.IDOSZAK);
                            break;
                        }
                        if (szam.KATAOsszeg == 75000)
                        {
                            jarulekAdat.RendszeresJarulekAlap += Allando.KATAFoallasuMagasabbEllatasAlapjaElozoEv(szam.IDOSZAK);
                            break;
                        }
                        break;
                    }
                }





                // Reset each month, so a month without an Alkalmazott2 row makes no adjustment.
                decimal ossznapok = 0;
                decimal munkanapok = 0;
                decimal munkaidokeretArany = 0;
                if (szamfejtes != null)
                {
                    // TAVOKAZ 20 lines with TOL equal to zero give the total days, and those with
                    // a nonzero TOL give the worked days. The manual hour value is preferred for
                    // both.
                    ossznapok = szamfejtes.SZTAVOL.Where(szt => szt.TAVOKAZ == 20 && szt.TOL == 0).Sum(szt => szt.KeziOrakSzama ?? szt.OrakSzama) ?? 0; // Összesített napok
                    munkanapok = szamfejtes.SZTAVOL.Where(szt => szt.TAVOKAZ == 20 && szt.TOL != 0).Sum(szt => szt.KeziOrakSzama ?? szt.OrakSzama) ?? 0; // Ledolgozott munkanapok
                    if (ossznapok != 0 || munkanapok != 0)
                    {
                        // The adjustment needs a nonzero total-day count, both to divide by and
                        // for the result to mean anything.
                        if (ossznapok != 0)
                        {
                            decimal kifizetettAlapber = szamfejtes.SZTAVOL.Where(szt => szt.TAVOKAZ == 20).Sum(szt => szt.KeziOsszeg ?? szt.Osszeg) ?? 0;
                            // For example, 220000 paid on those lines with no EKHO income over 22
                            // days gives 10000 per day. A 2-day gap then removes 20000 from the
                            // regular base.
                            munkaidokeretArany = (kifizetettAlapber - szamfejtes.EKHOsJovedelem).HaNegativLegyenNulla() / ossznapok;

                            decimal szabadsagAlap = (ossznapok - munkanapok) * munkaidokeretArany;

                            jarulekAdat.RendszeresJarulekAlap -= szabadsagAlap;
                        }
                    }

                }




                // Both non-regular bases are reset every month before they are accumulated.
                jarulekAdat.NemRendszeresJarulekAlap = 0;
                jarulekAdat.NemRendszeresJuttatasJarulekAlap = 0;

                // Each branch adds back exactly the amount the matching regular branch subtracted,
                // including the same EKHO floor. Per row, the regular and non-regular parts
                // therefore add up to the starting base before the other adjustments.
                foreach (ElozoEviDB.SZAMFEJT szam in honapSzamfejtesek)
                {
                    if (szam.RegiTbjSzerint)
                    {
                        if (szam.EKHOSzerintAdozik)
                        {
                            jarulekAdat.NemRendszeresJarulekAlap += (szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres - szam.EKHOsJovedelem).HaNegativLegyenNulla();
                        }
                        else
                        {
                            jarulekAdat.NemRendszeresJarulekAlap += szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres;
                        }
                    }
                    else
                    {
                        if (szam.EKHOSzerintAdozik)
                        {
                            jarulekAdat.NemRendszeresJarulekAlap += (szam.NemRendszeresJovedelemDijaTbJarKoteles + szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres - szam.EKHOsJovedelem).HaNegativLegyenNulla();
                        }
                        else
                        {
                            jarulekAdat.NemRendszeresJarulekAlap += szam.NemRendszeresJovedelemDijaTbJarKoteles + szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres;
                        }
                    }
                    // Accumulates the raw non-regular benefit amount for every row, whatever its
                    // TB rule or EKHO status.
                    jarulekAdat.NemRendszeresJuttatasJarulekAlap += szam.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres;
                }
                jarulekAdat.NemRendszeresJarulekAlap += minBerKN;
            }
        }

    }

}
