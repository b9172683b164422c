using System;
using Microsoft.VisualBasic.ApplicationServices;

namespace Tobii.Cx.Popup.WelcomeGuide
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Threading.Thread.CurrentThread.Name = "WelcomeGuide_STAThread";

            ApplicationSingleInstanceContext program = new ApplicationSingleInstanceContext();
            program.Run(args);
        }
    }
};
