/*
 * Checks the yearly database behind the shared static Adatbazis.DB: creation with base data and
 * one-time conversions, saving and reloading linked person, employment and payroll rows, rollback
 * of a transaction, and deleting a company with its calendar. Every test first calls UjAdatbazis,
 * which points the data directory at a new temp folder so opening creates a fresh database. After
 * changes, the tests call AdatbazisContextReset, so the assertions read what reached the file
 * rather than cached entities.
 */
using System;
using System.IO;
using System.Linq;
using Ber;
using Ber.Properties;
using Xunit;

// a tesztek egy közös (statikus) adatbázist használnak
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ber.Tests
{
    public class AdatbazisTests
    {
        // új, üres adatkönyvtárban nyitja meg (hozza létre) az éves adatbázist, ahogy az indítás
        private static void UjAdatbazis()
        {
            // A new, empty folder per test means no earlier database is found, and opening builds
            // one from scratch.
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            // Cleared before opening; the first test shows that opening sets it to the sample
            // company's identifier.
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
        }

        [Fact]
        public void UjAdatbazisAlapadatokkalEsEgyszeriAtalakitasokkalJonLetre()
        {
            UjAdatbazis();
            // Called twice on purpose: the Single checks below pass only if the bracketed
            // statements did not run again on the second call.
            SpecialisUzenetek.CegfuggetlenUzenetek();
            SpecialisUzenetek.CegfuggetlenUzenetek();

            var db = Adatbazis.DB.DbForintBer;
            Assert.Equal(8, Adatbazis.AdatbazisVerzioKonverzio(db.VERZIO.Single()));
            Assert.Equal(Adatbazis.DB.PeldaCegVAzon, Globalis.AktualisVAzon);
            Assert.Equal(12, Adatbazis.DB.vallalat.NAPTAR.Count);
            // 2022. március: 14. áthelyezett pihenőnap, 15. ünnep, 26. szombati munkanap
            Assert.Equal("MMMMSPMMMMMSPPUMMMSPMMMMMMPMMMM", Adatbazis.DB.vallalat.NAPTAR.Single(n => n.HONAP == 3).NAPOK);
            Assert.NotNull(db.TAVOK.FirstOrDefault(t => t.TAVOKAZ == Allando.SzabadsagAzon));
            // a [zárójeles] SQL Server-utasítások egyszer futottak le
            Assert.Single(db.TAVOK.Where(t => t.TAVOKAZ == Allando.KoronaSzabadsagAzon));
            Assert.Single(db.KontirElem.Where(k => k.Azonosito == "i_innovacios_jarulek"));
            Assert.Equal(2, db.Atutalas.Count());

            // The reset reloads the context, so the message counter checked next is the value
            // stored in the file.
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            Assert.Equal(9, Adatbazis.DB.DbForintBer.VERZIO.Single().UtolsoLekezeltUzenetSzama);
        }

        [Fact]
        public void UjAdatbazisbanElmentettSzamfejtesKapcsolataivalEgyuttVisszajon()
        {
            UjAdatbazis();
            SZEMELY szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna" };
            JOGVISZONY jogviszony = new JOGVISZONY { FoglalkozasJellege = Allando.FoglalkoztatasJellege.Alkalmazott2, BELEPES = new DateTime(2022, 2, 1) };
            SZAMFEJT szamfejtes = new SZAMFEJT { IDOSZAK = 3, AKTUALIS = true, GyorsVAzon = Globalis.AktualisVAzon, FOGJEL = Allando.FoglalkoztatasJellege.Alkalmazott2 };
            Adatbazis.DB.vallalat.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            jogviszony.SZAMFEJT.Add(szamfejtes);
            // This second employment has the other type and no payroll, which is why the Egyeb
            // query for period 3 is empty.
            szemely.JOGVISZONY.Add(new JOGVISZONY { FoglalkozasJellege = Allando.FoglalkoztatasJellege.Egyeb5 });
            Adatbazis.DB.SaveDB();

            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            SZAMFEJT visszaolvasott = Adatbazis.DB.AktualisSzamfejtesekSzemely(szemely.SZEMELYAZ, 1, 12).Single();
            Assert.True(szemely.SZEMELYAZ > 0);
            Assert.Equal(szemely.SZEMELYAZ, visszaolvasott.JOGVISZONY.SZEMELYAZ);
            Assert.Equal("Kiss", visszaolvasott.JOGVISZONY.SZEMELY.VEZNEV);
            // Same, not Equal: after the reset, the loaded person's company is the very object
            // held in Adatbazis.DB.vallalat.
            Assert.Same(Adatbazis.DB.vallalat, visszaolvasott.JOGVISZONY.SZEMELY.VALLAL);
            // The only payroll is for period 3, so a range from 4 to 12 finds nothing.
            Assert.Empty(Adatbazis.DB.AktualisSzamfejtesek(4, 12));
            Assert.Single(Adatbazis.DB.Szamfejtesek(Szamfejtes.Tipus.Alkalmazott, 3, 3));
            Assert.Empty(Adatbazis.DB.Szamfejtesek(Szamfejtes.Tipus.Egyeb, 3, 3));
            // januárban még nem élt az alkalmazotti jogviszony
            Assert.Equal(jogviszony.JOGAZON, Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Alkalmazott, true, 3, 3).Single().JOGAZON);
            Assert.Empty(Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Alkalmazott, true, 1, 1));
        }

        [Fact]
        public void VisszagorgetettTranzakcioUtanNemMaradSemmi()
        {
            UjAdatbazis();
            // The save runs inside a transaction opened on the context's own connection, so the
            // rollback also undoes the inserted person.
            using (var tranzakcio = Adatbazis.DB.DbForintBer.Connection.BeginTransaction())
            {
                Adatbazis.DB.vallalat.SZEMELY.Add(new SZEMELY { VEZNEV = "Nagy" });
                Adatbazis.DB.SaveDB();
                tranzakcio.Rollback();
            }
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            Assert.Empty(Adatbazis.DB.DbForintBer.SZEMELY);
        }

        [Fact]
        public void CegTorleseANaptarral()
        {
            UjAdatbazis();
            var db = Adatbazis.DB.DbForintBer;
            VALLAL ceg = new VALLAL { VAzon = "0001", VNEV = "Másik Bt.", MODDATE = DateTime.Now };
            db.AddToVALLAL(ceg);
            // Copies the sample company's 12 calendar rows with VAzon replaced by the new
            // company's, which the count after saving confirms.
            Adatbazis.DB.SorokKlonozasa(db.NAPTAR.Where(n => n.VAzon == Adatbazis.DB.PeldaCegVAzon), ceg.VAzon, "VAzon");
            SZEMELY szemely = new SZEMELY { VEZNEV = "Tóth" };
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(new JOGVISZONY());
            Adatbazis.DB.SaveDB();
            Assert.Equal(12, ceg.NAPTAR.Count);

            Adatbazis.DB.CegTorleseAlap(ceg);
            // The deletions made by CegTorleseAlap are written with SaveChanges called directly on
            // the context.
            db.SaveChanges();
            Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForintBer, true);
            db = Adatbazis.DB.DbForintBer;
            Assert.Empty(db.VALLAL.Where(v => v.VAzon == "0001"));
            Assert.Empty(db.NAPTAR.Where(n => n.VAzon == "0001"));
            Assert.Empty(db.JOGVISZONY);
            // The sample company's 12 calendar rows remain; only the deleted company's rows and
            // its employment are gone.
            Assert.Equal(12, db.NAPTAR.Count());
        }
    }
}
