using System;
using System.Windows.Forms;

namespace Ber
{
    public enum MsgBoxDialogResult
    {
        None, OK, Cancel, Yes, No
    }

    /// <summary>
    /// A program üzenetablakai.
    /// </summary>
    public static class MsgBox
    {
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

        public static MsgBoxDialogResult Kerdes(string szoveg, string cim, MessageBoxDefaultButton alapGomb)
        {
            return Eredmeny(MessageBox.Show(szoveg, cim, MessageBoxButtons.YesNo, MessageBoxIcon.Question, alapGomb));
        }

        public static void Hiba(string szoveg, string cim)
        {
            MessageBox.Show(szoveg, cim, MessageBoxButtons.OK, MessageBoxIcon.Error);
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
