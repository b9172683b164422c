/*
 * Fans each log call out to every registered ILog, after checking it against one shared severity
 * threshold. Loggers can be added and removed at any time. Every add, remove, dispatch and
 * disposal runs under the same lock, so another thread cannot change the logger list during a
 * dispatch. The message-only and format overloads all lead into the five (message, exception)
 * methods, which alone hold the level check and the loop. Disposal disposes every registered
 * logger and empties the list.
 */
namespace Tobii.Cx.HWConfigurationTool.Logging
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The error reporting service is a single point for sending log messages to a set of registered loggers.
	/// </summary>
	internal sealed class ErrorReportingService : IErrorReportingService
	{
		/// <summary>
		/// Duplicates are allowed: a logger added twice receives each message twice, and one
		/// RemoveLogger call drops only one of its entries.
		/// </summary>
		private readonly List<ILog> _loggers = new List<ILog>();
		/// <summary>
		/// Set once the loggers have been disposed, so a second Dispose does not dispose them
		/// again.
		/// </summary>
		private bool _disposed;
		/// <summary>
		/// Threshold read by IsLogLevelEnabled; the default Info lets Info, Warn, Error and Fatal
		/// through and drops Debug.
		/// </summary>
		private LogLevel _logLevel = LogLevel.Info;
		private readonly object _lockObject = new object();

	    /// <summary>
	    /// Gets or sets the log level.
	    /// </summary>
	    public LogLevel Level
	    {
	        set { this._logLevel = value; }
            get { return _logLevel; }
	    }

	    /// <summary>
	    /// Adds the logger.
	    /// </summary>
	    /// <param name="logger">The logger.</param>
	    /// <exception cref="ArgumentNullException">logger could not be null</exception>
	    public void AddLogger(ILog logger)
	    {
	        if (logger == null)
	        {
	            throw new ArgumentNullException("logger");
	        }
	        lock (_lockObject)
	        {
	            _loggers.Add(logger);
	        }
	    }

	    /// <summary>
	    /// Removes the logger.
	    /// </summary>
	    /// <param name="logger">The logger.</param>
	    /// <exception cref="ArgumentNullException">logger could not be null</exception>
	    public void RemoveLogger(ILog logger)
	    {
	        if (logger == null)
	        {
	            throw new ArgumentNullException("logger");
	        }
	        lock (_lockObject)
	        {
	            // List.Remove drops the first equal entry and does nothing when the logger is not
	            // registered.
	            _loggers.Remove(logger);
	        }
	    }
        #region IErrorReportingService Members

		public void LogDebug(object message)
		{
			LogDebug(message, null);
		}

        public void LogDebug(object message, Exception exception)
        {
            if (IsLogLevelEnabled(LogLevel.Debug))
            {
                lock (_lockObject)
                {
                    // Loggers run on the calling thread while the lock is held, so a slow logger
                    // delays every other logging thread, and an exception from one logger ends the
                    // loop before the later loggers run. A logger must not add or remove loggers
                    // from inside this call: the lock lets the same thread in again, and changing
                    // the list during the foreach throws.
                    foreach (ILog logger in _loggers)
                    {
                        logger.Debug(message, exception);
                    }
                }
            }
        }

        /// <summary>
        /// The message is formatted before the level check, so a null format or a bad placeholder
        /// throws even when the level is filtered out.
        /// </summary>
        public void LogDebugFormat(string format, params object[] args)
		{
			LogDebug(string.Format(format, args));
		}

		public void LogDebugFormat(Exception exception, string format, params object[] args)
		{
			LogDebug(string.Format(format, args), exception);
		}

		public void LogInfo(object message)
		{
			LogInfo(message, null);
		}

        public void LogInfo(object message, Exception exception)
        {
            if (IsLogLevelEnabled(LogLevel.Info))
            {
                lock (_lockObject)
                {
                    foreach (ILog logger in _loggers)
                    {
                        logger.Info(message, exception);
                    }
                }
            }
            
        }

        public void LogInfoFormat(string format, params object[] args)
		{
			LogInfo(string.Format(format, args));
		}

		public void LogInfoFormat(Exception exception, string format, params object[] args)
		{
			LogInfo(string.Format(format, args), exception);
		}

		public void LogWarn(object message)
		{
			LogWarn(message, null);
		}

        public void LogWarn(object message, Exception exception)
        {
            if (IsLogLevelEnabled(LogLevel.Warn))
            {
                lock (_lockObject)
                {
                    foreach (ILog logger in _loggers)
                    {
                        logger.Warn(message, exception);
                    }
                }
            }
        }

        public void LogWarnFormat(string format, params object[] args)
		{
			LogWarn(string.Format(format, args));
		}

		public void LogWarnFormat(Exception exception, string format, params object[] args)
		{
			LogWarn(string.Format(format, args), exception);
		}

		public void LogError(string message)
		{
			LogError(message, null);
		}

        public void LogError(string message, Exception exception)
        {
            if (IsLogLevelEnabled(LogLevel.Error))
            {
                lock (_lockObject)
                {
                    foreach (ILog logger in _loggers)
                    {
                        logger.Error(message, exception);
                    }
                }
            }
        }

        public void LogErrorFormat(string format, params object[] args)
		{
			LogError(string.Format(format, args));
		}

		public void LogErrorFormat(Exception exception, string format, params object[] args)
		{
			LogError(string.Format(format, args), exception);
		}

		public void LogFatal(object message)
		{
			LogFatal(message, null);
		}

        public void LogFatal(object message, Exception exception)
        {
            if (IsLogLevelEnabled(LogLevel.Fatal))
            {
                lock (_lockObject)
                {
                    foreach (ILog logger in _loggers)
                    {
                        logger.Fatal(message, exception);
                    }
                }
            }
        }

        public void LogFatalFormat(string format, params object[] args)
		{
			LogFatal(string.Format(format, args));
		}

		public void LogFatalFormat(Exception exception, string format, params object[] args)
		{
			LogFatal(string.Format(format, args), exception);
		}

        #endregion

        /// <summary>
        /// Relies on the enum order None &lt; Fatal &lt; Error &lt; Warn &lt; Info &lt; Debug: at
        /// threshold Warn (3), LogError asks for Error (2) and passes, while LogInfo asks for Info
        /// (4) and is dropped. None (0) drops every call.
        /// </summary>
        private bool IsLogLevelEnabled(LogLevel level)
        {
            return _logLevel >= level;
        }

        #region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

            lock(_lockObject)
            {
                // After the list is cleared, log calls reach no logger until AddLogger registers a
                // new one.
                if (!_disposed)
                {
                    foreach (ILog logger in _loggers)
                    {
                        logger.Dispose();
                    }
                    
                    _loggers.Clear();
                    _disposed = true;
                }
            }
		}

        #endregion
	}
}
