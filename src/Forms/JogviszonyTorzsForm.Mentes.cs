/*
 * Fills the selection lists of the employment-record form and copies the form's inputs back onto
 * the employment entity being edited, then saves it to the database. ListakBeallitasa binds each
 * list control to one of three sources: fixed code sets, CSV-loaded tables or the current
 * company's cost centres. AdatokMentese later reads back each control's selected identifier
 * (KivalasztottAzon), along with the text boxes and check boxes. Saving first applies a demo-mode
 * limit, then assigns every field inside one try block, runs the dependent panel's save and calls
 * SaveDB; any exception on the way is shown to the user and becomes a false result. The jogviszony
 * entity and the vallalt company object are form state that both methods read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    public partial class JogviszonyTorzsForm : OsForm
    {
        #region Főoldali

        #region ListaBeállítás

        /// <summary>
        /// Binds every selection control on the form to its data source. Fixed code sets come from
        /// Allando types, the FEOR, legal-title and NYENYI tables come from CSVReader, and cost
        /// centres come from the database. The ListaMegadas overload that takes two column names
        /// gets the identifier column first and the display-text column second.
        /// </summary>
        private void ListakBeallitasa()
        {
            foglJellListaControl.ListaMegadas(new Allando.FoglalkoztatasJellege());
            foglModListaControl.ListaMegadas(new Allando.FoglalkoztatasModja());
            // AzonositoLatszik is set to false here and on the exit-reason and payment-method
            // lists before they are filled, so those lists show only the text and not the
            // identifier.
            kltsElszNyilatUserControl.AzonositoLatszik = false;
            kltsElszNyilatUserControl.ListaMegadas(new Allando.KoltsegelszamoloasiNyilatkozat());
            JarFizAlsoHatarNemAlkOkLista.ListaMegadas(new Allando.JarulekFizAlsoHatarNemAlkOk());
            MegvaltozottMunkakepessegTipusLista.ListaMegadas(new Allando.MegvaltozottMunkakepessegTipus());
            berFormListaControl.ListaMegadas(new Allando.BerezesiForma());
            munkaszerzodesTipusaLista.ListaMegadas(new Allando.MunkaszerzodesTipusa());
            munkaidoListaControl.ListaMegadas(new Allando.MunkaidoTipus());
            kilepOkListaControl.AzonositoLatszik = false;
            kilepOkListaControl.ListaMegadas(new Allando.KilepesOk());
            berfizListaControl.AzonositoLatszik = false;
            berfizListaControl.ListaMegadas(new Allando.BerfizetesModja());
            szakmTanJarFizModListaControl.ListaMegadas(new Allando.SzakmunkasTanJarulekFiz());
            szakmTanKepzesiIdoListaControl.ListaMegadas(new Allando.SzakmunkasTanKikepIdeje());
            tavDijVaneListaUserControl.ListaMegadas(new Allando.TavolletiDijSzamMod());
            minJarAlapTagSzochoLista.ListaMegadas(new Allando.MinJarulekAlapTagSzocho());
            minJarAlapTextBoxListaUserControl.ListaMegadas(new Allando.MinJarulekAlap());
            KotelezoenFizBerLista.ListaMegadas(new Allando.KotelezoenFizetendoBer());
            // The default for the mandatory-wage list comes from application settings, and it is
            // assigned after ListaMegadas so the preset identifier refers to an item that is
            // already loaded.
            KotelezoenFizBerLista.KivalasztottAzon = Properties.Settings.Default.DefKotelezoenFizetendoBer;

            fEORListaControl.ListaMegadas(CSVReader.FEOR.AsQueryable(), "FEORSZAM", "FEORNEV");
            regiFEORListaControl.ListaMegadas(CSVReader.FEOR93.AsQueryable(), "FEORSZAM", "FEORNEV");
            // Legal-title and NYENYI rows are sorted by their identifiers before binding, so these
            // lists appear in code order; the two FEOR tables keep the order they have in
            // CSVReader.
            jogcimListaControl.ListaMegadas(CSVReader.JOGCIM.OrderBy(jogc => jogc.JOGCIMAZON).AsQueryable(), "JOGCIMAZON", "JOGCIMMEGN");
            nyenyiListaControl.ListaMegadas(CSVReader.NYENYI.OrderBy(n => n.NYENYIAZ).AsQueryable(), "NYENYIAZ", "NYENYINEV");

            // Only cost centres of the company currently in use (Globalis.AktualisVAzon) are
            // offered, ordered by Kod. At save time the chosen Kod is looked up again in
            // vallalt.KTGHELY.
            kltsHelyListaControl.ListaMegadas(Adatbazis.DB.vallalat.KTGHELY.Where(k => k.VAzon == Globalis.AktualisVAzon).OrderBy(k => k.Kod).AsQueryable(), "Kod", "KTGNEV");

            SzochoCsokkentettLista.ListaMegadas(new Allando.SzochoTvCsokkentettOsszeguKedvezmeny());
            // The individual income-tax options depend on the company's tax payment mode, compared
            // as its ToString text. SZJA2 offers only VallalSZJA1 and Atalanyado2, KATA4 offers
            // only KATA4, and any other mode gets the full EgyeniSZJAFizetesModja set.
            List<ListBoxDataSource> egyeniSzjaFizList;
            if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.SZJA2)
            {
                egyeniSzjaFizList = new List<ListBoxDataSource>();
                egyeniSzjaFizList.Add(Allando.EgyeniSZJAFizetesModja.VallalSZJA1);
                egyeniSzjaFizList.Add(Allando.EgyeniSZJAFizetesModja.Atalanyado2);
                egyeniSZJAListaControl.ListaMegadas(egyeniSzjaFizList);
            }
            else if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4)
            {
                egyeniSzjaFizList = new List<ListBoxDataSource>();
                egyeniSzjaFizList.Add(Allando.EgyeniSZJAFizetesModja.KATA4);
                egyeniSZJAListaControl.ListaMegadas(egyeniSzjaFizList);
            }
            else
            {
                egyeniSZJAListaControl.ListaMegadas(new Allando.EgyeniSZJAFizetesModja());
            }
            // The quarter list is built here with identifiers "1" to "4". AdatokMentese passes the
            // selected identifier to int.Parse, so these identifiers have to stay numeric.
            List<ListBoxDataSource> negyedevLista = new List<ListBoxDataSource>();
            negyedevLista.Add(new ListBoxDataSource("1", "1. negyedévtől"));
            negyedevLista.Add(new ListBoxDataSource("2", "2. negyedévtől"));
            negyedevLista.Add(new ListBoxDataSource("3", "3. negyedévtől"));
            negyedevLista.Add(new ListBoxDataSource("4", "4. negyedévtől"));
            OstermMagasabbLista.ListaMegadas(negyedevLista);
            OstermMagasabbLista.AzonositoLatszik = false;
        }

        #endregion ListaBeállítás

        #region Ments

        /// <summary>
        /// Az informáícók mentése a táblába
        /// </summary>
        private bool AdatokMentese()
        {
            // Returns true only when all fields were copied and the database save finished. It
            // returns false when the demo limit blocks the save or when any step throws. The
            // DbForintBer context is read here only for the demo check.
            DBForintBerEntities db = Adatbazis.DB.DbForintBer;
            // In a demo installation each employment character (FoglalkozasJellege) may appear on
            // only one record. The query looks for another record with the selected character and
            // excludes the record being edited by its JOGAZON, so re-saving an existing record
            // does not trip the limit. A match shows a warning and returns false before any field
            // is changed.
            if (Globalis.Tulajdonos.Demo)
            {
                string foglalkozasJellege = foglJellListaControl.KivalasztottAzon;
                int? ezaJogvisznyAzon = jogviszony?.JOGAZON;

                if (db.JOGVISZONY.FirstOrDefault(j => j.FoglalkozasJellege == foglalkozasJellege && j.JOGAZON != ezaJogvisznyAzon) != null)
                {
                    MsgBox.Show(
                        $"Demó verzióban minden jellegű jogviszonyból csak egyet lehet felvinni!",
                        "Információ", MsgButtons.OK,
                        MsgBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1,
                        MsgBoxAnimateStyle.FadeIn); return false;
                }
            }
            // Each step copies one control value onto the jogviszony entity, and nothing reaches
            // the database until SaveDB near the end. A parse failure anywhere (short.Parse or
            // int.Parse on bad text) jumps to the catch block. The fields assigned before the
            // failure stay changed on the entity in memory but are not saved.
            try
            {
                // The employment character is assigned first because later steps compare against
                // it: the ELLEVONMOD override and the vocational-contract flag.
                jogviszony.FoglalkozasJellege = foglJellListaControl.KivalasztottAzon;
                jogviszony.FOGMOD = foglModListaControl.KivalasztottAzon;
                jogviszony.BELEPES = DatumDBFormara(belepDatumTextBox.Text);
                jogviszony.KILEPES = DatumDBFormara(kilepDatumTextBox.Text);
                // An empty or unparsable exit-reason identifier leaves kODazon at 0, and 0 is
                // stored as null. For example, "" gives null and "5" gives 5.
                int kODazon;
                int.TryParse(kilepOkListaControl.KivalasztottAzon, out kODazon);
                jogviszony.KILEPOK = kODazon == 0 ? null : new int?(kODazon);
                jogviszony.UTMUNKNAP = DatumDBFormara(utolsoMnapTextBox.Text);
                jogviszony.MUNKAKOR = munkaKorTextBox.Text.Trim();
                jogviszony.MUNKATR = munkaidoListaControl.KivalasztottAzon;
                jogviszony.HETIMIDO = hetiMunkaidoTextBox.ValueDecimal;
                // The working-day start and end times lose their colons, so "08:00" is stored as
                // "0800".
                jogviszony.NAPKEZD = mIdoKezdTextBox.Text.Replace(":", "");
                jogviszony.NAPVEG = mIdoVegTextBox.Text.Replace(":", "");
                jogviszony.MaximalisEvesTulorakSzama = maxTuloraCalcBox.ValueDecimalUres;
                // Check-box style controls report their state as text. This one counts as set only
                // when its text is "X", while many others use "I". Each comparison yields a
                // non-null bool?, which is false for any other text.
                jogviszony.ELTERO = new bool?(eltMunkrnTextBox.Text == "X");
                // short.Parse throws on empty or non-numeric text and on values outside the short
                // range, and that ends the save through the catch block.
                jogviszony.KERETHO = short.Parse(eltKeretTextBox.Value);
                // The work-schedule start is entered as year and month only. Appending ".01" makes
                // it the first day of that month before DatumDBFormara converts it.
                jogviszony.MunkKeretKezdete = DatumDBFormara(MunkKeretKezdetTextBox.Text + ".01");
                jogviszony.BeosztasNelkOrakKezelese = BeosztasNelkOrakKezeleseChBox.Text == "I";
                // The selected Kod is resolved to the company's cost-centre entity. When no code
                // matches, FirstOrDefault gives null and the reference is cleared.
                jogviszony.KTGHELY1 = vallalt.KTGHELY.FirstOrDefault(k => k.Kod == kltsHelyListaControl.KivalasztottAzon);
                // A zero payday is stored as an empty string rather than "0"; any other value
                // keeps the control's text value.
                jogviszony.KIFNAP = kifNapTextBox.ValueDecimal == 0 ? "" : kifNapTextBox.Value;
                jogviszony.BERFORM = berFormListaControl.KivalasztottAzon;
                // Stored as true only for the Hatarozott2 contract type; every other selection
                // stores false.
                jogviszony.HatarozottIdejuSzerzodes = new bool?(munkaszerzodesTipusaLista.KivalasztottAzon == Allando.MunkaszerzodesTipusa.Hatarozott2);
                jogviszony.HAVIBER = new decimal?(haviberTextBox.ValueDecimal);
                jogviszony.ORABER = new decimal?(oraBerTextBox.ValueDecimal);
                jogviszony.SzochoTvCsokkKedv = SzochoCsokkentettLista.KivalasztottAzon;
                jogviszony.BERFIZMOD = berfizListaControl.KivalasztottAzon;
                jogviszony.UtalasKozlemeny = KozlemenyTextBox.Text;
                jogviszony.EgyszKotelezoenFizBer = KotelezoenFizBerLista.KivalasztottAzon;
                jogviszony.NEBIHTevekenysegAzon = NEBIHTevekenysegAzonTextBox.Text;

                //Őstermelő adatok //
                jogviszony.CSALGAZD = ostermCsalGazdSzamTextBox.Text;
                jogviszony.FELIRszam = ostermFELIRTextBox.Text;
                jogviszony.MGADOSZ = ostermAdoTextBox.Text;
                jogviszony.MEGJ = ostermMegjTextBox.Text;
                jogviszony.OSTNEMH = new bool?(elozo8millTextBox.Text == "I");
                jogviszony.OSTMAGAS = new bool?(magJarAlapTextBox.Text == "I");
                jogviszony.MgOstJarulekfizNemKotelezett = new bool?(MgostNemJarulekkotChBox.Text == "I");
                jogviszony.OSTHAVI = new decimal?(ostermHavJarAlapTextBox.ValueDecimal);
                // int.Parse expects one of the quarter identifiers "1" to "4" that
                // ListakBeallitasa builds. Any selected identifier that is not a number makes the
                // parse throw, and the save is abandoned through the catch block.
                jogviszony.OstermeloMagasJarNegyedev = new int?(int.Parse(OstermMagasabbLista.KivalasztottAzon));


                // Egyéb/Jövedelmek fül //
                jogviszony.NincsSzochoEsEgyeniJarulek = new bool?(NincsSzochoJarulekChBox.Text == "X");
                jogviszony.TbjszerintNemBiztositott = new bool?(TbjSzerintNemBiztositottChBox.Text == "X");
                jogviszony.KozfoglMunkszunDijazas = new bool?(KozfoglMunkaSzNapChBoxChBox.Text == "I");
                jogviszony.MinimumJarulekAlap = minJarAlapTextBoxListaUserControl.KivalasztottAzon;
                jogviszony.MinimumJarulekAlapTagSzocho = minJarAlapTagSzochoLista.KivalasztottAzon;
                // The tax-deduction mode is first taken from the check box's text. It is then
                // forced to "I" for the SzakmunkasTanulo3 and EgyszerusitettFoglalkoztats6
                // characters, whatever the box shows.
                jogviszony.ELLEVONMOD = AdoLevonChBox.Text;
                if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 ||
                    jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                {
                    jogviszony.ELLEVONMOD = "I";
                }
                jogviszony.MASHOLTAG = new bool?(masholTagTextBox.Text == "I");
                jogviszony.MASHOLASZ = masikVallAdoTextBox.Text;
                jogviszony.MASHOLNEV = masikVallNevTextBox.Text;
                jogviszony.MASHOL36 = new bool?(mas36TextBox.Text == "I");
                jogviszony.MVISZONY = new bool?(munkPiacJarTextBox.Text == "I");
                jogviszony.ONALLSZAZ = new decimal?(onTevKltsgTextBox.ValueDecimal);
                jogviszony.EVSZJAMOD = egyeniSZJAListaControl.KivalasztottAzon;
                jogviszony.SZAKMTEBE = szakmTanJarFizModListaControl.KivalasztottAzon;
                jogviszony.SzakmunkasTanuloKepzseiIdeje = szakmTanKepzesiIdoListaControl.KivalasztottAzon;
                jogviszony.JarSzemelyiKedv = new bool?(fogyatKedvTextBox.Text == "I");
                jogviszony.SzemelyiKedvKezdete = DatumDBFormara(fogyKedvKezdTextBox.Text);
                jogviszony.SzemelyiKedvVege = DatumDBFormara(fogyKedvVegTextBox.Text);
                jogviszony.JarHazasKedvezmeny = hazasKedvTextBox.Text == "I";
                jogviszony.HazasKedvKezdete = DatumDBFormara(hazasKedvKezdTextBox.Text);
                jogviszony.HazasKedvVege = DatumDBFormara(hazasKedvVegTextBox.Text);
                jogviszony.HazasKedvMaxOsszeg = hazasOsszegKedvTextBox.ValueDecimal;
                jogviszony.JarAnya4GyermekKedvezmeny = new bool?(Anya4GyermekChBox.Text == "I");
                jogviszony.Anya4GyermekKedvKezdete = DatumDBFormara(Anya4GyermekKezdTextBox.Text);
                jogviszony.Anya4GyermekKedvVege = DatumDBFormara(Anya4GyermekVegTextBox.Text);
                jogviszony.FiatalKedvezmenyEnged = new bool?(FiatalKedvezmenyChBox.Text == "I");
                jogviszony.FiatalKedvezmenyKezdete = DatumDBFormara(FiatalKedvezmenyKezdTextBox.Text);
                jogviszony.FiatalKedvezmenyVege = DatumDBFormara(FiatalKedvezmenyVegTextBox.Text);
                jogviszony.FiatalKedvezmenyMaxOsszeg = new decimal?(FiatalKedvezmenyOsszegTextBox.ValueDecimal);
                jogviszony.VanHozottSzochjMaganszemely = new bool?(HozottSzochjMaganszemelyTextBox.Text == "I");
                jogviszony.NemEKHOSzerintAdozoOsszeg = new decimal?(nemEKHOSzerintAdozoCalcBox.ValueDecimal);
                jogviszony.EKHOsKozteherTeljesites = EKHOsKozteherTeljTextBox.Text == "X";
                jogviszony.EKHOHivatasosSportolo = new bool?(EKHOSportoloChBox.Text == "X");
                jogviszony.EKHO36Oras = new bool?(EKHO36OrasChBox.Text == "X");
                // The KATA choice is saved as true only when the box shows "I" and the current
                // company's tax payment mode is KATA4. Ticking it for a company in another mode
                // stores false.
                jogviszony.KATAValasztasa = new bool?(KATAValasztasaChBox.Text == "I" && Adatbazis.DB.vallalat.AdofizetesModja.ToString() == Allando.AdofizetesModja.KATA4);
                jogviszony.KATAMagasabbAdoValasztasa = KATAMagasabbAdoChBox.Text == "I";
                jogviszony.KIVAMagasabbAlap = new bool?(KIVAMAgasabbChBox.Text == "I");
                jogviszony.BenzinkutKedvErvenyesit = new bool?(BenzinkutKedvChBox.Text == "X");

                jogviszony.KTGELSZ = kltsElszNyilatUserControl.KivalasztottAzon;

                // The FEOR, old FEOR, legal-title and NYENYI fields store values from the
                // identifier columns named when the lists were bound in ListakBeallitasa.
                jogviszony.FEORSZAM = fEORListaControl.KivalasztottAzon;
                jogviszony.FEORREGI = regiFEORListaControl.KivalasztottAzon;
                jogviszony.JOGCIMAZON = jogcimListaControl.KivalasztottAzon;
                jogviszony.JOGCIMDAT = DatumDBFormara(jogcDatumTextBox.Text);            
                jogviszony.ALKMINAZON = nyenyiListaControl.KivalasztottAzon;
                jogviszony.MunkakepessegCsokkenesSzazalek = new decimal?(MunkakepessegCsokkenesCalcBox.ValueDecimal);
                jogviszony.GYEDMelletiMunkavegzes = GYEDMelletiMunkavegzesTextBox.Text == "X";
                jogviszony.GYEDMelletiMunkavegzesDatumTol = DatumDBFormara(GYEDMelletiMunkavegzesDatumTolTextBox.Text);
                jogviszony.GYEDMelletiMunkavegzesDatumIg = DatumDBFormara(GYEDMelletiMunkavegzesDatumIgTextBox.Text);
                jogviszony.GYESMelletiMunkavegzes = GYESMelletiMunkavegzesTextBox.Text == "X";
                jogviszony.GYESMelletiMunkavegzesDatumTol = DatumDBFormara(GYESMelletiMunkavegzesDatumTolTextBox.Text);
                jogviszony.GYESMelletiMunkavegzesDatumIg = DatumDBFormara(GYESMelletiMunkavegzesDatumIgTextBox.Text);
                jogviszony.OrokdijMelletiMunkavegzes = new bool?(OrokdijMelletiMunkavegzesTextBox.Text == "X");
                jogviszony.OrokdijMelletiMunkavegzesDatumTol = DatumDBFormara(OrokdijMelletiMunkavegzesDatumTolTextBox.Text);
                jogviszony.OrokdijMelletiMunkavegzesDatumIg = DatumDBFormara(OrokdijMelletiMunkavegzesDatumIgTextBox.Text);
                jogviszony.JarulekFizAlsoHatarNemAlkalmazottOk = JarFizAlsoHatarNemAlkOkLista.KivalasztottAzon;
                jogviszony.JarulekFizAlsoHatarNemAlkalmazottDatumTol = DatumDBFormara(JarFizAlsoHatarNemDatumTolTextBox.Text);
                jogviszony.JarulekFizAlsoHatarNemAlkalmazottDatumIg = DatumDBFormara(JarFizAlsoHatarNemDatumIgTextBox.Text);
                jogviszony.MegvaltozottMunkakepessegTipus = MegvaltozottMunkakepessegTipusLista.KivalasztottAzon;
                jogviszony.MegvaltozottMunkakepessegTipusDatumTol = DatumDBFormara(MegvaltozottMunkakepessegTipusDatumTolTextBox.Text);
                jogviszony.MegvaltozottMunkakepessegTipusDatumIg = DatumDBFormara(MegvaltozottMunkakepessegTipusDatumIgTextBox.Text);

                // Egyéb fül //
                jogviszony.RendszeresJovedelem = new bool?(RendszeresEgyebJovedelemChBox.Text == "I");
                // The two regular-income boxes use different set markers: "I" for the first box
                // and "X" for the second.
                jogviszony.RendszeresJovedelemArt1 = new bool?(RendszeresEgyebJovedelemArt1ChBox.Text == "X");
                jogviszony.Torzsszam = TorzsSzamTextBox.Text;

                // Szabadság //
                jogviszony.IALAPSZAB = new bool?(szabAlapaSzerkTextBox.Text == "I");
                // Each leave count passes through short.Parse, so an empty or non-numeric box
                // aborts the save via the catch block.
                jogviszony.ALAPSZAB = new short?(short.Parse(szabAlapTextBox.Value));
                jogviszony.SZABELEV = new decimal?(szabElozoTextBox.ValueDecimal);
                jogviszony.SZABGYER = new short?(short.Parse(szabGyerTextBox.Value));
                // This value is parsed as a short and then widened to int, so it is limited to the
                // short range even though the field holds an int.
                jogviszony.SzabadsagEgyebAranyositando = new int?(short.Parse(szabTanTextBox.Value));
                jogviszony.SZABEGY = new short?(short.Parse(szabEgyebTextBox.Value));
                jogviszony.SZABTENYL = new decimal?(szabIdoAranyBox.ValueDecimal);

                // Távolléti díj //
                jogviszony.TavolletiDijSzamitasiMod = tavDijVaneListaUserControl.KivalasztottAzon;
                jogviszony.TAVDIJNAP = new decimal?(tavdijEgyNapTextBox.ValueDecimal);
                jogviszony.TAVDIJORA = new decimal?(tavdijEgyOraTextBox.ValueDecimal);

                // Vegyesek //
                jogviszony.EKHOValasztasa = new bool?(EKHOValasztasaChBox.Text == "I");
                jogviszony.KULFDOLG = new bool?(egyebKulfTextBox.Text == "I");
                jogviszony.KULFDOLGTOL = DatumDBFormara(egyebKulfTolTextBox.Text);
                jogviszony.KULFDOLGIG = DatumDBFormara(egyebKulfIgTextBox.Text);
                jogviszony.ISKSZOVTAG = new bool?(egyebIskSzovTextBox.Text == "I");
                jogviszony.OSZTONDIJAS = new bool?(egyebOsztDijTextBox.Text == "I");
                jogviszony.EGYHAZISZEM = new bool?(egyebEgyhaziSzemlTextBox.Text == "I");
                jogviszony.FejlesztoFoglalkoztatas = new bool?(FejlesztoFoglChBox.Text == "I");
                jogviszony.NyugdijasSzovetkezetTag = new bool?(NyugdijasSzovChBox.Text == "I");

                jogviszony.HallgatoiMunkaszerzodes = hallgatoiMunkTextBox.Text == "I";
                // This check reads FoglalkozasJellege after it was overwritten from the form at
                // the start of the try block, so it uses the new character. The
                // vocational-training contract flag stays false unless the character is
                // Alkalmazott2, even if the box shows "I".
                jogviszony.SzakkepzesiSzerzodes = new bool?(SzakkepzesiSzerzChBox.Text == "I" && jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2);
                jogviszony.SzakkepzesiSzerzodesMtSzerint = new bool?(SzakkepzesiSzerzMtChBox.Text == "I");
                jogviszony.SzakkepzesiSzerzodesMtSzerintBere = new decimal?(SzakkepzesiSzerzMtBereCalcBox.ValueDecimal);
                jogviszony.SzakkepzesiSzerzodesNemDualis = new bool?(SzakkepzesiSzerzNemDualChBox.Text == "X");
                jogviszony.KOZCELUFOGL = new bool?(egyebKozcFoglTextBox.Text == "I");

                // This field is cleared on every save; no control on the form feeds it.
                jogviszony.SzakkepzettsegetNemIgenyloMunkakor = null;
                jogviszony.FEOR9VEletkoerAlapjanTiltas = new bool?(FEOREletkortiltasChBox.Text == "X");

                jogviszony.GyedetKoveto3GYKedv = new bool?(GyedetKovetoen3GYChBox.Text == "I");
                jogviszony.GyedetKoveto3GYKedvDatumtol = DatumDBFormara(GyedetKovetoen3GYTolTextBox.Text);
                jogviszony.GyedetKoveto3GYKedvDatumig = DatumDBFormara(GyedetKovetoen3GYIgTextBox.Text);

                jogviszony.KutatokUtaniKedv = new bool?(KutatoKedvChBox.Text == "I");
                jogviszony.KutatokUtaniKedvDatumtol = DatumDBFormara(KutatoKedvMTextBox.Text);

                jogviszony.MegvaltozottMunkakepesseg = new bool?(MegvaltozottMunkakepessegChBox.Text == "I");

                jogviszony.DoktorjeloltUtaniKedv = new bool?(doktorjeloltekUtaniKedvTextBox.Text == "I");
                jogviszony.DoktorjeloltUtaniKedvDatumtol = DatumDBFormara(doktorjeloltekUtaniKedvMDateTextBox.Text);

                jogviszony.MegvaltozottMunkakepessegDatumtol = DatumDBFormara(MegvaltozottMunkakepessegTolTextBox.Text);
                jogviszony.MegvaltozottMunkakepessegDatumig = DatumDBFormara(MegvaltozottMunkakepessegIGTextBox.Text);

                jogviszony.SzocSzovetkezetTagja = new bool?(szocSzovTextBox.Text == "I");
                jogviszony.SzocSzovetkezetTagjaDatumtol = DatumDBFormara(szocSzovTolTextBox.Text);
                jogviszony.MasikTagallambanBiztositott = new bool?(masikTagallBiztChooseBox.Text == "I");

                jogviszony.VedettKoruKedv = new bool?(VedettKoruChBox.Text == "I");
                jogviszony.VedettKoruKedvDatumtol = DatumDBFormara(VedettKoruMTextBox.Text);

                jogviszony.MunkaeroPiacraKedv = new bool?(MunkaeroPiacraChBox.Text == "I");
                jogviszony.MunkaeroPiacraKedvDatumtol = DatumDBFormara(MunkaeroPiacraTolTextBox.Text);
                jogviszony.MunkaeroPiacraKedvDatumig = DatumDBFormara(MunkaeroPiacraIgTextBox.Text);

                jogviszony.MunkaeroPiacra3GyerKedv = new bool?(MunkaeroPiacra3GyerChBox.Text == "I");
                jogviszony.MunkaeroPiacra3GyerKedvDatumtol = DatumDBFormara(MunkaeroPiacra3GyerTolTextBox.Text);
                jogviszony.MunkaeroPiacra3GyerKedvDatumig = DatumDBFormara(MunkaeroPiacra3GyerIgTextBox.Text);

                jogviszony.MunkaeroPiacraAdokedvKerelem = new bool?(AdokedvKerelemChBox.Text == "X");
                jogviszony.MunkaeroPiacraGyerKedvKerelemDatum = DatumDBFormara(AdokedvKerelemDatumTextBox.Text);

                // The modification time and the current user's name are stamped only after every
                // field copy above has succeeded, just before the dependent saves.
                jogviszony.MODDATE = new DateTime?(DateTime.Now);
                jogviszony.MODNEV = Globalis.Felhasznalo.Nev;
                // The panel's own save runs after all fields are on the entity and before SaveDB.
                // An exception it throws is handled by the same catch block, which reports it and
                // returns false.
                eltarottPanel.AdatokMentese();
                Adatbazis.DB.SaveDB(true, true, false);
            }
            catch (Exception ex)
            {
                // The error text shows the exception message followed by the inner exception's
                // message in parentheses, or empty parentheses when there is no inner exception.
                // The method then returns false to signal that the record was not saved.
                MsgBox.Show(string.Format("Hiba a mentés közben: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);
                return false;
            }
            return true;
        }
        #endregion Ments
        #endregion Főoldali
    }
}
