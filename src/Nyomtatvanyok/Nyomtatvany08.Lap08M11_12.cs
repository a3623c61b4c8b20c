/*
 * Fills the per-person sheets 11 and 12 of the 08M form from payroll records (SZAMFEJT) into
 * NyomtatvanyElemDictionary fields, and picks which payroll records the form covers.
 * Lap08M_11_Ismetlodo writes one sheet-11 block per relationship, but only when a social
 * contribution tax discount was used. It splits the taxable base into discounted and mandatory
 * portions, each passed through AranytSzamol with arany. Lap08M_12 places simplified-employment
 * rows into numbered slots, 16 per sheet, using a counter passed by ref, and adds running totals.
 * Both sheets take their header from MLapFejlec, which reads vallalat and aktualisSzemely.
 * Szamfejtesek loads the month's records once into haviOsszesSzamfejtesCache, then filters and
 * orders them for one person or for a list.
 */
using ClassExtensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    /// <summary>
    /// 08M nyomtatvány, 08A-4, 08A-5 formanyomtatványok 
    /// </summary>
    internal partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        private void Lap08M_11_Ismetlodo(SZAMFEJT sz, NyomtatvanyElemDictionary szem, int jogviszonySzama,
            DateTime kezdet, DateTime veg, decimal arany)
        {
            // The sequence number is stored on the dictionary before the discount check, so it is
            // set even when nothing else is written.
            szem.JogviszonySorszam = jogviszonySzama;

            decimal adoalap = sz.SzocHoAdoAlap;
            // Every other field in this method is written only when VaneIgenybevettSzochoKedv
            // reports a discount for this record.
            if (Szamfejtes.VaneIgenybevettSzochoKedv(sz))
            {

                //minden újabb jogviszony esetén új fejlécet kell nyitni
                MLapFejlec("11", sz, szem);

                szem["biztositas_tol_fejlec11"].Value = datumforma(kezdet, false);
                szem["biztositas_ig_fejlec11"].Value = datumforma(veg, false);

                szem["nyugdijkod11"].Value = sz.AlkMinNyugdijKod ?? "0";
                szem["alk_minosege_azonosito11"].Value = AlkalmazasMinosegeKod(sz);
                szem["jogviszony_tol_rovid_fejlec11"].Value = JogviszonyTolRovidFejelc(sz);
                szem["jogviszony_sorszam11"].Value = jogviszonySzama.ToString("D3");

               
                // A non-null GyedetKoveto3GYKedvOsszeg sends all values into the "_jav" field set.
                // Otherwise the same calculations fill the fields without that suffix.
                if (sz.GyedetKoveto3GYKedvOsszeg != null)
                {
                    // The printed period is the overlap of the discount period and kezdet..veg:
                    // the later of the two starts and the earlier of the two ends. Both
                    // SzochoKedvDatumtol and SzochoKedvDatumig must have values, or .Value throws.
                    szem["szocho_kedvezmeny_kezdet_jav"].Value =
                           datumforma((sz.SzochoKedvDatumtol.Value > kezdet) ? sz.SzochoKedvDatumtol.Value : kezdet, false);
                    szem["szocho_kedvezmeny_veg_jav"].Value =
                           datumforma((sz.SzochoKedvDatumig.Value < veg) ? sz.SzochoKedvDatumig.Value : veg, false);

                    szem["szocho_adoalap_kedv_jav"].ValueD = AranytSzamol(adoalap, arany);
                    // The tax is base × percentage / 100. For example, a base of 200000 at a rate
                    // of 10 gives 20000 before AranytSzamol.
                    szem["szocho_osszeg_kedv_jav"].ValueD =  AranytSzamol(adoalap * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100, arany);


                    if (sz.SzochoKedv000SzazAlap != null)
                    {

                        szem["szocho_22szaz_kedv_alap_jav"].ValueD = AranytSzamol(sz.SzochoKedv000SzazAlap ?? 0, arany);
                        szem["szocho_22szaz_kedv_osszeg_jav"].ValueD = AranytSzamol(((sz.SzochoKedv000SzazAlap ?? 0)) * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100, arany);

                        // The discounted amount for the SzochoKedv000SzazAlap portion is capped at
                        // the overall discounted amount, so it can never exceed it.
                        if (szem["szocho_osszeg_kedv_jav"].ValueD < szem["szocho_22szaz_kedv_osszeg_jav"].ValueD)
                        {
                            szem["szocho_22szaz_kedv_osszeg_jav"].ValueD = szem["szocho_osszeg_kedv_jav"].ValueD;
                        }


                        szem["szocho_000szaz_kotelez_alap_jav"].ValueD = AranytSzamol((sz.SzochoKedv000SzazAlap ?? 0), arany);
                        // The mandatory payment on this portion is fixed at zero. Its base is
                        // still reported, equal to the discounted base.
                        szem["szocho_000szaz_kotelez_osszeg_jav"].ValueD = 0;
                    }

                    if (sz.SzochoKedv050SzazAlap != null)
                    {

                        szem["szocho_110szaz_kedv_alap_jav"].ValueD = AranytSzamol(sz.SzochoKedv050SzazAlap ?? 0, arany);
                        // This portion gets half the rate: base × percentage / 100 / 2. With base
                        // 200000 and rate 10, that is 10000 before AranytSzamol.
                        szem["szocho_110szaz_kedv_osszeg_jav"].ValueD =
                            AranytSzamol(
                            ((sz.SzochoKedv050SzazAlap ?? 0)) * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100 / 2, arany);

                        szem["szocho_110szaz_kotelez_alap_jav"].ValueD =  AranytSzamol(sz.SzochoKedv050SzazAlap ?? 0, arany);
                        // The mandatory part is Kerekit of the full tax minus Kerekit of the half
                        // tax. Rounding each term separately keeps the discounted and mandatory
                        // halves consistent with the rounded full tax. With base 200000 and rate
                        // 10, the terms are 20000 and 10000.
                        szem["szocho_110szaz_kotelez_osszeg_jav"].ValueD =  AranytSzamol(MyExtensions.Kerekit((sz.SzochoKedv050SzazAlap ?? 0)*  Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100)
                            - MyExtensions.Kerekit((sz.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100 / 2), arany);
                    }


                    // In this method the half-rate base field is filled only in the
                    // SzochoKedv050SzazAlap branch above, so the ineligible base is derived only
                    // when that portion exists.
                    if (szem["szocho_110szaz_kedv_alap_jav"].KiVanToltve)
                    {
                        szem["szocho_figy_nem_vehet_alap_jav"].ValueD =
                            szem["szocho_adoalap_kedv_jav"].ValueD - szem["szocho_110szaz_kedv_alap_jav"].ValueD;
                    }


                    // When the half-rate portion exists, both its discounted and its mandatory
                    // amounts are taken off the overall discounted amount. Otherwise only the
                    // capped SzochoKedv000SzazAlap amount is subtracted.
                    if (szem["szocho_110szaz_kedv_osszeg_jav"].KiVanToltve)
                    {
                         szem["szocho_figy_nem_vehet_osszeg_jav"].ValueD =
                            szem["szocho_osszeg_kedv_jav"].ValueD - szem["szocho_110szaz_kedv_osszeg_jav"].ValueD - szem["szocho_110szaz_kotelez_osszeg_jav"].ValueD;
                    }
                    else
                    {
                        szem["szocho_figy_nem_vehet_osszeg_jav"].ValueD =
                            szem["szocho_osszeg_kedv_jav"].ValueD - szem["szocho_22szaz_kedv_osszeg_jav"].ValueD;
                    }

                }
                else
                {
                    szem["szocho_kedvezmeny_kezdet"].Value =
                             datumforma((sz.SzochoKedvDatumtol.Value > kezdet) ? sz.SzochoKedvDatumtol.Value : kezdet, false);
                    szem["szocho_kedvezmeny_veg"].Value =
                            datumforma((sz.SzochoKedvDatumig.Value < veg) ? sz.SzochoKedvDatumig.Value : veg, false);

                    szem["szocho_adoalap_kedv"].ValueD =  AranytSzamol(adoalap, arany);
                    szem["szocho_osszeg_kedv"].ValueD =  AranytSzamol(adoalap * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100, arany);


                    if (sz.SzochoKedv000SzazAlap != null)
                    {

                        szem["szocho_22szaz_kedv_alap"].ValueD = AranytSzamol(sz.SzochoKedv000SzazAlap ?? 0, arany);
                        szem["szocho_22szaz_kedv_osszeg"].ValueD =  AranytSzamol((sz.SzochoKedv000SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100, arany);


                        szem["szocho_000szaz_kotelez_alap"].ValueD =  AranytSzamol(sz.SzochoKedv000SzazAlap ?? 0, arany);
                        szem["szocho_000szaz_kotelez_osszeg"].ValueD = 0;
                    }
                    if (sz.SzochoKedv050SzazAlap != null)
                    {

                        szem["szocho_110szaz_kedv_alap"].ValueD =  AranytSzamol(sz.SzochoKedv050SzazAlap ?? 0, arany);
                        szem["szocho_110szaz_kedv_osszeg"].ValueD =  AranytSzamol((sz.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK)/ 100 / 2, arany);

                        szem["szocho_110szaz_kotelez_alap"].ValueD =  AranytSzamol(sz.SzochoKedv050SzazAlap ?? 0, arany);
                        szem["szocho_110szaz_kotelez_osszeg"].ValueD = AranytSzamol(
                            MyExtensions.Kerekit((sz.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100) - MyExtensions.Kerekit((sz.SzochoKedv050SzazAlap ?? 0) * Allando.SzocialHozzajarulasiAdoSzazalekH(sz.IDOSZAK) / 100 / 2), arany);
                    }

                    // The ineligible base is the scaled total base minus both scaled discount
                    // bases, each passed through Kerekit first. A missing portion counts as 0.
                    szem["szocho_figy_nem_vehet_alap"].ValueD =
                        MyExtensions.Kerekit(AranytSzamol(adoalap , arany)) -
                        MyExtensions.Kerekit(AranytSzamol( sz.SzochoKedv000SzazAlap ?? 0, arany))
                        - MyExtensions.Kerekit(AranytSzamol(sz.SzochoKedv050SzazAlap ?? 0, arany));

                    // The ineligible amount starts from the scaled, Kerekit-ed SzocHoOsszeg. From
                    // it the two Kerekit-ed mandatory amounts and the Kerekit-ed "szocho_osszeg"
                    // field are subtracted.
                    szem["szocho_figy_nem_vehet_osszeg"].ValueD =
                        AranytSzamol(MyExtensions.Kerekit(sz.SzocHoOsszeg), arany)-
                        (MyExtensions.Kerekit(szem["szocho_000szaz_kotelez_osszeg"].ValueD) + MyExtensions.Kerekit(szem["szocho_110szaz_kotelez_osszeg"].ValueD)) -
                        MyExtensions.Kerekit(szem["szocho_osszeg"].ValueD);
                }
                
                

                // Only one discount code is written. The first non-null amount in this chain wins,
                // so later kinds are ignored even when they are also present. If none is present,
                // the field is left untouched.
                if (sz.SzochoKedv_KozfoglalkoztatasiKedvOsszeg != null)
                {
                    szem["szocho_adokedvezmeny"].Value = "23";
                }
                else if (sz.MegvaltozottMunkakepessegKedvOsszeg != null)
                {
                    szem["szocho_adokedvezmeny"].Value = "22";
                }
                else if (sz.KutatokUtaniKedvOsszeg != null)
                {
                   szem["szocho_adokedvezmeny"].Value = "24";
                }
                else if (sz.DoktorjeloltUtaniKedvOsszeg != null)
                {
                    szem["szocho_adokedvezmeny"].Value = "25";
                }
                else if (sz.GyedetKoveto3GYKedvOsszeg != null)
                {
                    szem["szocho_adokedvezmeny"].Value = "10";
                }
                else if (sz.VedettKoruKedvOsszeg != null)
                {
                    szem["szocho_adokedvezmeny"].Value = "17";
                }
                else if (sz.MunkaeroPiacraKedvOsszeg != null)
                {
                    szem["szocho_adokedvezmeny"].Value = "20";
                }
                else if (sz.MunkaeroPiacra3GyerKedvOsszeg != null)
                {
                    szem["szocho_adokedvezmeny"].Value = "21";
                }
                else if (sz.SzakkepzNemIgenyloMunkKedvOsszeg != null)
                {
                    // Only an explicit true selects "18". Both false and null fall through to
                    // "19".
                    if (sz.FEOR9esKedvezmeny == true)
                    {
                        szem["szocho_adokedvezmeny"].Value = "18";
                    }
                    else
                    {
                        szem["szocho_adokedvezmeny"].Value = "19";
                    }
                }
            }

        }

        /// <summary>
        /// 08M nyomtatvány 12-es melléklap kitöltése
        /// </summary>
        private void Lap08M_12(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, ref int egyszerusitettJogviszonySzam)
        {
            //a 12-es melléklapot csak egyszerűsített jogviszonyok esetén kell kitölteni
            if (sz.FOGJEL != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6) return;
            // The counter is split into a sheet number and a slot within the sheet, at 16 slots
            // per sheet. For example, a counter of 17 gives sheet 2 (17/16+1) and slot 1, so the
            // suffix is "_01". A counter of 16 gives sheet 2, slot 0.
            int JogviszonysorszamKerekites = egyszerusitettJogviszonySzam / 16 + 1;
            int KitoltesreVaroMezoIndexe = egyszerusitettJogviszonySzam % 16;
            string suffix = "_" + KitoltesreVaroMezoIndexe.ToString("D2");

            // The sequence number here is the sheet number computed from the counter, not
            // jogviszonySzama.
            szem.JogviszonySorszam = JogviszonysorszamKerekites;

            // Slot 0 is the first row of each sheet. Only that row writes the header and the
            // per-sheet fixed values, so later rows on the same sheet reuse them.
            if (KitoltesreVaroMezoIndexe == 0)
            {
                MLapFejlec("12", sz, szem);
                szem["nyugdijkod12"].Value = sz.AlkMinNyugdijKod ?? "0";
                szem["alk_minosege_azonosito12"].Value = "60";
                szem["jogviszony_tol_rovid_fejlec12"].Value = "000000";
                szem["jogviszony_sorszam12"].Value = "000";

                szem["cegyszfog_masik_allamban_biztositott"].Value = sz.MasikTagallambanBiztositott == true ? "X" : "";

                // The overlap mark is set only from month 7 onward, and only for a relationship
                // that started before the cutoff date written in this condition.
                if(Honap >= 7 && sz.Belepes < new DateTime(2022, 7,1))
                {
                    szem["egysz_atfedes"].Value = "X";
                }
            }

            // FOGMOD values other than these four leave the row's type field unset.
            if (sz.FOGMOD == Allando.FoglalkoztatasModja.Alkalmi6)
            {
                szem["egyszfog_jellege" + suffix].Value = "06";
            }
            else if (sz.FOGMOD == Allando.FoglalkoztatasModja.MezogazdIdeny7)
            {
                szem["egyszfog_jellege" + suffix].Value = "03";
            }
            else if (sz.FOGMOD == Allando.FoglalkoztatasModja.TurisztIdeny8)
            {
                szem["egyszfog_jellege" + suffix].Value = "05";
            }
            else if (sz.FOGMOD == Allando.FoglalkoztatasModja.FilmipariStatiszta9)
            {
                szem["egyszfog_jellege" + suffix].Value = "07";
            }
            
            szem["egyszfog_tol" + suffix].Value = datumforma(sz.SzamfejtesKezdet, true); 
            szem["egyszfog_ig" + suffix].Value = datumforma(sz.SzamfejtesVeg, true); 
            
            // A manually entered day count, when non-null, takes precedence over the computed
            // LedolgozottNapokSzama.
            szem["egyszfog_napok" + suffix].ValueD =  MyExtensions.Kerekit(sz.KeziLedolgozottNapokSzama ?? sz.LedolgozottNapokSzama);
            // The net amount is the Kerekit-ed sum of five pay components. The same sum is added
            // again to the total below.
            szem["egyszfog_netto_osszeg" + suffix].ValueD =  MyExtensions.Kerekit(
                (sz.OsszesBer + sz.BetegszabadsagKorrekcioPenz + sz.BetegSzabEllatasDija + sz.EgyebJuttatasokDijaAdoAlap + sz.NemRendszeresJovedelemDija));

            szem["egyszfog_kozteher_osszeg" + suffix].ValueD =  MyExtensions.Kerekit(sz.EgyszerusitettKozteher);

            // FilmipariStatiszta9 rows get no guaranteed-minimum flag. All other rows get "I" only
            // when EgyszKotelezoenFizBer equals GarantalberminimumG, and "N" otherwise.
            if (sz.FOGMOD != Allando.FoglalkoztatasModja.FilmipariStatiszta9)
            {
                szem["egyszfog_kozteher_garmin" + suffix].Value =
                    sz.EgyszKotelezoenFizBer == Allando.KotelezoenFizetendoBer.GarantalberminimumG ? "I" : "N";
            }

            //minden egyes tételt hozzáadok az összesítőhöz vagy rovathoz
            szem["egyszfog_netto_osszeg_osszesen"].ValueD +=  MyExtensions.Kerekit(
                (sz.OsszesBer + sz.BetegszabadsagKorrekcioPenz + sz.BetegSzabEllatasDija + sz.EgyebJuttatasokDijaAdoAlap + sz.NemRendszeresJovedelemDija));

           szem["egyszfog_kozteher_osszeg_osszesen"].ValueD += MyExtensions.Kerekit(sz.EgyszerusitettKozteher);

            // The counter advances only for simplified relationships, because the early return
            // skips every other record. Each call therefore fills exactly the next free slot.
            ++egyszerusitettJogviszonySzam;
        }

        #region Initializálások, Vezérlő, stb.

        /// <summary>
        /// Ismétlődő kiíráshoz kell 
        /// </summary>
        private void MLapFejlec(String lapSzam, SZAMFEJT sz, NyomtatvanyElemDictionary szem)
        {
            // Header field names are built by appending lapSzam, so the same routine serves any
            // sheet whose fields follow that naming. vallalat and aktualisSzemely must already
            // hold the current company and person.
            szem["adozo_adoszam_" + lapSzam].Value = vallalat.ADOSZAM;
            szem["adozo_adoazonosito_jel_" + lapSzam].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);

            szem["adoazonosito_jel_" + lapSzam].Value = aktualisSzemely.ADOAZON;

            szem["csaladi_titulus_" + lapSzam].Value = aktualisSzemely.TITULUS;
            szem["csaladi_vnev_" + lapSzam].Value = aktualisSzemely.VEZNEV;
            szem["csaladi_knev_" + lapSzam].Value = aktualisSzemely.UTONEV;
        }

        /// <summary>
        /// Ismétlődő kiíráshoz kell 
        /// </summary>
        private void ALapFejlec(String lapSzam, NyomtatvanyElemDictionary ceges, bool NEvIsKell = false)
        {
            // The company-level header follows the same suffix pattern. The company name is
            // written only when NEvIsKell is true.
            ceges["adoszam_" + lapSzam].Value = vallalat.ADOSZAM;
            ceges["adoazonosito_jel_" + lapSzam].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);

            if (NEvIsKell)
            {
                ceges["nev_" + lapSzam].Value = vallalat.VNEV;
            }
        }

        /// <summary>
        /// Visszaadja a számfejtéseket
        /// </summary>
        /// <param name="szemelyek">Ha nem null, akkor a listában szereplőkre tölti fel</param>
        /// <param name="szemely">Ha nem null, akkor erre a személyre tölti fel (tipikusan a mellékletekhez)</param>
        private IEnumerable<SZAMFEJT> Szamfejtesek(List<SZEMELY> szemelyek, int honap, SZEMELY szemely = null)
        {
            IEnumerable<SZAMFEJT> list= null;
            // With neither a single person nor a list given, the method returns null instead of an
            // empty sequence.
            if (szemely == null && szemelyek == null)
            {
                return null;
            }

            // The month's records are loaded from the database only on the first call and then
            // reused. Every later filter runs in memory on this cached list.
            if (haviOsszesSzamfejtesCache == null)
            {
                haviOsszesSzamfejtesCache =
                Adatbazis.DB.AktualisSzamfejtesekPreload().ToList();
            }

            IEnumerable<SZAMFEJT> query = haviOsszesSzamfejtesCache;

            if (szemely != null)
            {
                // A single person takes precedence over the list. Matching is done on SZEMELYAZ
                // through each record's JOGVISZONY.
                query = query.Where(sz => sz.JOGVISZONY.SZEMELYAZ == szemely.SZEMELYAZ).ToList();
            }
            else
            {
                query = query.Where(sz => szemelyek.Select(s => s.SZEMELYAZ).Contains(sz.JOGVISZONY.SZEMELYAZ)).ToList();
            }

            // Records with KATA set are dropped. So are records of an Egyeni2 company whose SZJA
            // mode is KATA4. A null mode is compared as an empty string.
            query = query.Where(j => (j.EgyeniVallalkozoSZJASzamitasiMod ?? "") != Allando.EgyeniSZJAFizetesModja.KATA4 || j.VallalatTipus != Allando.VallalkozasTipusa.Egyeni2)
                        .Where(j => j.KATA == false);

            // Ostermelo_Vallakozo1 records are removed when the company type is Egyeni2 or
            // Ostermelo3. The same relationship type is kept under other company types.
            query = query.Where(j => j.VallalatTipus != Allando.VallalkozasTipusa.Egyeni2 || j.FOGJEL != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1);

            query = query.Where(j => j.VallalatTipus != Allando.VallalkozasTipusa.Ostermelo3 || j.FOGJEL != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1);
            // An apprentice record is dropped only when all three hold: it is SzakmunkasTanulo3,
            // it is NemBiztositott3, and its SZJAAlap is zero.
            query = query.Where(sz => sz.FOGJEL != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 ||
                              sz.SzakmTanJarulekFizMod != Allando.SzakmunkasTanJarulekFiz.NemBiztositott3
                              || sz.SZJAAlap != 0);

            if (query != null)
            {
                if (szemely == null)
                {
                    // For a list of persons, records are grouped by person and then ordered by
                    // FOGJEL within each person.
                    list = query.OrderBy(s =>s.JOGVISZONY.SZEMELYAZ).ThenBy(s => s.FOGJEL);

                }
                else
                {
                    // For one person, Alkalmazott2, Kozfoglalkoztatott4 and Bedolgozo7 records
                    // come first, then all other records. Each group is ordered by FOGJEL and then
                    // Belepes. Union keeps this order and drops duplicates.
                    list = query.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || s.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 || s.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7).OrderBy(s => s.FOGJEL).ThenBy(s => s.Belepes)
                    .Union(query.Where(s => s.FOGJEL != Allando.FoglalkoztatasJellege.Alkalmazott2 && s.FOGJEL != Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 && s.FOGJEL != Allando.FoglalkoztatasJellege.Bedolgozo7).OrderBy(s => s.FOGJEL).ThenBy(s => s.Belepes));
                }
            }
            // The returned sequence is deferred. Its ordering runs each time it is enumerated,
            // over the already materialized filtered list.
            return list;
        }

        #endregion

    }
}
