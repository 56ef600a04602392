/*
 * Passes Bluetooth work to a platform-specific IBluetoothManager that Xamarin.Forms
 * DependencyService resolves once in the constructor. Listing devices, enabling the adapter,
 * checking a connection and printing a byte array are forwarded unchanged, and each reports status
 * through an out eOperationResult. Only the enabled check adds logic: it runs on a background task
 * and copies its boolean into the result.
 */
using PriroVik.Helper;
using PriroVik.Helper.BluetoothManager;
using PriroVik.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PriroVik.Worker.Bluetooth
{
    public class BluetoothManager : WorkerBase
    {
       IBluetoothManager _bluetoothManager;
        public BluetoothManager()
        {
            // Every other member uses this instance, so it must be resolved before any call.
            _bluetoothManager = DependencyService.Get<IBluetoothManager>();
        }

        public List<eBlutoothDevice> DeviceList(out eOperationResult<IBluetoothManager> Result)
        {
           return _bluetoothManager.BlutoothDeviceList(out Result);
        }

        public Task<eOperationResult<IBluetoothManager>> isBluetoothEnabled()
        {
            // Task.Run moves the synchronous platform check off the calling thread so callers can
            // await it.
            return Task.Run(() =>
            {
                eOperationResult<IBluetoothManager> Result = new eOperationResult<IBluetoothManager>();

                bool retVal = _bluetoothManager.isBluetoothEnable(out Result);
                // The same boolean becomes both the success flag and the payload, so a disabled
                // adapter gives IsSucceeded false and ReturnData false.
                Result.IsSucceeded = retVal;
                Result.ReturnData = retVal;

                return Result;
            });
        }
        public void EnableBuletooth(out eOperationResult<IBluetoothManager> Result)
        {
            _bluetoothManager.EnableBuletooth(out Result);
        }

        public bool isDeviceConnected(string DeviceName, out eOperationResult<IBluetoothManager> Result)
        {
           return  _bluetoothManager.isDeviceConnected(DeviceName, out Result);
        }

        public void PrintBluetooth(string DeviceName, bool TermalPrinter, bool SecondPrinterSystem, byte[] data, out eOperationResult<IBluetoothManager> Result)
        {
            _bluetoothManager.PrintBluetooth(DeviceName, TermalPrinter, SecondPrinterSystem, data,out Result);
        }

    }
}
