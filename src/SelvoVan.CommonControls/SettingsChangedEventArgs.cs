using System;

namespace SelvoVan.CommonControls
{
    /// <summary>
    /// Event arguments of the SettingsChangedEvent.
    /// </summary>
    public class SettingsChangedEventArgs : EventArgs
    {
        #region Private variables

        /// <summary>
        /// Have the settings changed?
        /// </summary>
        bool settingsChanged;

        #endregion

        /// <summary>
        /// Creates the event arguments.
        /// </summary>
        /// <param name="settingsChanged">true if the settings changed.</param>
        public SettingsChangedEventArgs(bool settingsChanged)
        {
            this.settingsChanged = settingsChanged;
        }

        #region Properties

        /// <summary>
        /// Have the settings changed?
        /// </summary>
        public bool SettingsChanged
        {
            get { return settingsChanged; }
        }

        #endregion
    }
}
