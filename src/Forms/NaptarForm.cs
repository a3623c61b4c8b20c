namespace Ber
{
    public partial class NaptarForm
    {
        /// <summary>
        /// A céges naptár hónapja napi egy betűvel (M munkanap, S szabadnap, P pihenőnap, U ünnepnap), 31 napra '0'-val kiegészítve.
        /// </summary>
        public static string NaptarStringbe(NAPTAR naptar)
        {
            return (naptar.NAPOK ?? "").PadRight(31, '0');
        }
    }
}
