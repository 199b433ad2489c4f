using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.Xml.XPath;

namespace Shipping.Configuration
{
	/// <summary>
    /// Class to provide static access to the application configuration settings. It wraps the standard
    /// .NET configuration functionality. Settings can be grouped into sections.
    /// </summary>
    /// <remarks>
    /// If <code>appSettings</code> is used to provide configuration, this object assumes that there is a value in
    /// <code>appSettings</code> whose key is named <code>applicationConfigFilePath</code>
    ///
    /// Configuration sections consist of three levels so that an application can request a certain configuration section
    /// and a default value will be chosen only if no order value exists for a dedicated level. In the following example, the
    /// value for <code>scratchMode</code> would be the 'environment' value if the value 'developer' in stored in
    /// <code>System.Configuration.ConfigurationManager.AppSettings["applicationConfigScope"]</code>. The value would be the 'regular' value
    /// if no entry or an empty string is stored for this .NET configuration key or no entry could be found for the
    /// 'environment' nesting level of this XML tag.
    /// Values for an XML tag that is not nested (such as the <code>connectionString</code> XML tag in the example
    /// below) are always returned regardless of the <code>applicationConfigScope</code> setting.
    ///
    /// <code>
    /// <?xml version="1.0" encoding="utf-8" ?>
    /// <configuration>
    ///   <appSettings>
    ///   </appSettings>
    ///   <connectionString>
    ///     <connectionStringOne>
    ///       <connectionStringValue>server=(local);integrated security=true;initial catalog=PIMS;
    ///       </connectionStringValue>
    ///     </connectionStringOne>
    ///     <connectionStringTwo>
    ///       <connectionStringValue>server=(local);integrated security=true;initial catalog=PIMSDummy;
    ///       </connectionStringValue>
    ///     </connectionStringTwo>
    ///   </connectionString>
    ///   <environmentSettings>
    ///     <scratch>
    ///        <devloper>
    ///           <scratchMode>In dev so we can mess things up!</scratchMode>
    ///        </devloper>
    ///        <regular>
    ///           <scratchMode>In regular so make sure the response goes to the right person!</scratchMode>
    ///        </regular>
    ///     </scratch>
    ///     <alerts>
    ///       <send>
    ///          <regular>
    ///             <alertMode>We always run in regular users mode locally</alertMode>
    ///          </regular>
    ///          <server>
    ///             <alertMode>Want live notification from the server though!</alertMode>
    ///          </server>
    ///       </send>
    ///     </alerts>
    ///   <environmentSettings>
    /// </configuration>
    /// </code>
    /// An additional element to data defining the run-scope is usually defined in machine.config
    /// </remarks>
	public class AppConfig
	{
	    private static readonly Hashtable configurationItemCollectionsHashedByConfigurationName;
	    private static XPathNavigator settingsNavigator;
	    private static string configurationScope;

        /// <summary>
        /// The settings document and scope are read once per AppDomain; changes to the file or app
        /// settings need a restart to take effect.
        /// </summary>
        static AppConfig()
        {
            configurationItemCollectionsHashedByConfigurationName = new Hashtable();
            LoadSettingsDocument();
            LoadConfigurationScope();
		}

        private AppConfig()
        {
            // No instantiation    
        }

	    private static void LoadSettingsDocument()
	    {
	        // A missing applicationConfigFilePath or unreadable file fails here and makes every
	        // later use of AppConfig throw TypeInitializationException.
	        settingsNavigator = new XPathDocument(ConfigurationManager.AppSettings["applicationConfigFilePath"]).CreateNavigator();
	    }

	    private static void LoadConfigurationScope()
	    {
	        // May be null or empty; then only the path with no scope is read.
	        configurationScope = ConfigurationManager.AppSettings["applicationConfigScope"];
	    }

        public static string ConfigurationScope
        {
            get { return configurationScope; }
        }

