/*
 * Enterprise Library trace listener that forwards each entry to the Shipping Logger level named by
 * the trace source. TraceData records the source in a field, formats the data and calls Write,
 * which reads that field back. The level used therefore depends on the most recent TraceData call.
 */
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using Logger = Shipping.Logging.Logger;


namespace Shipping.ExceptionHandling
{
	/// <summary>
	/// Custom log sink which will redirect log entries to a class specified in the Logging.config.
	/// </summary>
	[ConfigurationElementType(typeof(CustomTraceListenerData))]
	public class Log4NetSink : CustomTraceListener
	{
		private string loggerType = string.Empty;

		public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id,
		                               object data)
		{
            loggerType = source;
			// The Formatter is applied only to LogEntry data, and only when one is configured;
			// anything else is logged through ToString.
			if (data is LogEntry && Formatter != null)
			{
				Write(Formatter.Format(data as LogEntry));
			}
			else
			{
				Write(data.ToString());
			}
		}

		public override void Write(string message)
		{
			FindLoggerAndLog(message);
		}

		public override void WriteLine(string message)
		{
			FindLoggerAndLog(message);
		}

		private void FindLoggerAndLog(string message)
		{
			switch (loggerType)
			{
				case "Error":
					Logger.Error.Log(message);
					break;
				case "Info":
					Logger.Info.Log(message);
					break;
				case "Debug":
					Logger.Debug.Log(message);
					break;
				// The source name Warn maps to the Logger instance called Warning.
				case "Warn":
					Logger.Warning.Log(message);
					break;
				case "Fatal":
					Logger.Fatal.Log(message);
					break;
				// Unknown sources, and the empty initial value, go to the error level.
				default:
					Logger.Error.Log(message);
					break;
			}
		}

	}
}
