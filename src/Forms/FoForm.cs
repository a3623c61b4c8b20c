/*
 * Main window, where the company and month selectors set Globalis.AktualisVAzon and
 * Globalis.AktualisHonapInt, and the status bar shows the current company and period. The
 * selectors are filled and their initial values set before their handlers are attached, so the
 * initial values do not trigger the change handlers. Menu items open the other forms, most of them
 * modeless. Import and restore dialogs are shown modally, and CegekBetoltese runs after they close
 * so that new or restored companies appear in the selector.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    public partial class FoForm : Form
    {
        public FoForm()
        {
            InitializeComponent();
            Text = "Bér 2022";
            // Month names for months 1 through Allando.HonapokEvben, so list index = month - 1.
            for (int honap = 1; honap <= Allando.HonapokEvben; honap++) honapValaszto.Items.Add(Segedeszkoz.HonapNev(honap));
            CegekBetoltese();
            // The month index is the month minus one; for example, month 3 selects index 2.
            honapValaszto.SelectedIndex = Globalis.AktualisHonapInt - 1;
            // Attached only after the initial selection, so setting the starting values does not
            // write back to Globalis or run the company change handling.
            cegValaszto.SelectedIndexChanged += CegValaszto_SelectedIndexChanged;
            honapValaszto.SelectedIndexChanged += HonapValaszto_SelectedIndexChanged;
            AktualisAdatokKiirasa();
        }

        // az állapotsor szövege
        public string InfoSav
        {
            get { return infoSavLabel.Text; }
            set
            {
                infoSavLabel.Text = value;
                // Refresh repaints the status strip at once, so the new text shows even while the
                // UI thread is still busy.
                statusStrip.Refresh();
            }
        }

        /// <summary>
        /// A cégválasztó a VALLAL tábla cégeivel, az aktuális cég kiválasztva.
        /// </summary>
        private void CegekBetoltese()
        {
            // The order of these IDs matches the selector items, and
            // CegValaszto_SelectedIndexChanged looks the company up by position.
            cegAzonositok = Adatbazis.DB.DbForintBer.VALLAL.OrderBy(v => v.VAzon).Select(v => v.VAzon).ToList();
            cegValaszto.Items.Clear();
            // Each company's name is read with a separate query by its VAzon.
            foreach (string vazon in cegAzonositok) cegValaszto.Items.Add(vazon + " - " + Adatbazis.DB.DbForintBer.VALLAL.First(v => v.VAzon == vazon).VNEV);
            // If the current company is not in the table, IndexOf returns -1 and nothing is
            // selected; on later calls the change handler is already attached.
            cegValaszto.SelectedIndex = cegAzonositok.IndexOf(Globalis.AktualisVAzon);
        }

        private System.Collections.Generic.List<string> cegAzonositok;

        private void CegValaszto_SelectedIndexChanged(object sender, EventArgs e)
        {
            Globalis.AktualisVAzon = cegAzonositok[cegValaszto.SelectedIndex];
            // Runs SpecialisUzenetek.Uzenetek each time the selected company changes, before the
            // status bar is updated.
            SpecialisUzenetek.Uzenetek();
            AktualisAdatokKiirasa();
        }

        private void HonapValaszto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the zero-based index back to a month number.
            Globalis.AktualisHonapInt = honapValaszto.SelectedIndex + 1;
            AktualisAdatokKiirasa();
        }

        private void AktualisAdatokKiirasa()
        {
            VALLAL ceg = Adatbazis.DB.vallalat;
            // The text is the company name and " - " (left out when there is no current company),
            // followed by the year, ". ", and the lower-case month name.
            InfoSav = (ceg == null ? "" : ceg.VNEV + " - ") + Globalis.szamfejtesiEv + ". " + Segedeszkoz.HonapNev(Globalis.AktualisHonapInt).ToLower();
        }

        private void RiportokMenuItem_Click(object sender, EventArgs e)
        {
            new RiportokForm().Show(this);
        }

        private void IgazolasokMenuItem_Click(object sender, EventArgs e)
        {
            OsForm.PopupFormBeallitas(new IgazolasokForm(Szamfejtes.Tipus.Alkalmazott), OsForm.MegjelenitesiMod.Jobbrol, true, true);
        }

        private void SzamfejtesMenuItem_Click(object sender, EventArgs e)
        {
            new SzamfejtesekListaForm().Show(this);
        }

        private void NyomtatvanyokMenuItem_Click(object sender, EventArgs e)
        {
            new NyomtatvanyokForm().Show(this);
        }

        private void AtutalasiMegbizasMenuItem_Click(object sender, EventArgs e)
        {
            new AtutalasiMegbizasForm().Show(this);
        }

        private void SzemelyekMenuItem_Click(object sender, EventArgs e)
        {
            OsForm.PopupFormBeallitas(new SzemelyekListaForm(), OsForm.MegjelenitesiMod.Jobbrol, true, true);
        }

        // az átvett cégek a cégválasztóba kerülnek
        private void ElozoEviAtvetelMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, so the company list is reloaded only
            // after the import is done.
            new AdatokAtveteleElozoEvForm().ShowDialog(this);
            CegekBetoltese();
        }

        // az átvett cég a cégválasztóba kerül
        private void CegAtveteleMenuItem_Click(object sender, EventArgs e)
        {
            new NyomtatvanyImportForm().ShowDialog(this);
            CegekBetoltese();
        }

        // az átvett cég a cégválasztóba kerül
        private void DosAtveteleMenuItem_Click(object sender, EventArgs e)
        {
            new UgyfelekAtveteleDosbol2021Form().ShowDialog(this);
            CegekBetoltese();
        }

        // a visszatöltött cégek a cégválasztóba kerülnek
        private void AdatokArchivalasaMenuItem_Click(object sender, EventArgs e)
        {
            new AdatokArchivalasaForm().ShowDialog(this);
            CegekBetoltese();
        }

        private void BerpotlekokMenuItem_Click(object sender, EventArgs e)
        {
            new BerpotlekokListaForm().ShowDialog(this);
        }

        private void EgyediListakMenuItem_Click(object sender, EventArgs e)
        {
            OsForm.PopupFormBeallitas(new EgyediRTFRiportForm(), OsForm.MegjelenitesiMod.Jobbrol, true, true);
        }

        private void FokonyviFeladasMenuItem_Click(object sender, EventArgs e)
        {
            OsForm.PopupFormBeallitas(new AtadasFokonyvbeForm(), OsForm.MegjelenitesiMod.Jobbrol, true, true);
        }
    }
}
