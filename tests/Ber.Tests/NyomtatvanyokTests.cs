/*
 * Builds 58 returns for a sole trader. EgyeniVallalkozo switches the sample company to a
 * sole-trader type and adds one main-job trader with a 300 000 Ft withdrawal. The first test
 * calculates and saves the month, compares the saved 2258 sheet with the SZAMFEJT, and then checks
 * that T1044D refuses a company with no new school-cooperative member. The second test shows that
 * a suspension absence covering the month stops the return.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    // A bevallások (ÁNYK importállományok) a példacég 2022. márciusi adataiból.
    public class NyomtatvanyokTests
    {
        /// <summary>
        /// One calendar month, passed to Nyomtatvany58 in both tests.
        /// </summary>
        private static readonly DateTime Tol = new DateTime(2022, 3, 1), Ig = new DateTime(2022, 3, 31);

        // főfoglalkozású egyéni vállalkozó (vállalkozói kivét 300 000 Ft) a példacégben
        private static JOGVISZONY EgyeniVallalkozo()
        {
            // Each call opens a database in its own fresh folder. VTIPUS is changed on the open
            // company before the person is added, and one SaveDB stores all of it.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            Adatbazis.DB.vallalat.VTIPUS = Allando.VallalkozasTipusa.Egyeni2;
            SZEMELY szemely = new SZEMELY { VEZNEV = "Tóth", UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345671", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = 300000, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, EVSZJAMOD = Allando.EgyeniSZJAFizetesModja.VallalSZJA1,
                MinimumJarulekAlap = Allando.MinJarulekAlap.MinimalberM, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            return jogviszony;
        }

        [Fact]
        public void Bevallas58EgyeniVallalkozonakASzamfejteseAlapjan()
        {
            JOGVISZONY vallalkozo = EgyeniVallalkozo();
            // a hónap számfejtése, ahogy a vállalkozói képernyő számol és ment
            SZAMFEJT sz = new SZAMFEJT { JOGAZON = vallalkozo.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(sz);
            // Revenue and cost are set on the SZAMFEJT after the engine is created and before
            // Szamol. The result is then stamped and saved, because Nyomtatvany58 gets no person
            // list and its output is compared with this SZAMFEJT.
            SzamfejtesVallakozo motor = new SzamfejtesVallakozo(sz, 3);
            sz.VallalkozoiSZJAArbevetel = 1000000;
            sz.VallalkozoiSZJAKoltseg = 400000;
            motor.Szamol();
            sz.MODDATE = DateTime.Now;
            Adatbazis.DB.SaveDB();
            // 55 500 is 18.5 % of the 300 000 HAVIBER. The return value of Szamol is not checked.
            Assert.Equal(55500, sz.TbJarulekOsszeg);

            Nyomtatvany58 bevallas = new Nyomtatvany58(Tol, Ig, NyomtatvanyAlap.BevallasTipus.normal);
            Assert.Equal(0, bevallas.Letrehoz());
            string file = Path.Combine(Settings.Default.AdatKonyvtar, "58.xml");
            bevallas.LemezreMent(file);

            XNamespace n = nyomtatvanyok.Nevter;
            // There is exactly one nyomtatvany for the single trader, and every element name needs
            // the nyomtatvanyok.Nevter namespace.
            XElement ny58 = XDocument.Load(file).Root.Elements(n + "nyomtatvany").Single();
            Assert.Equal("2258", (string)ny58.Element(n + "nyomtatvanyinformacio").Element(n + "nyomtatvanyazonosito"));
            // Single throws if a field is missing or repeated, so each check also proves the field
            // appears exactly once.
            Func<string, string> mezo = eazon => (string)ny58.Element(n + "mezok").Elements(n + "mezo").Single(m => (string)m.Attribute("eazon") == eazon);
            Assert.Equal("8412345671", mezo("adoazonosito_jel"));
            // kezdo_datum is Tol written as yyyyMMdd.
            Assert.Equal("20220301", mezo("kezdo_datum"));
            Assert.Equal(sz.TbJarulekOsszeg.ToString("0"), mezo("tbjarulek_befiz_osszeg_01"));
            Assert.Equal(sz.TbJarulekAlap.ToString("0"), mezo("tbjarulek_alapja_01"));
            Assert.Equal(sz.SzocHoOsszeg.ToString("0"), mezo("szocho_ado_osszeg_01"));
            Assert.Equal("39000", mezo("szamitott_szocho_01"));

            // iskolaszövetkezeti tag nem lépett be a hónapban: nincs T1044D
            NyomtatvanyT1044D t1044 = new NyomtatvanyT1044D();
            Assert.Equal(1, t1044.Letrehoz());
            Assert.Equal("Nincs a tárgyhónapban belépett iskolaszövetkezeti tag a cégben!", t1044.HibaLista.Single());
        }

        [Fact]
        public void Bevallas58SzuneteltetettVallalkozasraNemKeszul()
        {
            JOGVISZONY vallalkozo = EgyeniVallalkozo();
            // The suspension absence starts before Tol and ends after Ig, so it covers the whole
            // month.
            vallalkozo.HuzamosTavollet.Add(new HuzamosTavollet { TAVOKAZ = Allando.EgyenVallSzunetTavolletAzon, DATUMTOL = new DateTime(2022, 2, 1), DATUMIG = new DateTime(2022, 6, 30), MODDATE = DateTime.Now });
            Adatbazis.DB.SaveDB();

            Nyomtatvany58 bevallas = new Nyomtatvany58(Tol, Ig, NyomtatvanyAlap.BevallasTipus.normal);
            // Letrehoz returns 1 with the suspension message and builds no sheet at all.
            Assert.Equal(1, bevallas.Letrehoz());
            Assert.Equal("Az egyéni vállalkozás szüneteltetése alatt nem kell 58-as bevallást benyújtania!", bevallas.HibaLista.Single());
            Assert.Empty(bevallas.nyomtatvanyLista);
        }
    }
}
