/*
 * Adapts System.Diagnostics.EventLog to the IEventLog interface, forwarding the source, entry
 * writes and disposal.
 */
namespace Tobii.Cx.HWConfigurationTool.Logging.EventViewer
{
	using System.Diagnostics;

	internal class EventLogWrapper : IEventLog
	{
        readonly EventLog _eventLog;

		internal EventLogWrapper()
		{
			_eventLog = new EventLog();
		}

		/// <summary>
		/// this() creates the EventLog first, so Source is assigned to it; EventLog.WriteEntry
		/// fails when no Source has been set.
		/// </summary>
		internal EventLogWrapper(string source) : this()
		{
			Source = source;
		}

        public string Source
        {
            get
            {
                    return _eventLog != null ? _eventLog.Source : string.Empty;
            }
            set
            {
                if(_eventLog != null)
                {
                    _eventLog.Source = value; 
                }
            }
        }

        public void WriteEntry(string message, EventLogEntryType eventLogEntryType)
		{
			if (_eventLog != null)
			{
				_eventLog.WriteEntry(message, eventLogEntryType);
			}
		}

	    public void Dispose()
	    {
            if(_eventLog != null)
            {
                _eventLog.Dispose();
            }
	    }
	}
}
