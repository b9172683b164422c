/*
 * Tests the power-board settings file round trip and its fall-back to new settings, then checks
 * KeyLib's licence-key garbling and the number-to-key-character helpers.
 */
using System;
using System.IO;
using System.Linq;
using Tobii.Cx.Common.Licenses;
using Tobii.Cx.Common.Settings;
using Xunit;

namespace Cx.Tests
{
    /// <summary>
    /// The power board settings backup and the licence key garbling of the common part.
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// Each test deletes this file in a finally block, so later tests never start with a file
        /// an earlier test left behind.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(Settings.SettingsFilenamePath, "PowerBoardSettings.xml");

        [Fact]
        public void SettingsAreSavedAndReadBackWithTheirWirelessState()
        {
            PowerBoardSettings settings = new PowerBoardSettings();
            // Only two flags are set, so the read-back can show both that they come back true and
            // that the flags left alone stay false.
            settings.WirelessState.FlightModeState = true;
            settings.WirelessState.FlightModeReturnState.BluetoothPriorToFlightMode = true;
            settings.Serialize();
            try
            {
                PowerBoardSettings readBack = PowerBoardSettings.Deserialize();

                Assert.True(readBack.WirelessState.FlightModeState);
                Assert.False(readBack.WirelessState.GsmState);
                Assert.True(readBack.WirelessState.FlightModeReturnState.BluetoothPriorToFlightMode);
                Assert.False(readBack.WirelessState.FlightModeReturnState.WLanPriorToFlightMode);
            }
            finally
            {
                File.Delete(SettingsFile);
            }
        }

        [Fact]
        public void MissingOrUnreadableSettingsGiveNewSettings()
        {
            // With no file present, Deserialize returns new settings, and FlightModeState reads
            // false.
            File.Delete(SettingsFile);
            Assert.False(PowerBoardSettings.Deserialize().WirelessState.FlightModeState);

            // Truncated XML sends Deserialize down the unreadable branch; LoggingTests.Logged
            // captures what it writes to the event log while it still returns new settings.
            File.WriteAllText(SettingsFile, "<Settings><unreadable");
            try
            {
                string logged = LoggingTests.Logged(() => Assert.False(PowerBoardSettings.Deserialize().WirelessState.FlightModeState));
                Assert.Contains("Unable to deserialize settings file", logged);
            }
            finally
            {
                File.Delete(SettingsFile);
            }
        }

        [Fact]
        public void GarbledKeyUngarblesInItsGroups()
        {
            string garbled = KeyLib.Garble("12345-ABCDE-67890");

            Assert.NotEqual("12345-ABCDE-67890", garbled);
            // Garbling keeps each dash-separated group of five characters at the same length.
            Assert.Equal(new[] { 5, 5, 5 }, garbled.Split('-').Select(group => group.Length));
            Assert.Equal("12345-ABCDE-67890", KeyLib.UnGarble(garbled));
            // A 12-character key with no dashes comes back split into two groups of six.
            Assert.Equal("123456-789ABC", KeyLib.UnGarble(KeyLib.Garble("123456789ABC")));
            // Changing only the last character still changes the garbled result.
            Assert.NotEqual(garbled, KeyLib.Garble("12345-ABCDE-67891"));
            Assert.Equal(string.Empty, KeyLib.Garble(string.Empty));
        }

        [Fact]
        public void KeyCharsCarryNumbers()
        {
            Assert.Equal('A', KeyLib.ToKeyChar(10));
            // Read positionally, "0010" is one unit of the base, zero-padded to the four
            // characters requested, so these characters count in base 35.
            Assert.Equal("0010", KeyLib.ToKeyChars(35, 4));
            Assert.Equal(123456, KeyLib.FromKeyChars(KeyLib.ToKeyChars(123456, 5)));

            // A string containing the letter O is rejected with an ApplicationException whose
            // message is "Illegal code".
            ApplicationException illegal = Assert.Throws<ApplicationException>(() => KeyLib.FromKeyChars("12O4"));
            Assert.Equal("Illegal code", illegal.Message);
        }
    }
}
