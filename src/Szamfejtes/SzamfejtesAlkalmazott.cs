/*
 * Calculates pay components for one payroll record held in szDB. It covers supplement amounts
 * chosen by a calculation mode, allowance amounts chosen by a mode string, the total wage, sums of
 * irregular income filtered by flags, several capped exempt amounts, and the personal KIVA base
 * minus stacked reductions. Several methods write back into szDB or into the row they are passed
 * (Osszeg, AlapBer, SzakkepzesiSzerzodesMtSzerintBere, SzakmunkasTanuloKepzseiIdeje), so later
 * calls see the changed values. OsszesBer feeds both EgyebuttatasOsszegKiszamitasa and
 * KIVASzemelyes. The static methods take an SZAMFEJT and query Adatbazis.DB for the current
 * settlements of the same JOGVISZONY to find overtime hours and work-time frame boundaries.
 */
using ClassExtensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using log4net;
using log4net.Config;


namespace Ber
{
    using static Ber.Adatbazis;
    using System.Data.Objects;
    using System.Dynamic;

    public partial class SzamfejtesAlkalmazott : Szamfejtes
    {
        /// <summary>
        /// Bérpótlék összegének számítása
        /// </summary>
        public decimal BerpotlekOsszegKiszamitas(SZBERPOT szb)
        {
            // A null row yields zero and nothing is written.
            if (szb == null)
            {
                return 0.0M;
            }

            // Each recognised mode overwrites szb.Osszeg. For an unrecognised mode the method only
            // logs, so whatever Osszeg already held is rounded and returned.
            if (szb.SzamitasoMod == Allando.BerpotlekSzamitasModja.FixOsszeg1)
            {
                szb.Osszeg = szb.Mertek;
            }
            else if (szb.SzamitasoMod == Allando.BerpotlekSzamitasModja.HaviOsszegNapArany2)
            {
                // Prorates the monthly amount by days worked. For example, Mertek 20000, 20
                // personal workdays and 15 days worked give 20000 / 20 × 15 = 15000.
                szb.Osszeg = szb.Mertek / (decimal?)szDB.MunkanapokSzamaSzemelyes * (decimal?)LedolgozottNapokSzama(false);
            }
            else if (szb.SzamitasoMod == Allando.BerpotlekSzamitasModja.Szazalek3)
            {
                decimal? ledolgozottIdoEgyeb;
                // Treats Mertek as a percentage of the wage for time worked in the settlement
                // window. For example, 300000 × 10 / 100 = 30000. The out value is not used here.
                szb.Osszeg = LedolgozottIdoBere(out ledolgozottIdoEgyeb, false, szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg) * szb.Mertek / 100;
            }
            else if (szb.SzamitasoMod == Allando.BerpotlekSzamitasModja.OrazberSzorzo4)
            {
                // Hours times hourly rate, using the manual KeziOraber when present, with Szorzo
                // as a percentage. For example, 10 h × 2000 × 50 / 100 = 10000. A null hour count
                // or rate leaves Osszeg null, and the method then returns 0.
                szb.Osszeg = (szb.ORA * (szb.KeziOraber ?? szb.ORABER)) * szb.Szorzo / 100;
            }
            else if (szb.SzamitasoMod == Allando.BerpotlekSzamitasModja.Napiosszeg5)
            {
                // Fixed daily amount times days worked.
                szb.Osszeg = szb.Mertek * LedolgozottNapokSzama(false);
            }
            else if (szb.SzamitasoMod == Allando.BerpotlekSzamitasModja.HaviOsszegNapTavolletArany6)
            {
                // Spreads the amount over work and holiday days and pays for both worked and
                // paid-absence days. For example, 22000 / 22 × (18 + 2) = 20000.
                szb.Osszeg = (szb.Mertek / (decimal)szDB.MunkaEsUnnepnapokSzamaSzemelyes) * (LedolgozottNapokSzama(false) + szDB.FizTavolletNapokSzama);
            }
            else
            {
                log.DebugFormat("Nem értelmezhető bérpótlék számítási mód:{0}", szb.SzamitasoMod);
            }

            // Rounding is stored back into szb.Osszeg, so the row keeps the same rounded value
            // that is returned.
            szb.Osszeg = szb.Osszeg.Kerekit();

            if (szb.Osszeg.HasValue)
            {
                return szb.Osszeg.Value;
            }

            return 0.0M;
        }

