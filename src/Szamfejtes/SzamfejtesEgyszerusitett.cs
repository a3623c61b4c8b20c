/*
 * Computes one month's payroll for a simplified-employment record held in szDB. It replaces parts
 * of the base employee calculation with its own rules: hours come from a day count, base pay is
 * either hourly or monthly, and a public levy is charged per day. Szamol drives the run. It stops
 * early when Szamfejtes reports modified data. Otherwise it saves, then writes absences, pay,
 * supplements, non-regular income, other benefits, tax base, levy and deductions into szDB in that
 * order. UjSzamfejtesAdatokMasolasa seeds a new record from its JOGVISZONY, and
 * FoglModbolEgyszFoglJellegKod maps employment-mode codes to simplified-employment codes.
 */
using static Ber.Adatbazis;
using static Ber.Allando;
using ClassExtensions;
using System;
using System.Windows.Forms;

namespace Ber
{
    public class SzamfejtesEgyszerusitett : SzamfejtesAlkalmazott
    {//egyszerusitett foglalkoztatas
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public SzamfejtesEgyszerusitett(SZAMFEJT Szamfejtes, Int16 Honap)
            : base(Szamfejtes, Honap, false)
        {

        }

        /// <summary>
        /// Copies the cost centre only when the company uses cost centres, then copies each
        /// deduction of the employment into a new SZLEVON row and saves once at the end.
        /// </summary>
        protected override void UjSzamfejtesAdatokMasolasa()
        {
            if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
            {
                szDB.KoltsegHely = szDB.JOGVISZONY.KTGHELY;
            }

            foreach (JOGLEVON jl in szDB.JOGVISZONY.JOGLEVON)
            {
                // The row joins the record's collection first, and MasolLevonasJog2Szamf then
                // fills it through ref.
                SZLEVON szl = new SZLEVON();
                szDB.SZLEVON.Add(szl);
                Szamfejtes.MasolLevonasJog2Szamf(jl, ref szl, true);
            }

            Adatbazis.DB.SaveDB(true, true);
        }


        /// <summary>
        /// Ignores mindigSzamol and the date range, and always sets the difference output to null.
        /// A nonzero hourly rate wins: with OraBer 1500 and no manual hours, 40 computed hours give
        /// 60000. With OraBer 0, the full HaviBer is returned whatever the days worked.
        /// </summary>
        protected override decimal LedolgozottIdoBere(out decimal? elteroBeosztasKulonbozet, bool mindigSzamol, DateTime kezdet, DateTime veg)
        {
            elteroBeosztasKulonbozet = null;

            if (szDB.OraBer != 0)
            {
                // Manually entered hours, when present, override the computed hours.
                return (szDB.KeziLedolgozottOrakSzama ?? szDB.LedolgozottOrakSzama) * szDB.OraBer;
            }
            else
            {
                return szDB.HaviBer;
            }
        }

        /// <summary>
        /// Returns a per-day amount times manual or computed days. The per-day amount is chosen by
        /// employment mode and by whether the employment began on or before a fixed cutoff date.
        /// NettoBer is not read. Modes outside the three groups keep alap at 0, so the levy is 0.
        /// </summary>
        private decimal EgyszerusitettKozteher(decimal NettoBer)
        {
            decimal alap = 0;
            if (szDB.MasikTagallambanBiztositott == true) //ha mas tagalamban pig, akkor nem fizet kozteher
            {
                return alap;
            }
            if (szDB.JOGVISZONY.BELEPES <= new DateTime(2022, 6, 30))
            {
                if (szDB.FOGMOD == Allando.FoglalkoztatasModja.MezogazdIdeny7 || szDB.FOGMOD == Allando.FoglalkoztatasModja.TurisztIdeny8)
                {
                    alap = 500m;
                }
                else if (szDB.FOGMOD == Allando.FoglalkoztatasModja.Alkalmi6)
                {
                    alap = 1000;
                }
                else if (szDB.FOGMOD == Allando.FoglalkoztatasModja.FilmipariStatiszta9)
                {
                    alap = 4000;
                }
            }
            else
            {
                if (szDB.FOGMOD == Allando.FoglalkoztatasModja.MezogazdIdeny7 || szDB.FOGMOD == Allando.FoglalkoztatasModja.TurisztIdeny8)
                {
                    alap = 1000;
                }
                else if (szDB.FOGMOD == Allando.FoglalkoztatasModja.Alkalmi6)
                {
                    alap = 2000;
                }
                else if (szDB.FOGMOD == Allando.FoglalkoztatasModja.FilmipariStatiszta9)
                {
                    alap = 6000;
                }
            }
            // Example: casual work starting after the cutoff with 3 days gives 2000 × 3 = 6000.
            // The same days with a start before the cutoff give 1000 × 3 = 3000.
            return alap * (szDB.KeziLedolgozottNapokSzama ?? szDB.LedolgozottNapokSzama);
        }

