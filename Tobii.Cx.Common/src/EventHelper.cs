using System.ComponentModel;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// Raises events whose handler may be null.
    /// </summary>
    public static class EventHelper
    {
        /// <summary>
        /// Calls the handler, if there is one, with the sender and the event.
        /// </summary>
        public static void Fire(PropertyChangedEventHandler handler, object sender, PropertyChangedEventArgs args)
        {
            if (handler != null)
            {
                handler(sender, args);
            }
        }
    }
}
