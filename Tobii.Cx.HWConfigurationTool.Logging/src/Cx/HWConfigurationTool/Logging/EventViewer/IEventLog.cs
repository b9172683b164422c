namespace Tobii.Cx.HWConfigurationTool.Logging.EventViewer
{
	using System.Diagnostics;

	/// <summary>
	/// Interface for a event log wrapper
	/// </summary>
	public interface IEventLog
	{
        string Source
        {
            get;
            set;
        }

       void WriteEntry(string message, EventLogEntryType eventLogEntryType);

		/// <summary>
		/// Releases the unmanaged resources used by the component and optionally releases
		/// the managed resources.
		/// </summary>
		void Dispose();
	}
}
