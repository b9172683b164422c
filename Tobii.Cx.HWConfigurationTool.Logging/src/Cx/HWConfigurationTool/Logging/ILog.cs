namespace Tobii.Cx.HWConfigurationTool.Logging
{
	using System;

	/// <summary>
	/// Interface for a generic logger
	/// </summary>
	public interface ILog : IDisposable
	{
		/// <summary>
		/// Logs a debug message.
		/// </summary>
		/// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void Debug(object message, Exception exception);


		/// <summary>
		/// Logs a information message.
		/// </summary>
		/// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void Info(object message, Exception exception);


		/// <summary>
		/// Logs a warning message.
		/// </summary>
		/// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void Warn(object message, Exception exception);

		/// <summary>
		/// Logs a error message.
		/// </summary>
		/// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void Error(object message, Exception exception);

		/// <summary>
		/// Logs a fatal message.
		/// </summary>
		/// <param name="message">The message to log.</param>
        /// <param name="exception">The exception to log.</param>
        void Fatal(object message, Exception exception);
	}
}
