using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// Base of every event that the power board service sends to its clients.
    /// </summary>
    [DataContract]
    public class PowerBoardEventArgs : EventArgs
    {
        public PowerBoardEventArgs(PowerBoardEvent id, bool success)
        {
            ID = id;
            Success = success;
            ValidArguments = true;
        }

        [DataMember]
        public PowerBoardEvent ID { get; private set; }

        [DataMember]
        public bool Success { get; private set; }

        [DataMember]
        public bool ValidArguments { get; private set; }
    }
}
