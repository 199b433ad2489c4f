/*
 * NUnit tests for ConfigurationBase, driven through a nested subclass bound to the "unitTest"
 * scope. They expect typed reads by key (string, bool, Int32 and string array) to return the
 * configured values, including keys whose names mark them as overridden. Reading an array-valued
 * key as a single string, or reading from a scope with no matching element, must raise
 * ConfigurationErrorsException. They also expect AppConfig.ConfigurationScope to report
 * "unitTest".
 */
using System.Configuration;
using NUnit.Framework;

namespace Shipping.Configuration.Test
{
    [TestFixture]
    public class ConfigurationBaseTest
    {
        private ConfigurationBaseDummy dummy;
        private ConfigurationBaseBrokenDummy brokenDummy;

        [SetUp]
        public void SetUp()
        {
            // A new dummy is built before every test, so no test depends on state left by another.
            dummy = new ConfigurationBaseDummy();
        }

        [Test]
        public void GetString()
        {
            Assert.AreEqual("Sawadee", dummy.GetString("stringValue"));
        }

        [Test]
        public void GetBool()
        {
            Assert.IsTrue(dummy.GetBool("boolValue"));
        }

        [Test]
        public void GetInt32()
        {
            Assert.AreEqual(33, dummy.GetInt32("int32Value"));
        }

        [Test]
        public void GetStringArray()
        {
            string[] expected = { "1", "1", "2", "3", "5" };
            Assert.AreEqual(expected, dummy.GetMultipleStrings("arrayValue"));
        }
        
        [Test]
        public void GetStringInsteadOfStringArray()
        {
            // "arrayValue" holds several strings, so a single-string read of it must fail with a
            // configuration error.
            Assert.Throws<ConfigurationErrorsException>(() => dummy.GetString("arrayValue"));
        }
        
        [Test]
        public void GetOverridenValue()
        {
            Assert.AreEqual("Khop kum may", dummy.GetString("overridenStringValue"));
            Assert.IsFalse(dummy.GetBool("overridenBoolValue"));
            Assert.AreEqual(456, dummy.GetInt32("overridenInt32Value"));
            string[] expected = { "8", "13", "21" };
            Assert.AreEqual(expected, dummy.GetMultipleStrings("overridenArrayValue"));
            Assert.AreEqual(123, dummy.GetInt32("overridenValueIdentical"));
        }

        [Test]
        public void ConfigurationScope()
        {
            Assert.AreEqual("unitTest", AppConfig.ConfigurationScope);
        }

        [Test]
        public void BrokenConfigurationScope()
        {
            // The broken dummy is built outside the Throws lambda, so construction with an unknown
            // scope must succeed; the error is expected only on the first read.
            brokenDummy = new ConfigurationBaseBrokenDummy();
            Assert.Throws<ConfigurationErrorsException>(() => brokenDummy.GetString("stringValue"));
        }

        #region Test dummy classes

        public class ConfigurationBaseDummy : ConfigurationBase
        {
            public ConfigurationBaseDummy() : base("unitTest") { }
        }

        public class ConfigurationBaseBrokenDummy : ConfigurationBase
        {
            /// <summary>
            /// The base receives a scope name meant to match no configuration element, so any
            /// lookup through this dummy has nothing to resolve against.
            /// </summary>
            public ConfigurationBaseBrokenDummy() : base("thisTextShouldNotExistAsAnElement") { }
        }

        #endregion
    }
}
