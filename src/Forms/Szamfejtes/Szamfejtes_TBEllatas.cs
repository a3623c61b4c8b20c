/*
 * Edits the payroll's SZTBEL rows in a grid, with the benefit code taken from the TBELLATAS master
 * list. When the code changes, Szamfejtes.MasolTBEll2Szamf fills the row from the master record.
 * The amount and the year-month are written on every save, and a blank year-month becomes the
 * current period.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// A TB-kifizetőhely által a számfejtésben fizetett TB ellátások (SZTBEL: táppénz, CSED, GYED …): ellátás, összeg, az érintett év-hó.
    /// Az ellátás jellemzőit (SZJA, nyugdíjjárulék, bevallási kód, kapcsolódó távollét) a törzsből veszi.
    /// </summary>
    public class Szamfejtes_TBEllatas : SzamfejtesSorokForm<SZTBEL>
    {
        public Szamfejtes_TBEllatas(Szamfejtes szamfejtes, bool csakMegtekintes)
            : base(szamfejtes, csakMegtekintes, "TB ellátások", new Size(640, 340)) { }

        protected override void Oszlopok()
        {
            KodOszlop("Ellatas", "Ellátás", 320, Adatbazis.DB.DbForintBer.TBELLATAS.OrderBy(t => t.ELLAZON).ToList().Select(t => new ListBoxDataSource(t.ELLAZON.ToString(), t.ELLNEV)));
            SzovegOszlop("Osszeg", "Összeg", 110);
            SzovegOszlop("Evho", "Év-hó (ééhh)", 100, false, false);
        }

        protected override IEnumerable<SZTBEL> Sorok()
        {
            return szamfejtes.szDB.SZTBEL.OrderBy(t => t.ID).ToList();
        }

        protected override void SorKiirasa(DataGridViewRow sor, SZTBEL t)
        {
            sor.Cells["Ellatas"].Value = t.ELLAZON.ToString();
            sor.Cells["Osszeg"].Value = SzamSzoveg(t.ELLATAS);
            sor.Cells["Evho"].Value = t.EVHO;
        }

        // az aktuális hónap ééhh alakban
        private string AktualisEvho()
        {
            // Takes the last two characters of Globalis.szamfejtesiEv and appends IDOSZAK padded
            // to two digits, so period 3 ends in "03".
            return Globalis.szamfejtesiEv.Substring(Globalis.szamfejtesiEv.Length - 2) + szamfejtes.szDB.IDOSZAK.ToString("00");
        }

        protected override string SorHiba(DataGridViewRow sor, List<DataGridViewRow> minden)
        {
            if (!IsmertKod(sor)) return "Válassza ki az ellátást!";
            if (Szam(sor, "Osszeg") == null) return "Adja meg az összeget!";
            string evho = Convert.ToString(sor.Cells["Evho"].Value).Trim();
            int ho;
            // A blank value is allowed. Otherwise the value must be four characters whose last two
            // parse as 1 to 12, so a month part of 13 fails. The digit check also rejects a sign:
            // a month part of "+3" parses as 3 with int.TryParse but is not all digits.
            if (evho != "" && (evho.Length != 4 || !int.TryParse(evho.Substring(2), out ho) || ho < 1 || ho > 12 || !evho.All(char.IsDigit)))
                return "Az év-hó ééhh alakú legyen (pl. " + AktualisEvho() + ")!";
            return "";
        }

        protected override SZTBEL UjAdat()
        {
            SZTBEL uj = new SZTBEL();
            szamfejtes.szDB.SZTBEL.Add(uj);
            return uj;
        }

        protected override void SorBeirasa(DataGridViewRow sor, SZTBEL t)
        {
            int azon = int.Parse(Kod(sor, "Ellatas"));
            // Master data is copied only when the code changes, so a row keeps what it received
            // earlier. The code has already been checked against the list built from this table.
            if (t.ELLAZON != azon)
            {
                TBELLATAS torzs = Adatbazis.DB.DbForintBer.TBELLATAS.First(e => e.ELLAZON == azon);
                Szamfejtes.MasolTBEll2Szamf(torzs, ref t);
            }
            t.ELLATAS = Szam(sor, "Osszeg").Value;
            string evho = Convert.ToString(sor.Cells["Evho"].Value).Trim();
            t.EVHO = evho == "" ? AktualisEvho() : evho;
            t.MODDATE = DateTime.Now;
            t.MODNEV = Globalis.Felhasznalo.Nev;
        }
    }
}
