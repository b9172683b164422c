#region

using System.Collections.Generic;
using Tobii.Cx.Common.Licenses;

#endregion

namespace Tobii.Cx.Client
{
	/// <summary>
	///   Interface for Licensing service. Modules are services and this interface is used to
	///   perform application specific licensing checks. Applications that want to access the
	///   Licensing API (see also Cx.Client.LicensingClient) must have a license enabled that
	///   gives the service access to the license data.
	/// </summary>
	public interface ILicensingApi
	{
		/// <summary>
		///   Checks if the application has been licensed to use a specific application
		///   service.
		/// </summary>
		/// <param name="which"> application license identifier to check for </param>
		/// <returns> True if "which" license is present on the system; otherwise false.</returns>
		bool ApplicationEnabled(LicApplicationFlags which);

		/// <summary>
		///   Checks if a specific eye tracker device has been enabled in the license system.
		///   This action simply checks if a specific eye tracker has been licensed to be used
		///   on this computer. Read additional documentation if you wish to learn how to use
		///   licensing models together with the licensing system.
		/// </summary>
		/// <param name="which"> Hardware identifier to check for. </param>
		/// <returns>
		///   True if the license enabling this specific eye tracker is present on the system;
		///   otherwise false.
		/// </returns>
		bool DeviceEnabled(LicHardwareFlags which);

		/// <summary>
		///   Queries license system for any enabled devices. Use this action to check if any
		///   tracker is enabled, or not.
		/// </summary>
		/// <value>True if a license enabling a tracker is present; otherwise false.</value>
		bool AnyDeviceEnabled { get; }

		/// <summary>
		///   Queries license system to all enabled devices. Use this action to check if every
		///   known tracker is enabled, or not.
		/// </summary>
		/// <value>True if license for each known tracker is present; otherwise false.</value>
		bool AllDevicesEnabled { get; }

		/// <summary>
		///   Retrieves all licenses
		/// </summary>
		/// <returns>Returns the UID (number), the license string and user name of all licenses</returns>
		List<LicenseListData> GetLicenseData();

		/// <summary>
		///   Add a license to the Cx Service
		/// </summary>
		/// <param name="license"> The license string to add </param>
		/// <returns> true if license could be added else false </returns>
		bool AddLicense(string license);

		/// <summary>
		///   Indicates that the license has been used previously for this type of
		///   application. If this returns true then the software sensor will run in
		///   limited mode only.
		/// </summary>
		bool HasTried { get; }

		/// <summary>
		///   Indicates that the license is currently in trial mode.
		/// </summary>
		bool IsTrying { get; }

		/// <summary>
		///   Returns the time left in minutes of the current licensing trial period.
		/// </summary>
		int TrialTimeLeft { get; }

		/// <summary>
		///   Starts a trial period. The response is an indication of trial success or
		///   failure.
		/// </summary>
		/// <returns>True if trial was started; otherwise false.</returns>
		bool StartTrial();

		/// <summary>
		///   Refreshes the data of the services websettings. It typicallay contains
		///   new tracker devices from other companies.
		/// </summary>
		void Refresh();
	}
}
