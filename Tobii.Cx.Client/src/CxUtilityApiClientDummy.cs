using System.Collections.Generic;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// This class is used to simulate a connection to the core service contracts (Debugging only!)
    /// </summary>
    public class CxUtilityApiClientDummy : ICxUtilityApi
    {
        private static readonly Dictionary<string, string> _sessionStayAliveApplications = new Dictionary<string, string>();
        private bool _subscribed;

        public string ServerVersion()
        {
            return "0.13.1313";
        }
        /// <summary>
        /// Add a special application that should have their session stay alive (Not log off on disconnect event)
        /// </summary>
        /// <param name="applicationName">e.g. "TobiiTest Diag"</param>
        /// <param name="executablePath">e.g. "Tobii.Analytics.Utility.Applications\TobiiTest\Framework\Tobii.TobiiTest.TobiiTestFramework.App.exe"</param>
        public void AddSessionStayAliveApplication(string applicationName, string executablePath)
        {
            if (_sessionStayAliveApplications.ContainsKey(applicationName))
            {
                Log.InfoFormat("CxUtilityApiClientDummy. Updating {0} for recovery observing, path {1}.", applicationName, executablePath);
                _sessionStayAliveApplications[applicationName] = executablePath;
            }
            else
            {
                Log.InfoFormat("CxUtilityApiClientDummy. Adding {0} for recovery observing, path {1}.", applicationName, executablePath);
                _sessionStayAliveApplications.Add(applicationName, executablePath);
            }
        }

        public void Subscribe()
        {
            _subscribed = true;
        }
        public void UnSubscribe()
        {
            _subscribed = false;
        }
    }
}
