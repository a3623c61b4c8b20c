/*
 * Computes contribution bases, tax amounts and classification flags for one payroll record,
 * reading nearly everything from the shared szDB record and the period fields honap,
 * szamfejtesKezdet and szamfejtesVeg. Most bases start from OsszesBer() plus sick-leave and
 * benefit fields of szDB, then run through a chain of flag checks that can set them to zero.
 * Because each check overwrites the variable, a later zeroing check wins over an earlier
 * assignment, including the MinimalBer() value set for EgyhaziSzemely. The static helpers map a
 * Tipus to job-type lists or SQL filter text and decide the KATA, KIVA and Ostermelo cases, either
 * from a SZAMFEJT or from a JOGVISZONY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    public abstract partial class Szamfejtes
    {
        #region Biztosítási jogviszonyhoz kapcsolódó járulékok
        #region Természetbeni EEBK alap
        /// <summary>
        /// Adds BetegSzabEllatasDija, BetegszabadsagKorrekcioPenz and
        /// EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles to OsszesBer() and subtracts
        /// EKHOsJovedelem; for example 300000 + 20000 + 0 + 10000 - 50000 gives 280000. The flag
        /// checks below then either keep that sum, replace it with MinimalBer() or set it to zero.
        /// </summary>
        protected virtual decimal TermEgeszsegBiztJarulekAlap()
        {
            decimal EegbjTermAlap = OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - szDB.EKHOsJovedelem;
            if (szDB.IskolaszovetkezetiTag) EegbjTermAlap = 0;
            if (szDB.HallgatoiMunkaszerzodes) EegbjTermAlap = 0;
            if (szDB.EgyhaziSzemely)
            {
                // The computed sum is discarded entirely here, and no partial-month proration is
                // applied, unlike the same case in SzocialisHozzajarulasAdo.
                if (this.Nyugdijas()) EegbjTermAlap = 0;
                else EegbjTermAlap = Allando.MinimalBer();
            }
            if (this.SzakmunkasTanulo() && szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3) EegbjTermAlap = 0;
            if (TBJ56ASzerint()) EegbjTermAlap = 0;
            if (this.KulfoldiSZOCHOMentes()) EegbjTermAlap = 0;
            // Applies only when the runtime object is a SzamfejtesAlkalmazott; other subclasses
            // keep their base under this flag.
            if (szDB.NincsSzochoEsEgyeniJarulek == true && this is SzamfejtesAlkalmazott) EegbjTermAlap = 0;

            if (this.NyugdijasAlkalmazott && this is SzamfejtesAlkalmazott) EegbjTermAlap = 0;
            
            // Zeroes the base whenever this flag is set, whereas NyugdijjarulekAlap zeroes only
            // when Nyugdijas() also holds.
            if (szDB.FejlesztoFoglalkoztatas == true) EegbjTermAlap = 0;
            if (szDB.NyugdijasSzovetkezetTag == true) EegbjTermAlap = 0;
            return EegbjTermAlap;
        }
        #endregion
        #endregion

        #region Összes bruttó jövedelem
        /// <summary>
        /// Sums five amounts with no exclusion flags and without subtracting EKHOsJovedelem. Unlike
        /// the contribution bases, it includes NemRendszeresJovedelemDija and
        /// EgyebJuttatasokDijaKifizetendobenMegj.
        /// </summary>
        public virtual decimal OsszesBruttoBer()
        {
            return OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.NemRendszeresJovedelemDija + szDB.EgyebJuttatasokDijaKifizetendobenMegj;
        }
        #endregion

        #region Összes nettó jövedelem
        /// <summary>
        /// Subtracts MaganszemelytTerheloJarulekok(), SzochjMaganszemelyOsszeg and
        /// NemOsszevonandoSZJA_ from OsszesBruttoBer(); for example 400000 - 74000 - 0 - 0 gives
        /// 326000.
        /// </summary>
        public virtual decimal OsszesNettoBer()
        {
            return OsszesBruttoBer() - MaganszemelytTerheloJarulekok() - szDB.SzochjMaganszemelyOsszeg - szDB.NemOsszevonandoSZJA_;
        }
        #endregion

        #region BIZTOSÍTOTT KORLÁTOZOTTAN JOGOSULT KÜLFÖLDI FÉL
        /// <summary>
        /// Returns null when TBJ56ASzerint() is false, so callers can tell a case that does not
        /// apply from a zero amount. When it applies, a null AdoAlap counts as 0, and for example
        /// 100000 becomes 18500 before Kerekit.
        /// </summary>
        protected virtual decimal? TBJ56ABiztKotJogvJarulek(decimal? AdoAlap)
        {
            decimal? TBJ56A = null;
            if (TBJ56ASzerint()) TBJ56A = ((AdoAlap ?? 0) * 18.5m / 100).Kerekit();

            return TBJ56A;
        }
        #endregion

        #region Szociális hozzájárulási adó és bevallás adatok
        /// <summary>
        /// C# requires every out parameter to be assigned before the first return, so all four are
        /// zeroed up front. SzocHoBruttoAdoalap and SzocHoKedvezmeny are not touched again, so they
        /// always come back as 0.
        /// </summary>
        protected virtual decimal SzocialisHozzajarulasAdo(out decimal SzocHoAdoAlap, out decimal SzocHoBruttoAdoalap, out decimal SzocHoKedvezmeny, out decimal SzocHoAdoAlapMinJarNelkul)
        {
            SzocHoBruttoAdoalap = 0;
            SzocHoAdoAlap = 0;
            SzocHoKedvezmeny = 0;
            SzocHoAdoAlapMinJarNelkul = 0;
            decimal Szocho = 0;

            // Each early exit returns 0 with all outputs still at zero; the order does not matter
            // because every branch gives the same result.
            if (this.KIVASzerintAdozik()) return Szocho;
            if (KulfoldiSZOCHOMentes()) return Szocho;
            if (szDB.HallgatoiMunkaszerzodes) return Szocho;
            if (szDB.SzakkepzesiSzerzodesMtModosNelkul) return Szocho;

            // Sums only the SZNEMREND items flagged SzocHoKoteles, and takes a manual KeziOsszeg
            // over OSSZEG for each item. The next line does the same for SZEJUT items, preferring
            // KeziAdoAlap over AdoAlap.
            decimal NemRendszeresJov = szDB.SZNEMREND.Where(n => n.SzocHoKoteles).Sum(n => n.KeziOsszeg ?? n.OSSZEG);
            decimal EgyebJuttatas = szDB.SZEJUT.Where(n => n.SzocialisHozAdoKoteles).Sum(n => n.KeziAdoAlap ?? n.AdoAlap);

            //egyházi személy speciális ellátottság, nyugdíj mellett vállalt munka esetén
            if (szDB.EgyhaziSzemely) 
            {
                if (this.Nyugdijas())
                {
                    SzocHoAdoAlap = 0;
                }
                else
                {
                    SzocHoAdoAlap = Allando.MinimalBer();
                    // A period counts as partial when it does not start on day 1 or does not end
                    // on the day Segedeszkoz.HonapVege gives for honap. Days are counted
                    // inclusively against a 30-day divisor; for example MinimalBer 300000 for days
                    // 1 to 15 gives 300000 / 30 * 15 = 150000.
                    if (szamfejtesKezdet.Day != 1 || szamfejtesVeg.Day != Segedeszkoz.HonapVege(honap).Day)
                    {
                        //nem egész hónapot számfejtünk
                        SzocHoAdoAlap = (SzocHoAdoAlap / 30) * (szamfejtesVeg.Day - szamfejtesKezdet.Day + 1);
                    }
                }
            }
            else
            {
                // Unlike the contribution bases, this sum uses the two filtered item totals
                // computed above rather than the aggregate NemRendszeres and Egyeb fields of szDB.
                SzocHoAdoAlap = OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + 
                    NemRendszeresJov + EgyebJuttatas - szDB.EKHOsJovedelem;

                // The Mt-specific pay is subtracted only when both flags are set, and a null
                // amount subtracts nothing.
                if(szDB.SzakkepzesiSzerzodes && szDB.SzakkepzesiSzerzodesMtSzerint == true)
                {
                    SzocHoAdoAlap -= (szDB.SzakkepzesiSzerzodesMtSzerintBere ?? 0);
                }
            }

            #region Fogl.jelleg és Szocho mentességek
            // Applies the minimum only to FOGJEL Alkalmazott2 with the G or M setting. G starts
            // from GarantltBerminimum() and M overrides it with MinimalBer(). The current base,
            // the chosen minimum and the 1.125 factor go to
            // Osszeg_LegalabbMinJarAlapTavolletIdoaranyos, whose result replaces the base.
            if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 && (szDB.MinimumJarulekAlapTagSzocho == Allando.MinJarulekAlapTagSzocho.GarantaltMinimalberG || szDB.MinimumJarulekAlapTagSzocho == Allando.MinJarulekAlapTagSzocho.MinimalberM))
            {
                decimal minimumbere = Allando.GarantltBerminimum();

                if (szDB.MinimumJarulekAlapTagSzocho == Allando.MinJarulekAlapTagSzocho.MinimalberM) minimumbere = Allando.MinimalBer();

                SzocHoAdoAlap = Osszeg_LegalabbMinJarAlapTavolletIdoaranyos(SzocHoAdoAlap, minimumbere, 1.125m);
            }
            #endregion
            // Set after the minimum step above, so it holds the same value as SzocHoAdoAlap at
            // return.
            SzocHoAdoAlapMinJarNelkul = SzocHoAdoAlap;
            // No rounding is applied here; for example a base of 280000 with a returned rate of 10
            // gives 28000.
            Szocho = SzocHoAdoAlap * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100;
            return Szocho;
        }
        #endregion

        #region EKHO-s jövedelem
        /// <summary>
        /// Sums four amounts with no exclusion flags and no EKHO subtraction. The method is not
        /// virtual, so subclasses cannot change it.
        /// </summary>
        protected decimal OsszesEKHOsJovedelem()
        {
            return OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.NemRendszeresJovedelemDija;
        }
        #endregion

        #region Összevont adóalap nettósítási kulcsos számításokhoz

        /// <summary>
        /// Adds EgyebJuttatasokDijaAdoAlap and TBEllatasokSZJAAlap() to the gross-type sum, and
        /// subtracts LevonasokDijaAdoAlap and EKHOsJovedelem.
        /// </summary>
        protected virtual decimal OsszevontAdoalapEredeti()
        {
            return OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.NemRendszeresJovedelemDija + szDB.EgyebJuttatasokDijaAdoAlap
               - szDB.LevonasokDijaAdoAlap - szDB.EKHOsJovedelem + TBEllatasokSZJAAlap();
        }
        #endregion

        #region SZJA összesítés segédvátlozók

        /// <summary>
        /// Returns 0 when the flag is off or HOKOZI is set. Otherwise it swaps the aggregate
        /// non-regular and other-benefit amounts in alap for their Anyak4GyerErv counterparts; for
        /// example 500000 - 50000 + 30000 - 20000 + 0 gives 460000, with no upper limit.
        /// </summary>
        protected virtual decimal Anyak4GyermekSZJAKedvezmeny(decimal alap)
        {
            if (!szDB.VanAnyak4gyermekKedv) return 0;

            if (szDB.HOKOZI) return 0;

            return alap - szDB.NemRendszeresJovedelemDija + szDB.NemRendszereJovedelemDijaAnyak4GyerErv
            - szDB.EgyebJuttatasokDijaAdoAlap + szDB.EgyebJuttatasokDijaAnyak4GyerErv;
        }

        /// <summary>
        /// Makes the same swap using the same Anyak4GyerErv fields, then caps the result with
        /// Math.Min at FiatalKedvezmenyMaxOsszeg; for example 460000 with a cap of 450000 gives
        /// 450000.
        /// </summary>
        protected virtual decimal FiatalSZJAKedvezmeny(decimal alap)
        {
            if (!szDB.VanFiatalKedvezmeny) return 0;

            if (szDB.HOKOZI) return 0;

            return Math.Min(alap - szDB.NemRendszeresJovedelemDija + szDB.NemRendszereJovedelemDijaAnyak4GyerErv
                - szDB.EgyebJuttatasokDijaAdoAlap + szDB.EgyebJuttatasokDijaAnyak4GyerErv, szDB.FiatalKedvezmenyMaxOsszeg);
        }

        /// <summary>
        /// Both outputs are null when the person is not abroad or the periods do not overlap.
        /// </summary>
        protected void KulfoldiMunkaSZJAKevezmeny(decimal AdoAlap, out decimal? KulfoldonDolgozikAdokotelesOsszeg, out decimal? KulfoldonDolgozikAdomentesOsszeg)
        {
            if (szDB.KulfoldonDolgozik &&
                Segedeszkoz.VanAtfedesazIdoszakokKozott(SzamfejtesKezdet, SzamfejtesVeg, szDB.KulfoldonDolgozikKezdet, szDB.KulfoldonDolgozikVeg))
            {
                // When the period abroad starts or ends inside the payroll period, the stored
                // taxable amount (null as 0) is split off and the rest is exempt, floored at zero;
                // for example AdoAlap 400000 with 150000 stored gives 250000 exempt and 150000
                // taxable. An overlap with neither boundary inside makes the whole AdoAlap exempt.
                if (szDB.KulfoldonDolgozikKezdet.In(SzamfejtesKezdet, SzamfejtesVeg) ||
                    szDB.KulfoldonDolgozikVeg.In(SzamfejtesKezdet, SzamfejtesVeg))
                {
                    KulfoldonDolgozikAdomentesOsszeg = AdoAlap - (szDB.KulfoldonDolgozikAdokotelesOsszeg ?? 0);
                    if (KulfoldonDolgozikAdomentesOsszeg < 0)
                    {
                        KulfoldonDolgozikAdomentesOsszeg = 0;
                    }
                    KulfoldonDolgozikAdokotelesOsszeg = (szDB.KulfoldonDolgozikAdokotelesOsszeg ?? 0);
                }
                else
                {
                    KulfoldonDolgozikAdomentesOsszeg = AdoAlap;
                    KulfoldonDolgozikAdokotelesOsszeg = 0;
                }
            }
            else
            {
                KulfoldonDolgozikAdokotelesOsszeg = null;
                KulfoldonDolgozikAdomentesOsszeg = null;
            }
        }


        /// <summary>
        /// Takes a flat 15 percent with no rounding; for example 200000 gives 30000.
        /// </summary>
        protected decimal SZJA(decimal Alap)
        {
            return Alap * 15 / 100;
        }

        #endregion

        #region Nyugdíjjárulék mértéke a nyugdíjjárulék alapból
        /// <summary>
        /// Uses the same shape as the EEBK base, but takes
        /// NemRendszeresJovedelemDijaNyugdijJarKoteles and adds TBEllatasokNyugdijJarulekAlap(). It
        /// then runs the same overwrite chain, so a later zero wins over the MinimalBer() set for
        /// EgyhaziSzemely.
        /// </summary>
        protected virtual decimal NyugdijjarulekAlap()
        {
            decimal NydjAlap = OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.NemRendszeresJovedelemDijaNyugdijJarKoteles + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - szDB.EKHOsJovedelem + this.TBEllatasokNyugdijJarulekAlap();
            if (szDB.IskolaszovetkezetiTag) NydjAlap = 0;
            if (szDB.HallgatoiMunkaszerzodes) NydjAlap = 0;
            if (szDB.EgyhaziSzemely == true)
            {
                if (this.Nyugdijas())
                {
                    NydjAlap = 0;
                }
                else
                {
                    NydjAlap = Allando.MinimalBer();
                }
            }
            if (this.SzakmunkasTanulo() && szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3) NydjAlap = 0;
            if (TBJ56ASzerint()) NydjAlap = 0;
            if (this.KulfoldiSZOCHOMentes()) NydjAlap = 0;
            if (szDB.NincsSzochoEsEgyeniJarulek == true && this is SzamfejtesAlkalmazott) NydjAlap = 0;

            if (this.NyugdijasAlkalmazott && this is SzamfejtesAlkalmazott) NydjAlap = 0;
            
            // Unlike both EEBK bases, FejlesztoFoglalkoztatas zeroes this base only together with
            // Nyugdijas().
            if (szDB.FejlesztoFoglalkoztatas == true && this.Nyugdijas()) NydjAlap = 0;
            if (szDB.NyugdijasSzovetkezetTag == true) NydjAlap = 0;
            return NydjAlap;
        }
        #endregion

        #region Nyugdíjjárulék mértéke a nyugdíjjárulék alapból 2016 ot-s adatokból únió kód
        /// <summary>
        /// Uses a nested decision instead of an overwrite chain. Nyugdijas() gives 0, otherwise
        /// EgyhaziSzemely gives MinimalBer(), otherwise FejlesztoFoglalkoztatas gives the full sum,
        /// and otherwise only TBEllatasokNyugdijJarulekAlap() is used. None of the other exclusion
        /// flags is consulted.
        /// </summary>
        protected virtual decimal NyugdijjarulekAlapUjTbj()
        {
            decimal NydjAlap = 0;

            if (this.Nyugdijas())
            {
                NydjAlap = 0;
            }
            else 
            {
                if (szDB.EgyhaziSzemely == true)
                {
                    NydjAlap = Allando.MinimalBer();
                }
                else
                {

                    if (szDB.FejlesztoFoglalkoztatas == true)
                    {
                        NydjAlap = OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.NemRendszeresJovedelemDijaNyugdijJarKoteles + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - szDB.EKHOsJovedelem + this.TBEllatasokNyugdijJarulekAlap();
                    }
                    else
                    {
                        NydjAlap = this.TBEllatasokNyugdijJarulekAlap();
                    }
                }
            }
            return NydjAlap;
        }
        #endregion

        /// <summary>
        /// Uses the same 10 percent formula as the static Nyugdijjarulek; for example 250000 gives
        /// 25000.
        /// </summary>
        protected decimal NyugdijjarulekUjTbj(decimal NyugdijJarulekAlap)
        {
            return NyugdijJarulekAlap * 10 / 100;
        }

        #region Nem-pénzbeli járuleköltségek

        public static decimal Nyugdijjarulek(decimal NyugdijJarulekAlap)
        {
            return NyugdijJarulekAlap * 10 / 100;
        }

        /// <summary>
        /// Zeroes all eight outputs and then accumulates over SZEJUT items whose SzamitasiMod is
        /// NemPenzbeli3. The BerenKivuli track uses the manual-first BerenKivuliOsszeg as it
        /// stands, and the NEMBerenKivuli track multiplies AdoAlap by 118/100 first.
        /// </summary>
        protected void NemPenzbeliJutJarulek(out decimal SZJAMunkaltatoBerenKivuli, out decimal SzochjMunkaltatoBerenKivuliOsszeg,
            out decimal KIVAMunkaltatoBerenKivuliOsszeg, out decimal SzochjBerenKivuliAlap,
            out decimal SZJAMunkaltatoNEMBerenKivuli, out decimal SzochjMunkaltatoNEMBerenKivuliOsszeg,
            out decimal KIVAMunkaltatoNEMBerenKivuliOsszeg, out decimal SzochjNEMBerenKivuliAlap)
        {
            SZJAMunkaltatoBerenKivuli = 0;
            SzochjMunkaltatoBerenKivuliOsszeg = 0;
            KIVAMunkaltatoBerenKivuliOsszeg = 0;
            SzochjBerenKivuliAlap = 0;

            SZJAMunkaltatoNEMBerenKivuli = 0;
            SzochjMunkaltatoNEMBerenKivuliOsszeg = 0;
            KIVAMunkaltatoNEMBerenKivuliOsszeg = 0;
            SzochjNEMBerenKivuliAlap = 0;
            foreach (var jut in szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3))
            {
                decimal KeziBerenKivuliOsszeg = jut.KeziBerenKivuliOsszeg ?? jut.BerenKivuliOsszeg;
                decimal AdoAlap = jut.KeziAdoAlap ?? jut.AdoAlap;

                SZJAMunkaltatoBerenKivuli += KeziBerenKivuliOsszeg * 15 / 100;
                // Decimal arithmetic keeps the fractions; for example AdoAlap 100000 gives 118000
                // and then 17700.
                SZJAMunkaltatoNEMBerenKivuli += AdoAlap * 118 / 100 * 15 / 100;

                // Only one group of outputs grows: with KIVA the Szochj amounts and bases stay 0,
                // and without it the KIVA amounts stay 0. The SZJA amounts accumulate in both
                // cases.
                if (this.KIVASzerintAdozik())
                {
                    KIVAMunkaltatoBerenKivuliOsszeg += KeziBerenKivuliOsszeg * 10 / 100;
                    KIVAMunkaltatoNEMBerenKivuliOsszeg += AdoAlap * 10 / 100;
                }
                else
                {
                    SzochjBerenKivuliAlap += KeziBerenKivuliOsszeg;
                    SzochjMunkaltatoBerenKivuliOsszeg += KeziBerenKivuliOsszeg * Allando.SzochjMunkaltatoBerenKivuliAdokulcsSzazalek(honap) / 100;

                    SzochjMunkaltatoNEMBerenKivuliOsszeg += AdoAlap * 118 / 100 * Allando.SzochjMunkaltatoNEMBerenKivuliAdokulcsSzazalek(honap) / 100;
                    // This base stores the amount multiplied by 118/100, while
                    // SzochjBerenKivuliAlap above stores the unmultiplied amount.
                    SzochjNEMBerenKivuliAlap += AdoAlap * 118 / 100;
                }
            }
        }

        #endregion

        protected decimal FelszolgalasiDijTbJarulekOsszeg(decimal alap)
        {
            // For example 40000 gives 7400 before Kerekit is applied.
            return (alap * 18.5m / 100).Kerekit();
        }

        /// <summary>
        /// Sums the manual-first AdoAlap of SZEJUT items with SzamitasiMod FelszolgalasiDij4, and
        /// returns 0 when there are none.
        /// </summary>
        protected decimal FelszolgalasiDijTbJarulekAlap()
        {
            decimal tbalap = 0;
            foreach (var jut in szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.FelszolgalasiDij4))
            {
                tbalap += jut.KeziAdoAlap ?? jut.AdoAlap;
            }

            return tbalap;
        }

        #region Penzbeli EEBK alap
        /// <summary>
        /// Uses the same starting sum as TermEgeszsegBiztJarulekAlap, but EgyhaziSzemely always
        /// zeroes it and Nyugdijas(true) also zeroes it.
        /// </summary>
        protected virtual decimal PenzEgeszsegBiztJarulekAlap()
        {
            decimal EegbjTermAlap = OsszesBer() + szDB.BetegSzabEllatasDija + szDB.BetegszabadsagKorrekcioPenz + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles - szDB.EKHOsJovedelem;
            if (szDB.IskolaszovetkezetiTag) EegbjTermAlap = 0;
            if (szDB.HallgatoiMunkaszerzodes) EegbjTermAlap = 0;
            if (szDB.EgyhaziSzemely) EegbjTermAlap = 0;
            if (this.Nyugdijas(true)) EegbjTermAlap = 0;
            if (this.SzakmunkasTanulo() && szDB.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3) EegbjTermAlap = 0;
            if (TBJ56ASzerint()) EegbjTermAlap = 0;
            if (this.KulfoldiSZOCHOMentes()) EegbjTermAlap = 0;
            if (szDB.NincsSzochoEsEgyeniJarulek == true && this is SzamfejtesAlkalmazott) EegbjTermAlap = 0;

            if (this.NyugdijasAlkalmazott && this is SzamfejtesAlkalmazott) EegbjTermAlap = 0;
            
            if (szDB.FejlesztoFoglalkoztatas == true) EegbjTermAlap = 0;
            if (szDB.NyugdijasSzovetkezetTag == true) EegbjTermAlap = 0;
            return EegbjTermAlap;
        }
        #endregion

        #region Vállalkozókiadások feldolgozása
        /// <summary>
        /// Only stores the choice on szDB; any effect comes from code that later reads
        /// FelhalmozottCsaladiEsHazasKedvIgenybeveszi.
        /// </summary>
        public void FelhalmozottEltartottKedvezmenyFelhasznalasa(bool felhasznaljuk)
        {
            szDB.FelhalmozottCsaladiEsHazasKedvIgenybeveszi = felhasznaljuk;
        }

        public bool VaneFelhalmozottEltartottKedvezmeny()
        {
            // Any one of the three carried-over amounts above zero is enough; negative or zero
            // amounts do not count.
            if (szDB.ElozolegIgenybeNemVettSzemelyiKedv > 0 || szDB.ElozolegIgenybeNemVettEltartottKedv > 0 || szDB.ElozolegIgenybeNemVettHazasKedv > 0) return true;

            return false;
        }
        #endregion

        /// <summary>
        /// A null tipus returns null, while an enum value with no branch returns an empty new list.
        /// </summary>
        public static List<string> JellegekTipusbol(Tipus? tipus)
        {
            if (tipus == null) return null;

            List<string> jellegek = new List<string>();

            if (tipus == Tipus.Vallalkozo) jellegek = VallakozoJellegek;
            else if (tipus == Tipus.Alkalmazott) jellegek = AlkalmazottJellegek;
            else if (tipus == Tipus.Egyeb) jellegek = EgyebJellegek;
            else if (tipus == Tipus.Egyszerusitett) jellegek = EgyszerusitettJellegek;

            return jellegek;
        }

        /// <summary>
        /// A null tipus returns an empty string with no " AND". Alkalmazott joins four values with
        /// OR inside the parentheses, and an unmatched tipus yields " ( ) ". For example Egyeb with
        /// kellAND set gives " AND ( SZAMFEJT.FOGJEL = '" + Egyeb5 + "') ".
        /// </summary>
        public static string JellegekTipusbolSQL(Tipus? tipus, bool kellAND, bool jogviszonthoz)
        {
            string SQL = "";

            if (tipus == null) return SQL;

            string FoglJelleg = "SZAMFEJT.FOGJEL";
            if (jogviszonthoz) FoglJelleg = "JOGVISZONY.FoglalkozasJellege";

            if (tipus == Tipus.Vallalkozo) SQL = FoglJelleg + " = '" + Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 + "'";
            else if (tipus == Tipus.Alkalmazott)
            {
                SQL = FoglJelleg + " = '" + Allando.FoglalkoztatasJellege.Alkalmazott2 + "'";
                SQL += " OR " + FoglJelleg + " = '" + Allando.FoglalkoztatasJellege.Bedolgozo7 + "'";
                SQL += " OR " + FoglJelleg + " = '" + Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 + "'";
                SQL += " OR " + FoglJelleg + " = '" + Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 + "'";
            }
            else if (tipus == Tipus.Egyeb) SQL = FoglJelleg + " = '" + Allando.FoglalkoztatasJellege.Egyeb5 + "'";
            else if (tipus == Tipus.Egyszerusitett) SQL = FoglJelleg + " = '" + Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 + "'";

            return (kellAND ? " AND" : "") + " ( " + SQL + ") ";
        }

        public static Tipus TipusJellegbol(string jelleg)
        {
            // Lists are checked in this order, so a value in more than one list maps to the first
            // match.
            if (AlkalmazottJellegek.Contains(jelleg)) return Tipus.Alkalmazott;
            if (EgyebJellegek.Contains(jelleg)) return Tipus.Egyeb;
            if (VallakozoJellegek.Contains(jelleg)) return Tipus.Vallalkozo;
            if (EgyszerusitettJellegek.Contains(jelleg)) return Tipus.Egyszerusitett;

            // An unknown value is logged and still returns Egyszerusitett, so callers cannot tell
            // it apart from a real match.
            log.Error("Nem értelmezhető jelleg (" + jelleg + ") a TipusJellegbol hívásban!");
            return Tipus.Egyszerusitett;
        }

        /// <summary>
        /// Counts the days between the month start and szamfejtesKezdet plus the days between
        /// szamfejtesVeg and the month end, each floored at zero. With dates at midnight, a start
        /// on the 5th and an end on the 25th of a 30-day month give 4 + 5 = 9.
        /// </summary>
        public decimal KiesoNapokSzama()
        {
            decimal v_kiesonap = (decimal)((szamfejtesKezdet - Segedeszkoz.HonapEleje(honap)).TotalDays);
            if (v_kiesonap < 0) v_kiesonap = 0;

            decimal v_jokiesonap = (decimal)((Segedeszkoz.HonapVege(honap) - szamfejtesVeg).TotalDays);
            if (v_jokiesonap < 0) v_jokiesonap = 0;

            return v_kiesonap + v_jokiesonap;
        }

        /// <summary>
        /// For a sole proprietor (EgyeniVallalkozoSajatmaga) only the SZJA mode is compared with
        /// KATA4. Otherwise both the KATA flag and FOGJEL Ostermelo_Vallakozo1 must hold.
        /// </summary>
        public static bool KATASzerintAdozik(SZAMFEJT szDB)
        {
            bool KATASzerintAdozik = false;
            if (EgyeniVallalkozoSajatmaga(szDB))
            {
                KATASzerintAdozik = szDB.EgyeniVallalkozoSZJASzamitasiMod == Allando.EgyeniSZJAFizetesModja.KATA4;
            }
            else
            {
                KATASzerintAdozik = szDB.KATA && szDB.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
            }

            return KATASzerintAdozik;
        }

        /// <summary>
        /// Applies the same rule as the SZAMFEJT overload, treating a null EVSZJAMOD as "" and a
        /// null KATAValasztasa as false.
        /// </summary>
        public static bool KATASzerintAdozik(JOGVISZONY j)
        {
            bool KATASzerintAdozik = false;
            if (EgyeniVallalkozoSajatmaga(j))
            {
                KATASzerintAdozik = (j.EVSZJAMOD ?? "") == Allando.EgyeniSZJAFizetesModja.KATA4;
            }
            else
            {
                KATASzerintAdozik = (j.KATAValasztasa ?? false) && j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
            }

            return KATASzerintAdozik;
        }

        public bool KATASzerintAdozik()
        {
            return Szamfejtes.KATASzerintAdozik(szDB);
        }

        public static bool KIVASzerintAdozik(SZAMFEJT sz)
        {
            // Compares the string form of the enum value with the KIVA5 constant.
            if (sz.VallalatAdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5) return true;
            return false;
        }

        public static bool KIVASzerintAdozik(VALLAL v)
        {
            if (v.AdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5) return true;
            return false;
        }

        public bool KIVASzerintAdozik()
        {
            return Szamfejtes.KIVASzerintAdozik(szDB);
        }

        /// <summary>
        /// Adds ten nullable discount amounts, each null counting as 0.
        /// </summary>
        public static decimal KIVAKedvezmenyOsszege(SZAMFEJT sz)
        {
            return (sz.KIVASzakkepzNemIgenyloMunkKedvOsszeg ?? 0) +
                (sz.KIVAKutatokUtaniKedvOsszeg ?? 0) +
                (sz.KIVAMunkaeroPiacraKedv1Osszeg ?? 0) +
                (sz.KIVAMunkaeroPiacraKedv2Osszeg ?? 0) +
                (sz.KIVAMunkaeroPiacra3Gyer2KedvOsszeg ?? 0) +
                (sz.KIVAKutatasFejlTevKedvOsszeg ?? 0) +
                (sz.KIVAMegvaltozottMunkakepessegKedvOsszeg ?? 0) +
                (sz.KIVADoktorjeloltUtaniKedvOsszeg ?? 0) +
                (sz.KIVAGyedetKoveto3GY3EvKedvOsszeg ?? 0) +
                (sz.KIVAGyedetKoveto3GY2EvKedvOsszeg ?? 0);
        }

        public bool SzakmunkasTanulo()
        {
            if (szDB.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3) return true;
            return false;
        }

        /// <summary>
        /// True only for MgOstermelo() when no higher base was chosen for honap and OSTNEMH is not
        /// true. This is the complement of MgOstermelo8millFolottNormalAlap for the same month.
        /// </summary>
        public bool MgOstermelo8millAlattNormalAlap()
        {
            if (!this.MgOstermelo()) return false;

            if (!szDB.JOGVISZONY.OstermeloMAgasabbAlapotValasztott(honap) && szDB.JOGVISZONY.OSTNEMH != true) return true;

            return false;
        }

        public bool MgOstermeloMagasabbAlap()
        {
            return Szamfejtes.MgOstermeloMagasabbAlap(szDB);
        }

        /// <summary>
        /// Takes the month from sz.IDOSZAK, whereas the instance checks pass honap, so the results
        /// line up only when the two months match.
        /// </summary>
        public static bool MgOstermeloMagasabbAlap(SZAMFEJT sz)
        {
            if (!Szamfejtes.MgOstermelo(sz)) return false;

            if (sz.JOGVISZONY.OstermeloMAgasabbAlapotValasztott(sz.IDOSZAK)) return true;

            return false;
        }

        public static bool MgOstermeloMagasabbAlap(JOGVISZONY j, int honap)
        {
            if (!Szamfejtes.MgOstermelo(j)) return false;

            if (j.OstermeloMAgasabbAlapotValasztott(honap)) return true;
            return false;
        }

        public bool MgOstermelo8millFolott()
        {
            return Szamfejtes.MgOstermelo8millFolott(szDB);
        }

        /// <summary>
        /// Looks only at OSTNEMH, so it can be true together with MgOstermeloMagasabbAlap.
        /// </summary>
        public static bool MgOstermelo8millFolott(SZAMFEJT sz)
        {
            if (!Szamfejtes.MgOstermelo(sz)) return false;

            if (sz.JOGVISZONY.OSTNEMH == true) return true;

            return false;
        }

        public static bool MgOstermelo8millFolott(JOGVISZONY j)
        {
            if (!Szamfejtes.MgOstermelo(j)) return false;

            if (j.OSTNEMH == true) return true;

            return false;
        }

        /// <summary>
        /// Differs from MgOstermelo8millAlattNormalAlap only in requiring OSTNEMH to be true, so
        /// the two are never both true.
        /// </summary>
        public bool MgOstermelo8millFolottNormalAlap()
        {
            if (!this.MgOstermelo()) return false;

            if (!szDB.JOGVISZONY.OstermeloMAgasabbAlapotValasztott(honap) && szDB.JOGVISZONY.OSTNEMH == true) return true;

            return false;
        }
    }
}
