/*
 * Computes every stored figure of one calculation record, `szDB`, and rounds each result with
 * `Kerekit`/`KerekitNull` before storing it. The constructor prepares the record in one of two
 * ways. When `MODDATE` is null it copies data, folds in the advance and copies new data. Otherwise
 * it reloads the period bounds and the calendars. `Szamol` then runs the steps in a fixed order:
 * hours and absences, base and supplement amounts, other benefits (`SZEJUT`), a first deductions
 * pass, EKHO totals, allowances and tax bases, contributions under the old or new regime, the
 * payable amount, a second deductions pass and final distribution. Later steps read the `szDB`
 * fields that earlier steps wrote, so reordering changes results.
 */
using System.Linq;
using static Ber.Adatbazis;
using ClassExtensions;

namespace Ber
{
    public partial class SzamfejtesAlkalmazott : Szamfejtes
    {
        /// <summary>
        /// `BerEloleg` is written to `szDB.HOKOZI` before any copying, so the steps below can
        /// already see whether this run is an advance.
        /// </summary>
        public SzamfejtesAlkalmazott(SZAMFEJT Szamfejtes, short Honap, bool BerEloleg = false) : base(Szamfejtes, Honap)
        {
            szDB.HOKOZI = BerEloleg;
            // Registers the three calendars in a fixed order: day type, paid absence, unpaid
            // absence.
            _Naptarak = new SzamfejtesNaptar[] { NaptipusNaptar, FizetettTavolletNaptar, NemFizetettTavolletNaptar };
            // A null `MODDATE` makes the constructor build the record from source data. Otherwise
            // the stored record is kept and only its derived views are rebuilt.
            if (szDB.MODDATE == null)
            {
                // Copying must come first, because `BerelolegBedolgozasa` and
                // `UjSzamfejtesAdatokMasolasa` work on the copied data.
                SzamfejtesAdatokMasolasa(Honap, true);
                BerelolegBedolgozasa();
                UjSzamfejtesAdatokMasolasa();
            }
            else
            {
                // Period start and end are set before the calendars are copied, and the calendars
                // are copied before the absence calendars are refreshed with -1.
                SzamfejtesKezdetEsVegMeghatarozasa();
                NaptarMasolasa();
                NaptarFrissit(SzamfejtesNaptar.FizetettTavollet, -1);
                NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet, -1);
            }
        }

