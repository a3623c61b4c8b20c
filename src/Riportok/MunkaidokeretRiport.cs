/*
 * Lists the employees in the current month's payroll who have a positive KERETHO and ELTEROMUNK
 * set, sorted by surname and then given name. For each, it reports the working-time frame's period
 * and its total, completed and remaining hours as formatted strings, plus a cost-center text.
 * MunkaidoKeretSzoveg works out the frame dates and gets the hour figures from
 * SzamfejtesAlkalmazott.TulorakSzama. The constructor flag only chooses which of the two report
 * definitions is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public class MunkaidokeretRiport : RiportAlap
    {
        public string SzemelyNev { get; set; }
        public string Adoazonosito { get; set; }
        public string Periodus { get; set; }
        public string OsszesOra { get; set; }
        public string TeljesitettOrak { get; set; }
        public string HatralevoOrak { get; set; }
        public string Koltseghely { get; set; }
        
        public MunkaidokeretRiport(bool koltseghelyenkent)
        {
            if (koltseghelyenkent)
                this.DefinicioNev = "MunkaidokeretReportKolts.rdlc";
            else
                this.DefinicioNev = "MunkaidokeretReport.rdlc";
            this.AdatForrasNev = "DataSet";
            this.FileNev = Segedeszkoz.CegDatumosString("munkaidokeret_orainak_szama");
        }

        public override List<ReportDataSource> AdatForras()
        {

            ReportDataSource REP = new ReportDataSource();
            REP.Name = AdatForrasNev;

            // The query covers only the current month. Rows without a positive frame length, or
            // without ELTEROMUNK true, are excluded.
            var sz_list = Adatbazis.DB.Szamfejtesek(Szamfejtes.Tipus.Alkalmazott, (short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt, false)
                          .Where(sz => sz.KERETHO.HasValue && sz.KERETHO > 0 && sz.ELTEROMUNK == true)
                          .OrderBy(s => s.NevVezeteknev).ThenBy(s => s.NevUtonev);

            var ADAT = new List<object>();
            foreach (SZAMFEJT sor in sz_list)
            {
                string period, osszes, teljesitett, teljesitendo;
                MunkaidoKeretSzoveg(sor, out period, out osszes, out teljesitett, out teljesitendo);
                // Text used when the row has no cost center; otherwise the text is code, dash,
                // name.
                string hol = "nincs költséghely";
                if (sor.KTGHELY != null)
                    hol = sor.KTGHELY.Kod + " - " + sor.KTGHELY.KTGNEV;

                var a = new { SZNEV = Segedeszkoz.TeljesNev(sor)
                            , Adoazonosito = sor.Adoazonosito
                            , PERIODUS = period
                            , OSSZMUNKID = osszes
                            , TELJMUNKID = teljesitett
                            , HATRALEVO = teljesitendo
                            , KOLTSEGHELY = hol
                        };
                ADAT.Add(a);
            }
            REP.Value = ADAT;

            return new List<ReportDataSource>() { REP };
        }



        private void MunkaidoKeretSzoveg(SZAMFEJT sz, out string periodus, out string osszes, out string teljesitett, out string teljesitendo)
        {
            DateTime EvesKezdet, EvesVeg;
            decimal Ossz, CsakTeljes, Eltero;

            // The frame starts at the computed start or, failing that, at the first day of the
            // year. It ends KERETHO months later minus one day, so a three-month frame starting on
            // the first of a month ends on the last day of the second following month.
            EvesKezdet = SzamfejtesAlkalmazott.MunkaidokeretKezdete(sz) ?? Allando.EvElsoNapja;
            EvesVeg = EvesKezdet.AddMonths(sz.KERETHO ?? 0);
            EvesVeg = EvesVeg.AddDays(-1);
            // An exit date inside the frame shortens the frame to end on that date.
            if (sz.Kilepes != null && ((DateTime)sz.Kilepes).In(EvesKezdet, EvesVeg))
                EvesVeg = (DateTime)sz.Kilepes;

            SzamfejtesAlkalmazott.TulorakSzama(EvesKezdet, EvesVeg, out Ossz, out CsakTeljes, out Eltero, false, sz);


            // Produces "year.month-year.month. hó" with two-digit months.
            periodus = EvesKezdet.Year.ToString() + "." + EvesKezdet.Month.ToString("D2") + "-" + EvesVeg.Year.ToString() + "." + EvesVeg.Month.ToString("D2") + ". hó";
            osszes = Ossz.toStringHu(0, 2);
            teljesitett = CsakTeljes.toStringHu(0, 2);
            // Remaining hours are total minus completed, for example 160 minus 120.5 gives 39.5,
            // formatted like the other two.
            teljesitendo = (Ossz - CsakTeljes).toStringHu(0, 2);
        }

    }
}
