/*
 * Helper members of the payroll calculation class, working on the current payroll record szDB and
 * the month in honap. Most helpers are yes/no checks that classify the record or an employment
 * relation by company type, employment nature or mode. Others prorate a minimum amount over
 * absence days, compute a personal allowance, and split the advances and pension contribution on
 * social-security benefits. The Masol… routines copy deductions, other benefits and
 * social-security benefits from employment-relation or catalogue rows into payroll rows, stamping
 * the current time and user on each. TBEllatasokJarulekaiTipusonkent reads SZJAMerteke and
 * NyugdijjJarulekOsszeg from szDB, so those must already be filled in before it is called.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public abstract partial class Szamfejtes
    {
        /// <summary>
        /// Looks only at the company type of the payroll record, so it is true for every person
        /// paid by such a company, not just the owner; MgOstermelo also requires the matching
        /// employment nature.
        /// </summary>
        public bool MgOstermeloEsFoglalkoztattottai()
        {
            if (szDB.VallalatTipus == Allando.VallalkozasTipusa.Ostermelo3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the person's company has the Ostermelo3 type and the relation's
        /// employment nature is Ostermelo_Vallakozo1; the SZAMFEJT overload makes the same test on
        /// the payroll record's copied fields.
        /// </summary>
        public static bool MgOstermelo(JOGVISZONY j)
        {
            if (j.SZEMELY.VALLAL.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3 && j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
            {
                return true;
            }

            return false;
        }

        public static bool MgOstermelo(SZAMFEJT sz)
        {
            if (sz.VallalatTipus == Allando.VallalkozasTipusa.Ostermelo3 && sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Instance shortcut that applies the static SZAMFEJT test to the current record.
        /// </summary>
        public bool MgOstermelo()
        {
            return MgOstermelo(szDB);
        }

        /// <summary>
        /// Az átlagkereset bázisidőszak vizsgálati időszakának kezdete és vége között nincs távollét.
        /// </summary>
        protected bool NincsTavollet()
        {
            // True only when unpaid absence days plus KiesoNapokSzama add up to zero.
            return szDB.NemFizTavolletNapokSzama + KiesoNapokSzama() == 0;
        }

        protected decimal OsszesTavolletNapokSzama()
        {
            // The sum of both kinds of absence days is capped at the number of days in the month,
            // so the remaining working days computed from it can't go negative.
            return Math.Min(szDB.NemFizTavolletNapokSzama + KiesoNapokSzama(), Segedeszkoz.HonapVege(honap).Day);
        }

        /// <summary>
        /// Legalább minimum járjon, ha nem fordul elő távollét, ha volt távollét, akkor időarányos
        /// </summary>
        protected decimal Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(decimal alap, decimal minAlap, decimal MinimumSzorzo)
        {
            // The minimum is scaled first, so the proration below and the final comparison both
            // use the multiplied value.
            minAlap = minAlap * MinimumSzorzo;
            if (!NincsTavollet())
            {
                // With absence, the minimum is prorated on a fixed 30-day divisor, e.g. minimum
                // 100000 in a 30-day month with 6 absence days gives 100000 / 30 * 24 = 80000; a
                // full-absence month gives 0.
                minAlap = (minAlap / 30m) * ((decimal)Segedeszkoz.HonapVege(honap).Day - OsszesTavolletNapokSzama());
            }

            // Whichever is larger wins, so a base above the (possibly prorated) minimum is never
            // reduced.
            return Math.Max(alap, minAlap);
        }

        public static bool VaneIgenybevettSzochoKedv(SZAMFEJT sz)
        {
            // A zero base means no allowance is counted as claimed, whatever the allowance fields
            // hold.
            if (sz.SzocHoAdoAlap != 0)
            {
                // HasValue is enough: an allowance amount stored as 0 still counts as claimed; any
                // one of these nine fields qualifies.
                if (sz.SzakkepzNemIgenyloMunkKedvOsszeg.HasValue || sz.GyedetKoveto3GYKedvOsszeg.HasValue || sz.KutatokUtaniKedvOsszeg.HasValue ||
                    sz.DoktorjeloltUtaniKedvOsszeg.HasValue || sz.MegvaltozottMunkakepessegKedvOsszeg.HasValue || sz.MunkaeroPiacraKedvOsszeg.HasValue ||
                    sz.MunkaeroPiacra3GyerKedvOsszeg.HasValue || sz.VedettKoruKedvOsszeg.HasValue || sz.SzochoKedv_KozfoglalkoztatasiKedvOsszeg.HasValue)
                {
                    return true;
                }
            }

            return false;
        }

        protected bool KulfoldiSZOCHOMentes()
        {
            return szDB.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4;
        }

        public bool EgyeniVallalkozoSajatmaga()
        {
            return EgyeniVallalkozoSajatmaga(szDB);
        }

        /// <summary>
        /// Same test as MgOstermelo but with the Egyeni2 company type; the JOGVISZONY overload
        /// reads the type through the person's company and returns false for a null relation.
        /// </summary>
        public static bool EgyeniVallalkozoSajatmaga(SZAMFEJT szDB)
        {
            return szDB.VallalatTipus == Allando.VallalkozasTipusa.Egyeni2 && szDB.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
        }

        public static bool EgyeniVallalkozoSajatmaga(JOGVISZONY jogviszony)
        {
            if (jogviszony == null)
            {
                return false;
            }

            return (jogviszony.SZEMELY.VALLAL.VTIPUS == Allando.VallalkozasTipusa.Egyeni2 &&
                jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1);
        }

        public bool Atalanyadozo()
        {
            return szDB.EgyeniVallalkozoSZJASzamitasiMod == Allando.EgyeniSZJAFizetesModja.Atalanyado2;
        }

        /// <summary>
        /// Returns 10 percent of the chosen base, or null when the record isn't taxed under KIVA,
        /// is a foreign exempt case or is developmental employment; Alap is set only on the paths
        /// that reach the calculation.
        /// </summary>
        protected virtual decimal? KIVASzemelyes(out decimal? Alap, out decimal? Kedvezmeny, decimal NyugdijJarulekAlap, decimal TermEgbiztAlap, decimal TbJarulekAlap)
        {
            Alap = null;
            Kedvezmeny = null;
            if (!KIVASzerintAdozik())
            {
                return null;
            }

            if (KulfoldiSZOCHOMentes())
            {
                return null;
            }

            if (szDB.FejlesztoFoglalkoztatas == true)
            {
                return null;
            }

            // Under the old rules the base is the larger of the pension and health insurance
            // bases, e.g. 180000 and 200000 give 200000 and a result of 20000.
            if (RegiTbJSzerint)
            {
                Alap = Math.Max(NyugdijJarulekAlap, TermEgbiztAlap);
            }
            else
            {
                // Ha nyugdíjas, akkor nem jár a kedvezmény
                if (Nyugdijas(false))
                {
                    return null;
                }
                // Ha egyházi személy, akkor a nyugdíjjárulék alap kell a kedvezmény alapjának
                if (szDB.EgyhaziSzemely)
                {
                    Alap = NyugdijJarulekAlap;
                }
                else
                {
                    Alap = TbJarulekAlap;
                }
            }

            return (Alap * 10m) / 100;
        }

        protected decimal TBEllatasokSZJAAlap()
        {
            // Sums only benefits flagged as SZJA-liable; the cast to nullable plus ?? yields 0
            // when there are none.
            return szDB.SZTBEL.Where(tb => tb.SZJATipus == Allando.TBellSZJAKoteles.Igen1).Sum(tb => (decimal?)tb.ELLATAS) ?? 0m;
        }

        protected decimal TBEllatasokNyugdijJarulekAlap()
        {
            return TBEllatasokNyugdijJarulekAlap(szDB);
        }

        public static decimal TBEllatasokNyugdijJarulekAlap(SZAMFEJT szamfejtes)
        {
            // Same pattern as TBEllatasokSZJAAlap, but selects the benefits flagged as
            // pension-contribution liable.
            return szamfejtes.SZTBEL.Where(tb => tb.NyugdijJarKoteles).Sum(tb => (decimal?)tb.ELLATAS) ?? 0m;
        }

        /// <summary>
        /// TB ellatasok jarulekainak ELOLEG kitöltése
        /// </summary>
        public decimal TBEllatasokJarulekaiTipusonkent()
        {
            // All five totals are reset first because the loop below only adds to them, so a
            // repeated call would otherwise double them.
            szDB.TBEllatas_TGYESSZJAEloleg = 0;
            szDB.TBEllatas_TappenzSZJAEloleg = 0;
            szDB.TBEllatas_BTappenzSZJAEloleg = 0;
            szDB.TBEllatas_GYEDSZJAEloleg = 0;
            szDB.TBEllatas_GYEDNyugdijjarulekOsszeg = 0;

            foreach (SZTBEL tb in szDB.SZTBEL)
            {
                // Each SZJA-liable benefit adds 15 percent of its amount to the bucket chosen by
                // its linked absence code; codes "1" and "7" share the Tappenz bucket, and any
                // other code adds to no bucket.
                if (tb.SZJATipus == Allando.TBellSZJAKoteles.Igen1)
                {
                    if (tb.KapcsolodoTavolletKod == "2")
                    {
                        szDB.TBEllatas_TGYESSZJAEloleg += (tb.ELLATAS ?? 0) * 0.15m;
                    }
                    else if (tb.KapcsolodoTavolletKod == "1")
                    {
                        szDB.TBEllatas_TappenzSZJAEloleg += (tb.ELLATAS ?? 0) * 0.15m;
                    }
                    else if (tb.KapcsolodoTavolletKod == "7")
                    {
                        szDB.TBEllatas_TappenzSZJAEloleg += (tb.ELLATAS ?? 0) * 0.15m;
                    }
                    else if (tb.KapcsolodoTavolletKod == "8")
                    {
                        szDB.TBEllatas_BTappenzSZJAEloleg += (tb.ELLATAS ?? 0) * 0.15m;
                    }
                    else if (tb.KapcsolodoTavolletKod == "3")
                    {
                        szDB.TBEllatas_GYEDSZJAEloleg += (tb.ELLATAS ?? 0) * 0.15m;
                    }
                }

                // Independently of the SZJA flag, every pension-liable benefit adds 10 percent of
                // its amount to the pension total; a null amount counts as 0.
                if (tb.NyugdijJarKoteles)
                {
                    szDB.TBEllatas_GYEDNyugdijjarulekOsszeg += (tb.ELLATAS ?? 0) * 10m / 100;
                }
            }

            decimal SZJAM = szDB.SZJAMerteke, TBellEloleg = szDB.TBEllatas_TGYESSZJAEloleg + szDB.TBEllatas_TappenzSZJAEloleg + szDB.TBEllatas_BTappenzSZJAEloleg + szDB.TBEllatas_GYEDSZJAEloleg;

            // When the four advances together exceed SZJAMerteke, the shortfall is taken off them
            // in a fixed order: TGYES, Tappenz, BTappenz, then GYED.
            if (SZJAM < TBellEloleg)
            {
                decimal Sufficiensz = TBellEloleg - SZJAM;

                // Ha a tgyesszja nagyobb volt, mint a sufficies, akkor az eloleg = eloleg - Sufficiensz és kész is van a számolás, de ha kisebb, akkor végig kell menni mindegyiken
                if (szDB.TBEllatas_TGYESSZJAEloleg < Sufficiensz)
                {
                    // A bucket smaller than the remaining shortfall is zeroed and the rest moves
                    // on; e.g. SZJAM 10000 against buckets 500, 8000, 2000, 1000 gives a shortfall
                    // of 1500, TGYES becomes 0 and Tappenz 7000.
                    Sufficiensz = Sufficiensz - szDB.TBEllatas_TGYESSZJAEloleg;
                    szDB.TBEllatas_TGYESSZJAEloleg = 0;
                }
                else
                {
                    szDB.TBEllatas_TGYESSZJAEloleg = szDB.TBEllatas_TGYESSZJAEloleg - Sufficiensz;
                    Sufficiensz = 0;
                }

                // Once the shortfall reaches 0, each later step takes the else branch and
                // subtracts 0, leaving those buckets unchanged.
                if (szDB.TBEllatas_TappenzSZJAEloleg < Sufficiensz)
                {
                    Sufficiensz = Sufficiensz - szDB.TBEllatas_TappenzSZJAEloleg;
                    szDB.TBEllatas_TappenzSZJAEloleg = 0;
                }
                else
                {
                    szDB.TBEllatas_TappenzSZJAEloleg -= Sufficiensz;
                    Sufficiensz = 0;
                }

                if (szDB.TBEllatas_BTappenzSZJAEloleg < Sufficiensz)
                {
                    Sufficiensz -= szDB.TBEllatas_BTappenzSZJAEloleg;
                    szDB.TBEllatas_BTappenzSZJAEloleg = 0;
                }
                else
                {
                    szDB.TBEllatas_BTappenzSZJAEloleg -= Sufficiensz;
                    Sufficiensz = 0;
                }

                if (szDB.TBEllatas_GYEDSZJAEloleg < Sufficiensz)
                {
                    Sufficiensz -= szDB.TBEllatas_GYEDSZJAEloleg;
                    szDB.TBEllatas_GYEDSZJAEloleg = 0;
                }
                else
                {
                    szDB.TBEllatas_GYEDSZJAEloleg -= Sufficiensz;
                    Sufficiensz = 0;
                }
            }

            // The pension part assigned to the benefits is capped at the record's total pension
            // contribution.
            if (szDB.NyugdijjJarulekOsszeg < szDB.TBEllatas_GYEDNyugdijjarulekOsszeg)
            {
                szDB.TBEllatas_GYEDNyugdijjarulekOsszeg = szDB.NyugdijjJarulekOsszeg;
            }

            // Returns the total of all benefit amounts, whatever their SZJA or pension flags.
            return szDB.SZTBEL.Sum(tb => tb.ELLATAS) ?? 0;
        }

        public static bool ModositottakEAzAdatok(SZAMFEJT szamfejtes)
        {
            if (szamfejtes.SzamfejtModositottAdat.Count > 0)
            {
                return true;
            }

            return false;
        }

        public static void ModositottAdatokTorlese(SZAMFEJT szamfejtes)
        {
            // Iterates over a snapshot list so the deletions don't change the collection being
            // enumerated; the changes are saved once after the loop.
            foreach (SzamfejtModositottAdat soft in szamfejtes.SzamfejtModositottAdat.ToList())
            {
                Adatbazis.DB.DbForintBer.DeleteObject(soft);
            }

            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Copies the deduction's limits and the linked deduction type's flags onto the payroll
        /// row; the JOGLEVON link and the time/user stamp are set as well.
        /// </summary>
        public static void MasolLevonasJog2Szamf(JOGLEVON joglevon, ref SZLEVON szlevon, bool SorrendetIsMasol = true)
        {
            szlevon.LEVAZON = joglevon.LEVAZON;
            szlevon.LEVFT = joglevon.LEVFT;
            szlevon.LEVSZAZ = joglevon.LEVSZAZ;
            szlevon.OsszesenLevonando = joglevon.LEVMAX;
            szlevon.MinLevonando = joglevon.LEVSZMIN;
            szlevon.HaviOsszesLevonhatoNettoSzaz = joglevon.LEVTILTMER;
            szlevon.MaxLevonhato = joglevon.SZAZMAX;

            // Pass false to keep an order already on the payroll row, e.g. one taken from
            // KovetkezoSorrendErtek.
            if (SorrendetIsMasol)
            {
                szlevon.Sorrend = joglevon.Sorrend;
            }

            szlevon.NemKevesebbOregNyugdij = joglevon.Levonas.KIFKORLAT ?? false;
            szlevon.BruttoNettoKifiz = joglevon.Levonas.BRUNET;
            szlevon.AdoalapotCsokkenti = joglevon.Levonas.ADOACSOKK ?? false;

            szlevon.AdatlapSor = joglevon.Levonas.ADLAPSOR;
            szlevon.JOGLEVON = joglevon;
            szlevon.MODDATE = DateTime.Now;
            szlevon.MODNEV = Globalis.Felhasznalo.Nev;
        }

        /// <summary>
        /// A levonások sorrendiségét adja meg. A legnagyobb + 1000.
        /// Ha nincs elem, akkor 1000-es kezdés.
        /// </summary>
        public int KovetkezoSorrendErtek()
        {
            // Takes the highest existing order and adds 1000, e.g. rows at 1000 and 3000 give
            // 4000, so consecutive values are 1000 apart.
            SZLEVON l = szDB.SZLEVON.OrderByDescending(l2 => l2.Sorrend).FirstOrDefault();
            if (l != null)
            {
                return l.Sorrend + 1000;
            }
            else
            {
                return 1000;
            }
        }

        /// <summary>
        /// Fills a payroll benefit row from the relation's benefit and its EGYEBJUT type; nullable
        /// yes/no flags become false when null.
        /// </summary>
        protected static void MasolEgyebJutJog2Szamf(JOGEJUT jogejut, ref SZEJUT egyebjut)
        {
            egyebjut.EGYEBAZ = jogejut.EGYEBAZ;
            egyebjut.LevonhatoEUR = jogejut.EGYEBJUT.LevonhatoEUR;
            egyebjut.LevonhatoFT = jogejut.EGYEBJUT.LevonhatoFT;
            egyebjut.LevonhatoSzazalek = jogejut.EGYEBJUT.LevonhatoSzazalek;
            egyebjut.OsszegSzamitasiMod = jogejut.OsszegSzamitasiMod;
            egyebjut.JogviszonyOsszeg = jogejut.OSSZEG;
            egyebjut.Anyak4GyermekNEMErvenyesitheto = jogejut.EGYEBJUT.Anyak4GyermekNEMErvenyesitheto ?? false;
            egyebjut.NemEredmenyezFoglalk = jogejut.EGYEBJUT.NemEredmenyezFoglalk ?? false;
            egyebjut.SZJAMerteke = jogejut.EGYEBJUT.SZJAMerteke;
            egyebjut.LevonasAlapja = jogejut.EGYEBJUT.LevonasAlapja;
            egyebjut.KifizetendoOsszegben = jogejut.EGYEBJUT.KifizetendoOsszegben;
            egyebjut.BerenKivuliErthatFT = jogejut.EGYEBJUT.BerenKivuliErthatFT;
            egyebjut.BerenKivuliErthatSzaz = jogejut.EGYEBJUT.BerenKivuliErthatSzaz;
            egyebjut.SzamitasiMod = jogejut.EGYEBJUT.SzamitasiMod;
            egyebjut.HaviBerenkivuli = jogejut.EGYEBJUT.HaviBerenKivuli;
            egyebjut.EgyeniJarulekKoteles = jogejut.EGYEBJUT.NYJKOT ?? false;
            egyebjut.TermeszetbeniTipus = jogejut.EGYEBJUT.TermeszetbeniTipus;
            egyebjut.SzocialisHozAdoKoteles = jogejut.EGYEBJUT.SZOCHOKOT ?? false;
            egyebjut.SzochjJuttatasokUtaniMunkaltatoKoteles = jogejut.EGYEBJUT.SzochjJuttatasokUtaniMunkaltatoKoteles ?? false;
            // Amount routing: a non-zero EUROradij clears both amounts; otherwise a non-zero
            // LevonhatoEUR puts the relation amount into EURO; otherwise it goes into OSSZEG and
            // EURO is left as it was.
            if (jogejut.EGYEBJUT != null &&
                jogejut.EGYEBJUT.EUROradij != null &&
                jogejut.EGYEBJUT.EUROradij != 0)
            {
                egyebjut.EURO = 0m;
                egyebjut.OSSZEG = 0;
            }
            else if (jogejut.EGYEBJUT != null &&
                    jogejut.EGYEBJUT.LevonhatoEUR != null &&
                    jogejut.EGYEBJUT.LevonhatoEUR != 0)
            {
                egyebjut.EURO = egyebjut.JogviszonyOsszeg ?? 0m;
                egyebjut.OSSZEG = 0;
            }
            else
            {
                egyebjut.OSSZEG = egyebjut.JogviszonyOsszeg ?? 0m;
            }
            egyebjut.SzochjMaganszemelyKoteles = jogejut.EGYEBJUT.SzochjMaganszemelyKoteles ?? false;
            // The two dividend flags come from matching ADLAPSOR against two fixed row codes.
            egyebjut.OsztalekTipus = jogejut.EGYEBJUT.ADLAPSOR == "167";
            egyebjut.OsztalekElolegTipus = jogejut.EGYEBJUT.ADLAPSOR == "56";
            egyebjut.N08Sor = jogejut.EGYEBJUT.N08Sor;
            egyebjut.AdatlapSor = jogejut.EGYEBJUT.ADLAPSOR;
            egyebjut.Rendszeres = jogejut.EGYEBJUT.TAPIGNR ?? false;
            egyebjut.Biztosito = jogejut.EGYEBJUT.Biztosito;
            egyebjut.Bankszamlaszam = jogejut.Bankszamlaszam;
            egyebjut.MODDATE = DateTime.Now;
            egyebjut.MODNEV = Globalis.Felhasznalo.Nev;
        }

        /// <summary>
        /// Copies only type-level settings from the catalogue benefit; no amount, EGYEBAZ or bank
        /// account is set, and a null LevonasAlapja becomes false here.
        /// </summary>
        public static void MasolEgyebJut2Szamf(EGYEBJUT egyebjut, ref SZEJUT szegyebjut)
        {
            szegyebjut.LevonhatoEUR = egyebjut.LevonhatoEUR;
            szegyebjut.LevonhatoFT = egyebjut.LevonhatoFT;
            szegyebjut.LevonhatoSzazalek = egyebjut.LevonhatoSzazalek;
            szegyebjut.SZJAMerteke = egyebjut.SZJAMerteke;
            szegyebjut.Anyak4GyermekNEMErvenyesitheto = egyebjut.Anyak4GyermekNEMErvenyesitheto ?? false;
            szegyebjut.NemEredmenyezFoglalk = egyebjut.NemEredmenyezFoglalk ?? false;
            szegyebjut.LevonasAlapja = egyebjut.LevonasAlapja ?? false;
            szegyebjut.KifizetendoOsszegben = egyebjut.KifizetendoOsszegben;
            szegyebjut.BerenKivuliErthatFT = egyebjut.BerenKivuliErthatFT;
            szegyebjut.BerenKivuliErthatSzaz = egyebjut.BerenKivuliErthatSzaz;
            szegyebjut.SzamitasiMod = egyebjut.SzamitasiMod;
            szegyebjut.EgyeniJarulekKoteles = egyebjut.NYJKOT ?? false;
            szegyebjut.TermeszetbeniTipus = egyebjut.TermeszetbeniTipus;
            szegyebjut.HaviBerenkivuli = egyebjut.HaviBerenKivuli;
            szegyebjut.SzocialisHozAdoKoteles = egyebjut.SZOCHOKOT ?? false;
            szegyebjut.SzochjJuttatasokUtaniMunkaltatoKoteles = egyebjut.SzochjJuttatasokUtaniMunkaltatoKoteles ?? false;
            szegyebjut.SzochjMaganszemelyKoteles = egyebjut.SzochjMaganszemelyKoteles ?? false;
            szegyebjut.OsztalekTipus = egyebjut.ADLAPSOR == "167";
            szegyebjut.OsztalekElolegTipus = egyebjut.ADLAPSOR == "56";
            szegyebjut.N08Sor = egyebjut.N08Sor;
            szegyebjut.AdatlapSor = egyebjut.ADLAPSOR;
            szegyebjut.Rendszeres = egyebjut.TAPIGNR ?? false;
            szegyebjut.Biztosito = egyebjut.Biztosito;
            szegyebjut.MODDATE = DateTime.Now;
            szegyebjut.MODNEV = Globalis.Felhasznalo.Nev;
        }

        public void MasolTBEllJog2Szamf(JOGTBELL jogtbell, ref SZTBEL sztbell)
        {
            sztbell.ELLAZON = jogtbell.ELLAZON;
            sztbell.ELTARTAZ = jogtbell.ELTARTAZ;
            sztbell.ELLATAS = jogtbell.ELLATAS ?? 0m;
            // EVHO is the last two characters of the calculation year plus a two-digit month:
            // month 3 gives "03" via Substring(0), month 11 gives "11" via "011".Substring(1).
            sztbell.EVHO = Globalis.szamfejtesiEv.Substring(Globalis.szamfejtesiEv.Length - 2) + ("0" + honap.ToString()).Substring(honap.ToString().Length - 1);
            sztbell.SZJATipus = jogtbell.TBELLATAS.ELLADO;
            // Because == binds tighter than ??, this reads as ELLNYJ ?? false, so a null flag
            // gives false.
            sztbell.NyugdijJarKoteles = jogtbell.TBELLATAS.ELLNYJ ?? false == true;
            sztbell.BevallasKod = jogtbell.TBELLATAS.BEVKOD;
            sztbell.EBJelentesSora = jogtbell.TBELLATAS.EBJHSOR;
            sztbell.TappenzJellege = jogtbell.TBELLATAS.TAPPJELL;
            sztbell.KapcsolodoTavolletKod = jogtbell.TBELLATAS.TAVOKAZON;
            sztbell.MODDATE = DateTime.Now;
            sztbell.MODNEV = Globalis.Felhasznalo.Nev;
        }

        /// <summary>
        /// Catalogue version of MasolTBEllJog2Szamf: sets the type fields only, leaving amount,
        /// EVHO and ELTARTAZ untouched.
        /// </summary>
        public static void MasolTBEll2Szamf(TBELLATAS tbell, ref SZTBEL sztbell)
        {
            sztbell.ELLAZON = tbell.ELLAZON;
            sztbell.SZJATipus = tbell.ELLADO;
            sztbell.NyugdijJarKoteles = tbell.ELLNYJ ?? false == true;
            sztbell.BevallasKod = tbell.BEVKOD;
            sztbell.EBJelentesSora = tbell.EBJHSOR;
            sztbell.TappenzJellege = tbell.TAPPJELL;
            sztbell.KapcsolodoTavolletKod = tbell.TAVOKAZON;
            sztbell.MODDATE = DateTime.Now;
            sztbell.MODNEV = Globalis.Felhasznalo.Nev;
        }

        public bool EgyediNaptarHasznalata()
        {
            // True only when the company's calendar type, defaulted and turned into text, differs
            // from Altalanos1 and the record is marked with a different work schedule.
            return szDB.JOGVISZONY.SZEMELY.VALLAL.NAPTARKUL.GetValueOrDefault().ToString() != Allando.NaptarTipus.Altalanos1 && szDB.ELTEROMUNK == true;
        }

        public static bool TBJ56ASzerint()
        {
            // Without a loaded company record the answer is false; otherwise it depends on the
            // TBj56ATipus text.
            if (Adatbazis.DB.vallalat == null)
            {
                return false;
            }

            return Adatbazis.DB.vallalat.TBj56ATipus != "";
        }
    }
}
