using System;
using System.Windows.Forms;

namespace Ber
{
    static class Program
    {
        // a fő ablak: menü, InfoSav (állapotsor) és progressBar
        public static FoForm foForm;

        // tesztüzem: semmilyen indítás, beállítás vagy argumentum nem kapcsolja be
        public static bool TestMod { get { return false; } }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // első indításkor létrehozza az adatbázist a példacéggel
            Adatbazis.DB.AdatbazisMegnyitasa();
            // egyszeri adatbázis-átalakítások, majd az aktuális cégé
            SpecialisUzenetek.CegfuggetlenUzenetek();
            SpecialisUzenetek.Uzenetek();
            foForm = new FoForm();
            Application.Run(foForm);
        }
    }
}
