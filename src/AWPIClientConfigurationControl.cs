/*
 * A Windows Forms control that edits the client fields shared by configurations: a name, an
 * object-library directory, and a unique id that is carried through without being shown.
 * SetControlFromConfiguration fills the text boxes from a base configuration, re-invoking itself
 * on the UI thread when called from another thread. GetConfigurationFromControl builds a new base
 * configuration from the current text and the stored id. Any text change in either box raises
 * OnSettingsChanged through EventsHelper.FireAsync. The settings form can mark the control as
 * editing a new object through SetAsNewObject, and NewObject reads that flag back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelvoVan.CommonClasses;
using SelvoVan.CommonControls;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;

namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration
{
    public class AWPIClientConfigurationControl : UserControl, IConfigurationControl, ISettingsChangeSourceControl
    {
        /// <summary>
        /// Has the same signature as SetControlFromConfiguration, so that method can pass itself to
        /// Control.Invoke.
        /// </summary>
        public delegate void SetControlFromConfigurationDelegate(AWPIBaseConfiguration.AWPIBaseConfiguration awpiBaseConfiguration);

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxClientName;
        private System.Windows.Forms.Label labelClientName;
        private System.Windows.Forms.GroupBox groupBoxClientInformation;
        private System.Windows.Forms.Button buttonBrowseObjectLibraryDirectory;
        private System.Windows.Forms.TextBox textBoxObjectLibraryDirectory;
        private System.Windows.Forms.Label labelObjectLibraryDirectory;
        /// <summary>
        /// Both error providers are attached to every child control and to the control itself in
        /// InitializeComponent, with error text, icon alignment and padding loaded from resources.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProviderModifiedInSession;
        private System.Windows.Forms.ErrorProvider errorProviderModified;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only when disposing is true, and only after
            // InitializeComponent has created the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both text boxes subscribe to OnTextChanged. Edits made in code, by the browse button or
        /// by SetControlFromConfiguration, therefore also raise OnSettingsChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AWPIClientConfigurationControl));
            this.textBoxClientName = new System.Windows.Forms.TextBox();
            this.labelClientName = new System.Windows.Forms.Label();
            this.groupBoxClientInformation = new System.Windows.Forms.GroupBox();
            this.buttonBrowseObjectLibraryDirectory = new System.Windows.Forms.Button();
            this.textBoxObjectLibraryDirectory = new System.Windows.Forms.TextBox();
            this.labelObjectLibraryDirectory = new System.Windows.Forms.Label();
            this.errorProviderModifiedInSession = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderModified = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBoxClientInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderModifiedInSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderModified)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxClientName
            // 
            this.textBoxClientName.AccessibleDescription = null;
            this.textBoxClientName.AccessibleName = null;
            resources.ApplyResources(this.textBoxClientName, "textBoxClientName");
            this.textBoxClientName.BackgroundImage = null;
            this.errorProviderModified.SetError(this.textBoxClientName, resources.GetString("textBoxClientName.Error"));
            this.errorProviderModifiedInSession.SetError(this.textBoxClientName, resources.GetString("textBoxClientName.Error1"));
            this.textBoxClientName.Font = null;
            this.errorProviderModifiedInSession.SetIconAlignment(this.textBoxClientName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxClientName.IconAlignment"))));
            this.errorProviderModified.SetIconAlignment(this.textBoxClientName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxClientName.IconAlignment1"))));
            this.errorProviderModified.SetIconPadding(this.textBoxClientName, ((int)(resources.GetObject("textBoxClientName.IconPadding"))));
            this.errorProviderModifiedInSession.SetIconPadding(this.textBoxClientName, ((int)(resources.GetObject("textBoxClientName.IconPadding1"))));
            this.textBoxClientName.Name = "textBoxClientName";
            this.textBoxClientName.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // labelClientName
            // 
            this.labelClientName.AccessibleDescription = null;
            this.labelClientName.AccessibleName = null;
            resources.ApplyResources(this.labelClientName, "labelClientName");
            this.errorProviderModifiedInSession.SetError(this.labelClientName, resources.GetString("labelClientName.Error"));
            this.errorProviderModified.SetError(this.labelClientName, resources.GetString("labelClientName.Error1"));
            this.labelClientName.Font = null;
            this.errorProviderModified.SetIconAlignment(this.labelClientName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelClientName.IconAlignment"))));
            this.errorProviderModifiedInSession.SetIconAlignment(this.labelClientName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelClientName.IconAlignment1"))));
            this.errorProviderModified.SetIconPadding(this.labelClientName, ((int)(resources.GetObject("labelClientName.IconPadding"))));
            this.errorProviderModifiedInSession.SetIconPadding(this.labelClientName, ((int)(resources.GetObject("labelClientName.IconPadding1"))));
            this.labelClientName.Name = "labelClientName";
            // 
            // groupBoxClientInformation
            // 
            this.groupBoxClientInformation.AccessibleDescription = null;
            this.groupBoxClientInformation.AccessibleName = null;
            resources.ApplyResources(this.groupBoxClientInformation, "groupBoxClientInformation");
            this.groupBoxClientInformation.BackgroundImage = null;
            this.groupBoxClientInformation.Controls.Add(this.buttonBrowseObjectLibraryDirectory);
            this.groupBoxClientInformation.Controls.Add(this.textBoxObjectLibraryDirectory);
            this.groupBoxClientInformation.Controls.Add(this.labelObjectLibraryDirectory);
            this.groupBoxClientInformation.Controls.Add(this.labelClientName);
            this.groupBoxClientInformation.Controls.Add(this.textBoxClientName);
            this.errorProviderModified.SetError(this.groupBoxClientInformation, resources.GetString("groupBoxClientInformation.Error"));
            this.errorProviderModifiedInSession.SetError(this.groupBoxClientInformation, resources.GetString("groupBoxClientInformation.Error1"));
            this.groupBoxClientInformation.Font = null;
            this.errorProviderModifiedInSession.SetIconAlignment(this.groupBoxClientInformation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBoxClientInformation.IconAlignment"))));
            this.errorProviderModified.SetIconAlignment(this.groupBoxClientInformation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBoxClientInformation.IconAlignment1"))));
            this.errorProviderModifiedInSession.SetIconPadding(this.groupBoxClientInformation, ((int)(resources.GetObject("groupBoxClientInformation.IconPadding"))));
            this.errorProviderModified.SetIconPadding(this.groupBoxClientInformation, ((int)(resources.GetObject("groupBoxClientInformation.IconPadding1"))));
            this.groupBoxClientInformation.Name = "groupBoxClientInformation";
            this.groupBoxClientInformation.TabStop = false;
            // 
            // buttonBrowseObjectLibraryDirectory
            // 
            this.buttonBrowseObjectLibraryDirectory.AccessibleDescription = null;
            this.buttonBrowseObjectLibraryDirectory.AccessibleName = null;
            resources.ApplyResources(this.buttonBrowseObjectLibraryDirectory, "buttonBrowseObjectLibraryDirectory");
            this.buttonBrowseObjectLibraryDirectory.BackgroundImage = null;
            this.errorProviderModifiedInSession.SetError(this.buttonBrowseObjectLibraryDirectory, resources.GetString("buttonBrowseObjectLibraryDirectory.Error"));
            this.errorProviderModified.SetError(this.buttonBrowseObjectLibraryDirectory, resources.GetString("buttonBrowseObjectLibraryDirectory.Error1"));
            this.buttonBrowseObjectLibraryDirectory.Font = null;
            this.errorProviderModified.SetIconAlignment(this.buttonBrowseObjectLibraryDirectory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBrowseObjectLibraryDirectory.IconAlignment"))));
            this.errorProviderModifiedInSession.SetIconAlignment(this.buttonBrowseObjectLibraryDirectory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBrowseObjectLibraryDirectory.IconAlignment1"))));
            this.errorProviderModified.SetIconPadding(this.buttonBrowseObjectLibraryDirectory, ((int)(resources.GetObject("buttonBrowseObjectLibraryDirectory.IconPadding"))));
            this.errorProviderModifiedInSession.SetIconPadding(this.buttonBrowseObjectLibraryDirectory, ((int)(resources.GetObject("buttonBrowseObjectLibraryDirectory.IconPadding1"))));
            this.buttonBrowseObjectLibraryDirectory.Name = "buttonBrowseObjectLibraryDirectory";
            this.buttonBrowseObjectLibraryDirectory.Click += new System.EventHandler(this.buttonBrowseObjectLibraryDirectory_Click);
            // 
            // textBoxObjectLibraryDirectory
            // 
            this.textBoxObjectLibraryDirectory.AccessibleDescription = null;
            this.textBoxObjectLibraryDirectory.AccessibleName = null;
            resources.ApplyResources(this.textBoxObjectLibraryDirectory, "textBoxObjectLibraryDirectory");
            this.textBoxObjectLibraryDirectory.BackgroundImage = null;
            this.errorProviderModified.SetError(this.textBoxObjectLibraryDirectory, resources.GetString("textBoxObjectLibraryDirectory.Error"));
            this.errorProviderModifiedInSession.SetError(this.textBoxObjectLibraryDirectory, resources.GetString("textBoxObjectLibraryDirectory.Error1"));
            this.textBoxObjectLibraryDirectory.Font = null;
            this.errorProviderModifiedInSession.SetIconAlignment(this.textBoxObjectLibraryDirectory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxObjectLibraryDirectory.IconAlignment"))));
            this.errorProviderModified.SetIconAlignment(this.textBoxObjectLibraryDirectory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxObjectLibraryDirectory.IconAlignment1"))));
            this.errorProviderModified.SetIconPadding(this.textBoxObjectLibraryDirectory, ((int)(resources.GetObject("textBoxObjectLibraryDirectory.IconPadding"))));
            this.errorProviderModifiedInSession.SetIconPadding(this.textBoxObjectLibraryDirectory, ((int)(resources.GetObject("textBoxObjectLibraryDirectory.IconPadding1"))));
            this.textBoxObjectLibraryDirectory.Name = "textBoxObjectLibraryDirectory";
            this.textBoxObjectLibraryDirectory.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // labelObjectLibraryDirectory
            // 
            this.labelObjectLibraryDirectory.AccessibleDescription = null;
            this.labelObjectLibraryDirectory.AccessibleName = null;
            resources.ApplyResources(this.labelObjectLibraryDirectory, "labelObjectLibraryDirectory");
            this.errorProviderModifiedInSession.SetError(this.labelObjectLibraryDirectory, resources.GetString("labelObjectLibraryDirectory.Error"));
            this.errorProviderModified.SetError(this.labelObjectLibraryDirectory, resources.GetString("labelObjectLibraryDirectory.Error1"));
            this.labelObjectLibraryDirectory.Font = null;
            this.errorProviderModified.SetIconAlignment(this.labelObjectLibraryDirectory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelObjectLibraryDirectory.IconAlignment"))));
            this.errorProviderModifiedInSession.SetIconAlignment(this.labelObjectLibraryDirectory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelObjectLibraryDirectory.IconAlignment1"))));
            this.errorProviderModified.SetIconPadding(this.labelObjectLibraryDirectory, ((int)(resources.GetObject("labelObjectLibraryDirectory.IconPadding"))));
            this.errorProviderModifiedInSession.SetIconPadding(this.labelObjectLibraryDirectory, ((int)(resources.GetObject("labelObjectLibraryDirectory.IconPadding1"))));
            this.labelObjectLibraryDirectory.Name = "labelObjectLibraryDirectory";
            // 
            // errorProviderModifiedInSession
            // 
            this.errorProviderModifiedInSession.ContainerControl = this;
            resources.ApplyResources(this.errorProviderModifiedInSession, "errorProviderModifiedInSession");
            // 
            // errorProviderModified
            // 
            this.errorProviderModified.ContainerControl = this;
            resources.ApplyResources(this.errorProviderModified, "errorProviderModified");
            // 
            // AWPIClientConfigurationControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBoxClientInformation);
            this.errorProviderModified.SetError(this, resources.GetString("$this.Error"));
            this.errorProviderModifiedInSession.SetError(this, resources.GetString("$this.Error1"));
            this.Font = null;
            this.errorProviderModified.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProviderModifiedInSession.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment1"))));
            this.errorProviderModified.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.errorProviderModifiedInSession.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding1"))));
            this.Name = "AWPIClientConfigurationControl";
            this.groupBoxClientInformation.ResumeLayout(false);
            this.groupBoxClientInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderModifiedInSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderModified)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private variables

        /// <summary>
        /// Configurations must have a unique ID to avoid topic conflicts when subscribing.
        /// </summary>
        private Guid uniqueId = Guid.Empty;

        /// <summary>
        /// Was a new object created (true) or an existing object edited (false)?
        /// </summary>
        private bool newObject;

        #endregion

        public AWPIClientConfigurationControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        private void buttonBrowseObjectLibraryDirectory_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when it closes, and a cancelled dialog leaves the current
            // folder text unchanged.
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.ShowNewFolderButton = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Assigning Text raises TextChanged, so picking a folder also signals a
                    // settings change.
                    textBoxObjectLibraryDirectory.Text = dlg.SelectedPath;
                }
            }
        }

        public string ObjectLibraryDirectory
        {
            // Returns the raw box text with no checks, which may be empty.
            get { return textBoxObjectLibraryDirectory.Text; }
        }

        #region IConfigurationControl Members

        /// <summary>
        /// Fires whenever change are made to any of the controls that may necesitate a configuration for the settings.
        /// </summary>
        public event SettingsChangedEvent OnSettingsChanged;

        public void SetControlFromConfiguration(AWPIBaseConfiguration.AWPIBaseConfiguration awpiBaseConfiguration)
        {
            // When called off the UI thread, Invoke blocks until the UI thread has run this method
            // with the same argument. On that second pass InvokeRequired is false, so the else
            // branch runs.
            if (InvokeRequired)
            {
                SetControlFromConfigurationDelegate invoker = new SetControlFromConfigurationDelegate(SetControlFromConfiguration);
                this.Invoke(invoker, new object[] { awpiBaseConfiguration });
            }
            else
            {
                // A null configuration leaves the text boxes and uniqueId as they were.
                if (awpiBaseConfiguration != null)
                {
                    // The id is kept so that GetConfigurationFromControl can return it. Until this
                    // runs, it stays Guid.Empty.
                    uniqueId = awpiBaseConfiguration.UniqueId;
                    textBoxClientName.Text = awpiBaseConfiguration.Name;
                    textBoxObjectLibraryDirectory.Text = awpiBaseConfiguration.ObjectLibraryDirectory;
                }
            }
        }

        /// <summary>
        /// Returns the values specified by the user in this control in an Configuration.
        /// </summary>
        /// <returns>A populated configuration.</returns>
        public AWPIBaseConfiguration.AWPIBaseConfiguration GetConfigurationFromControl()
        {
            // Each call returns a fresh object with only these three fields set from the control.
            // Any other field keeps whatever the constructor gives it.
            AWPIBaseConfiguration.AWPIBaseConfiguration config = new AWPIBaseConfiguration.AWPIBaseConfiguration();
            config.UniqueId = uniqueId;
            config.Name = textBoxClientName.Text;
            config.ObjectLibraryDirectory = textBoxObjectLibraryDirectory.Text;
            return config;
        }

        /// <summary>
        /// Validates the input in the controls.
        /// </summary>
        public void Validate()
        {
        }

        #endregion

        #region IConfigurationControl Members

        /// <summary>
        /// Fires the OnSettingsChanged() method for the parent if the user changes the text in any
        /// of the text boxes.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            // Each keystroke in either box fires the event with true.
            EventsHelper.FireAsync(OnSettingsChanged, this, new SettingsChangedEventArgs(true));
        }

        #region ISettingsChangeSourceControl Members

        /// <summary>
        /// Called by the settings form to set the created status of the control.
        /// </summary>
        public void SetAsNewObject()
        {
            // Nothing in this class sets the flag back to false, so once set it stays true for the
            // life of the control.
            newObject = true;
        }

        /// <summary>
        /// Returns whether a new object was created (true) or an existing object was edited (false).
        /// </summary>
        public bool NewObject
        {
            // False until the settings form calls SetAsNewObject.
            get { return newObject; }
        }

        #endregion

        #endregion
    }
}
