/*
 * Edits a single POTLEK entity in the DbForintBer context: either an existing row found by POTAZON
 * or a new one added to the context as soon as the form loads. The caller sets
 * AktualisBerpotlekAzonosito before the form loads, because the Load handler reads it. The handler
 * fills the lookup lists first and then copies the entity's fields into the controls. OK validates
 * the fields, copies them back and calls SaveDB; Mégse discards changes in the context. Both raise
 * BezarEvent before closing, so the caller can reload its list.
 */
using System;
using System.Linq;
using Ber;
using System.Data;
using System.Data.Objects;
using System.Windows.Forms;

namespace Ber
{ 
    public partial class BerpotlekokSzerkForm : OsForm
    {
        /// <summary>
        /// -1 means a new record is created. After a successful save it holds the POTAZON that was
        /// saved, so the caller can read the new code back.
        /// </summary>
        public int AktualisBerpotlekAzonosito { get; set; }

        /// <summary>
        /// A szerkesztés végén esik el, vagyis itt kell újatölteni a listát
        /// </summary>
        public event BezarEventHandler BezarEvent;
        public delegate void BezarEventHandler();


        /// <summary>
        /// The entity being edited, shared by loading, saving, the validators and both buttons; it
        /// stays null until AdatokBetoltese assigns it.
        /// </summary>
        private POTLEK potlek;

        public BerpotlekokSzerkForm()
        {
            InitializeComponent();

            // Clears the designer's "0" so a new record starts with an empty code; the load path
            // for a new record returns before the code is filled in, so kodTextBox_Validating then
            // requires the user to enter one.
            kodTextBox.Text = "";

            BillentyukezelesOsFormon = true;
            EscGomb = MegseButton;
            CtrlEnterGomb = OKButton;

            AktualisBerpotlekAzonosito = -1;
            AltalanosEventekBeallitasa(this);
        }

        private void BerpotlekokSzerkForm_Load(object sender, EventArgs e)
        {
            // The lists must be filled before loading, because AdatokBetoltese selects items in
            // them by identifier; if the record cannot be found, the form closes right away.
            ListakBeallitasa();
            if (!AdatokBetoltese())
            {
                Close();
            }
        }


        void ListakBeallitasa()
        {
            CegSzuroBetoltes(cegSzuroLista, false);

            jellegListaControl.ListaMegadas(new Allando.BerpotlekJelleg()); 
            tavdijTipusListaControl.ListaMegadas(new Allando.BerpotlekTavolletTipus());
            szamModListaControl.ListaMegadas(new Allando.BerpotlekSzamitasModja());
        }

        bool AdatokBetoltese()
        {
            Adatbazis.DB.Ujratolt(Adatbazis.DB.DbForintBer.POTLEK);

            // A new entity is attached to the context here with state Added, which is why
            // megseButton_Click has to detach it. This path returns early, so the other controls
            // keep their designer defaults ("N", "0 %") and ValidateChildren is not called.
            if (AktualisBerpotlekAzonosito == -1)
            {
                potlek = new POTLEK();
                Adatbazis.DB.DbForintBer.POTLEK.AddObject(potlek);

                kodTextBox.Enabled = true;

                return true;
            }
            else
            {
                potlek = Adatbazis.DB.DbForintBer.POTLEK.FirstOrDefault(p => p.POTAZON == AktualisBerpotlekAzonosito);
                if (potlek == null)
                {
                    MsgBox.Show("Az adatbázisban a kért objektum nem található!", "Hiba!", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);

                    return false;
                }

                // An existing record's code is locked, but AdatokMentese still reads it back from
                // kodTextBox.
                kodTextBox.Enabled = false;
            }

            kodTextBox.Value = potlek.POTAZON.ToString();
            cegSzuroLista.KivalasztottAzon = potlek.VAzon;
            megnevezesTextBox.Text = potlek.POTNEV;
            megnevezesAngolTextBox.Text = potlek.NevAngol;
            megnevezesNemetTextBox.Text = potlek.NevNemet;
            // If KivalasztottAzonEx throws for a stored value, the control is passed to
            // ErvenytelenDBErtekAll instead of stopping the load; the same pattern is used for the
            // other two lists below.
            try
            {
                jellegListaControl.KivalasztottAzonEx = potlek.POTLJELL;
            }
            catch
            {
                ErvenytelenDBErtekAll(jellegListaControl);
            }
            try
            {
                tavdijTipusListaControl.KivalasztottAzonEx = potlek.TAVDIJBA.ToString();
            }
            catch
            {
                ErvenytelenDBErtekAll(tavdijTipusListaControl);
            }
            tulTextBox.Text = potlek.TULORABA ? "I" : "N";
            try
            {
                szamModListaControl.KivalasztottAzonEx = potlek.POTMOD;
            }    
            catch
            {
                ErvenytelenDBErtekAll(szamModListaControl);
            }    
            // EUTUL48 is compared with true, so a null value is shown as "N", and a null POTSZORZO
            // is shown as 0.
            euTulTextBox.Text = potlek.EUTUL48 == true ? "I" : "N";
            szorzoTextBox.Value = (potlek.POTSZORZO ?? 0).ToString();
            tulorModChBox.Text = (potlek.Tulora100AlattAltMunkarend) ? "X" : "";

            // Running the Validating handlers here makes szamModListaControl_Validating show or
            // hide the multiplier and overtime-mode fields according to the loaded POTMOD.
            ValidateChildren();

            return true;
        }

