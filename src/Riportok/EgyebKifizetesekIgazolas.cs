/*
 * Assembles the data for the other-payments certificate report of one employment record. The
 * constructor only stores the record id and fixes the report definition and dataset names; no data
 * is read until AdatForras is called. AdatForras returns two sources: a one-row general set with
 * company and person fields, and a list of label/value rows. The rows are built from the current,
 * non-HOKOZI payroll runs in a fixed order: grouped extra items, the consolidated tax base and its
 * allowances, non-consolidated tax, contribution bases and amounts, and the dividend total. Blank
 * rows separate these blocks, and the list order is the row order handed to the report.
 */
using System.Collections.Generic;
using System.Linq;
using static Ber.Adatbazis;
using Microsoft.Reporting.WinForms;
using ClassExtensions;

namespace Ber
{
    public class EgyebKifizetesekIgazolas : RiportAlap
    {
        /// <summary>
        /// Id of the employment record the report is built for; AdatForras uses it to look the
        /// record up.
        /// </summary>
        private int JogAzon;

        public string Cegnev { get; set; }

        public string CegCim { get; set; }

        public string Adoszam { get; set; }

        public string SzemelyNev { get; set; }

        public string Adoazonosito { get; set; }

        public string Cim { get; set; }

        public string TAJ { get; set; }

        public string Kelt { get; set; }

        public string Datum { get; set; }

        public EgyebKifizetesekIgazolas(int jogAzon)
        {
            this.JogAzon = jogAzon;
            // The report definition and the general dataset name are fixed here, and the second
            // source gets its name in AdatForras.
            this.DefinicioNev = "EgyebKifizetesekIgazolas.rdlc";
            this.AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            DB.AlaptablakSzamfejtesekFrissitese(false);
            ReportDataSource Ad_altalanos = new ReportDataSource();
            Ad_altalanos.Name = AdatForrasNev;

            // Read straight from the DbForintBer context, taking the first record whose JOGAZON
            // matches.
            JOGVISZONY Sz = DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => j.JOGAZON == JogAzon);

            var list = new List<object>();
            // Kelt gets the trailing ", " only when the company place is not empty, so "Szeged"
            // becomes "Szeged, " and an empty place yields "" with no stray comma. The list always
            // holds exactly one row.
            list.Add(new{Cegnev = DB.vallalat.VNEV, CegCim = Segedeszkoz.TeljesCim(DB.vallalat), Adoszam = Segedeszkoz.AdoszamFormazasa(DB.vallalat.ADOSZAM), SzemelyNev = Segedeszkoz.TeljesNev(Sz.SZEMELY, Segedeszkoz.NevTipus.Mostani), Adoazonosito = Sz.SZEMELY.ADOAZON, Cim = Segedeszkoz.TeljesCim(Sz.SZEMELY), TAJ = Segedeszkoz.TAJFormazas(Sz.SZEMELY.TAJ), Kelt = (DB.vallalat.HELYSEG != "") ? DB.vallalat.HELYSEG + ", " : "", Datum = Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true) });
            Ad_altalanos.Value = list;             
            
            ReportDataSource Ad_egyebReszletek = new ReportDataSource();
            Ad_egyebReszletek.Name = "EgyebReszletek";
            List<EgyebReszletek> egyebReszletek = new List<EgyebReszletek>();
            EgyebReszletek er;

            // Only runs with AKTUALIS set and HOKOZI clear are kept. This list is reused by the
            // later sums.
            var szamfejtesek = Sz.SZAMFEJT.Where(sz => sz.AKTUALIS && !sz.HOKOZI).ToList();
            // Gathers the extra items of every kept run and groups them by their EGYEBJUT, then
            // sorts the groups by name. Each item contributes its manual value when one is set,
            // else the computed one. For example, items of 10000 and of 11000 with a manual 12000
            // sum to 22000. The tax base is summed the same way.
            var jutalomCsoportok = szamfejtesek.SelectMany(o => o.SZEJUT).GroupBy(szej => szej.EGYEBJUT, (EGYEBJUT, sz) => new { Key = EGYEBJUT, Osszeg = sz.Sum(szej => (szej.KeziOsszeg ?? szej.OSSZEG)), Adoalap = sz.Sum(szej => (szej.KeziAdoAlap ?? szej.AdoAlap)) }).OrderBy(s => s.Key.EGYEBNEV);

