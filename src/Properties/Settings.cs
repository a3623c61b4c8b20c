namespace Ber.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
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
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 192")]
        public global::System.Drawing.Color KotelezoHatterSzin
        {
            get { return ((global::System.Drawing.Color)(this["KotelezoHatterSzin"])); }
            set { this["KotelezoHatterSzin"] = value; }
        }
    }
}
