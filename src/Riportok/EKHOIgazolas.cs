/*
 * Builds the data rows for the EKHOIgazolas.rdlc report, with one row for each selected person.
 * The constructor stores the selected people and legal relationships. AdatForras then refreshes
 * the payroll tables and reads each person's payroll records for those relationships. It splits
 * the records into employee, contractor and other groups by FOGJEL. Each group is summed three
 * ways by the BevetelEsAdo helpers. The class-level properties serve as per-person working values
 * and are copied into an anonymous row. All rows go into one ReportDataSource.
 */
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    public class EKHOIgazolas : RiportAlap
    {
		/// <summary>
		/// Per-person working values. AdatForras reassigns all of them for every person before
		/// copying them into that person's row.
		/// </summary>
		public string Cegnev { get; set; }
		public string CegCim { get; set; }
		public string Adoszam { get; set; }

		public string SzemelyNev { get; set; }
		public string Adoazonosito { get; set; }
		public string Cim { get; set; }
        public string FEORszam { get; set; }
        public string EKHOErtekhatar { get; set; }
        public int JogosultsagiHonapol { get; set; }

		/// <summary>
		/// Band 1 comes from employee-type records. The _b pair is filled by BevetelEsAdo, the
		/// _f/NY9 pair by BevetelEsAdoNyugdijas, and the _h/EGT9 pair by BevetelEsAdoEGT.
		/// </summary>
		public decimal Bevetel_3_1_b { get; set; }
		public decimal EKHO15Szaz_3_1 { get; set; }
		public decimal Bevetel_3_1_f { get; set; }
		public decimal EKHONY9Szaz_3_1 { get; set; }
		public decimal Bevetel_3_1_h { get; set; }
		public decimal EKHOEGT9Szaz_3_1 { get; set; }

		/// <summary>
		/// Band 2 uses the same three pairs from contractor-type records, or from the K91 amount
		/// when the person takes the K91 branch.
		/// </summary>
		public decimal Bevetel_3_2_b { get; set; }
		public decimal EKHO15Szaz_3_2 { get; set; }
		public decimal Bevetel_3_2_f { get; set; }
		public decimal EKHONY9Szaz_3_2 { get; set; }
		public decimal Bevetel_3_2_h { get; set; }
		public decimal EKHOEGT9Szaz_3_2 { get; set; }

		/// <summary>
		/// Band 3 uses the same three pairs from records in the EgyebJellegek group.
		/// </summary>
		public decimal Bevetel_3_3_b { get; set; }
		public decimal EKHO15Szaz_3_3 { get; set; }
		public decimal Bevetel_3_3_f { get; set; }
		public decimal EKHONY9Szaz_3_3 { get; set; }
		public decimal Bevetel_3_3_h { get; set; }
		public decimal EKHOEGT9Szaz_3_3 { get; set; }

		/// <summary>
		/// Bevetel_4 is the combined total described at its calculation. X32 and X33 are checkbox
		/// texts, either "[X]" or "[ ]", and they mark which band holds the K91 amount.
		/// </summary>
		public decimal Bevetel_4 { get; set; }
		public string X32 { get; set; }
		public string X33 { get; set; }
		public string Datum { get; set; }


        /// <summary>
        /// Only payroll records and relationships whose JOGAZON is in this list are counted.
        /// </summary>
        private List<int> JogviszonyLista;
        /// <summary>
        /// Only people whose SZEMELYAZ is in this list get a row.
        /// </summary>
        private List<int> SzemelyLista;
        private bool SZJAAdatszolgaltatashoz;

        private bool _vanEKHOs;
        public bool VanEKHOs { get { return _vanEKHOs; } }

        public EKHOIgazolas(List<int> jogviszonyLista, List<int> szemelyLista, bool sZJAAdatszolgaltatashoz)
		{
            JogviszonyLista = jogviszonyLista;
            SzemelyLista = szemelyLista;
            SZJAAdatszolgaltatashoz = sZJAAdatszolgaltatashoz;
            // Starts as true and is overwritten for each person processed in AdatForras.
            _vanEKHOs = true;
			// The report definition file, and the data-set name that the RDLC file must declare
			// for the rows to bind.
			DefinicioNev = "EKHOIgazolas.rdlc";
			AdatForrasNev = "DataSet";			
		}

		public override List<ReportDataSource> AdatForras()
		{
			// The payroll base tables are refreshed before any query, so the sums below are read
			// from current data.
			Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);

			ReportDataSource adatForras = new ReportDataSource();
			adatForras.Name = AdatForrasNev;

			// This query is deferred and runs when the foreach enumerates it.
			IQueryable<SZEMELY> szemelyek = Adatbazis.DB.Szemelyek().Where(sze => SzemelyLista.Contains(sze.SZEMELYAZ));

            List<object> adatok = new List<object>();
			foreach (SZEMELY szemely in szemelyek)
            {
                // True when at least one of the person's selected relationships has EKHOValasztasa
                // set.
                _vanEKHOs = szemely.JOGVISZONY.Where(j => JogviszonyLista.Contains(j.JOGAZON)).Any(jo => jo.EKHOValasztasa == true);

				// The person's current payroll records, kept only when they belong to a selected
				// relationship.
				List<SZAMFEJT> szamfejtesek = Adatbazis.DB.AktualisSzamfejtesekSzemely(szemely.SZEMELYAZ, 1, 12).Where(j => JogviszonyLista.Contains(j.JOGVISZONY.JOGAZON)).ToList();
				// Each group keeps the records whose FOGJEL appears in the matching Szamfejtes
				// list. The child SZEJUT items of those records are flattened into a separate
				// list, because every helper sums both levels.
				var alkalmazottAdat = szamfejtesek.Where(sz => Szamfejtes.AlkalmazottJellegek.Contains(sz.FOGJEL));
				var alkalmazottAdatSzejut = alkalmazottAdat.SelectMany(sz => sz.SZEJUT).ToList();

				var vallalkozoAdat = szamfejtesek.Where(sz => Szamfejtes.VallakozoJellegek.Contains(sz.FOGJEL));
				var vallalkozoAdatSzejut = vallalkozoAdat.SelectMany(sz => sz.SZEJUT).ToList();

				var egyebAdat = szamfejtesek.Where(sz => Szamfejtes.EgyebJellegek.Contains(sz.FOGJEL));
				var egyebAdatSzejut = egyebAdat.SelectMany(sz => sz.SZEJUT).ToList();

                string FEORreszlet = "";
                // For each distinct selected relationship, FEORREGI is used, or FEORSZAM when
                // FEORREGI is empty. The code is looked up in the FEOR table first and then in
                // FEOR93. A code found in neither table is left out. Each match appends "code -
                // name ", and the trailing space is trimmed at the end.
                foreach (string feor in szemely.JOGVISZONY.Where(j => JogviszonyLista.Contains(j.JOGAZON)).Select(j => j.FEORREGI == "" ? j.FEORSZAM : j.FEORREGI).Distinct())
                {
                    Ber.Konstans.FEOR talaltFEOR = CSVReader.FEOR.FirstOrDefault(fe => fe.FEORSZAM == feor);
                    if (talaltFEOR == null)
                    {
                        Ber.Konstans.FEOR93 talaltFEOR93 = CSVReader.FEOR93.FirstOrDefault(fe => fe.FEORSZAM == feor);
                        if (talaltFEOR93 != null)
                        {
                            FEORreszlet += feor + " - " + talaltFEOR93.FEORNEV + " ";
                        }
                    }
                    else
                    {
                        FEORreszlet += feor + " - " + talaltFEOR.FEORNEV + " ";
                    }
                }
                FEORreszlet = FEORreszlet.Trim();

                string EKHOErteksavszam = "";
                // Only these three exact EKHOMaximum values map to band numbers 1, 2 and 3. Any
                // other value leaves the field empty.
                if (szemely.EKHOMaximum == 60000000) EKHOErteksavszam = "1";
                else if (szemely.EKHOMaximum == 250000000) EKHOErteksavszam = "2";
                else if (szemely.EKHOMaximum == 500000000) EKHOErteksavszam = "3";

                // Counts the employee-type records flagged EKHOSzerintAdozik. For example, three
                // flagged records give 3.
                JogosultsagiHonapol = alkalmazottAdat.Where(sz => sz.EKHOSzerintAdozik) == null ? 0 : alkalmazottAdat.Count(sz => sz.EKHOSzerintAdozik);

                decimal _bevetel;
                decimal _ado;
                
                // The same two out variables are reused for every call, and each result is copied
                // into its property right away.
                BevetelEsAdo(alkalmazottAdat, alkalmazottAdatSzejut, out _bevetel, out _ado);
				Bevetel_3_1_b = _bevetel;
				EKHO15Szaz_3_1 = _ado;
                
                BevetelEsAdoNyugdijas(alkalmazottAdat, alkalmazottAdatSzejut, out _bevetel, out _ado);
				Bevetel_3_1_f = _bevetel;
				EKHONY9Szaz_3_1 = _ado;
                
                BevetelEsAdoEGT(alkalmazottAdat, alkalmazottAdatSzejut, out _bevetel, out _ado);
				Bevetel_3_1_h = _bevetel;
				EKHOEGT9Szaz_3_1 = _ado;

				// A non-null K91 amount sends the person to the else branch, where bands 2 and 3
				// are not summed from payroll.
				decimal? k91Bevetel = K91Bevetel(szemely);
				if (k91Bevetel == null)
                {
                    BevetelEsAdo(vallalkozoAdat, vallalkozoAdatSzejut, out _bevetel, out _ado);
                    Bevetel_3_2_b = _bevetel;
                    EKHO15Szaz_3_2 = _ado;
                    
                    BevetelEsAdoNyugdijas(vallalkozoAdat, vallalkozoAdatSzejut, out _bevetel, out _ado);
                    Bevetel_3_2_f = _bevetel;
                    EKHONY9Szaz_3_2 = _ado;
                    
                    BevetelEsAdoEGT(vallalkozoAdat, vallalkozoAdatSzejut, out _bevetel, out _ado);
                    Bevetel_3_2_h = _bevetel;
                    EKHOEGT9Szaz_3_2 = _ado;

                    // In this branch both checkboxes are printed unchecked.
                    X32 = "[ ]";

                    BevetelEsAdo(egyebAdat, egyebAdatSzejut, out _bevetel, out _ado);
                    Bevetel_3_3_b = _bevetel;
                    EKHO15Szaz_3_3 = _ado;
                    
                    BevetelEsAdoNyugdijas(egyebAdat, egyebAdatSzejut, out _bevetel, out _ado);
                    Bevetel_3_3_f = _bevetel;
                    EKHONY9Szaz_3_3 = _ado;
                    
                    BevetelEsAdoEGT(egyebAdat, egyebAdatSzejut, out _bevetel, out _ado);
                    Bevetel_3_3_h = _bevetel;
                    EKHOEGT9Szaz_3_3 = _ado;

                    X33 = "[ ]";

                    // Bevetel_4 is the SZJA personal amounts of every group at both the record and
                    // the SZEJUT level, plus the pensioner and EGT amounts of all three bands. For
                    // example, SZJA amounts of 100 and 40 with NY9 30 and EGT9 0 give 170.
                    Bevetel_4 = (alkalmazottAdat.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                                 (alkalmazottAdatSzejut.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                                 (vallalkozoAdat.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                                 (vallalkozoAdatSzejut.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                                 (egyebAdat.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                                 (egyebAdatSzejut.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                                 (EKHOEGT9Szaz_3_1 + EKHOEGT9Szaz_3_2 + EKHOEGT9Szaz_3_3 + EKHONY9Szaz_3_1 + EKHONY9Szaz_3_2 + EKHONY9Szaz_3_3);
                }
                else
                {
                    // Every band 2 and band 3 figure is zeroed first, so only the K91 amount set
                    // below can appear there.
                    Bevetel_3_2_b = 0;
                    EKHO15Szaz_3_2 = 0;
                    Bevetel_3_2_f = 0;
                    EKHONY9Szaz_3_2 = 0;
                    Bevetel_3_2_h = 0;
                    EKHOEGT9Szaz_3_2 = 0;
                    Bevetel_3_3_b = 0;
                    EKHO15Szaz_3_3 = 0;
                    Bevetel_3_3_f = 0;
                    EKHONY9Szaz_3_3 = 0;
                    Bevetel_3_3_h = 0;
                    EKHOEGT9Szaz_3_3 = 0;

                    // Only band 1 feeds Bevetel_4 here: employee SZJA amounts plus the band 1 EGT
                    // and pensioner amounts.
                    Bevetel_4 = (alkalmazottAdat.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                        (alkalmazottAdatSzejut.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg) ?? 0) +
                        (EKHOEGT9Szaz_3_1 + EKHONY9Szaz_3_1);
					// The K91 relationship type on the first SZJA record chooses the band.
					// Personal type 1 ticks X32 and puts the amount into band 2. Every other type
					// ticks X33 and uses band 3.
					if  (szemely.SzemelySZJAAdat.First().K91Jogviszony == Allando.SZJAK91Jogviszony.SZJAK91_Szemelyes_1)
                    {
                        X32 = "[X]";
						Bevetel_3_2_b = k91Bevetel ?? 0;
                        X33 = "[ ]";
                    }
                    else
                    {
                        X32 = "[ ]";
                        X33 = "[X]";
						Bevetel_3_3_b = k91Bevetel ?? 0;
                    }
                }

                // One anonymous row per person. Company name, address, tax number and the Datum
                // text are repeated on every row. Datum joins the company's locality with the
                // current payroll date.
                var t = new
				{
					Cegnev = Adatbazis.DB.vallalat.VNEV,
					CegCim = Segedeszkoz.TeljesCim(Adatbazis.DB.vallalat),
					Adoszam = Segedeszkoz.AdoszamFormazasa(Adatbazis.DB.vallalat.ADOSZAM),

					SzemelyNev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani),
					Adoazonosito = szemely.ADOAZON,
					Cim = Segedeszkoz.TeljesCim(szemely),
                    FEORszam = FEORreszlet,
                    EKHOErtekhatar = EKHOErteksavszam,
                    JogosultsagiHonapol = JogosultsagiHonapol,

                    Bevetel_3_1_b = Bevetel_3_1_b,
					EKHO15Szaz_3_1 = EKHO15Szaz_3_1,
					Bevetel_3_1_f = Bevetel_3_1_f,
					EKHONY9Szaz_3_1 = EKHONY9Szaz_3_1,
					Bevetel_3_1_h = Bevetel_3_1_h,
					EKHOEGT9Szaz_3_1 = EKHOEGT9Szaz_3_1,

					Bevetel_3_2_b = Bevetel_3_2_b,
					EKHO15Szaz_3_2 = EKHO15Szaz_3_2,
					Bevetel_3_2_f = Bevetel_3_2_f,
					EKHONY9Szaz_3_2 = EKHONY9Szaz_3_2,
					Bevetel_3_2_h = Bevetel_3_2_h,
					EKHOEGT9Szaz_3_2 = EKHOEGT9Szaz_3_2,

					Bevetel_3_3_b = Bevetel_3_3_b,
					EKHO15Szaz_3_3 = EKHO15Szaz_3_3,
					Bevetel_3_3_f = Bevetel_3_3_f,
					EKHONY9Szaz_3_3 = EKHONY9Szaz_3_3,
					Bevetel_3_3_h = Bevetel_3_3_h,
					EKHOEGT9Szaz_3_3 = EKHOEGT9Szaz_3_3,

					Bevetel_4 = Bevetel_4,
					X32 = X32,
					X33 = X33,
					Datum = Adatbazis.DB.vallalat.HELYSEG + ", " + Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(true)
				};

				adatok.Add(t);
			}

			// All rows are placed in a single data source under AdatForrasNev.
			adatForras.Value = adatok;
			return new List<ReportDataSource> { adatForras };
		}

		/// <summary>
		/// Keeps only items whose SZJA plus TB personal amounts exceed zero. The method returns the
		/// EKHO income and those summed amounts across records and SZEJUT items. For example, a
		/// record with income 1000, SZJA 100 and TB 50 adds 1000 to bevetel and 150 to ado.
		/// </summary>
		void BevetelEsAdo(IEnumerable<SZAMFEJT> szamfejtesLista, IEnumerable<SZEJUT> szejutLista, out decimal bevetel, out decimal ado)
        {
            var szamfejtes = szamfejtesLista.Where(sz => (sz.EKHOSZJAMaganszemelyOszeg + sz.EKHOTbJarulekMaganszemelyOsszeg > 0));
            var szejut = szejutLista.Where(sz => (sz.EKHOSZJAMaganszemelyOszeg + sz.EKHOTbJarulekMaganszemelyOsszeg > 0));

            // The ?? 0 makes an empty group contribute zero instead of null.
            bevetel = (szamfejtes.Sum(sz => (decimal?)sz.EKHOsJovedelem) ?? 0) + (szejut.Sum(sz => (decimal?)sz.EKHOsJovedelem) ?? 0);
            ado = (szamfejtes.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg + sz.EKHOTbJarulekMaganszemelyOsszeg) ?? 0) + (szejut.Sum(sz => (decimal?)sz.EKHOSZJAMaganszemelyOszeg + sz.EKHOTbJarulekMaganszemelyOsszeg) ?? 0);
        }

        /// <summary>
        /// Same pattern, filtered on a positive pensioner amount, and ado sums that amount.
        /// </summary>
        void BevetelEsAdoNyugdijas(IEnumerable<SZAMFEJT> szamfejtesLista, IEnumerable<SZEJUT> szejutLista, out decimal bevetel, out decimal ado)
        {
            var szamfejtes = szamfejtesLista.Where(sz => sz.EKHONyugdijasOssszeg > 0);
            var szejut = szejutLista.Where(sz => sz.EKHONyugdijasOssszeg > 0);

            bevetel = (szamfejtes.Sum(sz => (decimal?)sz.EKHOsJovedelem) ?? 0) + (szejut.Sum(sz => (decimal?)sz.EKHOsJovedelem) ?? 0);
            ado = (szamfejtes.Sum(sz => (decimal?)sz.EKHONyugdijasOssszeg) ?? 0) + (szejut.Sum(sz => (decimal?)sz.EKHONyugdijasOssszeg) ?? 0);
        }

        /// <summary>
        /// Same pattern, filtered on a positive EGT amount, and ado sums that amount.
        /// </summary>
        void BevetelEsAdoEGT(IEnumerable<SZAMFEJT> szamfejtesLista, IEnumerable<SZEJUT> szejutLista, out decimal bevetel, out decimal ado)
        {
            var szamfejtes = szamfejtesLista.Where(sz => sz.EKHOEGTOsszeg > 0);
            var szejut = szejutLista.Where(sz => sz.EKHOEGTOsszeg > 0);

            bevetel = (szamfejtes.Sum(sz => (decimal?)sz.EKHOsJovedelem) ?? 0) + (szejut.Sum(sz => (decimal?)sz.EKHOsJovedelem) ?? 0);
            ado = (szamfejtes.Sum(sz => (decimal?)sz.EKHOEGTOsszeg) ?? 0) + (szejut.Sum(sz => (decimal?)sz.EKHOEGTOsszeg) ?? 0);
        }

        decimal? K91Bevetel(SZEMELY sz)
        {
            decimal? bevetel = null;
            if (sz.SzemelySZJAAdat.FirstOrDefault() != null)
            {
                if (bevetel == 0)
                    bevetel = null;
            }
            return bevetel;
        }
	}
}
