/*
 * Enumerates devices and handles each in turn: Open fills its Triggers, every trigger is printed,
 * the first one is changed and printed again, and Close empties Triggers before the next device.
 */
using System;
using CeboMsrNet;

namespace CeboMsrNet.Example
{
    /// <summary>
    /// Lists every attached device with its triggers, then enables the first trigger of each and
    /// sets it to InputFallingEdge.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            foreach (Device device in Device.Enumerate())
            {
                Console.WriteLine(device.Identifier);
                // Triggers stays an empty list until Open, so without this call nothing would be
                // printed.
                device.Open();
                foreach (Trigger trigger in device.Triggers)
                {
                    Print(trigger);
                }
                // A device may report zero triggers, and indexing an empty list would throw.
                if (device.Triggers.Count > 0)
                {
                    Trigger first = device.Triggers[0];
                    first.Enabled = true;
                    first.Config = Trigger.TriggerConfig.InputFallingEdge;
                    Console.WriteLine("  after enabling the first trigger:");
                    Print(first);
                }
                device.Close();
            }
        }

        private static void Print(Trigger trigger)
        {
            Console.WriteLine("  " + trigger + " (" + trigger.Name + "): Enabled=" + trigger.Enabled + ", Config=" + trigger.Config);
        }
    }
}
