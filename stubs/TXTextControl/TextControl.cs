// Stand-in for TX Text Control (TXTextControl, commercial): TextControl shows the body of an RTF document in
// a WinForms RichTextBox and keeps the document (body, headers, footers: see Document.cs) itself.
// Members are the ones the project calls: Load of an RTF string; Find and Selection over the body and,
// through Sections.GetItem().HeadersAndFooters, over each header and footer; Save as RTF, PDF (PDFsharp)
// and Word (.docx), to a file, to bytes or through a save dialog; Print to a PrintDocument, with a print
// dialog, or as a print preview; edit mode, zoom, scrolling, the button and status bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TXTextControl
{
    public class TextControl : Control
    {
        private readonly RichTextBox view;
        internal Document Doc;
        private bool updating;            // the view is being changed by the control itself
        private EditMode editMode = EditMode.Edit;
        private int zoom = 100;
        private Point scroll;
        private ButtonBar buttonBar;
        private StatusBar statusBar;
        private readonly ContextMenuStrip contextMenu = new ContextMenuStrip();

        public TextControl()
        {
            Doc = new Document(new CharFormat("Arial", 12f, false, false, false, Align.Left, false));
            view = new RichTextBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                HideSelection = false,
                DetectUrls = false,
                WordWrap = true,
            };
            Controls.Add(view);
            view.TextChanged += View_TextChanged;
            view.SelectionChanged += (s, e) => { if (!updating) SelectionFromView(); };
            contextMenu.Items.Add("Kivágás", null, (s, e) => Cut());
            contextMenu.Items.Add("Másolás", null, (s, e) => view.Copy());
            contextMenu.Items.Add("Beillesztés", null, (s, e) => PastePlain());
            contextMenu.Opening += ContextMenu_Opening;
            view.ContextMenuStrip = contextMenu;
            Selection = new Selection(this, null);
            Sections = new SectionCollection(this);
            PageMargins = new PageMargins();
            PageSize = new PageSize();
        }

        #region properties

        public EditMode EditMode
        {
            get { return editMode; }
            set
            {
                editMode = value;
                view.ReadOnly = value == EditMode.ReadOnly;
                view.BackColor = SystemColors.Window;    // a read-only document is not greyed
            }
        }

        /// <summary>Zoom in percent.</summary>
        public int ZoomFactor
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(10, Math.Min(400, value));
                try { view.ZoomFactor = zoom / 100f; } catch (Exception) { }
            }
        }

        /// <summary>
        /// In this stub the view mode is only stored and never changes how the RichTextBox shows
        /// the document. In TX Text Control, setting ViewMode switches the display, for example
        /// between a normal view and a page view.
        /// </summary>
        public ViewMode ViewMode { get; set; } = ViewMode.Normal;

        public BorderStyle BorderStyle
        {
            get
            {
                return view.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None
                    : view.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle ? BorderStyle.FixedSingle : BorderStyle.Sunken;
            }
            set
            {
                view.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyle.FixedSingle ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public ScrollBars ScrollBars
        {
            get
            {
                switch (view.ScrollBars)
                {
                    case RichTextBoxScrollBars.None: return ScrollBars.None;
                    case RichTextBoxScrollBars.Horizontal: case RichTextBoxScrollBars.ForcedHorizontal: return ScrollBars.Horizontal;
                    case RichTextBoxScrollBars.Vertical: case RichTextBoxScrollBars.ForcedVertical: return ScrollBars.Vertical;
                    default: return ScrollBars.Both;
                }
            }
            set
            {
                view.ScrollBars = value == ScrollBars.None ? RichTextBoxScrollBars.None
                    : value == ScrollBars.Horizontal ? RichTextBoxScrollBars.Horizontal
                    : value == ScrollBars.Vertical ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.Both;
            }
        }

        /// <summary>
        /// These page settings are only read when saving and printing, through Setup. Changing them
        /// does not change the RichTextBox display, whereas TX Text Control lays out its own pages
        /// with them.
        /// </summary>
        public PageMargins PageMargins { get; }
        public PageSize PageSize { get; }

        public ButtonBar ButtonBar
        {
            get { return buttonBar; }
            set
            {
                buttonBar?.Attach(null);
                buttonBar = value;
                buttonBar?.Attach(this);
            }
        }

        public StatusBar StatusBar
        {
            get { return statusBar; }
            set
            {
                statusBar = value;
                UpdateStatus();
            }
        }

        public override bool AllowDrop
        {
            get { return view.AllowDrop; }
            set { view.AllowDrop = value; base.AllowDrop = value; }
        }

        /// <summary>The body's text; paragraphs end with '\n'. Setting it replaces the document with plain text.</summary>
        public override string Text
        {
            get { return Doc?.Body.Text ?? ""; }
            set
            {
                if (Sections == null) return;     // the base constructor, before the document exists
                Load(value ?? "", StringStreamType.RichTextFormat);
            }
        }

        /// <summary>The current selection of the body.</summary>
        public Selection Selection { get; }

        public SectionCollection Sections { get; }

        public InputPosition InputPosition
        {
            get { return new InputPosition(Selection.Start); }
            set
            {
                Selection.Start = value?.TextPosition ?? 0;
                Selection.Length = 0;
                SelectInView();
                try { view.ScrollToCaret(); } catch (Exception) { }
            }
        }

        /// <summary>The scroll position in twips; setting it scrolls the view.</summary>
        public Point ScrollLocation
        {
            get { return scroll; }
            set
            {
                int dy = value.Y - scroll.Y;
                scroll = new Point(Math.Max(0, value.X), Math.Max(0, value.Y));
                int pixels = dy / 15;
                if (pixels == 0 || view.TextLength == 0) return;
                updating = true;
                try
                {
                    int y = pixels > 0 ? view.ClientSize.Height - 1 + pixels : pixels;
                    // Scrolling in this stub is done by moving the RichTextBox's caret and
                    // scrolling to it. The control's Selection object is left untouched while the
                    // view's caret moves. TX Text Control scrolls its view without moving the
                    // input position.
                    int i = view.GetCharIndexFromPosition(new Point(1, Math.Max(0, Math.Min(y, view.ClientSize.Height - 1))));
                    if (pixels > 0)
                    {
                        // lines below the visible part: step on by as many lines as the distance holds
                        int lineHeight = Math.Max(1, view.Font.Height);
                        int line = view.GetLineFromCharIndex(i) + Math.Max(1, (y - view.ClientSize.Height) / lineHeight);
                        int first = view.GetFirstCharIndexFromLine(Math.Min(line, Math.Max(0, view.Lines.Length - 1)));
                        i = first >= 0 ? first : view.TextLength;
                    }
                    else
                    {
                        int lineHeight = Math.Max(1, view.Font.Height);
                        int line = Math.Max(0, view.GetLineFromCharIndex(i) - Math.Max(1, -pixels / lineHeight));
                        i = Math.Max(0, view.GetFirstCharIndexFromLine(line));
                    }
                    view.Select(Math.Max(0, Math.Min(i, view.TextLength)), 0);
                    view.ScrollToCaret();
                }
                catch (Exception) { }
                finally { updating = false; }
            }
        }

        public event TextContextMenuEventHandler TextContextMenuOpening;

        #endregion

        #region load, find

        /// <summary>Loads a document; text that is not RTF is taken as plain text.</summary>
        public void Load(string text, StringStreamType type)
        {
            // The type argument is ignored in this stub: the text is read as RTF, and text that is
            // not RTF becomes plain text. TX Text Control instead loads the string in the format
            // that the StringStreamType names.
            Doc = RtfReader.Read(text, Font?.Name ?? "Arial", 12f);
            Sections.Reset();
            Selection.Start = 0;
            Selection.Length = 0;
            RefreshView();
        }

        /// <summary>Finds <paramref name="text"/> in the body from <paramref name="start"/> and selects it; -1 when not found.</summary>
        public int Find(string text, int start, FindOptions options)
        {
            return Find(Doc.Body, Selection, text, start, options);
        }

        internal static int Find(TextPart part, Selection selection, string text, int start, FindOptions options)
        {
            int i = part.Find(text, start, (options & FindOptions.MatchCase) != 0);
            if (i >= 0)
            {
                selection.Start = i;
                selection.Length = text.Length;
            }
            else if ((options & FindOptions.NoMessageBox) == 0)
            {
                MessageBox.Show("A keresett szöveg nem található: " + text, "Keresés", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return i;
        }

        public void ClearUndo()
        {
            view.ClearUndo();
        }

        #endregion

        #region save

        internal PageSetup Setup => PageSetup.Of(Doc, PageSize, PageMargins);

        /// <summary>Saves the document to a file.</summary>
        public void Save(string path, StreamType type)
        {
            using (var f = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Save(f, type);
            }
        }

        /// <summary>Saves the document in binary form.</summary>
        public void Save(out byte[] data, BinaryStreamType type)
        {
            using (var m = new MemoryStream())
            {
                // The type argument is ignored here, and the bytes are always a PDF. In TX Text
                // Control, Save with a BinaryStreamType writes the format that this argument
                // names.
                Save(m, StreamType.AdobePDF);
                data = m.ToArray();
            }
        }

        /// <summary>Asks for a file name and saves the document there.</summary>
        public void Save(StreamType type)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = type == StreamType.AdobePDF ? "PDF (*.pdf)|*.pdf"
                    : type == StreamType.WordprocessingML ? "Word (*.docx)|*.docx"
                    : "RTF (*.rtf)|*.rtf";
                dlg.DefaultExt = type == StreamType.AdobePDF ? "pdf" : type == StreamType.WordprocessingML ? "docx" : "rtf";
                dlg.AddExtension = true;
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Save(dlg.FileName, type);
                }
            }
        }

        private void Save(Stream output, StreamType type)
        {
            switch (type)
            {
                case StreamType.AdobePDF:
                    new PageLayout(Doc, Setup).WritePdf(output, Name);
                    break;
                case StreamType.WordprocessingML:
                    DocxWriter.Write(Doc, Setup, output);
                    break;
                default:
                    byte[] b = Encoding.ASCII.GetBytes(RtfWriter.Write(Doc, Setup, false));
                    output.Write(b, 0, b.Length);
                    break;
            }
        }

        #endregion

        #region print

        /// <summary>Prints the document on the printer and with the settings of <paramref name="document"/>.</summary>
        public void Print(PrintDocument document)
        {
            Action detach = Attach(document);
            try
            {
                document.Print();
            }
            finally
            {
                detach();
            }
        }

        /// <summary>Prints the document after the print dialog.</summary>
        public void Print(string documentName)
        {
            try
            {
                using (var pd = new PrintDocument { DocumentName = documentName })
                using (var dlg = new PrintDialog { Document = pd, UseEXDialog = true, AllowSomePages = false })
                {
                    if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        Print(pd);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nyomtatási hiba: " + ex.Message, documentName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Shows the document as it will be printed.</summary>
        public void PrintPreview(string documentName)
        {
            try
            {
                using (var pd = new PrintDocument { DocumentName = documentName })
                using (var dlg = new PrintPreviewDialog { Document = pd, Text = documentName })
                {
                    Action detach = Attach(pd);
                    dlg.ShowDialog(FindForm());
                    detach();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nyomtatási kép hiba: " + ex.Message, documentName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Prints the pages of the document through <paramref name="document"/>'s events; returns what undoes it.</summary>
        private Action Attach(PrintDocument document)
        {
            PageLayout layout = null;
            int page = 0;
            PrintEventHandler begin = (s, e) =>
            {
                layout = new PageLayout(Doc, Setup);
                page = 0;
            };
            QueryPageSettingsEventHandler query = (s, e) =>
            {
                // the printer's paper of the document's size, where it has one (within 2 mm)
                if (layout == null) return;
                try
                {
                    int w = (int)Math.Round(layout.Width / 0.72), h = (int)Math.Round(layout.Height / 0.72);
                    foreach (PaperSize p in e.PageSettings.PrinterSettings.PaperSizes)
                    {
                        if (Math.Abs(p.Width - w) <= 8 && Math.Abs(p.Height - h) <= 8)
                        {
                            e.PageSettings.PaperSize = p;
                            break;
                        }
                    }
                }
                catch (Exception) { }
            };
            PrintPageEventHandler print = (s, e) =>
            {
                if (layout == null) layout = new PageLayout(Doc, Setup);
                layout.Print(page, e);
                page++;
                e.HasMorePages = page < layout.Pages.Count;
            };
            document.BeginPrint += begin;
            document.QueryPageSettings += query;
            document.PrintPage += print;
            return () =>
            {
                document.BeginPrint -= begin;
                document.QueryPageSettings -= query;
                document.PrintPage -= print;
            };
        }

        #endregion

        #region the view

        /// <summary>Shows the body in the RichTextBox again.</summary>
        internal void RefreshView()
        {
            updating = true;
            bool ro = view.ReadOnly;
            try
            {
                view.ReadOnly = false;
                string text = Doc.Body.Text;
                view.Select(0, 0);     // Mono's RichTextBox fails to paint when new RTF comes in over a selection
                try
                {
                    view.Rtf = RtfWriter.Write(Doc, null, true);
                }
                catch (Exception)
                {
                    view.Text = text;
                }
                if (view.Text != text)
                {
                    // the view must hold the same characters as the document, formatted or not
                    view.Text = text;
                }
                view.Select(Math.Min(Selection.Start, view.TextLength), 0);
            }
            finally
            {
                view.ReadOnly = ro;
                updating = false;
            }
            UpdateStatus();
        }

        /// <summary>The body's [start, start+length) was replaced by <paramref name="text"/>: the same in the view.</summary>
        internal void ReplaceInView(int start, int length, string text)
        {
            updating = true;
            bool ro = view.ReadOnly;
            bool ok;
            try
            {
                view.ReadOnly = false;
                view.Select(start, length);
                view.SelectedText = text;
                ok = view.TextLength == Doc.Body.Length;
                if (ok && text.Length > 0)
                {
                    // the new text shows in its format in the document
                    view.Select(start, text.Length);
                    view.SelectionFont = ViewFont(Doc.Body.FormatAt(start));
                    view.Select(start + text.Length, 0);
                }
            }
            catch (Exception)
            {
                ok = false;
            }
            finally
            {
                view.ReadOnly = ro;
                updating = false;
            }
            if (!ok)
            {
                RefreshView();
            }
        }

        private readonly Dictionary<string, Font> viewFonts = new Dictionary<string, Font>();

        private Font ViewFont(CharFormat f)
        {
            string key = f.Font + "|" + f.Size + "|" + f.Bold + f.Italic + f.Underline;
            if (!viewFonts.TryGetValue(key, out Font font))
            {
                FontStyle style = (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0) | (f.Underline ? FontStyle.Underline : 0);
                font = new Font(f.Font, f.Size, style, GraphicsUnit.Point);
                viewFonts[key] = font;
            }
            return font;
        }

        internal void SelectInView()
        {
            updating = true;
            try
            {
                int s = Math.Min(Selection.Start, view.TextLength);
                view.Select(s, Math.Min(Selection.Length, view.TextLength - s));
            }
            finally
            {
                updating = false;
            }
            UpdateStatus();
        }

        private void SelectionFromView()
        {
            Selection.SetQuiet(view.SelectionStart, view.SelectionLength);
            UpdateStatus();
        }

        /// <summary>The user typed: the same change in the document (the new characters take their neighbour's format).</summary>
        private void View_TextChanged(object sender, EventArgs e)
        {
            if (updating) return;
            string now = view.Text;
            string was = Doc.Body.Text;
            int prefix = 0;
            int max = Math.Min(now.Length, was.Length);
            while (prefix < max && now[prefix] == was[prefix]) prefix++;
            int suffix = 0;
            while (suffix < max - prefix && now[now.Length - 1 - suffix] == was[was.Length - 1 - suffix]) suffix++;
            Doc.Body.Replace(prefix, was.Length - prefix - suffix, now.Substring(prefix, now.Length - prefix - suffix));
            SelectionFromView();
        }

        private void PastePlain()
        {
            if (view.ReadOnly || !Clipboard.ContainsText()) return;
            view.SelectedText = Clipboard.GetText();
        }

        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var args = new TextContextMenuEventArgs();
            TextContextMenuOpening?.Invoke(this, args);
            if (args.Cancel)
            {
                e.Cancel = true;
                return;
            }
            contextMenu.Items[0].Enabled = !view.ReadOnly && view.SelectionLength > 0;
            contextMenu.Items[1].Enabled = view.SelectionLength > 0;
            contextMenu.Items[2].Enabled = !view.ReadOnly;
        }

        /// <summary>A character format applied from the button bar to the selected part of the body.</summary>
        internal void ApplyFormat(Func<CharFormat, CharFormat> change)
        {
            if (view.ReadOnly) return;
            int s = view.SelectionStart, l = view.SelectionLength;
            Doc.Body.ChangeFormat(s, s + l, change);
            RefreshView();
            view.Select(s, l);
        }

        /// <summary>An alignment applied from the button bar to the paragraphs of the selection.</summary>
        internal void ApplyAlign(Align align)
        {
            if (view.ReadOnly) return;
            int s = view.SelectionStart, l = view.SelectionLength;
            Doc.Body.ParagraphBounds(s, s + l, out int from, out int to);
            Doc.Body.ChangeFormat(from, to, f => f.WithParagraph(align, f.PageBreakBefore));
            RefreshView();
            view.Select(s, l);
        }

        internal CharFormat FormatAtSelection()
        {
            int s = view.SelectionStart;
            return Doc.Body.Length == 0 ? Doc.Body.DefaultFormat : Doc.Body.FormatAt(Math.Min(s, Doc.Body.Length - 1));
        }

        internal void Cut() { if (!view.ReadOnly) view.Cut(); }
        internal void Copy() => view.Copy();
        internal void Paste() => PastePlain();

        private void UpdateStatus()
        {
            if (statusBar == null) return;
            int s = Math.Min(Selection.Start, Doc.Body.Length);
            string t = Doc.Body.Text;
            int line = 1, col = 1;
            for (int i = 0; i < s; i++)
            {
                if (t[i] == '\n') { line++; col = 1; } else col++;
            }
            statusBar.ShowPosition(line, col);
        }

        #endregion
    }

    /// <summary>A selection of the body or of a header or footer: start, length and text; setting the text replaces it.</summary>
    public class Selection
    {
        private readonly TextControl owner;
        private readonly HeaderFooter headerFooter;
        private int start, length;

        internal Selection(TextControl owner, HeaderFooter headerFooter)
        {
            this.owner = owner;
            this.headerFooter = headerFooter;
        }

        private TextPart Part => headerFooter != null ? headerFooter.Part : owner.Doc.Body;

        public int Start
        {
            get { return Math.Min(start, Part.Length); }
            set
            {
                start = Math.Max(0, Math.Min(value, Part.Length));
                length = Math.Min(length, Part.Length - start);
            }
        }

        /// <summary>Length of the selection; it does not reach past the end of the text.</summary>
        public int Length
        {
            get { return Math.Max(0, Math.Min(length, Part.Length - Start)); }
            set { length = Math.Max(0, Math.Min(value, Part.Length - Start)); }
        }

        public string Text
        {
            get { return Part.Text.Substring(Start, Length); }
            set
            {
                int s = Start, l = Length;
                string v = value ?? "";
                Part.Replace(s, l, v);
                start = s + v.Length;
                length = 0;
                if (headerFooter == null)
                {
                    owner.ReplaceInView(s, l, v);
                }
            }
        }

        internal void SetQuiet(int s, int l)
        {
            start = Math.Max(0, s);
            length = Math.Max(0, l);
        }
    }

    /// <summary>The sections of the document: this stand-in keeps one, with all headers and footers.</summary>
    public class SectionCollection
    {
        private readonly TextControl owner;
        private Section current;

        internal SectionCollection(TextControl owner)
        {
            this.owner = owner;
            current = new Section(owner);
        }

        internal void Reset()
        {
            current = new Section(owner);
        }

        /// <summary>The section of the current input position.</summary>
        public Section GetItem()
        {
            // This stub always returns its single section, wherever the input position is. In TX
            // Text Control, GetItem returns the section that holds the current input position, out
            // of possibly several sections.
            return current;
        }
    }

    public class Section
    {
        internal Section(TextControl owner)
        {
            HeadersAndFooters = new HeaderFooterCollection(owner);
        }

        public HeaderFooterCollection HeadersAndFooters { get; }
    }

    public class HeaderFooterCollection : IEnumerable<HeaderFooter>
    {
        private readonly List<HeaderFooter> items = new List<HeaderFooter>();

        internal HeaderFooterCollection(TextControl owner)
        {
            foreach (TextPart p in owner.Doc.HeadersAndFooters)
            {
                items.Add(new HeaderFooter(owner, p));
            }
        }

        public IEnumerator<HeaderFooter> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>A header or a footer: find and replace as in the body.</summary>
    public class HeaderFooter
    {
        internal readonly TextPart Part;

        internal HeaderFooter(TextControl owner, TextPart part)
        {
            Part = part;
            Selection = new Selection(owner, this);
            TextChars = new TextCharCollection(part);
        }

        public Selection Selection { get; }

        public TextCharCollection TextChars { get; }

        public int Find(string text, int start, FindOptions options)
        {
            return TextControl.Find(Part, Selection, text, start, options);
        }
    }

    /// <summary>The characters of a header or footer.</summary>
    public class TextCharCollection
    {
        private readonly TextPart part;

        internal TextCharCollection(TextPart part)
        {
            this.part = part;
        }

        public int Count => part.Length;
    }
}
