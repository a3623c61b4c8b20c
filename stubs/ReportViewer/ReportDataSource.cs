// Stand-in for Microsoft ReportViewer WinForms (Microsoft.ReportViewer.WinForms.dll, namespace
// Microsoft.Reporting.WinForms), which is not served here: ReportDataSource, one named data set of a
// local report. Its Value is an IEnumerable of row objects (their public properties and fields are the
// columns) or a DataTable/DataView.
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Reporting.WinForms
{
    public sealed class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name) { Name = name; }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        /// <summary>The data set's name in the report definition.</summary>
        public string Name { get; set; }

        /// <summary>The rows: an IEnumerable of objects, a DataTable or a DataView.</summary>
        public object Value { get; set; }
    }

    /// <summary>LocalReport.DataSources.</summary>
    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        internal ReportDataSourceCollection() { }

        /// <summary>The data source of that name, or null.</summary>
        public ReportDataSource this[string name]
        {
            get { return this.FirstOrDefault(d => string.Equals(d.Name, name, System.StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
