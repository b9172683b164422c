using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;

using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Licenses;

namespace Tobii.Cx.Client
{
  #region Class LicensingApi : ILicensingApi
  /// <summary>
  /// Class LicensingApi : ILicensingApi.
  /// Wrapper for downloaded CxLicensingApiClient, client to make calls to 
  /// ILicensingApi hosted in CxServiceCore.
  /// 
  /// If there are downloaded stub and config files, and a
  /// download endpoint behavior in the config file in the client application 
  /// is used, then CxLicensingApi will be downloaded 
  /// to the client application.
  /// For this to work the CxService must also be installed, in
  /// which case CxServiceCore is running.
  /// 
  /// If not stub and config or service is available, this implementation
  /// uses a dummy licensing method to emulate licensing for development
  /// and test purpose.
  /// </summary>
  public class LicensingApi : ILicensingApi
  {
    #region Instansiate
    /// <summary>
    /// LicensingApi singleton.
    /// </summary>
    private static readonly LicensingApi _instance = new LicensingApi();
    /// <summary>
    /// Singleton constructor.
    /// </summary>
    private LicensingApi()
    {
      _context = SynchronizationContext.Current;
      try
      {
        _callBack = new CxLicensingApiCallback(this);
        _callBackContext = new InstanceContext(_callBack);
        _licensingService = null;
      }
      catch (Exception ex)
      {
        _licensingService = null;
        Log.Fatal("Licensing service failure", ex);
        throw;
      }
    }

    /// <summary>
    /// Singleton accessor.
    /// </summary>
    public static LicensingApi Instance
    {
      get
      {
        return _instance;
      }
    }
    #endregion

    /// <summary>
    /// CxLicensingApi service reference.
    /// </summary>
    private ICxLicensingApi _licensingService = null;
    private readonly CxLicensingApiCallback _callBack;
    private readonly InstanceContext _callBackContext;
    private int _serverEventSubscriptions;

    #region Connection handling
    /// <summary>
    /// Make a connection to CxLicensingApi as a service proxy.
    /// </summary>
    /// <returns>True if connection was made.</returns>
    public bool Connect()
    {
      try
      {
        lock (_lockObj)
        {
          if (_licensingService != null)
          {
            Disconnect();
          }

          if (UtilityApi.UseServerDummy)
          {
            _licensingService = new CxLicensingApiClientDummy(_callBack);
          }
          else
          {
            _licensingService = new CxLicensingApiClient(_callBackContext,
                AppConfigHelper.GetAppConfigFromFile(CxApi.CxServiceConfigFilename));
            (_licensingService as CxLicensingApiClient).EnsureChannel();
          }
          _serverEventSubscriptions++;
          if (_serverEventSubscriptions == 1)
          {
            _licensingService.Subscribe();
          }
        }
      }
      catch (Exception e)
      {
        _licensingService = null;
        Log.Fatal("Connect to licensing service failed.", e);
        throw;
      }
      return IsConnected;
    }
    /// <summary>
    /// Disconnect from CxLicensingApi service proxy.
    /// </summary>
    /// <returns>True if client was connected.</returns>
    public bool Disconnect()
    {
      bool retVal = IsConnected;
      lock (_lockObj)
      {
        if (_licensingService != null && _serverEventSubscriptions > 0)
        {
          try
          {
            _licensingService.UnSubscribe();
          }
          catch (Exception _e)
          {
            Log.Error("LicensingApi.Disconnect, UnSubscribe error.", _e);
          }
        }
        _licensingService = null;
        _serverEventSubscriptions = 0;
      }
      return retVal;
    }
    /// <summary>
    /// Test connection and connect if not connected.
    /// </summary>
    /// <returns>True if connected.</returns>
    public bool TestConnection()
    {
      if (!IsConnected)
      {
        Connect();
      }
      return IsConnected;
    }
    /// <summary>
    /// Is client connected.
    /// </summary>
    public bool IsConnected
    {
      get { return (_licensingService != null); }
    }
    #endregion

    #region Event handling
    /// <summary>
    /// Event pool for subscribing clients.
    /// </summary>
    private EventPool<LicensingEvent> _eventListenerPool = new EventPool<LicensingEvent>();

