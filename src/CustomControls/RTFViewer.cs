/*
 * Loads an RTF template into a TX TextControl, replaces its field markers with data, and then
 * shows, prints or exports the result. Betolt is the main entry point. When Riport is set, it
 * first runs Riport.Letrehoz on the background worker while a loader picture is shown, then copies
 * the report's data objects and Mezok into this control. It then reads the RTF either from
 * RiportFileNev on disk (KulsoFiletHasznal) or from an embedded resource, and calls
 * AdatmezokBetoltese. That method finds every "[!...]" marker in the body and in the headers and
 * footers, and hands each one to AdatmezoKicserel. AdatmezoKicserel resolves the name from Mezok
 * first and from AlapertelmezettMezo second, then pads or cuts the value to the marker's own
 * width. Print and the menu handlers write the loaded document out as PDF, Word or a print job.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Reflection;
using System.Threading;
using ClassExtensions;
namespace Ber.CustomControls
{
	public partial class RTFViewer : UserControl
    {
        /// <summary>
        /// The logger is keyed to the declaring type, found through reflection on the current
        /// method.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Values for named fields, filled through MezoHozzaad or replaced wholesale by
		/// Riport.Mezok in Betolt. A marker name looked up here wins over the built-in names in
		/// AlapertelmezettMezo.
		/// </summary>
		private Dictionary<string, string> Mezok = new Dictionary<string, string>();
		/// <summary>
		/// The subset of Mezok whose keys were actually met in the document. It is reset at the
		/// start of each AdatmezokBetoltese and compared with Mezok at the end.
		/// </summary>
		private Dictionary<string, string> MegtalaltMezok = new Dictionary<string, string>();
		/// <summary>
		/// Returned by AdatmezoKicserel for markers that are too short or that no lookup can
		/// resolve. AdatmezokBetoltese compares replacement text against it.
		/// </summary>
		private const string HIBA = "HIBA!";
		/// <summary>
		/// Set on the worker thread by backgroundWorker_DoWork. Betolt cleared it before starting
		/// the worker and reads it only after IsBusy turns false.
		/// </summary>
		private Exception riportHiba;
		/// <summary>
		/// Used as the print job name by Print and by both print buttons.
		/// </summary>
		public string DokumentumNev { get; set; }
		#region properties
		/// <summary>
		/// A file path when KulsoFiletHasznal is true; otherwise the suffix of a manifest resource
		/// name. Betolt overwrites it from Riport when Riport is set.
		/// </summary>
		public string RiportFileNev { get; set; }
		/// <summary>
		/// Chooses between reading RiportFileNev from disk and reading it from the assembly's
		/// embedded resources.
		/// </summary>
		public bool KulsoFiletHasznal { get; set; }
		public VALLAL vallalat
		{
			get;
			set;
		}
		public SZEMELY szemely
		{
			get;
			set;
		}
		public JOGVISZONY jogviszony
		{
			get;
			set;
		}
		public SZAMFEJT szamfejt
		{
			get;
			set;
		}
		public RTFRiportAlap Riport
		{
			get;
			set;
		}
		/// <summary>
		/// Starts as true, so a new viewer is read-only until ReadOnly is set to false.
		/// </summary>
		private bool _readOnly = true;
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			// Keeps the control's EditMode in step with the flag. Betolt and AdatmezokBetoltese
			// also read _readOnly to decide whether the button bar may be shown.
			set
			{
				_readOnly = value;
				if (_readOnly)
				{
					textControl.EditMode = TXTextControl.EditMode.ReadOnly;
				}
				else
				{
					textControl.EditMode = TXTextControl.EditMode.Edit;
				}
			}
		}
		/// <summary>
		/// Passes straight through to the text control's ZoomFactor, with no range check here.
		/// </summary>
		public int ZoomPercent { get { return textControl.ZoomFactor; } set { textControl.ZoomFactor = value; } }
		#endregion

        /// <summary>
        /// The designer leaves the loader picture visible, so it is pushed behind and hidden until
        /// Betolt needs it.
        /// </summary>
        public RTFViewer()
        {
            InitializeComponent();
			DokumentumNev = "ElviTo Ber dokumentum";
			pictureBox.SendToBack();
			pictureBox.Visible = false;
			// Repeats the ReadOnly setter's mapping so that EditMode matches the initial _readOnly
			// value without going through the property.
			if (_readOnly)
			{
				textControl.EditMode = TXTextControl.EditMode.ReadOnly;
			}
			else
			{
				textControl.EditMode = TXTextControl.EditMode.Edit;
			}

        }
		/// <summary>
		/// Dictionary.Add throws on a duplicate mezoNev, so each field can be added only once.
		/// Fields added here are discarded if Betolt later takes Mezok from a non-null Riport.
		/// </summary>
		public void MezoHozzaad(string mezoNev, string Ertek)
		{
			Mezok.Add(mezoNev, Ertek);
		}
		/// <summary>
		/// Writes the loaded document to the output that tipus selects. Only the PDF path with
		/// PDFStreamKimenet true returns a stream; every other path returns null. Errors are shown
		/// in a message box and not rethrown.
		/// </summary>
		public Stream Print(short peldanySzam, NyomtatasBeallitasForm.KimenetTipus tipus = NyomtatasBeallitasForm.KimenetTipus.Nyomtatas, string FileNev = "", bool PDFStreamKimenet = false,System.Drawing.Printing.PrinterSettings printerSettings=null)
		{
			MemoryStream retvalStream = null;
			// ha nincs megjelenítve akkor sem működik megfelelően... Ezért a nyomtatásra elmentjük az állapotot és visszaállítjuk nyomtatás után.
			TXTextControl.ViewMode Ret = textControl.ViewMode;
			// The view is switched to Normal for the output and restored in finally, so the user's
			// view mode survives even when saving or printing fails.
			try
			{
				textControl.ViewMode = TXTextControl.ViewMode.Normal;
				// An empty FileNev skips directory creation. This is needed for the stream-only
				// PDF path and for plain printing.
				if (FileNev != "")
				{
					if (!Directory.Exists(FileNev.GetDirectoryNameEx()))
						Directory.CreateDirectory(FileNev.GetDirectoryNameEx());
				}
				if (tipus == NyomtatasBeallitasForm.KimenetTipus.PDF)
				{
					// Saves into a byte array and wraps it in a MemoryStream, so the caller gets
					// the PDF without touching the disk.
					if (PDFStreamKimenet)
					{
						byte[] retval;
						textControl.Save(out retval, TXTextControl.BinaryStreamType.AdobePDF);
						retvalStream = new System.IO.MemoryStream(retval);
					}
					else
					{
						textControl.Save(FileNev, TXTextControl.StreamType.AdobePDF);
					}
				}
				else if (tipus == NyomtatasBeallitasForm.KimenetTipus.EXCEL)
				{
					// An EXCEL request only shows an error: nothing is saved, and null is
					// returned.
					MsgBox.Hiba("Ezt a riport típust nem lehetséges Excel formátumban menteni!", "Hiba!");
				}
				else if (tipus == NyomtatasBeallitasForm.KimenetTipus.WORD)
				{
					// Word output always goes to FileNev. There is no stream variant here.
					textControl.Save(FileNev, TXTextControl.StreamType.WordprocessingML);
				}
				else
				{
					// Any tipus other than PDF, EXCEL and WORD ends up here as a printer job.
					PrintDocument docToPrint = new PrintDocument();
					// Explicit printer settings replace the defaults entirely, and peldanySzam is
					// then ignored. Without them, only the copy count is changed on the default
					// settings.
					if (printerSettings != null)
						docToPrint.PrinterSettings = printerSettings;
					else
						docToPrint.PrinterSettings.Copies = peldanySzam;
					docToPrint.DocumentName = DokumentumNev;
					textControl.Print(docToPrint);
				}
			}
			catch (Exception ex)
			{
				MsgBox.Hiba("Hiba a nyomtatandó állomány összeállítása közben!", ex);
			}
			finally
			{
				// Restores the view mode saved before the try block.
				textControl.ViewMode = Ret;
			}
			// This is null unless the PDF stream branch ran without error.
			return retvalStream;
		}

		/// <summary>
		/// Prints straight through the text control using DokumentumNev. The button is hidden in
		/// the designer and again in Betolt.
		/// </summary>
		private void nyomtatButton_Click(object sender, EventArgs e)
		{
			textControl.Print(DokumentumNev);
		}

		/// <summary>
		/// Opens the text control's print preview under DokumentumNev.
		/// </summary>
		private void nyomtatasiKepButton_Click(object sender, EventArgs e)
		{
			textControl.PrintPreview(DokumentumNev);
		}

		#region Adatmemezők behelyettesítése
		/// <summary>
		/// Loads and fills the report. AdatmezoketBetolti controls whether markers are replaced,
		/// and Lathatovateszi controls whether the text and status bar are shown at the end. Any
		/// failure, including one raised inside Riport.Letrehoz, hides the text and reports it in a
		/// message box. Riport.Takaritas runs in every case.
		/// </summary>
		public void Betolt(bool AdatmezoketBetolti = true, bool Lathatovateszi = true)
		{
			// Everything except the loader picture is hidden while the report is built.
			textControl.Visible = buttonBar.Visible = statusBar.Visible = false;
			nyomtatButton.Visible = nyomtatasiKepButton.Visible = false;
			pictureBox.BringToFront();
			pictureBox.Visible = true;
			Cursor.Hide();
			// Centres the loader picture. For example, a 300x300 picture in an 880x600 control
			// lands at (290, 150).
			pictureBox.Location = new Point((this.Size.Width - pictureBox.Size.Width) / 2, (this.Size.Height - pictureBox.Size.Height) / 2);
			// Lets the hidden controls and the loader picture repaint before the long work starts.
			Application.DoEvents();
			riportHiba = null;
			if (Riport != null)
			{
				// The flag stays true for the whole time the worker runs and is cleared as soon as
				// it finishes.
				OsForm.AnimacioFolyamatban = true;
				backgroundWorker.RunWorkerAsync();
						// Blocks here but keeps pumping messages every 100 ms, so the UI stays
						// responsive until Riport.Letrehoz has completed on the worker thread.
						while (backgroundWorker.IsBusy)
						{
							Application.DoEvents();
							Thread.Sleep(100);
						}
						OsForm.AnimacioFolyamatban = false;
						// These values are copied only after the worker has finished, so
						// AlapertelmezettMezo and the file lookup below see the report's data.
						// Mezok is replaced by the report's dictionary, not merged with it.
						RiportFileNev = Riport.RiportFileNev;
						vallalat = Riport.vallalat;
						szemely = Riport.szemely;
						szamfejt = Riport.szamfejt;
						jogviszony = Riport.jogviszony;
						Mezok = Riport.Mezok;
			}
			try
			{

				// A failure captured on the worker thread is rethrown here, so it reaches the same
				// catch block as load errors. The original exception is kept as the inner
				// exception.
				if (riportHiba != null)
				{
					throw new Exception(riportHiba.Message, riportHiba);
				}
				StreamReader sr;
				if (KulsoFiletHasznal)
				{
                    var stream=new FileStream(RiportFileNev, FileMode.Open, FileAccess.Read);
                    sr = new StreamReader(stream);

				}
				else
				{
					// Embedded reports are looked up under the "Ber.Riportok.RTF." prefix.
					// CsakMegjelenit uses only "Ber.", so the same RiportFileNev does not resolve
					// the same way in both methods.
					sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Ber.Riportok.RTF." + RiportFileNev));
				}
				textControl.AllowDrop = false;

				textControl.CreateControl();
				textControl.Visible = true;
				// The whole template is read as a string and loaded as RTF, replacing whatever the
				// control held before.
				textControl.Load(sr.ReadToEnd(), TXTextControl.StringStreamType.RichTextFormat);
				// Markers are replaced only after the RTF is in the control, because
				// AdatmezokBetoltese searches the control's text.
				if (AdatmezoketBetolti)
				{
					AdatmezokBetoltese();
				}

				pictureBox.SendToBack();
				pictureBox.Visible = false;
				// Only the text and the status bar are shown here. The button bar appears only
				// when the control is editable.
				if (Lathatovateszi)
				{
					textControl.Visible = statusBar.Visible = true;
					if (!_readOnly)
					{
						buttonBar.Visible = true;
					}
				}
				Cursor.Show();
				// Focuses the text and puts the caret at the very start of the document.
				ActiveControl = textControl;
				textControl.InputPosition = new TXTextControl.InputPosition(0);
			}
			catch (System.Exception ex)
			{
				// The error path undoes the loading state: it shows the cursor again, hides the
				// picture and the text, and reports the message together with the inner message
				// when there is one.
				Cursor.Show();
				pictureBox.SendToBack();
				pictureBox.Visible = false;
				textControl.Visible = false;
				statusBar.Visible = false;
				MsgBox.Show(string.Format("Hiba a riport betöltése közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
			}
			finally
			{
				// Riport.Takaritas runs after both success and failure whenever a report object
				// was supplied.
				if (Riport != null)
				{
					Riport.Takaritas();
				}
			}
		}
		/// <summary>
		/// Csak megjeleníti a szövegdobozban, mezőkben lévő szövegeket nem cseréli ki, gombok nem látszanak.
		/// </summary>
		public void CsakMegjelenit()
		{
			// Loads the RTF as is, with no marker replacement, no worker and no loader picture. It
			// also turns off editing and hides the status bar and the button bar.
			StreamReader sr;
			if (KulsoFiletHasznal)
			{
				sr = new StreamReader(new FileStream(RiportFileNev, FileMode.Open, FileAccess.Read));
			}
			else
			{
				// The resource prefix here is only "Ber.", so RiportFileNev must carry the rest of
				// the resource path when this method reads from the assembly.
				sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Ber." + RiportFileNev));
			}

			textControl.BorderStyle = TXTextControl.BorderStyle.Sunken;
			textControl.EditMode = TXTextControl.EditMode.ReadOnly;
			textControl.ScrollBars = ScrollBars.Vertical;
			textControl.ViewMode = TXTextControl.ViewMode.Seamless;
			textControl.AllowDrop = false;

			// The bars are hidden through the text control's own references, which the designer
			// points at statusBar and buttonBar.
			textControl.StatusBar.Visible = false;
			textControl.ButtonBar.Visible = false;

			textControl.CreateControl();
			textControl.Visible = true;
			textControl.Load(sr.ReadToEnd(), TXTextControl.StringStreamType.RichTextFormat);
		}
		/// <summary>
		/// Alapértelmezetten támogatott mezők
		/// </summary>
		private bool AlapertelmezettMezo(string cserelendo, ref string eredmeny)
		{
			// Sets eredmeny for the built-in marker names and returns true when the name is one of
			// them. It returns false for unknown names, and for VALLALAT_TEAOR when the KSH number
			// is too short. A matched branch that leaves eredmeny untouched, such as an empty
			// history list, keeps the caller's HIBA value.
			bool retval = true;
			try
			{
				// Falls back to the database's company when none was supplied. This runs again on
				// every call while vallalat stays null.
				if (vallalat == null)
				{
					vallalat = Adatbazis.DB.vallalat;
				}
				// Most company branches also test vallalat for null, so a missing company makes
				// those names fall through to the later branches and finally to the unknown-name
				// case.
				if (cserelendo == "VALLALAT_NEV" && vallalat != null)
				{
					eredmeny = vallalat.VNEV;
				}
				else if (cserelendo == "VALLALAT_KOD" && vallalat != null)
				{
					eredmeny = Segedeszkoz.VAzonMegjelenitFormara(vallalat.VAzon);
				}
				else if (cserelendo == "VAL_ALAKUL" && vallalat != null)
				{
					eredmeny = vallalat.ALAKUL.toStringSpecHu(false);
				}
				else if (cserelendo == "VALLAL_TIPUS" && vallalat != null)
				{
					Allando.VallalkozasTipusa VallTipus = new Allando.VallalkozasTipusa();
					eredmeny = vallalat.VTIPUS + " - " + VallTipus.KeresSzoveg(vallalat.VTIPUS);
				}
				else if (cserelendo == "VALLAL_ADOFIZMOD" && vallalat != null)
				{
					Allando.AdofizetesModja Amod = new Allando.AdofizetesModja();
					eredmeny = vallalat.AdofizetesModja + " - " + Amod.KeresSzoveg(vallalat.AdofizetesModja.ToString());
				}
				else if (cserelendo == "VAL_KTGHLEY" && vallalat != null)
				{
					eredmeny = vallalat.KELLKTG != Allando.KoltseghelyTipusa.Nincs1 ? "IGEN" : "NEM";
				}
				else if (cserelendo == "VAL_NAPTAR" && vallalat != null)
				{
					Allando.NaptarTipus Naptar = new Allando.NaptarTipus();
					eredmeny = vallalat.NAPTARKUL + " -" + Naptar.KeresSzoveg(vallalat.NAPTARKUL.ToString());
				}
				else if (cserelendo == "VAL_BETEGSZ" && vallalat != null)
				{
					eredmeny = vallalat.BETSZABSZ.toStringHu() + " %";
				}
				else if (cserelendo == "VAL_MAXTUKLORA" && vallalat != null)
				{
					// A missing or zero MAXTORA is shown as 250 formatted with toStringHu. Any
					// other value uses the plain ToString form.
					eredmeny = (vallalat.MAXTORA == null || vallalat.MAXTORA == 0) ? 250m.toStringHu() : vallalat.MAXTORA.ToString();
				}
				else if (cserelendo == "VAL_TBKIFHELY" && vallalat != null)
				{
					eredmeny = vallalat.TBKIFHELY != Allando.TBKifizetoHely.NemN ? "IGEN" : "NEM";
				}
				else if (cserelendo == "VAL_MEP" && vallalat != null)
				{
					eredmeny = vallalat.MEP;
				}

				else if (cserelendo == "VALLAL_TBJ" && vallalat != null)
				{
					Allando.Tbj56A Tbjdiak = new Allando.Tbj56A();
					eredmeny = vallalat.TBj56ATipus + " - " + Tbjdiak.KeresSzoveg(vallalat.TBj56ATipus);
				}
				else if (cserelendo == "VALLAL_FELSZTIP" && vallalat != null)
				{
					Allando.FelszamolasTipus felsztip = new Allando.FelszamolasTipus();
					eredmeny = vallalat.FELVEG + " - " + felsztip.KeresSzoveg(vallalat.FELVEG);
				}
				else if (cserelendo == "VALLAL_FELSZKOD" && vallalat != null)
				{
					Allando.FelszamolasKod felszkod = new Allando.FelszamolasKod();
					eredmeny = vallalat.FELSZKOD + " - " + felszkod.KeresSzoveg(vallalat.FELSZKOD.ToString());
				}
				else if (cserelendo == "VALLAL_FELSZDAT" && vallalat != null)
				{
					Allando.FelszamolasKod felszdat = new Allando.FelszamolasKod();
					eredmeny = vallalat.CEGVEGE.toStringSpecHu(false);
				}

				else if (cserelendo == "VALLALAT_CIM" && vallalat != null)
				{
					eredmeny = Segedeszkoz.TeljesCim(vallalat);
				}
				else if (cserelendo == "VALLALAT_LEVELEZESI_CIM" && vallalat != null)
				{
					eredmeny = vallalat.VANLEVCIM == true ? Segedeszkoz.TeljesLevCim(vallalat) : "";
				}
				else if ((cserelendo == "VALLALAT_TBTORZSSZ" || cserelendo == "VALL_TBTORZSSZ") && vallalat != null)
				{
					eredmeny = vallalat.TBTORZSSZ;
				}
				else if (cserelendo == "VALL_TBFSZ" && vallalat != null)
				{
					eredmeny = vallalat.TBFOLYO;
				}
				else if (cserelendo == "VALL_EGBIZTNY" && vallalat != null)
				{
					eredmeny = vallalat.EBNYILV;
				}
				else if (cserelendo == "VALLALAT_ADOSZ" && vallalat != null)
				{
					eredmeny = Segedeszkoz.AdoszamFormazasa(vallalat.ADOSZAM);
				}
				else if (cserelendo == "VALLALAT_TEAOR" && vallalat != null)
				{
					// Takes the four characters at positions 8 to 11 of KSHSZAM. A value shorter
					// than 12 gives an empty result and a false return, which AdatmezoKicserel
					// passes on as an empty string rather than HIBA.
					if (vallalat.KSHSZAM.Length < 12)
					{
						retval = false;
						eredmeny = "";
					}
					else
					{
						eredmeny = vallalat.KSHSZAM.Substring(8, 4);
					}
				}
				else if (cserelendo == "VALLALAT_VAROS")
				{
					eredmeny = vallalat.HELYSEG;
				}
				else if (cserelendo == "VALLALAT_CEGJEGYZ")
				{
					// A number made only of '_' and '-' placeholders counts as empty. Otherwise
					// only the '_' characters are stripped and the '-' characters are kept.
					if (vallalat.Cegjegyzekszam == null || vallalat.Cegjegyzekszam.Replace("_", "").Replace("-", "") == "")
					{
						eredmeny = "";
					}
					else
					{
						eredmeny = vallalat.Cegjegyzekszam.Replace("_", "");
					}
				}
				else if (cserelendo == "MUNKALTATOI_JOGKOR")
				{
					eredmeny = vallalat.MJNEV;
				}
				else if (cserelendo == "MUNKALTATOI_JOGKOR_BEOSZTAS")
				{
					eredmeny = vallalat.MJBEOSZT;
				}
				else if (cserelendo == "KSH_SZAM" && vallalat != null)
				{
					eredmeny = vallalat.KSHSZAM;
				}
				else if (cserelendo == "VALLALAT_KEPVISELO" && vallalat != null)
				{
					eredmeny = vallalat.MJNEV;
				}
				else if (cserelendo == "VALLALAT_UGYINTEZO" && vallalat != null)
				{
					eredmeny = vallalat.UGYINT;
				}
				else if (cserelendo == "VALLALAT_TELEFON" && vallalat != null)
				{
					eredmeny = vallalat.TELEFON;
				}
				else if (cserelendo == "VALLALAT_EMAIL" && vallalat != null)
				{
					eredmeny = vallalat.EMAIL;
				}
				else if (cserelendo == "MUNKALTATOI_TELEFON" && vallalat != null)
				{
					eredmeny = vallalat.MunkaltatoiJogkTelefon;
				}
				else if (cserelendo == "MUNKALTATOI_EMAIL" && vallalat != null)
				{
					eredmeny = vallalat.MunkaltatoiJogkEMail;
				}
				else if (cserelendo == "VALLALAT_BANKSZAMLASZAM" && vallalat != null)
				{
					// Uses the first bank account whose NemElsodleges is false or null. If there
					// is no such account, the result is empty.
					var bsz = vallalat.BANKSZAM.FirstOrDefault(b => b.NemElsodleges == false || b.NemElsodleges==null);
					if (bsz == null)
						eredmeny = "";
					else
						eredmeny = Segedeszkoz.BankszamlaszamFormazas(bsz.SZAMLASZAM, false);
				}
				else if (cserelendo == "VALLALAT_BANKNEV" && vallalat != null)
				{
					var bsz = vallalat.BANKSZAM.FirstOrDefault(b => b.NemElsodleges == false || b.NemElsodleges == null);
					if (bsz == null)
						eredmeny = "";
					else
						eredmeny = bsz.BANKNEV;
				}
				else if (cserelendo == "VALLALAT_EJEGYZNEV" && vallalat != null)
				{
					eredmeny = vallalat.VanBevEllenjegyz ? vallalat.BevEllenjegyzNev : "";
				}
				else if (cserelendo == "VALLALAT_EJEGYZASZ" && vallalat != null)
				{
					eredmeny = vallalat.VanBevEllenjegyz ? vallalat.BevEllenjegyzAdoszm : "";
				}
				else if (cserelendo == "VALLALAT_EJEGYZIGSZ" && vallalat != null)
				{
					eredmeny = vallalat.VanBevEllenjegyz ? vallalat.BevEllenjegyzIgszam : "";
				}


				//Személy mezők sorrendje
				else if (cserelendo == "SZEMELY_NEV" && szemely != null)
				{
					eredmeny = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
				}
				else if (cserelendo == "SZEMELY_ELOZONEV" && szemely != null)
				{
					eredmeny = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Elozo);
				}
				else if (cserelendo == "SZEMELY_VEZETEKNEV" && szemely != null)
				{
					eredmeny = (szemely.TITULUS == "" ? "" : szemely.TITULUS + " ") + szemely.VEZNEV;
				}
				else if (cserelendo == "SZEMELY_UTONEV" && szemely != null)
				{
					eredmeny = szemely.UTONEV;
				}
				else if (cserelendo == "SZEMELY_SZULETESI_NEV" && szemely != null)
				{
					eredmeny = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Szuletesi);
				}
				else if (cserelendo == "SZEMELY_SZULETESI_VEZETEKNEV" && szemely != null)
				{
					eredmeny = szemely.LVEZNEV;
				}
				else if (cserelendo == "SZEMELY_SZULETESI_UTONEV" && szemely != null)
				{
					eredmeny = szemely.LUTONEV;
				}
				else if (cserelendo == "SZEMELY_ANYJA_NEVE" && szemely != null)
				{
					eredmeny = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Anyja);
				}
				else if (cserelendo == "SZEMELY_CIM" && szemely != null)
				{
					eredmeny = Segedeszkoz.TeljesCim(szemely);
				}
				else if (cserelendo == "SZEMELY_LEVELEZESI_CIM" && szemely != null)
				{
					eredmeny = szemely.LEVVAN == true ? Segedeszkoz.TeljesLevCim(szemely) : "";
				}
				else if (cserelendo == "SZEMELY_ADOAZON" && szemely != null)
				{
					eredmeny = szemely.ADOAZON;
				}
				else if (cserelendo == "SZEMELY_TAJ" && szemely != null)
				{
					eredmeny = Segedeszkoz.TAJFormazas(szemely.TAJ);
				}
				else if (cserelendo == "SZEMELY_SZULIDO" && szemely != null)
				{
					eredmeny = szemely.SZULIDO.toStringSpecHu(false);
				}
				else if (cserelendo == "SZEMELY_SZULIDO2" && szemely != null)
				{
					eredmeny = szemely.SZULIDO.toStringSpecHu(false) + ".";
				}
				else if (cserelendo == "SZEMELY_SZULHELY" && szemely != null)
				{
					eredmeny = szemely.SZULHELY;
				}
				else if (cserelendo == "SZEMELY_ALLAMPOLG_KOD" && szemely != null)
				{
					// Looks up the citizenship code in the CSVReader country list. An unknown code
					// gives an empty string.
					var orszag = CSVReader.Orszag.FirstOrDefault(o => o.OrszagAzon == szemely.ALLAMPOLG);
					if (orszag == null)
						eredmeny = "";
					else
						eredmeny = orszag.ISO3166;
				}
				else if (cserelendo == "SZEMELY_ALLAMPOLG_ORSZAG" && szemely != null)
				{
					var orszag = CSVReader.Orszag.FirstOrDefault(o => o.OrszagAzon == szemely.ALLAMPOLG);
					if (orszag == null)
						eredmeny = "";
					else
						eredmeny = orszag.AllamNev;
				}
				else if (cserelendo == "NEVVALTDATUM" && szemely != null)
				{
					eredmeny = szemely.NEVVALTDATUM.toStringSpecHu(false);
				}
				else if (cserelendo == "NEME" && szemely != null)
				{
					eredmeny = szemely.NEME == true ? "Férfi" : "Nő";
				}
				else if (cserelendo == "SZEMELY_TELEFON" && szemely != null)
				{
					eredmeny = szemely.TELEFON;
				}
				else if (cserelendo == "SZEMELY_BANKNEV" && szemely != null)
				{
					eredmeny = szemely.SzamlavezetoBankNeve;
				}
				else if (cserelendo == "SZEMELY_SZAMLASZAM" && szemely != null)
				{
					eredmeny = Segedeszkoz.BankszamlaszamFormazas(szemely.BANKSZ,false);
				}
				else if (cserelendo == "SZEMELY_EMAIL" && szemely != null)
				{
					eredmeny = szemely.EMAIL;
				}

				//Továbbiak
				else if (cserelendo == "EV2")
				{
					eredmeny = Segedeszkoz.Right(Globalis.szamfejtesiEv, 2);
				}
				else if (cserelendo == "EV4")
				{
					eredmeny = Globalis.szamfejtesiEv;
				}
				else if (cserelendo == "HO")
				{
					eredmeny = Globalis.AktualisHonap;
				}
				else if (cserelendo == "KOVETKEZO_6EV4")
				{
					// The year is formatted as four digits with leading zeros.
					eredmeny = ((Globalis.SzamfejtesiEvInt + 6).ToString("D4"));
				}
				else if (cserelendo == "KOVETKEZO_EV4")
				{
					eredmeny = ((Globalis.SzamfejtesiEvInt + 1).ToString("D4"));
				}
				else if (cserelendo == "MAIDATUM")
				{
					eredmeny = DateTime.Now.toStringSpecHu(false);
				}
				else if (cserelendo == "SZAMFDATUM")
				{
					eredmeny = Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(false);
				}
				else if (cserelendo == "SZAMFDATUM2")
				{
					eredmeny = Globalis.AktualisSzamfejtesiDatum.toStringSpecHu(false) + ".";
				}
				else if (cserelendo == "FELHASZNALO")
				{
					eredmeny = Globalis.Tulajdonos.Nev;
				}
				else if (cserelendo == "PROGRAM_NEV")
				{
					eredmeny = "ElviTo Bérprogram";
				}

				else if (cserelendo == "VALTOZAS_MUNKABER")
				{
					// Takes the EHAVIBER entry with the latest DATUM and shows the day after it.
					// With no entries, eredmeny is left unchanged.
					var ehaviber = jogviszony.EHAVIBER.OrderByDescending(eh => eh.DATUM).FirstOrDefault();
					if (ehaviber != null)
						eredmeny = ehaviber.DATUM.AddDays(1).toStringSpecHu(false);
				}
				else if (cserelendo == "SZEMELY_ALAPBER_ELOZO" || cserelendo == "ELOZO_SZEMELY_ALAPBER")					
				{
					var ehaviber = jogviszony.EHAVIBER.OrderByDescending(eh => eh.DATUM).FirstOrDefault();
					if (ehaviber != null)
						eredmeny = ehaviber.EBER.toStringHu();
				}
				else if (cserelendo == "VALTOZAS_MUNKAIDO")
				{
					var emunkaido = jogviszony.EMUNKAIDO.OrderByDescending(em => em.MEDDIG).FirstOrDefault();
					if (emunkaido != null)
						eredmeny = emunkaido.MEDDIG.AddDays(1).toStringSpecHu(false);
				}
				else if (cserelendo == "ELOZO_TELJES_RESZ")
				{
					var emunkaido = jogviszony.EMUNKAIDO.OrderByDescending(em => em.MEDDIG).FirstOrDefault();
					if (emunkaido != null)
						eredmeny = emunkaido.MUNKATR == Allando.MunkaidoTipus.ReszR ? "részmunkaidő" : "teljes munkaidő";
				}
				else if (cserelendo == "MSZMOD_MUNKAIDO_ELOZO_N")
				{
					var emunkaido = jogviszony.EMUNKAIDO.OrderByDescending(em => em.MEDDIG).FirstOrDefault();
					// Daily hours are weekly hours divided by five; for example, a HETIMIDO of 40
					// gives 8.
					if (emunkaido != null)
						eredmeny = (emunkaido.HETIMIDO / 5m).toStringHu(0, 1);
				}
				else if (cserelendo == "MSZMOD_MUNKAIDO_N")
				{
					eredmeny = (jogviszony.HETIMIDO / 5m).toStringHu(0, 1);
				}
				else if (cserelendo == "MSZMOD_MUNKAIDO_ELOZO_H" || cserelendo == "ELOZO_HETI_MUNKAIDO")
				{
					var emunkaido = jogviszony.EMUNKAIDO.OrderByDescending(em => em.MEDDIG).FirstOrDefault();
					if (emunkaido != null)
						eredmeny = (emunkaido.HETIMIDO).toStringHu(0, 1);
				}
				else if (cserelendo == "MSZMOD_MUNKAIDO_H")
				{
					eredmeny = jogviszony.HETIMIDO.toStringHu(0, 1);
				}
				else if (cserelendo == "BELEPES_NAPJA")
				{
					eredmeny = jogviszony.BELEPES.toStringSpecHu(true);
				}
				else if (cserelendo == "KILEPES_NAPJA")
				{
					eredmeny = jogviszony.KILEPES.toStringSpecHu(true);
				}
				else if (cserelendo == "FEOR")
				{
					eredmeny = Segedeszkoz.AktualisFEOR(jogviszony);
				}
				else if (cserelendo == "FEORUJ")
				{
					eredmeny = jogviszony.FEORSZAM;
				}
				else if (cserelendo == "FEORREGI")
				{
					eredmeny = jogviszony.FEORREGI;
				}
				else if (cserelendo == "FEOR_MEGNEV")
				{
					eredmeny = Segedeszkoz.AktualisFEORMegnevezes(jogviszony);
				}

				else if (cserelendo == "FEOR_ELOZO")
				{
					// The FEOR periods run from BELEPES, or from HonapEleje(1) when BELEPES is
					// null, up to TavoliJovo, sorted newest first. Index 1 is the previous period,
					// and this and the next two branches only act when there are at least two
					// periods.
					var feorok = Segedeszkoz.OsszefuzFEOR(jogviszony, jogviszony.BELEPES ?? Segedeszkoz.HonapEleje(1), Segedeszkoz.TavoliJovo).OrderByDescending(k => k.Kezdet);
					if (feorok.Count() >= 2)
					{
						eredmeny = feorok.ElementAt(1).Kod;
					}
				}
				else if (cserelendo == "MUNKAKOR_ELOZO")
				{
					var feorok = Segedeszkoz.OsszefuzFEOR(jogviszony, jogviszony.BELEPES ?? Segedeszkoz.HonapEleje(1), Segedeszkoz.TavoliJovo).OrderByDescending(k => k.Kezdet);
					if (feorok.Count() >= 2)
					{
						eredmeny = feorok.ElementAt(1).ErtekS;
					}
				}
				else if (cserelendo == "VALTOZAS_MUNKAKOR")
				{
					var feorok = Segedeszkoz.OsszefuzFEOR(jogviszony, jogviszony.BELEPES ?? Segedeszkoz.HonapEleje(1), Segedeszkoz.TavoliJovo).OrderByDescending(k => k.Kezdet);
					if (feorok.Count() >= 2)
					{
						eredmeny = feorok.ElementAt(0).Kezdet.toStringSpecHu(false);
					}
				}
				else if (cserelendo == "HAVIBER")
				{
					eredmeny = jogviszony.HAVIBER.toStringHu(8,0,false);
				}
				else if (cserelendo == "BERTIPUS")
				{
					// A missing or zero monthly wage counts as hourly pay.
					eredmeny = ((jogviszony.HAVIBER ?? 0m) == 0m) ? "óra" : "hó";
				}
				else if (cserelendo == "BERFORM")
				{
					if (jogviszony.BERFORM == Allando.BerezesiForma.Ido1) { eredmeny = "időbér"; }
					else if (jogviszony.BERFORM == Allando.BerezesiForma.IdoesTelj2) { eredmeny = "idő és teljesítménybér"; }
					else if (jogviszony.BERFORM == Allando.BerezesiForma.Teljesitmeny3) { eredmeny = "teljesítménybér"; }
				}
				else if (cserelendo == "BERFIZMOD")
				{
					if (jogviszony.BERFIZMOD == Allando.BerfizetesModja.Keszpenz1) { eredmeny = "készpénz"; }
					else if (jogviszony.BERFIZMOD == Allando.BerfizetesModja.Atutalas2) { eredmeny = "átutalás"; }
				}
				else if (cserelendo == "TELJES_RESZ")
				{
					eredmeny = jogviszony.MUNKATR == Allando.MunkaidoTipus.ReszR ? "részmunkaidő" : "teljes munkaidő";
				}
				else if (cserelendo == "HETI_MUNKAIDO")
				{
					eredmeny = ((decimal?)jogviszony.HETIMIDO).toStringHu(6, 2);
				}
				else if (cserelendo == "NAPI_MUNKAIDO")
				{
					eredmeny = (((decimal?)jogviszony.HETIMIDO) / 5m).toStringHu(6, 2);
				}
				else if (cserelendo == "SZEMELY_ADOSZAM")
				{
					eredmeny = Segedeszkoz.AdoszamFormazasa(jogviszony.MGADOSZ);
				}
				else if (cserelendo == "MUNKAKOR")
				{
					eredmeny = jogviszony.MUNKAKOR;
				}
				else if (cserelendo == "JOGVISZONYKOD")
				{
					eredmeny = jogviszony.JOGCIMAZON;
				}
				else if (cserelendo == "SZEMELY_ALAPBER")
				{
					// The hourly or monthly wage is chosen by Oraberes, and a null wage is shown
					// as 0.
					if (jogviszony.Oraberes)
						eredmeny = (jogviszony.ORABER ?? 0m).toStringHu(10, 0);
					else
						eredmeny = (jogviszony.HAVIBER ?? 0m).toStringHu(10, 0);
				}
				else if (cserelendo == "SZEMELY_ALAPBER_SZOVEG")
				{
					// The wage is cast to int before SzovegesSzam, which drops any fraction.
					if (jogviszony.Oraberes)
						eredmeny = Segedeszkoz.SzovegesSzam((int)(jogviszony.ORABER ?? 0m));
					else
						eredmeny = Segedeszkoz.SzovegesSzam((int)(jogviszony.HAVIBER ?? 0m));
				}
				else if (cserelendo == "FOGJEL")
				{
					Allando.FoglalkoztatasJellege fogjel = new Allando.FoglalkoztatasJellege();
					eredmeny = fogjel.KeresSzoveg(jogviszony.FoglalkozasJellege);
				}
				else if (cserelendo == "FOGMOD")
				{
					Allando.FoglalkoztatasModja fogm = new Allando.FoglalkoztatasModja();
					eredmeny = fogm.KeresSzoveg(jogviszony.FOGMOD);
				}
				else if (cserelendo == "KIFNAP")
				{
					eredmeny = jogviszony.KIFNAP;
				}
				else if (cserelendo == "JOGCIMKOD")
				{
					eredmeny = jogviszony.JOGCIMAZON;
				}
				else if (cserelendo == "ALKMIN08")
				{
					eredmeny = jogviszony.ALKMINAZON;
				}
				else if (cserelendo == "ALKMIN08NEV")
				{
					int alkimazonInt = Segedeszkoz.toInt(jogviszony.ALKMINAZON);
					var alkalmazas = CSVReader.NYENYI.FirstOrDefault(n => n.NYENYIAZ == alkimazonInt);
					if (alkalmazas != null)
					{
						eredmeny = alkalmazas.NYENYINEV;
					}
				}
				else if (cserelendo == "KTGHELY")
				{
					// A missing cost centre shows "-" rather than HIBA.
					eredmeny = "-";
					if (jogviszony.KTGHELY1 != null)
					{
						eredmeny = jogviszony.KTGHELY1.Kod + " " + jogviszony.KTGHELY1.KTGNEV;
					}
				}
				else if (cserelendo == "SZEMELY_MUNKVEGHELY" && szemely != null)
				{
					// The cost centre's Telephely is used when it is set. Otherwise the company's
					// full address is used.
					if (jogviszony.KTGHELY1 != null && jogviszony.KTGHELY1.Telephely.NotNullOrEmpty())
					{
						eredmeny = jogviszony.KTGHELY1.Telephely;
					}
					else
					{
						eredmeny = Segedeszkoz.TeljesCim(vallalat);
					}
				}
				else if (cserelendo == "SZABADSAG_ELOZO_EV")
				{
					eredmeny = jogviszony.SZABELEV.toStringHu(0, 2);
				}
				else if (cserelendo == "SZABADSAG_ALAP")
				{
					eredmeny = ((decimal?)jogviszony.ALAPSZAB).toStringHu();
				}
				else if (cserelendo == "SZABADSAG_GYERMEK")
				{
					eredmeny = ((decimal?)jogviszony.SZABGYER).toStringHu();
				}
				else if (cserelendo == "SZABADSAG_IDOARANYOS")
				{
					eredmeny = jogviszony.SZABTENYL.toStringHu(0, 2);
				}
				else if (cserelendo == "SZABADSAG_EGYEB")
				{
					eredmeny = ((decimal?)jogviszony.SZABEGY).toStringHu();
				}
				else if (cserelendo == "SZABADSAG_EGYEB_ARANYOSITANDO")
				{
					eredmeny = ((decimal?)jogviszony.SzabadsagEgyebAranyositando).toStringHu();
				}
				else if (cserelendo.Left(6) == "POTLEK")
				{
					eredmeny = "";
					// The text after the six-letter POTLEK prefix is a 1-based index into
					// JOGPOTLEK. For example, POTLEK2 needs at least two items and reads the
					// element at index 1. An index of 0, or one past the end, leaves the result
					// empty.
					int sorszam = Segedeszkoz.toInt(cserelendo.Substring(6));
					if (sorszam != 0 && jogviszony.JOGPOTLEK.Count >= sorszam)
					{
						eredmeny = jogviszony.JOGPOTLEK.ToArray()[sorszam - 1].POTMERT.toStringHu();
					}
				}

				else
				{
					// Unknown names return false, so AdatmezoKicserel hands back HIBA.
					retval = false;
				}
			}
			catch (ArgumentNullException ex)
			{
				// Only ArgumentNullException is caught. The method then still returns retval,
				// which is true unless a branch had already set it to false.
				log.Error("Nincs megadva valamelyik riport parameter",ex);
			}
			return retval;
		}
		#endregion Adatmemezők behelyettesítése
		/// <summary>
		/// Fixen rögzített riporthoz adatmezők behelyettesítése, belső használatra
		/// </summary>
		private string AdatmezoKicserel(string cserelendo, ref bool MezokTombbenTalalt)
		{
			// Turns one marker, including its brackets, into text of the marker's own width.
			// Layout is "[!" followed by an alignment character, the name padded with '_', and a
			// closing ']'. The ref flag is not assigned in this method.
			string retval = HIBA;
			// A marker of four characters or fewer has no name, so it stays HIBA.
			if (cserelendo.Length <= 4) { return retval; }
			int eredetiMezoHossz = cserelendo.Length;
			// The character after "[!" chooses the alignment: '<', '>', '|', '*' or '#'.
			char Kiigazitas = cserelendo[2];
			// Drops the first three characters and the closing ']'. For example, "[!<KOD___]"
			// becomes "KOD___".
			cserelendo = cserelendo.Substring(3, cserelendo.Length - 4);
			// Trailing '_' only pad the marker to the width wanted on the page, so they are
			// removed before lookup.
			cserelendo = cserelendo.TrimEnd('_');
			// Mezok is checked first, so a supplied value overrides a built-in name of the same
			// spelling.
			if (!Mezok.ContainsKey(cserelendo))
			{
				// On a false return, retval is whatever AlapertelmezettMezo left in it, usually
				// HIBA, and no alignment is applied.
				if (!AlapertelmezettMezo(cserelendo, ref retval))
				{
					return retval;
				}
			}
			else
			{
				retval = Mezok[cserelendo];
				if (!MegtalaltMezok.ContainsKey(cserelendo))
				{
					MegtalaltMezok.Add(cserelendo,Mezok[cserelendo]);
				}
			}
			// Null lookups become empty strings, so the padding below always has a string to work
			// on.
			retval = retval ?? "";
			// Too-long values are cut to the marker width for every alignment except '#'. This
			// check comes first, so it overrides '<', '>', '|' and '*' when the value is too long.
			if (retval.Length > eredetiMezoHossz
				&& Kiigazitas != '#' //# karakterrel előtte jelöljük: nem kell levágni...
				)
			{
				MsgBox.Show(string.Format("A {0} mező túl hosszú, a dokumentumon a vége le lesz vágva!)", cserelendo), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
				retval = retval.Left(eredetiMezoHossz);
			}
			else if (Kiigazitas == '<')
			{
				// Left alignment: for example, "ABC" in a 10-character marker becomes "ABC"
				// followed by seven spaces.
				retval = retval.PadRight(eredetiMezoHossz, ' ').Left(eredetiMezoHossz);
			}
			else if (Kiigazitas == '>')
			{
				// Right alignment: "ABC" in a 10-character marker becomes seven spaces followed by
				// "ABC".
				retval = Segedeszkoz.Right(retval.PadLeft(eredetiMezoHossz, ' '), eredetiMezoHossz);
			}
			else if (Kiigazitas == '|')
			{
				// Centring puts half of the missing width, rounded down, on the left. For example,
				// "ABC" in 10 characters is missing 7, so it gets 3 spaces before and 4 after.
				int hianyzolabhatar = eredetiMezoHossz - retval.Length;
				retval = retval.PadLeft(retval.Length + hianyzolabhatar / 2, ' ').PadRight(eredetiMezoHossz, ' ');
			}
			else if (Kiigazitas == '*')
			{
				// '*' only cuts to the marker width and adds no padding.
				retval = retval.Left(eredetiMezoHossz);
			}
			else if (Kiigazitas != '#')
			{
				// Any other alignment character only shows a message, and the value is returned
				// without padding.
				MsgBox.Show(string.Format("Nem érvényes mező formátum, rossz kiigazítás!)"), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
			}
			return retval;
		}
		/// <summary>
		/// Riport változók behelyettesítése a szövegben, valamint a fejlécekben és láblécekben
		/// </summary>
		public void AdatmezokBetoltese()
		{
			try
			{
				// A fresh dictionary per run, so the check at the end reflects only this document.
				MegtalaltMezok = new Dictionary<string, string>();
				int previousIndex = 0;
				// Each pass finds the next "[!" from previousIndex, case-sensitively and without
				// the control's own message box. It stops when Find returns -1.
				while ((previousIndex = textControl.Find("[!", previousIndex, (TXTextControl.FindOptions.MatchCase | TXTextControl.FindOptions.NoMessageBox))) != -1)
				{
					// Grows the selection one character at a time until it ends in ']'. The
					// document's text length caps the number of steps, so a marker without a
					// closing bracket is left as is.
					for (int i = 0; i < textControl.Text.Length; i++)
					{
						textControl.Selection.Length++;
						//Komplex igazítójeles változásra
						if (textControl.Selection.Text[textControl.Selection.Length - 1] == ']')
						{
							bool sikeres = false;
							string s = AdatmezoKicserel(textControl.Selection.Text, ref sikeres);
							// Writing the selection replaces the whole marker, brackets included,
							// with the aligned value.
							textControl.Selection.Text = s;
							// Only a value exactly equal to HIBA adds a "!" to the status bar
							// text.
							if (s == HIBA)
							{
								statusBar.SectionText += "!";
							}
							break;
						}
					}
					// The next search starts one character after this marker's start, so the text
					// just inserted is not scanned again at its first position.
					previousIndex++;
				}
				// Headers and footers hold their own text, so the same scan is repeated on each
				// header and footer of the section returned by Sections.GetItem().
				foreach (TXTextControl.HeaderFooter fejlecLablec in textControl.Sections.GetItem().HeadersAndFooters)
				{
					previousIndex = 0;
					while ((previousIndex = fejlecLablec.Find("[!", previousIndex, (TXTextControl.FindOptions.MatchCase | TXTextControl.FindOptions.NoMessageBox))) != -1)
					{
						for (int i = 0; i < fejlecLablec.TextChars.Count; i++)
						{
							fejlecLablec.Selection.Length++;
							//Komplex igazítójeles változásra
							if (fejlecLablec.Selection.Text[fejlecLablec.Selection.Length - 1] == ']')
							{
								bool sikeres = false;
								string s = AdatmezoKicserel(fejlecLablec.Selection.Text, ref sikeres);
								fejlecLablec.Selection.Text = s;
								if (s == HIBA)
								{
									statusBar.SectionText += "!";
								}
								break;
							}
						}
						previousIndex++;
					}
				}

				// The replacements are removed from the undo history, so undo cannot bring the raw
				// markers back.
				textControl.ClearUndo();
				// A count mismatch means some supplied fields never appeared in the document. A
				// "*" is added to the status bar and the missing key-value pairs are logged at
				// debug level.
				if (MegtalaltMezok.Count != Mezok.Count)
				{
					statusBar.SectionText+="*";
					// Except compares whole key-value pairs. MegtalaltMezok copies its values from
					// Mezok, so the result is exactly the keys that were not found.
					var hianyzoMezok = Mezok.Except(MegtalaltMezok);
					string hianyzoMezokSzovege="";
					foreach(var item in hianyzoMezok)
					{
						hianyzoMezokSzovege += item.Key +" - "+ item.Value+"\r\n";
					}
					log.Debug(hianyzoMezokSzovege);
				}
			}
			finally
			{
				// Runs even when a replacement throws, so the text is shown after any attempt. The
				// button bar is shown only when the control is editable.
				textControl.Visible = true;
				textControl.Visible = statusBar.Visible = true;
				if (!_readOnly)
				{
					buttonBar.Visible = true;
				}
			}
		}
		/// <summary>
		/// Ablak tartalmát törli
		/// </summary>
		public void Clear()
		{
			// Hides the document and clears the status text, which holds the "!" and "*" marks
			// left by AdatmezokBetoltese.
			textControl.Visible = buttonBar.Visible = statusBar.Visible = false;
			statusBar.SectionText = "";
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// In read-only mode, Up and Down scroll the view by 500 units and are consumed by
			// returning true. All other keys go through normal processing.
			var retval = true;
			if (ReadOnly && keyData == Keys.Down)
			{
				this.textControl.ScrollLocation = new Point(this.textControl.ScrollLocation.X
															, textControl.ScrollLocation.Y + 500);
			}
			else if (ReadOnly && keyData == Keys.Up)
			{
				this.textControl.ScrollLocation = new Point(this.textControl.ScrollLocation.X
															, textControl.ScrollLocation.Y - 500);
			}
			else
			{
				retval = base.ProcessCmdKey(ref msg, keyData);
			}
			return retval;
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Runs on the worker thread. Every exception is stored rather than thrown, so that
				// Betolt can rethrow it on the UI thread.
				Riport.Letrehoz();
			}
			catch (Exception ex)
			{
				riportHiba = ex;
			}
		}

		private void pdfToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Saves the current document as PDF through the Save overload that takes only a stream
			// type. The menu strip holding this item is hidden in the designer.
			textControl.Save(TXTextControl.StreamType.AdobePDF);
		}

		private void wordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			textControl.Save(TXTextControl.StreamType.WordprocessingML);
		}

		private void textControl_TextContextMenuOpening(object sender, TXTextControl.TextContextMenuEventArgs e)
		{
			// Cancelling the event stops the text control's context menu from opening at all.
			e.Cancel = true;
		}
	}
}
