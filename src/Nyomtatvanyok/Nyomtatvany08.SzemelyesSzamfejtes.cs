/*
 * Fills the per-person part of form 08 for one payroll calculation by writing values into the szem
 * dictionary. It first writes the period dates, employer data, the person's identity, names and
 * birth data, and the correction marks. For a correction with TJeloles set, it stops there.
 * Otherwise it runs the Lap08M page fillers in a fixed order on the shared szem and ceges
 * dictionaries. It then sets the foreign-residency mark from fields those fillers wrote. The
 * result is the current hibaLista count.
 */
using System;
using System.Linq;
using ClassExtensions;

namespace Ber
{
	internal partial class Nyomtatvany08 : NyomtatvanyAlap
	{
		public int LetrehozSzemelyesSzamfejtes(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, nyomtatvany ny08M, SZEMELY szemely, ref int egyszerusitettJogviszonySzam)
		{
			szem.JogviszonySorszam = 1;

			szem["kezdo_datum"].Value = this.datumforma(KezdoDatum);
			szem["veg_datum"].Value = this.datumforma(VegDatum);

			szem["adoszam"].Value = vallalat.ADOSZAM;

			JOGVISZONY foJogv = Segedeszkoz.EgyeniCegFoJogviszony(vallalat);

			// A non-null foJogv writes the owner's personal identity; otherwise only the company
			// name is written.
			if (foJogv != null)
			{
				szem["adozo_adoazonosito_jel"].Value = foJogv.SZEMELY.ADOAZON;
				szem["adozo_csaladi_titulus"].Value = foJogv.SZEMELY.TITULUS;
				szem["adozo_csaladi_vnev"].Value = foJogv.SZEMELY.VEZNEV;
				szem["adozo_csaladi_knev"].Value = foJogv.SZEMELY.UTONEV;
			}
			else
			{
				szem["vallalat_nev"].Value = vallalat.VNEV;
			}

			if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
			{
				szem["NEBIH_tev_azon"].Value = NEBIHAzonKonvertal(sz.JOGVISZONY.NEBIHTevekenysegAzon);
			}

			if (sz.JOGVISZONY.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
			{
				// Only the first SZEJUT entry is checked for row 401.
				SZEJUT szejut08 = sz.SZEJUT.FirstOrDefault();

				if (szejut08 != null && szejut08.N08Sor == Allando.Egyebjut08Sor.Sor_401)
				{
					szem["mg_adoszama"].Value = sz.JOGVISZONY.MGADOSZ;
					szem["NEBIH_tev_azon"].Value = NEBIHAzonKonvertal(sz.JOGVISZONY.NEBIHTevekenysegAzon);
					szem["csaladi_gazd_nyszam"].Value = OStermeloNyilvSzamKonvertal(sz.JOGVISZONY.CSALGAZD);
					szem["felir"].Value = sz.JOGVISZONY.FELIRszam;
				}
			}

			szem["szemely_adoazon_jel"].Value = aktualisSzemely.ADOAZON;

			if (aktualisSzemely.NEME != null)
			{
				// true gives "1" and false gives "2"; null leaves the field unset.
				szem["neme"].Value = (aktualisSzemely.NEME == true) ? "1" : "2";
			}

			Ber.Konstans.Orszag orszag;

			// The country found here is reused for the foreign-residency state at the end.
			orszag = CSVReader.Orszag.FirstOrDefault(o => o.OrszagAzon == aktualisSzemely.ALLAMPOLG);

			if (orszag != null)
			{
				szem["allampolgarsag"].Value = orszag.ISO3166;
			}

			szem["csaladi_titulus"].Value = aktualisSzemely.TITULUS;
			szem["csaladi_vnev"].Value = aktualisSzemely.VEZNEV;
			szem["csaladi_knev"].Value = aktualisSzemely.UTONEV;

			// Previous names are written only when the name-change date falls within
			// KezdoDatum..VegDatum. A null date becomes MinValue, which passes this check but
			// fails the next unless KezdoDatum is MinValue.
			if ((aktualisSzemely.NEVVALTDATUM ?? DateTime.MinValue) <= this.VegDatum)
			{
				if ((aktualisSzemely.NEVVALTDATUM ?? DateTime.MinValue) >= KezdoDatum)
				{
					szem["elozo_titulus"].Value = aktualisSzemely.ETITULUS;
					szem["elozo_vnev"].Value = aktualisSzemely.EVEZNEV;
					szem["elozo_knev"].Value = aktualisSzemely.EUTONEV;
				}
			}

			// If either birth-name part is missing, the current surname and given name are used
			// for both.
			if (aktualisSzemely.LVEZNEV.NullOrEmpty() || aktualisSzemely.LUTONEV.NullOrEmpty())
			{
				szem["szuletesi_vnev"].Value = aktualisSzemely.VEZNEV;
				szem["szuletesi_knev"].Value = aktualisSzemely.UTONEV;
			}
			else
			{
				szem["szuletesi_vnev"].Value = aktualisSzemely.LVEZNEV;
				szem["szuletesi_knev"].Value = aktualisSzemely.LUTONEV;
			}

			szem["anyja_szuletesi_vnev"].Value = aktualisSzemely.AVEZNEV;
			szem["anyja_szuletesi_knev"].Value = aktualisSzemely.AUTONEV;

			szem["szuletesi_hely"].Value = aktualisSzemely.SZULHELY;

			szem["tajszam"].Value = aktualisSzemely.TAJ;

			// A missing birth date is formatted as DateTime.MinValue.
			szem["szuletesi_ido"].Value = this.datumforma(aktualisSzemely.SZULIDO ?? DateTime.MinValue);

			if (this.Tipus == BevallasTipus.helyesbites || Tipus == BevallasTipus.helyesbitesESOnellenorzes)
			{
				szem["jelolje_helyesbites"].Value = "H";
				if (TJeloles == true)
				{
					szem["TJeloles"].Value = "T";
					// This early return skips the other-company fields, every page filler and the
					// foreign-residency mark.
					return this.hibaLista.Count;
				}
			}

			if (sz.JOGVISZONY.MASHOLTAG == true)
			{
				// The tax number is copied only when its first character is "1" or "2".
				if (sz.JOGVISZONY.MASHOLASZ.Left(1) == "1" || sz.JOGVISZONY.MASHOLASZ.Left(1) == "2")
				{
					szem["tarsas_vallalk_adoszam"].Value = sz.JOGVISZONY.MASHOLASZ;
					szem["tarsas_vallalk_nev"].Value = sz.JOGVISZONY.MASHOLNEV;
				}
			}

			if (Ber.Szamfejtes.TBJ56ASzerint() == true)
			{
				szem["Tbj_56_M"].Value = "X";
			}

			// The page fillers must run before the EU check below, which reads fields they fill.
			Lap08M_04_05(sz, szem, ceges, jogviszonySzama);
			Lap08M_06(sz, szem, ceges, jogviszonySzama);
			Lap08M_07(sz, szem, ceges, jogviszonySzama);
			Lap08M_08(sz, szem, ceges, jogviszonySzama);

			// RegiTbjSzerint selects the old or the new variant of page 09.
			if (sz.RegiTbjSzerint == true)
				Lap08M_09(sz, szem, ceges, jogviszonySzama);
			else
				Lap08M_09UjTbj(sz, szem, ceges, jogviszonySzama);

			Lap08M_10(sz, szem, ceges, jogviszonySzama);
			Lap08M_11(sz, szem, ceges, jogviszonySzama);
			Lap08M_12(sz, szem, ceges, jogviszonySzama, ref egyszerusitettJogviszonySzam);


			// If any of the three EU income fields is filled, the person is marked
			// foreign-resident. The state code is added only if the citizenship lookup found a
			// country.
			if (szem["EU_szemely_tiszteletdij"].KiVanToltve == true ||
				szem["EU_szemely_ingatlan"].KiVanToltve == true ||
				szem["EU_mastagallam_jovedelem"].KiVanToltve == true)
			{
				szem["kulfoldi_illetekessegu"].Value = "X";
				if (orszag != null)
				{
					szem["kulfoldi_illetekessegu_allam"].Value = orszag.ISO3166;
				}
			}

			return this.hibaLista.Count;
		}
	}
}