        /// <summary>
        /// Unless mindigSzamol is true, a manual day count wins and is truncated to int.
        /// </summary>
        protected override decimal LedolgozottNapokSzama(bool mindigSzamol = false)
        {
            if (!mindigSzamol)
            {
                if (szDB.KeziLedolgozottNapokSzama != null) return (int)(szDB.KeziLedolgozottNapokSzama ?? 0);
            }
            int SzamfejtesNapokSzama = 0;

            // Counts days inclusively: a range from the 1st to the 10th gives 9 + 1 = 10.
            // Fractions of a day in TotalDays are dropped by the int cast.
            SzamfejtesNapokSzama = (int)(SzamfejtesVeg - SzamfejtesKezdet).TotalDays + 1;
            // A range ending two or more days before its start would go negative, so it is clamped
            // to 0.
            if (SzamfejtesNapokSzama < 0) SzamfejtesNapokSzama = 0;
            return SzamfejtesNapokSzama;

        }

        /// <summary>
        /// Assumes a five-day week: HETIMIDO 40 over 10 days gives 40 / 5 × 10 = 80 hours. The
        /// manual day count is used when it exists.
        /// </summary>
        protected override Decimal LedolgozottOrakSzama()
        {
            return (szDB.HETIMIDO / (5)) * LedolgozottNapokSzama(false);
        }

        /// <summary>
        /// Static variant that needs no record. It always counts the calendar range, never manual
        /// days, and does not clamp a reversed range.
        /// </summary>
        public static Decimal LedolgozottOrakSzamaEgyszeru(decimal HETIMIDO, DateTime SzamfejtesKezdet, DateTime SzamfejtesVeg)
        {
            decimal SzamfejtesNapokSzama = (decimal?)(SzamfejtesVeg - SzamfejtesKezdet).TotalDays + 1 ?? 0;

            return (HETIMIDO / 5) * SzamfejtesNapokSzama;
        }

        /// <summary>
        /// Defaults to the current payroll date. When the employment has a leaving date whose month
        /// equals honap, the leaving date is used; only the month is compared.
        /// </summary>
        protected virtual DateTime KifizetesNapja()
        {
            DateTime megfelelo = Globalis.AktualisSzamfejtesiDatum;
            if (szDB.JOGVISZONY.KILEPES != null)
            {
                if (szDB.JOGVISZONY.KILEPES.Value.Month == honap)
                {
                    megfelelo = szDB.JOGVISZONY.KILEPES.Value;
                }
            }
            return megfelelo;
        }

