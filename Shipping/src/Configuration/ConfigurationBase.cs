/*
 * Base class for typed settings classes. A subclass fixes one section name in its constructor.
 * Each getter passes the setting name to AppConfig's shared collection for that section, so scope
 * fallback, conversion and the not-found or duplicate exceptions all come from AppConfig.
 */
namespace Shipping.Configuration
{
    public abstract class ConfigurationBase
    {
        private readonly string configurationSection;

        protected ConfigurationBase(string configurationSection)
        {
            this.configurationSection = configurationSection;
        }

        /// <summary>
        /// Each call looks the section up again, but AppConfig caches one collection per section
        /// name, so this costs only a table lookup.
        /// </summary>
        public string GetString(string settingName)
        {
            return AppConfig.GetConfiguration(configurationSection).GetString(settingName);
        }

        public bool GetBool(string settingName)
        {
            return AppConfig.GetConfiguration(configurationSection).GetBool(settingName);
        }

        public int GetInt32(string settingName)
        {
            return AppConfig.GetConfiguration(configurationSection).GetInt32(settingName);
        }

        public double GetDouble(string settingName)
        {
            return AppConfig.GetConfiguration(configurationSection).GetDouble(settingName);
        }

        public string[] GetMultipleStrings(string settingName)
        {
            return AppConfig.GetConfiguration(configurationSection).GetMultipleStrings(settingName);
        }
    }
}
