namespace Ber.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public Settings()
        {
            // Mono (6.8): a Save() minden beállítást kiír a user.config-ba, de az addig ki nem olvasottakat
            // üres értékkel (újraolvasva a színek Color.Empty, a szövegek "" lesznek), és a helyben bővített
            // StringCollection is üresen kerül ki; mentés előtt ezért minden értéket újra beállítunk, így
            // mind a tényleges értékével sorosítódik
            if (global::System.Type.GetType("Mono.Runtime") != null)
                this.SettingsSaving += (sender, e) =>
                {
                    foreach (global::System.Configuration.SettingsPropertyValue ertek in this.PropertyValues)
                        ertek.PropertyValue = ertek.PropertyValue;
                };
        }

        // az adatbázisok mappája; üresen a felhasználó alkalmazásadat-mappája
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AdatKonyvtar
        {
            get { return ((string)(this["AdatKonyvtar"])); }
            set { this["AdatKonyvtar"] = value; }
        }

        // az ÁNYK (abevjava_start.bat) mappája
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ANYKHelye
        {
            get { return ((string)(this["ANYKHelye"])); }
            set { this["ANYKHelye"] = value; }
        }

        // a kötelezően kitöltendő mezők háttérszíne
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("234, 255, 205")]
        public global::System.Drawing.Color KotelezoHatterSzin
        {
            get { return ((global::System.Drawing.Color)(this["KotelezoHatterSzin"])); }
            set { this["KotelezoHatterSzin"] = value; }
        }

        // a tájékoztató (info) feliratok betűszíne (sötétkék)
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 192")]
        public global::System.Drawing.Color InfoTextColor
        {
            get { return ((global::System.Drawing.Color)(this["InfoTextColor"])); }
            set { this["InfoTextColor"] = value; }
        }

        // az utoljára választott kimenet (NyomtatasBeallitasForm.KimenetTipus: 1 nyomtató, 2 PDF, 3 Word, 4 Excel); alapból PDF, nyomtató nélkül is működik
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int UtolsoNyomtatasTipus
        {
            get { return ((int)(this["UtolsoNyomtatasTipus"])); }
            set { this["UtolsoNyomtatasTipus"] = value; }
        }

        // az utoljára mentett dokumentum útvonala; üresen nincs
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UtolsoNyomtatasFileUtvonal
        {
            get { return ((string)(this["UtolsoNyomtatasFileUtvonal"])); }
            set { this["UtolsoNyomtatasFileUtvonal"] = value; }
        }

        // nyomtatás előtt a nyomtatóválasztó ablak megnyitása
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NyomtatMegnyitDialog
        {
            get { return ((bool)(this["NyomtatMegnyitDialog"])); }
            set { this["NyomtatMegnyitDialog"] = value; }
        }

        // csomagnyomtatáskor a PDF-ek összefűzése egy fájlba
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NyomtatOsszefuz
        {
            get { return ((bool)(this["NyomtatOsszefuz"])); }
            set { this["NyomtatOsszefuz"] = value; }
        }

        // kis méretű PDF készítése
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PDFMeretKicsi
        {
            get { return ((bool)(this["PDFMeretKicsi"])); }
            set { this["PDFMeretKicsi"] = value; }
        }

        // a PDF jelszóval védése
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NyomtatJelszo
        {
            get { return ((bool)(this["NyomtatJelszo"])); }
            set { this["NyomtatJelszo"] = value; }
        }

        // a kész dokumentum megnyitása mentés után
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NyomtatMegnyit
        {
            get { return ((bool)(this["NyomtatMegnyit"])); }
            set { this["NyomtatMegnyit"] = value; }
        }

        // csomagnyomtatáskor a legutóbbi mappa használata mappaválasztás nélkül
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NyomtatFilenevRakerdez
        {
            get { return ((bool)(this["NyomtatFilenevRakerdez"])); }
            set { this["NyomtatFilenevRakerdez"] = value; }
        }

        // az ÁNYK-import fájlok mentési mappája; üresen az ÁNYK import mappája
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImportSavePath
        {
            get { return ((string)(this["ImportSavePath"])); }
            set { this["ImportSavePath"] = value; }
        }

        // az utolsó OLM-import fájl mappája
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UtolsoOLMImportUtvonal
        {
            get { return ((string)(this["UtolsoOLMImportUtvonal"])); }
            set { this["UtolsoOLMImportUtvonal"] = value; }
        }

        // a főkönyvi átadás programhelyei cégenként ("VAzon#útvonal" elemek); alapból üres lista
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection FokonyvAtadMentesiUtvonalTomb
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["FokonyvAtadMentesiUtvonalTomb"])); }
            set { this["FokonyvAtadMentesiUtvonalTomb"] = value; }
        }

        // új jogviszonynál a kötelezően fizetendő bér (Allando.KotelezoenFizetendoBer: M minimálbér, G garantált bérminimum)
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("M")]
        public string DefKotelezoenFizetendoBer
        {
            get { return ((string)(this["DefKotelezoenFizetendoBer"])); }
            set { this["DefKotelezoenFizetendoBer"] = value; }
        }

        // az utoljára választott bérelőleg-levonási jogcím (Levonas.LEVAZON; 1 = Munkabérelőleg)
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int UtolsoBerelolegLevonasJogcimAzon
        {
            get { return ((int)(this["UtolsoBerelolegLevonasJogcimAzon"])); }
            set { this["UtolsoBerelolegLevonasJogcimAzon"] = value; }
        }

        // az átutalási megbízás nyomtatójának portja (LPT1..LPT5); üresen nincs kiválasztva
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AtutalasNyomtatLPT
        {
            get { return ((string)(this["AtutalasNyomtatLPT"])); }
            set { this["AtutalasNyomtatLPT"] = value; }
        }

        // az átutalási megbízás laptípusa ("Egyedi lap" vagy "Leporelló")
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Egyedi lap")]
        public string AtutalasNyomtatLap
        {
            get { return ((string)(this["AtutalasNyomtatLap"])); }
            set { this["AtutalasNyomtatLap"] = value; }
        }

        // az átutalási megbízás nyomtatásának vízszintes eltolása (mm)
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal NyomtatXEltolas
        {
            get { return ((decimal)(this["NyomtatXEltolas"])); }
            set { this["NyomtatXEltolas"] = value; }
        }

        // az átutalási megbízás nyomtatásának függőleges eltolása (mm)
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal NyomtatYEltolas
        {
            get { return ((decimal)(this["NyomtatYEltolas"])); }
            set { this["NyomtatYEltolas"] = value; }
        }

        // az átutalási megbízáson a fizető aláírása látszik
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AtutalasFizetoAlairasLatszik
        {
            get { return ((bool)(this["AtutalasFizetoAlairasLatszik"])); }
            set { this["AtutalasFizetoAlairasLatszik"] = value; }
        }

        // az átutalási megbízáson a megbízás kelte látszik
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AtutalasMebizasKelteLatszik
        {
            get { return ((bool)(this["AtutalasMebizasKelteLatszik"])); }
            set { this["AtutalasMebizasKelteLatszik"] = value; }
        }

        // az egyedi utalás beállításai csak ehhez a céghez
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool egyediUtalasEhhezACeghez
        {
            get { return ((bool)(this["egyediUtalasEhhezACeghez"])); }
            set { this["egyediUtalasEhhezACeghez"] = value; }
        }
    }
}
