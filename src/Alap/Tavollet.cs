namespace Ber
{
    /// <summary>
    /// Távollét-fajták a TAVOK azonosítóival.
    /// </summary>
    public class Tavollet
    {
        public enum Tipus { EvesRendes = Allando.SzabadsagAzon }
    }
}
