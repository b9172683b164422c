using Microsoft.VisualBasic.ApplicationServices;
using Tobii.Cx.Popup.WelcomeGuide.Presentation;

namespace Tobii.Cx.Popup.WelcomeGuide
{
    /// <summary>
    /// Runs the welcome guide as a single instance: a second start hands its arguments over to the
    /// running instance, which brings its window to the front, and ends.
    /// </summary>
    internal class ApplicationSingleInstanceContext : WindowsFormsApplicationBase
    {
        private const string ApplicationName = "WelcomeGuide";

        public ApplicationSingleInstanceContext()
        {
            IsSingleInstance = true;
        }

        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            Tobii.Cx.Common.Log.Configure(ApplicationName);
            Tobii.Cx.Common.Log.Info("WelcomeGuide started.");
            return base.OnStartup(eventArgs);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new WelcomeGuideForm();
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            Tobii.Cx.Common.Log.Info("WelcomeGuide started again, the running instance is brought to the front.");
            eventArgs.BringToForeground = true;
            base.OnStartupNextInstance(eventArgs);
        }
    }
}
