/*
 * Runs payroll calculations end to end against a fresh database and checks each amount against
 * hand-traced percentages. UjAlkalmazott points the data directory at a new temporary folder,
 * opens the database and stores one full-time employee. Szamfejtes then attaches absences to a new
 * SZAMFEJT, refreshes its calendar, calculates and saves. Adatbazis.DB, Globalis and
 * Settings.Default are static and shared by all tests, so UjAlkalmazott has to run before anything
 * else touches the database. The tests for other kinds of employment start from that same
 * employee, change its fields and call the matching calculator class directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    public class SzamfejtesTests
    {
        // új adatbázis a példacéggel, egy alkalmazott jogviszonnyal, ahogy a törzsadat-képernyők felveszik
        private static JOGVISZONY UjAlkalmazott(decimal haviber, DateTime szuletes)
        {
            // Each call gets its own newly named folder under the temp path, so the database
            // opened next starts from a directory no earlier test wrote into.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            // The current company id is set before the database is opened; the same global is
            // copied into GyorsVAzon of every SZAMFEJT created below.
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = szuletes, ADOAZON = "8412345678", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = haviber, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1, TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT,
                MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            // The save comes before any caller reads jogviszony.JOGAZON to link a calculation to
            // this employment.
            Adatbazis.DB.SaveDB();
            return jogviszony;
        }

        // új számfejtés a hónapra, ahogy a számfejtő képernyők indítják, a távollétekkel kiszámolva és mentve
        private static SZAMFEJT Szamfejtes(JOGVISZONY jogviszony, short honap, params SZTAVOL[] tavolletek)
        {
            // The record is linked to the employment only through JOGAZON, and it carries the
            // current company id.
            SZAMFEJT uj = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(uj);
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(uj, honap);
            // Absences are attached before the two calendar refreshes run, paid absences first and
            // then unpaid ones, and only after both is Szamol called.
            foreach (SZTAVOL tavollet in tavolletek) uj.SZTAVOL.Add(tavollet);
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet);
            // Szamol reports success as a bool; asserting it stops the test before any amount is
            // read from a failed calculation.
            Assert.True(szamfejtes.Szamol());
            // Saved so the record is stored before the caller reads it or, in the monthly summary
            // test, aggregates it.
            Adatbazis.DB.SaveDB();
            return uj;
        }

        [Fact]
        public void TeljesHonapHaviberrel()
        {
            SZAMFEJT sz = Szamfejtes(UjAlkalmazott(400000, new DateTime(1980, 5, 5)), 3);
            Assert.Equal(400000, sz.OsszesBer);
            Assert.Equal(74000, sz.TbJarulekOsszeg);      // 18,5 %
            Assert.Equal(60000, sz.SZJAMerteke);          // 15 %
            // Net pay is 400 000 - 74 000 tb contribution - 60 000 SZJA = 266 000; the 52 000
            // social contribution tax is not deducted from it.
            Assert.Equal(266000, sz.KifizetedoOsszeg);
            Assert.Equal(52000, sz.SzocHoOsszeg);         // 13 %
        }
    
        // a bértörténet két egymást követő azonos sora (március 10-ig és 15-ig 300 000 Ft) egy időszak: a 400 000 Ft-os bér március 16-tól jár
        [Fact]
        public void BertortenetEgyezoSorai()
        {
            JOGVISZONY jogviszony = UjAlkalmazott(400000, new DateTime(1980, 5, 5));
            jogviszony.EHAVIBER.Add(new EHAVIBER { DATUM = new DateTime(2022, 3, 10), EBER = 300000 });
            jogviszony.EHAVIBER.Add(new EHAVIBER { DATUM = new DateTime(2022, 3, 15), EBER = 300000 });
            // Asks for the periods covering the whole of March; each returned period carries a
            // Kezdet and a Veg date.
            var idoszakok = Segedeszkoz.OsszefuzBer(jogviszony, new DateTime(2022, 3, 1), new DateTime(2022, 3, 31));
            // The result has two periods, not three: the 10th does not end a period because the
            // row dated the 15th has the same amount.
            Assert.Equal(new[] { new DateTime(2022, 3, 1), new DateTime(2022, 3, 16) }, idoszakok.Select(o => o.Kezdet));
            Assert.Equal(new[] { new DateTime(2022, 3, 15), new DateTime(2022, 3, 31) }, idoszakok.Select(o => o.Veg));
        }

        // az előző évből átvett részletezett letiltás: a tőke idén levonandó 132 800 Ft-ja (167 200 Ft-ját 2021-ben fizették) és a
        // végrehajtási költség; a januári levonás (a 266 000 Ft nettó 33 %-a) sorszám szerint a tőkére és 5 % jutalékára jut
        [Fact]
        public void AtvettReszletezettLevonasSzetosztasa()
        {
            JOGVISZONY jogviszony = UjAlkalmazott(400000, new DateTime(1980, 5, 5));
            // LEVTILTMER 33 is the share of net pay that is deducted, and JutalekSzazalek 5 is the
            // commission rate charged on the principal.
            JOGLEVON levonas = new JOGLEVON { LEVAZON = 2, LEVFT = 100000, LEVTILTMER = 33, JutalekSzazalek = 5, Sorrend = 1 };
            // BehajtasiJutalekAlapja marks the principal as the base of the commission; the 167
            // 200 already paid in earlier years is kept apart from the 132 800 still due.
            levonas.JOGLevonasReszlet.Add(new JOGLevonasReszlet { Sorszam = 1, Megnevezes = "Tőke", OsszesLevonandoOsszeg = 132800, ElozoEvekKifizetettOsszeg = 167200, BehajtasiJutalekAlapja = true });
            // The enforcement cost has the higher Sorszam, so it only receives what is left after
            // the principal and its commission.
            levonas.JOGLevonasReszlet.Add(new JOGLevonasReszlet { Sorszam = 2, Megnevezes = "Végrehajtási költség", OsszesLevonandoOsszeg = 20000 });
            jogviszony.JOGLEVON.Add(levonas);
            Adatbazis.DB.SaveDB();

            // 266 000 net pay × 33 % = 87 780, which is the whole January deduction.
            Assert.Equal(87780, Szamfejtes(jogviszony, 1).SZLEVON.Single().TENYLEV);
            var sorok = new LevonasReszletezesRiport(levonas).ReszletesAdatokEloallitasa();
            // 83 600 + 5 % of it (4 180) = 87 780, so the deduction splits exactly into principal
            // plus its commission.
            Assert.Equal(83600, sorok.Single(s => s.Megnevezes == "Tőke").Ho01);
            Assert.Equal(4180, sorok.Single(s => s.Megnevezes == "Behajtási jutalék").Ho01);
            // 132 800 - 83 600 = 49 200 of the principal stays outstanding.
            Assert.Equal(49200, sorok.Single(s => s.Megnevezes == "Tőke").Hatralek);
            // The cost is untouched because the January deduction was used up entirely on the
            // principal and its commission.
            Assert.Equal(20000, sorok.Single(s => s.Megnevezes == "Végrehajtási költség").Hatralek);
        }

        [Fact]
        public void SzabadsagEsBetegszabadsag()
        {
            // 2022. március: 22 munkanap; T-módszer: a távolléti díj egy napra 400 000 / 22 = 18 181,82 Ft
            SZAMFEJT sz = Szamfejtes(UjAlkalmazott(400000, new DateTime(1980, 5, 5)), 3,
                new SZTAVOL { TAVOKAZ = Allando.SzabadsagAzon, TOL = 7, IG = 11, FIZETETT = true },
                new SZTAVOL { TAVOKAZ = Allando.BetegszabadsagAzon, TOL = 21, IG = 23, FIZETETT = true });
            // 22 workdays - 5 leave days - 3 sick days = 14 worked days; 18 181,82 × 14 = 254
            // 545,45, rounded to 254 545.
            Assert.Equal(254545, sz.AlapBer);                 // a ledolgozott 14 nap
            // 18 181,82 × 5 = 90 909,10.
            Assert.Equal(90909, sz.FizTavolletBere);          // 5 nap szabadság
            // 18 181,82 × 3 × 70 % = 38 181,82, rounded to 38 182.
            Assert.Equal(38182, sz.BetegSzabEllatasDija);     // 3 nap betegszabadság, 70 %
            // 254 545 + 90 909 + 38 182 = 383 636.
            Assert.Equal(70973, sz.TbJarulekOsszeg);          // 18,5 % a 383 636 Ft alapból
            // 57 545 is the 15 % SZJA: 383 636 × 15 % = 57 545,40.
            Assert.Equal(255118, sz.KifizetedoOsszeg);        // 383 636 - 70 973 - 57 545

            // órák: 5 nap szabadság, 3 nap betegszabadság és a március 15-i fizetett ünnep, napi 8 óra; a munkaidőkeret
            // a ledolgozott 14 nap óráihoz a szabadságéit számolja (az ünnepét és a betegszabadságét nem)
            Assert.Equal(72m, sz.FizetettTavolletOrakSzama);
            // The 72 hours split into 40 leave hours, 8 holiday hours and 24 sick-leave hours; the
            // leave share is not asserted on its own.
            Assert.Equal(8m, sz.FizUnnOra);
            Assert.Equal(24m, sz.FizKereseptelenTavolOra);
            decimal lehetseges, ledolgozott, tulora;
            // Given the first and last day of March and the saved calculation, TulorakSzama fills
            // three out values, of which only the worked hours are checked.
            SzamfejtesAlkalmazott.TulorakSzama(new DateTime(2022, 3, 1), new DateTime(2022, 3, 31), out lehetseges, out ledolgozott, out tulora, false, sz);
            Assert.Equal(112m + 40m, ledolgozott);
        }

        [Fact]
        public void EgyeniNaptarNaptipusaiAzOrakkal()
        {
            // egyéni naptárat használó cég, eltérő munkarendű alkalmazott; 2022. január: 21 munkanap, napi 8 óra
            JOGVISZONY jogviszony = UjAlkalmazott(400000, new DateTime(1980, 5, 5));
            // ELTERO and NAPTARKUL are both set before the screen is built, and AktualisHonapInt
            // is set to 1, the January the day counts below are traced for.
            jogviszony.ELTERO = true;
            Adatbazis.DB.vallalat.NAPTARKUL = 2;
            Globalis.AktualisHonapInt = 1;
            System.Windows.Forms.Form form = SzamfejtesekListaForm.SzamfejtoKepernyo(jogviszony, null);
            // Shown first, so the buttons can be clicked through PerformClick and the calendar
            // dialog can be found among the open forms.
            form.Show();
            ((System.Windows.Forms.Button)form.Controls.Find("NaptarButton", true).Single()).PerformClick();

            // két munkanap pihenőnap, egy szombat munkanap lesz; órát nem írnak be
            NaptarForm naptar = System.Windows.Forms.Application.OpenForms.OfType<NaptarForm>().Single();
            // Only the Tipus cells change; the hour cells are left as they are, and the expected
            // hours depend on that.
            naptar.Grid.Rows[2].Cells["Tipus"].Value = "P";
            naptar.Grid.Rows[3].Cells["Tipus"].Value = "P";
            naptar.Grid.Rows[7].Cells["Tipus"].Value = "M";
            // The counts are read from the calculation screen only after the calendar has been
            // confirmed.
            naptar.RendbenButton.PerformClick();
            // 21 workdays - 2 + 1 = 20 days; at 8 hours a day that gives 160 hours.
            Assert.Equal(20m, ((CalcBox)form.Controls.Find("LedolgozottNapokCalcBox", true).Single()).ValueDecimal);
            Assert.Equal(160m, ((CalcBox)form.Controls.Find("LedolgozottOrakCalcBox", true).Single()).ValueDecimal);
            form.Dispose();
        }

        [Fact]
        public void FiatalokKedvezmenyeEsAHaviEltartottakCsaladiKedvezmenye()
        {
            // 25 év alatti: az SZJA alól mentes a 2022-es átlagkeresetig (433 700 Ft)
            SZAMFEJT fiatal = Szamfejtes(UjAlkalmazott(300000, new DateTime(2000, 1, 10)), 3);
            // The whole 300 000 is under 433 700, so the full wage becomes the allowance and no
            // SZJA remains.
            Assert.Equal(300000, fiatal.FiatalKedvezmenySZJAKedvOsszeg);
            Assert.Equal(0, fiatal.SZJAMerteke);
            // 300 000 × 18,5 % = 55 500, and 300 000 - 55 500 = 244 500.
            Assert.Equal(244500, fiatal.KifizetedoOsszeg);    // csak a 18,5 % tb-járulék

            // egy gyermek minden hónapban, márciusban a kedvezmény 5 000 Ft-os megosztásával, ahogy a jogviszony eltartottak panelje menti
            JOGVISZONY szulo = UjAlkalmazott(400000, new DateTime(1980, 5, 5));
            using (Form ablak = new Form())
            {
                // The panel is placed on a shown form before Frissit loads the employment into it.
                EltartottPanel panel = new EltartottPanel();
                ablak.Controls.Add(panel);
                ablak.Show();
                panel.Frissit(szulo, szulo.FoglalkozasJellege, szulo.FOGMOD, false);
                panel.UjEltartottButton.PerformClick();
                // The first grid takes the new dependent's name; row index 2 of the second grid
                // carries the split that the March calculation below expects.
                GridViewControl[] racsok = panel.Controls.OfType<GridViewControl>().ToArray();
                racsok[0].EditingControl.Text = "Kiss";      // az új sor vezetéknevébe gépelve
                // RacsElem.Keres looks up the item of the KedvMegosztasMod column that matches
                // Osszeg2, so the cell gets a value from the column's own list.
                racsok[1].Rows[2].Cells["KedvMegosztasMod"].Value = RacsElem.Keres((DataGridViewComboBoxColumn)racsok[1].Columns["KedvMegosztasMod"], Allando.EltartottMegosztasMod.Osszeg2);
                racsok[1].Rows[2].Cells["KedvMegosztasErteke"].Value = "5000";
                // The panel's own save runs first and SaveDB then writes the context, so the
                // calculations below read the dependent.
                panel.AdatokMentese();
                Adatbazis.DB.SaveDB();
            }

            // januárban havi 66 670 Ft adóalap-kedvezmény: 15 % a 400 000 - 66 670 = 333 330 Ft alapból
            SZAMFEJT januar = Szamfejtes(szulo, 1);
            Assert.Equal(66670, januar.EltartottKedvezmenyErteke);
            // (400 000 - 66 670) × 15 % = 49 999,50, rounded to 50 000.
            Assert.Equal(50000, januar.SZJAMerteke);
            // 400 000 - 74 000 tb contribution - 50 000 SZJA = 276 000.
            Assert.Equal(276000, januar.KifizetedoOsszeg);
            // In March the allowance equals the 5 000 split amount entered on the grid.
            Assert.Equal(5000, Szamfejtes(szulo, 3).EltartottKedvezmenyErteke);
        }

        [Fact]
        public void HaviOsszesitoASzamfejtesekbol()
        {
            SZAMFEJT elso = Szamfejtes(UjAlkalmazott(400000, new DateTime(1980, 5, 5)), 3);
            // A second employment of the same person, built like the one in UjAlkalmazott but with
            // a 312 345 monthly wage, and added without opening a new database.
            JOGVISZONY masik = new JOGVISZONY { FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1,
                BELEPES = new DateTime(2021, 1, 1), HAVIBER = 312345, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI,
                BERFORM = Allando.BerezesiForma.Ido1, TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, MODDATE = DateTime.Now };
            elso.JOGVISZONY.SZEMELY.JOGVISZONY.Add(masik);
            Adatbazis.DB.SaveDB();
            SZAMFEJT masodik = Szamfejtes(masik, 3);

            OsszesitoSzamitas osszesito = new OsszesitoSzamitas();
            osszesito.Szamol();
            // g_szocho sums the rounded value of each calculation: 52 000 + 40 605 = 92 605.
            Assert.Equal(52000 + 40605, osszesito.AdatLekerdez("g_szocho", 3));   // 13 %: 52 000 + 40 604,85
            // k_szocho is 93 000, while 13 % of the combined 712 345 base is 92 604,85; that
            // matches rounding to whole thousands.
            Assert.Equal(93000, osszesito.AdatLekerdez("k_szocho", 3));
        }
    
        [Fact]
        public void EgyszerusitettFoglalkoztatas()
        {
            // alkalmi munka 3 napra, 1 500 Ft órabérrel, napi 8 órában; közteher 2022. június 30-ig kezdett munkánál 1 000 Ft/nap
            JOGVISZONY alkalmi = UjAlkalmazott(0, new DateTime(1980, 5, 5));
            // The employee from UjAlkalmazott is turned into a casual worker with an hourly rate
            // who works from 10 to 12 March, which gives the 3 days below; nothing is saved before
            // the calculation runs.
            alkalmi.FoglalkozasJellege = Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6;
            alkalmi.FOGMOD = Allando.FoglalkoztatasModja.Alkalmi6;
            alkalmi.ORABER = 1500;
            alkalmi.BELEPES = new DateTime(2022, 3, 10);
            alkalmi.KILEPES = new DateTime(2022, 3, 12);
            SZAMFEJT uj = new SZAMFEJT { JOGAZON = alkalmi.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(uj);
            Assert.True(new SzamfejtesEgyszerusitett(uj, 3).Szamol());
            Assert.Equal(36000, uj.AlapBer);                  // 3 nap * 8 óra * 1 500 Ft
            // 3 days × 1 000 Ft = 3 000.
            Assert.Equal(3000, uj.EgyszerusitettKozteher);
            // Net pay equals the gross wage because the public charge is not deducted from it.
            Assert.Equal(36000, uj.KifizetedoOsszeg);
        }

        [Fact]
        public void MegbizasiDij()
        {
            // megbízási díj 100 000 Ft, 10 % költséghányaddal: az adóalap és a járulékalap 90 000 Ft
            JOGVISZONY megbizas = UjAlkalmazott(0, new DateTime(1980, 5, 5));
            megbizas.FoglalkozasJellege = Allando.FoglalkoztatasJellege.Egyeb5;
            // ONALLSZAZ 10 is the 10 % cost share; the fee comes from a JOGEJUT row with EGYEBAZ
            // 10.
            megbizas.ONALLSZAZ = 10;
            megbizas.JOGEJUT.Add(new JOGEJUT { EGYEBAZ = 10, OSSZEG = 100000 });
            Adatbazis.DB.SaveDB();
            SZAMFEJT egyeb = new SZAMFEJT { JOGAZON = megbizas.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(egyeb);
            Assert.True(new SzamfejtesEgyeb(egyeb, 3).Szamol());
            // 90 000 × 15 % = 13 500.
            Assert.Equal(13500, egyeb.SZJAMerteke);           // 15 %
            Assert.Equal(16650, egyeb.TbJarulekOsszeg);       // 18,5 %, a biztosítási küszöb (60 000 Ft) fölött
            Assert.Equal(11700, egyeb.SzocHoOsszeg);          // 13 %
            // 100 000 - 13 500 - 16 650 = 69 850; the social contribution tax is not deducted.
            Assert.Equal(69850, egyeb.KifizetedoOsszeg);
        }

        [Fact]
        public void EgyeniVallalkozoKivetje()
        {
            // főfoglalkozású egyéni vállalkozó 300 000 Ft vállalkozói kivéttel
            JOGVISZONY vallalkozo = UjAlkalmazott(300000, new DateTime(1980, 5, 5));
            // The company type is changed in the shared database before the sole-trader
            // calculation runs.
            Adatbazis.DB.vallalat.VTIPUS = Allando.VallalkozasTipusa.Egyeni2;
            vallalkozo.FoglalkozasJellege = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
            vallalkozo.EVSZJAMOD = Allando.EgyeniSZJAFizetesModja.VallalSZJA1;
            vallalkozo.MinimumJarulekAlap = Allando.MinJarulekAlap.MinimalberM;
            SZAMFEJT vall = new SZAMFEJT { JOGAZON = vallalkozo.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(vall);
            Assert.True(new SzamfejtesVallakozo(vall, 3).Szamol());
            // 300 000 × 15 % = 45 000 SZJA, and 300 000 × 18,5 % = 55 500 tb contribution.
            Assert.Equal(45000, vall.SZJAMerteke);
            Assert.Equal(55500, vall.TbJarulekOsszeg);
            Assert.Equal(39000, vall.SzocHoOsszeg);           // 13 %, az alap legalább a minimálbér 112,5 %-a (225 000 Ft)
            // 300 000 - 45 000 - 55 500 = 199 500.
            Assert.Equal(199500, vall.KifizetedoOsszeg);

            // kis kivétnél a járulékok minimális alapja: tb-járulék a minimálbér (200 000 Ft), szocho a 112,5 %-a után
            vallalkozo.HAVIBER = 100000;
            SZAMFEJT kis = new SZAMFEJT { JOGAZON = vallalkozo.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(kis);
            Assert.True(new SzamfejtesVallakozo(kis, 4).Szamol());
            // 200 000 × 18,5 % = 37 000, and 225 000 × 13 % = 29 250.
            Assert.Equal(37000, kis.TbJarulekOsszeg);
            Assert.Equal(29250, kis.SzocHoOsszeg);
            Assert.Equal(48000, kis.KifizetedoOsszeg);        // 100 000 - 15 000 SZJA - 37 000 tb-járulék
        }

        // 25 év alatti átalányadózó: a fiatalok kedvezménye az első számításkor is a bevételből (3 000 000 Ft, 40 % költséghányad) adódó jövedelemből jár
        [Fact]
        public void AtalanyadozoFiatalKedvezmenye()
        {
            JOGVISZONY vallalkozo = UjAlkalmazott(0, new DateTime(2000, 5, 5));
            Adatbazis.DB.vallalat.VTIPUS = Allando.VallalkozasTipusa.Egyeni2;
            vallalkozo.FoglalkozasJellege = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
            vallalkozo.EVSZJAMOD = Allando.EgyeniSZJAFizetesModja.Atalanyado2;
            // The revenue and the cost share are given on the calculation record itself, while the
            // monthly wage stays 0.
            SZAMFEJT sz = new SZAMFEJT { JOGAZON = vallalkozo.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon, AltalanyAdoHalmozottArbevetel = 3000000, AltalanyAdoKoltseghanyad = 40 };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(sz);
            Assert.True(new SzamfejtesVallakozo(sz, 3).Szamol());
            // Only checks that the base is positive; the allowance must then reach its own
            // maximum, FiatalKedvezmenyMaxOsszeg.
            Assert.True(sz.AtalanyAdoTargyhaviAdoalap > 0);
            Assert.Equal(sz.FiatalKedvezmenyMaxOsszeg, sz.FiatalKedvezmenySZJAKedvOsszeg);
        }
    }
}
