/*
 * Gives the rest of the program one shared connection to the power-board system service. It also
 * reports whether that Windows service is installed and running, and can start it. Connect opens a
 * PowerBoardApi proxy, subscribes OnCallCompletion to every PowerBoardEvent value, and asks the
 * board to refresh its settings. Property setters only send commands through the proxy and leave
 * the cached fields alone. The cached fields change only when the matching completion event
 * reaches OnCallCompletion, which routes it to a Handle method. That method stores the reported
 * value and raises PropertyChanged, so listeners see the board's confirmed state rather than the
 * requested one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Events;

namespace Tobii.Cx.Client
{
  /// <summary>
  /// Every getter returns a field written only by the event handlers below, so a value read right
  /// after a set is still the previous report until the completion arrives.
  /// </summary>
  public class CxApi : INotifyPropertyChanged
  {
    /// <summary>
    /// Name matched against installed services in CxServiceInstalled and CxServiceStatus, and
    /// opened by StartCxService.
    /// </summary>
    private const string CxServiceName = "TobiiCxService";
    private const string CxServiceCommonAppDataFolder = @"Tobii\C-Series System Service";

    /// <summary>
    /// Each type pattern accepts one of two prefixes, a hyphen and exactly twelve digits;
    /// HandleSerialNumberCompleted tries them in C8, C12, C15 order to derive the unit type.
    /// </summary>
    private const string SerialNumberC8RegEx = @"^((MTC08)|(TC08R))-[0-9]{12}$";
    private const string SerialNumberC12RegEx = @"^((MTC12)|(TC12R))-[0-9]{12}$";
    private const string SerialNumberC15RegEx = @"^((MTC15)|(TC15R))-[0-9]{12}$";
    /// <summary>
    /// Matches any two-digit model with the TC..R prefix, so a serial such as TC12R-123456789012
    /// matches both this and the C12 pattern, while MTC12-123456789012 matches only the C12 one.
    /// </summary>
    private const string SerialNumberWithoutRadioModulesRegEx = @"^TC[0-9]{2}R-[0-9]{12}$";

    #region fields

    /// <summary>
    /// Built once, when the class is first used; with the private constructor this is the only
    /// instance, and it is also the sender passed with every PropertyChanged event.
    /// </summary>
    private readonly static CxApi CxApiInstance = new CxApi();

    /// <summary>
    /// Stays null until Connect or Connect(settings) runs and returns to null after Disconnect;
    /// every command member dereferences it, so they require a prior Connect.
    /// </summary>
    private PowerBoardApi _proxy = null;

    /// <summary>
    /// Cached board state, written only by the Handle methods in response to completion events;
    /// until the first report each holds its initializer or type default.
    /// </summary>
    private RgbLedState _leftLedState;
    private RgbLedState _rightLedState;
    private LcdBacklightLevel _lcdBacklightLevel;
    private LcdBacklightLevelParameters _lcdBacklightCfg;
    /// <summary>
    /// Initial values such as NotAttached, Automatic, true and "Unknown" are what the getters
    /// return before the board has reported anything.
    /// </summary>
    private LcdMode _lcdMode = LcdMode.NotAttached;
    private AudioChannel _audioChannel = AudioChannel.StereoBothFront;
    private bool _blueToothEnabled;
    private bool _gsmEnabled;
    private bool _gpsEnabled;
    private bool _tiraEnabled;
    private bool _joystickEnabled;
    private bool _wLanEnabled;
    private PowerSwitchRouting _pwrSwRouting;
    private bool _headphoneOutputEnabled;
    private bool _lcdSuspendAllowed = true;
    private FanMode _fanMode = FanMode.Automatic;
    private bool _buttonBacklightEnabled;
    private bool _touchScreenEnabled = true;
    private int _boardTemperature;
    private int _chassiTemperature;
    private float _voltageLevel12V;
    private float _voltageLevel5V;
    private UnitType _unitType = UnitType.Unknown;
    private string _fwVersion = "Unknown";
    private string _serialNumber = "Unknown";
    private float _currentConsumption;
    private float _powerConsumption;
    private int _fanSpeed;
    private bool _switch1AsOn;
    private bool _switch1AsOff;
    private bool _switch2AsOn;
    private bool _switch2AsOff;
    private int _lightSensorValue;
    private float _powerMeterValue;
    private float _supplyVoltage;
    private bool _flightMode;
    private bool _powerButtonState;
    private short _externalPowerMode;
    private int _fanOnTemperaturePortable;
    private int _fanOffTemperaturePortable;
    private int _fanOnTemperatureMounted;
    private int _fanOffTemperatureMounted;
    /// <summary>
    /// Together with _serviceInstalled this caches the one-time service lookup; once checked, a
    /// later install or uninstall is not noticed by CxServiceInstalled.
    /// </summary>
    private bool _serviceInstalledChecked;
    private bool _serviceInstalled;
    private int _mountedModeAllow;
    private int _speakerOperationAllow;
    private ThermalManagementMode _thermalManagementMode;
    private int _shutdownTemperatureLimitPortable;
    private int _shutdownTemperatureLimitMounted;
    private int _fanSlopePortable;
    private int _fanSlopeMounted;
    private bool _audioInverted;
    private int _portableModeHighTemperatureTimeElapsed;
    /// <summary>
    /// Replaced by a new object for every firmware-line completion, success or failure, and exposed
    /// through FirmwareUpgradeLineCompleted.
    /// </summary>
    private FirmwareUpgradeLineResponseParameters _currentFirmwareUpgradeLineResponse;
    #endregion

    #region Singleton

    /// <summary>
    /// Private so that Instance is the only way to reach the shared state and subscriptions.
    /// </summary>
    private CxApi() { }

    public static CxApi Instance
    {
      get
      {
        return CxApiInstance;
      }
    }

    #endregion

    #region Public Representation of State

    /// <summary>
    /// Returns the board's module flags that the radio setters use to mask their requests; it goes
    /// straight to the proxy, so Connect must have run first.
    /// </summary>
    public HwModules GetAvailableModules()
    {
      return _proxy.GetAvailableModules();
    }

    /// <summary>
    /// After connecting, every setting is re-read from the board's RAM rather than its EEPROM; the
    /// results arrive as completion events that fill the cached fields.
    /// </summary>
    public void Connect()
    {
      ConnectAndSubscribe();
      RefreshAllSettings(false /*From ram*/);
    }

    /// <summary>
    /// Same as Connect, but only the listed settings are refreshed, which leaves the other cached
    /// fields at their defaults until the board reports them.
    /// </summary>
    public void Connect(IList<PowerBoardSetting> settings)
    {
      ConnectAndSubscribe();
      RefreshSettings(false /*From ram*/, settings);
    }

    /// <summary>
    /// Creates the proxy on first use and subscribes only when it has just connected, so calling
    /// Connect again on a live connection adds no duplicate handlers.
    /// </summary>
    private void ConnectAndSubscribe()
    {
      if (_proxy == null)
        _proxy = new PowerBoardApi();

      // The proxy exists but may not be connected, either because it was just created or because
      // it dropped; in both cases it connects again and re-subscribes.
      if (!_proxy.IsConnected)
      {
        _proxy.Connect();

        // Subscribing to every value of the enum means any event the board raises reaches
        // OnCallCompletion; which ones are handled is decided there.
        foreach (PowerBoardEvent ev in Enum.GetValues(typeof(PowerBoardEvent)))
        {
          _proxy.Subscribe<PowerBoardEventArgs>(ev, OnCallCompletion);
        }
      }
    }

    /// <summary>
    /// Clears the subscriptions before disconnecting and then drops the proxy, so the next Connect
    /// builds a new one and subscribes from scratch. When already disconnected it does nothing.
    /// </summary>
    public void Disconnect()
    {
      if (_proxy != null)
      {
        _proxy.ClearAllSubscriptions();
        _proxy.Disconnect();
        // Once this is null, IsConnected reports false and every command member fails until
        // Connect is called again.
        _proxy = null;
      }
    }

    /// <summary>
    /// False both when no proxy exists and when the existing proxy reports itself disconnected.
    /// </summary>
    public bool IsConnected
    {
      get
      {
        return _proxy != null && _proxy.IsConnected;
      }
    }

    /// <summary>
    /// Scans the installed services once and caches the answer; a service named exactly
    /// CxServiceName sets it to true, otherwise it stays false.
    /// </summary>
    public bool CxServiceInstalled
    {
      get
      {
        if (!_serviceInstalledChecked)
        {
          foreach (var service in ServiceController.GetServices())
          {
            if (service.ServiceName == CxServiceName)
            {
              _serviceInstalled = true;
            }
          }
          _serviceInstalledChecked = true;
        }
        return _serviceInstalled;
      }
    }

    /// <summary>
    /// Starts the service and blocks until it reports Running or the timeout passes.
    /// </summary>
    public static void StartCxService(int timeoutMilliseconds)
    {
      try
      {
        using (var serviceController = new ServiceController(CxServiceName))
        {
          TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
          // ServiceController.Start throws if the service is missing or cannot start; that case,
          // and a WaitForStatus timeout, both end in the wrapping exception below.
          serviceController.Start();
          Log.Info(String.Format("Service {0} started, waiting for running status...", CxServiceName));
          serviceController.WaitForStatus(ServiceControllerStatus.Running, timeout);
        }
      }
      catch (Exception e)
      {
        // Every failure is rethrown as one general exception that names the service, with the
        // original kept as InnerException for callers that need the cause.
        throw new Exception("Unable to start service " + CxServiceName, e);
      }
    }

    /// <summary>
    /// Determines the status of the service or <see cref="ServiceControllerStatus.Stopped"/> if it does not exist.
    /// </summary>
    /// <value>The service status.</value>
    public static ServiceControllerStatus CxServiceStatus
    {
      get
      {
        // When UtilityApi.UseServerDummy is set, the service is reported as running without
        // querying Windows.
        if (UtilityApi.UseServerDummy)
        {
          return ServiceControllerStatus.Running;
        }

        var serviceControllers = new ServiceController[] { };
        try
        {
          serviceControllers = ServiceController.GetServices();
        }
        catch (System.ComponentModel.Win32Exception e)
        {
          // During system shutdown the lookup is allowed to fail: the warning is logged and the
          // empty array leaves the loop with nothing to match, so the result is Stopped. Any other
          // Win32 error propagates.
          if (e.NativeErrorCode == 1115) //ERROR_SHUTDOWN_IN_PROGRESS
          {
            Log.WarnFormat(e, "Could not get services, shutdown in progress, native error code: {0}.", e.NativeErrorCode);
          }
          else
            throw;
        }

        try
        {
          foreach (var service in serviceControllers)
          {
            if (service.ServiceName == CxServiceName)
            {
              return service.Status;
            }
          }
        }
        finally
        {
          foreach (var service in serviceControllers)
          {
            service.Dispose();
          }
        }
        // A missing service is reported the same way as a stopped one, so callers cannot tell the
        // two cases apart from this value.
        return ServiceControllerStatus.Stopped;
      }
    }

    /// <summary>
    /// Gets the service config filename: "%CommonApplicationData%\Tobii\C-Series System Service\Tobii.Cx.Client.dll.config"
    /// You can programmatically get a value from the service's configuration file by using
    /// <see cref="System.Configuration.Configuration.AppSettings" />.
    /// </summary>
    /// <value>The service config file name.</value>
    internal static string CxServiceConfigFilename
    {
      get
      {
        // The file name comes from the executing assembly's name, so an assembly named Foo gives
        // Foo.dll.config inside AppDataFolder.
        return Path.Combine(AppDataFolder, Assembly.GetExecutingAssembly().GetName().Name + ".dll.config");
      }
    }

    /// <summary>
    /// Gets the app data folder: "%CommonApplicationData%\Tobii\C-Series System Service"
    /// </summary>
    /// <value>The app data folder name.</value>
    internal static string AppDataFolder
    {
      get
      {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CxServiceCommonAppDataFolder);
      }
    }

    #endregion

    #region setting commands

    /// <summary>
    /// Asks the board to report one setting again; the new value arrives as a completion event, and
    /// any proxy failure is wrapped with the setting's name.
    /// </summary>
    public void RefreshSetting(PowerBoardSetting setting)
    {
      try
      {
        _proxy.RefreshSetting(setting);
      }
      catch (Exception e)
      {
        throw new Exception("Failed to refresh setting " + setting, e);
      }
    }

    /// <summary>
    /// fromEEProm picks the stored values instead of the live RAM ones; Connect passes false.
    /// </summary>
    public void RefreshAllSettings(bool fromEEProm)
    {
      try
      {
        _proxy.RefreshAllSettings(fromEEProm);
      }
      catch (Exception e)
      {
        throw new Exception("Failed to refresh all settings", e);
      }
    }

    public void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings)
    {
      try
      {
        _proxy.RefreshSettings(fromEEProm, settings);
      }
      catch (Exception e)
      {
        throw new Exception("Failed to refresh settings", e);
      }
    }

    /// <summary>
    /// Asks the board to persist its current settings; failures are wrapped in a general exception
    /// like the refresh methods, not logged and rethrown like the commands.
    /// </summary>
    public void StoreAllSettings()
    {
      try
      {
        _proxy.StoreSettings();
      }
      catch (Exception e)
      {
        throw new Exception("Failed to store all settings", e);
      }
    }

    #endregion

    #region commands

    /// <summary>
    /// The resulting level arrives as a PowerMeterClear completion and updates PowerMeterValue the
    /// same way a plain PowerMeter report does.
    /// </summary>
    public void ReadAndClearPowerMeter()
    {
      try
      {
        _proxy.ReadAndClearPowerMeter();
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command", e);
        throw;
      }
    }

    public void PushResetButton()
    {
      try
      {
        _proxy.PushResetButton();
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command", e);
        throw;
      }
    }

    #endregion

    #region LED getters/setters

    /// <summary>
    /// The getter returns the last state the board reported for this LED; the setter sends the
    /// request and leaves the field as it is.
    /// </summary>
    public RgbLedState LeftLedState
    {
      get
      {
        return _leftLedState;
      }
      // The catch logs and rethrows with the original stack trace; this pattern repeats in every
      // setter and command below.
      set
      {
        try
        {
          _proxy.SetRgbLedValue(RgbLedId.LeftLed, value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public RgbLedState RightLedState
    {
      get
      {
        return _rightLedState;
      }
      set
      {
        try
        {
          _proxy.SetRgbLedValue(RgbLedId.RightLed, value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    #endregion

    #region LCD getters/setters

    /// <summary>
    /// Gets or sets the LCD backlight level.
    /// </summary>
    /// <value>The LCD backlight level.</value>
    public LcdBacklightLevel LcdBacklightLevel
    {
      get
      {
        return _lcdBacklightLevel;
      }
      set
      {
        try
        {
          _proxy.SetLcdBacklight(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// Gets or sets the LCD backlight config.
    /// </summary>
    /// <value>The LCD backlight config.</value>
    public LcdBacklightLevelParameters LcdBacklightConfig
    {
      get
      {
        return _lcdBacklightCfg;
      }
      set
      {
        try
        {
          _proxy.SetLcdBacklightLevelParameters(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// Gets or sets the LCD mode.
    /// </summary>
    /// <value>The LCD mode.</value>
    public LcdMode LcdMode
    {
      get
      {
        return _lcdMode;
      }
      set
      {
        try
        {
          _proxy.SetLcdMode(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public AudioChannel AudioChannel
    {
      get
      {
        return _audioChannel;
      }
      set
      {
        try
        {
          _proxy.SetAudioChannel(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    #endregion

    #region Modem getters/setters

    /// <summary>
    /// Set requests are forced on for units whose serial number marks them as having no radio
    /// modules, so false can only reach the board on units with radios.
    /// </summary>
    public bool FlightMode
    {
      get
      {
        return _flightMode;
      }
      set
      {
        try
        {
          // For example, on a TC12R unit false || true sends true, while on an MTC12 unit the
          // value passes through unchanged.
          _proxy.SetFlightModeEnabled(value || UnitHasNoRadioModules);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute FlightMode command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// Like the GPS, GSM, WLAN and TIRA setters, this ANDs the request with the board's module
    /// flags, so on hardware without the module the board always receives false.
    /// </summary>
    public bool BlueToothEnabled
    {
      get
      {
        return _blueToothEnabled;
      }
      set
      {
        try
        {
          // GetAvailableModules is queried on every set, which adds one extra proxy round trip
          // before the command is sent.
          _proxy.SetBlueToothEnabled((GetAvailableModules() & HwModules.HasBlueTooth) > 0 && value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public bool GpsEnabled
    {
      get
      {
        return _gpsEnabled;
      }
      set
      {
        try
        {
          _proxy.SetGpsEnabled((GetAvailableModules() & HwModules.HasGps) > 0 && value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public bool GsmEnabled
    {
      get
      {
        return _gsmEnabled;
      }
      set
      {
        try
        {
          _proxy.SetGsmEnabled((GetAvailableModules() & HwModules.HasGsm) > 0 && value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute GsmEnabled command", e);
          throw;
        }
      }
    }
    /// <summary>
    /// The GsmIgnite completion sets GsmEnabled to true without reading any value from the event.
    /// </summary>
    public void GsmIgnite()
    {
      try
      {
        _proxy.GsmIgnite();
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute GsmIgnite command", e);
        throw;
      }

    }

    public bool WLanRfEnabled
    {
      get
      {
        return _wLanEnabled;
      }
      set
      {
        try
        {
          _proxy.SetWLanRfEnabled((GetAvailableModules() & HwModules.HasWlan) > 0 && value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }

      }
    }

    public bool TiraEnabled
    {
      get
      {
        return _tiraEnabled;
      }
      set
      {
        try
        {
          _proxy.SetTiraEnabled((GetAvailableModules() & HwModules.HasTira) > 0 && value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }


    /// <summary>
    /// Unlike the radio setters, the request is sent without checking the module flags.
    /// </summary>
    public bool JoystickEnabled
    {
      get
      {
        return _joystickEnabled;
      }
      set
      {
        try
        {
          _proxy.SetJoystickEnabled(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    #endregion

    #region Power switch getters/setters

    /// <summary>
    /// The setter sends the whole bit mask; the four PowerUp and PowerDown properties below all go
    /// through it.
    /// </summary>
    public PowerSwitchRouting PowerSwitchRouting
    {
      get
      {
        return _pwrSwRouting;
      }
      set
      {
        try
        {
          _proxy.SetPowerSwitchRoute(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// Changes one bit of the last reported routing and sends the full mask, so the other three
    /// bits keep their last reported state.
    /// </summary>
    public bool PowerUpOnSwitch1
    {
      get
      {
        return _switch1AsOn;
      }
      set
      {
        // Starts from the cached routing rather than the board, so a set made before any routing
        // report builds on the default zero mask.
        PowerSwitchRouting pwrSwRouting = _pwrSwRouting;
        if (value)
          pwrSwRouting |= PowerSwitchRouting.Switch1AsOn;
        else
          pwrSwRouting &= ~PowerSwitchRouting.Switch1AsOn;
        // Goes through the PowerSwitchRouting setter, so the command and its logging are shared.
        // For example, a cached Switch1AsOn|Switch2AsOff with value true sends
        // Switch1AsOn|Switch1AsOff|Switch2AsOff.
        PowerSwitchRouting = pwrSwRouting;
      }
    }

    public bool PowerDownOnSwitch1
    {
      get
      {
        return _switch1AsOff;
      }
      set
      {
        PowerSwitchRouting pwrSwRouting = _pwrSwRouting;
        if (value)
          pwrSwRouting |= PowerSwitchRouting.Switch1AsOff;
        else
          pwrSwRouting &= ~PowerSwitchRouting.Switch1AsOff;
        PowerSwitchRouting = pwrSwRouting;
      }
    }

    public bool PowerUpOnSwitch2
    {
      get
      {
        return _switch2AsOn;
      }
      set
      {
        PowerSwitchRouting pwrSwRouting = _pwrSwRouting;
        if (value)
          pwrSwRouting |= PowerSwitchRouting.Switch2AsOn;
        else
          pwrSwRouting &= ~PowerSwitchRouting.Switch2AsOn;
        PowerSwitchRouting = pwrSwRouting;
      }
    }

    public bool PowerDownOnSwitch2
    {
      get
      {
        return _switch2AsOff;
      }
      set
      {
        PowerSwitchRouting pwrSwRouting = _pwrSwRouting;
        if (value)
          pwrSwRouting |= PowerSwitchRouting.Switch2AsOff;
        else
          pwrSwRouting &= ~PowerSwitchRouting.Switch2AsOff;
        PowerSwitchRouting = pwrSwRouting;
      }
    }

    #endregion

    #region sound getters/setters


    public bool HeadPhoneOutputEnabled
    {
      get
      {
        return _headphoneOutputEnabled;
      }
      set
      {
        try
        {
          _proxy.SetHeadPhoneOutputEnabled(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    #endregion

    #region fan getters/setters

    public bool LcdSuspendAllowed
    {
      get
      {
        return _lcdSuspendAllowed;
      }
      set
      {
        try
        {
          _proxy.SetLcdSuspendAllowed(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public FanMode FanMode
    {
      get
      {
        return _fanMode;
      }
      set
      {
        try
        {
          _proxy.SetFanMode(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public bool ButtonBacklightEnabled
    {
      get
      {
        return _buttonBacklightEnabled;
      }
      set
      {
        try
        {
          _proxy.SetButtonBacklight(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public bool TouchScreenEnabled
    {
      get
      {
        return _touchScreenEnabled;
      }
      set
      {
        try
        {
          _proxy.SetTouchScreenEnabled(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    #endregion


    #region External power

    /// <summary>
    /// Read-only; updated from ExternalPowerButton completion events.
    /// </summary>
    public bool PowerButtonState
    {
      get
      {
        return _powerButtonState;
      }
    }

    /// <summary>
    /// Gets or sets the external power mode.
    /// </summary>
    /// <value>The external power mode.</value>
    public short ExternalPowerMode
    {
      get
      {
        return _externalPowerMode;
      }
      set
      {
        try
        {
          _proxy.SetExternalPowerEnabled(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }


    #endregion


    #region Properties and functions related to Thermal Management

    /// <summary>
    /// The board takes all four thresholds in one command, so this setter pairs the new value with
    /// the last reported other three, which are zero until a FanControlTemperatures completion has
    /// arrived. The three setters below follow the same pattern.
    /// </summary>
    public int FanOnTemperaturePortable
    {
      get
      {
        return _fanOnTemperaturePortable;
      }
      set
      {
        try
        {
          // Argument order is portable on, portable off, mounted on, mounted off; the other three
          // setters and SetFanControlTemperature keep that order.
          _proxy.SetFanControlTemperature(value, _fanOffTemperaturePortable, _fanOnTemperatureMounted, _fanOffTemperatureMounted);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public int FanOffTemperaturePortable
    {
      get
      {
        return _fanOffTemperaturePortable;
      }
      set
      {
        try
        {
          _proxy.SetFanControlTemperature(_fanOnTemperaturePortable, value, _fanOnTemperatureMounted, _fanOffTemperatureMounted);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public int FanOnTemperatureMounted
    {
      get
      {
        return _fanOnTemperatureMounted;
      }
      set
      {
        try
        {
          _proxy.SetFanControlTemperature(_fanOnTemperaturePortable, _fanOffTemperaturePortable, value, _fanOffTemperatureMounted);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    public int FanOffTemperatureMounted
    {
      get
      {
        return _fanOffTemperatureMounted;
      }
      set
      {
        try
        {
          _proxy.SetFanControlTemperature(_fanOnTemperaturePortable, _fanOffTemperaturePortable, _fanOnTemperatureMounted, value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// Sends all four thresholds at once and so does not depend on the cached values, unlike the
    /// single-value setters above.
    /// </summary>
    public void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted)
    {
      try
      {
        _proxy.SetFanControlTemperature(fanOnTemperaturePortable, fanOffTemperaturePortable, fanOnTemperatureMounted, fanOffTemperatureMounted);
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command", e);
        throw;
      }
    }
    #endregion

    /// <summary>
    /// The only property that reads the proxy directly instead of a cached field; its completion
    /// handler therefore only raises PropertyChanged.
    /// </summary>
    public bool AudioLoopbackActive
    {
      get
      {
        return _proxy.AudioLoopbackActive;
      }
      set
      {
        try
        {
          _proxy.AudioLoopbackActive = value;
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// Read-only here; changes go through SetMountedModeAllow, whose permanent flag is passed to
    /// the board unchanged.
    /// </summary>
    public int MountedModeAllow
    {
      get
      {
        return _mountedModeAllow;
      }
    }

    /// <summary>
    /// The cached value is updated only by the MountedModeAllow completion, not by this call.
    /// </summary>
    public void SetMountedModeAllow(int value, bool permanent)
    {
      try
      {
        _proxy.SetMountedModeAllow(value, permanent);
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command in SetMountedModeAllow", e);
        throw;
      }
    }

    public int SpeakerOperationAllow
    {
      get
      {
        return _speakerOperationAllow;
      }
    }

    public void SetSpeakerOperationAllow(int value, bool permanent)
    {
      try
      {
        _proxy.SetSpeakerOperationAllow(value, permanent);
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command SpeakerOperationAllowPermanent", e);
        throw;
      }
    }

    /// <summary>
    /// Like the other setters, the getter keeps returning the previous mode until the
    /// ThermalManagementMode completion arrives.
    /// </summary>
    public ThermalManagementMode ThermalManagementMode
    {
      get
      {
        return _thermalManagementMode;
      }
      set
      {
        try
        {
          _proxy.SetThermalManagementMode(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// The board and chassis temperatures arrive together in one Temperature event, and each raises
    /// PropertyChanged only when its own value differs.
    /// </summary>
    public int BoardTemperature
    {
      get
      {
        return _boardTemperature;
      }
    }

    public int ChassiTemperature
    {
      get
      {
        return _chassiTemperature;
      }
    }

    public int ShutdownTemperatureLimitPortable
    {
      get
      {
        return _shutdownTemperatureLimitPortable;
      }
    }

    public int ShutdownTemperatureLimitMounted
    {
      get
      {
        return _shutdownTemperatureLimitMounted;
      }
    }

    public int FanSlopePortable
    {
      get
      {
        return _fanSlopePortable;
      }
    }

    public int FanSlopeMounted
    {
      get
      {
        return _fanSlopeMounted;
      }
    }

    public float VoltageLevel12V
    {
      get
      {
        return _voltageLevel12V;
      }
    }

    public float VoltageLevel5V
    {
      get
      {
        return _voltageLevel5V;
      }
    }

    /// <summary>
    /// Written both by UnitType events, which are ignored when Unknown, and by serial number
    /// events, which can set Unknown; whichever arrives last wins.
    /// </summary>
    public UnitType UnitType
    {
      get
      {
        return _unitType;
      }
    }

    public string FirmwareVersion
    {
      get
      {
        return _fwVersion;
      }
    }

    public string SerialNumber
    {
      get
      {
        return _serialNumber;
      }
    }

    public float CurrentConsumption
    {
      get
      {
        return _currentConsumption;
      }
    }

    public float PowerConsumption
    {
      get
      {
        return _powerConsumption;
      }
    }

    public int FanSpeedRpm
    {
      get
      {
        return _fanSpeed;
      }
    }

    public int LightSensorValue
    {
      get
      {
        return _lightSensorValue;
      }
    }

    public float PowerMeterValue
    {
      get
      {
        return _powerMeterValue;
      }
    }

    public float SupplyVoltage
    {
      get
      {
        return _supplyVoltage;
      }
    }

    public bool AudioInverted
    {
      get
      {
        return _audioInverted;
      }
      set
      {
        try
        {
          _proxy.SetAudioInverted(value);
        }
        catch (Exception e)
        {
          Log.Warn("Failed to execute command", e);
          throw;
        }
      }
    }

    /// <summary>
    /// The upgrade order is BeginFirmwareUpgrade, one FirmwareUpgrade call per line, then
    /// EndFirmwareUpgrade; each line's result is reported through FirmwareUpgradeLineCompleted.
    /// </summary>
    public void BeginFirmwareUpgrade()
    {
      try
      {
        _proxy.BeginFirmwareUpgrade();
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command BeginFirmwareUpgrade.", e);
        throw;
      }
    }

    public void EndFirmwareUpgrade()
    {
      try
      {
        _proxy.EndFirmwareUpgrade();
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command EndFirmwareUpgrade.", e);
        throw;
      }
    }

    /// <summary>
    /// Holds only the most recent line response, so a caller sending lines faster than it reads
    /// this property sees only the latest one.
    /// </summary>
    public FirmwareUpgradeLineResponseParameters FirmwareUpgradeLineCompleted
    {
      get
      {
        return _currentFirmwareUpgradeLineResponse;
      }
    }

    /// <summary>
    /// The line number and content go to the proxy unchanged, and both are written into the warning
    /// if the call fails.
    /// </summary>
    public void FirmwareUpgrade(int linenumber, string content)
    {
      try
      {
        _proxy.FirmwareUpgrade(linenumber, content);
      }
      catch (Exception e)
      {
        Log.Warn("Failed to execute command FirmwareUpgrade, linenumber: " + linenumber + ", content: " + content, e);
        throw;
      }
    }

    public int PortableModeHighTemperatureTimeElapsed
    {
      get
      {
        return _portableModeHighTemperatureTimeElapsed;
      }
    }

    /// <summary>
    /// Before a serial number arrives, SerialNumber is "Unknown", which does not match, so the unit
    /// counts as having radios until then.
    /// </summary>
    public bool UnitHasNoRadioModules
    {
      get
      {
        // The pattern is built on every read, including each FlightMode set and each serial number
        // event.
        return new Regex(SerialNumberWithoutRadioModulesRegEx).IsMatch(SerialNumber);
      }
    }

    #region command completion receiver

    /// <summary>
    /// Runs for every subscribed event and turns it into cached state plus PropertyChanged
    /// notifications; all exceptions are caught below so no handler failure escapes to the proxy.
    /// </summary>
    private void OnCallCompletion(object sender, PowerBoardEventArgs e)
    {
      try
      {
        // A failed call or invalid arguments changes no cached field, so the properties keep their
        // last good value and only a warning is logged.
        if (!e.Success || !e.ValidArguments)
        {
          Log.Warn(String.Format("Call completion failed, ID={0}, Success={1}, ValidArguments={2}", e.ID, e.Success, e.ValidArguments));
        }
        else
        {
          // Each case casts the general event args to the type its handler expects; a mismatch
          // raises an InvalidCastException, which ends up in the outer catch.
          switch (e.ID)
          {
            /* Ignore these events */
            case PowerBoardEvent.PowerBoardEvent_FanTemperatures:
            // These events are received but change no state and raise no notification here.
            case PowerBoardEvent.PowerBoardEvent_ButtonBacklight:
            case PowerBoardEvent.PowerBoardEvent_UsbCharging:
            case PowerBoardEvent.PowerBoardEvent_UsbPowerInstalled:
            case PowerBoardEvent.PowerBoardEvent_WatchdogIsNoLongerEnabled:
              break;

            // Both LED events go to the same handler, which uses the event's LED bits rather than
            // the event ID to decide which side to update.
            case PowerBoardEvent.PowerBoardEvent_LedA:
              HandleRgbLedValueCompleted((RgbLedEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_LedB:
              HandleRgbLedValueCompleted((RgbLedEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_TuneBacklight:
              HandleLcdBacklightCompleted((LcdBacklightLevelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_TuneBacklightConfig:
              HandleLcdBacklightParametersCompleted((LcdBacklightLevelParametersEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_LcdMode:
              HandleLcdModeCompleted((LcdModeEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_AudioChannel:
              HandleAudioChannelCompleted((AudioChannelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_FlightMode:
              HandleFlightModeEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Gsm:
              HandleGsmEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_BlueTooth:
              HandleBlueToothEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Gps:
              HandleGpsEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Tira:
              HandleTiraEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Joystick:
              HandleJoystickEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Wlan:
              HandleWLanRfEnabledCompleted((WLanRfEnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_PowerSwitchRouting:
              HandlePowerSwitchRouteCompleted((PowerSwitchRoutingEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Headphone:
              HandleHeadPhoneOutputEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_LcdSuspendAllowed:
              HandleLcdSuspendAllowedCompleted((LcdSuspendAllowedEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_FanMode:
              HandleFanModeCompleted((FanModeEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_LightButton:
              HandleButtonBacklightCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_TouchScreen:
              HandleTouchScreenEnabledCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Temperature:
              HandleTemperatureCompleted((TemperatureEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Voltage12V:
              HandleVoltage12VCompleted((LevelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_Voltage5V:
              HandleVoltage5VCompleted((LevelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_UnitType:
              HandleUnitTypeCompleted((UnitTypeEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_FwVersion:
              HandleFirmwareVersionCompleted((TextEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_SerialNumber:
              HandleSerialNumberCompleted((TextEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_CurrentConsumption:
              HandleCurrentConsumptionCompleted((LevelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_PowerConsumption:
              HandlePowerConsumptionCompleted((LevelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_FanSpeed:
              HandleFanSpeedCompleted((FanSpeedEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_LightSensor:
              HandleLightSensorCompleted((LightSensorEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_PowerMeter:
              HandlePowerMeterCompleted((LevelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_SupplyVoltage:
              HandleSupplyVoltageCompleted((LevelEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_ExternalPowerButton:
              HandlePowerButtonStateCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_ExternalPower:
              HandleExternalPowerEnabledCompleted((ExternalPowerEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_FanControlTemperatures:
              HandleFanControlTemperatureCompleted((FanControlTemperatureEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_AudioLoopbackActive:
              HandleAudioLoopbackActiveCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_MountedModeAllow:
              HandleMountedModeAllowCompleted((IntEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_SpeakerOperationAllow:
              HandleSpeakerOperationAllowCompleted((IntEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_ThermalManagementMode:
              HandleThermalManagementModeCompleted((ThermalManagementModeEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_ShutdownTemperatureLimits:
              HandleShutdownTemperatureLimitsCompleted((ShutdownTemperatureLimitsEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_FanSlope:
              HandleFanSlopeCompleted((FanSlopeEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_AudioInverted:
              HandleAudioInvertedCompleted((EnabledEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_PortableModeHighTemperatureTimeElapsed:
              HandlePortableModeHighTemperatureTimeElapsedCompleted((IntEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_GsmIgnite:
              HandleGsmIgniteCompleted((EmptyEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_GsmKill:
              HandleGsmKillCompleted((EmptyEventArgs)e);
              break;
            case PowerBoardEvent.PowerBoardEvent_PowerMeterClear:
              HandleReadAndClearPowerMeterCompleted((LevelEventArgs)e);
              break;
            // Any subscribed ID without a case here, including events that are handled only in the
            // second switch, is logged as unknown.
            default:
              Log.Warn(String.Format("Unknown completion event, ID={0}", e.ID));
              break;
          }
        }

        // Runs even for failed or invalid completions, so a rejected firmware line still produces
        // a response object carrying Success set to false.
        switch (e.ID)
        {
          case PowerBoardEvent.PowerBoardEvent_FirmwareUpgradeLine:
            HandleFirmwareUpgradeLineCompleted((IntEventArgs)e);
            break;
        }
      }
      catch (Exception err)
      {
        // Exceptions are logged with the event ID and then swallowed, so one bad event neither
        // stops later ones nor reaches the proxy.
        Log.ErrorFormat(err, "Error in command completion, ID={0}", e.ID);
      }
    }
    #endregion command completion receiver

    #region Property Changed

    /// <summary>
    /// Property changed event hander. When a property is changed, this event is fired.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Called when a property has changed.
    /// </summary>
    /// <param name="name">The name of the property that was changed.</param>
    private void OnPropertyChanged(string name)
    {
      // The sender is always the singleton instance, whichever thread the completion arrived on.
      EventHelper.Fire(PropertyChanged, CxApiInstance, new PropertyChangedEventArgs(name));
    }

    #endregion Property Changed

    #region event proxies

    /// <summary>
    /// A flags value with both LED bits set writes the same state to both sides and raises two
    /// notifications, one per side.
    /// </summary>
    private void HandleRgbLedValueCompleted(RgbLedEventArgs e)
    {
      // Leds is tested as a bit mask, so an event for only the right LED leaves _leftLedState
      // unchanged.
      if ((e.Leds & RgbLedId.LeftLed) > 0)
      {
        _leftLedState = e.LedState;
        OnPropertyChanged("LeftLedState");
      }

      if ((e.Leds & RgbLedId.RightLed) > 0)
      {
        _rightLedState = e.LedState;
        OnPropertyChanged("RightLedState");
      }
    }

    /// <summary>
    /// This handler and the similar plain ones below notify on every report, even an unchanged
    /// value; the temperature, voltage, consumption and fan handlers notify only when the value
    /// differs.
    /// </summary>
    private void HandleLcdBacklightCompleted(LcdBacklightLevelEventArgs e)
    {
      _lcdBacklightLevel = e.Level;
      OnPropertyChanged("LcdBacklightLevel");
    }

    private void HandleLcdBacklightParametersCompleted(LcdBacklightLevelParametersEventArgs e)
    {
      _lcdBacklightCfg = e.Parameters;
      OnPropertyChanged("LcdBacklightConfig");
    }

    private void HandleLcdModeCompleted(LcdModeEventArgs e)
    {
      _lcdMode = e.Mode;
      OnPropertyChanged("LcdMode");
    }

    private void HandleAudioChannelCompleted(AudioChannelEventArgs e)
    {
      _audioChannel = e.Channel;
      OnPropertyChanged("AudioChannel");
    }

    /// <summary>
    /// Stores what the board reports, which on radio-less units is true even when false was
    /// requested.
    /// </summary>
    private void HandleFlightModeEnabledCompleted(EnabledEventArgs e)
    {
      _flightMode = e.Enabled;
      OnPropertyChanged("FlightMode");
    }

    private void HandleBlueToothEnabledCompleted(EnabledEventArgs e)
    {
      _blueToothEnabled = e.Enabled;
      OnPropertyChanged("BlueToothEnabled");
    }

    private void HandleGpsEnabledCompleted(EnabledEventArgs e)
    {
      _gpsEnabled = e.Enabled;
      OnPropertyChanged("GpsEnabled");
    }

    private void HandleWLanRfEnabledCompleted(WLanRfEnabledEventArgs e)
    {
      _wLanEnabled = e.Enabled;
      OnPropertyChanged("WLanRfEnabled");
    }

    private void HandleGsmEnabledCompleted(EnabledEventArgs e)
    {
      _gsmEnabled = e.Enabled;
      OnPropertyChanged("GsmEnabled");
    }

    /// <summary>
    /// GsmKill and GsmIgnite completions carry no value, so the cached state is set to false or
    /// true directly.
    /// </summary>
    private void HandleGsmKillCompleted(EmptyEventArgs e)
    {
      _gsmEnabled = false;
      OnPropertyChanged("GsmEnabled");
    }

    private void HandleGsmIgniteCompleted(EmptyEventArgs e)
    {
      _gsmEnabled = true;
      OnPropertyChanged("GsmEnabled");
    }

    private void HandleTiraEnabledCompleted(EnabledEventArgs e)
    {
      _tiraEnabled = e.Enabled;
      OnPropertyChanged("TiraEnabled");
    }

    private void HandleJoystickEnabledCompleted(EnabledEventArgs e)
    {
      _joystickEnabled = e.Enabled;
      OnPropertyChanged("JoystickEnabled");
    }

    /// <summary>
    /// Splits the routing mask into its four bits and updates each mirrored bool separately.
    /// </summary>
    private void HandlePowerSwitchRouteCompleted(PowerSwitchRoutingEventArgs e)
    {
      var switch1on = (e.Routing & PowerSwitchRouting.Switch1AsOn) > 0;
      var switch1Off = (e.Routing & PowerSwitchRouting.Switch1AsOff) > 0;
      var switch2on = (e.Routing & PowerSwitchRouting.Switch2AsOn) > 0;
      var switch2Off = (e.Routing & PowerSwitchRouting.Switch2AsOff) > 0;

      // Each bool raises its own PropertyChanged only when its bit changed; a report identical to
      // the cache raises none of the four.
      if (switch1on != _switch1AsOn)
      {
        _switch1AsOn = switch1on;
        OnPropertyChanged("PowerUpOnSwitch1");
      }

      if (switch1Off != _switch1AsOff)
      {
        _switch1AsOff = switch1Off;
        OnPropertyChanged("PowerDownOnSwitch1");
      }

      if (switch2on != _switch2AsOn)
      {
        _switch2AsOn = switch2on;
        OnPropertyChanged("PowerUpOnSwitch2");
      }

      if (switch2Off != _switch2AsOff)
      {
        _switch2AsOff = switch2Off;
        OnPropertyChanged("PowerDownOnSwitch2");
      }

      // The whole mask is stored and announced on every report, so the bit setters always build on
      // the latest routing.
      _pwrSwRouting = e.Routing;
      OnPropertyChanged("PowerSwitchRouting");
    }

    private void HandleHeadPhoneOutputEnabledCompleted(EnabledEventArgs e)
    {
      _headphoneOutputEnabled = e.Enabled;
      OnPropertyChanged("HeadPhoneOutputEnabled");
    }

    private void HandleLcdSuspendAllowedCompleted(LcdSuspendAllowedEventArgs e)
    {
      _lcdSuspendAllowed = e.SuspendAllowed;
      OnPropertyChanged("LcdSuspendAllowed");
    }

    private void HandleFanModeCompleted(FanModeEventArgs e)
    {
      _fanMode = e.Mode;
      OnPropertyChanged("FanMode");
    }

    private void HandleButtonBacklightCompleted(EnabledEventArgs e)
    {
      _buttonBacklightEnabled = e.Enabled;
      OnPropertyChanged("ButtonBacklightEnabled");
    }

    private void HandleTouchScreenEnabledCompleted(EnabledEventArgs e)
    {
      _touchScreenEnabled = e.Enabled;
      OnPropertyChanged("TouchScreenEnabled");
    }

    /// <summary>
    /// The two temperatures are compared and notified independently, so a change in one raises only
    /// that property's event.
    /// </summary>
    private void HandleTemperatureCompleted(TemperatureEventArgs e)
    {
      // Starts from the field default of 0, so a first report of exactly 0 raises no notification.
      if (e.BoardTemperature != _boardTemperature)
      {
        _boardTemperature = e.BoardTemperature;
        OnPropertyChanged("BoardTemperature");
      }
      if (e.ChassiTemperature != _chassiTemperature)
      {
        _chassiTemperature = e.ChassiTemperature;
        OnPropertyChanged("ChassiTemperature");
      }
    }

    private void HandleShutdownTemperatureLimitsCompleted(ShutdownTemperatureLimitsEventArgs e)
    {
      if (e.PortableValue != _shutdownTemperatureLimitPortable)
      {
        _shutdownTemperatureLimitPortable = e.PortableValue;
        OnPropertyChanged("ShutdownTemperatureLimitPortable");
      }
      if (e.MountedValue != _shutdownTemperatureLimitMounted)
      {
        _shutdownTemperatureLimitMounted = e.MountedValue;
        OnPropertyChanged("ShutdownTemperatureLimitMounted");
      }
    }

    private void HandleFanSlopeCompleted(FanSlopeEventArgs e)
    {
      if (e.PortableValue != _fanSlopePortable)
      {
        _fanSlopePortable = e.PortableValue;
        OnPropertyChanged("FanSlopePortable");
      }
      if (e.MountedValue != _fanSlopeMounted)
      {
        _fanSlopeMounted = e.MountedValue;
        OnPropertyChanged("FanSlopeMounted");
      }
    }

    /// <summary>
    /// Float levels are compared exactly; any difference, however small, stores the value and
    /// notifies.
    /// </summary>
    private void HandleVoltage12VCompleted(LevelEventArgs e)
    {
      if (e.Level != _voltageLevel12V)
      {
        _voltageLevel12V = e.Level;
        OnPropertyChanged("VoltageLevel12V");
      }
    }

    private void HandleVoltage5VCompleted(LevelEventArgs e)
    {
      if (e.Level != _voltageLevel5V)
      {
        _voltageLevel5V = e.Level;
        OnPropertyChanged("VoltageLevel5V");
      }
    }

    /// <summary>
    /// An Unknown report is ignored, so a type already known, for example from the serial number,
    /// is not overwritten by it.
    /// </summary>
    private void HandleUnitTypeCompleted(UnitTypeEventArgs e)
    {
      if (e.UnitType != UnitType.Unknown)
      {
        _unitType = e.UnitType;
        OnPropertyChanged("UnitType");
      }
    }

    private void HandleFirmwareVersionCompleted(TextEventArgs e)
    {
      _fwVersion = e.Text;
      OnPropertyChanged("FirmwareVersion");
    }

    /// <summary>
    /// Stores the serial, derives the unit type from it, and forces flight mode on for radio-less
    /// units before notifying.
    /// </summary>
    private void HandleSerialNumberCompleted(TextEventArgs e)
    {
      _serialNumber = e.Text;

      // The first matching pattern wins. TC15R-123456789012 gives C15, while a serial with an
      // unlisted model number gives Unknown; unlike HandleUnitTypeCompleted, this branch does
      // overwrite the type with Unknown.
      if (new Regex(SerialNumberC8RegEx).IsMatch(_serialNumber))
        _unitType = UnitType.C8;
      else if (new Regex(SerialNumberC12RegEx).IsMatch(_serialNumber))
        _unitType = UnitType.C12;
      else if (new Regex(SerialNumberC15RegEx).IsMatch(_serialNumber))
        _unitType = UnitType.C15;
      else
        _unitType = UnitType.Unknown;

      // Goes through the public FlightMode setter, so this sends a command to the board during
      // event handling; if it throws, the notifications below are skipped and the error is logged
      // by OnCallCompletion.
      if (UnitHasNoRadioModules)
        FlightMode = true;

      // UnitHasNoRadioModules has no field; it is announced here because its computed value
      // depends on the serial just stored.
      OnPropertyChanged("SerialNumber");
      OnPropertyChanged("UnitHasNoRadioModules");
      OnPropertyChanged("UnitType");
    }

    private void HandleCurrentConsumptionCompleted(LevelEventArgs e)
    {
      if (e.Level != _currentConsumption)
      {
        _currentConsumption = e.Level;
        OnPropertyChanged("CurrentConsumption");
      }
    }

    private void HandlePowerConsumptionCompleted(LevelEventArgs e)
    {
      if (e.Level != _powerConsumption)
      {
        _powerConsumption = e.Level;
        OnPropertyChanged("PowerConsumption");
      }
    }

    /// <summary>
    /// Notifies only when the RPM differs from the cached value; the first report of 0 raises
    /// nothing.
    /// </summary>
    private void HandleFanSpeedCompleted(FanSpeedEventArgs e)
    {
      if (_fanSpeed != e.SpeedRpm)
      {
        _fanSpeed = e.SpeedRpm;
        OnPropertyChanged("FanSpeedRpm");
      }
    }

    /// <summary>
    /// The light sensor, power meter and supply voltage handlers notify on every report, even when
    /// the value is unchanged.
    /// </summary>
    private void HandleLightSensorCompleted(LightSensorEventArgs e)
    {
      _lightSensorValue = e.Level;
      OnPropertyChanged("LightSensorValue");
    }

    private void HandlePowerMeterCompleted(LevelEventArgs e)
    {
      _powerMeterValue = e.Level;
      OnPropertyChanged("PowerMeterValue");
    }

    private void HandleSupplyVoltageCompleted(LevelEventArgs e)
    {
      _supplyVoltage = e.Level;
      OnPropertyChanged("SupplyVoltage");
    }

    /// <summary>
    /// Writes the same field and property name as HandlePowerMeterCompleted, so listeners cannot
    /// tell a read-and-clear result from a plain meter report.
    /// </summary>
    private void HandleReadAndClearPowerMeterCompleted(LevelEventArgs e)
    {
      _powerMeterValue = e.Level;
      OnPropertyChanged("PowerMeterValue");
    }

    private void HandlePowerButtonStateCompleted(EnabledEventArgs e)
    {
      _powerButtonState = e.Enabled;
      OnPropertyChanged("PowerButtonState");
    }

    /// <summary>
    /// Stores the short mode value that ExternalPowerMode returns and raises PropertyChanged for
    /// ExternalPowerMode.
    /// </summary>
    private void HandleExternalPowerEnabledCompleted(ExternalPowerEventArgs e)
    {
      _externalPowerMode = e.Value;
      OnPropertyChanged("ExternalPowerMode");
    }

    /// <summary>
    /// Each of the four thresholds is compared and notified separately, and all four are stored
    /// here; the single-value setters above read these fields for the other three thresholds.
    /// </summary>
    private void HandleFanControlTemperatureCompleted(FanControlTemperatureEventArgs e)
    {
      if (_fanOnTemperaturePortable != e.FanOnTemperaturePortable)
      {
        _fanOnTemperaturePortable = e.FanOnTemperaturePortable;
        OnPropertyChanged("FanOnTemperaturePortable");
      }
      if (_fanOffTemperaturePortable != e.FanOffTemperaturePortable)
      {
        _fanOffTemperaturePortable = e.FanOffTemperaturePortable;
        OnPropertyChanged("FanOffTemperaturePortable");
      }
      if (_fanOnTemperatureMounted != e.FanOnTemperatureMounted)
      {
        _fanOnTemperatureMounted = e.FanOnTemperatureMounted;
        OnPropertyChanged("FanOnTemperatureMounted");
      }
      if (_fanOffTemperatureMounted != e.FanOffTemperatureMounted)
      {
        _fanOffTemperatureMounted = e.FanOffTemperatureMounted;
        OnPropertyChanged("FanOffTemperatureMounted");
      }
    }

    /// <summary>
    /// Nothing is cached because AudioLoopbackActive reads the proxy; the handler logs the reported
    /// flag and tells listeners to read the property again.
    /// </summary>
    private void HandleAudioLoopbackActiveCompleted(EnabledEventArgs e)
    {
      Log.Info("CxApi.HandleAudioLoopbackActiveCompleted, enabled = " + (e != null ? e.Enabled.ToString() : string.Empty));
      OnPropertyChanged("AudioLoopbackActive");
    }

    /// <summary>
    /// Holds the integer as the board reported it; SetMountedModeAllow's permanent flag does not
    /// show up in this value.
    /// </summary>
    private void HandleMountedModeAllowCompleted(IntEventArgs e)
    {
      _mountedModeAllow = e.Value;
      OnPropertyChanged("MountedModeAllow");
    }

    private void HandleSpeakerOperationAllowCompleted(IntEventArgs e)
    {
      _speakerOperationAllow = e.Value;
      OnPropertyChanged("SpeakerOperationAllow");
    }

    private void HandleThermalManagementModeCompleted(ThermalManagementModeEventArgs e)
    {
      _thermalManagementMode = e.Mode;
      OnPropertyChanged("ThermalManagementMode");
    }

    private void HandleAudioInvertedCompleted(EnabledEventArgs e)
    {
      _audioInverted = e.Enabled;
      OnPropertyChanged("AudioInverted");
    }

    private void HandlePortableModeHighTemperatureTimeElapsedCompleted(IntEventArgs e)
    {
      _portableModeHighTemperatureTimeElapsed = e.Value;
      OnPropertyChanged("PortableModeHighTemperatureTimeElapsed");
    }

    /// <summary>
    /// Pairs the call's success flag with the reported integer, so a caller can match each result
    /// to the line it sent.
    /// </summary>
    private void HandleFirmwareUpgradeLineCompleted(IntEventArgs e)
    {
      _currentFirmwareUpgradeLineResponse = new FirmwareUpgradeLineResponseParameters(e.Success, e.Value);
      OnPropertyChanged("FirmwareUpgradeLineCompleted");
    }
    #endregion event proxies

  }
}
