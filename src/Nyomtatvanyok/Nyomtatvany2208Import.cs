/*
 * Imports a 2208 tax-form XML file into the payroll database as a new company, with its people and
 * their employment records. Megnyit deserializes the file into Nyomtatvanyok and uses the sheet
 * marked "2208A" to report the company name and tax identifiers. AdozoLista then lists every
 * "2208M" sheet as a person to choose from. Atvesz takes the chosen tax IDs, builds a VALLAL from
 * the A sheet and, for each matching M sheet, creates a SZEMELY with its JOGVISZONY rows and any
 * dependants. All these methods share AktualisNyomtatvany and the vallalat field, so Megnyit must
 * run first, and the current sheet must be set before its fields are read.
 */
using Ber;
using ClassExtensions;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Ber.Konstans;
using System.IO;
using System.Windows.Forms;

namespace Ber
{
    class Nyomtatvany2208Import : NyomtatvanyImportAlap
    {
        /// <summary>
        /// The company being built. AtveszVallalat creates it, every imported SZEMELY is added to
        /// it, and AtveszJogviszony may change its TBKIFHELY. Atvesz then returns it; it holds
        /// nothing useful until Atvesz has started.
        /// </summary>
        VALLAL vallalat;

        /// <summary>
        /// Class-level logger; only the failure path of Megnyit writes to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Starts with an empty nyomtatvanyok so Nyomtatvanyok is not null before Megnyit runs;
        /// only the path is stored here and nothing is read until Megnyit.
        /// </summary>
        public Nyomtatvany2208Import(string fileNev)
        {
            this.Nyomtatvanyok = new nyomtatvanyok();
            this.FileNev = fileNev;
        }

