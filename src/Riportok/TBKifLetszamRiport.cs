/*
 * Builds the single data source for the TB payer-office headcount report from the payroll records
 * of the current month. The constructor names the report definition, the data source and the
 * output file; AdatForras then refreshes the base payroll tables, loads the month's records and
 * counts distinct persons in two columns, one for employee-type records and one for partnership
 * entrepreneurs. It returns three rows: the total headcount, those paying cash health-insurance
 * contribution, and those entitled only to accident sick pay.
 */
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    public class TBKifLetszamRiport : RiportAlap
    {


        public string JogviszonyKod
        {
            get;
            set;
        }
        public decimal AlkalmazottFo
        {
            get;
            set;
        }
        public decimal VallakozoFo
        {
            get;
            set;
        }

        /// <summary>
        /// The data source name set here is the one AdatForras gives to the ReportDataSource it
        /// builds, so the two must match.
        /// </summary>
        public TBKifLetszamRiport()
        {
            DefinicioNev = "TBKifLetszamReport.rdlc";
            AdatForrasNev = "DataSet";
            FileNev = Segedeszkoz.CegDatumosString("TB kifizetohelyi elszamolas letszam");
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese();
            ReportDataSource AFR;
            AFR = new ReportDataSource();

            AFR.Name = AdatForrasNev;
            List<object> Adat = new List<object>();
            // The current month is passed as both bounds, so only that month's records are loaded.
            List<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek((short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt).ToList();
            // Employee, apprentice, public-works and outworker records always count; "other"
            // records count only when they have a positive pension or TB contribution base.
            var aktraSzamfejtes = szamfejtesek.Where(sz => sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 ||
                                                      sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 ||
                                                      sz.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 ||
                                                      sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7 ||
                                                      (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 &&
                                                      (sz.NyugdijJarulekAlap > 0 || sz.TbJarulekAlap > 0)));

            // Counting goes through JOGVISZONY to SZEMELY and applies Distinct, so a person with
            // several records or legal relationships is counted once.
            int Fo = aktraSzamfejtes.Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();


            // The second column keeps only self-employed records whose person's enterprise type is
            // Tarsas1.
            var QVallSzfr = szamfejtesek.Where(sz => sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 &&
                sz.JOGVISZONY.SZEMELY.VALLAL.VTIPUS == Allando.VallalkozasTipusa.Tarsas1);
            int VallFo = QVallSzfr.Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            Adat.Add(new bc<string, int, int>("5. A kifizetőhely létszáma összesen", Fo, VallFo));

            // Persons with the exempt foreign employment mode and pensioners are counted
            // separately in each column so that row 6 can subtract them.
            int megbfo = aktraSzamfejtes.Where(sz => sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            int megbVallFo = QVallSzfr.Where(sz => sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            int nyugfo = aktraSzamfejtes.Where(sz => sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            int nyugVallFo = QVallSzfr.Where(sz => sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            // Worked example: 10 persons in total, 2 exempt foreign and 3 pensioners give 10 - 2 -
            // 3 = 5 on row 6, and row 7 shows the 3 pensioners.
            Adat.Add(new bc<string, int, int>("6. Ebből: - pénzbeli egészségbiztosítási járulékot fizetők", Fo - megbfo - nyugfo, VallFo - megbVallFo  - nyugVallFo));
            Adat.Add(new bc<string, int, int>("7.            – csak baleseti táppénzre jogosultak", nyugfo, nyugVallFo));

            AFR.Value = Adat;

            return new List<ReportDataSource>(new[] { AFR });
        }

    }
}
