/*
 * Defines data-contract types for serialization: event arguments carrying one licensing event, and
 * a license code paired with its hardware and application flags.
 */
using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Licenses
{
	[DataContract]
	public class LicenseEventArgs : EventArgs
	{
		[DataMember]
		public LicensingEvent licEvent;
	}

	[DataContract]
	public class LicenseListData
	{
		[DataMember]
		public String licenseCode;
		[DataMember]
		public LicHardwareFlags licensedHardware;
		[DataMember]
		public LicApplicationFlags licensedApplications;
	}
}
