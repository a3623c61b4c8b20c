/*
 * Fills the ONYFEBPENZ_MAK_fogl_ig form for one jogviszony. Letrehoz creates a
 * NyomtatvanyElemDictionary keyed by field name, adds a new nyomtatvany to nyomtatvanyLista and
 * fills its header. It then runs LetrehozFoLap01, LetrehozFoLap02, LetrehozFoLap03 and
 * LetrehozPotlap in turn, each writing its own fields into that shared dictionary from the base
 * class's Jogviszony, szemely, vallalat and szamfejtesek. Finally it hands the form and the
 * dictionary to NyomtatvanybaFeltolt and saves the database. Problems are appended to the error
 * list rather than thrown, and each step returns the current error count.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using ClassExtensions;

    class NyomtatvanyOEPFoglalkoztatoi : NyomtatvanyOEPAlap
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public NyomtatvanyOEPFoglalkoztatoi(JOGVISZONY jogviszony, string tipus)
            : base(jogviszony, tipus)
        {
        }

        /// <summary>
        /// Letrehozza az OnyFebPenz_MAK_fogl_ig-t
        /// </summary>
        /// <returns>Hibák száma</returns>
        public override int Letrehoz()
        {
            // The dictionary is the only channel between the page-filling methods, so it must
            // exist before any of them runs and is passed to NyomtatvanybaFeltolt only after all
            // four have written their fields.
            NyomtatvanyElemDictionary ny = new NyomtatvanyElemDictionary("ONYFEBPENZ_MAK_fogl_ig", this);

            nyomtatvany nyomi = new nyomtatvany();
            nyomtatvanyLista.Add(nyomi);
            FejlecKitoltes(nyomi);

            LetrehozFoLap01(ny);
            LetrehozFoLap02(ny);
            LetrehozFoLap03(ny);
            LetrehozPotlap(ny);

            // Runs after every page method, so the form receives the complete set of field values.
            NyomtatvanybaFeltolt(ref nyomi, ref ny);

            Adatbazis.DB.SaveDB(true, true);

            // The return value is the number of collected errors, not a success flag; 0 means
            // nothing was reported.
            return hibaLista.Count();
        }

        private void FejlecKitoltes(nyomtatvany ny)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = "ONYFEBPENZ_MAK_fogl_ig";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "3.3";
            ny.nyomtatvanyinformacio.adozo = new adozo();
            // The comment field joins three parts with single spaces: the current calculation
            // date, the person's current full name and the company name.
            ny.nyomtatvanyinformacio.megjegyzes = String.Format("{0} {1} {2}", Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true), Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani), vallalat.VNEV);
        }

        public int LetrehozFoLap01(NyomtatvanyElemDictionary ny)
        {
            // The branches below are tested in order and the first match wins. A JOGCIMAZON of
            // "1112" or "1125" therefore decides the text before FoglalkozasJellege is looked at.
            // Anything not matched falls through to the final general text.
            ny["ellatas_tipus"].Value = OEPIgazolasTipus;
            if (Jogviszony.JOGCIMAZON == "1112")
            {
                ny["jogviszony_tipusa"].Value = "Több munkáltató által létesített munkaviszony";
            }
            else if (Jogviszony.JOGCIMAZON == "1125")
            {
                ny["jogviszony_tipusa"].Value = "Nevelőszülői foglalkoztatási jogviszony";
            }
            else if (Jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2 || Jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
            {
                // The comparison with true is used because the flag is compared directly; anything
                // other than true gives the indefinite-term text.
                if (Jogviszony.HatarozottIdejuSzerzodes == true)
                {
                    ny["jogviszony_tipusa"].Value = "Határozott idejű munkaviszonyban áll";
                }
                else
                {
                    ny["jogviszony_tipusa"].Value = "Határozatlan idejű munkaviszonyban áll";
                }
            }
            else if (Jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && Jogviszony.SZEMELY.VALLAL.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
            {
                if (Jogviszony.KATAValasztasa == true)
                {
                    ny["jogviszony_tipusa"].Value = "Főállású kisadózó társas vállalkozó(KATA)";
                }
                else
                {
                    ny["jogviszony_tipusa"].Value = "Társas vállalkozás tagja";
                }
            }
            else if (Jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                ny["jogviszony_tipusa"].Value = "Tanulószerződés alapján szakképző iskolai tanulmányokat folytató tanuló";
            }
            else if (Jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Bedolgozo7)
            {
                ny["jogviszony_tipusa"].Value = "Bedolgozó";
            }
            else
            {
                ny["jogviszony_tipusa"].Value = "Munkavégzésre irányuló egyéb jogviszonyban áll";
            }

            ny["teljes_nev"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj"].Value = szemely.TAJ;
            // A missing birth date is formatted as DateTime.MinValue instead of leaving the field
            // unset.
            ny["szul_ido"].Value = datumforma(szemely.SZULIDO ?? DateTime.MinValue);
            ny["adoazonosito"].Value = szemely.ADOAZON;
            ny["adoszam"].Value = vallalat.ADOSZAM;
            ny["helyseg"].Value = szemely.HELYSEG;
            ny["irszam"].Value = szemely.IRSZAM;
            ny["utca"].Value = szemely.KOZTNEV;
            ny["kozterulet_jelleg"].Value = szemely.KOZTER;
            ny["hazszam"].Value = szemely.HAZSZAM;
            ny["epulet"].Value = szemely.EPULET;
            ny["lepcso"].Value = szemely.LEPCSO;
            ny["emelet"].Value = szemely.EMELET;
            ny["ajto"].Value = szemely.AJTO;

            // The bank account fields are filled only when payment is by transfer and BANKSZ is
            // not the empty string. Otherwise the mailing address fields are filled with the
            // person's own address.
            if (Jogviszony.BERFIZMOD == Allando.BerfizetesModja.Atutalas2 && szemely.BANKSZ != "")
            {
                ny["utalassal_keri"].Value = "X";
                // Appending 24 zeros guarantees at least 24 characters, so Substring(8, 16) cannot
                // run past the end. For example, a 16-digit account "1111222233334444" yields
                // "11112222" for the first field and "3333444400000000" for the second.
                String bs = szemely.BANKSZ + "000000000000000000000000";

                ny["bankszamlaszam_elso_r"].Value = bs.Left(8);
                ny["bankszamlaszam_masodik_harm_r"].Value = bs.Substring(8, 16);
            }
            else
            {
                ny["utalassal_keri"].Value = "";
                ny["helyseg_foly"].Value = szemely.HELYSEG;
                ny["irszam_foly"].Value = szemely.IRSZAM;
                ny["utca_foly"].Value = szemely.KOZTNEV;
                ny["kozterulet_jelleg_foly"].Value = szemely.KOZTER;
                ny["hazszam_foly"].Value = szemely.HAZSZAM;
                ny["epulet_foly"].Value = szemely.EPULET;
                ny["lepcso_foly"].Value = szemely.LEPCSO;
                ny["emelet_foly"].Value = szemely.EMELET;
                ny["ajto_foly"].Value = szemely.AJTO;
            }

            ny["vallalat_nev"].Value = vallalat.VNEV;
            ny["adoszam"].Value = vallalat.ADOSZAM;
            ny["szekhely_helyeseg"].Value = vallalat.HELYSEG;
            ny["szekhely_iranyitoszam"].Value = vallalat.IRSZAM;
            ny["szekhely_utca"].Value = vallalat.UTCA;
            ny["szekhely_kozter_jelleg"].Value = vallalat.KOZTER;
            ny["szekhely_hazszam"].Value = vallalat.HAZSZAM;
            ny["szekhely_epulet"].Value = vallalat.EPULET;
            ny["szekhely_lepcsohaz"].Value = vallalat.LEPCSO;
            ny["szekhely_emelet"].Value = vallalat.EMELET;
            ny["szekhely_ajto"].Value = vallalat.AJTO;
            ny["bizt_jogv_kezdet"].Value = datumforma(Jogviszony.BELEPES ?? DateTime.MinValue);
            // The end date is written only when an exit date exists; otherwise the field keeps its
            // existing value.
            if (Jogviszony.KILEPES != null)
                ny["bizt_jogv_vege"].Value = datumforma(Jogviszony.KILEPES ?? DateTime.MinValue);

            // Weekly hours are skipped only for an Ostermelo_Vallakozo1 person of a Tarsas1
            // company. The working-time segments for the current calculation date are ordered by
            // end, and the value of the latest-ending one is used.
            if ((Jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || Adatbazis.DB.vallalat.VTIPUS != Allando.VallalkozasTipusa.Tarsas1))
            {
                ny["heti_munkaora"].ValueD = Segedeszkoz.OsszefuzMunkaido(Jogviszony, Globalis.AktualisSzamfejtesiDatum, Globalis.AktualisSzamfejtesiDatum).OrderBy(m => m.Veg).Last().Ertek;
            }

            // The GYED window is checked first, so when both it and the Orokdij window overlap the
            // current month, the GYED start date is the one written.
            if (Jogviszony.GYEDMelletiMunkavegzes
                && Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.GYEDMelletiMunkavegzesDatumTol, Jogviszony.GYEDMelletiMunkavegzesDatumIg,
                                                            Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)))
            {
                ny["gyed_mellett_kezdet"].Value = datumforma(Jogviszony.GYEDMelletiMunkavegzesDatumTol);
            }
            else if (Jogviszony.OrokdijMelletiMunkavegzes == true
                        && Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.OrokdijMelletiMunkavegzesDatumTol, Jogviszony.OrokdijMelletiMunkavegzesDatumIg,
                                                                    Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)))
            {
                ny["gyed_mellett_kezdet"].Value = datumforma(Jogviszony.OrokdijMelletiMunkavegzesDatumTol);
            }

            return hibaLista.Count;
        }

        public int LetrehozFoLap02(NyomtatvanyElemDictionary ny)
        {
            ny["teljes_nev_2"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj_2"].Value = szemely.TAJ;

            // Only absences with TAVOKAZ 16 are counted, across all loaded calculations. A
            // manually entered day count overrides the computed one item by item before summing.
            var szttav = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(t => t.TAVOK.TAVOKAZ == 16);        //BETEGNAP
            ny["tp_bszmnap"].ValueD_Ures = (szttav.Sum(b => b.KeziNapokSzama ?? b.NapokSzama)).Kerekit();


            // The "X" is set only for a BTP certificate of a Nyugdijas3 employee; in every other
            // case the field is left untouched.
            if (OEPIgazolasTipus == Allando.OEPIgazolasTipus.BTP && Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
            {
                ny["baleset_kieg"].Value = "X";
            }

            return hibaLista.Count;
        }

        public int LetrehozFoLap03(NyomtatvanyElemDictionary ny)
        {
            ny["teljes_nev_3"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj_3"].Value = szemely.TAJ;

            // Each allowance gets "X" only when its entitlement flag is true and its validity
            // period overlaps the current month. For example, an allowance valid until the end of
            // January is blank when February is the current month.
            ny["elsohazasok_kedvezmeny"].Value = !Jogviszony.JarHazasKedvezmeny || !Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.HazasKedvKezdete, Jogviszony.HazasKedvVege, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt))
                                                 ? ""
                                                 : "X";

            ny["szemelyi_kedvezmeny"].Value = Jogviszony.JarSzemelyiKedv != true || !Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.SzemelyiKedvKezdete, Jogviszony.SzemelyiKedvVege, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt))
                                                ? ""
                                                : "X";

            // The family allowance has no date window; any positive dependant count marks it.
            ny["csaladi_kedvezemny"].Value = Jogviszony.KedvezEltartottakSzama > 0
                                                ? "X"
                                                : "";

            ny["anyak4_kedvezmeny"].Value = Jogviszony.JarAnya4GyermekKedvezmeny != true || !Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.Anya4GyermekKedvKezdete, Jogviszony.Anya4GyermekKedvVege, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt))
                                                ? ""
                                                : "X";

            ny["kelthely"].Value = vallalat.HELYSEG;
            ny["keltido"].Value = datumforma(Globalis.AktualisSzamfejtesiDatum);
            ny["ugyintezo_neve"].Value = vallalat.UGYINT;
            ny["ugyintezo_telefonszama"].Value = vallalat.TELEFON;

            return hibaLista.Count;
        }

        public int LetrehozPotlap(NyomtatvanyElemDictionary ny)
        {
            ny["csnev_potlap"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj_potlap"].Value = szemely.TAJ;
            // These are the same TAVOKAZ 16 absences as on page 2, sorted by month and then start
            // day. Only the first 10 go onto the form, into fields numbered 1 to 10.
            List<SZTAVOL> munkaHelyjellegu = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(t => t.TAVOK.TAVOKAZ == 16).OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t => t.TOL).ToList();
            for (int j = 0; j < munkaHelyjellegu.Count() && j < 10; j++)
            {
                // Each date is rebuilt from the calculation year, the month in IDOSZAK and the day
                // in TOL or IG, with a missing day becoming 1. For example, IDOSZAK 3, TOL 5 and
                // IG 12 give 5 March to 12 March of the calculation year.
                ny["pot1_bkezd" + (j + 1)].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, munkaHelyjellegu[j].SZAMFEJT.IDOSZAK, munkaHelyjellegu[j].TOL ?? 1));
                ny["pot1_bvege" + (j + 1)].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, munkaHelyjellegu[j].SZAMFEJT.IDOSZAK, munkaHelyjellegu[j].IG ?? 1));
            }

            int darabszam = 0;
            foreach (OEPIgazolas.JovNemEllatott elem in JovElNemlatottAdatok.OrderBy(e => e.DatumTolDatum))
            {
                // The counter is incremented before the check, so entries 1 to 40 are written and
                // the 41st only records the error and stops the loop.
                darabszam++;

                if (darabszam == 41)
                {
                    HibaLista.Add("Betelt a jövedelemmel el nem látott időszakok számára fenntartott hely!");
                    break;
                }

                ny["pot1_hkezd" + darabszam.ToString()].Value = datumforma(elem.DatumTolDatum);
                ny["pot1_hvege" + darabszam.ToString()].Value = datumforma(elem.DatumIgDatum);
                // JogcimOEP is preferred; the general Jogcim is used only when JogcimOEP is the
                // empty string.
                ny["pot1_hok" + darabszam.ToString()].Value = elem.JogcimOEP == "" ? elem.Jogcim : elem.JogcimOEP;
            }
            // After an overflow the counter is still 41, so the flag is set whenever at least one
            // entry exists.
            if (darabszam > 0)
            {
                ny["jov_el_nem_latott"].Value = "X";
            }


            // Only the two branches below set the value, so for any other kind of employment 0 is
            // written to szerzodeses_jovedelem.
            decimal BTPHAvgBer = 0;


            // Members of a Tarsas1 company get a statutory base: one of the two KATA bases for the
            // current month if KATA is chosen, otherwise the minimum wage for that month.
            if (Jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && Adatbazis.DB.vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
            {
                if (Jogviszony.KATAValasztasa == true)
                {
                    if (Jogviszony.KATAMagasabbAdoValasztasa == true)
                    {
                        BTPHAvgBer = Allando.KATAFoallasuMagasabbEllatasAlapja(Globalis.AktualisHonapInt);
                    }
                    else
                    {
                        BTPHAvgBer = Allando.KATAFoallasuEllatasAlapja(Globalis.AktualisHonapInt);
                    }
                }
                else
                {
                    BTPHAvgBer = Allando.MinimalBer(Globalis.AktualisHonapInt);
                }
            }
            else if (Szamfejtes.TipusJellegbol(Jogviszony.FoglalkozasJellege) == Szamfejtes.Tipus.Alkalmazott)
            {
                decimal teljesEvesErtek = 0;
                decimal tenylegesDolgozottNapokSzama = 0;

                // The employee figure comes from a temporary SZAMFEJT run inside a transaction.
                // That transaction is rolled back and the context is reset on both the success and
                // the error path, before Letrehoz later calls SaveDB.
                using (var tr = Adatbazis.DB.DbForintBer.Connection.BeginTransaction(Adatbazis.DB.TransactionIsolationLevel))
                {
                    try
                    {
                        SZAMFEJT sz = new SZAMFEJT() { JOGAZON = Jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon, JOGVISZONY = Jogviszony, };
                        // The result of SzabadsagDija(1) is multiplied below by the company
                        // working-day count that the same calculation leaves in
                        // sz.MunkanapokSzamaCeges.
                        teljesEvesErtek = new SzamfejtesAlkalmazott(sz, (short)Globalis.AktualisHonapInt, false).SzabadsagDija(1);
                        tenylegesDolgozottNapokSzama = sz.MunkanapokSzamaCeges;
                        tr.Rollback();
                        Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and added to the error list instead of being
                        // rethrown. If the failure happens before both values are read, at least
                        // one of them is still 0, so the product written is 0.
                        log.Error("Hiba a szerződéses jövedelem számítása közben", ex);
                        HibaLista.Add("Hiba a szerződéses jövedelem számítása közben: " + ex.Message);
                        tr.Rollback();
                        Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
                    }
                }
                BTPHAvgBer = teljesEvesErtek * tenylegesDolgozottNapokSzama;
            }

            ny["szerzodeses_jovedelem"].ValueD = BTPHAvgBer;

            // The year columns are the previous and the current calculation year. A previous-year
            // month is marked when its regular contribution base equals the Allando value for that
            // month. A current-year month is marked when its calculation's KATAOsszeg is exactly
            // 75000.
            if (Jogviszony.EVSZJAMOD == Allando.EgyeniSZJAFizetesModja.KATA4 && Jogviszony.KATAMagasabbAdoValasztasa == true)
            {
                ny["kata_ev1"].Value = (Globalis.SzamfejtesiEvInt - 1).ToString();
                foreach (var egb in Jogviszony.EGBiztJarulekElozoEv)
                {
                    if (egb.RendszeresJarulekAlap == Allando.KATAFoallasuMagasabbEllatasAlapjaElozoEv(egb.Ho))
                    {
                        ny["kata_emelt" + egb.Ho].Value = "X";
                    }
                }
                ny["kata_ev2"].Value = Globalis.SzamfejtesiEvInt.ToString();
                foreach (var sz in szamfejtesek)
                {
                    if (sz.KATAOsszeg == 75000)
                    {
                        ny["kata_emeltm" + sz.IDOSZAK].Value = "X";
                    }
                }
            }

            return hibaLista.Count;
        }

    }
}
