// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// ReportParameter, a named report parameter with its string value(s), as LocalReport.SetParameters takes it.
using System.Collections.Specialized;

namespace Microsoft.Reporting.WinForms
{
    public sealed class ReportParameter
    {
        public ReportParameter() { }

        public ReportParameter(string name) { Name = name; }

        public ReportParameter(string name, string value) : this(name, value, true) { }

        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Values.Add(value);
            Visible = visible;
        }

        public ReportParameter(string name, string[] values) : this(name, values, true) { }

        public ReportParameter(string name, string[] values, bool visible)
        {
            Name = name;
            if (values != null) Values.AddRange(values);
            Visible = visible;
        }

        public string Name { get; set; }

        public StringCollection Values { get; } = new StringCollection();

        public bool Visible { get; set; } = true;
    }
}
