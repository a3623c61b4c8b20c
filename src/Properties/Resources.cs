namespace Ber.Properties
{
    // A program erőforrásai (a generált Resources.Designer.cs helyett). A képek üres helyőrzők,
    // kódban készülnek (nincs .resx és nincs bináris fájl); minden lekérés új példányt ad,
    // mint a ResourceManager.GetObject, így a hívó nyugodtan eldobhatja.
    internal class Resources
    {
        internal Resources()
        {
        }

        // az átutalási megbízás nyomtatvány háttérképe (AtutalasiMegbizasControl.atutalasPictureBox, nyújtva): fehér lap
        internal static global::System.Drawing.Bitmap atutalasi_megbizas
        {
            get { return UresKep(16, 16, global::System.Drawing.Color.White); }
        }

        // betöltést jelző kép (RTFViewer.pictureBox, fehér háttéren): átlátszó
        internal static global::System.Drawing.Bitmap loader
        {
            get { return UresKep(16, 16, global::System.Drawing.Color.Transparent); }
        }

        // az RTF-nézet "Export" menüpontjának ikonja (RTFViewer.exportToolStripMenuItem): világosszürke
        internal static global::System.Drawing.Bitmap report_export
        {
            get { return UresKep(16, 16, global::System.Drawing.Color.LightGray); }
        }

        private static global::System.Drawing.Bitmap UresKep(int szelesseg, int magassag, global::System.Drawing.Color szin)
        {
            var kep = new global::System.Drawing.Bitmap(szelesseg, magassag, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var g = global::System.Drawing.Graphics.FromImage(kep))
            {
                g.Clear(szin);
            }
            return kep;
        }
    }
}