    public EventPool<LicensingEvent> EventListenerPool
    {
      get
      {
        return _eventListenerPool;
      }
      set
      {
        _eventListenerPool = value;
      }
    }
    
    /// <summary>
    /// SynchronizationContext to post events on.
    /// 
    /// NOTE: Used at OnRaiseLicenseEvent.
    ///       The event is passed via SynchronizationContext so
    ///       the event is marshaled to the UI thread.
    ///       If no WinForms thread is running, event is sent
    ///       on current thread.
    /// </summary>
    private readonly SynchronizationContext _context;

    /// <summary>
    /// Subscribe to CxLicensingApi events.
    /// </summary>
    /// <param name="sink">Event handler.</param>
    public void Subscribe(EventHandler<LicenseEventArgs> sink)
    {
      Log.Debug("Subscribe: add subscription:" + LicensingEvent.LicensingEvent_LicenseChanged);
      lock (this)
      {
        EventListenerPool.Subscribe(LicensingEvent.LicensingEvent_LicenseChanged, sink);
      }
    }

    /// <summary>
    /// Post callback events to the subscribing clients.
    /// </summary>
    /// <param name="eventToTransmitt">Event object to transmitt.</param>
    internal virtual void OnRaiseLicenseEvent(LicenseEventArgs eventToTransmitt)
    {
      _dirtyLicenses = true;
      _dirtyApplications = true;
      _dirtyDevices = true;
      _dirtyTrial = DateTime.MinValue;

      Log.Debug("OnRaiseLicenseEvent: " + eventToTransmitt);
      lock (this)
      {
        if (_context != null)
        {
          _context.Post(delegate
          {
            EventListenerPool.PostEvent(eventToTransmitt.licEvent, this, eventToTransmitt, false);
          }, null);
        }
        else
        {
          Log.Debug("CxPowerBoardApiCallback: No marshalling to UI thread");
          EventListenerPool.PostEvent(eventToTransmitt.licEvent, this, eventToTransmitt, true);
        }
      }
    }
    #endregion

    #region Dirty handling and local cache
    /// <summary>
    /// Dirty flags for updating info.
    /// </summary>
    private volatile bool _dirtyLicenses = true;
    private volatile bool _dirtyApplications = true;
    private volatile bool _dirtyDevices = true;
    /// <summary>
    /// Dirty for time left. Set when license is updated.
    /// Right now in trial version, time left for trial
    /// is static, so to avoid many calls to check the
    /// time left, we ask for it only when needed.
    /// </summary>
    private DateTime _dirtyTrial = DateTime.MinValue;
    /// <summary>
    /// Applications license cache.
    /// </summary>
    private List<LicenseListData> _licenseData;
    /// <summary>
    /// Info for application licensed flags 
    /// given by the user.
    /// </summary>
    private LicApplicationFlags _licensedApplications = 
      LicApplicationFlags.LicenseApplication_None;
    private bool _isTrying;
    private bool _hasTried;
    private int _trialTimeLeft;
    #region Connection is lost updating
    /// <summary>
    /// Update trial info.
    /// </summary>
    /// <returns>True if cache is valid, otherwise false.</returns>
    internal bool UpdateTrialData()
    {
      bool retVal = _dirtyTrial > DateTime.Now;
      if (!retVal && TestConnection())
      {
        try
        {
          lock (_lockObj)
          {
            if (_dirtyTrial < DateTime.Now)
            {
              _isTrying = _licensingService.IsTrying();
              _hasTried = _licensingService.HasTried();
              _trialTimeLeft = _licensingService.TrialTimeLeft();
              _dirtyTrial = DateTime.Now.AddHours(4);
            }
          }
        }
        catch (Exception e)
        {
          Log.Error("ApplicationEnabled: Exception:", e);
          Disconnect();
          throw;
        }
      }
      return retVal;
    }
    /// <summary>
    /// Determine if a specific application has a enabled license flag by configuration.
    /// </summary>
    /// <param name="which">Which falg do you want to ask for.</param>
    /// <returns>True if flag in question is a part of the total of enabled flags.</returns>
    public bool ApplicationEnabled(LicApplicationFlags which)
    {
      if (_dirtyApplications && TestConnection())
      {
        try
        {
          lock (_lockObj)
          {
            if (_dirtyApplications)
            {
              _licensedApplications = _licensingService.EnabledApplications();
              _dirtyApplications = false;
            }
          }
        }
        catch (Exception e)
        {
          Log.Error("ApplicationEnabled: Exception:", e);
          Disconnect();
          throw;
        }
      }
      return ((int)_licensedApplications & (int)which) == (int)which;
    }
    /// <summary>
    /// Info for device licensed flags 
    /// given by the user.
    /// </summary>
    private LicHardwareFlags _licensedDevices;
    /// <summary>
    /// Determine if a specific device has a enabled license flag by configuration.
    /// </summary>
    /// <param name="which">Which falg do you want to ask for.</param>
    /// <returns>True if flag in question is a part of the total of enabled flags.</returns>
    public bool DeviceEnabled(LicHardwareFlags which)
    {
      UpdateDevicesIfNeeded();
      return ((int)_licensedDevices & (int)which) == (int)which;
    }
    /// <summary>
    /// Update info for licensed devices if dirty.
    /// </summary>
    private void UpdateDevicesIfNeeded()
    {
      if (_dirtyDevices && TestConnection())
      {
        try
        {
          lock (_lockObj)
          {
            if (_dirtyDevices)
            {
              _licensedDevices = _licensingService.EnabledDevices();
              _dirtyDevices = false;
            }
          }
        }
        catch (Exception e)
        {
          Log.Error("DeviceEnabled: Exception:", e);
          Disconnect();
          throw;
        }
      }
    }

