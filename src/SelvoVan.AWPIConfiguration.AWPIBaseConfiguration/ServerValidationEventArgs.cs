using System;

namespace SelvoVan.AWPIConfiguration.AWPIBaseConfiguration
{
    /// <summary>
    /// Event arguments of the event raised when the validation thread has determined the current
    /// state of the server.
    /// </summary>
    public class ServerValidationEventArgs : EventArgs
    {
    }
}
