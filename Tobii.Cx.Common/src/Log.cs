using System;
using Tobii.Cx.HWConfigurationTool.Logging;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// Wrapper over Log class in HWConfigurationnToolLogging, for easy use in C-Series projects so that
    /// only one reference to AppDataLib has to be done.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Configures this logger. Call this at the start of your application.
        /// </summary>
        /// <param name="applicationName">Will be prefixed to the log filename</param>
        public static void Configure(string applicationName)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Configure(applicationName);
        }

        /// <summary>
        /// Logs the debug message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public static void Debug(string message)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Debug(message);
        }
        /// <summary>
        /// Logs the debug message and exception.
        /// </summary>
        public static void Debug(string message, Exception exception)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Debug(message, exception);
        }
        /// <summary>
        /// Logs the debug message.
        /// </summary>
        public static void DebugFormat(string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.DebugFormat(format, args);
        }
        /// <summary>
        /// Logs the debug message with exception.
        /// </summary>
        public static void DebugFormat(System.Exception exception, string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Debug(string.Format(format, args), exception);
        }
        /// <summary>
        /// Logs the info message.
        /// </summary>
        public static void Info(string message)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Info(message);
        }
        /// <summary>
        /// Logs the info message and exception.
        /// </summary>
        public static void Info(string message, Exception exception)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Info(message, exception);
        }
        /// <summary>
        /// Logs the info message.
        /// </summary>
        public static void InfoFormat(string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.InfoFormat(format, args);
        }
        /// <summary>
        /// Logs the info message with exception.
        /// </summary>
        public static void InfoFormat(System.Exception exception, string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Info(string.Format(format, args), exception);
        }
        /// <summary>
        /// Logs the warn message.
        /// </summary>
        public static void Warn(string message)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Warn(message);
        }
        /// <summary>
        /// Logs the warn message and exception.
        /// </summary>
        public static void Warn(string message, Exception exception)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Warn(message, exception);
        }
        /// <summary>
        /// Logs the warn message.
        /// </summary>
        public static void WarnFormat(string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.WarnFormat(format, args);
        }
        /// <summary>
        /// Logs the warn message with exception.
        /// </summary>
        public static void WarnFormat(System.Exception exception, string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Warn(string.Format(format, args), exception);
        }
        /// <summary>
        /// Logs the error message.
        /// </summary>
        public static void Error(string message)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Error(message);
        }
        /// <summary>
        /// Logs the error message and exception.
        /// </summary>
        public static void Error(string message, Exception exception)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Error(message, exception);
        }
        /// <summary>
        /// Logs the error message.
        /// </summary>
        public static void ErrorFormat(string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.ErrorFormat(format, args);
        }
        /// <summary>
        /// Logs the error message with exception.
        /// </summary>
        public static void ErrorFormat(System.Exception exception, string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Error(string.Format(format, args), exception);
        }
        /// <summary>
        /// Logs the fatal message.
        /// </summary>
        public static void Fatal(string message)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Fatal(message);
        }
        /// <summary>
        /// Logs the fatal message and exception.
        /// </summary>
        public static void Fatal(string message, Exception exception)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Fatal(message, exception);
        }
        /// <summary>
        /// Logs the fatal message.
        /// </summary>
        public static void FatalFormat(string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.FatalFormat(format, args);
        }
        /// <summary>
        /// Logs the fatal message with exception.
        /// </summary>
        public static void FatalFormat(System.Exception exception, string format, params object[] args)
        {
            Tobii.Cx.HWConfigurationTool.Logging.Log.Fatal(string.Format(format, args), exception);
        }
    }
}
