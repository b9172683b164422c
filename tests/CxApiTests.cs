/*
 * Drives the CxApi singleton against the dummy board and checks that settings, radios,
 * power-switch bits, fan thresholds, readings, commands and firmware upgrade lines round-trip
 * through it. xUnit builds a new instance of this class for each test and disposes it afterwards,
 * so Dispose disconnects the shared API after every test; each test that needs the board connects
 * again itself. Most checks pass AssertAnnounced three things: the property name expected in
 * PropertyChanged, the action that changes it, and the condition its value must reach. The last
 * test uses its own PowerBoardApi to check event subscriptions directly.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using Tobii.Cx.Client;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Events;
using Xunit;
using static Cx.Tests.TestSupport;

namespace Cx.Tests
{
    /// <summary>
    /// CxApi against the dummy board (CX_SERVER_DUMMY).
    /// </summary>
    public class CxApiTests : IDisposable
    {
        /// <summary>
        /// The dummy board's serial number, expected both after Connect and among the readings.
        /// </summary>
        private const string DummySerialNumber = "MTCxx-101-816-00002";

        /// <summary>
        /// Every test gets the same instance, so values set in one test can still be present in the
        /// next.
        /// </summary>
        private readonly CxApi _api = CxApi.Instance;

        public void Dispose()
        {
            _api.Disconnect();
        }

        [Fact]
        public void ConnectBringsTheBoardsIdentityAndDisconnectEndsIt()
        {
            ConcurrentDictionary<string, bool> announced = new ConcurrentDictionary<string, bool>();
            // Records each announced property name in a thread-safe dictionary, which the polling
            // wait below reads.
            PropertyChangedEventHandler handler = (sender, e) => announced[e.PropertyName] = true;
            _api.PropertyChanged += handler;
            try
            {
                _api.Connect();
                Assert.True(_api.IsConnected);
                // The identity arrives after Connect returns, so the test waits for both
                // announcements instead of reading the values at once.
                Assert.True(WaitUntil(() => announced.ContainsKey("SerialNumber") && announced.ContainsKey("FirmwareVersion")));
            }
            finally
            {
                // Unsubscribing in finally keeps this handler off the singleton for the tests that
                // follow.
                _api.PropertyChanged -= handler;
            }
            Assert.Equal(DummySerialNumber, _api.SerialNumber);
            Assert.Equal("0.0.13", _api.FirmwareVersion);

            _api.Disconnect();
            Assert.False(_api.IsConnected);
        }

        [Fact]
        public void BoardSettingsTakeTheConfirmedValues()
        {
            ConnectToDummy();
            // Chooses the colour the LED is not showing now, so the set is a real change even when
            // an earlier test left the LED red.
            RgbLedState led = _api.LeftLedState == RgbLedState.Red ? RgbLedState.Green : RgbLedState.Red;
            AssertAnnounced("LeftLedState", () => _api.LeftLedState = led, () => _api.LeftLedState == led);
            AssertAnnounced("LcdBacklightLevel", () => _api.LcdBacklightLevel = LcdBacklightLevel.High, () => _api.LcdBacklightLevel == LcdBacklightLevel.High);
            LcdBacklightLevelParameters parameters = new LcdBacklightLevelParameters();
            AssertAnnounced("LcdBacklightConfig", () => _api.LcdBacklightConfig = parameters, () => _api.LcdBacklightConfig == parameters);
            AssertAnnounced("LcdMode", () => _api.LcdMode = LcdMode.NotAttached, () => _api.LcdMode == LcdMode.NotAttached);
            AssertAnnounced("LcdSuspendAllowed", () => _api.LcdSuspendAllowed = false, () => !_api.LcdSuspendAllowed);
            AssertAnnounced("AudioChannel", () => _api.AudioChannel = AudioChannel.StereoBothFront, () => _api.AudioChannel == AudioChannel.StereoBothFront);
            AssertAnnounced("HeadPhoneOutputEnabled", () => _api.HeadPhoneOutputEnabled = false, () => !_api.HeadPhoneOutputEnabled);
            AssertAnnounced("AudioInverted", () => _api.AudioInverted = true, () => _api.AudioInverted);
            AssertAnnounced("FanMode", () => _api.FanMode = FanMode.Automatic, () => _api.FanMode == FanMode.Automatic);
            AssertAnnounced("ButtonBacklightEnabled", () => _api.ButtonBacklightEnabled = false, () => !_api.ButtonBacklightEnabled);
            AssertAnnounced("TouchScreenEnabled", () => _api.TouchScreenEnabled = false, () => !_api.TouchScreenEnabled);
            AssertAnnounced("JoystickEnabled", () => _api.JoystickEnabled = true, () => _api.JoystickEnabled);
            AssertAnnounced("ExternalPowerMode", () => _api.ExternalPowerMode = 1, () => _api.ExternalPowerMode == 1);
            AssertAnnounced("ThermalManagementMode", () => _api.ThermalManagementMode = ThermalManagementMode.Silent, () => _api.ThermalManagementMode == ThermalManagementMode.Silent);
            // The number passed to SetMountedModeAllow is what MountedModeAllow reads back
            // afterwards.
            AssertAnnounced("MountedModeAllow", () => _api.SetMountedModeAllow(3, false), () => _api.MountedModeAllow == 3);
            AssertAnnounced("SpeakerOperationAllow", () => _api.SetSpeakerOperationAllow(2, true), () => _api.SpeakerOperationAllow == 2);
            AssertAnnounced("AudioLoopbackActive", () => _api.AudioLoopbackActive = true, () => _api.AudioLoopbackActive);
        }

        [Fact]
        public void SettingOneLedLeavesTheOther()
        {
            ConnectToDummy();
            AssertAnnounced("RightLedState", () => _api.RightLedState = RgbLedState.Green, () => _api.RightLedState == RgbLedState.Green);
            AssertAnnounced("LeftLedState", () => _api.LeftLedState = RgbLedState.Red, () => _api.LeftLedState == RgbLedState.Red);
            // The pause gives any late change to the right LED time to arrive before the test
            // checks that it is still green.
            Thread.Sleep(200);
            Assert.Equal(RgbLedState.Green, _api.RightLedState);
        }

        [Fact]
        public void RadiosFollowTheAvailableModules()
        {
            ConnectToDummy();
            HwModules modules = _api.GetAvailableModules();
            // The dummy reports all five modules, so each radio below can be switched on.
            Assert.Equal(HwModules.HasGsm | HwModules.HasGps | HwModules.HasWlan | HwModules.HasBlueTooth | HwModules.HasTira, modules);
            AssertAnnounced("BlueToothEnabled", () => _api.BlueToothEnabled = true, () => _api.BlueToothEnabled);
            AssertAnnounced("GpsEnabled", () => _api.GpsEnabled = true, () => _api.GpsEnabled);
            AssertAnnounced("GsmEnabled", () => _api.GsmEnabled = true, () => _api.GsmEnabled);
            AssertAnnounced("WLanRfEnabled", () => _api.WLanRfEnabled = true, () => _api.WLanRfEnabled);
            AssertAnnounced("TiraEnabled", () => _api.TiraEnabled = true, () => _api.TiraEnabled);
            // GSM is switched off first so that GsmIgnite has to bring it back on.
            AssertAnnounced("GsmEnabled", () => _api.GsmEnabled = false, () => !_api.GsmEnabled);
            AssertAnnounced("GsmEnabled", () => _api.GsmIgnite(), () => _api.GsmEnabled);
        }

        [Fact]
        public void FlightModeTurnsTheRadiosOffAndBringsBackThoseThatWereOn()
        {
            ConnectToDummy();
            AssertAnnounced("BlueToothEnabled", () => _api.BlueToothEnabled = true, () => _api.BlueToothEnabled);
            // GPS is off before flight mode so the test can check afterwards that it stays off.
            AssertAnnounced("GpsEnabled", () => _api.GpsEnabled = false, () => !_api.GpsEnabled);

            AssertAnnounced("FlightMode", () => _api.FlightMode = true, () => _api.FlightMode);
            // Entering flight mode switches the Bluetooth, GSM and WLAN radios off.
            Assert.True(WaitUntil(() => !_api.BlueToothEnabled && !_api.GsmEnabled && !_api.WLanRfEnabled));

            AssertAnnounced("FlightMode", () => _api.FlightMode = false, () => !_api.FlightMode);
            // Leaving flight mode brings back Bluetooth, which was on before, while GPS, which was
            // off, stays off.
            Assert.True(WaitUntil(() => _api.BlueToothEnabled));
            Assert.False(_api.GpsEnabled);
        }

        [Fact]
        public void PowerSwitchRoutingSetsItsBits()
        {
            ConnectToDummy();
            PowerSwitchRouting routing = PowerSwitchRouting.Switch1AsOn | PowerSwitchRouting.Switch2AsOff;
            AssertAnnounced("PowerSwitchRouting", () => _api.PowerSwitchRouting = routing, () => _api.PowerSwitchRouting == routing);
            // Each of the four boolean properties reads one flag of the routing: here only
            // Switch1AsOn and Switch2AsOff are set.
            Assert.True(_api.PowerUpOnSwitch1);
            Assert.False(_api.PowerDownOnSwitch1);
            Assert.False(_api.PowerUpOnSwitch2);
            Assert.True(_api.PowerDownOnSwitch2);
        }

        [Fact]
        public void APowerSwitchPropertyChangesOnlyItsOwnBit()
        {
            ConnectToDummy();
            PowerSwitchRouting routing = PowerSwitchRouting.Switch1AsOn | PowerSwitchRouting.Switch2AsOff;
            AssertAnnounced("PowerSwitchRouting", () => _api.PowerSwitchRouting = routing, () => _api.PowerSwitchRouting == routing);

            AssertAnnounced("PowerUpOnSwitch2", () => _api.PowerUpOnSwitch2 = true, () => _api.PowerUpOnSwitch2);
            // Setting PowerUpOnSwitch2 adds Switch2AsOn and keeps Switch1AsOn and Switch2AsOff.
            Assert.Equal(routing | PowerSwitchRouting.Switch2AsOn, _api.PowerSwitchRouting);
            AssertAnnounced("PowerUpOnSwitch1", () => _api.PowerUpOnSwitch1 = false, () => !_api.PowerUpOnSwitch1);
            // Clearing PowerUpOnSwitch1 removes only Switch1AsOn, which leaves Switch2AsOn and
            // Switch2AsOff.
            Assert.Equal(PowerSwitchRouting.Switch2AsOn | PowerSwitchRouting.Switch2AsOff, _api.PowerSwitchRouting);
        }

        [Fact]
        public void FanControlTemperaturesTakeAllFour()
        {
            ConnectToDummy();
            // The arguments run portable on, portable off, mounted on, mounted off, as the checks
            // show; the wait is on the last one, and the other three are polled next.
            AssertAnnounced("FanOffTemperatureMounted", () => _api.SetFanControlTemperature(50, 44, 56, 49), () => _api.FanOffTemperatureMounted == 49);
            Assert.True(WaitUntil(() => _api.FanOnTemperaturePortable == 50 && _api.FanOffTemperaturePortable == 44 && _api.FanOnTemperatureMounted == 56));
        }

        [Fact]
        public void ASingleFanThresholdKeepsTheOtherThree()
        {
            ConnectToDummy();
            // These values differ from the ones in the previous test, so thresholds left on the
            // dummy by that test cannot pass this wait.
            AssertAnnounced("FanOffTemperatureMounted", () => _api.SetFanControlTemperature(51, 45, 57, 50), () => _api.FanOffTemperatureMounted == 50);
            Assert.True(WaitUntil(() => _api.FanOnTemperaturePortable == 51 && _api.FanOffTemperaturePortable == 45 && _api.FanOnTemperatureMounted == 57));

            AssertAnnounced("FanOnTemperatureMounted", () => _api.FanOnTemperatureMounted = 60, () => _api.FanOnTemperatureMounted == 60);
            // The pause lets any late updates arrive before the test checks that the other three
            // thresholds kept their values.
            Thread.Sleep(200);
            Assert.Equal(51, _api.FanOnTemperaturePortable);
            Assert.Equal(45, _api.FanOffTemperaturePortable);
            Assert.Equal(50, _api.FanOffTemperatureMounted);
        }

        [Fact]
        public void ReadingsAndIdentityComeFromTheBoard()
        {
            ConnectToDummy();
            // The dummy reports fixed readings: board 8, chassis 9, fan 5 rpm and light 333.
            Assert.True(WaitUntil(() => _api.BoardTemperature == 8 && _api.ChassiTemperature == 9 && _api.FanSpeedRpm == 5 && _api.LightSensorValue == 333));
            Assert.Equal(12.01f, _api.VoltageLevel12V);
            Assert.Equal(5.01f, _api.VoltageLevel5V);
            Assert.Equal(23.23f, _api.CurrentConsumption);
            Assert.Equal(13.23f, _api.PowerConsumption);
            Assert.Equal(0f, _api.SupplyVoltage);
            Assert.Equal(4, _api.FanSlopePortable);
            Assert.Equal(37, _api.ShutdownTemperatureLimitPortable);
            Assert.Equal(DummySerialNumber, _api.SerialNumber);
            Assert.False(_api.UnitHasNoRadioModules);

            // Reading and clearing the power meter announces PowerMeterValue, which then reads 0.
            AssertAnnounced("PowerMeterValue", () => _api.ReadAndClearPowerMeter(), () => _api.PowerMeterValue == 0f);
            // Refreshing SerialNumber announces UnitType as Unknown; only refreshing UnitType
            // itself gives MettP.
            AssertAnnounced("UnitType", () => _api.RefreshSetting(PowerBoardSetting.SerialNumber), () => _api.UnitType == UnitType.Unknown);
            AssertAnnounced("UnitType", () => _api.RefreshSetting(PowerBoardSetting.UnitType), () => _api.UnitType == UnitType.MettP);
        }

        [Fact]
        public void FirmwareUpgradeReportsEachLine()
        {
            ConnectToDummy();
            // Upgrade lines are sent between BeginFirmwareUpgrade and EndFirmwareUpgrade, and each
            // one announces a completion that carries its line number.
            _api.BeginFirmwareUpgrade();
            // The ?. keeps the condition false, instead of throwing, while no line completion has
            // been reported.
            AssertAnnounced("FirmwareUpgradeLineCompleted", () => _api.FirmwareUpgrade(2, ":10001000"), () => _api.FirmwareUpgradeLineCompleted?.LineNumber == 2);
            Assert.True(_api.FirmwareUpgradeLineCompleted.Success);
            AssertAnnounced("FirmwareUpgradeLineCompleted", () => _api.FirmwareUpgrade(3, ":00000001FF"), () => _api.FirmwareUpgradeLineCompleted?.LineNumber == 3);
            _api.EndFirmwareUpgrade();
        }

        [Fact]
        public void CommandsReachTheBoard()
        {
            ConnectToDummy();
            _api.PushResetButton();
            _api.StoreAllSettings();
            AssertAnnounced("LightSensorValue", () => _api.RefreshSetting(PowerBoardSetting.LightSensor), () => _api.LightSensorValue == 333);
            // These conditions are simply true, so the two calls are checked only for raising the
            // LightSensorValue announcement.
            AssertAnnounced("LightSensorValue", () => _api.RefreshSettings(true, new[] { PowerBoardSetting.LightSensor }), () => true);
            AssertAnnounced("LightSensorValue", () => _api.RefreshAllSettings(true), () => true);
        }

        [Fact]
        public void AfterDisconnectCommandsFail()
        {
            ConnectToDummy();
            _api.Disconnect();

            Assert.False(_api.IsConnected);
            // Once disconnected, setters and commands throw.
            Assert.ThrowsAny<Exception>(() => _api.LeftLedState = RgbLedState.Red);
            Assert.ThrowsAny<Exception>(() => _api.PushResetButton());
            // A failed refresh is wrapped in an exception whose message names the setting, with
            // the cause kept as the inner exception.
            Exception wrapped = Assert.ThrowsAny<Exception>(() => _api.RefreshSetting(PowerBoardSetting.FanSpeed));
            Assert.Equal("Failed to refresh setting FanSpeed", wrapped.Message);
            Assert.NotNull(wrapped.InnerException);
        }

        [Fact]
        public void PowerBoardApiDeliversSubscribedEvents()
        {
            // Needs CX_SERVER_DUMMY set, so that PowerBoardApi talks to the dummy.
            Assert.True(UtilityApi.UseServerDummy);
            using (PowerBoardApi board = new PowerBoardApi())
            {
                // The blocking collection lets the test wait, up to TimeLimit, for an event raised
                // on another thread.
                BlockingCollection<TemperatureEventArgs> received = new BlockingCollection<TemperatureEventArgs>();
                board.Subscribe<TemperatureEventArgs>(PowerBoardEvent.PowerBoardEvent_Temperature, (sender, e) => received.Add(e));
                Assert.True(board.IsConnected);

                board.RefreshSetting(PowerBoardSetting.BoardTemperature);
                TemperatureEventArgs temperature;
                Assert.True(received.TryTake(out temperature, TimeLimit));
                // A refresh of BoardTemperature delivers the dummy's value of 8 to the subscriber.
                Assert.Equal(8, temperature.BoardTemperature);

                // The EEPROM read and write and the recall are only checked for not throwing.
                board.ReadEEProm(16);
                board.WriteEEProm(16, 1);
                board.RecallSettings();

                board.ClearAllSubscriptions();
                board.RefreshSetting(PowerBoardSetting.BoardTemperature);
                // After ClearAllSubscriptions, a refresh delivers nothing within half a second.
                Assert.False(received.TryTake(out temperature, TimeSpan.FromMilliseconds(500)));
            }
        }
    }
}
