// Stand-in for Android.Bluetooth.BluetoothAdapter (Mono.Android): the phone's adapter with its paired (bonded) devices.
using System.Collections.Generic;

namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter
    {
        static readonly BluetoothAdapter defaultAdapter = new BluetoothAdapter();

        readonly List<BluetoothDevice> bondedDevices = new List<BluetoothDevice>();

        BluetoothAdapter()
        {
            IsEnabled = true;
        }

        public static BluetoothAdapter DefaultAdapter
        {
            get { return defaultAdapter; }
        }

        // The device program pairs its printers by adding them here.
        public ICollection<BluetoothDevice> BondedDevices
        {
            get { return bondedDevices; }
        }

        public bool IsEnabled { get; set; }

        public bool Enable()
        {
            IsEnabled = true;
            return true;
        }
    }
}
