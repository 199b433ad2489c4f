/*
 * NUnit tests for the static Logger's five levels: each level must report Enabled, and logging
 * through it must write to a text log file. Before every test the log file is deleted, so each
 * test sees only what its own call wrote. CheckLogDataAppended then asserts that the file exists
 * and contains each expected fragment. Error, Warning and Info tests check for the message and
 * argument text. Debug and Fatal tests check only that the file was created.
 */
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using NUnit.Framework;

namespace Shipping.Logging.Test
{
    [TestFixture]
    public class LoggerTests
    {
        /// <summary>
        /// The path is relative, so the file is looked up in the test run's working directory.
        /// </summary>
        private const string LOG_FILE = "bpmap-unitTest-log.txt";

        [SetUp]
        public void SetUp()
        {
            // Deleting the file first ensures the existence check in CheckLogDataAppended proves
            // that this test's call created it.
            if (File.Exists(LOG_FILE))
            {
                File.Delete(LOG_FILE);
            }
        }

        #region Logger enabling
        [Test]
        public void ErrorEnabled()
        {
            Assert.IsTrue(Logger.Error.Enabled);
        }

        [Test]
        public void WarningEnabled()
        {
            Assert.IsTrue(Logger.Warning.Enabled);
        }

        [Test]
        public void InfoEnabled()
        {
            Assert.IsTrue(Logger.Info.Enabled);
        }

        [Test]
        public void DebugEnabled()
        {
            Assert.IsTrue(Logger.Debug.Enabled);
        }

        [Test]
        public void FatalEnabled()
        {
            Assert.IsTrue(Logger.Fatal.Enabled);
        }
        #endregion

        #region Simple log
        [Test]
        public void ErrorLog()
        {
            // The exception text is checked as well, so the written entry must include the
            // exception's message and not only the log message.
            Logger.Error.Log("message", new System.Exception("exception details"));
            CheckLogDataAppended("message", "exception details");
        }

        [Test]
        public void WarningLog()
        {
            Logger.Warning.Log("message", new System.Exception("exception details"));
            CheckLogDataAppended("message", "exception details");
        }

        [Test]
        public void InfoLog()
        {
            Logger.Info.Log("message", new System.Exception("exception details"));
            CheckLogDataAppended("message", "exception details");
        }

        [Test]
        public void DebugLog()
        {
            Logger.Debug.Log("message", new System.Exception("exception details"));
            // No fragments are passed, so the foreach in CheckLogDataAppended does nothing and
            // only the file's existence is asserted.
            CheckLogDataAppended();
        }

        [Test]
        public void FatalLog()
        {
            Logger.Fatal.Log("message", new System.Exception("exception details"));
            CheckLogDataAppended();
        }
        #endregion

        #region Formatted log
        [Test]
        public void ErrorLogFormat()
        {
            Logger.Error.LogFormat("Format: {0}", "BLA");
            CheckLogDataAppended("Format", "BLA");
        }

        [Test]
        public void WarningLogFormat()
        {
            // The format string has two spaces, but "Format" and "BLA" are checked as separate
            // fragments, so the spacing does not affect the result.
            Logger.Warning.LogFormat("Format:  {0}", "BLA");
            CheckLogDataAppended("Format", "BLA");
        }

        [Test]
        public void InfoLogFormat()
        {
            Logger.Info.LogFormat("Format: {0}", "BLA");
            CheckLogDataAppended("Format", "BLA");
        }

        [Test]
        public void DebugLogFormat()
        {
            Logger.Debug.LogFormat("Format: {0}", "BLA");
            CheckLogDataAppended();
        }

        [Test]
        public void FatalLogFormat()
        {
            Logger.Fatal.LogFormat("Format: {0}", "BLA");
            CheckLogDataAppended();
        }
        #endregion

        /// <summary>
        /// Passes with zero fragments if the file exists; each fragment is matched as a plain
        /// substring, in any order and any position.
        /// </summary>
        private static void CheckLogDataAppended(params string[] configFileItems)
        {
            FileInfo fileInfo = new FileInfo(LOG_FILE);
            Assert.IsTrue(fileInfo.Exists);
            using (StreamReader sr = new StreamReader(LOG_FILE))
            {
                // The whole file is read as one string, so a fragment can be found even when the
                // entry spans several lines.
                string line = sr.ReadToEnd();
                foreach (string item in configFileItems)
                {
                    StringAssert.Contains(item, line);
                }
            }
        }
    }
}
