using System;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.AlarmWatchManagerAPI;

namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration.Tests
{
    /// <summary>
    /// A caller's client configuration, as a publish or subscribe configuration would be.
    /// </summary>
    [AWPIClientConfiguration]
    public class TestConfiguration : AWPIClientConfiguration
    {
        /// <summary>
        /// The event that the handler property attaches to.
        /// </summary>
        public override event GetEventQueuesResponseReceivedEvent OnGetEventQueuesResponseReceivedEvent;

        /// <summary>
        /// Deletes nothing: this configuration holds no passwords.
        /// </summary>
        public override void DeletePasswords()
        {
        }

        /// <summary>
        /// The name with a prefix, to tell it from the name.
        /// </summary>
        public override string DisplayName
        {
            get { return "Test " + Name; }
        }

        /// <summary>
        /// Ignores the validation status.
        /// </summary>
        public override void awpiClientConfiguration_OnReceivedServerValidationStatus(object sender, ServerValidationEventArgs e)
        {
        }

        /// <summary>
        /// Clones this configuration into the target.
        /// </summary>
        public void CloneInto(TestConfiguration config)
        {
            CloneClientConfiguration(config);
        }

        /// <summary>
        /// Raises the event.
        /// </summary>
        public void Raise()
        {
            if (OnGetEventQueuesResponseReceivedEvent != null)
            {
                OnGetEventQueuesResponseReceivedEvent(this, EventArgs.Empty);
            }
        }
    }
}
