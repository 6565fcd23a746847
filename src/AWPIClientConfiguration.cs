using System;
using System.Xml.Serialization;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.AlarmWatchManagerAPI;
using SelvoVan.CommonClasses;
using SelvoVan.CommonControls;

namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration
{
    /// <summary>
    /// Base configuration class for Publish and Subscribe configurations.
    /// </summary>
    [Serializable()]
    public abstract class AWPIClientConfiguration : AWPIBaseConfiguration.AWPIBaseConfiguration
    {
        #region Private variables

        /// <summary>
        /// Return address for responses to queries.
        /// </summary>
        string returnAddress = string.Empty;

        /// <summary>
        /// Should new events submissions and responses be sent to any listener response queue regardless of return address?
        /// </summary>
        bool defaultListener;

        /// <summary>
        /// User event handler for this class.
        /// </summary>
        GetEventQueuesResponseReceivedEvent getEventQueuesResponseReceivedEvent;

        #endregion

        #region Abstract methods

        /// <summary>
        /// When implemented in a derived class, deletes any passwords stored in the configuration.
        /// </summary>
        public abstract void DeletePasswords();

        /// <summary>
        /// A descriptive name the configuration to display to the user.
        /// </summary>
        [XmlIgnore]
        public abstract string DisplayName { get; }

        /// <summary>
        /// Abstract method on the class that implements IConfiguration.
        /// This method is an event handler that is invoked when the validation thread
        /// has determined the current state of the server.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event arguments</param>
        public abstract void awpiClientConfiguration_OnReceivedServerValidationStatus(object sender, ServerValidationEventArgs e);

        /// <summary>
        /// User event handler to attach/detach to/from the GetEventQueuesResponseReceivedEvent within
        /// a derived class. This provides the opportunity to trigger the event on to the user.
        /// </summary>
        public abstract event GetEventQueuesResponseReceivedEvent OnGetEventQueuesResponseReceivedEvent;

        #endregion

        #region Properties

        /// <summary>
        /// The return address to use for queries.
        /// </summary>
        [XmlIgnore]
        public string ReturnAddress
        {
            // This value is not written to XML, so it must be set again after deserialization.
            get { return returnAddress; }
            set { returnAddress = value; }
        }

        /// <summary>
        /// Should new events submissions and responses be sent to any listener response queue regardless of return address?
        /// </summary>
        [XmlIgnore]
        public bool DefaultListener
        {
            // Like ReturnAddress, this flag is excluded from XML serialization and defaults to
            // false after loading.
            get { return defaultListener; }
            set { defaultListener = value; }
        }

        /// <summary>
        /// User event handler to attach/detach to/from the GetEventQueuesResponseReceivedEvent
        /// within a derived class. This provides the opportunity to trigger the event on to the user.
        /// </summary>
        public GetEventQueuesResponseReceivedEvent GetEventQueuesResponseReceivedEvent
        {
            // Only a setter is exposed, so callers cannot read back the handler. Each assignment
            // first detaches the handler attached last time, so at most one user handler stays
            // wired through this property.
            set
            {
                // The null check skips detaching on the first assignment, when nothing has been
                // attached yet.
                if (getEventQueuesResponseReceivedEvent != null)
                {
                    OnGetEventQueuesResponseReceivedEvent -= getEventQueuesResponseReceivedEvent;
                }
                getEventQueuesResponseReceivedEvent = value;
                // Assigning null detaches the previous handler and then adds null, which leaves no
                // user handler attached.
                OnGetEventQueuesResponseReceivedEvent += getEventQueuesResponseReceivedEvent;
            }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Returns the display name of the configuration.
        /// </summary>
        public override string ToString()
        {
            // A null DisplayName from a derived class is returned as is.
            return DisplayName;
        }

        #endregion

        /// <summary>
        /// Clones all values from this configuration to the specified configuration.
        /// </summary>
        /// <param name="config">The configuration to clone into.</param>
        protected void CloneClientConfiguration(AWPIClientConfiguration config)
        {
            // The base values are copied first, then the client-level fields are layered on top.
            CloneBaseConfiguration(config);

            config.DefaultListener = this.DefaultListener;
            // An empty or null return address is not copied, so the target keeps whatever address
            // it already had rather than being blanked.
            if (!string.IsNullOrEmpty(this.ReturnAddress))
            {
                config.ReturnAddress = (string)(this.ReturnAddress.Clone());
            }
        }
    }
}
