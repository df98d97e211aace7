/*
 * Tests run against a fixed bench whose first device has triggers TRG0 and TRG1 and whose second
 * has only TRG0. They check enumeration, the Triggers lifecycle around Open and Close, read-back
 * of Enabled and Config, and that native errors arrive as typed exceptions carrying the native
 * message.
 */
using System;
using System.Linq;
using Xunit;

// The stand-in's bench of devices is shared by the whole test process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CeboMsrNet.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Callers receive an opened device and must Close it themselves.
        /// </summary>
        private static Device OpenFirst()
        {
            Device device = Device.Enumerate()[0];
            device.Open();
            return device;
        }

        [Fact]
        public void Enumerate_ListsEveryDeviceOfTheBench()
        {
            Assert.Equal(new[] { "CEBO-LC-0001", "CEBO-STICK-0002" }, Device.Enumerate().Select(d => d.Identifier));
        }

        [Fact]
        public void Open_GivesTheDeviceItsTriggers_AndCloseTakesThemAway()
        {
            var devices = Device.Enumerate();
            devices[0].Open();
            devices[1].Open();
            Assert.Equal(new[] { "TRG0", "TRG1" }, devices[0].Triggers.Select(t => t.Name));
            // ToString gives a different form than Name, as Trigger0 against TRG0.
            Assert.Equal(new[] { "Trigger0", "Trigger1" }, devices[0].Triggers.Select(t => t.ToString()));
            Assert.Equal(new[] { "TRG0" }, devices[1].Triggers.Select(t => t.Name));
            devices[0].Close();
            devices[1].Close();
            // Only the first device is checked here, though both were closed.
            Assert.Empty(devices[0].Triggers);
        }

        [Fact]
        public void Enabled_ReadsBackWhatWasSet()
        {
            Device device = OpenFirst();
            // Index 1 relies on the first device having two triggers.
            Trigger trigger = device.Triggers[1];
            trigger.Enabled = true;
            Assert.True(trigger.Enabled);
            trigger.Enabled = false;
            Assert.False(trigger.Enabled);
            device.Close();
        }

        [Fact]
        public void Config_ReadsBackEachMode()
        {
            Device device = OpenFirst();
            Trigger trigger = device.Triggers[1];
            foreach (Trigger.TriggerConfig config in Enum.GetValues(typeof(Trigger.TriggerConfig)))
            {
                trigger.Config = config;
                Assert.Equal(config, trigger.Config);
            }
            device.Close();
        }

        [Fact]
        public void NativeErrors_ReachTheCallerAsTypedExceptionsWithTheNativeMessage()
        {
            Device device = OpenFirst();
            Trigger trigger = device.Triggers[0];
            // A raw mode value that the device does not accept is rejected with ArgumentException.
            var invalidMode = Assert.Throws<ArgumentException>(() => trigger.Config = (Trigger.TriggerConfig)0xCEB019FFu);
            Assert.Equal("The trigger mode is not valid.", invalidMode.Message);
            device.Close();
            // The Trigger object outlives Close, but its device's handle no longer belongs to an
            // open device, so setting Enabled throws.
            var closed = Assert.Throws<InvalidOperationException>(() => trigger.Enabled = true);
            Assert.Equal("The handle does not belong to an open device.", closed.Message);
        }
    }
}
