/*
 * Builds the data for an RDLC report that lists, for one company, each employment relationship
 * with at least one of four tax allowances switched on. AdatForras queries the relationships of
 * the company given to the constructor and passes each through the private
 * KellaRiportba(JOGVISZONY) check. Each relationship that passes becomes an EgyebKedvezmenySor
 * whose text fields are filled only for the allowances that apply. The public
 * KellaRiportba(string) reuses the same check, so a caller can learn beforehand whether a company
 * would yield any rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using static Ber.Allando;
using ClassExtensions;

namespace Ber
{
    public class TobbcegesEgyebKedvRiport : RiportAlap
    {
        /// <summary>
        /// Set once by the constructor; its VAzon is the only filter AdatForras applies to the
        /// relationships.
        /// </summary>
        VALLAL vallalat;
        public TobbcegesEgyebKedvRiport(VALLAL Vallalat)
        {
            vallalat = Vallalat;
            // The source built in AdatForras is named with AdatForrasNev, so this pair ties the
            // generated rows to the report definition.
            DefinicioNev = "TobbcegesEgyebKedvReport.rdlc";
            AdatForrasNev = "DataSet";
        }

        /// <summary>
        /// One row per relationship, with every field a preformatted line of text. Fields for
        /// allowances not granted are never assigned and keep the default null.
        /// </summary>
        public struct EgyebKedvezmenySor
        {
            public string Nev { get; set; }
            public string Szemelyi { get; set; }
            public string ElsoHazas1 { get; set; }
            public string ElsoHazas2 { get; set; }
            public string ElsoHazas3 { get; set; }
            public string ElsoHazas4 { get; set; }
            public string Anyak4Gyermek { get; set; }
            public string Fiatalok1 { get; set; }
            public string Fiatalok2 { get; set; }
            public string Fiatalok3 { get; set; }
        }

        public override List<ReportDataSource> AdatForras()
        {
            ReportDataSource Forras = new ReportDataSource();
            Forras.Name = AdatForrasNev;

            // The ordering puts rows in family-name order, then by employment nature, then by
            // employment mode.
            var szemelyek = from j in Adatbazis.DB.DbForintBer.JOGVISZONY
                                where j.SZEMELY.VAzon == vallalat.VAzon
                                orderby j.SZEMELY.VEZNEV, j.FoglalkozasJellege, j.FOGMOD
                                select j;

            // Lookup objects whose KeresSzoveg turns the stored codes into display text for the
            // name line.
            Allando.FoglalkoztatasJellege foglalkozatasjellege = new Allando.FoglalkoztatasJellege();
            Allando.FoglalkoztatasModja foglalkozatasmodja = new Allando.FoglalkoztatasModja();

            List<EgyebKedvezmenySor> lista = new List<EgyebKedvezmenySor>();

            foreach (JOGVISZONY j in szemelyek)
            {
                if (KellaRiportba(j))
                {
                    EgyebKedvezmenySor sor = new EgyebKedvezmenySor();

                    // The heading line joins name, tax id, lower-cased nature and mode, and the
                    // entry date. The exit date is added only when KILEPES is not null.
                    sor.Nev = Segedeszkoz.TeljesNev(j.SZEMELY, Segedeszkoz.NevTipus.Mostani) + " " + j.SZEMELY.ADOAZON + " ("
                            + foglalkozatasjellege.KeresSzoveg(j.FoglalkozasJellege).ToLower() + " - " + foglalkozatasmodja.KeresSzoveg(j.FOGMOD).ToLower() + ")"
                            + " Belépés: " + j.BELEPES.toStringSpecHu() + (j.KILEPES == null ? "" : " Kilépés: " + j.KILEPES.toStringSpecHu());

                    // Comparing with true treats any other value as not granted. The same rule is
                    // used in the private KellaRiportba.
                    if (j.JarSzemelyiKedv == true)
                    {
                        // Both dates go through the same toStringSpecHu(false) and FixHossz(12)
                        // formatting, so the two ends take the same form.
                        sor.Szemelyi = string.Format("Személyi kedvezmény:        {0}-tól  {1}-ig",
                                                    j.SzemelyiKedvKezdete.toStringSpecHu(false).FixHossz(12),
                                                    j.SzemelyiKedvVege.toStringSpecHu(false).FixHossz(12));
                    }

                    if (j.JarHazasKedvezmeny == true)
                    {
                        sor.ElsoHazas1 = "Első házasok kedvezménye";
                        // Left(7) keeps only the first seven characters of each formatted date
                        // before FixHossz(8) is applied.
                        sor.ElsoHazas2 = string.Format(" - Időszak:      {0}-tól {1}-ig",
                                                    j.HazasKedvKezdete.toStringSpecHu(false).Left(7).FixHossz(8),
                                                    j.HazasKedvVege.toStringSpecHu(false).Left(7).FixHossz(8));
                        sor.ElsoHazas3 = string.Format(" - Összeg:     {0} Ft/hó",
                                                    j.HazasKedvMaxOsszeg.toStringHu(10, 0, false));
                        // The spouse's name and tax id come from the person record, not from the
                        // relationship.
                        sor.ElsoHazas4 = string.Format(" - Házastárs: {0} {1} {2}",
                                                    j.SZEMELY.HazasTVezeteknev, j.SZEMELY.HazasTUtonev, j.SZEMELY.HazasTAdoazonosito);
                    }

                    if (j.JarAnya4GyermekKedvezmeny == true)
                    {
                        sor.Anyak4Gyermek = string.Format("Négy vagy több gyermeket nevelő anyák kedvezménye:  {0}-tól {1}-ig",
                                                    j.Anya4GyermekKedvKezdete.toStringSpecHu(false).Left(7).FixHossz(8),
                                                    j.Anya4GyermekKedvVege.toStringSpecHu(false).Left(7).FixHossz(8));
                    }

                    if (j.FiatalKedvezmenyEnged == true)
                    {
                        sor.Fiatalok1 = "25 év alatti fiatalok kedvezménye";
                        sor.Fiatalok2 = string.Format(" - Időszak:      {0}-tól {1}-ig",
                                                    j.FiatalKedvezmenyKezdete.toStringSpecHu(false).Left(7).FixHossz(8),
                                                    j.FiatalKedvezmenyVege.toStringSpecHu(false).Left(7).FixHossz(8));
                        sor.Fiatalok3 = string.Format(" - Összeg:     {0} Ft/hó",
                                                    j.FiatalKedvezmenyMaxOsszeg.toStringHu(10, 0, false));
                    }

                    lista.Add(sor);
                }
            }

            Forras.Value = lista;

            return new List<ReportDataSource>() { Forras };
        }

        /// <summary>
        /// Returns true as soon as one relationship of the given company passes the row check, and
        /// false when the company has none or none pass.
        /// </summary>
        public static bool KellaRiportba(string VAzon)
        {
            bool kell = false;

            var szemelyek = from j in Adatbazis.DB.DbForintBer.JOGVISZONY
                            where j.SZEMELY.VAzon == VAzon
                            select j;

            foreach (var j in szemelyek)
            {
                if (KellaRiportba(j))
                {
                    kell = true;
                    break;
                }
            }

            return kell;
        }

        private static bool KellaRiportba(JOGVISZONY j)
        {
            bool kell = false;

            //azokat hagyjuk ki
            if (j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
                return false;

            // Relationships with the EgyszerusitettFoglalkoztats6 nature have already returned
            // false above. For the rest, any one of the four flags being true is enough.
            if (j.JarSzemelyiKedv == true ||
                j.JarHazasKedvezmeny == true ||
                j.JarAnya4GyermekKedvezmeny == true ||
                j.FiatalKedvezmenyEnged == true)
            {
                kell = true;
            }

            return kell;
        }
    }
}
