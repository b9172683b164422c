/*
 * Opens the real welcome guide and drives it by clicking buttons found by their Tag command. After
 * continuing, the continue choice is gone and the update-notification choices appear while the
 * guide stays open, and asking later hides it.
 */
using System.Linq;
using System.Windows.Forms;
using Tobii.Cx.Popup.WelcomeGuide.Presentation;
using Xunit;

namespace Cx.Tests
{
    /// <summary>
    /// The welcome guide's real window; it needs a display (Xvfb).
    /// </summary>
    public class WelcomeGuideTests
    {
        [Fact]
        public void AChoiceGoesOnAndAskLaterClosesTheGuide()
        {
            using (WelcomeGuideForm guide = new WelcomeGuideForm())
            {
                guide.Show();
                Choice(guide, CommandParameters.WizardContinue).PerformClick();

                Assert.Null(Choice(guide, CommandParameters.WizardContinue));
                Assert.NotNull(Choice(guide, CommandParameters.UpdateNotificationActivate));
                Assert.True(guide.Visible);

                Choice(guide, CommandParameters.UpdateNotificationAskLater).PerformClick();

                Assert.False(guide.Visible);
            }
        }

        /// <summary>
        /// Looks only at top-level buttons and at buttons one level inside other top-level
        /// controls. It returns null when no Tag matches, which the Null assertion relies on.
        /// </summary>
        private static Button Choice(Control parent, string command)
        {
            return parent.Controls.Cast<Control>()
                .SelectMany(control => control is Button ? new[] { control } : control.Controls.Cast<Control>())
                .OfType<Button>()
                .FirstOrDefault(button => (string)button.Tag == command);
        }
    }
}
