/*
 * Builds a sample company's month in a fresh temporary data folder, with one salaried employee and
 * one contract fee, runs both payroll calculations, and checks the monthly 08 return generated
 * from them. KiszamoltHonap sets the global company id and month before opening the database, so
 * it has to run before any Nyomtatvany08 is built; NyomtatvanyImportTests reuses it. The main test
 * writes the return to disk, reloads it as XML, and compares the A sheet's totals with
 * OsszesitoSzamitas and each M sheet with its person's SZAMFEJT. The other two tests check the
 * error returned for a period spanning two months and for the INT variant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    // A havi 08-as bevallás (2208A + 2208M) a példacég kiszámolt 2022. márciusából.
    public class Nyomtatvany08Tests
    {
        /// <summary>
        /// Tol and Ig bound one calendar month; KetHonaposIdoszakotNemFogadEl moves Ig into the
        /// next month to trigger the period check.
        /// </summary>
        private static readonly DateTime Tol = new DateTime(2022, 3, 1), Ig = new DateTime(2022, 3, 31);

        /// <summary>
        /// Creates a person with one employment relation in the open company and saves both, so the
        /// database must already be opened. haviber and alkalmazasMinosege go straight into HAVIBER
        /// and ALKMINAZON, which is why the contract relation passes 0 and null.
        /// </summary>
        private static JOGVISZONY Jogviszony(string adoazon, string veznev, string jelleg, decimal haviber, string alkalmazasMinosege)
        {
            SZEMELY szemely = new SZEMELY { VEZNEV = veznev, UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), SZULHELY = "Budapest", ADOAZON = adoazon,
                TAJ = "123456788", AVEZNEV = "Tóth", AUTONEV = "Mária", NEME = false, ALLAMPOLG = "348", NYUGDKOD = Allando.NyugdijKod08.NemReszesul0, MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = jelleg, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1), HAVIBER = haviber, HETIMIDO = 40,
                MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, FEORSZAM = "4121", ALKMINAZON = alkalmazasMinosege, MODDATE = DateTime.Now
            };
            // The person is attached to the company before the relation is attached to the person.
            // The caller reads the returned relation's JOGAZON right after this save.
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            return jogviszony;
        }

        // a példacég 2022. márciusa: egy havibéres alkalmazott és egy 100 000 Ft-os megbízási díj, kiszámolva és mentve
        internal static List<SZAMFEJT> KiszamoltHonap()
        {
            // Each call gets a unique folder, so every test works on its own database. The empty
            // company id and month 3 are set before AdatbazisMegnyitasa.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            VALLAL ceg = Adatbazis.DB.vallalat;
            // The company's tax number and address are filled in before any return is built from
            // this company.
            ceg.ADOSZAM = "12345676-2-41"; ceg.IRSZAM = "1111"; ceg.HELYSEG = "Budapest"; ceg.UTCA = "Fő"; ceg.KOZTER = "utca"; ceg.HAZSZAM = "1";

            SZAMFEJT ber = new SZAMFEJT { JOGAZON = Jogviszony("8412345678", "Kiss", Allando.FoglalkoztatasJellege.Alkalmazott2, 400000, "20").JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(ber);
            // The salaried calculation refreshes the paid and unpaid absence calendars before
            // Szamol, and the test fails if Szamol returns false.
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(ber, 3);
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet);
            Assert.True(szamfejtes.Szamol());

            // The second person is a contract relation with no monthly wage. Its 100 000 Ft fee
            // comes from the JOGEJUT row, and ONALLSZAZ is set to 10 before the save.
            JOGVISZONY megbizas = Jogviszony("8398765432", "Nagy", Allando.FoglalkoztatasJellege.Egyeb5, 0, null);
            megbizas.ONALLSZAZ = 10;
            megbizas.JOGEJUT.Add(new JOGEJUT { EGYEBAZ = 10, OSSZEG = 100000 });
            Adatbazis.DB.SaveDB();
            SZAMFEJT egyeb = new SZAMFEJT { JOGAZON = megbizas.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(egyeb);
            // SzamfejtesEgyeb calculates the fee. The following SaveDB stores both results, so
            // later returns and the summary reading the database see them.
            Assert.True(new SzamfejtesEgyeb(egyeb, 3).Szamol());
            Adatbazis.DB.SaveDB();
            // The list holds the employee first and the contract second; callers match its items
            // by tax id rather than by position.
            return new List<SZAMFEJT> { ber, egyeb };
        }

        /// <summary>
        /// Returns the text of the mezo element whose eazon attribute equals the key, or null when
        /// no such field exists. A missing field therefore fails the Assert.Equal against a number
        /// string instead of throwing. ns must map the prefix a to the form namespace.
        /// </summary>
        private static string Mezo(XmlNode nyomtatvany, XmlNamespaceManager ns, string eazon)
        {
            XmlNode mezo = nyomtatvany.SelectSingleNode("a:mezok/a:mezo[@eazon='" + eazon + "']", ns);
            return mezo == null ? null : mezo.InnerText;
        }

        [Fact]
        public void HaviBevallasAzOsszesitoEsASzamfejtesekErtekeivel()
        {
            List<SZAMFEJT> szamfejtesek = KiszamoltHonap();
            // A main form is placed in Program.foForm while the return is built; the finally block
            // disposes and clears it.
            Program.foForm = new FoForm();
            try
            {
                Nyomtatvany08 bevallas = new Nyomtatvany08(Adatbazis.DB.vallalat.SZEMELY.ToList(), Tol, Ig, NyomtatvanyAlap.BevallasTipus.normal);
                // Letrehoz returns 0 on success; the other tests get 1 together with a single
                // message in HibaLista.
                Assert.Equal(0, bevallas.Letrehoz());
                string file = Path.Combine(Settings.Default.AdatKonyvtar, "2208.xml");
                bevallas.LemezreMent(file);

                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
                ns.AddNamespace("a", nyomtatvanyok.Nevter);
                // The A sheet is the nyomtatvany whose form id is 2208A. The a prefix is required
                // because the file's elements are in the form namespace.
                XmlNode lapA = xml.SelectSingleNode("/a:nyomtatvanyok/a:nyomtatvany[a:nyomtatvanyinformacio/a:nyomtatvanyazonosito='2208A']", ns);
                Assert.NotNull(lapA);

                // The summary is recalculated, and each pair maps an A sheet field to a summary
                // key for month 3. Formatting with "0" turns a value like 74000.00 into "74000",
                // which is how the file holds it.
                OsszesitoSzamitas o = new OsszesitoSzamitas();
                o.Szamol();
                foreach (var mezoEsKulcs in new Dictionary<string, string> { { "osszevont_levont_adoeloleg", "g_szjavont" }, { "szocho_ado_osseg_osszesen", "g_szocho" },
                                                                             { "tbj_biztositott_osszeg_osszesen", "g_tb_jarulek_osszeg" } })
                    Assert.Equal(o.AdatLekerdez(mezoEsKulcs.Value, 3).Value.ToString("0"), Mezo(lapA, ns, mezoEsKulcs.Key));
                // Two private persons: the employee and the contractor.
                Assert.Equal("2", Mezo(lapA, ns, "maganszemelyek_szama"));

                // There is one M sheet per person. Each sheet is matched by the employee tax id
                // inside its form info, not by order.
                XmlNodeList lapokM = xml.SelectNodes("/a:nyomtatvanyok/a:nyomtatvany[a:nyomtatvanyinformacio/a:nyomtatvanyazonosito='2208M']", ns);
                Assert.Equal(2, lapokM.Count);
                foreach (SZAMFEJT sz in szamfejtesek)
                {
                    XmlNode lapM = lapokM.Cast<XmlNode>().Single(l => l.SelectSingleNode("a:nyomtatvanyinformacio/a:munkavallalo/a:adoazonosito", ns).InnerText == sz.JOGVISZONY.SZEMELY.ADOAZON);
                    // For each person, the withheld tax advance, the tb contribution and the
                    // szocho on the sheet must equal the figures stored on that person's SZAMFEJT.
                    Assert.Equal(sz.SZJAMerteke.ToString("0"), Mezo(lapM, ns, "tenyleges_levont_adoeloleg"));
                    Assert.Equal(sz.TbJarulekOsszeg.ToString("0"), Mezo(lapM, ns, "tbjarulek_osszege_0902"));
                    Assert.Equal(sz.SzocHoOsszeg.ToString("0"), Mezo(lapM, ns, "szocho_osszeg"));
                }
            }
            finally
            {
                Program.foForm.Dispose();
                Program.foForm = null;
            }
        }

        [Fact]
        public void KetHonaposIdoszakotNemFogadEl()
        {
            KiszamoltHonap();
            // Same data, but Ig falls in the next month, so Letrehoz stops with 1 and exactly one
            // error.
            Nyomtatvany08 bevallas = new Nyomtatvany08(Adatbazis.DB.vallalat.SZEMELY.ToList(), Tol, new DateTime(2022, 4, 30), NyomtatvanyAlap.BevallasTipus.normal);
            Assert.Equal(1, bevallas.Letrehoz());
            Assert.Equal("Az időszak határainak egy hónapon belül kell lenniük!", bevallas.HibaLista.Single());
        }

        [Fact]
        public void Bevallas08INTCsakTbj56ASzerintiCegnek()
        {
            KiszamoltHonap();
            // With the same sample company, the INT variant returns 1 and the single message
            // saying the company is not taxed under TBJ56A.
            Nyomtatvany08INT bevallas = new Nyomtatvany08INT(Adatbazis.DB.vallalat.SZEMELY.ToList(), Tol, Ig, NyomtatvanyAlap.BevallasTipus.normal);
            Assert.Equal(1, bevallas.Letrehoz());
            Assert.Equal("Nem TBJ56A szerint adózó cég!", bevallas.HibaLista.Single());
        }
    }
}