            foreach (var jutalom in jutalomCsoportok)
            {
                er = new EgyebReszletek();
                er.Megnvezes = jutalom.Key.EGYEBNEV;
                er.Ertek = jutalom.Osszeg;
                egyebReszletek.Add(er);
                // The "ebből adóalap" sub-row is added only when LevonhatoEUR is non-zero, with
                // null treated as zero.
                if ((jutalom.Key.LevonhatoEUR ?? 0) != 0)
                {
                    er = new EgyebReszletek();
                    er.Megnvezes = "- ebből adóalap";
                    er.Ertek = jutalom.Adoalap;
                    egyebReszletek.Add(er);
                }
            }
            // üres sor
            er = new EgyebReszletek();
            // A default row has a null label and a zero value, and the report receives it as a
            // blank separator.
            egyebReszletek.Add(er);
            
            //adóerősítés
            List<SZAMFEJT> szamfejt = Sz.SZAMFEJT.Where(sz => sz.AKTUALIS && !sz.HOKOZI).ToList();
            // Keeps the Osszevon1 items, groups them by their owning run and takes the first item
            // of each group. This yields one item per run, so a run's totals are counted once even
            // if several of its items qualify.
            var osszevonSzjaBazis = szamfejt.SelectMany(o => o.SZEJUT).Where(s => s.EGYEBJUT.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).GroupBy(s => s.SZAMFEJT).Select(g => g.First()).ToList();
            // Adds the five allowances back onto SZJAAlap to give the base before allowances. For
            // example, SZJAAlap 300000 plus a 50000 personal allowance gives 350000. The nullable
            // cast makes the sum over an empty set null, which becomes 0.
            decimal osszevonSzjaBazisOssz = osszevonSzjaBazis.Sum(s => (decimal?)(s.SZAMFEJT.SZJAAlap + s.SZAMFEJT.Anya4GyermekSZJAKedvOsszeg + s.SZAMFEJT.FiatalKedvezmenySZJAKedvOsszeg + s.SZAMFEJT.SzemelyiKedvErteke + s.SZAMFEJT.HazasKedvezmenyErteke + s.SZAMFEJT.EltartottKedvezmenyErteke)) ?? 0; //Összevonandó SZJA bázis kedvezmény nélkül
            decimal Anya4GyerekKedv = osszevonSzjaBazis.Sum(s => (decimal?)s.SZAMFEJT.Anya4GyermekSZJAKedvOsszeg) ?? 0;
            decimal fiatalKedv = osszevonSzjaBazis.Sum(s => (decimal?)s.SZAMFEJT.FiatalKedvezmenySZJAKedvOsszeg) ?? 0;
            decimal EltartottKedvErteke = osszevonSzjaBazis.Sum(s => (decimal?)s.SZAMFEJT.EltartottKedvezmenyErteke) ?? 0;
            decimal HazasKedvErteke = osszevonSzjaBazis.Sum(s => (decimal?)s.SZAMFEJT.HazasKedvezmenyErteke) ?? 0;
            decimal SzemelyiKedvErteke = osszevonSzjaBazis.Sum(s => (decimal?)s.SZAMFEJT.SzemelyiKedvErteke) ?? 0;
            #region adózáshoz kapcsolódó infók
            EgyebReszletek irSor = new EgyebReszletek();
            irSor.Megnvezes = "Összevonandó SZJA-alap (kedvezmények nélkül)";
            irSor.Ertek = osszevonSzjaBazisOssz;
            
