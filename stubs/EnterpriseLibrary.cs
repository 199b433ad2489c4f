// Stand-in for Microsoft Enterprise Library, which is not served here: only the members that
// Shipping calls, written from those callers. ExceptionPolicy hands each exception to the
// System.Diagnostics trace source named after the policy, so the application's own
// system.diagnostics section decides which listeners log it.
using System;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
	/// <summary>
	/// Names the configuration class that describes the attributed listener.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ConfigurationElementTypeAttribute : Attribute
	{
		public ConfigurationElementTypeAttribute(Type configurationType)
		{
		}
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
	/// <summary>
	/// Configuration description of a custom trace listener.
	/// </summary>
	public class CustomTraceListenerData
	{
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// One message to log; its text is its Message.
	/// </summary>
	[Serializable]
	public class LogEntry
	{
		public string Message { get; set; }

		public override string ToString()
		{
			return Message;
		}
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
	/// <summary>
	/// Turns a log entry into the text that a listener writes.
	/// </summary>
	public interface ILogFormatter
	{
		string Format(LogEntry log);
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
	using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

	/// <summary>
	/// A trace listener that may be given a formatter for the log entries it receives.
	/// </summary>
	public abstract class CustomTraceListener : TraceListener
	{
		public ILogFormatter Formatter { get; set; }
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
	using Microsoft.Practices.EnterpriseLibrary.Logging;

	/// <summary>
	/// Applies an exception policy: the exception's text goes, as a LogEntry, to every listener of
	/// the trace source named policyName.
	/// </summary>
	public static class ExceptionPolicy
	{
		public static void HandleException(Exception exceptionToHandle, string policyName)
		{
			TraceSource source = new TraceSource(policyName, SourceLevels.All);
			LogEntry entry = new LogEntry();
			entry.Message = exceptionToHandle.ToString();
			source.TraceData(TraceEventType.Error, 0, entry);
			source.Close();
		}
	}
}
