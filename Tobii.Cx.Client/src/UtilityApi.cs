using System;
using System.IO;
using System.ServiceModel;
using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client
{
    public class UtilityApi : IUtilityApi
    {
        private static readonly UtilityApi _instance;
        private ICxUtilityApi _utilityService;
        private static readonly bool _useServerDummy;
        private readonly CxUtilityApiCallback _callBack;
        private readonly InstanceContext _callBackContext;
        private int _serverEventSubscriptions;

        static UtilityApi()
        {
            // Set to True if you want to run a "dummy" service, i.e. not using the server in development
            // Use environment variable to be able to change even in release version for better deployment testing.
            String serverDummyEnvironmentVariable = System.Environment.GetEnvironmentVariable("CX_SERVER_DUMMY");
            _useServerDummy = !string.IsNullOrEmpty(serverDummyEnvironmentVariable);
            if (_useServerDummy)
            {
                // Warn if Dummy is used, i.e. no messages to/from server and no server log.
                Log.Warn("C-Series Server - DUMMY IN USE (environment variable CX_SERVER_DUMMY is set).");
            }
            _instance = new UtilityApi();
        }
        /// <summary>
        /// Specifies if the dummy service is used or not.
        /// </summary>
        public static bool UseServerDummy
        {
            get { return _useServerDummy; }
        }

        private readonly object _lockObj = new object();

        #region Constructor and destructor
        private UtilityApi()
        {
            try
            {
                _utilityService = null;
                _callBack = new CxUtilityApiCallback(this);
                if (!UseServerDummy)
                {
                    _callBackContext = new InstanceContext(_callBack);
                }
            }
            catch (IOException e)
            {
                _utilityService = null;
                Log.Fatal("Utility service failure", e);
            }
        }
        #endregion

        #region Instance connection methods

        /// <summary>
        /// Get the Server API object for the Object Style
        /// </summary>
        public static UtilityApi Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Connect to CX via the Utility service contract
        /// NB: I've sat and run my head valid on the CallBackContext object here, this object
        /// is passed with the first call to the utility service, subsequent calls to the service with a new Context
        /// will return the same proxy. This is not the case with the this call and changing subscription state for
        /// the global client, so for UtilityApi the subscription state will has to be handled by the reference
        /// counting introduced by _serverEventSubscriptions.
        /// Note: When using UtilityApi callbacks Subscribe is called when 1st callback is added and UnSubscribe is called when last is removed.
        /// </summary>
        /// <returns>true on success, otherwise false</returns>
        public bool Connect()
        {
            try
            {
                lock (_lockObj)
                {
                    if (_utilityService != null)
                    {
                        Disconnect();
                    }

                    if (_useServerDummy)
                    {
                        _utilityService = new CxUtilityApiClientDummy();
                    }
                    else
                    {
                        _utilityService = new CxUtilityApiClient(_callBackContext, AppConfigHelper.GetAppConfigFromFile(CxApi.CxServiceConfigFilename));
                        ((CxUtilityApiClient)_utilityService).EnsureChannel();
                    }

                    // Handle subscriptions
                    _serverEventSubscriptions++;
                    if (_serverEventSubscriptions == 1)
                    {
                        _utilityService.Subscribe();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Connect to utility service failed.", e);
                (_utilityService as IDisposable)?.Dispose();
                _utilityService = null;
                _serverEventSubscriptions = 0;
                throw;
            }
            return IsConnected;
        }
        
        /// <summary>
        /// Disconnect to cx
        /// </summary>
        /// <returns>true on successs, otherwiise false</returns>
        public bool Disconnect()
        {
            bool wasConnected = IsConnected;
            lock (_lockObj)
            {
                if (_utilityService != null && _serverEventSubscriptions > 0)
                {
                    try
                    {
                        _utilityService.UnSubscribe();
                    }
                    catch (Exception e)
                    {
                        Log.Error("UtilityApi.Disconnect, UnSubscribe error.", e);
                    }
                }
                (_utilityService as IDisposable)?.Dispose();
                _utilityService = null;
                _serverEventSubscriptions = 0;
            }
            return wasConnected;
        }

        /// <summary>
        /// Check if connected
        /// </summary>
        /// <returns>true if connected</returns>
        public bool TestConnection()
        {
            if (!IsConnected)
            {
                Connect();
            }
            return IsConnected;
        }

        /// <summary>
        /// returns the state of the connection to the TOS server
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return (_utilityService != null);
            }
        }
        #endregion

        internal virtual void OnRaiseSessionStayAliveApplicationChangedEvent(EventArgs eventToTransmitt)
        {
        }


        #region Utility API

        /// <summary>
        /// Gets the current C-Series Server version, e.g. "TOS Server v2.6.5.0 (C# Version)".
        /// </summary>
        /// <returns>C-Series Server version</returns>
        /// 
        public string ServerVersion()
        {
            string strRet = string.Empty;
            if (TestConnection())
            {
                try
                {
                    strRet = _utilityService.ServerVersion();
                }
                catch (Exception e)
                {
                    Log.Error("ServerVersion: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            return strRet;
        }

        #endregion Utility API


        #region C-Series Server Recovery

        /// <summary>
        /// Add a special application that should have their session stay alive (Do not log off on disconnect event)
        /// </summary>
        /// <param name="applicationName">e.g. "TobiiTest Diag"</param>
        /// <param name="executablePath">e.g. "Tobii.Analytics.Utility.Applications\TobiiTest\Framework\Tobii.TobiiTest.TobiiTestFramework.App.exe"</param>
        public void AddSessionStayAliveApplication(string applicationName, string executablePath)
        {
            if (TestConnection())
            {
                try
                {
                    _utilityService.AddSessionStayAliveApplication(applicationName, executablePath);
                }
                catch (Exception e)
                {
                    Log.Error("AddSessionStayAliveApplication", e);
                    Disconnect();
                    throw;
                }
            }
        }

        #endregion C-Series Server Recovery
    }
}
