/*
 * Fills every field of the employment-relationship form from the `jogviszony` entity and its
 * related data. If there is no entity, it creates a new one, attaches it to the person and returns
 * early. Otherwise it reloads the company and the entity from the database, fills the detail
 * grids, then copies each property into its control. Nullable flags become "I"/"N" or "X"/"" text,
 * and coded values become list selections, with bad codes marked through `ErvenytelenDBErtek`. It
 * ends with dependent enabling and validation, a company-tax override and date locking.
 * `SuspendLayout` and `ResumeLayout` bracket the work so the many control updates do not each
 * trigger a layout pass.
 */
using System.Linq;
using System.Windows.Forms;
using static Ber.Adatbazis;
using static Ber.Allando;
using ClassExtensions;
using System.Data.Common;
using System.Transactions;
using System.Runtime.CompilerServices;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public partial class JogviszonyTorzsForm
    {
		/// <summary>
		/// Returns true once the form is populated and false when the person is missing. Most
		/// assignments are independent of each other, but the reload, the grid loads, the
		/// validating calls and the final overrides must stay in their current order.
		/// </summary>
		bool AdatokBetoltese()
		{
			// Layout is resumed just before each `return true` below, so any new exit path must
			// call `ResumeLayout` too.
			SuspendLayout();
			var db = Adatbazis.DB.DbForintBer;;

			// New-record branch: the fresh entity is added to the person's `JOGVISZONY`
			// collection, so it belongs to that person. The branch returns before any database
			// reload or field copying, which leaves the rest of the form at its defaults.
			if (jogviszony == null) // új létrehozása
			{
				//ez elvileg nem hajtódhatna végre soha. 
				jogviszony = new JOGVISZONY();
				szemely.JOGVISZONY.Add(jogviszony);
				KontrollKonfiguracioBeallitasa(true, true);
				kifNapTextBox.Text = "";
				nevLabel.Text = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
				// The youth-discount default is "I" when the person's 25th birthday falls on or
				// after the first day of the current year. Someone who turns 25 this year or later
				// gets "I", and someone who turned 25 last year gets "N". A missing birth date is
				// replaced by `Segedeszkoz.RegesregiMult`.
				FiatalKedvezmenyChBox.Text = (szemely.SZULIDO ?? Segedeszkoz.RegesregiMult).AddYears(25) >= Allando.EvElsoNapja ? "I" : "N";

				ResumeLayout();
				return true;
			}

			// From here on `szemely` is dereferenced (for example for the name label), so a
			// missing person stops loading with an error message.
			if (szemely == null)
			{
				MsgBox.Show("Az adatbázisban a kért objektum nem található", "Hiba!", MsgButtons.OK, MsgBoxIcon.Error);
				return false;
			}

			// Both the company and the relationship are reloaded before anything is read, so the
			// form shows stored values rather than unsaved in-memory changes. The grid loaders and
			// field copies below depend on this refreshed state.
			Adatbazis.DB.Ujratolt(Adatbazis.DB.vallalat);
			Adatbazis.DB.Ujratolt(jogviszony);

			// The two employment lists are disabled before their values are set. The validating
			// handlers called after the assignments then run the dependent enabling logic.
			foglJellListaControl.Enabled = false;
			foglModListaControl.Enabled = false;

			// The detail grids are filled first, before the scalar fields, each by its own loader
			// method.
			HuzamosTavolletDataGridBetoltese();
			EgyebJuttatasokGridBetoltese();
			BerpotlekGridBetoltese();
			LevGridBetoltese();
			TBellatasokGridBetoltese();
			ElozoHaviBerDataGridBetoltese();
			ElozoMunkKorDataGridBetoltese();
			ElozoMunkIdoDataGridBetoltese();

			// Pattern used for every coded list: assigning `KivalasztottAzonEx` is wrapped in
			// try/catch, and a failed assignment is handed to `ErvenytelenDBErtek` for that
			// control instead of aborting the load. Only these two employment lists pass false as
			// the second argument; the others pass true.
			try { foglJellListaControl.KivalasztottAzonEx = jogviszony.FoglalkozasJellege; }
			catch { ErvenytelenDBErtek(foglJellListaControl, false); };
			try { foglModListaControl.KivalasztottAzonEx = jogviszony.FOGMOD; }
			catch { ErvenytelenDBErtek(foglModListaControl, false); };
			// The handlers are called directly with null sender and arguments, so they must not
			// depend on those parameters. They run only after both selections are assigned,
			// because each reads the current state.
			foglJellListaControl_Validating(null, null); // felületi elemek letiltása/engedélyezése a jogviszony.Jelleg függvényében
			foglModListaControl_Validating(null, null); // felületi elemek letiltása/engedélyezése a jogviszony.Jelleg függvényében

			nevLabel.Text = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
			belepDatumTextBox.Text = jogviszony.BELEPES.toStringSpecHu();
			kilepDatumTextBox.Text = jogviszony.KILEPES.toStringSpecHu();
			// The exit reason is converted to a string before it is matched against the list
			// codes.
			try { kilepOkListaControl.KivalasztottAzonEx = jogviszony.KILEPOK.ToString(); }
			catch { ErvenytelenDBErtek(kilepOkListaControl, true); };
			utolsoMnapTextBox.Text = jogviszony.UTMUNKNAP.toStringSpecHu();


			munkaKorTextBox.Text = jogviszony.MUNKAKOR;
			try { munkaidoListaControl.KivalasztottAzonEx = jogviszony.MUNKATR; }
			catch { ErvenytelenDBErtek(munkaidoListaControl, true); };
			// Speciális készítményszerű szakmunkás tanuló esetében a hetiMunkaidoTextBox-ot üresen kell hagyni
			if ((jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3) && (jogviszony.HETIMIDO == 0))
			{
				// For this employment type, a stored weekly hours value of 0 is shown as an empty
				// box instead of "0". Any other combination shows the stored decimal.
				hetiMunkaidoTextBox.Value = "";
			}
			else
			{ hetiMunkaidoTextBox.ValueDecimal = jogviszony.HETIMIDO; }
			mIdoKezdTextBox.Text = jogviszony.NAPKEZD;
			mIdoVegTextBox.Text = jogviszony.NAPVEG;
			// A null yearly overtime limit is shown as empty instead of 0. The `?? 0M` in the else
			// branch only unwraps the nullable value and never supplies the 0.
			if (jogviszony.MaximalisEvesTulorakSzama == null)
				maxTuloraCalcBox.Value = "";
			else
				maxTuloraCalcBox.ValueDecimal = jogviszony.MaximalisEvesTulorakSzama ?? 0M; 

			// Nullable flags are compared with `== true`, so both null and false display as
			// unchecked ("" or "N").
			eltMunkrnTextBox.Text = jogviszony.ELTERO == true ? "X" : "";
			eltKeretTextBox.Value = jogviszony.KERETHO.ToString();
			// The cost-center selection uses the code of the related cost-center record. With no
			// related record the selection is cleared without going through the try/catch.
			if (jogviszony.KTGHELY1 != null)
			{
				try { kltsHelyListaControl.KivalasztottAzonEx = jogviszony.KTGHELY1.Kod.ToString(); }
				catch { ErvenytelenDBErtek(kltsHelyListaControl, true); };
			}
			else
			{ kltsHelyListaControl.KivalasztottAzonEx = ""; }
			kifNapTextBox.Value = jogviszony.KIFNAP;
			try { berFormListaControl.KivalasztottAzonEx = jogviszony.BERFORM; }
			catch { ErvenytelenDBErtek(berFormListaControl, true); };
			// Only an explicit true selects a fixed-term contract; both false and null select the
			// indefinite type.
			munkaszerzodesTipusaLista.KivalasztottAzon = jogviszony.HatarozottIdejuSzerzodes == true
				? Allando.MunkaszerzodesTipusa.Hatarozott2
				: Allando.MunkaszerzodesTipusa.Hatarozattlan1;
			// Numeric amounts are passed to these boxes as strings via `ToString()`, while other
			// boxes use `ValueDecimal`.
			haviberTextBox.Value = jogviszony.HAVIBER.ToString();
			oraBerTextBox.Value = jogviszony.ORABER.ToString();
			SzochoCsokkentettLista.KivalasztottAzon = jogviszony.SzochoTvCsokkKedv;
			try { berfizListaControl.KivalasztottAzonEx = jogviszony.BERFIZMOD; }
			catch { ErvenytelenDBErtek(berfizListaControl, true); };
			KozlemenyTextBox.Text = jogviszony.UtalasKozlemeny;
			MunkKeretKezdetTextBox.Text = jogviszony.MunkKeretKezdete.toStringSpecHu();
			BeosztasNelkOrakKezeleseChBox.Text = jogviszony.BeosztasNelkOrakKezelese ? "I" : "N";
			try { KotelezoenFizBerLista.KivalasztottAzonEx = jogviszony.EgyszKotelezoenFizBer; }
			catch { ErvenytelenDBErtek(KotelezoenFizBerLista, true); };
			NEBIHTevekenysegAzonTextBox.Text = jogviszony.NEBIHTevekenysegAzon;
			ostermFELIRTextBox.Text = jogviszony.FELIRszam;
			ostermCsalGazdSzamTextBox.Text = jogviszony.CSALGAZD;
			ostermAdoTextBox.Text = jogviszony.MGADOSZ;
			ostermMegjTextBox.Text = jogviszony.MEGJ;
			elozo8millTextBox.Text = jogviszony.OSTNEMH == true ? "I" : "N";
			magJarAlapTextBox.Text = jogviszony.OSTMAGAS == true ? "I" : "N";
			MgostNemJarulekkotChBox.Text = jogviszony.MgOstJarulekfizNemKotelezett == true ? "I" : "N";
			ostermHavJarAlapTextBox.Value = jogviszony.OSTHAVI.ToString();
			// A missing quarter for the higher contribution base defaults to "1".
			OstermMagasabbLista.KivalasztottAzon = (jogviszony.OstermeloMagasJarNegyedev ?? 1).ToString();
			NincsSzochoJarulekChBox.Text = jogviszony.NincsSzochoEsEgyeniJarulek == true ? "X" : "";
			TbjSzerintNemBiztositottChBox.Text = jogviszony.TbjszerintNemBiztositott == true ? "X" : "";
			KozfoglMunkaSzNapChBoxChBox.Text = jogviszony.KozfoglMunkszunDijazas == true ? "I" : "N";

			try { minJarAlapTextBoxListaUserControl.KivalasztottAzonEx = jogviszony.MinimumJarulekAlap; }
			catch { ErvenytelenDBErtek(minJarAlapTextBoxListaUserControl, true); };
			try { minJarAlapTagSzochoLista.KivalasztottAzonEx = jogviszony.MinimumJarulekAlapTagSzocho; }
			catch { ErvenytelenDBErtek(minJarAlapTagSzochoLista, true); };

			// The tax-withholding field holds the stored text unchanged, not an "I"/"N"
			// conversion.
			AdoLevonChBox.Text = jogviszony.ELLEVONMOD;
			masholTagTextBox.Text = jogviszony.MASHOLTAG == true ? "I" : "N";
			masikVallAdoTextBox.Text = jogviszony.MASHOLASZ;
			masikVallNevTextBox.Text = jogviszony.MASHOLNEV;
			mas36TextBox.Text = jogviszony.MASHOL36 == true ? "I" : "N";
			munkPiacJarTextBox.Text =  jogviszony.MVISZONY == true ? "I" : "N";
			onTevKltsgTextBox.Value = jogviszony.ONALLSZAZ.ToString();
			try { egyeniSZJAListaControl.KivalasztottAzonEx = jogviszony.EVSZJAMOD; }
			catch { ErvenytelenDBErtek(egyeniSZJAListaControl, true); };
			try { szakmTanJarFizModListaControl.KivalasztottAzonEx = jogviszony.SZAKMTEBE; }
			catch { ErvenytelenDBErtek(szakmTanJarFizModListaControl, true); };
			try { szakmTanKepzesiIdoListaControl.KivalasztottAzonEx = jogviszony.SzakmunkasTanuloKepzseiIdeje; }
			catch { ErvenytelenDBErtek(szakmTanKepzesiIdoListaControl, true); };
			fogyatKedvTextBox.Text = jogviszony.JarSzemelyiKedv == true ? "I" : "N";
			fogyKedvKezdTextBox.Text = jogviszony.SzemelyiKedvKezdete.toStringSpecHu();
			fogyKedvVegTextBox.Text = jogviszony.SzemelyiKedvVege.toStringSpecHu();

			HozottSzochjMaganszemelyTextBox.Text = jogviszony.VanHozottSzochjMaganszemely == true ? "I" : "N";
			hazasKedvTextBox.Text = jogviszony.JarHazasKedvezmeny ? "I" : "N";
			hazasKedvKezdTextBox.Text = jogviszony.HazasKedvKezdete.toStringSpecHu();
			hazasKedvVegTextBox.Text = jogviszony.HazasKedvVege.toStringSpecHu();
			// The marriage-discount limit is assigned directly, while the youth-discount limit
			// below needs a fallback because it is nullable.
			hazasOsszegKedvTextBox.ValueDecimal = jogviszony.HazasKedvMaxOsszeg;
			Anya4GyermekChBox.Text = jogviszony.JarAnya4GyermekKedvezmeny == true ? "I" : "N";
			Anya4GyermekKezdTextBox.Text = jogviszony.Anya4GyermekKedvKezdete.toStringSpecHu();
			Anya4GyermekVegTextBox.Text = jogviszony.Anya4GyermekKedvVege.toStringSpecHu();
			FiatalKedvezmenyChBox.Text = jogviszony.FiatalKedvezmenyEnged == true ? "I" : "N";
			FiatalKedvezmenyKezdTextBox.Text = jogviszony.FiatalKedvezmenyKezdete.toStringSpecHu();
			FiatalKedvezmenyVegTextBox.Text = jogviszony.FiatalKedvezmenyVege.toStringSpecHu();
			// When no youth-discount maximum is stored, the box falls back to the fixed amount
			// 433700.
			FiatalKedvezmenyOsszegTextBox.ValueDecimal = jogviszony.FiatalKedvezmenyMaxOsszeg ?? 433700;
			nemEKHOSzerintAdozoCalcBox.ValueDecimal = jogviszony.NemEKHOSzerintAdozoOsszeg ?? 0;
			EKHOsKozteherTeljTextBox.Text = jogviszony.EKHOsKozteherTeljesites ? "X" : "";
			EKHO36OrasChBox.Text = jogviszony.EKHO36Oras == true ? "X" : "";
			EKHOSportoloChBox.Text = jogviszony.EKHOHivatasosSportolo == true ? "X" : "";
			KATAValasztasaChBox.Text = jogviszony.KATAValasztasa == true ? "I" : "N";
			KATAMagasabbAdoChBox.Text = jogviszony.KATAMagasabbAdoValasztasa ? "I" : "N";
			KIVAMAgasabbChBox.Text = jogviszony.KIVAMagasabbAlap == true ? "I" : "N";
			BenzinkutKedvChBox.Text = jogviszony.BenzinkutKedvErvenyesit == true ? "X" : "";
			try { kltsElszNyilatUserControl.KivalasztottAzonEx = jogviszony.KTGELSZ; }
			catch { ErvenytelenDBErtek(kltsElszNyilatUserControl, true); };
			try { fEORListaControl.KivalasztottAzonEx = jogviszony.FEORSZAM; }
			catch { ErvenytelenDBErtek(fEORListaControl, true); };
			try { regiFEORListaControl.KivalasztottAzonEx = jogviszony.FEORREGI; }
			catch { ErvenytelenDBErtek(regiFEORListaControl, true); };
			try { jogcimListaControl.KivalasztottAzonEx = jogviszony.JOGCIMAZON; }
			catch { ErvenytelenDBErtek(jogcimListaControl, true); };
			jogcDatumTextBox.Text = jogviszony.JOGCIMDAT.toStringSpecHu();
			try { nyenyiListaControl.KivalasztottAzonEx = jogviszony.ALKMINAZON; }
			catch { ErvenytelenDBErtek(nyenyiListaControl, true); };
			// A null work-capacity reduction percentage is shown as 0.
			MunkakepessegCsokkenesCalcBox.ValueDecimal = jogviszony.MunkakepessegCsokkenesSzazalek ?? 0M; 
			GYEDMelletiMunkavegzesTextBox.Text = jogviszony.GYEDMelletiMunkavegzes ? "X" : "";
			GYEDMelletiMunkavegzesDatumTolTextBox.Text = jogviszony.GYEDMelletiMunkavegzesDatumTol.toStringSpecHu();
			GYEDMelletiMunkavegzesDatumIgTextBox.Text = jogviszony.GYEDMelletiMunkavegzesDatumIg.toStringSpecHu();
			GYESMelletiMunkavegzesTextBox.Text = jogviszony.GYESMelletiMunkavegzes ? "X" : "";
			GYESMelletiMunkavegzesDatumTolTextBox.Text = jogviszony.GYESMelletiMunkavegzesDatumTol.toStringSpecHu();
			GYESMelletiMunkavegzesDatumIgTextBox.Text = jogviszony.GYESMelletiMunkavegzesDatumIg.toStringSpecHu();
			OrokdijMelletiMunkavegzesTextBox.Text = jogviszony.OrokdijMelletiMunkavegzes==true ? "X" : "";
			OrokdijMelletiMunkavegzesDatumTolTextBox.Text = jogviszony.OrokdijMelletiMunkavegzesDatumTol.toStringSpecHu();
			OrokdijMelletiMunkavegzesDatumIgTextBox.Text = jogviszony.OrokdijMelletiMunkavegzesDatumIg.toStringSpecHu();
			// This list and the impairment-type list below use `KivalasztottAzon` without
			// try/catch, so a failed assignment here is not routed to `ErvenytelenDBErtek`.
			JarFizAlsoHatarNemAlkOkLista.KivalasztottAzon = jogviszony.JarulekFizAlsoHatarNemAlkalmazottOk;
			JarFizAlsoHatarNemDatumTolTextBox.Text = jogviszony.JarulekFizAlsoHatarNemAlkalmazottDatumTol.toStringSpecHu();
			JarFizAlsoHatarNemDatumIgTextBox.Text = jogviszony.JarulekFizAlsoHatarNemAlkalmazottDatumIg.toStringSpecHu();
			MegvaltozottMunkakepessegTipusLista.KivalasztottAzon = jogviszony.MegvaltozottMunkakepessegTipus;
			MegvaltozottMunkakepessegTipusDatumTolTextBox.Text = jogviszony.MegvaltozottMunkakepessegTipusDatumTol.toStringSpecHu();
			MegvaltozottMunkakepessegTipusDatumIgTextBox.Text = jogviszony.MegvaltozottMunkakepessegTipusDatumIg.toStringSpecHu();

			RendszeresEgyebJovedelemChBox.Text = jogviszony.RendszeresJovedelem == true ? "I" : "N";
			RendszeresEgyebJovedelemArt1ChBox.Text = jogviszony.RendszeresJovedelemArt1 == true ? "X" : "";
			TorzsSzamTextBox.Text = jogviszony.Torzsszam;
			szabAlapaSzerkTextBox.Text = jogviszony.IALAPSZAB == true ? "I" : "N";
			// Leave fields: the base, child and other leave counts are shown as text, and
			// carried-over leave (`SZABELEV`) is shown as a decimal.
			szabAlapTextBox.Value = jogviszony.ALAPSZAB.ToString();
			szabElozoTextBox.ValueDecimal = (decimal)jogviszony.SZABELEV;
			szabGyerTextBox.Value = jogviszony.SZABGYER.ToString();
			szabTanTextBox.Value = jogviszony.SzabadsagEgyebAranyositando.ToString();
			szabEgyebTextBox.Value = jogviszony.SZABEGY.ToString();
			// Prorated leave is recalculated on every load from the stored leave components and
			// the entry and exit dates; it is not read from a stored field. Nullable counts are
			// cast to `int?` so that null passes through as null instead of 0.
			szabIdoAranyBox.ValueDecimal = Segedeszkoz.IdoaranyosSzabadsag(
                jogviszony,
				jogviszony.ALAPSZAB == null ? (int?)null : (int)jogviszony.ALAPSZAB,
				jogviszony.SZABGYER == null ? (int?)null : (int)jogviszony.SZABGYER,
				jogviszony.SzabadsagEgyebAranyositando,
				jogviszony.SZABELEV,
				jogviszony.SZABEGY == null ? (int?)null : (int)jogviszony.SZABEGY,
				jogviszony.BELEPES, jogviszony.KILEPES);
			// The absence-pay method list is followed by the stored per-day and per-hour
			// absence-pay rates.
			try { tavDijVaneListaUserControl.KivalasztottAzonEx = jogviszony.TavolletiDijSzamitasiMod; }
			catch { ErvenytelenDBErtek(tavDijVaneListaUserControl, true); };
			tavdijEgyNapTextBox.Value = jogviszony.TAVDIJNAP.ToString();
			tavdijEgyOraTextBox.Value = jogviszony.TAVDIJORA.ToString();
			EKHOValasztasaChBox.Text = jogviszony.EKHOValasztasa == true ? "I" : "N";
			egyebKulfTextBox.Text = jogviszony.KULFDOLG == true ? "I" : "N";
			egyebKulfTolTextBox.Text = jogviszony.KULFDOLGTOL.toStringSpecHu();
			egyebKulfIgTextBox.Text = jogviszony.KULFDOLGIG.toStringSpecHu();
			egyebIskSzovTextBox.Text = jogviszony.ISKSZOVTAG == true ? "I" : "N" ;
			egyebOsztDijTextBox.Text = jogviszony.OSZTONDIJAS == true ? "I" : "N" ;
			egyebEgyhaziSzemlTextBox.Text = jogviszony.EGYHAZISZEM == true ? "I" : "N";
			FejlesztoFoglChBox.Text = jogviszony.FejlesztoFoglalkoztatas == true ? "I" : "N";
			NyugdijasSzovChBox.Text = jogviszony.NyugdijasSzovetkezetTag == true ? "I" : "N";
			hallgatoiMunkTextBox.Text = jogviszony.HallgatoiMunkaszerzodes ? "I" : "N";
			SzakkepzesiSzerzChBox.Text = jogviszony.SzakkepzesiSzerzodes == true ? "I" : "N";
			SzakkepzesiSzerzMtChBox.Text = jogviszony.SzakkepzesiSzerzodesMtSzerint == true ? "I" : "N";
			SzakkepzesiSzerzNemDualChBox.Text = jogviszony.SzakkepzesiSzerzodesNemDualis == true ? "X" : "";
			SzakkepzesiSzerzMtBereCalcBox.ValueDecimal = jogviszony.SzakkepzesiSzerzodesMtSzerintBere ?? 0M;
			egyebKozcFoglTextBox.Text = jogviszony.KOZCELUFOGL == true ? "I" : "N";
			FEOREletkortiltasChBox.Text = jogviszony.FEOR9VEletkoerAlapjanTiltas == true ? "X" : "";
			GyedetKovetoen3GYChBox.Text = jogviszony.GyedetKoveto3GYKedv == true ? "I" : "N";
			GyedetKovetoen3GYTolTextBox.Text = jogviszony.GyedetKoveto3GYKedvDatumtol.toStringSpecHu();
			GyedetKovetoen3GYIgTextBox.Text = jogviszony.GyedetKoveto3GYKedvDatumig.toStringSpecHu();
			KutatoKedvChBox.Text = jogviszony.KutatokUtaniKedv == true ? "I" : "N";
			KutatoKedvMTextBox.Text = jogviszony.KutatokUtaniKedvDatumtol.toStringSpecHu();
			doktorjeloltekUtaniKedvTextBox.Text = jogviszony.DoktorjeloltUtaniKedv == true ? "I" : "N";
			doktorjeloltekUtaniKedvMDateTextBox.Text = jogviszony.DoktorjeloltUtaniKedvDatumtol.toStringSpecHu();
			MegvaltozottMunkakepessegChBox.Text = jogviszony.MegvaltozottMunkakepesseg == true ? "I" : "N";
			MegvaltozottMunkakepessegTolTextBox.Text = jogviszony.MegvaltozottMunkakepessegDatumtol.toStringSpecHu();
			MegvaltozottMunkakepessegIGTextBox.Text = jogviszony.MegvaltozottMunkakepessegDatumig.toStringSpecHu();
			szocSzovTextBox.Text = jogviszony.SzocSzovetkezetTagja == true ? "I" : "N";
			szocSzovTolTextBox.Text = jogviszony.SzocSzovetkezetTagjaDatumtol.toStringSpecHu();
			VedettKoruChBox.Text = jogviszony.VedettKoruKedv == true ? "I" : "N";
			VedettKoruMTextBox.Text = jogviszony.VedettKoruKedvDatumtol.toStringSpecHu();
			MunkaeroPiacraChBox.Text = jogviszony.MunkaeroPiacraKedv == true ? "I" : "N";
			MunkaeroPiacraTolTextBox.Text = jogviszony.MunkaeroPiacraKedvDatumtol.toStringSpecHu();
			MunkaeroPiacraIgTextBox.Text = jogviszony.MunkaeroPiacraKedvDatumig.toStringSpecHu();
			MunkaeroPiacra3GyerChBox.Text = jogviszony.MunkaeroPiacra3GyerKedv == true ? "I" : "N";
			MunkaeroPiacra3GyerTolTextBox.Text = jogviszony.MunkaeroPiacra3GyerKedvDatumtol.toStringSpecHu();
			MunkaeroPiacra3GyerIgTextBox.Text = jogviszony.MunkaeroPiacra3GyerKedvDatumig.toStringSpecHu();
			AdokedvKerelemChBox.Text = jogviszony.MunkaeroPiacraAdokedvKerelem == true ? "X" : "";
			AdokedvKerelemDatumTextBox.Text = jogviszony.MunkaeroPiacraGyerKedvKerelemDatum.toStringSpecHu();
			masikTagallBiztChooseBox.Text = jogviszony.MasikTagallambanBiztositott == true ? "I" : "N";

			// When the company's tax payment method matches `KIVA5`, the public-employment and
			// protected-age flags are forced to "N" and the protected-age date is cleared. This
			// happens whatever is stored, and it must stay after the field copies above so it
			// overrides them.
			if (vallalt.AdofizetesModja.ToString() == Allando.AdofizetesModja.KIVA5) 
			{
				egyebKozcFoglTextBox.Text = "N";
				VedettKoruChBox.Text = "N";
				VedettKoruMTextBox.Text = "";
			}

			// Validation of all child controls under the tab control runs only after every value,
			// including the override above, is in place.
			ValidateChildren(tabControl);
			// For simplified employment that already has at least one payroll record in
			// `SZAMFEJT`, the entry and exit dates are locked. In every other case their read-only
			// state is left unchanged by this method.
			if (jogviszony.FoglalkozasJellege == FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6 && jogviszony.SZAMFEJT.FirstOrDefault() != null)
			{
				belepDatumTextBox.ReadOnly = true;
				kilepDatumTextBox.ReadOnly = true;
			}
			// Matches the `SuspendLayout` at the start of the method for the normal load path.
			ResumeLayout();
			return true;
		}
	}
}
