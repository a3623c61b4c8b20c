/*
 * Computes one payroll settlement whose income comes from the SZEJUT rows of szDB rather than from
 * wages, on top of the Szamfejtes base class. The constructor seeds a record whose MODDATE is null
 * by copying JOGVISZONY data into SZEJUT, SZLEVON and SZTBEL rows and saving. Szamol then runs the
 * calculation in a fixed order: per-row amounts and EKHO values, totals, first deduction pass,
 * allowances and SZJA, contribution bases, social contribution tax, payable amount, second
 * deduction pass and distribution. Each step reads fields that earlier steps wrote on szDB. The
 * private helpers read the SZEJUT rows and use KeziAdoAlap in place of AdoAlap whenever it is set.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows.Forms;
    using ClassExtensions;
    using log4net;
    using Properties;
    using Timer = System.Windows.Forms.Timer;

    public class SzamfejtesEgyeb : Szamfejtes
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only a record whose MODDATE is still null is seeded. For it, the overridden copy runs
        /// first with TeljesenUj true, then the new-settlement copy adds the rows. An existing
        /// record is left as loaded.
        /// </summary>
        public SzamfejtesEgyeb(SZAMFEJT Szamfejtes, short Honap)
            : base(Szamfejtes, Honap)
        {
            if (szDB.MODDATE == null)
            {
                SzamfejtesAdatokMasolasa(Honap, true);
                UjSzamfejtesAdatokMasolasa();
            }
        }

        /// <summary>
        /// After the base copy, the five JOGVISZONY fields ALAPSZAB through SZABTENYL are set to 0
        /// and GongyolitettBerenKivuliOsszeg is cleared to null on every SZEJUT row. The result is
        /// saved at once, so the settlement starts without these values.
        /// </summary>
        protected override void SzamfejtesAdatokMasolasa(short Honap, bool TeljesenUj)
        {
            base.SzamfejtesAdatokMasolasa(Honap, TeljesenUj);
            szDB.JOGVISZONY.ALAPSZAB = 0;
            szDB.JOGVISZONY.SZABEGY = 0;
            szDB.JOGVISZONY.SZABELEV = 0;
            szDB.JOGVISZONY.SZABGYER = 0;
            szDB.JOGVISZONY.SZABTENYL = 0;
            foreach (var szamfejt in szDB.SZEJUT)
                szamfejt.GongyolitettBerenKivuliOsszeg = null;
            Adatbazis.DB.SaveDB(true, true, false);
        }

        protected override void UjSzamfejtesAdatokMasolasa()
        {
            // The cost centre is copied from the JOGVISZONY only when the company's KELLKTG
            // setting is not Nincs1.
            if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
            {
                szDB.KoltsegHely = szDB.JOGVISZONY.KTGHELY;
            }
            // At most one SZEJUT row is created here. If any row already exists, none is added and
            // the JOGEJUT/EGYEBJUT copy below is skipped.
            SZEJUT szejut = szDB.SZEJUT.FirstOrDefault();
            if (szejut == null)
            {
                szejut = new SZEJUT();
                szDB.SZEJUT.Add(szejut);

                JOGEJUT jogejut;
                // The first JOGEJUT of the JOGVISZONY is the template when there is one. Otherwise
                // the row starts with a zero amount and an empty OsszegSzamitasiMod, and takes
                // EGYEBAZ from the first EGYEBJUT in the database, if that table has any row.
                if ((jogejut = szDB.JOGVISZONY.JOGEJUT.FirstOrDefault()) != null)
                {
                    MasolEgyebJutJog2Szamf(jogejut, ref szejut);
                }
                else
                {
                    szejut.JogviszonyOsszeg = 0;
                    szejut.OsszegSzamitasiMod = "";

                    var EgyebJut = Adatbazis.DB.DbForintBer.EGYEBJUT.FirstOrDefault();
                    if (EgyebJut != null)
                        szejut.EGYEBAZ = EgyebJut.EGYEBAZ;
                    MasolEgyebJut2Szamf(szejut.EGYEBJUT, ref szejut);
                }
            }

            // A new SZLEVON is added for every JOGLEVON each time this runs; no existing deduction
            // rows are checked for.
            foreach (var joglevon in szDB.JOGVISZONY.JOGLEVON)
            {
                var szLevon = new SZLEVON();
                szDB.SZLEVON.Add(szLevon);
                MasolLevonasJog2Szamf(joglevon, ref szLevon, true);
            }

            // TB benefit rows are copied only when the company's TBKIFHELY setting is not NemN.
            if (Adatbazis.DB.vallalat.TBKIFHELY != Allando.TBKifizetoHely.NemN)
            {
                foreach (var jogtbell in szDB.JOGVISZONY.JOGTBELL)
                {
                    var sztbell = new SZTBEL();
                    szDB.SZTBEL.Add(sztbell);
                    MasolTBEllJog2Szamf(jogtbell, ref sztbell);
                }
            }

            Adatbazis.DB.SaveDB(true, true, false);
        }

        /// <summary>
        /// Gross pay here is the stored EgyebJuttatasokDijaKifizetendobenMegj. Szamol writes it
        /// after the aggregation step and reads it back through this method, so calls made earlier
        /// return whatever value the record held.
        /// </summary>
        public override decimal OsszesBruttoBer()
        {
            return szDB.EgyebJuttatasokDijaKifizetendobenMegj;
        }

        /// <summary>
        /// All four outputs start at zero. SzocHoBruttoAdoalap and SzocHoKedvezmeny stay zero on
        /// every path. The tax is zero for a pensioner under the new TBJ rules, KIVA taxation, the
        /// foreign exemption, FejlesztoFoglalkoztatas or NyugdijasSzovetkezetTag. Rounding is left
        /// to Szamol.
        /// </summary>
        protected override decimal SzocialisHozzajarulasAdo(out decimal SzocHoAdoAlap, out decimal SzocHoBruttoAdoalap,
            out decimal SzocHoKedvezmeny, out decimal SzocHoAdoAlapMinJarNelkul)
        {
            SzocHoBruttoAdoalap = SzocHoKedvezmeny = SzocHoAdoAlap = SzocHoAdoAlapMinJarNelkul = 0;

            if (!RegiTbJSzerint && Nyugdijas())
            {
                SzocHoAdoAlap = 0;
                SzocHoBruttoAdoalap = 0;
                SzocHoKedvezmeny = 0;
                return 0;
            }

            if (KIVASzerintAdozik()) return 0;

            if (KulfoldiSZOCHOMentes()) return 0;

            if (szDB.FejlesztoFoglalkoztatas == true)
            {
                SzocHoAdoAlap = 0;
                SzocHoBruttoAdoalap = 0;
                SzocHoKedvezmeny = 0;
                return 0;
            }

            if (szDB.NyugdijasSzovetkezetTag == true)
            {
                SzocHoAdoAlap = 0;
                SzocHoBruttoAdoalap = 0;
                SzocHoKedvezmeny = 0;
                return 0;
            }

            // The nullable cast makes Sum yield null when no row is flagged, and that becomes 0.
            // Example: flagged rows with AdoAlap 100000 (KeziAdoAlap 80000) and 50000 give a base
            // of 130000, which is then multiplied by the month's percentage and divided by 100.
            SzocHoAdoAlap = szDB.SZEJUT.Where(n => n.SzocialisHozAdoKoteles).Sum(n => (decimal?)(n.KeziAdoAlap ?? n.AdoAlap)) ?? 0;
            // No minimum-wage adjustment applies to this settlement, so both bases are equal.
            SzocHoAdoAlapMinJarNelkul = SzocHoAdoAlap;
            return SzocHoAdoAlap * Allando.SzocialHozzajarulasiAdoSzazalekH(honap) / 100;
        }

        /// <summary>
        /// This type reports no wage amount; income is given by OsszesBruttoBer instead.
        /// </summary>
        protected override decimal OsszesBer()
        {
            return 0;
        }

        public override decimal EgyebuttatasOsszegKiszamitasa(string Mod, decimal alap)
        {
            return decimal.Zero;
        }

        /// <summary>
        /// Returns the individual's social contribution for this settlement, and its base through
        /// the out parameter. The amount is capped so that the person's bases across this and
        /// earlier settlements do not pass SzocjMaganszemelyMaximumAdoalap. Both are zero for
        /// IskolaszovetkezetiTag, the foreign exemption, no SZEJUT row, or a first row not flagged
        /// SzochjMaganszemelyKoteles. Only the first row's base is used.
        /// </summary>
        private decimal SzochjMaganszemely(out decimal SzochjMaganszemelyAlap)
        {
            SzochjMaganszemelyAlap = 0;
            decimal Adoalap;
            if (szDB.IskolaszovetkezetiTag) 
                return 0;

            if (KulfoldiSZOCHOMentes()) return 0;

            SZEJUT szamfejtett = szDB.SZEJUT.FirstOrDefault();
            if (szamfejtett == null) return 0;
            if (!szamfejtett.SzochjMaganszemelyKoteles)
            {
                return 0;
            }

            // Selects the same person's other settlements up to this month that are AKTUALIS and
            // not HOKOZI. It excludes EgyszerusitettFoglalkoztats6, Alkalmazott2 with a student
            // contract, and this settlement itself, so its own base is not counted twice.
            List<SZAMFEJT> szamfejtesek = Adatbazis.DB.DbForintBer.SZAMFEJT.Where(s =>
                s.AKTUALIS == true
                && s.HOKOZI == false
                && s.FOGJEL != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6
                && (
                    s.FOGJEL != Allando.FoglalkoztatasJellege.Alkalmazott2
                    || s.HallgatoiMunkaszerzodes != true
                )
                && s.JOGVISZONY.SZEMELYAZ == szDB.JOGVISZONY.SZEMELYAZ
                && s.IDOSZAK <= honap
                && s.SZAMFAZON != szDB.SZAMFAZON
            ).ToList();

            decimal OsszesSzochjMaganszemelyAlap = szamfejtesek.Sum(s => (decimal?)s.SzochjMaganszemelyAlap) ?? 0;

            var szamfejtesekFilter =
                szamfejtesek.Where(s => s.SzochjMunkaltatoOsszevonandoOsszeg > 0);

            decimal OsszesSzochjMunkaltatoOsszevonandoAlap =
                OsszesSzochjMaganszemelyAlap +
                (szamfejtesekFilter.Sum(s => (decimal?)s.SzochjMunkaltatoOsszevonandoAlap) ?? 0);

            OsszesSzochjMunkaltatoOsszevonandoAlap +=
                szamfejtesek.Where(s => s.SzochjMunkaltatoSzakmunkasTanuloOsszeg > 0)
                    .Sum(s => (decimal?)s.SzochjMunkaltatoSzakmunkasTanuloAlap) ?? 0;

            // The already-used amount adds up the other settlements' individual bases and their
            // employer pooled bases where an amount was charged. It also adds apprentice bases
            // likewise, each settlement's pooled tax base with its taxable deductions and the two
            // allowances, brought-in amounts on Egyeb5 settlements, and this settlement's own
            // brought-in amount.
            decimal OsszesAdoAlap = OsszesSzochjMunkaltatoOsszevonandoAlap +
                szamfejtesek.Sum(s => (decimal?)(s.OsszevontAdoAlap + s.LevonasokDijaAdoAlap + s.Anya4GyermekSZJAKedvOsszeg +
                                      s.FiatalKedvezmenySZJAKedvOsszeg)) ?? 0;

            OsszesAdoAlap +=
                szamfejtesek.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
                    .Sum(s => (decimal?)s.MashonnanHozottSzochjMaganszemelyOsszeg) ?? 0;

            OsszesAdoAlap += szDB.MashonnanHozottSzochjMaganszemelyOsszeg;

            // The part over the cap is removed from the own base. Example with a cap of 1000 and
            // own base 300: if the others used 900, then 1200-1000 = 200 is over the cap and 100
            // is taxed. If the others used 1200, the excess of 500 exceeds 300 and the tax is
            // floored at 0.
            Adoalap = (szamfejtett.KeziAdoAlap ?? szamfejtett.AdoAlap) + OsszesAdoAlap;
            Adoalap -= Allando.SzocjMaganszemelyMaximumAdoalap;
            Adoalap = Adoalap.HaNegativLegyenNulla();
            decimal adofizetendo = ((szamfejtett.KeziAdoAlap ?? szamfejtett.AdoAlap) - Adoalap) * Allando.SzochjMaganszemelyAdokulcsSzazalek(honap) / 100;

            adofizetendo = adofizetendo.HaNegativLegyenNulla();

            // The base is recovered by dividing the unrounded tax by the same rate, so it equals
            // the taxed part of the own base.
            SzochjMaganszemelyAlap = adofizetendo / Allando.SzochjMaganszemelyAdokulcsSzazalek(honap) * 100;

            return adofizetendo;
        }

        /// <summary>
        /// Fills values only when the first SZEJUT row uses NemOsszevon2. The base is that row's
        /// tax base, and the tax is the base times SZJAMerteke percent, with a null rate counting
        /// as 0; for example, 100000 at 15 gives 15000. All other outputs stay zero.
        /// </summary>
        private void NemOsszevonando(out decimal NemOsszevonandoAdoalap, out decimal NemOsszevonandoSZJA,
            out decimal NemOsszevonandoOsztalekElolegOsszeg, out decimal NemOsszevonandoOsztalekElolegSZJA,
            out decimal BevittOsztalekElolegAdoja, out decimal NemOsszevonandoOsztalekOsszeg, out decimal NemOsszevonandoOsztalekSZJA)
        {
            NemOsszevonandoAdoalap =
                NemOsszevonandoSZJA =
                    NemOsszevonandoOsztalekElolegOsszeg =
                        NemOsszevonandoOsztalekElolegSZJA =
                            BevittOsztalekElolegAdoja =
                                NemOsszevonandoOsztalekOsszeg = NemOsszevonandoOsztalekSZJA = 0;

            SZEJUT szamfejt = szDB.SZEJUT.FirstOrDefault();
            if (szamfejt != null && szamfejt.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2)
            {
                NemOsszevonandoAdoalap = szamfejt.KeziAdoAlap ?? szamfejt.AdoAlap;
                NemOsszevonandoSZJA = NemOsszevonandoAdoalap * (szamfejt.SZJAMerteke ?? 0) / 100;

                // The advance-type flag is checked first, so a row with both flags set fills only
                // the advance outputs. The dividend case also passes through the advance tax
                // already entered on szDB.
                if (szamfejt.OsztalekElolegTipus)
                {
                    NemOsszevonandoOsztalekElolegOsszeg = NemOsszevonandoAdoalap;
                    NemOsszevonandoOsztalekElolegSZJA = NemOsszevonandoSZJA;
                }
                else if (szamfejt.OsztalekTipus)
                {
                    BevittOsztalekElolegAdoja = szDB.EgyebOsztalekElolegAdoja;
                    NemOsszevonandoOsztalekOsszeg = NemOsszevonandoAdoalap;
                    NemOsszevonandoOsztalekSZJA = NemOsszevonandoSZJA;
                }
            }
        }

        private bool VanEFelhasznalasiSzerzodes()
        {
            // A null contract type is treated as 0 before its string form is compared with
            // Felhasznalasi2.
            return (szDB.EgyebSzerzodesTipusa ?? 0).ToString() == Allando.SzerzodesTipusaEgyebSzamf.Felhasznalasi2;
        }

        private decimal SzerzoiDij(decimal Alap)
        {
            // Keeps the FelhasznalioSzerzodesDijarany percent share of Alap. For 100000 at 40 this
            // gives 40000.
            return Alap * szDB.FelhasznalioSzerzodesDijarany / 100;
        }

        private decimal FelhasznalasiDij(decimal Alap)
        {
            // Keeps the remaining share, so for 100000 at 40 this gives 60000. Together with
            // SzerzoiDij it makes up the whole amount.
            return Alap * (100 - szDB.FelhasznalioSzerzodesDijarany) / 100;
        }

        /// <summary>
        /// Sums the employer's pooled social contribution over rows in Osszevon1 mode that are
        /// flagged SzochjJuttatasokUtaniMunkaltatoKoteles. Rows are skipped under KIVA and for
        /// NyugdijasSzovetkezetTag. Rows already liable to social contribution tax are skipped too,
        /// unless a usage contract exists. With a usage contract, only the FelhasznalasiDij share
        /// counts.
        /// </summary>
        private void Osszevonando(out decimal SzochjMunkaltatoOsszevonandoOsszeg, out decimal SzochjMunkaltatoOsszevonandoAlap)
        {
            SzochjMunkaltatoOsszevonandoAlap = 0;
            SzochjMunkaltatoOsszevonandoOsszeg = 0;

            List<SZEJUT> SZEJuts = szDB.SZEJUT.Where(e => e.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1 && e.SzochjJuttatasokUtaniMunkaltatoKoteles).ToList();

            foreach (SZEJUT szejut in SZEJuts)
            {
                if (KIVASzerintAdozik()) 
                    continue;

                if (szejut.SzocialisHozAdoKoteles && !VanEFelhasznalasiSzerzodes()) 
                    continue;

                decimal Alap = szejut.KeziAdoAlap ?? szejut.AdoAlap;
                if (VanEFelhasznalasiSzerzodes()) Alap = FelhasznalasiDij(Alap);
                if (szDB.NyugdijasSzovetkezetTag == true) 
                    continue;

                SzochjMunkaltatoOsszevonandoAlap += Alap;
                // The amount accumulates unrounded per row; Szamol rounds only the total amount
                // and stores the base as summed.
                SzochjMunkaltatoOsszevonandoOsszeg += Alap * Allando.SzochjMunkaltatoOsszevonando(honap) / 100;
            }
        }
        
        /// <summary>
        /// True when contribution-liable income is below the month's threshold. It is false when
        /// there is no SZEJUT row or the first row is not EgyeniJarulekKoteles, even if later rows
        /// are.
        /// </summary>
        public bool BiztositasJarulekHatarAlatt()
        {
            var szamfejt = szDB.SZEJUT.FirstOrDefault();
            if (szamfejt == null ||
                !szamfejt.EgyeniJarulekKoteles)
            {
                return false;
            }
            decimal HatarOsszeg = Allando.EgyebJarulekHatarOsszeg(honap);

            // A period not covering the whole month prorates the threshold by calendar days over
            // 30. For example, the 10th to the 19th is 10 days, so a threshold of 90000 becomes
            // 30000.
            if (szamfejtesKezdet != Segedeszkoz.HonapEleje(szamfejtesKezdet.Month, null) ||
                SzamfejtesVeg != Segedeszkoz.HonapVege(szamfejtesKezdet.Month, null))
            {
                double napok = (szamfejtesVeg - szamfejtesKezdet).TotalDays + 1;
                HatarOsszeg = Allando.EgyebJarulekHatarOsszeg(honap) * (decimal)napok / 30;
            }

            decimal JovedelemOsszeg = 0;
            // Every liable row counts, cut to its SzerzoiDij share when a usage contract exists.
            foreach (var szejut in szDB.SZEJUT.Where(s => s.EgyeniJarulekKoteles))
            {
                decimal Alap = szejut.KeziAdoAlap ?? szejut.AdoAlap;
                if (VanEFelhasznalasiSzerzodes()) Alap = SzerzoiDij(Alap);
                JovedelemOsszeg += Alap;
            }

            return JovedelemOsszeg < HatarOsszeg;
        }

        private bool KellJarulekotFizetni()
        {
            // Contributions are waived only when no other income was declared
            // (EgyebLeszeMasJovedelmeKerdes is false, not null) and income is below the threshold.
            if (szDB.EgyebLeszeMasJovedelmeKerdes == false && BiztositasJarulekHatarAlatt()) return false;

            return true;
        }

        protected override decimal TermEgeszsegBiztJarulekAlap()
        {
            // The three old-rule bases share one pattern. Under a usage contract the base-class
            // value is cut to the SzerzoiDij share. The foreign exemption then forces it to zero,
            // so the exemption wins over the cut.
            decimal AdojarulekAlap = base.TermEgeszsegBiztJarulekAlap();
            if (VanEFelhasznalasiSzerzodes()) AdojarulekAlap = SzerzoiDij(AdojarulekAlap);
            if (KulfoldiSZOCHOMentes()) AdojarulekAlap = 0;
            return AdojarulekAlap;
        }

        protected override decimal PenzEgeszsegBiztJarulekAlap()
        {
            decimal AdojarulekAlap = base.PenzEgeszsegBiztJarulekAlap();
            if (VanEFelhasznalasiSzerzodes()) AdojarulekAlap = SzerzoiDij(AdojarulekAlap);
            if (KulfoldiSZOCHOMentes()) AdojarulekAlap = 0;
            return AdojarulekAlap;
        }

        protected override decimal NyugdijjarulekAlap()
        {
            decimal AdojarulekAlap = base.NyugdijjarulekAlap();
            if (VanEFelhasznalasiSzerzodes()) AdojarulekAlap = SzerzoiDij(AdojarulekAlap);
            if (KulfoldiSZOCHOMentes()) AdojarulekAlap = 0;
            return AdojarulekAlap;
        }

        protected override decimal TbJarulekAlap(decimal minimumAlap = 0, bool hasznalKulfoldiJarulekalapot = true)
        {
            // The base value is rounded before the share is taken, and the base is always asked
            // with hasznalKulfoldiJarulekalapot true. No foreign-exemption zeroing is done here.
            decimal AdojarulekAlap = base.TbJarulekAlap(minimumAlap, true).Kerekit();
            if (VanEFelhasznalasiSzerzodes()) AdojarulekAlap = SzerzoiDij(AdojarulekAlap);
            return AdojarulekAlap;
        }

        /// <summary>
        /// Acts only for a dividend-type first row with a negative payable amount, cutting the
        /// individual contribution so that payable rises toward zero. Example: payable -3000 with
        /// contribution 10000 leaves a contribution of 7000 and payable 0. Payable -15000 gives a
        /// contribution of 0 and payable -5000.
        /// </summary>
        private void SzochoMaganszemelyKorrigalas()
        {
            SZEJUT szamfejt = szDB.SZEJUT.FirstOrDefault();
            if (szamfejt == null) return;
            if (!szamfejt.OsztalekTipus) return;

            if (szDB.KifizetedoOsszeg < 0)
            {
                decimal KifizetetOsszeg = (szDB.KifizetedoOsszeg ?? 0) + szDB.SzochjMaganszemelyOsszeg;
                szDB.SzochjMaganszemelyOsszeg = Math.Min(KifizetetOsszeg, szDB.SzochjMaganszemelyOsszeg).HaNegativLegyenNulla();
                szDB.SzochjMaganszemelyAlap = (szDB.SzochjMaganszemelyOsszeg / Allando.SzochjMaganszemelyAdokulcsSzazalek(honap) * 100).Kerekit();
                szDB.KifizetedoOsszeg = KifizetetOsszeg - szDB.SzochjMaganszemelyOsszeg;
            }
        }

        /// <summary>
        /// Returns false without calculating when ModositottakEAzAdatok reports a change; otherwise
        /// it saves first and returns true at the end. The steps must keep their order, because
        /// later ones read szDB fields written by earlier ones.
        /// </summary>
        public override bool Szamol()
        {
            szDB.EKHOMunkaadoOsszegIdeiglenes = 0;
            NapokOrakReszletek.Clear();
            if (ModositottakEAzAdatok(szDB)) return false;
            Adatbazis.DB.SaveDB(true, true, false);

            szDB.RegiTbjSzerint = RegiTbJSzerint;
            // KIFNAP defaults to the current settlement date only when it is unset.
            szDB.KIFNAP = szDB.KIFNAP ?? Globalis.AktualisSzamfejtesiDatum;

            //EKHO számításhoz legördítés
            foreach (var item in szDB.SZEJUT)
            {
                item.EKHOsJovedelem = 0;
                item.EKHOEGTOsszeg = 0;
                item.EKHONyugdijasOssszeg = 0;
                item.EKHOSZJAMaganszemelyOszeg = 0;
                item.EKHOTbJarulekMaganszemelyOsszeg = 0;
                item.EKHOMunkaadoOsszeg = 0;
                item.EKHOTbJarulekMaganszemelyOsszeg = 0;
            }

            // Skipped rows keep the zero EKHO values set by the reset above. Other rows get their
            // amounts computed, and EKHO5 rows also get the EKHO split of their tax base, with
            // each part rounded.
            foreach (var szamfejt in szDB.SZEJUT)
            {
                if (szamfejt.LevonhatoEUR > 0)
                    continue;

                if (szamfejt.EGYEBJUT != null)//Ha nem forint, akkor majd frissítésnél fogjuk kiírni!
                    if (szamfejt.EGYEBJUT.EUROradij > 0)
                        continue;

                szamfejt.EKHOsJovedelem = 0;

                EgyebJuttatasKiszamitas(szamfejt);
                if (szamfejt.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5)
                {
                    decimal ekhoJuvedelem;
                    decimal ekhoTao;
                    decimal ekhoNyugdijasTao;
                    decimal ekhoSzjaMaganSzemely;
                    decimal ekhoMunkaadoSzemely;
                    decimal ekhoTbMaganSzemely;

                    EKHOSzamfejtes(false, szamfejt.KeziAdoAlap ?? szamfejt.AdoAlap, out ekhoJuvedelem, out ekhoTao, out ekhoNyugdijasTao, out ekhoSzjaMaganSzemely, out ekhoMunkaadoSzemely, out ekhoTbMaganSzemely);
                    szamfejt.EKHOsJovedelem = ekhoJuvedelem.Kerekit();
                    szamfejt.EKHOEGTOsszeg = ekhoTao.Kerekit();
                    szamfejt.EKHONyugdijasOssszeg = ekhoNyugdijasTao.Kerekit();
                    szamfejt.EKHOSZJAMaganszemelyOszeg = ekhoSzjaMaganSzemely.Kerekit();
                    szamfejt.EKHOMunkaadoOsszeg = ekhoMunkaadoSzemely.Kerekit();
                    szamfejt.EKHOTbJarulekMaganszemelyOsszeg = ekhoTbMaganSzemely.Kerekit();
                }
            }

            // The per-row results are saved before the totals are taken.
            Adatbazis.DB.SaveDB(true, true, false);

            EgyebJuttatasokDija(out decimal EgyebJuttatasokDijaszerkv, out decimal EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles,
                        out decimal egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres, out decimal EgyebJuttatasokDijaNemAdoAlap,
                        out decimal EgyebJuttatasokDijaKifizetendobenMegj, out decimal EgyebJuttatasokDijaAnyak4GyerErv);

            szDB.EgyebJuttatasokDijaAdoAlap = EgyebJuttatasokDijaszerkv.Kerekit();
            szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles = EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles.Kerekit();
            szDB.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres = egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres.Kerekit();
            szDB.EgyebJuttatasokDijaNemAdoAlap = EgyebJuttatasokDijaNemAdoAlap.Kerekit();
            szDB.EgyebJuttatasokDijaKifizetendobenMegj = EgyebJuttatasokDijaKifizetendobenMegj.Kerekit();
            szDB.EgyebJuttatasokDijaAnyak4GyerErv = EgyebJuttatasokDijaAnyak4GyerErv.Kerekit();

            // This first, preliminary deduction pass (true) runs against gross pay, so that
            // LevonasokDijaAdoAlap is stored before the allowances and the pooled base are
            // calculated.
            LevonasokSzamitasa(true, OsszesBruttoBer());
            LevonasokDija(out decimal LevonasokDijaAdoAlap, out decimal LevonasokDijanemAdoAlap);
            szDB.LevonasokDijaAdoAlap = LevonasokDijaAdoAlap.Kerekit();
            // Each allowance is computed on what the earlier ones left. Example: a base of 500000
            // with allowances of 100000 and 150000 and no exempt foreign amount gives a pooled
            // base of 250000, floored at zero below.
            szDB.Anya4GyermekSZJAKedvOsszeg = Anyak4GyermekSZJAKedvezmeny(OsszevontAdoalapEredeti());
            szDB.FiatalKedvezmenySZJAKedvOsszeg = FiatalSZJAKedvezmeny(OsszevontAdoalapEredeti() - szDB.Anya4GyermekSZJAKedvOsszeg);

            decimal? KulfoldonDolgozikAdokotelesOsszeg;
            decimal? KulfoldonDolgozikAdomentesOsszeg;
            KulfoldiMunkaSZJAKevezmeny(OsszevontAdoalapEredeti() - szDB.Anya4GyermekSZJAKedvOsszeg - szDB.FiatalKedvezmenySZJAKedvOsszeg,
                out KulfoldonDolgozikAdokotelesOsszeg, out KulfoldonDolgozikAdomentesOsszeg);
            szDB.KulfoldonDolgozikAdomentesOsszeg = KulfoldonDolgozikAdomentesOsszeg.KerekitNull();
            szDB.KulfoldonDolgozikAdokotelesOsszeg = KulfoldonDolgozikAdokotelesOsszeg.KerekitNull();

            var OsszevontAdoAlap = OsszevontAdoalapEredeti() - szDB.Anya4GyermekSZJAKedvOsszeg - szDB.FiatalKedvezmenySZJAKedvOsszeg - (szDB.KulfoldonDolgozikAdomentesOsszeg ?? 0);
            if (OsszevontAdoAlap < 0) OsszevontAdoAlap = 0;
            szDB.OsszevontAdoAlap = OsszevontAdoAlap.Kerekit();

            // The threshold waiver gates only the three old-rule bases and the new TB base. The
            // new-rule pension base is not gated.
            bool KellJarulekot = KellJarulekotFizetni();

            if (RegiTbJSzerint)
            {
                szDB.TermEgeszsegBiztJarulekAlap = KellJarulekot ? TermEgeszsegBiztJarulekAlap().Kerekit() : 0;
                szDB.TermEgeszsegBiztJarulekOsszeg = TermEgeszsegBiztositasiJarulek(szDB.TermEgeszsegBiztJarulekAlap).Kerekit();

                szDB.PenzbeliEgeszsegBiztJarulekAlap = KellJarulekot ? PenzEgeszsegBiztJarulekAlap().Kerekit() : 0;
                szDB.PenzbeliEgeszsegBiztJarulekOsszeg = PenzbeliEgeszsegBiztositasiJarulek(szDB.PenzbeliEgeszsegBiztJarulekAlap).Kerekit();

                szDB.NyugdijJarulekAlap = KellJarulekot ? NyugdijjarulekAlap().Kerekit() : 0;
                szDB.NyugdijjJarulekOsszeg = Szamfejtes.Nyugdijjarulek(szDB.NyugdijJarulekAlap).Kerekit();
            }
            else
            {
                szDB.TermEgeszsegBiztJarulekAlap = 0;
                szDB.TermEgeszsegBiztJarulekOsszeg = 0;
                szDB.PenzbeliEgeszsegBiztJarulekAlap = 0;
                szDB.PenzbeliEgeszsegBiztJarulekOsszeg = 0;
                szDB.MunkaeroPiaciJarulekAlap = 0;
                szDB.MunkaeroPiaciJarulekOsszeg = 0;
                
                szDB.NyugdijJarulekAlap = NyugdijjarulekAlapUjTbj().Kerekit();
                szDB.NyugdijjJarulekOsszeg = NyugdijjarulekUjTbj(szDB.NyugdijJarulekAlap).Kerekit();

                szDB.TbJarulekAlapFelszDij = FelszolgalasiDijTbJarulekAlap();
                szDB.TbJarulekOsszegFelszDij = FelszolgalasiDijTbJarulekOsszeg(szDB.TbJarulekAlapFelszDij);

                szDB.TbJarulekAlap = KellJarulekot ? TbJarulekAlap(0, true).Kerekit() : 0;
                szDB.TbJarulekOsszeg = TbJarulek(szDB.TbJarulekAlap).Kerekit();
                // A zero TB base also clears the service-fee base and amount.
                if (szDB.TbJarulekAlap == 0)
                {
                    szDB.TbJarulekAlapFelszDij = szDB.TbJarulekOsszegFelszDij = 0;
                }
            }

            szDB.SzemelyiKedvErteke = SzemleyiAdoalapKedvezmeny(out decimal SzemelyiKedvIgenybeNemVettErteke).Kerekit();
            szDB.SzemelyiKedvIgenybeNemVettErteke = SzemelyiKedvIgenybeNemVettErteke.Kerekit();
            var HazasKedvezmenyErteke = ElsoHazasokKedvezmenye(out var HazasKedvIgenybeNemVettErteke).Kerekit();
            szDB.HazasKedvezmenyErteke = HazasKedvezmenyErteke.Kerekit();
            szDB.HazasKedvIgenybeNemVettErteke = HazasKedvIgenybeNemVettErteke.Kerekit();

            if (RegiTbJSzerint)
            {
                var EltartottKedvezmenyErteke = EltartottKedv(out var EltartottKedvIgenybeNemVettErteke).Kerekit();
                szDB.EltartottKedvezmenyErteke = EltartottKedvezmenyErteke.Kerekit();
                szDB.EltartottKedvIgenybeNemVettErteke = EltartottKedvIgenybeNemVettErteke.Kerekit();
            }
            else
            {
                szDB.EltartottKedvezmenyErteke = CsaladiKedvezmeny().Kerekit();
            }

            // The SZJA base is not floored here, so large allowances can make it negative before
            // SZJA is applied.
            szDB.SZJAAlap = OsszevontAdoAlap - szDB.SzemelyiKedvErteke - szDB.HazasKedvezmenyErteke - szDB.EltartottKedvezmenyErteke;

            if (szDB.FejlesztoFoglalkoztatas == true)
                szDB.SZJAAlap = 0;

            szDB.SZJAMerteke = SZJA(szDB.SZJAAlap).Kerekit();

            // With the NemN payment mode, SZJA and every allowance value are cleared after they
            // have been calculated.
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
                szDB.Anya4GyermekSZJAKedvOsszeg = 0;
                szDB.FiatalKedvezmenySZJAKedvOsszeg = 0;
            }

            // TB benefit contributions are computed before the payable amount, which adds them.
            decimal TbEllatasokJarulekai = TBEllatasokJarulekaiTipusonkent();
            szDB.SzochjMaganszemelyOsszeg = SzochjMaganszemely(out decimal SzochjMaganszemelyAlap).Kerekit();
            szDB.SzochjMaganszemelyAlap = SzochjMaganszemelyAlap.Kerekit();

            szDB.SzocHoOsszeg = SzocialisHozzajarulasAdo(out decimal SzocHoAdoAlap, out decimal SzocHoBruttoAdoAlap,
                    out decimal SzocHoKedvezmeny, out decimal SzocHoAdoAlapMinJarNelkul).Kerekit();
            szDB.SzocHoAdoAlap = SzocHoAdoAlap.Kerekit();
            szDB.SzocHoKedvezmeny = SzocHoKedvezmeny.Kerekit();
            szDB.SzocHoAdoAlapMinJarNelkul = SzocHoAdoAlapMinJarNelkul.Kerekit();

            decimal SZJAMunkaltatoBerenKivuli = 0;
            decimal SzochjMunkaltatoBerenKivuliOsszeg = 0;
            decimal KIVAMunkaltatoBerenKivuliOsszeg = 0;
            decimal SZJAMunkaltatoNemBerenKivuli = 0;
            decimal SzochjMunkaltatoNEMBerenKivuliOsszeg = 0;
            decimal KIVAMunkaltatoNEMBerenKivuliOsszeg = 0;
            decimal SzochjBerenKivuliAlap = 0;
            decimal SzochjNEMBerenKivuliAlap = 0;
            NemPenzbeliJutJarulek(out SZJAMunkaltatoBerenKivuli, out SzochjMunkaltatoBerenKivuliOsszeg,
                out KIVAMunkaltatoBerenKivuliOsszeg, out SzochjBerenKivuliAlap, out SZJAMunkaltatoNemBerenKivuli,
                out SzochjMunkaltatoNEMBerenKivuliOsszeg, out KIVAMunkaltatoNEMBerenKivuliOsszeg, out SzochjNEMBerenKivuliAlap);

            szDB.SZJAMunkaltatoBerenKivuli = SZJAMunkaltatoBerenKivuli.Kerekit();
            szDB.SzochjMunkaltatoBerenKivuliOsszeg = SzochjMunkaltatoBerenKivuliOsszeg.Kerekit();
            szDB.KIVAMunkaltatoBerenKivuliOsszeg = KIVAMunkaltatoBerenKivuliOsszeg.Kerekit();
            szDB.SZJAMunkaltatoNemBerenKivuli = SZJAMunkaltatoNemBerenKivuli.Kerekit();
            szDB.SzochjMunkaltatoNEMBerenKivuliOsszeg = SzochjMunkaltatoNEMBerenKivuliOsszeg.Kerekit();
            szDB.KIVAMunkaltatoNEMBerenKivuliOsszeg = KIVAMunkaltatoNEMBerenKivuliOsszeg.Kerekit();
            szDB.SzochjBerenKivuliAlap = SzochjBerenKivuliAlap;
            szDB.SzochjNEMBerenKivuliAlap = SzochjNEMBerenKivuliAlap;

            // Payable equals gross plus TB benefits, minus the charges on the individual and minus
            // the individual social contribution. The SZJA adjustments follow below.
            szDB.KifizetedoOsszeg = OsszesBruttoBer() + TbEllatasokJarulekai - MaganszemelytTerheloJarulekok() - szDB.SzochjMaganszemelyOsszeg;

            NemOsszevonando(out decimal NemOsszevonandoAdoalap, out decimal NemOsszevonandoSZJA, out decimal OsztalekElolegOsszeg, out decimal NemOsszevonandoOsztalekElolegSZJA,
                out decimal BevittOsztalekElolegAdoja, out decimal NemOsszevonandoOsztalekOsszeg, out decimal NemOsszevonandoOsztalekSZJA);

            szDB.NemOsszevonandoAdoalap = NemOsszevonandoAdoalap.Kerekit();
            szDB.NemOsszevonandoSZJA_ = NemOsszevonandoSZJA.Kerekit();
            szDB.NemOsszevonandoOsztalekElolegOsszeg = OsztalekElolegOsszeg.Kerekit();
            szDB.NemOsszevonandoOsztalekElolegSZJA = NemOsszevonandoOsztalekElolegSZJA.Kerekit();
            szDB.EgyebOsztalekElolegAdoja = BevittOsztalekElolegAdoja.Kerekit();
            szDB.NemOsszevonandoOsztalekOsszeg = NemOsszevonandoOsztalekOsszeg.Kerekit();
            szDB.NemOsszevonandoOsztalekSZJA = NemOsszevonandoOsztalekSZJA.Kerekit();

            Osszevonando(out decimal SzochjMunkaltatoOsszevonandoOsszeg, out decimal SzochjMunkaltatoOsszevonandoAlap);
            szDB.SzochjMunkaltatoOsszevonandoAlap = SzochjMunkaltatoOsszevonandoAlap;
            szDB.SzochjMunkaltatoOsszevonandoOsszeg = SzochjMunkaltatoOsszevonandoOsszeg.Kerekit();

            // When a not-deductible code is set, SZJAMerteke is added back to payable, and both
            // SZJA amounts move into SZJALenemvonhatoOsszeg and are then zeroed. Otherwise only
            // the separate SZJA is subtracted. Both branches add the entered advance tax and
            // subtract EgyebOsztalekElolegAlapja.
            if (szDB.SZJALenemvonhatoKod.NotNullOrEmpty())
            {
                szDB.KifizetedoOsszeg = szDB.KifizetedoOsszeg + szDB.SZJAMerteke + szDB.EgyebOsztalekElolegAdoja - szDB.EgyebOsztalekElolegAlapja;
                szDB.SZJALenemvonhatoOsszeg = szDB.SZJAMerteke + szDB.NemOsszevonandoSZJA_;
                szDB.SZJAMerteke = szDB.NemOsszevonandoSZJA_ = 0;
            }
            else
            {
                szDB.KifizetedoOsszeg = szDB.KifizetedoOsszeg - szDB.NemOsszevonandoSZJA_ + szDB.EgyebOsztalekElolegAdoja - szDB.EgyebOsztalekElolegAlapja;
                szDB.SZJALenemvonhatoOsszeg = 0;
            }

            // The payable amount before deductions is kept as the limit for the final deduction
            // pass.
            KifizetendoLevonasElott = szDB.KifizetedoOsszeg;

            LevonasokSzamitasa(false, OsszesBruttoBer(), OsszesBruttoBer() - MaganszemelytTerheloJarulekok() - szDB.SzochjMaganszemelyOsszeg - szDB.NemOsszevonandoSZJA_, KifizetendoLevonasElott);

            LevonasokDija(out LevonasokDijaAdoAlap, out LevonasokDijanemAdoAlap);
            szDB.LevonasokDijaNemAdoAlap = LevonasokDijanemAdoAlap.Kerekit();
            // Payable is reduced by both the non-taxable and taxable deduction amounts.
            szDB.KifizetedoOsszeg = (szDB.KifizetedoOsszeg - szDB.LevonasokDijaNemAdoAlap - szDB.LevonasokDijaAdoAlap).KerekitNull();

            // Must run after payable is final, since it reads a negative payable amount.
            SzochoMaganszemelyKorrigalas();

            // KIVA uses the bases stored above; under the new TBJ rules the health-insurance base
            // passed here is zero.
            szDB.KIVAAdoOsszeg = KIVASzemelyes(out decimal? KIVAAlap, out _, szDB.NyugdijJarulekAlap, szDB.TermEgeszsegBiztJarulekAlap, szDB.TbJarulekAlap).KerekitNull();
            szDB.KIVAAlap = KIVAAlap.KerekitNull();

            // Deductions are distributed last, once every amount is fixed.
            LevonasSzetosztas();

            return true;
        }
    }
}
