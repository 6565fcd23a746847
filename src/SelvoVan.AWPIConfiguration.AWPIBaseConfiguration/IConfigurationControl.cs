using SelvoVan.CommonControls;

namespace SelvoVan.AWPIConfiguration.AWPIBaseConfiguration
{
    /// <summary>
    /// Contract through which a settings form drives a configuration control.
    /// </summary>
    public interface IConfigurationControl
    {
        /// <summary>
        /// Fires whenever changes are made to any of the controls of the configuration.
        /// </summary>
        event SettingsChangedEvent OnSettingsChanged;

        /// <summary>
        /// Copies the values of the configuration to the control.
        /// </summary>
        /// <param name="awpiBaseConfiguration">The configuration to show.</param>
        void SetControlFromConfiguration(AWPIBaseConfiguration awpiBaseConfiguration);

        /// <summary>
        /// Returns the values specified by the user in the control in a configuration.
        /// </summary>
        /// <returns>A populated configuration.</returns>
        AWPIBaseConfiguration GetConfigurationFromControl();

        /// <summary>
        /// Validates the input in the controls.
        /// </summary>
        void Validate();
    }
}
