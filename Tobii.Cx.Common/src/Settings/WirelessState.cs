namespace Tobii.Cx.Common.Settings
{
    /// <summary>
    /// Backup of wireless settings.
    /// </summary>
    [System.Serializable]
    public class WirelessState
    {

        FlightModeReturnState _flightModeReturnState;
        public FlightModeReturnState FlightModeReturnState
        {
            get
            {
                if (_flightModeReturnState == null)
                    _flightModeReturnState = new FlightModeReturnState();
                return _flightModeReturnState;
            }
            set
            {
                _flightModeReturnState = value;
            }
        }

        /// <summary>
        /// Gets or sets the wireless flight mode state.
        /// </summary>
        public bool FlightModeState { get; set; }
        
        /// <summary>
        /// Gets or sets the GSM state.
        /// </summary>
        public bool GsmState { get; set; }
   
    }

    /// <summary>
    /// Describes the state of the wireless interfaces prior to switching into flight mode.
    /// </summary>
    [System.Serializable]
    public class FlightModeReturnState
    {
        /// <summary>
        /// Gets or sets the GsmPriorToFlightMode.
        /// </summary>
        public bool GSMPriorToFlightMode { get; set; }

        /// <summary>
        /// Gets or sets the BluetoothPriorToFlightMode.
        /// </summary>
        public bool BluetoothPriorToFlightMode { get; set; }

        /// <summary>
        /// Gets or sets the WLanPriorToFlightMode.
        /// </summary>
        public bool WLanPriorToFlightMode { get; set; }
    }

 
}
