/*
 * Tests the client configuration base through TestConfiguration, a caller-style subclass: cloning
 * of base and client values, ToString, the single-handler event property, XML serialization and
 * the marking attribute. Each test builds its own configuration, mostly from Filled, so no state
 * is shared between tests.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration.Tests
{
    /// <summary>
    /// Tests of the client configuration base, through a caller's subclass.
    /// </summary>
    public class ClientConfigurationTests
    {
        /// <summary>
        /// A filled configuration.
        /// </summary>
        private static TestConfiguration Filled()
        {
            // Every base and client value is set to a non-default value, so each test can tell
            // which ones are copied, serialized or left out.
            TestConfiguration config = new TestConfiguration();
            config.UniqueId = Guid.NewGuid();
            config.Name = "Client";
            config.ObjectLibraryDirectory = "/tmp/objects";
            config.DefaultListener = true;
            config.ReturnAddress = "reply.queue";
            return config;
        }

        [Fact]
        public void CloneCopiesBaseAndClientValuesButNoEmptyReturnAddress()
        {
            TestConfiguration source = Filled();
            TestConfiguration target = new TestConfiguration();
            source.CloneInto(target);
            Assert.Equal(source.UniqueId, target.UniqueId);
            Assert.Equal("Client", target.Name);
            Assert.Equal("/tmp/objects", target.ObjectLibraryDirectory);
            Assert.True(target.DefaultListener);
            Assert.Equal("reply.queue", target.ReturnAddress);

            // With an empty return address in the source, the clone is expected to keep the
            // target's own value, "own.queue", instead of overwriting it.
            source.ReturnAddress = string.Empty;
            target.ReturnAddress = "own.queue";
            source.CloneInto(target);
            Assert.Equal("own.queue", target.ReturnAddress);
        }

        [Fact]
        public void ToStringGivesDisplayName()
        {
            // ToString is expected to return DisplayName, which TestConfiguration builds as "Test
            // " plus the name, giving "Test Client".
            Assert.Equal("Test Client", Filled().ToString());
        }

        [Fact]
        public void HandlerPropertyKeepsOnlyTheLastHandler()
        {
            TestConfiguration config = Filled();
            int first = 0;
            int second = 0;
            config.GetEventQueuesResponseReceivedEvent = delegate(object sender, EventArgs e) { first++; };
            // Assigning the property a second time replaces the first handler instead of adding to
            // it, so one Raise counts first 0 and second 1.
            config.GetEventQueuesResponseReceivedEvent = delegate(object sender, EventArgs e) { second++; };
            config.Raise();
            Assert.Equal(0, first);
            Assert.Equal(1, second);

            // Assigning null detaches the handler, so Raise finds no subscriber and second stays
            // at 1.
            config.GetEventQueuesResponseReceivedEvent = null;
            config.Raise();
            Assert.Equal(1, second);
        }

        [Fact]
        public void XmlKeepsBaseValuesAndLeavesClientValuesOut()
        {
            TestConfiguration config = Filled();
            XmlSerializer serializer = new XmlSerializer(typeof(TestConfiguration));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, config);
            string xml = writer.ToString();
            // The client values must not appear in the XML at all, while the base values must
            // survive a round trip.
            Assert.DoesNotContain("ReturnAddress", xml);
            Assert.DoesNotContain("DefaultListener", xml);

            TestConfiguration read = (TestConfiguration)serializer.Deserialize(new StringReader(xml));
            Assert.Equal(config.UniqueId, read.UniqueId);
            Assert.Equal("Client", read.Name);
            Assert.Equal("/tmp/objects", read.ObjectLibraryDirectory);
            // After deserialization the client values are back at their defaults, an empty return
            // address and false, and not the filled values.
            Assert.Equal(string.Empty, read.ReturnAddress);
            Assert.False(read.DefaultListener);
        }

        [Fact]
        public void AttributeMarksTheClassButIsNotInherited()
        {
            Assert.True(Attribute.IsDefined(typeof(TestConfiguration), typeof(AWPIClientConfigurationAttribute)));
            // A subclass of a marked configuration does not count as marked, because
            // Attribute.IsDefined finds no inherited attribute here.
            Assert.False(Attribute.IsDefined(typeof(DerivedConfiguration), typeof(AWPIClientConfigurationAttribute)));
        }

        /// <summary>
        /// A subclass of a marked configuration.
        /// </summary>
        public class DerivedConfiguration : TestConfiguration
        {
        }
    }
}
