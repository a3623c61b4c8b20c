/*
 * Builds the 08INT monthly return for one employer: a company-level 08INTA form, plus one 08INTM
 * form for each listed person who has payrolls in the month. The constructor fixes the person
 * list, the employer and the period. Letrehoz then validates, fills the company form through
 * LetrehozCeges, walks the persons in sorted order calling LetrehozSzemelyes, and finally writes
 * company totals from OsszesitoSzamitas. The current person is held in aktualisSzemely, which the
 * per-person header and page methods read, so it must be set before they run. Letrehoz and the
 * Letrehoz* helpers return the number of messages in hibaLista, so zero means no problem was
 * recorded.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Ber.Konstans;
    using ClassExtensions;
    using log4net;

    internal class Nyomtatvany08INT : NyomtatvanyAlap
    {
        /// <summary>
        /// Copy of the constructor's list, sorted by family name, then given name, then tax id;
        /// this order sets the order of the per-person forms.
        /// </summary>
        private List<SZEMELY> Szemelyek;
        /// <summary>
        /// Employer taken from the first person passed in. It stays null when the list is empty,
        /// and Letrehoz returns on an empty list before anything reads this field.
        /// </summary>
        private VALLAL vallalat;
        /// <summary>
        /// Person being processed. The loop in Letrehoz sets it, and FejlecKitoltes08INTM,
        /// LetrehozSzemelyesSzamfejtes and Fejlec03 read it instead of a parameter.
        /// </summary>
        private SZEMELY aktualisSzemely;

        /// <summary>
        /// Reported period, narrowed to the employer's founding or closing date when that date
        /// falls inside the requested range.
        /// </summary>
        private DateTime KezdoDatum, VegDatum;
        /// <summary>
        /// Month number of the range end. It selects which payroll periods (IDOSZAK) are included
        /// and is printed in the form notes.
        /// </summary>
        private int Honap;
        private string HibasVonalkod;

        /// <summary>
        /// hibasVonalkod defaults to empty; when it is given, it is written to the company form's
        /// vonalkod field. Example: for a range of 1 to 31 March with ALAKUL on 10 March, if In
        /// reports that date as inside the range, KezdoDatum becomes 10 March and VegDatum stays 31
        /// March.
        /// </summary>
        public Nyomtatvany08INT(List<SZEMELY> szemelyek, DateTime tol, DateTime ig, BevallasTipus tipus, string hibasVonalkod = "")
        {
            Szemelyek = szemelyek.OrderBy(sz => sz.VEZNEV).ThenBy(sz => sz.UTONEV).ThenBy(sz => sz.ADOAZON).ToList();
            if (szemelyek.Count() > 0)
            {
                // Taken from the unsorted input's first element; Letrehoz later rejects lists that
                // span more than one employer.
                vallalat = szemelyek.First().VALLAL;
            }
            if (vallalat != null && vallalat.ALAKUL.In(tol, ig))
            {
                KezdoDatum = vallalat.ALAKUL.Value;
            }
            else
            {
                KezdoDatum = tol;
            }
            if (vallalat != null && vallalat.CEGVEGE.In(tol, ig))
            {
                VegDatum = vallalat.CEGVEGE.Value;
            }
            else
            {
                VegDatum = ig;
            }
            // Only the month of ig is kept, not its year.
            Honap = ig.Month;
            this.Tipus = tipus;
            HibasVonalkod = hibasVonalkod;
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
        }



        /// <summary>
        /// Fills the 08INTA metadata header. For a KulfoldiCeg1 employer the taxpayer is the
        /// company, by name and tax number; otherwise it is the employer's first linked person, by
        /// full name and tax id. The missing-identity check adds an error only when KellHiba is
        /// true, and LetrehozCeges passes false.
        /// </summary>
        private void FejlecKitoltes08INT_A(nyomtatvany ny, bool KellHiba)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.SzamfDatumEv + "08INTA";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "1.0";
            ny.nyomtatvanyinformacio.adozo = new adozo();
            if (vallalat.TBj56ATipus == Allando.Tbj56A.KulfoldiCeg1)
            {
                ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
                ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            }
            else
            {
                ny.nyomtatvanyinformacio.adozo.nev = Segedeszkoz.TeljesNev(vallalat.SZEMELY.First(), Segedeszkoz.NevTipus.Mostani);
                ny.nyomtatvanyinformacio.adozo.adoazonosito = vallalat.SZEMELY.First().ADOAZON;
            }
            // The note reads the company name plus a two-digit month; for example, month 3 gives
            // "03. hó".
            ny.nyomtatvanyinformacio.megjegyzes = vallalat.VNEV + " " + Honap.ToString("D2") + ". hó";

            ny.nyomtatvanyinformacio.idoszak = new idoszak();
            ny.nyomtatvanyinformacio.idoszak.tol = datumforma(KezdoDatum, false);
            ny.nyomtatvanyinformacio.idoszak.ig = datumforma(VegDatum, false);
            if ((((ny.nyomtatvanyinformacio.adozo.nev == "") &&
                (ny.nyomtatvanyinformacio.adozo.adoszam == "")) &&
                (ny.nyomtatvanyinformacio.adozo.adoazonosito == "")) &&
                KellHiba)
            {
                hibaLista.Add("Az adózó következő 3 paramétere közül legalább egyet meg kell adni: Név,adószám,adóazonosító!");
            }
        }

        /// <summary>
        /// Fills the 08INTM header for aktualisSzemely, which must already be set. In the
        /// non-KulfoldiCeg1 case the taxpayer tax id comes from the employer's first person, while
        /// the name comes from the current person. The munkavallalo item carries the current
        /// person's name and tax id.
        /// </summary>
        private void FejlecKitoltes08INTM(nyomtatvany ny, bool KellHiba)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.SzamfDatumEv + "08INTM";
            ny.nyomtatvanyinformacio.adozo = new adozo();
            if (vallalat.TBj56ATipus == Allando.Tbj56A.KulfoldiCeg1)
            {
                ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
                ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            }
            else
            {
                ny.nyomtatvanyinformacio.adozo.adoazonosito = vallalat.SZEMELY.First().ADOAZON;
                ny.nyomtatvanyinformacio.adozo.nev = Segedeszkoz.TeljesNev(aktualisSzemely, Segedeszkoz.NevTipus.Mostani);
            }
            ny.nyomtatvanyinformacio.megjegyzes = Segedeszkoz.TeljesNev(aktualisSzemely, Segedeszkoz.NevTipus.Mostani) + " " + Honap.ToString("D2") + ". hó";

            munkavallalo tmp = new munkavallalo();
            tmp.nev = Segedeszkoz.TeljesNev(aktualisSzemely, Segedeszkoz.NevTipus.Mostani);
            tmp.adoazonosito = aktualisSzemely.ADOAZON;
            ny.nyomtatvanyinformacio.Item = tmp;
            if ((((ny.nyomtatvanyinformacio.adozo.nev == "") &&
                (ny.nyomtatvanyinformacio.adozo.adoszam == "")) &&
                (ny.nyomtatvanyinformacio.adozo.adoazonosito == "")) &&
                KellHiba)
            {
                hibaLista.Add("Az adózó következő 3 paramétere közül legalább egyet meg kell adni: Név,adószám,adóazonosító!");
            }
        }

        /// <summary>
        /// Runs the whole build. Failures that make the build impossible return early with the
        /// error count. The single-person rule for Munkavallalokent2 only records an error and lets
        /// the build continue. The period check compares month numbers only.
        /// </summary>
        public override int Letrehoz()
        {
            if (!Szamfejtes.TBJ56ASzerint())
            {
                hibaLista.Add("Nem TBJ56A szerint adózó cég!");
                return this.hibaLista.Count();
            }
            if (Szemelyek.Count == 0)
            {
                hibaLista.Add("Nincsenek dolgozók a kiválasztott halmazban!");
                return this.hibaLista.Count();
            }

            if (Szemelyek.Count > 1 && vallalat.TBj56ATipus == Allando.Tbj56A.Munkavallalokent2)
            {
                hibaLista.Add("Ha munkavállalóként nyújtja be a bevallást, csak egy személy tartozhat a céghez!");
            }

            if (Szemelyek.Select(s => s.VALLAL).Distinct().Count() != 1)
            {
                hibaLista.Add("A dolgozók halmaza több céghez tartozik!");
                return this.hibaLista.Count();
            }
            if (KezdoDatum.Month != VegDatum.Month)
            {
                hibaLista.Add("Az időszak határainak egy hónapon belül kell lenniük!");
                return this.hibaLista.Count();
            }

            Program.foForm.progressBar.Minimum = 0;
            // One step per person, plus one for the summary calculation.
            Program.foForm.progressBar.Maximum = Szemelyek.Count() + 1;
            Program.foForm.progressBar.Value = 0;
            Program.foForm.progressBar.Visible = true;


            NyomtatvanyElemDictionary ceges = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "08INTA", this);
            nyomtatvany ny08INTA = new nyomtatvany();
            // Added before any personal form, so the company form comes first in nyomtatvanyLista.
            nyomtatvanyLista.Add(ny08INTA);

            // Céges kezdőlap feltöltése
            LetrehozCeges(ceges, ny08INTA);

            // Magánszemélyek feltöltése
            foreach (SZEMELY item in Szemelyek)
            {
                // Must be set before LetrehozSzemelyes, because its helpers read this field.
                aktualisSzemely = item;
                LetrehozSzemelyes(item, ceges);
                Program.foForm.progressBar.Value++;
            }

            // Payrolls of all persons for the month. When there are none, the company form is
            // uploaded without totals and the bar is hidden without its final step.
            IEnumerable<SZAMFEJT> SID = Szamfejtesek();
            if (SID == null || SID.Count() == 0)
            {
                NyomtatvanybaFeltolt(ref ny08INTA, ref ceges, null, false);
                Program.foForm.progressBar.Visible = false;
                return this.hibaLista.Count();
            }

            OsszesitoSzamitas osser = new OsszesitoSzamitas();
            osser.Szamol(false, "", Szemelyek);
            Program.foForm.progressBar.Value++;
            Program.foForm.progressBar.Visible = false;

            // Each of the three totals is written three ways: the rounded amount; the amount from
            // the _ker query divided by 1000; and the EzresKerekitesKulonbseg result, computed
            // from that thousand value and the unrounded query. A null query result counts as 0 in
            // the last two.
            ceges["szocho_ado_ossz"].ValueD_Ures = osser.AdatLekerdez("TBJ56A_szochoado").Kerekit();
            ceges["szocho_ado_ossz_ezer"].ValueD_Ures = (osser.AdatLekerdez("TBJ56A_szochoado_ker") ?? 0) / 1000;
            ceges["szocho_ado_ossz_ezer_kerekit"].Value = EzresKerekitesKulonbseg(ceges["szocho_ado_ossz_ezer"].ValueD, (osser.AdatLekerdez("TBJ56A_szochoado") ?? 0));

            ceges["TBJ87AJarulek_ossz_kepviselo"].ValueD_Ures = osser.AdatLekerdez("tbj_ceget_kulfbiztkotjar_kepviselo_osszesen").Kerekit();
            ceges["TBJ87AJarulek_ossz_kepviselo_ezer"].ValueD_Ures = (osser.AdatLekerdez("tbj_ceget_kulfbiztkotjar_kepviselo_osszesen_ker") ?? 0) / 1000;
            ceges["TBJ87AJarulek_ossz_kepviselo_ezer_kerekit"].Value = EzresKerekitesKulonbseg(ceges["TBJ87AJarulek_ossz_kepviselo_ezer"].ValueD, (osser.AdatLekerdez("tbj_ceget_kulfbiztkotjar_kepviselo_osszesen") ?? 0));

            ceges["TBJ87AJarulek_ossz_munkavallalo"].ValueD_Ures = osser.AdatLekerdez("tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen").Kerekit();
            ceges["TBJ87AJarulek_ossz_munkavallalo_ezer"].ValueD_Ures = (osser.AdatLekerdez("tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen_ker") ?? 0) / 1000;
            ceges["TBJ87AJarulek_ossz_munkavallalo_ezer_kerekit"].Value = EzresKerekitesKulonbseg(ceges["TBJ87AJarulek_ossz_munkavallalo_ezer"].ValueD, (osser.AdatLekerdez("tbj_ceget_kulfbiztkotjar_munkavallalo_osszesen") ?? 0));
            NyomtatvanybaFeltolt(ref ny08INTA, ref ceges, null, false);
            // The database is saved only on this full path, not on any early return.
            Adatbazis.DB.SaveDB();
            return this.hibaLista.Count();
        }

        /// <summary>
        /// Fills the company-level fields of the 08INTA form from vallalat and the period.
        /// helyesbites gives "H", onellenorzes and helyesbitesESOnellenorzes give "O", and any
        /// other type leaves bevallas_jelleg unset.
        /// </summary>
        public int LetrehozCeges(NyomtatvanyElemDictionary ceges, nyomtatvany ny08INTA)
        {
            FejlecKitoltes08INT_A(ny08INTA, false);

            // Bevallás jellege
            if (Tipus == BevallasTipus.helyesbites)
            {
                ceges["bevallas_jelleg"].Value = "H";
            }
            else if (Tipus == BevallasTipus.onellenorzes)
            {
                ceges["bevallas_jelleg"].Value = "O";
            }
            else if (Tipus == BevallasTipus.helyesbitesESOnellenorzes)
            {
                ceges["bevallas_jelleg"].Value = "O";
            }
            if (Tipus == BevallasTipus.helyesbites)
            {
                ceges["bevallas_jelleg"].Value = "H";
            }
            // Only a non-empty barcode is written; the empty default leaves the field untouched.
            if (HibasVonalkod.NotNullOrEmpty())
            {
                ceges["vonalkod"].Value = HibasVonalkod;
            }

            // A KulfoldiCeg1 employer is identified by company name and tax number. Other types
            // are identified as the employer's first linked person, with the foreign state and
            // foreign id taken from the TBj56A fields.
            if (vallalat.TBj56ATipus==Allando.Tbj56A.KulfoldiCeg1)
            {
                ceges["vallalat_nev"].Value = vallalat.VNEV;
                ceges["adoszam"].Value = vallalat.ADOSZAM;
            }
            else
            {
                ceges["vallalat_nev"].Value= Segedeszkoz.TeljesNev( vallalat.SZEMELY.First(),Segedeszkoz.NevTipus.Mostani);
                ceges["adoazonosito_jel"].Value =vallalat.SZEMELY.First().ADOAZON;
                ceges["kulfoldi_allam"].Value=vallalat.TBj56AAllam;
                ceges["kulfoldi_azonosito_szam"].Value = vallalat.TBj56AAzonosito;

                ceges["csaladi_titulus"].Value = vallalat.SZEMELY.First().TITULUS;
                ceges["csaladi_vnev"].Value = vallalat.SZEMELY.First().VEZNEV;
                ceges["csaladi_knev"].Value = vallalat.SZEMELY.First().UTONEV;
            }
            // Address, contact and period fields are written for every employer type.
            ceges["szekhely_iranyitoszam"].Value = vallalat.IRSZAM;
            ceges["szekhely_varos"].Value = vallalat.HELYSEG;
            ceges["szekhely_kozter_nev"].Value = vallalat.UTCA;
            ceges["szekhely_kozter_jelleg"].Value = vallalat.KOZTER;
            ceges["szekhely_hazszam"].Value = vallalat.HAZSZAM;
            ceges["szekhely_epulet"].Value = vallalat.EPULET;
            ceges["szekhely_lepcsohaz"].Value = vallalat.LEPCSO;
            ceges["szekhely_emelet"].Value = vallalat.EMELET;
            ceges["szekhely_ajto"].Value = vallalat.AJTO;

            ceges["ugyintezo_telefonszama"].Value = vallalat.TELEFON;
            ceges["ugyintezo_neve"].Value = vallalat.UGYINT;
            ceges["kezdo_datum"].Value = datumforma(KezdoDatum, false);
            ceges["veg_datum"].Value = datumforma(VegDatum, false);
            ceges["TB56A_jellege"].Value = vallalat.TBj56ATipus;
            return this.hibaLista.Count();
        }

        // Adott személyre felviszi a szemelyes adatokat
        public int LetrehozSzemelyes(SZEMELY szemely, NyomtatvanyElemDictionary ceges)
        {
            // A person with no payrolls in the month gets no form and is not counted in
            // maganszemelyek_szama. Otherwise the first payroll also fills the personal main page,
            // and every payroll gets its own 03 page numbered by its position; for example, the
            // second payroll gets jogviszonysrsz_03 "002".
            IEnumerable<SZAMFEJT> sid = Szamfejtesek(szemely);
            if (sid == null || sid.Count() == 0)
            {
                return this.hibaLista.Count();
            }

            // Counts only the persons who actually get a form.
            ceges["maganszemelyek_szama"].ValueD++;
            nyomtatvany ny08M = new nyomtatvany();
            nyomtatvanyLista.Add(ny08M);

            FejlecKitoltes08INTM(ny08M, false);

            int jogviszonyS_SZamlalo = 0;
            NyomtatvanyElemDictionary szem = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "08INTM", this);
            foreach (SZAMFEJT item in sid)
            {
                jogviszonyS_SZamlalo++;
                if (jogviszonyS_SZamlalo == 1)
                {
                    LetrehozSzemelyesSzamfejtes(item, szem, ceges, ny08M, szemely);
                }
                Lap08INT_M03(item, szem, ceges, jogviszonyS_SZamlalo);
            }
            NyomtatvanybaFeltolt(ref ny08M, ref szem, szemely);
            return this.hibaLista.Count();
        }

        /// <summary>
        /// Fills the personal main page. JogviszonySorszam is set to 1 so these fields go to the
        /// first occurrence. Personal data is read from aktualisSzemely, which Letrehoz sets to the
        /// same person it passes down here.
        /// </summary>
        public int LetrehozSzemelyesSzamfejtes(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, nyomtatvany ny08M, SZEMELY szemely)
        {
            szem.JogviszonySorszam = 1;
            if (vallalat.TBj56ATipus == Allando.Tbj56A.KulfoldiCeg1)
            {
                szem["vallalat_nev"].Value = vallalat.VNEV;
                szem["adoszam"].Value = vallalat.ADOSZAM;
            }
            else
            {
                szem["adozo_adoazonosito_jel"].Value = vallalat.SZEMELY.First().ADOAZON;
                szem["vallalat_nev"].Value = Segedeszkoz.TeljesNev(vallalat.SZEMELY.First(),Segedeszkoz.NevTipus.Mostani);
                szem["adozo_kulfoldi_allam"].Value = vallalat.TBj56AAllam;
                szem["adozo_kulfoldi_azonosito_szam"].Value = vallalat.TBj56AAzonosito;

                szem["folap_titulus"].Value = vallalat.SZEMELY.First().TITULUS;
                szem["folap_csnev"].Value = vallalat.SZEMELY.First().VEZNEV;
                szem["folap_utonev"].Value = vallalat.SZEMELY.First().UTONEV;
            }
            szem["adoazonosito_jel"].Value = aktualisSzemely.ADOAZON;
            // A true gender gives "1" and false gives "2"; a null gender leaves the field empty.
            if (aktualisSzemely.NEME.HasValue)
            {
                szem["neme"].Value = (aktualisSzemely.NEME == true) ? "1" : "2";
            }

            // The citizenship code is looked up in the country table by OrszagAzon; when no row
            // matches, the field stays empty.
            Orszag allampolgarsag = Ber.CSVReader.Orszag.FirstOrDefault(o => o.OrszagAzon == aktualisSzemely.ALLAMPOLG);
            if (allampolgarsag != null) {
                if (allampolgarsag != null) {
                    szem["allampolgarsag"].Value = allampolgarsag.ISO3166;
                }
            }

            szem["csaladi_titulus"].Value = aktualisSzemely.TITULUS;
            szem["csaladi_vnev"].Value = aktualisSzemely.VEZNEV;
            szem["csaladi_knev"].Value = aktualisSzemely.UTONEV;
            szem["szuletesi_vnev"].Value = aktualisSzemely.LVEZNEV;
            szem["szuletesi_knev"].Value = aktualisSzemely.LUTONEV;
            szem["anyja_szuletesi_vnev"].Value = aktualisSzemely.AVEZNEV;
            szem["anyja_szuletesi_knev"].Value = aktualisSzemely.AUTONEV;
            szem["szuletesi_hely"].Value = aktualisSzemely.SZULHELY;
            // A missing birth date is formatted as DateTime.MinValue.
            szem["szuletesi_ido"].Value = datumforma(aktualisSzemely.SZULIDO ?? DateTime.MinValue, false);
            szem["tajszam"].Value = aktualisSzemely.TAJ;
            return this.hibaLista.Count();
        }

        /// <summary>
        /// Adds the 03 page entries for one payroll. It starts at the first page whose lapszam_03
        /// is still empty and adds the payroll's rounded amounts there. It then writes one date row
        /// per unpaid absence, moving to the next page index after each row.
        /// </summary>
        private void Lap08INT_M03(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            // Egy oldal
            szem.JogviszonySorszam= ElsoSzabadOldal(szem);

            Fejlec03(sz, szem, jogviszonySzama);

            // Amounts are added with +=, so they accumulate on the starting page.
            szem["szocho_ado_alap_03"].ValueD_Ures += sz.SzocHoAdoAlap.Kerekit();
            szem["szocho_ado_osszeg_03"].ValueD_Ures += sz.SzocHoOsszeg.Kerekit();
            // For KulfoldiCeg1 the TBJA56 amounts are split: the INT company-burdened part goes to
            // the employee columns and the rest goes to the representative columns. Example: a
            // base of 500000 with 200000 company-burdened gives 300000 representative and 200000
            // employee. A null part counts as 0.
            if (vallalat.TBj56ATipus == Allando.Tbj56A.KulfoldiCeg1)
            {
                szem["TBJ87AJarulek_alap_kepviselo_03"].ValueD_Ures += ((sz.TBJA56BiztFoglJarulekAlap ?? 0) - (sz.INTCegetTerheloTbJarulekAlap ?? 0)).Kerekit();
                szem["TBJ87AJarulek_osszeg_kepviselo_03"].ValueD_Ures += ((sz.TBJA56BiztFoglJarulekOsszeg ?? 0) - (sz.INTCegetTerheloTbJarulekOsszeg ?? 0)).Kerekit();

                szem["TBJ87AJarulek_alap_munkavallalo_03"].ValueD_Ures += (sz.INTCegetTerheloTbJarulekAlap ?? 0).Kerekit();
                szem["TBJ87AJarulek_osszeg_munkavallalo_03"].ValueD_Ures += (sz.INTCegetTerheloTbJarulekOsszeg ?? 0).Kerekit();
            }
            else
            {
                szem["TBJ87AJarulek_alap_munkavallalo_03"].ValueD_Ures += sz.TBJA56BiztFoglJarulekAlap.Kerekit();
                szem["TBJ87AJarulek_osszeg_munkavallalo_03"].ValueD_Ures += sz.TBJA56BiztFoglJarulekOsszeg.Kerekit();
            }


            // Ha a jogviszony több részre esik szét, több sor lesz
            foreach (SZTAVOL sor in sz.SZTAVOL.Where(t => t.FIZETETT == false).OrderBy(t => t.TOL))
            {
                // The starting page already has its header from before the loop; later indices get
                // a fresh one. Example: starting on page 1 with two unpaid absences, the first row
                // lands on page 1 and the second on page 2 with its own header. The index ends at
                // 3, which ElsoSzabadOldal then reports as free for the next payroll.
                if (szem.JogviszonySorszam != 1)
                {
                    Fejlec03(sz, szem, jogviszonySzama);
                }
                // Dates use the payroll year and month with the absence's day numbers; a null day
                // becomes day 1.
                szem["jarulektol_03"].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, sz.IDOSZAK, sor.TOL ?? 1), false);
                szem["jarulekig_03"].Value = datumforma(new DateTime(Globalis.SzamfejtesiEvInt, sz.IDOSZAK, sor.IG ?? 1), false);
                szem.JogviszonySorszam++;
            }

        }

        /// <summary>
        /// Writes the 03 page header at the current JogviszonySorszam: the page number as two
        /// digits, the employer identity by type, the current person, the payroll's insurance dates
        /// and the payroll ordinal as three digits. For example, page 1 gives "01" and ordinal 1
        /// gives "001".
        /// </summary>
        private void Fejlec03(SZAMFEJT sz, NyomtatvanyElemDictionary szem, int jogviszonySzama)
        {
            szem["lapszam_03"].Value = szem.JogviszonySorszam.ToString("D2");
            if (vallalat.TBj56ATipus == Allando.Tbj56A.KulfoldiCeg1)
            {
                szem["adozo_adoszam_03"].Value = vallalat.ADOSZAM;
            }
            else
            {
                szem["adozo_adoazonosito_jel_03"].Value = vallalat.SZEMELY.First().ADOAZON;
                szem["adozo_kulfoldi_allam_03"].Value = vallalat.TBj56AAllam;
                szem["kulfoldi_azonosito_szam_03"].Value = vallalat.TBj56AAzonosito;
            }

            szem["adoazonosito_jel_03"].Value = aktualisSzemely.ADOAZON;
            szem["csaladi_titulus_03"].Value = aktualisSzemely.TITULUS;
            szem["csaladi_vnev_03"].Value = aktualisSzemely.VEZNEV;
            szem["csaladi_knev_03"].Value = aktualisSzemely.UTONEV;
            szem["biztositastol_03"].Value = datumforma(sz.SzamfejtesKezdet, false);
            szem["biztositasig_03"].Value = datumforma(sz.SzamfejtesVeg, false);
            // Uses the form-wide KezdoDatum rather than the payroll's start, keeping the last six
            // characters of its formatted text.
            szem["jogviszonytol_03"].Value = Segedeszkoz.Right(datumforma(KezdoDatum, false), 6);
            szem["jogviszonysrsz_03"].Value = jogviszonySzama.ToString("D3");
        }

        /// <summary>
        /// Returns the first index from 1 to 98 whose lapszam_03 is not filled in; if every one is
        /// filled, it returns 1.
        /// </summary>
        private int ElsoSzabadOldal(NyomtatvanyElemDictionary szem)
        {
            for (int i = 1; i < 99; i++)
            {
                if (!(szem["lapszam_03", i].KiVanToltve))
                {
                    return i;
                }
            }
            return 1;
        }

        // A személyhez ebben a hónapban tartozó számfejtések
        private IEnumerable<SZAMFEJT> Szamfejtesek(SZEMELY szemely = null)
        {
            // A rekordokhoz acendig rendezve adja vissza.
            IEnumerable<SZAMFEJT> zsz = null;
            IEnumerable<JOGVISZONY> j;
            // A null person means all persons in Szemelyek; otherwise only that person's
            // relationships are used.
            if (szemely == null)
            {
                j = Szemelyek.SelectMany(s => s.JOGVISZONY);
            }
            else
            {
                j = szemely.JOGVISZONY;
            }
            // Keeps Alkalmazott2 relationships that are not Nyugdijas3. From those it keeps
            // payrolls that are not intra-month (HOKOZI false), are current and belong to month
            // Honap, ordered by person and then payroll start. The query is deferred, so each
            // Count() and foreach in the callers runs it again.
            j = j.Where(jv => (jv.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2) && jv.FOGMOD != Allando.FoglalkoztatasModja.Nyugdijas3);
            if (j != null)
            {
                IEnumerable<SZAMFEJT> ssz = j.SelectMany(jv => jv.SZAMFEJT).Where(f => f.HOKOZI == false);
                if (ssz != null)
                {
                    zsz = ssz.
                    Where(s => (s.IDOSZAK == Honap) && (s.AKTUALIS == true)).
                        OrderBy(s => s.JOGVISZONY.SZEMELYAZ).ThenBy(s => s.SzamfejtesKezdet);
                }
            }
            return zsz;
        }

        /// <summary>
        /// Database-wide list for a given month: one JOGVISZONY for each matching current,
        /// non-intra-month payroll of an Alkalmazott2 relationship, so a relationship with two such
        /// payrolls appears twice. Unlike Szamfejtesek, it does not exclude Nyugdijas3.
        /// </summary>
        public static IEnumerable<JOGVISZONY> JogviszonyokNyomtatvanyon(int honap)
        {
            IEnumerable<JOGVISZONY> ssz = Adatbazis.DB.Jogviszonyok().Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2).
                SelectMany(j => j.SZAMFEJT).Where(s => s.IDOSZAK == honap && s.AKTUALIS == true && s.HOKOZI == false)
                .OrderBy(s => s.JOGVISZONY.SZEMELYAZ).ThenBy(s => s.SzamfejtesKezdet).Select(sz => sz.JOGVISZONY);
            return ssz;
        }

        /// <summary>
        /// log4net logger named after this class.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
