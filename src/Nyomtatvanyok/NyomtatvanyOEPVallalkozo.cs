/*
 * Builds one individual-entrepreneur certificate form for a single employment relationship.
 * Letrehoz fills the form header, then writes the first, second and third main pages and the
 * supplementary page into one NyomtatvanyElemDictionary keyed by field name. It then loads that
 * dictionary into the form with NyomtatvanyBaFeltolt and saves the database. Each page method
 * reads the inherited person, company, employment and payroll data and appends problems to the
 * shared HibaLista, returning its running count. Letrehoz returns the final count, so zero means
 * no error was recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using System.Reflection;
using System.Data;
using ClassExtensions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Web;
using System.Xml.Linq;
using static Ber.OEPIgazolas;

namespace Ber
{
    class NyomtatvanyOEPVallalkozo : NyomtatvanyOEPAlap
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public NyomtatvanyOEPVallalkozo(JOGVISZONY jogviszony, string tipus) : base(jogviszony, tipus)
        {
        }

        /// <summary>
        /// Runs the steps in a fixed order: the page methods only write into the dictionary, and
        /// NyomtatvanybaFeltolt must come after all of them so every field is present when the form
        /// is loaded. The database is saved even when errors were recorded.
        /// </summary>
        public override int Letrehoz()
        {
            NyomtatvanyElemDictionary ny = new NyomtatvanyElemDictionary("ONYFEBPENZ_MAK_igbej_vall", this);
            nyomtatvany nyomtatvany = new nyomtatvany();
            // The form object is registered in the list before it is filled, so the list holds the
            // same object that is filled below.
            nyomtatvanyLista.Add(nyomtatvany);

            FejlecKitoltes(nyomtatvany);
            LetrehozFoLap01(ny);
            LetrehozFoLap02(ny);
            LetrehozFoLap03(ny);
            LetrehozPotlap(ny);

            NyomtatvanybaFeltolt(ref nyomtatvany, ref ny);

            Adatbazis.DB.SaveDB();
            return (from x in HibaLista select x).Count();
        }
        private void FejlecKitoltes(nyomtatvany ny)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = "ONYFEBPENZ_MAK_igbej_vallalk";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "3.3";
            ny.nyomtatvanyinformacio.adozo = new adozo();
            // The remark joins the payroll date, the person's current full name and the company
            // name, separated by spaces.
            ny.nyomtatvanyinformacio.megjegyzes = String.Format("{0} {1} {2}", Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true), Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani), vallalat.VNEV);
        }

        public int LetrehozFoLap01(NyomtatvanyElemDictionary ny)
        {
            // The branches below are tested in order and the first match wins, so the more
            // specific cases (őstermelő company, pensioner, full-time with KATA4 payment) must
            // stay above the general full-time case. If no branch matches, jogviszony_tipusa is
            // left unset.
            ny["ellatas_tipus"].Value = OEPIgazolasTipus;

            if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
            {
                ny["jogviszony_tipusa"].Value = "Mezőgazdasági őstermelő";
            }
            else if (Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
            {
                ny["jogviszony_tipusa"].Value = "Kiegészítő tevékenységet folytató egyéni vállalkozó";
            }
            else if (Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 && vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4)
            {
                ny["jogviszony_tipusa"].Value = "Főállású kisadózó egyéni vállalkozó";
            }
            else if (Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && Jogviszony.MASHOL36 == true && !szemely.Diak)
            {
                ny["jogviszony_tipusa"].Value = "Heti 36 órás munkaidő mellett egyéni vállalkozó";
            }
            else if (Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && Jogviszony.MASHOL36 == true && szemely.Diak)
            {
                ny["jogviszony_tipusa"].Value = "Közép vagy f.fokú okt.intézmény nappali tagozatán tanulm.mellett egyéni vállalkozó";
            }
            else if (Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && Jogviszony.MASHOLTAG == true)
            {
                ny["jogviszony_tipusa"].Value = "Társas vállalkozás mellett egyéni vállalkozó";
            }
            else if (Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 || Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4 || Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZKoteles5)
            {
                ny["jogviszony_tipusa"].Value = "Főfoglalkozású egyéni vállalkozó";
            }

            ny["teljes_nev"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj"].Value = szemely.TAJ;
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

            // Requesting transfer needs both the transfer payment mode and a non-empty bank
            // account. Otherwise the payout address fields are filled from the person's own
            // address instead.
            if (Jogviszony.BERFIZMOD == Allando.BerfizetesModja.Atutalas2 && szemely.BANKSZ != "")
            {
                ny["utalassal_keri"].Value = "X";
                // The account number is padded with 24 zeros, so the two slices below never run
                // past the end. For example, a 16-digit account 1234567812345678 gives 12345678 as
                // the first part and 12345678 followed by 00000000 as the second.
                string bankszla = szemely.BANKSZ + "000000000000000000000000";
                ny["bankszamlaszam_elso_r"].Value = bankszla.Left(8);
                ny["bankszamlaszam_masodik_harm_r"].Value = bankszla.Substring(8, 16);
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

            ny["bizt_jogv_kezdet"].Value = datumforma(Jogviszony.BELEPES ?? DateTime.MinValue);
            // The end of the insured relationship is written only when a leaving date exists. The
            // start falls back to DateTime.MinValue when BELEPES is null.
            if (Jogviszony.KILEPES != null)
            {
                ny["bizt_jogv_vege"].Value = datumforma(Jogviszony.KILEPES ?? DateTime.MinValue);
            }
            ny["ebiztk"].Value = datumforma(vallalat.ALAKUL);
            // Only for pensioners, the supplementary-activity start and end repeat the
            // employment's entry and leaving dates.
            if (Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
            {
                ny["kiegk"].Value = datumforma(Jogviszony.BELEPES);
                ny["kiegv"].Value = datumforma(Jogviszony.KILEPES);
            }

            // Work alongside GYED takes precedence: the work-alongside-örökdíj start is used only
            // when the GYED case does not apply. Either one is written only if its period overlaps
            // the current payroll month.
            if (Jogviszony.GYEDMelletiMunkavegzes && Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.GYEDMelletiMunkavegzesDatumTol, Jogviszony.GYEDMelletiMunkavegzesDatumIg, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)))
            {
                ny["gyed_mellett_kezdet"].Value = datumforma(Jogviszony.GYEDMelletiMunkavegzesDatumTol);
            }
            else if (Jogviszony.OrokdijMelletiMunkavegzes == true && Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.OrokdijMelletiMunkavegzesDatumTol, Jogviszony.OrokdijMelletiMunkavegzesDatumIg, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)))
            {
                ny["gyed_mellett_kezdet"].Value = datumforma(Jogviszony.OrokdijMelletiMunkavegzesDatumTol);
            }
            
            return HibaLista.Count();
        }

        public int LetrehozFoLap02(NyomtatvanyElemDictionary ny)
        {
            ny["teljes_nev_2"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj_2"].Value = szemely.TAJ;

            // The accident-supplement box is ticked only for the BTP certificate type combined
            // with the pensioner employment mode.
            if (OEPIgazolasTipus == Allando.OEPIgazolasTipus.BTP && Jogviszony.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
            {
                ny["baleset_kieg"].Value = "X";
            }

            return HibaLista.Count();
        }
        
        public int LetrehozFoLap03(NyomtatvanyElemDictionary ny)
        {
            ny["teljes_nev_3"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj_3"].Value = szemely.TAJ;

            // Each allowance box gets an X only when the allowance is flagged and its validity
            // period overlaps the current payroll month. The family allowance is an exception: it
            // depends only on having more than zero dependants.
            ny["elsohazasok_kedvezmeny"].Value = Jogviszony.JarHazasKedvezmeny == true && Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.HazasKedvKezdete, Jogviszony.HazasKedvVege, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)) ? "X" : "";
            ny["szemelyi_kedvezmeny"].Value = Jogviszony.JarSzemelyiKedv == true && Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.SzemelyiKedvKezdete, Jogviszony.SzemelyiKedvVege, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)) ? "X" : "";
            ny["csaladi_kedvezemny"].Value = Jogviszony.KedvezEltartottakSzama > 0 ? "X" : "";
            ny["anyak4_kedvezmeny"].Value = Jogviszony.JarAnya4GyermekKedvezmeny == true && Segedeszkoz.VanAtfedesazIdoszakokKozott(Jogviszony.Anya4GyermekKedvKezdete, Jogviszony.Anya4GyermekKedvVege, Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)) ? "X" : "";

            ny["kelthely"].Value = vallalat.HELYSEG;
            ny["keltido"].Value = datumforma((Globalis.AktualisSzamfejtesiDatum));
            ny["ugyintezo_neve"].Value = vallalat.UGYINT;
            ny["ugyintezo_telefonszama"].Value = vallalat.TELEFON;

            return HibaLista.Count();
        }

        public int LetrehozPotlap(NyomtatvanyElemDictionary ny)
        {
            ny["csnev_potlap"].Value = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            ny["taj_potlap"].Value = szemely.TAJ;


            // Collects absence records with TAVOKAZ 16 from all payroll runs, sorted by payroll
            // month and then start day. Only the first 10 fit into the numbered
            // pot1_bkezd/pot1_bvege fields.
            List<SZTAVOL> tavollet = szamfejtesek.SelectMany(s => s.SZTAVOL).Where(t => t.TAVOK.TAVOKAZ == 16).OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t => t.TOL).ToList();
            for (int i = 0; i < tavollet.Count() && i < 10  ; i++)
            {
                // Each date is built from the payroll year, the record's payroll month and its
                // day. A missing day defaults to 1, so a record with no TOL in month 3 starts on
                // the 1st of March.
                ny["pot1_bkezd" + (i+1) ].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, tavollet[i].SZAMFEJT.IDOSZAK, tavollet[i].TOL ?? 1));
                ny["pot1_bvege" + (i+1)].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, tavollet[i].SZAMFEJT.IDOSZAK, tavollet[i].IG ?? 1));

            }

            int j = 0;
            // Periods without income are written in start-date order into numbered fields 1 to 40.
            // Reaching a 41st item records an error and stops, so the surplus periods are left off
            // the form.
            foreach (OEPIgazolas.JovNemEllatott jne in JovElNemlatottAdatok.OrderBy(e => e.DatumTolDatum))
            {
                j++;
                if (j == 41)
                {
                    HibaLista.Add("Betelt a jövedelemmel el nem látott időszakok számára fenntartott hely!");
                    break;
                }
                ny["pot1_hkezd" + j.ToString()].Value = datumforma(jne.DatumTolDatum);
                ny["pot1_hvege" + j.ToString()].Value = datumforma(jne.DatumIgDatum);
                // The OEP-specific legal-basis code is used unless it is empty, in which case the
                // general legal basis is written.
                ny["pot1_hok" + j.ToString()].Value = jne.JogcimOEP == "" ? jne.Jogcim : jne.JogcimOEP;
            }

            // The contractual income is the higher KATA care base when both KATA and the higher
            // tax option are chosen, the normal KATA care base when only KATA is chosen, and
            // otherwise the minimum wage, each taken for the current payroll month.
            Decimal szerzodesesJovedelem = new decimal();
            if (Jogviszony.KATAValasztasa == true)
            {
                if (Jogviszony.KATAMagasabbAdoValasztasa == true)
                {
                    szerzodesesJovedelem = Allando.KATAFoallasuMagasabbEllatasAlapja(Globalis.AktualisHonapInt);
                }
                else
                {
                    szerzodesesJovedelem = Allando.KATAFoallasuEllatasAlapja(Globalis.AktualisHonapInt);
                }
            }
            else
            {
                szerzodesesJovedelem = Allando.MinimalBer(Globalis.AktualisHonapInt);
            }

            ny["szerzodeses_jovedelem"].ValueD = szerzodesesJovedelem;
            // The monthly boxes for the previous year are ticked where that month's regular
            // contribution base equals the higher KATA base for that month. The field name uses
            // the month number from rj.Ho.
            if (Jogviszony.EVSZJAMOD == Allando.EgyeniSZJAFizetesModja.KATA4 && Jogviszony.KATAMagasabbAdoValasztasa == true)
            {
                ny["kata_ev1"].Value = (Globalis.SzamfejtesiEvInt - 1).ToString();
                foreach (EGBiztJarulekElozoEv rj in Jogviszony.EGBiztJarulekElozoEv)
                {
                    if (rj.RendszeresJarulekAlap == Allando.KATAFoallasuMagasabbEllatasAlapjaElozoEv(rj.Ho))
                    {
                        ny["kata_emelt" + rj.Ho].Value = "X";
                    }
                }

                ny["kata_ev2"].Value = Globalis.SzamfejtesiEvInt.ToString();
                // The current-year boxes are ticked for each payroll run whose KATAOsszeg equals
                // 75000, keyed by that run's month.
                foreach (SZAMFEJT szarm in szamfejtesek)
                {
                    if (szarm.KATAOsszeg == 75000)
                    {
                        ny["kata_emeltm" + szarm.IDOSZAK.ToString()].Value = "X";
                    }
                }
            }
            return HibaLista.Count();
        }
    }
}
