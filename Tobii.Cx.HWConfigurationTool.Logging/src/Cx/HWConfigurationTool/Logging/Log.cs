/*
 * Gives the program one static entry point for logging, backed by a single ErrorReportingService
 * created when the class is first used. That service starts with the Info threshold and no
 * loggers, so every call is dropped until Configure adds the event viewer logger. The Debug, Info,
 * Warn, Error and Fatal groups forward to the matching service methods.
 */
namespace Tobii.Cx.HWConfigurationTool.Logging
{
    using System;
    using Logging.EventViewer;

    public static class Log
    {
        /// <summary>
        /// Nothing in this class changes its Level or disposes it, so the Info threshold stays in
        /// force and the Debug methods never reach a logger.
        /// </summary>
        private static readonly IErrorReportingService ErrorReportingService = new ErrorReportingService();

        public static void Configure(string applicationName)
        {
            // applicationName becomes the event source of a new EventLogWrapper. Each call adds
            // another logger, so calling Configure twice writes every later entry twice. The
            // logger's constructor also writes an Information entry, with no threshold check.
            ErrorReportingService.AddLogger(new EventViewerLogger(new EventLogWrapper(applicationName)));
        }

        #region DEBUG

        public static void Debug(string message)
        {
            ErrorReportingService.LogDebug(message);
        }

        public static void Debug(string message, Exception exception)
        {
            ErrorReportingService.LogDebug(message, exception);
        }

        public static void DebugFormat(string format, params object[] args)
        {
            ErrorReportingService.LogDebugFormat(format, args);
        }

        public static void DebugFormat(Exception exception, string format, params object[] args)
        {
            // Formats here and calls the two-argument LogDebug, giving the same result as the
            // service's LogDebugFormat with an exception; a null format throws before any level
            // check.
            ErrorReportingService.LogDebug(string.Format(format, args), exception);
        }

        #endregion

        #region INFO

        public static void Info(string message)
        {
            ErrorReportingService.LogInfo(message);
        }

        public static void Info(string message, Exception exception)
        {
            ErrorReportingService.LogInfo(message, exception);
        }

        public static void InfoFormat(string format, params object[] args)
        {
            ErrorReportingService.LogInfoFormat(format, args);
        }

        public static void InfoFormat(Exception exception, string format, params object[] args)
        {
            ErrorReportingService.LogInfo(string.Format(format, args), exception);
        }

        #endregion

        #region WARN

        public static void Warn(string message)
        {
            ErrorReportingService.LogWarn(message);
        }

        public static void Warn(string message, Exception exception)
        {
            ErrorReportingService.LogWarn(message, exception);
        }

        public static void WarnFormat(string format, params object[] args)
        {
            ErrorReportingService.LogWarnFormat(format, args);
        }

        public static void WarnFormat(Exception exception, string format, params object[] args)
        {
            ErrorReportingService.LogWarn(string.Format(format, args), exception);
        }

        #endregion

        #region ERROR

        public static void Error(string message)
        {
            // The message is a string here, matching LogError, which takes a string where the
            // other levels take an object.
            ErrorReportingService.LogError(message);
        }

        public static void Error(string message, Exception exception)
        {
            ErrorReportingService.LogError(message, exception);
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            ErrorReportingService.LogErrorFormat(format, args);
        }

        public static void ErrorFormat(Exception exception, string format, params object[] args)
        {
            ErrorReportingService.LogError(string.Format(format, args), exception);
        }

        #endregion

        #region FATAL

        public static void Fatal(string message)
        {
            ErrorReportingService.LogFatal(message);
        }

        public static void Fatal(string message, Exception exception)
        {
            ErrorReportingService.LogFatal(message, exception);
        }

        public static void FatalFormat(string format, params object[] args)
        {
            ErrorReportingService.LogFatalFormat(format, args);
        }

        public static void FatalFormat(Exception exception, string format, params object[] args)
        {
            ErrorReportingService.LogFatal(string.Format(format, args), exception);
        }

        #endregion
    }
}