        public override bool Szamol()
        {
            NapokOrakReszletek.Clear();

            // Nothing is computed when the data was modified, and false is returned. True is
            // returned only after the full run.
            if (Szamfejtes.ModositottakEAzAdatok(szDB))
            {
                return false;
            }
            DB.SaveDB(true, true);
            szDB.RegiTbjSzerint = RegiTbJSzerint;

            // An existing payment date is kept; only a missing one is filled in.
            szDB.KIFNAP = szDB.KIFNAP ?? KifizetesNapja();

            #region tavollet
            szDB.NemFizTavolletNapokSzama = NemFizetettTavolletNapokSzama();
            szDB.NemFizTavOrakAmiMunkanapSzemelyesNaptarban = NemFizetettTavolletOrakSzamaAmiMunkanapSzemelyesNaptarban;
            szDB.FizTavolletNapokSzama = FizetettTavolletNapokSzama();
            FizetettTavolletOsszegekSzamitasa();
            FizetettTavolletOsszesites(out decimal fizetettTavolletOsszegSzamitott, out decimal betegSzabdijSzamitott);
            szDB.FizTavolletBere = fizetettTavolletOsszegSzamitott.Kerekit();
            szDB.BetegSzabEllatasDija = betegSzabdijSzamitott.Kerekit();

            #endregion
            #region BER

            #region beresek
            // Passing true forces the calendar count, so this field holds computed days even when
            // a manual count exists. LedolgozottOrakSzama still prefers the manual value.
            szDB.LedolgozottNapokSzama = LedolgozottNapokSzama(true);

            szDB.LedolgozottOrakSzama = LedolgozottOrakSzama();

            szDB.AlapBer = LedolgozottIdoBere(out decimal? elteroBeosztasKulonbozet, false, szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg).Kerekit();

            decimal teljesitmenyBer = TeljesitmenyBere().Kerekit();
            szDB.TeljesitmenyBer = teljesitmenyBer;

            #endregion
            #region berpotlek

            // Supplements computed as an hourly-wage multiplier keep their stored amount. Every
            // other supplement is recalculated before the total is summed.
            foreach (SZBERPOT order in szDB.SZBERPOT)
            {
                if (order.SzamitasoMod != Allando.BerpotlekSzamitasModja.OrazberSzorzo4)
                {
                    order.Osszeg = (BerpotlekOsszegKiszamitas(order));
                }
            }
            szDB.BerpotlekokBere = BerpotlekokBere().Kerekit();
            #endregion
            #region osszesitetts
            szDB.OsszesBer = OsszesBer().Kerekit();
            // Each flag combination stores a differently filtered total of non-regular income.
            szDB.NemRendszeresJovedelemDija = NemRendszeresJovedelem(true, false, false, false, false);
            szDB.NemRendszeresJovedelemDijaNyugdijJarKoteles = NemRendszeresJovedelem(true, true, false, false, false);
            szDB.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom = NemRendszeresJovedelem(true, true, true, false, false);
            szDB.NemRendszereJovedelemDijaAnyak4GyerErv = NemRendszeresJovedelem(true, false, false, true, false);
            szDB.NemRendszeresJovedelemDijaTbJarKoteles = NemRendszeresJovedelem(true, false, false, false, true);
            szDB.NemRendszeresJovedelemDijaTbJarKotelesJutalom = NemRendszeresJovedelem(true, false, true, false, true);
            #endregion
            #endregion
            #region EGYEBJUT
            // Zeroes all EKHO amounts first, so benefits skipped by the next loop end with zeros
            // rather than figures from an earlier run.
            foreach (SZEJUT szej in szDB.SZEJUT)
            {
                szej.EKHOsJovedelem = 0;
                szej.EKHOEGTOsszeg = 0;
                szej.EKHONyugdijasOssszeg = 0;
                szej.EKHOSZJAMaganszemelyOszeg = 0;
                szej.EKHOTbJarulekMaganszemelyOsszeg = 0;
                szej.EKHOMunkaadoOsszeg = 0;
                szej.EKHOTbJarulekMaganszemelyOsszeg = 0;
            }
            foreach (SZEJUT szej in szDB.SZEJUT)
            {

                // Benefits with a positive deductible EUR value, or a positive EUR hourly rate on
                // their EGYEBJUT, are left untouched. The rest get an amount from their
                // calculation mode and employment amount, with 0 used when that amount is missing.
                if (!(szej.LevonhatoEUR > 0) && !(szej.EGYEBJUT != null && (szej.EGYEBJUT.EUROradij ?? 0) > 0))
                {
                    szej.EKHOsJovedelem = 0;
                    szej.OSSZEG = EgyebuttatasOsszegKiszamitasa(szej.OsszegSzamitasiMod, szej.JogviszonyOsszeg ?? 0);
                    EgyebJuttatasKiszamitas(szej);

                }
            }
            // Saves the recalculated benefit rows before their totals are summed.
            DB.SaveDB(true, true);


            EgyebJuttatasokDija(out decimal EgyebjuttatEka, out decimal EgyebjuttatEkaEtfk
                , out decimal EgyebjuttatEkaEtfkNemRend, out decimal EgyebjuttatNemAdoAlap, out decimal EgyebjuttatKifizetendo, out decimal EgyebjuttatAnyak4GyerErv);
            szDB.EgyebJuttatasokDijaAdoAlap = EgyebjuttatEka.Kerekit();
            szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles = EgyebjuttatEkaEtfk.Kerekit();
            szDB.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres = EgyebjuttatEkaEtfkNemRend.Kerekit();
            szDB.EgyebJuttatasokDijaNemAdoAlap = EgyebjuttatNemAdoAlap.Kerekit();
            szDB.EgyebJuttatasokDijaKifizetendobenMegj = EgyebjuttatKifizetendo.Kerekit();
            szDB.EgyebJuttatasokDijaAnyak4GyerErv = EgyebjuttatAnyak4GyerErv.Kerekit();


            decimal OssevontAdoalap = OsszevontAdoalapEredeti();
            OssevontAdoalap.HaNegativLegyenNulla();
            szDB.OsszevontAdoAlap = OssevontAdoalap.Kerekit();
            #endregion
            #region LEVONAS
            szDB.KifizetedoOsszeg = OsszesBruttoBer();
            KifizetendoLevonasElott = szDB.KifizetedoOsszeg;

            // Computed once the gross payable amount is known. The argument passed here is not
            // read by the levy method.
            szDB.EgyszerusitettKozteher = EgyszerusitettKozteher(szDB.KifizetedoOsszeg ?? 0).Kerekit();


            // The private-person argument is gross pay minus the contributions charged to the
            // employee.
            LevonasokSzamitasa(false, OsszesBruttoBer(), maganszemelytTerhelo: OsszesBruttoBer() - MaganszemelytTerheloJarulekok(), kifizNetto: KifizetendoLevonasElott);
            LevonasokDija(out decimal leadalap, out decimal leLevonasNemAdoAlap);

            szDB.LevonasokDijaNemAdoAlap = leLevonasNemAdoAlap.Kerekit();
            // Net payable is the gross amount minus non-tax-base deductions minus tax-base
            // deductions, then rounded with null kept as null.
            szDB.KifizetedoOsszeg = (szDB.KifizetedoOsszeg - szDB.LevonasokDijaNemAdoAlap) - szDB.LevonasokDijaAdoAlap;
            szDB.KifizetedoOsszeg = szDB.KifizetedoOsszeg.KerekitNull();
            NemPenzbeliJutJarulek(out decimal pszja, out decimal pszoch, out decimal pkiva, out decimal szocalap,
                out decimal jszja, out decimal jszoch, out decimal jkiva, out decimal szockalap);
            szDB.SZJAMunkaltatoBerenKivuli = pszja.Kerekit();
            szDB.SzochjMunkaltatoBerenKivuliOsszeg = pszoch.Kerekit();
            szDB.KIVAMunkaltatoBerenKivuliOsszeg = pkiva.Kerekit();
            szDB.SZJAMunkaltatoNemBerenKivuli = jszja.Kerekit();
            szDB.SzochjMunkaltatoNEMBerenKivuliOsszeg = jszoch.Kerekit();
            szDB.KIVAMunkaltatoNEMBerenKivuliOsszeg = jkiva.Kerekit();
            szDB.SzochjBerenKivuliAlap = szocalap;
            szDB.SzochjNEMBerenKivuliAlap = szockalap;

            //szabadsag szamitasa
            JOGVISZONY valt = szDB.JOGVISZONY;
            // Stores the prorated leave entitlement on the employment record itself, not on the
            // payroll row.
            szDB.JOGVISZONY.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(valt, valt.ALAPSZAB, valt.SZABGYER, valt.SzabadsagEgyebAranyositando, valt.SZABELEV
            , valt.SZABEGY, valt.BELEPES, valt.KILEPES);

            #endregion

            // Splits the deductions as the last step, after every amount above is stored.
            LevonasSzetosztas();

            return true;
        }

        /// <summary>
        /// Any unmatched code, including null, yields an empty string.
        /// </summary>
        public static string FoglModbolEgyszFoglJellegKod(string jelleg)
        {
            if (jelleg == Allando.FoglalkoztatasModja.MezogazdIdeny7)
            {
                return Allando.EgyszFoglKodja.MezogazdIdeny3;
            }
            else if (jelleg == Allando.FoglalkoztatasModja.TurisztIdeny8)
            {
                return Allando.EgyszFoglKodja.TurisztIdeny5;
            }
            else if (jelleg == Allando.FoglalkoztatasModja.Alkalmi6)
            {
                return Allando.EgyszFoglKodja.Alkalmi6;
            }
            else if (jelleg == Allando.FoglalkoztatasModja.FilmipariStatiszta9)
            {
                return Allando.EgyszFoglKodja.FilmipariStatiszta7;
            }
            else
            {
                return "";
            }
        }
    }
}
