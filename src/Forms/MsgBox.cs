/*
 * Wraps the system MessageBox behind the program's own enums. It translates each button and icon
 * choice to its Windows Forms counterpart, and the returned DialogResult back to
 * MsgBoxDialogResult. HourGlass shows the wait cursor for the span of a using block and restores
 * the earlier cursor on Dispose.
 */
using System;
using System.Windows.Forms;

namespace Ber
{
    public enum MsgBoxDialogResult
    {
        None, OK, Cancel, Yes, No
    }

    public enum MsgButtons { OK, YesNo }

    public enum MsgBoxIcon { Error, Information, Warning, Exclamation, Question }

    // A rendszer-üzenetablak nem animál: az érték csak átvevődik.
    public enum MsgBoxAnimateStyle { FadeIn }

    /// <summary>
    /// A program üzenetablakai.
    /// </summary>
    public static class MsgBox
    {
        /// <summary>
        /// Only OK, Cancel, Yes and No have their own value; any other DialogResult, such as Abort
        /// or Retry, comes back as None.
        /// </summary>
        private static MsgBoxDialogResult Eredmeny(DialogResult eredmeny)
        {
            switch (eredmeny)
            {
                case DialogResult.OK: return MsgBoxDialogResult.OK;
                case DialogResult.Cancel: return MsgBoxDialogResult.Cancel;
                case DialogResult.Yes: return MsgBoxDialogResult.Yes;
                case DialogResult.No: return MsgBoxDialogResult.No;
                default: return MsgBoxDialogResult.None;
            }
        }

        public static MsgBoxDialogResult Show(string szoveg, string cim)
        {
            return Eredmeny(MessageBox.Show(szoveg, cim));
        }

        // A három utolsó szöveget a hívók mindig üresen adják át; a rendszer-üzenetablak nem használja őket.
        public static MsgBoxDialogResult Show(string szoveg, string cim, MsgButtons gombok, MsgBoxIcon ikon,
            MessageBoxDefaultButton alapGomb = MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle animacio = MsgBoxAnimateStyle.FadeIn,
            string szoveg1 = "", string szoveg2 = "", string szoveg3 = "")
        {
            // The icon is mapped by name, so each MsgBoxIcon member needs a MessageBoxIcon member
            // of the same name or Enum.Parse throws; any button choice other than YesNo gives a
            // single OK button.
            return Eredmeny(MessageBox.Show(szoveg, cim, gombok == MsgButtons.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
                (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), ikon.ToString()), alapGomb));
        }

        public static MsgBoxDialogResult Kerdes(string szoveg, string cim, MessageBoxDefaultButton alapGomb)
        {
            return Eredmeny(MessageBox.Show(szoveg, cim, MessageBoxButtons.YesNo, MessageBoxIcon.Question, alapGomb));
        }

        public static void Hiba(string szoveg, string cim)
        {
            MessageBox.Show(szoveg, cim, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Hiba(string szoveg, Exception hiba)
        {
            // Only the outer exception's message and its direct InnerException's message are
            // shown; deeper inner exceptions are left out.
            Hiba(szoveg + "\n" + hiba.Message + (hiba.InnerException != null ? "\n" + hiba.InnerException.Message : ""), "Hiba");
        }

        public static void Figyelmeztetes(string szoveg, string cim)
        {
            MessageBox.Show(szoveg, cim, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Informacio(string szoveg, string cim)
        {
            MessageBox.Show(szoveg, cim, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Homokóra kurzor a blokk végéig.
    /// </summary>
    public class HourGlass : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so this captures the cursor in
        /// effect before the wait cursor replaces it.
        /// </summary>
        private readonly Cursor elozo = Cursor.Current;

        public HourGlass()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = elozo;
        }
    }
}
