/*
 * Tests device registration, the approval page and the printer and scanner settings through a
 * Session and a directly started service. Every licence call is expected to be refused, and
 * nothing may land in the service's DeviceLicences. Printer settings are checked both on the
 * screen after reopening and in the phone's own SQLite file, read by PrinterRows.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.Model.LocalDB;
using PriroVikService;
using SQLite;
using Xunit;
using static PriroVik.Tests.Session;

namespace PriroVik.Tests
{
    /// <summary>Device registration and approval (the licence stays refused), printer and scanner settings.</summary>
    public class DeviceTests
    {
        #region Jobs

        [Fact]
        public void RegisteringThisDeviceShowsItAndTheLicenceServersRefusal()
        {
            using (var s = new Session())
            {
                s.UseService();
                // Opening the page calls SelectDevice, whose refusal shows as the toast below. The
                // brand, operating system and a non-blank serial number are filled from the
                // device.
                var screen = s.Run("tap btnSettings", "answer Cihaz Kayıt İşlemi", "show");
                Assert.Contains("(DeviceSettingsPage)", screen);
                Assert.Contains("txtDeviceBrand=[StandIn Phone]", screen);
                Assert.Contains("txtDeviceOS=[Android]", screen);
                Assert.Matches(@"txtDeviceSerialNumber=\[\S+\]", screen);
                Assert.Contains("[toast] Cihazınız sistemde kayıtlı değil.", screen);   // SelectDevice

                // With a name filled in, the save reaches the service and its refusal is shown as
                // an alert.
                screen = s.Run("type txtUserName Ali Veli", "tap Kaydet");
                Assert.Contains("Cihaz onaylı değil", screen);                         // SaveDevice refused, shown
                Assert.DoesNotContain("Kayıt başarıyla", screen);
                Assert.Empty(new Store(s.Service.DataFolder).DeviceLicences());          // nothing registered
            }
        }

        [Fact]
        public void TheApproverSeesTheLicenceServersAnswerAndNoDevice()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The approval page loads its list from the service, gets a refusal and shows it
                // as a toast over an empty list.
                var screen = s.Run("tap menu", "tap MenuApproveDevice", "show");
                Assert.Contains("(ApproveDevice)", screen);
                Assert.Contains("[toast] Onay bekleyen cihaz bulunamadı.", screen);     // ApproveList refused
                Assert.Contains("lstDeviceList: 0 rows", screen);
            }
        }

        [Fact]
        public void PrinterAndScannerSettingsAreSavedAndShownAgain()
        {
            using (var s = new Session())
            {
                // The settings are changed in one run: the printer type, a Wi-Fi connection with
                // host and port, a picked printer, the scanner zoom values and all three switches.
                var screen = s.Run("tap btnSettings", "answer Printer/Kamera",
                    "pick SegPrinterTypeControl Mobil Yazıcı", "pick SegBtPrinterTypeControl Wi-Fi Yazıcı",
                    "type txtIPAddress localhost", "type txtPortNumber 9101",
                    "tap imgSelectPrinter", "pick PickerBuletoothPrinter BT Printer",
                    "type txtDefaultZoom 3", "type txtZoomIncrement 2",
                    "toggle swFlash", "toggle swVibrate", "toggle swUseAlternativeCamera",
                    "tap btnSavePrinterSettings");
                Assert.Contains("[toast] Kayıt başarıyla tamamlandı.", screen);

                // The settings page is reopened from scratch, so every value checked next must
                // come from what was saved.
                screen = s.Run("back", "tap btnSettings", "answer Printer/Kamera", "show");
                Assert.Contains("SegPrinterTypeControl: Mobil Yazıcı", screen);
                Assert.Contains("SegBtPrinterTypeControl: Wi-Fi Yazıcı", screen);
                Assert.Contains("txtIPAddress=[localhost]", screen);
                Assert.Contains("txtPortNumber=[9101]", screen);
                Assert.Contains("BT Printer", screen);
                Assert.Contains("00:00:00:00:00:01", screen);
                Assert.Contains("txtDefaultZoom=[3]", screen);
                Assert.Contains("txtZoomIncrement=[2]", screen);
                Assert.Contains("swFlash: on", screen);
                Assert.Contains("swVibrate: on", screen);
                Assert.Contains("swUseAlternativeCamera: on", screen);

                var row = PrinterRows(s).Single();
                // The row stores short forms such as Mobil and Wifi, not the labels shown on
                // screen.
                Assert.Equal(("Mobil", "Wifi", "BT Printer", "localhost", 9101), (row.PrinterType, row.BluetoothType, row.BtPrinterName, row.IpAddress, row.PortNumber));
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void TheLicenceStaysRefusedWhateverIsSent()
        {
            var folder = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                JObject Call(string action, object body)
                {
                    return Post(service.Url, "DeviceLicence/" + action, body);
                }
                // LicenceOrder, LicenceCount and DeviceNumber are filled in, so the refusal cannot
                // come from missing fields.
                var device = new { Language = 1, DeviceIdentifier = "LP-TEST", UserName = "Ali_Android_Phone", LicenceOrder = 1, LicenceCount = 5, DeviceNumber = 1 };

                // the page's ai<,> body, App's bare body, an approval and a delete: all refused, in the sender's language
                foreach (var (action, body) in new (string, object)[] { ("SaveDevice", new { Item1 = device, Item2 = true }), ("SaveDevice", device),
                                                                        ("SaveApprove", device), ("DeleteApprove", new[] { device }) })
                {
                    var r = Call(action, body);
                    Assert.False((bool)r["IsSucceeded"], action);
                    Assert.Contains("not approved", (string)r["Message"]);
                }
                Assert.False((bool)Call("SelectDevice", device)["IsSucceeded"]);
                Assert.False((bool)Call("ApproveList", new { Value = 1 })["IsSucceeded"]);
                Assert.Empty(new Store(service.DataFolder).DeviceLicences());
            }
            // Deletion errors are ignored so that a locked file cannot fail a test that has
            // already passed.
            try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        [Fact]
        public void RegistrationAsksForANameFirst()
        {
            using (var s = new Session())
            {
                s.UseService();
                var screen = s.Run("tap btnSettings", "answer Cihaz Kayıt İşlemi", "tap Kaydet");
                Assert.Contains("[toast] Ad Soyad alanı boş bırakılamaz.", screen);
                // No alert means the empty name was caught on the device before any call.
                Assert.DoesNotContain("alert", screen);                                 // SaveDevice not called
            }
        }

        [Fact]
        public void TheServerPrinterIsSavedAsLocalWithTheDefaultPort()
        {
            using (var s = new Session())
            {
                // The host is typed with a space and the port is left empty, and no printer type
                // is picked.
                s.Run("tap btnSettings", "answer Printer/Kamera", "pick SegBtPrinterTypeControl Dot Matrix",
                      "type txtIPAddress local host", "type txtPortNumber", "tap btnSavePrinterSettings");
                var row = PrinterRows(s).Single();
                // The space is removed from the host, an empty port becomes 9100, and the printer
                // type stays Local.
                Assert.Equal(("Local", "DotMatrix", "localhost", 9100), (row.PrinterType, row.BluetoothType, row.IpAddress, row.PortNumber));
            }
        }

        #endregion

        static System.Collections.Generic.List<PrinterSettings> PrinterRows(Session s)
        {
            // The phone's own settings file under LoginDB is opened directly, bypassing the app's
            // screens.
            using (var db = new SQLiteConnection(Path.Combine(s.Phone.DataFolder, "LoginDB", "PrinterSettings.db3")))
                return db.Table<PrinterSettings>().ToList();
        }

    }
}
