/*
 * Computes the amounts a payroll run charges to the individual: a corrected net pay for extra
 * benefit items, the total of personal contributions, the labour‑market contribution base and
 * amount, and the personal tax‑base allowance. Every method reads the shared szDB payroll record
 * and its SZEJUT benefit items, together with the honap month and the
 * szamfejtesKezdet/szamfejtesVeg period fields. SzemleyiAdoalapKedvezmeny also writes carry‑over
 * fields on szDB and queries earlier payroll records of the same month, so its result depends on
 * the SZAMFAZON order of records already saved.
 */
namespace Ber
{
    using ClassExtensions;
    
    
    using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

    public abstract partial class Szamfejtes
    {
#region Metódusok
        /// <summary>
        /// Adjusts the net wage for benefit items, using the manual base KeziAdoAlap when set and
        /// AdoAlap otherwise. Each Sum casts to decimal? so that an empty selection gives null and
        /// then 0.
        /// </summary>
        private decimal? NettoKorrigalas(decimal? NettoBer)
        {
            decimal EgyebJutKivonando;
            decimal Osszeg;
            // Items that reduce the tax base but are not paid out in the payable amount are added
            // back to the net.
            EgyebJutKivonando = szDB.SZEJUT.Where(sze => sze.LevonasAlapja == true && !sze.KifizetendoOsszegben).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;

            // Ev collects the deductions due on items that are neither base‑reducing nor paid out,
            // at the rates named in the comments below.
            List<SZEJUT> Kulonadok = szDB.SZEJUT.Where(sze => sze.LevonasAlapja == false && !sze.KifizetendoOsszegben).ToList();
            /// SzamitasiMod Osszevon1
            /// EgyeniJarulekKoteles 15%
            Osszeg = Kulonadok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && !sze.EgyeniJarulekKoteles).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            // For example, a base of 10000 adds 1500 to Ev.
            decimal Ev = Osszeg * 15 / 100;
            /// 33,5
            Osszeg = Kulonadok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && sze.EgyeniJarulekKoteles).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            Ev += Osszeg * 335 / 1000;
            /// SzamitasiMod FelszolgalasiDij4
            /// 18,5
            Osszeg = Kulonadok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.FelszolgalasiDij4).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            Ev += 185 * Osszeg / 1000;

            /// SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5) && !LevonasAlapja
            Ev += Kulonadok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5).Sum(sze => (decimal?)(sze.EKHOEGTOsszeg + sze.EKHONyugdijasOssszeg + sze.EKHOSZJAMaganszemelyOszeg + sze.EKHOTbJarulekMaganszemelyOsszeg)) ?? 0;

            // Lp collects the net portion of non‑base‑reducing items that are paid out, and it is
            // subtracted from the net.
            List<SZEJUT> Levonandok = szDB.SZEJUT.Where(sze => sze.LevonasAlapja == false && sze.KifizetendoOsszegben).ToList();
            /// SzamitasiMod  = "OSSZEVON1" és !EgyeniJarulekKoteles
            /// 15 %-t kellene visszaszámolni
            Osszeg = Levonandok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && !sze.EgyeniJarulekKoteles).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            // Here the net share is 85 %, so a base of 10000 gives 8500.
            decimal Lp = Osszeg * 85 / 100;
            /// OSSZEVON1
            /// EgyeniJarulekKoteles
            /// 66,5%
            Osszeg = Levonandok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && sze.EgyeniJarulekKoteles).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            Lp += Osszeg * 665 / 1000;
            /// NEMOSSZEVON2
            Lp += Levonandok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            /// FELSZOLGALASIDIJ4
            Osszeg = Levonandok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.FelszolgalasiDij4).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            Lp += 815 * Osszeg / 1000;
            /// EKHO5
            Lp += Levonandok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5).Sum(sze => (decimal?)((sze.KeziAdoAlap ?? sze.AdoAlap) - sze.EKHOEGTOsszeg - sze.EKHONyugdijasOssszeg - sze.EKHOSZJAMaganszemelyOszeg - sze.EKHOTbJarulekMaganszemelyOsszeg)) ?? 0;
            /// Nem Pénzbeli juttatások
            Lp += Levonandok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemPenzbeli3).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;
            /// Adomentes6
            Lp += Levonandok.Where(sze => sze.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Adomentes6).Sum(sze => (decimal?)(sze.KeziAdoAlap ?? sze.AdoAlap)) ?? 0;

            // fizetendőben
            // de nem adóalap levonásos azért kell kivonni
            decimal JarekLevonndoKulon = szDB.SZEJUT.Where(sze => sze.KifizetendoOsszegben).Sum(sze => (decimal?)((sze.KeziOsszeg ?? sze.OSSZEG) - (sze.KeziAdoAlap ?? sze.AdoAlap))) ?? 0;
            // Worked example: with a net of 200000, EgyebJutKivonando 5000, Ev 1500, Lp 8500 and
            // JarekLevonndoKulon 1000, the result is 197000. A negative result is clamped to 0. A
            // null NettoBer stays null, because lifted decimal arithmetic and comparison leave it
            // unchanged.
            NettoBer = NettoBer + EgyebJutKivonando + Ev - Lp - JarekLevonndoKulon;
            if (NettoBer < 0)
            {
                NettoBer = 0;
            }
            return NettoBer;
        }

        /// <summary>
        /// Sums every contribution charged to the person for this payroll record.
        /// </summary>
        protected decimal MaganszemelytTerheloJarulekok()
        {
            // EKHO amounts from all benefit items are included whatever their calculation mode.
            decimal JarulekSzemelynek = szDB.SZEJUT.Sum(s => s.EKHOEGTOsszeg + s.EKHONyugdijasOssszeg + s.EKHOTbJarulekMaganszemelyOsszeg + s.EKHOSZJAMaganszemelyOszeg) ?? 0;

            // The old TB rule adds the separate health and labour‑market parts. The newer rule
            // uses the single TbJarulekOsszeg and drops pension contribution for EgyhaziSzemely.
            // The TBJA56 amount is added after either branch, with 0 used when it is null.
            return (RegiTbJSzerint
                ? szDB.SZJAMerteke + szDB.NyugdijjJarulekOsszeg + szDB.TermEgeszsegBiztJarulekOsszeg +
                  szDB.PenzbeliEgeszsegBiztJarulekOsszeg + szDB.MunkaeroPiaciJarulekOsszeg + szDB.EKHOEGTOsszeg +
                  szDB.EKHONyugdijasOssszeg + szDB.EKHOTbJarulekMaganszemelyOsszeg + szDB.EKHOSZJAMaganszemelyOszeg +
                  JarulekSzemelynek
                : szDB.SZJAMerteke + (szDB.EgyhaziSzemely ? 0 : szDB.NyugdijjJarulekOsszeg) + szDB.TbJarulekOsszeg +
                  szDB.EKHOEGTOsszeg + szDB.EKHONyugdijasOssszeg + szDB.EKHOTbJarulekMaganszemelyOsszeg +
                  szDB.EKHOSZJAMaganszemelyOszeg + JarulekSzemelynek) + (szDB.TBJA56BiztFoglJarulekOsszeg ?? 0);
        }

        protected virtual decimal MunkaeroPiaciJarulek(decimal MunkaeroPiaciJarulekAlap)
        {
            // 1.5 % of the base, so 300000 gives 4500.
            return MunkaeroPiaciJarulekAlap * 1.5m / 100;
        }

        protected virtual decimal MunkaeropiaciJarulekAlap()
        {
            // The base is total pay plus sick‑leave pay, its correction and contribution‑liable
            // benefits, minus EKHO income.
            decimal MPJaAlap = OsszesBer()
                               + szDB.BetegSzabEllatasDija
                               + szDB.BetegszabadsagKorrekcioPenz
                               + szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles
                               - szDB.EKHOsJovedelem;

            // Each check below sets the base to zero on its own, so their order does not matter
            // and any single match exempts the record.
            if (szDB.IskolaszovetkezetiTag)
            {
                MPJaAlap = 0;
            }
            if (szDB.HallgatoiMunkaszerzodes)
            {
                MPJaAlap = 0;
            }
            if (szDB.EgyhaziSzemely)
            {
                MPJaAlap = 0;
            }
            if (Nyugdijas())
            {
                MPJaAlap = 0;
            }

            // Retirement age is tested as of the first day of the payroll month.
            if (Segedeszkoz.ElerteEaNyugdijKorhatart(szDB.SzuletesiIdo, Segedeszkoz.HonapEleje(honap)))
            {
                MPJaAlap = 0;
            }

            if (SzakmunkasTanulo())
            {
                MPJaAlap = 0;
            }

            if (TBJ56ASzerint())
            {
                MPJaAlap = 0;
            }

            if (KulfoldiSZOCHOMentes())
            {
                MPJaAlap = 0;
            }

            // These two exemptions apply only when the instance is a SzamfejtesAlkalmazott.
            if (szDB.NincsSzochoEsEgyeniJarulek == true && this is SzamfejtesAlkalmazott)
            {
                MPJaAlap = 0;
            }

            if (NyugdijasAlkalmazott && this is SzamfejtesAlkalmazott)
            {
                MPJaAlap = 0;
            }

            if (szDB.FejlesztoFoglalkoztatas == true)
            {
                MPJaAlap = 0;
            }
            if (szDB.NyugdijasSzovetkezetTag == true)
            {
                MPJaAlap = 0;
            }

            return MPJaAlap;
        }

        /// <summary>
        /// The out parameter is set to 0 first, so every early return reports no unused allowance.
        /// </summary>
        protected virtual decimal SzemleyiAdoalapKedvezmeny(out decimal szemelyiKedvIgenybeNemvett)
        {
            szemelyiKedvIgenybeNemvett = 0;
            // No allowance when it is not granted or its validity range does not overlap the
            // payroll period.
            if (!szDB.JarSzemelyiKedv || (szDB.SzemelyiKedvKezdete > szamfejtesVeg || szDB.SzemelyiKedvVege < szamfejtesKezdet)) return 0;
            /*2015-07-28 kérésre HO-KO adót ne csökkentsünk */
            if (szDB.HOKOZI) return 0;
            // For SzamfejtesEgyeb, the allowance applies only when there is a first benefit item
            // and it is Osszevon1.
            if (this is SzamfejtesEgyeb && (szDB.SZEJUT.FirstOrDefault() == null ||
                szDB.SZEJUT.First().SzamitasiMod != Allando.EgyebjutSzamitasiMod.Osszevon1)) return 0;
            if (this.MgOstermelo() && szDB.MgOstJarulekfizNemKotelezett == true) return 0;

            decimal Limit = new decimal(66700);

            // Quarterly filers receive the allowance only in the last month of the quarter, and in
            // every other month the limit is 0.
            if (SzamfejtesVallakozo.NegyedevesBevallo(szDB.JOGVISZONY))
            {
                Segedeszkoz.NegyedEv negyedEv = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt, honap, 1), true);
                if(negyedEv.NegyedevUtolsoHonapja == true)
                {
                    DateTime KezdoDatum;
                    DateTime VegDatum;

                    // The quarter is clipped to the employment dates, and a missing entry or exit
                    // date leaves that side unbounded.
                    KezdoDatum = Segedeszkoz.Kesobbi(negyedEv.Kezdet, szDB.JOGVISZONY.BELEPES ?? DateTime.MinValue);
                    VegDatum = Segedeszkoz.Korabbi(negyedEv.Veg, szDB.JOGVISZONY.KILEPES ?? DateTime.MaxValue);

                    // The limit is 66700 per current, non‑intra‑month record whose period month
                    // falls in the clipped range, capped at the quarterly maximum. Three such
                    // records give 200100 before the cap.
                    Limit = Math.Min(szDB.JOGVISZONY.SZAMFEJT.Where(sz => sz.IDOSZAK >= KezdoDatum.Month
                                                                           && sz.IDOSZAK <= VegDatum.Month
                                                                           && sz.AKTUALIS
                                                                           && !sz.HOKOZI).Count() * new decimal(66700), Allando.SzemelyiSZJAKedvezmenyNegyedevMax);
                }
                else
                {
                    Limit = 0;
                }
            }

            decimal LevonandoSzemKed = 0;
            bool ElozoVoltASzam = false;
            decimal ElozoVoltLevonSzemKed = 0;
            // Earlier Osszevon1 records of the same month with a smaller SZAMFAZON have already
            // used part of the limit. For example, 66700 minus an earlier 40000 leaves 26700, and
            // the result is floored at zero.
            if (this is SzamfejtesEgyeb)
            {
                SZEJUT juttatas = szDB.SZEJUT.First();
                IQueryable<SZAMFEJT> Elotte = Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGVISZONY.JOGAZON, honap, honap).SelectMany(sz => sz.SZEJUT).Where(ej => ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).Select(ej => ej.SZAMFEJT).Where(sz => sz.SZAMFAZON < juttatas.SZAMFAZON);
                ElozoVoltASzam = Elotte.Count() > 0;
                LevonandoSzemKed = Elotte.Sum(sz => (decimal?)sz.SzemelyiKedvErteke) ?? 0;
                ElozoVoltLevonSzemKed = Elotte.Sum(sz => (decimal?)sz.SzemelyiKedvIgenybeNemVettErteke) ?? 0;
                Limit -= LevonandoSzemKed;
                Limit = Limit.HaNegativLegyenNulla();
                //így már az előzőleg levont személyi kedvezménynél nem kell összeadgatni a régieket újból
            }

            // The previously unused allowance is either claimed now and added to the limit, or
            // recorded as still unused.
            if (szDB.FelhalmozottCsaladiEsHazasKedvIgenybeveszi == true)
            {
                szDB.ElozoekbolFelhasnzaltSzemelyiKedv = szDB.ElozolegIgenybeNemVettSzemelyiKedv;
                szDB.ElozoekbolFelNEMhasnzaltSzemelyiKedv = 0;
            }
            else
            {
                szDB.ElozoekbolFelhasnzaltSzemelyiKedv = 0;
                szDB.ElozoekbolFelNEMhasnzaltSzemelyiKedv = szDB.ElozolegIgenybeNemVettSzemelyiKedv;
            }
            Limit += szDB.ElozoekbolFelhasnzaltSzemelyiKedv;

            // The carry‑over was already added to Limit above. When an earlier record exists in
            // the month, both stored carry‑over fields are zeroed on this record.
            if (ElozoVoltASzam)
            {
                szDB.ElozoekbolFelhasnzaltSzemelyiKedv = 0;
                szDB.ElozoekbolFelNEMhasnzaltSzemelyiKedv = 0;
            }
            if (szDB.HOKOZI)
            {
                // The sum includes this record's own stored value, which is why the next line adds
                // SzemelyiKedvErteke back.
                decimal MarLevontak = Adatbazis.DB.AktualisSzamfejtesekJogviszony(szDB.JOGAZON, honap, honap, true).Where(be => be.SZAMFAZON <= szDB.SZAMFAZON).Sum(be => (decimal?)be.SzemelyiKedvErteke) ?? 0;

                // For example, a limit of 66700 where 50000 has already been taken, 20000 of it by
                // this record, gives 36700.
                Limit = Limit - MarLevontak + szDB.SzemelyiKedvErteke;
            }

            // The allowance cannot exceed the combined tax base. With a limit of 66700, a base of
            // 50000 and no earlier unused amount, 16700 is reported as unused and 50000 is
            // returned.
            if (Limit > szDB.OsszevontAdoAlap)
            {
                szemelyiKedvIgenybeNemvett = Limit - szDB.OsszevontAdoAlap - ElozoVoltLevonSzemKed;
                Limit = szDB.OsszevontAdoAlap;
            }

            return Limit;
        }
        #endregion
    }
}
