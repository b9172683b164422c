/*
 * Checks logging through Mono's local event log and through ErrorReportingService. Logged runs an
 * action and returns the text of the log files that appeared during it, and CommonTests uses it
 * too. The remaining tests cover the source name, exception chains, the default level and removing
 * a logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tobii.Cx.HWConfigurationTool.Logging;
using Xunit;

namespace Cx.Tests
{
    /// <summary>
    /// Logging into the event log, here Mono's local event log (MONO_EVENTLOG_TYPE=local:FOLDER).
    /// </summary>
    public class LoggingTests
    {
        /// <summary>
        /// Runs before any static member is used, so a call to Logged from another class also
        /// configures the log source first.
        /// </summary>
        static LoggingTests()
        {
            Tobii.Cx.Common.Log.Configure("CxTests");
        }

        /// <summary>
        /// Runs the action and returns what it wrote into the local event log.
        /// </summary>
        internal static string Logged(Action action)
        {
            string eventLogType = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE") ?? string.Empty;
            Assert.True(eventLogType.StartsWith("local:"), "Set MONO_EVENTLOG_TYPE=local:FOLDER.");
            string folder = eventLogType.Substring("local:".Length);
            Func<string[]> entries = () => Directory.GetFiles(folder, "*.log", SearchOption.AllDirectories);
            // Files present beforehand are skipped, so text appended to a file that already
            // existed is not returned.
            HashSet<string> before = new HashSet<string>(entries());

            action();

            // Joins the contents of the new files with newlines; this is empty when the action
            // wrote no new file.
            return string.Join(Environment.NewLine, entries().Where(entry => !before.Contains(entry)).Select(File.ReadAllText));
        }

        [Fact]
        public void MessagesGoIntoTheEventLog()
        {
            // The GUID makes the message unique, so only this call's entry can contain it.
            string message = "Info " + Guid.NewGuid();

            string logged = Logged(() => Tobii.Cx.Common.Log.InfoFormat("{0}", message));

            Assert.Contains(message, logged);
            Assert.Contains("Source: CxTests", logged);
        }

        [Fact]
        public void ErrorsCarryTheExceptionChain()
        {
            Exception error = new Exception("outer failure", new InvalidOperationException("inner failure"));

            // The entry holds the formatted message together with the type and message of both the
            // outer and the inner exception.
            string logged = Logged(() => Log.ErrorFormat(error, "Error {0}", 1));

            Assert.Contains("Error 1", logged);
            Assert.Contains("System.Exception: outer failure", logged);
            Assert.Contains("System.InvalidOperationException: inner failure", logged);
        }

        [Fact]
        public void DebugMessagesAreDroppedAtTheDefaultLevel()
        {
            string message = "Debug " + Guid.NewGuid();

            string logged = Logged(() => Tobii.Cx.Common.Log.Debug(message));

            // At the default level, debug messages are not written to the event log.
            Assert.DoesNotContain(message, logged);
        }

        [Fact]
        public void RemovedLoggerGetsNoMoreMessages()
        {
            RecordingLog recording = new RecordingLog();
            using (ErrorReportingService service = new ErrorReportingService())
            {
                service.AddLogger(recording);
                // A warning passes at the default level, while debug passes only once Level is set
                // to Debug.
                service.LogWarnFormat("warning {0}", 1);
                service.LogDebug("dropped");
                service.Level = LogLevel.Debug;
                service.LogDebug("kept");

                // After removal the logger receives nothing, and disposing the service does not
                // dispose it.
                service.RemoveLogger(recording);
                service.LogFatal("not received");
            }

            Assert.Equal(new[] { "warning 1", "kept" }, recording.Messages);
            Assert.False(recording.Disposed);
        }

        /// <summary>
        /// Records the message text of every level, cast to string, and marks whether Dispose was
        /// called.
        /// </summary>
        private class RecordingLog : ILog
        {
            public readonly List<string> Messages = new List<string>();
            public bool Disposed;

            public void Debug(object message, Exception exception) { Messages.Add((string)message); }
            public void Info(object message, Exception exception) { Messages.Add((string)message); }
            public void Warn(object message, Exception exception) { Messages.Add((string)message); }
            public void Error(object message, Exception exception) { Messages.Add((string)message); }
            public void Fatal(object message, Exception exception) { Messages.Add((string)message); }
            public void Dispose() { Disposed = true; }
        }
    }
}