		public static IConfigurationItemCollection GetConfiguration(string configurationSection)
        {
            // If there isn't a configuration item collection for the asked-for name then make one up
            if (!configurationItemCollectionsHashedByConfigurationName.Contains(configurationSection))
            {
                // Double-checked lookup: Hashtable allows concurrent reads with a single writer,
                // and the second check under the lock stops two threads from each creating a
                // collection.
                lock (configurationItemCollectionsHashedByConfigurationName.SyncRoot)
                {
                    if (!configurationItemCollectionsHashedByConfigurationName.Contains(configurationSection))
                    {
                        configurationItemCollectionsHashedByConfigurationName[configurationSection] = new ConfigurationItemCollection(configurationSection);
                    }
                }
            }
            
            // Then the CIC will be there so return it    
            return (IConfigurationItemCollection) configurationItemCollectionsHashedByConfigurationName[configurationSection];
		}

		public interface IConfigurationItemCollection
		{
			string GetString(string settingName);
			bool GetBool(string settingName);
			int GetInt32(string settingName);
			double GetDouble(string settingName);
			string[] GetMultipleStrings(string settingName);
		}

		/// <summary>
		/// Resolves settings at /configuration/section/scope/name first, then falls back to
		/// /configuration/section/name.
		/// </summary>
		private class ConfigurationItemCollection : IConfigurationItemCollection
		{
			private readonly string configurationSection;

			public ConfigurationItemCollection(string configurationSection)
			{
				this.configurationSection = configurationSection;
		   }
	
			public string GetString(string settingName)
			{
				return GetSetting(settingName);
			}
	
			public bool GetBool(string settingName)
			{
				// Convert.ToBoolean accepts only "True" or "False" in any letter case; other text
				// throws FormatException.
				return Convert.ToBoolean(GetSetting(settingName));
			}
	
			public int GetInt32(string settingName)
			{
				// Uses the current culture; text that is not an integer throws FormatException,
				// and values outside the int range throw OverflowException.
				return Convert.ToInt32(GetSetting(settingName));
			}
	
			public double GetDouble(string settingName)
			{
				return Convert.ToDouble(GetSetting(settingName), CultureInfo.InvariantCulture);
			}
	
			public string[] GetMultipleStrings(string settingName)
			{
				// Returns every matching element, so repeated elements make up the array. If the
				// scoped path has any match, unscoped values are ignored entirely.
				XPathNodeIterator queryResult = settingsNavigator.Select(string.Format(string.IsNullOrEmpty(configurationScope) ? "/configuration/{0}/{2}" : "/configuration/{0}/{1}/{2}", configurationSection, configurationScope, settingName));
				if (queryResult.Count == 0)
				{
					queryResult = settingsNavigator.Select(string.Format("/configuration/{0}/{1}", configurationSection, settingName));
				}
	
				// An empty array is returned when nothing matches; unlike GetSetting, this never
				// throws.
				string[] values = new string[queryResult.Count];
				for (int i = 0; i < queryResult.Count; i++)
				{
					queryResult.MoveNext();
					// MoveNext must come before Current, because the iterator starts before the
					// first node.
					values[i] = queryResult.Current.Value;
				}

				return values;
			}

			private string GetSetting(string settingName)
			{
				XPathNodeIterator queryResult = settingsNavigator.Select(string.Format(string.IsNullOrEmpty(configurationScope) ? "/configuration/{0}/{2}" : "/configuration/{0}/{1}/{2}", this.configurationSection, configurationScope, settingName));
				if (queryResult.Count == 0)
				{
					queryResult = settingsNavigator.Select(string.Format("/configuration/{0}/{1}", configurationSection, settingName));
				}
				// Exactly one match is required; zero or several matches throw
				// ConfigurationErrorsException instead of picking one.
				if (queryResult.Count == 0)
				{
					throw new ConfigurationErrorsException(string.Format("Configuration item <{0}> / <{1}> / <{2}> was not found in config file", this.configurationSection, configurationScope, settingName));
				}
				if (queryResult.Count > 1)
				{
					throw new ConfigurationErrorsException(string.Format("Configuration item <{0}> / <{1}> / <{2}> is defined multiple times in config file", this.configurationSection, configurationScope, settingName));
				}
	
				queryResult.MoveNext();
				return queryResult.Current.Value;
			}
		}
	}
}
