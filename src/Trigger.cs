/*
 * Represents one trigger peripheral of a Device, addressed by its interface id, and passes each
 * Enabled or Config read or write straight to SystemConnector with the device handle. Nothing but
 * the name is cached.
 */
using System;

namespace CeboMsrNet
{
    public sealed class Trigger : IInput
    {
        private Device _device;
        private UInt32 _interfaceId;
        private int _index;
        private string _name;

        internal UInt32 InterfaceId { get { return _interfaceId; } }
        internal int Index { get { return _index; } }

        internal Trigger(Device device, UInt32 interfaceId, int index)
        {
            _device = device;
            _interfaceId = interfaceId;
            _index = index;
            // The name is queried once here and kept, so a later change on the device won't show
            // in Name.
            _name = SystemConnector.GetPeripheralName(device.Handle, interfaceId);
        }

        public bool Enabled
        {
            get
            {
                return SystemConnector.GetTriggerEnable(_device.Handle, _interfaceId);
            }
            set
            {
                SystemConnector.SetTriggerEnable(_device.Handle, _interfaceId, value);
            }
        }
        public TriggerConfig Config
        {
            get
            {
                // The raw value is cast without a check, so a number outside the listed members
                // still comes back as a TriggerConfig.
                return (TriggerConfig)SystemConnector.GetTriggerConfig(_device.Handle, _interfaceId);
            }
            set
            {
                SystemConnector.SetTriggerConfig(_device.Handle, _interfaceId, (UInt32)value);
            }
        }
        public string Name { get { return _name; } }

        public override string ToString()
        {
            // Built from the index, not the peripheral name: index 2 gives "Trigger2".
            return "Trigger" + _index.ToString();
        }

        /// <summary>
        /// Each member equals a SystemConnector constant, so a plain cast gives the uint the device
        /// calls take.
        /// </summary>
        public enum TriggerConfig : uint
        {
            OutputPulse = SystemConnector.CeboMsrTriggerOutputPulse,
            OutputAlternating = SystemConnector.CeboMsrTriggerOutputAlternating,
            InputRisingEdge = SystemConnector.CeboMsrTriggerInputRisingEdge,
            InputFallingEdge = SystemConnector.CeboMsrTriggerInputFallingEdge,
            InputAlternating = SystemConnector.CeboMsrTriggerInputAlternating
        }
    }
}
