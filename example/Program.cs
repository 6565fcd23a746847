using System;
using System.Windows.Forms;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.AWPIConfiguration.AWPIClientConfiguration;
using SelvoVan.CommonControls;

namespace AWPIClientConfigurationExample
{
    /// <summary>
    /// A host's settings form with the client configuration panel.
    /// Start: mono AWPIClientConfigurationExample.exe [client name] [object library folder]
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Loads a configuration from the arguments into the panel, runs the form and prints the
        /// configuration that the panel returns when the form closes.
        /// </summary>
        /// <param name="args">The client name and the object library folder.</param>
        [STAThread]
        static void Main(string[] args)
        {
            AWPIBaseConfiguration configuration = new AWPIBaseConfiguration();
            configuration.UniqueId = Guid.NewGuid();
            configuration.Name = args.Length > 0 ? args[0] : string.Empty;
            configuration.ObjectLibraryDirectory = args.Length > 1 ? args[1] : string.Empty;
            Print("Loaded", configuration);

            Form form = new Form();
            form.Text = "Client configuration";
            AWPIClientConfigurationControl control = new AWPIClientConfigurationControl();
            form.ClientSize = control.Size;
            form.Controls.Add(control);
            control.OnSettingsChanged += new SettingsChangedEvent(control_OnSettingsChanged);
            control.SetControlFromConfiguration(configuration);
            Application.Run(form);
            Print("Saved", control.GetConfigurationFromControl());
        }

        /// <summary>
        /// Prints a line for each change of the settings.
        /// </summary>
        static void control_OnSettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            Console.WriteLine("Settings changed: {0}", e.SettingsChanged);
        }

        /// <summary>
        /// Prints the ID, name and folder of a configuration.
        /// </summary>
        static void Print(string what, AWPIBaseConfiguration configuration)
        {
            Console.WriteLine("{0}: ID {1}, name '{2}', folder '{3}'", what, configuration.UniqueId, configuration.Name, configuration.ObjectLibraryDirectory);
        }
    }
}
