using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using NUnit.Framework;

namespace Shipping.ExceptionHandling.Test
{
	/// <summary>
	/// Tests that Log4NetSink writes what it is traced to the log file that the test configuration
	/// gives log4net, at the level that the source name chooses.
	/// </summary>
	[TestFixture]
	public class Log4NetSinkTest
	{
		private const string LOG_FILE = "bpmap-unitTest-log.txt";

		private class UpperCaseFormatter : ILogFormatter
		{
			public string Format(LogEntry log)
			{
				return "Formatted " + log.Message.ToUpper();
			}
		}

		[SetUp]
		public void SetUp()
		{
			if (File.Exists(LOG_FILE))
			{
				File.Delete(LOG_FILE);
			}
		}

		private static LogEntry Entry(string message)
		{
			LogEntry entry = new LogEntry();
			entry.Message = message;
			return entry;
		}

		[Test]
		public void TraceData_SourceChoosesLevel()
		{
			Log4NetSink sink = new Log4NetSink();
			sink.TraceData(null, "Warn", TraceEventType.Warning, 0, Entry("ship late"));
			sink.TraceData(null, "Fatal", TraceEventType.Critical, 0, "port closed");
			sink.TraceData(null, "GlobalExceptionLogger", TraceEventType.Error, 0, Entry("no such page"));

			string log = File.ReadAllText(LOG_FILE);
			StringAssert.IsMatch("WARN .* - ship late", log);
			StringAssert.IsMatch("FATAL .* - port closed", log);
			StringAssert.IsMatch("ERROR .* - no such page", log);
		}

		/// <summary>
		/// A formatter shapes log entries only; other data is written as it is.
		/// </summary>
		[Test]
		public void TraceData_WithFormatter()
		{
			Log4NetSink sink = new Log4NetSink();
			sink.Formatter = new UpperCaseFormatter();
			sink.TraceData(null, "Info", TraceEventType.Information, 0, Entry("cargo loaded"));
			sink.TraceData(null, "Debug", TraceEventType.Verbose, 0, "raw text");

			string log = File.ReadAllText(LOG_FILE);
			StringAssert.IsMatch("INFO .* - Formatted CARGO LOADED", log);
			StringAssert.IsMatch("DEBUG .* - raw text", log);
		}
	}
}
