/*
 * Fills per-person form pages from one SZAMFEJT record. Each page is keyed by a page code and a
 * relationship sequence number, and every amount is scaled by arany for one date slice through
 * AranytSzamol. Lap08M_9UjTbj_Ismetlodo writes the "0902" contribution page. Except when
 * FejlesztoFoglalkoztatas is set, it then hands the same sequence number to Lap08M_902UjTbj, which
 * writes the "0901" page only when some benefit total is nonzero. Lap08M_10 and Lap08M_11 walk the
 * slices from Osszefuz08Munkaido and give each slice its own page number. Later steps re-read
 * fields written earlier, so the order of assignments matters, and two company-level totals on
 * ceges grow with +=.
 */
using System;
using System.Linq;
using ClassExtensions;
using System.Data;

namespace Ber
{
    partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// The incoming jogviszonySzama is ignored and replaced by the first free "0902" page
        /// number. felmentesIdoszak is only passed on to KorriglatSzamitas.
        /// </summary>
        private void Lap08M_9UjTbj_Ismetlodo(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, DateTime kezdet, DateTime veg, decimal arany, bool felmentesIdoszak)
        {
            jogviszonySzama = ElsoSzabadOldal(szem, "0902", 1);
            // KorriglatSzamitas reads JogviszonySorszam as the upper bound of the earlier pages it
            // sums, so it must be set before any field is written.
            szem.JogviszonySorszam = jogviszonySzama;

            decimal ellatasokÖsszeg;

            // FejlesztoFoglalkoztatas records get only a "0901" page and return early, so neither
            // the "0902" page nor Lap08M_902UjTbj runs for them.
            if (sz.FejlesztoFoglalkoztatas == true)
            {
                MLapFejlec("0901", sz, szem);
                szem["biztositas_tol_fejlec0901"].Value = datumforma(kezdet);
                szem["biztositas_ig_fejlec0901"].Value = datumforma(veg);
                szem["nyugdijkod0901"].Value = sz.AlkMinNyugdijKod ?? "0";
                szem["alk_minosege_azonosito0901"].Value = AlkalmazasMinosegeKod(sz);
                szem["jogviszony_tol_rovid_fejlec0901"].Value = JogviszonyTolRovidFejelc(sz);
                szem["jogviszony_sorszam0901"].Value = jogviszonySzama.ToString("D3");

                szem["csalad_jarkedv_igenybevetele_0901"].Value = "N";
                szem["GYET_aplasidij_osszeg"].ValueD_Ures = AranytSzamol(sz.OsszevontAdoAlap, arany);
                // 10% of the pension base, proportioned and then rounded; for example, a base of
                // 200000 gives 20000 before proportioning.
                szem["ellatas_nyugjar_osszeg"].ValueD_Ures = AranytSzamol(sz.NyugdijJarulekAlap * 10 / 100, arany).Kerekit();
                // The payable amount equals the computed one because the family discount flag was
                // set to "N" just above.
                szem["ellatas_fizetendo_nyugjar_osszeg"].ValueD = szem["ellatas_nyugjar_osszeg"].ValueD;
                return;
            }

            else
            {
                // Egyeb5 records that have any SZTBEL entry with absence code "3" skip the "0902"
                // page and get only the "0901" page.
                if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 && sz.SZTBEL.Any(tb => tb.KapcsolodoTavolletKod == "3"))
                {
                    this.Lap08M_902UjTbj(sz, szem, ceges, jogviszonySzama, kezdet, veg, arany);
                    return;
                }

                this.MLapFejlec("0902", sz, szem);
                szem["biztositas_tol_fejlec_0902"].Value = this.datumforma(kezdet);
                szem["biztositas_ig_fejlec_0902"].Value = this.datumforma(veg);
                szem["nyugdijkod_0902"].Value = (sz.AlkMinNyugdijKod ?? "0");
                szem["alk_minosege_azonosito_0902"].Value = this.AlkalmazasMinosegeKod(sz);
                szem["jogviszony_tol_rovid_fejlec_0902"].Value = JogviszonyTolRovidFejelc(sz);
                szem["jogviszony_sorszam_0902"].Value = jogviszonySzama.ToString("D3");

                // Base left for the family contribution discount is the unused family SZJA
                // discount plus the three allowance values, less the consolidated tax base. For
                // example, allowances of 300000 and a tax base of 220000 leave 80000.
                ellatasokÖsszeg = sz.CsaladiKedvSZJAIgenybeNemVett + sz.EltartottKedvezmenyErteke + sz.HazasKedvezmenyErteke + sz.SzemelyiKedvErteke - sz.OsszevontAdoAlap;
                // When no family discount was taken from either the pension or the TB
                // contribution, the base is forced to zero, which also forces the flag below to
                // "N".
                if (sz.CsaladiKedvNyugdijjarOsszeg + sz.CsaladiKedvTbJarulekOsszeg == 0)
                {
                    ellatasokÖsszeg = 0;
                }

                if (sz.CsaladiKedvJarulekokbol && ellatasokÖsszeg > 0)
                {
                    szem["csalad_jarkedv_igenybevetele_0902"].Value = "I";
                }
                else
                {
                    szem["csalad_jarkedv_igenybevetele_0902"].Value = "N";
                }

                // On this path only the ceget TB fields are filled, and the company total at the
                // end of the else branch is not updated.
                if (this.vallalat.TBj56ATipus == Allando.Tbj56A.Munkavallalokent2)
                {
                    // Pension codes other than "0", "4", "5" and "11" put the whole base into the
                    // nyugellatmanyban_reszes field. Those four codes split it into the base
                    // without the TB-liable bonus and the bonus itself. The same split recurs
                    // below.
                    if (sz.AlkMinNyugdijKod != "0" && sz.AlkMinNyugdijKod != "4"
                                                && sz.AlkMinNyugdijKod != "5" && sz.AlkMinNyugdijKod != "11")
                    {
                        szem["nyugellatmanyban_reszes_tb_jar_alap_ceget_0902"].ValueD = AranytSzamol(sz.TBJA56BiztFoglJarulekAlap ?? 0, arany);
                    }
                    else
                    {
                        szem["tbj_alap_ceget_0902"].ValueD = AranytSzamol((sz.TBJA56BiztFoglJarulekAlap ?? 0) - sz.NemRendszeresJovedelemDijaTbJarKotelesJutalom, arany);
                        szem["tbj_koteles_jutalom_ceget_0902"].ValueD_Ures = AranytSzamol(sz.NemRendszeresJovedelemDijaTbJarKotelesJutalom, arany);
                    }
                    szem["tbjarulek_osszege_ceget_0902"].ValueD = AranytSzamol(sz.TBJA56BiztFoglJarulekOsszeg ?? 0, arany);
                }
                else
                {
                    // A null EU amount leaves both EU fields untouched.
                    if (sz.EUSzolgaltatasiJarulekOsszeg != null)
                    {
                        szem["eu_szolgaltatasi_jarulek_0902"].ValueD = AranytSzamol(sz.EUSzolgaltatasiJarulekOsszeg ?? 0, arany);
                        szem["eu_szolgaltatasi_jarulek_kedv_0902"].ValueD_Ures = AranytSzamol(sz.EUSzolgaltatasiJarulekKedvezmeny ?? 0, arany);
                    }

                    // SzocSzovetkezetTagja or EgyhaziSzemely records get only the pension
                    // contribution fields, and the TB rows below are skipped.
                    if (sz.SzocSzovetkezetTagja || sz.EgyhaziSzemely) // szövetkezet vagy egyházi személy
                    {
                        if (sz.AlkMinNyugdijKod != "0" && sz.AlkMinNyugdijKod != "4"
                                                    && sz.AlkMinNyugdijKod != "5" && sz.AlkMinNyugdijKod != "11")
                        {
                            szem["nyugellatmanyban_reszes_nyugdij_jar_alap_0902"].ValueD = AranytSzamol(sz.NyugdijJarulekAlap, arany);
                        }
                        else
                        {
                            // EgyhaziSzemely keeps the whole pension base, while the other case
                            // separates the pension-liable bonus from it.
                            if (sz.EgyhaziSzemely)
                            {
                                szem["nyugdij_jar_alap_0902"].ValueD = AranytSzamol(sz.NyugdijJarulekAlap, arany);
                            }
                            else
                            {
                                szem["nyugdij_jar_alap_0902"].ValueD = AranytSzamol(sz.NyugdijJarulekAlap - sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom, arany);
                                szem["nyugdij_jar_koteles_jutalom_0902"].ValueD_Ures = AranytSzamol(sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom, arany);
                            }
                        }
                        // The family-discount pension amount is added to the pension contribution
                        // before proportioning.
                        szem["nyugdijjarulek_osszege_0902"].ValueD = AranytSzamol(sz.NyugdijjJarulekOsszeg + sz.CsaladiKedvNyugdijjarOsszeg, arany);
                    }
                    else
                    {
                        // The felsz_dij base and amount are written first because the TB base and
                        // amount below subtract them.
                        szem["felsz_dij_tbjar_alap_0902"].ValueD_Ures = AranytSzamol(sz.TbJarulekAlapFelszDij, arany);
                        szem["felsz_dij_tbjar_osszeg_0902"].ValueD_Ures = AranytSzamol(sz.TbJarulekOsszegFelszDij, arany);

                        // Tb sor

                        if (sz.AlkMinNyugdijKod != "0" && sz.AlkMinNyugdijKod != "4"
                                                      && sz.AlkMinNyugdijKod != "5" && sz.AlkMinNyugdijKod != "11")
                        {
                            // Employee part: the TB base minus its ceget part, proportioned, then
                            // minus the felsz_dij base already written.
                            szem["nyugellatmanyban_reszes_tb_jar_alap_0902"].ValueD = AranytSzamol(sz.TbJarulekAlap - sz.CegetTerheloTbJarulekAlap, arany) - szem["felsz_dij_tbjar_alap_0902"].ValueD;
                            // In the corrected case with a positive arany, the ceget part becomes
                            // the period's minimum base minus the employee part just written. For
                            // example, 300000 − 200000 gives 100000.
                            szem["nyugellatmanyban_reszes_tb_jar_alap_ceget_0902"].ValueD = KorriglatSzamitas(sz, szem, arany, "nyugellatmanyban_reszes_tb_jar_alap_ceget_0902",
                                    sz.CegetTerheloTbJarulekAlap,
                                    Allando.AlklamazottMinimumJArulekAlap(sz.IDOSZAK) - szem["nyugellatmanyban_reszes_tb_jar_alap_0902"].ValueD,
                                    felmentesIdoszak);
                        }
                        else
                        {
                            // Same as the pension-coded branch, but the TB-liable bonus is also
                            // taken out and written separately below.
                            szem["tbj_alap_0902"].ValueD = AranytSzamol(sz.TbJarulekAlap - sz.CegetTerheloTbJarulekAlap - sz.NemRendszeresJovedelemDijaTbJarKotelesJutalom, arany) - szem["felsz_dij_tbjar_alap_0902"].ValueD;
                            szem["tbj_koteles_jutalom_0902"].ValueD_Ures = AranytSzamol(sz.NemRendszeresJovedelemDijaTbJarKotelesJutalom, arany);
                            // The corrected value subtracts both the employee base and the bonus
                            // from the minimum base.
                            szem["tbj_alap_ceget_0902"].ValueD = KorriglatSzamitas(sz, szem, arany, "tbj_alap_ceget_0902",
                                sz.CegetTerheloTbJarulekAlap,
                                Allando.AlklamazottMinimumJArulekAlap(sz.IDOSZAK) - szem["tbj_alap_0902"].ValueD - szem["tbj_koteles_jutalom_0902"].ValueD,
                                felmentesIdoszak);
                        }

                        // Employee TB amount: the total less its ceget part plus the
                        // family-discount TB amount, proportioned, then less the felsz_dij amount.
                        szem["tbjarulek_osszege_0902"].ValueD = AranytSzamol(sz.TbJarulekOsszeg - sz.CegetTerheloTbJarulekOsszeg + sz.CsaladiKedvTbJarulekOsszeg, arany) - szem["felsz_dij_tbjar_osszeg_0902"].ValueD;

                        // In the corrected case this is 18.5% of the two ceget base fields, of
                        // which only one is filled on each branch above. For example, 100000 gives
                        // 18500.
                        szem["tbjarulek_osszege_ceget_0902"].ValueD = KorriglatSzamitas(sz, szem, arany, "tbjarulek_osszege_ceget_0902",
                            sz.CegetTerheloTbJarulekOsszeg,
                            (szem["tbj_alap_ceget_0902"].ValueD + szem["nyugellatmanyban_reszes_tb_jar_alap_ceget_0902"].ValueD) * 18.5m / 100,
                            felmentesIdoszak);

                        // Ha van család járulékkedvezmény
                        if (szem["csalad_jarkedv_igenybevetele_0902"].Value == "I")
                        {
                            szem["csaladi_jarkedv_alapja_0902"].ValueD = AranytSzamol(ellatasokÖsszeg, arany);
                            // The discount is 15% of the proportioned base; for example, a base of
                            // 80000 gives 12000.
                            szem["csaladi_jarkedv_osszege_0902"].ValueD = AranytSzamol(ellatasokÖsszeg * 0.15m, arany);

                            // For Tarsas1 with Ostermelo_Vallakozo1, the actual discount is capped
                            // at a rounded 18.5% of the personal fee. For example, min(12000,
                            // 9250) for a fee of 50000 gives 9250.
                            if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1 && sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                            {
                                szem["tarsas_vall_szemelyes_kozremuk_dija_0902"].ValueD_Ures = AranytSzamol(sz.OsszevontAdoAlap + sz.Anya4GyermekSZJAKedvOsszegSum + sz.FiatalKedvezmenySZJAKedvOsszegSum, arany);
                                szem["csaladi_jarkedv_tenyleges_osszeg_0902"].ValueD = Math.Min(szem["csaladi_jarkedv_osszege_0902"].ValueD, (szem["tarsas_vall_szemelyes_kozremuk_dija_0902"].ValueD * 18.5m / 100).Kerekit());
                            }
                            else
                            {
                                szem["csaladi_jarkedv_tenyleges_osszeg_0902"].ValueD = szem["csaladi_jarkedv_osszege_0902"].ValueD;
                            }

                            // This is written only when the flag is "I".
                            szem["tbjarulek_cskedv_osszeg_0902"].ValueD = AranytSzamol(sz.CsaladiKedvTbJarulekOsszeg, arany);

                        }
                        szem["tbj_befiz_osszeg_0902"].ValueD = szem["tbjarulek_osszege_0902"].ValueD + szem["felsz_dij_tbjar_osszeg_0902"].ValueD - szem["tbjarulek_cskedv_osszeg_0902"].ValueD;

                        // The combined base is skipped when the tbj_minjar_nemkellalkalmazni
                        // marker is filled, for Ostermelo_Vallakozo1 or SzakmunkasTanulo3, or for
                        // AlkMinAzonosito "41".
                        if (!szem["tbj_minjar_nemkellalkalmazni"].KiVanToltve
                            && sz.FOGJEL != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1
                            && sz.FOGJEL != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3
                            && sz.AlkMinAzonosito != "41")
                        {
                            // Sums all four employee-side base fields, although each branch fills
                            // only some of them.
                            szem["tbj_osszesitett_alap_0902"].ValueD = szem["tbj_alap_0902"].ValueD + szem["tbj_koteles_jutalom_0902"].ValueD + szem["nyugellatmanyban_reszes_tb_jar_alap_0902"].ValueD + szem["felsz_dij_tbjar_alap_0902"].ValueD;
                        }
                    }

                    // The company-level total accumulates over every page and person that passes
                    // here.
                    ceges["csaladi_jarkedv_tbjarulek_osszeg_osszesen"].ValueD_Ures += szem["tbjarulek_cskedv_osszeg_0902"].ValueD;
                }
            }

