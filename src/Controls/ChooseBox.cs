using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Egybetűs választómező: "I"/"N" vagy "X"/"" érték. A betű begépelhető; a szóköz és a kattintás a másik értékre vált.
    /// Belépéskor a ToolTipString magyarázat a mező fölött vagy jobbra megjelenik.
    /// </summary>
    public class ChooseBox : TextBox
    {
        // IN: "I" vagy "N"; X: "X" vagy üres
        public enum Ertekek { IN, X }

        public enum TooltipElhelyzese { Fent, Jobb }

        private readonly ToolTip toolTip = new ToolTip();

        public ChooseBox()
        {
            // A single character holds the whole value, so typing replaces it rather than
            // appending.
            MaxLength = 1;
            TextAlign = HorizontalAlignment.Center;
        }

        public Ertekek Erteke { get; set; }

        public TooltipElhelyzese ToolTipPosition { get; set; }

        // a magyarázat; a "\n" (a tervezőben "\\n" is) sortörés
        public string ToolTipString { get; set; }

        // a következő érték
        private void Valt()
        {
            // In X mode the empty string is the other value, so anything other than "X" switches
            // to "X".
            if (Erteke == Ertekek.IN) Text = Text == "I" ? "N" : "I";
            else Text = Text == "X" ? "" : "X";
            SelectAll();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = char.ToUpper(e.KeyChar);
            // ToUpper lets lower-case letters count. Backspace is a control character but is still
            // taken over here, because in X mode it clears the field.
            if (c == '\b' || !char.IsControl(c))
            {
                // a mezőbe csak megengedett érték kerül; a többi vezérlőbillentyű (Enter, Tab) a szokásos úton megy
                e.Handled = true;
                if (!ReadOnly)
                {
                    if (c == ' ') Valt();
                    else if (Erteke == Ertekek.IN && (c == 'I' || c == 'N')) Text = c.ToString();
                    else if (Erteke == Ertekek.X && (c == 'X' || c == '\b')) Text = c == 'X' ? "X" : "";
                    SelectAll();
                }
            }
            // Runs even when Handled is set, so KeyPress subscribers still see every key.
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // törlés: X-es mezőnél üres, I/N-es mezőnél nem törölhető
            if (e.KeyCode == Keys.Delete)
            {
                if (!ReadOnly && Erteke == Ertekek.X) Text = "";
                // SuppressKeyPress keeps the TextBox from deleting the character itself. In an I/N
                // field Delete therefore does nothing.
                e.Handled = e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Toggles after the base handling, so every left click switches the value. Nothing
            // happens in a read-only field.
            if (!ReadOnly && e.Button == MouseButtons.Left) Valt();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            SelectAll();
            if (string.IsNullOrEmpty(ToolTipString)) return;

            string szoveg = ToolTipString.Replace("\\n", "\n");
            Point hely = ToolTipPosition == TooltipElhelyzese.Jobb
                ? new Point(Width + 2, 0)
                : new Point(0, -TextRenderer.MeasureText(szoveg, SystemFonts.StatusFont).Height - 10);
            toolTip.Show(szoveg, this, hely);
        }

        protected override void OnLeave(EventArgs e)
        {
            toolTip.Hide(this);
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The ToolTip is owned here, so it is disposed together with the control.
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
