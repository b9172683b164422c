using System.ServiceModel;

using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client
{
  #region Class CxLicensingApiCallback, interface implementation.
  /// <summary>
  /// Class CxLicensingApiCallback, use this to handle licensing events.
  /// </summary>
  [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Reentrant)]
  public class CxLicensingApiCallback : ICxLicensingApiCallback
  {

    private readonly LicensingApi _licensingApi;
    public CxLicensingApiCallback(LicensingApi licensingApi)
    {
      _licensingApi = licensingApi;
    }

    #region ICxLicensingApiCallback Members
    /// <summary>
    /// Raise LicenseChangedEvent.
    /// </summary>
    /// <param name="eventToTransmitt">Should be sent along with the event.</param>
    public void LicenseChanged(Common.Licenses.LicenseEventArgs eventToTransmitt)
    {
      Log.Debug("LicenseChanged: _licensingApi.OnRaiseLicenseEvent"); 
      _licensingApi.OnRaiseLicenseEvent(eventToTransmitt);
    }
    #endregion

  }
  #endregion

}
