/*
 * Computes one monthly payroll settlement record (szDB, a SZAMFEJT) for the relationships handled
 * by this subclass of Szamfejtes, and overrides the base class's calculations of bases, taxes and
 * allowances. The constructor either fills a new record from its JOGVISZONY data or, for a record
 * already saved, restores the period and calendars. Szamol is the entry point. It runs the steps
 * in a fixed order, rounds each result and stores it on szDB, and later steps read fields that
 * earlier steps wrote. History comes from queries on Adatbazis.DB.DbForintBer.SZAMFEJT, and SaveDB
 * is called before the steps that use those queries.
 */
using System;
using System.Linq;
using System.Data.Objects;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Subclass of Szamfejtes. Every calculation reads and writes the szDB record and uses the
    /// inherited honap value as the settlement month.
    /// </summary>
    public class SzamfejtesVallakozo : Szamfejtes
    {
        /// <summary>
        /// Prepares the settlement for month Honap. A brand-new record is filled from its
        /// relationship, and an existing record has its period and calendars restored.
        /// </summary>
        public SzamfejtesVallakozo(SZAMFEJT Szamfejtes, short Honap)
            : base(Szamfejtes, Honap)
        {
            // Registers the two calendars this subclass works with, in this order, before either
            // branch below uses them.
            _Naptarak = new SzamfejtesNaptar[] { NaptipusNaptar, NemFizetettTavolletNaptar };
            
            // A null MODDATE marks a record that has never been saved after creation. It is filled
            // from the relationship data, and the constructor returns early, skipping the calendar
            // restore below.
            if (szDB.MODDATE == null)
            {
                SzamfejtesAdatokMasolasa(Honap, true);
                UjSzamfejtesAdatokMasolasa();
                return;
            }

            // For an existing record the period bounds are set before the calendar is copied. The
            // unpaid-absence calendar is refreshed last, so it reflects the copied data.
            SzamfejtesKezdetEsVegMeghatarozasa();
            NaptarMasolasa();
            NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet, -1);
        }

        /// <summary>
        /// Runs the base copy, then clears values that are rebuilt for this subclass, and saves.
        /// </summary>
        protected override void SzamfejtesAdatokMasolasa(short Honap, bool TeljesenUj)
        {
            // The base copy runs first, so the resets below overwrite whatever it brought in.
            base.SzamfejtesAdatokMasolasa(Honap, TeljesenUj);

            szDB.UtolsoMunkanap = null;
            // These five leave fields are zeroed on the JOGVISZONY record linked to szDB, not on
            // szDB itself.
            szDB.JOGVISZONY.ALAPSZAB = 0;
            szDB.JOGVISZONY.SZABEGY = 0;
            szDB.JOGVISZONY.SZABELEV = 0;
            szDB.JOGVISZONY.SZABGYER = 0;
            szDB.JOGVISZONY.SZABTENYL = 0;

            // Each other-benefit row loses its cumulative amount, so that amount is rebuilt in
            // this settlement.
            foreach (SZEJUT sz in szDB.SZEJUT)
            {
                sz.GongyolitettBerenKivuliOsszeg = null;
            }

            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Fills a new settlement from its relationship: cost centre, unpaid long absences clipped
        /// to the period, and copies of the relationship's benefit, deduction and TB benefit rows.
        /// </summary>
        protected override void UjSzamfejtesAdatokMasolasa()
        {
            // The cost centre is copied only when the company's KELLKTG setting is anything other
            // than Nincs1.
            if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
            {
                szDB.KoltsegHely = szDB.JOGVISZONY.KTGHELY;
            }

            // Long absences are scanned only when HTEgyIdoszakban reports one in the period, and
            // only those overlapping the period produce a row.
            if (HTEgyIdoszakban(SzamfejtesKezdet, SzamfejtesVeg))
            {
                foreach (var ht in szDB.JOGVISZONY.HuzamosTavollet)
                {
                    if (Segedeszkoz.VanAtfedesazIdoszakokKozott(SzamfejtesKezdet, SzamfejtesVeg, ht.DATUMTOL, ht.DATUMIG))
                    {
                        DateTime tol = Segedeszkoz.Kesobbi(ht.DATUMTOL, SzamfejtesKezdet);
                        // An open-ended absence (DATUMIG null) is treated as ending at
                        // Segedeszkoz.TavoliJovo, so it is clipped to SzamfejtesVeg. Example: for
                        // a period of 1 to 31 March and an absence from 20 February to 10 March,
                        // tol is 1 March and ig is 10 March, stored below as TOL 1 and IG 10.
                        DateTime ig = Segedeszkoz.Korabbi(ht.DATUMIG ?? Segedeszkoz.TavoliJovo, SzamfejtesVeg);

                        // TOL and IG keep only the day of the month, so the row means something
                        // only together with its settlement's month.
                        var szt = new SZTAVOL
                                      {
                                          TOL = (short) tol.Day,
                                          IG = (short) ig.Day,
                                          TAVOKAZ = ht.TAVOKAZ
                                      };
                        // The row is attached to szDB.SZTAVOL before its day count is computed
                        // from the stored TOL and IG.
                        szDB.SZTAVOL.Add(szt);
                        szt.NapokSzama = NapokSzamaNemFizetettTavollethez(szt.TOL ?? 0, szt.IG ?? 0);
                        // Rows created from long absences are always marked unpaid and are stamped
                        // with the current user and time.
                        szt.FIZETETT = false;

                        szt.MODDATE = DateTime.Now;
                        szt.MODNEV = Globalis.Felhasznalo.Nev;
                    }
                }
            }

            // Each relationship-level JOGEJUT becomes a new SZEJUT row. The row is added to the
            // collection first and then filled by the static copier through ref.
            foreach (var jg in szDB.JOGVISZONY.JOGEJUT)
            {
                SZEJUT uj = new SZEJUT();
                szDB.SZEJUT.Add(uj);

                Szamfejtes.MasolEgyebJutJog2Szamf(jg, ref uj);
            }

            // Deductions are copied the same way. The third argument, true, is passed unchanged to
            // MasolLevonasJog2Szamf.
            foreach (var jl in szDB.JOGVISZONY.JOGLEVON)
            {
                SZLEVON uj = new SZLEVON();
                szDB.SZLEVON.Add(uj);

                Szamfejtes.MasolLevonasJog2Szamf(jl, ref uj, true);
            }

            // TB benefit rows are copied only when the company's TBKIFHELY is not NemN. Otherwise
            // the new record gets none.
            if (Adatbazis.DB.vallalat.TBKIFHELY != Allando.TBKifizetoHely.NemN)
            {
                foreach (var jj in szDB.JOGVISZONY.JOGTBELL)
                {
                    SZTBEL uj = new SZTBEL();
                    szDB.SZTBEL.Add(uj);

                    MasolTBEllJog2Szamf(jj, ref uj);
                }
            }

            // A single save persists the cost centre, the absences and all copied rows together.
            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Refreshes the unpaid-absence calendar, then counts how many of the first MaxNapok
        /// entries of Napok hold a non-empty string. For example, a calendar with only days 5 to 7
        /// filled returns 3. Szamol stores the result in szDB.NemFizTavolletNapokSzama.
        /// </summary>
        public int NemFizetettTavolletNapokSzama()
        {
            int ret = 0;

            NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet, -1);

            for (int i = 0; i < NemFizetettTavolletNaptar.MaxNapok; i++)
            {
                if (NemFizetettTavolletNaptar.Napok[i] != "")
                    ret += 1;
            }

            return ret;
        }


        /// <summary>
        /// Turns a benefit's mode code and base value into an amount. Null, empty or "-" returns
        /// alap unchanged. "%" and "!" treat alap as a percentage of OsszesBer, so alap 10 with
        /// OsszesBer 300000 gives 30000. "*" multiplies alap by the worked days, preferring
        /// KeziLedolgozottNapokSzama. Any other code returns 0 and is logged at debug level.
        /// </summary>
        public override decimal EgyebuttatasOsszegKiszamitasa(string Mod, decimal alap)
        {
            decimal ret = 0;
            if (Mod == null || Mod == "" || Mod == "-")
            {
                ret = alap;
            }
            else if (Mod == "%" || Mod == "!")
            {
                ret = alap / 100 * OsszesBer();
            }
            else if (Mod == "*")
            {
                ret = alap * (szDB.KeziLedolgozottNapokSzama ?? szDB.LedolgozottNapokSzama);
                log.DebugFormat("hibás egyéb juttatás paraméter {0}", Mod);
            }
            else
            {
                log.DebugFormat("hibás egyéb juttatás !% paraméter {0}", Mod);
            }

            return ret;
        }

        /// <summary>
        /// A manual KeziAlapBer, when set, overrides the computed AlapBer. Szamol stores AlapBer
        /// before the first call, so this never reads a stale value in that flow.
        /// </summary>
        protected override decimal OsszesBer()
        {
            return szDB.KeziAlapBer ?? szDB.AlapBer;
        }

        /// <summary>
        /// Computes the month's base pay for Szamol. A manual KeziAlapBer is returned as is,
        /// bypassing both the absence proration and the zeroing below. Otherwise HaviBer is
        /// prorated for absences and then forced to 0 when KATASzerintAdozik or Atalanyadozo holds.
        /// </summary>
        private decimal LedolgozottIdoBere_BrJovedelem()
        {
            decimal alap;

            if (szDB.KeziAlapBer != null)
            {
                return szDB.KeziAlapBer ?? decimal.Zero;
            }
            
            alap = TavolletIdoaranyosOsszeg(szDB.HaviBer);
            
            if (KATASzerintAdozik())
            {
                alap = 0;
            }

            if (Atalanyadozo())
            {
                alap = 0;
            }

            return alap;
        }

        /// <summary>
        /// Prorates a monthly amount for absences. With no absence it returns alap unchanged;
        /// otherwise it returns alap / 30 times the days of the month left after
        /// OsszesTavolletNapokSzama. The divisor stays 30 whatever the month length: 300000 in a
        /// 31-day month with 5 absent days gives 10000 * 26 = 260000, and a 28-day month with 2
        /// absent days gives the same.
        /// </summary>
        private decimal TavolletIdoaranyosOsszeg(decimal alap)
        {
            decimal res;
            res = 0;

            if (NincsTavollet())
            {
                res = alap;
            }
            else
            {
                res =
                    alap / 30 *
                    (Segedeszkoz.HonapVege((int) honap).Day - OsszesTavolletNapokSzama());
            }

            return res;
        }

        /// <summary>
        /// True only for company type Tarsas1. SzocialisHozzajarulasAdo uses it to choose its
        /// branch.
        /// </summary>
        private bool TarsasVallalkozo()
        {
            return szDB.VallalatTipus == Allando.VallalkozasTipusa.Tarsas1;
        }

        /// <summary>
        /// True only when EgyeniVallalkozoSajatmaga holds and the SZJA mode is VallalSZJA1.
        /// SZJASzerintAdozik below checks the mode alone.
        /// </summary>
        public bool EgyeniValalkozoSZJAszerintAdozik()
        {
            return EgyeniVallalkozoSajatmaga() && szDB.EgyeniVallalkozoSZJASzamitasiMod == Allando.EgyeniSZJAFizetesModja.VallalSZJA1; 
        }

        /// <summary>
        /// Static check on a VALLAL record that is true only for company types Egyeni2 and
        /// Ostermelo3.
        /// </summary>
        public static bool EgyeniVallalkozoVagyMgOstermelo(VALLAL vallalat)
        {
            return vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2 || vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3;
        }

        private bool SZJASzerintAdozik()
        {
            return szDB.EgyeniVallalkozoSZJASzamitasiMod == Allando.EgyeniSZJAFizetesModja.VallalSZJA1;
        }

        /// <summary>
        /// Requires both the membership flag and a start date on or before the period end. A null
        /// start date is read as DateTime.MaxValue, so a flagged member without a date never
        /// passes.
        /// </summary>
        private bool SzocSzovTag()
        {
            if (szDB.SzocSzovetkezetTagja
                 && (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue) <= SzamfejtesVeg)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for FoFoglalkozas1, and also for MellekFoglalkozas2 when neither
        /// Mashol36orasJogviszony nor MasVallalkozasbanTag is set. Mellekfoglalkozasu covers
        /// exactly the rest of MellekFoglalkozas2, so in that mode exactly one of the two returns
        /// true.
        /// </summary>
        public bool Fofoglalkozasu()
        {
            return szDB.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1
                   ||
                   (!szDB.Mashol36orasJogviszony && !szDB.MasVallalkozasbanTag &&
                    szDB.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2);
        }

        public bool Mellekfoglalkozasu()        
        {
            return (szDB.Mashol36orasJogviszony || szDB.MasVallalkozasbanTag) &&
                   szDB.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2;
        }

        private bool Mashol36Oras()
        {
            return szDB.Mashol36orasJogviszony;
        }

        /// <summary>
        /// A null MASHOLTAG is read as false.
        /// </summary>
        public static bool MasholTag(JOGVISZONY j)
        {
            return j.MASHOLTAG ?? false;
        }

        private bool Diak()
        {
            return szDB.Diak;
        }

        private bool KulfoldiSZOCHOKoteles()
        {
            return szDB.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5;
        }

        /// <summary>
        /// Returns MgOstermelo(j) directly, so no other relationship type counts here.
        /// </summary>
        public static bool NegyedevesBevallo(JOGVISZONY j)
        {
            if (MgOstermelo(j))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Extends the main-job test to KulfoldiSZOCHOKoteles people with no 36-hour job elsewhere.
        /// When CsakSZOCHOKoteles is false, KulfoldiSZOCHOMentes people without such a job count
        /// too. SzocialisHozzajarulasAdo passes true and TbJarulekAlap passes false.
        /// </summary>
        private bool Fofoglalkozasu_Kulfoldi_nincsMashol36(bool CsakSZOCHOKoteles)
        {
            if (CsakSZOCHOKoteles)
            {
                return Fofoglalkozasu() || (KulfoldiSZOCHOKoteles() && !Mashol36Oras());
            } 

            return (Fofoglalkozasu() || (KulfoldiSZOCHOKoteles() && !Mashol36Oras()) || (KulfoldiSZOCHOMentes() && !Mashol36Oras()));
        }

        /// <summary>
        /// Mirror of the method above for secondary jobs: the foreign modes count only when
        /// Mashol36Oras is true.
        /// </summary>
        private bool Mellekfoglalkozasu_Kulfoldi_vanMashol36(bool CsakSZOCHOKoteles)
        {
            if (CsakSZOCHOKoteles)
            {
                return Mellekfoglalkozasu() || (KulfoldiSZOCHOKoteles() && Mashol36Oras());
            }

            return (Mellekfoglalkozasu() || (KulfoldiSZOCHOKoteles() && Mashol36Oras()) || (KulfoldiSZOCHOMentes() && Mashol36Oras()));
        }

        /// <summary>
        /// Returns the highest AltalanyAdoHalmozottArbevetel among earlier settlements of the same
        /// JOGAZON that are AKTUALIS and not HOKOZI. With no such rows the nullable Max yields null
        /// and the method returns 0.
        /// </summary>
        public decimal AtalanyadozoLegnagyobbArbevetele()
        {
            return (from s in Adatbazis.DB.DbForintBer.SZAMFEJT
                    where
                        s.IDOSZAK < honap &&
                        s.AKTUALIS == true &&
                        s.HOKOZI == false &&
                        s.JOGAZON == szDB.JOGAZON
                    select s.AltalanyAdoHalmozottArbevetel).Max() ?? (decimal) 0;
        }

        /// <summary>
        /// Splits this month's flat-rate income into a taxable part, which is returned, and a
        /// tax-exempt part, which goes to the out parameter. Both are 0 when Atalanyadozo is false.
        /// </summary>
        public decimal AtalanyadozoTargyhaviAdoalap(out decimal AtalanyadozoTargyhaviAdomentesAlap)
        {
            AtalanyadozoTargyhaviAdomentesAlap = 0;

            if (!Atalanyadozo())
            {
                return (decimal)0;
            }

            // Sums the taxable and exempt bases already booked in elozoSzamfejtesek. The nullable
            // cast makes an empty set give 0 instead of failing.
            var AtalanyadozoTargyhaviAdomentesOsszeg = (from sz in elozoSzamfejtesek
                                                        select
                                                            (decimal?)(sz.AtalanyAdoTargyhaviAdoalap +
                                                            sz.AtalanyadozoTargyhaviAdomentesAlap)).Sum() ?? (decimal)0;
            // Because ?? has the lowest precedence, a null revenue or cost ratio makes the whole
            // expression 0. Example: cumulative revenue 2000000 with ratio 40 gives 1200000, and
            // subtracting the 800000 already booked leaves 400000.
            var AtalanyadozoEvesArbevetel = szDB.AltalanyAdoHalmozottArbevetel * ((100 - szDB.AltalanyAdoKoltseghanyad) / 100) - AtalanyadozoTargyhaviAdomentesOsszeg ?? 0;

            // Exempt amounts already used are summed over every earlier (lower SZAMFAZON),
            // current, non-interim settlement of the same SZEMELYAZ that is an Egyeni2,
            // Atalanyado2, Ostermelo_Vallakozo1 record. All such relationships of one person
            // therefore share one limit.
            var AtalanyadozoTargyhaviAdomentesEvesOsszeg = Adatbazis.DB.DbForintBer.SZAMFEJT.Where(
                s => s.AKTUALIS == true &&
                     s.HOKOZI == false && s.SZAMFAZON < szDB.SZAMFAZON &&
                     s.JOGVISZONY.SZEMELYAZ == szDB.JOGVISZONY.SZEMELYAZ &&
                     s.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 &&
                     s.VallalatTipus == Allando.VallalkozasTipusa.Egyeni2 &&
                     s.EgyeniVallalkozoSZJASzamitasiMod == Allando.EgyeniSZJAFizetesModja.Atalanyado2).Sum(sz => (decimal?)sz.AtalanyadozoTargyhaviAdomentesAlap) ?? (decimal)0;
            // The exempt part is the smaller of the remaining income and the unused limit, with
            // the limit floored at 0. With 400000 remaining and 150000 of limit left, 150000 is
            // exempt and 250000 is returned as taxable.
            AtalanyadozoTargyhaviAdomentesAlap =
                Math.Min(AtalanyadozoEvesArbevetel,
                         (Allando.AtalanyadozoMaxAdomentesOsszeg - AtalanyadozoTargyhaviAdomentesEvesOsszeg).HaNegativLegyenNulla());

            AtalanyadozoEvesArbevetel -= AtalanyadozoTargyhaviAdomentesAlap;

            return AtalanyadozoEvesArbevetel;
        }

        /// <summary>
        /// When SzocSzovTag holds, the base is total pay plus
        /// EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles, minus EKHOsJovedelem, plus
        /// TBEllatasokNyugdijJarulekAlap. Otherwise only TBEllatasokNyugdijJarulekAlap counts.
        /// Szamol stores the benefit total before calling this.
        /// </summary>
        protected override decimal NyugdijjarulekAlapUjTbj()
        {
            decimal ret = 0;

            if (SzocSzovTag())
            {
                ret = OsszesBer() + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - szDB.EKHOsJovedelem +
                      TBEllatasokNyugdijJarulekAlap();
            }
            else
            {
                ret = TBEllatasokNyugdijJarulekAlap();
            }

            return ret;
        }

        /// <summary>
        /// TB járulék alap
        /// </summary>
        protected override decimal TbJarulekAlap(decimal minimumAlap = 0, bool hasznalKulfoldiJarulekalapot = true)
        {
            // Starts from total pay plus TBEllatasokNyugdijJarulekAlap, the contribution-liable
            // benefits and the TbJarulekAlapFelszDij that Szamol stores just before calling. The
            // chain below is checked in order and the first matching case wins: five cases give 0,
            // MgOstermelo uses its own base, and only the last branch keeps or adjusts the sum.
            decimal ret = (OsszesBer() +
                           TBEllatasokNyugdijJarulekAlap() +
                           szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles +
                           szDB.TbJarulekAlapFelszDij);

            if (szDB.IskolaszovetkezetiTag)
            {
                ret = 0;
            }
            else if (szDB.NyugdijasSzovetkezetTag == true)
            {
                ret = 0;
            }
            else if (KulfoldiSZOCHOMentes())
            {
                ret = 0;
            }
            else if (KATASzerintAdozik())
            {
                ret = 0;
            }
            else if (SzocSzovTag())
            {
                ret = 0;                                                      
            }
            else if (Nyugdijas(false))
            {
                ret = 0;                                                      
            }
            else if (MgOstermelo())
            {
                ret = MgOstermeloTbJarulekAlap();
            }
            else
            {
                // For a flat-rate payer the sum is replaced by the stored taxable flat-rate base,
                // not added to it, and the result can still be raised to the minimum below.
                if (Atalanyadozo())
                {
                    ret = szDB.AtalanyAdoTargyhaviAdoalap;
                }

                // Non-students who pass the extended main-job test, including KulfoldiSZOCHOMentes
                // people here, are raised to at least the chosen monthly minimum with multiplier
                // 1.
                if (Fofoglalkozasu_Kulfoldi_nincsMashol36(false)
                    && !Diak())
                {
                    ret = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(ret, (decimal) 1);
                }
            }

            return ret;
        }

        /// <summary>
        /// Base for MgOstermelo only. It is 0 when MgOstermelo is false or
        /// MgOstJarulekfizNemKotelezett is true. Four cases combine MgOstermeloMagasabbAlap and
        /// MgOstermelo8millFolott, and every non-zero result is prorated by
        /// TavolletIdoaranyosOsszeg.
        /// </summary>
        private decimal MgOstermeloTbJarulekAlap() // egeszsegbiztositas, nyugdij, munkaeropiaci
        {
            decimal ret;
            ret = 0;

            if (!MgOstermelo())
            {
                return ret;
            }

            if (szDB.MgOstJarulekfizNemKotelezett == true)
            {
                return ret;
            }

            if (MgOstermeloMagasabbAlap())
            {
                // With MinimalBer(honap) at 200000 the floor is 184000. A declared
                // OstermeloHaviJarulekAlap of 150000 then gives 184000 and a declared 250000 keeps
                // 250000, both before proration.
                if (MgOstermelo8millFolott())
                {
                    ret = Math.Max(szDB.OstermeloHaviJarulekAlap,
                        (Allando.MinimalBer(honap) * (decimal)0.92));
                }
                else
                {
                    ret = szDB.OstermeloHaviJarulekAlap;
                }

                ret = TavolletIdoaranyosOsszeg(ret);
            }
            else
            {
                if (MgOstermelo8millFolott())
                {
                    ret = TavolletIdoaranyosOsszeg(Allando.MinimalBer(honap) * (decimal)0.92);
                }
                else
                {
                    // With neither option the declared monthly base is used as is, only prorated.
                    ret = TavolletIdoaranyosOsszeg(szDB.OstermeloHaviJarulekAlap);
                }
            }

            return ret;
        }

        /// <summary>
        /// Base for MgOstermelo. It is 0 when MgOstermelo is false, when
        /// MgOstJarulekfizNemKotelezett is true, or when MgOstermelo8millFolott is false and no
        /// higher base was chosen. The floor used here is Allando.MinimalBer(1) without scaling.
        /// </summary>
        private decimal MgOstermeloSzochoAlap()
        {
            decimal ret;
            ret = 0;

            if (!MgOstermelo())
            {
                return ret;
            }

            if (szDB.MgOstJarulekfizNemKotelezett == true)
            {
                ret = 0;
            }
            else
            {
                if (MgOstermelo8millFolott())
                {
                    if (RegiTbJSzerint)
                    {
                        if (MgOstermeloMagasabbAlap())
                        {
                            ret = TavolletIdoaranyosOsszeg(Math.Max(szDB.OstermeloHaviJarulekAlap, Allando.MinimalBer(1)));
                        }
                        else
                        {
                            ret = TavolletIdoaranyosOsszeg(Allando.MinimalBer(1));
                        }
                    }
                    else
                    {
                        // Outside RegiTbJSzerint the floor is also raised to the quarter's average
                        // monthly SZJAAlap. With MinimalBer(1) at 200000 and an average of 260000
                        // the base is 260000, and a declared higher base of 300000 would win over
                        // both, before proration.
                        decimal EvesAlap = MgOstermeloNegyedevbenHaviSZJAAlap();

                        if (MgOstermeloMagasabbAlap())
                        {
                            ret =
                                TavolletIdoaranyosOsszeg(Math.Max(szDB.OstermeloHaviJarulekAlap,
                                     Math.Max(Allando.MinimalBer(1), EvesAlap)));
                        }
                        else
                        {
                            ret = TavolletIdoaranyosOsszeg(Math.Max(Allando.MinimalBer(1), EvesAlap));
                        }
                    }
                }
                else
                {
                    if (MgOstermeloMagasabbAlap())
                    {
                        ret = TavolletIdoaranyosOsszeg(szDB.OstermeloHaviJarulekAlap);
                    }
                    else
                    {
                        ret = 0;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Averages szDB.SZJAAlap with the SZJAAlap of each settlement in elozoSzamfejtesek whose
        /// IDOSZAK is on or after the quarter's first month. cnt starts at 1 for the current month,
        /// so there is no division by zero: 300000 now plus 200000 and 250000 earlier gives 750000
        /// / 3 = 250000.
        /// </summary>
        private decimal MgOstermeloNegyedevbenHaviSZJAAlap()
        {
            Segedeszkoz.NegyedEv ev = Segedeszkoz.NegyedEvKiszamol(0, null, true);
            IQueryable<SZAMFEJT> res = from sz in elozoSzamfejtesek
                                       where sz.IDOSZAK >= ev.Kezdet.Month
                                       select sz;
            decimal ret = szDB.SZJAAlap;
            decimal cnt = 1;
            foreach (SZAMFEJT s in res)
            {
                ret += s.SZJAAlap;
                cnt++;
            }

            return ret / cnt;
        }

        /// <summary>
        /// Returns the tax after allowance and reports the base, gross base, allowance and base
        /// before the minimum through the out parameters. All four are zeroed first, so the early
        /// returns for KIVASzerintAdozik and KulfoldiSZOCHOMentes leave them at 0.
        /// </summary>
        protected override decimal SzocialisHozzajarulasAdo(out decimal SzocHoAdoAlap,
                                                            out decimal SzocHoBruttoAdoalap,
                                                            out decimal SzocHoKedvezmeny,
                                                            out decimal SzocHoAdoAlapMinJarNelkul)
        {
            SzocHoBruttoAdoalap = 0;
            SzocHoAdoAlap = 0;
            SzocHoKedvezmeny = 0;
            SzocHoAdoAlapMinJarNelkul = 0;

            if (KIVASzerintAdozik())
            {
                return 0; // kulon kell szamolni
            }

            if (KulfoldiSZOCHOMentes())
            {
                return decimal.Zero;
            }

            decimal alap = 0;

            if (MgOstermelo())
            {
                // MgOstermelo takes its dedicated base, which reads szDB.SZJAAlap. Szamol stores
                // that field before this call, and resets it to 0 first when the mode is NemN.
                alap = MgOstermeloSzochoAlap();
            }
            else
            {
                // Otherwise the base is total pay plus the SZEJUT rows flagged
                // SzocialisHozAdoKoteles, each taken at KeziAdoAlap when set and at AdoAlap when
                // not.
                decimal Utalvany = szDB.SZEJUT.Where(n => n.SzocialisHozAdoKoteles).Sum(n => n.KeziAdoAlap ?? n.AdoAlap);
                alap = OsszesBer() + Utalvany;
            }

            // This chain is checked in order and only the first match applies. People matching
            // none of the cases keep the base computed above.
            if (SzocSzovTag())
            {
                alap = 0;
            }
            else if (szDB.IskolaszovetkezetiTag)
            {
                alap = 0;
            }
            else if (szDB.NyugdijasSzovetkezetTag == true)
            {
                alap = 0;
            }
            else if (TarsasVallalkozo() && !KATASzerintAdozik() || (EgyeniVallalkozoSajatmaga() && SZJASzerintAdozik()))
            {
                if (Fofoglalkozasu_Kulfoldi_nincsMashol36(true))
                {
                    if (!Diak())
                    {
                        alap = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(alap, (decimal) 1.125);
                    }
                }
                else if (!Mellekfoglalkozasu_Kulfoldi_vanMashol36(true))
                {
                    if (Nyugdijas(false))
                    {
                        alap = 0;
                    }
                }
            }
            else if (TarsasVallalkozo() && KATASzerintAdozik())
            {
                alap = 0;
            }
            else if (EgyeniVallalkozoSajatmaga() && Atalanyadozo())
            {
                alap = szDB.AtalanyAdoTargyhaviAdoalap;

                if (Fofoglalkozasu_Kulfoldi_nincsMashol36(true))
                {
                    if (!Diak())
                    {
                        alap = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(alap, (decimal) 1.125);
                    }
                }
                else if (!Mellekfoglalkozasu_Kulfoldi_vanMashol36(true))
                {
                    if (Nyugdijas(false))
                    {
                        alap = 0;
                    }
                }
            }
            else if (EgyeniVallalkozoSajatmaga() && KATASzerintAdozik())
            {
                alap = 0;
            }

            // All three reported bases get the same value, including any raise to the minimum.
            SzocHoAdoAlapMinJarNelkul = SzocHoBruttoAdoalap = SzocHoAdoAlap = alap;

            // Example: a base of 400000 at a rate of 13 gives 52000 gross. An allowance of 60000
            // would make the tax negative, so the allowance is cut to 52000 and the tax becomes 0.
            decimal bruttoadoertek = alap*Allando.SzocialHozzajarulasiAdoSzazalekH(honap)/100;

            decimal adokedvezmeny = 0;
            SzocHoKedv_MegvaltozottMunkakepesseg(ref adokedvezmeny, alap);

            decimal adoertek = bruttoadoertek - adokedvezmeny;

            if (adoertek < 0)
            {
                adokedvezmeny = bruttoadoertek;
                adoertek = 0;
            }

            SzocHoKedvezmeny = adokedvezmeny;

            return adoertek;
        }

        /// <summary>
        /// Sums the individual contribution amounts already on szDB, or uses 0 for KATA and
        /// MgOstermelo, and caps the sum at the payable amount passed in: payable 50000 with 80000
        /// of contributions gives 50000. Szamol zeroes TermEgeszsegBiztJarulekOsszeg,
        /// PenzbeliEgeszsegBiztJarulekOsszeg and MunkaeroPiaciJarulekOsszeg beforehand.
        /// </summary>
        private decimal LevonEgyeniJarulekok(decimal Kifizetendo)
        {
            decimal levontJarulek = 0;

            if (KATASzerintAdozik())
            {
                levontJarulek = 0;
            }
            else if (MgOstermelo())
            {
                levontJarulek = 0;
            }
            else
            {
                levontJarulek = szDB.TermEgeszsegBiztJarulekOsszeg + szDB.PenzbeliEgeszsegBiztJarulekOsszeg +
                                szDB.MunkaeroPiaciJarulekOsszeg +
                                szDB.NyugdijjJarulekOsszeg + szDB.TbJarulekOsszeg;
            }
            if (Kifizetendo < levontJarulek) levontJarulek = Kifizetendo;
            return levontJarulek;
        }

        /// <summary>
        /// Returns 0 for Atalanyadozo. Otherwise revenue less cost, carried loss and depreciation,
        /// floored at 0, is taken at 9/100 and reduced by the advances booked for earlier periods
        /// of the same JOGAZON, floored at 0 again. Example: 1000000 − 400000 − 0 − 100000 = 500000
        /// gives 45000, and with 30000 already paid the result is 15000.
        /// </summary>
        private decimal VallalkozoiSZJAEloleg(decimal VallalkozoiSZJAArbevetel, decimal VallalkozoiSZJAKoltseg,
                                              decimal VallalkozoiSZJAAthozottVeszteseg,
                                              decimal VallalkozoiSZJAErtekcsokkenes)
        {
            decimal ret = 0;

            if (!Atalanyadozo())
            {
                var BefizetettSZJA = (from s in Adatbazis.DB.DbForintBer.SZAMFEJT
                                      where
                                          s.IDOSZAK < honap &&
                                          s.AKTUALIS == true &&
                                          s.HOKOZI == false &&
                                          s.JOGAZON == szDB.JOGAZON
                                      select s.VallalkozoiSZJAEloleg).Sum() ?? (decimal) 0;

                ret = (VallalkozoiSZJAArbevetel - VallalkozoiSZJAKoltseg - VallalkozoiSZJAAthozottVeszteseg -
                       VallalkozoiSZJAErtekcsokkenes).HaNegativLegyenNulla()*(decimal) 9/100;

                ret -= BefizetettSZJA;

                ret = ret.HaNegativLegyenNulla();
            }

            return ret;
        } 

        /// <summary>
        /// Returns the largest VallalkozoiSZJAArbevetel among earlier current, non-interim
        /// settlements of this JOGAZON, or 0 if there are none. The three methods below apply the
        /// same filter to cost, carried loss and depreciation.
        /// </summary>
        public decimal EgyeniSZJASzerintAdozoLegnagyobbArbevetele()
        {
            return (from s in Adatbazis.DB.DbForintBer.SZAMFEJT
                    where
                        s.IDOSZAK < honap &&
                        s.AKTUALIS == true &&
                        s.HOKOZI == false &&
                        s.JOGAZON == szDB.JOGAZON
                    select s.VallalkozoiSZJAArbevetel).Max() ?? (decimal)0;
        }

        public decimal EgyeniSZJASzerintAdozoLegnagyobbKoltsege()
        {
            return (from s in Adatbazis.DB.DbForintBer.SZAMFEJT
                     where
                         s.IDOSZAK < honap &&
                         s.AKTUALIS == true &&
                         s.HOKOZI == false &&
                         s.JOGAZON == szDB.JOGAZON
                     select s.VallalkozoiSZJAKoltseg).Max() ?? (decimal)0;
        }

        public decimal EgyeniSZJASzerintAdozoLegnagyobbVeszteseg()
        {
            return (from s in Adatbazis.DB.DbForintBer.SZAMFEJT
                     where
                         s.IDOSZAK < honap &&
                         s.AKTUALIS == true &&
                         s.HOKOZI == false &&
                         s.JOGAZON == szDB.JOGAZON
                     select s.VallalkozoiSZJAAthozottVeszteseg).Max() ?? (decimal)0;
        }

        public decimal EgyeniSZJASzerintAdozoLegnagyobbErtekcsokkenes()
        {
            return (from s in Adatbazis.DB.DbForintBer.SZAMFEJT
                     where
                         s.IDOSZAK < honap &&
                         s.AKTUALIS == true &&
                         s.HOKOZI == false &&
                         s.JOGAZON == szDB.JOGAZON
                     select s.VallalkozoiSZJAErtekcsokkenes).Max() ?? (decimal)0;
        }

        /// <summary>
        /// KATA gives 0. A flat-rate payer adds szDB.AtalanyAdoTargyhaviAdoalap to the base result,
        /// which is why Szamol stores that field before the first call here.
        /// </summary>
        protected override decimal OsszevontAdoalapEredeti()
        {
            if (KATASzerintAdozik())
            {
                return 0;
            }

            if (Atalanyadozo())
            {
                return base.OsszevontAdoalapEredeti() + szDB.AtalanyAdoTargyhaviAdoalap;
            }

            return base.OsszevontAdoalapEredeti();
        }

        /// <summary>
        /// Payable amount before deductions: the whole gross for KATA, 0 for MgOstermelo and
        /// Atalanyadozo, and otherwise gross less MaganszemelytTerheloJarulekok. Szamol adds
        /// TBEllatasokJarulekaiTipusonkent on top.
        /// </summary>
        private decimal Kifizetendo()
        {
            decimal ret = 0;

            if (KATASzerintAdozik())
            {
                ret = OsszesBruttoBer();
            }
            else if (MgOstermelo())
            {
                ret = 0;
            }
            else if (Atalanyadozo())
            {
                ret = 0;
            }
            else
            {
                ret = OsszesBruttoBer() - MaganszemelytTerheloJarulekok();
            }

            return ret;
        }

        /// <summary>
        /// Returns true when unpaid absences mean no KATA is due this month. That happens when
        /// every day of the month up to Kilepes is a 'T' day, or when the run of such days reaching
        /// back from the period holds at least 30.
        /// </summary>
        private bool KATATappnezMiattNincsAdo()
        {
            // One slot per day of the year, indexed by DayOfYear from 1 to 365 or 366, so slot 0
            // is unused. An unset slot means no absence, 'T' a counting absence and 'N' an absence
            // that only bridges a run.
            char[] nap = new char[DateTime.IsLeapYear(Globalis.SzamfejtesiEvInt) ? 367 : 366];
            //valahogy nem mindig lett elmentsve és emiatt nem futott le a lekérdezes alatta
            Adatbazis.DB.SaveDB(true, true, false);

            // Unpaid absences from this and earlier settlements of the same JOGAZON are marked. A
            // day is 'N' when its settlement had KATAOsszeg 0 and is not the current month, and
            // 'T' otherwise. A null TOL or IG is read as day 1.
            foreach (var tav in Adatbazis.DB.DbForintBer.SZTAVOL.Where(
                s =>
                s.SZAMFEJT.IDOSZAK <= honap && s.SZAMFEJT.AKTUALIS == true && s.SZAMFEJT.JOGAZON == szDB.JOGAZON &&
                s.FIZETETT == false))
            {
                DateTime tol = new DateTime(Globalis.SzamfejtesiEvInt, tav.SZAMFEJT.IDOSZAK, tav.TOL ?? 1);
                DateTime ig = new DateTime(Globalis.SzamfejtesiEvInt, tav.SZAMFEJT.IDOSZAK, tav.IG ?? 1);

                for (int i = tol.DayOfYear; i <= ig.DayOfYear; i++)
                {
                    if (tav.SZAMFEJT.KATAOsszeg == (decimal)0 && tav.SZAMFEJT.IDOSZAK != honap)
                    {
                        nap[i] = 'N';
                    }
                    else
                    {
                        nap[i] = 'T';
                    }
                }
            }

            bool ret = true;

            // First test: every day of the month must be 'T'. Days after Kilepes are skipped, and
            // a null Kilepes skips none.
            for (int i = Segedeszkoz.HonapEleje().DayOfYear; i <= Segedeszkoz.HonapVege().DayOfYear; i++)
            {
                if (Segedeszkoz.HonapEleje(1).AddDays(i - 1) > szDB.Kilepes) continue;
                if (nap[i] != 'T')
                {
                    ret = false;
                    break;
                }
            }

            if (ret) return true;

            short cnt = 0;
            int ElozoMunkanapEve = -1;

            // Second test walks back from the period end. 'T' days add to cnt and 'N' days extend
            // the run without adding. An empty day inside the period resets cnt, while an empty
            // day before the period start ends the walk. ElozoMunkanapEve ends as the earliest
            // marked day reached.
            for (int i = SzamfejtesVeg.DayOfYear; i > 0; i--)
            {
                if (nap[i] == 'T')
                {
                    cnt += 1;
                    ElozoMunkanapEve = i;
                }
                else if (nap[i] == 'N')
                {
                    ElozoMunkanapEve = i;
                }
                else
                {
                    if (i < SzamfejtesKezdet.DayOfYear) break;
                    cnt = 0;
                }
            }

            // If the run reaches day 1, a previous-year unpaid absence ending on
            // Allando.ElozoEvUtolsoNapja can extend it. Unless that absence starts on a 1st and
            // ends on a month's last day, the days from its start to the end of its start month
            // are added; an absence starting on 20 December adds 12.
            if (ElozoMunkanapEve == 1)
            {
                var ot = Segedeszkoz.ElozoeviNemFizetettTavolletekOsszefuzese(szDB.JOGVISZONY.ElozoTavollet.ToList()).FirstOrDefault(t => t.DatumIg == Allando.ElozoEvUtolsoNapja);

                if (ot != null)
                {
                    if (!(ot.DatumTol.Day == 1
                        && ot.DatumIg.AddDays(1).Day == 1))
                    {
                        DateTime ho = new DateTime(ot.DatumTol.Year, ot.DatumTol.Month, DateTime.DaysInMonth(ot.DatumTol.Year, ot.DatumTol.Month));
                        cnt += (short)((ho - ot.DatumTol).TotalDays + 1);
                    }
                }
            }
            
            return cnt >= 30;
        }

        /// <summary>
        /// Only KATASzerintAdozik gets a non-zero amount, and not when KATATappnezMiattNincsAdo
        /// holds. A main job gets the larger fixed amount when KATAMagasabbAdoValasztasa is set.
        /// Other jobs get the smallest amount, or 0 when the same person has another main-job
        /// Ostermelo_Vallakozo1 relationship that is active in the month and itself KATA-taxed.
        /// </summary>
        private decimal KATAOsszeg()
        {
            decimal ret = 0;

            if (KATASzerintAdozik())
            {
                if (KATATappnezMiattNincsAdo())
                {
                    ret = 0;
                }
                else if (Fofoglalkozasu())
                {
                    if (szDB.KATAMagasabbAdoValasztasa)
                    {
                        ret = 75000;
                    }
                    else
                    {
                        ret = 50000;
                    }
                }
                else
                {
                    ret = 25000;

                    foreach (var jog in szDB.JOGVISZONY.SZEMELY.JOGVISZONY.Where(
                        j =>
                        j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 &&
                        j.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1
                        && j.JOGAZON != szDB.JOGAZON))
                    {
                        // A relationship counts as active when BELEPES is not after the end of
                        // szDB.IDOSZAK's month and KILEPES is null or not before that month's
                        // start.
                        if (!(jog.BELEPES > Segedeszkoz.HonapVege(szDB.IDOSZAK)))
                        {
                            if (jog.KILEPES != null && jog.KILEPES < Segedeszkoz.HonapEleje(szDB.IDOSZAK))
                                continue;

                            if (KATASzerintAdozik(jog) == true)
                            {
                                ret = 0;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// True in the quarter's last month, and in any month where Kilepes falls in that month of
        /// the payroll year.
        /// </summary>
        public bool NegyedevesVegeVan()
        {
            if (Segedeszkoz.NegyedEvKiszamol(0, null, true).NegyedevUtolsoHonapja == false
                && (szDB.Kilepes == null || szDB.Kilepes.Value.Month != honap || szDB.Kilepes.Value.Year != Globalis.SzamfejtesiEvInt)
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the cost ratio of the earlier settlement with the highest IDOSZAK, or 0 when
        /// there is none.
        /// </summary>
        public decimal ElozoAtalanyadozoKoltseghanyad()
        {
            SZAMFEJT elozo = elozoSzamfejtesek.OrderByDescending(sz => sz.IDOSZAK).FirstOrDefault();

            if (elozo == null)
            {
                return 0;
            }

            return elozo.AltalanyAdoKoltseghanyad;
        }

        /// <summary>
        /// Applies only when SzocSzovTag holds; otherwise both the amount and the out allowance
        /// stay null. The amount is 8400 for a month without absence, and otherwise 280 per
        /// non-absent day, so a 30-day month with 5 absent days gives 25 * 280 = 7000.
        /// </summary>
        private decimal? EUSzolgaltatasiJarulekUjTbj(out decimal? kedvezmeny)
        {
            decimal? ret = null;
            kedvezmeny = null;

            if (!SzocSzovTag())
            {
                return ret;
            }

            decimal NapiMaxFelszolgatasiDij;
            DateTime kezd;

            if (NincsTavollet())
            {
                ret = 8400;
                decimal napi2 = ret.Value;
                // Without absence, the daily rate spreads 8400 over the month (8400 / 31 ≈ 270.97
                // in a 31-day month), so a full month's allowance cannot exceed 8400.
                NapiMaxFelszolgatasiDij = napi2 / DateTime.DaysInMonth(SzamfejtesKezdet.Year, SzamfejtesKezdet.Month);
            }
            else
            {
                ret =
                    (DateTime.DaysInMonth(SzamfejtesKezdet.Year, SzamfejtesKezdet.Month) - OsszesTavolletNapokSzama()) *
                    280;
                NapiMaxFelszolgatasiDij = 280;
            }

            // Membership years are counted from SzocSzovetkezetTagjaDatumtol. For each of the
            // first four years, the period days falling in that year, less personal absence days,
            // are counted, and any negative count is floored to 0.
            kezd = (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue).AddYears(1);
            DateTime veg = kezd.AddDays(-1);
            decimal jogszDaysInFirstYear = Segedeszkoz.NaptariNapokSzama(SzamfejtesKezdet, Segedeszkoz.Korabbi(veg, SzamfejtesVeg));
            jogszDaysInFirstYear = jogszDaysInFirstYear - TavolletEsKiesoNapokSzamaSzemelyes(SzamfejtesKezdet.Day, Segedeszkoz.Korabbi(veg, SzamfejtesVeg).Day);
            jogszDaysInFirstYear = jogszDaysInFirstYear.HaNegativLegyenNulla();
            kezd = (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue).AddYears(1);
            DateTime kezd2 = (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue).AddYears(2);
            DateTime veg2 = kezd2.AddDays(-1);
            decimal jogszDaysInSecondYear = Segedeszkoz.NaptariNapokSzama(Segedeszkoz.Kesobbi(kezd, SzamfejtesKezdet), Segedeszkoz.Korabbi(veg2, SzamfejtesVeg));
            jogszDaysInSecondYear = jogszDaysInSecondYear - TavolletEsKiesoNapokSzamaSzemelyes(Segedeszkoz.Kesobbi(kezd, SzamfejtesKezdet).Day, Segedeszkoz.Korabbi(veg2, SzamfejtesVeg).Day);
            jogszDaysInSecondYear = jogszDaysInSecondYear.HaNegativLegyenNulla();
            kezd = (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue).AddYears(2);
            DateTime kezd3 = (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue).AddYears(3);
            DateTime veg3 = kezd3.AddDays(-1);
            decimal jogszDaysInThirdYear = Segedeszkoz.NaptariNapokSzama(Segedeszkoz.Kesobbi(kezd, SzamfejtesKezdet), Segedeszkoz.Korabbi(veg3, SzamfejtesVeg));
            jogszDaysInThirdYear = jogszDaysInThirdYear - TavolletEsKiesoNapokSzamaSzemelyes(Segedeszkoz.Kesobbi(kezd, SzamfejtesKezdet).Day, Segedeszkoz.Korabbi(veg3, SzamfejtesVeg).Day);
            jogszDaysInThirdYear = jogszDaysInThirdYear.HaNegativLegyenNulla();
            kezd = (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue).AddYears(3);
            DateTime kezd4 = (szDB.SzocSzovetkezetTagjaDatumtol ?? DateTime.MaxValue).AddYears(4);
            DateTime veg4 = kezd4.AddDays(-1);
            decimal jogszDaysInFourthYear = Segedeszkoz.NaptariNapokSzama(Segedeszkoz.Kesobbi(kezd, SzamfejtesKezdet), Segedeszkoz.Korabbi(veg4, SzamfejtesVeg));
            jogszDaysInFourthYear = jogszDaysInFourthYear - TavolletEsKiesoNapokSzamaSzemelyes(Segedeszkoz.Kesobbi(kezd, SzamfejtesKezdet).Day, Segedeszkoz.Korabbi(veg4, SzamfejtesVeg).Day);
            jogszDaysInFourthYear = jogszDaysInFourthYear.HaNegativLegyenNulla();

            // Days are weighted 1, 0.75, 0.5 and 0.25 for years one to four. A 31-day month
            // without absence lying wholly in year two gives 31 * (8400/31) * 0.75 = 6300, leaving
            // 2100. The rounded allowance is capped at the amount, so the result never goes below
            // 0.
            kedvezmeny = 0;
            kedvezmeny += jogszDaysInFirstYear * NapiMaxFelszolgatasiDij;
            kedvezmeny += jogszDaysInSecondYear * NapiMaxFelszolgatasiDij * (decimal)0.75;
            kedvezmeny += jogszDaysInThirdYear * NapiMaxFelszolgatasiDij * (decimal)0.50;
            kedvezmeny += jogszDaysInFourthYear * NapiMaxFelszolgatasiDij * (decimal)0.25;

            kedvezmeny = kedvezmeny.Kerekit();
            kedvezmeny = Math.Min(ret.Value, kedvezmeny.Value);
            ret = ret - kedvezmeny;
            return ret;
        }

        /// <summary>
        /// Chooses the monthly minimum, MinimalBer(honap) when MinimumJarulekAlap is MinimalberM
        /// and GarantltBerminimum(honap) otherwise, and passes it with the multiplier to the
        /// three-argument overload.
        /// </summary>
        private decimal Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(decimal alap, decimal MinimumSzorzo)
        {
            decimal GarantaltBerMinTav;
            GarantaltBerMinTav = 0;

            // Kiválasztott BER minimumot alkalmazunk
            if (szDB.MinimumJarulekAlap == Allando.MinJarulekAlap.MinimalberM)
            {
                GarantaltBerMinTav = Allando.MinimalBer(honap);
            }
            else // Garantált bér minimumot alkalmazunk
            {
                GarantaltBerMinTav = Allando.GarantltBerminimum(honap);
            }
            return Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(alap, GarantaltBerMinTav, MinimumSzorzo);
        }

        /// <summary>
        /// Returns null unless KIVASzerintAdozik holds, and also for KulfoldiSZOCHOMentes or
        /// Nyugdijas people. In those cases the out Alap and Kedvezmeny stay null.
        /// </summary>
        protected override decimal? KIVASzemelyes(out decimal? Alap, out decimal? Kedvezmeny, decimal NyugdijJarulekAlap,
                                                  decimal TermEgbiztAlap, decimal TbJarulekAlap)
        {
            Alap = null;
            Kedvezmeny = null;

            if (!KIVASzerintAdozik())
            {
                return null;
            }

            decimal? ret = null;

            if (KulfoldiSZOCHOMentes())
            {
                return ret;
            }

            if (Nyugdijas(false))
            {
                return ret;
            }

            // The base is total pay plus contribution-liable benefits, raised with multiplier
            // 1.125 for a main job held by a non-student.
            decimal alap = OsszesBer() + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles;

            if (Fofoglalkozasu() && !Diak())
            {
                Alap = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(alap, (decimal) 1.125);
            }
            else
            {
                Alap = alap;
            }

            // With KIVAMagasabbAlap the chosen minimum is scaled by 112.5/100 and, when there are
            // absences, prorated over 30, and the larger of that and the base wins. A minimum of
            // 200000 gives 225000, and with 6 absent days in a 31-day month that becomes 7500 * 25
            // = 187500.
            if (szDB.KIVAMagasabbAlap == true)
            {
                decimal minBer;
                // Garantált bér minimumot alkalmazunk
                if (szDB.MinimumJarulekAlap == Allando.MinJarulekAlap.GarantaltMinimalberG)
                {
                    minBer = Allando.GarantltBerminimum(honap);
                }
                else // Minimálbért alkalmazunk
                {
                    minBer = Allando.MinimalBer(honap);
                }

                minBer = (minBer*((decimal) 112.5))/100;

                if (!NincsTavollet())
                {
                    minBer = (minBer/30)*(Segedeszkoz.HonapVege(honap).Day - OsszesTavolletNapokSzama());
                }

                Alap = Math.Max(Alap ?? 0, minBer);
            }

            // The tax is 10 % of the base, rounded, so 400000 gives 40000. An allowance of 15000
            // from KIVA_MegvaltozottMunkakepesseg, computed on the base plus
            // TbJarulekAlapFelszDij, leaves 25000.
            ret = (Alap * 10 / 100).Kerekit();

            int szam = 0;

            if (KIVA_MegvaltozottMunkakepesseg(ref Kedvezmeny, (Alap ?? 0) + szDB.TbJarulekAlapFelszDij)) szam++;

            if (szam > 1) log.Error("Egymást kizáró KIVA kedvezmények igénybevétele!");

            return ret - (Kedvezmeny ?? 0);
        }

        /// <summary>
        /// Forces the SZJA base to 0 when MgOstJarulekfizNemKotelezett is true. A null flag counts
        /// as false, so the base passes through.
        /// </summary>
        private decimal SZJAAlap(decimal alap)
        {
            if (szDB.MgOstJarulekfizNemKotelezett == true)
            {
                return 0;
            }

            return alap;
        }

        /// <summary>
        /// Returns 0 without VanAnyak4gyermekKedv. For MgOstermelo the allowance is alap times the
        /// share of the quarter's employed months that the allowance covers, and 0 when
        /// MgOstJarulekfizNemKotelezett is true. Other cases use the base implementation.
        /// </summary>
        protected override decimal Anyak4GyermekSZJAKedvezmeny(decimal alap)
        {
            if (!szDB.VanAnyak4gyermekKedv)
            {
                return 0;
            }

            if (MgOstermelo())
            {
                decimal cap;
                cap = 0;

                if (!(szDB.MgOstJarulekfizNemKotelezett == true))
                {
                    int i = 0;
                    Segedeszkoz.NegyedEv nev;
                    DateTime BelepesNegyedevben, KilepesNegyedevben, Anya4GyermekKedvKezdeteNegyedevben,
                             Anya4GyermekKedvVegeNegyedevben;
                    int DMNegyedeben;
                    decimal Anya4GyermekKedvOsszeg;

                    nev = Segedeszkoz.NegyedEvKiszamol(i, null, false);
                    BelepesNegyedevben = Segedeszkoz.Kesobbi(nev.Kezdet, szDB.Belepes);
                    KilepesNegyedevben = Segedeszkoz.Korabbi(nev.Veg, szDB.Kilepes ?? nev.Veg);
                    Anya4GyermekKedvKezdeteNegyedevben = Segedeszkoz.Kesobbi(nev.Kezdet, szDB.Anya4GyermekKedvKezdete ?? nev.Kezdet);
                    Anya4GyermekKedvVegeNegyedevben = Segedeszkoz.Korabbi(nev.Veg, szDB.Anya4GyermekKedvVege ?? nev.Veg);
                    // Both counts are inclusive month spans clipped to the quarter from
                    // Segedeszkoz.NegyedEvKiszamol, and missing Kilepes or allowance dates default
                    // to the quarter bounds. Employment in all three months with the allowance
                    // from the second month gives 2 / 3, so alap 300000 yields 200000.
                    DMNegyedeben = Segedeszkoz.MonthDifference(KilepesNegyedevben, BelepesNegyedevben) + 1;
                    Anya4GyermekKedvOsszeg = Segedeszkoz.MonthDifference(Anya4GyermekKedvVegeNegyedevben, Anya4GyermekKedvKezdeteNegyedevben) + 1;
                    Anya4GyermekKedvOsszeg = Anya4GyermekKedvOsszeg/DMNegyedeben;
                    cap = alap*Anya4GyermekKedvOsszeg;
                }
                return cap;
            }
            return base.Anyak4GyermekSZJAKedvezmeny(alap);
        }

        /// <summary>
        /// Uses the same quarter-share rule as the method above, for VanFiatalKedvezmeny, but also
        /// caps the result at FiatalKedvezmenyMaxOsszeg times the allowance months.
        /// </summary>
        protected override decimal FiatalSZJAKedvezmeny(decimal alap)
        {
            if (!szDB.VanFiatalKedvezmeny)
            {
                return 0;
            }

            if (MgOstermelo())
            {
                decimal JelenlegiNegyedevOsszeg;
                JelenlegiNegyedevOsszeg = 0;

                if (!(szDB.MgOstJarulekfizNemKotelezett == true))
                {
                    int i = 0;
                    Segedeszkoz.NegyedEv nev;
                    DateTime BelepesNegyedevben, KilepesNegyedevben, FiatalKedvezmenyKezdeteBennevedevben,
                             FiatalKedvezmenyVegeNegyedevbenben;
                    int DMNegyedeben, DMFiatal;
                    decimal FiatalKedvezmenyNegyedevOsszeg;

                    nev = Segedeszkoz.NegyedEvKiszamol(i, null, false);
                    BelepesNegyedevben = Segedeszkoz.Kesobbi(nev.Kezdet, szDB.Belepes);
                    KilepesNegyedevben = Segedeszkoz.Korabbi(nev.Veg, szDB.Kilepes ?? nev.Veg);
                    FiatalKedvezmenyKezdeteBennevedevben = Segedeszkoz.Kesobbi(nev.Kezdet, szDB.FiatalKedvezmenyKezdete ?? nev.Kezdet);
                    FiatalKedvezmenyVegeNegyedevbenben = Segedeszkoz.Korabbi(nev.Veg, szDB.FiatalKedvezmenyVege ?? nev.Veg);
                    DMNegyedeben = Segedeszkoz.MonthDifference(KilepesNegyedevben, BelepesNegyedevben) + 1;
                    DMFiatal = Segedeszkoz.MonthDifference(FiatalKedvezmenyVegeNegyedevbenben, FiatalKedvezmenyKezdeteBennevedevben) + 1;
                    FiatalKedvezmenyNegyedevOsszeg = (decimal)DMFiatal / (decimal)DMNegyedeben;
                    JelenlegiNegyedevOsszeg = alap * FiatalKedvezmenyNegyedevOsszeg;
                    // Example: alap 900000 with a 3/3 share and a monthly cap of 200000 gives
                    // min(900000, 600000) = 600000.
                    JelenlegiNegyedevOsszeg = Math.Min(JelenlegiNegyedevOsszeg, szDB.FiatalKedvezmenyMaxOsszeg * DMFiatal);
                }
                return JelenlegiNegyedevOsszeg;
            }
            return base.FiatalSZJAKedvezmeny(alap);
        }

        /// <summary>
        /// Runs the whole monthly calculation and returns true. It returns false without computing
        /// when ModositottakEAzAdatok(szDB) is true. Each step stores a rounded result on szDB
        /// before later steps read it, so reordering the steps changes the results.
        /// </summary>
        public override bool Szamol()
        {
            // These two resets happen before the check, so they take effect even when the method
            // returns false.
            szDB.EKHOMunkaadoOsszegIdeiglenes = 0;
            NapokOrakReszletek.Clear();

            if (ModositottakEAzAdatok(szDB))
            {
                return false;
            }

            Adatbazis.DB.SaveDB(true, true, false);

            szDB.RegiTbjSzerint = RegiTbJSzerint;

            // An existing payment day is kept, and KifizetesNapja only fills a null one.
            szDB.KIFNAP = szDB.KIFNAP ?? KifizetesNapja();
            // This call also refreshes the unpaid-absence calendar as a side effect.
            szDB.NemFizTavolletNapokSzama = NemFizetettTavolletNapokSzama();
            szDB.NemFizTavOrakAmiMunkanapSzemelyesNaptarban = NemFizetettTavolletOrakSzamaAmiMunkanapSzemelyesNaptarban;
            // AlapBer is stored before OsszesBer is read, because OsszesBer falls back to AlapBer
            // when there is no manual base pay.
            szDB.AlapBer = LedolgozottIdoBere_BrJovedelem().Kerekit();
            szDB.OsszesBer = OsszesBer().Kerekit();

            #region Reset SZEJUT Numbers

            // Every benefit row's EKHO amounts are zeroed first, so rows skipped by the loop below
            // hold zero instead of a value from an earlier run.
            foreach (var n in szDB.SZEJUT)
            {
                n.EKHOsJovedelem = 0;
                n.EKHOEGTOsszeg = 0;
                n.EKHONyugdijasOssszeg = 0;
                n.EKHOSZJAMaganszemelyOszeg = 0;
                n.EKHOTbJarulekMaganszemelyOsszeg = 0;
                n.EKHOMunkaadoOsszeg = 0;

                n.EKHOTbJarulekMaganszemelyOsszeg = 0;
            }

            #endregion Reset SZEJUT Numbers

            foreach (var n in szDB.SZEJUT)
            {
                // Rows with LevonhatoEUR above 0, or whose EGYEBJUT has EUROradij above 0, are
                // left untouched by this pass.
                if (n.LevonhatoEUR > 0) continue;
                if (n.EGYEBJUT != null && n.EGYEBJUT.EUROradij > 0) continue;

                n.EKHOsJovedelem = 0;

                // The amount comes from the mode code and the relationship-level value, and
                // EgyebJuttatasKiszamitas then finishes the row. Only Ekho5 rows get EKHO figures,
                // computed on KeziAdoAlap when set.
                n.OSSZEG = EgyebuttatasOsszegKiszamitasa(n.OsszegSzamitasiMod, n.JogviszonyOsszeg ?? 0);
                EgyebJuttatasKiszamitas(n);

                if (n.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5)
                {
                    decimal Jovedelem, EGT, Nyugdij, Munkaado, TbMaganszemely;
                    decimal SZJAMaganszemely;
                    EKHOSzamfejtes(false, n.KeziAdoAlap ?? n.AdoAlap, out Jovedelem, out EGT, out Nyugdij,
                                   out SZJAMaganszemely, out Munkaado, out TbMaganszemely);
                    n.EKHOsJovedelem = Jovedelem.Kerekit();
                    n.EKHOEGTOsszeg = EGT.Kerekit();
                    n.EKHONyugdijasOssszeg = Nyugdij.Kerekit();
                    n.EKHOSZJAMaganszemelyOszeg = SZJAMaganszemely.Kerekit();
                    n.EKHOMunkaadoOsszeg = Munkaado.Kerekit();
                    n.EKHOTbJarulekMaganszemelyOsszeg = TbMaganszemely.Kerekit();
                }
            }

            // Saves the recalculated benefit rows before the totals are taken.
            Adatbazis.DB.SaveDB(true, true, false);

            #region Juttatasok

            decimal EgyebJuttatasokDijaAdoAlapVar, EgyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesVar,
                    egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeresVar;
            decimal EgyebJuttatasokDijaNemAdoAlapVar, EgyebJuttatasokDijaKifizetendobenMegjVar,
                    EgyebJuttatasokDijaAnyak4GyerErvVar;
            EgyebJuttatasokDija(out EgyebJuttatasokDijaAdoAlapVar, out EgyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesVar,
                                out egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeresVar,
                                out EgyebJuttatasokDijaNemAdoAlapVar, out EgyebJuttatasokDijaKifizetendobenMegjVar,
                                out EgyebJuttatasokDijaAnyak4GyerErvVar);
            // Each total is rounded as it is stored. The pension and TB bases later read
            // EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles from szDB.
            szDB.EgyebJuttatasokDijaAdoAlap = EgyebJuttatasokDijaAdoAlapVar.Kerekit();
            szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles = EgyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesVar.Kerekit();
            szDB.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres = egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeresVar.Kerekit();
            szDB.EgyebJuttatasokDijaNemAdoAlap = EgyebJuttatasokDijaNemAdoAlapVar.Kerekit();
            szDB.EgyebJuttatasokDijaKifizetendobenMegj = EgyebJuttatasokDijaKifizetendobenMegjVar.Kerekit();
            szDB.EgyebJuttatasokDijaAnyak4GyerErv = EgyebJuttatasokDijaAnyak4GyerErvVar.Kerekit();

            #endregion Juttatasok
            #region Levonasok

            decimal LevonasokDijaAdoAlapVar, LevonasokDijaNemAdoAlapVar;
            // The first deduction pass works on gross pay only, because no payable amount exists
            // yet. Only its tax-base part is kept here; the other part comes from the second pass.
            LevonasokSzamitasa(true, OsszesBruttoBer(), null, null, false);
            LevonasokDija(out LevonasokDijaAdoAlapVar, out LevonasokDijaNemAdoAlapVar);
            szDB.LevonasokDijaAdoAlap = LevonasokDijaAdoAlapVar.Kerekit();

            #endregion Levonasok
            #region Ado-SZJA

            // The flat-rate split is stored before OsszevontAdoalapEredeti is first called below,
            // because that method adds the taxable part.
            szDB.AtalanyAdoTargyhaviAdoalap = AtalanyadozoTargyhaviAdoalap(out var AtalanyadozoTargyhaviAdomentesAlap).Kerekit();

            szDB.AtalanyadozoTargyhaviAdomentesAlap =
                AtalanyadozoTargyhaviAdomentesAlap;

            // The allowances are applied as a chain, each on the combined base less those already
            // granted: first Anya4, then Fiatal, then the KulfoldiMunka exemption.
            szDB.Anya4GyermekSZJAKedvOsszeg = Anyak4GyermekSZJAKedvezmeny(OsszevontAdoalapEredeti());
            szDB.FiatalKedvezmenySZJAKedvOsszeg = FiatalSZJAKedvezmeny(OsszevontAdoalapEredeti() - szDB.Anya4GyermekSZJAKedvOsszeg);

            decimal? KulfoldonDolgozikAdokotelesOsszegVar;
            decimal? KulfoldonDolgozikAdomentesOsszegVar;
            KulfoldiMunkaSZJAKevezmeny(OsszevontAdoalapEredeti() - szDB.Anya4GyermekSZJAKedvOsszeg -
                                       szDB.FiatalKedvezmenySZJAKedvOsszeg, out KulfoldonDolgozikAdokotelesOsszegVar,
                                       out KulfoldonDolgozikAdomentesOsszegVar);
            szDB.KulfoldonDolgozikAdomentesOsszeg = KulfoldonDolgozikAdomentesOsszegVar.KerekitNull();
            szDB.KulfoldonDolgozikAdokotelesOsszeg = KulfoldonDolgozikAdokotelesOsszegVar.KerekitNull();

            decimal OsszevontAdoVar = OsszevontAdoalapEredeti() - szDB.Anya4GyermekSZJAKedvOsszeg -
                                      szDB.FiatalKedvezmenySZJAKedvOsszeg - (szDB.KulfoldonDolgozikAdomentesOsszeg ?? 0);
            // A negative remainder is floored to 0 before rounding.
            if (OsszevontAdoVar < 0) OsszevontAdoVar = 0;
            szDB.OsszevontAdoAlap = OsszevontAdoVar.Kerekit();

            #endregion Ado-SZJA

            // These three pairs are zeroed here and never computed by this class.
            // LevonEgyeniJarulekok later adds the zeroed amounts.
            szDB.TermEgeszsegBiztJarulekAlap = 0;
            szDB.TermEgeszsegBiztJarulekOsszeg = 0;
            szDB.PenzbeliEgeszsegBiztJarulekAlap = 0;
            szDB.PenzbeliEgeszsegBiztJarulekOsszeg = 0;
            szDB.MunkaeroPiaciJarulekAlap = 0;
            szDB.MunkaeroPiaciJarulekOsszeg = 0;

            szDB.NyugdijJarulekAlap = NyugdijjarulekAlapUjTbj().Kerekit();
            szDB.NyugdijjJarulekOsszeg = NyugdijjarulekUjTbj(szDB.NyugdijJarulekAlap).Kerekit();

            // The FelszDij base is set before TbJarulekAlap because that method adds it. When the
            // TB base comes out as 0, both FelszDij fields are cleared again.
            szDB.TbJarulekAlapFelszDij = FelszolgalasiDijTbJarulekAlap();
            szDB.TbJarulekOsszegFelszDij = FelszolgalasiDijTbJarulekOsszeg(szDB.TbJarulekAlapFelszDij);

            szDB.TbJarulekAlap = TbJarulekAlap(0, true).Kerekit();
            szDB.TbJarulekOsszeg = TbJarulek(szDB.TbJarulekAlap).Kerekit();
            if (szDB.TbJarulekAlap == 0)
            {
                szDB.TbJarulekOsszegFelszDij = szDB.TbJarulekAlapFelszDij = 0;
            }
            szDB.SzemelyiKedvErteke = SzemleyiAdoalapKedvezmeny(out decimal szemelysziKedvIgenybeNemVettErteke).Kerekit();
            szDB.SzemelyiKedvIgenybeNemVettErteke = szemelysziKedvIgenybeNemVettErteke.Kerekit();

            decimal HazasKedvezmenyErtekeVar;
            decimal HazasKedvIgenybeNemVettErteke;
            HazasKedvezmenyErtekeVar = ElsoHazasokKedvezmenye(out HazasKedvIgenybeNemVettErteke);
            szDB.HazasKedvezmenyErteke = HazasKedvezmenyErtekeVar.Kerekit();
            szDB.HazasKedvIgenybeNemVettErteke = HazasKedvIgenybeNemVettErteke.Kerekit();

            szDB.EltartottKedvezmenyErteke = CsaladiKedvezmeny().Kerekit();

            // The SZJA base is the combined base less the personal, marriage and dependant
            // allowances, and SZJAAlap zeroes it for MgOstJarulekfizNemKotelezett.
            szDB.SZJAAlap = SZJAAlap(szDB.OsszevontAdoAlap - szDB.SzemelyiKedvErteke - szDB.HazasKedvezmenyErteke - szDB.EltartottKedvezmenyErteke).Kerekit();
            szDB.SZJAMerteke = SZJA(szDB.SZJAAlap).Kerekit();
            szDB.VallalkozoiSZJAEloleg = VallalkozoiSZJAEloleg(szDB.VallalkozoiSZJAArbevetel ?? 0, szDB.VallalkozoiSZJAKoltseg ?? 0,
                                                              szDB.VallalkozoiSZJAAthozottVeszteseg ?? 0,
                                                              szDB.VallalkozoiSZJAErtekcsokkenes ?? 0).Kerekit();

            #region Set SZJA Related Numbers to 0 if the Payment Method is set to 'Nem'

            // With advance mode NemN, every SZJA figure above is reset to 0. Because
            // SzocialisHozzajarulasAdo runs later, an MgOstermelo base then averages this month's
            // SZJAAlap as 0.
            if (szDB.SZJAElolegLevonasModja == Allando.SZJAFizetesModja.NemN)
            {
                szDB.SZJAAlap = 0;
                szDB.SZJAMerteke = 0;
                szDB.OsszevontAdoAlap = 0;
                szDB.HazasKedvezmenyErteke = 0;
                szDB.HazasKedvIgenybeNemVettErteke = 0;
                szDB.EltartottKedvezmenyErteke = 0;
                szDB.EltartottKedvIgenybeNemVettErteke = 0;
                szDB.SzemelyiKedvErteke = 0;
                szDB.SzemelyiKedvIgenybeNemVettErteke = 0;
                szDB.VallalkozoiSZJAEloleg = 0;
                szDB.Anya4GyermekSZJAKedvOsszeg = 0;
                szDB.FiatalKedvezmenySZJAKedvOsszeg = 0;
            }

            #endregion Set SZJA Related Numbers to 0 if the Payment Method is set to 'Nem'

            // This value is taken once here and added to the payable amount further down.
            decimal TBEllatasokJarulekaiTipusonkent = this.TBEllatasokJarulekaiTipusonkent();
            szDB.SzochjMaganszemelyOsszeg = 0;

            decimal SzocHoAdoAlapVar, SzocHoBruttoAdoalapVar, SzocHoKedvezmenyVar, SzocHoAdoAlapMinJarNelkulVar;
            szDB.SzocHoOsszeg =
                SzocialisHozzajarulasAdo(out SzocHoAdoAlapVar, out SzocHoBruttoAdoalapVar, out SzocHoKedvezmenyVar,
                                         out SzocHoAdoAlapMinJarNelkulVar).Kerekit();
            szDB.SzocHoAdoAlap = SzocHoAdoAlapVar.Kerekit();
            szDB.SzocHoAdoBruttoAlap = SzocHoBruttoAdoalapVar.Kerekit();
            szDB.SzocHoKedvezmeny = SzocHoKedvezmenyVar.Kerekit();
            szDB.SzocHoAdoAlapMinJarNelkul = SzocHoAdoAlapMinJarNelkulVar.Kerekit();

            decimal SZJAMunkaltatoBerenKivuliVar,
                    SzochjMunkaltatoBerenKivuliOsszegVar,
                    KIVAMunkaltatoBerenKivuliOsszegVar,
                    SZJAMunkaltatoNemBerenKivuliVar,
                    SzochjMunkaltatoNEMBerenKivuliOsszegVar,
                    KIVAMunkaltatoNEMBerenKivuliOsszegVar,
                    SzochjBerenKivuliAlapVar,
                    SzochjNEMBerenKivuliAlapVar;
            NemPenzbeliJutJarulek(out SZJAMunkaltatoBerenKivuliVar,
                                  out SzochjMunkaltatoBerenKivuliOsszegVar,
                                  out KIVAMunkaltatoBerenKivuliOsszegVar,
                                  out SzochjBerenKivuliAlapVar,
                                  out SZJAMunkaltatoNemBerenKivuliVar,
                                  out SzochjMunkaltatoNEMBerenKivuliOsszegVar,
                                  out KIVAMunkaltatoNEMBerenKivuliOsszegVar,
                                  out SzochjNEMBerenKivuliAlapVar);

            szDB.SZJAMunkaltatoBerenKivuli = SZJAMunkaltatoBerenKivuliVar.Kerekit();
            szDB.SzochjMunkaltatoBerenKivuliOsszeg = SzochjMunkaltatoBerenKivuliOsszegVar.Kerekit();
            szDB.KIVAMunkaltatoBerenKivuliOsszeg = KIVAMunkaltatoBerenKivuliOsszegVar.Kerekit();

            szDB.SZJAMunkaltatoNemBerenKivuli = SZJAMunkaltatoNemBerenKivuliVar.Kerekit();
            szDB.SzochjMunkaltatoNEMBerenKivuliOsszeg = SzochjMunkaltatoNEMBerenKivuliOsszegVar.Kerekit();
            szDB.KIVAMunkaltatoNEMBerenKivuliOsszeg = KIVAMunkaltatoNEMBerenKivuliOsszegVar.Kerekit();

            // The two Szochj bases are stored unrounded, unlike the six amounts above.
            szDB.SzochjBerenKivuliAlap = SzochjBerenKivuliAlapVar;
            szDB.SzochjNEMBerenKivuliAlap = SzochjNEMBerenKivuliAlapVar;

            decimal? EUKedvezmeny;
            szDB.EUSzolgaltatasiJarulekOsszeg = EUSzolgaltatasiJarulekUjTbj(out EUKedvezmeny).KerekitNull();
            szDB.EUSzolgaltatasiJarulekKedvezmeny = EUKedvezmeny.KerekitNull();
            // The payable amount before deductions is kept in KifizetendoLevonasElott for the
            // second deduction pass, and the capped individual contributions are computed on it.
            szDB.KifizetedoOsszeg = Kifizetendo() +
                TBEllatasokJarulekaiTipusonkent;
            KifizetendoLevonasElott = szDB.KifizetedoOsszeg;

            szDB.VallalkozoLevontEgyeniJarulekok = LevonEgyeniJarulekok(szDB.KifizetedoOsszeg ?? 0).Kerekit();

            // The second pass gets gross, gross less contributions and the pre-deduction payable.
            // Its non-tax-base part is kept, and both parts are then subtracted from the payable
            // amount.
            LevonasokSzamitasa(false, OsszesBruttoBer(),
                               OsszesBruttoBer() - MaganszemelytTerheloJarulekok(),
                               KifizetendoLevonasElott, false);
            LevonasokDija(out LevonasokDijaAdoAlapVar, out LevonasokDijaNemAdoAlapVar);
            szDB.LevonasokDijaNemAdoAlap = LevonasokDijaNemAdoAlapVar.Kerekit();
            szDB.KifizetedoOsszeg = (szDB.KifizetedoOsszeg - szDB.LevonasokDijaNemAdoAlap - szDB.LevonasokDijaAdoAlap).KerekitNull();
            // The KATA amount is computed after the payable amount is final.
            // KATATappnezMiattNincsAdo saves and queries absence rows on the way.
            szDB.KATAOsszeg = KATAOsszeg().Kerekit();

            decimal? KIVAAlap;
            decimal? KIVAKedvezmeny;
            // KIVA reads the TbJarulekAlapFelszDij stored above, and a null result passes through
            // KerekitNull.
            szDB.KIVAAdoOsszeg = KIVASzemelyes(out KIVAAlap, out KIVAKedvezmeny,
                                               szDB.NyugdijJarulekAlap, szDB.TermEgeszsegBiztJarulekAlap,
                                               szDB.TbJarulekAlap).KerekitNull();
            szDB.KIVAAlap = KIVAAlap.KerekitNull();

            // LevonasSzetosztas runs last, after all the amounts above are on szDB.
            LevonasSzetosztas();


            return true;
        }

        /// <summary>
        /// Static log4net logger for this class. EgyebuttatasOsszegKiszamitasa writes debug
        /// messages to it and KIVASzemelyes writes errors.
        /// </summary>
        private static readonly log4net.ILog log =
          log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
