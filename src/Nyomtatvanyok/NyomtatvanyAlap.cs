using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A bevallások (ÁNYK importállományok) közös alapja: a Letrehoz a nyomtatvanyLista nyomtatványait tölti ki
    /// (a mezőket NyomtatvanyElemDictionary-kben gyűjti, majd a NyomtatvanybaFeltolt önti a nyomtatványba),
    /// a hibákat a hibaLista, a figyelmeztetéseket a FigyelmeztetsLista gyűjti; a LemezreMent írja ki az állományt.
    /// </summary>
    public abstract partial class NyomtatvanyAlap
    {
        /// <summary>A bevallás jellege.</summary>
        public enum BevallasTipus { normal, helyesbites, onellenorzes, helyesbitesESOnellenorzes }

        public BevallasTipus Tipus;

        public nyomtatvanyok Nyomtatvanyok;

        public List<nyomtatvany> nyomtatvanyLista;

        public List<string> hibaLista = new List<string>();

        public List<string> HibaLista
        {
            get { return hibaLista; }
        }

        public List<string> FigyelmeztetsLista = new List<string>();

        /// <summary>A nyomtatvány(ok) kitöltése; a hibák száma.</summary>
        public abstract int Letrehoz();

        /// <summary>
        /// A kitöltött mezők beírása a nyomtatványba (azonos azonosítójú mező felülírva); torles: utána a mezők
        /// törlődnek, a következő lap üresen kezdődik.
        /// </summary>
        public void NyomtatvanybaFeltolt(ref nyomtatvany ny, ref NyomtatvanyElemDictionary elemek, SZEMELY szemely = null, bool torles = false)
        {
            foreach (var elem in elemek.KitoltottElemek())
            {
                string eazon = elem.Key.Value == 1 ? elem.Key.Key : elem.Key.Key + ":" + elem.Key.Value;
                mezo meglevo = ny.mezok.FirstOrDefault(m => m.eazon == eazon);
                if (meglevo == null) ny.mezok.Add(new mezo { eazon = eazon, Value = elem.Value.Value });
                else meglevo.Value = elem.Value.Value;
            }
            if (torles) elemek.Torles();
        }

        /// <summary>Dátum az ÁNYK formájában (ééééhhnn); uresHaNincs: a DateTime.MinValue üres.</summary>
        public string datumforma(DateTime datum, bool uresHaNincs = true)
        {
            return uresHaNincs && datum == DateTime.MinValue ? "" : datum.ToString("yyyyMMdd");
        }

        public string datumforma(DateTime? datum)
        {
            return datum.HasValue ? datumforma(datum.Value) : "";
        }

        /// <summary>Az állomány kiírása (UTF-8): a Nyomtatvanyok a nyomtatvanyLista nyomtatványaival.</summary>
        public void LemezreMent(string fileNev)
        {
            if (Nyomtatvanyok == null) Nyomtatvanyok = new nyomtatvanyok();
            Nyomtatvanyok.nyomtatvany = nyomtatvanyLista ?? new List<nyomtatvany>();
            using (XmlWriter iro = XmlWriter.Create(fileNev, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
            {
                new XmlSerializer(typeof(nyomtatvanyok)).Serialize(iro, Nyomtatvanyok);
            }
        }

        /// <summary>Az első lap (kezdettől), amelyen a lapSzam lap adózójának adóazonosítója még nincs kitöltve.</summary>
        public int ElsoSzabadOldal(NyomtatvanyElemDictionary elemek, string lapSzam, int kezdet)
        {
            int lap = kezdet;
            while (elemek["adoazonosito_jel_" + lapSzam, lap].KiVanToltve) lap++;
            return lap;
        }

        /// <summary>Az ezresre kerekített érték és a pontos érték ezreseinek különbsége előjellel ("" ha nincs).</summary>
        public string EzresKerekitesKulonbseg(decimal ezeres, decimal pontosErtek)
        {
            decimal kulonbseg = ezeres - Math.Round(pontosErtek / 1000, MidpointRounding.AwayFromZero);
            return kulonbseg < 0 ? kulonbseg.toStringHu(0, 0) : kulonbseg > 0 ? "+" + kulonbseg.toStringHu(0, 0) : "";
        }

        /// <summary>A NÉBIH tevékenységazonosító számjegyei.</summary>
        public string NEBIHAzonKonvertal(string azonosito)
        {
            return new string((azonosito ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>Az őstermelői (családi gazdasági) nyilvántartási szám számjegyei.</summary>
        public string OStermeloNyilvSzamKonvertal(string szam)
        {
            return new string((szam ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>A biztosítási jogviszony (alkalmazás minősége) kódja a számfejtésből, annak híján a jogviszonyból.</summary>
        public string AlkalmazasMinosegeKod(SZAMFEJT sz)
        {
            return string.IsNullOrEmpty(sz.AlkMinAzonosito) ? sz.JOGVISZONY.ALKMINAZON : sz.AlkMinAzonosito;
        }

        /// <summary>Az érték arányos része forintra kerekítve (arany: 0-1; negatív: az utolsó rész jelölése, az abszolút értéke számít), 0 arány esetén a teljes érték.</summary>
        public decimal AranytSzamol(decimal? ertek, decimal arany)
        {
            return arany != 0 ? ((ertek ?? 0) * Math.Abs(arany)).Kerekit() : (ertek ?? 0);
        }

        /// <summary>A költségelszámolási nyilatkozat kódja a nyomtatványon (a tételes nyilatkozat nélküli: 2).</summary>
        public string KoltsegelszNyilatkozatKod(string adatbazisKod, int sor)
        {
            return adatbazisKod == Allando.KoltsegelszamoloasiNyilatkozat.BizNelkul6 ? "2" : adatbazisKod;
        }
    }
}