        /// <summary>
        /// Mod decides how alap is read: as the amount itself, as a percentage of a wage base, or
        /// as a per-day amount.
        /// </summary>
        public override decimal EgyebuttatasOsszegKiszamitasa(string Mod, decimal alap)
        {
            decimal res;

            res = 0.0M;

            // Null, empty or "-" all mean alap is already the final amount.
            if (Mod == null || Mod == "" || Mod == "-")
            {
                res = alap;
            }
            else if (Mod == "%")
            {
                // Percentage of the total wage. For example, alap 5 with OsszesBer 400000 gives
                // 20000. OsszesBer may also rewrite szDB.AlapBer.
                res = (alap / 100) * OsszesBer();
            }
            else if (Mod == "!")
            {
                // Widens the percentage base with BetegSzabEllatasDija,
                // BetegszabadsagKorrekcioPenz and irregular income. Because the first argument is
                // false, Vegkielegites6 rows are left out of that income.
                res = (alap / 100) * (OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + NemRendszeresJovedelem(false,false,false,false,false));
            }
            else if (Mod == "*")
            {
                // Per-day amount times days worked, using the manual day count when one is set.
                res = alap * (szDB.KeziLedolgozottNapokSzama ?? szDB.LedolgozottNapokSzama);
            }
            else
            {
                // Any other mode only logs, and the method returns 0.
                log.DebugFormat("hibás egyéb juttatás !% paraméter {0}", Mod);
            }

            return res;
        }

        /// <summary>
        /// A non-zero TeljesitmenySzazalek overrides the stored TeljesitmenyBer. Only the part
        /// above 100 is paid on the base wage: 110 on a 300000 base gives 0.10 × 300000 = 30000.
        /// Values below 100 give a negative amount.
        /// </summary>
        public decimal TeljesitmenyBere()
        {
            decimal res;
            res = 0.0M;

            if (szDB.TeljesitmenySzazalek != 0.0M)
            {
                res = ((szDB.TeljesitmenySzazalek - 100) / 100) * (szDB.KeziAlapBer ?? szDB.AlapBer);
            }
            else
            {
                res = szDB.TeljesitmenyBer;
            }
            
            return res;
        }

        /// <summary>
        /// Returns zero unless OsztonDijas is set.
        /// </summary>
        private decimal OsztondijasKevezmeny(decimal adoalap)
        {
            decimal kedvezmeny = 0.0M;

            if (!szDB.OsztonDijas)
            {
                return kedvezmeny;
            }

            // For example, MinimalBer(1) of 200000 with a day ratio of 0.5 gives 100000. Against
            // an adoalap of 80000, the next line caps it to 80000.
            kedvezmeny = Allando.MinimalBer(1) * NaptariNapAranyHonap();

            kedvezmeny = Math.Min(adoalap, kedvezmeny);

            kedvezmeny = kedvezmeny.Kerekit();

            return kedvezmeny;
        }


        

        /// <summary>
        /// Adds up the base wage (manual base preferred), paid-absence wage, performance wage and
        /// supplements.
        /// </summary>
        protected override decimal OsszesBer()
        {
            decimal res;

            res = (szDB.KeziAlapBer ?? szDB.AlapBer) + szDB.FizTavolletBere + szDB.TeljesitmenyBer + szDB.BerpotlekokBere;

            // If the parts miss HaviBer by exactly 1 and the base is not manual, the total snaps
            // to HaviBer and AlapBer is recomputed so the parts add up again. For example, HaviBer
            // 300000 with a sum of 299999 returns 300000 and raises AlapBer by 1. Every call can
            // write AlapBer this way.
            if (Math.Abs(szDB.HaviBer - res) == 1.0M && szDB.KeziAlapBer == null)
            {
                res = szDB.HaviBer;
                szDB.AlapBer = res - szDB.FizTavolletBere - szDB.TeljesitmenyBer - szDB.BerpotlekokBere;
            }

            return res;
        }

