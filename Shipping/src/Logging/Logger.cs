/*
 * Wraps log4net behind five shared Logger instances, one per level, all writing to the same ILog
 * through that level's methods. The static constructor names the ILog after the executing assembly
 * and loads log4net settings through XmlConfigurator. Log4NetSink routes Enterprise Library
 * entries into these instances by trace source name.
 */
using System;
using log4net;
using log4net.Config;
using System.Reflection;

namespace Shipping.Logging
{
	/// <summary>
	///	Logger class
	///	
	/// This class is a wrapper for the interface of log4net
	/// and also mimicks the web.confing settings at the moment
	///	
	/// </summary>
	public abstract class Logger
	{
		/// <summary>
		/// Field initializers run before the static constructor body, so these instances exist
		/// before logger is set; that is harmless because they touch logger only when a method is
		/// called.
		/// </summary>
		public static readonly Logger Error = new ErrorLogger();
        public static readonly Logger Warning = new WarningLogger();
        public static readonly Logger Info = new InfoLogger();
        public static readonly Logger Debug = new DebugLogger();
        public static readonly Logger Fatal = new FatalLogger();

        /// <summary>
        /// One ILog serves every level; the level is chosen only by which method each subclass
        /// calls.
        /// </summary>
        private static readonly ILog logger;

		// Abstract interface
		public abstract void Log(string message, System.Exception ex);
		/// <summary>
		/// The format and arguments go unchanged to log4net's matching Format method.
		/// </summary>
		public abstract void LogFormat(string format, params object[] args);
		public abstract void Log(string message);
		/// <summary>
		/// Lets callers check the level before building an expensive message.
		/// </summary>
		public abstract bool Enabled { get;}

		protected Logger()
		{ }

		static Logger()
		{
			logger = LogManager.GetLogger(Assembly.GetExecutingAssembly().FullName);
			// Configure with no arguments reads the log4net section of the application's config
			// file.
			XmlConfigurator.Configure();
		}

		// Concrete ErrorLogger class
		private class ErrorLogger : Logger
		{
			public override void Log(string message, System.Exception ex)
			{
				logger.Error(message, ex);
			}

			public override void LogFormat(string format, params object[] args)
			{
				logger.ErrorFormat(format, args);
			}

			public override bool Enabled
			{
				get { return logger.IsErrorEnabled; }
			}

			public override void Log(string message)
			{
				logger.Error(message);
			}
		}

		private class InfoLogger : Logger
		{
			public override void Log(string message, System.Exception ex)
			{
				logger.Info(message, ex);								
			}

			public override void LogFormat(string format, params object[] args)
			{
				logger.InfoFormat(format, args);				
			}
			
			public override bool Enabled
			{
				get { return logger.IsInfoEnabled;}
			}

			public override void Log(string message)
			{
				logger.Info(message);
			}
		}

		/// <summary>
		/// Exposed as Logger.Warning but maps to log4net's Warn level.
		/// </summary>
		private class WarningLogger : Logger
		{
			public override void Log(string message, System.Exception ex)
			{
				logger.Warn(message, ex);								
			}

			public override void LogFormat(string format, params object[] args)
			{
				logger.WarnFormat(format, args);				
			}

			public override bool Enabled
			{
				get { return logger.IsWarnEnabled;}
			}

			public override void Log(string message)
			{
				logger.Warn(message);
			}
		}

		private class DebugLogger : Logger
		{
			public override void Log(string message, System.Exception ex)
			{
				logger.Debug(message, ex);								
			}

			public override void LogFormat(string format, params object[] args)
			{
				logger.DebugFormat(format, args);
			}

			public override bool Enabled
			{
				get { return logger.IsDebugEnabled;}
			}

			public override void Log(string message)
			{
				logger.Debug(message);
			}
		}
				
		private class FatalLogger : Logger
		{
			public override void Log(string message, System.Exception ex)
			{
				logger.Fatal(message, ex);								
			}

			public override void LogFormat(string format, params object[] args)
			{
				logger.FatalFormat(format, args);				
			}
			
			public override bool Enabled
			{
				get { return logger.IsFatalEnabled;}
			}

			public override void Log(string message)
			{
				logger.Fatal(message);
			}
		}
	}
}
