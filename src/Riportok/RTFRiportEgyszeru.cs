using System.Linq;

namespace Ber
{
    /// <summary>
    /// Egy jogviszonyra szóló RTF-dokumentum csak a beépített mezőkkel (munkaszerződés, tájékoztató, egyedi listák):
    /// a mezőket az RTFViewer tölti a vállalatból, a személyből és a jogviszonyból; a hívó a Betolt előtt
    /// MezoHozzaad-dal további mezőket adhat (pl. TajekoztatoForm).
    /// </summary>
    public class RTFRiportEgyszeru : RTFRiportAlap
    {
        public int JogAzon { get; private set; }

        public RTFRiportEgyszeru(string fileNev, int jogAzon)
        {
            RiportFileNev = fileNev;
            JogAzon = jogAzon;
        }

        public override void Letrehoz()
        {
            vallalat = Adatbazis.DB.vallalat;
            jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => j.JOGAZON == JogAzon);
            szemely = jogviszony?.SZEMELY;
        }
    }
}
