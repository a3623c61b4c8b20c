/*
 * Saves a company's data to a .ber backup through AdatokArchivalasaForm and restores it into a
 * second, freshly created database, then reloads the context to check what arrived. Mentes,
 * Megnyitas and Visszatolt report success with an empty string and failure with a message, so each
 * step is asserted against "". The tests cover a full round trip with a computed March payroll, a
 * company-specific allowance whose identifier is taken by another company in the target database,
 * and a backup whose stored year differs.
 */
using System;
using System.IO;
using System.Linq;
using Ber;
using Ber.Properties;
using Xunit;

namespace Ber.Tests
{
    // Adatok archiválása / visszatöltése: a mentés (.ber) a képernyőn át, a visszatöltés a Visszatoltes-en át.
    public class ArchivalasTests
    {
        private static string UjAdatbazis()
        {
            // Each call uses a new folder; the backup written under the first folder stays where
            // it is when the second database is created.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            // Fixes the current month at March, matching the payroll computed for period 3.
            Globalis.AktualisHonapInt = 3;
            Adatbazis.DB.AdatbazisMegnyitasa();
            // The main form is created after the database is opened and assigned to
            // Program.foForm.
            Program.foForm = new FoForm();
            return Settings.Default.AdatKonyvtar;
        }

        [Fact]
        public void MentesVisszatolteseUjAdatbazisba()
        {
            string mentes = Path.Combine(UjAdatbazis(), "mentes.ber");
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", SZULIDO = new DateTime(1980, 5, 5), ADOAZON = "8412345678", MODDATE = DateTime.Now };
            JOGVISZONY jogviszony = new JOGVISZONY
            {
                FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, FOGMOD = Allando.FoglalkoztatasModja.FoFoglalkozas1, BELEPES = new DateTime(2021, 1, 1),
                HAVIBER = 400000, HETIMIDO = 40, MUNKATR = Allando.MunkaidoTipus.TeljesT, ELLEVONMOD = Allando.SZJAFizetesModja.IgenI, BERFORM = Allando.BerezesiForma.Ido1,
                TavolletiDijSzamitasiMod = Allando.TavolletiDijSzamMod.TModszerT, MODDATE = DateTime.Now
            };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            // The payroll row is built only after the first save, once the employment has its
            // generated JOGAZON.
            SZAMFEJT uj = new SZAMFEJT { JOGAZON = jogviszony.JOGAZON, GyorsVAzon = Globalis.AktualisVAzon };
            Adatbazis.DB.DbForintBer.AddToSZAMFEJT(uj);
            SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(uj, 3);
            // Both calendar refreshes run before Szamol, so paid and unpaid absences are set when
            // the month is computed.
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
            szamfejtes.NaptarFrissit(SzamfejtesNaptar.NemFizetettTavollet);
            Assert.True(szamfejtes.Szamol());
            Adatbazis.DB.SaveDB();
            Assert.Equal("", new AdatokArchivalasaForm().Mentes(mentes));

            UjAdatbazis();
            using (AdatokArchivalasaForm form = new AdatokArchivalasaForm())
            {
                Assert.Equal("", form.Megnyitas(mentes));
                Assert.Equal("", form.Visszatolt());
            }

            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            SZEMELY visszatoltott = Adatbazis.DB.DbForintBer.SZEMELY.Single(s => s.ADOAZON == "8412345678");
            // The restored person lands under the same company identifier it had in the backup.
            Assert.Equal("0000", visszatoltott.VAzon);
            SZAMFEJT sz = visszatoltott.JOGVISZONY.Single().SZAMFEJT.Single();
            Assert.Equal(3, sz.IDOSZAK);
            Assert.Equal(400000, sz.OsszesBer);
            Assert.Equal(266000, sz.KifizetedoOsszeg);
            Assert.Equal(12, Adatbazis.DB.DbForintBer.NAPTAR.Count(n => n.VAzon == "0000"));
            // Restoring leaves no .sdf file with the backup's name next to it.
            Assert.False(File.Exists(Path.ChangeExtension(mentes, ".sdf")));
        }

        // a cég saját törzssora (bérpótlék) új azonosítót kap, ha azt a jelenlegi adatbázisban egy másik cég sora foglalja
        [Fact]
        public void CegSajatBerpotlekaMasikCegeveNemKeveredik()
        {
            string mentes = Path.Combine(UjAdatbazis(), "mentes.ber");
            DBForintBerEntities db = Adatbazis.DB.DbForintBer;
            POTLEK potlek = new POTLEK { VAzon = "0000", POTNEV = "Műszakpótlék", MODDATE = DateTime.Now };
            db.AddToPOTLEK(potlek);
            SZEMELY szemely = new SZEMELY { VEZNEV = "Nagy", UTONEV = "Béla", ADOAZON = "8412345679", MODDATE = DateTime.Now };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            JOGVISZONY jogviszony = new JOGVISZONY { BELEPES = new DateTime(2021, 1, 1), MODDATE = DateTime.Now };
            szemely.JOGVISZONY.Add(jogviszony);
            Adatbazis.DB.SaveDB();
            // Added after the first save because JOGPOTLEK needs the allowance's generated
            // POTAZON.
            jogviszony.JOGPOTLEK.Add(new JOGPOTLEK { POTAZON = potlek.POTAZON, POTMERT = 30 });
            Adatbazis.DB.SaveDB();
            Assert.Equal("", new AdatokArchivalasaForm().Mentes(mentes));

            UjAdatbazis();
            db = Adatbazis.DB.DbForintBer;
            db.AddToVALLAL(new VALLAL { VAzon = "0001", VNEV = "Másik Bt.", MODDATE = DateTime.Now });
            db.AddToPOTLEK(new POTLEK { VAzon = "0001", POTNEV = "Másik cég pótléka", MODDATE = DateTime.Now });
            Adatbazis.DB.SaveDB();
            // Sets up the collision: in the new database, the other company's allowance received
            // the same POTAZON the backed-up allowance had.
            Assert.Equal(potlek.POTAZON, db.POTLEK.Single(p => p.VAzon == "0001").POTAZON);
            using (AdatokArchivalasaForm form = new AdatokArchivalasaForm())
            {
                Assert.Equal("", form.Megnyitas(mentes));
                Assert.Equal("", form.Visszatolt());
            }

            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            db = Adatbazis.DB.DbForintBer;
            // Follows the restored employment's allowance link, which must reach the restored
            // allowance and not the other company's row holding the old identifier.
            POTLEK visszatoltott = db.SZEMELY.Single(s => s.ADOAZON == "8412345679").JOGVISZONY.Single().JOGPOTLEK.Single().POTLEK;
            Assert.Equal("Műszakpótlék", visszatoltott.POTNEV);
            Assert.Equal("0000", visszatoltott.VAzon);
            // The other company's allowance stays under its own company.
            Assert.Equal("0001", db.POTLEK.Single(p => p.POTNEV == "Másik cég pótléka").VAzon);
        }

        [Fact]
        public void MasikEvMenteseNemToltheto()
        {
            string mentes = Path.Combine(UjAdatbazis(), "2021.ber");
            // Marks the database as belonging to 2021 before saving, so the backup carries a year
            // different from the one the program opens.
            Adatbazis.DB.DbForintBer.ExecuteStoreCommand("UPDATE [VERZIO] SET [Ev] = 2021");
            using (AdatokArchivalasaForm form = new AdatokArchivalasaForm())
            {
                Assert.Equal("", form.Mentes(mentes));
                Assert.Equal("Az adatbázis nem ehhez az évhez tartozik, a visszatöltés sikertelen!", form.Megnyitas(mentes));
            }
        }
    }
}
