namespace Ber
{
    /// <summary>Az átvételi hibalista (AtvetelHibaLista.rdlc, "DataSet") egy sora.</summary>
    public class HibaLista
    {
        public string Cim { get; set; }
        public string Nev { get; set; }
        public string Adoazon { get; set; }
        public string Uzenet { get; set; }
    }
}
