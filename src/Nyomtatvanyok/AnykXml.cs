using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ber
{
    // Az ÁNYK importállományának (nyomtatvanyok) osztályai: egy állományban több nyomtatvány, mindegyikben
    // a nyomtatvány adatai (azonosító, verzió, adózó, munkavállaló, időszak, megjegyzés) és a mezők (eazon, érték).

    [XmlRoot("nyomtatvanyok", Namespace = nyomtatvanyok.Nevter)]
    public class nyomtatvanyok
    {
        public const string Nevter = "http://www.apeh.hu/abev/nyomtatvanyok/2005/01";

        [XmlElement("nyomtatvany")]
        public List<nyomtatvany> nyomtatvany = new List<nyomtatvany>();
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class nyomtatvany
    {
        public nyomtatvanyinformacio nyomtatvanyinformacio;

        [XmlArray("mezok"), XmlArrayItem("mezo")]
        public List<mezo> mezok = new List<mezo>();
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class nyomtatvanyinformacio
    {
        public string nyomtatvanyazonosito;
        public string nyomtatvanyverzio;
        public adozo adozo;

        /// <summary>A bevallás munkavállalója (a személyes lapokon).</summary>
        [XmlElement("munkavallalo", typeof(munkavallalo))]
        public object Item;

        public idoszak idoszak;
        public string megjegyzes;
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class adozo
    {
        public string nev;
        public string adoszam;
        public string adoazonosito;
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class munkavallalo
    {
        public string nev;
        public string adoazonosito;
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class idoszak
    {
        public string tol;
        public string ig;
    }

    [XmlType(Namespace = nyomtatvanyok.Nevter)]
    public class mezo
    {
        /// <summary>A mező azonosítója: a mező neve, a második laptól "név:lap".</summary>
        [XmlAttribute]
        public string eazon;

        [XmlText]
        public string Value;
    }
}
