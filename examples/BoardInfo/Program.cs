// Uses the client libraries as a caller would, here against the project's dummies of the
// power-board system service (run it with CX_SERVER_DUMMY set).
using System;
using System.Diagnostics;
using System.Threading;
using Tobii.Cx.Client;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Licenses;

namespace BoardInfo
{
    internal static class Program
    {
        private static int Main()
        {
            // The shared client singleton; Connect must come before any board property is read or
            // set.
            CxApi board = CxApi.Instance;
            board.Connect();
            // The wait treats "Unknown" and a board temperature of 0 as not yet reported, so
            // nothing is printed until the board has sent its identity and a reading.
            if (!WaitFor(() => board.SerialNumber != "Unknown" && board.FirmwareVersion != "Unknown" && board.BoardTemperature != 0))
            {
                Console.Error.WriteLine("The board did not report its identity.");
                return 1;
            }
            Console.WriteLine("Serial number:       {0}", board.SerialNumber);
            Console.WriteLine("Firmware version:    {0}", board.FirmwareVersion);
            Console.WriteLine("Unit type:           {0}", board.UnitType);
            Console.WriteLine("Temperatures:        board {0}, chassis {1}", board.BoardTemperature, board.ChassiTemperature);

            // The setters send the request, and the second wait does not finish until the getters
            // read back the new values; only then are they printed as confirmed.
            board.LcdBacklightLevel = LcdBacklightLevel.High;
            board.LeftLedState = RgbLedState.Green;
            if (!WaitFor(() => board.LcdBacklightLevel == LcdBacklightLevel.High && board.LeftLedState == RgbLedState.Green))
            {
                Console.Error.WriteLine("The board did not confirm the new settings.");
                return 1;
            }
            Console.WriteLine("LCD backlight level: {0} (confirmed)", board.LcdBacklightLevel);
            Console.WriteLine("Left LED:            {0} (confirmed)", board.LeftLedState);

            // Licences come from the separate licensing singleton, and each entry prints its code
            // and the hardware it covers.
            foreach (LicenseListData licence in LicensingApi.Instance.GetLicenseData())
            {
                Console.WriteLine("Licence:             {0} for {1}", licence.licenseCode, licence.licensedHardware);
            }
            Console.WriteLine("Server version:      {0}", UtilityApi.Instance.ServerVersion());

            board.Disconnect();
            // Exit code 0 means every step finished; both waits return 1 when they time out.
            return 0;
        }

        /// <summary>
        /// Checks the condition, then sleeps 50 ms between checks; it returns false once more than
        /// 10 seconds have passed, and returns true at once if the condition already holds.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition())
            {
                if (waited.Elapsed > TimeSpan.FromSeconds(10))
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
