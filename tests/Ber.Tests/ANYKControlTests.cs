/*
 * Runs the ANYK check of the control on three XML files written to a fresh temp folder: a valid
 * form, one whose second field lacks its eazon attribute, and one that is not well-formed. The
 * control sits on a shown form. Each check is started with its button, and the result is read back
 * from its rich text box. A timer closes any modal dialog the control opens, so the clicks never
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ber;
using Ber.CustomControls;
using Xunit;

namespace Ber.Tests
{
    public class ANYKControlTests
    {
        private const string JoXml =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<nyomtatvanyok xmlns=\"http://www.apeh.hu/abev/nyomtatvanyok/2005/01\">\n" +
            "  <nyomtatvany>\n" +
            "    <nyomtatvanyinformacio><nyomtatvanyazonosito>2201</nyomtatvanyazonosito><nyomtatvanyverzio>1.0</nyomtatvanyverzio></nyomtatvanyinformacio>\n" +
            "    <mezok><mezo eazon=\"0A0001C001A\">12345678</mezo><mezo eazon=\"0A0001C002A\">Példa Kft.</mezo></mezok>\n" +
            "  </nyomtatvany>\n" +
            "</nyomtatvanyok>\n";

        // az ÁNYK-helyettesítő (stubs/ANYK) ellenőrzi a fájlt az Ellenőrzés gombra, az eredményét a vezérlő kiírja
        [Fact]
        public void EllenorzesAzANYKHelyettesitovel()
        {
            // The replacement checker is expected in an ANYK folder next to the test binaries, and
            // the stored path ends with a directory separator.
            Globalis.ANYKHelye = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ANYK") + Path.DirectorySeparatorChar;
            string mappa = Path.Combine(Path.GetTempPath(), "BerTeszt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mappa);
            File.WriteAllText(Path.Combine(mappa, "jo.xml"), JoXml);
            // Removing only the attribute text from the second mezo keeps its value, which the
            // expected message quotes.
            File.WriteAllText(Path.Combine(mappa, "eazonnelkul.xml"), JoXml.Replace(" eazon=\"0A0001C002A\"", ""));
            // Dropping the closing mezok tag leaves the tags mismatched, so the file is not
            // well-formed XML.
            File.WriteAllText(Path.Combine(mappa, "torott.xml"), JoXml.Replace("</mezok>", ""));

            ANYKControl anyk = new ANYKControl();
            Form form = new Form();
            form.Controls.Add(anyk);
            form.Show();
            // Find searches all nested controls, and Single fails the test unless exactly one
            // control has that name.
            anyk.Controls.Find("dirPathTextBox", true).Single().Text = mappa;
            RichTextBox eredmeny = (RichTextBox)anyk.Controls.Find("richTextBox", true).Single();
            // hiba esetén a vezérlő üzenetablakot nyit: a teszt bezárja, az üres eredmény jelzi
            Timer bezaro = new Timer { Interval = 100 };
            // The list is copied with ToList first because closing a form changes
            // Application.OpenForms while it is being enumerated.
            bezaro.Tick += (s, e) => { foreach (Form ablak in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToList()) ablak.Close(); };
            bezaro.Start();
            Func<string, string> ellenoriz = fajl =>
            {
                // Clearing the box first makes each call return only the text written by that one
                // check.
                eredmeny.Text = "";
                anyk.FileNev = Path.Combine(mappa, fajl);
                anyk.ANYEllenorizButton.PerformClick();
                return eredmeny.Text;
            };

            Assert.Equal("Hibát nem találtam.", ellenoriz("jo.xml").Trim());
            Assert.Contains("2. mezo elem (értéke: Példa Kft.): hiányzik az eazon attribútum", ellenoriz("eazonnelkul.xml"));
            Assert.Contains("nem jól formázott XML", ellenoriz("torott.xml"));
            bezaro.Stop();
            form.Dispose();
            // a vezérlő a "mappa\hiba.txt" nevet adja: Linuxon ez a mappa mellett álló fájl
            File.Delete(mappa + "\\hiba.txt");
        }
    }
}