            // This row is shown only when at least one allowance is positive. Otherwise it is
            // omitted, and only the after-allowance row further down appears.
            if ((SzemelyiKedvErteke > 0) || (HazasKedvErteke > 0) || (EltartottKedvErteke > 0) || (Anya4GyerekKedv > 0) || (fiatalKedv > 0)) { egyebReszletek.Add(irSor); }

            if (Anya4GyerekKedv > 0)
            {
                er = new EgyebReszletek();
                er.Megnvezes = "- Négy vagy több gyermeket nevelő anyák kedvezménye"; ;
                er.Ertek = Anya4GyerekKedv;
                egyebReszletek.Add(er);
            }
            if (fiatalKedv > 0)
            {
                er = new EgyebReszletek();
                er.Megnvezes = "- 25 év alatti fiatalok kedvezménye"; ;
                er.Ertek = fiatalKedv;
                egyebReszletek.Add(er);
            }
            if (EltartottKedvErteke > 0)
            {
                er = new EgyebReszletek();
                er.Megnvezes = "- Családi kedvezmény"; ;
                er.Ertek = EltartottKedvErteke;
                egyebReszletek.Add(er);
            }
            if (HazasKedvErteke > 0)
            {
                er = new EgyebReszletek();
                er.Megnvezes = "- Első házasok kedvezménye";
                er.Ertek = HazasKedvErteke;
                egyebReszletek.Add(er);
            }

            if (SzemelyiKedvErteke > 0)
            {
            er = new EgyebReszletek();
                er.Megnvezes = "- Személyi kedvezmény";
                er.Ertek = SzemelyiKedvErteke;
                egyebReszletek.Add(er);
            }
            // Sums SZJAAlap over the same one-per-run set as the base above, giving the base after
            // allowances.
            decimal osszevonSzjaBazisOssz2 = osszevonSzjaBazis.Sum(s => (decimal?)s.SZAMFEJT.SZJAAlap) ?? 0; //Összevonandó SZJA bázis kedvezmény után
            er = new EgyebReszletek();
            er.Megnvezes = "Összevonandó SZJA-alap";
            er.Ertek = osszevonSzjaBazisOssz2;
            egyebReszletek.Add(er);
            er = new EgyebReszletek();
            er.Megnvezes = "Összes levont SZJA-előleg";
            // Unlike the base rows, the SZJA advance is summed over every kept run, not only the
            // runs with an Osszevon1 item.
            er.Ertek = szamfejtesek.Sum(s => (decimal?)s.SZJAMerteke) ?? 0;
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            egyebReszletek.Add(er);

            // nem összevonás alá eső SZJA bázis
            decimal nemOsszevonSzjaBazisOssz = szamfejtesek.SelectMany(o => o.SZEJUT).Where(s => s.EGYEBJUT.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2).GroupBy(s => s.SZAMFEJT).Select(g => g.First()).Sum(s => (decimal?)(s.SZAMFEJT.NemOsszevonandoSZJA_ + s.SZAMFEJT.SZJALenemvonhatoOsszeg)) ?? 0;
            // The total above takes each run that has a NemOsszevon2 item once and adds its
            // NemOsszevonandoSZJA_ and SZJALenemvonhatoOsszeg.
            er = new EgyebReszletek();
            er.Megnvezes = "Nem összevonandó SZJA";
            er.Ertek = nemOsszevonSzjaBazisOssz;
            egyebReszletek.Add(er);
            // Sums only the NemOsszevonandoSZJA_ part of the same runs, so this row is a portion
            // of the previous one.
            decimal tenylegesenLevontAdo = szamfejtesek.SelectMany(o => o.SZEJUT).Where(s => s.EGYEBJUT.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2).GroupBy(s => s.SZAMFEJT).Select(g => g.First()).Sum(s => (decimal?)s.SZAMFEJT.NemOsszevonandoSZJA_) ?? 0;
            er = new EgyebReszletek();
            er.Megnvezes = "-ebből ténylegesen levont adó";
            er.Ertek = tenylegesenLevontAdo;
            egyebReszletek.Add(er);
            decimal NemOsszevSzjaOsztAdoja = szamfejtesek.SelectMany(o => o.SZEJUT).Where(s => s.EGYEBJUT.SzamitasiMod == Allando.EgyebjutSzamitasiMod.NemOsszevon2).GroupBy(s => s.SZAMFEJT).Select(g => g.First()).Sum(s => (decimal?)s.SZAMFEJT.EgyebOsztalekElolegAdoja) ?? 0;
            