        bool AdatokMentese()
        {
            try
            {

                // Any parse failure below, for example an empty code, throws, lands in the catch,
                // is reported to the user and makes the method return false. A blank company
                // selection is stored as null.
                potlek.POTAZON = int.Parse(kodTextBox.Value);
                potlek.VAzon = cegSzuroLista.KivalasztottAzon.Trim() == "" ? null : cegSzuroLista.KivalasztottAzon;

                potlek.POTNEV = megnevezesTextBox.Text;
                potlek.NevAngol = megnevezesAngolTextBox.Text;
                potlek.NevNemet = megnevezesNemetTextBox.Text;
                potlek.POTLJELL = jellegListaControl.KivalasztottAzon;
                potlek.TAVDIJBA = int.Parse(tavdijTipusListaControl.KivalasztottAzon);
                potlek.TULORABA = tulTextBox.Text == "I" ? true : false;
                potlek.POTMOD = szamModListaControl.KivalasztottAzon;
                potlek.EUTUL48 = (euTulTextBox.Text == "I") ? true : false;
                potlek.POTSZORZO = short.Parse(szorzoTextBox.Value);
                

                potlek.Tulora100AlattAltMunkarend = (tulorModChBox.Text == "X");
                potlek.MODDATE = DateTime.Now;
                potlek.MODNEV = Globalis.Felhasznalo.Nev;

                Adatbazis.DB.SaveDB(true, true);
            }
            catch (Exception hiba)
            {
                MsgBox.Show(string.Format("Hiba a mentés közben: {0}({1})", hiba.Message, hiba.InnerException != null ? hiba.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn);

                return false;
            }

            return true;
        }      

        void okButton_Click(object sender, EventArgs e)
        {
            // Looks for JOGPOTLEK or SZBERPOT rows with the same POTAZON that belong to a company
            // other than Globalis.AktualisVAzon; if any exist, the user must confirm before
            // validation and saving continue.
            if (Adatbazis.DB.DbForintBer.JOGPOTLEK.Any(h => h.POTAZON == potlek.POTAZON && h.JOGVISZONY.SZEMELY.VALLAL.VAzon != Globalis.AktualisVAzon)
                || Adatbazis.DB.DbForintBer.SZBERPOT.Any(h => h.POTAZON == potlek.POTAZON && h.SZAMFEJT.JOGVISZONY.SZEMELY.VALLAL.VAzon != Globalis.AktualisVAzon))
            {
                if (MsgBox.Show("Más vállalat is használja ezt a bejegyzést, ha itt megváltoztatja az a többi vállalatot is érinti! Meg kívánka változtatni?", "Figyelem", MsgButtons.YesNo, MsgBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn) == MsgBoxDialogResult.No)
                {
                    return;
                }
            }

            ValidateChildren();

            Control hibasKontrol;

            // VaneHiba returns false when the error provider holds an error, and it outputs the
            // control that should get focus.
            if (!VaneHiba(this, errorProviderAll, out hibasKontrol))
            {
                HibasKontrolKezeles(hibasKontrol);
                return;
            }

            if (!AdatokMentese())
            {
                return;
            }

            // visszakapjuk az azonosítót is
            AktualisBerpotlekAzonosito = potlek.POTAZON;

            // bezárás
            if (BezarEvent != null)
            {
                BezarEvent();
            }

            Close();
        }

        void megseButton_Click(object sender, EventArgs e)
        {
            if (MsgBox.Show("Kilép mentés nélkül?", "Kilépés", MsgButtons.YesNo, MsgBoxIcon.Question, MessageBoxDefaultButton.Button2, MsgBoxAnimateStyle.FadeIn) == MsgBoxDialogResult.No)
            {
                return;
            }

            // Detaching an Added entity keeps a later SaveDB from inserting it. Refresh with
            // StoreWins then overwrites unsaved edits on the POTLEK entities already loaded with
            // the stored values.
            if (potlek != null && potlek.EntityState == System.Data.EntityState.Added)
            {
                Adatbazis.DB.DbForintBer.POTLEK.Detach(potlek);
            }
            Adatbazis.DB.DbForintBer.Refresh(RefreshMode.StoreWins, Adatbazis.DB.DbForintBer.POTLEK);
            if (BezarEvent != null)
            {
                BezarEvent();
            }
            Close();
        }

        private void szamModListaControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The OrazberSzorzo4 mode shows the multiplier and the overtime-mode box, and forces
            // "Túlóra alapjába beszámít" to "N" and locks it. Other modes hide these fields and
            // unlock the box, but they neither restore its earlier value nor clear the multiplier,
            // which is still saved.
            if (szamModListaControl.KivalasztottAzon == Allando.BerpotlekSzamitasModja.OrazberSzorzo4.Azon)
            {
                szorzoTextBox.Visible = true;
                SzorzoLabel.Visible = true;
                tulTextBox.Text = "N";
                tulTextBox.Enabled = false;
                tuloramodLabel.Visible = true;
                tulorModChBox.Visible = true;
            }
            else
            {
                szorzoTextBox.Visible = false;
                SzorzoLabel.Visible = false;
                tulTextBox.Enabled = true;
                tuloramodLabel.Visible = false;
                tulorModChBox.Visible = false;
            }
            
        }

