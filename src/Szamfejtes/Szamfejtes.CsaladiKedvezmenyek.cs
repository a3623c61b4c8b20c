/*
 * Computes the monthly income-tax family allowances for one payroll calculation, szDB.
 * ElsoHazasokKedvezmenye handles the marriage allowance; EltartottKedv handles the dependants
 * allowance and reads szDB.HazasKedvezmenyErteke, so that field must already be set before it
 * runs. Both follow the same path: eligibility guards that return 0, quarterly summing for
 * quarterly filers, deducting what earlier Osszevon1 calculations of the month already granted,
 * adding carried-over unused amounts when asked, then capping at the remaining tax base and
 * reporting the excess through the out parameter. EltartottKedv can also move 15/100 of the excess
 * onto three contribution amounts. The static CsaladiKedvezmenyMaximuma overloads supply the
 * dependants cap from a calculation or an employment record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;
using log4net;

namespace Ber
{
    public abstract partial class Szamfejtes
    {
        #region Családi kedvezmények

        /// <summary>
        /// Hazasok SZJA-kedvezménye
        /// </summary>
        public virtual decimal ElsoHazasokKedvezmenye(out decimal HazasKedvIgenybeNemvett)
        {
            // Set first so that every early return below reports no unused amount.
            HazasKedvIgenybeNemvett = 0;


            if (!szDB.JarHazasKedvezmeny)
            {
                return 0;
            }

            if (szDB.VanFiatalKedvezmeny)    //110%-os családikedv jár a fiataloknak
            {
                return 0;
            }

            if (szDB.HOKOZI)
            {
                return 0;
            }
            if (szDB.FejlesztoFoglalkoztatas == true)
            {
                return 0;
            }

            // Only requires some overlap between this month and the entitlement period. An
            // entitlement ending on the month's third day still passes, and the stored monthly
            // amount is used without proration.
            if (!Segedeszkoz.VanAtfedesazIdoszakokKozott(Segedeszkoz.HonapEleje(honap), Segedeszkoz.HonapVege(honap), szDB.HazasKedvKezdete, szDB.HazasKedvVege))
            {
                return 0;
            }

            // An other-benefit calculation qualifies only when its first SZEJUT item exists and
            // uses Osszevon1. An empty list or any other mode yields 0. The later First() call
            // depends on this guard.
            if (this is SzamfejtesEgyeb && !(szDB.SZEJUT.FirstOrDefault() != null && szDB.SZEJUT.First().SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1))
            {
                return 0;
            }

            decimal HazasKedvMaxOsszeg = szDB.HazasKedvMaxOsszeg;

            // Quarterly filers get the allowance only in the quarter's last month. The cap there
            // is the sum of the monthly caps of current, non-HOKOZI calculations in the window
            // between the later of quarter start and entry, and the earlier of quarter end and
            // exit; in the other months the cap is 0. Example: for a January–March quarter and
            // entry on February 10, months 2 and 3 are summed. Only month numbers are compared. A
            // missing entry or exit date falls back to the quarter bounds.
            if (SzamfejtesVallakozo.NegyedevesBevallo(szDB.JOGVISZONY))//negyedévenként összegződnek
            {
                Segedeszkoz.NegyedEv negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt, honap, 1), true);
                if (negyedev.NegyedevUtolsoHonapja)
                {
                    DateTime KezdoDatum = Segedeszkoz.Kesobbi(negyedev.Kezdet, szDB.JOGVISZONY.BELEPES ?? DateTime.MinValue);
                    DateTime VegDatum = Segedeszkoz.Korabbi(negyedev.Veg, szDB.JOGVISZONY.KILEPES ?? DateTime.MaxValue);
                    // Summing as decimal? makes an empty set give null, which becomes 0.
                    HazasKedvMaxOsszeg = szDB.JOGVISZONY.SZAMFEJT.Where(sz => sz.IDOSZAK >= KezdoDatum.Month && sz.IDOSZAK <= VegDatum.Month && sz.AKTUALIS && !sz.HOKOZI).Sum(n => (decimal?)n.HazasKedvMaxOsszeg) ?? 0;
                }
                else
                {
                    HazasKedvMaxOsszeg = 0;
                }
            }

            bool vanKozbenKedvezmenyesSzamfejtes = false;
            decimal HazasKedvezmenyErtekeIgenybeNemVettSum = 0;


            if (this is SzamfejtesEgyeb)
            {

                SZEJUT juttatas = szDB.SZEJUT.First();

                // Earlier Osszevon1 calculations of the same employment in this month are those
                // whose SZAMFAZON is below the current benefit item's SZAMFAZON.
                IQueryable<SZAMFEJT> UtolagosElszamolasSzamfejtesLista = Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGVISZONY.JOGAZON, honap, honap).SelectMany(sz => sz.SZEJUT).Where(ej => ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).Select(ej => ej.SZAMFEJT).Where(sz => sz.SZAMFAZON < juttatas.SZAMFAZON);
                vanKozbenKedvezmenyesSzamfejtes = UtolagosElszamolasSzamfejtesLista.Count() > 0;
                decimal HazasKedvezmenyErtekeSum = UtolagosElszamolasSzamfejtesLista.Sum(sz => (decimal?)sz.HazasKedvezmenyErteke) ?? 0;
                // Their reported unused amounts are subtracted from this calculation's unused
                // figure further down, so the same excess is not reported again.
                HazasKedvezmenyErtekeIgenybeNemVettSum = UtolagosElszamolasSzamfejtesLista.Sum(sz => (decimal?)sz.HazasKedvIgenybeNemVettErteke) ?? 0;

                // Deducts what those calculations already granted, clamped at zero. Example: a cap
                // of 5000 with 3000 granted leaves 2000; with 6000 granted it gives 0, not -1000.
                HazasKedvMaxOsszeg = HazasKedvMaxOsszeg - HazasKedvezmenyErtekeSum;
                HazasKedvMaxOsszeg = HazasKedvMaxOsszeg.HaNegativLegyenNulla();


            }


            // Any value other than true takes the else branch. When the flag is true, the whole
            // earlier unused amount is marked as used and added to the cap below; otherwise it is
            // recorded as unused and the cap is unchanged.
            if (szDB.FelhalmozottCsaladiEsHazasKedvIgenybeveszi == true)
            {
                szDB.ElozoekbolFelhasnzaltHazasKedv = szDB.ElozolegIgenybeNemVettHazasKedv;
                szDB.ElozoekbolFelNEMhasnzaltHazasKedv = 0;
            }
            else
            {
                szDB.ElozoekbolFelhasnzaltHazasKedv = 0;
                szDB.ElozoekbolFelNEMhasnzaltHazasKedv = szDB.ElozolegIgenybeNemVettHazasKedv;
            }


            HazasKedvMaxOsszeg += szDB.ElozoekbolFelhasnzaltHazasKedv;

            // Runs after the carry-over has been added to the cap. The cap keeps it, but when an
            // earlier Osszevon1 calculation exists, this calculation records neither used nor
            // unused carry-over.
            if (vanKozbenKedvezmenyesSzamfejtes)
            {
                szDB.ElozoekbolFelhasnzaltHazasKedv = 0;
                szDB.ElozoekbolFelNEMhasnzaltHazasKedv = 0;
            }


            if (szDB.HOKOZI)//a korábban érvényesített kedvezménnyel csökkenteni kell az alapot
            {
                decimal HazasKedvezmenyErtekeSum = Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGAZON, honap, honap, true).Where(be => be.SZAMFAZON <= szDB.SZAMFAZON).Sum(be => (decimal?)be.HazasKedvezmenyErteke) ?? 0;
                HazasKedvMaxOsszeg = HazasKedvMaxOsszeg - HazasKedvezmenyErtekeSum + szDB.HazasKedvezmenyErteke;
            }


            // The remaining base is the consolidated tax base minus the personal allowance. If it
            // does not exceed the cap, the result is clipped to it and the excess goes to the out
            // value. Example: base 100000, personal 20000, cap 100000 gives 80000 returned and
            // 20000 unused, minus any earlier unused sum.
            decimal CsaladiKedvMaxOsszegenekMaradekAlapja = szDB.OsszevontAdoAlap - szDB.SzemelyiKedvErteke;
            if (CsaladiKedvMaxOsszegenekMaradekAlapja <= HazasKedvMaxOsszeg)
            {
                HazasKedvIgenybeNemvett = HazasKedvMaxOsszeg - CsaladiKedvMaxOsszegenekMaradekAlapja - HazasKedvezmenyErtekeIgenybeNemVettSum;
                HazasKedvMaxOsszeg = CsaladiKedvMaxOsszegenekMaradekAlapja;
            }

            return HazasKedvMaxOsszeg;
        }

        /// <summary>
        /// Eltartottak SZJA-kedvezménye
        /// </summary>
        public virtual decimal EltartottKedv(out decimal EltartottKedvIgenybeNemvett)
        {
            // Cleared up front, as in the marriage allowance, so that the guards below return with
            // no unused amount.
            EltartottKedvIgenybeNemvett = 0;

            if (szDB.EltartottKedvOEPErvenyesiti)
            {
                return 0;
            }

            if (szDB.HOKOZI)
            {
                return 0;
            }

            if (szDB.FejlesztoFoglalkoztatas == true)
            {
                return 0;
            }

            if (this is SzamfejtesEgyeb && !(szDB.SZEJUT.FirstOrDefault() != null && szDB.SZEJUT.First().SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1))
            {
                return 0;
            }

            // The number of beneficiaries must be between 0 and the number of dependants.
            // Otherwise the error is logged with SZAMFAZON and no allowance is given.
            if (szDB.EltartottakSzama < szDB.KedvezEltartottakSzama || szDB.KedvezEltartottakSzama < 0)
            {
                log.ErrorFormat("Hibás gyermek kedvezmény adatok({0})", szDB.SZAMFAZON);
                return 0;
            }

            decimal CsaladiKedvezmenyMaximuma_var;
            // A false result means invalid sharing data, which is already logged, and then no
            // allowance is given.
            if (!CsaladiKedvezmenyMaximuma(out CsaladiKedvezmenyMaximuma_var, szDB))
            {
                return 0;
            }
            decimal CsaladiKedvezmenyMaximumaSum = CsaladiKedvezmenyMaximuma_var;

            // The Ost sums collect quarter amounts. The nullable contribution sums stay null
            // outside the quarter's last month, so the limits further down then fall back to this
            // calculation's own contributions.
            decimal CsaladiKedvTermbenijarOsszegeSumOst = 0, CsaladiKedvPenzbenijarOsszegeSumOst = 0, CsaladiKedvNyugdijjarOsszegeSumOst = 0;
            decimal? TermEgeszsegBiztJarulekOsszegeSumOst = null, PenzbeliEgeszsegBiztJarulekOsszegeSumOst = null, NyugdijjJarulekOsszegeSumOst = null;


            bool WasPrevMonthNegyedev = false;


            // Unlike the marriage allowance, the non-final months of a quarter keep their own
            // monthly cap; only the last month rebuilds it as a quarter total.
            if (SzamfejtesVallakozo.NegyedevesBevallo(szDB.JOGVISZONY))//negyedévenként összegződnek
            {
                Segedeszkoz.NegyedEv negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt, honap, 1), true);
                if (negyedev.NegyedevUtolsoHonapja)
                {
                    // Forces the contribution step below even when nothing is left unused.
                    WasPrevMonthNegyedev = true;
                    DateTime KezdoDatum = Segedeszkoz.Kesobbi(negyedev.Kezdet, szDB.JOGVISZONY.BELEPES ?? DateTime.MinValue);
                    DateTime VegDatum = Segedeszkoz.Korabbi(negyedev.Veg, szDB.JOGVISZONY.KILEPES ?? DateTime.MaxValue);
                    IEnumerable<SZAMFEJT> SzamfejtesekAzIdoszakra = szDB.JOGVISZONY.SZAMFEJT.Where(sz => sz.IDOSZAK >= KezdoDatum.Month && sz.IDOSZAK <= VegDatum.Month && sz.AKTUALIS && !sz.HOKOZI);
                    CsaladiKedvezmenyMaximumaSum = 0;
                    TermEgeszsegBiztJarulekOsszegeSumOst = 0;
                    PenzbeliEgeszsegBiztJarulekOsszegeSumOst = 0;
                    NyugdijjJarulekOsszegeSumOst = 0;

                    decimal CsaladiKedvezmenyMaximuma_varMonth;

                    // Every calculation in the window adds its own cap, the current one included.
                    // For each other calculation, the allowance already taken from each
                    // contribution is added to the Ost sums, and its contribution is counted
                    // before that deduction. Example: a month that paid 4000 after 1000 was taken
                    // counts as 5000 available. The current calculation adds only its present
                    // contributions.
                    foreach (SZAMFEJT akt_szamfejtes in SzamfejtesekAzIdoszakra)
                    {

                        // The success flag is ignored here, so a record with invalid sharing data
                        // still adds whatever out value it produced.
                        Szamfejtes.CsaladiKedvezmenyMaximuma(out CsaladiKedvezmenyMaximuma_varMonth, akt_szamfejtes);
                        CsaladiKedvezmenyMaximumaSum = CsaladiKedvezmenyMaximumaSum + CsaladiKedvezmenyMaximuma_varMonth;
                        if (akt_szamfejtes.SZAMFAZON != szDB.SZAMFAZON)
                        {
                            CsaladiKedvTermbenijarOsszegeSumOst = CsaladiKedvTermbenijarOsszegeSumOst + akt_szamfejtes.CsaladiKedvTermbenijarOsszeg;
                            TermEgeszsegBiztJarulekOsszegeSumOst = TermEgeszsegBiztJarulekOsszegeSumOst + (akt_szamfejtes.TermEgeszsegBiztJarulekOsszeg + akt_szamfejtes.CsaladiKedvTermbenijarOsszeg);

                            CsaladiKedvPenzbenijarOsszegeSumOst = CsaladiKedvPenzbenijarOsszegeSumOst + akt_szamfejtes.CsaladiKedvPenzbenijarOsszeg;
                            PenzbeliEgeszsegBiztJarulekOsszegeSumOst = PenzbeliEgeszsegBiztJarulekOsszegeSumOst + (akt_szamfejtes.PenzbeliEgeszsegBiztJarulekOsszeg + akt_szamfejtes.CsaladiKedvPenzbenijarOsszeg);

                            CsaladiKedvNyugdijjarOsszegeSumOst = CsaladiKedvNyugdijjarOsszegeSumOst + akt_szamfejtes.CsaladiKedvNyugdijjarOsszeg;
                            NyugdijjJarulekOsszegeSumOst = NyugdijjJarulekOsszegeSumOst + (akt_szamfejtes.NyugdijjJarulekOsszeg + akt_szamfejtes.CsaladiKedvNyugdijjarOsszeg);
                        }
                        else
                        {
                            TermEgeszsegBiztJarulekOsszegeSumOst = TermEgeszsegBiztJarulekOsszegeSumOst + akt_szamfejtes.TermEgeszsegBiztJarulekOsszeg;
                            PenzbeliEgeszsegBiztJarulekOsszegeSumOst = PenzbeliEgeszsegBiztJarulekOsszegeSumOst + akt_szamfejtes.PenzbeliEgeszsegBiztJarulekOsszeg;
                            NyugdijjJarulekOsszegeSumOst = NyugdijjJarulekOsszegeSumOst + akt_szamfejtes.NyugdijjJarulekOsszeg;
                        }

                    }
                }
            }


            // Works on a copy so that the quarter or monthly cap itself stays unchanged.
            decimal CsaladiKedvezmenyMaximumaSumToBeUsed = CsaladiKedvezmenyMaximumaSum;


            bool vanKozbenKedvezmenyesSzamfejtes = false;
            decimal CsaladiKedvSZJAIgenybeNemVettErtekeSum = 0;



            if (this is SzamfejtesEgyeb)
            {
                SZEJUT juttatas = szDB.SZEJUT.First();

                // Same earlier-Osszevon1 lookup as for the marriage allowance, here summing the
                // dependants allowance and its unused amounts.
                IQueryable<SZAMFEJT> UtolagosElszamolasSzamfejtesLista = Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGVISZONY.JOGAZON, honap, honap).SelectMany(sz => sz.SZEJUT).Where(ej => ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).Select(ej => ej.SZAMFEJT).Where(sz => sz.SZAMFAZON < juttatas.SZAMFAZON);
                vanKozbenKedvezmenyesSzamfejtes = UtolagosElszamolasSzamfejtesLista.Count() > 0;
                decimal CsaladiKedvezmenyErtekeSum = UtolagosElszamolasSzamfejtesLista.Sum(sz => (decimal?)sz.EltartottKedvezmenyErteke) ?? 0;
                CsaladiKedvSZJAIgenybeNemVettErtekeSum = UtolagosElszamolasSzamfejtesLista.Sum(sz => (decimal?)sz.EltartottKedvIgenybeNemVettErteke) ?? 0;

                // Example: a cap of 50000 with 20000 already granted earlier this month leaves
                // 30000; a negative difference becomes 0.
                CsaladiKedvezmenyMaximumaSumToBeUsed = CsaladiKedvezmenyMaximumaSumToBeUsed - CsaladiKedvezmenyErtekeSum;
                CsaladiKedvezmenyMaximumaSumToBeUsed = CsaladiKedvezmenyMaximumaSumToBeUsed.HaNegativLegyenNulla();



            }



            // Same carry-over rule as for the marriage allowance: a true flag moves the earlier
            // unused dependants amount into the cap.
            if (szDB.FelhalmozottCsaladiEsHazasKedvIgenybeveszi == true)
            {
                szDB.ElozoekbolFelhasnzaltEltartottKedv = szDB.ElozolegIgenybeNemVettEltartottKedv;
                szDB.ElozoekbolFelNEMhasnzaltEltartottKedv = 0;
            }
            else
            {
                szDB.ElozoekbolFelhasnzaltEltartottKedv = 0;
                szDB.ElozoekbolFelNEMhasnzaltEltartottKedv = szDB.ElozolegIgenybeNemVettEltartottKedv;
            }







            CsaladiKedvezmenyMaximumaSumToBeUsed = CsaladiKedvezmenyMaximumaSumToBeUsed + szDB.ElozoekbolFelhasnzaltEltartottKedv;


            // As with the marriage allowance, this reset comes after the carry-over was added, so
            // the cap keeps the carried amount.
            if (vanKozbenKedvezmenyesSzamfejtes)
            {
                szDB.ElozoekbolFelhasnzaltEltartottKedv = 0;
                szDB.ElozoekbolFelNEMhasnzaltEltartottKedv = 0;
            }



            if (szDB.HOKOZI)//a korábban érvényesített kedvezménnyel csökkenteni kell az alapot
            {
                decimal CsaladiKedvezmenySum = Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGAZON, honap, honap, true).Where(be => be.SZAMFAZON <= szDB.SZAMFAZON).Sum(be => (decimal?)(be.EltartottKedvezmenyErteke + (be.CsaladiKedvNyugdijjarOsszeg + be.CsaladiKedvPenzbenijarOsszeg + be.CsaladiKedvTermbenijarOsszeg) / 0.15m)) ?? 0;//SZJAval együtt effektív módon kiszámolt korábbi kedvezmény 
                CsaladiKedvezmenyMaximumaSumToBeUsed = CsaladiKedvezmenyMaximumaSumToBeUsed - CsaladiKedvezmenySum + szDB.EltartottKedvezmenyErteke + (szDB.CsaladiKedvNyugdijjarOsszeg + szDB.CsaladiKedvPenzbenijarOsszeg + szDB.CsaladiKedvTermbenijarOsszeg) / 0.15m;//SZJAval együtt effektív módon kiszámolt adott számfejtésen érvényesített kedvezmény 
            }



            // The marriage allowance already stored on szDB is also subtracted, so the dependants
            // allowance only uses the base that the personal and marriage allowances left free.
            decimal CsaladiKedvMaxOsszegenekMaradekAlapja = szDB.OsszevontAdoAlap - szDB.HazasKedvezmenyErteke - szDB.SzemelyiKedvErteke;
            if (CsaladiKedvMaxOsszegenekMaradekAlapja <= CsaladiKedvezmenyMaximumaSumToBeUsed)
            {
                EltartottKedvIgenybeNemvett = CsaladiKedvezmenyMaximumaSumToBeUsed - CsaladiKedvMaxOsszegenekMaradekAlapja - CsaladiKedvSZJAIgenybeNemVettErtekeSum;
                CsaladiKedvezmenyMaximumaSumToBeUsed = CsaladiKedvMaxOsszegenekMaradekAlapja;
            }
            // Stored before the contribution step, which may lower the out value further on.
            szDB.CsaladiKedvSZJAIgenybeNemVett = EltartottKedvIgenybeNemvett;

            // Zeroed so that a recalculation does not keep old contribution shares; they stay 0
            // whenever the block below is skipped.
            szDB.CsaladiKedvTermbenijarOsszeg = 0;
            szDB.CsaladiKedvTermbenijarAlap = 0;
            szDB.CsaladiKedvPenzbenijarOsszeg = 0;
            szDB.CsaladiKedvPenzbenijarAlap = 0;
            szDB.CsaladiKedvNyugdijjarOsszeg = 0;
            szDB.CsaladiKedvNyugdijjarAlap = 0;

            // Moves the uncovered allowance onto contributions only when CsaladiKedvJarulekokbol
            // is set and either something is unused or this is a quarter's last month.
            if ((EltartottKedvIgenybeNemvett > 0 || WasPrevMonthNegyedev) && szDB.CsaladiKedvJarulekokbol)
            {
                // Computed as the base the allowances used plus the remaining base, times 17/100.
                // It only serves as an upper limit for the Ostermelo_Vallakozo1 case below.
                decimal KeresetAdojabolValoLevonasbolEsTeruletNKedv = (CsaladiKedvMaxOsszegenekMaradekAlapja + szDB.SzemelyiKedvErteke + szDB.HazasKedvezmenyErteke + szDB.Anya4GyermekSZJAKedvOsszegSum + szDB.FiatalKedvezmenySZJAKedvOsszegSum) * 17 / 100;

                // Example: 20000 unused becomes 3000 before rounding with Kerekit.
                decimal CsaladiKedvezmenyKulF = EltartottKedvIgenybeNemvett * 15 / 100;
                decimal CsaladiKedvezmenyKulFToCsaladiKedvezmenySum = ClassExtensions.MyExtensions.Kerekit(CsaladiKedvezmenyKulF);

                decimal CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok = CsaladiKedvezmenyKulFToCsaladiKedvezmenySum;
                // For Ostermelo_Vallakozo1, unless the company type is Ostermelo3, the pool is
                // also limited by the amount computed above.
                if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && Adatbazis.DB.vallalat.VTIPUS != Allando.VallalkozasTipusa.Ostermelo3)
                {
                    CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok = Math.Min(CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok, KeresetAdojabolValoLevonasbolEsTeruletNKedv);
                }

                // Each of the three contributions is filled in turn from one pool: in-kind health,
                // then cash health, then pension. The limit is the quarter total when it exists.
                // The share taken is the pool, or the limit if that is smaller, minus what other
                // calculations already took from that contribution.
                decimal TermEgeszsegBiztJarulekOsszegeMax = TermEgeszsegBiztJarulekOsszegeSumOst ?? szDB.TermEgeszsegBiztJarulekOsszeg;
                if (CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok <= TermEgeszsegBiztJarulekOsszegeMax)
                {
                    szDB.CsaladiKedvTermbenijarOsszeg = CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok - CsaladiKedvTermbenijarOsszegeSumOst;
                }
                else
                {
                    szDB.CsaladiKedvTermbenijarOsszeg = TermEgeszsegBiztJarulekOsszegeMax - CsaladiKedvTermbenijarOsszegeSumOst;
                }

                // Both this calculation's share and the other calculations' share leave the pool.
                // Example: pool 3000 and limit 1000 with nothing taken before give 1000 here,
                // leaving 2000 for cash health.
                CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok -= szDB.CsaladiKedvTermbenijarOsszeg + CsaladiKedvTermbenijarOsszegeSumOst;


                // Lowers this calculation's contribution by the share. The related base is
                // share/4*100, rounded: 1000 gives 25000.
                szDB.TermEgeszsegBiztJarulekOsszeg -= szDB.CsaladiKedvTermbenijarOsszeg;
                szDB.CsaladiKedvTermbenijarAlap = (szDB.CsaladiKedvTermbenijarOsszeg / 4 * 100).Kerekit();



                decimal PenzbeliEgeszsegBiztJarulekOsszegeMax = PenzbeliEgeszsegBiztJarulekOsszegeSumOst ?? szDB.PenzbeliEgeszsegBiztJarulekOsszeg;
                if (CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok <= PenzbeliEgeszsegBiztJarulekOsszegeMax)
                {
                    szDB.CsaladiKedvPenzbenijarOsszeg = CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok - CsaladiKedvPenzbenijarOsszegeSumOst;
                }
                else
                {
                    szDB.CsaladiKedvPenzbenijarOsszeg = PenzbeliEgeszsegBiztJarulekOsszegeMax - CsaladiKedvPenzbenijarOsszegeSumOst;
                }

                CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok -= szDB.CsaladiKedvPenzbenijarOsszeg + CsaladiKedvPenzbenijarOsszegeSumOst;


                szDB.PenzbeliEgeszsegBiztJarulekOsszeg -= szDB.CsaladiKedvPenzbenijarOsszeg;
                // Same step for cash health insurance; the base is share/3*100, so 300 gives
                // 10000.
                szDB.CsaladiKedvPenzbenijarAlap = (szDB.CsaladiKedvPenzbenijarOsszeg / 3 * 100).Kerekit();



                decimal NyugdijjJarulekOsszegeMax = NyugdijjJarulekOsszegeSumOst ?? szDB.NyugdijjJarulekOsszeg;
                if (CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok <= NyugdijjJarulekOsszegeMax)
                {
                    szDB.CsaladiKedvNyugdijjarOsszeg = CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok - CsaladiKedvNyugdijjarOsszegeSumOst;
                }
                else
                {
                    szDB.CsaladiKedvNyugdijjarOsszeg = NyugdijjJarulekOsszegeMax - CsaladiKedvNyugdijjarOsszegeSumOst;
                }

                CsaladiKedvezmenyKulFToCsaladiKedvezmenySumForJarulekok -= szDB.CsaladiKedvNyugdijjarOsszeg + CsaladiKedvNyugdijjarOsszegeSumOst;

                szDB.NyugdijjJarulekOsszeg -= szDB.CsaladiKedvNyugdijjarOsszeg;
                // Pension base is share/10*100, so 700 gives 7000.
                szDB.CsaladiKedvNyugdijjarAlap = (szDB.CsaladiKedvNyugdijjarOsszeg / 10 * 100).Kerekit();



                // Converts the quarter's total contribution shares back by dividing by 0.15 and
                // removes them from the unused amount. Example: 3000 of shares lowers it by 20000.
                EltartottKedvIgenybeNemvett = EltartottKedvIgenybeNemvett
                    - ((szDB.CsaladiKedvNyugdijjarOsszeg + CsaladiKedvNyugdijjarOsszegeSumOst
                        + szDB.CsaladiKedvPenzbenijarOsszeg + CsaladiKedvPenzbenijarOsszegeSumOst
                        + szDB.CsaladiKedvTermbenijarOsszeg + CsaladiKedvTermbenijarOsszegeSumOst) / 0.15m);
            }

            // When CsaladiKedvJarulekokbol is set, the out value is always reported as 0, while
            // szDB.CsaladiKedvSZJAIgenybeNemVett keeps the figure stored earlier.
            if (szDB.CsaladiKedvJarulekokbol)
            {
                EltartottKedvIgenybeNemvett = 0;
            }







            // Returns only the income-tax part of the allowance; the contribution shares are
            // written onto szDB.
            return CsaladiKedvezmenyMaximumaSumToBeUsed;
        }

        /// <summary>
        /// Adott számfejtésen érvényesíthető eltartottak kedvezményének maximuma
        /// </summary>
        public static bool CsaladiKedvezmenyMaximuma(out decimal kedvezmeny, SZAMFEJT szDB)
        {
            // The cap is the per-child amount from SZJAGyermekKedvezmeny, which depends on the
            // number of dependants, times a count. Without sharing, that count is the number of
            // beneficiaries. For amount sharing, the full amount is computed and the share value
            // may only lower it; a share above the full amount is an error. A null share fails the
            // comparison and ends as a cap of 0. For sharing by child count, the share must not
            // exceed the number of dependants. Any other mode logs an error and returns false. On
            // false, the out value may still hold the full amount computed before the check.
            kedvezmeny = 0;

            if (szDB.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.Nincs1)
            {
                kedvezmeny = Segedeszkoz.SZJAGyermekKedvezmeny(szDB.EltartottakSzama) * szDB.KedvezEltartottakSzama;//n db gyerek joga
            }
            else if (szDB.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.Osszeg2 || szDB.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.OsszegSajatJogv4)
            {
                kedvezmeny = Segedeszkoz.SZJAGyermekKedvezmeny(szDB.EltartottakSzama) * szDB.KedvezEltartottakSzama;
                if (szDB.EltartottKedvMegosztasErteke > Segedeszkoz.SZJAGyermekKedvezmeny(szDB.EltartottakSzama) * szDB.KedvezEltartottakSzama)
                {
                    log.ErrorFormat("Hibás EltartottKedvMegosztasErteke({0})", szDB.SZAMFAZON);
                    return false;
                }
                if (kedvezmeny > (szDB.EltartottKedvMegosztasErteke ?? 0))
                {
                    kedvezmeny = szDB.EltartottKedvMegosztasErteke ?? 0;//összeg szerinti megosztás
                }
            }
            else if (szDB.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.GyerekekSzama3)
            {
                if (szDB.EltartottKedvMegosztasErteke > szDB.EltartottakSzama)
                {
                    log.ErrorFormat("Hibás EltartottKedvMegosztasErteke({0})", szDB.SZAMFAZON);
                    return false;
                }
                kedvezmeny = Segedeszkoz.SZJAGyermekKedvezmeny(szDB.EltartottakSzama) * szDB.EltartottKedvMegosztasErteke ?? 0;//gyerekszám szeirnti megosztás
            }
            else
            {
                log.ErrorFormat("Hibás EltartottKedvMegosztasMod({0})", szDB.SZAMFAZON);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adott jogviszonyon érvényesítendő eltartottak kedvezményének maximuma
        /// </summary>
        public static bool CsaladiKedvezmenyMaximuma(out decimal kedvezmeny, JOGVISZONY j)
        {
            // Same rules as the SZAMFEJT overload, logged under JOGAZON. For amount sharing, the
            // share's upper limit here is based on the number of dependants rather than the number
            // of beneficiaries, and a null share is compared as 0.
            kedvezmeny = 0;

            if (j.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.Nincs1)
            {
                kedvezmeny = Segedeszkoz.SZJAGyermekKedvezmeny(j.EltartottakSzama) * j.KedvezEltartottakSzama;//n db gyerek joga
            }
            else if (j.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.Osszeg2 || j.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.OsszegSajatJogv4)
            {
                kedvezmeny = Segedeszkoz.SZJAGyermekKedvezmeny(j.EltartottakSzama) * j.KedvezEltartottakSzama;
                if ((j.EltartottKedvMegosztasErteke ?? 0) > Segedeszkoz.SZJAGyermekKedvezmeny(j.EltartottakSzama) * j.EltartottakSzama)
                {
                    log.ErrorFormat("Hibás EltartottKedvMegosztasErteke({0})", j.JOGAZON);
                    return false;
                }
                if (kedvezmeny > (j.EltartottKedvMegosztasErteke ?? 0))
                {
                    kedvezmeny = j.EltartottKedvMegosztasErteke ?? 0;//összeg szerinti megosztás
                }
            }
            else if (j.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.GyerekekSzama3)
            {
                // A null share counts as 0 here, so it passes the check and leads to a cap of 0.
                if ((j.EltartottKedvMegosztasErteke ?? 0) > j.EltartottakSzama)
                {
                    log.ErrorFormat("Hibás EltartottKedvMegosztasErteke({0})", j.JOGAZON);
                    return false;
                }
                kedvezmeny = Segedeszkoz.SZJAGyermekKedvezmeny(j.EltartottakSzama) * j.EltartottKedvMegosztasErteke ?? 0;//gyerekszám szeirnti megosztás
            }
            else
            {
                log.ErrorFormat("Hibás EltartottKedvMegosztasMod({0})", j.JOGAZON);
                return false;
            }
            return true;
        }

        #endregion
    }
}
