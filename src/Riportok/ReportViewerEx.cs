using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Ber.CustomControls
{
    /// <summary>
    /// A program riportmegjelenítője: a FoRiport (önálló riport, vagy a cégadatos keret, pl. RiportKeretVallalati)
    /// és az AlRiport (a keretbe tett riport, vagy null) definícióját, adatforrásait és paramétereit tölti
    /// a LocalReport-ba, és megjeleníti. A riportokat a nyomtatás (RiportNyomtatas) innen veszi át.
    /// </summary>
    public class ReportViewerEx : ReportViewer
    {
        public ReportViewerEx()
        {
            ProcessingMode = ProcessingMode.Local;
        }

        public ReportViewerEx(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>A megjelenítendő riport, ill. a keretriport.</summary>
        [Browsable(false), DefaultValue(null)]
        public RiportAlap FoRiport { get; set; }

        /// <summary>A keretriportba tett riport; null, ha a FoRiport önálló.</summary>
        [Browsable(false), DefaultValue(null)]
        public RiportAlap AlRiport { get; set; }

        /// <summary>Összeállítja és megjeleníti a FoRiport (és AlRiport) riportot; FoRiport nélkül üres lesz.</summary>
        public void Betolt()
        {
            Reset();
            if (FoRiport == null) return;
            Cursor eredeti = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RiportBetoltes(LocalReport, FoRiport, AlRiport);
                RefreshReport();
            }
            finally
            {
                Cursor.Current = eredeti;
            }
        }

        /// <summary>Üríti a megjelenítőt: a riportok is törlődnek (FoRiport == null: még/már nincs megjelenítés).</summary>
        public void Clear()
        {
            FoRiport = null;
            AlRiport = null;
            Reset();
        }

        /// <summary>
        /// A riport(ok) a LocalReport-ba: definíció (a Ber.Riportok.&lt;DefinicioNev&gt; erőforrás neve), megjelenő név
        /// (a FileNev, ennek híján a definíció neve), a két riport adatforrásai és paraméterei.
        /// </summary>
        public static void RiportBetoltes(LocalReport localReport, RiportAlap foRiport, RiportAlap alRiport)
        {
            if (foRiport == null) throw new ArgumentNullException(nameof(foRiport));
            localReport.ReportEmbeddedResource = string.IsNullOrEmpty(foRiport.DefinicioNev) ? null : "Ber.Riportok." + foRiport.DefinicioNev;
            localReport.EnableExternalImages = true;
            RiportAlap nevado = alRiport ?? foRiport;
            if (!string.IsNullOrEmpty(nevado.FileNev)) localReport.DisplayName = nevado.FileNev;
            else if (!string.IsNullOrEmpty(nevado.DefinicioNev)) localReport.DisplayName = System.IO.Path.GetFileNameWithoutExtension(nevado.DefinicioNev);

            foreach (RiportAlap riport in new[] { foRiport, alRiport }.Where(r => r != null))
            {
                foreach (ReportDataSource forras in riport.AdatForras() ?? new List<ReportDataSource>())
                    if (forras != null) localReport.DataSources.Add(forras);
                List<ReportParameter> parameterek = Parameterek(riport);
                if (parameterek.Count > 0) localReport.SetParameters(parameterek);
            }
        }

        /// <summary>
        /// A ParameterHozzaad-dal a riportba tett paraméterek. A RiportAlap ezeket a saját mezőjében tartja;
        /// nevük nem része a hívók által használt felületnek, ezért a riport ReportParameter típusú
        /// (vagy ilyeneket tartalmazó gyűjtemény típusú) mezőiből olvassuk ki.
        /// </summary>
        public static List<ReportParameter> Parameterek(RiportAlap riport)
        {
            List<ReportParameter> eredmeny = new List<ReportParameter>();
            for (Type t = riport.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo mezo in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object ertek = mezo.GetValue(riport);
                    if (ertek is ReportParameter egy) eredmeny.Add(egy);
                    else if (ertek is IEnumerable lista && !(ertek is string))
                    {
                        foreach (object elem in lista)
                        {
                            if (elem is ReportParameter p) eredmeny.Add(p);
                            else if (elem != null && elem.GetType().IsGenericType && elem.GetType().GetGenericTypeDefinition() == typeof(KeyValuePair<,>)
                                && elem.GetType().GetProperty("Value").GetValue(elem, null) is ReportParameter kv)
                                eredmeny.Add(kv);
                        }
                    }
                }
            }
            // azonos nevűek közül az utoljára hozzáadott
            return eredmeny.GroupBy(p => p.Name ?? "").Select(g => g.Last()).ToList();
        }
    }
}
