/*
 * Builds the data rows for a monthly attendance report: one row for every day of the payroll-year
 * month passed in, for each employment relationship that the database's Jogviszonyok(true) query
 * returns. Each row carries the person's current full name, tax ID, the date and weekday, and, on
 * days the relationship is in force, the company calendar's day type. On workdays it also carries
 * the relationship's daily working hours. The arrival, departure and signature columns are left
 * empty for filling in on paper, and the rows go to the RDLC definition as a single data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    /// <summary>
    /// Munkaidő-nyilvántartás (jelenléti ív) az aktuális hónapra: a cég hónapban fennálló jogviszonyainak
    /// minden napja a céges naptár naptípusával és munkanapon a jogviszony munkaidejével, üres érkezés,
    /// távozás és aláírás rovattal; a vállalati keretben, a riportablak eszköztárával nyomtatható, menthető.
    /// </summary>
    public class JelenletiIvForm : ReportForm
    {
        /// <summary>
        /// The report always covers the month held in Globalis.AktualisHonapInt when the form is
        /// constructed, and it is shown inside the company frame titled "JELENLÉTI ÍV".
        /// </summary>
        public JelenletiIvForm() : base(new RiportKeretVallalati("JELENLÉTI ÍV"), new JelenletiIvRiport(Globalis.AktualisHonapInt))
        {
        }

        /// <summary>A jelenléti ív sorai: jogviszonyonként a hónap napjai.</summary>
        public class JelenletiIvRiport : RiportAlap
        {
            /// <summary>
            /// Indexed by (int)DayOfWeek, which starts at Sunday = 0, so the array has to begin
            /// with "vasárnap".
            /// </summary>
            private static readonly string[] Napok = { "vasárnap", "hétfő", "kedd", "szerda", "csütörtök", "péntek", "szombat" };
            private readonly int honap;

            public JelenletiIvRiport(int honap)
            {
                this.honap = honap;
                DefinicioNev = "JelenletiIvReport.rdlc";
                AdatForrasNev = "DataSet";
                // Builds the suggested save file name from the "jelenleti_iv" stem by way of
                // Segedeszkoz.CegDatumosString.
                FileNev = Segedeszkoz.CegDatumosString("jelenleti_iv");
            }

            /// <summary>
            /// Any letter outside M, S, P and U yields an empty day type. This includes the '0'
            /// filler used when the month has no calendar.
            /// </summary>
            private static string NapTipus(char betu)
            {
                switch (betu)
                {
                    case 'M': return "munkanap";
                    case 'S': return "szabadnap";
                    case 'P': return "pihenőnap";
                    case 'U': return "ünnepnap";
                    default: return "";
                }
            }

            /// <summary>
            /// A null or blank value, or any trimmed value shorter than four characters, yields an
            /// empty string. Otherwise Left(2) and Right(2) are joined with a colon.
            /// </summary>
            private static string Ora(string oraPerc)
            {
                oraPerc = (oraPerc ?? "").Trim();
                return oraPerc.Length < 4 ? "" : oraPerc.Left(2) + ":" + oraPerc.Right(2);
            }

            public override List<ReportDataSource> AdatForras()
            {
                VALLAL vallalat = Adatbazis.DB.vallalat;
                // If no company is loaded, or it has no calendar entry for this month, 31 '0'
                // characters stand in. Those map to an empty day type for every day of the month.
                NAPTAR naptar = vallalat == null ? null : vallalat.NAPTAR.FirstOrDefault(n => n.HONAP == honap);
                string naptipusok = naptar == null ? new string('0', 31) : NaptarForm.NaptarStringbe(naptar);
                List<object> sorok = new List<object>();
                // For month 2 of 2024, the first day is 2024-02-01 and the last is 2024-03-01
                // minus one day, which is 2024-02-29. So leap years come out right.
                DateTime elso = new DateTime(Globalis.SzamfejtesiEvInt, honap, 1);
                DateTime utolso = elso.AddMonths(1).AddDays(-1);
                // The rows are sorted by the person's current full name. A person with several
                // relationships gets them in order of entry date.
                List<JOGVISZONY> jogviszonyok = Adatbazis.DB.Jogviszonyok(true).ToList()
                    .OrderBy(j => Segedeszkoz.TeljesNev(j.SZEMELY, Segedeszkoz.NevTipus.Mostani)).ThenBy(j => j.BELEPES).ToList();
                foreach (JOGVISZONY j in jogviszonyok)
                {
                    // An empty start time blanks the whole working-time text. A start time of
                    // "0800" with an empty end time gives "08:00-".
                    string munkaido = Ora(j.NAPKEZD) == "" ? "" : Ora(j.NAPKEZD) + "-" + Ora(j.NAPVEG);
                    for (DateTime nap = elso; nap <= utolso; nap = nap.AddDays(1))
                    {
                        // A null entry or exit date counts as open-ended. Days before entry or
                        // after exit still get a row, but with empty day type and working time.
                        bool fennall = (j.BELEPES == null || j.BELEPES <= nap) && (j.KILEPES == null || j.KILEPES >= nap);
                        // Day 1 maps to index 0 of the calendar string.
                        char tipus = naptipusok[nap.Day - 1];
                        sorok.Add(new
                        {
                            Nev = Segedeszkoz.TeljesNev(j.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                            Adoazonosito = j.SZEMELY.ADOAZON,
                            Datum = nap.ToString("yyyy.MM.dd."),
                            Nap = Napok[(int)nap.DayOfWeek],
                            Naptipus = fennall ? NapTipus(tipus) : "",
                            Munkaido = fennall && tipus == 'M' ? munkaido : "",
                            Erkezes = "",
                            Tavozas = "",
                            Alairas = ""
                        });
                    }
                }
                // The list of anonymous objects is bound under AdatForrasNev ("DataSet"), so the
                // RDLC dataset has to use that name and these property names.
                return new List<ReportDataSource> { new ReportDataSource(AdatForrasNev, sorok) };
            }
        }
    }
}
