/*
 * Keeps two per-user on/off options behind one shared instance, and each is false until the user
 * saves another value. The options dialog reads them when it opens, and writes and saves them on
 * OK.
 */
namespace Mobius.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so that it can be used from more than one
        /// thread.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DynamicPopulation
        {
            get { return ((bool)(this["DynamicPopulation"])); }
            set { this["DynamicPopulation"] = value; }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CopyAppUsers
        {
            get { return ((bool)(this["CopyAppUsers"])); }
            set { this["CopyAppUsers"] = value; }
        }
    }
}
