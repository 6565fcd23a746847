namespace SelvoVan.CommonControls
{
    /// <summary>
    /// Handler of the event raised when the settings in a control change.
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">The event arguments</param>
    public delegate void SettingsChangedEvent(object sender, SettingsChangedEventArgs e);
}
