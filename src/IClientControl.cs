using System.Collections.Generic;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;

namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration
{
    /// <summary>
    /// Implemented by client configuration controls that need the list of available message broker
    /// servers.
    /// </summary>
    public interface IClientControl
    {
        /// <summary>
        /// Takes the list of AWPIBaseConfigurations of message broker servers and whatever else is in
        /// this control (i.e., account), depending upon the configuration control, and copies them to this control.
        /// </summary>
        /// <param name="listServers">list of AWPIBaseConfigurations of message broker servers that contains this control.</param>
        void SetServerList(List<AWPIBaseConfiguration.AWPIBaseConfiguration> listServers);
    }
}
