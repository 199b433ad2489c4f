/*
 * Tests AppConfig against the unitTest section of the file named by applicationConfigFilePath. The
 * run's applicationConfigScope is expected to be unitTest, so a setting that exists under the
 * scope element is returned in preference to the unscoped one. One test clears the static scope by
 * reflection and restores it afterwards.
 */
using System.Configuration;
using System.Reflection;
using System.Xml.XPath;
using NUnit.Framework;

namespace Shipping.Configuration.Tests
{
	[TestFixture]
	public class AppConfigTest
	{
	    private const string TestSection = "unitTest";

        [Test]
        public void GetString()
        {
	        Assert.AreEqual("Sawadee", AppConfig.GetConfiguration(TestSection).GetString("stringValue"));
        }

        [Test]
        public void GetBool()
        {
	        Assert.IsTrue(AppConfig.GetConfiguration(TestSection).GetBool("boolValue"));
        }

        [Test]
        public void GetInt32()
        {
	        Assert.AreEqual(33, AppConfig.GetConfiguration(TestSection).GetInt32("int32Value"));
        }

        /// <summary>
        /// The file's dotted decimal reads the same under a culture whose separator is a comma.
        /// </summary>
        [Test, SetCulture("de-DE")]
        public void GetDouble()
        {
	        Assert.AreEqual(1.5, AppConfig.GetConfiguration(TestSection).GetDouble("doubleValue"));
        }

        [Test]
        public void GetStringArray()
        {
	        string[] arrayValues = new string[] {"1", "1", "2", "3", "5"};
	        // Values come back in document order with duplicates kept, which is why 1 appears
	        // twice.
	        Assert.AreEqual(arrayValues, AppConfig.GetConfiguration(TestSection).GetMultipleStrings("arrayValue"));
        }

		[Test]
		public void GetStringInsteadOfStringArray()
		{
			// Throws a setting-defined-multiple-times exception    
			Assert.Throws<ConfigurationErrorsException>(() => AppConfig.GetConfiguration(TestSection).GetString("arrayValue"));
		}

        [Test]
        public void GetOverridenValue()
        {
	        // With scope unitTest the scoped element wins; the unscoped value of the same name is
	        // Sawadee krap, as GetValueWithoutScope shows.
	        Assert.AreEqual("Khop kum may", AppConfig.GetConfiguration(TestSection).GetString("overridenStringValue"));
			Assert.IsFalse(AppConfig.GetConfiguration(TestSection).GetBool("overridenBoolValue"));
			Assert.AreEqual(456, AppConfig.GetConfiguration(TestSection).GetInt32("overridenInt32Value"));
	        
			string[] arrayValues = new string[] {"8", "13", "21"};
	        Assert.AreEqual(arrayValues, AppConfig.GetConfiguration(TestSection).GetMultipleStrings("overridenArrayValue"));

		    // Make sure we aren't segmenting by configuration name 
			Assert.AreEqual(123, AppConfig.GetConfiguration(TestSection).GetInt32("overridenValueIdentical"));
        }

        /// <summary>
        /// With no applicationConfigScope only the unscoped values are read, not those of every
        /// scope.
        /// </summary>
        [Test]
        public void GetValueWithoutScope()
        {
	        string scope = AppConfig.ConfigurationScope;
	        // The scope lives in a private static field that every lookup reads, so setting it to
	        // null changes every later query until it is restored.
	        FieldInfo scopeField = typeof(AppConfig).GetField("configurationScope", BindingFlags.NonPublic | BindingFlags.Static);
	        scopeField.SetValue(null, null);
	        try
	        {
		        Assert.AreEqual("Sawadee krap", AppConfig.GetConfiguration(TestSection).GetString("overridenStringValue"));
		        // The unscoped read yields the two top-level elements, not the three under the
		        // scope element.
		        Assert.AreEqual(new string[] {"2", "3"}, AppConfig.GetConfiguration(TestSection).GetMultipleStrings("overridenArrayValue"));
	        }
	        finally
	        {
		        // Restored in finally because the field is shared by all tests; leaving it null
		        // would make later tests read unscoped values.
		        scopeField.SetValue(null, scope);
	        }
        }

        [Test]
        public void ConfigurationScope()
        {
	        // Holds only if the test's app config sets applicationConfigScope to the same name as
	        // the section.
	        Assert.AreEqual(TestSection, AppConfig.ConfigurationScope);
        }
	}
}
