using System.Collections.Generic;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client
{
	/// <summary>
	///     Interface for PowerBoard service
	/// </summary>
	public interface IPowerBoardApi
	{
		/// <summary>
		///     Request the system to update one particular setting (which may mean re-reading
		///     the setting from EEPROM or copying the setting from any respective setting
		///     collection).
		/// 
		///     This method can be used by other applications when they detect that a change
		///     in the EEPROM has been made, to convey that information to the rest of the
		///     system. 
		/// </summary>
		/// <param name="setting">                 The setting indicating which of the configurable
		///                                        items that wishes to be updated.
		/// </param>
		void RefreshSetting(PowerBoardSetting setting);

		/// <summary>
		///     Update all settings
		/// </summary>
		/// <param name="fromEEProm">               <strong>True</strong> to read settings from EEPROM,
		///                                        <strong>false</strong> to use current settings and
		///                                        only restore 'live' representation (e.g. FPGA
		///                                        settings).
		/// </param>
		void RefreshAllSettings(bool fromEEProm);

		/// <summary>
		///     Update a group of settings.
		/// </summary>
		/// <param name="fromEEProm">               <strong>True</strong> to read settings from EEPROM,
		///                                        <strong>false</strong> to use current settings and
		///                                        only restore 'live' representation (e.g. FPGA
		///                                        settings).
		/// </param>
		/// <param name="settings">                IList&lt;PowerBoardSetting&gt; of setting
		///                                        to update.
		/// </param>
		void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings);

		/// <summary>
		///     Sets the value for a RGB LED.
		/// </summary>
		/// <param name="led">   The led identifier to set a value for.
		/// </param>
		/// <param name="value"> The 3-bit value to set to the RGB LED.
		/// </param>
		void SetRgbLedValue(RgbLedId led, RgbLedState value);

		/// <summary>
		///     Sets the backlight state of the LCD.
		/// </summary>
		/// <param name="level"> The desired backlight seting.
		/// </param>
		void SetLcdBacklight(LcdBacklightLevel level);

		/// <summary>
		///     Sets the backlight level parameters for LCD backlightlevel.
		/// </summary>
		/// <param name="parameters">The parameters to be applied as new values in the backlight level setting group.
		/// </param>
		void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters);

		/// <summary>
		///     Controls  the desired mode of the LCD. LCD mode is a combination of own state and
		///     operation state of the computer, which is however not controlled by the power
		///     board.
		/// </summary>
		/// <param name="mode"> The mode to set the LCD to.
		/// </param>
		void SetLcdMode(LcdMode mode);

		/// <summary>
		///     Controls whether LCD suspend is allowed.
		/// </summary>
		/// <param name="allowed"><b>True</b> if LCD suspend permitted; otherwise false
		/// </param>
		void SetLcdSuspendAllowed(bool allowed);

		/// <summary>
		///     Sets the audio channel.
		/// </summary>
		/// <param name="channel"> The new audio channel.
		/// </param>
		void SetAudioChannel(AudioChannel channel);

		/// <summary>
		///     Sets and stores enabled or disabled state of head phone output. This function
		///     also controls speaker state.
		/// </summary>
		/// <param name="enabled"> true to set the headphone to enabled; false to set it to disabled
		/// </param>
		void SetHeadPhoneOutputEnabled(bool enabled);

		/// <summary>
		///     Sets and stores the desired state of the APM flight mode.
		/// </summary>
		/// <param name="enabled"> True to set the state to enabled; otherwise false.
		/// </param>
		void SetFlightModeEnabled(bool enabled);

		/// <summary>
		///     Sets and stores the desired state of the GSM module.
		/// </summary>
		/// <param name="enabled"> True to set the state to enabled; otherwise false.
		/// </param>
		void SetGsmEnabled(bool enabled);

		/// <summary>
		///     Initiates a GSM start.
		/// 
		///     <para>
		///         A GSM start is performed, but only if a GSM start has not previously been
		///         performed
		///     </para>
		/// </summary>
		void GsmIgnite();

		/// <summary>
		///     Sets and stores the state of the Bluetooth module.
		/// </summary>
		/// <param name="enabled"> True to set the state to enabled; otherwise false.
		/// </param>
		void SetBlueToothEnabled(bool enabled);

		/// <summary>
		///     Sets and stores the enabled or disabled state of the GPS module.
		/// </summary>
		/// <param name="enabled"> True to set the state to enabled; otherwise false.
		/// </param>
		void SetGpsEnabled(bool enabled);

		/// <summary>
		///     Sets and stores the enabled or disabled state of the TIRA module.
		/// </summary>
		/// <param name="enabled"> True to set the state to enabled; otherwise false.
		/// </param>
		void SetTiraEnabled(bool enabled);

		/// <summary>
		///     Sets and stores the state of the Joystick module.
		/// </summary>
		/// <param name="enabled"> True to set the state to enabled; otherwise false.
		/// </param>
		void SetJoystickEnabled(bool enabled);

		/// <summary>
		///     Sets and stores the state of the WLanRF module.
		/// </summary>
		/// <param name="enabled"> True to set the state to enabled; otherwise false.
		/// </param>
		void SetWLanRfEnabled(bool enabled);

		/// <summary>
		///     Sets the power switch routing mode.
		/// </summary>
		/// <param name="routing"> The routing mode to set.
		/// </param>
		void SetPowerSwitchRoute(PowerSwitchRouting routing);

		/// <summary>
		///     Sets the desired operation mode of the PowerBoard fan.
		/// </summary>
		/// <param name="mode"> The select fan mode.
		/// </param>
		void SetFanMode(FanMode mode);

		/// <summary>
		///     Sets and stores the backlight state of the buttons of the TA-knob panel.
		/// </summary>
		/// <param name="enabled"> True to set backlight to enabled; otherwise false.
		/// </param>
		void SetButtonBacklight(bool enabled);

		/// <summary>
		///     Sets and stores the state of the touch screen.
		/// </summary>
		/// <param name="enabled"> True to set state to enabled; otherwise false.
		/// </param>
		void SetTouchScreenEnabled(bool enabled);

		/// <summary>
		///     Stores the current settings of the PowerBoard.
		/// </summary>
		void StoreSettings();

		/// <summary>
		///     Recalls the stored settings of the PowerBoard.
		/// </summary>
		void RecallSettings();

		/// <summary>
		///     Reads a value from the EEPROM.
		/// </summary>
		/// <param name="address"> The EEPROM address to read.
		/// </param>
		void ReadEEProm(int address);

		/// <summary>
		///     Writes a value to the EEPROM.
		/// </summary>
		/// <param name="address"> The EEPROM address to write.
		/// </param>
		/// <param name="data"> The value to write.
		/// </param>
		void WriteEEProm(int address, int data);

		/// <summary>
		///     Reads and clears the power meter.
		/// </summary>
		void ReadAndClearPowerMeter();

		/// <summary>
		///     Sets and stores a new external power enabling mode.
		/// 
		///     <para>
		///         Toggles the settings between Automatic and Permanently Disabled, unless !
		///         the current mode has the 'Mode Control Locked' bit set.
		/// 
		///         In that case the mode is switched between Permanently Enabled and Permanently
		///         Disabled.
		///     </para>
		/// </summary>
		/// <param name="mode">  0 means Automatic, 3 on Permanent Disable, 5 on Permanent Enable.
		/// </param>
		void SetExternalPowerEnabled(short mode);

		/// <summary>
		///     Implements the action of pushing the reset button physically.
		/// </summary>
		void PushResetButton();

		/// <summary>
		///     Gets the modules available on the current hardware platform.
		/// </summary>
		/// <returns> A set of available hardware modules.
		/// </returns>
		HwModules GetAvailableModules();

		/// <summary>
		///     Sets and stores the desired deactivation and reactivation speed control
		///     temperature for the two principal operation modes of the PowerBoard.
		/// </summary>
		/// <param name="fanOnTemperaturePortable"> 
		/// 	The temperature in degrees Celsius at which the more aggressive fan speed
		///         control is activated. (PC in Portable mode)
		/// </param>
		/// <param name="fanOffTemperaturePortable">
		/// 	The temperature in degrees Celsius at which the fan speed control reverts back
		///         to the less aggressive mode. (PC in Portable mode)
		/// </param>
		/// <param name="fanOnTemperatureMounted">  
		/// 	The temperature in degrees Celsius at which the more aggressive fan speed control
		///         is activated. (PC in Mounted mode)
		/// </param>
		/// <param name="fanOffTemperatureMounted"> 
		/// 	The temperature in degrees Celsius at which the fan speed control reverts to
		///         the less aggressive mode. (PC in Mounted modet"
		/// </param>
		void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted,
			int fanOffTemperatureMounted);

		/// <summary>
		///     Gets or sets whether audio loopback is active.
		/// </summary>
		bool AudioLoopbackActive { get; set; }

		/// <summary>
		/// 	Tells the PowerBoard that the audio cable has been connected the
		/// 	wrong way around and that if so, the audio signal needs to be inverted
		/// 	before being played (we always seem to find experienced Test Users that
		/// 	ignore all instructions, connect the cable incorrectly and later
		/// 	complain that the sound is reversed).
		/// </summary>
		/// <param name="inverted">
		/// 	<c>true</c> if the audio cable is connected the wrong way around.
		/// </param>
		void SetAudioInverted(bool inverted);
	}
}
