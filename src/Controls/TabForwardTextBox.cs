using System;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Láthatatlan átjáró mező: ha a fókusz ráér, továbbadja a tabulátorsorrend következő
    /// (Shift+Tab esetén előző) vezérlőjének.
    /// </summary>
    public class TabForwardTextBox : TextBox
    {
        public TabForwardTextBox()
        {
            // a tervező átlátszó hátteret ad neki
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            bool elore = (ModifierKeys & Keys.Shift) == 0;
            Control tarolo = (Control)FindForm() ?? Parent;
            if (tarolo != null && IsHandleCreated)
                BeginInvoke((MethodInvoker)(() => tarolo.SelectNextControl(this, elore, true, true, true)));
        }
    }
}