    /// <summary>
    /// Are any device enabled by licensing?
    /// </summary>
    public bool AnyDeviceEnabled
    {
      get
      {
        UpdateDevicesIfNeeded();
        // last in LicHardwareFlags is no hardware
        return _licensedDevices != LicHardwareFlags.LicenseHardware_None
               && _licensedDevices != LicHardwareFlags.LicenseHardware_noDevice;
      }
    }
    /// <summary>
    /// Are all devices enabled by licensing?
    /// </summary>
    public bool AllDevicesEnabled
    {
      get
      {
        bool retVal = true;
        UpdateDevicesIfNeeded();
        LicHardwareFlags[] all =
          (LicHardwareFlags[])Enum.GetValues(typeof(LicHardwareFlags));
        foreach (LicHardwareFlags hw in all)
        {
          if (hw != LicHardwareFlags.LicenseHardware_None && ((int)_licensedDevices & (int)hw) == 0)
          {
            retVal = false;
            break;
          }
        }
        return retVal;
      }
    }
    #endregion

    #endregion

    #region Response to server call
    public List<LicenseListData> GetLicenseData()
    {
      if (_dirtyLicenses && TestConnection())
      {
        try
        {
          lock (_lockObj)
          {
            if (_dirtyLicenses)
            {
              _licenseData = _licensingService.GetLicenseData().ToList();
              _dirtyLicenses = false;
            }
          }
        }
        catch (Exception e)
        {
          Log.Error("GetLicenseData: Exception:", e);
          Disconnect();
          throw;
        }
      }
      return _licenseData;
    }
    #region Trial flags
    /// <summary>
    /// Optional trial license.
    /// </summary>
    public bool HasTried
    {
      get
      {
        UpdateTrialData();
        return _hasTried;
      }
    }
    /// <summary>
    /// Is in trial mode.
    /// </summary>
    public bool IsTrying
    {
      get
      {
        UpdateTrialData();
        return _isTrying;
      }
    }
    /// <summary>
    /// Get total time left as trying.
    /// </summary>
    public int TrialTimeLeft
    {
      get
      {
        UpdateTrialData();
        return _trialTimeLeft;
      }
    }
    /// <summary>
    /// Start trial license.
    /// </summary>
    /// <returns>Return true if passed,
    /// false if already tried.
    /// Client apps should activate license events.</returns>
    public bool StartTrial()
    {
      bool retVal = false;
      if (TestConnection())
      {
        try
        {
          retVal = _licensingService.StartTrial();
          if (retVal)
          {
            _dirtyTrial = DateTime.Now;
            _dirtyLicenses = true;
            _dirtyApplications = true;
            _dirtyDevices = true;
          }
        }
        catch (Exception e)
        {
          Log.Error("AddLicense: Exception:", e);
          Disconnect();
          throw;
        }
      }
      return retVal;
    }
    #endregion