            // The dividend-advance tax row appears for any non-zero sum, negative values included.
            if (NemOsszevSzjaOsztAdoja != 0)
            {
                er = new EgyebReszletek();
                er.Megnvezes = "-ebből osztalékká vált osztalékelőleg adója";
                er.Ertek = NemOsszevSzjaOsztAdoja;
                egyebReszletek.Add(er);
            }
            #endregion
            
            #region tb járulékhoz kapcsolódó
            er = new EgyebReszletek();
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            er.Megnvezes = "Nyugdíjjárulék alap";
            // Each contribution row sums its field over all kept runs, with no filter by item
            // kind.
            er.Ertek = szamfejtesek.Sum(s => (decimal?)s.NyugdijJarulekAlap) ?? 0;
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            er.Megnvezes = "Nyugdíjjárulék";
            er.Ertek = szamfejtesek.Sum(s => (decimal?)s.NyugdijjJarulekOsszeg) ?? 0;
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            er.Megnvezes = "Egészségbiztosítási járulék alap";
            er.Ertek = szamfejtesek.Sum(s => (decimal?)s.PenzbeliEgeszsegBiztJarulekAlap) ?? 0;
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            er.Megnvezes = "Egészségbiztosítási járulék";
            // The health contribution amount adds both the monetary and the in-kind parts, while
            // the base row above holds only the monetary base.
            er.Ertek = szamfejtesek.Sum(s => (decimal?)(s.PenzbeliEgeszsegBiztJarulekOsszeg + s.TermEgeszsegBiztJarulekOsszeg)) ?? 0;
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            er.Megnvezes = "Tb-járulék alap";
            er.Ertek = szamfejtesek.Sum(s => (decimal?)s.TbJarulekAlap) ?? 0;
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            er.Megnvezes = "Tb-járulék összeg";
            er.Ertek = szamfejtesek.Sum(s => (decimal?)s.TbJarulekOsszeg) ?? 0;
            egyebReszletek.Add(er);

            er = new EgyebReszletek();
            er.Megnvezes = "Szociális hozzájárulási adó (magánszemélyt terhelő)";
            er.Ertek = szamfejtesek.Sum(s => (decimal?)s.SzochjMaganszemelyOsszeg) ?? 0;
            egyebReszletek.Add(er);
            
            er = new EgyebReszletek();
            egyebReszletek.Add(er);

            // This is a header row with a label and a zero value.
            er = new EgyebReszletek();
            er.Megnvezes = "Osztalék kifizetés éve szerint";
            egyebReszletek.Add(er);
            // Sums the dividend-type items of all kept runs, using the manual amount when one is
            // set.
            var osztalekOssz = szamfejtesek.SelectMany(o => o.SZEJUT).Where(s => s.OsztalekTipus).Sum(s => (decimal?)(s.KeziOsszeg ?? s.OSSZEG)) ?? 0;

            er = new EgyebReszletek();
            // The label is the payroll year followed by ". évre".
            er.Megnvezes = Globalis.szamfejtesiEv + ". évre";
            er.Ertek = osztalekOssz;
            egyebReszletek.Add(er);
            #endregion

            Ad_egyebReszletek.Value = egyebReszletek; 

            // The second source is named "EgyebReszletek" in AdatForras, so the report definition
            // must use the same dataset names.
            return new List<ReportDataSource>() { Ad_altalanos, Ad_egyebReszletek };
        }

        /// <summary>
        /// One label/value row of the details table. Its default value serves as an empty spacer
        /// row.
        /// </summary>
        public struct EgyebReszletek
        {
            public string Megnvezes { get; set; }

            public decimal Ertek { get; set; }
        }
    }
}
