/*
 * Holds the program's settings as typed properties over the indexer of ApplicationSettingsBase,
 * each of which reads and writes its value under the key of its own name. One shared instance is
 * reached through Default, which the other windows read, such as Main.Starten with Sa and userid
 * and Main.Reportsladen with rvs. Save first writes each value back to itself and only then hands
 * them to the base class, so a changed value and a value still on its default are both stored. The
 * string and bool properties carry their defaults as text, which the settings system turns into
 * the property's type.
 */
using System.Configuration;

namespace TeldaTec.Win.Properties
{
    /// <summary>
    /// The program's user settings. Each key is user-scoped, so Save() writes the changed values
    /// to the user's user.config; a new install starts on the defaults below.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once by the static initializer and wrapped by Synchronized, so all callers on any
        /// thread share this one object and see the values the others have changed.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Read-only, so callers can change values on the shared instance but can never swap the
        /// instance itself.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Sets every value to itself first: Mono writes a value still on its default as empty.
        /// </summary>
        public override void Save()
        {
            // Properties has one SettingsProperty for each property declared below with
            // UserScopedSetting, so the loop reaches every key in this class.
            foreach (SettingsProperty property in Properties)
            {
                // Reading the indexer yields the stored value, or the default when none is stored.
                // Writing that value back turns it into an explicitly set value before the base
                // class saves it.
                this[property.Name] = this[property.Name];
            }
            // Runs only after the loop, so the values it writes already include the ones that were
            // still on their defaults.
            base.Save();
        }

        /// <summary>
        /// Main.Reportsladen appends rvs to the report folder's path, so each value of rvs gets its
        /// own folder of report files.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string rvs { get { return (string)this["rvs"]; } set { this["rvs"] = value; } }
        [UserScopedSetting, DefaultSettingValue("TeldaTec")]
        public string rvs1 { get { return (string)this["rvs1"]; } set { this["rvs1"] = value; } }
        /// <summary>
        /// Main.Starten passes Sa through Convert.ToInt64, so it must hold a whole number such as
        /// the default "1"; text that is not a number makes the start throw a FormatException.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public string Sa { get { return (string)this["Sa"]; } set { this["Sa"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string admin { get { return (string)this["admin"]; } set { this["admin"] = value; } }
        [UserScopedSetting, DefaultSettingValue("Data Source=127.0.0.1,1433;Initial Catalog=TeldaTec;User ID=rvs;Password=rvs")]
        public string con { get { return (string)this["con"]; } set { this["con"] = value; } }
        [UserScopedSetting, DefaultSettingValue("Data Source=127.0.0.1,1433;Initial Catalog=TeldaTec;User ID=rvs;Password=rvs")]
        public string connd { get { return (string)this["connd"]; } set { this["connd"] = value; } }
        [UserScopedSetting, DefaultSettingValue("111111111111111111111111111111111111111111111000000")]
        public string Rechte { get { return (string)this["Rechte"]; } set { this["Rechte"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")]
        public string mwst { get { return (string)this["mwst"]; } set { this["mwst"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string kundenid { get { return (string)this["kundenid"]; } set { this["kundenid"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public string sms { get { return (string)this["sms"]; } set { this["sms"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string artgedruckt { get { return (string)this["artgedruckt"]; } set { this["artgedruckt"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string artikelgruppe { get { return (string)this["artikelgruppe"]; } set { this["artikelgruppe"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string KassaFehler { get { return (string)this["KassaFehler"]; } set { this["KassaFehler"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Monatsre { get { return (string)this["Monatsre"]; } set { this["Monatsre"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string VetNr { get { return (string)this["VetNr"]; } set { this["VetNr"] = value; } }
        /// <summary>
        /// Main.Starten passes userid unchanged to Positionsdaten.LoadFilter when the program
        /// starts.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string userid { get { return (string)this["userid"]; } set { this["userid"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Art { get { return (string)this["Art"]; } set { this["Art"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string b { get { return (string)this["b"]; } set { this["b"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string di { get { return (string)this["di"]; } set { this["di"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Diagnose { get { return (string)this["Diagnose"]; } set { this["Diagnose"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ohr { get { return (string)this["ohr"]; } set { this["ohr"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string nametier { get { return (string)this["nametier"]; } set { this["nametier"] = value; } }
        /// <summary>
        /// The typed properties cast what the indexer returns. Their text defaults are converted on
        /// the first read, "0" to the int 0 and "False" to the bool false, so each cast meets a
        /// value of the right type.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Kassa { get { return (int)this["Kassa"]; } set { this["Kassa"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Grosstiere { get { return (bool)this["Grosstiere"]; } set { this["Grosstiere"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Kleintiere { get { return (bool)this["Kleintiere"]; } set { this["Kleintiere"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Heizwerk { get { return (bool)this["Heizwerk"]; } set { this["Heizwerk"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Fibu { get { return (bool)this["Fibu"]; } set { this["Fibu"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool oel { get { return (bool)this["oel"]; } set { this["oel"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool report { get { return (bool)this["report"]; } set { this["report"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Rechnungsprufung { get { return (bool)this["Rechnungsprufung"]; } set { this["Rechnungsprufung"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Saandern { get { return (bool)this["Saandern"]; } set { this["Saandern"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool gutschriftl { get { return (bool)this["gutschriftl"]; } set { this["gutschriftl"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool druckmail { get { return (bool)this["druckmail"]; } set { this["druckmail"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OffSig { get { return (bool)this["OffSig"]; } set { this["OffSig"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Druckvorschau { get { return (bool)this["Druckvorschau"]; } set { this["Druckvorschau"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool timesp { get { return (bool)this["timesp"]; } set { this["timesp"] = value; } }
        /// <summary>The report server's account, which the installation sets; no password ships with the program.</summary>
        [UserScopedSetting, DefaultSettingValue("administrator")]
        public string ReportServerBenutzer { get { return (string)this["ReportServerBenutzer"]; } set { this["ReportServerBenutzer"] = value; } }
        /// <summary>
        /// Set together with ReportServerBenutzer. Save writes it into user.config like every other
        /// key of this class.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ReportServerPasswort { get { return (string)this["ReportServerPasswort"]; } set { this["ReportServerPasswort"] = value; } }
    }
}
