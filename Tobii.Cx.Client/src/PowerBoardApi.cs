/*
 * Wraps a power board hardware service behind a lazily connected client. Each public operation
 * first calls TestConnection, which builds a service client through Connect when none exists, and
 * then forwards the call. Connect builds either an in-process dummy client or a real service
 * client configured from the service config file. Both kinds are bound to one shared callback
 * object that holds the local event sinks. A counter makes sure the server-side event subscription
 * is requested once per connection and released in Disconnect. Any exception from a forwarded call
 * is logged, drops the connection and is rethrown, so the next call reconnects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Events;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// PowerBoardApi for accessing yellow board hardware services.
    /// Application level
    /// </summary>
    public class PowerBoardApi : IPowerBoardApi, IDisposable
    {

        #region fields

        /// <summary>
        /// Guards building and tearing down the service client in Connect and Disconnect. C# lock
        /// is reentrant, so Connect can call Disconnect while already holding it.
        /// </summary>
        private readonly object _lockObj = new object();

        /// <summary>
        /// Current service client. Null means not connected, and that null check is all IsConnected
        /// looks at. Connect replaces it, and Disconnect, Dispose and failed connects clear it.
        /// </summary>
        private Server.ICxPowerBoardApi _powerboardService;
        /// <summary>
        /// Holds the local event sinks and outlives every connection, so sinks registered before a
        /// reconnect are still there for the next client.
        /// </summary>
        private readonly CxPowerBoardApiCallback _callBack;
        /// <summary>
        /// Duplex context around the callback, created once and shared by every real client Connect
        /// builds; it stays null when the dummy is used.
        /// </summary>
        private readonly System.ServiceModel.InstanceContext _callBackContext;

        /// <summary>
        /// Counts subscribe requests on the current connection. The server-side Subscribe is sent
        /// only when this goes from 0 to 1, and Disconnect resets it to 0. Example: two Subscribe
        /// calls on a fresh connection give 1 (server call sent) and then 2 (no call).
        /// </summary>
        private int _serverEventSubscriptions;
            // Event subscriptions in the yellow board service,  => poperty subscriptions from CxPowerBoardApiCallback

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PowerBoardApi()
        {
            // The constructor never connects; the first call that goes through TestConnection
            // does.
            try
            {
                _powerboardService = null;
                _callBack = new CxPowerBoardApiCallback();
                // The dummy client takes the callback directly, so no InstanceContext is needed in
                // that mode.
                if (!UtilityApi.UseServerDummy)
                {
                    _callBackContext = new System.ServiceModel.InstanceContext(_callBack);
                }
            }
            catch (IOException exception)
            {
                _powerboardService = null;
                // If the failure happened before _callBack was assigned, it is still null and
                // FireInfoMessageEvent drops this message; the error still reaches the log.
                FireInfoMessageEvent("Cx_Client_powerBoardApi_NoConnection", "No connection to hardware service.",InfoSeverity.Error);
                Log.Fatal("Hardware service failure", exception);
            }
        }

        #region server service connection

        /// <summary>
        /// Connects to the server the first time a client calls the method
        /// this method also resets the callback as it may have been unsubscribed.
        /// </summary>
        public bool Connect()
        {
            // An IOException leaves the instance disconnected and returns false. Any other
            // exception tears down the half-built client, resets the counter and propagates,
            // including through every method that reaches here via TestConnection.
            try
            {
                lock (_lockObj)
                {
                    // disconnect first since we can not add event subscriptions after connected
                    if (_powerboardService != null)
                    {
                        Disconnect();
                    }
                    if (UtilityApi.UseServerDummy)
                    {
                        Log.Info("Connect: new CxPowerBoardApiClientDummy");
                        // The dummy gets the same callback object, so events it raises reach the
                        // same sinks as with the real client.
                        _powerboardService = new CxPowerBoardApiClientDummy(_callBack);
                    }
                    else
                    {
                        // EnsureChannel runs inside the try, so any exception it throws is handled
                        // by the catch blocks below instead of surfacing on a later forwarded
                        // call.
                        _powerboardService =
                            new Server.CxPowerBoardApiClient(_callBackContext,
                                AppConfigHelper.GetAppConfigFromFile(CxApi.CxServiceConfigFilename));
                        ((Server.CxPowerBoardApiClient) _powerboardService).EnsureChannel();
                    }
                    
                    // Re-requests server events only when sinks already exist on the callback, as
                    // after a reconnect. Disconnect reset the counter, so the increment gives 1
                    // and Subscribe is sent once. With no sinks the counter stays 0, and the first
                    // Subscribe<TEventArgs> call does this step instead.
                    if (_callBack.AnySubscriptions() && Interlocked.Increment(ref _serverEventSubscriptions) == 1)
                    {
                        Log.Debug("Connect: _powerboardService.Subscribe: ServerEventSubscriptions: " +
                                  _serverEventSubscriptions);
                        _powerboardService.Subscribe();
                    }
                }
            }
            catch (IOException exception)
            {
                _powerboardService = null;
                FireInfoMessageEvent("Cx_Client_powerBoardApi_NoConnection", "No connection to hardware service.", InfoSeverity.Error);
                Log.Fatal("Connect to hardware service failure", exception);
            }
            catch (Exception)
            {
                (_powerboardService as IDisposable)?.Dispose();
                // Clearing the field makes IsConnected false, so the next call through
                // TestConnection tries Connect again; the original exception is then rethrown.
                _powerboardService = null;
                _serverEventSubscriptions = 0;
                throw;
            }
            // True only when a client was built; after an IOException this is false.
            return IsConnected;
        }
        #endregion
        #region server service disconnect

        /// <summary>
        /// Disconnect from the server
        /// and closes the client instance.
        /// </summary>
        public bool Disconnect()
        {
            Log.Debug("Disconnect: ServerEventSubscriptions: " + _serverEventSubscriptions);
            // Read before the lock, so the return value says whether a client existed on entry,
            // not whether the teardown below succeeded.
            bool disconnected = IsConnected;

            lock (_lockObj)
            {
                // UnSubscribe and Close are sent only when a server subscription was requested on
                // this connection; with a counter of 0 the client is just disposed.
                if (_powerboardService != null && _serverEventSubscriptions > 0)
                {
                    try
                    {
                        _powerboardService.UnSubscribe();
                        if (_powerboardService is Server.CxPowerBoardApiClient)
                        {
                            ((Server.CxPowerBoardApiClient) _powerboardService).Close();
                        }
                    }
                    catch(Exception exception)
                    {
                        // Errors from unsubscribing or closing are logged and swallowed, so the
                        // client is still disposed and cleared below.
                        Log.Error("Error while disconnecting.", exception);
                    }
                }
                (_powerboardService as IDisposable)?.Dispose();
                // After this, IsConnected is false and the counter is 0, the state Connect expects
                // before building a fresh connection.
                _powerboardService = null;
                _serverEventSubscriptions = 0;
            }
            return disconnected;
        }
        #endregion

        /// <summary>
        /// Tests the connection with the yellowboard and reconnects if neccessary
        /// </summary>
        public bool TestConnection()
        {
            // Only checks that a client object exists, with no round trip to the service. A client
            // whose channel has failed still counts as connected until a forwarded call throws and
            // Disconnect clears it.
            if (!IsConnected)
            {
                // Connect's return value is not used; IsConnected is read again below. Non-IO
                // exceptions from Connect pass straight out of this method.
                Connect();
            }
            return IsConnected;
        }


        /// <summary>
        /// Gets a value indicating whether a connection to the yellowboard service is established.
        /// </summary>
        public bool IsConnected
        {
            get { return (_powerboardService != null); }
        }

        #region event subscriptions

        /// <summary>
        /// Registers a sink for one board event. If connecting fails, the sink is still stored on
        /// the callback, and a later Connect sees it through AnySubscriptions and requests server
        /// events then. The counter is only incremented when connected, so failed attempts do not
        /// use up the 0-to-1 step.
        /// </summary>
        public void Subscribe<TEventArgs>(PowerBoardEvent id, EventHandler<TEventArgs> sink)
            where TEventArgs : PowerBoardEventArgs
        {
            if (TestConnection() && Interlocked.Increment(ref _serverEventSubscriptions) == 1)
            {
                Log.DebugFormat("Subscribe<TEventArgs>:{0} _powerboardService.Subscribe: ServerEventSubscriptions: {1}", id, _serverEventSubscriptions);
                _powerboardService.Subscribe();
            }
            _callBack.Subscribe(id, sink);
        }

        /// <summary>
        /// Removes only the local sinks, and only when a connection exists or can be made. The
        /// server-side subscription and the counter are left as they are.
        /// </summary>
        public void ClearAllSubscriptions()
        {
            if (TestConnection())
            {
                Log.Debug("ClearAllSubscriptions: ServerEventSubscriptions: " + _serverEventSubscriptions);
                _callBack.ClearAllSubscriptions();
            }
        }
        #endregion

        #region internal events

        /// <summary>
        /// Reports a status message to the application through the callback's event path instead of
        /// throwing. The message is dropped when there is no callback.
        /// </summary>
        private void FireInfoMessageEvent(string messageKey, string text, InfoSeverity severity)
        {
            InfoMessageEventArgs args = new InfoMessageEventArgs(messageKey, text, severity, "PowerBoardApi","");
            if (_callBack != null)
            {
                _callBack.TransmittEvent(args);
            }
        }
        #endregion

        #region setting values
        /// <summary>
        /// Available board modules
        /// </summary>
        public HwModules GetAvailableModules()
        {
            // Without a connection this returns HwModules.None, the same value a board reporting
            // no modules would give.
            if (!TestConnection())
                return HwModules.None;
            try
            {
                // The flags come straight from the service; when it throws, no value is returned
                // at all, not None.
                return _powerboardService.GetAvailableModules();
            }
            catch (Exception e)
            {
                Log.Error("GetAvailableModules: Exception:", e);
                // Disconnect clears the client so the next call through TestConnection builds a
                // new one; the exception is then rethrown unchanged.
                Disconnect();
                throw;
            }
        }

        /// <summary>
        /// Refreshes the current value of a setting
        /// </summary>
        public void RefreshSetting(PowerBoardSetting setting)
        {
            // Every forwarding method below follows this pattern: without a connection the call is
            // silently skipped, and on failure the connection is dropped and the exception
            // rethrown.
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RefreshSetting(setting);
                }
                catch (Exception e)
                {
                    Log.ErrorFormat(e, "RefreshSetting {0}: Exception:", setting);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Refreshes all settings
        /// </summary>
        public void RefreshAllSettings(bool fromEEProm)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RefreshAllSettings(fromEEProm);
                }
                catch (Exception e)
                {
                    Log.Error("RefreshAllSettings: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Refreshes the specified settings
        /// </summary>
        public void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RefreshSettings(fromEEProm, settings);
                }
                catch (Exception)
                {
                    // Same pattern as the other methods but without logging, so a failure here
                    // shows only through the rethrown exception.
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets the values on a specific rgb led
        /// </summary>
        public void SetRgbLedValue(RgbLedId led, RgbLedState value)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetRgbLedValue(led, value);
                }
                catch (Exception e)
                {
                    Log.Error("SetRgbLedValue: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets the LCD backlight level
        /// </summary>
        public void SetLcdBacklight(LcdBacklightLevel level)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdBacklight(level);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdBacklight: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Sets the LCD backlight level parameters
        /// </summary>
        public void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdBacklightLevelParameters(parameters);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdBacklightLevelParameters: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Set LCD in normal/sunlight-readable mode
        /// </summary>
        public void SetLcdMode(LcdMode mode)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdMode(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdMode: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Allow suspend with backlight off if no application is running and the last
        /// resume was followed by a suspend
        /// </summary>
        public void SetLcdSuspendAllowed(bool allowed)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdSuspendAllowed(allowed);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdSuspendAllowed: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Sets the system audio channel
        /// </summary>
        public void SetAudioChannel(AudioChannel channel)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetAudioChannel(channel);
                }
                catch (Exception e)
                {
                    Log.Error("SetAudioChannel: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Sets the headphone output, may override the speaker,
        /// depending on the speaker
        /// parameter set in the power board configuration
        /// </summary>
        public void SetHeadPhoneOutputEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetHeadPhoneOutputEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetHeadPhoneOutputEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Enables or disables flight mode
        /// </summary>
        public void SetFlightModeEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetFlightModeEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetFlightModeEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Enables or disables gsm module entirely:
        /// StartUp ignore then sets this to disabled since mobile will start up on its own.
        /// </summary>
        public void SetGsmEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetGsmEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetGsmEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }

        }

        /// <summary>
        /// Ignites gsm module
        /// </summary>
        public void GsmIgnite()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.GsmIgnite();
                }
                catch (Exception e)
                {
                    Log.Error("GsmIgnite: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }
        /// <summary>
        /// Enables or disables bluetooth
        /// </summary>
        public void SetBlueToothEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetBlueToothEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetBlueToothEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }
        /// <summary>
        /// Enables or disables Gps
        /// </summary>
        public void SetGpsEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetGpsEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetGpsEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Enables or disables eye tracker
        /// </summary>
        public void SetTiraEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetTiraEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetTiraEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }
        /// <summary>
        /// Enables or disables joystick connectors
        /// </summary>
        public void SetJoystickEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetJoystickEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetJoystickEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Enables or disables wireless RF
        /// </summary>
        public void SetWLanRfEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetWLanRfEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetWLanRfEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }
        /// <summary>
        /// Route power switch to power board or motherboard
        /// </summary>
        public void SetPowerSwitchRoute(PowerSwitchRouting routing)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetPowerSwitchRoute(routing);
                }
                catch (Exception e)
                {
                    Log.Error("SetPowerSwitchRoute: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets fan control mode to "On", "Off" or "Automatic" 
        /// </summary>
        public void SetFanMode(FanMode mode)
        {
            // The mode is forwarded as is; the temperature limits that go with it are sent
            // separately through SetFanControlTemperature.
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetFanMode(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetFanMode: Exception:", e);
                    Disconnect();
                    throw;
                }

            }
        }
        /// <summary>
        /// Enables or disables button backlight
        /// </summary>
        public void SetButtonBacklight(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetButtonBacklight(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetButtonBacklight: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Enables or disables touch screen
        /// </summary>
        public void SetTouchScreenEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetTouchScreenEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetTouchScreenEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Stores the current value of all settings, except special commands, to EEPROM
        /// </summary>
        public void StoreSettings()
        {
            if (TestConnection())
            {
                try
                {
                    // Store and Recall act only on the service side; neither one changes any state
                    // held in this class.
                    _powerboardService.StoreSettings();
                }
                catch (Exception e)
                {
                    Log.Error("StoreSettings: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            
        }

        /// <summary>
        /// Recalls the current value of all settings, except special commands, from EEPROM
        /// </summary>
        public void RecallSettings()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RecallSettings();
                }
                catch (Exception e)
                {
                    Log.Error("RecallSettings: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Read eeprom at ceratin address
        /// </summary>
        public void ReadEEProm(int address)
        {
            if (TestConnection())
            {
                try
                {
                    // The method returns void, so the read does not hand a value back through this
                    // call.
                    _powerboardService.ReadEEProm(address);
                }
                catch (Exception e)
                {
                    Log.Error("ReadEEProm: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Write eeprom with data at ceratin address
        /// </summary>
        public void WriteEEProm(int address, int data)
        {
            if (TestConnection())
            {
                try
                {
                    // Address and data are forwarded unchanged, with no range check on this side.
                    _powerboardService.WriteEEProm(address, data);
                }
                catch (Exception e)
                {
                    Log.Error("WriteEEProm: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads and clears accumulated power meter value
        /// </summary>
        public void ReadAndClearPowerMeter()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.ReadAndClearPowerMeter();
                }
                catch (Exception e)
                {
                    Log.Error("ReadAndClearPowerMeter: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }
        /// <summary>
        /// En/Disables external power supplies (Mounted and portable). Used for testing
        /// </summary>
        public void SetExternalPowerEnabled(short mode)
        {
            if (TestConnection())
            {
                try
                {
                    // The raw short is passed through without validation here.
                    _powerboardService.SetExternalPowerEnabled(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetExternalPowerEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }
        /// <summary>
        /// Used to forcibly reset the computer using the front panel button
        /// </summary>
        public void PushResetButton()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.PushResetButton();
                }
                catch (Exception e)
                {
                    Log.Error("PushResetButton: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets fan control temperature-limits (startup i.e: Before GUI is visible) for power board before it has obtained its main parameters via LUT.
        /// </summary>
        public void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable,
                                             int fanOnTemperatureMounted, int fanOffTemperatureMounted)
        {
            if (TestConnection())
            {
                try
                {
                    // The four limits go out in parameter order, portable on/off and then mounted
                    // on/off. No check that an on limit is above its off limit is made here.
                    _powerboardService.SetFanControlTemperature(fanOnTemperaturePortable, fanOffTemperaturePortable, fanOnTemperatureMounted, fanOffTemperatureMounted);
                }
                catch (Exception e)
                {
                    Log.Error("SetFanControlTemperature: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }



        

        /// <summary>
        /// Check if an audio loopback test is active
        /// </summary>
        public bool AudioLoopbackActive
        {
            get
            {
                // Defaults to false when no connection can be made, so a missing connection reads
                // the same as an inactive test.
                bool active = false;
                if (TestConnection())
                {
                    try
                    {
                        Log.Info("PowerBoardApi.GetGsmCallActive");
                        active = _powerboardService.AudioLoopbackActive;
                    }
                    catch (Exception e)
                    {
                        Log.Error("GetGsmCallActive: Exception:", e);
                        Disconnect();
                        throw;
                    }
                }
                return active;
            }
            set
            {
                // Without a connection the setter is skipped silently; the value is not kept for a
                // later connection.
                if (TestConnection())
                {
                    try
                    {
                        Log.Info("PowerBoardApi.SetGsmCallActive");
                        _powerboardService.AudioLoopbackActive = value;
                    }
                    catch (Exception e)
                    {
                        Log.Error("SetGsmCallActive: Exception:", e);
                        Disconnect();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Both arguments are forwarded unchanged, with no checks on this side.
        /// </summary>
        public void SetMountedModeAllow(int value, bool permanent)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetMountedModeAllow(value,permanent);
                }
                catch (Exception e)
                {
                    Log.Error("SetMountedModeAllow: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetSpeakerOperationAllow(int value, bool permanent)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetSpeakerOperationAllow(value, permanent);
                }
                catch (Exception e)
                {
                    Log.Error("SetSpeakerOperationAllow: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetThermalManagementMode(ThermalManagementMode mode)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetThermalManagementMode(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetThermalManagementMode: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

      


        public void SetAudioInverted(bool inverted)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetAudioInverted(inverted);
                }
                catch (Exception e)
                {
                    Log.Error("SetAudioInverted: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Begin, each content call and End each run their own TestConnection. A failure in one
        /// drops the connection, and the next call goes to a newly built client rather than the old
        /// one.
        /// </summary>
        public void BeginFirmwareUpgrade()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.BeginFirmwareUpgrade();
                }
                catch (Exception e)
                {
                    Log.Error("BeginFirmwareUpgrade: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void EndFirmwareUpgrade()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.EndFirmwareUpgrade();
                }
                catch (Exception e)
                {
                    Log.Error("EndFirmwareUpgrade: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }



        /// <summary>
        /// Sends one numbered piece of firmware content per call; the number and content are passed
        /// through unchanged.
        /// </summary>
        public void FirmwareUpgrade(int linenumber, string content)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.FirmwareUpgrade(linenumber, content);
                }
                catch (Exception e)
                {
                    Log.Error("FirmwareUpgrade: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }


        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources consumed by this instance.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method allows, in effect, a stack based access to the disposable object.  A using statement
        /// is strongly recommended, but the object can also just be explicitly disposed.  Finally does not
        /// call this method, so developers must still call dispose unless using a using statement.
        /// </para>
        /// </remarks>
        public void Dispose()
        {
            //Unsubscribe from current pcc.
            ClearAllSubscriptions();
            // Runs after ClearAllSubscriptions, which goes through TestConnection and so may have
            // just connected. UnSubscribe is then sent whenever a client exists, whatever the
            // counter holds.
            if (_powerboardService != null)
            {
                _powerboardService.UnSubscribe();
            }
            (_powerboardService as IDisposable)?.Dispose();
            // Clearing the field makes IsConnected false; any later call through TestConnection
            // would connect again.
            _powerboardService = null;
        }

        #endregion
    }
}
