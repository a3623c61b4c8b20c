/*
 * Imports a semicolon-separated file that holds a day type and an hour count for each of 31 days,
 * plus seven bonus values, per employment relationship, and turns the selected rows into payroll
 * calculations for the current month. UtvonalMegnyitButton_Click calls CSVFileOlvas, which parses
 * and validates the rows into OLMSorok and collects every problem in Uzenetek.
 * SzamfejtesGridBetoltese then lists the accepted rows for selection. OKButton_Click first stores
 * the seven-slot bonus mapping edited in PotlekGridView. For each checked row it then keeps or
 * replaces any existing calculation and feeds the day data and bonus values in through
 * NaptarSzamfejtese and BerpotlekokSzamfejtesbe. The database is saved once, after the whole
 * batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClassExtensions;
using log4net;

namespace Ber
{
	/// <summary>
	/// Form that drives the import. OLMSorok and Uzenetek are filled by reading the file and are
	/// consumed by the calculation step, so they must be read before the OK button does anything.
	/// </summary>
	public class OLMSzamfejtesForm : OsForm
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		//Használt OLM konstansok
		private const int NapSzam = 31;
		/// <summary>
		/// Number of bonus slots both in a file row and in the mapping table. Valid sequence
		/// numbers are 1..PotlekSzam.
		/// </summary>
		private const int PotlekSzam = 7;
		/// <summary>
		/// Serves both as the list entry shown in FileFormatumLista and as the key CSVFileOlvas
		/// compares against to pick UTF-8 decoding.
		/// </summary>
		private readonly string UTF8 = "UTF-8 (OLM)";

		/// <summary>
		/// One day of a file row. NapTipus is null only when the file held an unknown code, and
		/// such a row is never added to OLMSorok.
		/// </summary>
		private struct Nap
		{
			public int? NapTipus;
			public decimal Oraszam;
		}

		/// <summary>
		/// One accepted file row, already bound to a single JOGVISZONY. Napok and BerPotlekok are
		/// allocated at their fixed sizes, so the parser can index them directly.
		/// </summary>
		private class OLMSor
		{
			public string TorzsSzam;
			public string Nev;
			public JOGVISZONY jogviszony;
			public KTGHELY Koltseghely;
			public string KoltseghelyKod;

			public Nap[] Napok;
			public decimal[] BerPotlekok;

			public OLMSor()
			{
				Napok = new Nap[NapSzam];
				BerPotlekok = new decimal[PotlekSzam];
			}
		}

		public delegate void BezarEventHandler();

		/// <summary>
		/// Raised by the exit button just before the form closes.
		/// </summary>
		public event BezarEventHandler BezarEvent;

		/// <summary>
		/// Rows accepted by the last CSVFileOlvas call. The list is cleared at the start of every
		/// read.
		/// </summary>
		private List<OLMSor> OLMSorok = new List<OLMSor>();
		/// <summary>
		/// Messages from reading and calculating. They are cleared only when a new file is read, so
		/// messages from the calculation step are appended after those from the import.
		/// </summary>
		private List<string> Uzenetek = new List<string>();

		private IContainer components;
		private Button megseButton;
		private Label labelFH90;
		private Button OKButton;
		private GridViewControl GridView;
		private Button UtvonalMegnyitButton;
		private Button tallozButton;
		private TextBox eleresiUtTextBox;
		private Label label1;
		private OpenFileDialog openFileDialog;
		private GridViewControl PotlekGridView;
		private DataGridViewTextBoxColumn SORSZAM;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewComboBoxColumn KOD;
		private Label label2;
		private GridViewControl HibaGridView;
		private DataGridViewTextBoxColumn UZENET;
		private DataGridViewCheckBoxColumn KIVALASZT;
		private DataGridViewTextBoxColumn NEV;
		private DataGridViewTextBoxColumn FOGJEL;
		private DataGridViewTextBoxColumn FOGMOD;
		private DataGridViewCheckBoxColumn SZAMFEJTETT;
		private ListaUserControl FileFormatumLista;
		private Label label15;


		/// <summary>
		/// The combo items must exist before PotlekGridBetoltese puts POTAZON values into the KOD
		/// column. That is why the two loaders run in this order, after the file format list has
		/// been set up with UTF-8 preselected.
		/// </summary>
		public OLMSzamfejtesForm()
		{
			InitializeComponent();

			BillentyukezelesOsFormon = true;
			CtrlEnterGomb = OKButton;
			EnterGomb = OKButton;
			EscGomb = megseButton;
			CtrlTorlesGomb = tallozButton;

			Adatbazis.DB.AlaptablakSzamfejtesekFrissitese();

			// Restores the directory saved by the last successful open, so browsing starts there.
			if (Ber.Properties.Settings.Default.UtolsoOLMImportUtvonal != "")
			{
				eleresiUtTextBox.Text = Ber.Properties.Settings.Default.UtolsoOLMImportUtvonal;
			}

			List<string> ImportTipusLista = new List<string>();
			ImportTipusLista.Add(UTF8);
			ImportTipusLista.Add("ANSI (Excel)");
			FileFormatumLista.ListaMegadas(ImportTipusLista);
			FileFormatumLista.KivalasztottElem = UTF8;

			GridComboBetoltese();
			PotlekGridBetoltese();
		}

		/// <summary>
		/// Fills the KOD combo column with one item per bonus type, keyed by POTAZON. Item 0 stands
		/// for an unused slot, so a null mapping can be shown and chosen.
		/// </summary>
		private void GridComboBetoltese()
		{
			try
			{
				DataGridViewComboBoxColumn KODCombo = (DataGridViewComboBoxColumn)(PotlekGridView.Columns["KOD"]);
				KODCombo.Items.Clear();
				KODCombo.ValueMember = "Azon";
				KODCombo.DisplayMember = "Szoveg";

				KODCombo.Items.Add(new q<int, string>(0, " - nem használt - "));

				foreach (POTLEK pot in Adatbazis.DB.DbForintBer.POTLEK)
				{
					KODCombo.Items.Add(new q<int, string>(pot.POTAZON, pot.POTNEV));
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
				MsgBox.Show("Hiba a táblázat inicializálása közben!", "Hiba!", MsgButtons.OK, MsgBoxIcon.Information);
			}
		}

		/// <summary>
		/// Creates a mapping row and adds it to the context without saving it. A PotAzon with no
		/// matching POTLEK is stored as null, so 0 becomes null.
		/// </summary>
		private OLMImportBeallitas UjBeallitas(int Sorszam, int PotAzon, string Nev)
		{
			OLMImportBeallitas uj = new OLMImportBeallitas();
			uj.Sorszam = Sorszam;
			if (Adatbazis.DB.DbForintBer.POTLEK.FirstOrDefault(p => p.POTAZON == PotAzon) != null)
			{
				uj.POTAZON = PotAzon;
			}
			else
			{
				uj.POTAZON = null;
			}
			uj.Nev = Nev;
			uj.MODDATE = DateTime.Now;
			uj.MODNEV = "elvito";
			Adatbazis.DB.vallalat.OLMImportBeallitas.Add(uj);
			return uj;
		}

		/// <summary>
		/// Seeds all seven mapping rows when the table is empty and saves them at once. It then
		/// shows one grid row per sequence number, 1..7. A slot missing from the table is created
		/// on the fly, and it is saved when PotlekGridMentese next runs.
		/// </summary>
		private void PotlekGridBetoltese()
		{
			try
			{
				if (Adatbazis.DB.vallalat.OLMImportBeallitas.FirstOrDefault() == null)
				{
					UjBeallitas(1, 9, "1. pótlék");
					UjBeallitas(2, 8, "2. pótlék");
					UjBeallitas(3, 16, "3. pótlék");
					UjBeallitas(4, 4, "4. pótlék");
					UjBeallitas(5, 5, "5. pótlék");
					UjBeallitas(6, 10, "6. pótlék");
					UjBeallitas(7, 6, "7. pótlék");
					Adatbazis.DB.SaveDB();
				}

				PotlekGridView.Rows.Clear();
				for (int sorszam = 1; sorszam <= PotlekSzam; sorszam++)
				{
					var adat = Adatbazis.DB.vallalat.OLMImportBeallitas.FirstOrDefault(o => o.Sorszam == sorszam);
					if (adat == null)
					{
						adat = UjBeallitas(sorszam, 0, sorszam.ToString() + ". pótlék");
					}

					int PotlekIndex;
					// A null POTAZON is shown as 0, the unused item, because the combo cell needs
					// a value that exists among its items.
					PotlekIndex = PotlekGridView.Rows.Add(new object[] {adat.Sorszam.ToString(), adat.Nev, adat.POTAZON ?? 0});
					// PotlekGridMentese finds the mapping row through this Tag, not through the
					// displayed text.
					PotlekGridView.Rows[PotlekIndex].Tag = adat.Sorszam;
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
				MsgBox.Show("Hiba az adatok feltöltése közben!", "Hiba!", MsgButtons.OK, MsgBoxIcon.Information);
			}
		}

		/// <summary>
		/// Lists the accepted rows. A row is preselected only if its relationship has no
		/// calculation for the current month yet, and the last column shows whether one exists. The
		/// OLMSor in Tag is what Kivalasztottak later returns.
		/// </summary>
		private void SzamfejtesGridBetoltese()
		{
			try
			{
				GridView.Rows.Clear();

				var vegzett = Adatbazis.DB.Szamfejtesek(Szamfejtes.Tipus.Alkalmazott, (short) Globalis.AktualisHonapInt,
					(short) Globalis.AktualisHonapInt, false).Select(sz => sz.JOGAZON).ToList();

				Allando.FoglalkoztatasModja foglMod = new Allando.FoglalkoztatasModja();
				Allando.FoglalkoztatasJellege foglJel = new Allando.FoglalkoztatasJellege();

				foreach (OLMSor sor in OLMSorok)
				{
					bool vegzet = vegzett.Contains(sor.jogviszony.JOGAZON);
					int SRow;
					SRow = GridView.Rows.Add(new object[]
					{
						!vegzet,
						sor.jogviszony.SZEMELY.TeljesNev(Segedeszkoz.NevTipus.Mostani),
						foglJel.KeresSzoveg(sor.jogviszony.FoglalkozasJellege),
						foglMod.KeresSzoveg(sor.jogviszony.FOGMOD),
						vegzet
					});
					GridView.Rows[SRow].Tag = sor;

				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
				MsgBox.Show("Hiba az adatok feltöltése közben!", "Hiba!", MsgButtons.OK, MsgBoxIcon.Information);
			}
		}

		/// <summary>
		/// Reads FormattedValue rather than Value, so a checkbox cell that was never set counts as
		/// unchecked instead of failing the cast.
		/// </summary>
		private List<OLMSor> Kivalasztottak()
		{
			List<OLMSor> result = new List<OLMSor>();

			foreach (DataGridViewRow sor in GridView.Rows)
			{
				if ((bool) sor.Cells["KIVALASZT"].FormattedValue)
				{
					result.Add((OLMSor) sor.Tag);
				}
			}
			return result;
		}

		/// <summary>
		/// Saves the bonus mapping even when the user only exits, so changes made in the grid are
		/// kept.
		/// </summary>
		private void megseButton_Click(object sender, EventArgs e)
		{
			PotlekGridMentese();
			if (BezarEvent != null)
			{
				BezarEvent();
			}
			Close();
		}

		/// <summary>
		/// Writes each grid row's KOD value back to the mapping row whose Sequence number matches
		/// the row's Tag. The value 0 is stored as null. It commits with SaveDB, which also stores
		/// any slots that PotlekGridBetoltese created without saving.
		/// </summary>
		private void PotlekGridMentese()
		{
			foreach (DataGridViewRow sor in PotlekGridView.Rows)
			{
				var berPotlekBeallitas = Adatbazis.DB.vallalat.OLMImportBeallitas.FirstOrDefault(o => o.Sorszam == (int) sor.Tag);

				if (berPotlekBeallitas != null)
				{
					int newPotId;
					newPotId = (int) sor.Cells[KOD.Index].Value;
					if (newPotId == 0)
					{
						berPotlekBeallitas.POTAZON = null;
					}
					else
					{
						berPotlekBeallitas.POTAZON = newPotId;
					}
					berPotlekBeallitas.MODDATE = DateTime.Now;
					berPotlekBeallitas.MODNEV = Globalis.Felhasznalo.Nev;
				}
			}

			Adatbazis.DB.SaveDB();
		}

		/// <summary>
		/// Saves the mapping first, because BerpotlekokSzamfejtesbe reads it from the database
		/// context. The OK button stays disabled afterwards until another successful open enables
		/// it.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			PotlekGridMentese();
			OKButton.Enabled = false;
			// The message grid still shows the import messages at this point. Its count is the
			// baseline used to report how many messages the calculation added.
			int UzenetekSzamaKezdetben = HibaGridView.Rows.Count;

			List<OLMSor> Uzenet = Kivalasztottak();

			Program.foForm.progressBar.Minimum = 0;
			Program.foForm.progressBar.Maximum = Uzenet.Count();
			Program.foForm.progressBar.Value = 0;
			Program.foForm.progressBar.Visible = true;

			Cursor = Cursors.WaitCursor;

			Enabled = false;

			// The list of relationships that already have a calculation this month is read once,
			// before the loop, so calculations created during the loop do not trigger the
			// keep-or-replace question.
			var eddigiSzamfejtesek = Adatbazis.DB.Szamfejtesek(Szamfejtes.Tipus.Alkalmazott, (short) Globalis.AktualisHonapInt,
				(short) Globalis.AktualisHonapInt, false).Select(sz => sz.JOGAZON).ToList();

			foreach (OLMSor sor in Uzenet)
			{
				Program.foForm.progressBar.Value++;
				Application.DoEvents();
				if (eddigiSzamfejtesek.Contains(sor.jogviszony.JOGAZON))
				{
					// Answering yes keeps the stored calculation and skips the row. Any other
					// answer deletes the stored calculation, and a new one is built for the row.
					if (MsgBoxDialogResult.Yes ==
					    MsgBox.Kerdes(
						    "A személynek (" + sor.jogviszony.SZEMELY.TeljesNev(Segedeszkoz.NevTipus.Mostani) + " " + sor.jogviszony.SZEMELY.ADOAZON +
						    ") van már számfejtése! Maradjon a már rögzített számfejtés?", "Kérdés", MessageBoxDefaultButton.Button2))
					{
						continue;
					}
					SZAMFEJT tofSzamfejt = Adatbazis.DB.Szamfejtesek(Szamfejtes.Tipus.Alkalmazott, (short) Globalis.AktualisHonapInt,
						(short) Globalis.AktualisHonapInt, false).FirstOrDefault(sz => sz.JOGAZON == sor.jogviszony.JOGAZON);
					if (tofSzamfejt != null)
					{
						Adatbazis.DB.DbForintBer.DeleteObject(tofSzamfejt);
					}
				}
				SZAMFEJT ujSzamfejt = new SZAMFEJT();
				ujSzamfejt.JOGAZON = sor.jogviszony.JOGAZON;
				ujSzamfejt.GyorsVAzon = Globalis.AktualisVAzon;
				Adatbazis.DB.DbForintBer.AddToSZAMFEJT(ujSzamfejt);
				// Szamol runs before the calendar step, so the computed worked hours and days
				// exist for NaptarSzamfejtese to compare against. It runs again afterwards so the
				// imported days and bonuses are reflected.
				SzamfejtesAlkalmazott szamfejtes = new SzamfejtesAlkalmazott(ujSzamfejt, (short) Globalis.AktualisHonapInt);
				szamfejtes.szDB.KTGHELY = sor.Koltseghely;
				szamfejtes.Szamol();
				NaptarSzamfejtese(sor, ref szamfejtes);
				BerpotlekokSzamfejtesbe(sor, ref szamfejtes);
				szamfejtes.Szamol();

				// A true result from Figyelmeztetesek triggers one more recalculation. The later
				// checks are called with false as their first argument.
				if (SzamfejtesAlkalmazottForm.Figyelmeztetesek(false, szamfejtes))
				{
					szamfejtes.Szamol();
				}
				SzamfejtesAlkalmazottForm.TulorakMaximalisSzamaEllenorzes(false, szamfejtes);
				SzamfejtesAlkalmazottForm.KerethoVegeFigyelmeztetes(false, szamfejtes);
				SzamfejtesAlapForm.TBEllatasFigyelmeztetes(false, szamfejtes);
				SzamfejtesAlkalmazottForm.TeljesitmenyberOraszamEllenrozes(false, szamfejtes, false);
				ujSzamfejt.MODDATE = DateTime.Now;
				ujSzamfejt.MODNEV = Globalis.Felhasznalo.Nev;
			}

			Cursor = Cursors.Default;
			Program.foForm.progressBar.Visible = false;
			Enabled = true;

			// One save covers every deletion and insertion in the batch.
			Adatbazis.DB.SaveDB();

			HibaGridView.Rows.Clear();
			foreach (string uzenet in Uzenetek)
			{
				HibaGridView.Rows.Add(new[] {uzenet});
			}
			if (HibaGridView.RowCount > 0)
			{
				HibaGridView.FirstDisplayedScrollingRowIndex = HibaGridView.RowCount - 1;
			}

			// Example: 3 import messages were shown and the calculation added 2, so the grid now
			// has 5 rows and the second message reports 2. The count shown is the number of
			// selected rows, including the rows whose existing calculation was kept.
			if (HibaGridView.Rows.Count == UzenetekSzamaKezdetben)
			{
				MsgBox.Show(Uzenet.Count() + " jogviszony számfejtése készen van!", "", MsgButtons.OK, MsgBoxIcon.Information);
			}
			else
			{
				MsgBox.Show(
					Uzenet.Count() + " jogviszony számfejtése " + (HibaGridView.Rows.Count - UzenetekSzamaKezdetben) +
					" hibával/figyelmeztetéssel készen van!", "", MsgButtons.OK, MsgBoxIcon.Information);
			}
		}


		/// <summary>
		/// Adds one SZBERPOT per positive slot value, using the mapping row with sequence number
		/// index+1. Zero and negative values are ignored. A slot without a mapped bonus type only
		/// produces a message.
		/// </summary>
		private void BerpotlekokSzamfejtesbe(OLMSor sor, ref SzamfejtesAlkalmazott szamfejtes)
		{
			string jogviszonyStr = "(név: " + sor.Nev + ", törzsszám: " + sor.TorzsSzam + ")";
			for (int sorszam = 0; sorszam < sor.BerPotlekok.Count(); sorszam++)
			{
				if (sor.BerPotlekok[sorszam] > decimal.Zero)
				{
					var berPotlekBeallitas =
						Adatbazis.DB.vallalat.OLMImportBeallitas.FirstOrDefault(o => o.Sorszam == sorszam + 1);
					if (berPotlekBeallitas != null && berPotlekBeallitas.POTLEK != null)
					{
						SZBERPOT ujPotlek = new SZBERPOT();
						szamfejtes.szDB.SZBERPOT.Add(ujPotlek);
						ujPotlek.POTAZON = berPotlekBeallitas.POTLEK.POTAZON;
						ujPotlek.TulorabaSzamit = berPotlekBeallitas.POTLEK.TULORABA;
						ujPotlek.SzamitasoMod = berPotlekBeallitas.POTLEK.POTMOD;
						// When the bonus type has no TAVDIJBA value, the parsed NemSzamit0
						// constant is used instead.
						ujPotlek.TavolletiDijbaSzamit = berPotlekBeallitas.POTLEK.TAVDIJBA ??
						                                int.Parse(Allando.BerpotlekTavolletTipus.NemSzamit0);
						ujPotlek.Szorzo = berPotlekBeallitas.POTLEK.POTSZORZO;
						ujPotlek.Tulora100AlattAltMunkarend = berPotlekBeallitas.POTLEK.Tulora100AlattAltMunkarend;
						// For OrazberSzorzo4 bonuses the file value is taken as hours, priced at
						// an hourly rate derived from the multiplier, which defaults to 1. For
						// every other calculation mode the file value becomes the rate (Mertek)
						// itself.
						if (berPotlekBeallitas.POTLEK.POTMOD != Allando.BerpotlekSzamitasModja.OrazberSzorzo4)
						{
							ujPotlek.Mertek = sor.BerPotlekok[sorszam];
						}
						else
						{
							ujPotlek.ORABER = szamfejtes.OraberBerpotlekhoz(ujPotlek.Szorzo ?? 1, ujPotlek.Tulora100AlattAltMunkarend);
							ujPotlek.ORA = sor.BerPotlekok[sorszam];
						}
						szamfejtes.BerpotlekOsszegKiszamitas(ujPotlek);
						ujPotlek.MODDATE = DateTime.Now;
						ujPotlek.MODNEV = Globalis.Felhasznalo.Nev;
					}
					else
					{
						Uzenetek.Add("Nincs beállított  bérpótlék a(z) " + (sorszam + 1) + " sorszámú bérpótlék bejegyzéshez" + jogviszonyStr);
					}
				}
			}
		}

		/// <summary>
		/// Applies the 31 imported days to the calculation. It validates against the calculation's
		/// calendar, then either overrides the worked totals or builds an individual calendar with
		/// hours per day. Next it rebuilds the absence records from runs of equal day codes and
		/// recalculates. Each validation failure adds a message and returns before anything is
		/// changed.
		/// </summary>
		private void NaptarSzamfejtese(OLMSor sor, ref SzamfejtesAlkalmazott szamfejtes)
		{
			int? utolsoTavolletKod = null;
			decimal osszLedolgozottOra = 0;

			string jogviszonyStr = "(név: " + sor.Nev + ", törzsszám: " + sor.TorzsSzam + ")";
			for (int nap = 1; nap <= sor.Napok.Count(); nap++)
			{
				Nap aktualisNap = sor.Napok[nap - 1];
				// Days marked '0' in the calculation calendar, which the message ties to entry or
				// exit, must have been empty in the file. Empty cells are parsed to 1003.
				if (szamfejtes.szDB.NAPTAR[nap - 1] == '0')
				{
					if (aktualisNap.NapTipus != 1003)
					{
						Uzenetek.Add(
							"A be- vagy kilépés miatt kieső napokon az import állomány adott naphoz tartozó mezőinek üresnek kell lennie! A nap adatok nem kerülnek felhasználásra! Nap: " +
							nap + ". " + jogviszonyStr);
						return;
					}
				}
			}

			// With the shared calendar, day types can only be checked against it. The imported
			// data changes just the worked hour and day totals.
			if (szamfejtes.EgyediNaptarHasznalata() == false)
			{
				decimal nOraszam = 0;
				decimal nMunkanapokSzama = 0;

				//ONapokSzama megállapítása
				for (int nap = 1; nap <= sor.Napok.Count(); nap++)
				{
					Nap aktualisNap = sor.Napok[nap - 1];
					if (aktualisNap.NapTipus == 1000 || aktualisNap.NapTipus == 18 || aktualisNap.NapTipus == 1001 ||
					    aktualisNap.NapTipus == 1002)
					{
						// A mismatch is reported only where the calendar holds one of M, U, P or
						// S. For example, calendar 'M' against a file 'P' (1001) rejects the whole
						// month for this person.
						if ((szamfejtes.szDB.NAPTAR[nap - 1] == "M"[0] && aktualisNap.NapTipus != 1000) ||
						    (szamfejtes.szDB.NAPTAR[nap - 1] == "U"[0] && aktualisNap.NapTipus != 18) ||
						    (szamfejtes.szDB.NAPTAR[nap - 1] == "P"[0] && aktualisNap.NapTipus != 1001) ||
						    (szamfejtes.szDB.NAPTAR[nap - 1] == "S"[0] && aktualisNap.NapTipus != 1002))
						{
							Uzenetek.Add(
								"Nem egyedi naptár használatnál egyezni kell a beimportálandó nap típusának a céges naptár adott napjának típusával! A nap adatok nem kerülnek felhasználásra! Nap: " +
								nap + ". " + jogviszonyStr);
							return;
						}
					}

					if (aktualisNap.NapTipus == 1000)
					{
						nOraszam += aktualisNap.Oraszam;
					}

					if (aktualisNap.NapTipus == 1000)
					{
						nMunkanapokSzama++;
					}
				}

				// Example: 20 imported workdays of 8 hours give 160. If the calculation computed
				// 168, then 160 is stored as the manual worked-hour figure. Equal values leave the
				// manual field untouched.
				if (nOraszam != szamfejtes.szDB.LedolgozottOrakSzama)
				{
					szamfejtes.szDB.KeziLedolgozottOrakSzama = nOraszam;
				}
				if (nMunkanapokSzama != szamfejtes.szDB.LedolgozottNapokSzama)
				{
					szamfejtes.szDB.KeziLedolgozottNapokSzama = nMunkanapokSzama;
				}
			}
			else
			{
				// Individual calendar: a new NORA row receives the hours of each workday, and a
				// copy of the calendar string is rewritten day by day from the imported types.
				NORA nora = new NORA();
				Adatbazis.DB.DbForintBer.AddToNORA(nora);
				szamfejtes.szDB.NORA = nora;
				bool? FNAPR = null;
				//NORA ONapjai
				PropertyInfo[] tt = typeof(NORA).GetProperties(BindingFlags.Public | BindingFlags.Instance);
				StringBuilder onnaptar = new StringBuilder(szamfejtes.szDB.NAPTAR, NapSzam);
				for (int i = 1; i <= sor.Napok.Count(); i++)
				{
					Nap aktualisNap = sor.Napok[i - 1];

					if (aktualisNap.NapTipus == 18)
					{
						onnaptar[i - 1] = "U"[0];
					}
					else if (aktualisNap.NapTipus == 1001)
					{
						onnaptar[i - 1] = "P"[0];
					}
					else if (aktualisNap.NapTipus == 1002)
					{
						onnaptar[i - 1] = "S"[0];
					}
					else if (aktualisNap.NapTipus == 1000)
					{
						onnaptar[i - 1] = "M"[0];
						// The hours go into the NORA property named "N" plus the day number, found
						// by reflection. If no such property exists, the day's hours are dropped.
						PropertyInfo priv = tt.FirstOrDefault(p => p.Name == "N" + i);
						if (priv != null)
						{
							priv.SetValue(szamfejtes.szDB.NORA, aktualisNap.Oraszam, null);
						}
					}
					else
					{
						// An unpaid absence on a day that is not a workday in the company calendar
						// needs a decision. The question is asked only once per call, so once per
						// relationship, and the answer is reused for the rest of its days.
						if (Adatbazis.DB.DbForintBer.TAVOK.Any(t => t.TAVOKAZ == aktualisNap.NapTipus && t.FIZETETT == false) &&
						    szamfejtes.szDB.NAPTAR[i - 1] != "M"[0])
						{
							if (FNAPR == null)
							{
								FNAPR = MsgBox.Kerdes("Céges naptár szerinti pihenőnapra nem fizetett távollétet jelölt. Beosztás szerinti munkanapként vegye a program figyelembe a számfejtés során?", "Kérdés", MessageBoxDefaultButton.Button1) == MsgBoxDialogResult.Yes;
							}
							if (FNAPR == true)
							{
								onnaptar[i - 1] = "M"[0];
							}
							else
							{
								onnaptar[i - 1] = szamfejtes.szDB.NAPTAR[i - 1];
							}
						}
						else
						{
							// Any other code, including 1003 and paid absences, becomes a workday
							// unless the day is outside the employment period ('0').
							onnaptar[i - 1] = szamfejtes.szDB.NAPTAR[i - 1] == '0' ? '0' : "M"[0];
						}
					}
				}
				szamfejtes.szDB.NAPTAR = onnaptar.ToString();
				szamfejtes.NaptarMasolasa();
			}

			// ToList takes a copy first, so deleting records does not change the collection being
			// enumerated. Old absence records are removed before they are rebuilt from the file.
			foreach (SZTAVOL sztav in szamfejtes.szDB.SZTAVOL.ToList())
			{
				Adatbazis.DB.DbForintBer.SZTAVOL.DeleteObject(sztav);
			}

			short utolsoTavolletNapIndex = 0;

			//megnézzük, mely napok vannak nem céges naptárban fenn, és rögzítjük a távollét rögzítést a végére tevő algoritmusban
			for (short sorszam = 1; sorszam <= sor.Napok.Count() + 1; sorszam++)
			{
				int? aktAlBer = null;
				if (sorszam <= sor.Napok.Count())
				{
					aktAlBer = sor.Napok[sorszam - 1].NapTipus;
				}

				// A run closes when the day code changes. It covers the days from its opening day
				// up to the previous day, and its hours are whatever osszLedolgozottOra collected.
				// Example: code 19 on days 5-7 with 8 h each, then 'M' on day 8, gives TOL 5, IG 7
				// and 24 hours.
				if (utolsoTavolletKod != null && utolsoTavolletKod != aktAlBer)
				{
					SZTAVOL ABerTav = new SZTAVOL();
					szamfejtes.szDB.SZTAVOL.Add(ABerTav);
					ABerTav.TOL = utolsoTavolletNapIndex;
					ABerTav.IG = (short) (sorszam - 1);
					ABerTav.TAVOKAZ = utolsoTavolletKod ?? 0;
					// First needs the code to exist in TAVOK. Its FIZETETT value decides between
					// the paid and the unpaid branch.
					ABerTav.FIZETETT = Adatbazis.DB.DbForintBer.TAVOK.First(ok => ok.TAVOKAZ == (utolsoTavolletKod ?? 0)).FIZETETT ?? false;

					if (ABerTav.FIZETETT == true)
					{
						szamfejtes.TavolletNapOraDijSzamitas(ABerTav);
						// When the computed hours differ from the imported ones, the imported
						// hours become the manual value and the amount is scaled in proportion.
						// Example: 24 h and 30000 computed against 16 h imported gives 20000. The
						// zero check prevents a division by zero.
						if (ABerTav.OrakSzama != osszLedolgozottOra)
						{
							ABerTav.KeziOrakSzama = osszLedolgozottOra;
							if (ABerTav.OrakSzama != 0)
							{
								ABerTav.KeziOsszeg = ABerTav.Osszeg *
								                     (ABerTav.KeziOrakSzama / ABerTav.OrakSzama);
							}
						}

						// For these three codes the day count is derived from the hours, divided
						// by the daily working time on the run's last day. Example: 12 h / 8 gives
						// 1.5 days, passed through Kerekit2 when it differs from NapokSzama.
						if (ABerTav.TAVOKAZ == 17 || ABerTav.TAVOKAZ == 16 || ABerTav.TAVOKAZ == 49)
						{
							decimal orakSzama = (ABerTav.KeziOrakSzama ?? ABerTav.OrakSzama ?? 0);
							decimal AktOrak = orakSzama /
							                  szamfejtes.NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt, ABerTav.IG ?? 1));
							if (ABerTav.NapokSzama != AktOrak)
							{
								ABerTav.KeziNapokSzama = ((decimal) AktOrak).Kerekit2();
							}
						}
					}
					else
					{
						// For unpaid absence the day count comes from the calculation. The hours
						// are that count times the daily working time on the run's last day.
						ABerTav.NapokSzama = szamfejtes.NapokSzamaNemFizetettTavollethez(ABerTav.TOL ?? 0, ABerTav.IG ?? 0);
						ABerTav.OrakSzama = ABerTav.NapokSzama * szamfejtes.NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt, ABerTav.IG ?? 1));
					}

					ABerTav.MODDATE = DateTime.Now;
					ABerTav.MODNEV = Globalis.Felhasznalo.Nev;
					utolsoTavolletKod = null;
				}

				// Work, rest, free and empty days (1000-1003) never open a run. Holiday (18) and
				// absence codes do.
				if ((aktAlBer != 1003) &&
				    (aktAlBer != 1000) &&
				    (aktAlBer != 1001) &&
				    (aktAlBer != 1002)
				)
				{
					if (aktAlBer != null)
					{
						// This adds to the open run, or to nothing when a new run is about to
						// start, because the opening step below resets the sum. A holiday with 0
						// hours counts as one full daily working time.
						osszLedolgozottOra += sor.Napok[sorszam - 1].Oraszam;
					}

					if ((aktAlBer == 18) && (sor.Napok[sorszam - 1].Oraszam == decimal.Zero))
					{
						osszLedolgozottOra +=
							szamfejtes.NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt, sorszam));
					}

					// This opens a run on this day. Because closing happens above in the same
					// step, back-to-back different codes produce adjacent runs.
					if (utolsoTavolletKod == null && aktAlBer != null)
					{
						osszLedolgozottOra = sor.Napok[sorszam - 1].Oraszam;
						if ((aktAlBer == 18) && (sor.Napok[sorszam - 1].Oraszam == decimal.Zero))
						{
							osszLedolgozottOra =
								szamfejtes.NapiMunkaido(new DateTime(Globalis.SzamfejtesiEvInt, Globalis.AktualisHonapInt,
									sorszam));
						}
						utolsoTavolletNapIndex = sorszam;
						utolsoTavolletKod = aktAlBer;
					}
				}
			}
			// Rebuilds the calendar-dependent values, then recalculates.
			szamfejtes.NaptarFrissit(SzamfejtesNaptar.FizetettTavollet);
			szamfejtes.MunkaEsUnnepnapokSzemelyesNaptarbol();
			szamfejtes.MunkaEsUnnepnapokCegesNaptarbol();
			szamfejtes.Szamol();
			// Manual totals that equal the recalculated ones are cleared, so only real differences
			// remain stored as overrides.
			if (szamfejtes.szDB.KeziLedolgozottOrakSzama == szamfejtes.szDB.LedolgozottOrakSzama)
			{
				szamfejtes.szDB.KeziLedolgozottOrakSzama = null;
			}
			if (szamfejtes.szDB.KeziLedolgozottNapokSzama == szamfejtes.szDB.LedolgozottNapokSzama)
			{
				szamfejtes.szDB.KeziLedolgozottNapokSzama = null;
			}
		}

		/// <summary>
		/// Double-clicking the selection header inverts every checkbox that is not read-only. The
		/// current cell is cleared first so a cell being edited does not keep its own value, and it
		/// is restored afterwards.
		/// </summary>
		private void GridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			DataGridViewCell akt = GridView.CurrentCell;
			GridView.CurrentCell = null;

			if (GridView.Columns[e.ColumnIndex].Name == "KIVALASZT")
			{
				foreach (DataGridViewRow sor in GridView.Rows)
				{
					if (!sor.Cells["KIVALASZT"].ReadOnly)
					{
						sor.Cells["KIVALASZT"].Value = !(bool) sor.Cells["KIVALASZT"].FormattedValue;
					}
				}
			}
			GridView.CurrentCell = akt;
		}

		/// <summary>
		/// Cancelling the dialog leaves the path unchanged.
		/// </summary>
		private void tallozButton_Click(object sender, EventArgs e)
		{
			openFileDialog.InitialDirectory = eleresiUtTextBox.Text;

			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			eleresiUtTextBox.Text = openFileDialog.FileName;
		}

		/// <summary>
		/// The OK button is enabled only when CSVFileOlvas returns true. The folder of the entered
		/// path is remembered even if no row was accepted. The progress bar is hidden in every
		/// case, including on an exception.
		/// </summary>
		private void UtvonalMegnyitButton_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				GridView.Rows.Clear();

				if (CSVFileOlvas(eleresiUtTextBox.Text))
				{
					SzamfejtesGridBetoltese();
					OKButton.Enabled = true;
				}

				HibaGridView.Rows.Clear();
				foreach (string uzenet in Uzenetek)
				{
					HibaGridView.Rows.Add(new[] {uzenet});
				}
				if (HibaGridView.RowCount > 0)
				{
					HibaGridView.FirstDisplayedScrollingRowIndex = HibaGridView.RowCount - 1;
				}
				Ber.Properties.Settings.Default.UtolsoOLMImportUtvonal = eleresiUtTextBox.Text.GetDirectoryNameEx();
				Ber.Properties.Settings.Default.Save();
			}
			catch (Exception ex)
			{
				MsgBox.Show(string.Format("Hiba, nem sikerült megnyitni az import állományt!({0})", ex.Message), "Hiba", MsgButtons.OK, MsgBoxIcon.Error);
				log.Error("Nem sikerült megnyitni az import állományt!", ex);
			}
			finally
			{
				Program.foForm.progressBar.Visible = false;
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Returns false only when the file does not exist or an exception occurs, with a message
		/// added in both cases. Rejected rows are reported but still give true. Each row needs at
		/// least 72 fields: number, name and cost centre code, then a type and hours pair for each
		/// of 31 days, then 7 bonus values.
		/// </summary>
		private bool CSVFileOlvas(string FileNev)
		{
			List<JOGVISZONY> Jogviszonyok = Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Alkalmazott).ToList();

			OLMSorok.Clear();
			Uzenetek.Clear();

			Program.foForm.progressBar.Minimum = 0;
			Program.foForm.progressBar.Value = 0;
			Program.foForm.progressBar.Visible = true;

			string[] sorok;
			try
			{
				if (!File.Exists(FileNev))
				{
					Uzenetek.Add("Nem létezik vagy nem nyitható meg az import állomány!");
					return false;
				}

				if (FileFormatumLista.KivalasztottElem == UTF8)
				{
					sorok = File.ReadAllLines(FileNev, Encoding.UTF8);
				}
				else
				{
					// The non-UTF-8 option decodes with code page 852.
					sorok = File.ReadAllLines(FileNev, Encoding.GetEncoding(852));
				}

				Program.foForm.progressBar.Maximum = sorok.Count();

				foreach (string sor in sorok)
				{
					Program.foForm.progressBar.Value++;
					Application.DoEvents();

					if (sor.Trim() == "")
					{
						continue;
					}

					bool Jo = true;
					string[] mezok = sor.Split(new char[] {';'});

					if (mezok.Count() >= 72)
					{
						// A header row is recognised by its first field and skipped. Only rows
						// with the full field count are checked for this.
						if (mezok[0] == "Torzsszam" || mezok[0] == "Törzsszám")
						{
							continue;
						}

						string JogvisznoyStr = "(név: " + mezok[1].Trim() + ", törzsszám: " + mezok[0].Trim() + ")";

						OLMSor ujsor = new OLMSor();

						ujsor.TorzsSzam = mezok[0].Trim();

						// The row's number is matched against the person's ADOAZON among the
						// relationships valid this month.
						var j = Jogviszonyok.Where(j2 => j2.SZEMELY.ADOAZON == ujsor.TorzsSzam);
						int jv = j.Count();

						if (jv == 0)
						{
							Uzenetek.Add("Nincs az adott hónapban érvényes alkalmazott,szakmunkástanuló vagy közfoglalkoztatott jogviszonya a bejegyzéshez, a bejegyzés nem importálható! " + JogvisznoyStr);
							continue;
						}

						var s = OLMSorok.Where(s2 => s2.TorzsSzam == ujsor.TorzsSzam);
						int sr = s.Count();

						// A person with several relationships may appear once per relationship.
						// Example: with 2 relationships, the first accepted row takes index 0 and
						// the second index 1, in FoglalkozasJellege order, and a third is
						// rejected. Only accepted rows occupy a slot.
						if (sr >= jv)
						{
							Uzenetek.Add("Több sor szerepel az állományban mint amennyi adott hónapban érvényes alkalmazott,szakmunkástanuló vagy közfoglalkoztatott jogviszonya van, a bejegyzés nem importálható! " + JogvisznoyStr);
							continue;
						}

						int i = 0;
						foreach (JOGVISZONY foviszony in j.OrderBy(j2 => j2.FoglalkozasJellege))
						{
							if (i == sr)
							{
								ujsor.jogviszony = foviszony;
								break;
							}
							i++;
						}

						ujsor.Nev = mezok[1].Trim();
						// Only the first letter of the names is compared. A difference is
						// reported, but the row is still imported.
						if (ujsor.jogviszony.SZEMELY.TeljesNev(Segedeszkoz.NevTipus.Mostani).Left(1) != ujsor.Nev.Left(1))
						{
							Uzenetek.Add("Különböző személynév tartozik az adóazonosítóhoz az adatbázisban (" + ujsor.jogviszony.SZEMELY.TeljesNev(Segedeszkoz.NevTipus.Mostani) + ") és az import állományban (" + ujsor.Nev + ")! " + JogvisznoyStr);
						}

						// The cost centre field is read only when the company uses cost centres.
						// An empty code is accepted, and the row's cost centre is then whatever
						// the lookup found.
						if (Adatbazis.DB.vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1)
						{
							ujsor.KoltseghelyKod = mezok[2].Trim();
							KTGHELY ktgCeg = Adatbazis.DB.vallalat.KTGHELY.FirstOrDefault(k => k.Kod == ujsor.KoltseghelyKod);
							if (ujsor.KoltseghelyKod != "" && ktgCeg == null)
							{
								Uzenetek.Add("Nincs az adatbázisban " + ujsor.KoltseghelyKod + " kódú költséghely, a bejegyzés nem importálható! " +
								             JogvisznoyStr);
								continue;
							}
							else
							{
								ujsor.Koltseghely = ktgCeg;
							}
						}

						//Napok
						for (int nap = 1; nap <= NapSzam; nap++)
						{
							string naptipus;
							// Day n uses fields 2n+1 for the type and 2n+2 for the hours. Day 1
							// uses fields 3-4 and day 31 uses fields 63-64.
							naptipus = mezok[2*(nap - 1) + 3];
							if (naptipus == "")
							{
								ujsor.Napok[nap - 1].NapTipus = 1003;
							}
							else
							{
								ujsor.Napok[nap - 1].NapTipus = OLMNapTipusbolSajatNaptipus(naptipus);
								if (ujsor.Napok[nap - 1].NapTipus == null)
								{
									Uzenetek.Add("Hibás naptípus kód (" + naptipus + ",nap:" + nap + "), a bejegyzés nem importálható!" + JogvisznoyStr);
									// Jo only marks the row as rejected. Parsing continues, so
									// every bad cell of the row gets its own message.
									Jo = false;
								}
							}

							string oraszam = mezok[2 * (nap - 1) + 4];
							if (oraszam.tryToDecimal())
							{
								ujsor.Napok[nap - 1].Oraszam = oraszam.toDecimal();
							}
							else if (oraszam == "")
							{
								ujsor.Napok[nap - 1].Oraszam = default(decimal);
							}
							else
							{
								Uzenetek.Add("Hibás óraszám megadás (" + oraszam + ",nap:" + nap + "), a bejegyzés nem importálható!" + JogvisznoyStr);
								Jo = false;
							}
						}

						//Bérpótlékok
						for (int Potlek = 1; Potlek <= PotlekSzam; Potlek++)
						{
							string potlekOrak;
							// Bonus slots 1-7 are fields 65-71. An empty cell means 0.
							potlekOrak = mezok[((Potlek - 1) + 65)];
							if (potlekOrak.tryToDecimal())
							{
								ujsor.BerPotlekok[Potlek - 1] = potlekOrak.toDecimal();
							}
							else if (potlekOrak == "")
							{
								ujsor.BerPotlekok[Potlek - 1] = default(decimal);
							}
							else
							{
								Uzenetek.Add("Hibás bérpótlék óraszám megadás (" + potlekOrak + ",nap:" + Potlek + "), a bejegyzés nem importálható!" + JogvisznoyStr);
								Jo = false;
							}
						}

						if (Jo)
						{
							OLMSorok.Add(ujsor);
						}
					}
					else
					{
						if (mezok.Count() >= 2)
						{
							Uzenetek.Add("Nem megfelelő az oszlopok száma (" + mezok[1] + "), a bejegyzés nem importálható!");
						}
						else if (mezok.Count() >= 1)
						{
							Uzenetek.Add("Nem megfelelő az oszlopok száma (" + mezok[0] + "), a bejegyzés nem importálható!");
						}
						else
						{
							Uzenetek.Add("Nem megfelelő az oszlopok száma, a bejegyzés nem importálható!");
						}
					}
				}
			}
			catch (Exception ex)
			{
				log.Error("OLM import hiba:", ex);
				Uzenetek.Add("Adatfeldolgozási hiba: " + ex.Message);
				Program.foForm.progressBar.Visible = false;
				return false;
			}
			Program.foForm.progressBar.Visible = false;
			return true;
		}

		/// <summary>
		/// Maps a code from the file to the program's day or absence code, and returns null for an
		/// unknown code. Several file codes share one target, for example "P" and "8" both give
		/// 1001. CSVFileOlvas handles the empty string itself before calling this.
		/// </summary>
		private int? OLMNapTipusbolSajatNaptipus(string OLMTipus)
		{
			int? result = null;

			// M - Munkanap (1000)
			if (OLMTipus == "M")
			{
				result = 1000;
			}
				// P - Pihenőnap (1001)
			else
				if (OLMTipus == "P")
				{
					result = 1001;
				}
				else
					if (OLMTipus == "8")
					{
						result = 1001;
					}
					// S - Szabadnap (1002)
					else
						if (OLMTipus == "S")
						{
							result = 1002;
						}
						else
							if (OLMTipus == "5")
							{
								result = 1002;
							}
							// U - Ünnepnap (18)
							else
								if (OLMTipus == "U")
								{
									result = 18;
								}
								// 2 - (16 - C5 - Betegség (táppénz munkahelyen) (1))
								else
									if (OLMTipus == "2")
									{
										result = 16;
									}
									// 1 - (17 - C6 - Betegellátás (táppénz - mellékjövedelem) (1))
									else
										if (OLMTipus == "1")
										{
											result = 17;
										}
										else
											if (OLMTipus == "86")
											{
												result = 17;
											}
											else
												if (OLMTipus == "4")
												{
													result = 19;
												}
												else
													if (OLMTipus == "46")
													{
														result = 20;
													}
													else
														if (OLMTipus == "91")
														{
															result = 21;
														}
														else
															if (OLMTipus == "85")
															{
																result = 21;
															}
															else
																if (OLMTipus == "6")
																{
																	result = 22;
																}
																else
																	if (OLMTipus == "92")
																	{
																		result = 23;
																	}
																	else
																		if (OLMTipus == "11")
																		{
																			result = 1;
																		}
																		else
																			if (OLMTipus == "21")
																			{
																				result = 2;
																			}
																			else
																				if (OLMTipus == "22")
																				{
																					result = 3;
																				}
																				else
																					if (OLMTipus == "23")
																					{
																						result = 4;
																					}
																					else
																						if (OLMTipus == "69")
																						{
																							result = 5;
																						}
																						else
																							if (OLMTipus == "71")
																							{
																								result = 6;
																							}
																							else
																								if (OLMTipus == "24")
																								{
																									result = 7;
																								}
																								else
																									if (OLMTipus == "12")
																									{
																										result = 8;
																									}
																									else
																										if (OLMTipus == "41")
																										{
																											result = 9;
																										}
																										else
																											if (OLMTipus == "30")
																											{
																												result = 10;
																											}
																											else
																												if (OLMTipus == "73")
																												{
																													result = 11;
																												}
																												else
																													if (OLMTipus == "3")
																													{
																														result = 12;
																													}
																													else
																														if (OLMTipus == "26")
																														{
																															result = 13;
																														}
																														else
																															if (OLMTipus == "84")
																															{
																																result = 14;
																															}
																															else
																																if (OLMTipus == "25")
																																{
																																	result = 15;
																																}
																																else
																																	if (OLMTipus == "51")
																																	{
																																		result = 40;
																																	}
																																	else
																																		if (OLMTipus == "93")
																																		{
																																			result = 41;
																																		}
																																		else
																																			if (OLMTipus == "56000")
																																			{
																																				result = 42;
																																			}
																																			else
																																				if (OLMTipus == "42")
																																				{
																																					result = 43;
																																				}
			else
				if (OLMTipus == "7")
				{
					result = 11;
				}
				else
					if (OLMTipus == "34")
					{
						result = 11;
					}
					else
						if (OLMTipus == "35")
						{
							result = 17;
						}
						else
							if (OLMTipus == "") //"1003 - munkanap"
							{
								result = 1003;
							}
			return result;
		}

		/// <summary>
		/// Ctrl+M triggers the open button. Every other key is left unhandled for the base form.
		/// </summary>
		private void OLMSzamfejtesForm_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = true;
			if (e.KeyCode == Keys.M && e.Control)
			{
				UtvonalMegnyitButton.PerformClick();
				return;
			}
			e.Handled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The column order of GridView and PotlekGridView matches the value
		/// arrays that SzamfejtesGridBetoltese and PotlekGridBetoltese pass to Rows.Add.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle gridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle potlekGridViewCellStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OLMSzamfejtesForm));
			DataGridViewCellStyle hibaGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle uzenetCellStyle = new DataGridViewCellStyle();
			megseButton = new Button();
			labelFH90 = new Label();
			OKButton = new Button();
			GridView = new GridViewControl();
			KIVALASZT = new DataGridViewCheckBoxColumn();
			NEV = new DataGridViewTextBoxColumn();
			FOGJEL = new DataGridViewTextBoxColumn();
			FOGMOD = new DataGridViewTextBoxColumn();
			SZAMFEJTETT = new DataGridViewCheckBoxColumn();
			UtvonalMegnyitButton = new Button();
			tallozButton = new Button();
			eleresiUtTextBox = new TextBox();
			label1 = new Label();
			openFileDialog = new OpenFileDialog();
			PotlekGridView = new GridViewControl();
			SORSZAM = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			KOD = new DataGridViewComboBoxColumn();
			label2 = new Label();
			HibaGridView = new GridViewControl();
			UZENET = new DataGridViewTextBoxColumn();
			FileFormatumLista = new ListaUserControl();
			label15 = new Label();
			((ISupportInitialize) errorProviderAll).BeginInit();
			((ISupportInitialize) GridView).BeginInit();
			((ISupportInitialize) PotlekGridView).BeginInit();
			((ISupportInitialize) HibaGridView).BeginInit();
			SuspendLayout();
			// 
			// megseButton
			// 
			megseButton.BackColor = Color.Transparent;
			megseButton.DialogResult = DialogResult.Cancel;
			megseButton.Location = new Point(12, 626);
			megseButton.Name = "megseButton";
			megseButton.Size = new Size(144, 25);
			megseButton.TabIndex = 7;
			megseButton.TabStop = false;
			megseButton.Text = "Kilép (Esc)";
			megseButton.UseVisualStyleBackColor = false;
			megseButton.Click += new EventHandler(megseButton_Click);
			// 
			// labelFH90
			// 
			labelFH90.BackColor = Color.Transparent;
			labelFH90.Dock = DockStyle.Top;
			labelFH90.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 238);
			labelFH90.Location = new Point(0, 0);
			labelFH90.Name = "labelFH90";
			labelFH90.Size = new Size(839, 35);
			labelFH90.TabIndex = 0;
			labelFH90.Text = "CSV import és számfejtés";
			labelFH90.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// OKButton
			// 
			OKButton.BackColor = Color.Transparent;
			OKButton.DialogResult = DialogResult.OK;
			OKButton.Enabled = false;
			OKButton.Location = new Point(683, 628);
			OKButton.Name = "OKButton";
			OKButton.Size = new Size(144, 25);
			OKButton.TabIndex = 8;
			OKButton.Text = "Számfejt (Ctrl-Ent)";
			OKButton.UseVisualStyleBackColor = false;
			OKButton.Click += new EventHandler(OKButton_Click);
			// 
			// GridView
			// 
			GridView.AllowUserToAddRows = false;
			GridView.AllowUserToDeleteRows = false;
			GridView.AtugorjaNemolvashatoCellakat = false;
			GridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			GridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			GridView.CheckBoxbolKiugrik = true;
			GridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			GridView.Columns.AddRange(new DataGridViewColumn[] {KIVALASZT, NEV, FOGJEL, FOGMOD, SZAMFEJTETT});
			GridView.ComboBoxLenyilik = true;
			GridView.CsakSzamTipusuMezok = false;
			gridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			gridViewCellStyle.BackColor = SystemColors.Window;
			gridViewCellStyle.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
			gridViewCellStyle.ForeColor = SystemColors.ControlText;
			gridViewCellStyle.SelectionBackColor = SystemColors.GradientInactiveCaption;
			gridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
			gridViewCellStyle.WrapMode = DataGridViewTriState.False;
			GridView.DefaultCellStyle = gridViewCellStyle;
			GridView.DuplaKattGomb = null;
			GridView.DynamicBackGround = true;
			GridView.errorProvider = null;
			GridView.KeresesEngedelyezett = true;
			GridView.Location = new Point(11, 261);
			GridView.MultiSelect = false;
			GridView.Name = "GridView";
			GridView.NemKellCombotNyitniLegkozelebb = false;
			GridView.RowHeadersVisible = false;
			GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			GridView.Size = new Size(816, 268);
			GridView.TabIndex = 6;
			GridView.UresCellabolEnterreKovetkezoCella = false;
			GridView.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(GridView_ColumnHeaderMouseDoubleClick);
			// 
			// KIVALASZT
			// 
			KIVALASZT.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			KIVALASZT.HeaderText = "Kiválaszt";
			KIVALASZT.Name = "KIVALASZT";
			KIVALASZT.Width = 72;
			// 
			// NEV
			// 
			NEV.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			NEV.HeaderText = "Név";
			NEV.Name = "NEV";
			// 
			// FOGJEL
			// 
			FOGJEL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			FOGJEL.HeaderText = "Foglalkozás jellege";
			FOGJEL.Name = "FOGJEL";
			FOGJEL.ReadOnly = true;
			FOGJEL.Width = 141;
			// 
			// FOGMOD
			// 
			FOGMOD.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			FOGMOD.HeaderText = "Foglalkozás módja";
			FOGMOD.Name = "FOGMOD";
			FOGMOD.ReadOnly = true;
			FOGMOD.Width = 139;
			// 
			// SZAMFEJTETT
			// 
			SZAMFEJTETT.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			SZAMFEJTETT.HeaderText = "Számfejtett";
			SZAMFEJTETT.Name = "SZAMFEJTETT";
			SZAMFEJTETT.ReadOnly = true;
			SZAMFEJTETT.Width = 92;
			// 
			// UtvonalMegnyitButton
			// 
			UtvonalMegnyitButton.BackColor = Color.Transparent;
			UtvonalMegnyitButton.Location = new Point(695, 30);
			UtvonalMegnyitButton.Name = "UtvonalMegnyitButton";
			UtvonalMegnyitButton.Size = new Size(132, 27);
			UtvonalMegnyitButton.TabIndex = 3;
			UtvonalMegnyitButton.Text = "Megnyit (Ctrl-M)";
			UtvonalMegnyitButton.UseVisualStyleBackColor = false;
			UtvonalMegnyitButton.Click += new EventHandler(UtvonalMegnyitButton_Click);
			// 
			// tallozButton
			// 
			tallozButton.BackColor = Color.Transparent;
			tallozButton.Location = new Point(559, 30);
			tallozButton.Name = "tallozButton";
			tallozButton.Size = new Size(130, 27);
			tallozButton.TabIndex = 2;
			tallozButton.Text = "Tallózás (Ctrl-T)";
			tallozButton.UseVisualStyleBackColor = false;
			tallozButton.Click += new EventHandler(tallozButton_Click);
			// 
			// eleresiUtTextBox
			// 
			eleresiUtTextBox.Location = new Point(98, 32);
			eleresiUtTextBox.Name = "eleresiUtTextBox";
			eleresiUtTextBox.Size = new Size(447, 23);
			eleresiUtTextBox.TabIndex = 1;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.BackColor = Color.Transparent;
			label1.Location = new Point(10, 35);
			label1.Name = "label1";
			label1.Size = new Size(82, 16);
			label1.TabIndex = 4;
			label1.Text = "Import fájl:";
			// 
			// openFileDialog
			// 
			openFileDialog.Filter = "OLM CSV állományok (*.csv)|*.csv";
			// 
			// PotlekGridView
			// 
			PotlekGridView.AllowUserToAddRows = false;
			PotlekGridView.AllowUserToDeleteRows = false;
			PotlekGridView.AtugorjaNemolvashatoCellakat = true;
			PotlekGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			PotlekGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			PotlekGridView.CheckBoxbolKiugrik = true;
			PotlekGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			PotlekGridView.Columns.AddRange(new DataGridViewColumn[] {SORSZAM, dataGridViewTextBoxColumn1, KOD});
			PotlekGridView.ComboBoxLenyilik = true;
			PotlekGridView.CsakSzamTipusuMezok = false;
			potlekGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			potlekGridViewCellStyle.BackColor = SystemColors.Window;
			potlekGridViewCellStyle.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
			potlekGridViewCellStyle.ForeColor = Color.FromArgb(0, 64, 64);
			potlekGridViewCellStyle.SelectionBackColor = SystemColors.GradientInactiveCaption;
			potlekGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
			potlekGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			PotlekGridView.DefaultCellStyle = potlekGridViewCellStyle;
			PotlekGridView.DuplaKattGomb = null;
			PotlekGridView.DynamicBackGround = true;
			PotlekGridView.errorProvider = null;
			PotlekGridView.KeresesEngedelyezett = true;
			PotlekGridView.Location = new Point(11, 61);
			PotlekGridView.MultiSelect = false;
			PotlekGridView.Name = "PotlekGridView";
			PotlekGridView.NemKellCombotNyitniLegkozelebb = false;
			PotlekGridView.RowHeadersVisible = false;
			PotlekGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			PotlekGridView.Size = new Size(534, 194);
			PotlekGridView.TabIndex = 4;
			PotlekGridView.TabStop = false;
			PotlekGridView.UresCellabolEnterreKovetkezoCella = false;
			// 
			// SORSZAM
			// 
			SORSZAM.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			SORSZAM.HeaderText = "Sorszám";
			SORSZAM.Name = "SORSZAM";
			SORSZAM.ReadOnly = true;
			SORSZAM.Width = 88;
			// 
			// dataGridViewTextBoxColumn1
			// 
			dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewTextBoxColumn1.HeaderText = "Név";
			dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			dataGridViewTextBoxColumn1.ReadOnly = true;
			dataGridViewTextBoxColumn1.Width = 58;
			// 
			// KOD
			// 
			KOD.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			KOD.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
			KOD.FlatStyle = FlatStyle.Flat;
			KOD.HeaderText = "Bérpótlék kód";
			KOD.Name = "KOD";
			// 
			// label2
			// 
			label2.BackColor = Color.Transparent;
			label2.Font = new Font("Verdana", 9.75F);
			label2.ForeColor = Color.FromArgb(0, 64, 64);
			label2.Location = new Point(551, 63);
			label2.Name = "label2";
			label2.Size = new Size(276, 163);
			label2.TabIndex = 8;
			label2.Text = resources.GetString("label2.Text");
			// 
			// HibaGridView
			// 
			HibaGridView.AllowUserToAddRows = false;
			HibaGridView.AllowUserToDeleteRows = false;
			HibaGridView.AllowUserToOrderColumns = true;
			HibaGridView.AllowUserToResizeColumns = false;
			HibaGridView.AllowUserToResizeRows = false;
			HibaGridView.AtugorjaNemolvashatoCellakat = false;
			HibaGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			HibaGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			HibaGridView.CheckBoxbolKiugrik = true;
			HibaGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			HibaGridView.Columns.AddRange(new DataGridViewColumn[] {UZENET});
			HibaGridView.ComboBoxLenyilik = false;
			HibaGridView.CsakSzamTipusuMezok = false;
			hibaGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			hibaGridViewCellStyle.BackColor = SystemColors.Window;
			hibaGridViewCellStyle.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
			hibaGridViewCellStyle.ForeColor = SystemColors.ControlText;
			hibaGridViewCellStyle.SelectionBackColor = SystemColors.GradientInactiveCaption;
			hibaGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
			hibaGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			HibaGridView.DefaultCellStyle = hibaGridViewCellStyle;
			HibaGridView.DuplaKattGomb = null;
			HibaGridView.DynamicBackGround = true;
			HibaGridView.errorProvider = null;
			HibaGridView.KeresesEngedelyezett = true;
			HibaGridView.Location = new Point(11, 535);
			HibaGridView.Name = "HibaGridView";
			HibaGridView.NemKellCombotNyitniLegkozelebb = false;
			HibaGridView.ReadOnly = true;
			HibaGridView.RowHeadersVisible = false;
			HibaGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			HibaGridView.Size = new Size(816, 87);
			HibaGridView.TabIndex = 9;
			HibaGridView.TabStop = false;
			HibaGridView.UresCellabolEnterreKovetkezoCella = false;
			// 
			// UZENET
			// 
			UZENET.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			uzenetCellStyle.WrapMode = DataGridViewTriState.True;
			UZENET.DefaultCellStyle = uzenetCellStyle;
			UZENET.HeaderText = "Üzenet";
			UZENET.Name = "UZENET";
			UZENET.ReadOnly = true;
			// 
			// FileFormatumLista
			// 
			FileFormatumLista.AlapErtek = "utca";
			FileFormatumLista.AzonositoLatszik = false;
			FileFormatumLista.BackColor = Color.Transparent;
			FileFormatumLista.ElobbErtek = false;
			FileFormatumLista.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
			FileFormatumLista.KivalasztottAzon = "";
			FileFormatumLista.KivalasztottElem = "";
			FileFormatumLista.LehetUres = false;
			FileFormatumLista.Location = new Point(636, 227);
			FileFormatumLista.Margin = new Padding(4);
			FileFormatumLista.Name = "FileFormatumLista";
			FileFormatumLista.Size = new Size(123, 25);
			FileFormatumLista.SorokSzama = 6;
			FileFormatumLista.TabIndex = 5;
			FileFormatumLista.TextBoxHatterszin = Color.FromArgb(245, 241, 163);
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.BackColor = Color.Transparent;
			label15.Location = new Point(551, 231);
			label15.Name = "label15";
			label15.Size = new Size(79, 16);
			label15.TabIndex = 10;
			label15.Text = "Formátum:";
			// 
			// OLMSzamfejtesForm
			// 
			AutoScaleDimensions = new SizeF(8F, 16F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(839, 663);
			Controls.Add(FileFormatumLista);
			Controls.Add(label15);
			Controls.Add(HibaGridView);
			Controls.Add(label2);
			Controls.Add(PotlekGridView);
			Controls.Add(UtvonalMegnyitButton);
			Controls.Add(tallozButton);
			Controls.Add(eleresiUtTextBox);
			Controls.Add(label1);
			Controls.Add(GridView);
			Controls.Add(labelFH90);
			Controls.Add(megseButton);
			Controls.Add(OKButton);
			Megjelenites = OsForm.MegjelenitesiMod.Jobbrol;
			Name = "OLMSzamfejtesForm";
			Tag = "";
			Text = "Automatikus számfejtés";
			KeyDown += new KeyEventHandler(OLMSzamfejtesForm_KeyDown);
			((ISupportInitialize) errorProviderAll).EndInit();
			((ISupportInitialize) GridView).EndInit();
			((ISupportInitialize) PotlekGridView).EndInit();
			((ISupportInitialize) HibaGridView).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