        /// <summary>
        /// Returns true and fills the company name and identifiers from the A sheet when the file
        /// loads. On any failure, including a missing A sheet, it logs the error, shows a message
        /// box, sets both outputs to empty strings and returns false, so callers test the result
        /// instead of catching.
        /// </summary>
        public override bool Megnyit(out string CegNev, out string Azonosito)
        {
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(nyomtatvanyok)); //XML fájlból script objektumba.
                // DTD processing is ignored and no XmlResolver is set, so DTDs and external
                // references in the file are not resolved while reading.
                XmlReaderSettings beallitasok = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                // The file is held open only while deserializing, and both streams are disposed
                // before the sheets are examined; a missing file or malformed XML throws here and
                // ends in the catch below.
                using (FileStream fajl = new FileStream(this.FileNev, FileMode.Open))
                using (XmlReader xmlReader = XmlReader.Create(fajl, beallitasok))
                {
                    // The as-cast gives null rather than throwing when the result is not a
                    // nyomtatvanyok, and the check below turns that null into an exception.
                    this.Nyomtatvanyok = reader.Deserialize(xmlReader) as nyomtatvanyok;
                }
                if (Nyomtatvanyok == null)
                {
                    throw new Exception("Nem nyitható meg az állomány!");
                }
                // Must run before the name and identifier are read: it points AktualisNyomtatvany
                // at the A sheet and throws when there is none.
                this.KijelolAsNyomtatavny();
                // The company name is limited with Left(50); the identifier joins tax number and
                // tax ID with one space, so two empty fields still give a single space.
                CegNev = AktualisNyomtatvany.nyomtatvanyinformacio.adozo.nev.Left(50);
                Azonosito = AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoszam + " " + AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoazonosito;
            }
            catch (Exception e)
            {
                log.Error("Hiba a 08as import közben", e);
                // Both the log entry and the dialog carry the exception; the inner message is
                // shown in parentheses, or nothing when there is none.
                MsgBox.Show("Hiba a nyomtatvány betöltése közben!: " + e.Message + "(" + (e.InnerException != null ? e.InnerException.Message : "") + ")"
                                , "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                // Out parameters must be assigned on every path, so the failure path sets both to
                // empty strings.
                CegNev = Azonosito = "";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes the first sheet with identifier "2208A" the current sheet, so a file with several
        /// A sheets uses only the first. The throw makes Megnyit fail and stops AtveszVallalat
        /// before any company field is read.
        /// </summary>
        private void KijelolAsNyomtatavny()
        {
            this.AktualisNyomtatvany = this.Nyomtatvanyok.nyomtatvany.FirstOrDefault(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "2208A");
            if (AktualisNyomtatvany == null)
            {
                throw new Exception("Az állomány nem tartalmaz A-s lapot!");
            }
        }

        /// <summary>
        /// Builds one Adozo per "2208M" sheet, in file order, for the selection list; nothing is
        /// filtered or de-duplicated. Afterwards AktualisNyomtatvany stays on the last M sheet, or
        /// is unchanged when there is none.
        /// </summary>
        public override List<Adozo> AdozoLista()
        {
            List<Adozo> adolista = new List<Adozo>();
            foreach (var nyomtatvany in this.Nyomtatvanyok.nyomtatvany.Where(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "2208M"))
            {
                // Each sheet is made current before its fields are read, so the reads below refer
                // to this person.
                this.AktualisNyomtatvany = nyomtatvany;
                // The name joins surname and given name with one space; the birth date is parsed
                // by KonvertalDatum and formatted by toStringSpecHu(false).
                Adozo uj = new Adozo(){
                    Nev = StringErtek("csaladi_vnev") + " " + StringErtek("csaladi_knev"),
                    Adozonosito = StringErtek("szemely_adoazon_jel"),
                    TAJ = StringErtek("tajszam"),
                    SzuletesiIdo = this.KonvertalDatum(StringErtek("szuletesi_ido")).toStringSpecHu(false)};
                adolista.Add(uj);
            }
            return adolista;
        }

        /// <summary>
        /// Takes over the selected people. It first builds the company from the A sheet, then
        /// builds a person and its employment records for each M sheet whose tax ID is in
        /// szemelyek. Matching is exact string equality on szemely_adoazon_jel, and an empty list
        /// creates only the company. Returns the VALLAL that was also added to the database
        /// context.
        /// </summary>
        public override VALLAL Atvesz(List<string> szemelyek, string VAzon)
            {
                // hibaLista is emptied at the start of each take-over run.
                this.hibaLista.Clear();
                // Must come before the person loop: it creates vallalat, which AtveszSzemely adds
                // people to, and it switches AtveszNyomtatvany back to the A sheet.
                this.AtveszVallalat(VAzon);
                IEnumerable<nyomtatvany> nyomtatvanyok = this.Nyomtatvanyok.nyomtatvany.Where(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == "2208M");
                // The bar's maximum is the number of selected IDs, and it advances once per
                // imported M sheet; for example, 3 selected IDs found on 3 sheets end at 3 of 3.
                Program.foForm.progressBar.Value = 0;
                Program.foForm.progressBar.Visible = true;
                Program.foForm.progressBar.Maximum = szemelyek.Count();
                foreach (var nyomtatvany in nyomtatvanyok)
                {
                    this.AktualisNyomtatvany=nyomtatvany;
                    // The person's tax ID is read from the current M sheet and compared against
                    // the selection.
                    string aktualisAdoszam=this.StringErtek("szemely_adoazon_jel");
                    if (szemelyek.Contains(aktualisAdoszam))
                    {
                        this.AtveszSzemely();
                        Program.foForm.progressBar.Value++;
                    }
                }
                // The bar is hidden again once the loop completes.
                Program.foForm.progressBar.Visible = false;
                return vallalat;
            }

            /// <summary>
            /// Creates the VALLAL for VAzon from the A sheet and fills its address, tax data and
            /// fixed default settings. It then adds the company to the DbForintBer context and
            /// clones the sample company's NAPTAR and KontirElemAdat rows for the new VAzon.
            /// </summary>
            private void AtveszVallalat(string VAzon)
            {
                this.vallalat = new VALLAL();
                this.KijelolAsNyomtatavny();
                
                vallalat.VAzon=VAzon;
                // An empty company name is replaced by the title and names from the
                // sole-proprietor fields. The title and its trailing space are left out when
                // empty, so title T, surname V and given name K give "T V K", and without a title
                // "V K".
                vallalat.VNEV = this.StringErtek("vallalat_nev").Left(50);
                if (vallalat.VNEV == "")
                {
                    vallalat.VNEV = (this.StringErtek("egyv_csaladi_titulus") == "" ? "" : (this.StringErtek("egyv_csaladi_titulus") + " ")) + this.StringErtek("egyv_csaladi_vnev") + " " + this.StringErtek("egyv_csaladi_knev");
                }
                // An empty adoazonosito_jel makes the company Tarsas1; any value makes it Egyeni2.
                vallalat.VTIPUS = (this.StringErtek("adoazonosito_jel")=="" ? Allando.VallalkozasTipusa.Tarsas1 : Allando.VallalkozasTipusa.Egyeni2);
                // An empty kiva field selects TAO1, and any non-empty value selects KIVA5; both
                // constants go through int.Parse, so they must hold numeric strings.
                vallalat.AdofizetesModja = (this.StringErtek("kiva")=="" ? int.Parse(Allando.AdofizetesModja.TAO1) : int.Parse(Allando.AdofizetesModja.KIVA5));
                vallalat.VKEPV = "";
                vallalat.IRSZAM = this.StringErtek("szekhely_iranyitoszam");
                vallalat.HELYSEG = this.StringErtek("szekhely_varos");
                vallalat.UTCA = this.StringErtek("szekhely_kozter_nev");
                vallalat.KOZTER = this.StringErtek("szekhely_kozter_jelleg");
                vallalat.HAZSZAM = this.StringErtek("szekhely_hazszam");
                vallalat.EPULET = this.StringErtek("szekhely_epulet");
                vallalat.LEPCSO = this.StringErtek("szekhely_lepcsohaz");
                vallalat.EMELET = this.StringErtek("szekhely_emelet");
                vallalat.AJTO = this.StringErtek("szekhely_ajto");

                // Only a non-empty mailing postal code marks the mailing address as present; the
                // other mailing fields are copied either way.
                vallalat.VANLEVCIM = this.StringErtek("levelezesi_iranyitoszam") == "" ? false : true;
                vallalat.LIRSZAM = this.StringErtek("levelezesi_iranyitoszam");
                vallalat.LHELYSEG = this.StringErtek("levelezesi_varos");
                vallalat.LUTCA = this.StringErtek("levelezesi_kozter_nev");
                vallalat.LKOZTER = this.StringErtek("levelezesi_kozter_jelleg");
                vallalat.LHAZSZAM = this.StringErtek("levelezesi_hazszam");
                vallalat.LEPULET = this.StringErtek("levelezesi_epulet");
                vallalat.LLEPCSO = this.StringErtek("levelezesi_lepcsohaz");
                vallalat.LEMELET = this.StringErtek("levelezesi_emelet");
                vallalat.LAJTO = this.StringErtek("levelezesi_ajto");

                vallalat.ADOSZAM = this.StringErtek("adoszam");
                // MEP is derived from the last two characters of the tax number; see
                // MEPAdoszambol.
                vallalat.MEP = MEPAdoszambol(vallalat.ADOSZAM);
                vallalat.TBTORZSSZ = "";
                vallalat.KSHSZAM = "";
                vallalat.TELEFON = this.StringErtek("ugyintezo_telefonszama");
                vallalat.UGYINT = this.StringErtek("ugyintezo_neve");
                // From here on, most settings are fixed defaults not taken from the form;
                // TBKIFHELY may later be overwritten by AtveszJogviszony.
                vallalat.TBKIFHELY = "N";
                vallalat.KELLKTG = "1";
                vallalat.TBFOLYO = "";
                vallalat.BETSZABSZ = 70;
                vallalat.ALAKUL = null;
                vallalat.NAPTARKUL = 1;
                vallalat.MAXTORA=250;
                vallalat.EBNYILV = "";
                vallalat.FELVEG = "";
                vallalat.FELSZKOD = null;
                vallalat.CEGVEGE = null;
                vallalat.EMAIL = "";
                vallalat.MJNEV = "";
                vallalat.MJBEOSZT = "";
                vallalat.LEZARTHO = (short?)null;
                vallalat.TBj56ATipus = "";
                vallalat.TBj56AAzonosito = "";
                vallalat.TBj56AAllam = "";
                vallalat.VanBevEllenjegyz = false;
                vallalat.BevEllenjegyzNev = "";
                vallalat.BevEllenjegyzAdoszm = "";
                vallalat.BevEllenjegyzIgszam = "";
                // Records the modification time and the logged-in user's name.
                vallalat.MODDATE = DateTime.Now;
                vallalat.MODNEV = Globalis.Felhasznalo.Nev;
                
                // The company enters the context before any person exists; people are attached
                // later through vallalat.SZEMELY.
                Adatbazis.DB.DbForintBer.AddToVALLAL(vallalat);
                // Clones the sample company's rows, passing the new VAzon and the name of the
                // column that holds it. KontirElemAdat spells that column Vazon, so the string
                // passed must match each table.
                Adatbazis.DB.SorokKlonozasa(Adatbazis.DB.DbForintBer.NAPTAR.Where(t => t.VAzon == Adatbazis.DB.PeldaCegVAzon), vallalat.VAzon, "VAzon");
                Adatbazis.DB.SorokKlonozasa(Adatbazis.DB.DbForintBer.KontirElemAdat.Where(t => t.Vazon == Adatbazis.DB.PeldaCegVAzon), vallalat.VAzon, "Vazon");
            }

            /// <summary>
            /// Reads the last two characters of the tax number as a number. A value of 0 or above
            /// 20 gives "01"; any other value is zero-padded to two digits. A tax number ending in
            /// 41 gives "01", one ending in 07 gives "07", and one ending in 13 gives "13".
            /// </summary>
            private string MEPAdoszambol(string adoszam)
            {
                int adosorszam = Segedeszkoz.toInt(Segedeszkoz.Right(adoszam, 2));
                if (adosorszam == 0 || adosorszam > 20)
                {
                    return "01";
                }
                return Segedeszkoz.Right("00" + adosorszam.ToString(), 2);
            }

            /// <summary>
            /// Creates one SZEMELY from the current M sheet, adds it to vallalat.SZEMELY, then
            /// builds its employment records. The home and mailing addresses are left blank with
            /// "utca" as street type, and the pension period fields start empty.
            /// </summary>
            private void AtveszSzemely()
            {
                SZEMELY szemely = new SZEMELY();
                szemely.VEZNEV = this.StringErtek("csaladi_vnev");
                szemely.UTONEV = this.StringErtek("csaladi_knev");
                szemely.TITULUS = this.StringErtek("csaladi_titulus");
                // FeldolgozottSzemelyNev and FeldolgozottSzemelyAdoszam are set as soon as each
                // value is known, before the later reads and checks for this person.
                FeldolgozottSzemelyNev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);

                szemely.TAJ = this.StringErtek("tajszam");
                szemely.EVEZNEV = this.StringErtek("elozo_vnev");
                szemely.EUTONEV = this.StringErtek("elozo_knev");
                szemely.ETITULUS = this.StringErtek("elozo_titulus");
                szemely.NEVVALTDATUM = null;
                szemely.ADOAZON = this.StringErtek("szemely_adoazon_jel");
                FeldolgozottSzemelyAdoszam = szemely.ADOAZON;
                szemely.LVEZNEV = this.StringErtek("szuletesi_vnev");
                szemely.LUTONEV = this.StringErtek("szuletesi_knev");
                szemely.AVEZNEV = this.StringErtek("anyja_szuletesi_vnev");
                szemely.AUTONEV = this.StringErtek("anyja_szuletesi_knev");
                // This overload trims the birthplace to the database length of SZEMELY.SZULHELY
                // and records a notice when it has to cut.
                szemely.SZULHELY = this.StringErtek("szuletesi_hely", null, "SZULHELY", szemely);
                szemely.SZULIDO = this.DatumErtek("szuletesi_ido");
                // Only a neme value of "1" gives true; every other value, including empty, gives
                // false.
                szemely.NEME = (this.StringErtek("neme")=="1" ? true : false);

                szemely.IRSZAM = "";
                szemely.HELYSEG = "";
                szemely.KOZTNEV = "";
                szemely.KOZTER = "utca";
                szemely.HAZSZAM = "";
                szemely.EPULET = "";
                szemely.LEPCSO = "";
                szemely.EMELET = "";
                szemely.AJTO = "";

                szemely.LEVVAN = false;
                szemely.LIRSZAM = "";
                szemely.LHELYSEG = "";
                szemely.LKOZTNEV = "";
                szemely.LKOZTER = "utca";
                szemely.LHAZSZAM = "";
                szemely.LEPULET = "";
                szemely.LLEPCSO = "";
                szemely.LEMELET = "";
                szemely.LAJTO = "";

                szemely.NYUGTSZ = "";
                // Starts with the not-receiving pension code; AtveszJogviszony overwrites NYUGDKOD
                // from each employment slot it processes.
                szemely.NYUGDKOD = Allando.NyugdijKod08.NemReszesul0;
                szemely.NyugdijasIdoszakKezdet = null;
                szemely.NyugdijasIdoszakVeg = null;
                szemely.NyugdijasIdoszakSzuneteltetes = null;
                szemely.NyugdijasIdoszakSzunetKezdet = null;
                szemely.NyugdijasIdoszakSzunetVeg = null;

                string allampolg = this.StringErtek("allampolgarsag");
                // Looks up the citizenship code in the country table by ISO 3166 code; an empty or
                // unknown code stores the fixed "348".
                Konstans.Orszag kivalasztottOrszag = CSVReader.Orszag.FirstOrDefault(o => o.ISO3166 == allampolg);
                if (kivalasztottOrszag!=null)
                {
                    szemely.ALLAMPOLG = kivalasztottOrszag.OrszagAzon;
                }
                else
                {
                    szemely.ALLAMPOLG = "348";
                }

                szemely.ISKVEGZ = Allando.IskolaiVegzettseg.Ismeretlen;
                szemely.TELEFON = "";
                szemely.EMAIL = "";
                szemely.BANKSZ = "";
                szemely.Diak = false;
                // Codes 1, 2 and 3 set EKHOMaximum to 60000000, 250000000 and 500000000, and any
                // other value leaves it null. Together with ekho_tv_3_jelolese, this later decides
                // EKHOValasztasa.
                string EKHOErtekhatar=this.StringErtek("ekho_ertekhatar_10");
                if (EKHOErtekhatar == "1")
                    szemely.EKHOMaximum = 60000000;
                else if (EKHOErtekhatar == "2")
                    szemely.EKHOMaximum = 250000000;
                else if (EKHOErtekhatar == "3")
                    szemely.EKHOMaximum = 500000000;
                else
                    szemely.EKHOMaximum = null;
                // Any non-empty EKHO_EGT_jovedelem value sets the flag.
                szemely.EGTTagallambanBiztositott = (this.StringErtek("EKHO_EGT_jovedelem") == "" ? false : true);
                szemely.HozottEKHO = null;
                szemely.MODDATE = DateTime.Now;
                szemely.MODNEV = Globalis.Felhasznalo.Nev;
                
                // The spouse name is read from the first-marriage section and then from the family
                // section; when both are filled, the family section wins because it is applied
                // second. Nev1 and Utonevek split the full name into surname and given names.
                string HazastarsNev = this.StringErtek("elsohazas_kedv_tars_nev");
                if (HazastarsNev.NotNullOrEmpty())
                {
                    szemely.HazasTVezeteknev = Segedeszkoz.Nev1(HazastarsNev);
                    szemely.HazasTUtonev = Segedeszkoz.Utonevek(HazastarsNev);
                }

                HazastarsNev = this.StringErtek("csaladik_hazast_nev");
                if (HazastarsNev.NotNullOrEmpty())
                {
                    szemely.HazasTVezeteknev = Segedeszkoz.Nev1(HazastarsNev);
                    szemely.HazasTUtonev = Segedeszkoz.Utonevek(HazastarsNev);
                }

                // The spouse type is set only when a surname resulted; otherwise HazasTTipus keeps
                // its default.
                if (szemely.HazasTVezeteknev.NotNullOrEmpty())
                {
                    szemely.HazasTTipus = Allando.HazastarsTipus.Hazastars1;
                }

                // The spouse tax ID prefers the first-marriage value and falls back to the family
                // section only when empty, the opposite order to the name.
                szemely.HazasTAdoazonosito = this.StringErtek("elsohazas_kedv_tars_adoazon");
                if (szemely.HazasTAdoazonosito.NullOrEmpty())
                {
                    szemely.HazasTAdoazonosito = this.StringErtek("csaladik_hazast_adoazon");
                }
                szemely.HazasTValtozasDatum = this.DatumErtek("elsohazas_kedv_valtozas_datum");

                // The person is attached before the employment records are built, so
                // AtveszJogviszony adds JOGVISZONY and ELTARTOTT rows to an object already in the
                // company.
                this.vallalat.SZEMELY.Add(szemely);
                this.AtveszJogviszonyok(szemely);
            }

            /// <summary>
            /// Walks the ten employment slots from 10 down to 1, then adds the other-income
            /// records. A slot is skipped when its sequence number equals the previous slot's
            /// non-empty one, so if slots 4 and 3 are both numbered 2, only slot 4 is imported.
            /// Empty sequence numbers never cause a skip.
            /// </summary>
            private void AtveszJogviszonyok(SZEMELY szemely)
            {
                string elozoJogvSzam = "";

                for (int i = 10; i >= 1; i--)
                {
                    string UJjogviszonySorszam = this.StringErtek("jogviszony_sorszam8",i);
                    if (elozoJogvSzam==UJjogviszonySorszam && elozoJogvSzam.NotNullOrEmpty())//A szakmunkás-nyugdíjasok miatt
                    {
                        continue;
                    }
                    elozoJogvSzam = UJjogviszonySorszam;
                    // A slot with a section-8 code is imported normally. Without one, the
                    // section-9 code is tried, and the slot is imported with suffix 9 only for
                    // codes 46 and 53. Any other section-9 value leaves the slot out, though its
                    // sequence number still counts for the skip check above.
                    string AlkMin = this.StringErtek("alk_minosege_azonosito8", i);
                    if (AlkMin == "")
                    {
                        AlkMin = this.StringErtek("alk_minosege_azonosito9", i);
                        if (AlkMin == "46" || AlkMin == "53")
                        {
                            AtveszJogviszony(i,szemely,false,true);
                        }
                    }else{
                        AtveszJogviszony(i,szemely,false);
                    }
                    
                }
                //Egyéb jogviszony(k)
                if (this.DecimalErtek("kulon_adozo_osszeg_osszesen") > 0 || this.DecimalErtek("osztalekeloleg_osszege") > 0)
                {
                    // An Egyeb5 record based on slot 1 is added when the separately taxed total or
                    // the dividend advance is positive; a null value compares false, so missing
                    // fields add nothing.
                    AtveszJogviszony(1, szemely, true);
                }
                // A further Egyeb5 record is added for positive EKHO private-person income,
                // independently of the check above, so when both conditions hold the person gets
                // two such records.
                if (this.DecimalErtek("EKHO_maganszemely_jovedelem") > 0)
                {
                    AtveszJogviszony(1, szemely, true);
                }
            }

            /// <summary>
            /// Builds one JOGVISZONY from slot jogviszonySzam and adds it to szemely, unless it
            /// ended before the year's first day; in that case it returns without adding anything.
            /// egyebJogviszony selects fixed Egyeb5 settings instead of deriving them from the
            /// code. szakmunkas_nyugdijasv switches the field suffix from 8 to 9 and selects the
            /// fixed-value branch below.
            /// </summary>
            private void AtveszJogviszony(int jogviszonySzam, SZEMELY szemely,bool egyebJogviszony,bool szakmunkas_nyugdijasv=false)// Az egyebJogviszony azt jelzi,hogy az EKHO, illetve a kötelező egészségbiztosítás miatt hozom létre
            {
                JOGVISZONY jogviszony = new JOGVISZONY();

                string suffix = "8";
                if (szakmunkas_nyugdijasv)
                    suffix = "9";
                // A missing code in the chosen section falls back to the section-10 code of the
                // same slot.
                jogviszony.ALKMINAZON = this.StringErtek("alk_minosege_azonosito" + suffix, jogviszonySzam);
                if (jogviszony.ALKMINAZON.NullOrEmpty())
                {
                    jogviszony.ALKMINAZON = this.StringErtek("alk_minosege_azonosito10", jogviszonySzam);
                }
                bool? tagMashol = null;
                bool? mashol36ora = null;
                string fogjel,fogmod;
                // For ordinary records, the code decides FoglalkozasJellege, FOGMOD, JOGCIMAZON
                // and the elsewhere flags; other-income records leave tagMashol and mashol36ora
                // null.
                if (!egyebJogviszony)
                {
                    this.AlkminbolFogjelMod(jogviszony.ALKMINAZON, out fogjel, out fogmod, out tagMashol, out mashol36ora);
                    jogviszony.JOGCIMAZON = JocimAlkMinbol(jogviszony.ALKMINAZON);
                    jogviszony.FoglalkozasJellege = fogjel;
                    jogviszony.FOGMOD = fogmod;
                }
                else
                {
                    jogviszony.FoglalkozasJellege = Allando.FoglalkoztatasJellege.Egyeb5;
                    jogviszony.FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1;
                    jogviszony.JOGCIMAZON = "";
                }
                // Overwrites the person's pension code on every call, so after all slots the value
                // from the last processed record remains. Codes "7" and "8" force FOGMOD to
                // Nyugdijas3 and raise a notice.
                szemely.NYUGDKOD = this.StringErtek("nyugdijkod" + suffix, jogviszonySzam);
                if (szemely.NYUGDKOD == "7" || szemely.NYUGDKOD == "8")
                {
                    jogviszony.FOGMOD = Allando.FoglalkoztatasModja.Nyugdijas3;
                    if (szemely.NYUGDKOD == "7" || szemely.NYUGDKOD == "8")
                    {
                        this.Hibauzenet("Ellenőrizze a nyugdíjjal kapcsolatos beállításokat!");
                    }
                }
                // This check runs after the pension rule, so a foreign-residency mark overrides
                // Nyugdijas3 with KulfoldiSZMentes4.
                if (this.StringErtek("kulfoldi_illetekessegu", jogviszonySzam) != "")
                {
                    jogviszony.FOGMOD = Allando.FoglalkoztatasModja.KulfoldiSZMentes4;
                }

                //TB, ha van hozzá köze
                if (Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Alkalmazott).Contains(jogviszony.FoglalkozasJellege))
                {
                    // For employee-type records only, this sets the company-wide TBKIFHELY from
                    // the slot: 1 and 2 both give AltalanosI, and anything else gives NemN.
                    // Because it is a company field, the last qualifying record processed decides
                    // it.
                    if (this.StringErtek("kifizetohely_0901", jogviszonySzam) == "1")
                    {
                        this.vallalat.TBKIFHELY = Allando.TBKifizetoHely.AltalanosI;
                    }
                    else if (this.StringErtek("kifizetohely_0901", jogviszonySzam) == "2")
                    {
                        this.vallalat.TBKIFHELY = Allando.TBKifizetoHely.AltalanosI;//5 szakmunkás, nemzgazd, nincs ilyen a rendszerben
                    }
                    else
                    {
                        this.vallalat.TBKIFHELY = Allando.TBKifizetoHely.NemN;
                    }
                }

                jogviszony.JOGCIMDAT = null;
                // The short start date carries a two-digit year. A value whose first two digits
                // are below 50 gets the century prefix "20", otherwise "19": 49 gets "20" and 50
                // gets "19".
                if (Segedeszkoz.toDecimal(this.StringErtek("jogviszony_tol_rovid_fejlec" + suffix, jogviszonySzam).Left(2)) < 50)
                {
                    jogviszony.BELEPES = this.KonvertalDatum("20" + this.StringErtek("jogviszony_tol_rovid_fejlec" + suffix, jogviszonySzam));
                }
                else
                {
                    jogviszony.BELEPES = this.KonvertalDatum("19" + this.StringErtek("jogviszony_tol_rovid_fejlec" + suffix, jogviszonySzam));
                }

                // When the date cannot be converted, other-income records try the section-10 date
                // with prefix "20". If there is still no date, the start falls back to
                // HonapEleje(1) with a notice.
                if (jogviszony.BELEPES == null)
                {
                    if (egyebJogviszony)
                    {
                        jogviszony.BELEPES = this.KonvertalDatum("20" + this.StringErtek("jogviszony_tol_rovid_fejlec10", jogviszonySzam));
                    }
                    if (jogviszony.BELEPES == null)
                    {
                        this.Hibauzenet("Nincs belépés dátum, az alapértelmezettként az év eleje lett beállítva!");
                        jogviszony.BELEPES = Segedeszkoz.HonapEleje(1);
                    }
                }

                // Section-9 records get no end date and fixed full-time, 40-hour settings. Their
                // monthly wage is term_egbizt_alap_09, or 0 when missing, and KERETHO is 1. Only
                // code 46 sets SZAKMTEBE here; code 53 leaves it at its default.
                if (szakmunkas_nyugdijasv)
                {
                    jogviszony.KILEPES =null;
                    jogviszony.UTMUNKNAP = null;
                    jogviszony.FEORREGI = "";
                    jogviszony.MUNKAKOR = "";
                    jogviszony.FEORSZAM = "";
                    jogviszony.MUNKATR = Allando.MunkaidoTipus.TeljesT;
                    jogviszony.HETIMIDO = 40;
                    jogviszony.ELTERO = true;
                    jogviszony.ORABER = null;
                    jogviszony.HAVIBER = this.DecimalErtek("term_egbizt_alap_09", jogviszonySzam) ?? 0;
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
                    jogviszony.KILEPES = this.KonvertalDatum(this.StringErtek("mukaviszony_megszunes_datum", jogviszonySzam));
                    // An end date before Allando.EvElsoNapja drops the record. It returns before
                    // szemely.JOGVISZONY.Add, although NYUGDKOD, TBKIFHELY and any notices from
                    // above have already been applied.
                    if (jogviszony.KILEPES != null && jogviszony.KILEPES < Allando.EvElsoNapja)//ha az év előtt lépett ki, akkor nem importálom
                    {
                        return;
                    }
                    // Kozfoglalkoztatott4 without an end date raises a notice. Every record with
                    // an end date raises another notice, and UTMUNKNAP is set equal to KILEPES.
                    if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
                    {
                        if (jogviszony.KILEPES == null)
                        {
                            this.Hibauzenet("Közfoglalkoztatás határozott időre jöhet létre, a kilépés dátuma nincs kitöltve.");
                        }
                    }
                    if (jogviszony.KILEPES != null)
                    {
                        this.Hibauzenet("Töltse ki a kilépés okát és ellenőrizze az utolsó munkanapot!");
                    }
                    jogviszony.KILEPOK = null;
                    jogviszony.UTMUNKNAP = jogviszony.KILEPES;
                    // The FEOR code is taken from FEOR3kod, then FEOR2kod, then FEOR1kod. When all
                    // three are empty, FEORSZAM is not assigned here, and MUNKAKOR is filled later
                    // only if the FEOR table has a match.
                    string FeorID = this.StringErtek("FEOR3kod", jogviszonySzam);
                    string FeorJava= this.StringErtek("FEOR2kod", jogviszonySzam);
                    string Feor2007= this.StringErtek("FEOR1kod", jogviszonySzam);
                    if (FeorID != "")
                        jogviszony.FEORSZAM = FeorID;
                    else if (FeorJava != "")
                        jogviszony.FEORSZAM = FeorJava;
                    else if (Feor2007 != "")
                        jogviszony.FEORSZAM = Feor2007;
                    jogviszony.FEORREGI = "";
                    jogviszony.MUNKAKOR = "";

                    if (this.StringErtek("nem_fizetett_kod_1", jogviszonySzam) != "")
                    {
                        this.Hibauzenet("Ellenőrizze a huzamos távollét beállításait!");
                    }
                    
                    // Full-time or part-time is chosen by which period ends later. With both end
                    // dates present, full-time wins only if its end is strictly later; with only a
                    // part-time end, part-time is chosen; otherwise full-time. For example, a
                    // full-time end in March and a part-time end in June give ReszR with the
                    // part-time hours.
                    decimal? TeljmunkaidoHeti = this.DecimalErtek("heti_munkaido_teljes", jogviszonySzam);
                    DateTime? TeljmunkaidoHetiIg = this.DatumErtek("heti_munkaido_teljes_ig", jogviszonySzam);
                    decimal? reszmunkaidoHeti = this.DecimalErtek("heti_munkaido_resz", jogviszonySzam);
                    DateTime? reszmunkaidoHetiIdo = this.DatumErtek("heti_munkaido_resz_ig", jogviszonySzam);

                    bool TeljesIdoszakVege = true;
                    if (TeljmunkaidoHetiIg != null && reszmunkaidoHetiIdo != null)
                    {
                        TeljesIdoszakVege = TeljmunkaidoHetiIg > reszmunkaidoHetiIdo;
                    }
                    else if (reszmunkaidoHetiIdo != null)
                    {
                        TeljesIdoszakVege = false;
                    }

                    if (TeljesIdoszakVege)
                    {
                        jogviszony.MUNKATR = Allando.MunkaidoTipus.TeljesT;
                        jogviszony.HETIMIDO = TeljmunkaidoHeti ?? 0;
                    }
                    else
                    {
                        jogviszony.MUNKATR = Allando.MunkaidoTipus.ReszR;
                        jogviszony.HETIMIDO = reszmunkaidoHeti ?? 0;
                    }
                    // Zero or missing weekly hours default to 40, except for SzakmunkasTanulo3,
                    // which keeps 0.
                    if (jogviszony.HETIMIDO == 0 && jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
                    {
                        jogviszony.HETIMIDO = 40;
                    }
                    jogviszony.ELTERO = false;

                    // The monthly wage comes from the non-independent wage for
                    // Ostermelo_Vallakozo1, from the GYET allowance for code 81, and from the
                    // consolidated wage income otherwise; a missing value gives 0.
                    if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                    {
                        jogviszony.HAVIBER =  this.DecimalErtek("kilepo5_nemonnallo_ber_D", jogviszonySzam) ?? 0;
                    }
                    else if (jogviszony.ALKMINAZON == "81")
                    {
                        jogviszony.HAVIBER = this.DecimalErtek("GYET_aplasidij_osszeg", jogviszonySzam) ?? 0;
                    }
                    else
                    {
                        jogviszony.HAVIBER =  this.DecimalErtek("osszevont_adoalap_berjovedelem", jogviszonySzam) ?? 0;
                    }
                    jogviszony.ORABER = null;
                    if(jogviszony.HAVIBER==null && jogviszony.ORABER==null)
                        jogviszony.HAVIBER = 0;

                    // The cost statement takes the first non-empty of the four fields in the order
                    // shown, otherwise NincsNyil0.
                    string KoltsegterKafetezes = this.StringErtek("kilepo2_koltsegter_A", jogviszonySzam);
                    string KoltsegNemOnallo = this.StringErtek("kilepo6_nemonnallo_kolts_A", jogviszonySzam);
                    string OnallKoltseg = this.StringErtek("kilepo7_onnallo_tev_A", jogviszonySzam);
                    string KulSzolg = this.StringErtek("kilepo3_kulszolg_A", jogviszonySzam);

                    if (KoltsegterKafetezes != "")
                        jogviszony.KTGELSZ = KoltsegterKafetezes;
                    else if (KoltsegNemOnallo != "")
                        jogviszony.KTGELSZ = KoltsegNemOnallo;
                    else if (OnallKoltseg != "")
                        jogviszony.KTGELSZ = OnallKoltseg;
                    else if (KulSzolg != "")
                        jogviszony.KTGELSZ = KulSzolg;
                    else
                        jogviszony.KTGELSZ = Allando.KoltsegelszamoloasiNyilatkozat.NincsNyil0;
                    jogviszony.KERETHO = 0;
                }
                // From here on, both branches share settings; tagMashol and mashol36ora carry the
                // flags set by AlkminbolFogjelMod.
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
                // The contribution-allowance code drives several flags below, and any non-empty
                // code raises a notice. Codes 02 and 23 both set KOZCELUFOGL, and codes 24, 22,
                // 25, 17, 20 and 21 each enable their own allowance starting at BELEPES.
                string szochoKedvPontValtozas = this.StringErtek("szocho_adokedvezmeny", jogviszonySzam);
                if (szochoKedvPontValtozas.NotNullOrEmpty())
                {
                    this.Hibauzenet("Ellenőrizze a szocho-kedvezmény beállításait! (Pl. érvényesítés kezdete.)");
                }
                if (szochoKedvPontValtozas == "02")
                {
                    jogviszony.KOZCELUFOGL = true;//Vagylagos, ezért fölösleges a 23as
                }
                jogviszony.KULFDOLG = null;
                jogviszony.KULFDOLGTOL = null;
                jogviszony.KULFDOLGIG = null;
                jogviszony.ISKSZOVTAG = null;
                jogviszony.OSZTONDIJAS = null;
                // EGYHAZISZEM is true only for code 91, and FejlesztoFoglalkoztatas only for code
                // 81.
                jogviszony.EGYHAZISZEM = jogviszony.ALKMINAZON == "91";
                jogviszony.FejlesztoFoglalkoztatas = jogviszony.ALKMINAZON == "81";
                jogviszony.SzochoTvCsokkKedv = Allando.SzochoTvCsokkentettOsszeguKedvezmeny.Egyiksem_0;
                jogviszony.TAVDIJNAP = 0;
                jogviszony.TAVDIJORA = 0;
                jogviszony.SzakkepzesiSzerzodes = false;
                jogviszony.SzakkepzesiSzerzodesMtSzerint = false;
                jogviszony.SzakkepzesiSzerzodesMtSzerintBere = 0;
                jogviszony.SzakkepzesiSzerzodesNemDualis = false;
                // Base leave is computed from the birth date, the employment type and the contract
                // flag, and IALAPSZAB is true whenever the result is non-zero. SZABTENYL is then
                // prorated by IdoaranyosSzabadsag over BELEPES to KILEPES, with the other leave
                // parts at 0.
                jogviszony.ALAPSZAB = (short?)Segedeszkoz.SzabadsagSzamitas(szemely.SZULIDO, jogviszony.FoglalkozasJellege, jogviszony.SzakkepzesiSzerzodesMtModosNelkul);
                jogviszony.IALAPSZAB = jogviszony.ALAPSZAB != 0 ? true : false;
                jogviszony.SZABELEV = 0;
                jogviszony.SZABGYER = 0;
                jogviszony.SZABEGY = 0;
                jogviszony.SZABTENYL = Segedeszkoz.IdoaranyosSzabadsag(jogviszony,jogviszony.ALAPSZAB, jogviszony.SZABGYER, jogviszony.SzabadsagEgyebAranyositando, jogviszony.SZABELEV, jogviszony.SZABEGY, jogviszony.BELEPES, jogviszony.KILEPES);
                jogviszony.NEBIHTevekenysegAzon = this.StringErtek("NEBIH_tev_azon", jogviszonySzam);
                jogviszony.REGSZAM = "";
                jogviszony.MGADOSZ = this.StringErtek("mg_adoszama", jogviszonySzam);
                jogviszony.MEGJ = "";
                jogviszony.BERFIZMOD = Allando.BerfizetesModja.Keszpenz1;
                jogviszony.BESZKOVET = true;
                jogviszony.MunkKeretKezdete = null;
                jogviszony.VanHozottSzochjMaganszemely = false;
                // Any non-empty personal-allowance field sets JarSzemelyiKedv.
                jogviszony.JarSzemelyiKedv = this.StringErtek("szemelyi_kedvezmeny", jogviszonySzam) != "" ? true : false;
                jogviszony.SzemelyiKedvKezdete = null;
                jogviszony.SzemelyiKedvVege = null;
                // A numeric first-marriage allowance raises a notice; any non-empty text in the
                // field turns the allowance on.
                decimal? ElsoHazasKedvezmeny = this.DecimalErtek("elsohazas_kedvezmeny", jogviszonySzam);
                if (ElsoHazasKedvezmeny != null)
                {
                    this.Hibauzenet("Ellenőrizze az első házasok kedvezményének beállításait!");
                }
                jogviszony.JarHazasKedvezmeny = this.StringErtek("elsohazas_kedvezmeny", jogviszonySzam) == "" ? false : true;
                if (jogviszony.JarHazasKedvezmeny)
                {
                    // The cap is the slot-1 limit clamped to 33335, or 33335 when missing: 40000
                    // gives 33335 and 20000 gives 20000.
                    jogviszony.HazasKedvMaxOsszeg =Math.Min(this.DecimalErtek("elsohazas_kedvezmeny_keret", 1)??33335,33335);
                    jogviszony.HazasKedvKezdete = Segedeszkoz.HonapEleje(1);
                    jogviszony.HazasKedvVege = Segedeszkoz.HonapVege(12).AddYears(1);
                }
                // This is read from slot 1 whatever jogviszonySzam is. A null value makes the
                // comparison false, so only a positive amount enables the allowance from
                // HonapEleje(1).
                decimal? anyak4kedv = this.DecimalErtek("Anyak4_kedvezmeny",1);
                if (anyak4kedv > 0)
                {
                    this.Hibauzenet("Ellenőrizze a 4 vagy több gyermeket nev. anyák kedvezményének beállításait!");
                    jogviszony.JarAnya4GyermekKedvezmeny = true;
                    jogviszony.Anya4GyermekKedvKezdete = Segedeszkoz.HonapEleje(1);
                }
                // The young-person allowance is enabled when the 25th birthday falls on or after
                // the year's first day; a missing birth date uses Segedeszkoz.RegesregiMult. The
                // maximum is fixed at 433700.
                jogviszony.FiatalKedvezmenyEnged = (szemely.SZULIDO ?? Segedeszkoz.RegesregiMult).AddYears(25) >= Allando.EvElsoNapja;
                jogviszony.FiatalKedvezmenyMaxOsszeg = 433700;
             
                jogviszony.SzakkepzettsegetNemIgenyloMunkakor = null;
                if (szochoKedvPontValtozas == "24")
                {
                    jogviszony.KutatokUtaniKedv = true;
                    jogviszony.KutatokUtaniKedvDatumtol = jogviszony.BELEPES;
                }
                if (szochoKedvPontValtozas == "22")
                {
                    jogviszony.MegvaltozottMunkakepesseg = true;
                    jogviszony.MegvaltozottMunkakepessegDatumtol = jogviszony.BELEPES;
                    jogviszony.MegvaltozottMunkakepessegDatumig = null;
                    jogviszony.MunkakepessegCsokkenesSzazalek = 0;
                }
                if (szochoKedvPontValtozas == "23")
                {
                    jogviszony.KOZCELUFOGL = true;
                }
                if (szochoKedvPontValtozas == "25")
                {
                    jogviszony.DoktorjeloltUtaniKedv = true;
                    jogviszony.DoktorjeloltUtaniKedvDatumtol = jogviszony.BELEPES;
                }
                if (szochoKedvPontValtozas == "17")
                {
                    jogviszony.VedettKoruKedv = true;
                    jogviszony.VedettKoruKedvDatumtol = jogviszony.BELEPES;
                }
                if (szochoKedvPontValtozas == "20")
                {
                    jogviszony.MunkaeroPiacraKedv = true;
                    jogviszony.MunkaeroPiacraKedvDatumtol = jogviszony.BELEPES;
                }
                if (szochoKedvPontValtozas == "21")
                {
                    jogviszony.MunkaeroPiacra3GyerKedv = true;
                    jogviszony.MunkaeroPiacra3GyerKedvDatumtol = jogviszony.BELEPES;
                }
                jogviszony.MinimumJarulekAlap = Allando.MinJarulekAlap.MinimalberM;
                jogviszony.KATAValasztasa = null;
                // The EKHO mark is read without a slot index. EKHO is chosen when the person has
                // an EKHOMaximum or the mark is set.
                jogviszony.EKHOsKozteherTeljesites = this.StringErtek("ekho_tv_3_jelolese") != "" ? true : false;
                jogviszony.EKHOValasztasa = (szemely.EKHOMaximum != null || jogviszony.EKHOsKozteherTeljesites == true) ? true : false;
                
                // NemEKHOSzerintAdozoOsszeg is set only when EKHO is chosen, the section-10 code
                // read without a slot index is 20, and the consolidated wage is positive. HAVIBER
                // then becomes that wage plus the EKHO private income: 100000 and 50000 give
                // 150000. Every other path leaves NemEKHOSzerintAdozoOsszeg null.
                if (jogviszony.EKHOValasztasa == true)//Olyanok miatt van, akik viselt dolgos és kiadott munkás is a szociális szempontok/nem EKHO szerinti adóalap miatt
                {
                    if (this.StringErtek("alk_minosege_azonosito10") == "20")
                    {
                        if (this.DecimalErtek("osszevont_adoalap_berjovedelem", jogviszonySzam) > 0)
                        {
                            jogviszony.NemEKHOSzerintAdozoOsszeg = this.DecimalErtek("osszevont_adoalap_berjovedelem", jogviszonySzam);
                            jogviszony.HAVIBER = jogviszony.NemEKHOSzerintAdozoOsszeg + (this.DecimalErtek("EKHO_maganszemely_jovedelem", jogviszonySzam) ?? 0);
                        }
                        else
                        {
                            jogviszony.NemEKHOSzerintAdozoOsszeg = null;
                        }
                    }
                    else
                    {
                        jogviszony.NemEKHOSzerintAdozoOsszeg = null;
                    }
                }
                else
                {
                    jogviszony.NemEKHOSzerintAdozoOsszeg = null;
                }
                // Only the value "1" sets MasikTagallambanBiztositott.
                jogviszony.MasikTagallambanBiztositott = this.StringErtek("cegyszfog_masik_allamban_biztositott", jogviszonySzam) == "1";
                jogviszony.HozottElozolegKivettBetegszabadsagNapok = 0;
                jogviszony.HozottEddigiEgyszFoglNapok = 0;
                jogviszony.UtolsoBiztBejelentesDatum = null;
                jogviszony.HallgatoiMunkaszerzodes = false;
                // Any numeric value sets SzocSzovetkezetTagja, starting at BELEPES.
                decimal? EuSzolgJarulekKedv = this.DecimalErtek("eu_szolgaltatasi_jarulek_kedv", jogviszonySzam);
                if (EuSzolgJarulekKedv != null)
                {
                    jogviszony.SzocSzovetkezetTagja = true;
                    jogviszony.SzocSzovetkezetTagjaDatumtol = jogviszony.BELEPES;
                }
                jogviszony.MinimumJarulekAlapTagSzocho = "N";
                // For code 34 as MellekFoglalkozas2 at a Tarsas1 company, the elsewhere name and
                // tax number are read from slot 1.
                if (jogviszony.ALKMINAZON == "34" && jogviszony.FOGMOD == Allando.FoglalkoztatasModja.MellekFoglalkozas2 && vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1)
                {
                    jogviszony.MASHOLNEV = this.StringErtek("tarsas_vallalk_nev", 1);
                    jogviszony.MASHOLASZ = this.StringErtek("tarsas_vallalk_adoszam", 1);
                }
                // Code 30 as main occupation with reason 3 sets MVISZONY. Code 120 sets
                // SzakkepzesiSzerzodes and JOGCIMAZON 1101, and code 20 gets 1101 unless the
                // pension code is NokKedvezmenyes7 or KorhatertBetoltott8. These rules run after
                // JocimAlkMinbol and override its result.
                if (jogviszony.ALKMINAZON == "30" && jogviszony.FOGMOD == Allando.FoglalkoztatasModja.FoFoglalkozas1 && this.StringErtek("munkaerpiaci_jar_elmarad_oka", jogviszonySzam) == "3")
                {
                    jogviszony.MVISZONY = true;
                }
                if (jogviszony.ALKMINAZON == "120")
                {
                    jogviszony.SzakkepzesiSzerzodes = true;
                    jogviszony.JOGCIMAZON="1101";
                }
                if (jogviszony.ALKMINAZON == "20" && szemely.NYUGDKOD != Allando.NyugdijKod08.NokKedvezmenyes7 && szemely.NYUGDKOD != Allando.NyugdijKod08.KorhatertBetoltott8)
                {
                    jogviszony.JOGCIMAZON = "1101";
                }
                // The family-allowance sharing mode is read without a slot index.
                jogviszony.CsaladiKedvErvenyesitesModja = this.StringErtek("csaladi_kedvezemny_megosztas");
                
                jogviszony.MODDATE = DateTime.Now;
                jogviszony.MODNEV = Globalis.Felhasznalo.Nev;
                // The record is attached before dependants are read, so the JOGEltartott rows
                // created there belong to it.
                szemely.JOGVISZONY.Add(jogviszony);

                // Dependants are imported only for slot 1 and for records that are not Egyeb5. A
                // family-allowance notice follows when at least one dependant was added and the
                // allowance amount is present.
                if (GyermekekAtvesz(szemely, jogviszony, jogviszonySzam))
                {
                    if (this.DecimalErtek("csaladi_kedvezmeny", jogviszonySzam) != null)
                    {
                        this.Hibauzenet("Ellenőrizze a családi kedvezmény beállításait(eltartottak, magzatok, megosztás)!");
                    }
                }

                // Looks up the FEOR name; when FEORSZAM is null or has no match, MUNKAKOR stays
                // empty.
                FEOR feorSor = CSVReader.FEOR.FirstOrDefault(f => f.FEORSZAM == jogviszony.FEORSZAM);
                if (feorSor != null)
                {
                    jogviszony.MUNKAKOR = feorSor.FEORNEV.Left(50);
                }
                // Only the exact value "X" sets EKHOHivatasosSportolo.
                jogviszony.EKHOHivatasosSportolo=this.StringErtek("sportoló_jelölése_10", jogviszonySzam) == "X";
                // A convertible GYED start date enables the flag with an open end and raises a
                // notice; the GYES block below works the same way.
                DateTime? GyedTol = this.KonvertalDatum(this.StringErtek("GYED_melleti_munkavegezes_tol", jogviszonySzam));
                if (GyedTol != null)
                {
                    jogviszony.GYEDMelletiMunkavegzes = true;
                    jogviszony.GYEDMelletiMunkavegzesDatumTol = GyedTol;
                    jogviszony.GYEDMelletiMunkavegzesDatumIg = null;
                    this.Hibauzenet("Ellenőrizze a GYED melletti munkavégzés beállításait!");
                }

                DateTime? GyesTol = this.KonvertalDatum(this.StringErtek("GYES_melleti_munkavegezes_tol", jogviszonySzam));
                if (GyesTol != null)
                {
                    jogviszony.GYESMelletiMunkavegzes = true;
                    jogviszony.GYESMelletiMunkavegzesDatumTol = GyesTol;
                    jogviszony.GYESMelletiMunkavegzesDatumIg = null;
                    this.Hibauzenet("Ellenőrizze a GYES melletti munkavégzés beállításait!");
                }
            }

            /// <summary>
            /// Maps codes 30, 34 and 39 to 1451, 35 to 1452 and 37 to 1454. Any other code,
            /// including empty, gives the empty string.
            /// </summary>
            private string JocimAlkMinbol(string alkmin)
            {
                if (alkmin == "30")//fő mezőgazd tevékenység
                {
                    return "1451";
                }else if (alkmin == "34")//egyéb mell. tev.
                {
                    return "1451";
                }else if (alkmin == "35")//mvitéli tev évesíti
                {
                    return "1452";
                }else if (alkmin == "37")//TKÜ munkavég.
                {
                    return "1454";
                }else if (alkmin == "39")//Hatósági s.jog
                {
                    return "1451";
                }
                return "";
            }

            /// <summary>
            /// Reads the children section for the person's first record. Entries are scanned by
            /// child number 1 to 99 and, within each, over four streams. The first entry whose
            /// type, dependant code and title are all empty ends the whole scan, so entries after a
            /// gap are never read. Title 7 (magzat) only updates the record's Magzat1 fields; every
            /// other entry becomes an ELTARTOTT. Returns true when at least one ELTARTOTT was
            /// created.
            /// </summary>
            private bool GyermekekAtvesz(SZEMELY szemely, JOGVISZONY jogviszony,int jogviszonySzam)//ha van gyerek, akkor igazzal térünk vissza
            {
                if (jogviszonySzam != 1)
                {
                    return false;
                }
                if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
                {
                    return false;
                }
                bool VaneEltartott = false;
                bool SzamitE = false;
                bool Vege = false;
                for (int gyerekszam = 1; gyerekszam <= 99 && !Vege; gyerekszam++)
                {
                    for (int patak = 1; patak <= 4; patak++)
                    {
                        string tipus = this.StringErtek(patak + "_kedvezmeny_tipus", gyerekszam);
                        string elt = Allando.EltartottTipus.NemSzamit0;//default
                        string jogcim = Allando.EltartottJogJogcim.GyermekUtan4;//default

                        // For type Anyak4_2 the dependant code and title fields are not read, so
                        // the defaults NemSzamit0 and GyermekUtan4 remain.
                        if (tipus != Allando.GyermekKedvezmenyTipusa.Anyak4_2)//4es anyákra nem lehet ilyet megadni
                        {
                            elt = this.StringErtek(patak + "_csaladik_gyer_eltkod", gyerekszam);
                            jogcim = this.StringErtek(patak + "_csaladik_gyer_jogcim", gyerekszam);
                        }

                        // The break leaves the stream loop, and setting Vege stops the
                        // child-number loop as well.
                        if (tipus.NullOrEmpty() && elt.NullOrEmpty() && jogcim.NullOrEmpty())
                        {
                            Vege = true;
                            break;
                        }
                        else if (jogcim == "7")//magzat
                        {
                            // Magzat1Kezdet comes from kezdo_datum without an index. Magzat1Szam
                            // starts at 1 and grows by one per such entry, so two entries give 2.
                            jogviszony.Magzat1Kezdet = this.DatumErtek("kezdo_datum");
                            jogviszony.Magzat1Szam = jogviszony.Magzat1Szam != null ? ++jogviszony.Magzat1Szam : 1;
                        }
                        else
                        {
                            VaneEltartott = true;
                            ELTARTOTT eltartott = new ELTARTOTT();
                            
                            eltartott.ADOAZON = this.StringErtek(patak + "_csaladik_gyer_adoazon", gyerekszam);
                            DateTime dateErtek = new DateTime();
                            // When the tax ID passes AdoAzonositoEllenorzes, the birth date it
                            // yields is used; otherwise the separate birth-date field is read.
                            if (Segedeszkoz.AdoAzonositoEllenorzes(eltartott.ADOAZON, ref dateErtek))
                            {
                                eltartott.SZULIDO = dateErtek;
                            }
                            else
                            {
                                eltartott.SZULIDO = this.DatumErtek(patak + "_csaladik_gyer_szulido", gyerekszam);
                            }
                            eltartott.SZULHELY = this.StringErtek(patak + "_csaladik_gyer_szulhely", gyerekszam,"SZULHELY",eltartott);
                            eltartott.KOZTJEL = "utca";
                            string NevTeljes = this.StringErtek(patak + "_csaladik_gyer_nev", gyerekszam);
                            eltartott.VNEV = Segedeszkoz.Nev1(NevTeljes);
                            eltartott.KNEV = Segedeszkoz.Utonevek(NevTeljes);
                            eltartott.ELTKOD = elt;
                            eltartott.JogosultsagJogcim = jogcim;
                            eltartott.MODDATE = DateTime.Now;
                            eltartott.MODNEV = Globalis.Felhasznalo.Nev;
                            // Anyak4Kedvezmenybe is true for every type other than Csaladi_1,
                            // including an empty type.
                            eltartott.Anyak4Kedvezmenybe = tipus!=Allando.GyermekKedvezmenyTipusa.Csaladi_1 ? true : false;
                            szemely.ELTARTOTT.Add(eltartott);

                            // Twelve month rows, 1 to 12, link the dependant to the record with
                            // its dependant code as Tipus. SzamitE becomes true once any such code
                            // equals Csaladi_1 or Mindketto_3.
                            for (int honapszam = 1; honapszam <= 12; honapszam++)
                            {
                                JOGEltartott honap = new JOGEltartott();
                                honap.Honap = honapszam;
                                honap.ELTARTOTT = eltartott;
                                jogviszony.JOGEltartott.Add(honap);
                                honap.Tipus = elt;
                                if (honap.Tipus == Allando.GyermekKedvezmenyTipusa.Csaladi_1 || honap.Tipus == Allando.GyermekKedvezmenyTipusa.Mindketto_3)
                                {
                                    SzamitE = true;
                                }
                                honap.MODDATE = DateTime.Now;
                                honap.MODNEV = Globalis.Felhasznalo.Nev;
                            }
                        }
                    }
                }
                // When any dependant exists, twelve monthly JOGEltartottKedvezmeny rows are added.
                // They share one SzamitE value for the whole record and the sharing mode from the
                // form.
                if (VaneEltartott)
                {
                    for (int honapszam = 1; honapszam <= 12; honapszam++)
                    {
                        jogviszony.JOGEltartottKedvezmeny.Add(new JOGEltartottKedvezmeny
                        {
                            Honap = honapszam,
                            CsaladiKedvJarulekokbol = SzamitE,
                            KedvMegosztasMod = this.StringErtek("csaladi_kedvezemny_megosztas"),
                            MODDATE = DateTime.Now,
                            MODNEV = Globalis.Felhasznalo.Nev
                        });
                    }
                }
                return VaneEltartott;
            }

            /// <summary>
            /// Derives FoglalkozasJellege and FOGMOD from the code, starting from Alkalmazott2 and
            /// FoFoglalkozas1 for any code not listed. Codes 34, 35, 37 and 39 make a secondary
            /// occupation and raise a notice; 34 also sets tagMashol, and 35 and 37 set
            /// mashol36ora. The remaining listed codes change only the employment type, except 53,
            /// which also sets Nyugdijas3.
            /// </summary>
            private void AlkminbolFogjelMod(string alkmin,out string fogjel,out string fogmod,out bool? tagMashol,out bool? mashol36ora)
            {
                fogjel = Allando.FoglalkoztatasJellege.Alkalmazott2;
                fogmod = Allando.FoglalkoztatasModja.FoFoglalkozas1;
                tagMashol = null;
                mashol36ora = null;
                if (alkmin == "16" || alkmin == "17" || alkmin == "30")//mezőgazdasági egyéb jogviszony:16, 17
                {
                    fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
                }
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
                    this.Hibauzenet("Ellenőrizze a mellékfoglalkozással kapcsolatos beállításokat!");
                }
                else if (alkmin == "53")
                {
                    fogjel = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
                    fogmod = Allando.FoglalkoztatasModja.Nyugdijas3;
                }else if (alkmin == "46")
                {
                    fogjel = Allando.FoglalkoztatasJellege.SzakmunkasTanulo3;
                }else if (alkmin == "23")
                {
                    fogjel = Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4;
                }else if (alkmin == "41" || alkmin == "65" || alkmin == "75" || alkmin == "76" || alkmin=="77" || alkmin=="24")
                {
                    fogjel = Allando.FoglalkoztatasJellege.Egyeb5;
                }else if (alkmin == "60")
                {
                    fogjel = Allando.FoglalkoztatasJellege.Egyeb5;
                    
                }
                else if (alkmin == "47")
                {
                    fogjel = Allando.FoglalkoztatasJellege.Bedolgozo7;                    
                }
            }

