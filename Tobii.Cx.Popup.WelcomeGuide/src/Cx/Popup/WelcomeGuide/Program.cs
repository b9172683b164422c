/*
 * Names the STA main thread and passes the command-line arguments to a single-instance application
 * context.
 */
using System;

namespace Tobii.Cx.Popup.WelcomeGuide
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Threading.Thread.CurrentThread.Name = "WelcomeGuide_STAThread";

            new ApplicationSingleInstanceContext().Run(args);
        }
    }
}
