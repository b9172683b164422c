/*
 * Exercises LicensingApi and UtilityApi against the dummy service: adding licences and their
 * change notice, device and application checks, a one-time trial, and the utility calls. The last
 * test reads a client configuration from a temporary file and checks endpoint, binding and address
 * lookup, plus the error raised when a contract has no endpoint.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Tobii.Cx.Client;
using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common.Licenses;
using Xunit;
using static Cx.Tests.TestSupport;

namespace Cx.Tests
{
    /// <summary>
    /// LicensingApi and UtilityApi against the dummies (CX_SERVER_DUMMY).
    /// </summary>
    public class LicensingAndUtilityTests
    {
        /// <summary>
        /// A singleton shared by these tests, so a licence one test adds is still there for the
        /// others.
        /// </summary>
        private readonly LicensingApi _licensing = LicensingApi.Instance;

        [Fact]
        public void AddedLicenceIsListedAndAnnounced()
        {
            Assert.True(UtilityApi.UseServerDummy);
            // The count is taken first because earlier tests may already have added licences; the
            // dummy starts with at least two.
            int licences = _licensing.GetLicenseData().Count;
            Assert.True(licences >= 2);
            // The subscription stays with the singleton, so the event it sets is not disposed.
            ManualResetEventSlim changed = new ManualResetEventSlim();
            _licensing.Subscribe((sender, e) => changed.Set());

            // AddLicense returns true, and the change notice then sets the event that the next
            // line waits on.
            Assert.True(_licensing.AddLicense("AAAAA-BBBBB-CCCCC-DDDDD"));

            Assert.True(changed.Wait(TimeLimit));
            Assert.Equal(licences + 1, _licensing.GetLicenseData().Count);
            Assert.Contains(_licensing.GetLicenseData(), data => data.licenseCode == "AAAAA-BBBBB-CCCCC-DDDDD");
            // After this licence is added, every device reports as enabled.
            Assert.True(_licensing.AllDevicesEnabled);
        }

        [Fact]
        public void DevicesAreEnabledByTheirLicences()
        {
            Assert.True(_licensing.DeviceEnabled(LicHardwareFlags.LicenseHardware_tracker));
            Assert.True(_licensing.DeviceEnabled(LicHardwareFlags.LicenseHardware_eyex | LicHardwareFlags.LicenseHardware_cloudNet));
            Assert.True(_licensing.AnyDeviceEnabled);
            Assert.True(_licensing.ApplicationEnabled(LicApplicationFlags.LicenseApplication_None));
            // The branch handles either test order: highLight may already be on from a licence
            // added by the other test.
            if (!_licensing.DeviceEnabled(LicHardwareFlags.LicenseHardware_highLight))
            {
                Assert.False(_licensing.AllDevicesEnabled);
                _licensing.AddLicense("EEEEE-FFFFF-GGGGG-HHHHH");
                Assert.True(_licensing.DeviceEnabled(LicHardwareFlags.LicenseHardware_highLight));
            }
            Assert.True(_licensing.AllDevicesEnabled);
        }

        [Fact]
        public void TrialStartsOnce()
        {
            // Starts from a disconnected LicensingApi, where IsTrying is expected to be false.
            _licensing.Disconnect();
            try
            {
                Assert.False(_licensing.IsTrying);

                Assert.True(_licensing.StartTrial());
                Assert.True(_licensing.IsTrying);
                Assert.True(_licensing.HasTried);
                // A fresh trial reports 30 as its time left and enables all devices.
                Assert.Equal(30, _licensing.TrialTimeLeft);
                Assert.True(_licensing.AllDevicesEnabled);

                // A second StartTrial returns false, because the trial can start only once.
                Assert.False(_licensing.StartTrial());
                _licensing.Refresh();
            }
            finally
            {
                // A new dummy has no trial; the change notice makes LicensingApi ask it again.
                _licensing.Connect();
                new CxLicensingApiCallback(_licensing).LicenseChanged(new LicenseEventArgs());
            }
        }

        [Fact]
        public void UtilityApiAnswersFromTheService()
        {
            UtilityApi utility = UtilityApi.Instance;
            Assert.True(utility.Connect());
            Assert.True(utility.TestConnection());
            // The dummy reports this fixed server version.
            Assert.Equal("0.13.1313", utility.ServerVersion());
            utility.AddSessionStayAliveApplication("Diagnostics", "diagnostics.exe");

            // Disconnect returns true and leaves IsConnected false.
            Assert.True(utility.Disconnect());
            Assert.False(utility.IsConnected);
        }

        [Fact]
        public void ServiceConfigFileGivesEndpointBindingAndAddress()
        {
            // A GUID file name keeps concurrent runs from sharing the same temporary file.
            string configFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            // The file declares one endpoint, named Utility, for the ICxUtilityApi contract, with
            // a basicHttpBinding configuration named "large"; no licensing endpoint is declared.
            File.WriteAllText(configFile,
@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <system.serviceModel>
    <bindings>
      <basicHttpBinding>
        <binding name=""large"" maxReceivedMessageSize=""1048576"" />
      </basicHttpBinding>
    </bindings>
    <client>
      <endpoint name=""Utility"" address=""http://localhost:8731/Utility"" binding=""basicHttpBinding""
                bindingConfiguration=""large"" contract=""Tobii.Cx.Client.Server.ICxUtilityApi"" />
    </client>
  </system.serviceModel>
</configuration>");
            try
            {
                System.Configuration.Configuration configuration = AppConfigHelper.GetAppConfigFromFile(configFile);
                ServiceModelConfigHelper helper = new ServiceModelConfigHelper(configuration);

                // Looking up by contract type and by name returns the same endpoint object; an
                // unknown name gives null.
                var endpoint = helper.GetClientEndpoint(typeof(ICxUtilityApi));
                Assert.Equal("Utility", endpoint.Name);
                Assert.Same(endpoint, helper.GetClientEndpoint("Utility"));
                Assert.Null(helper.GetClientEndpoint("Licensing"));
                BasicHttpBinding binding = Assert.IsType<BasicHttpBinding>(helper.GetClientBinding(endpoint));
                // The binding carries the size limit from its named configuration.
                Assert.Equal(1048576, binding.MaxReceivedMessageSize);
                Assert.Equal(new Uri("http://localhost:8731/Utility"), helper.GetClientEndpointAddress(endpoint).Uri);
                // An unknown binding name gives null instead of throwing.
                Assert.Null(helper.GetBinding("customBindingThatIsNotThere"));

                InstanceContext callback = new InstanceContext(new CxLicensingApiCallback(_licensing));
                // Building the licensing client from this configuration throws, because no
                // endpoint names its contract.
                Exception noEndpoint = Assert.ThrowsAny<Exception>(() => new CxLicensingApiClient(callback, configuration));
                Assert.Equal("No client endpoint for contract 'ICxLicensingApi' was found in configuration.", noEndpoint.Message);
            }
            finally
            {
                File.Delete(configFile);
            }
        }
    }
}
