/*
 * Exercises the client configuration panel through its public members: one test checks the layout
 * of its group box and five named children, two load a configuration and read it back (one load
 * runs on a worker thread while the test thread pumps messages), one checks that a load raises
 * OnSettingsChanged on a thread other than the caller's, and one checks the new-object flag. Each
 * test disposes the control it creates, or the form that holds it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SelvoVan.CommonControls;
using Xunit;

namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration.Tests
{
    /// <summary>
    /// Tests of the client configuration panel in a form; they need a display (Xvfb).
    /// </summary>
    public class ClientConfigurationControlTests
    {
        /// <summary>
        /// A configuration with a new unique ID, a name and a folder.
        /// </summary>
        private static AWPIBaseConfiguration.AWPIBaseConfiguration Configuration(string name, string folder)
        {
            // Every call gets a fresh ID, so a read-back ID can only match the configuration that
            // was actually loaded.
            AWPIBaseConfiguration.AWPIBaseConfiguration config = new AWPIBaseConfiguration.AWPIBaseConfiguration();
            config.UniqueId = Guid.NewGuid();
            config.Name = name;
            config.ObjectLibraryDirectory = folder;
            return config;
        }

        [Fact]
        public void OpensWithItsLayoutFromResources()
        {
            using (AWPIClientConfigurationControl control = new AWPIClientConfigurationControl())
            {
                // The panel is expected to have the group box as its first child; each named child
                // must sit inside it with tab indexes 0 to 4 in the order of the names array, so
                // moving or reordering a child fails here.
                Control group = control.Controls[0];
                Assert.Equal("Client information", group.Text);
                string[] names = { "labelClientName", "textBoxClientName", "labelObjectLibraryDirectory", "textBoxObjectLibraryDirectory", "buttonBrowseObjectLibraryDirectory" };
                for (int i = 0; i < names.Length; i++)
                {
                    Control child = group.Controls[names[i]];
                    Assert.Equal(i, child.TabIndex);
                    // The name is passed as the assertion message so that a failure tells which
                    // child lies outside the group box.
                    Assert.True(group.ClientRectangle.Contains(child.Bounds), names[i]);
                }
                Assert.True(control.ClientRectangle.Contains(group.Bounds));
            }
        }

        [Fact]
        public void LoadThenReadBackKeepsIdNameAndFolder()
        {
            using (AWPIClientConfigurationControl control = new AWPIClientConfigurationControl())
            {
                AWPIBaseConfiguration.AWPIBaseConfiguration config = Configuration("Client", "/tmp/objects");
                control.SetControlFromConfiguration(config);
                // The null load must leave the earlier values in place: the reads below still
                // expect the first configuration, including its unique ID, which the panel has to
                // keep although the user edits only the name and folder.
                control.SetControlFromConfiguration(null);
                AWPIBaseConfiguration.AWPIBaseConfiguration read = control.GetConfigurationFromControl();
                Assert.Equal(config.UniqueId, read.UniqueId);
                Assert.Equal("Client", read.Name);
                Assert.Equal("/tmp/objects", read.ObjectLibraryDirectory);
                // The folder is checked both in the returned configuration and through the panel's
                // own property.
                Assert.Equal("/tmp/objects", control.ObjectLibraryDirectory);
            }
        }

        [Fact]
        public void LoadFromWorkerThreadIsMarshalledToTheUIThread()
        {
            using (Form form = new Form())
            {
                AWPIClientConfigurationControl control = new AWPIClientConfigurationControl();
                form.Controls.Add(control);
                // Showing the form creates the window handles that Windows Forms needs before a
                // call can be marshalled to the thread that owns them.
                form.Show();
                int thread = 0;
                // The handler records which thread changed the name text box, which is the
                // evidence checked after the worker ends.
                control.Controls[0].Controls["textBoxClientName"].TextChanged += delegate(object sender, EventArgs e) { thread = Thread.CurrentThread.ManagedThreadId; };
                AWPIBaseConfiguration.AWPIBaseConfiguration config = Configuration("Worker", "/tmp/worker");
                Thread worker = new Thread(delegate() { control.SetControlFromConfiguration(config); });
                worker.Start();
                // Application.DoEvents lets a call marshalled from the worker run on this thread;
                // the loop stops when the worker ends or after 10 seconds, and the assertion below
                // fails on the timeout.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (worker.IsAlive && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.False(worker.IsAlive);
                // Equality with the test thread shows the text box was written on the UI thread
                // and not on the worker.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
                AWPIBaseConfiguration.AWPIBaseConfiguration read = control.GetConfigurationFromControl();
                Assert.Equal(config.UniqueId, read.UniqueId);
                Assert.Equal("Worker", read.Name);
            }
        }

        [Fact]
        public void TextChangeRaisesSettingsChangedOnAnotherThread()
        {
            using (AWPIClientConfigurationControl quiet = new AWPIClientConfigurationControl())
            {
                // A load into a panel with no subscriber must simply complete without raising
                // anything.
                quiet.SetControlFromConfiguration(Configuration("No", "subscriber"));
            }
            using (AWPIClientConfigurationControl control = new AWPIClientConfigurationControl())
            {
                // The handler runs on another thread, so the test waits on this event for up to
                // 5000 ms instead of checking straight after the load.
                ManualResetEvent raised = new ManualResetEvent(false);
                bool changed = false;
                // Starting with the test thread's ID makes the NotEqual check below fail if the
                // handler never overwrote it.
                int thread = Thread.CurrentThread.ManagedThreadId;
                control.OnSettingsChanged += delegate(object sender, SettingsChangedEventArgs e)
                {
                    changed = e.SettingsChanged;
                    thread = Thread.CurrentThread.ManagedThreadId;
                    raised.Set();
                };
                control.SetControlFromConfiguration(Configuration("Changed", string.Empty));
                Assert.True(raised.WaitOne(5000));
                Assert.True(changed);
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, thread);
            }
        }

        [Fact]
        public void NewObjectIsFalseUntilSetAsNewObject()
        {
            // A new panel reports an edited object until SetAsNewObject is called.
            using (AWPIClientConfigurationControl control = new AWPIClientConfigurationControl())
            {
                Assert.False(control.NewObject);
                control.SetAsNewObject();
                Assert.True(control.NewObject);
            }
        }
    }
}
