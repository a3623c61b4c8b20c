using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A bevallások alapjának a 08-as bevallás (08M ismétlődő lapjai) által használt részei: a számfejtés
    /// időszakának felosztása (munkaidő-változás, felmentési idő) lapokra, arányszámmal.
    /// Az arány a rész napjainak és a számfejtési időszak napjainak hányadosa; több rész esetén az utolsó
    /// rész aránya negatív (ezzel jelöli az utolsót, értéke az abszolút értéke), egyetlen résznél 1.
    /// </summary>
    public abstract partial class NyomtatvanyAlap
    {
        /// <summary>A számfejtési időszak részei a heti munkaidő (Ertek) és a teljes/rész munkaidő (Kod) változásai szerint.</summary>
        internal List<Segedeszkoz.OsszefuzottHistory> Osszefuz08Munkaido(SZAMFEJT sz)
        {
            return Aranyositva(Segedeszkoz.OsszefuzMunkaido(sz.JOGVISZONY, sz.SzamfejtesKezdet, sz.SzamfejtesVeg), sz);
        }

        /// <summary>
        /// Van-e a számfejtési időszakban felmentési idő (az utolsó munkanap után a kilépésig); ha van, a lista az
        /// időszak munkavégzéssel töltött és felmentési részei, munkaidő-változás szerint is bontva.
        /// </summary>
        internal bool Osszefuz08FelmentesiIdo(SZAMFEJT sz, out List<Segedeszkoz.OsszefuzottHistory> lista)
        {
            lista = null;
            if (!sz.UtolsoMunkanap.HasValue || !sz.Kilepes.HasValue || sz.UtolsoMunkanap.Value >= sz.Kilepes.Value)
                return false;

            DateTime felmentesKezdet = Segedeszkoz.Kesobbi(sz.UtolsoMunkanap.Value.AddDays(1), sz.SzamfejtesKezdet);
            DateTime felmentesVeg = Segedeszkoz.Korabbi(sz.Kilepes.Value, sz.SzamfejtesVeg);
            if (felmentesKezdet > felmentesVeg)
                return false;

            lista = new List<Segedeszkoz.OsszefuzottHistory>();
            if (sz.SzamfejtesKezdet < felmentesKezdet)
                lista.AddRange(Segedeszkoz.OsszefuzMunkaido(sz.JOGVISZONY, sz.SzamfejtesKezdet, felmentesKezdet.AddDays(-1)));
            lista.AddRange(Segedeszkoz.OsszefuzMunkaido(sz.JOGVISZONY, felmentesKezdet, felmentesVeg));
            Aranyositva(lista, sz);
            return true;
        }

        /// <summary>A jogviszony kezdete a lapok fejlécében: ééhhnn.</summary>
        public string JogviszonyTolRovidFejelc(SZAMFEJT sz)
        {
            return datumforma(sz.Belepes, false).Right(6);
        }

        /// <summary>
        /// Arányos szolgálati idő számítás: a rész (kezdet-veg) járulékalapja nem éri el a minimálbér napokkal arányos részét.
        /// </summary>
        public bool VanAranyosSzolgalatiIdoSzamitas(SZAMFEJT sz, DateTime kezdet, DateTime veg, decimal arany)
        {
            decimal alap = AranytSzamol(sz.RegiTbjSzerint ? sz.NyugdijJarulekAlap : sz.TbJarulekAlap, arany);
            decimal napok = (veg.Date - kezdet.Date).Days + 1;
            return alap < Allando.MinimalBer(sz.IDOSZAK) * napok / DateTime.DaysInMonth(kezdet.Year, kezdet.Month);
        }

        public string datumforma(DateTime? datum, bool uresHaNincs)
        {
            return datum.HasValue ? datumforma(datum.Value, uresHaNincs) : "";
        }

        private static List<Segedeszkoz.OsszefuzottHistory> Aranyositva(List<Segedeszkoz.OsszefuzottHistory> lista, SZAMFEJT sz)
        {
            decimal osszesNap = (sz.SzamfejtesVeg.Date - sz.SzamfejtesKezdet.Date).Days + 1;
            for (int i = 0; i < lista.Count; i++)
            {
                Segedeszkoz.OsszefuzottHistory resz = lista[i];
                if (lista.Count == 1)
                    resz.Arany = 1;
                else
                {
                    resz.Arany = ((resz.Veg.Date - resz.Kezdet.Date).Days + 1) / osszesNap;
                    if (i == lista.Count - 1) resz.Arany = -resz.Arany;
                }
                lista[i] = resz;
            }
            return lista;
        }
    }
}
