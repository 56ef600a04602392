// Stand-in for Android.Bluetooth.BluetoothDevice (Mono.Android): a paired device; what is written to it is handed to Received.
using System;
using Java.Util;

namespace Android.Bluetooth
{
    public sealed class BluetoothDevice
    {
        public BluetoothDevice(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }

        // Raised with each block of bytes the app sends to the device (a print).
        public event EventHandler<byte[]> Received;

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid)
        {
            return new BluetoothSocket(this);
        }

        internal void Receive(byte[] data)
        {
            var handler = Received;
            if (handler != null)
                handler(this, data);
        }
    }
}
