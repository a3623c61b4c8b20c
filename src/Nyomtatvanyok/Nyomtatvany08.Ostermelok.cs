/*
 * Turns each taken-over agricultural producer into its own 08M form. The producer is matched to a
 * company person by tax ID and counted on the company sheet. It then gets a header, personal data
 * and the sheet 07 amount, and those fields are poured into the form. Matched producers leave
 * AtvettMgOstermelok; unmatched ones get an error and stay in it.
 */
using System.Linq;
using ClassExtensions;

namespace Ber
{
    partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>Forintra kerekítés (a Lap08M_07 minősítés nélküli hívásaihoz).</summary>
        private static decimal Kerekit(decimal? ertek)
        {
            return ertek.Kerekit();
        }

        /// <summary>
        /// Az átvett mg. őstermelők közül azok, akik a bevallás dolgozóinak számfejtéseibe nem kerültek be (más, itt nem
        /// számfejtett jogviszonyuk van): a cég személyei közül adóazonosító szerint, mindegyikükre külön 08M a 07-es lappal.
        /// </summary>
        private void MgOstermelokEgyebJogviszonyainakAtvetele(NyomtatvanyElemDictionary ceges)
        {
            // Loops over a copy because matched producers are removed from AtvettMgOstermelok
            // inside the loop; a null list gives no iterations.
            foreach (MgOStermelokAtvetele.Ostermelo ostermelo in (AtvettMgOstermelok ?? new System.Collections.Generic.List<MgOStermelokAtvetele.Ostermelo>()).ToList())
            {
                // Only the first person with a matching tax ID is used.
                SZEMELY szemely = vallalat.SZEMELY.FirstOrDefault(s => s.ADOAZON == ostermelo.Adoazonosito);
                if (szemely == null)
                {
                    hibaLista.Add("Az átvett mg. őstermelő (" + ostermelo.Adoazonosito + ") nem szerepel a cég személyei között!");
                    continue;
                }

                aktualisSzemely = szemely;
                ceges["maganszemelyek_szama"].ValueD++;
                nyomtatvany ny08M = new nyomtatvany();
                // Listed before it is filled; the list holds the same object, so fields added
                // later still reach the saved file.
                nyomtatvanyLista.Add(ny08M);
                FejlecKitoltes08M(ny08M, false);

                NyomtatvanyElemDictionary szem = new NyomtatvanyElemDictionary(Segedeszkoz.SzamfDatumEv + "08M", this);
                szem["kezdo_datum"].Value = datumforma(KezdoDatum);
                szem["veg_datum"].Value = datumforma(VegDatum);
                szem["adoszam"].Value = vallalat.ADOSZAM;
                szem["szemely_adoazon_jel"].Value = szemely.ADOAZON;
                szem["csaladi_titulus"].Value = szemely.TITULUS;
                szem["csaladi_vnev"].Value = szemely.VEZNEV;
                szem["csaladi_knev"].Value = szemely.UTONEV;
                szem["mg_adoszama"].Value = ostermelo.Adoszam;
                szem["NEBIH_tev_azon"].Value = NEBIHAzonKonvertal(ostermelo.NEBIHTevekenysegAzon);
                szem["csaladi_gazd_nyszam"].Value = OStermeloNyilvSzamKonvertal(ostermelo.CsaladiGazdNyilvSzama);
                szem["felir"].Value = ostermelo.FELIRszam;

                MLapFejlec("07", null, szem);
                szem["ostermeloi_tev_kif_osszeg"].ValueD_Ures = ostermelo.Osszeg;
                // The withholding-reason code is set only when the amount reads back non-zero, so
                // a zero Osszeg leaves it blank.
                if (szem["ostermeloi_tev_kif_osszeg"].ValueD != 0m)
                    szem["ostermelo_adoeloleg_levon_elmarad_ok1"].Value = "1";

                NyomtatvanybaFeltolt(ref ny08M, ref szem, szemely);
                AtvettMgOstermelok.Remove(ostermelo);
            }
        }
    }
}
