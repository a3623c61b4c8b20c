/*
 * Checks how the DOS import form matches incoming wage supplement master records to existing ones,
 * calling its private methods through Hiv on a fresh temporary database.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Ber;
using Ber.Properties;
using ClassExtensions;
using Xunit;

namespace Ber.Tests
{
    public class UgyfelekAtveteleDosbolTests
    {
        private static object Hiv(object form, string nev, params object[] parameterek)
        {
            // Reflection reaches non-public instance methods; exceptions thrown inside arrive
            // wrapped in TargetInvocationException.
            return form.GetType().GetMethod(nev, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, parameterek);
        }

        // az UJTB bérpótléka, amely csak a kódjában tér el egy meglévőtől, a meglévő kódját kapja; az eltérő, szabad kódú
        // új elemként, a saját kódjával kerül a törzsbe; a jogviszonyok ezeket a kódokat kapják (TorzsUjKod)
        [Fact]
        public void TorzsElemEgyeztetese()
        {
            Settings.Default.AdatKonyvtar = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Globalis.AktualisVAzon = "";
            Adatbazis.DB.AdatbazisMegnyitasa();
            POTLEK meglevo = Adatbazis.DB.DbForintBer.POTLEK.First();
            int darab = Adatbazis.DB.DbForintBer.POTLEK.Count();

            UgyfelekAtveteleDosbol2021Form form = new UgyfelekAtveteleDosbol2021Form();
            // This clone differs from the existing supplement only in code and modification date,
            // so it should be matched to it.
            POTLEK azonos = (POTLEK)meglevo.Clone();
            azonos.POTAZON = 990;
            azonos.MODDATE = DateTime.Now.AddDays(-1);
            // A new name makes this clone a different element.
            POTLEK uj = (POTLEK)meglevo.Clone();
            uj.POTAZON = 991;
            uj.POTNEV = "UJTB pótlék";
            Hiv(form, "TorzsEllenorzese", Allando.TorzsTipus.Berpotlek, azonos, Adatbazis.DB.DbForintBer.POTLEK, "bérpótlék");
            Hiv(form, "TorzsEllenorzese", Allando.TorzsTipus.Berpotlek, uj, Adatbazis.DB.DbForintBer.POTLEK, "bérpótlék");

            // The last slot is a by-reference parameter; Invoke copies the resolved code back into
            // the array.
            object[] p = { "990", "bérpótlék", Allando.TorzsTipus.Berpotlek, null };
            Assert.True((bool)Hiv(form, "TorzsUjKod", p));
            Assert.Equal(meglevo.POTAZON, (int?)p[3]);
            p = new object[] { "991", "bérpótlék", Allando.TorzsTipus.Berpotlek, null };
            Assert.True((bool)Hiv(form, "TorzsUjKod", p));
            Assert.Equal(991, (int?)p[3]);
            // Only the renamed supplement was added, so the table grows by exactly one.
            Assert.Equal(darab + 1, Adatbazis.DB.DbForintBer.POTLEK.Count());
            Assert.Equal("UJTB pótlék", Adatbazis.DB.DbForintBer.POTLEK.Single(e => e.POTAZON == 991).POTNEV);
        }
    }
}
