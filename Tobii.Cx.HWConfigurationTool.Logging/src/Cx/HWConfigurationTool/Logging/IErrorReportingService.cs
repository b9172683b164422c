namespace Tobii.Cx.HWConfigurationTool.Logging
{
	using System;

	public interface IErrorReportingService : IDisposable
	{
        /// <summary>
        /// Gets or sets the log level.
        /// </summary>
        LogLevel Level
        {
            set;
            get;
        }
        
	    /// <summary>
	    /// Adds the logger.
	    /// </summary>
	    /// <param name="logger">The logger.</param>
	    /// <exception cref="ArgumentNullException">logger could not be null</exception>
	    void AddLogger(ILog logger);

	    /// <summary>
	    /// Removes the logger.
	    /// </summary>
	    /// <param name="logger">The logger.</param>
	    /// <exception cref="ArgumentNullException">logger could not be null</exception>
	    void RemoveLogger(ILog logger);

        #region IErrorReportingService Members

		/// <summary>
		/// Logs a debug message.
		/// </summary>
		/// <param name="message">The message to log.</param>
		void LogDebug(object message);

        /// <summary>
        /// Logs a debug message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void LogDebug(object message, Exception exception);
        
        /// <summary>
		/// Logs a debug message.
		/// </summary>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogDebugFormat(string format, params object[] args);

		/// <summary>
		/// Logs a debug message.
		/// </summary>
		/// <param name="exception">The exception to log.</param>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogDebugFormat(Exception exception, string format, params object[] args);

		/// <summary>
		/// Logs a information message.
		/// </summary>
		/// <param name="message">The message to log.</param>
		void LogInfo(object message);

        /// <summary>
        /// Logs a information message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void LogInfo(object message, Exception exception);

        /// <summary>
		/// Logs a information message.
		/// </summary>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogInfoFormat(string format, params object[] args);

		/// <summary>
		/// Logs a information message.
		/// </summary>
		/// <param name="exception">The exception to log.</param>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogInfoFormat(Exception exception, string format, params object[] args);

		/// <summary>
		/// Logs a warning message.
		/// </summary>
		/// <param name="message">The message to log.</param>
		void LogWarn(object message);

        /// <summary>
        /// Logs a warning message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void LogWarn(object message, Exception exception);
        
        /// <summary>
		/// Logs a warning message.
		/// </summary>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogWarnFormat(string format, params object[] args);

		/// <summary>
		/// Logs a warning message.
		/// </summary>
		/// <param name="exception">The exception to log.</param>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogWarnFormat(Exception exception, string format, params object[] args);

		/// <summary>
		/// Logs a error message.
		/// </summary>
		/// <param name="message">The message to log.</param>
		void LogError(string message);

        /// <summary>
        /// Logs a error message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void LogError(string message, Exception exception);
        
        /// <summary>
		/// Logs a error message.
		/// </summary>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogErrorFormat(string format, params object[] args);

		/// <summary>
		/// Logs a error message.
		/// </summary>
		/// <param name="exception">The exception to log.</param>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogErrorFormat(Exception exception, string format, params object[] args);

		/// <summary>
		/// Logs a fatal message.
		/// </summary>
		/// <param name="message">The message to log.</param>
		void LogFatal(object message);

        /// <summary>
        /// Logs a fatal message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void LogFatal(object message, Exception exception);
        
        /// <summary>
		/// Logs a fatal message.
		/// </summary>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogFatalFormat(string format, params object[] args);

		/// <summary>
		/// Logs a fatal message.
		/// </summary>
		/// <param name="exception">The exception to log.</param>
		/// <param name="format">The format of the exception message.</param>
		/// <param name="args">The arguments of the exception message.</param>
		void LogFatalFormat(Exception exception, string format, params object[] args);
        #endregion
	}
}
