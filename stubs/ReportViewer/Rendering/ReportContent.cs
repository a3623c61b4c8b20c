// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// what every output of the stand-in shows — the report's title, its parameters and one table per data
// source (columns = the rows' public properties and fields of simple type, or the DataTable's columns).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal sealed class ReportCell
    {
        public ReportCell(object value)
        {
            Value = value is DBNull ? null : value;
            Text = ReportContent.Format(Value);
            Numeric = ReportContent.IsNumber(Value);
        }

        public ReportCell(string text)
        {
            Value = text;
            Text = text ?? "";
        }

        public object Value { get; }
        public string Text { get; }
        public bool Numeric { get; }
    }

    internal sealed class ReportTable
    {
        public string Name;
        public List<string> Columns = new List<string>();
        public List<ReportCell[]> Rows = new List<ReportCell[]>();
    }

    internal sealed class ReportContent
    {
        /// <summary>A data source of one row with more columns than this is shown as name/value pairs.</summary>
        private const int TransposeAbove = 4;

        internal static readonly CultureInfo Hu = CultureInfo.GetCultureInfo("hu-HU");

        public string Title;
        public List<KeyValuePair<string, string>> Parameters = new List<KeyValuePair<string, string>>();
        public List<ReportTable> Tables = new List<ReportTable>();

        /// <summary>
        /// Only the report's display name, parameters and data sources are read here, so the report
        /// definition's layout, expressions and groupings play no part in any output of this stub.
        /// ReportViewer's LocalReport instead renders the RDLC definition and binds each data
        /// source to the data set that the definition names.
        /// </summary>
        public static ReportContent From(LocalReport report)
        {
            ReportContent c = new ReportContent { Title = report.DisplayName };
            if (string.IsNullOrWhiteSpace(c.Title)) c.Title = "Riport";
            foreach (ReportParameter p in report.Parameters)
                c.Parameters.Add(new KeyValuePair<string, string>(p.Name, string.Join(", ", p.Values.Cast<string>())));
            foreach (ReportDataSource d in report.DataSources)
                c.Tables.Add(Table(d.Name, d.Value));
            return c;
        }

        private static ReportTable Table(string name, object value)
        {
            ReportTable t = new ReportTable { Name = string.IsNullOrEmpty(name) ? "Adatok" : name };
            if (value is DataSet set) value = set.Tables.Count > 0 ? set.Tables[0] : null;
            if (value is DataTable table)
            {
                foreach (DataColumn col in table.Columns) t.Columns.Add(col.ColumnName);
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    t.Rows.Add(table.Columns.Cast<DataColumn>().Select(col => new ReportCell(row[col])).ToArray());
                }
                return Transposed(t);
            }
            if (value is DataView view)
            {
                foreach (DataColumn col in view.Table.Columns) t.Columns.Add(col.ColumnName);
                foreach (DataRowView row in view)
                    t.Rows.Add(view.Table.Columns.Cast<DataColumn>().Select(col => new ReportCell(row[col.ColumnName])).ToArray());
                return Transposed(t);
            }
            List<object> items = new List<object>();
            if (value is IEnumerable list && !(value is string))
            {
                foreach (object item in list) items.Add(item);
            }
            else if (value != null) items.Add(value);

            // Columns: the members of the rows' types, in the order first met.
            Dictionary<Type, List<KeyValuePair<string, Func<object, object>>>> members = new Dictionary<Type, List<KeyValuePair<string, Func<object, object>>>>();
            foreach (object item in items.Where(i => i != null))
            {
                if (members.ContainsKey(item.GetType())) continue;
                List<KeyValuePair<string, Func<object, object>>> m = Members(item);
                members[item.GetType()] = m;
                foreach (KeyValuePair<string, Func<object, object>> kv in m)
                    if (!t.Columns.Contains(kv.Key)) t.Columns.Add(kv.Key);
            }
            foreach (object item in items)
            {
                ReportCell[] cells = new ReportCell[t.Columns.Count];
                List<KeyValuePair<string, Func<object, object>>> m = item == null ? null : members[item.GetType()];
                for (int i = 0; i < cells.Length; i++)
                {
                    object v = null;
                    if (m != null)
                    {
                        Func<object, object> get = m.FirstOrDefault(kv => kv.Key == t.Columns[i]).Value;
                        if (get != null)
                        {
                            try { v = get(item); }
                            catch (Exception ex) { v = "#" + (ex.InnerException ?? ex).Message; }
                        }
                    }
                    cells[i] = new ReportCell(v);
                }
                t.Rows.Add(cells);
            }
            return Transposed(t);
        }

        private static List<KeyValuePair<string, Func<object, object>>> Members(object item)
        {
            Type type = item.GetType();
            List<KeyValuePair<string, Func<object, object>>> m = new List<KeyValuePair<string, Func<object, object>>>();
            if (item is DataRow)
            {
                foreach (DataColumn col in ((DataRow)item).Table.Columns)
                {
                    DataColumn c = col;
                    m.Add(new KeyValuePair<string, Func<object, object>>(c.ColumnName, o => ((DataRow)o).Table.Columns.Contains(c.ColumnName) ? ((DataRow)o)[c.ColumnName] : null));
                }
                return m;
            }
            if (IsSimple(type))
            {
                m.Add(new KeyValuePair<string, Func<object, object>>("Érték", o => o));
                return m;
            }
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0 || !IsSimple(p.PropertyType)) continue;
                if (m.Any(kv => kv.Key == p.Name)) continue;
                PropertyInfo prop = p;
                m.Add(new KeyValuePair<string, Func<object, object>>(p.Name, o => prop.GetValue(o, null)));
            }
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!IsSimple(f.FieldType) || m.Any(kv => kv.Key == f.Name)) continue;
                FieldInfo field = f;
                m.Add(new KeyValuePair<string, Func<object, object>>(f.Name, o => field.GetValue(o)));
            }
            return m;
        }

        private static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(DateTimeOffset) || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(object);
        }

        /// <summary>One row of many columns reads better as name/value pairs.</summary>
        private static ReportTable Transposed(ReportTable t)
        {
            // A data source of one row with more than four columns is turned into a two-column
            // name/value table. ReportViewer has no such step, because there the table shape comes
            // only from the report definition.
            if (t.Rows.Count != 1 || t.Columns.Count <= TransposeAbove) return t;
            ReportTable r = new ReportTable { Name = t.Name };
            r.Columns.Add("Mező");
            r.Columns.Add("Érték");
            for (int i = 0; i < t.Columns.Count; i++)
                r.Rows.Add(new[] { new ReportCell(t.Columns[i]), t.Rows[0][i] });
            return r;
        }

        internal static bool IsNumber(object v)
        {
            return v is decimal || v is double || v is float || v is int || v is long || v is short
                || v is byte || v is sbyte || v is uint || v is ulong || v is ushort;
        }

        internal static bool IsInteger(object v)
        {
            return v is int || v is long || v is short || v is byte || v is sbyte || v is uint || v is ulong || v is ushort;
        }

        /// <summary>Hungarian display form: amounts with thousands grouping, dates as 2022.01.31.</summary>
        internal static string Format(object v)
        {
            // Display text always uses fixed hu-HU forms, such as Igen/Nem for booleans and dotted
            // dates. ReportViewer instead formats each text box by the Language and Format
            // settings in the report definition.
            switch (v)
            {
                case null: return "";
                case string s: return s;
                case bool b: return b ? "Igen" : "Nem";
                case DateTime d: return d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy.MM.dd.", Hu) : d.ToString("yyyy.MM.dd. HH:mm", Hu);
                case DateTimeOffset o: return o.ToString("yyyy.MM.dd. HH:mm", Hu);
                case decimal m: return m.ToString("#,##0.##", Hu);
                case double x: return x.ToString("#,##0.##", Hu);
                case float f: return f.ToString("#,##0.##", Hu);
                case IFormattable fm: return fm.ToString(null, Hu);
                default: return Convert.ToString(v, Hu);
            }
        }
    }
}
