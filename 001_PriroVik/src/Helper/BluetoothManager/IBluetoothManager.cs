/*
 * Platform service for Bluetooth printing. It lists devices, checks and enables the adapter,
 * checks whether a named device is connected, and sends a byte array to a named device. Every
 * member reports its outcome through an eOperationResult out parameter.
 */
using System.Collections.Generic;
using PriroVik.Model;

namespace PriroVik.Helper.BluetoothManager
{
    /// <summary>
    /// Bluetooth yazıcı işlemleri için platform servisi (Android tarafında BltManager).
    /// </summary>
    public interface IBluetoothManager
    {
        List<eBlutoothDevice> BlutoothDeviceList(out eOperationResult<IBluetoothManager> Result);

        bool isBluetoothEnable(out eOperationResult<IBluetoothManager> Result);

        void EnableBuletooth(out eOperationResult<IBluetoothManager> Result);

        bool isDeviceConnected(string DeviceName, out eOperationResult<IBluetoothManager> Result);

        void PrintBluetooth(string DeviceName, bool TermalPrinter, bool SecondPrinterSystem, byte[] data, out eOperationResult<IBluetoothManager> Result);
    }
}
