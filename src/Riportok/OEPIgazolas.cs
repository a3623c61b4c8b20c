/*
 * Builds the three data sources for the OEPIgazolas.rdlc report for one employment record.
 * AdatForras first assembles a one-row header from company data and the JOGVISZONY matched by the
 * stored id, including a monthly income that can fall back to an estimate from the hourly rate. It
 * then recomputes the regular and non-regular amounts of each month row given to the constructor,
 * using that month's payroll settlements. Finally it collects unpaid absences from stored earlier
 * absences and from the settlements' own absences. The month-row list is held by reference and
 * updated in place, so the caller's list also carries the computed values.
 */
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{

    public class OEPIgazolas : RiportAlap
    {
        /// <summary>
        /// Key of the employment record; it selects the JOGVISZONY for the header, the settlements
        /// for the month rows and the earlier absences.
        /// </summary>
        private int _JogAzon;
        private string _Cegnev;
        private string _CegCim;
        private string _NyilvantartasiSzam;
        private string _TBKifezetohely;
        private string _SzemelyNev;
        private string _TAJ;
        private string _AnyjaNeve;
        private string _SzuletesiHely;
        private string _SzuletesiDatum;
        private string _JogviszonyKezdet;
        private string _JogviszonyVeg;
        private decimal _HaviJovedelem;
        private string _datum;

        private List<JovEllatott> _jovedelemmelEllatottak;

       
        public string Cegnev
        {
            get { return _Cegnev; }
            set { _Cegnev = value; }
        }
        public string CegCim
        {
            get { return _CegCim; }
            set { _CegCim = value; }
        }
       

        public string NyilvantartasiSzam
        {
            get { return _NyilvantartasiSzam; }
            set { _NyilvantartasiSzam = value; }
        }

        public string TBKifezetohely
        {
            get { return _TBKifezetohely; }
            set { _TBKifezetohely = value; }
        }

        public string SzemelyNev
        {
            get { return _SzemelyNev; }
            set { _SzemelyNev = value; }
        }
        public string TAJ
        {
            get { return _TAJ; }
            set { _TAJ = value; }
        }
        public string AnyjaNeve
        {
            get { return _AnyjaNeve; }
            set { _AnyjaNeve = value; }
        }
        public string SzuletesiHely
        {
            get { return _SzuletesiHely; }
            set { _SzuletesiHely = value; }
        }
        public string SzuletesiDatum
        {
            get { return _SzuletesiDatum; }
            set { _SzuletesiDatum = value; }
        }
        public string JogviszonyKezdet
        {
            get { return _JogviszonyKezdet; }
            set { _JogviszonyKezdet = value; }
        }
        public string JogviszonyVeg
        {
            get { return _JogviszonyVeg;  }
            set { _JogviszonyVeg = value; }
        }

        public decimal HaviJovedelem
        {
            get { return _HaviJovedelem; }
            set { _HaviJovedelem = value; }
        }


        public string Datum
        {
            get { return _datum; }
            set { _datum = value; }
        }

        public List<JovEllatott> JovedelemmelEllatott
        {
            get { return _jovedelemmelEllatottak ; }
            set { _jovedelemmelEllatottak = value; }
        }

        /// <summary>
        /// Unpaid absence rows; the constructor starts the list empty, AdatForras fills it from two
        /// sources, and it is then sorted into the JovNemEllatott data source.
        /// </summary>
        List<JovNemEllatott> _JovElNemlatottAdatok;

        public List<JovNemEllatott> JovElNemlatottAdatok
        {
            get { return _JovElNemlatottAdatok; }
            set { _JovElNemlatottAdatok = value; }
        }
        /// <summary>
        /// Expects month rows whose Ho holds a month number as text; RendszMult and NemRendszMult
        /// pass through untouched, while AdatForras overwrites RendszMost, NemRendszMost and
        /// Felmentesi.
        /// </summary>
        public OEPIgazolas(int jogAzon, List<JovEllatott> jovedelemmelEllatott)
        { 
            _JogAzon = jogAzon;
            _jovedelemmelEllatottak = jovedelemmelEllatott;
            _JovElNemlatottAdatok = new List<JovNemEllatott>();
            DefinicioNev = "OEPIgazolas.rdlc";
            AdatForrasNev = "DataSet";
        }

        /// <summary>
        /// A struct, so a row read from the list is a copy, and changes reach the list only when
        /// the copy is stored back.
        /// </summary>
        public struct JovEllatott
        {
            public string Ho { get; set; }
            public decimal RendszMult { get; set; }
            public decimal NemRendszMult { get; set; }
            public decimal RendszMost { get; set; }
            public decimal NemRendszMost { get; set; }
            public string Felmentesi { get; set; }
        }

        public struct JovNemEllatott
        {
            public string DatumTol { get; set; }
            public string DatumIg { get; set; }

            public string Jogcim { get; set; }

            public DateTime DatumTolDatum { get; set; }
            public DateTime DatumIgDatum { get; set; }

            public string JogcimOEP { get; set; }
        }

        public override List<ReportDataSource> AdatForras()
        {

            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese();

            ReportDataSource AdatForrasHozza = new ReportDataSource();
            AdatForrasHozza.Name = AdatForrasNev;
            // If no record matches, the header source gets an empty list, while the month rows and
            // absences are still built.
            JOGVISZONY jogviszony = Adatbazis.DB.Jogviszonyok(false,false).Where(j => j.JOGAZON == _JogAzon).FirstOrDefault();

            List<object> aktAdatok = new List<object>();

            if (jogviszony != null)
            {
                
                DateTime AktualisHonapVege = Segedeszkoz.HonapVege(Globalis.AktualisHonapInt, null);

                // Monthly wage at the end of the current month, with null treated as 0.
                decimal currentOraber = jogviszony.HaviberIdopontban(AktualisHonapVege) ?? 0;
                if (currentOraber == 0)
                {
                    if (jogviszony.KILEPES != null)
                    {
                        currentOraber =  jogviszony.OraberIdopontban(AktualisHonapVege) ?? 0;
                        // A zero wage is replaced only for a record with an exit date: hourly rate
                        // at month end times HETIMIDO/5 times the count
                        // MunkaEsUnnepnapokCegesNaptarbol returns for the exit month, e.g. 2000 ×
                        // (40/5) × 21 = 336000.
                        currentOraber = currentOraber * (jogviszony.HETIMIDO / 5) * SzamfejtesAlkalmazott.MunkaEsUnnepnapokCegesNaptarbol(jogviszony.KILEPES.Value.Month);
                    }
                }
                var oepIgazolasAdatok = new
                {
                    Cegnev = Adatbazis.DB.vallalat.VNEV,
                    CegCim = Segedeszkoz.TeljesCim(Adatbazis.DB.vallalat),
                    NyilvantartasiSzam = Adatbazis.DB.vallalat.TBTORZSSZ,
                    TBKifezetohely = Adatbazis.DB.vallalat.TBKIFHELY == Allando.TBKifizetoHely.NemN ? "NEM" : "IGEN",
                    SzemelyNev = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                    TAJ = Segedeszkoz.TAJFormazas(jogviszony.SZEMELY.TAJ),
                    AnyjaNeve = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Anyja),
                    SzuletesiHely = jogviszony.SZEMELY.SZULHELY,
                    SzuletesiDatum = jogviszony.SZEMELY.SZULIDO.toStringSpecHu(),
                    JogviszonyKezdet = jogviszony.BELEPES.toStringSpecHu(),
                    JogviszonyVeg = jogviszony.KILEPES.toStringSpecHu(),
                    HaviJovedelem = currentOraber,
                    Datum = Globalis.AktualisSzamfejtesiDatum.toStringSpecHu()
                };
                aktAdatok.Add(oepIgazolasAdatok);
            }
            AdatForrasHozza.Value = aktAdatok;

            // Settlements are read once here and filtered per month by IDOSZAK inside the loop.
            List<SZAMFEJT> osszesSzamfejtes = Adatbazis.DB.AktualisSzamfejtesekJogviszony(_JogAzon, 1, 12,false).ToList();

            for (int i = 0; i < _jovedelemmelEllatottak.Count; i++)
            {
                JovEllatott aktellatott=_jovedelemmelEllatottak[i];
                int honap;
                // If Ho isn't a number, honap stays 0 and only settlements with IDOSZAK 0 are
                // taken for that row.
                int.TryParse(aktellatott.Ho,out honap);
                List<SZAMFEJT> aktSzamfejtesek = osszesSzamfejtes.Where(s=>s.IDOSZAK==honap ).ToList();
                // Main settlement of the month, used only in the exemption step; when no
                // settlement has FOGJEL Alkalmazott2, that step is skipped.
                SZAMFEJT aktFoSzamfejtes = aktSzamfejtesek.Where(s => s.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2).FirstOrDefault();
                
                // Overtime premium base of the month across all its settlements, preferring a
                // manual KeziOsszeg over Osszeg; it is moved from the regular to the non-regular
                // amount below.
                decimal tulorAlapUsszesen = aktSzamfejtesek.SelectMany(s => s.SZBERPOT).Where(n => n.POTLEK.POTLJELL==Allando.BerpotlekJelleg.Tulora1 ).Sum(n => n.KeziOsszeg ?? n.Osszeg) ?? 0;
                
                // Reset so each run rebuilds the value from the settlements instead of adding to
                // what the row already carried.
                aktellatott.RendszMost = 0;
                foreach (SZAMFEJT sz in aktSzamfejtesek)
                {
                    // Settlements for which Nyugdijas returns true add nothing to either amount.
                    if ( ! Szamfejtes.Nyugdijas(sz,true))
                    {
                        if (sz.EKHOSzerintAdozik)
                        {
                            // For EKHO settlements the non-regular components are first reduced by
                            // EKHOsJovedelem and passed through HaNegativLegyenNulla before being
                            // subtracted.
                            aktellatott.RendszMost += sz.TbJarulekAlap - (sz.NemRendszeresJovedelemDijaTbJarKoteles + sz.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres - sz.EKHOsJovedelem).HaNegativLegyenNulla();
                        }
                        else
                        {
                            // The regular part is the TB contribution base minus the two
                            // non-regular components, e.g. 400000 − 50000 − 10000 = 340000.
                            aktellatott.RendszMost += sz.TbJarulekAlap - sz.NemRendszeresJovedelemDijaTbJarKoteles - sz.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres;
                        }
                    }
                }
                // Together with the addition to NemRendszMost below, this shifts overtime without
                // changing the sum: with 30000 of overtime, 340000 regular becomes 310000 and
                // non-regular grows by 30000.
                aktellatott.RendszMost -= tulorAlapUsszesen;

                foreach (SZAMFEJT sz in aktSzamfejtesek)
                {

                    // Only the first settlement that KATASzerintAdozik accepts is used: KATAOsszeg
                    // 50000 or 75000 adds the matching Allando base for its IDOSZAK, any other
                    // amount adds nothing, and the loop stops in every case.
                    if (Szamfejtes.KATASzerintAdozik(sz))
                    {
                        if (sz.KATAOsszeg == 50000)
                        {
                            aktellatott.RendszMost += Allando.KATAFoallasuEllatasAlapja(sz.IDOSZAK);
                            break;
                        } else if (sz.KATAOsszeg == 75000)
                        {
                            aktellatott.RendszMost += Allando.KATAFoallasuMagasabbEllatasAlapja(sz.IDOSZAK);
                            break;
                        }
                        break;
                    }
                }

                decimal felmentesiArany = 0;
                aktellatott.Felmentesi = "";
                if (aktFoSzamfejtes != null)
                {
                    // Absence hours with TAVOKAZ 20 are split by whether TOL is 0, preferring a
                    // manual KeziOrakSzama over OrakSzama.
                    decimal egeszOrakSzama = aktFoSzamfejtes.SZTAVOL.Where(t => t.TAVOKAZ == 20 && t.TOL == 0).Sum(szt => szt.KeziOrakSzama ?? szt.OrakSzama) ?? 0;
                    decimal masodikOrakSzama = aktFoSzamfejtes.SZTAVOL.Where(t => t.TAVOKAZ == 20 && t.TOL != 0).Sum(szt => szt.KeziOrakSzama ?? szt.OrakSzama) ?? 0;
                    if (egeszOrakSzama != 0 || masodikOrakSzama != 0)
                    {
                        // Any such hours mark the row with "*", even when only TOL-nonzero hours
                        // exist and nothing is deducted.
                        aktellatott.Felmentesi = "*";
                        if (egeszOrakSzama != 0)
                        {
                            // The hourly rate is the absences' amount less EKHOsJovedelem, passed
                            // through HaNegativLegyenNulla, divided by the TOL-zero hours; the
                            // check above keeps the divisor nonzero. For example, 160000 over 80
                            // hours gives 2000, and with 20 TOL-nonzero hours the deduction is (80
                            // − 20) × 2000 = 120000.
                            felmentesiArany =
                                (((aktFoSzamfejtes.SZTAVOL.Where(szt => szt.TAVOKAZ == 20).Sum(szt => szt.KeziOsszeg ?? szt.Osszeg) ?? 0) - aktFoSzamfejtes.EKHOsJovedelem).HaNegativLegyenNulla())
                                / egeszOrakSzama;
                            decimal orakCsokkenese = (egeszOrakSzama - masodikOrakSzama) * felmentesiArany;
                            aktellatott.RendszMost -= orakCsokkenese;
                        }
                    }
                }
                // Mirrors the regular loop, with the same Nyugdijas filter, and for EKHO
                // settlements it takes the components net of EKHOsJovedelem.
                aktellatott.NemRendszMost = 0;
                foreach (SZAMFEJT sz in aktSzamfejtesek)
                {
                    if (!Szamfejtes.Nyugdijas(sz, true))
                    {
                        if (sz.EKHOSzerintAdozik)
                        {
                            aktellatott.NemRendszMost += (sz.NemRendszeresJovedelemDijaTbJarKoteles + sz.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres - sz.EKHOsJovedelem).HaNegativLegyenNulla();
                        } else { 
                            aktellatott.NemRendszMost += sz.NemRendszeresJovedelemDijaTbJarKoteles + sz.egyebJuttatasokDijaAdoAlapEgyeniJarulekKotelesNemRendszeres;
                        }
                    }
                }

                aktellatott.NemRendszMost += tulorAlapUsszesen;
                // Stores the modified copy back; without this the computed values would be lost.
                _jovedelemmelEllatottak[i] = aktellatott;
            }

            ReportDataSource hozza = new ReportDataSource();
            hozza.Name = "JovEllatott";
            hozza.Value = _jovedelemmelEllatottak;

            ReportDataSource nemJobLett = new ReportDataSource();

            // Earlier absences of this record whose TAVOK type is marked as not paid.
            List<ElozoTavollet> ujtavollet = Adatbazis.DB.DbForintBer.ElozoTavollet.Where(et => et.JOGAZON == _JogAzon && et.TAVOK.FIZETETT == false).ToList();

            foreach (ElozoTavollet etav in ujtavollet)
            {
                JovNemEllatott ujadat= new JovNemEllatott();
                ujadat.DatumTolDatum = etav.DatumTol;
                ujadat.DatumTol = etav.DatumTol.toStringSpecHu() + "   -";
                ujadat.DatumIgDatum = etav.DatumIg;
                // The end date shows only month and day, e.g. 7 March gives "03.07", while the
                // start carries the full date followed by "   -" so the two read as a range.
                ujadat.DatumIg = etav.DatumIg.Month.ToString("D2") + "." + etav.DatumIg.Day.ToString("D2");
                ujadat.Jogcim = etav.TAVOK.NEV;
                ujadat.JogcimOEP = etav.TAVOK.OEPKod;

                _JovElNemlatottAdatok.Add(ujadat);
            }

            // Unpaid settlement absences, ordered by settlement period and then TOL, are passed to
            // TavolletekOsszefuzese, whose results give Kezdet, Veg and TAVOKAZ for each row.
            foreach (Segedeszkoz.OsszefuzottTavollet tavollet in Segedeszkoz.TavolletekOsszefuzese(Adatbazis.DB.AktualisSzamfejtesekJogviszony(_JogAzon, 1, 12, false).SelectMany(j => j.SZTAVOL).Where(t => t.FIZETETT == false)
                .OrderBy(t => t.SZAMFEJT.IDOSZAK).ThenBy(t=>t.TOL).ToList()))
            {
                // Results with TAVOKAZ 46 are left out.
                if (tavollet.TAVOKAZ != 46)
                {
                    JovNemEllatott adatok = new JovNemEllatott();
                    adatok.DatumTolDatum = tavollet.Kezdet;
                    adatok.DatumTol = tavollet.Kezdet.toStringSpecHu() + "   -";
                    adatok.DatumIgDatum = tavollet.Veg;
                    adatok.DatumIg = tavollet.Veg.Month.ToString("D2") + "." + tavollet.Veg.Day.ToString("D2");
                    TAVOK tav = Adatbazis.DB.DbForintBer.TAVOK.Where(t => t.TAVOKAZ == tavollet.TAVOKAZ).FirstOrDefault();
                    // If no TAVOK row has this code, Jogcim and JogcimOEP stay null.
                    if (tav != null)
                    {
                        adatok.Jogcim = tav.NEV;
                        adatok.JogcimOEP = tav.OEPKod;
                    }
                    _JovElNemlatottAdatok.Add(adatok);
                }
            }
            nemJobLett.Name = "JovNemEllatott";
            // Rows are sorted by the formatted DatumTol text.
            nemJobLett.Value = _JovElNemlatottAdatok.OrderBy(j=>j.DatumTol).ToList();

            // Source names must match the dataset names in the report definition; the order is
            // header, month rows, then unpaid absences.
            List<ReportDataSource> visszaadando = new List<ReportDataSource>();
            visszaadando.Add(AdatForrasHozza);
            visszaadando.Add(hozza);
            visszaadando.Add(nemJobLett);

            return visszaadando;
        }

    }
}
