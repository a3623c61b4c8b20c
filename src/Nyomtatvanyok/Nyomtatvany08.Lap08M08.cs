/*
 * Fills the per-person "08" and "09" pages of a monthly return from one payroll record (SZAMFEJT)
 * by writing string values into named fields of the personal element dictionary, and in one case
 * the company one. Lap08M_08 and Lap08M_09UjTbj each run a chain of early returns that decides
 * whether the person gets a page at all. Each then takes the first free page number from
 * ElsoSzabadOldal and splits the period into segments, using Osszefuz08FelmentesiIdo or, failing
 * that, Osszefuz08Munkaido. Each segment gets its own page with consecutive serial numbers. For
 * page 08 the segment work is done by Lap08M08_Ismetlodo, which lists unpaid absences through
 * Lap08M_08_NemfizetettTavollet.
 */
using ClassExtensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// Decides whether page 08 is written and with what content. The incoming jogviszonySzama
        /// is never used, because it is overwritten by the first free page number before any read.
        /// Apprentices and the code "2" debt-release case get a single page for the whole payroll
        /// period. Everyone else goes through the segment loop at the end.
        /// </summary>
        private void Lap08M_08(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.EgyhaziSzemely)
                return;
            
            if (sz.NyugdijasSzovetkezetTag == true)
                return;

            if (szem["jelolje_nemeredmenyez_fogl"].KiVanToltve)
                return;

            // The serial is the first free 08 page, searched from 1. Both the local counter and
            // szem.JogviszonySorszam start from it.
            jogviszonySzama = ElsoSzabadOldal(szem, "08", 1);

            szem.JogviszonySorszam = jogviszonySzama;


            // Apprentices never reach the segment logic, because this branch always returns. A
            // page is written only when the person left during the period or had an unpaid absence
            // in it. Example: with an exit date inside the period and serial 1, the termination
            // date and "N" are written and the header carries "001".
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                if (sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
                    return;

                bool kell = false;
                if (sz.Kilepes.HasValue && sz.Kilepes.In(sz.SzamfejtesKezdet, sz.SzamfejtesVeg))
                {
                    kell = true;
                    szem["mukaviszony_megszunes_datum"].Value = datumforma(sz.Kilepes.Value, false);
                    szem["aranyos_szolgalati_ido"].Value = "N";
                }

                // Passing true makes the absence lister skip code 41 absences. A true result means
                // at least one absence row was written, which alone is enough to produce the page.
                if (Lap08M_08_NemfizetettTavollet(sz, szem, sz.SzamfejtesKezdet, sz.SzamfejtesVeg, true))
                {
                    kell = true;
                    szem["aranyos_szolgalati_ido"].Value = "N";
                }

                if (kell)
                {
                    MLapFejlec("08", sz, szem);
                    szem["biztositas_tol_fejlec8"].Value = datumforma(sz.SzamfejtesKezdet, false);
                    szem["biztositas_ig_fejlec8"].Value = datumforma(sz.SzamfejtesVeg, false);
                    szem["nyugdijkod8"].Value = sz.AlkMinNyugdijKod ?? "0";
                    szem["alk_minosege_azonosito8"].Value = AlkalmazasMinosegeKod(sz);
                    szem["jogviszony_tol_rovid_fejlec8"].Value = JogviszonyTolRovidFejelc(sz);
                    szem["jogviszony_sorszam8"].Value = jogviszonySzama.ToString("D3");
                }
                return;
            }

            //kifogásoltak muszáj 0-val
            if (sz.HallgatoiMunkaszerzodes && szem["osszevont_adoalap_berjovedelem", 1].ValueD == 0)
                return;

            // For the Egyeb5 kind, a linked absence code "2" writes a full-period header and one
            // unpaid row, then falls through to the rest. The row's legal reference is looked up
            // from the TAVOK row with TAVOKAZ 2. Code "3" without any "2" suppresses the page.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                if (sz.JOGVISZONY.RendszeresJovedelemArt1 == true)
                {
                    szem["Art1_11"].Value = "X";
                }

                //tartozás elengedése
                if (sz.SZTBEL.Any(tb => tb.KapcsolodoTavolletKod == "2"))
                {
                    MLapFejlec("08", sz, szem);
                    
                    szem["biztositas_tol_fejlec8"].Value = datumforma(sz.SzamfejtesKezdet,false);
                    szem["biztositas_ig_fejlec8"].Value = datumforma(sz.SzamfejtesVeg,false);
                    szem["nyugdijkod8"].Value = sz.AlkMinNyugdijKod ?? "0";
                    szem["alk_minosege_azonosito8"].Value = AlkalmazasMinosegeKod(sz);
                    szem["jogviszony_tol_rovid_fejlec8"].Value = JogviszonyTolRovidFejelc(sz);
                    szem["jogviszony_sorszam8"].Value = jogviszonySzama.ToString("D3");

                    szem["nem_fizetett_kod_1"].Value = Adatbazis.DB.DbForintBer.TAVOK.First(t=> t.TAVOKAZ == 2).JOGSZABALY;
                    szem["nem_fizetett_tol_1"].Value = datumforma(sz.SzamfejtesKezdet, false);
                    szem["nem_fizetett_ig_1"].Value = datumforma(sz.SzamfejtesVeg, false);
                }
                else if (sz.SZTBEL.Any(tb => tb.KapcsolodoTavolletKod == "3"))
                    return;

                // Only the first SZEJUT entry is consulted, and with none, processing continues.
                // With Osszevon1 the person is flagged not insured in some cases, or skipped
                // entirely when not individually liable and the period has no FEOR history. Any
                // other calculation mode also skips, unless developmental employment is set or the
                // mode is Ekho5.
                SZEJUT szejut = sz.SZEJUT.FirstOrDefault();

                if (szejut != null)
                {
                    if (szejut.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1)
                    {
                        if (szejut.EgyeniJarulekKoteles)
                        {
                            if (sz.EgyebLeszeMasJovedelmeKerdes == false && sz.TbJarulekAlap == 0)
                                szem["nem_biztositott"].Value = "X";
                        }
                        else
                        {
                            if (Segedeszkoz.OsszefuzFEOR(sz.JOGVISZONY, sz.SzamfejtesKezdet, sz.SzamfejtesVeg).Count != 0)  //-- Azért kell, mert valaki a végén FEOR kódot töltött
                                szem["nem_biztositott"].Value = "X";
                            else
                                return;
                        }
                    }
                    else if (sz.FejlesztoFoglalkoztatas != true && szejut.SzamitasiMod != Allando.EgyebjutSzamitasiMod.Ekho5)
                        return;
                } 
            }

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                return;


            // These four independent checks only ever set the not-insured flag and never clear it,
            // so any one of them is enough. A flag already set in the Egyeb5 branch also survives.
            if (sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
                szem["nem_biztositott"].Value = "X";

            if (sz.TbjszerintNemBiztositott == true)
                szem["nem_biztositott"].Value = "X";

            if (Szamfejtes.Nyugdijas(sz, false))
                szem["nem_biztositott"].Value = "X";

            if (sz.AlkMinAzonosito == "900")
                szem["nem_biztositott"].Value = "X";

            // The flag is captured once here and passed to every segment call, which re-applies it
            // on each page it writes.
            bool nemBiztM08 = szem["nem_biztositott"].Value == "X";

            // ez ide kell, hogy ne legyen túl hamar visszatérés
            // helyreállítás miatt
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 && vallalat.VTIPUS != Allando.VallalkozasTipusa.Ostermelo3 && Segedeszkoz.OsszefuzFEOR(sz.JOGVISZONY, sz.SzamfejtesKezdet, sz.SzamfejtesVeg).Count == 0)
                return;

            List<Segedeszkoz.OsszefuzottHistory> fizH;
            // When Osszefuz08FelmentesiIdo returns true, its out list supplies the segments;
            // otherwise the working-time history does. The counter goes up after each call, so
            // three segments starting at page 2 get serials 002, 003 and 004. An empty list writes
            // no page.
            if (Osszefuz08FelmentesiIdo(sz, out fizH))
            {
                foreach (var oh in fizH)
                {
                    Lap08M08_Ismetlodo(sz, szem, ceges, jogviszonySzama, oh.Kezdet, oh.Veg, oh.Kod, oh.Ertek, nemBiztM08, oh.Arany);
                    jogviszonySzama++;
                }
            }
            else
            {
                foreach (var oh in Osszefuz08Munkaido(sz))
                {
                    Lap08M08_Ismetlodo(sz, szem, ceges, jogviszonySzama, oh.Kezdet, oh.Veg, oh.Kod, oh.Ertek, nemBiztM08, oh.Arany);
                    jogviszonySzama++;
                }
            }

        }

        /// <summary>
        /// Writes one 08 page for the segment kezdet..veg, in this order: header and codes, FEOR
        /// history, weekly hours, unpaid absences, proportional service time, exit date, then the
        /// GYED, GYES and Orokdij work intervals.
        /// </summary>
        private void Lap08M08_Ismetlodo(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, DateTime kezdet, DateTime veg, string TeljesResz, decimal HetiMunkaido, bool NemBiztositott, decimal arany)
        {
            // Any non-null EU service contribution discount, including zero, suppresses the page.
            if (sz.EUSzolgaltatasiJarulekKedvezmeny != null)
                return;

            // The serial is stored on szem before the header and fields for this segment are
            // written.
            szem.JogviszonySorszam = jogviszonySzama;

            MLapFejlec("08", sz, szem);

            // This flag is written to both the personal and the company dictionary.
            if (sz.BenzinkutKedvErvenyesit == true)
            {
                szem["08_84_2022"].Value = "X";
                ceges["84_2022"].Value = "X";
            }

            if (NemBiztositott)
                szem["nem_biztositott"].Value = "X";

            // The reason code is written only for the employee type when the minimum contribution
            // base is not applied. Reasons other than GYEDGYES1 and Hallgato2 leave the field
            // unset.
            if ((Szamfejtes.TipusJellegbol(sz.FOGJEL) == Szamfejtes.Tipus.Alkalmazott) && SzamfejtesAlkalmazott.NemKellAlkalmazniMinimumJarulekAlapot(sz))
            {
                if (sz.JOGVISZONY.JarulekFizAlsoHatarNemAlkalmazottOk == Allando.JarulekFizAlsoHatarNemAlkOk.GYEDGYES1)
                    szem["tbj_minjar_nemkellalkalmazni"].Value = "1";
                else if (sz.JOGVISZONY.JarulekFizAlsoHatarNemAlkalmazottOk == Allando.JarulekFizAlsoHatarNemAlkOk.Hallgato2)
                    szem["tbj_minjar_nemkellalkalmazni"].Value = "2";
            }

            szem["biztositas_tol_fejlec8"].Value = datumforma(kezdet, false);
            szem["biztositas_ig_fejlec8"].Value = datumforma(veg, false);
            szem["nyugdijkod8"].Value = sz.AlkMinNyugdijKod ?? "0";
            szem["alk_minosege_azonosito8"].Value = AlkalmazasMinosegeKod(sz);
            szem["jogviszony_tol_rovid_fejlec8"].Value = JogviszonyTolRovidFejelc(sz);
            szem["jogviszony_sorszam8"].Value = jogviszonySzama.ToString("D3");

            // FEOR intervals are skipped only when the job kind is of the Egyeb type and
            // developmental employment is set. Otherwise up to three intervals from the segment's
            // FEOR history are copied, and any further ones are dropped.
            if (!Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Egyeb).Contains(sz.FOGJEL) || sz.FejlesztoFoglalkoztatas != true)
            {
                var feor = Segedeszkoz.OsszefuzFEOR(sz.JOGVISZONY, kezdet, veg);

                if (feor.Count > 0)
                {
                    szem["FEOR1kod"].Value = feor[0].Kod;
                    szem["FEOR1tol"].Value = datumforma(feor[0].Kezdet, false);
                    szem["FEOR1ig"].Value = datumforma(feor[0].Veg, false);
                }

                if (feor.Count > 1)
                {
                    szem["FEOR2kod"].Value = feor[1].Kod;
                    szem["FEOR2tol"].Value = datumforma(feor[1].Kezdet, false);
                    szem["FEOR2ig"].Value = datumforma(feor[1].Veg, false);
                }

                if (feor.Count > 2)
                {
                    szem["FEOR3kod"].Value = feor[2].Kod;
                    szem["FEOR3tol"].Value = datumforma(feor[2].Kezdet, false);
                    szem["FEOR3ig"].Value = datumforma(feor[2].Veg, false);
                }
            }

            // The whole if/else below belongs to this unbraced condition. Weekly hours are written
            // only for employees (except the vocational contract case and qualification code 120),
            // for simplified employment, or for Egyeb with developmental employment. Code TeljesT
            // goes to the full-time fields, and any other code to the part-time ones.
            if  ((
                   Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Alkalmazott).Contains(sz.FOGJEL) &&
                   !sz.SzakkepzesiSzerzodesMtModosNelkul &&
                   sz.AlkMinAzonosito != "120"
                 ) ||
                 Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Egyszerusitett).Contains(sz.FOGJEL) ||
                 (Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Egyeb).Contains(sz.FOGJEL) && sz.FejlesztoFoglalkoztatas == true))
                if (TeljesResz == Allando.MunkaidoTipus.TeljesT)
                {
                    szem["heti_munkaido_teljes"].ValueD = HetiMunkaido;
                    szem["heti_munkaido_teljes_tol"].Value = datumforma(kezdet, false);
                    szem["heti_munkaido_teljes_ig"].Value = datumforma(veg, false);
                }
                else
                {
                    szem["heti_munkaido_resz"].ValueD = HetiMunkaido;
                    szem["heti_munkaido_resz_tol"].Value = datumforma(kezdet, false);
                    szem["heti_munkaido_resz_ig"].Value = datumforma(veg, false);
                }

            // The return value is not needed here. Code 41 absences are left out when the
            // vocational contract flag is set.
            Lap08M_08_NemfizetettTavollet(sz, szem, kezdet, veg, sz.SzakkepzesiSzerzodesMtModosNelkul);

            // Proportional service time defaults to "N" and turns "I" only for segments that are
            // not full-time, where VanAranyosSzolgalatiIdoSzamitas agrees and the Egyeb
            // developmental case does not apply. The Ostermelo_Vallakozo1 with Tarsas1 combination
            // skips this block and is cleared at the end.
            if (sz.FOGJEL != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || vallalat.VTIPUS != Allando.VallalkozasTipusa.Tarsas1)
            {
                szem["aranyos_szolgalati_ido"].Value = "N";
                

                if (!Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Egyeb).Contains(sz.FOGJEL) || sz.FejlesztoFoglalkoztatas != true)
                    if ((TeljesResz != Allando.MunkaidoTipus.TeljesT) && VanAranyosSzolgalatiIdoSzamitas(sz, kezdet, veg, arany))
                        szem["aranyos_szolgalati_ido"].Value = "I";
            }



            if (sz.Kilepes.HasValue && sz.Kilepes.In(kezdet, veg))
                szem["mukaviszony_megszunes_datum"].Value = datumforma(sz.Kilepes.Value, false);

            // Each allowance interval is written only if it overlaps the segment, with a missing
            // bound counting as open. Example: for a segment from the 1st to the 15th, with the
            // start unset and the end on the 20th, 1st <= 15th and 20th >= 1st, so the fields are
            // written. In the written dates, missing bounds are replaced by Allando.EvElsoNapja
            // and Allando.EvUtolsoNapja before Kesobbi and Korabbi combine them with the segment
            // bounds.
            if (sz.JOGVISZONY.GYEDMelletiMunkavegzes)
                if ((sz.JOGVISZONY.GYEDMelletiMunkavegzesDatumTol ?? kezdet) <= veg)
                    if ((sz.JOGVISZONY.GYEDMelletiMunkavegzesDatumIg ?? veg) >= kezdet)
                    {
                        szem["GYED_melleti_munkavegezes_tol"].Value = datumforma(Segedeszkoz.Kesobbi(kezdet, (sz.JOGVISZONY.GYEDMelletiMunkavegzesDatumTol ?? Allando.EvElsoNapja)), false);
                        szem["GYED_melleti_munkavegezes_ig"].Value = datumforma(Segedeszkoz.Korabbi(veg, (sz.JOGVISZONY.GYEDMelletiMunkavegzesDatumIg ?? Allando.EvUtolsoNapja)), false);
                    }


            if (sz.JOGVISZONY.GYESMelletiMunkavegzes)
                if ((sz.JOGVISZONY.GYESMelletiMunkavegzesDatumTol ?? kezdet) <= veg)
                    if ((sz.JOGVISZONY.GYESMelletiMunkavegzesDatumIg ?? veg) >= kezdet)
                    {

                        szem["GYES_melleti_munkavegezes_tol"].Value = datumforma(Segedeszkoz.Kesobbi(kezdet, (sz.JOGVISZONY.GYESMelletiMunkavegzesDatumTol ?? Allando.EvElsoNapja)), false);
                        szem["GYES_melleti_munkavegezes_ig"].Value = datumforma(Segedeszkoz.Korabbi(veg, (sz.JOGVISZONY.GYESMelletiMunkavegzesDatumIg ?? Allando.EvUtolsoNapja)), false);
                    }

            if (sz.JOGVISZONY.OrokdijMelletiMunkavegzes == true)
                if ((sz.JOGVISZONY.OrokdijMelletiMunkavegzesDatumTol ?? kezdet) <= veg)
                    if ((sz.JOGVISZONY.OrokdijMelletiMunkavegzesDatumIg ?? veg) >= kezdet)
                    {
                        szem["Orokdij_melleti_munkavegezes_tol"].Value = datumforma(Segedeszkoz.Kesobbi(kezdet, (sz.JOGVISZONY.OrokdijMelletiMunkavegzesDatumTol ?? Allando.EvElsoNapja)), false);
                        szem["Orokdij_melleti_munkavegezes_ig"].Value = datumforma(Segedeszkoz.Korabbi(veg, (sz.JOGVISZONY.OrokdijMelletiMunkavegzesDatumIg ?? Allando.EvUtolsoNapja)), false);
                    }


            #region VM
            // These two run last, so they override the proportional-time value set above. Not
            // insured forces "N", and the Ostermelo_Vallakozo1 with Tarsas1 case clears the field
            // to null.
            if (szem["nem_biztositott"].Value == "X")
                szem["aranyos_szolgalati_ido"].Value = "N";

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
                szem["aranyos_szolgalati_ido"].Value = null;

            #endregion
        }
        /// <summary>
        /// Lists the unpaid absences that overlap kezdet..veg as numbered rows. Returns true if at
        /// least one row was written.
        /// </summary>
        private bool Lap08M_08_NemfizetettTavollet(SZAMFEJT sz, NyomtatvanyElemDictionary szem,DateTime kezdet, DateTime veg, bool szakmunkasVSzakkepzes)
        {
            // Takes unpaid absences except TAVOKAZ 42, in order of start day. TOL and IG are day
            // numbers within the payroll month.
            var ntav = sz.SZTAVOL.Where(t => t.FIZETETT == false && t.TAVOKAZ != 42).OrderBy(t => t.TOL);

            int index = 1;

            foreach (var t in ntav)
            {
                // Only the day-of-month of kezdet and veg is compared with TOL and IG. Rows 1 to
                // 13 can be filled: an overlapping absence arriving when index is 14 ends the
                // loop.
                if (Segedeszkoz.VanAtfedesaNapokKozott(kezdet.Day, veg.Day, t.TOL, t.IG))
                    if (index == 14)
                    {
                        break;
                    }
                    else
                    {
                        // Code 41 absences are skipped when szakmunkasVSzakkepzes is true, without
                        // using up a row number.
                        if (!szakmunkasVSzakkepzes || t.TAVOKAZ != 41)
                        {
                            szem["nem_fizetett_kod_" + index.ToString()].Value = t.TAVOK.JOGSZABALY;
                            // Row dates are built from Globalis.SzamfejtesiEvInt, with sz.IDOSZAK
                            // as the month and the absence day, then combined with the segment
                            // bounds through Kesobbi and Korabbi.
                            szem["nem_fizetett_tol_" + index.ToString()].Value = datumforma(Segedeszkoz.Kesobbi(kezdet, new DateTime(Globalis.SzamfejtesiEvInt, sz.IDOSZAK, t.TOL ?? 0)),false);
                            szem["nem_fizetett_ig_" + index.ToString()].Value = datumforma(Segedeszkoz.Korabbi(veg, new DateTime(Globalis.SzamfejtesiEvInt, sz.IDOSZAK, t.IG ?? 0)),false);
                            index++;
                        }
                    }
            }

            return index > 1;
        }
        /// <summary>
        /// Decides whether page 09 (field suffix 0901) is written. It returns early when the
        /// not-insured flag in szem is already "X". That key is set by Lap08M_08 and
        /// Lap08M08_Ismetlodo, so the outcome depends on whether they ran first for this szem.
        /// Unlike page 08, a church person is skipped only when also a pensioner.
        /// </summary>
        private void Lap08M_09UjTbj(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (szem["nem_biztositott"].Value == "X")
                return;
            if (sz.EgyhaziSzemely && Szamfejtes.Nyugdijas(sz, false))
                return;

            if (sz.NyugdijasSzovetkezetTag == true)
                return;

            if (Szamfejtes.NyugdijasAlkalmazottF(sz) && sz.TbJarulekAlapFelszDij == 0)
                return;

            if (sz.TbjszerintNemBiztositott == true)
                return;

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                return;

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
                return;

            if (sz.HallgatoiMunkaszerzodes)
                return;

            if (sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
                return;

            // The counter restarts at the first free 09 page. Unlike page 08,
            // szem.JogviszonySorszam is not set here.
            jogviszonySzama = ElsoSzabadOldal(szem, "09", 1);


            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                //tartozás elengedése
                if (sz.SZTBEL.Any(tb => tb.KapcsolodoTavolletKod == "2"))
                {
                    MLapFejlec("0901", sz, szem);
                   
                    szem["biztositas_tol_fejlec0901"].Value = datumforma(sz.SzamfejtesKezdet,false);
                    szem["biztositas_ig_fejlec0901"].Value = datumforma(sz.SzamfejtesVeg,false);
                    szem["nyugdijkod0901"].Value = sz.AlkMinNyugdijKod ?? "0";
                    szem["alk_minosege_azonosito0901"].Value = AlkalmazasMinosegeKod(sz);
                    szem["jogviszony_tol_rovid_fejlec0901"].Value = JogviszonyTolRovidFejelc(sz);
                    szem["jogviszony_sorszam0901"].Value = jogviszonySzama.ToString("D3");

                    //véletlen jelent
                    szem["csalad_jarkedv_igenybevetele_0901"].Value = "N";
                    // The "2" case writes a single full-period page and returns. The amount comes
                    // from the first record with code "2", or 0 when its ELLATAS is null.
                    szem["bizt_megszuntet_kov_tappenz"].ValueD = sz.SZTBEL.First(tb => tb.KapcsolodoTavolletKod == "2").ELLATAS ?? 0;
                    return;
                }

                // A person with unpaid absence days and no worked days counts as reportable even
                // when every base is zero. Example: with 5 absence days, 0 worked days and every
                // base 0, tavNincsLedolg is true, so the return below is not taken.
                bool tavNincsLedolg = false;

                if (sz.NemFizTavolletNapokSzama > 0 && sz.LedolgozottNapokSzama == 0)
                    tavNincsLedolg = true;

                if (sz.NyugdijJarulekAlap == 0 && sz.TbJarulekAlapFelszDij == 0 && (sz.EUSzolgaltatasiJarulekOsszeg ?? 0) == 0 && (sz.EUSzolgaltatasiJarulekKedvezmeny ?? 0) == 0 && sz.TbJarulekAlap == 0 && !tavNincsLedolg)
                    return;

            }

            List<Segedeszkoz.OsszefuzottHistory> fizH;
            // Uses the same segment choice as page 08. The last argument tells
            // Lap08M_9UjTbj_Ismetlodo whether the segments came from Osszefuz08FelmentesiIdo
            // (true) or Osszefuz08Munkaido (false).
            if (Osszefuz08FelmentesiIdo(sz, out fizH))
            {
                foreach (var oh in fizH)
                {
                    Lap08M_9UjTbj_Ismetlodo(sz, szem, ceges, jogviszonySzama, oh.Kezdet, oh.Veg, oh.Arany, true);
                    jogviszonySzama++;
                }
            }
            else
            {
                var tmp = Osszefuz08Munkaido(sz);
                foreach (var oh in tmp)
                {
                    Lap08M_9UjTbj_Ismetlodo(sz, szem, ceges, jogviszonySzama, oh.Kezdet, oh.Veg, oh.Arany, false);
                    jogviszonySzama++;
                }
            }
        }
    }
}
