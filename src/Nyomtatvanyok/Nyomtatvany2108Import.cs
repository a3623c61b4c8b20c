/*
 * Imports an XML tax return with 2108A and 2108M sheets into the payroll data model. Megnyit
 * deserializes the file into Nyomtatvanyok and returns the company name and identifiers from the
 * 2108A sheet. AdozoLista lists the people found on the 2108M sheets. Atvesz builds a new VALLAL
 * from the A sheet, then turns each selected M sheet into a SZEMELY with its JOGVISZONY, ELTARTOTT
 * and monthly rows. Every field is read through StringErtek, DecimalErtek or DatumErtek only after
 * AktualisNyomtatvany has been set to the sheet being read. Doubtful values are defaulted rather
 * than rejected, and Hibauzenet raises a warning so the user can check them.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ber.Konstans;
using ClassExtensions;

#endregion

namespace Ber
{
    /// <summary>
    /// Nyomtatvanyok (all deserialized sheets) and AktualisNyomtatvany (the sheet being read) are
    /// inherited from NyomtatvanyImportAlap; this class adds the vallalat being built, which the
    /// person and employment steps keep adding to and changing.
    /// </summary>
    internal class Nyomtatvany2108Import : NyomtatvanyImportAlap
    {
        /// <summary>
        /// Static and shared by all instances; only the exception caught in Megnyit is logged
        /// through it.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created by AtveszVallalat at the start of Atvesz. AtveszSzemely adds people to it,
        /// AtveszJogviszony reads VTIPUS and overwrites TBKIFHELY, and Atvesz finally returns it.
        /// </summary>
        private VALLAL vallalat;

        /// <summary>
        /// Nyomtatvanyok starts as an empty container so it is not null before Megnyit replaces it
        /// with the deserialized file.
        /// </summary>
        public Nyomtatvany2108Import(string fileNev)
        {
            Nyomtatvanyok = new nyomtatvanyok();
            FileNev = fileNev;
        }

        /// <summary>
        /// Returns true and fills both outputs when the file can be read and contains a 2108A
        /// sheet. Any exception, whether from opening, deserializing or a missing sheet or field,
        /// is logged and shown in an error box, and the method returns false with both outputs set
        /// to empty strings.
        /// </summary>
        public override bool Megnyit(out string CegNev, out string Azonosito)
        {
            try
            {
                var ser = new XmlSerializer(typeof(nyomtatvanyok));
                // With DtdProcessing.Prohibit, a file that contains a DTD makes the reader throw,
                // so it ends in the catch block and is not parsed. With no XmlResolver, no
                // external resources are fetched.
                var beallitasok = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                Nyomtatvanyok = ser.Deserialize(System.Xml.XmlReader.Create(new System.IO.FileStream(FileNev, System.IO.FileMode.Open), beallitasok)) as nyomtatvanyok;
                // The as-cast gives null when the result is not a nyomtatvanyok; this is turned
                // into an exception so the shared catch block reports it.
                if (Nyomtatvanyok == null)
                {
                    throw new Exception("Nem nyitható meg az állomány!");
                }
                // Must run before the next two lines, because they read through
                // AktualisNyomtatvany, which this call sets to the A sheet.
                KijelolAsNyomtatavny();
                // The name is cut to at most 50 characters with Left.
                CegNev = AktualisNyomtatvany.nyomtatvanyinformacio.adozo.nev.Left(50);
                // The tax number and the tax identifier are joined by one space, e.g. "N" and "A"
                // give "N A"; if both are empty the result is a single space.
                Azonosito = AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoszam + " " + AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoazonosito;
            }
            catch (Exception ex)
            {
                // The message shows the exception text plus the inner exception's text in
                // parentheses, or empty parentheses when there is none.
                log.Error("Hiba a 08as import közben", ex);
                MsgBox.Show(String.Format("Hiba a nyomtatvány betöltése közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""),
                    "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                CegNev = Azonosito = "";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Points AktualisNyomtatvany at the first sheet whose identifier is exactly "2108A". If
        /// none exists it throws, which Megnyit catches and which propagates out of Atvesz. Reads
        /// made after this call come from the A sheet.
        /// </summary>
        private void KijelolAsNyomtatavny()
        {
            AktualisNyomtatvany = Nyomtatvanyok.nyomtatvany.FirstOrDefault(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "2108A");
            if (AktualisNyomtatvany == null)
            {
                throw new Exception("Az állomány nem tartalmaz A-s lapot!");
            }
        }

        /// <summary>
        /// Builds one Adozo per 2108M sheet, in file order, so the user can choose whom to import.
        /// AktualisNyomtatvany is left pointing at the last M sheet, and Atvesz later resets it.
        /// </summary>
        public override List<Adozo> AdozoLista()
        {
            var res = new List<Adozo>();
            foreach (nyomtatvany n in Nyomtatvanyok.nyomtatvany.Where(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "2108M"))
            {
                AktualisNyomtatvany = n;
                Adozo uj = default(Adozo);
                // Family and given name are joined with one space, so a sheet with both empty
                // gives a name of " ".
                uj.Nev = StringErtek("csaladi_vnev") + " " + StringErtek("csaladi_knev");
                uj.Adozonosito = StringErtek("szemely_adoazon_jel");
                uj.TAJ = StringErtek("tajszam");
                // The raw birth date text is converted with KonvertalDatum and then formatted with
                // toStringSpecHu for display.
                uj.SzuletesiIdo = KonvertalDatum(StringErtek("szuletesi_ido")).toStringSpecHu();

                res.Add(uj);
            }
            return res;
        }

        /// <summary>
        /// szemelyek holds the tax identifiers picked from AdozoLista. The company is built first,
        /// because each imported person is added to vallalat and the employment step changes it. M
        /// sheets whose identifier is not in the list are skipped. The returned VALLAL has also
        /// been added to the DbForintBer context.
        /// </summary>
        public override VALLAL Atvesz(List<string> szemelyek, string VAzon)
        {
            // Clears the warning list so warnings from an earlier import do not mix with this one.
            hibaLista.Clear();
            // Also resets AktualisNyomtatvany to the A sheet. The loop below reassigns it for each
            // M sheet.
            AtveszVallalat(VAzon);
            var lista = Nyomtatvanyok.nyomtatvany.Where(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "2108M");
            Program.foForm.progressBar.Value = 0;
            Program.foForm.progressBar.Visible = true;
            // Value rises once per matching sheet, so with one sheet per requested identifier the
            // bar reaches Maximum at the end.
            Program.foForm.progressBar.Maximum = szemelyek.Count();
            foreach (nyomtatvany n in lista)
            {
                AktualisNyomtatvany = n;
                string adoAzon = StringErtek("szemely_adoazon_jel");
                // A List.Contains check with exact string equality, so the identifier on the sheet
                // must match the chosen one character for character.
                if (szemelyek.Contains(adoAzon))
                {
                    AtveszSzemely();
                    Program.foForm.progressBar.Value++;
                }
            }
            Program.foForm.progressBar.Visible = false;
            return vallalat;
        }

        /// <summary>
        /// Fills a new VALLAL from the A sheet plus fixed defaults, adds it to the DbForintBer
        /// context, then copies the calendar and posting rows of the example company
        /// (PeldaCegVAzon) under the new VAzon. VAzon comes from the caller; nothing here checks
        /// whether it is unique.
        /// </summary>
        private void AtveszVallalat(string VAzon)
        {
            vallalat = new VALLAL();
            KijelolAsNyomtatavny();

            vallalat.VAzon = VAzon;
            // Left(50) keeps the company name within 50 characters.
            vallalat.VNEV = StringErtek("vallalat_nev").Left(50);
            if (vallalat.VNEV == "")
            {
                // Used when there is no company name. The name is built from titulus, family name
                // and given name; titulus and its trailing space are left out when empty. Titulus
                // "T", family name "V" and given name "K" give "T V K"; without a titulus the
                // result is "V K".
                vallalat.VNEV = (StringErtek("egyv_csaladi_titulus") != "" ? StringErtek("egyv_csaladi_titulus") + " " : "")
                                + StringErtek("egyv_csaladi_vnev") + " " + (StringErtek("egyv_csaladi_knev"));
            }
            // An empty adoazonosito_jel field makes the company Tarsas1; any value makes it
            // Egyeni2.
            vallalat.VTIPUS = StringErtek("adoazonosito_jel") == "" ? Allando.VallalkozasTipusa.Tarsas1 : Allando.VallalkozasTipusa.Egyeni2;
            vallalat.MEP = "01";
            // The constants are stored as strings and parsed to int, giving TAO1 when the kiva
            // field is empty and KIVA5 when it has any value.
            vallalat.AdofizetesModja = StringErtek("kiva") == ""
                                           ? Int32.Parse(Allando.AdofizetesModja.TAO1)
                                           : Int32.Parse(Allando.AdofizetesModja.KIVA5);
            vallalat.VKEPV = "";
            vallalat.IRSZAM = StringErtek("szekhely_iranyitoszam");
            vallalat.HELYSEG = StringErtek("szekhely_varos");
            vallalat.UTCA = StringErtek("szekhely_kozter_nev");
            vallalat.KOZTER = StringErtek("szekhely_kozter_jelleg");
            vallalat.HAZSZAM = StringErtek("szekhely_hazszam");
            vallalat.EPULET = StringErtek("szekhely_epulet");
            vallalat.LEPCSO = StringErtek("szekhely_lepcsohaz");
            vallalat.EMELET = StringErtek("szekhely_emelet");
            vallalat.AJTO = StringErtek("szekhely_ajto");
            // The mailing address counts as present only when its postal code is filled in; the
            // other mailing fields are copied either way.
            vallalat.VANLEVCIM = (StringErtek("levelezesi_iranyitoszam") == "" ? false : true);
            vallalat.LIRSZAM = StringErtek("levelezesi_iranyitoszam");
            vallalat.LHELYSEG = StringErtek("levelezesi_varos");
            vallalat.LUTCA = StringErtek("levelezesi_kozter_nev");
            vallalat.LKOZTER = StringErtek("levelezesi_kozter_jelleg");
            vallalat.LHAZSZAM = StringErtek("levelezesi_hazszam");
            vallalat.LEPULET = StringErtek("levelezesi_epulet");
            vallalat.LLEPCSO = StringErtek("levelezesi_lepcsohaz");
            vallalat.LEMELET = StringErtek("levelezesi_emelet");
            vallalat.LAJTO = StringErtek("levelezesi_ajto");
            vallalat.ADOSZAM = StringErtek("adoszam");
            vallalat.TBTORZSSZ = "";
            vallalat.KSHSZAM = "";
            vallalat.TELEFON = StringErtek("ugyintezo_telefonszama");
            vallalat.UGYINT = StringErtek("ugyintezo_neve");
            vallalat.TBKIFHELY = "N";
            vallalat.KELLKTG = "1";
            vallalat.TBFOLYO = "";
            // The following values, up to LEZARTHO, are constant defaults for every imported
            // company and are not read from the file.
            vallalat.BETSZABSZ = 70;
            vallalat.ALAKUL = null;
            vallalat.NAPTARKUL = 1;
            vallalat.MAXTORA = 250;
            vallalat.EBNYILV = "";
            vallalat.FELVEG = "";
            vallalat.FELSZKOD = null;
            vallalat.CEGVEGE = null;
            vallalat.EMAIL = "";
            vallalat.MJNEV = "";
            vallalat.MJBEOSZT = "";
            vallalat.LEZARTHO = null;
            vallalat.TBj56ATipus = "";
            vallalat.TBj56AAzonosito = "";
            vallalat.TBj56AAllam = "";
            vallalat.VanBevEllenjegyz = false;
            vallalat.BevEllenjegyzNev = "";
            vallalat.BevEllenjegyzAdoszm = "";
            vallalat.BevEllenjegyzIgszam = "";
            vallalat.MODDATE = DateTime.Now;
            vallalat.MODNEV = Globalis.Felhasznalo.Nev;
            // The entity is added to the context here; saving it is left to the caller.
            Adatbazis.DB.DbForintBer.AddToVALLAL(vallalat);
            // Clones the example company's NAPTAR and KontirElemAdat rows and sets their key
            // column, named by the last argument, to the new VAzon, so the new company starts with
            // the same calendar and posting setup.
            Adatbazis.DB.SorokKlonozasa(Adatbazis.DB.DbForintBer.NAPTAR.Where(t => t.VAzon == Adatbazis.DB.PeldaCegVAzon), vallalat.VAzon, "VAzon");
            Adatbazis.DB.SorokKlonozasa(Adatbazis.DB.DbForintBer.KontirElemAdat.Where(t => t.Vazon == Adatbazis.DB.PeldaCegVAzon), vallalat.VAzon, "Vazon");
        }

        /// <summary>
        /// Builds a SZEMELY from the current M sheet, attaches it to vallalat, then imports its
        /// employments. The address fields are blanked with the street type "utca", because the
        /// sheet's address is not read here. NYUGDKOD set here is later overwritten by
        /// AtveszJogviszony.
        /// </summary>
        private void AtveszSzemely()
        {
            var sz = new SZEMELY();
            sz.VEZNEV = StringErtek("csaladi_vnev");
            sz.UTONEV = StringErtek("csaladi_knev");
            sz.TITULUS = StringErtek("csaladi_titulus");
            // FeldolgozottSzemelyNev and FeldolgozottSzemelyAdoszam are kept on the import object
            // while this person's fields and employments are processed.
            FeldolgozottSzemelyNev = Segedeszkoz.TeljesNev(sz, Segedeszkoz.NevTipus.Mostani);
            sz.TAJ = StringErtek("tajszam");
            sz.EVEZNEV = StringErtek("elozo_vnev");
            sz.EUTONEV = StringErtek("elozo_knev");
            sz.ETITULUS = StringErtek("elozo_titulus");
            sz.NEVVALTDATUM = null;
            sz.ADOAZON = StringErtek("szemely_adoazon_jel");
            FeldolgozottSzemelyAdoszam = sz.ADOAZON;
            sz.LVEZNEV = StringErtek("szuletesi_vnev");
            sz.LUTONEV = StringErtek("szuletesi_knev");
            sz.AVEZNEV = StringErtek("anyja_szuletesi_vnev");
            sz.AUTONEV = StringErtek("anyja_szuletesi_knev");
            // Passing oszlopNev and entityObject makes the StringErtek overload cut the text to
            // the SZULHELY column's database length and raise a warning if it was longer.
            sz.SZULHELY = StringErtek("szuletesi_hely", oszlopNev: "SZULHELY", entityObject: sz);
            sz.SZULIDO = DatumErtek("szuletesi_ido");
            // Only the exact value "1" sets NEME to true; any other value, including empty, gives
            // false.
            sz.NEME = (StringErtek("neme") == "1" ? true : false);
            sz.IRSZAM = "";
            sz.HELYSEG = "";
            sz.KOZTNEV = "";
            sz.KOZTER = "utca";
            sz.HAZSZAM = "";
            sz.EPULET = "";
            sz.LEPCSO = "";
            sz.EMELET = "";
            sz.AJTO = "";
            sz.LEVVAN = false;
            sz.LIRSZAM = "";
            sz.LHELYSEG = "";
            sz.LKOZTNEV = "";
            sz.LKOZTER = "utca";
            sz.LHAZSZAM = "";
            sz.LEPULET = "";
            sz.LLEPCSO = "";
            sz.LEMELET = "";
            sz.LAJTO = "";
            sz.NYUGTSZ = "";
            sz.NYUGDKOD = Allando.NyugdijKod08.NemReszesul0;
            sz.NyugdijasIdoszakKezdet = null;
            sz.NyugdijasIdoszakVeg = null;
            sz.NyugdijasIdoszakSzuneteltetes = null;
            sz.NyugdijasIdoszakSzunetKezdet = null;
            sz.NyugdijasIdoszakSzunetVeg = null;

            var allampolg = StringErtek("allampolgarsag");
            // The citizenship code from the sheet is matched against the ISO3166 column of the
            // country list, and that country's OrszagAzon is stored.
            Orszag orszag = CSVReader.Orszag.FirstOrDefault(o => o.ISO3166 == allampolg);
            if (orszag != null)
            {
                sz.ALLAMPOLG = orszag.OrszagAzon;
            }
            else
            {
                // Used when the field is empty or matches no country.
                sz.ALLAMPOLG = "348";
            }
            sz.ISKVEGZ = Allando.IskolaiVegzettseg.Ismeretlen;
            sz.TELEFON = "";
            sz.EMAIL = "";
            sz.BANKSZ = "";
            sz.Diak = false;

            // Maps the choice code to a cap: "1" gives 60000000, "2" gives 250000000, "3" gives
            // 500000000, and anything else gives null. A non-null cap later makes AtveszJogviszony
            // set EKHOValasztasa.
            var ekho = StringErtek("ekho_ertekhatar_10");
            if (ekho == "1")
            {
                sz.EKHOMaximum = 60000000;
            }
            else if (ekho == "2")
            {
                sz.EKHOMaximum = 250000000;
            }
            else if (ekho == "3")
            {
                sz.EKHOMaximum = 500000000;
            }
            else
            {
                sz.EKHOMaximum = null;
            }

            // Any non-empty value in EKHO_EGT_jovedelem counts as insured in another EEA member
            // state.
            sz.EGTTagallambanBiztositott = (StringErtek("EKHO_EGT_jovedelem") != "" ? true : false);
            sz.HozottEKHO = null;
            sz.MODDATE = DateTime.Now;
            sz.MODNEV = Globalis.Felhasznalo.Nev;

            // Nev1 and Utonevek split one full-name string into family name and given names.
            var hiany = StringErtek("elsohazas_kedv_tars_nev");
            if (hiany.NotNullOrEmpty())
            {
                sz.HazasTVezeteknev = Segedeszkoz.Nev1(hiany);
                sz.HazasTUtonev = Segedeszkoz.Utonevek(hiany);
            }
            // Runs after the first spouse field, so when both name fields are filled,
            // csaladik_hazast_nev wins.
            hiany = StringErtek("csaladik_hazast_nev");
            if (hiany.NotNullOrEmpty())
            {
                sz.HazasTVezeteknev = Segedeszkoz.Nev1(hiany);
                sz.HazasTUtonev = Segedeszkoz.Utonevek(hiany);
            }
            // The spouse type is set only when a family name was found; otherwise HazasTTipus
            // keeps its default.
            if (sz.HazasTVezeteknev.NotNullOrEmpty())
            {
                sz.HazasTTipus = Allando.HazastarsTipus.Hazastars1;
            }

            // Unlike the name, the tax identifier prefers the elsohazas field and falls back to
            // the csaladik field only when it is null or empty.
            sz.HazasTAdoazonosito = StringErtek("elsohazas_kedv_tars_adoazon");
            if (sz.HazasTAdoazonosito.NullOrEmpty())
            {
                sz.HazasTAdoazonosito = StringErtek("csaladik_hazast_adoazon");
            }

            sz.HazasTValtozasDatum = DatumErtek("elsohazas_kedv_valtozas_datum");
            // The person is attached before the employments are read, because AtveszJogviszony
            // writes NYUGDKOD on this object and adds rows to its collections.
            vallalat.SZEMELY.Add(sz);
            AtveszJogviszonyok(sz);
        }

        /// <summary>
        /// Scans employment slots from 10 down to 1 on the current M sheet, then adds extra
        /// employments of the "other" kind on slot 1 when certain amounts are positive.
        /// </summary>
        private void AtveszJogviszonyok(SZEMELY szemely)
        {
            string elsoSor = "";
            //Előbb a normálisabb jogviszonyok
            for (int i = 10; i >= 1; i--)
            {
                // jogviszony_sorszam8 holds the employment's sequence value. Neighbouring slots
                // with the same non-empty value are treated as one employment.
                string sorszam = StringErtek("jogviszony_sorszam8", i);
                // With slots 3, 2 and 1 holding "2", "2" and "1", the loop handles slot 3, skips
                // slot 2 because it repeats "2", and handles slot 1. An empty value never causes a
                // skip, because elsoSor is then empty on the next pass.
                if (elsoSor != sorszam || elsoSor.NullOrEmpty())
                {
                    elsoSor = sorszam;
                    string alkAzon = StringErtek("alk_minosege_azonosito8", i);
                    // When the sheet 8 code is empty, the slot is read from sheet 9 instead. Only
                    // the codes "46" and "53" create an employment from there, with
                    // szakmunkas_nyugdijasv set; any other sheet 9 code leaves the slot
                    // unimported.
                    if (alkAzon == "")
                    {
                        alkAzon = StringErtek("alk_minosege_azonosito9", i);
                        if (alkAzon == "46" || alkAzon == "53")
                        {
                            AtveszJogviszony(i, szemely, false, true);
                        }
                    }
                    else
                    {
                        AtveszJogviszony(i, szemely, false, false);
                    }
                }
            }
            // DecimalErtek returns decimal?, and a null amount compared with > 0 is false, so a
            // missing field adds nothing.
            if (DecimalErtek("kulon_adozo_osszeg_osszesen") > 0 || DecimalErtek("osztalekeloleg_osszege") > 0)
            {
                AtveszJogviszony(1, szemely, true, false);
            }
            // This check is independent of the one above, so a person with both kinds of amounts
            // gets two extra slot 1 employments.
            if (DecimalErtek("EKHO_maganszemely_jovedelem") > 0)
            {
                AtveszJogviszony(1, szemely, true, false);
            }
        }

        /// <summary>
        /// Builds one JOGVISZONY from slot jogviszonySzam. lapJel picks sheet "8", or "9" when
        /// szakmunkas_nyugdijasv is set. Fields are filled in order and later assignments override
        /// earlier ones, e.g. FOGMOD. An employment ended before the current year returns early and
        /// is never added, but the changes already made to szemely.NYUGDKOD and vallalat.TBKIFHELY
        /// remain.
        /// </summary>
        private void AtveszJogviszony(int jogviszonySzam, SZEMELY szemely, bool egyebJogviszony, bool szakmunkas_nyugdijasv)
        {
            var jogviszony = new JOGVISZONY();
            string lapJel = "8";
            if (szakmunkas_nyugdijasv)
            {
                lapJel = "9";
            }
            jogviszony.ALKMINAZON = StringErtek("alk_minosege_azonosito" + lapJel, jogviszonySzam);
            // Falls back to the sheet 10 code when the chosen sheet's code is empty, which happens
            // for the extra slot 1 employments.
            if (jogviszony.ALKMINAZON.NullOrEmpty())
            {
                jogviszony.ALKMINAZON = StringErtek("alk_minosege_azonosito10", jogviszonySzam);
            }
            bool? tagMashol = null;
            bool? mashol36ora = null;
            if (!egyebJogviszony)
            {
                string fogjel, fogmod;
                // Only regular employments derive job type and mode from the code. The out flags
                // for membership elsewhere and 36 hours elsewhere stay null for "other"
                // employments.
                AlkminbolFogjelMod(jogviszony.ALKMINAZON, out fogjel, out fogmod, out tagMashol, out mashol36ora);
                jogviszony.FoglalkozasJellege = fogjel;
                jogviszony.FOGMOD = fogmod;
            }
            else
            {
                jogviszony.FoglalkozasJellege = Allando.FoglalkoztatasJellege.Egyeb5;
                jogviszony.FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1;
            }
            // Each call overwrites the person-level pension code, so the value from the last
            // processed employment is kept.
            szemely.NYUGDKOD = StringErtek("nyugdijkod" + lapJel, jogviszonySzam);
            // Pension codes "7" and "8" force FOGMOD to Nyugdijas3 and raise a warning. A foreign
            // residence mark below then overrides FOGMOD again.
            if (szemely.NYUGDKOD == "7" || szemely.NYUGDKOD == "8")
            {
                jogviszony.FOGMOD = Allando.FoglalkoztatasModja.Nyugdijas3;
                Hibauzenet("Ellenőrizze a nyugdíjjal kapcsolatos beállításokat!");
            }
            if (StringErtek("kulfoldi_illetekessegu", jogviszonySzam) != "")
            {
                jogviszony.FOGMOD = Allando.FoglalkoztatasModja.KulfoldiSZMentes4;
            }
            // Only for employee-type jobs. Codes "1" and "2" both give AltalanosI and anything
            // else gives NemN. Each such employment overwrites the company value, so the last one
            // wins.
            if (Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Alkalmazott).Contains(jogviszony.FoglalkozasJellege))
            {
                if (StringErtek("kifizetohely_0901", jogviszonySzam) == "1")
                {
                    vallalat.TBKIFHELY = Allando.TBKifizetoHely.AltalanosI;
                }
                else if (StringErtek("kifizetohely_0901", jogviszonySzam) == "2")
                {
                    vallalat.TBKIFHELY = Allando.TBKifizetoHely.AltalanosI;
                }
                else
                {
                    vallalat.TBKIFHELY = Allando.TBKifizetoHely.NemN;
                }
            }
            jogviszony.JOGCIMAZON = "";
            jogviszony.JOGCIMDAT = null;
            // The short start date has no century. A value whose first two digits read below 50
            // gets "20" in front, otherwise "19"; e.g. a value starting "23" becomes "2023…" and
            // one starting "85" becomes "1985…".
            if (Segedeszkoz.toDecimal(StringErtek("jogviszony_tol_rovid_fejlec" + lapJel, jogviszonySzam).Left(2)) < 50)
            {
                jogviszony.BELEPES = KonvertalDatum("20" + StringErtek("jogviszony_tol_rovid_fejlec" + lapJel, jogviszonySzam));
            }
            else
            {
                jogviszony.BELEPES = KonvertalDatum("19" + StringErtek("jogviszony_tol_rovid_fejlec" + lapJel, jogviszonySzam));
            }
            // KonvertalDatum gives null when the text is not a usable date.
            if (jogviszony.BELEPES == null)
            {
                if (egyebJogviszony)
                {
                    // "Other" employments get one more try from the sheet 10 header, always with
                    // the prefix "20".
                    jogviszony.BELEPES = KonvertalDatum("20" + StringErtek("jogviszony_tol_rovid_fejlec10", jogviszonySzam));
                }
                if (jogviszony.BELEPES == null)
                {
                    Hibauzenet("Nincs belépés dátum, az alapértelmezettként az év eleje lett beállítva!");
                    // The last fallback is Segedeszkoz.HonapEleje(1, null), announced by the
                    // warning.
                    jogviszony.BELEPES = Segedeszkoz.HonapEleje(1, null);
                }
            }
            // Sheet 9 employments get no exit date and a fixed 40-hour full-time week. The monthly
            // amount comes from term_egbizt_alap_09 or 0. Only code "46" sets SZAKMTEBE here; "53"
            // leaves it unset.
            if (szakmunkas_nyugdijasv)
            {
                jogviszony.KILEPES = null;
                jogviszony.UTMUNKNAP = null;
                jogviszony.FEORREGI = "";
                jogviszony.MUNKAKOR = "";
                jogviszony.FEORSZAM = "";
                jogviszony.MUNKATR = Allando.MunkaidoTipus.TeljesT;
                jogviszony.HETIMIDO = 40;
                jogviszony.ELTERO = true;
                jogviszony.ORABER = null;
                jogviszony.HAVIBER = DecimalErtek("term_egbizt_alap_09", jogviszonySzam) ?? 0;
                if (jogviszony.ALKMINAZON == "46")
                {
                    jogviszony.SZAKMTEBE = Allando.SzakmunkasTanJarulekFiz.ElsoFelevtol1;
                }
                jogviszony.KTGELSZ = Allando.KoltsegelszamoloasiNyilatkozat.NincsNyil0;
                jogviszony.KERETHO = 1;
            }
            else
            {
                jogviszony.SZAKMTEBE = Allando.SzakmunkasTanJarulekFiz.NemBiztositott3;
                // The field name is used as it stands in the file.
                jogviszony.KILEPES = KonvertalDatum(StringErtek("mukaviszony_megszunes_datum", jogviszonySzam));
                if (jogviszony.KILEPES != null)
                {
                    // Employments that ended before the first day of the current year are dropped
                    // by returning before the entity is added to the person.
                    if (jogviszony.KILEPES < Allando.EvElsoNapja)
                    {
                        return;
                    }
                }
                if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 && jogviszony.KILEPES == null)
                {
                    Hibauzenet("Közfoglalkoztatás határozott időre jöhet létre, a kilépés dátuma nincs kitöltve.");
                }
                if (jogviszony.KILEPES != null)
                {
                    Hibauzenet("Töltse ki a kilépés okát és ellenőrizze az utolsó munkanapot!");
                }
                jogviszony.KILEPOK = null;
                // The last working day is taken to be the exit date; the warning above asks the
                // user to check it.
                jogviszony.UTMUNKNAP = jogviszony.KILEPES;
                string jel3, jel2, jel1;
                jel3 = StringErtek("FEOR3kod", jogviszonySzam);
                jel2 = StringErtek("FEOR2kod", jogviszonySzam);
                jel1 = StringErtek("FEOR1kod", jogviszonySzam);
                // Takes the first non-empty of FEOR3kod, FEOR2kod and FEOR1kod. If all are empty,
                // FEORSZAM is not set and the job name lookup below finds nothing.
                if (jel3 != "")
                {
                    jogviszony.FEORSZAM = jel3;
                }
                else if (jel2 != "")
                {
                    jogviszony.FEORSZAM = jel2;
                }
                else if (jel1 != "")
                {
                    jogviszony.FEORSZAM = jel1;
                }
                jogviszony.FEORREGI = "";
                jogviszony.MUNKAKOR = "";
                if (StringErtek("nem_fizetett_kod_1", jogviszonySzam) != "")
                {
                    Hibauzenet("Ellenőrizze a huzamos távollét beállításait!");
                }
                decimal? teljesMunkaIdo = DecimalErtek("heti_munkaido_teljes", jogviszonySzam);
                DateTime? teljesMunkaIdoIg = DatumErtek("heti_munkaido_teljes_ig", jogviszonySzam);
                decimal? reszMunkaIdo = DecimalErtek("heti_munkaido_resz", jogviszonySzam);
                DateTime? reszMunkaIdoIg = DatumErtek("heti_munkaido_resz_ig", jogviszonySzam);
                bool teljesMunkaidos = true;
                // Chooses between full-time and part-time by which period ends later. With both
                // end dates, full-time wins only if its end date is strictly later. With only a
                // part-time end date, part-time is chosen. Otherwise full-time is kept.
                if (teljesMunkaIdoIg != null && reszMunkaIdoIg != null)
                {
                    teljesMunkaidos = teljesMunkaIdoIg > reszMunkaIdoIg;
                }
                else if (reszMunkaIdoIg != null)
                {
                    teljesMunkaidos = false;
                }
                if (teljesMunkaidos)
                {
                    jogviszony.MUNKATR = Allando.MunkaidoTipus.TeljesT;
                    jogviszony.HETIMIDO = teljesMunkaIdo ?? 0;
                }
                else
                {
                    jogviszony.MUNKATR = Allando.MunkaidoTipus.ReszR;
                    jogviszony.HETIMIDO = reszMunkaIdo ?? 0;
                }
                // A weekly time of 0, including a missing field, becomes 40 hours, except for
                // SzakmunkasTanulo3, which keeps 0.
                if (jogviszony.HETIMIDO == 0 && jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
                {
                    jogviszony.HETIMIDO = 40;
                }
                jogviszony.ELTERO = false;
                // The monthly amount field depends on the job: Ostermelo_Vallakozo1 uses
                // kilepo5_nemonnallo_ber_D, code "81" uses GYET_aplasidij_osszeg, and all others
                // use osszevont_adoalap_berjovedelem. A missing value gives 0.
                if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                {
                    jogviszony.HAVIBER = DecimalErtek("kilepo5_nemonnallo_ber_D", jogviszonySzam) ?? 0;
                }
                else if (jogviszony.ALKMINAZON == "81")
                {
                    jogviszony.HAVIBER = DecimalErtek("GYET_aplasidij_osszeg", jogviszonySzam) ?? 0;
                }
                else
                {
                    jogviszony.HAVIBER = DecimalErtek("osszevont_adoalap_berjovedelem", jogviszonySzam) ?? 0;
                }
                jogviszony.ORABER = null;
                if (jogviszony.HAVIBER == null && jogviszony.ORABER == null)
                {
                    jogviszony.HAVIBER = 0;
                }
                string ktg1, ktg2, ktg3, ktg4;
                //Mindegyik olyan válaszból szedjük melyik nincs üres, ezért kellenek.
                ktg1 = StringErtek("kilepo2_koltsegter_A", jogviszonySzam);
                ktg2 = StringErtek("kilepo6_nemonnallo_kolts_A", jogviszonySzam);
                ktg3 = StringErtek("kilepo7_onnallo_tev_A", jogviszonySzam);
                ktg4 = StringErtek("kilepo3_kulszolg_A", jogviszonySzam);
                // The cost declaration comes from the first of the four answers that is not empty,
                // in the order written. When all are empty, NincsNyil0 is used.
                if (ktg1 != "")
                {
                    jogviszony.KTGELSZ = ktg1;
                }
                else if (ktg2 != "")
                {
                    jogviszony.KTGELSZ = ktg2;
                }
                else if (ktg3 != "")
                {
                    jogviszony.KTGELSZ = ktg3;
                }
                else if (ktg4 != "")
                {
                    jogviszony.KTGELSZ = ktg4;
                }
                else
                {
                    jogviszony.KTGELSZ = Allando.KoltsegelszamoloasiNyilatkozat.NincsNyil0;
                }
                jogviszony.KERETHO = 0;
            }

            jogviszony.NAPKEZD = "";
            jogviszony.NAPVEG = "";
            jogviszony.BeosztasNelkOrakKezelese = true;
            jogviszony.KTGHELY = null;
            jogviszony.KIFNAP = "";
            jogviszony.BERFORM = Allando.BerezesiForma.Ido1;
            jogviszony.ELLEVONMOD = Allando.SZJAFizetesModja.IgenI;
            jogviszony.MASHOLTAG = tagMashol;
            jogviszony.MASHOLASZ = "";
            jogviszony.MASHOLNEV = "";
            jogviszony.MASHOL36 = mashol36ora;
            jogviszony.MVISZONY = null;
            jogviszony.ONALLSZAZ = null;
            jogviszony.EVSZJAMOD = "";
            jogviszony.OSTNEMH = null;
            jogviszony.OSTMAGAS = null;
            jogviszony.OstermeloMagasJarNegyedev = null;
            jogviszony.OSTHAVI = null;
            jogviszony.TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT;
            // Any non-empty discount code raises a warning. The codes handled below set specific
            // flags with BELEPES as their start date; "02" and "23" both set KOZCELUFOGL.
            string szochoKedvezmeny = StringErtek("szocho_adokedvezmeny", jogviszonySzam);
            if (szochoKedvezmeny.NotNullOrEmpty())
            {
                Hibauzenet("Ellenőrizze a szocho-kedvezmény beállításait! (Pl. érvényesítés kezdete.)");
            }
            if (szochoKedvezmeny == "02")
            {
                jogviszony.KOZCELUFOGL = true;
            }
            jogviszony.KULFDOLG = null;
            jogviszony.KULFDOLGTOL = null;
            jogviszony.KULFDOLGIG = null;
            jogviszony.ISKSZOVTAG = null;
            jogviszony.OSZTONDIJAS = null;
            jogviszony.EGYHAZISZEM = jogviszony.ALKMINAZON == "91";
            jogviszony.FejlesztoFoglalkoztatas = jogviszony.ALKMINAZON == "81";
            jogviszony.SzochoTvCsokkKedv = Allando.SzochoTvCsokkentettOsszeguKedvezmeny.Egyiksem_0;
            jogviszony.TAVDIJNAP = 0;
            jogviszony.TAVDIJORA = 0;
            jogviszony.SzakkepzesiSzerzodes = false;
            jogviszony.SzakkepzesiSzerzodesMtSzerint = false;
            jogviszony.SzakkepzesiSzerzodesMtSzerintBere = 0;
            jogviszony.SzakkepzesiSzerzodesNemDualis = false;
            // Base leave depends on birth date and job type, so it must come after
            // FoglalkozasJellege is set. IALAPSZAB is true only when the result is non-zero.
            jogviszony.ALAPSZAB = (short)Segedeszkoz.SzabadsagSzamitas(szemely.SZULIDO, jogviszony.FoglalkozasJellege, jogviszony.SzakkepzesiSzerzodesMtModosNelkul);
            if (jogviszony.ALAPSZAB != 0)
            {
                jogviszony.IALAPSZAB = true;
            }
            else
            {
                jogviszony.IALAPSZAB = false;
            }
            jogviszony.SZABELEV = 0;
            jogviszony.SZABGYER = 0;
            jogviszony.SZABEGY = 0;
            // The prorated leave uses BELEPES and KILEPES, so it must come after both dates are
            // settled.
            jogviszony.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(jogviszony, jogviszony.ALAPSZAB, jogviszony.SZABGYER, jogviszony.SzabadsagEgyebAranyositando,
                                                                   jogviszony.SZABELEV, jogviszony.SZABEGY, jogviszony.BELEPES, jogviszony.KILEPES);
            jogviszony.REGSZAM = "";
            jogviszony.MGADOSZ = StringErtek("mg_adoszama", jogviszonySzam);
            jogviszony.MEGJ = "";
            jogviszony.BERFIZMOD = Allando.BerfizetesModja.Keszpenz1;
            jogviszony.BESZKOVET = true;
            jogviszony.MunkKeretKezdete = null;
            jogviszony.VanHozottSzochjMaganszemely = false;
            jogviszony.JarSzemelyiKedv = StringErtek("szemelyi_kedvezmeny", jogviszonySzam) != "";
            jogviszony.SzemelyiKedvKezdete = null;
            jogviszony.SzemelyiKedvVege = null;
            var jel = DecimalErtek("elsohazas_kedvezmeny", jogviszonySzam);
            if (jel != null)
            {
                Hibauzenet("Ellenőrizze az első házasok kedvezményének beállításait!");
            }
            // The discount applies when the field has any text, while the warning above fires only
            // when the field reads as a number.
            jogviszony.JarHazasKedvezmeny = StringErtek("elsohazas_kedvezmeny", jogviszonySzam) != "" ? true : false;
            if (jogviszony.JarHazasKedvezmeny)
            {
                // The cap is read from slot 1 and limited to 33335: 20000 stays 20000, 50000
                // becomes 33335, and a missing value gives 33335.
                jogviszony.HazasKedvMaxOsszeg = Math.Min(DecimalErtek("elsohazas_kedvezmeny_keret", 1) ?? 33335, 33335);
                jogviszony.HazasKedvKezdete = Segedeszkoz.HonapEleje(1, null);
                jogviszony.HazasKedvVege = Segedeszkoz.HonapVege(12, null).AddYears(1);
            }
            // Read from slot 1 whatever jogviszonySzam is, so every employment of this person gets
            // the same result; a null value is not > 0.
            jel = DecimalErtek("Anyak4_kedvezmeny", 1);
            if (jel > 0)
            {
                Hibauzenet("Ellenőrizze a 4 vagy több gyermeket nev. anyák kedvezményének beállításait!");
                jogviszony.JarAnya4GyermekKedvezmeny = true;
                jogviszony.Anya4GyermekKedvKezdete = Segedeszkoz.HonapEleje(1, null);
            }
            // Allowed when the person turns 25 on or after the first day of the current year. A
            // missing birth date is replaced by Segedeszkoz.RegesregiMult.
            jogviszony.FiatalKedvezmenyEnged = ((szemely.SZULIDO ?? Segedeszkoz.RegesregiMult).AddYears(25) >= Allando.EvElsoNapja);
            jogviszony.FiatalKedvezmenyMaxOsszeg = 433700;
            jogviszony.SzakkepzettsegetNemIgenyloMunkakor = null;
            if (szochoKedvezmeny == "24")
            {
                jogviszony.KutatokUtaniKedv = true;
                jogviszony.KutatokUtaniKedvDatumtol = jogviszony.BELEPES;
            }
            if (szochoKedvezmeny == "22")
            {
                jogviszony.MegvaltozottMunkakepesseg = true;
                jogviszony.MegvaltozottMunkakepessegDatumtol = jogviszony.BELEPES;
                jogviszony.MegvaltozottMunkakepessegDatumig = null;
                jogviszony.MunkakepessegCsokkenesSzazalek = 0;
            }
            if (szochoKedvezmeny == "23")
            {
                jogviszony.KOZCELUFOGL = true;
            }
            if (szochoKedvezmeny == "25")
            {
                jogviszony.DoktorjeloltUtaniKedv = true;
                jogviszony.DoktorjeloltUtaniKedvDatumtol = jogviszony.BELEPES;
            }
            if (szochoKedvezmeny == "17")
            {
                jogviszony.VedettKoruKedv = true;
                jogviszony.VedettKoruKedvDatumtol = jogviszony.BELEPES;
            }
            if (szochoKedvezmeny == "20")
            {
                jogviszony.MunkaeroPiacraKedv = true;
                jogviszony.MunkaeroPiacraKedvDatumtol = jogviszony.BELEPES;
            }
            if (szochoKedvezmeny == "21")
            {
                jogviszony.MunkaeroPiacra3GyerKedv = true;
                jogviszony.MunkaeroPiacra3GyerKedvDatumtol = jogviszony.BELEPES;
            }
            jogviszony.MinimumJarulekAlap = Allando.MinJarulekAlap.MinimalberM;
            jogviszony.KATAValasztasa = null;
            // Read without a slot, so the same value applies to every employment of the person.
            jogviszony.EKHOsKozteherTeljesites = StringErtek("ekho_tv_3_jelolese") != "";
            // EKHO counts as chosen when the person has an EKHO cap or the mark above is set.
            jogviszony.EKHOValasztasa = ((szemely.EKHOMaximum != null) || (jogviszony.EKHOsKozteherTeljesites));
            // For EKHO employments where the sheet 10 code is "20" and there is positive ordinary
            // income, that income is kept separately and added to the EKHO income for the monthly
            // amount; e.g. 300000 plus 100000 gives HAVIBER 400000.
            if (jogviszony.EKHOValasztasa == true
                && StringErtek("alk_minosege_azonosito10") == "20"
                && DecimalErtek("osszevont_adoalap_berjovedelem", jogviszonySzam) > 0)
            {
                jogviszony.NemEKHOSzerintAdozoOsszeg = DecimalErtek("osszevont_adoalap_berjovedelem", jogviszonySzam);
                jogviszony.HAVIBER = jogviszony.NemEKHOSzerintAdozoOsszeg + (DecimalErtek("EKHO_maganszemely_jovedelem", jogviszonySzam) ?? 0);
            }
            else
            {
                jogviszony.NemEKHOSzerintAdozoOsszeg = null;
            }
            jogviszony.MasikTagallambanBiztositott = StringErtek("cegyszfog_masik_allamban_biztositott", jogviszonySzam) == "1";
            jogviszony.HozottElozolegKivettBetegszabadsagNapok = 0;
            jogviszony.HozottEddigiEgyszFoglNapok = 0;
            jogviszony.UtolsoBiztBejelentesDatum = null;
            jogviszony.HallgatoiMunkaszerzodes = false;
            // Any value, even 0, sets the flag, because only null counts as absent.
            if (DecimalErtek("eu_szolgaltatasi_jarulek_kedv", jogviszonySzam) != null)
            {
                jogviszony.SzocSzovetkezetTagja = true;
                jogviszony.SzocSzovetkezetTagjaDatumtol = jogviszony.BELEPES;
            }
            jogviszony.MinimumJarulekAlapTagSzocho = "N";

            //Mellékfoglalkozásúak
            if (jogviszony.ALKMINAZON == "34" && jogviszony.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
            {
                // Other-employer details are read from slot 1 and only for code "34" side jobs at
                // a Tarsas1 company.
                jogviszony.MASHOLNEV = StringErtek("tarsas_vallalk_nev", 1);
                jogviszony.MASHOLASZ = StringErtek("tarsas_vallalk_adoszam", 1);
            }
            // Code "30" as a main job with the reason "3" in munkaerpiaci_jar_elmarad_oka sets
            // MVISZONY.
            if (jogviszony.ALKMINAZON == "30" && jogviszony.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1)
            {
                if (StringErtek("munkaerpiaci_jar_elmarad_oka", jogviszonySzam) == "3")
                {
                    jogviszony.MVISZONY = true;
                }
            }
            if (jogviszony.ALKMINAZON == "120")
            {
                jogviszony.SzakkepzesiSzerzodes = true;
                jogviszony.JOGCIMAZON = "1101";
            }
            // Code "20" gets the legal title "1101" unless the person's pension code is
            // NokKedvezmenyes7 or KorhatertBetoltott8.
            if (jogviszony.ALKMINAZON == "20" && szemely.NYUGDKOD != Allando.NyugdijKod08.NokKedvezmenyes7 && szemely.NYUGDKOD != Allando.NyugdijKod08.KorhatertBetoltott8)
            {
                jogviszony.JOGCIMAZON = "1101";
            }
            jogviszony.CsaladiKedvErvenyesitesModja = StringErtek("csaladi_kedvezemny_megosztas");
            jogviszony.MODDATE = DateTime.Now;
            jogviszony.MODNEV = Globalis.Felhasznalo.Nev;
            // The employment is added before dependants are read, because GyermekekAtvesz attaches
            // monthly rows to it.
            szemely.JOGVISZONY.Add(jogviszony);
            // The family discount warning appears only when at least one child was imported and
            // the discount field reads as a number.
            if (GyermekekAtvesz(szemely, jogviszony, jogviszonySzam))
            {
                if (DecimalErtek("csaladi_kedvezmeny", jogviszonySzam) != null)
                {
                    Hibauzenet("Ellenőrizze a családi kedvezmény beállításait(eltartottak, magzatok, megosztás)!");
                }
            }
            // The job name is looked up from FEORSZAM in the FEOR list and cut to 50 characters;
            // with no match, MUNKAKOR stays empty.
            var varg = CSVReader.FEOR.FirstOrDefault(f => f.FEORSZAM == jogviszony.FEORSZAM);
            if (varg != null)
            {
                jogviszony.MUNKAKOR = varg.FEORNEV.Left(50);
            }
            jogviszony.EKHOHivatasosSportolo = (StringErtek("sportoló_jelölése_10", jogviszonySzam) == "X");
            // A readable start date sets the flag, leaves the end date open and raises a warning;
            // the GYES block below works the same way.
            var gyedKezdet = KonvertalDatum(StringErtek("GYED_melleti_munkavegezes_tol", jogviszonySzam));
            if (gyedKezdet != null)
            {
                jogviszony.GYEDMelletiMunkavegzes = true;
                jogviszony.GYEDMelletiMunkavegzesDatumTol = gyedKezdet;
                jogviszony.GYEDMelletiMunkavegzesDatumIg = null;
                Hibauzenet("Ellenőrizze a GYED melletti munkavégzés beállításait!");
            }
            var gyesKezdet = KonvertalDatum(StringErtek("GYES_melleti_munkavegezes_tol", jogviszonySzam));
            if (gyesKezdet != null)
            {
                jogviszony.GYESMelletiMunkavegzes = true;
                jogviszony.GYESMelletiMunkavegzesDatumTol = gyesKezdet;
                jogviszony.GYESMelletiMunkavegzesDatumIg = null;
                Hibauzenet("Ellenőrizze a GYES melletti munkavégzés beállításait!");
            }
        }

        /// <summary>
        /// Imports dependants only for slot 1 and not for Egyeb5 employments. Each child becomes an
        /// ELTARTOTT on the person with 12 monthly JOGEltartott rows on the employment. Expected
        /// babies only update the Magzat1 counters. Returns true when at least one child, not
        /// counting expected babies, was imported.
        /// </summary>
        private bool GyermekekAtvesz(SZEMELY szemely, JOGVISZONY jogviszony, int jogviszonySzam)
        {
            if (jogviszonySzam != 1)
            {
                return false; //Egyelőre csak 1-es jogviszonyt veszünk át!
            }
            if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                return false; //Egyes szerződések/járulékalapon kívüli megbízások kedvezményeket nem érvényesítenek
            }

            bool voltGyermek = false;
            bool vege = false;

            // Rows 1 to 99 each hold up to four entries, indexed by the tip prefix. vege ends the
            // outer loop as well, so scanning stops completely at the first entry whose type,
            // dependant code and legal title are all empty, even if later entries in the same row
            // have data.
            for (int sor = 1; sor <= 99 && !vege; sor++)
            {
                for (int tip = 1; tip <= 4; tip++)
                {
                    string tipusKod = StringErtek(tip + "_kedvezmeny_tipus", sor);
                    string typeValue = Allando.EltartottTipus.NemSzamit0;
                    string jogCim = Allando.EltartottJogJogcim.GyermekUtan4;
                    // For the Anyak4_2 type, the dependant code and legal title are not read; they
                    // keep NemSzamit0 and GyermekUtan4.
                    if (tipusKod != Allando.GyermekKedvezmenyTipusa.Anyak4_2)
                    {
                        typeValue = StringErtek(tip + "_csaladik_gyer_eltkod", sor);
                        jogCim = StringErtek(tip + "_csaladik_gyer_jogcim", sor);
                    }
                    if (tipusKod.NullOrEmpty() && typeValue.NullOrEmpty() && jogCim.NullOrEmpty())
                    {
                        vege = true;
                        break;
                    }
                    // Legal title "7" is counted and not stored as a person. Each such entry adds
                    // 1 to Magzat1Szam, starting from 1 when it is null, and sets Magzat1Kezdet
                    // again from kezdo_datum.
                    if (jogCim == "7")
                    {
                        jogviszony.Magzat1Kezdet = DatumErtek("kezdo_datum");
                        jogviszony.Magzat1Szam = (jogviszony.Magzat1Szam == null ? 1 : jogviszony.Magzat1Szam + 1);
                    }
                    else
                    {
                        voltGyermek = true;
                        var uj = new ELTARTOTT();
                        uj.ADOAZON = StringErtek(tip + "_csaladik_gyer_adoazon", sor);
                        DateTime szulIdo = default(DateTime);
                        // A valid tax identifier supplies the birth date through the ref argument;
                        // otherwise the date field on the sheet is used.
                        if (Segedeszkoz.AdoAzonositoEllenorzes(uj.ADOAZON, ref szulIdo))
                        {
                            uj.SZULIDO = szulIdo;
                        }
                        else
                        {
                            uj.SZULIDO = DatumErtek(tip + "_csaladik_gyer_szulido", sor);
                        }
                        uj.SZULHELY = StringErtek(tip + "_csaladik_gyer_szulhely", sor, oszlopNev: "SZULHELY", entityObject: uj);
                        uj.KOZTJEL = "utca";
                        var hiany = StringErtek(tip + "_csaladik_gyer_nev", sor);
                        uj.VNEV = Segedeszkoz.Nev1(hiany);
                        uj.KNEV = Segedeszkoz.Utonevek(hiany);
                        uj.ELTKOD = typeValue;
                        uj.JogosultsagJogcim = jogCim;
                        uj.MODDATE = DateTime.Now;
                        uj.MODNEV = Globalis.Felhasznalo.Nev;
                        // True for every type except Csaladi_1.
                        uj.Anyak4Kedvezmenybe = tipusKod != Allando.GyermekKedvezmenyTipusa.Csaladi_1;
                        szemely.ELTARTOTT.Add(uj);
                        // One row per month, 1 to 12, each pointing to the new dependant and
                        // carrying its dependant code.
                        for (int h = 1; h <= 12; h++)
                        {
                            var jogeltart = new JOGEltartott();
                            jogeltart.Honap = h;
                            jogeltart.ELTARTOTT = uj;
                            jogviszony.JOGEltartott.Add(jogeltart);
                            jogeltart.Tipus = typeValue;
                            jogeltart.MODDATE = DateTime.Now;
                            jogeltart.MODNEV = Globalis.Felhasznalo.Nev;
                        }
                    }
                }
            }

            // Twelve monthly discount rows are created once per employment, not once per child.
            if (voltGyermek)
            {
                //Van gyermek, így jellemzően jogosultságot érvényesítenek
                for (int h = 1; h <= 12; h++)
                {
                    var jogEltKed = new JOGEltartottKedvezmeny();
                    jogEltKed.Honap = h;
                    jogviszony.JOGEltartottKedvezmeny.Add(jogEltKed);
                    // "I" turns on use of the discount against contributions. "N" turns it on only
                    // when bernek_minosulo_osszeg is positive. Any other value leaves it off.
                    jogEltKed.CsaladiKedvJarulekokbol = StringErtek("csalad_jarkedv_igenybevetele_09") == "I";
                    if (StringErtek("csalad_jarkedv_igenybevetele_09") == "N")
                    {
                        var fejKedv = DecimalErtek("bernek_minosulo_osszeg");
                        if (fejKedv > 0)
                        {
                            jogEltKed.CsaladiKedvJarulekokbol = true;
                        }
                    }
                    jogEltKed.KedvMegosztasMod = StringErtek("csaladi_kedvezemny_megosztas");
                    jogEltKed.MODDATE = DateTime.Now;
                    jogEltKed.MODNEV = Globalis.Felhasznalo.Nev;
                }
            }
            // False also when only expected babies were found.
            return voltGyermek;
        }

        /// <summary>
        /// Maps a code to job type and mode, starting from Alkalmazott2 and FoFoglalkozas1, which
        /// any code not listed below keeps. Only "34" sets tagMashol, and only "35" and "37" set
        /// mashol36ora; both outputs otherwise stay null.
        /// </summary>
        private void AlkminbolFogjelMod(string alkmin, out string fogjel, out string fogmod, out bool? tagMashol, out bool? mashol36ora)
        {
            fogjel = Allando.FoglalkoztatasJellege.Alkalmazott2;
            fogmod = Allando.FoglalkoztatasModja.FoFoglalkozas1;
            tagMashol = null;
            mashol36ora = null;
            //Őstermelő/vállalkozó
            if (alkmin == "16" || alkmin == "17" || alkmin == "30")
            {
                fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
            }
            //Mellékfoglalkozású vállalkozó
            else if (alkmin == "35" || alkmin == "37" || alkmin == "39" || alkmin == "34")
            {
                fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
                fogmod = Allando.FoglalkoztatasModja.MellekFoglalkozas2;
                if (alkmin == "34")
                {
                    tagMashol = true;
                }
                if (alkmin == "35" || alkmin == "37")
                {
                    mashol36ora = true;
                }
                // Raised for each of the four side-job codes, once per employment.
                Hibauzenet("Ellenőrizze a mellékfoglalkozással kapcsolatos beállításokat!");
            }
            else if (alkmin == "53")
            {
                fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
                // Code "53" keeps the Ostermelo_Vallakozo1 type but marks the mode as Nyugdijas3.
                fogmod = Allando.FoglalkoztatasModja.Nyugdijas3;
            }
            //Szakmunkás tanuló
            else if (alkmin == "46")
            {
                fogjel = Allando.FoglalkoztatasJellege.SzakmunkasTanulo3;
            }
            //Közfoglalkoztatott
            else if (alkmin == "23")
            {
                fogjel = Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4;
            }
            //Egyéb
            else if (alkmin == "41" || alkmin == "65" || alkmin == "75" || alkmin == "76" || alkmin == "77" || alkmin == "24")
            {
                fogjel = Allando.FoglalkoztatasJellege.Egyeb5;
            }
            else if (alkmin == "60")
            {
                fogjel = Allando.FoglalkoztatasJellege.Egyeb5;
            }
            //Bedolgozó
            else if (alkmin == "47")
            {
                fogjel = Allando.FoglalkoztatasJellege.Bedolgozo7;
            }
        }

        /// <summary>
        /// Stringérték felüldefiniálása a levágás miatt, így biztonságosabb.
        /// </summary>
        private new string StringErtek(string AkcioAzon, int? jogazon = null, string oszlopNev = null, EntityObject entityObject = null)
        {
            // Because this method is declared with new, calls inside this class reach it and not
            // the base method. The base still does the actual lookup by field name and optional
            // slot.
            var res = base.StringErtek(AkcioAzon, jogazon);
            // Text is cut only when both the column name and the entity are given; otherwise the
            // base value is returned unchanged.
            if (oszlopNev != null && entityObject != null)
            {
                res = Levag(res, oszlopNev, entityObject);
            }
            return res;
        }

        /// <summary>
        /// Limits ertek to the maximum length that the DbForintBer database allows for column
        /// oszlopNev of the entity's table.
        /// </summary>
        private string Levag(string ertek, string oszlopNev, EntityObject entityObject)
        {
            string res = ertek;
            int maxHossz = entityObject.GetMaxLengthFromDBForintber(oszlopNev);
            // With a limit of 30, a 35-character value keeps its first 30 characters and raises a
            // warning naming the entity's type and the column. Values at or under the limit are
            // returned as they are.
            if (ertek.Length > maxHossz)
            {
                string tabla = entityObject.GetType().Name;

                Hibauzenet("A " + tabla + " adattábla " + oszlopNev + " oszlopa túl hosszú volt, a szöveg vége le lett vágva!");
                res = res.Left(maxHossz);
            }
            return res;
        }
    }
}
