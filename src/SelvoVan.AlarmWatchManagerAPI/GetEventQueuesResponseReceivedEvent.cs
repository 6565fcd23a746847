using System;

namespace SelvoVan.AlarmWatchManagerAPI
{
    /// <summary>
    /// Handler of the event raised when a response to a request for the event queues is received.
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">The event arguments</param>
    public delegate void GetEventQueuesResponseReceivedEvent(object sender, EventArgs e);
}
