// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which does not run under Mono;
// this replacement stores into SQLite. Model metadata (entity CLR types, CSDL relationships) and value helpers.
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Data.Objects
{
    internal sealed class Prop
    {
        public string Name;
        public Type Type;
        public bool IsKey, IsNullable;  // from EdmScalarPropertyAttribute
        public bool CanBeNull;      // CLR type accepts null
        public Func<object, object> Get;
        public Action<object, object> Set;

        public Prop(PropertyInfo pi, EdmScalarPropertyAttribute a)
        {
            Name = pi.Name; Type = pi.PropertyType; IsKey = a.EntityKeyProperty; IsNullable = a.IsNullable;
            CanBeNull = !Type.IsValueType || Nullable.GetUnderlyingType(Type) != null;
            var o = Expression.Parameter(typeof(object)); var v = Expression.Parameter(typeof(object));
            var p = Expression.Property(Expression.Convert(o, pi.DeclaringType), pi);
            Get = Expression.Lambda<Func<object, object>>(Expression.Convert(p, typeof(object)), o).Compile();
            Set = Expression.Lambda<Action<object, object>>(Expression.Assign(p, Expression.Convert(v, Type)), o, v).Compile();
        }
    }

    internal sealed class EntityMeta
    {
        public Type Type;
        public string Table;
        public Prop[] Props, Keys;
        public bool AutoKey;        // single integer key: INTEGER PRIMARY KEY AUTOINCREMENT
        public bool Identity;       // key declared StoreGeneratedPattern="Identity" in the CSDL: the store always generates it (a value set on a new object is ignored)
        public int Rank = -1;       // dependency depth: principals before dependents
        public readonly List<Assoc> AsPrincipal = new List<Assoc>(), AsDependent = new List<Assoc>();
        public int Index(Prop p) => Array.IndexOf(Props, p);
    }

    internal sealed class Assoc
    {
        public string Name, PrincipalRole, DependentRole;
        public EntityMeta Principal, Dependent;
        public Prop[] PKeys, FKeys; // in the order of Principal.Keys
        public bool Cascade;        // <OnDelete Action="Cascade" /> on the principal end: deleting the principal deletes its dependents
    }

    internal sealed class Model
    {
        public string Namespace;
        public readonly Dictionary<Type, EntityMeta> ByType = new Dictionary<Type, EntityMeta>();
        public readonly Dictionary<string, EntityMeta> ByName = new Dictionary<string, EntityMeta>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Assoc> Assocs = new Dictionary<string, Assoc>(StringComparer.OrdinalIgnoreCase);

        static readonly Dictionary<string, Model> cache = new Dictionary<string, Model>();

        public EntityMeta Meta(Type t)
        {
            if (ByType.TryGetValue(t, out var m)) return m;
            throw new InvalidOperationException("The type '" + t.FullName + "' is not an entity type of the model '" + Namespace + "'.");
        }

        public Assoc Assoc(string relationshipName)
        {
            string n = relationshipName.Substring(relationshipName.LastIndexOf('.') + 1);
            if (Assocs.TryGetValue(n, out var a)) return a;
            throw new InvalidOperationException("The relationship '" + relationshipName + "' is not declared in the model's CSDL resource.");
        }

        /// <summary>Model of the given assembly for the metadata part "res://*/X.csdl|...".</summary>
        public static Model Get(Assembly asm, string metadata)
        {
            // Only the .csdl part of the metadata is used; the .ssdl and .msl parts, through which
            // Entity Framework maps to store tables, are ignored.
            string csdl = (metadata ?? "").Split('|').Select(s => s.Trim()).FirstOrDefault(s => s.EndsWith(".csdl", StringComparison.OrdinalIgnoreCase)) ?? "";
            csdl = csdl.Substring(csdl.LastIndexOf('/') + 1);
            lock (cache)
            {
                string id = asm.FullName + "|" + csdl;
                if (!cache.TryGetValue(id, out var model)) cache[id] = model = Load(asm, csdl);
                return model;
            }
        }

        static Model Load(Assembly asm, string csdl)
        {
            var model = new Model();
            XElement root = null;
            string res = csdl.Length == 0 ? null : asm.GetManifestResourceNames()
                .FirstOrDefault(r => r.Equals(csdl, StringComparison.OrdinalIgnoreCase) || r.EndsWith("." + csdl, StringComparison.OrdinalIgnoreCase));
            if (res != null)
                using (Stream s = asm.GetManifestResourceStream(res)) root = XDocument.Load(s).Root;
            model.Namespace = (string)root?.Attribute("Namespace") ?? Path.GetFileNameWithoutExtension(csdl);

            Type[] types;
            try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (Type t in types)
            {
                var ea = t.GetCustomAttribute<EdmEntityTypeAttribute>(false);
                if (ea == null || ea.NamespaceName != model.Namespace) continue;
                var props = new List<Prop>();
                foreach (PropertyInfo pi in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    var sa = pi.GetCustomAttribute<EdmScalarPropertyAttribute>(true);
                    if (sa != null) props.Add(new Prop(pi, sa));
                }
                // The table takes the entity type's own name, with no mapping to a differently
                // named store table as Entity Framework's mapping allows.
                var m = new EntityMeta { Type = t, Table = ea.Name ?? t.Name, Props = props.ToArray() };
                m.Keys = props.Where(p => p.IsKey).ToArray();
                m.AutoKey = m.Keys.Length == 1 && IsInteger(m.Keys[0].Type);
                model.ByType[t] = m;
                model.ByName[m.Table] = m;
            }
            if (root == null) return model;

            foreach (XElement et in root.Elements().Where(e => e.Name.LocalName == "EntityType"))
                if (model.ByName.TryGetValue((string)et.Attribute("Name") ?? "", out var im) && im.AutoKey)
                    im.Identity = et.Elements().Any(p => (string)p.Attribute("Name") == im.Keys[0].Name && (string)p.Attribute("StoreGeneratedPattern") == "Identity");

            foreach (XElement a in root.Descendants().Where(e => e.Name.LocalName == "Association"))
            {
                XElement rc = a.Elements().FirstOrDefault(e => e.Name.LocalName == "ReferentialConstraint");
                // Associations without a referential constraint, which Entity Framework supports
                // as independent associations, are left out of the model.
                if (rc == null) continue;
                XElement pr = rc.Elements().FirstOrDefault(e => e.Name.LocalName == "Principal");
                XElement dr = rc.Elements().FirstOrDefault(e => e.Name.LocalName == "Dependent");
                var ends = a.Elements().Where(e => e.Name.LocalName == "End").ToDictionary(e => (string)e.Attribute("Role"), e => (string)e.Attribute("Type"));
                if (pr == null || dr == null || !ends.TryGetValue((string)pr.Attribute("Role"), out var pt) || !ends.TryGetValue((string)dr.Attribute("Role"), out var dt)) continue;
                if (!model.ByName.TryGetValue(pt.Substring(pt.LastIndexOf('.') + 1), out var pm) ||
                    !model.ByName.TryGetValue(dt.Substring(dt.LastIndexOf('.') + 1), out var dm)) continue;
                var pn = pr.Elements().Select(e => (string)e.Attribute("Name")).ToList();
                var dn = dr.Elements().Select(e => (string)e.Attribute("Name")).ToList();
                var pk = pn.Select(n => pm.Props.FirstOrDefault(p => p.Name == n)).ToList();
                var fk = dn.Select(n => dm.Props.FirstOrDefault(p => p.Name == n)).ToList();
                if (pk.Count == 0 || pk.Count != fk.Count || pk.Contains(null) || fk.Contains(null)) continue;
                var order = Enumerable.Range(0, pk.Count).OrderBy(i => Array.IndexOf(pm.Keys, pk[i])).ToList();
                model.Assocs[(string)a.Attribute("Name")] = new Assoc
                {
                    Name = (string)a.Attribute("Name"), PrincipalRole = (string)pr.Attribute("Role"), DependentRole = (string)dr.Attribute("Role"),
                    Principal = pm, Dependent = dm, PKeys = order.Select(i => pk[i]).ToArray(), FKeys = order.Select(i => fk[i]).ToArray(),
                    Cascade = a.Elements().Any(e => e.Name.LocalName == "End" && (string)e.Attribute("Role") == (string)pr.Attribute("Role")
                        && e.Elements().Any(o => o.Name.LocalName == "OnDelete" && (string)o.Attribute("Action") == "Cascade"))
                };
            }
            foreach (Assoc a in model.Assocs.Values) { a.Principal.AsPrincipal.Add(a); a.Dependent.AsDependent.Add(a); }
            foreach (EntityMeta m in model.ByType.Values) model.RankOf(m);
            return model;
        }

        int RankOf(EntityMeta m)
        {
            if (m.Rank >= 0) return m.Rank;
            m.Rank = 0;
            int r = 0;
            foreach (Assoc a in m.AsDependent)
                if (a.Principal != m) r = Math.Max(r, RankOf(a.Principal) + 1);
            return m.Rank = r;
        }

        public static bool IsInteger(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte);
        }
    }

    /// <summary>Key values, value conversion between CLR and SQLite, SQL Server → SQLite text translation.</summary>
    internal static class Store
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Comparable key of the given properties (integers as long; composite keys as text); null if any part is null.</summary>
        public static object KeyOf(Prop[] props, object entity) => KeyOf(props, p => p.Get(entity));

        public static object KeyOf(Prop[] props, Func<Prop, object> get)
        {
            if (props.Length == 1) return Norm(get(props[0]));
            var sb = new StringBuilder();
            foreach (Prop p in props)
            {
                object v = Norm(get(p));
                if (v == null) return null;
                sb.Append(v is string ? "s" : "v").Append(Convert.ToString(v, Inv)).Append('\u0001');
            }
            return sb.ToString();
        }

        public static object Norm(object v)
        {
            if (v is int || v is short || v is byte || v is sbyte || v is ushort || v is uint) return Convert.ToInt64(v);
            return v;
        }

        public static void Copy(Prop[] from, object src, Prop[] to, object dst)
        {
            for (int i = 0; i < from.Length; i++)
            {
                object v = FromDb(from[i].Get(src), to[i].Type);
                if (!Equals(to[i].Get(dst), v)) to[i].Set(dst, v);
            }
        }

        public static bool SameValue(object a, object b)
        {
            if (a is byte[] x && b is byte[] y) return x.SequenceEqual(y);
            return Equals(a, b);
        }

        public static object ToDb(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DateTime d: return d.ToString(DateFormat, Inv);
                case decimal m: return (double)m;
                case bool b: return b ? 1L : 0L;
                case Guid g: return g.ToString();
                case char c: return c.ToString();
                case Enum e: return Convert.ToInt64(e, Inv);
                default: return v;
            }
        }

        public static object FromDb(object v, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (v == null || v is DBNull)
                return t.IsValueType && u == t ? Activator.CreateInstance(t) : null;
            if (u.IsInstanceOfType(v)) return v;
            if (u == typeof(string)) return v is byte[] bs ? Encoding.UTF8.GetString(bs) : Convert.ToString(v, Inv);
            if (u == typeof(byte[])) return v is string s0 ? Encoding.UTF8.GetBytes(s0) : v;
            if (u == typeof(DateTime)) return v is string s1 ? DateTime.Parse(s1, Inv, DateTimeStyles.None) : Convert.ToDateTime(v, Inv);
            if (u == typeof(bool))
                return v is string s2 ? (s2 == "1" || s2.Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToDouble(v, Inv) != 0;
            if (u == typeof(decimal))
                return v is string s3 ? decimal.Parse(s3, NumberStyles.Float, Inv) : Convert.ToDecimal(v, Inv);
            if (u == typeof(Guid)) return v is byte[] b4 ? new Guid(b4) : new Guid(Convert.ToString(v, Inv));
            if (u.IsEnum) return Enum.ToObject(u, Convert.ToInt64(v, Inv));
            return Convert.ChangeType(v, u, Inv);
        }

        public static string SqlType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(decimal)) return "NUMERIC";
            if (t == typeof(double) || t == typeof(float)) return "REAL";
            if (t == typeof(byte[])) return "BLOB";
            if (t.IsEnum || t == typeof(bool) || t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(byte)
                || t == typeof(sbyte) || t == typeof(ushort) || t == typeof(uint)) return "INTEGER";
            return "TEXT";
        }

        static readonly Regex identity = new Regex(
            @"^\s*ALTER\s+TABLE\s+\[?(\w+)\]?\s+ALTER\s+COLUMN\s+\[?\w+\]?\s+IDENTITY\s*\(\s*(\d+)\s*,\s*\d+\s*\)\s*;?\s*$",
            RegexOptions.IgnoreCase);

        /// <summary>SQL Server (Compact) text → SQLite: N'..' literals, {n} placeholders → @pn, ALTER COLUMN .. IDENTITY (n, 1).</summary>
        public static string Translate(string sql, Model model)
        {
            Match m = identity.Match(sql);
            if (m.Success)
            {
                string table = model.ByName.TryGetValue(m.Groups[1].Value, out var em) ? em.Table : m.Groups[1].Value;
                long next = long.Parse(m.Groups[2].Value, Inv);
                table = table.Replace("'", "''");
                return "DELETE FROM sqlite_sequence WHERE name = '" + table + "' COLLATE NOCASE; " +
                       "INSERT INTO sqlite_sequence (name, seq) VALUES ('" + table + "', " + (next - 1).ToString(Inv) + ")";
            }
            var sb = new StringBuilder(sql.Length);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '[')
                {
                    int end = sql.IndexOf(c == '[' ? ']' : '\'', i + 1);
                    if (end < 0) end = sql.Length - 1;
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')))
                    continue;
                if (c == '{')
                {
                    int end = sql.IndexOf('}', i + 1);
                    if (end > i + 1 && sql.Substring(i + 1, end - i - 1).All(char.IsDigit))
                    {
                        sb.Append("@p").Append(sql, i + 1, end - i - 1);
                        i = end;
                        continue;
                    }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
