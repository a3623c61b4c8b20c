/*
 * Copies the checked companies from the previous year's payroll database into the current one. The
 * constructor presets the previous-year file path and opens it; the open context is kept in
 * elozoEviDB, which fills the company and levy lists and is disposed when another file is opened
 * or the form closes. The Átvétel button takes the checked company ids, may clear the stored code
 * mappings, and then, for each company, may take over its master data before calling
 * VallaltAtvetele with the checkbox settings. The helpers copy rows between entity types, find
 * this year's match for a previous-year employment, rebuild the monthly non-regular income rows
 * and decide KATA taxation.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Előző évi adatok átvétele: a kijelölt cégek (törzsadataik, személyeik, jogviszonyaik és a számfejtésükből számolt
    /// előző évi adatok) az előző évi adatbázisból az ideibe.
    /// </summary>
    public partial class AdatokAtveteleElozoEvForm : OsForm
    {
        /// <summary>
        /// The previous-year context is null while no file is open. AtvetelButton_Click relies on
        /// that null check.
        /// </summary>
        private ElozoEviDB.DBForintBerElozoEvEntities elozoEviDB;
        private LevonasAtvetelForm levonasAtvetelForm = new LevonasAtvetelForm();

        public AdatokAtveteleElozoEvForm()
        {
            InitializeComponent();
            EscGomb = bezarButton;
            AtveendoSzemelyekLista.ListaMegadas(new Allando.AtveendoSzemlyek());
            // By default, persons with an active employment are preselected for takeover.
            AtveendoSzemelyekLista.KivalasztottAzon = Allando.AtveendoSzemlyek.AktivJogviszonyesEgysz;
            // az előző év programja a saját mappájában tartja az adatbázisát: ...\ElviTo\Ber2021\Ber2021.sdf
            string adatKonyvtar = Globalis.kozoasApplikaciosAdatok.AdatKonyvtar.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // Worked example: an AdatKonyvtar of C:\Data\Ber\ is trimmed to C:\Data\Ber, so
            // GetDirectoryName gives C:\Data and the result is
            // C:\Data\<ElozoEvProgramNev>\<ElozoEvProgramNev>.sdf. Without the trim,
            // GetDirectoryName would return C:\Data\Ber itself. The ?? "" covers a root path,
            // where it returns null.
            fajlTextBox.Text = Path.Combine(Path.GetDirectoryName(adatKonyvtar) ?? "", Allando.ElozoEvProgramNev, Allando.ElozoEvProgramNev + ".sdf");
            ElozoEviAdatbazisMegnyitasa();
            // The form owns the context, so it is disposed here when the form closes.
            FormClosed += (s, e) => { if (elozoEviDB != null) elozoEviDB.Dispose(); };
        }

        /// <summary>Megnyitja a fájlmezőben megadott előző évi adatbázist, és kilistázza a cégeit (a példacég nélkül).</summary>
        private void ElozoEviAdatbazisMegnyitasa()
        {
            // The lists are cleared and the old context is released before the file check. A
            // missing file then leaves empty lists and a null context rather than stale data.
            cegekListBox.Items.Clear();
            berLevonasKodLista.ListaTorlese();
            if (elozoEviDB != null) elozoEviDB.Dispose();
            elozoEviDB = null;
            if (!File.Exists(fajlTextBox.Text))
            {
                allapotLabel.Text = "Nem található az előző évi adatbázis!";
                return;
            }
            // Builds an Entity Framework connection string for the SQL Server Compact 3.5
            // provider, with the chosen file as its data source.
            elozoEviDB = new ElozoEviDB.DBForintBerElozoEvEntities("metadata=res://*/DBForintBerElozoEvModel.csdl|res://*/DBForintBerElozoEvModel.ssdl|res://*/DBForintBerElozoEvModel.msl;provider=System.Data.SqlServerCe.3.5;provider connection string=\"Data Source=" + fajlTextBox.Text + "\"");
            elozoEviDB.Connection.Open();
            // The sample company is left out. Each item keeps VAzon as its Azon and shows "VAzon -
            // VNEV", which the designer binds through DisplayMember Szoveg.
            foreach (ElozoEviDB.VALLAL vallalat in elozoEviDB.VALLAL.Where(v => v.VAzon != Adatbazis.DB.PeldaCegVAzon).OrderBy(v => v.VAzon))
                cegekListBox.Items.Add(new ListBoxDataSource(vallalat.VAzon, vallalat.VAzon + " - " + vallalat.VNEV));
            // The bank-transfer levy is picked from the previous year's levies, keyed by LEVAZON
            // and shown by LEVNEV.
            berLevonasKodLista.ListaMegadas(elozoEviDB.Levonas.OrderBy(l => l.LEVAZON), "LEVAZON", "LEVNEV");
            allapotLabel.Text = cegekListBox.Items.Count + " cég az előző évi adatbázisban.";
        }

        private void TallozasButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Bér adatbázis (*.sdf)|*.sdf", FileName = fajlTextBox.Text })
            {
                // Cancelling keeps the current file and the already open context unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                fajlTextBox.Text = dialog.FileName;
            }
            ElozoEviAdatbazisMegnyitasa();
        }

        /// <summary>
        /// A kijelölt cégek átvétele: előbb (ha kérték) a közös törzsadatok, majd cégenként a VallaltAtvetele.
        /// </summary>
        private void AtvetelButton_Click(object sender, EventArgs e)
        {
            List<string> cegek = cegekListBox.CheckedItems.Cast<ListBoxDataSource>().Select(c => c.Azon).ToList();
            // A null context also covers a missing file, because opening it left elozoEviDB null.
            if (elozoEviDB == null || cegek.Count == 0)
            {
                Uzenet("Jelölje ki az átveendő céget!", true);
                return;
            }
            allapotLabel.Text = "";
            // The whole form is disabled so no second click can start another run. The finally
            // block enables it again even when an exception escapes, in which case the success
            // text is not set.
            Enabled = false;
            try
            {
                using (new HourGlass())
                {
                    // Runs only when both boxes are checked. Every TorzsKodSzotar row is deleted
                    // and saved once, before any company is processed.
                    if (cegTorzsadatChBox.Checked && TorzsadatokTolreseChBox.Checked)
                    {
                        // a korábbi átvételek kódcseréi nem érvényesek: a törzsadatok kódjait újra kell egyeztetni
                        foreach (TorzsKodSzotar szotarElem in Adatbazis.DB.DbForintBer.TorzsKodSzotar.ToList())
                            Adatbazis.DB.DbForintBer.DeleteObject(szotarElem);
                        Adatbazis.DB.SaveDB(false, true, false);
                    }
                    foreach (string vazon in cegek)
                    {
                        // First is used because the id came from this same context's company list.
                        ElozoEviDB.VALLAL vallalat = elozoEviDB.VALLAL.First(v => v.VAzon == vazon);
                        if (cegTorzsadatChBox.Checked && TorzsadatokChBox.Checked)
                            TorzsadatokAtvetele(vallalat);
                        // The person selection and the two checkbox flags are passed on for each
                        // company.
                        VallaltAtvetele(vallalat, cegTorzsadatChBox.Checked, SzamfejtesAdatokChBox.Checked, AtveendoSzemelyekLista.KivalasztottAzon);
                    }
                }
                allapotLabel.Text = "Az átvétel befejeződött.";
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>A cég által használható (közös vagy a céghez kötött) előző évi törzsadatok felvétele az idei törzsekbe.</summary>
        private void TorzsadatokAtvetele(ElozoEviDB.VALLAL vallalat)
        {
            // Rows with a null VAzon are the shared ones. Rows tied to another company are
            // skipped.
            foreach (ElozoEviDB.POTLEK elem in elozoEviDB.POTLEK.Where(t => t.VAzon == null || t.VAzon == vallalat.VAzon).ToList())
                HozzaadTorzsBejegyzes(elem, Allando.TorzsTipus.Berpotlek);
            foreach (ElozoEviDB.NemRend elem in elozoEviDB.NemRend.Where(t => t.VAzon == null || t.VAzon == vallalat.VAzon).ToList())
                HozzaadTorzsBejegyzes(elem, Allando.TorzsTipus.NemRendszeresJovedelem);
            foreach (ElozoEviDB.Levonas elem in elozoEviDB.Levonas.Where(t => t.VAzon == null || t.VAzon == vallalat.VAzon).ToList())
                HozzaadTorzsBejegyzes(elem, Allando.TorzsTipus.Levonas);
            foreach (ElozoEviDB.EGYEBJUT elem in elozoEviDB.EGYEBJUT.Where(t => t.VAzon == null || t.VAzon == vallalat.VAzon).ToList())
                HozzaadTorzsBejegyzes(elem, Allando.TorzsTipus.EgyebJuttatas);
        }

        /// <summary>
        /// Az előző évi sor másolata a megadott idei típusban (az azonos nevű és típusú mezők). Kulcs nélkül (kulcsMasolas hamis)
        /// az egész azonosító üres marad: azt az idei adatbázis adja; a kapcsolatokat az új szülő gyűjteménye állítja be.
        /// </summary>
        private object SorMasolasa(object sor, Type tipus, bool kulcsMasolas)
        {
            // The target type needs a public parameterless constructor.
            object uj = Activator.CreateInstance(tipus);
            uj.CopyDifferentType(sor);
            if (!kulcsMasolas)
                foreach (PropertyInfo mezo in tipus.GetProperties())
                {
                    EdmScalarPropertyAttribute attr = (EdmScalarPropertyAttribute)Attribute.GetCustomAttribute(mezo, typeof(EdmScalarPropertyAttribute));
                    // Only int or long entity-key properties are reset to 0. For example, a copied
                    // key of 57 becomes 0, while keys of any other type keep the copied value.
                    if (attr != null && attr.EntityKeyProperty && (mezo.PropertyType == typeof(int) || mezo.PropertyType == typeof(long)))
                        mezo.SetValue(uj, Convert.ChangeType(0, mezo.PropertyType), null);
                }
            return uj;
        }

        /// <summary>Az előző évi jogviszony idei megfelelője a cégben: ugyanannak a személynek (adóazonosító) azonos jellegű, azonos napon kezdődő jogviszonya.</summary>
        private JOGVISZONY IdeiJogviszonyMeghatrozasa(ElozoEviDB.JOGVISZONY jogviszony, VALLAL ujVallalat)
        {
            // Persons are matched by ADOAZON within the new company, and then the employment by
            // equal FoglalkozasJellege and BELEPES. The first match wins, and null is returned
            // when none matches.
            return ujVallalat.SZEMELY.Where(s => s.ADOAZON == jogviszony.SZEMELY.ADOAZON).SelectMany(s => s.JOGVISZONY)
                .FirstOrDefault(j => j.FoglalkozasJellege == jogviszony.FoglalkozasJellege && j.BELEPES == jogviszony.BELEPES);
        }

        /// <summary>Az előző évi számfejtések nem rendszeres jövedelmei havonta (ElozoEvNemRend): a korábbi sorok helyett.</summary>
        private void NemRendszeresElozoEvSzamol(ElozoEviDB.JOGVISZONY jogviszony, JOGVISZONY ujJogviszony, List<ElozoEviDB.SZAMFEJT> szamfejtesek)
        {
            // The old rows are deleted first, so running the takeover again replaces them instead
            // of adding duplicates.
            foreach (ElozoEvNemRend regi in ujJogviszony.ElozoEvNemRend.ToList())
                Adatbazis.DB.DbForintBer.DeleteObject(regi);
            foreach (ElozoEviDB.SZAMFEJT szamfejtes in szamfejtesek.OrderBy(s => s.IDOSZAK))
                foreach (ElozoEviDB.SZNEMREND nemRend in szamfejtes.SZNEMREND)
                {
                    // One row is made per SZNEMREND item of each month. A missing KIFNAP falls
                    // back to the month's last day, and KeziOsszeg takes precedence over OSSZEG
                    // when it is set.
                    ElozoEvNemRend uj = new ElozoEvNemRend
                    {
                        Ev = Globalis.ElozoSzamfejtesiEvInt,
                        Honap = szamfejtes.IDOSZAK,
                        IdoszakKezdete = Segedeszkoz.HonapEleje(szamfejtes.IDOSZAK, Globalis.ElozoSzamfejtesiEvInt),
                        IdoszakVege = Segedeszkoz.HonapVege(szamfejtes.IDOSZAK, Globalis.ElozoSzamfejtesiEvInt),
                        KifizetesNapja = szamfejtes.KIFNAP ?? Segedeszkoz.HonapVege(szamfejtes.IDOSZAK, Globalis.ElozoSzamfejtesiEvInt),
                        Osszeg = nemRend.KeziOsszeg ?? nemRend.OSSZEG,
                        JogCim = TorzsAzonosito(Allando.TorzsTipus.NemRendszeresJovedelem, nemRend.NEMRAZ),
                        Jelleg = nemRend.NEMRJELL,
                        MODDATE = DateTime.Now,
                        MODNEV = Globalis.Felhasznalo.Nev
                    };
                    ujJogviszony.ElozoEvNemRend.Add(uj);
                }
            // A single save covers both the deletions and all the new rows.
            Adatbazis.DB.SaveDB(false, false, false);
        }

        /// <summary>Az előző évi számfejtés KATA szerint adózott-e (mint a Szamfejtes.KATASzerintAdozik az idei számfejtésre).</summary>
        private static bool KATASzerintAdozik(ElozoEviDB.SZAMFEJT szamfejtes)
        {
            // For an Egyeni2 computation with Ostermelo_Vallakozo1, only the SZJA method decides.
            // In every other case the KATA flag must be set together with that same FOGJEL, so a
            // KATA computation with any other FOGJEL gives false.
            if (szamfejtes.VallalatTipus == Allando.VallalkozasTipusa.Egyeni2 && szamfejtes.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1)
                return szamfejtes.EgyeniVallalkozoSZJASzamitasiMod == Allando.EgyeniSZJAFizetesModja.KATA4;
            return szamfejtes.KATA && szamfejtes.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1;
        }

        private void BezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
