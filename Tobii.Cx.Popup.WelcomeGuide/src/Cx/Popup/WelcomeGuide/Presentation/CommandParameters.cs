namespace Tobii.Cx.Popup.WelcomeGuide.Presentation
{
    public static class CommandParameters
    {
        public const string WizardContinue = "WizardContinue";
        public const string WizardAskLater = "WizardAskLater";

        public const string UpdateNotificationActivate = "UpdateNotificationActivate";
        public const string UpdateNotificationNo = "UpDataNotificationNo";
        public const string UpdateNotificationAskLater = "UpDataNotificationAskLater";
        
        public const string EndUserProgramActivate = "EndUserProgramActivate";
        public const string EndUserProgramNo = "EndUserProgramNo";
        public const string EndUserProgramAskLater = "EndUserProgramAskLater";

        public const string VipUserRegister = "VipUserRegister";
        public const string VipUserRegisterNo = "VipUserRegisterNo";
        public const string VipUserRegisterAskLater = "VipUserRegisterAskLater";
    }
}
