using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Ber.CustomControls
{
    /// <summary>
    /// A törzslisták (SzemelyGrid, JogviszonyGrid) közös része: csak olvasható, soronként kijelölő lista,
    /// amelynek sorai Tag-jükben a sor azonosítóját (int) tartják; Kivalasztas esetén elöl egy KIVALASZT
    /// jelölőoszlop; az aktuális sor és a görgetés elmentése, visszatöltése (pl. egy szerkesztő ablak után).
    /// </summary>
    public abstract class TorzsGrid : GridViewControl
    {
        public const string KivalasztOszlop = "KIVALASZT";

        private int? mentettAzon;
        private int mentettSor, mentettOszlop, mentettElsoSor;

        protected TorzsGrid()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
        }

        /// <summary>Elöl egy jelölőoszlop (KIVALASZT) a sorok kiválasztására; a többi oszlop csak olvasható.</summary>
        [DefaultValue(false)]
        public bool Kivalasztas { get; set; }

        /// <summary>Csak az ilyen számfejtési típusú (foglalkoztatási jellegű) jogviszonyok; null: mind.</summary>
        [DefaultValue(null)]
        public Szamfejtes.Tipus? Tipus { get; set; }

        /// <summary>Igaz, ha a jogviszony jellege a Tipus-nak megfelel (vagy nincs Tipus).</summary>
        protected bool TipusbaTartozik(JOGVISZONY j)
        {
            return Tipus == null || Szamfejtes.TipusJellegbol(j.FoglalkozasJellege) == Tipus.Value;
        }

        /// <summary>Az oszlopok (név, fejléc) sorrendben, a KIVALASZT oszlop nélkül.</summary>
        protected abstract IEnumerable<KeyValuePair<string, string>> Oszlopok();

        /// <summary>A sorok betöltése: azonosító és az Oszlopok() szerinti értékek (a fölös értékek elmaradnak).</summary>
        protected void SorokBetoltese(IEnumerable<KeyValuePair<int, object[]>> sorok)
        {
            Rows.Clear();
            Columns.Clear();
            if (Kivalasztas)
            {
                Columns.Add(new DataGridViewCheckBoxColumn { Name = KivalasztOszlop, HeaderText = "", FillWeight = 15, ReadOnly = false });
            }
            int oszlopSzam = 0;
            foreach (KeyValuePair<string, string> oszlop in Oszlopok())
            {
                oszlopSzam++;
                Columns.Add(new DataGridViewTextBoxColumn { Name = oszlop.Key, HeaderText = oszlop.Value, ReadOnly = true, SortMode = DataGridViewColumnSortMode.Automatic });
            }
            foreach (KeyValuePair<int, object[]> sor in sorok)
            {
                object[] ertekek = sor.Value.Take(oszlopSzam).ToArray();
                // a Tag a sor felvétele előtt: a felvételkor jelzett RowEnter már az azonosítót látja
                DataGridViewRow uj = new DataGridViewRow { Tag = sor.Key };
                uj.CreateCells(this, Kivalasztas ? new object[] { false }.Concat(ertekek).ToArray() : ertekek);
                Rows.Add(uj);
            }
        }

        protected static string Datum(DateTime? datum)
        {
            return datum.HasValue ? datum.Value.ToString("yyyy.MM.dd") : "";
        }

        /// <summary>Az aktuális sor azonosítója; nincs aktuális sor: null.</summary>
        protected int? AktualisAzon()
        {
            return CurrentRow == null ? null : CurrentRow.Tag as int?;
        }

        /// <summary>Az r. sor azonosítója.</summary>
        protected int? SorAzon(int r)
        {
            return r < 0 || r >= Rows.Count ? null : Rows[r].Tag as int?;
        }

        /// <summary>A KIVALASZT oszlopban bejelölt sorok azonosítói (Kivalasztas nélkül üres).</summary>
        protected List<int> KivalasztottAzonok()
        {
            if (!Columns.Contains(KivalasztOszlop)) return new List<int>();
            EndEdit();
            return Rows.Cast<DataGridViewRow>()
                .Where(sor => sor.Tag is int && Bejelolt(sor.Cells[KivalasztOszlop].Value))
                .Select(sor => (int)sor.Tag).ToList();
        }

        private static bool Bejelolt(object ertek)
        {
            if (ertek == null || ertek == DBNull.Value) return false;
            if (ertek is bool) return (bool)ertek;
            try { return Convert.ToBoolean(ertek); } catch (FormatException) { return false; }
        }

        /// <summary>Megjegyzi az aktuális sort, oszlopot és a görgetést.</summary>
        public void AllapotElmentese()
        {
            mentettAzon = AktualisAzon();
            mentettSor = CurrentCell != null ? CurrentCell.RowIndex : 0;
            mentettOszlop = CurrentCell != null ? CurrentCell.ColumnIndex : 0;
            mentettElsoSor = Math.Max(0, FirstDisplayedScrollingRowIndex);
        }

        /// <summary>
        /// Visszaállítja a megjegyzett sort (azonosító szerint; ha már nincs, a helyén lévőt) és a görgetést;
        /// fokusz: a táblázat kapja a fókuszt.
        /// </summary>
        public void AllapotVisszatoltese(bool fokusz)
        {
            if (Rows.Count > 0 && Columns.Count > 0)
            {
                DataGridViewRow sor = mentettAzon.HasValue ? FindRowTag(mentettAzon.Value) : null;
                int index = sor != null ? sor.Index : Math.Min(mentettSor, Rows.Count - 1);
                int oszlop = Math.Min(mentettOszlop, Columns.Count - 1);
                while (oszlop > 0 && !Columns[oszlop].Visible) oszlop--;
                try
                {
                    FirstDisplayedScrollingRowIndex = Math.Min(mentettElsoSor, Rows.Count - 1);
                }
                catch (InvalidOperationException)
                {
                    // még nincs megjelenítve: nincs mit görgetni
                }
                CurrentCell = Rows[index].Cells[oszlop];
            }
            if (fokusz && CanFocus) Focus();
        }
    }
}
