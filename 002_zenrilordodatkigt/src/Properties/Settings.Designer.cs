namespace zenrilor.dodatki.gt.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("999")]
        public int Status
        {
            get { return ((int)(this["Status"])); }
            set { this["Status"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("999")]
        public int Priorytet
        {
            get { return ((int)(this["Priorytet"])); }
            set { this["Priorytet"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int UI_DokNiestarszeNiz
        {
            get { return ((int)(this["UI_DokNiestarszeNiz"])); }
            set { this["UI_DokNiestarszeNiz"] = value; }
        }

        /// <summary>The ERP database, as an OLE DB connection string for ADODB.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=SQLOLEDB;Data Source=127.0.0.1,14333;Initial Catalog=ERP;User ID=sa;Password=zenrilor")]
        public string PolaczenieERP
        {
            get { return ((string)(this["PolaczenieERP"])); }
        }

        /// <summary>The program's own database, on the ERP's server.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zenrilor_kompletacja")]
        public string NazwaBazy
        {
            get { return ((string)(this["NazwaBazy"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Szef")]
        public string Operator
        {
            get { return ((string)(this["Operator"])); }
        }
    }
}