            // Runs after the "0902" page so that the "0901" page reuses the same sequence number.
            this.Lap08M_902UjTbj(sz, szem, ceges, jogviszonySzama, kezdet, veg, arany);
        }

        /// <summary>
        /// Returns either the plain proportioned ertek or, in an exemption period with nonzero
        /// arany and ertek, a corrected value. With a positive arany the corrected value is the
        /// precomputed korrigaltErtek; with a negative arany it is the remainder of ertek not yet
        /// reported on earlier pages.
        /// </summary>
        private decimal KorriglatSzamitas(SZAMFEJT sz, NyomtatvanyElemDictionary szem, decimal arany, String cimke, decimal ertek, decimal korrigaltErtek, bool felmentesIdoszak)
        {
            decimal korrigalt = 0;

            if (arany != 0 && ertek != 0 && felmentesIdoszak)
            {
                if (arany > 0)
                {
                    korrigalt = korrigaltErtek;
                }
                else
                {
                    decimal elteres = 0;

                    // Sums the rounded cimke values on pages 1 to JogviszonySorszam−1. For
                    // example, ertek 100000 with earlier pages of 30000 and 45000 returns 25000.
                    // On page 1 the loop is empty and ertek is returned whole.
                    for (int i = 1; i < szem.JogviszonySorszam; i++)
                    {
                        elteres += szem[cimke, i].ValueD.Kerekit();
                    }

                    korrigalt = ertek - elteres;
                }

                return korrigalt;
            }
            else
                return AranytSzamol(ertek, arany);
        }

        /// <summary>
        /// Totals SZTBEL benefits: pension-liable ones, plus absence codes "3" (GYED), "4" (GYES)
        /// and "13" (GYET). It writes the "0901" page only if any of these totals is nonzero.
        /// </summary>
        private void Lap08M_902UjTbj(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, DateTime kezdet, DateTime veg, decimal arany)
        {
            decimal rendKob = sz.SZTBEL.Where(tb => tb.NyugdijJarKoteles).Sum(tb => tb.ELLATAS) ?? 0;
            decimal gyed = sz.SZTBEL.Where(tb => tb.KapcsolodoTavolletKod == "3").Sum(tb => tb.ELLATAS) ?? 0;
            decimal gyes = sz.SZTBEL.Where(tb => tb.KapcsolodoTavolletKod == "4").Sum(tb => tb.ELLATAS) ?? 0;
            decimal gyet = sz.SZTBEL.Where(tb => tb.KapcsolodoTavolletKod == "13").Sum(tb => tb.ELLATAS) ?? 0;

            if (rendKob != 0 || gyet != 0 || gyes != 0 || gyed != 0)
            {
                MLapFejlec("0901", sz, szem);
                szem["biztositas_tol_fejlec0901"].Value = datumforma(kezdet);
                szem["biztositas_ig_fejlec0901"].Value = datumforma(veg);
                szem["nyugdijkod0901"].Value = sz.AlkMinNyugdijKod ?? "0";
                szem["alk_minosege_azonosito0901"].Value = AlkalmazasMinosegeKod(sz);
                szem["jogviszony_tol_rovid_fejlec0901"].Value = JogviszonyTolRovidFejelc(sz);
                szem["jogviszony_sorszam0901"].Value = jogviszonySzama.ToString("D3");

                // Each benefit field is written only for a nonzero total.
                if (gyed != 0)
                {
                    szem["GYED_osszeg"].ValueD = AranytSzamol(gyed, arany);
                }
                if (gyes != 0)
                {
                    szem["GYES_osszeg"].ValueD = AranytSzamol(gyes, arany);
                }
                if (gyet != 0)
                {
                    szem["GYET_aplasidij_osszeg"].ValueD = AranytSzamol(gyet, arany);
                }
                // Rounded both before and after proportioning; for example, 123456 gives 12345.6,
                // which is rounded first.
                szem["ellatas_nyugjar_osszeg"].ValueD = AranytSzamol((rendKob * 10 / 100).Kerekit(), arany).Kerekit();

                // Unlike the "0902" base, this one subtracts the base already used by the TB
                // family discount (amount / 0.15, rounded), so 15000 removes 100000. There is also
                // no zeroing when both discounts are zero.
                decimal ellatasokÖsszeg = sz.CsaladiKedvSZJAIgenybeNemVett - ((sz.CsaladiKedvTbJarulekOsszeg / 0.15m)).Kerekit() + sz.EltartottKedvezmenyErteke + sz.HazasKedvezmenyErteke + sz.SzemelyiKedvErteke - sz.OsszevontAdoAlap;

                if (sz.CsaladiKedvJarulekokbol && ellatasokÖsszeg > 0)
                {
                    szem["csalad_jarkedv_igenybevetele_0901"].Value = "I";
                    szem["ellatas_cskedv_osszes_alapja"].ValueD = AranytSzamol(ellatasokÖsszeg, arany);
                    szem["ellatas_cskedv_osszes_osszege"].ValueD = AranytSzamol((ellatasokÖsszeg * 0.15m).Kerekit(), arany);
                    
                    szem["ellatas_cskedv_nyugjar_osszeg"].ValueD_Ures = AranytSzamol(sz.CsaladiKedvNyugdijjarOsszeg, arany);

                    // This company total, like the TB one, grows with +=.
                    ceges["csaladi_jarkedv_nyugdij_osszeg_osszesen"].ValueD_Ures += szem["ellatas_cskedv_nyugjar_osszeg"].ValueD;
                }
                else
                {
                    szem["csalad_jarkedv_igenybevetele_0901"].Value = "N";
                }

                // With flag "N" the family pension field is not written here, so the payable
                // amount comes from whatever the field holds.
                szem["ellatas_fizetendo_nyugjar_osszeg"].ValueD = szem["ellatas_nyugjar_osszeg"].ValueD - szem["ellatas_cskedv_nyugjar_osszeg"].ValueD;

                // The payer-location field is set only for AltalanosI and is otherwise left as it
                // is.
                if (vallalat.TBKIFHELY == Allando.TBKifizetoHely.AltalanosI)
                {
                    szem["kifizetohely_0901"].Value = "1";
                }
            }
        }

        /// <summary>
        /// EgyszerusitettFoglalkoztats6 records get no page "10". The incoming jogviszonySzama is
        /// replaced by the first free page number, searching from 1.
        /// </summary>
        private void Lap08M_10(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                return;
            }

            // No page is written when the last working day falls before the payroll start.
            if (sz.UtolsoMunkanap != null && sz.UtolsoMunkanap < sz.SzamfejtesKezdet)
            {
                return;
            }

            jogviszonySzama = ElsoSzabadOldal(szem, "10", 1);

            // Only records with an EKHO-taxed part get pages, and each history slice gets the next
            // sequence number.
            if (SzamfejtesAlkalmazott.VanEKHOSzerintAdozoResz(sz))
                foreach (Segedeszkoz.OsszefuzottHistory iter in this.Osszefuz08Munkaido(sz))
                {
                    Lap08M_10_Ismetlodo(sz, szem, ceges, jogviszonySzama, iter.Kezdet, iter.Veg, iter.Arany);
                    jogviszonySzama++;
                }
        }

        private void Lap08M_10_Ismetlodo(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, DateTime kezdet, DateTime veg, decimal arany)
        {
            // JogviszonySorszam must be set before the header and fields are written for this
            // slice.
            szem.JogviszonySorszam = jogviszonySzama;

            MLapFejlec("10", sz, szem);
            szem["biztositas_tol_fejlec10"].Value = datumforma(kezdet);
            szem["biztositas_ig_fejlec10"].Value = datumforma(veg);
            szem["nyugdijkod10"].Value = sz.AlkMinNyugdijKod ?? "0";
            szem["alk_minosege_azonosito10"].Value = AlkalmazasMinosegeKod(sz);
            szem["jogviszony_tol_rovid_fejlec10"].Value = JogviszonyTolRovidFejelc(sz);
            szem["jogviszony_sorszam10"].Value = jogviszonySzama.ToString("D3");

            // A null limit counts as 60 million and maps to "1". 250 million maps to "2" and 500
            // million to "3". Any other value leaves the field unset.
            decimal ertekhatar = sz.EKHOFelsoHatara ?? 60m * 1000000;
            if (ertekhatar == 60m * 1000000)
            {
                szem["ekho_ertekhatar_10"].Value = "1";
            }
            else if (ertekhatar == 250m * 1000000)
            {
                szem["ekho_ertekhatar_10"].Value = "2";
            }
            else if (ertekhatar == 500m * 1000000)
            {
                szem["ekho_ertekhatar_10"].Value = "3";
            }

            // Each EKHO figure is the record's own value plus the sum over its SZEJUT items, then
            // proportioned.
            decimal EGTJovedelem = AranytSzamol(sz.EKHOsJovedelem + (sz.SZEJUT.Sum(s => s.EKHOsJovedelem) ?? 0), arany);
            decimal EGTOsszesen = AranytSzamol(sz.EKHOEGTOsszeg + (sz.SZEJUT.Sum(s => s.EKHOEGTOsszeg) ?? 0), arany);
            // The EGT income is reused as the income for the employer, pensioner and
            // private-person sections. Each section is written only when its own amount is
            // nonzero.
            if (EGTOsszesen != 0)
            {
                szem["EKHO_EGT_jovedelem"].ValueD = EGTJovedelem;
                szem["EKHO_EGT_osszeg"].ValueD = EGTOsszesen;
            }
            decimal munkaadoOsszesen = AranytSzamol(sz.EKHOMunkaadoOsszeg + (sz.SZEJUT.Sum(s => s.EKHOMunkaadoOsszeg) ?? 0), arany);
            if (munkaadoOsszesen != 0)
            {
                szem["EKHO_munkaado_jovedelem"].ValueD = EGTJovedelem;
                szem["EKHO_munkaado_osszeg"].ValueD = munkaadoOsszesen;
            }
            decimal nyugdijasOsszesen = AranytSzamol(sz.EKHONyugdijasOssszeg + (sz.SZEJUT.Sum(s => s.EKHONyugdijasOssszeg) ?? 0), arany);
            if (nyugdijasOsszesen != 0)
            {
                szem["EKHO_nyugdijas_jovedelem"].ValueD = EGTJovedelem;
                szem["EKHO_nyugdijas_osszeg"].ValueD = nyugdijasOsszesen;
            }
            decimal maganszemelySzja = AranytSzamol(sz.EKHOSZJAMaganszemelyOszeg + (sz.SZEJUT.Sum(s => s.EKHOSZJAMaganszemelyOszeg) ?? 0), arany);
            decimal maganszemelyEho = AranytSzamol(sz.EKHOTbJarulekMaganszemelyOsszeg + (sz.SZEJUT.Sum(s => s.EKHOTbJarulekMaganszemelyOsszeg) ?? 0), arany);
            // The private-person total is the SZJA part plus the TB part, and both parts are also
            // written separately.
            decimal maganszemelyOsszesen = maganszemelyEho + maganszemelySzja;
            if (maganszemelyOsszesen != 0)
            {
                szem["EKHO_maganszemely_jovedelem"].ValueD = EGTJovedelem;
                szem["EKHO_maganszemely_osszeg"].ValueD = maganszemelyOsszesen;
                szem["EKHO_maganszemely_SZJA_osszeg"].ValueD = maganszemelySzja;
                szem["EKHO_maganszemely_tbj_osszeg"].ValueD = maganszemelyEho;
            }

            // Always written, as "X" or empty, so a value left from earlier is overwritten.
            szem["ekho_tv_3_jelolese"].Value = sz.EKHOsKozteherTeljesites ? "X" : "";
            if (sz.EKHOHivatasosSportolo == true)
            {
                szem["sportoló_jelölése_10"].Value = "X";
                // For EKHOHivatasosSportolo, the employer income is written whenever the EGT
                // income is nonzero, even if the employer amount is zero.
                if (EGTJovedelem != 0)
                {
                    szem["EKHO_munkaado_jovedelem"].ValueD = EGTJovedelem;
                }
            }
        }

        /// <summary>
        /// Skips the same cases as Lap08M_10, plus records for which NyugdijasAlkalmazottF is true.
        /// Here the free-page search starts at the incoming jogviszonySzama rather than 1.
        /// </summary>
        private void Lap08M_11(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
            {
                return;
            }

            if (sz.UtolsoMunkanap != null && sz.UtolsoMunkanap < sz.SzamfejtesKezdet)
            {
                return;
            }

            if (Szamfejtes.NyugdijasAlkalmazottF(sz))
                return;

            jogviszonySzama = ElsoSzabadOldal(szem, "11", jogviszonySzama);

            // Unlike Lap08M_10, there is no EKHO condition, so every history slice gets a page
            // with its own sequence number.
            foreach (Segedeszkoz.OsszefuzottHistory iter in this.Osszefuz08Munkaido(sz))
            {
                Lap08M_11_Ismetlodo(sz, szem, jogviszonySzama, iter.Kezdet, iter.Veg, iter.Arany);
                jogviszonySzama++;
            }
        }
    }
}
