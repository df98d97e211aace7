using System;
using System.Collections.Generic;

namespace CeboMsrNet
{
    /// <summary>
    /// One attached device, found by Enumerate; Open connects to it and hands out its triggers,
    /// Close releases it and empties Triggers again.
    /// </summary>
    public sealed class Device
    {
        private string _identifier;
        private UInt32 _handle;
        private IList<Trigger> _triggers = new List<Trigger>().AsReadOnly();

        internal UInt32 Handle { get { return _handle; } }
        public string Identifier { get { return _identifier; } }
        public IList<Trigger> Triggers { get { return _triggers; } }

        private Device(string identifier)
        {
            _identifier = identifier;
        }

        /// <summary>
        /// Returns one unopened Device for each attached device of any type.
        /// </summary>
        public static IList<Device> Enumerate()
        {
            var devices = new List<Device>();
            int count = SystemConnector.BeginEnumerate(SystemConnector.CeboMsrTypeAll);
            for (int i = 0; i < count; i++)
            {
                UInt32 msrType = 0u;
                string version = null;
                devices.Add(new Device(SystemConnector.GetIdentifier(i, ref msrType, ref version)));
            }
            return devices;
        }

        /// <summary>
        /// Opens the device and creates one Trigger for each trigger line it reports.
        /// </summary>
        public void Open()
        {
            _handle = SystemConnector.Open(_identifier);
            int count = SystemConnector.GetDeviceParameter(_handle, SystemConnector.CeboParameterTriggerCount);
            var triggers = new List<Trigger>();
            for (int i = 0; i < count; i++)
            {
                triggers.Add(new Trigger(this, SystemConnector.CeboMsrIoIdTrigger0 + (UInt32)i, i));
            }
            _triggers = triggers.AsReadOnly();
        }

        /// <summary>
        /// Closes the device; its triggers can no longer be used.
        /// </summary>
        public void Close()
        {
            SystemConnector.Close(_handle);
            _triggers = new List<Trigger>().AsReadOnly();
        }
    }
}