        /// <summary>
        /// Egyéb nem rendszeres jövedelmek
        /// </summary>
        protected decimal NemRendszeresJovedelem(bool VegkielegitestBeleszamol = true, bool CsakNyugJarulekKoteles = false, bool CsakJutalomJellegu = false, bool CsakAnyak4GyermekErvenyesitheto = false, bool CsakTbJarulekKoteles = false)
        {
            //Ha csak nyugdíjjárulékalapot számolom, nem kellenek a tb-s adatok
            if (CsakNyugJarulekKoteles && !RegiTbJSzerint)
            {
                return 0.0M;
            }
            //Ha csak tbjárulékalapot számolom, nem kellenek a nyugdíj járulék adatok
            if (CsakTbJarulekKoteles && RegiTbJSzerint)
            {
                return 0.0M;
            }

            // Each flag only narrows the set. With default arguments every row counts, and a
            // manual KeziOsszeg replaces OSSZEG row by row. CsakJutalomJellegu keeps only the four
            // listed NEMRJELL kinds. An empty SZNEMREND sums to 0.
            return szDB.SZNEMREND.Where(n => (n.NEMRJELL != Allando.NemRendszJelleg.Vegkielegites6 || VegkielegitestBeleszamol)
                                        && (n.NyugdijJarulekKoteles || !CsakNyugJarulekKoteles)
                                        && (n.TbJarulekKoteles || !CsakTbJarulekKoteles)
                                        && (n.NEMRJELL == Allando.NemRendszJelleg.Jutalom1
                                            || n.NEMRJELL == Allando.NemRendszJelleg.EvvegiReszesedes2
                                            || n.NEMRJELL == Allando.NemRendszJelleg.SzabadsagMegv5
                                            || n.NEMRJELL == Allando.NemRendszJelleg.Vegkielegites6 || !CsakJutalomJellegu)
                                        && (!n.Anyak4GyermekNEMErvenyesitheto || !CsakAnyak4GyermekErvenyesitheto)).Sum(n => n.KeziOsszeg ?? n.OSSZEG);
        }

