using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using Tobii.Cx.Client;
using Xunit;

// CxApi, LicensingApi and UtilityApi are process-wide singletons, and the dummies answer on other
// threads: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cx.Tests
{
    internal static class TestSupport
    {
        internal static readonly TimeSpan TimeLimit = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Waits, up to the time limit, until the condition holds.
        /// </summary>
        internal static bool WaitUntil(Func<bool> condition)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition())
            {
                if (waited.Elapsed > TimeLimit)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Runs the action and asserts that CxApi announces the property, with the condition holding,
        /// within the time limit.
        /// </summary>
        internal static void AssertAnnounced(string propertyName, Action action, Func<bool> confirmed)
        {
            using (ManualResetEventSlim announced = new ManualResetEventSlim())
            {
                PropertyChangedEventHandler handler = (sender, e) =>
                {
                    if (e.PropertyName == propertyName && confirmed())
                    {
                        announced.Set();
                    }
                };
                CxApi.Instance.PropertyChanged += handler;
                try
                {
                    action();
                    Assert.True(announced.Wait(TimeLimit), propertyName + " was not announced with the value the board confirmed.");
                }
                finally
                {
                    CxApi.Instance.PropertyChanged -= handler;
                }
            }
        }

        /// <summary>
        /// Connects CxApi to the dummy board and waits until the first refresh has come in.
        /// </summary>
        internal static void ConnectToDummy()
        {
            Assert.True(UtilityApi.UseServerDummy, "The tests run against the dummies: set CX_SERVER_DUMMY.");
            CxApi.Instance.Connect();
            Assert.True(WaitUntil(() => CxApi.Instance.FirmwareVersion != "Unknown"));
            Thread.Sleep(300);
        }
    }
}
