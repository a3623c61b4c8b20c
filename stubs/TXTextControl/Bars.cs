// Stand-in for TX Text Control (TXTextControl, commercial): the button bar (cut, copy, paste, bold, italic,
// underline, alignment for the attached TextControl) and the status bar (line, column and section text).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    public class ButtonBar : Control
    {
        private readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
        private TextControl textControl;
        private Button[] positions = new Button[0];

        public ButtonBar()
        {
            Controls.Add(strip);
            Height = 28;
        }

        /// <summary>Space before each button in pixels.</summary>
        public int[] ButtonOffsets { get; set; } = new int[0];

        /// <summary>A separator after each button.</summary>
        public bool[] ButtonSeparators { get; set; } = new bool[0];

        /// <summary>The buttons in order; those this stand-in cannot do (super- and subscript, lists) are left out.</summary>
        public Button[] ButtonPositions
        {
            get { return positions; }
            set
            {
                positions = value ?? new Button[0];
                Build();
            }
        }

        internal void Attach(TextControl tc)
        {
            textControl = tc;
        }

        private void Build()
        {
            strip.Items.Clear();
            for (int i = 0; i < positions.Length; i++)
            {
                Button b = positions[i];
                string text = Caption(b, out string tip);
                if (text == null) continue;
                var item = new ToolStripButton(text) { ToolTipText = tip, DisplayStyle = ToolStripItemDisplayStyle.Text };
                if (b == Button.Bold) item.Font = new Font(strip.Font, FontStyle.Bold);
                if (b == Button.Italic) item.Font = new Font(strip.Font, FontStyle.Italic);
                if (b == Button.Underline) item.Font = new Font(strip.Font, FontStyle.Underline);
                if (ButtonOffsets != null && i < ButtonOffsets.Length && ButtonOffsets[i] > 0)
                    item.Margin = new Padding(ButtonOffsets[i] / 2, 1, 0, 2);
                Button button = b;
                item.Click += (s, e) => Press(button);
                strip.Items.Add(item);
                if (ButtonSeparators != null && i < ButtonSeparators.Length && ButtonSeparators[i])
                    strip.Items.Add(new ToolStripSeparator());
            }
        }

        private static string Caption(Button b, out string tip)
        {
            switch (b)
            {
                case Button.CutToClipboard: tip = "Kivágás"; return "Kivág";
                case Button.CopyToClipboard: tip = "Másolás"; return "Másol";
                case Button.PasteFromClipboard: tip = "Beillesztés"; return "Beilleszt";
                case Button.Bold: tip = "Félkövér"; return "F";
                case Button.Italic: tip = "Dőlt"; return "D";
                case Button.Underline: tip = "Aláhúzott"; return "A";
                case Button.AlignLeft: tip = "Balra igazítás"; return "Balra";
                case Button.AlignCenter: tip = "Középre igazítás"; return "Középre";
                case Button.AlignRight: tip = "Jobbra igazítás"; return "Jobbra";
                default: tip = null; return null;
            }
        }

        private void Press(Button b)
        {
            if (textControl == null) return;
            CharFormat f = textControl.FormatAtSelection();
            switch (b)
            {
                case Button.CutToClipboard: textControl.Cut(); break;
                case Button.CopyToClipboard: textControl.Copy(); break;
                case Button.PasteFromClipboard: textControl.Paste(); break;
                case Button.Bold: textControl.ApplyFormat(x => x.WithBold(!f.Bold)); break;
                case Button.Italic: textControl.ApplyFormat(x => x.WithItalic(!f.Italic)); break;
                case Button.Underline: textControl.ApplyFormat(x => x.WithUnderline(!f.Underline)); break;
                case Button.AlignLeft: textControl.ApplyAlign(Align.Left); break;
                case Button.AlignCenter: textControl.ApplyAlign(Align.Center); break;
                case Button.AlignRight: textControl.ApplyAlign(Align.Right); break;
            }
        }
    }

    public class StatusBar : Control
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoSize = false };
        private string sectionText = "";
        private int line = 1, column = 1;

        public StatusBar()
        {
            Controls.Add(label);
            Height = 22;
        }

        public bool ShowColumn { get; set; } = true;
        public bool ShowKeyStates { get; set; } = true;

        /// <summary>The text of the section field.</summary>
        public string SectionText
        {
            get { return sectionText; }
            set
            {
                sectionText = value ?? "";
                Refresh_();
            }
        }

        internal void ShowPosition(int line, int column)
        {
            this.line = line;
            this.column = column;
            Refresh_();
        }

        private void Refresh_()
        {
            string s = "Sor: " + line;
            if (ShowColumn) s += "   Oszlop: " + column;
            if (sectionText.Length > 0) s += "   " + sectionText;
            if (ShowKeyStates)
            {
                try { s += "   " + (Control.IsKeyLocked(Keys.CapsLock) ? "CAPS " : "") + (Control.IsKeyLocked(Keys.NumLock) ? "NUM" : ""); }
                catch (Exception) { }
            }
            label.Text = s;
        }
    }
}
