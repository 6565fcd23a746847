namespace SelvoVan.CommonControls
{
    /// <summary>
    /// Implemented by controls that tell the settings form whether their object is new.
    /// </summary>
    public interface ISettingsChangeSourceControl
    {
        /// <summary>
        /// Called by the settings form to set the created status of the control.
        /// </summary>
        void SetAsNewObject();

        /// <summary>
        /// Returns whether a new object was created (true) or an existing object was edited (false).
        /// </summary>
        bool NewObject { get; }
    }
}
