/*
 * Shows one bank transfer order over an image of the printed form and lets the user edit it, save
 * or delete individually added transfers, and print it either as a Windows report or as raw bytes
 * sent to an LPT port. Data goes from an AtutalandoElem into the masked boxes (AdatbolKepernyore),
 * then either back into an AtutalandoElem for the database (KepernyorolAdatba, used by saving) or
 * into the all-string AtutalandoNyomtatvantElem for printing (KepernyorolNyomtatasAdatba). Direct
 * printing runs on the BackgroundWorker; it loads an embedded binary template and overwrites fixed
 * byte ranges with the field text. The Valtozott flag marks unsaved edits and triggers the warning
 * before showing another transfer or printing the list. Printer choices and checkbox states are
 * read from application settings in the constructor and written back when focus leaves the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Drawing.Printing;

using Ber;
using ClassExtensions;
using log4net;
using System.Linq;

namespace Ber.CustomControls
{
    public partial class AtutalasiMegbizasControl : UserControl
    {
        /// <summary>
        /// Logger for this class; used when a field would be written past the end of the
        /// direct-print template.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Font sizes referenced from the designer code: the smaller one is for the header boxes
        /// and the port and page lists, the larger one for the form rows.
        /// </summary>
        public const float cimFontMeret = 9.75f;
        public const float sorFontMeret = 15f;

        /// <summary>
        /// Byte offsets (Pozicio_*) and field widths (Hossz_*) inside the embedded direct-print
        /// template. BinarisbaBeilleszt pads each value with spaces to its width and writes it at
        /// its offset. For leporello paper, DirektNyomtatvanyEloallitasa adds 2 to every offset.
        /// </summary>
        private const int Pozicio_Cegnev = 5;
        private const int Hossz_Cegnev = 30;
        private const int Pozicio_Kelt = 41;
        private const int Hossz_Kelt = 18;
        private const int Pozicio_BankNev = 62;
        private const int Hossz_BankNev = 30;
        private const int Pozicio_Fizeto = 101;
        private const int Hossz_Fizeto = 53;
        private const int Pozicio_FizetoSzamlaszam1 = 161;
        private const int Hossz_FizetoSzamlaszam1 = 15;
        private const int Pozicio_FizetoSzamlaszam2 = 179;
        private const int Hossz_FizetoSzamlaszam2 = 15;
        private const int Pozicio_FizetoSzamlaszam3 = 197;
        private const int Hossz_FizetoSzamlaszam3 = 15;
        private const int Pozicio_Kedvezmenyezett1 = 218;
        private const int Hossz_Kedvezmenyezett1 = 53;
        private const int Pozicio_Kedvezmenyezett2 = 278;
        private const int Hossz_Kedvezmenyezett2 = 9;
        private const int Pozicio_Osszeg = 359;
        private const int Hossz_Osszeg = 23;
        private const int Pozicio_KedvSzamlaszam1 = 388;
        private const int Hossz_KedvSzamlaszam1 = 15;
        private const int Pozicio_KedvSzamlaszam2 = 406;
        private const int Hossz_KedvSzamlaszam2 = 15;
        private const int Pozicio_KedvSzamlaszam3 = 424;
        private const int Hossz_KedvSzamlaszam3 = 15;
        private const int Pozicio_ErtekNap = 445;
        private const int Hossz_ErtekNap = 15;
        private const int Pozicio_BizonylatSzam = 461;
        private const int Hossz_BizonylatSzam = 11;
        private const int Pozicio_FizetesiRendszer = 483;
        private const int Hossz_FizetesiRendszer = 9;
        private const int Pozicio_Jel = 498;
        private const int Hossz_Jel = 1;
        private const int Pozicio_Kozlemeny1 = 502;
        private const int Hossz_Kozlemeny1 = 53;
        private const int Pozicio_Kozlemeny2 = 562;
        private const int Hossz_Kozlemeny2 = 53;

        /// <summary>
        /// Character counts used to cut data before it goes into the masked boxes. Most match the
        /// number of input slots in the box's mask, for example 27 'C' slots for the payer name and
        /// 12 '#' slots for the amount.
        /// </summary>
        private const int CegNev_Hossz_Valodi = 25;
        private const int BankNev_Hossz_Valodi = 25;
        private const int Fizeto_Hossz_Valodi = 27;
        private const int Kedvezmenyezett1_Hossz_Valodi = 27;
        private const int Kedvezmenyezett2_Hossz_Valodi = 5;
        private const int Osszeg_Hossz_Valodi = 12;
        private const int BizonylatSzam_Hossz_Valodi = 6;
        private const int FizetesiRendszer_Hossz_Valodi = 5;
        private const int Kozlemeny1_Hossz_Valodi = 25;
        private const int Kozlemeny2_Hossz_Valodi = 27;

        /// <summary>
        /// Set by the shared TextChanged handler whenever any form field changes, and cleared after
        /// loading, saving, deleting or clearing. While it is true, showing another transfer or
        /// printing the list first asks the user to confirm.
        /// </summary>
        private bool Valtozott = false;
        /// <summary>
        /// Full company name from the last loaded transfer, kept so FizetoFelChBox can refill the
        /// box after being unchecked and checked again.
        /// </summary>
        string FizetoFel = "";
        /// <summary>
        /// Issue-date text captured while loading, used by MegbizasKelteChBox to refill KeltMTBox
        /// when it is checked again.
        /// </summary>
        string MegbizasKelte = "";
        /// <summary>
        /// The transfer being shown or edited. It is null after "New" or a delete; saving then
        /// creates a fresh element.
        /// </summary>
        AtutalandoElem AktualaisAtutalas;
        /// <summary>
        /// Items that Windows printing goes through one by one; when it is empty, only the form on
        /// screen is printed.
        /// </summary>
        public List<AtutalandoElem> AtutalandoElemLista { get; set; }

        /// <summary>
        /// Compared with the page-type list selection to decide whether direct printing uses the
        /// leporello template and the 2-byte offset shift.
        /// </summary>
        private const string Leporello = "Leporelló";

        /// <summary>
        /// Fills the port and page-type lists first, then selects the saved values, because a
        /// selection can only refer to an item that is already in the list.
        /// </summary>
        public AtutalasiMegbizasControl()
        {
            // Creates the controls and wires the events; must run before any control below is
            // touched.
            InitializeComponent();

            List<string> port = new List<string>() { "LPT1", "LPT2", "LPT3", "LPT4", "LPT5" };
            LPTLista.ListaMegadas(port);
            List<string> laptipus = new List<string>() { "Egyedi lap", Leporello };
            LaptipusLista.ListaMegadas(laptipus);

            // Saved settings are restored here; AtutalasiMegbizasControl_Leave writes the same
            // keys back.
            LPTLista.KivalasztottElem = Properties.Settings.Default.AtutalasNyomtatLPT;
            LaptipusLista.KivalasztottElem = Properties.Settings.Default.AtutalasNyomtatLap;

            XEltolas.Value = Properties.Settings.Default.NyomtatXEltolas;
            YEltolas.Value = Properties.Settings.Default.NyomtatYEltolas;
            FizetoFelChBox.Checked = Properties.Settings.Default.AtutalasFizetoAlairasLatszik;
            MegbizasKelteChBox.Checked = Properties.Settings.Default.AtutalasMebizasKelteLatszik;
     
            CsakEzACegChBox.Checked = Properties.Settings.Default.egyediUtalasEhhezACeghez;
        }
        /// <summary>
        /// Data model of one transfer as stored and loaded. The tipus field holds one of the
        /// one-letter type constants at the end; only EgyediTipus ("X") keeps the save and delete
        /// buttons enabled when the transfer is shown.
        /// </summary>
        public class AtutalandoElem
        {

            public string CegNev { get; set; }
            public DateTime? MegbizasKelte { get; set; }
            public string BankNev { get; set; }
            public string Fizeto { get; set; }
            public string FizetoSzamlaszamFormazott { get; set; }
            public string Kedvezmenyezett { get; set; }
            public Decimal Osszeg { get; set; }
            public string KedvSzamlaszamFormazott { get; set; }
            public DateTime? ErtekNap { get; set; }
            public string BizonylatSzam { get; set; }
            public string FizetesiRendszer { get; set; }
            public bool Jel { get; set; }
            public string Kozlemeny { get; set; }
            /// Az A3 lista mellett van egy A4-es ami a megbizasok listája is üres nem szabadna hogy rákattingasanok. Ha sikerulne diabkeresni a megbizasok listát is akkor itt el lehetne tárala a sortöltestel azonositoja a lapozáshoz
            public int AtutalasDBID { get; set; }
            /// Ez a mező jelöli egyenlőre hogy mi legyen  a törles gombbal egyenlőre csak az 'X'-el jelölt lehet törölni.
            public string tipus { get; set; }
            /// Sima számlás utaláshoz kell
            public string FizetoAdoazonosito { get; set; }
            /// Sima számlás utaláshoz kell
            public string FizetoNev { get; set; }
            /// Sima számlás utaláshoz kell
            public string KedvezmenyezettCime { get; set; }
            /// Sima számlás utaláshoz kell
            public string LevonasExtraKozlemeny { get; set; }

            /// Az egyediből módosítva volt létrehozva. Ez a késbbiekben az adóbevalloáshoz is használható lenne.
            public static readonly string AdoTipus = "A";
            /// <summary>
            /// One-letter codes stored in tipus; AtutalasMegjelenit compares against EgyediTipus.
            /// </summary>
            public static readonly string LevonasTipus = "L";
            // Sima számlaszámra
            public static readonly string MunkaberTipus = "F";
            // A felvitt munkaberbol hozzKész adóbevalló segítséggel
            public static readonly string EgyediTipus = "X";
            // Berelolegre új Készit az adóbevalló segítséggel
            public static readonly string BerelolegTipus = "G";
            // A kifizetőhelyi pénztárgépes utalás jöjjön automatikusan bcak egyszer és exportálható legyen, de ne törölhető. J-gep, S-szamla
            public static readonly string JOGEJUTTipus = "J";
            public static readonly string SZEJUTTipus = "S";
        }
        /// <summary>
        /// Ez az illó a nyomtatozhat és mentéséhez a felhasznált fájllhoz kapcsolódó elem
        /// </summary>
        public class AtutalandoNyomtatvantElem
        {
            /// <summary>
            /// Every field here is screen text exactly as the masked boxes show it, literal spacing
            /// included. The same object feeds both the report and the byte-template writer.
            /// </summary>
            public string CegNev { get; set; }
            public string MegbizasKelte { get; set; }
            public string BankNev { get; set; }
            public string Fizeto { get; set; }
            public string FizetoSzamlaszam1 { get; set; }
            public string FizetoSzamlaszam2 { get; set; }
            public string FizetoSzamlaszam3 { get; set; }
            public string Kedvezmenyezett1 { get; set; }
            public string Kedvezmenyezett2 { get; set; }
            public string Osszeg { get; set; }
            public string KedvSzamlaszam1 { get; set; }
            public string KedvSzamlaszam2 { get; set; }
            public string KedvSzamlaszam3 { get; set; }
            public string ErtekNap { get; set; }
            public string BizonylatSzam { get; set; }
            public string FizetesiRendszer { get; set; }
            public string Jel { get; set; }
            public string Kozlemeny1 { get; set; }
            public string Kozlemeny2 { get; set; }
        }
        /// <summary>
        /// Raised after a successful save or delete so a host can reload its own transfer list.
        /// </summary>
        public delegate void UtalasokValtoztakEventHandler();
        public event UtalasokValtoztakEventHandler UtalasokValtoztak;
        /// <summary>
        /// Shows a transfer in the form. If AkkorIsHaVanTartalom is false and there are unsaved
        /// edits, it asks first and does nothing when the user answers No. Passing true skips the
        /// question; the list printer does this when it restores the form.
        /// </summary>
        public void AtutalasMegjelenit(AtutalandoElem atutalas, bool AkkorIsHaVanTartalom = false)
        {
            if (!AkkorIsHaVanTartalom && Valtozott && MsgBox.Show("A változtatások el fognak veszi! Folytatja?", "Figyelem!"
                              , MsgButtons.YesNo, MsgBoxIcon.Warning, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "") == MsgBoxDialogResult.No)
            {
                return;
            }
            // The new transfer becomes current even before its fields are shown, so later saves
            // and deletes act on it.
            AktualaisAtutalas = atutalas;

            // Clearing turns save and delete back on, so the type check that follows must come
            // after it to keep them off for non-"X" items.
            KijelzesTorlese();
            if (atutalas.tipus != AtutalandoElem.EgyediTipus)
            {
                MentesButton.Enabled = false;
                TorolButton.Enabled = false;
            }

            // Filling the boxes fires TextChanged on each field and sets Valtozott, which is why
            // the flag is reset right after.
            AdatbolKepernyore(atutalas);
            Valtozott = false;
        }


        #region adatkezelés




        /// <summary>
        /// Copies a transfer into the masked boxes. Each text value is cut to its visible length,
        /// account numbers are split into three parts, the amount is right-aligned, and the
        /// two-line name and note fields are split across their boxes. The company name and issue
        /// date only appear when their checkboxes are ticked.
        /// </summary>
        private void AdatbolKepernyore(AtutalandoElem atutalas)
        {
            if (FizetoFelChBox.Checked)
            {
                CegNevMTBox.Text = atutalas.CegNev.Left(CegNev_Hossz_Valodi);
            }
            FizetoFel = atutalas.CegNev;
            if (MegbizasKelteChBox.Checked)
            {
                KeltMTBox.Text = atutalas.MegbizasKelte.toStringSpecHu(false);
            }
            MegbizasKelte = KeltMTBox.Text; //eltesszük mert lehet rajta csak nem megy ki akkor is meg kell kapja majd a forma.
            BankNevMTBox.Text = atutalas.BankNev.Left(BankNev_Hossz_Valodi);
            FizNevMTextBox.Text = atutalas.Fizeto.Left(Fizeto_Hossz_Valodi);
            // Splits the formatted account number into three parts; the code uses indexes 0, 1 and
            // 2 of the result.
            string[] s = Segedeszkoz.BankszamlaszamSzetosztas(atutalas.FizetoSzamlaszamFormazott);
            FizetoBSZ1MTextBox.Text = s[0];
            FizetoBSZ2MTextBox.Text = s[1];
            FizetoBSZ3MTextBox.Text = s[2];
            // Pads the beneficiary name to 27 + 5 = 32 characters so Substring cannot run past the
            // end. The first 27 characters go to the main line and characters 27–31 to the
            // continuation box.
            string kednev = atutalas.Kedvezmenyezett.PadRight(Kedvezmenyezett1_Hossz_Valodi + Kedvezmenyezett2_Hossz_Valodi);
            KevNevMTextBox.Text = kednev.Left(Kedvezmenyezett1_Hossz_Valodi);
            KevNevFolytMTextBox.Text = kednev.Substring(Kedvezmenyezett1_Hossz_Valodi, Kedvezmenyezett2_Hossz_Valodi);
            // Formats the amount with no decimals and left-pads it to 12 characters so it fills
            // the rightmost '#' slots of the mask.
            OsszegMTextBox.Text = atutalas.Osszeg.toStringOsszegUres(0, true).PadLeft(Osszeg_Hossz_Valodi);
            s = Segedeszkoz.BankszamlaszamSzetosztas(atutalas.KedvSzamlaszamFormazott);
            KedvBSZ1MTextBox.Text = s[0];
            KedvBSZ2MTextBox.Text = s[1];
            KedvBSZ3MTextBox.Text = s[2];
            BizonylatSzamMTextBox.Text = atutalas.BizonylatSzam.Left(BizonylatSzam_Hossz_Valodi);
            FizetesiRendszerMTextBox.Text = atutalas.FizetesiRendszer.Left(FizetesiRendszer_Hossz_Valodi);
            // A true flag is shown as "X"; KepernyorolAdatba reads it back by comparing the box
            // text with "X".
            JelMTBox.Text = atutalas.Jel ? "X" : "";
            Kozlemeny1MTBox.Text = atutalas.Kozlemeny.PadRight(Kozlemeny1_Hossz_Valodi + Kozlemeny2_Hossz_Valodi).Left(Kozlemeny1_Hossz_Valodi);
            Kozlemeny2MTBox.Text = Segedeszkoz.Right(atutalas.Kozlemeny.PadRight(Kozlemeny1_Hossz_Valodi + Kozlemeny2_Hossz_Valodi), Kozlemeny2_Hossz_Valodi);
        }

        /// <summary>
        /// Reads the boxes back into a transfer for saving. For each masked box it switches
        /// TextMaskFormat to ExcludePromptAndLiterals to get only the typed characters without the
        /// spacing literals of the mask, then switches back to IncludeLiterals. The switch back
        /// matters because KepernyorolNyomtatasAdatba and the validation handlers read Text in that
        /// spaced form.
        /// </summary>
        private void KepernyorolAdatba(ref AtutalandoElem atutalas)
        {
            atutalas.CegNev = CegNevMTBox.Text;
            atutalas.MegbizasKelte = Segedeszkoz.DatumStringbol(KeltMTBox.Text);
            atutalas.BankNev = BankNevMTBox.Text;
            FizNevMTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            atutalas.Fizeto = FizNevMTextBox.Text;
            FizNevMTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            FizetoBSZ1MTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            FizetoBSZ2MTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            FizetoBSZ3MTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // The three account parts are joined, spaces are removed, and the result is formatted
            // again into the stored account number.
            atutalas.FizetoSzamlaszamFormazott = Segedeszkoz.BankszamlaszamFormazas((FizetoBSZ1MTextBox.Text + FizetoBSZ2MTextBox.Text + FizetoBSZ3MTextBox.Text).Replace(" ", ""), false);
            FizetoBSZ1MTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            FizetoBSZ2MTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            FizetoBSZ3MTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            KevNevMTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            KevNevFolytMTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // The main beneficiary line is padded back to 27 characters before the continuation is
            // added, so a later AdatbolKepernyore splits the name at the same place.
            atutalas.Kedvezmenyezett = KevNevMTextBox.Text.PadRight(Kedvezmenyezett1_Hossz_Valodi) + KevNevFolytMTextBox.Text;
            KevNevMTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            KevNevFolytMTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            OsszegMTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            atutalas.Osszeg = Segedeszkoz.toDecimal(OsszegMTextBox.Text);
            OsszegMTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            KedvBSZ1MTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            KedvBSZ2MTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            KedvBSZ3MTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            atutalas.KedvSzamlaszamFormazott = Segedeszkoz.BankszamlaszamFormazas((KedvBSZ1MTextBox.Text + KedvBSZ2MTextBox.Text + KedvBSZ3MTextBox.Text).Replace(" ", ""), false);
            KedvBSZ1MTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            KedvBSZ2MTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            KedvBSZ3MTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            DatumMTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // The eight raw digits are padded to at least 11 characters so the Substring calls
            // below cannot throw when the box is empty or partly filled. They are then rearranged
            // into a dotted 4-2-2 form for parsing.
            string dat = DatumMTextBox.Text.PadRight(Hossz_BizonylatSzam);
            dat = dat.Left(4) + "." + dat.Substring(4, 2) + "." + dat.Substring(6, 2) + ".";
            atutalas.ErtekNap = Segedeszkoz.DatumStringbol(dat);
            DatumMTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            BizonylatSzamMTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            atutalas.BizonylatSzam = BizonylatSzamMTextBox.Text;
            BizonylatSzamMTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            FizetesiRendszerMTextBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            atutalas.FizetesiRendszer = FizetesiRendszerMTextBox.Text;
            FizetesiRendszerMTextBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            JelMTBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            atutalas.Jel = JelMTBox.Text == "X";
            JelMTBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            Kozlemeny1MTBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            Kozlemeny2MTBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            atutalas.Kozlemeny = Kozlemeny1MTBox.Text.PadRight(Kozlemeny1_Hossz_Valodi) + Kozlemeny2MTBox.Text;
            Kozlemeny1MTBox.TextMaskFormat = MaskFormat.IncludeLiterals;
            Kozlemeny2MTBox.TextMaskFormat = MaskFormat.IncludeLiterals;
        }

        /// <summary>
        /// Copies the on-screen text of every box, mask literals included, into the print element.
        /// The value-date box is not copied, and the template writer blanks that field.
        /// </summary>
        private void KepernyorolNyomtatasAdatba(ref AtutalandoNyomtatvantElem atutalas)
        {
            atutalas.CegNev = CegNevMTBox.Text;
            atutalas.MegbizasKelte = KeltMTBox.Text;
            atutalas.BankNev = BankNevMTBox.Text;
            atutalas.Fizeto = FizNevMTextBox.Text;
            atutalas.FizetoSzamlaszam1 = FizetoBSZ1MTextBox.Text;
            atutalas.FizetoSzamlaszam2 = FizetoBSZ2MTextBox.Text;
            atutalas.FizetoSzamlaszam3 = FizetoBSZ3MTextBox.Text;
            atutalas.Kedvezmenyezett1 = KevNevMTextBox.Text;
            atutalas.Kedvezmenyezett2 = KevNevFolytMTextBox.Text;
            atutalas.Osszeg = OsszegMTextBox.Text;
            atutalas.KedvSzamlaszam1 = KedvBSZ1MTextBox.Text;
            atutalas.KedvSzamlaszam2 = KedvBSZ2MTextBox.Text;
            atutalas.KedvSzamlaszam3 = KedvBSZ3MTextBox.Text;
            atutalas.BizonylatSzam = BizonylatSzamMTextBox.Text;
            atutalas.FizetesiRendszer = FizetesiRendszerMTextBox.Text;
            atutalas.Jel = JelMTBox.Text;
            atutalas.Kozlemeny1 = Kozlemeny1MTBox.Text;
            atutalas.Kozlemeny2 = Kozlemeny2MTBox.Text;

        }

        /// <summary>
        /// Empties every masked box on the form panel, removes the date error icons, and enables
        /// save and delete. Callers that need those buttons off disable them afterwards.
        /// </summary>
        private void KijelzesTorlese()
        {
            MentesButton.Enabled = true;
            TorolButton.Enabled = true;
            foreach (Control control in AtutalasPanel.Controls)
            {
                if (control is MaskedTextBox)
                {
                    ((MaskedTextBox)control).Text = "";
                }
            }
            errorProvider.SetError(DatumMTextBox, "");
            errorProvider.SetError(KeltMTBox, "");
        }
        #endregion

        /// <summary>
        /// Up and Down move focus backwards and forwards, and Return moves forwards, except inside
        /// the list controls, and Return is left alone on buttons so it still clicks them. Ctrl+W,
        /// D, U and T click the matching buttons. Keys handled here return true so the focused
        /// control never receives them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool result = true;
            if (keyData == Keys.Up && !(this.ActiveControl is ListaUserControl))
                SelectNextControl(this.ActiveControl, false, true, true, false);
            else if (keyData == Keys.Down && !(this.ActiveControl is ListaUserControl))
                SelectNextControl(this.ActiveControl, true, true, true, false);
            else if (keyData == Keys.Return && !(this.ActiveControl is ListaUserControl) && !(this.ActiveControl is Button))
                SelectNextControl(this.ActiveControl, true, true, true, false);
            else if (keyData == (Keys.W | Keys.Control))
                WPrintButton.PerformClick();
            else if (keyData == (Keys.D | Keys.Control))
                DPrintButton.PerformClick();
            else if (keyData == (Keys.U | Keys.Control))
                UjButton.PerformClick();
            else if (keyData == (Keys.T | Keys.Control))
                TorolButton.PerformClick();
            else if (keyData == (Keys.Control | Keys.Back | Keys.Enter |  Keys.MButton))
                MentesButton.PerformClick();

            else
                result = base.ProcessCmdKey(ref msg, keyData);
            return result;
        }


        /// <summary>
        /// With a single 'C' slot and space as prompt, an empty box reads " ". Any typed character
        /// is turned into "X", the only value KepernyorolAdatba treats as set.
        /// </summary>
        private void JelMTBox_Validated(object sender, EventArgs e)
        {
            if (JelMTBox.Text != " ")
            {
                JelMTBox.Text = "X";
            }
        }

        /// <summary>
        /// Only sets or clears the error icon; an invalid date is still kept in the box and is not
        /// blocked from being saved.
        /// </summary>
        private void KeltMTBox_Validated(object sender, EventArgs e)
        {
            if (!Segedeszkoz.DatumEllenorzes(KeltMTBox.Text, true))
            {
                errorProvider.SetError(KeltMTBox, "Hibás dátum!");
            }
            else
            {
                errorProvider.SetError(KeltMTBox, "");
            }
        }

        private void DatumMTextBox_Validated(object sender, EventArgs e)
        {
            // Removes the mask spacing, then adds underscores to give at least 11 characters so
            // the substrings cannot throw. For a partly filled box the underscores end up inside
            // the dotted text that gets checked.
            string dat = (DatumMTextBox.Text.Replace(" ", "") + "___________");
            dat = dat.Left(4) + "." + dat.Substring(4, 2) + "." + dat.Substring(6, 2) + ".";

            if (!Segedeszkoz.DatumEllenorzes(dat, true))
            {
                errorProvider.SetError(DatumMTextBox, "Hibás dátum!");
            }
            else
            {
                errorProvider.SetError(DatumMTextBox, "");
            }
        }


        #region gombok

        /// <summary>
        /// Prints through a Windows printer with the report definition. When AtutalandoElemLista
        /// has items, each one is loaded into the boxes and printed as its own job, and afterwards
        /// the previously shown transfer is loaded again. When the list is empty, the form on
        /// screen is printed.
        /// </summary>
        private void WPrintButton_Click(object sender, EventArgs e)
        {
            // Asked first because printing the list overwrites the boxes, which would lose unsaved
            // edits.
            if (Valtozott && MsgBox.Show("A változtatások el fognak veszi! Folytatja?", "Figyelem!"
                              , MsgButtons.YesNo, MsgBoxIcon.Warning, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "") == MsgBoxDialogResult.No)
            {
                return;
            }

            PrintDialog pd = new PrintDialog();
            pd.Document = new PrintDocument();

            if (pd.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            AtutalandoNyomtatvantElem atutalasut = new AtutalandoNyomtatvantElem();
            if (AtutalandoElemLista.Count > 0)
            {
                foreach (AtutalandoElem a in AtutalandoElemLista)
                {
                    // The form is reloaded for each item unless the list holds only the item
                    // already on screen. In that case its current, possibly edited, text is
                    // printed as it is.
                    if (AtutalandoElemLista.Count > 1 || AktualaisAtutalas != AtutalandoElemLista.First())
                    {
                        KijelzesTorlese();
                        AdatbolKepernyore(a);

                    }

                    KepernyorolNyomtatasAdatba(ref atutalasut);
                    RiportNyomtatas rxUtalas = new RiportNyomtatas(new RiportEgyszeru("DataSet", "AtutalasiMegbizasReport.rdlc"
                        , new List<AtutalandoNyomtatvantElem>() { atutalasut }.AsQueryable()));
                    // The offsets are entered in millimetres; dividing by 0.254 gives hundredths
                    // of an inch, and the cast cuts off the fraction. For example, 10 mm becomes
                    // 39.
                    rxUtalas.Print(1, NyomtatasBeallitasForm.KimenetTipus.Nyomtatas, "", false, pd.PrinterSettings, (int)(XEltolas.Value / 0.254M), (int)(YEltolas.Value / 0.254M));

                }

                // Same condition as inside the loop: the form is only restored if the loop
                // replaced its contents.
                if (AtutalandoElemLista.Count > 1 || AktualaisAtutalas != AtutalandoElemLista.First())
                {
                    if (AktualaisAtutalas != null)
                    {
                        // Passes true so the question about unsaved edits is not asked again; the
                        // reload itself marks the form as changed.
                        AtutalasMegjelenit(AktualaisAtutalas, true);
                    }
                    else
                    {
                        KijelzesTorlese();
                        Valtozott = false;
                    }
                }

            }
            else
            {
                KepernyorolNyomtatasAdatba(ref atutalasut);
                RiportNyomtatas rxUtalas = new RiportNyomtatas(new RiportEgyszeru("DataSet", "AtutalasiMegbizasReport.rdlc"
                    , new List<AtutalandoNyomtatvantElem>() { atutalasut }.AsQueryable()));
                rxUtalas.Print(1, NyomtatasBeallitasForm.KimenetTipus.Nyomtatas, "", false, pd.PrinterSettings, (int)(XEltolas.Value / 0.254M), (int)(YEltolas.Value / 0.254M));

            }




        }

        /// <summary>
        /// Saves the form as an individually added transfer. An element is created if none is
        /// current, and a database row is found by the element's ID or added with type EgyediE.
        /// Rows of any other type are refused. The fields are copied, the changes are saved, and
        /// the row's ID is written back to the element so later saves update the same row.
        /// </summary>
        private void MentesButton_Click(object sender, EventArgs e)
        {
            if (AktualaisAtutalas == null)
            {
                AktualaisAtutalas = new AtutalandoElem();
            }
            // The element is filled before the type check below, so a refused save has still
            // changed the fields of the in-memory element.
            KepernyorolAdatba(ref AktualaisAtutalas);

            int ID = AktualaisAtutalas == null ? 0 : AktualaisAtutalas.AtutalasDBID;
            Ber.Atutalas atu = (from x in Adatbazis.DB.DbForintBer.Atutalas where x.ID == ID select x).FirstOrDefault();
            if (atu == null)
            {
                atu = new Ber.Atutalas();
                atu.Tipus = Allando.BankszamlaTipus.EgyediE;
                atu.AdonemKod = "";
                // A new row gets the individual type and an empty tax code before being added, so
                // the type check that follows passes for it.
                Adatbazis.DB.DbForintBer.Atutalas.AddObject(atu);
            }

            if (atu.Tipus != Allando.BankszamlaTipus.EgyediE)
            {
                MsgBox.Show("Csak az egyedileg hozzáadott átutalási megbízásokat lehet menteni!", "Figyelem!", MsgButtons.OK, MsgBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                return;
            }

            atu.AdonemMegnevezes = AktualaisAtutalas.Kedvezmenyezett;
            // An empty or all-space beneficiary is stored with "Üres" as its short name.
            atu.AdonemRovidNev = AktualaisAtutalas.Kedvezmenyezett.Trim() == "" ? "Üres" : AktualaisAtutalas.Kedvezmenyezett;
            atu.Bizsonylatszam = AktualaisAtutalas.BizonylatSzam;
            atu.Kozlemeny = AktualaisAtutalas.Kozlemeny;
            // The account number is stored as digits only, with dashes and spaces removed.
            atu.Szamlaszam = AktualaisAtutalas.KedvSzamlaszamFormazott.Replace("-","").Replace(" ","");
            atu.Bizsonylatszam = AktualaisAtutalas.BizonylatSzam;
            atu.Osszeg = AktualaisAtutalas.Osszeg;
            atu.Tipus = Allando.BankszamlaTipus.EgyediE;
            
            // When ticked, the row is tied to the currently selected company ID from Globalis;
            // otherwise NVAzon is null.
            if(CsakEzACegChBox.Checked)
            {
                atu.NVAzon = Globalis.AktualisVAzon;
            }
            else
            {
                atu.NVAzon = null;
            }


            Adatbazis.DB.SaveDB(true, true, false);
            // Read after SaveDB so the element keeps the row ID as it is after saving.
            AktualaisAtutalas.AtutalasDBID = atu.ID;
            Valtozott = false;
            if (UtalasokValtoztak != null)
            {
                UtalasokValtoztak();
            }
        }

        /// <summary>
        /// Clears the form and drops the current transfer, so the next save creates a new row.
        /// </summary>
        private void UjButton_Click(object sender, EventArgs e)
        {
            KijelzesTorlese();
            AktualaisAtutalas = null;
        }

        /// <summary>
        /// Shared TextChanged handler wired to every data field of the form except the header
        /// boxes; it only marks unsaved edits.
        /// </summary>
        private void FizNevMTextBox_TextChanged(object sender, EventArgs e)
        {
            Valtozott = true;
        }

        /// <summary>
        /// Deletes the current transfer's row only if it exists and has the individual type, after
        /// the user confirms. In every other case, including a new unsaved form, it does nothing.
        /// </summary>
        private void TorolButton_Click(object sender, EventArgs e)
        {
            int ID = AktualaisAtutalas == null ? 0 : AktualaisAtutalas.AtutalasDBID;
            Ber.Atutalas atu = (from x in Adatbazis.DB.DbForintBer.Atutalas where x.ID == ID select x).FirstOrDefault();

            if (atu != null && atu.Tipus == Allando.BankszamlaTipus.EgyediE)
            {
                if (MsgBox.Show("Valóban törölni akarja?", "Figyelem!"
                              , MsgButtons.YesNo, MsgBoxIcon.Warning, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "") == MsgBoxDialogResult.No)
                {
                    return;
                }

                Adatbazis.DB.DbForintBer.DeleteObject(atu);
                Adatbazis.DB.SaveDB(true, true, false);
                KijelzesTorlese();
                AktualaisAtutalas = null;
                Valtozott = false;
                if (UtalasokValtoztak != null)
                {
                    UtalasokValtoztak();
                }
            }
        }

        /// <summary>
        /// Starts direct LPT printing on the BackgroundWorker. Only one job can run at a time: a
        /// second click while busy just shows a warning. The user is asked to load paper, then the
        /// chosen port and page type go to the worker.
        /// </summary>
        private void DPrintButton_Click(object sender, EventArgs e)
        {

            if (backgroundWorker.IsBusy)
            {
                MsgBox.Show("A háttérben már fut a nyomtatás, csak annak befejeződése után lehet új nyomtatást kezdeni! Ha a printer csatlakozón nincs printer vagy nincs bekapcsolva, a program 5 percig automatikusan újraprobálkozik, csak utána veti el a nyomtatást."
                    , "Figyelem!", MsgButtons.OK, MsgBoxIcon.Warning, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                return;
            }
            MsgBox.Show("A nyomtatandó adat előkészítve, készítse be a papírt a nyomtatóba majd nyomjon OK-t!", "Információ"
                          , MsgButtons.OK, MsgBoxIcon.Information, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");

            DirketNyomtatasParameterek ut;
            ut.LPT = LPTLista.KivalasztottElem;
            ut.leporello = (LaptipusLista.KivalasztottElem == Leporello);
            backgroundWorker.RunWorkerAsync(ut);
        }
        /// <summary>
        /// Worker argument; it is copied from the list controls on the UI thread so the worker does
        /// not have to read them.
        /// </summary>
        private struct DirketNyomtatasParameterek
        {
            public string LPT;
            public bool leporello;
        }

        /// <summary>
        /// Replaces the two double-acute vowels with their umlaut forms. It is applied to the text
        /// fields before they are written into the template; dates, account numbers, the amount and
        /// the mark are written as they are.
        /// </summary>
        private string DOSra(string szoveg)
        {
            return szoveg.Replace("ő", "ö").Replace("ű", "ü");
        }

        /// <summary>
        /// Builds the bytes for direct printing. It loads the embedded template for the chosen
        /// paper type, then writes each field at its offset, shifted by 2 bytes for leporello. The
        /// value-date range is filled with spaces. On any exception it shows the error and returns
        /// null.
        /// </summary>
        private byte[] DirektNyomtatvanyEloallitasa(AtutalandoNyomtatvantElem utalas, bool leporello)
        {
            try
            {
                byte[] allamony = new byte[0];
                string fajlnev;
                if (leporello)
                {
                    fajlnev = "AtutalasBizonylatSablonLeporello.bin";
                }
                else
                {
                    fajlnev = "AtutalasBizonylatSablonEgyedi.bin";
                }
                Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Ber.Riportok.BinSablon." + fajlnev);


                // The whole resource stream is read into one array, which the writes below change
                // in place.
                allamony = new BinaryReader(stream).ReadBytes((int)stream.Length);
                int depozitMiatt = (leporello ? 2 : 0);

                BinarisbaBeilleszt(ref allamony, DOSra(utalas.CegNev), Pozicio_Cegnev + depozitMiatt, Hossz_Cegnev);
                BinarisbaBeilleszt(ref allamony, utalas.MegbizasKelte, Pozicio_Kelt + depozitMiatt, Hossz_Kelt);


                BinarisbaBeilleszt(ref allamony, DOSra(utalas.BankNev), Pozicio_BankNev + depozitMiatt, Hossz_BankNev);
                BinarisbaBeilleszt(ref allamony, DOSra(utalas.Fizeto), Pozicio_Fizeto + depozitMiatt, Hossz_Fizeto);
                BinarisbaBeilleszt(ref allamony, utalas.FizetoSzamlaszam1, Pozicio_FizetoSzamlaszam1 + depozitMiatt, Hossz_FizetoSzamlaszam1);
                BinarisbaBeilleszt(ref allamony, utalas.FizetoSzamlaszam2, Pozicio_FizetoSzamlaszam2 + depozitMiatt, Hossz_FizetoSzamlaszam2);
                BinarisbaBeilleszt(ref allamony, utalas.FizetoSzamlaszam3, Pozicio_FizetoSzamlaszam3 + depozitMiatt, Hossz_FizetoSzamlaszam3);
                BinarisbaBeilleszt(ref allamony, DOSra(utalas.Kedvezmenyezett1), Pozicio_Kedvezmenyezett1 + depozitMiatt, Hossz_Kedvezmenyezett1);
                BinarisbaBeilleszt(ref allamony, DOSra(utalas.Kedvezmenyezett2), Pozicio_Kedvezmenyezett2 + depozitMiatt, Hossz_Kedvezmenyezett2);
                BinarisbaBeilleszt(ref allamony, utalas.Osszeg, Pozicio_Osszeg + depozitMiatt, Hossz_Osszeg);

                BinarisbaBeilleszt(ref allamony, utalas.KedvSzamlaszam1, Pozicio_KedvSzamlaszam1 + depozitMiatt, Hossz_KedvSzamlaszam1);
                BinarisbaBeilleszt(ref allamony, utalas.KedvSzamlaszam2, Pozicio_KedvSzamlaszam2 + depozitMiatt, Hossz_KedvSzamlaszam2);
                BinarisbaBeilleszt(ref allamony, utalas.KedvSzamlaszam3, Pozicio_KedvSzamlaszam3 + depozitMiatt, Hossz_KedvSzamlaszam3);
                BinarisbaBeilleszt(ref allamony, "        ", Pozicio_ErtekNap + depozitMiatt, Hossz_ErtekNap);
                BinarisbaBeilleszt(ref allamony, DOSra(utalas.BizonylatSzam), Pozicio_BizonylatSzam + depozitMiatt, Hossz_BizonylatSzam);
                BinarisbaBeilleszt(ref allamony, DOSra(utalas.FizetesiRendszer), Pozicio_FizetesiRendszer + depozitMiatt, Hossz_FizetesiRendszer);
                BinarisbaBeilleszt(ref allamony, utalas.Jel, Pozicio_Jel + depozitMiatt, Hossz_Jel);
                BinarisbaBeilleszt(ref allamony, DOSra(utalas.Kozlemeny1), Pozicio_Kozlemeny1 + depozitMiatt, Hossz_Kozlemeny1);
                BinarisbaBeilleszt(ref allamony, DOSra(utalas.Kozlemeny2), Pozicio_Kozlemeny2 + depozitMiatt, Hossz_Kozlemeny2);
                return allamony;

            }
            catch (Exception err)
            {
                MsgBox.Show(String.Format("Hiba a riport betöltése közben!: {0}({1})", err.Message, err.InnerException != null ? err.InnerException.Message : "")
                   , "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                return null;
            }
        }
        /// <summary>
        /// Writes one field into the template. If the unpadded text would end past the array, it
        /// logs and writes nothing. Otherwise it pads the text with spaces to hossz, encodes it
        /// with code page 852, remaps some of the resulting byte values to other values, and
        /// overwrites the bytes starting at pozicio.
        /// </summary>
        private void BinarisbaBeilleszt(ref byte[] allamony, string ertek, int pozicio, int hossz)
        {
            if (pozicio + ertek.Length > allamony.Length)
            {
                log.Error(String.Format("tullepes az utalas binaris sablon hataran!"));
                return;

            }
            ertek = ertek.PadRight(hossz);
            // Code page 852 gives one byte per character, so t.Length equals the padded text
            // length.
            Byte[] t = System.Text.Encoding.GetEncoding(852).GetBytes(ertek);
            for (int i = 0; i < t.Length; i++)
            {
                byte ch = t[i];
                if (ch == 181)
                {
                    ch = 65; // "Á"
                }
                else if (ch == 144)
                {
                    ch = 144; // "É"
                }
                else if (ch == 214)
                {
                    ch = 73; //"Í"
                }
                else if (ch == 224)
                {
                    ch = 162; // "Ó"
                }
                else if (ch == 138)
                {
                    ch = 153; // "Ö"
                }
                else if (ch == 233)
                {
                    ch = 163; // "Ú"
                }
                else if (ch == 235)
                {
                    ch = 154; // "Ü"
                }

                allamony[i + pozicio] = ch;

            }

        }

        /// <summary>
        /// Runs on a worker thread. It reads the current box texts, builds the template bytes with
        /// the paper type from the argument, and sends them to the chosen LPT port. A failed send
        /// or any exception is reported with a plain MessageBox.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AtutalandoNyomtatvantElem utalas = new AtutalandoNyomtatvantElem();
                KepernyorolNyomtatasAdatba(ref utalas);

                byte[] allamony = DirektNyomtatvanyEloallitasa(utalas, ((DirketNyomtatasParameterek)e.Argument).leporello);
                bool sikerult = PrintFactory.sendTextToLPT(((DirketNyomtatasParameterek)e.Argument).LPT, allamony);
                if (!sikerult)
                {
                    MessageBox.Show("Nyomtatási hiba!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(String.Format("Nyomtatási hiba, oka: {0}", err.Message), "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region események
        /// <summary>
        /// Shows the printing help text next to the icon, offset 700 pixels left and 100 up, for 10
        /// seconds.
        /// </summary>
        private void pictureBoxSegitseg_MouseHover(object sender, EventArgs e)
        {
            string szoveg = "A többpéldányos átutalási megbízás csak mátrixnyomtatóval nyomtatható ki, PFNY 11. nyomtatványra.\r\n" +
                "A Windowsos nyomtatás azoknál a printereknél használható, amelyek rendelkeznek Windows illesztő programmal(driver).\r\n" +
                "A régi \"DOS\"-os printerekre a direkt nyomtatás funkcióval nyomtathat.\r\n" +
                "Ha leporellót állít be, automatikusan 1,5 cm-rel balra tolódik a direkt nyomtatásnál.\r\n" +
                "A Windows-os nyomtatásnál használható a vízszintes-jobbra  illetve függőleges-lefelé eltolás (milliméterben).\r\n" +
                "A Windows-os nyomtatás az összes kijelölt tételt nyomtatja, ha nincs semmi kijelölve, akkor a nyomtatványon láthatót.\r\n" +
                "A direkt nyomtatás mindig az éppen a nyomtatványon láthatót nyomtatja a kijelöléstől függetlenül.\r\n";
            toolTipSegitseg.Show(szoveg, pictureBoxSegitseg, -700, -100, 10000);

        }

        /// <summary>
        /// Writes the printer choices, offsets and checkbox states back to the settings read in the
        /// constructor and saves them, so they carry over to the next run.
        /// </summary>
        private void AtutalasiMegbizasControl_Leave(object sender, EventArgs e)
        {
            Properties.Settings.Default.AtutalasNyomtatLPT = LPTLista.KivalasztottElem;
            Properties.Settings.Default.AtutalasNyomtatLap = LaptipusLista.KivalasztottElem;
            Properties.Settings.Default.NyomtatXEltolas = XEltolas.Value;
            Properties.Settings.Default.NyomtatYEltolas = YEltolas.Value;
            Properties.Settings.Default.AtutalasFizetoAlairasLatszik = FizetoFelChBox.Checked;
            Properties.Settings.Default.AtutalasMebizasKelteLatszik = MegbizasKelteChBox.Checked;
            Properties.Settings.Default.egyediUtalasEhhezACeghez = CsakEzACegChBox.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Shows or hides the payer company name without losing it, restoring it from FizetoFel cut
        /// to 25 characters. Clearing the box fires no change mark, because the header boxes are
        /// not wired to the shared TextChanged handler.
        /// </summary>
        private void FizetoFelChBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (FizetoFelChBox.Checked)
            {
                CegNevMTBox.Text = FizetoFel.Left(CegNev_Hossz_Valodi);
            }
            else
            {
                CegNevMTBox.Text = "";
            }
        }

        /// <summary>
        /// Shows or hides the issue date, restoring it from the text kept in MegbizasKelte.
        /// </summary>
        private void MegbizasKelteChBox_CheckedChanged(object sender, EventArgs e)
        {
            if (MegbizasKelteChBox.Checked)
            {
                KeltMTBox.Text = MegbizasKelte;
            }
            else
            {
                KeltMTBox.Text = "";
            }
        }



        #endregion

    }
}