    public bool AddLicense(String license)
    {
      bool retVal = false;
      if (TestConnection())
      {
        try
        {
          retVal = _licensingService.AddLicense(license);
          if (retVal)
          {
            _dirtyTrial = DateTime.Now;
            _dirtyLicenses = true;
            _dirtyApplications = true;
            _dirtyDevices = true;
          }
        }
        catch (Exception e)
        {
          Log.Error("AddLicense: Exception:", e);
          Disconnect();
          throw;
        }
      }
      return retVal;
    }

    /// <summary>
    /// Force an update to checck for time limited licenses.
    /// </summary>
    public void Refresh()
    {
      if (TestConnection())
      {
        try
        {
          _licensingService.Refresh();
        }
        catch (Exception e)
        {
          Log.Error("Refresh: Exception:", e);
          Disconnect();
          throw;
        }
      }
    }
    #endregion

    private readonly object _lockObj = new object();
  }
  #endregion

  /// <summary>
  /// Class CxLicensingApiClientDummy,
  /// dummy class for licensing.
  /// NOT USED IN RELEASE VERSION.
  /// </summary>
  public class CxLicensingApiClientDummy : ICxLicensingApi
  {
    #region Init
    /// <summary>
    /// Initialize class.
    /// </summary>
    static CxLicensingApiClientDummy()
    {
      _licenses = new List<LicenseListData>();
      LicenseListData data = new LicenseListData();
      data.licenseCode = "12345-67890-ABCDE-FGHIJ";
      data.licensedApplications = LicApplicationFlags.LicenseApplication_None;
      data.licensedHardware = LicHardwareFlags.LicenseHardware_eyex
        | LicHardwareFlags.LicenseHardware_cloudNet;
      _licenses.Add(data);
      data = new LicenseListData();
      data.licenseCode = "ABCDE-FGHIJ-12345-67890";
      data.licensedApplications = LicApplicationFlags.LicenseApplication_None;
      data.licensedHardware = LicHardwareFlags.LicenseHardware_tracker;
      _licenses.Add(data);
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="callBack">Callback to notify on license changes.</param>
    public CxLicensingApiClientDummy(ICxLicensingApiCallback callBack)
    {
      _callBack = callBack;
    }
    #endregion
    private readonly ICxLicensingApiCallback _callBack;

    #region ICxLicensingApi Members

    /// <summary>
    /// Determine if a specific application has a enabled license flag.
    /// </summary>
    /// <param name="which">Which application.</param>
    /// <returns>True if flag in question is a part of the total of enabled flags.</returns>
    public bool ApplicationEnabled(LicApplicationFlags which)
    {
      return (((int)EnabledApplications() & (int)which) != 0);
    }

    /// <summary>
    /// Determine if a specific device has a enabled license flag.
    /// </summary>
    /// <param name="which">Which device do you want to see if it is enabled.</param>
    /// <returns>True if flag in question is a part of the total of enabled flags.</returns>
    public bool DeviceEnabled(LicHardwareFlags which)
    {
      return (((int)EnabledDevices() & (int)which) != 0);
    }

    /// <summary>
    /// Total enabled flags for application licensing.
    /// </summary>
    /// <returns>Enabled userLicense flags.</returns>
    public LicApplicationFlags EnabledApplications()
    {
      LicApplicationFlags retVal = LicApplicationFlags.LicenseApplication_None;
      if (IsTrying())
      {
        LicApplicationFlags[] all =
          (LicApplicationFlags[])Enum.GetValues(typeof(LicApplicationFlags));
        foreach (LicApplicationFlags app in all)
        {
          retVal |= app;
        }
      }
      else
      {
        foreach (LicenseListData data in _licenses)
        {
          retVal |= data.licensedApplications;
        }
      }
      return retVal;
    }

    /// <summary>
    /// Total enabled flags for hadware licensing.
    /// </summary>
    /// <returns>Enabled special UCs.</returns>
    public LicHardwareFlags EnabledDevices()
    {
      LicHardwareFlags retVal = LicHardwareFlags.LicenseHardware_noDevice;
      if (IsTrying())
      {
        LicHardwareFlags[] all =
          (LicHardwareFlags[])Enum.GetValues(typeof(LicHardwareFlags));
        foreach (LicHardwareFlags dev in all)
        {
          retVal |= dev;
        }
      }
      else
      {
        foreach (LicenseListData data in _licenses)
        {
          retVal |= data.licensedHardware;
        }
      }
      return retVal;
    }

    /// <summary>
    /// Test flag for tried license without license.
    /// </summary>
    /// <returns>True if this system has started the trial mode.</returns>
    public bool HasTried()
    {
      return _hasTried;
    }

    /// <summary>
    /// Test runtime flag for trial mode.
    /// </summary>
    /// <returns>True if this run is running as trial.</returns>
    public bool IsTrying()
    {
      return _isTrying;
    }

    /// <summary>
    /// Time left for trial mode.
    /// </summary>
    /// <returns>If this system has ran any previous trial mode
    /// value is last registered time left from that trial. Value range [0 - 30]</returns>
    public int TrialTimeLeft()
    {
      return _trialTimeLeft;
    }

    /// <summary>
    /// Start the trial license if possible.
    /// </summary>
    /// <returns>Success or failure that the trial started.</returns>
    public bool StartTrial()
    {
      bool retVal = TrialTimeLeft() == 0;
      if (retVal)
      {
        Log.Debug("StartTrial");
        _trialTimeLeft = 30;
        _isTrying = true;
        _hasTried = true;
        if (_callBack != null)
        {
          Log.Debug("StartTrial: _callBack.LicenseChanged");
          LicenseEventArgs callbackEventArgs = new LicenseEventArgs();
          _callBack.LicenseChanged(callbackEventArgs);
        }
      }
      return retVal;
    }

    #region LicenseListData
    /// <summary>
    /// Static list of licenses for easy access.
    /// </summary>
    protected static IList<LicenseListData> _licenses;

    /// <summary>
    /// Get all licenses controlling applications login.
    /// </summary>
    /// <returns>List of licenses as array.</returns>
    public LicenseListData[] GetLicenseData()
    {
      return _licenses.ToArray();
    }

    public bool AddLicense(String license)
    {
      LicenseListData data = new LicenseListData();
      data.licenseCode = license;
      data.licensedApplications = LicApplicationFlags.LicenseApplication_None;
      data.licensedHardware = LicHardwareFlags.LicenseHardware_highLight;
      _licenses.Add(data);
      if (_callBack != null)
      {
        LicenseEventArgs callbackEventArgs = new LicenseEventArgs();
        _callBack.LicenseChanged(callbackEventArgs);
      }

      return true;
    }

    /// <summary>
    /// Force an update to checck for time limited licenses.
    /// </summary>
    public void Refresh()
    {
    }
    #endregion

    #region Trial info
    /// <summary>
    /// Fludge flag for Trial license.
    /// Current state.
    /// </summary>
    private bool _isTrying;
    /// <summary>
    /// Fludge flag for Trial license.
    /// Spent state.
    /// </summary>
    private bool _hasTried;
    /// <summary>
    /// Fludge flag for Trial license.
    /// Time left.
    /// </summary>
    private int _trialTimeLeft;
    #endregion

    #endregion

    #region ICommunicationObject Members
    private bool _subscribed;
    #region Subscribe to selected events
    /// <summary>
    /// Subscribe to events by making a proxy call.
    /// </summary>
    public void Subscribe()
    {
      _subscribed = true;
    }

    /// <summary>
    /// Unsubscribe to events by making a proxy call.
    /// </summary>
    public void UnSubscribe()
    {
      _subscribed = false;
    }
    #endregion
    #endregion
  }
}