        /// <summary>
        /// Returns true only for an ELTEROMUNK record with positive KERETHO whose period closes a
        /// frame or is the last one (MostUtolsoMunkakap). Periods before the frame start always
        /// give false.
        /// </summary>
        public bool KerethoVegeVagyKilep()
        {
            if (szDB.ELTEROMUNK == true && (szDB.KERETHO ?? 0) > 0)
            {
                if (szamfejtesKezdet >= (szDB.MunkKeretKezdete ?? Allando.EvElsoNapja))
                {
                    // Counts months inclusively. If MonthDifference returns 2 for a March period
                    // and a January frame start, honapSzam is 3, and with KERETHO 3 the modulo is
                    // 0.
                    int honapSzam = Segedeszkoz.MonthDifference(szamfejtesKezdet, (szDB.MunkKeretKezdete ?? Allando.EvElsoNapja)) + 1;

                    int? modulo = honapSzam % (int?)szDB.KERETHO;
                    if (modulo.GetValueOrDefault() == 0 && modulo.HasValue)
                    {
                        return true;
                    }
                    if (MostUtolsoMunkakap())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the frame start forward in KERETHO-month steps until the settlement start falls
        /// within one frame, then returns it. Records without ELTEROMUNK or a positive KERETHO give
        /// null.
        /// </summary>
        public static DateTime? MunkaidokeretKezdete(SZAMFEJT sz)
        {
            if (sz.ELTEROMUNK == true && (sz.KERETHO ?? 0) > 0)
            {
                DateTime keretKezdet = (sz.MunkKeretKezdete ?? Allando.EvElsoNapja);
                // For example, with a January start, KERETHO 4 and a June settlement, the count 6
                // exceeds 4, so the start moves to May. The count there is 2, so the loop stops.
                while (Segedeszkoz.MonthDifference(sz.SzamfejtesKezdet, keretKezdet) + 1 > (sz.KERETHO ?? 0))
                {
                    keretKezdet = keretKezdet.AddMonths(sz.KERETHO ?? 0);
                }

                return keretKezdet;
            }
            return null;
        }

        public static decimal BerpotlekTulorakSzama(SZAMFEJT sz)
        {
            // Sums the hours of Tulora1 supplements over current settlements of the same JOGAZON
            // from period 1 to sz.IDOSZAK. A null sum becomes 0.
            return Adatbazis.DB.AktualisSzamfejtesekJogviszony(sz.JOGVISZONY.JOGAZON, 1, sz.IDOSZAK).SelectMany(szb => szb.SZBERPOT).Where(p => p.POTLEK.POTLJELL == Allando.BerpotlekJelleg.Tulora1).Sum(p => p.ORA) ?? 0.0M;
        }

        /// <summary>
        /// Munkaórák egyenlege
        /// </summary>
        public static decimal TulorakSzama(DateTime kezdet, DateTime vege, out decimal lehetesegesMunkorak, out decimal ledolgozottMunkorak, out decimal marSzamfejtettTulorak, bool kellSzamfejtettTulora, SZAMFEJT sz)
        {
            // Captures the period before kezdet is changed below.
            short lastIdoszak = sz.IDOSZAK;

            // The window starts no earlier than the entry date.
            kezdet = Segedeszkoz.Kesobbi(kezdet, sz.Belepes);

            Adatbazis.DB.SaveDB(true,true,false);

            lehetesegesMunkorak = 0.0M;
            foreach (var i in Segedeszkoz.OsszefuzMunkaido(sz.JOGVISZONY, kezdet, vege, true))
            {
                // Treats Ertek / 5 as hours per workday over each work-time segment. For example,
                // Ertek 40 over 21 company workdays gives 8 × 21 = 168.
                lehetesegesMunkorak += (i.Ertek / 5.0M) * Szamfejtes.MunkanapokSzamaCegesNaptarbol(i.Kezdet, i.Veg, false);
            }

            decimal elozoimunkklaplora = 0.0M;

            // When the window starts in an earlier year, the worked and paid-absence hours from
            // TavolletAdatok from that month onward are added. kezdet then moves to EvElsoNapja,
            // so the settlement queries below start from that month.
            if (kezdet.Year < Globalis.SzamfejtesiEvInt)
            {
                var kezdetHoEleje = new DateTime(kezdet.Year, kezdet.Month, 1);
                elozoimunkklaplora += sz.JOGVISZONY.TavolletAdatok.Where(t => t.Idoszak >= kezdetHoEleje).Sum(t => t.LedolgozottOra + (t.FizetettTavolletOra ?? 0.0M));

                kezdet = Allando.EvElsoNapja;
            }

            // Per settlement, this is worked hours (manual preferred) plus paid-absence hours,
            // minus paid-holiday, paid non-earning and exemption-holiday hours, plus unpaid hours
            // that fall on personal workdays.
            ledolgozottMunkorak = Adatbazis.DB.AktualisSzamfejtesekJogviszony(sz.JOGVISZONY.JOGAZON, (short)kezdet.Month, lastIdoszak).ToList().Sum(k => (k.KeziLedolgozottOrakSzama ?? k.LedolgozottOrakSzama) + k.FizetettTavolletOrakSzama - k.FizUnnOra - k.FizKereseptelenTavolOra + k.NemFizTavOrakAmiMunkanapSzemelyesNaptarban - k.FelmentesiIdoreEsoUnnepnapOrakOraberesnek);

            if (kellSzamfejtettTulora)
            {
                // Only filled when requested. It is returned separately and does not change the
                // balance.
                marSzamfejtettTulorak = Adatbazis.DB.AktualisSzamfejtesekJogviszony(sz.JOGVISZONY.JOGAZON, (short)kezdet.Month, lastIdoszak).SelectMany(szb => szb.SZBERPOT).Where(p => p.POTLEK.POTLJELL == Allando.BerpotlekJelleg.Tulora1).Sum(p => p.ORA) ?? 0.0M;
            }
            else
            {
                marSzamfejtettTulorak = 0.0M;
            }
            ledolgozottMunkorak += elozoimunkklaplora;

            // A positive result means more hours worked than available. For example, 176 − 168 =
            // 8.
            return ledolgozottMunkorak - lehetesegesMunkorak;
        }

        /// <summary>
        /// Under HallgatoiMunkaszerzodes, returns the lesser of adoalap and the minimum wage for
        /// honap; otherwise 0.
        /// </summary>
        private decimal HallgatoiMunkSzerzAdomentesOsszegSZJA(decimal adoalap)
        {
            decimal res;

            res = 0.0M;

            if (!szDB.HallgatoiMunkaszerzodes)
            {
                return res;
            }

            if (adoalap <= Allando.MinimalBer(honap))
            {
                res = adoalap;
            }
            else
            {
                res = Allando.MinimalBer(honap);
            }

            return res;
        }

        private decimal SzakkepzesiSzerzAdomentesOsszegSZJA(decimal adoalap)
        {
            decimal res;

            res = 0.0M;

            if (!szDB.SzakkepzesiSzerzodes)
            {
                return res;
            }

            // Under MtSzerint, adoalap is first capped by the prorated wage. That wage is
            // recomputed and stored on szDB unless it was entered manually.
            if (szDB.SzakkepzesiSzerzodesMtSzerint == true)
            {
                if (szDB.SzakkepzesiSzerzodesMtSzerintBereKezi != true)
                {
                    szDB.SzakkepzesiSzerzodesMtSzerintBere = SzakkepzesiSzerMtSzerintBere().Kerekit();
                }

                adoalap = Math.Min(adoalap, szDB.SzakkepzesiSzerzodesMtSzerintBere ?? 0.0M);
            }

            // NemDualis always gives 0. Otherwise the result is adoalap capped at
            // SzakkepzesiSzerzodesAdomentesMunkaber(honap).
            if (szDB.SzakkepzesiSzerzodesNemDualis == true)
            {
                res = 0.0M;
            }
            else if (adoalap <= Allando.SzakkepzesiSzerzodesAdomentesMunkaber(honap))
            {
                res = adoalap;
            }
            else
            {
                res = Allando.SzakkepzesiSzerzodesAdomentesMunkaber(honap);
            }
            
            return res;
        }

        /// <summary>
        /// Scales the JOGVISZONY's stored wage by the share of calendar days in honap that are not
        /// absence days.
        /// </summary>
        private decimal SzakkepzesiSzerMtSzerintBere()
        {
            decimal arany;
            arany = (Segedeszkoz.NaptariNapokSzama(Globalis.SzamfejtesiEvInt, honap) - OsszesTavolletNapokSzama()) / Segedeszkoz.NaptariNapokSzama(Globalis.SzamfejtesiEvInt, honap);

            return (szDB.JOGVISZONY.SzakkepzesiSzerzodesMtSzerintBere ?? 0.0M) * arany;
        }

        private decimal SzakmunkasTanuloAdomentesOsszeg(decimal Jovedelem)
        {
            decimal adomentes = 0.0M;

            if (!SzakmunkasTanulo())
            {
                return adomentes;
            }

            // Removes TBEllatasokSZJAAlap first, so the cap further down uses the reduced income.
            Jovedelem -= TBEllatasokSZJAAlap();

            // MasodikFelevtol2 exempts all of the remaining income, with no cap applied.
            if (szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.MasodikFelevtol2)
            {
                adomentes = Jovedelem;
            }
            else
            {
                // Starts from 15% of the minimum wage. For example, 200000 gives 30000.
                adomentes = Allando.MinimalBer(honap) * 15 / 100;

                //Ha a tanuló nem biztosított, akkor is figyelembe veszik a majd fizetendő SZJA-t
                if (szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
                {
                    //nem biztosított
                    szDB.SzakmunkasTanuloKepzseiIdeje = Allando.SzakmunkasTanKikepIdeje.Mentes_13_1;
                    // Non-insured students also have their training time forced to Mentes_13_1 on
                    // szDB. The amount is then 30000 × 1.3 / 4 × started weeks, so 5 weeks give
                    // 48750.
                    adomentes = adomentes * 1.3M / 4.0M * Segedeszkoz.MegkezdettHetekSzamaHonapban(szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg);
                }
                else
                {
                    // Scales by training time. An unlisted value leaves the 15% amount unscaled.
                    if (szDB.SzakmunkasTanuloKepzseiIdeje == Allando.SzakmunkasTanKikepIdeje.Mentes_13_1)
                    {
                        adomentes *= 1.3M;
                    }
                    else if (szDB.SzakmunkasTanuloKepzseiIdeje == Allando.SzakmunkasTanKikepIdeje.Mentes_12_2)
                    {
                        adomentes *= 1.2M;
                    }
                    else if (szDB.SzakmunkasTanuloKepzseiIdeje == Allando.SzakmunkasTanKikepIdeje.Mentes_11_3)
                    {
                        adomentes *= 1.1M;
                    }
                    else if (szDB.SzakmunkasTanuloKepzseiIdeje == Allando.SzakmunkasTanKikepIdeje.Mentes_10_4)
                    {
                        adomentes *= 1.0M;
                    }
                    else if (szDB.SzakmunkasTanuloKepzseiIdeje == Allando.SzakmunkasTanKikepIdeje.Mentes_09_5)
                    {
                        adomentes *= 0.9M;
                    }
                    else if (szDB.SzakmunkasTanuloKepzseiIdeje == Allando.SzakmunkasTanKikepIdeje.Mentes_08_6)
                    {
                        adomentes *= 0.8M;
                    }
                    else if (szDB.SzakmunkasTanuloKepzseiIdeje == Allando.SzakmunkasTanKikepIdeje.Mentes_07_7)
                    {
                        adomentes *= 0.7M;
                    }

                    // For a partial month, prorates by worked, unpaid and paid-absence days over
                    // personal or company workdays. For example, 39000 × 10 / 20 = 19500.
                    if (!TeljesHonap())
                    {
                        if (EgyediNaptarHasznalata())
                        {
                            adomentes = adomentes * ((decimal)LedolgozottNapokSzama(false) + szDB.NemFizTavolletNapokSzama + szDB.FizTavolletNapokSzama) / szDB.MunkanapokSzamaSzemelyes;
                        }
                        else
                        {
                            adomentes = adomentes * ((decimal)LedolgozottNapokSzama(false) + szDB.NemFizTavolletNapokSzama + szDB.FizTavolletNapokSzama) / szDB.MunkanapokSzamaCeges;
                        }
                    }

                }

                // Caps both non-MasodikFelevtol2 paths at the reduced income.
                if (adomentes > Jovedelem)
                {
                    adomentes = Jovedelem;
                }
            }


            return adomentes;
        }

        public static bool VanEKHOSzerintAdozoResz(SZAMFEJT sz)
        {
            // The SZEJUT part compares a sum, so non-zero items that cancel out count as none.
            if ((sz.EKHOSzerintAdozik && sz.EKHOsJovedelem != 0.0M) || sz.SZEJUT.Sum(s => s.EKHOsJovedelem) != 0.0M)
            {
                return true;
            }
            return false;
        }

        private decimal SzochjMunkaltatoSzakmunkasTanuloAlap(decimal SZJAAlap)
        {
            decimal res;

            res = 0.0M;

            // Only non-insured SzakmunkasTanulo records outside KIVASzerintAdozik get SZJAAlap as
            // their base; everyone else gets 0.
            if (!SzakmunkasTanulo() || szDB.SzakmTanJarulekFizMod != Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
            {
                return res;
            }

            if (KIVASzerintAdozik())
            {
                return res;
            }

            res = SZJAAlap;

            return res;
        }

        private decimal SzochjMunkaltatoSzakmunkasTanulo(decimal SZJAAlap)
        {
            decimal res;

            res = 0.0M;

            if (!SzakmunkasTanulo())
            {
                return res;
            }

            // For example, with a rate of 13 for honap, 100000 gives 13000.
            res = SZJAAlap * Allando.SzochjMunkaltatoSzakmunkasTanuloSzazalek(honap) / 100;

            return res;
        }
        
        protected override decimal? KIVASzemelyes(out decimal? Alap, out decimal? Kedvezmeny, decimal NyugdijJarulekAlap, decimal TermEgbiztAlap, decimal TbJarulekAlap)
        {
            // The base calculation gets TbJarulekAlap reduced by CegetTerheloTbJarulekAlap and
            // sets both out values. Its result is rounded.
            decimal? AlapKIVA = base.KIVASzemelyes(out Alap, out Kedvezmeny, NyugdijJarulekAlap, TermEgbiztAlap, TbJarulekAlap - szDB.CegetTerheloTbJarulekAlap).KerekitNull();
            decimal kedvezmenyAlap, egyebJuttatas, nemRendszeres;

            // Both out values are zeroed and 0 is returned.
            if (szDB.NincsSzochoEsEgyeniJarulek == true || NyugdijasAlkalmazott)
            {
                Alap = 0.0M;
                Kedvezmeny = 0.0M;
                AlapKIVA = 0.0M;
                return 0.0M;
            }

            // A null base result is passed through, with the out values left as the base set them.
            if (AlapKIVA == null)
            {
                return AlapKIVA;
            }

            nemRendszeres = szDB.SZNEMREND.Where(n => n.NEMRJELL != Allando.NemRendszJelleg.Vegkielegites6).Sum(n => n.KeziOsszeg ?? n.OSSZEG);
            egyebJuttatas = szDB.SZEJUT.Where(n => n.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).Sum(n => n.KeziAdoAlap ?? n.AdoAlap);

            // The reduction base is the total wage plus irregular income without severance plus
            // Osszevon1 allowance tax bases (manual preferred), capped at Alap on the next line.
            kedvezmenyAlap = OsszesBer() + nemRendszeres + egyebJuttatas;

            kedvezmenyAlap = Math.Min(kedvezmenyAlap, Alap ?? 0.0M);

            // Students and BenzinkutKedvErvenyesit records skip all reductions, so Kedvezmeny
            // keeps the base's value.
            if (!SzakmunkasTanulo())
            {
                if (szDB.BenzinkutKedvErvenyesit != true)
                {
                    int kedvezmenySzam = 0;
                    // Each KIVA_ helper receives Kedvezmeny by ref and reports whether it applied,
                    // which is counted here.
                    if (KIVA_GyedetKoveto3GYKedv(ref Kedvezmeny, kedvezmenyAlap))
                    {
                        kedvezmenySzam++;
                    }
                    if (KIVA_MunkaeroPiacraKedv(ref Kedvezmeny, kedvezmenyAlap))
                    {
                        kedvezmenySzam++;
                    }
                    if (KIVA_MunkaeroPiacra3GyerKedv(ref Kedvezmeny, kedvezmenyAlap))
                    {
                        kedvezmenySzam++;
                    }
                    if (KIVA_KutatokUtaniKedv(ref Kedvezmeny, kedvezmenyAlap))
                    {
                        kedvezmenySzam++;
                    }
                    if (KIVA_DoktorjeloltekUtaniKedv(ref Kedvezmeny, kedvezmenyAlap))
                    {
                        kedvezmenySzam++;
                    }
                    // This helper's base also includes TbJarulekAlapFelszDij.
                    if (KIVA_MegvaltozottMunkakepesseg(ref Kedvezmeny, kedvezmenyAlap + szDB.TbJarulekAlapFelszDij))
                    {
                        kedvezmenySzam++;
                    }
                    // Tried only when nothing applied so far and FEOR9VEletkoerAlapjanTiltas is
                    // off.
                    if (kedvezmenySzam < 1 && !szDB.FEOR9VEletkoerAlapjanTiltas && KIVA_SzakkepzetsegetNemIgenyloEsMg(ref Kedvezmeny, kedvezmenyAlap))
                    {
                        kedvezmenySzam++;
                    }
                    // More than one applied reduction only logs an error. Whatever the helpers put
                    // into Kedvezmeny still stands.
                    if (kedvezmenySzam > 1)
                    {
                        log.Error("Egymást kizáró KIVA kedvezmények igénybevétele!");
                    }
                }
            }

            // For example, a rounded base of 30000 with Kedvezmeny 5000 returns 25000.
            return AlapKIVA - (Kedvezmeny ?? 0.0M);
        }
    }
}
