/*
 * Exposes three connection strings through one shared settings instance. Each getter looks up its
 * entry by key in the application-scoped settings and falls back to the attribute default when the
 * configuration file has no entry. Application scope makes the values read-only at run time.
 */
using System.Configuration;

namespace TeldaTec.Db.Properties
{
    /// <summary>
    /// Connection strings of the data layer, read from the program's configuration file
    /// (connectionStrings named TeldaTec.Db.Properties.Settings.*). The defaults point at the
    /// database server on this machine.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads from several threads are serialized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        [DefaultSettingValue("Data Source=127.0.0.1,1433;Initial Catalog=TeldaTec;User ID=rvs;Password=rvs")]
        public string ConnectionStringTxt
        {
            // The key must match the property name exactly, or the indexer throws
            // SettingsPropertyNotFoundException.
            get { return (string)this["ConnectionStringTxt"]; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        [DefaultSettingValue("Data Source=127.0.0.1,1433;Initial Catalog=TeldaTec;User ID=rvs;Password=rvs")]
        public string ConnectionStringTxttime
        {
            // This has the same default as ConnectionStringTxt, so the two differ only where the
            // configuration file sets them apart.
            get { return (string)this["ConnectionStringTxttime"]; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        [DefaultSettingValue("Data Source=127.0.0.1,1433;Initial Catalog=rvs_user;User ID=rvs;Password=rvs")]
        public string ConnectionStringUser
        {
            get { return (string)this["ConnectionStringUser"]; }
        }
    }
}
