namespace Tobii.Cx.Common.Settings
{
    /// <summary>
    /// Backup of settings for the C-Series Power Board.
    /// </summary>
    [System.Serializable]
    public class PowerBoardSettings : Settings
    {
        #region Locals

        private const string _settingsFilename = "PowerBoardSettings.xml";

        #endregion

        #region Construction

        /// <summary>
        /// Constructs an instance of <see cref="PowerBoardSettings"/>.
        /// </summary>
        public PowerBoardSettings()
            : base(_settingsFilename)
        {
        }

        #endregion

        public static PowerBoardSettings Deserialize()
        {
            return ((PowerBoardSettings)Deserialize(_settingsFilename)) ?? new PowerBoardSettings();
        }

        #region Properties


        WirelessState _wirelessState;
        /// <summary>
        /// Backup of wireless settings.
        /// </summary>
        public WirelessState WirelessState 
        { 
            get
            {
                if (_wirelessState == null)
                    _wirelessState = new WirelessState();
                return _wirelessState;
            }
            set 
            { 
                _wirelessState = value; 
            } 
        }


        #endregion
    }

}