        private void kodTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int UjBerpotlekKodInt;

            // Clears the previous error first, so a corrected value removes the message.
            errorProviderAll.SetError(kodTextBox, "");

            // üresség ellenörzés
            if (!int.TryParse(kodTextBox.Text, out UjBerpotlekKodInt))
            {
                errorProviderAll.SetError(kodTextBox, "Azonosító megadása kötelező");
                return;
            }

            // duplikáció ellenöreznk
            int AzonosDBszam = Adatbazis.DB.DbForintBer.POTLEK.Where(p => p.POTAZON == UjBerpotlekKodInt).Count();

            // Example: a new record with code 12 while one row with POTAZON 12 exists gives a
            // count of 1, so it is an error. An existing record 12 left at 12 gives a count of 1
            // with equal codes, so no error. Changing it to a code that is already used, with a
            // count of 1, is an error.
            if (
                (potlek != null && potlek.EntityState == EntityState.Added && AzonosDBszam != 0) ||
                (potlek != null && potlek.EntityState != EntityState.Added && AzonosDBszam == 1 && potlek.POTAZON != UjBerpotlekKodInt)
            )
            {
                errorProviderAll.SetError(kodTextBox, Segedeszkoz.Nevelo(UjBerpotlekKodInt.ToString(), true) + " " + UjBerpotlekKodInt.ToString() + " azonosító már létezik!");
            }
        }

        private void cegSzuroLista_Validated(object sender, EventArgs e)
        {
            // A blank selection means no company assignment and clears the error. This runs on
            // Validated, so it does not keep focus; the error stays on the provider, and VaneHiba
            // catches it when OK is pressed.
            string vazon = cegSzuroLista.KivalasztottAzon.Trim() == "" ? null : cegSzuroLista.KivalasztottAzon;

            if (vazon != null)
            {
                // ELLEN: Egyéb cég használja-e
                if (Adatbazis.DB.DbForintBer.SZBERPOT.Any(el => el.POTAZON == potlek.POTAZON && vazon != el.SZAMFEJT.GyorsVAzon))
                {
                    // This is raised when any SZBERPOT row for this POTAZON belongs to a payroll
                    // whose GyorsVAzon differs from the chosen company.
                    errorProviderAll.SetError(cegSzuroLista, "Más cég számfejtése használja már ezt a bérpótlékot, nem lehet ehhez a céghez kizárólagosan hozzárendelni!");

                    return;
                }
                
                errorProviderAll.SetError(cegSzuroLista, "");
            }
            else
            {
                errorProviderAll.SetError(cegSzuroLista, "");
            }
        }
    }
}