            /// <summary>
            /// Wraps the base reader: given a column name and an entity, it trims the value to that
            /// column's database length through Levag; otherwise it returns the base value
            /// unchanged.
            /// </summary>
            private string StringErtek(string AkcioAzon, int? jogazon = null, string oszlopNev = null, System.Data.Objects.DataClasses.EntityObject entityObject = null)
            {
                string ertek = base.StringErtek(AkcioAzon, jogazon);
                if (oszlopNev != null && entityObject != null)
                    ertek = Levag(ertek, oszlopNev, entityObject);
                return ertek;
            }

            /// <summary>
            /// Compares the value's length with the column's maximum length from the database. A
            /// longer value is cut to that length, and a notice names the entity type and column;
            /// for example, a 60-character birthplace for a 50-character column keeps its first 50.
            /// </summary>
            private string Levag(string ertek, string oszlopNev, System.Data.Objects.DataClasses.EntityObject entityObject)
            {
                string ujErtek = ertek;
                int max = entityObject.GetMaxLengthFromDBForintber(oszlopNev);
                if (ertek.Length > max)
                {
                    string tableName = entityObject.GetType().Name;
                    this.Hibauzenet("A " + tableName + " adattábla " + oszlopNev + " oszlopa túl hosszú volt, a szöveg vége le lett vágva!");
                    ujErtek = ujErtek.Left(max);
                }
                return ujErtek;
            }
    }
}
