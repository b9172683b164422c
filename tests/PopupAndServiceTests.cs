/*
 * Checks, on the dummy server, that reading the serial number leaves no connection open and that
 * starting the service depends on its name being listed in the installed-services variable. The
 * second test rewrites that process-wide variable and restores the saved value in finally.
 */
using System;
using System.ServiceProcess;
using Tobii.Cx.Client;
using Tobii.Cx.Popup.Common.CxService;
using Xunit;

namespace Cx.Tests
{
    /// <summary>
    /// The device's serial number and the service control, on the dummies (CX_SERVER_DUMMY) with the
    /// service listed as installed in the service-manager stand-in (STUB_INSTALLED_SERVICES).
    /// </summary>
    public class PopupAndServiceTests
    {
        private const string InstalledServices = "STUB_INSTALLED_SERVICES";

        [Fact]
        public void SerialNumberComesFromTheBoardAndTheConnectionIsClosed()
        {
            // The environment checks come first, so a missing setting fails here with its own
            // message rather than as a wrong serial number.
            Assert.True(UtilityApi.UseServerDummy);
            Assert.True(CxApi.Instance.CxServiceInstalled, "List the service in " + InstalledServices + ".");
            Assert.Equal(ServiceControllerStatus.Running, CxApi.CxServiceStatus);

            Assert.Equal("MTCxx-101-816-00002", CxServiceUtils.ConnectGetSerialDisconnect());

            // Both the helper and CxApi must report disconnected, which shows the call closed the
            // connection it opened.
            Assert.False(CxServiceUtils.IsConnected);
            Assert.False(CxApi.Instance.IsConnected);
        }

        [Fact]
        public void StartCxServiceRunsAListedServiceAndWrapsTheFailureOfAnother()
        {
            // A null saved value makes the restore in finally remove the variable again.
            string installed = Environment.GetEnvironmentVariable(InstalledServices);
            try
            {
                Environment.SetEnvironmentVariable(InstalledServices, "TobiiCxService");
                CxApi.StartCxService(1000);
                Assert.Equal(ServiceControllerStatus.Running, new ServiceController("TobiiCxService").Status);

                Environment.SetEnvironmentVariable(InstalledServices, "SomeOtherService");
                Exception failure = Assert.ThrowsAny<Exception>(() => CxApi.StartCxService(1000));
                Assert.Equal("Unable to start service TobiiCxService", failure.Message);
                Assert.IsType<InvalidOperationException>(failure.InnerException);
            }
            finally
            {
                Environment.SetEnvironmentVariable(InstalledServices, installed);
            }
        }
    }
}
