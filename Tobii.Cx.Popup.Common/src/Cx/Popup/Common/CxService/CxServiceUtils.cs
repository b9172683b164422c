/*
 * Connects to the CX service client, reads the device serial number and falls back to a configured
 * or platform-based value when none arrives. ConnectGetSerialDisconnect drives the sequence:
 * subscribe to PropertyChanged, connect with retries, read SerialNumber, then disconnect and
 * unsubscribe. The serial number is requested through RefreshSetting and arrives asynchronously
 * through the PropertyChanged handler, which stores it in the shared static field and signals the
 * wait handle that GetSerialNumber blocks on. Once the field is non-empty, later reads return the
 * cached value without contacting the service.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading;
using Tobii.Cx.Client;
using Tobii.Cx.Common;
using Tobii.Cx.Popup.Common.Utilities;

#endregion

namespace Tobii.Cx.Popup.Common.CxService
{
    internal static class CxServiceUtils
    {
        #region Constants

        /// <summary>
        /// Shared by the connect retries, the service status polling and the serial number refresh
        /// loop, so changing it changes all three.
        /// </summary>
        private const int MaxConnectionAttempts = 3;
        /// <summary>
        /// Used both as the sleep after a failed connect and as the longest wait for each serial
        /// number reply.
        /// </summary>
        private const int MsBetweenConnectionAttempts = 1000;

        #endregion Constants

        #region Readonly and Static Fields

        private static readonly IList<PowerBoardSetting> RefreshSettingsList;
        /// <summary>
        /// Nothing in this class resets it, so after the first successful load every later wait
        /// returns at once.
        /// </summary>
        private static readonly ManualResetEvent SerialNumberWaitHandle;

        #endregion Readonly and Static Fields

        #region Fields

        /// <summary>
        /// Null or empty means not loaded; written by the PropertyChanged handler and by the
        /// fallbacks in GetSerialNumber.
        /// </summary>
        private static string _serialNumber;

        #endregion Fields

        #region Constructors and Destructors

        static CxServiceUtils()
        {
            SerialNumberWaitHandle = new ManualResetEvent(false);

            RefreshSettingsList = new List<PowerBoardSetting>(new[]
            {
                PowerBoardSetting.SerialNumber
            });
        }

        #endregion Constructors and Destructors

        #region Properties

        internal static bool IsConnected
        {
            get
            {
                return CxApi.Instance.IsConnected;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true if already connected or if a connect succeeded; Connect exceptions are
        /// caught and logged by the retry method.
        /// </summary>
        internal static bool ConnectCxApi()
        {
            if (!CxApi.Instance.IsConnected)
            {
                ConnectCxApi(RefreshSettingsList);
            }

            return CxApi.Instance.IsConnected;
        }

        private static void ConnectCxApi(IList<PowerBoardSetting> settings)
        {
            // When the service is not installed nothing is tried and the caller sees IsConnected
            // as false.
            if (CxApi.Instance.CxServiceInstalled && !CxApi.Instance.IsConnected)
            {
                WaitForServiceRunning();

                ConnectCxApi(settings, 1, MsBetweenConnectionAttempts);
            }
        }

        /// <summary>
        /// Retries by recursion: each caught exception sleeps and calls again with the attempt plus
        /// one. With three failures it sleeps 1 s after each, and the fourth call logs and gives
        /// up; a call that throws nothing ends the chain.
        /// </summary>
        private static void ConnectCxApi(IList<PowerBoardSetting> settings, int connectionAttempt, int sleepBetweenConnectionAttempts)
        {
            if (connectionAttempt > MaxConnectionAttempts)
            {
                Log.Warn("Failed to connect to CxApi, no more attempts will be done.");
                return;
            }

            Log.InfoFormat("Connecting to CxApi, attempt {0}.", connectionAttempt);

            try
            {
                if (CxApi.Instance.CxServiceInstalled)
                {
                    CxApi.Instance.Connect(settings);
                }
            }
            catch (Exception ex)
            {
                Log.WarnFormat(ex, "Failed to connect to CxApi, attempt {0}.", connectionAttempt);

                Thread.Sleep(sleepBetweenConnectionAttempts);

                ConnectCxApi(settings, connectionAttempt + 1, sleepBetweenConnectionAttempts);
            }
        }

        private static void WaitForServiceRunning()
        {
            if (CxApi.Instance.CxServiceInstalled)
            {
                ServiceControllerStatus status = CxApi.CxServiceStatus;

                // Polls at most three times, 5 s apart (up to 15 s), then continues to connect
                // whether or not the state is Running.
                for (int i = 0; status != ServiceControllerStatus.Running && i < MaxConnectionAttempts; status = CxApi.CxServiceStatus, i++)
                {
                    Log.WarnFormat("Validating CxService, state is: {0}.", status);
                    Thread.Sleep(5000);
                }

                Log.InfoFormat("Validating CxService, state is: {0}.", status);
            }
        }

        public static string ConnectGetSerialDisconnect()
        {
            string serialNumber = string.Empty;

            try
            {
                // Subscribed before connecting so a SerialNumber change raised during Connect or
                // the refresh is captured.
                CxApi.Instance.PropertyChanged += CxApiPropertyChanged;

                ConnectCxApi();

                // Returns string.Empty only when an exception is caught; the finally block
                // disconnects even on failure.
                serialNumber = SerialNumber;
            }
            catch (Exception ex)
            {
                Log.Error("Failed to get device serial number", ex);
            }
            finally
            {
                Disconnect();
                CxApi.Instance.PropertyChanged -= CxApiPropertyChanged;
            }

            return serialNumber;
        }

        private static bool SerialNumberLoaded
        {
            get
            {
                return !string.IsNullOrEmpty(_serialNumber);
            }
        }

        internal static string SerialNumber
        {
            get
            {
                if (!SerialNumberLoaded)
                {
                    GetSerialNumber();
                }

                return _serialNumber;
            }
        }

        /// <summary>
        /// Sends up to three refresh requests, each followed by a wait of up to 1 s for the
        /// handler, stopping once the field is filled. A configured non-empty dummy then overrides
        /// even a service value, and an empty or "Unknown" result finally takes a fixed value
        /// chosen by platform identity.
        /// </summary>
        private static void GetSerialNumber()
        {
            if (CxApi.Instance.CxServiceInstalled && CxApi.Instance.IsConnected)
            {
                for (int i = 0; !SerialNumberLoaded && i < MaxConnectionAttempts; i++)
                {
                    Log.Info("Getting serial number from CxService.");

                    try
                    {
                        CxApi.Instance.RefreshSetting(PowerBoardSetting.SerialNumber);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn("Failed to get serial number from service.", ex);
                    }

                    // Returns early when the handler signals; the result is ignored because the
                    // loop condition re-checks the field.
                    SerialNumberWaitHandle.WaitOne(MsBetweenConnectionAttempts);
                }
            }

            if (UpdateNotifierSettings.UseDummySerialNumber)
            {
                string dummySerialNumber = UpdateNotifierSettings.DummySerialNumber;

                Log.InfoFormat("Getting serial number from dummy: {0}.", dummySerialNumber);

                if (!string.IsNullOrEmpty(dummySerialNumber))
                {
                    _serialNumber = dummySerialNumber;
                }
            }

            // "Unknown" is handled the same as a missing value.
            if (string.IsNullOrEmpty(_serialNumber) || _serialNumber == "Unknown")
            {
                Log.Info("Getting serial number from platform identity.");

                switch (PlatformInfo.Identity)
                {
                    case PlatformIdentity.DevKit:
                        _serialNumber = "MTCXX";
                        break;

                    case PlatformIdentity.PcX2:
                        _serialNumber = "GENPC";
                        break;

                    case PlatformIdentity.Myriad:
                        _serialNumber = "MTP10";
                        break;

                    default:
                        _serialNumber = "MTCXXX";
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing when not connected.
        /// </summary>
        internal static void Disconnect()
        {
            if (CxApi.Instance.IsConnected)
            {
                CxApi.Instance.Disconnect();
            }
        }

        private static void CxApiPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only SerialNumber changes matter; an empty value is stored but does not signal, so
            // GetSerialNumber keeps retrying.
            if (e.PropertyName == "SerialNumber")
            {
                _serialNumber = CxApi.Instance.SerialNumber;

                if (!String.IsNullOrEmpty(_serialNumber))
                {
                    SerialNumberWaitHandle.Set();

                    Log.InfoFormat("Serial number loaded: {0}", _serialNumber);
                }
            }
        }

        #endregion Methods
    }
}
