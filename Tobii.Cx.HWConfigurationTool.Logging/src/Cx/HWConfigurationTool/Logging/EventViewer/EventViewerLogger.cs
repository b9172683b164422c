/*
 * Turns ILog calls into Windows event log entries, appending the exception chain to the message
 * text and mapping five severities onto three entry types. It owns the injected IEventLog and
 * disposes it when it is itself disposed.
 */
namespace Tobii.Cx.HWConfigurationTool.Logging.EventViewer
{
	using System;
	using System.Diagnostics;
    using Tobii.Cx.HWConfigurationTool.Logging;

	/// <summary>
	/// Logger implementation with the Windows Event viewer as the logging back-end.
	/// </summary>
	public sealed class EventViewerLogger : ILog
	{
		/// <summary>
		/// The event log that entries are written to.
		/// </summary>
		private readonly IEventLog _eventLog;

		/// <summary>
		/// Initializes a new instance of the EventViewerLogger class.
		/// </summary>
		/// <param name="eventLog">A event log wrapper instance</param>
		public EventViewerLogger(IEventLog eventLog)
		{
			if (eventLog == null)
			{
				throw new ArgumentNullException("eventLog");
			}

			_eventLog = eventLog;
			// Writes an entry during construction, so creating the logger fails if the event log
			// cannot be written.
			_eventLog.WriteEntry("Event Viewer logging initialized", EventLogEntryType.Information);
		}

		private void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			if (_eventLog != null)
			{
				_eventLog.Dispose();
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region ILogger Members

        public void Debug(object message, Exception e)
		{
            // Debug and Info both become Information entries, and Error and Fatal both become
            // Error entries; Convert.ToString turns a null message into an empty string.
            String str = GetFormatLogEntry(Convert.ToString(message), e);
            _eventLog.WriteEntry(str, EventLogEntryType.Information);
		}

		public void Info(object message, Exception e)
		{
            String str = GetFormatLogEntry(Convert.ToString(message), e);
            _eventLog.WriteEntry(str, EventLogEntryType.Information);
		}

		public void Warn(object message, Exception e)
		{
            String str = GetFormatLogEntry(Convert.ToString(message), e);
            _eventLog.WriteEntry(str, EventLogEntryType.Warning);
		}

		public void Error(object message, Exception e)
		{
			String str = GetFormatLogEntry(Convert.ToString(message), e);
			_eventLog.WriteEntry(str,EventLogEntryType.Error);
		}

		public void Fatal(object message, Exception e)
		{
			String str = GetFormatLogEntry(Convert.ToString(message), e);
			_eventLog.WriteEntry(str, EventLogEntryType.Error);
		}

		private static String GetFormatLogEntry( string message, Exception e)
		{
			String str = message;
			// Walks the InnerException chain from the outermost exception inward, adding for each
			// one a blank line, its type and message, then its stack trace. For an IOException
			// wrapping an UnauthorizedAccessException, the text gets two such blocks, outer first.
			// A null exception leaves the message unchanged.
			for ( Exception ex = e; ex != null; ex = ex.InnerException )
				str +=
					Environment.NewLine+Environment.NewLine+ 
					ex.GetType() + ": " + ex.Message+ Environment.NewLine +
					ex.StackTrace;
			return str;
		}

		#endregion
	}
}