        /// <summary>
        /// Returns false as soon as `ModositottakEAzAdatok` reports true, before any save or
        /// computation. Otherwise it runs every step below and returns true.
        /// </summary>
        public override bool Szamol()
        {
            SZAMFEJT ok = szDB;
            // Clears the temporary EKHO employer amount at the start of every run, including runs
            // that end early with false.
            ok.EKHOMunkaadoOsszegIdeiglenes = 0;
            // Cleared so that repeated runs start with an empty set of day and hour details.
            NapokOrakReszletek.Clear();
            if (ModositottakEAzAdatok(szDB))
            {
                return false;
            }
            // First save, done before any figure is derived from the record.
            DB.SaveDB(true, true, false);
            szDB.RegiTbjSzerint = RegiTbJSzerint;
            // An existing payment day is kept; only a null `KIFNAP` is filled from
            // `KifizetesNapja`.
            szDB.KIFNAP = szDB.KIFNAP ?? KifizetesNapja();
            szDB.NemFizTavolletNapokSzama = NemFizetettTavolletNapokSzama();
            szDB.NemFizTavOrakAmiMunkanapSzemelyesNaptarban = NemFizetettTavolletOrakSzamaAmiMunkanapSzemelyesNaptarban;
            szDB.FizTavolletNapokSzama = FizetettTavolletNapokSzama();

            FizetettTavolletOsszegekSzamitasa();
            // a fizetett távollétek órái: összesen, ebből a fizetett ünnepé és a keresőképtelenségé (betegszabadság, keresőképtelenség munkaszüneti napon)
            var fizetettTavolletek = szDB.SZTAVOL.Where(t => t.FIZETETT == true).ToList();
            // Each paid absence row contributes `KeziOrakSzama` when set, else `OrakSzama`; rows
            // where both are null are skipped by `Sum`. Example: rows (manual 4, auto 8) and
            // (null, 6) give 4 + 6 = 10.
            szDB.FizetettTavolletOrakSzama = fizetettTavolletek.Sum(t => t.KeziOrakSzama ?? t.OrakSzama) ?? 0;
            // Same per-row rule, limited to rows whose `TAVOKAZ` is `FizetettUnnepAzon`.
            szDB.FizUnnOra = fizetettTavolletek.Where(t => t.TAVOKAZ == Allando.FizetettUnnepAzon).Sum(t => t.KeziOrakSzama ?? t.OrakSzama) ?? 0;
            // Same per-row rule, limited to rows whose `TAVOKAZ` is `BetegszabadsagAzon` or
            // `KeresokeptelenMSzNaponAzon`.
            szDB.FizKereseptelenTavolOra = fizetettTavolletek.Where(t => t.TAVOKAZ == Allando.BetegszabadsagAzon || t.TAVOKAZ == Allando.KeresokeptelenMSzNaponAzon).Sum(t => t.KeziOrakSzama ?? t.OrakSzama) ?? 0;

            FizetettTavolletOsszesites(out decimal fizTavolletBere, out decimal betegsegiEllatasDija);

            szDB.FizTavolletBere = fizTavolletBere.Kerekit().Kerekit();
            szDB.BetegSzabEllatasDija = betegsegiEllatasDija.Kerekit();
            // Stored only for records with a positive `OraBer`; for all others it is reset to 0 so
            // no value from an earlier run survives.
            if (szDB.OraBer > 0)
            {
                szDB.FelmentesiIdoreEsoUnnepnapOrakOraberesnek = FelmentesiIdoreEsoUnnepnapokOrai;
            }
            else
            {
                szDB.FelmentesiIdoreEsoUnnepnapOrakOraberesnek = 0;
            }

            szDB.OsszesLehetsegesSzabadsag = KivehetoSzabadsagJogviszonybol();
            szDB.LedolgozottNapokSzama = LedolgozottNapokSzama(true);

            szDB.LedolgozottOrakSzama = LedolgozottOrakSzama();
            // Hours are clamped, so a negative result from `LedolgozottOrakSzama` is stored as 0.
            szDB.LedolgozottOrakSzama = szDB.LedolgozottOrakSzama.HaNegativLegyenNulla();

            // The base is computed over `SzamfejtesKezdet`..`SzamfejtesVeg` and rounded; the out
            // difference is stored separately. The clamp to 0 comes after rounding.
            szDB.AlapBer = LedolgozottIdoBere(out decimal? elteroBeosztasKulonbozet, true, szDB.SzamfejtesKezdet, szDB.SzamfejtesVeg).Kerekit();
            szDB.ElteroBeosztasKulonbozet = elteroBeosztasKulonbozet.KerekitNull();
            szDB.AlapBer = szDB.AlapBer.HaNegativLegyenNulla();
            szDB.TeljesitmenyBer = TeljesitmenyBere().Kerekit();
            // Every supplement row gets a freshly computed `Osszeg`, except rows in
            // `OrazberSzorzo4` mode, which keep their stored amount.
            foreach (SZBERPOT szberpot in szDB.SZBERPOT)
            {
                if (szberpot.SzamitasoMod != Allando.BerpotlekSzamitasModja.OrazberSzorzo4)
                    szberpot.Osszeg = BerpotlekOsszegKiszamitas(szberpot);
            }

            // Runs after the supplement loop, so any reading of the `SZBERPOT` amounts sees the
            // refreshed values.
            szDB.BerpotlekokBere = BerpotlekokBere().Kerekit();
            szDB.OsszesBer = OsszesBer().Kerekit();
            // Six variants of the same total; the first flag is always true and the other four
            // select different subsets. The second flag is set in two calls, the third in two, the
            // fourth in one and the fifth in two.
            szDB.NemRendszeresJovedelemDija = NemRendszeresJovedelem(true, false, false, false, false);
            szDB.NemRendszeresJovedelemDijaNyugdijJarKoteles = NemRendszeresJovedelem(true, true, false, false, false);
            szDB.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom = NemRendszeresJovedelem(true, true, true, false, false);
            szDB.NemRendszereJovedelemDijaAnyak4GyerErv = NemRendszeresJovedelem(true, false, false, true, false);
            szDB.NemRendszeresJovedelemDijaTbJarKoteles = NemRendszeresJovedelem(true, false, false, false, true);
            szDB.NemRendszeresJovedelemDijaTbJarKotelesJutalom = NemRendszeresJovedelem(true, false, true, false, true);

            // Resets the EKHO fields on every item first, so items skipped by the next loop end
            // with zeros rather than values from an earlier run.
            foreach (var ej in szDB.SZEJUT)
            {
                ej.EKHOsJovedelem = 0;
                ej.EKHOEGTOsszeg = 0;
                ej.EKHONyugdijasOssszeg = 0;
                ej.EKHOSZJAMaganszemelyOszeg = 0;
                ej.EKHOTbJarulekMaganszemelyOsszeg = 0;
                ej.EKHOMunkaadoOsszeg = 0;
                ej.EKHOTbJarulekMaganszemelyOsszeg = 0;
            }

            foreach (var ej in szDB.SZEJUT)
            {
                // Items with a positive `LevonhatoEUR` or a positive `EUROradij` on their
                // `EGYEBJUT` are skipped entirely; their `OSSZEG` is left as stored.
                if (ej.LevonhatoEUR > 0 || (ej.EGYEBJUT != null && ej.EGYEBJUT.EUROradij > 0))
                {
                    continue;
                }
                ej.EKHOsJovedelem = 0;
                // A null `JogviszonyOsszeg` is treated as 0 when the amount is computed.
                ej.OSSZEG = EgyebuttatasOsszegKiszamitasa(ej.OsszegSzamitasiMod, ej.JogviszonyOsszeg ?? 0).Kerekit();
                EgyebJuttatasKiszamitas(ej);
                // Only `Ekho5` items get a per-item EKHO split. The base is `KeziAdoAlap` when
                // set, else `AdoAlap`, and the first argument is false here, unlike the
                // record-level call below.
                if (ej.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Ekho5)
                {
                    EKHOSzamfejtes(false, ej.KeziAdoAlap ?? ej.AdoAlap,
                           out decimal eKHOsJovedelem
                         , out decimal eKHOEGTOsszeg
                         , out decimal eKHONyugdijasOssszeg
                         , out decimal eKHOSZJAMaganszemelyOszeg
                         , out decimal eKHOMunkaadoOsszeg
                         , out decimal eKHOTbJarulekMaganszemelyOsszeg);

                    ej.EKHOsJovedelem = eKHOsJovedelem.Kerekit();
                    ej.EKHOEGTOsszeg = eKHOEGTOsszeg.Kerekit();
                    ej.EKHONyugdijasOssszeg = eKHONyugdijasOssszeg.Kerekit();
                    ej.EKHOSZJAMaganszemelyOszeg = eKHOSZJAMaganszemelyOszeg.Kerekit();
                    ej.EKHOMunkaadoOsszeg = eKHOMunkaadoOsszeg.Kerekit();
                    ej.EKHOTbJarulekMaganszemelyOsszeg = eKHOTbJarulekMaganszemelyOsszeg.Kerekit();
                }
            }
            // Second save, after the per-item amounts are written and before they are aggregated
            // into record totals.
            DB.SaveDB(true, true, false);
            EgyebJuttatasokDija(out decimal egyebJuttatasokDijaAdoAlap,
                                out decimal egyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles,
                                out decimal egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres,
                                out decimal egyebJuttatasokDijaNemAdoAlap,
                                out decimal egyebJuttatasokDijaKifizetendobenMegj,
                                out decimal egyebJuttatasokDijaAnyak4GyerErv);
            szDB.EgyebJuttatasokDijaAdoAlap = egyebJuttatasokDijaAdoAlap.Kerekit();
            szDB.EgyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles = egyebJuttatasokDijaAdoAlapEgyeniJarulekKoteles.Kerekit();
            szDB.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres = egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres.Kerekit();
            szDB.EgyebJuttatasokDijaNemAdoAlap = egyebJuttatasokDijaNemAdoAlap.Kerekit();
            szDB.EgyebJuttatasokDijaKifizetendobenMegj = egyebJuttatasokDijaKifizetendobenMegj.Kerekit();
            szDB.EgyebJuttatasokDijaAnyak4GyerErv = egyebJuttatasokDijaAnyak4GyerErv.Kerekit();
            // First deductions pass, given only the gross total. Only the taxable part is kept
            // here; the exempt part is taken from the second pass.
            LevonasokSzamitasa(true, OsszesBruttoBer(), null, null);
            LevonasokDija(out decimal levonasokDijaAdoAlap, out decimal levonasokDijaAlanyiMentesseget);
            szDB.LevonasokDijaAdoAlap = levonasokDijaAdoAlap.Kerekit();
            // Record-level EKHO split, with the first argument true, over the sum of EKHO income.
            EKHOSzamfejtes(true, OsszesEKHOsJovedelem(),
                      out decimal eKHOsJovedelem01
                    , out decimal eKHOEGTOsszeg01
                    , out decimal eKHONyugdijasOssszeg01
                    , out decimal eKHOSZJAMaganszemelyOszeg01
                    , out decimal e4KHOMunkaadoOsszeg01
                    , out decimal eKHOTbJarulekMaganszemelyOsszeg01);
            szDB.EKHOsJovedelem = eKHOsJovedelem01.Kerekit();
            szDB.EKHOEGTOsszeg = eKHOEGTOsszeg01.Kerekit();
            szDB.EKHONyugdijasOssszeg = eKHONyugdijasOssszeg01.Kerekit();
            szDB.EKHOSZJAMaganszemelyOszeg = eKHOSZJAMaganszemelyOszeg01.Kerekit();
            szDB.EKHOMunkaadoOsszeg = e4KHOMunkaadoOsszeg01.Kerekit();
            szDB.EKHOTbJarulekMaganszemelyOsszeg = eKHOTbJarulekMaganszemelyOsszeg01.Kerekit();

            // A manually set amount, flagged by `SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi`, is
            // kept and not recomputed.
            if (szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJAKezi != true)
            {
                szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJA = SzakkepzesiSzerzAdomentesOsszegSZJA(OsszevontAdoalapEredeti()).Kerekit();
            }
            szDB.HallgatoiMunkSzerzAdomentesOsszegSZJA = HallgatoiMunkSzerzAdomentesOsszegSZJA(OsszevontAdoalapEredeti()).Kerekit();
            szDB.OsztondijasAdomentesOsszeg = OsztondijasKevezmeny(OsszevontAdoalapEredeti()).Kerekit();
            // Each allowance is computed on the original base minus the allowances fixed before
            // it, so the order of these calls determines the result.
            szDB.Anya4GyermekSZJAKedvOsszeg = Anyak4GyermekSZJAKedvezmeny(
                                            OsszevontAdoalapEredeti() -
                                            szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJA -
                                            szDB.HallgatoiMunkSzerzAdomentesOsszegSZJA -
                                            szDB.OsztondijasAdomentesOsszeg);
            // Example: original base 500000, with vocational, student and scholarship amounts 0
            // and the allowance above at 100000, gives `FiatalSZJAKedvezmeny` a base of 400000.
            szDB.FiatalKedvezmenySZJAKedvOsszeg = FiatalSZJAKedvezmeny(
                                            OsszevontAdoalapEredeti() -
                                            szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJA -
                                            szDB.HallgatoiMunkSzerzAdomentesOsszegSZJA -
                                            szDB.Anya4GyermekSZJAKedvOsszeg -
                                            szDB.OsztondijasAdomentesOsszeg);

            // The base here subtracts `Anya4GyermekSZJAKedvOsszeg`,
            // `FiatalKedvezmenySZJAKedvOsszeg` and `OsztondijasAdomentesOsszeg` only; the two out
            // values are stored rounded and may be null.
            KulfoldiMunkaSZJAKevezmeny(OsszevontAdoalapEredeti() -
                                            szDB.Anya4GyermekSZJAKedvOsszeg -
                                            szDB.FiatalKedvezmenySZJAKedvOsszeg -
                                            szDB.OsztondijasAdomentesOsszeg, out decimal? kulfoldiMunkaAdoKoteles, out decimal? kulfoldiMunkaAdomentes);
            szDB.KulfoldonDolgozikAdomentesOsszeg = kulfoldiMunkaAdomentes.KerekitNull();
            szDB.KulfoldonDolgozikAdokotelesOsszeg = kulfoldiMunkaAdoKoteles.KerekitNull();

            // The combined base subtracts every allowance and exemption; a null foreign exempt
            // amount counts as 0.
            decimal osszevontAdoAlap = (OsszevontAdoalapEredeti() -
                                            szDB.Anya4GyermekSZJAKedvOsszeg -
                                            szDB.FiatalKedvezmenySZJAKedvOsszeg -
                                            szDB.OsztondijasAdomentesOsszeg -
                                            (szDB.KulfoldonDolgozikAdomentesOsszeg ?? 0) -
                                            szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJA -
                                            szDB.HallgatoiMunkSzerzAdomentesOsszegSZJA);
            // Clamped. Example: base 300000 minus allowances of 350000 gives -50000, which is
            // stored as 0.
            if (osszevontAdoAlap < 0)
            {
                osszevontAdoAlap = 0;
            }
            szDB.OsszevontAdoAlap = osszevontAdoAlap.Kerekit();
            szDB.KulfoldonDolgozikJarulekAlap = KulfoldiMunkaEsetenJarulekAlap().Kerekit();
            // Old regime: three separate contribution bases and amounts. The new regime below uses
            // a single `TbJarulekAlap` instead.
            if (RegiTbJSzerint == true)
            {
                szDB.TermEgeszsegBiztJarulekAlap = TermEgeszsegBiztJarulekAlap().Kerekit();
                szDB.TermEgeszsegBiztJarulekOsszeg = TermEgeszsegBiztositasiJarulek(szDB.TermEgeszsegBiztJarulekAlap).Kerekit();
                szDB.PenzbeliEgeszsegBiztJarulekAlap = PenzEgeszsegBiztJarulekAlap().Kerekit();
                szDB.PenzbeliEgeszsegBiztJarulekOsszeg = PenzbeliEgeszsegBiztositasiJarulek(szDB.PenzbeliEgeszsegBiztJarulekAlap).Kerekit();
                szDB.NyugdijJarulekAlap = NyugdijjarulekAlap().Kerekit();
                szDB.NyugdijjJarulekOsszeg = Nyugdijjarulek(szDB.NyugdijJarulekAlap).Kerekit();
            }
            else
            {
                // In the new regime the old-regime fields are zeroed, so values from an earlier
                // old-regime run do not remain.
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
                szDB.TbJarulekAlap = TbJarulekAlap(0, true).Kerekit();
                szDB.TbJarulekOsszeg = TbJarulek(szDB.TbJarulekAlap).Kerekit();
                // When the base comes out as 0, the service-charge base and amount are zeroed as
                // well, regardless of what was computed just above.
                if (szDB.TbJarulekAlap == 0)
                {
                    szDB.TbJarulekOsszegFelszDij = szDB.TbJarulekAlapFelszDij = 0;
                }
                // Reads `CegetTerheloTbJarulekAlap` as it already stands on `szDB`; this method
                // does not assign it.
                szDB.CegetTerheloTbJarulekOsszeg = TbJarulek(szDB.CegetTerheloTbJarulekAlap).Kerekit();
                // Overwrites, in the new regime, the value stored from `NemRendszeresJovedelem`
                // earlier in this run.
                szDB.NemRendszeresJovedelemDijaTbJarKotelesJutalom = EKHOKorrigalasTbJarulekKtelesJutalom();
            }
            szDB.SzemelyiKedvErteke = SzemleyiAdoalapKedvezmeny(out decimal szemelyiKedvIgenybeNemVettErtek).Kerekit();
            szDB.SzemelyiKedvIgenybeNemVettErteke = szemelyiKedvIgenybeNemVettErtek.Kerekit();
            decimal hazasKedvezmenyErteke = ElsoHazasokKedvezmenye(out decimal hazasKedvIgenybeNemVettErteke).Kerekit();
            szDB.HazasKedvezmenyErteke = hazasKedvezmenyErteke.Kerekit();
            szDB.HazasKedvIgenybeNemVettErteke = hazasKedvIgenybeNemVettErteke.Kerekit();
            // Old regime stores both the used and the unused part of the dependant allowance. The
            // new regime stores only `CsaladiKedvezmeny`.
            if (RegiTbJSzerint == true)
            {
                decimal eltartottKedvezmenyErteke = EltartottKedv(out decimal eltartottKedvIgenybeNemVettErteke).Kerekit();
                szDB.EltartottKedvezmenyErteke = eltartottKedvezmenyErteke.Kerekit();
                szDB.EltartottKedvIgenybeNemVettErteke = eltartottKedvIgenybeNemVettErteke.Kerekit();
            }
            else
            {
                szDB.EltartottKedvezmenyErteke = CsaladiKedvezmeny().Kerekit();
            }
            if (szDB.SzakmunkasTanuloAdomentesOsszegSZJAKezi != true)
            {
                // Uses the clamped, unrounded local base minus the taxable other-benefit total; a
                // manually flagged amount is kept instead.
                szDB.SzakmunkasTanuloAdomentesOsszegSZJA = SzakmunkasTanuloAdomentesOsszeg(osszevontAdoAlap - szDB.EgyebJuttatasokDijaAdoAlap).Kerekit();
            }
            // Example: base 400000, personal allowance 50000, others 0, gives 350000.
            szDB.SZJAAlap = szDB.OsszevontAdoAlap -
                            szDB.SzemelyiKedvErteke -
                            szDB.HazasKedvezmenyErteke -
                            szDB.EltartottKedvezmenyErteke -
                            szDB.SzakmunkasTanuloAdomentesOsszegSZJA;
            // For `FejlesztoFoglalkoztatas` records the tax base is forced to 0 before the tax is
            // computed.
            if (szDB.FejlesztoFoglalkoztatas == true)
            {
                szDB.SZJAAlap = 0;
            }
            // Tax and the two `Szochj` apprentice figures are computed from `SZJAAlap` before the
            // `NemN` reset below, which leaves the two `Szochj` figures untouched.
            szDB.SZJAMerteke = SZJA(szDB.SZJAAlap).Kerekit();
            szDB.SzochjMunkaltatoSzakmunkasTanuloAlap = SzochjMunkaltatoSzakmunkasTanuloAlap(szDB.SZJAAlap).Kerekit();
            szDB.SzochjMunkaltatoSzakmunkasTanuloOsszeg = SzochjMunkaltatoSzakmunkasTanulo(szDB.SzochjMunkaltatoSzakmunkasTanuloAlap).Kerekit();
            // With `NemN`, the income-tax base, the tax and every allowance field are zeroed after
            // computation. The foreign-work amounts and the contribution figures keep their
            // values.
            if (szDB.SZJAElolegLevonasModja == Allando.SZJAFizetesModja.NemN)
            {
                szDB.SZJAAlap = 0;
                szDB.SZJAMerteke = 0;
                szDB.OsszevontAdoAlap = 0;
                szDB.HazasKedvezmenyErteke = 0;
                szDB.HazasKedvIgenybeNemVettErteke = 0;
                szDB.EltartottKedvezmenyErteke = 0;
                szDB.EltartottKedvIgenybeNemVettErteke = 0;
                szDB.SzakmunkasTanuloAdomentesOsszegSZJA = 0;
                szDB.HallgatoiMunkSzerzAdomentesOsszegSZJA = 0;
                szDB.SzakkepzesiSzerzodesAdomentesOsszegSZJA = 0;
                szDB.SzemelyiKedvErteke = 0;
                szDB.SzemelyiKedvIgenybeNemVettErteke = 0;
                szDB.OsztondijasAdomentesOsszeg = 0;
                szDB.Anya4GyermekSZJAKedvOsszeg = 0;
                szDB.FiatalKedvezmenySZJAKedvOsszeg = 0;
            }
            // This result is added into the payable amount further down.
            decimal allInnenIn1 = TBEllatasokJarulekaiTipusonkent();
            if (RegiTbJSzerint == true)
            {
                // The old-regime labour-market contribution is computed only now, after the tax
                // section, while the new regime zeroed it above.
                szDB.MunkaeroPiaciJarulekAlap = MunkaeropiaciJarulekAlap().Kerekit();
                szDB.MunkaeroPiaciJarulekOsszeg = MunkaeroPiaciJarulek(szDB.MunkaeroPiaciJarulekAlap).Kerekit();
            }
            szDB.SzochjMaganszemelyOsszeg = 0;
            // One call yields the amount plus four out values: base, gross base, allowance and
            // base without minimum contribution.
            szDB.SzocHoOsszeg = SzocialisHozzajarulasAdo(out decimal innentolIn1, out decimal innentolIn2, out decimal innentolIn3, out decimal innentolIn4).Kerekit();
            szDB.SzocHoAdoAlap = innentolIn1.Kerekit();
            szDB.SzocHoAdoBruttoAlap = innentolIn2.Kerekit();
            szDB.SzocHoKedvezmeny = innentolIn3.Kerekit();
            szDB.SzocHoAdoAlapMinJarNelkul = innentolIn4.Kerekit();
            // With `BenzinkutKedvErvenyesit`, the computed amount and its allowance are copied to
            // separate fields and the main amount is set to 0.
            if (szDB.BenzinkutKedvErvenyesit == true)
            {
                szDB.BenzinkutSzocHoKedvezmeny = szDB.SzocHoKedvezmeny;
                szDB.BenzinkutSzocHoOsszeg = szDB.SzocHoOsszeg;
                szDB.SzocHoOsszeg = 0;
            }
            // Nullable results; `KerekitNull` is used so null bases stay null.
            szDB.TBJA56BiztFoglJarulekAlap = TBJ56ABiztFogljarulekAlap().KerekitNull();
            szDB.TBJA56BiztFoglJarulekOsszeg = TBJ56ABiztKotJogvJarulek(szDB.TBJA56BiztFoglJarulekAlap).KerekitNull();
            szDB.INTCegetTerheloTbJarulekOsszeg = TBJ56ABiztKotJogvJarulek(szDB.INTCegetTerheloTbJarulekAlap).KerekitNull();
            NemPenzbeliJutJarulek(out decimal SZJAMunkaltatoBerenKivuli,
                               out decimal SzochjMunkaltatoBerenKivuliOsszeg,
                               out decimal KIVAMunkaltatoBerenKivuliOsszeg,
                               out decimal SzochjBerenKivuliAlap,
                               out decimal SZJAMunkaltatoNemBerenKivuli,
                               out decimal SzochjMunkaltatoNEMBerenKivuliOsszeg,
                               out decimal KIVAMunkaltatoNEMBerenKivuliOsszeg,
                               out decimal SzochjNEMBerenKivuliAlap);
            szDB.SZJAMunkaltatoBerenKivuli = SZJAMunkaltatoBerenKivuli.Kerekit();
            szDB.SzochjMunkaltatoBerenKivuliOsszeg = SzochjMunkaltatoBerenKivuliOsszeg.Kerekit();
            szDB.KIVAMunkaltatoBerenKivuliOsszeg = KIVAMunkaltatoBerenKivuliOsszeg.Kerekit();
            szDB.SZJAMunkaltatoNemBerenKivuli = SZJAMunkaltatoNemBerenKivuli.Kerekit();
            szDB.SzochjMunkaltatoNEMBerenKivuliOsszeg = SzochjMunkaltatoNEMBerenKivuliOsszeg.Kerekit();
            szDB.KIVAMunkaltatoNEMBerenKivuliOsszeg = KIVAMunkaltatoNEMBerenKivuliOsszeg.Kerekit();
            szDB.SzochjBerenKivuliAlap = SzochjBerenKivuliAlap;
            szDB.SzochjNEMBerenKivuliAlap = SzochjNEMBerenKivuliAlap;
            szDB.KifizetedoOsszeg = OsszesBruttoBer() + allInnenIn1 - MaganszemelytTerheloJarulekok();
            if (!RegiTbJSzerint)
            {
                szDB.KifizetedoOsszeg += szDB.CegetTerheloTbJarulekOsszeg;
                szDB.KifizetedoOsszeg += szDB.INTCegetTerheloTbJarulekOsszeg ?? 0;
            }
            // Kept so the second deductions pass can limit deductions by the amount payable before
            // any deduction.
            KifizetendoLevonasElott = szDB.KifizetedoOsszeg;
            // Second pass, which gets the gross total, gross minus personal contributions plus the
            // employer-charged amount, and the pre-deduction payable amount.
            LevonasokSzamitasa(false, OsszesBruttoBer(),
                OsszesBruttoBer() - MaganszemelytTerheloJarulekok() + szDB.CegetTerheloTbJarulekOsszeg, KifizetendoLevonasElott);
            // Reuses the local `levonasokDijaAdoAlap`, but `szDB.LevonasokDijaAdoAlap` still holds
            // the first-pass value, and that stored value is what is subtracted next.
            LevonasokDija(out levonasokDijaAdoAlap, out decimal levonasokDijaAlanyiMentesseget1);
            szDB.LevonasokDijaNemAdoAlap = levonasokDijaAlanyiMentesseget1.Kerekit();
            // Example: 336000 payable, with 20000 exempt and 5000 taxable deductions, gives
            // 311000.
            szDB.KifizetedoOsszeg = (szDB.KifizetedoOsszeg - szDB.LevonasokDijaNemAdoAlap - szDB.LevonasokDijaAdoAlap).KerekitNull();
            // Computed from the pension, health and new single contribution bases stored above;
            // the allowance out value is not stored.
            szDB.KIVAAdoOsszeg = KIVASzemelyes(out decimal? szKIVAAlap, out decimal? szKIVAKedv, szDB.NyugdijJarulekAlap, szDB.TermEgeszsegBiztJarulekAlap, szDB.TbJarulekAlap).KerekitNull();
            szDB.KIVAAlap = szKIVAAlap.KerekitNull();
            // Each value is moved to its separate field only when it is not null, and the main
            // field is then set to 0.
            if (szDB.BenzinkutKedvErvenyesit == true)
            {
                if (szDB.KIVAAlap != null)
                {
                    szDB.BenzinkutKIVAAlap = szDB.KIVAAlap;
                    szDB.KIVAAlap = 0;
                }
                if (szDB.KIVAAdoOsszeg != null)
                {
                    szDB.BenzinkutKIVAAdoOsszeg = szDB.KIVAAdoOsszeg;
                    szDB.KIVAAdoOsszeg = 0;
                }
            }
            // Recomputes the entitlement on `JOGVISZONY` from its own leave fields and its entry
            // and exit dates, every time the calculation runs.
            szDB.JOGVISZONY.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(szDB.JOGVISZONY, szDB.JOGVISZONY.ALAPSZAB, szDB.JOGVISZONY.SZABGYER, szDB.JOGVISZONY.SzabadsagEgyebAranyositando, szDB.JOGVISZONY.SZABELEV, szDB.JOGVISZONY.SZABEGY, szDB.JOGVISZONY.BELEPES, szDB.JOGVISZONY.KILEPES);
            // Distribution runs last, after deductions and the payable amount are final.
            LevonasSzetosztas();

            Szetoszt08hoz();

            return true;
        }
    }
}
