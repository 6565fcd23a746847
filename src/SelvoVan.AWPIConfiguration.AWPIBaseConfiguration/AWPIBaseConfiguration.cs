using System;

namespace SelvoVan.AWPIConfiguration.AWPIBaseConfiguration
{
    /// <summary>
    /// Base configuration class: the values that every configuration carries.
    /// </summary>
    [Serializable()]
    public class AWPIBaseConfiguration
    {
        #region Private variables

        /// <summary>
        /// Configurations must have a unique ID to avoid topic conflicts when subscribing.
        /// </summary>
        Guid uniqueId = Guid.Empty;

        /// <summary>
        /// Name of the configuration.
        /// </summary>
        string name = string.Empty;

        /// <summary>
        /// Folder of the object library.
        /// </summary>
        string objectLibraryDirectory = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// The unique ID of the configuration.
        /// </summary>
        public Guid UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }

        /// <summary>
        /// The name of the configuration.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The folder of the object library.
        /// </summary>
        public string ObjectLibraryDirectory
        {
            get { return objectLibraryDirectory; }
            set { objectLibraryDirectory = value; }
        }

        #endregion

        /// <summary>
        /// Clones the base values from this configuration to the specified configuration.
        /// </summary>
        /// <param name="config">The configuration to clone into.</param>
        protected void CloneBaseConfiguration(AWPIBaseConfiguration config)
        {
            config.UniqueId = this.UniqueId;
            config.Name = this.Name;
            config.ObjectLibraryDirectory = this.ObjectLibraryDirectory;
        }
    }
}
