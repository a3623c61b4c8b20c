// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here): the
// ReportViewer control. It shows its LocalReport in the plainest form — the title, the parameters and a
// read-only grid per data source (the content Render lays out) — with a tool strip to export the report
// (PDF, Word .docx, Excel .xlsx) and to print it (PrintDialog, PrinterSettings). Remote (server)
// reports are not served: ServerReport only keeps the designer's settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms.Rendering;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    /// <summary>Report server settings; the stand-in renders local reports only.</summary>
    public sealed class ServerReport
    {
        internal ServerReport() { }

        /// <summary>
        /// This stub keeps only a bearer token for the server settings and renders nothing from a
        /// server. ReportViewer's ServerReport also holds settings such as the server URL and the
        /// report path, and it renders remote reports.
        /// </summary>
        public string BearerToken { get; set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly ToolStrip toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly Panel contentPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.Window };
        private readonly List<Control> contentControls = new List<Control>();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ServerReport = new ServerReport();
            // The tool strip here holds only export and print. ReportViewer's own toolbar also
            // offers page navigation, zoom, search and refresh.
            ToolStripDropDownButton export = new ToolStripDropDownButton("Exportálás") { Name = "exportButton" };
            export.DropDownItems.Add("PDF", null, (s, e) => Export("PDF", "PDF fájl (*.pdf)|*.pdf"));
            export.DropDownItems.Add("Word", null, (s, e) => Export("WORDOPENXML", "Word dokumentum (*.docx)|*.docx"));
            export.DropDownItems.Add("Excel", null, (s, e) => Export("EXCELOPENXML", "Excel munkafüzet (*.xlsx)|*.xlsx"));
            ToolStripButton print = new ToolStripButton("Nyomtatás") { Name = "printButton" };
            print.Click += (s, e) => PrintDialog();
            toolStrip.Items.Add(export);
            toolStrip.Items.Add(print);
            Controls.Add(contentPanel);
            Controls.Add(toolStrip);
            contentPanel.Resize += (s, e) => ArrangeContent();
            Size = new Size(400, 250);
        }

        public LocalReport LocalReport { get; private set; }

        public ServerReport ServerReport { get; }

        /// <summary>
        /// ProcessingMode is only stored in this stub. RefreshReport, printing and export always
        /// use LocalReport, whereas ReportViewer in Remote mode processes the ServerReport on a
        /// report server.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; } = ProcessingMode.Local;

        /// <summary>
        /// ShowCredentialPrompts, ShowDocumentMapButton and ShowProgress are only stored in this
        /// stub and change nothing on screen. In ReportViewer they show or hide the credential
        /// prompts, the document map button and the progress indicator.
        /// </summary>
        public bool ShowCredentialPrompts { get; set; } = true;

        public bool ShowDocumentMapButton { get; set; } = true;

        public bool ShowProgress { get; set; } = true;

        /// <summary>The printer settings PrintDialog starts from and keeps.</summary>
        public PrinterSettings PrinterSettings { get; set; }

        /// <summary>Discards the local report (definition, data sources, parameters) and the shown content.</summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
            ShowContent(null, null);
        }

        /// <summary>Processes the local report and shows it.</summary>
        public void RefreshReport()
        {
            if (string.IsNullOrEmpty(LocalReport.ReportEmbeddedResource) && string.IsNullOrEmpty(LocalReport.ReportPath)
                && LocalReport.DataSources.Count == 0 && LocalReport.Parameters.Count == 0)
            {
                ShowContent(null, null);
                return;
            }
            try
            {
                // Here the report is processed synchronously on the calling thread before
                // RefreshReport returns. ReportViewer processes it in the background and raises
                // RenderingComplete when it is done.
                ShowContent(ReportContent.From(LocalReport), null);
            }
            catch (Exception ex)
            {
                ShowContent(null, "A riport nem jeleníthető meg: " + (ex.InnerException ?? ex).Message);
            }
        }

        /// <summary>Asks for a printer and prints the report.</summary>
        public DialogResult PrintDialog()
        {
            ReportContent content;
            try { content = ReportContent.From(LocalReport); }
            catch (Exception ex)
            {
                MessageBox.Show(this, (ex.InnerException ?? ex).Message, "Nyomtatás", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.Abort;
            }
            List<LayoutPage> pages = PageLayout.Build(content, new DeviceInfo()).Pages;
            try
            {
                using (PrintDocument doc = new PrintDocument { DocumentName = content.Title })
                using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog { Document = doc, AllowSomePages = true, UseEXDialog = true })
                {
                    if (PrinterSettings != null) doc.PrinterSettings = PrinterSettings;
                    doc.PrinterSettings.MinimumPage = 1;
                    doc.PrinterSettings.MaximumPage = pages.Count;
                    doc.PrinterSettings.FromPage = 1;
                    doc.PrinterSettings.ToPage = pages.Count;
                    DialogResult result = dialog.ShowDialog(this);
                    if (result != DialogResult.OK) return result;
                    PrinterSettings = doc.PrinterSettings;
                    Print(doc, pages);
                    return result;
                }
            }
            catch (Exception ex) when (ex is InvalidPrinterException || ex is System.ComponentModel.Win32Exception || ex is InvalidOperationException)
            {
                MessageBox.Show(this, ex.Message, "Nyomtatás", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.Abort;
            }
        }

        private static void Print(PrintDocument doc, List<LayoutPage> pages)
        {
            PreparePages(doc, pages);
            doc.Print();
        }

        /// <summary>Hooks the drawing of the pages (the printed range of the settings) to the document.</summary>
        internal static void PreparePages(PrintDocument doc, List<LayoutPage> pages)
        {
            int from = 1, to = pages.Count;
            if (doc.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                from = Math.Max(1, doc.PrinterSettings.FromPage);
                to = Math.Min(pages.Count, Math.Max(from, doc.PrinterSettings.ToPage));
            }
            int next = from;
            doc.BeginPrint += (s, e) => next = from;
            doc.QueryPageSettings += (s, e) => e.PageSettings.Landscape = next <= pages.Count && pages[next - 1].Width > pages[next - 1].Height;
            doc.PrintPage += (s, e) =>
            {
                LayoutPage page = pages[next - 1];
                // Page bounds in points (1/100 inch * 0.72); the printer's origin is its printable area.
                float w = e.PageBounds.Width * 0.72f, h = e.PageBounds.Height * 0.72f;
                float scale = Math.Min(1f, Math.Min(w / (float)page.Width, h / (float)page.Height));
                ImageRenderer.Draw(e.Graphics, page, -e.PageSettings.HardMarginX * 0.72f, -e.PageSettings.HardMarginY * 0.72f, scale);
                next++;
                e.HasMorePages = next <= to;
            };
        }

        private void Export(string format, string filter)
        {
            try
            {
                byte[] file = LocalReport.Render(format, null, out _, out _, out string extension, out _, out _);
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = filter, DefaultExt = extension, FileName = SafeFileName(LocalReport.DisplayName) + "." + extension })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    File.WriteAllBytes(dialog.FileName, file);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, (ex.InnerException ?? ex).Message, "Exportálás", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static string SafeFileName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return "riport";
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return name;
        }

        private void ShowContent(ReportContent content, string message)
        {
            contentPanel.SuspendLayout();
            foreach (Control c in contentControls)
            {
                contentPanel.Controls.Remove(c);
                c.Dispose();
            }
            contentControls.Clear();
            if (message != null) AddLabel(message, FontStyle.Regular, 9, "uzenet");
            if (content != null)
            {
                AddLabel(content.Title, FontStyle.Bold, 12, "cim");
                if (content.Parameters.Count > 0)
                    AddLabel(string.Join(Environment.NewLine, content.Parameters.Select(p => p.Key + ": " + p.Value)), FontStyle.Regular, 9, "parameterek");
                foreach (ReportTable t in content.Tables)
                {
                    AddLabel(t.Name, FontStyle.Bold, 9, "adatforras_" + t.Name);
                    if (t.Columns.Count == 0 || t.Rows.Count == 0) AddLabel("(nincs adat)", FontStyle.Regular, 9, "nincsAdat_" + t.Name);
                    else AddGrid(t);
                }
            }
            ArrangeContent();
            contentPanel.ResumeLayout();
        }

        private void AddLabel(string text, FontStyle style, float size, string name)
        {
            Label label = new Label { Text = text, Name = name, AutoSize = false, Font = new Font(Font.FontFamily, size, style) };
            contentControls.Add(label);
            contentPanel.Controls.Add(label);
        }

        private void AddGrid(ReportTable t)
        {
            DataGridView grid = new DataGridView
            {
                Name = "grid_" + t.Name, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, RowHeadersVisible = false, BackgroundColor = SystemColors.Window,
                SelectionMode = DataGridViewSelectionMode.CellSelect, AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None,
                ScrollBars = ScrollBars.Both
            };
            grid.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            grid.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;
            grid.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            for (int i = 0; i < t.Columns.Count; i++)
            {
                int col = grid.Columns.Add("c" + i, t.Columns[i]);
                grid.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
                if (t.Rows.All(r => r[i].Numeric || r[i].Text.Length == 0) && t.Rows.Any(r => r[i].Numeric))
                    grid.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            foreach (ReportCell[] row in t.Rows)
                grid.Rows.Add(row.Select(c => (object)c.Text.Replace("\r\n", " ").Replace('\n', ' ')).ToArray());
            contentControls.Add(grid);
            contentPanel.Controls.Add(grid);
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            // the column widths are known for sure once the grid has its window
            grid.HandleCreated += (s, e) =>
            {
                grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                ArrangeContent();
            };
        }

        private void ArrangeContent()
        {
            int y = 6 + contentPanel.AutoScrollPosition.Y;
            // room kept for the vertical scroll bar (Mono counts it in ClientSize, .NET does not)
            int width = Math.Max(100, contentPanel.ClientSize.Width - 12 - SystemInformation.VerticalScrollBarWidth);
            foreach (Control c in contentControls)
            {
                if (c is Label label)
                {
                    Size need = TextRenderer.MeasureText(label.Text, label.Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
                    label.SetBounds(6 + contentPanel.AutoScrollPosition.X, y, width, need.Height + 4);
                }
                else if (c is DataGridView grid)
                {
                    // as large as its cells, at most the panel's width and 400 pixels high; scrolls within
                    int cellsW = grid.Columns.Cast<DataGridViewColumn>().Sum(col => col.Width) + 3;
                    int cellsH = grid.ColumnHeadersHeight + grid.Rows.Count * grid.RowTemplate.Height + 3;
                    int h = Math.Min(cellsH + (cellsW > width ? SystemInformation.HorizontalScrollBarHeight : 0), 400);
                    int w = Math.Min(width, cellsW + (cellsH > h ? SystemInformation.VerticalScrollBarWidth : 0));
                    grid.SetBounds(6 + contentPanel.AutoScrollPosition.X, y, w, h);
                }
                y += c.Height + 6;
            }
        }
    }
}
