/*
 * A Windows Forms window walks the user through the steps held in parallel arrays indexed by
 * _step: StepTexts gives the text and StepChoices the buttons. Each button's Tag holds a command
 * string, which OnChoiceClick logs and uses to decide whether to close or advance. ShowStep
 * rebuilds the buttons for each step. On the last step it starts a background serial number lookup
 * whose result is written back on the UI thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tobii.Cx.Common;
using Tobii.Cx.Popup.Common.CxService;

namespace Tobii.Cx.Popup.WelcomeGuide.Presentation
{
    /// <summary>
    /// The welcome guide: one step for each group of <see cref="CommandParameters"/>, in order, with
    /// a button for each choice. A choice to be asked later closes the guide, any other goes on to
    /// the next step, and the last step's choice closes it.
    /// </summary>
    internal class WelcomeGuideForm : Form
    {
        /// <summary>
        /// Indexed by step together with StepChoices, so both must keep the same length and order;
        /// adding a step means adding an entry to each.
        /// </summary>
        private static readonly string[] StepTexts =
        {
            "Welcome! This guide helps you set up your device.",
            "Do you want to be notified when updates are available?",
            "Do you want to take part in the end-user program?",
            "Do you want to register as a VIP user?"
        };

        private static readonly (string Command, string Caption)[][] StepChoices =
        {
            new[] { (CommandParameters.WizardContinue, "Continue"), (CommandParameters.WizardAskLater, "Ask later") },
            new[] { (CommandParameters.UpdateNotificationActivate, "Activate"), (CommandParameters.UpdateNotificationNo, "No"), (CommandParameters.UpdateNotificationAskLater, "Ask later") },
            new[] { (CommandParameters.EndUserProgramActivate, "Activate"), (CommandParameters.EndUserProgramNo, "No"), (CommandParameters.EndUserProgramAskLater, "Ask later") },
            new[] { (CommandParameters.VipUserRegister, "Register"), (CommandParameters.VipUserRegisterNo, "No"), (CommandParameters.VipUserRegisterAskLater, "Ask later") }
        };

        /// <summary>
        /// Any of these commands closes the guide at whatever step it is chosen; a new ask-later
        /// command that is not listed here would advance to the next step instead.
        /// </summary>
        private static readonly string[] AskLaterCommands =
        {
            CommandParameters.WizardAskLater,
            CommandParameters.UpdateNotificationAskLater,
            CommandParameters.EndUserProgramAskLater,
            CommandParameters.VipUserRegisterAskLater
        };

        private readonly Label _textLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft };
        private int _step;

        public WelcomeGuideForm()
        {
            Text = "Welcome Guide";
            Width = 480;
            Height = 220;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(_textLabel);
            Controls.Add(_buttonPanel);
            ShowStep(0);
        }

        private void ShowStep(int step)
        {
            _step = step;
            _textLabel.Text = StepTexts[step];
            _buttonPanel.Controls.Clear();
            // The panel lays controls out right to left, so adding them in reverse shows the
            // choices left to right in array order, e.g. Activate, No, Ask later.
            foreach (var choice in StepChoices[step].Reverse())
            {
                Button button = new Button { Text = choice.Caption, Tag = choice.Command, AutoSize = true };
                button.Click += OnChoiceClick;
                _buttonPanel.Controls.Add(button);
            }

            // With four steps, only the last one, index 3, shows the serial number.
            if (step == StepChoices.Length - 1)
            {
                ShowSerialNumber();
            }
        }

        /// <summary>
        /// Looks the device's serial number up off the UI thread: the board's answers are posted to
        /// the context of the thread that connected, so the UI thread would wait for itself.
        /// </summary>
        private void ShowSerialNumber()
        {
            // Kept so that the line can be rebuilt from the step text when the lookup ends, rather
            // than appended to whatever the label then shows.
            string stepText = _textLabel.Text;
            _textLabel.Text = stepText + Environment.NewLine + Environment.NewLine + "Serial number: looking it up...";
            // The continuation is scheduled on the context that is current here, the UI thread of
            // the button click, so it may touch the label.
            Task.Run(() => CxServiceUtils.ConnectGetSerialDisconnect()).ContinueWith(serialNumber =>
            {
                // The guide may have been closed while the lookup ran; the label is then left
                // alone.
                if (!IsDisposed)
                {
                    _textLabel.Text = stepText + Environment.NewLine + Environment.NewLine + "Serial number: " + serialNumber.Result;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void OnChoiceClick(object sender, EventArgs e)
        {
            string command = (string)((Button)sender).Tag;
            // Logs the step counted from 1, so index 0 is logged as step 1.
            Log.InfoFormat("WelcomeGuide step {0}: {1}", _step + 1, command);

            // For example, No on step index 1 goes on to index 2, Ask later on that step closes
            // the guide, and any choice on index 3 closes it.
            if (AskLaterCommands.Contains(command) || _step == StepChoices.Length - 1)
            {
                Close();
            }
            else
            {
                ShowStep(_step + 1);
            }
        }
    }
}
