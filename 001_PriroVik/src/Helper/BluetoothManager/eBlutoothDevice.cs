/*
 * Holds a Bluetooth device's display name and MAC address.
 */
namespace PriroVik.Helper.BluetoothManager
{
    public class eBlutoothDevice
    {
        public string Name { get; set; }
        public string MacAddress { get; set; }
    }
}
