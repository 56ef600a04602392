/*
 * Wraps the Android Bluetooth adapter to list paired devices, check and switch on Bluetooth, test
 * a connection, and send raw bytes to a paired device chosen by name. Public methods report their
 * outcome through an eOperationResult out parameter, where Failed carries a localized message or
 * the exception text. isDeviceConnected and PrintBluetooth both look up the first bonded device
 * whose Name matches and open an RFCOMM socket with the same fixed service UUID. Both store that
 * socket in the shared socket field, so each call replaces whatever socket an earlier one left
 * there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using PriroVik.EntityMain.Common;
using Java.Util;
using PriroVik.Helper.BluetoothManager;
using PriroVik.Model;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Settings;
using Xamarin.Forms;

namespace PriroVik.Droid.Helper
{
    public class BltManager : IBluetoothManager
    {
        private BluetoothSocket socket;
        private BluetoothAdapter bluetoothAdapter;


        public BltManager()
        {
            // DefaultAdapter is null on hardware without Bluetooth; the adapter calls below then
            // throw inside their try blocks and come back as Failed results.
            bluetoothAdapter = BluetoothAdapter.DefaultAdapter;//cihazın bluetooth adaptörünü algılar
        }
        public List<eBlutoothDevice> BlutoothDeviceList(out eOperationResult<IBluetoothManager> Result)
        {
            try
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Succeeded, "", "");
                // Only bonded (paired) devices are listed, not ones found by discovery. An empty
                // list with Succeeded means nothing is paired, while null means the adapter call
                // threw.
                return bluetoothAdapter.BondedDevices.Select(bd => new eBlutoothDevice() { Name = bd.Name, MacAddress = bd.Address }).ToList();
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", ex.ToString());
                return null;
            }

        }

        public bool isDeviceConnected(string DeviceName, out eOperationResult<IBluetoothManager> Result)
        {
            BluetoothDevice device = null;
            try
            {
                // Matching is on the exact display name and takes the first hit, so two paired
                // devices with the same name resolve to whichever one BondedDevices yields first.
                device = bluetoothAdapter.BondedDevices.Where(bd => bd.Name == DeviceName).FirstOrDefault();
            }
            catch (Exception)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", "Bluetooth yetkileri set edilmemiş...");
                return false;
            }

            if (device == null)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", lngCommon.BuleutoothCannotFound);
                return false;
            }

            var uuid = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");
            socket = device.CreateRfcommSocketToServiceRecord(uuid);

            if (!socket.IsConnected)
            {
                try
                {
                    socket.Connect();
                }
                catch (Exception)
                {
                    socket.Close();
                    Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", lngSettings.ConnectionError);
                    return false;
                }
            }

            // Success only proves the socket could be opened: it is held for one second, blocking
            // the calling thread, then closed, so nothing stays connected for PrintBluetooth to
            // reuse.
            Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Succeeded, "", lngSettings.ConnectionOK);
            Java.Lang.Thread.Sleep(1000);
            socket.Close();
            return true;
        }

        public void EnableBuletooth(out eOperationResult<IBluetoothManager> Result)
        {
            try
            {
                // Succeeded is set before Enable so the catch can overwrite it. Enable's bool
                // return is ignored, so Succeeded means only that the call did not throw.
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Succeeded, "", "");
                bluetoothAdapter.Enable();//bluetoothu açar
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", ex.ToString());
            }
        }

        public bool isBluetoothEnable(out eOperationResult<IBluetoothManager> Result)
        {
            try
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Succeeded, "", "");
                return bluetoothAdapter.IsEnabled;
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", ex.ToString());
                return false;
            }

        }

        public void PrintBluetooth(string DeviceName, bool TermalPrinter, bool SecondPrinterSystem, byte[] data, out eOperationResult<IBluetoothManager> Result)
        {
            try
            {




                BluetoothDevice device = null;
                try
                {
                    device = bluetoothAdapter.BondedDevices.Where(bd => bd.Name == DeviceName).FirstOrDefault();
                }
                catch (Exception)
                {
                    Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", lngSettings.ConnectionError);
                    return;
                }

                if (device == null)
                {
                    Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", lngCommon.BuleutoothCannotFound);
                    return;
                }


                var uuid = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");
                socket = device.CreateRfcommSocketToServiceRecord(uuid);

                if (!socket.IsConnected)
                {
                    try
                    {
                        // Half-second pause before connecting. A Connect failure closes the socket
                        // and is reported with the BuleutoothDeviceClosed message.
                        Thread.Sleep(500);
                        socket.Connect();
                    }
                    catch (Exception)
                    {
                        socket.Close();
                        Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", lngCommon.BuleutoothDeviceClosed);
                        return;
                    }
                }

                // Only a thermal printer without SecondPrinterSystem gets a synchronous write,
                // flush, close and dispose here. Every other combination hands the bytes to
                // WriteAsync, which returns before anything is sent.
                if (TermalPrinter)
                {
                    if (!SecondPrinterSystem)
                    {
                        socket.OutputStream.Write(data, 0, data.Length);
                        socket.OutputStream.Flush();
                        if (socket != null)
                        {
                            socket.Close();
                            socket.Dispose();
                        }
                    }
                    else
                    {
                        WriteAsync(data);
                    }
                }
                else
                {
                    WriteAsync(data);
                }

            }
            catch (Exception ex)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "", ex.ToString());
                return;
            }

            // Reached once the socket is connected and the data is written or queued, so on the
            // WriteAsync path, errors during the later write never reach Result.
            Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Succeeded, "");
        }


        private void WriteAsync(byte[] data)
        {
            // Copies the field so the queued work keeps this socket even if another call replaces
            // this.socket before it runs.
            var socket = this.socket;
            // The work is posted to the UI thread and this method returns at once. The lambda
            // writes, waits 500 ms, flushes, waits 3 s and then closes the socket, discarding any
            // exception.
            Device.BeginInvokeOnMainThread(async () => {

                try
                {


                    await socket.OutputStream.WriteAsync(data, 0, data.Length);
                    await Task.Delay(500);
                    await socket.OutputStream.FlushAsync();
                    await Task.Delay(3000);
                    if (socket != null)
                    {
                        socket.Close();
                    }
                }
                catch (Exception)
                {
                }

            });
        }
    }
}
