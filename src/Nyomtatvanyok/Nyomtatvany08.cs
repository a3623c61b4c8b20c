/*
 * Builds the 08 form from payroll records: the constructor sorts the people, picks the company and
 * clamps the reporting period to the company's start and end dates. The header methods fill the
 * 08A company sheet and the per-worker 08M sheets, and the 08M header takes the worker from
 * aktualisSzemely unless a name and tax id are passed in. Lap08M_09 decides whether a record gets
 * page 09, then calls Lap08M_9_Ismetlodo once per merged employment period. Each call writes
 * prorated contribution fields into the person dictionary, adds family-allowance totals into the
 * shared company dictionary and, when there are benefit amounts, fills page 0901.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Ber.Properties;
using ClassExtensions;

#endregion

namespace Ber
{
	partial class Nyomtatvany08 : NyomtatvanyAlap
	{
		#region Properties

		/// <summary>
		/// People being reported, sorted in the constructor by surname, given name and tax id.
		/// </summary>
		private List<SZEMELY> Szemelyek;
		private List<SZEMELY> OsszesSzemelyek;
		/// <summary>
		/// Company for every header: taken from the first person passed in, or from
		/// Adatbazis.DB.vallalat when there is none.
		/// </summary>
		private VALLAL vallalat;
		/// <summary>
		/// Worker used by FejlecKitoltes08M when no name or tax id is passed to it, so it must be
		/// set before that call.
		/// </summary>
		private SZEMELY aktualisSzemely;
		private List<MgOStermelokAtvetele.Ostermelo> AtvettMgOstermelok;
		/// <summary>
		/// Reporting period bounds, set by the constructor: the requested range narrowed to the
		/// company's founding or closing date when that date falls inside it.
		/// </summary>
		private DateTime KezdoDatum;
		private DateTime VegDatum;
		/// <summary>
		/// Month of the period's end date, printed two-digit in the header remarks.
		/// </summary>
		private int Honap;
		private string HibasVonalkod;
		private bool TJeloles;
		private bool MgOstermelokAtvetele;
		private MgOStermelokAtvetele.AtvetelTipus MgOstermelokAtvetelTipus;
		private List<SZAMFEJT> haviOsszesSzamfejtesCache;

		#endregion

		#region Lap08_M09

		/// <summary>
		/// Returns without writing anything for church people who are pensioners, pensioner
		/// cooperative members, pensioner employees, people not insured, simplified employment,
		/// non-insured trainees, student work contracts and exempt foreign employment.
		/// </summary>
		private void Lap08M_09(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
		{
			if (sz.EgyhaziSzemely && Szamfejtes.Nyugdijas(sz,false)) //egyházi személy nyugdíjasnál 08M 9-es lapot nem kell beküldeni a NAV felé
				return;
			if (sz.NyugdijasSzovetkezetTag == true)
				return;
			if (Szamfejtes.NyugdijasAlkalmazottF(sz))
				return;
			if (sz.TbjszerintNemBiztositott == true)
				return;
			if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztats6)
				return;
			if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3)
				return;
			if (sz.HallgatoiMunkaszerzodes)
				return;
			if (sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
				return;

			// The sequence number comes from the first free page 09 in the person dictionary, so
			// the incoming argument value is replaced.
			jogviszonySzama = ElsoSzabadOldal(szem, "09", 1);

			if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
			{
				//ha fizet nyugd. járulékot, vagy fizet EU szolg. járulékot, vagy fizet Mvpi. járulékot, vagy fizet TEBJ-t, vagy PBBJ-t akkor töltsük a 0901-es lapot!
				bool VanTavOlt = false;
				// A period with unpaid absence days and no worked days counts as reportable even
				// with no contribution base.
				if (sz.NemFizTavolletNapokSzama > 0 && sz.LedolgozottNapokSzama == 0)
				{
					VanTavOlt = true;
				}
				// For the Egyeb5 type the page is skipped only when every contribution base and EU
				// amount is zero and there is no such absence.
				if (sz.NyugdijJarulekAlap == 0 && (sz.EUSzolgaltatasiJarulekOsszeg ?? 0M) == 0 && (sz.EUSzolgaltatasiJarulekKedvezmeny ?? 0M) == 0 && sz.TermEgeszsegBiztJarulekAlap == 0 && sz.PenzbeliEgeszsegBiztJarulekAlap == 0 && sz.MunkaeroPiaciJarulekAlap == 0 && VanTavOlt == false)
				{
					return;
				}
			}

			// One page is written per merged period, and the sequence number goes up by one each
			// time, so the pages get consecutive numbers.
			List<Segedeszkoz.OsszefuzottHistory> OsszefuzottJogviszonyok = Osszefuz08Munkaido(sz);
			foreach (Segedeszkoz.OsszefuzottHistory Joghist in OsszefuzottJogviszonyok)
			{
				// A negative ratio marks the last merged period; it is passed both as the ratio
				// and as the last-period flag.
				Lap08M_9_Ismetlodo(sz, szem, ceges, jogviszonySzama, Joghist.Kezdet, Joghist.Veg, Joghist.Arany, Joghist.Arany < 0, OsszefuzottJogviszonyok.Count());
				jogviszonySzama++;
			}
		}

		/// <summary>
		/// Fills one 09 page, or only a 0901 page for developmental employment, for one period,
		/// prorating amounts by arany through AranytSzamol.
		/// </summary>
		private void Lap08M_9_Ismetlodo(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, DateTime kezdet, DateTime veg, decimal arany, bool utolso, int osszesOsztottJogviszony)
		{
			szem.JogviszonySorszam = jogviszonySzama;

			// Developmental employment writes only the 0901 benefit fields and returns, so it adds
			// nothing to the company family-allowance totals.
			if (sz.FejlesztoFoglalkoztatas == true)
			{
				MLapFejlec("0901", sz, szem);
				szem["biztositas_tol_fejlec0901"].Value = datumforma(kezdet);
				szem["biztositas_ig_fejlec0901"].Value = datumforma(veg);
				szem["nyugdijkod0901"].Value = sz.AlkMinNyugdijKod ?? "0";
				szem["alk_minosege_azonosito0901"].Value = AlkalmazasMinosegeKod(sz);
				szem["jogviszony_tol_rovid_fejlec0901"].Value = JogviszonyTolRovidFejelc(sz);
				szem["jogviszony_sorszam0901"].Value = jogviszonySzama.ToString("D3");
				szem["csalad_jarkedv_igenybevetele_0901"].Value = "N";
				szem["GYET_aplasidij_osszeg"].ValueD_Ures = AranytSzamol(sz.OsszevontAdoAlap, arany);
				// Benefit pension contribution is 10% of the prorated base, then rounded; for
				// example a base of 200000 gives 20000 when the ratio leaves it unchanged.
				szem["ellatas_nyugjar_osszeg"].ValueD_Ures = (AranytSzamol(sz.NyugdijJarulekAlap * 10M / 100M, arany)).Kerekit();
				szem["ellatas_fizetendo_nyugjar_osszeg"].ValueD = szem["ellatas_nyugjar_osszeg"].ValueD;
				return;
			}

			MLapFejlec("09", sz, szem);
			szem["biztositas_tol_fejlec9"].Value = datumforma(kezdet);
			szem["biztositas_ig_fejlec9"].Value = datumforma(veg);
			szem["nyugdijkod9"].Value = sz.AlkMinNyugdijKod ?? "0"; 
			szem["alk_minosege_azonosito9"].Value = AlkalmazasMinosegeKod(sz);
			szem["jogviszony_tol_rovid_fejlec9"].Value = JogviszonyTolRovidFejelc(sz);
			szem["jogviszony_sorszam9"].Value = jogviszonySzama.ToString("D3");

			// Allowance still usable against contributions: the sum of the allowance values minus
			// the consolidated tax base, for example 300000 - 250000 = 50000.
			decimal OsszCsaladiKedvAlap = sz.CsaladiKedvSZJAIgenybeNemVett
										  + sz.EltartottKedvezmenyErteke
										  + sz.HazasKedvezmenyErteke
										  + sz.SzemelyiKedvErteke
										  - sz.OsszevontAdoAlap;
			// If no part of the family allowance was taken from pension, cash or in-kind health
			// contributions, the base is treated as zero.
			if (sz.CsaladiKedvNyugdijjarOsszeg + sz.CsaladiKedvPenzbenijarOsszeg + sz.CsaladiKedvTermbenijarOsszeg == 0M)
				OsszCsaladiKedvAlap = 0M;
			// The flag is "I" only when the person claims the allowance from contributions and
			// some base is left; all later allowance fields depend on it.
			if (sz.CsaladiKedvJarulekokbol && OsszCsaladiKedvAlap > 0M)
			{
				szem["csalad_jarkedv_igenybevetele_09"].Value = "I";
			}
			else
			{
				szem["csalad_jarkedv_igenybevetele_09"].Value = "N";
			}

            // Only the listed pension codes report the whole base in the pensioner field; any
            // other code, including null, goes to the else branch.
            if (sz.AlkMinNyugdijKod == "1" ||
                sz.AlkMinNyugdijKod == "2" ||
                sz.AlkMinNyugdijKod == "3" ||
                sz.AlkMinNyugdijKod == "6" ||
                sz.AlkMinNyugdijKod == "7" ||
                sz.AlkMinNyugdijKod == "8" ||
                sz.AlkMinNyugdijKod == "9" ||
                sz.AlkMinNyugdijKod == "10")
			{
				//Mindegyik nyugdíjasnál kikerülnek a főlap érték vonatkozásában.
				szem["nyugellatmanyban_reszes_nyugdij_jar_alap"].ValueD = AranytSzamol(sz.NyugdijJarulekAlap, arany);
				szem["nyugdijjarulek_osszege_09"].ValueD = AranytSzamol(sz.NyugdijjJarulekOsszeg + sz.CsaladiKedvNyugdijjarOsszeg, arany);

				if (szem["csalad_jarkedv_igenybevetele_09"].Value == "I")
				{
					szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD = AranytSzamol(sz.CsaladiKedvNyugdijjarOsszeg, arany);
				}
			}
			else
			{
				// Outside that list the base excludes the pension-liable bonus, which has its own
				// field.
				szem["nyugdij_jar_alap"].ValueD = AranytSzamol(sz.NyugdijJarulekAlap - sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom, arany);

				//ha csak egy foglalkozás volt az időszakban akkor minden benne van
				if (arany == 1 && osszesOsztottJogviszony == 1)
				{
					szem["nyugdij_jar_koteles_jutalom"].ValueD_Ures = sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom;
					szem["nyugdijjarulek_osszege_09"].ValueD = sz.NyugdijjJarulekOsszeg + sz.CsaladiKedvNyugdijjarOsszeg;
					if (szem["csalad_jarkedv_igenybevetele_09"].Value == "I")
					{
						szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD = (sz.CsaladiKedvNyugdijjarOsszeg);
					}
				}
				else
				{
					// In the last period the contribution on the bonus is taken out before
					// proration and added back in full, so the bonus shows up once and is not
					// split. Earlier periods get only the prorated remainder.
					if (utolso)
					{
						szem["nyugdij_jar_koteles_jutalom"].ValueD_Ures = sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom;
						decimal nyjutssza = Szamfejtes.Nyugdijjarulek(sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom);
						szem["nyugdijjarulek_osszege_09"].ValueD = AranytSzamol(sz.NyugdijjJarulekOsszeg - nyjutssza + sz.CsaladiKedvNyugdijjarOsszeg, arany) + nyjutssza;
						if (szem["csalad_jarkedv_igenybevetele_09"].Value == "I")
						{
							szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD = AranytSzamol((sz.CsaladiKedvNyugdijjarOsszeg - nyjutssza), arany) + nyjutssza;
						}
					}
					else
					{
						decimal nyjutssza = Szamfejtes.Nyugdijjarulek(sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom);
						szem["nyugdijjarulek_osszege_09"].ValueD = AranytSzamol(sz.NyugdijjJarulekOsszeg - nyjutssza + sz.CsaladiKedvNyugdijjarOsszeg, arany);
						if (szem["csalad_jarkedv_igenybevetele_09"].Value == "I")
						{
							szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD = AranytSzamol((sz.CsaladiKedvNyugdijjarOsszeg - nyjutssza), arany);
						}
					}
				}
			}
			// Paid pension contribution is the total minus the part covered by the family
			// allowance.
			szem["nyugdijjarulek_befiz_osszeg_09"].ValueD = szem["nyugdijjarulek_osszege_09"].ValueD - szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD;

			// When an EU service contribution exists, it replaces the health, family-allowance and
			// labour-market fields for this period.
			if (sz.EUSzolgaltatasiJarulekOsszeg != null)
			{
				szem["eu_szolgaltatasi_jarulek"].ValueD = AranytSzamol(sz.EUSzolgaltatasiJarulekOsszeg ?? 0M, arany);
				szem["eu_szolgaltatasi_jarulek_kedv"].ValueD_Ures = AranytSzamol(sz.EUSzolgaltatasiJarulekKedvezmeny ?? 0M, arany);
			}
			else
			{
				if (szem["csalad_jarkedv_igenybevetele_09"].Value == "I")
				{
					szem["term_egbizt_jar_cskedv_osszeg_09"].ValueD = AranytSzamol(sz.CsaladiKedvTermbenijarOsszeg, arany);
					szem["penzbeli_egbizt_jar_cskedv_osszeg_09"].ValueD = AranytSzamol(sz.CsaladiKedvPenzbenijarOsszeg, arany);
					szem["csaladi_jarkedv_alapja_09"].ValueD = AranytSzamol(OsszCsaladiKedvAlap, arany);
					// The allowance amount is 15% of its base before proration; for example a base
					// of 50000 gives 7500.
					szem["csaladi_jarkedv_osszege _09"].ValueD = AranytSzamol(OsszCsaladiKedvAlap * 0.15M, arany);
					// For a Tarsas1 company with an Ostermelo_Vallakozo1 worker, the actual
					// allowance is the sum of the three parts taken, and the fee base is reported.
					// Otherwise it equals the 15% figure.
					if (vallalat.VTIPUS == Allando.VallalkozasTipusa.Tarsas1 && sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
					{
						szem["tarsas_vall_szemelyes_kozremuk_dija"].ValueD_Ures = AranytSzamol(sz.OsszevontAdoAlap + sz.Anya4GyermekSZJAKedvOsszegSum + sz.FiatalKedvezmenySZJAKedvOsszegSum, arany);
						szem["csaladi_jarkedv_tenyleges_osszeg_09"].ValueD = szem["term_egbizt_jar_cskedv_osszeg_09"].ValueD +
																			 szem["penzbeli_egbizt_jar_cskedv_osszeg_09"].ValueD +
																			 szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD;
					}
					else
					{
						szem["csaladi_jarkedv_tenyleges_osszeg_09"].ValueD = szem["csaladi_jarkedv_osszege _09"].ValueD;
					}
				}
				szem["term_egbizt_alap_09"].ValueD = AranytSzamol(sz.TermEgeszsegBiztJarulekAlap, arany);
				szem["term_egbizt_jar_befiz_osszeg_09"].ValueD = AranytSzamol(sz.TermEgeszsegBiztJarulekOsszeg, arany);
				// Total health contribution is the allowance part plus the paid part, and the same
				// holds for the cash part below.
				szem["term_egbizt_osszeg_09"].ValueD = szem["term_egbizt_jar_cskedv_osszeg_09"].ValueD + szem["term_egbizt_jar_befiz_osszeg_09"].ValueD;
				szem["penzbeli_egbizt_alap_09"].ValueD = AranytSzamol(sz.PenzbeliEgeszsegBiztJarulekAlap, arany);
				szem["penzbeli_egbizt_jar_befiz_osszeg_09"].ValueD = AranytSzamol(sz.PenzbeliEgeszsegBiztJarulekOsszeg, arany);
				szem["penzbeli_egbizt_osszeg_09"].ValueD = szem["penzbeli_egbizt_jar_cskedv_osszeg_09"].ValueD + szem["penzbeli_egbizt_jar_befiz_osszeg_09"].ValueD;

				// Reason code "2" for missing cash health contribution is set for pensioner Egyeb5
				// workers, and for pensioner employees or uncategorised types whose cash
				// contribution is zero.
				if (sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 && sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
				{
					szem["pbeli_egbizt_osszeg_09_elmarad_oka"].Value = "2";
				}
				if (Szamfejtes.TipusJellegbol(sz.FOGJEL) == Szamfejtes.Tipus.Alkalmazott || Szamfejtes.TipusJellegbol(sz.FOGJEL) == Szamfejtes.Tipus.SemmiKategoria)
				{
					if (Szamfejtes.Nyugdijas(sz,true) && szem["penzbeli_egbizt_osszeg_09"].ValueD == 0)
					{
						szem["pbeli_egbizt_osszeg_09_elmarad_oka"].Value = "2";
					}
				}

				szem["munkaerpiaci_jar_alap"].ValueD_Ures = AranytSzamol(sz.MunkaeroPiaciJarulekAlap, arany);
				szem["munkaerpiaci_jar_osszeg"].ValueD_Ures = AranytSzamol(sz.MunkaeroPiaciJarulekOsszeg, arany);
			}
			// Adds into the company dictionary on every call, so these fields accumulate over all
			// periods and all people.
			ceges["csaladi_jarkedv_termegb_osszeg_osszesen"].ValueD_Ures += szem["term_egbizt_jar_cskedv_osszeg_09"].ValueD;
			ceges["csaladi_jarkedv_penzegb_osszeg_osszesen"].ValueD_Ures += szem["penzbeli_egbizt_jar_cskedv_osszeg_09"].ValueD;
			ceges["csaladi_jarkedv_nyugdij_osszeg_osszesen"].ValueD_Ures += szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD;

			// Reason code precedence: a zero-contribution pensioner employee gets "4"; otherwise
			// church people and Egyeb5 get "2"; otherwise a trainee with zero contribution gets
			// "2".
			if ((Szamfejtes.TipusJellegbol(sz.FOGJEL) == Szamfejtes.Tipus.Alkalmazott || Szamfejtes.TipusJellegbol(sz.FOGJEL) == Szamfejtes.Tipus.SemmiKategoria)
				&& Szamfejtes.Nyugdijas(sz,true) && szem["munkaerpiaci_jar_osszeg"].ValueD == 0)
			{
				szem["munkaerpiaci_jar_elmarad_oka"].Value = "4";
			}
			else if (sz.EgyhaziSzemely || sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
			{
				szem["munkaerpiaci_jar_elmarad_oka"].Value = "2";
			}
			else
			{
				if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 && szem["munkaerpiaci_jar_osszeg"].ValueD == 0)
				{
					szem["munkaerpiaci_jar_elmarad_oka"].Value = "2";
				}
			}

			//Társadalombiztosítási ellátás - táppénz, szülési, TGYÁS, GYED, GYES, GYET
			decimal nyugdijTB = sz.SZTBEL.Where(tb => tb.NyugdijJarKoteles).Sum(tb => (decimal?)tb.ELLATAS) ?? 0;
			// Benefit amounts are summed per absence kind, and a separate sum covers the
			// pension-liable benefits; missing records give 0.
			decimal gyedTB = sz.SZTBEL.Where(tb => tb.KapcsolodoTavolletKod == Allando.Tavollet.GYED3).Sum(tb => (decimal?)tb.ELLATAS) ?? 0;
			decimal gyesTB = sz.SZTBEL.Where(tb => tb.KapcsolodoTavolletKod == Allando.Tavollet.GYES4).Sum(tb => (decimal?)tb.ELLATAS) ?? 0;
			decimal gyetTB = sz.SZTBEL.Where(tb => tb.KapcsolodoTavolletKod == Allando.Tavollet.GYET13).Sum(tb => (decimal?)tb.ELLATAS) ?? 0;
			// Any non-zero benefit sum adds a 0901 page for the same period and sequence number.
			if (nyugdijTB != 0 || gyedTB != 0 || gyesTB != 0 || gyetTB != 0)
			{
				MLapFejlec("0901", sz, szem);
				szem["biztositas_tol_fejlec0901"].Value = datumforma(kezdet);
				szem["biztositas_ig_fejlec0901"].Value = datumforma(veg);
				szem["nyugdijkod0901"].Value = sz.AlkMinNyugdijKod ?? "0";
				szem["alk_minosege_azonosito0901"].Value = AlkalmazasMinosegeKod(sz);
				szem["jogviszony_tol_rovid_fejlec0901"].Value = JogviszonyTolRovidFejelc(sz);
				szem["jogviszony_sorszam0901"].Value = jogviszonySzama.ToString("D3");
				if (gyedTB != 0)
				{
					szem["GYED_osszeg"].ValueD = AranytSzamol(gyedTB, arany);
				}
				if (gyesTB != 0)
				{
					szem["GYES_osszeg"].ValueD = AranytSzamol(gyesTB, arany);
				}
				if (gyetTB != 0)
				{
					szem["GYET_aplasidij_osszeg"].ValueD = AranytSzamol(gyetTB, arany);
				}
				if (nyugdijTB != 0)
				{
					szem["ellatas_nyugjar_osszeg"].ValueD = (AranytSzamol(nyugdijTB * 10M / 100M, arany)).Kerekit();
				}
				// Overwrites the pension base written earlier, now also reduced by the
				// pension-liable benefit, and rounds it.
				szem["nyugdij_jar_alap"].ValueD = (AranytSzamol(sz.NyugdijJarulekAlap - sz.NemRendszeresJovedelemDijaNyugdijJarKotelesJutalom - nyugdijTB, arany)).Kerekit();
				szem["nyugdijjarulek_osszege_09"].ValueD = szem["nyugdijjarulek_osszege_09"].ValueD - szem["ellatas_nyugjar_osszeg"].ValueD;
				// Compares the paid pension contribution with the contribution on the benefit to
				// see whether the pay can cover it.
				decimal Nyugdijkulonbseg = szem["nyugdijjarulek_befiz_osszeg_09"].ValueD - szem["ellatas_nyugjar_osszeg"].ValueD;
				// If it can, the benefit contribution is taken from the paid amount and no
				// allowance is used on the 0901 page.
				if (Nyugdijkulonbseg >= 0M)
				{
					szem["nyugdijjarulek_befiz_osszeg_09"].ValueD = szem["nyugdijjarulek_befiz_osszeg_09"].ValueD - szem["ellatas_nyugjar_osszeg"].ValueD;
					szem["ellatas_cskedv_osszes_alapja"].ValueD_Ures = 0M;
					szem["ellatas_cskedv_osszes_osszege"].ValueD_Ures = 0M;
					szem["ellatas_cskedv_nyugjar_osszeg"].ValueD_Ures = 0M;
					szem["ellatas_fizetendo_nyugjar_osszeg"].ValueD = szem["ellatas_nyugjar_osszeg"].ValueD;
					szem["csalad_jarkedv_igenybevetele_0901"].Value = "N";
				}
				else
				{
					// If it cannot, all of the paid amount goes to the benefit and the shortfall
					// becomes an allowance with base shortfall / 0.15. For example, paid 5000
					// against a benefit contribution of 8000 gives 5000 payable, 3000 allowance
					// and a 20000 base.
					szem["ellatas_fizetendo_nyugjar_osszeg"].ValueD = szem["nyugdijjarulek_befiz_osszeg_09"].ValueD;
					szem["nyugdijjarulek_befiz_osszeg_09"].ValueD = 0;
					szem["ellatas_cskedv_nyugjar_osszeg"].ValueD = -1 * Nyugdijkulonbseg;
					szem["ellatas_cskedv_osszes_osszege"].ValueD = -1 * Nyugdijkulonbseg;
					szem["ellatas_cskedv_osszes_alapja"].ValueD = -1 * Nyugdijkulonbseg / 0.15M;
					if (szem["csalad_jarkedv_igenybevetele_09"].Value == "I")
					{
						// The shortfall moves from the 09 allowance to the 0901 allowance, so it
						// is counted only once.
						szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD = szem["nyugdijjarulek_cskedv_osszeg_09"].ValueD - szem["ellatas_cskedv_nyugjar_osszeg"].ValueD;
					}

					szem["csalad_jarkedv_igenybevetele_0901"].Value = "I";
				}
				// The payer-place code is written only for the AltalanosI payer type.
				if (vallalat.TBKIFHELY == Allando.TBKifizetoHely.AltalanosI)
				{					
					szem["kifizetohely_0901"].Value = "1";
				}
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Only stores the settings and creates empty form collections; the pages are filled later
		/// through the methods above.
		/// </summary>
		public Nyomtatvany08(List<SZEMELY> szemelyek, DateTime tol, DateTime ig, NyomtatvanyAlap.BevallasTipus tipus, string hibasVonalkod = "", bool tJeloles = false, bool mgOstermelokAtvetele = false, MgOStermelokAtvetele.AtvetelTipus mgOstermelokDOSAtvetel = MgOStermelokAtvetele.AtvetelTipus.DOS, List<SZEMELY> osszesSzemelyek = null)
		{
			// The company comes from the first element of the unsorted input list, not the sorted
			// one.
			Szemelyek = szemelyek.OrderBy(sz => sz.VEZNEV).ThenBy(sz => sz.UTONEV).ThenBy(sz => sz.ADOAZON).ToList();
			if (szemelyek.Count() > 0)
				vallalat = szemelyek.First().VALLAL;
			if (vallalat == null)
				vallalat = Adatbazis.DB.vallalat;

			OsszesSzemelyek = osszesSzemelyek;
			// The start moves to the founding date only when In reports it inside the requested
			// range, and the end is handled the same way with the closing date.
			if (vallalat.ALAKUL.In(tol, ig))
			{
				KezdoDatum = vallalat.ALAKUL.Value;
			}
			else
			{
				KezdoDatum = tol;
			}
			if(vallalat.CEGVEGE.In(tol, ig))
			{
				VegDatum = vallalat.CEGVEGE.Value;
			}
			else
			{
				VegDatum = ig;
			}
			Honap = ig.Month;
			Tipus = tipus;
			HibasVonalkod = hibasVonalkod;
			TJeloles = tJeloles;
			MgOstermelokAtvetele = mgOstermelokAtvetele;
			MgOstermelokAtvetelTipus = mgOstermelokDOSAtvetel;

			Nyomtatvanyok = new nyomtatvanyok();
			nyomtatvanyLista = new List<nyomtatvany>();
		}
		#endregion

		#region FejlecKitoltes08A
		/// <summary>
		/// Fills the 08A company header with the form id (year prefix plus "08A"), the version, the
		/// taxpayer, a remark and the period.
		/// </summary>
		private void FejlecKitoltes08A(nyomtatvany ny, bool KellHiba)
		{
			ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
			ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.SzamfDatumEv + "08A";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "12.0";

			ny.nyomtatvanyinformacio.adozo = new Ber.adozo();
			// For a sole proprietor with a main employment, that person's tax id and full name
			// identify the taxpayer; otherwise only the company name is used.
			JOGVISZONY aktJogviszony = Segedeszkoz.EgyeniCegFoJogviszony(vallalat);
			if (aktJogviszony != null)
			{
				ny.nyomtatvanyinformacio.adozo.adoazonosito = aktJogviszony.SZEMELY.ADOAZON;
				ny.nyomtatvanyinformacio.adozo.nev = Segedeszkoz.TeljesNev(aktJogviszony.SZEMELY);
			}
			else
			{
				ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
			}

			ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
			ny.nyomtatvanyinformacio.megjegyzes = vallalat.VNEV + " " + Honap.ToString("D2") + ". hó";
			ny.nyomtatvanyinformacio.idoszak = new idoszak();
			ny.nyomtatvanyinformacio.idoszak.tol = datumforma(KezdoDatum);
			ny.nyomtatvanyinformacio.idoszak.ig = datumforma(VegDatum);
			// Adds the error only when KellHiba is set and name, tax number and tax id are all
			// empty strings.
			if (ny.nyomtatvanyinformacio.adozo.nev == "" && ny.nyomtatvanyinformacio.adozo.adoszam == "" && ny.nyomtatvanyinformacio.adozo.adoazonosito == "" && KellHiba)
				hibaLista.Add("Az adózó következő 3 paramétere közül legalább egyet meg kell adni: Név,adószám,adóazonosító!");
		}
		#endregion

		#region FejlecKitoltes08M
		/// <summary>
		/// 08M fejléc kitöltése.
		/// </summary>
		private void FejlecKitoltes08M(nyomtatvany ny, bool KellHiba, string VezNev = "", string UtoNev = "", string adoazonosito = "")
		{
			ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
			ny.nyomtatvanyinformacio.nyomtatvanyazonosito = Segedeszkoz.SzamfDatumEv + "08M";
			ny.nyomtatvanyinformacio.adozo = new Ber.adozo();

			// The taxpayer is chosen the same way as on the 08A header.
			JOGVISZONY aktJogviszony = Segedeszkoz.EgyeniCegFoJogviszony(vallalat);
			if (aktJogviszony != null)
			{
				ny.nyomtatvanyinformacio.adozo.adoazonosito = aktJogviszony.SZEMELY.ADOAZON;
				ny.nyomtatvanyinformacio.adozo.nev = Segedeszkoz.TeljesNev(aktJogviszony.SZEMELY);
			}
			else
			{
				ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
			}
			
			ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;

			Ber.munkavallalo munkavallalo = new Ber.munkavallalo();
			// A passed-in name overrides aktualisSzemely, and a title is placed first only when it
			// is not empty.
			if(VezNev != "" || UtoNev != "")
				munkavallalo.nev = VezNev + " " + UtoNev;
			else
				munkavallalo.nev = ((aktualisSzemely.TITULUS == "" ? "" : aktualisSzemely.TITULUS + " ") + aktualisSzemely.VEZNEV + " " + aktualisSzemely.UTONEV);
			ny.nyomtatvanyinformacio.megjegyzes = munkavallalo.nev + " " + Honap.ToString("D2") + ". hó";
			// An empty adoazonosito argument falls back to the current person's tax id.
			munkavallalo.adoazonosito = adoazonosito == "" ? aktualisSzemely.ADOAZON : adoazonosito;
			ny.nyomtatvanyinformacio.Item = munkavallalo;
			ny.nyomtatvanyinformacio.idoszak = new idoszak();
			ny.nyomtatvanyinformacio.idoszak.tol = datumforma(KezdoDatum);
			ny.nyomtatvanyinformacio.idoszak.ig = datumforma(VegDatum);
			if (ny.nyomtatvanyinformacio.adozo.nev == "" && ny.nyomtatvanyinformacio.adozo.adoszam == "" && ny.nyomtatvanyinformacio.adozo.adoazonosito == "" && KellHiba)
				hibaLista.Add("Az adózó következő 3 paramétere közül legalább egyet meg kell adni: Név,adószám,adóazonosító!");
		}
		#endregion
	}
}
