/*
 * Counts the regular, current payroll calculations per company over a month range, split into four
 * calculation types. AdatForras groups SZAMFEJT records by company id and employment code and
 * keeps only the companies in the list passed in. It then sets the type column of each count and
 * merges the rows per company into one summed row. IdoszakFejlecbe builds the period text for the
 * header from the same month range and Globalis.szamfejtesiEv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using static Ber.Allando;
using ClassExtensions;

namespace Ber
{
    public class TobbcegesSzamfejtettLetszamRiport : RiportAlap
    {
        /// <summary>
        /// One summed row per company. Osszesen counts every calculation, including codes that map
        /// to none of the four type columns.
        /// </summary>
        public struct SzamfejtettRiportSor
        {
            public string VAzon { get; set; }
            public string Cegnev { get; set; }
            public int Vallakozo { get; set; }
            public int Alkalmazott { get; set; }
            public int Egyeb { get; set; }
            public int Egyszerusitett { get; set; }
            public int Osszesen { get; set; }
        }

        /// <summary>
        /// The -1 values are replaced by the constructor before any query runs.
        /// </summary>
        int TolHonap = -1;
        int IgHonap = -1;

        /// <summary>
        /// Company ids to include. They are compared with the raw GyorsVAzon, before display
        /// formatting.
        /// </summary>
        List<string> KodLista;

        public TobbcegesSzamfejtettLetszamRiport(List<string> kodLista, int tolHonap, int igHonap)
        {
            TolHonap = tolHonap;
            IgHonap = igHonap;
            KodLista = kodLista;

            DefinicioNev = "TobbcegesSzamfejtettLetszamReport.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            ReportDataSource Forras = new ReportDataSource();
            Forras.Name = AdatForrasNev;

            // Only records with HOKOZI false and AKTUALIS true and IDOSZAK inside the inclusive
            // month range count. Grouping by company and code gives one count per pair.
            var szamfejtesAdatok = from g in Adatbazis.DB.DbForintBer.SZAMFEJT
                                where g.HOKOZI == false && g.AKTUALIS == true && 
                                                g.IDOSZAK >= TolHonap && g.IDOSZAK <= IgHonap
                                group g by new {g.GyorsVAzon, g.FOGJEL} into g
                                select new 
                                        {VAzon = g.Key.GyorsVAzon, FogJel = g.Key.FOGJEL, Darab = g.Count()};

            // All companies are loaded once, so the name lookup in the loop runs in memory. First
            // throws if a counted id has no matching company.
            List<VALLAL> vallalatok = Adatbazis.DB.DbForintBer.VALLAL.ToList();

            List<SzamfejtettRiportSor> adatok = new List<SzamfejtettRiportSor>();

            foreach (var a in szamfejtesAdatok)
            {
                // The company filter is applied here in memory, so groups of every company are
                // fetched first.
                if(KodLista.Contains(a.VAzon))
                {
                    SzamfejtettRiportSor sor = new SzamfejtettRiportSor();
                    sor.VAzon = Segedeszkoz.VAzonMegjelenitFormara(a.VAzon);
                    sor.Cegnev = vallalatok.First(v => v.VAzon == a.VAzon).VNEV;

                    // Only the column whose type matches receives the count. A code that maps to
                    // none of the four fills only Osszesen.
                    if (Szamfejtes.TipusJellegbol(a.FogJel) == Szamfejtes.Tipus.Alkalmazott)
                        sor.Alkalmazott = a.Darab;
                    else if (Szamfejtes.TipusJellegbol(a.FogJel) == Szamfejtes.Tipus.Vallalkozo)
                        sor.Vallakozo = a.Darab;
                    else if (Szamfejtes.TipusJellegbol(a.FogJel) == Szamfejtes.Tipus.Egyeb)
                        sor.Egyeb = a.Darab;
                    else if (Szamfejtes.TipusJellegbol(a.FogJel) == Szamfejtes.Tipus.Egyszerusitett)
                        sor.Egyszerusitett = a.Darab;

                    sor.Osszesen = a.Darab;

                    adatok.Add(sor);
                }
            }

            // A company with several codes has several rows up to this point. For example, codes
            // giving Alkalmazott 5 and Vallalkozo 2 merge into one row with 5, 2 and Osszesen 7.
            var adatokOsszesitett = from g in adatok
                                    group g by new { g.VAzon, g.Cegnev } into csoport
                                        select new SzamfejtettRiportSor 
                                        { 
                                            VAzon = csoport.Key.VAzon,
                                            Cegnev = csoport.Key.Cegnev,
                                            Vallakozo = csoport.Sum(g => g.Vallakozo),
                                            Alkalmazott = csoport.Sum(g => g.Alkalmazott),
                                            Egyeb = csoport.Sum(g => g.Egyeb),
                                            Egyszerusitett = csoport.Sum(g => g.Egyszerusitett),
                                            Osszesen = csoport.Sum(g => g.Osszesen)
                                        };

            // Rows are ordered by the formatted id, and the query runs only when the report reads
            // the value.
            Forras.Value = adatokOsszesitett.OrderBy(a => a.VAzon);

            return new List<ReportDataSource>() { Forras };
        }

        /// <summary>
        /// With months 3 to 5 the result is the year followed by ".3-5 hó". With 4 to 4 it is the
        /// year followed by ".4 hó", and months are not zero-padded.
        /// </summary>
        public string IdoszakFejlecbe()
        {
            string mit = "";

            if(TolHonap == IgHonap)
            {
                mit = Globalis.szamfejtesiEv + "." + TolHonap.ToString();
            }
            else
            {
                mit = Globalis.szamfejtesiEv + "." + TolHonap.ToString() + "-" + IgHonap.ToString();
            }

            return mit + " hó";
        }
    }
}
