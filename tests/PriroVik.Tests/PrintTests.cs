/*
 * Drives a Session, which pairs the phone app with a running service, through scripted taps, then
 * checks what each print channel left behind. The channels are the phone's captured Bluetooth
 * prints, the bytes a local TCP listener receives for the Wi-Fi printer, the files the service
 * writes under its Printer and Mail output folders, and the PDFs saved in the phone's data folder.
 * TurnOn edits the settings XML in the company database before login, so the app starts with the
 * switch on. The rules test starts a bare service in a temporary folder and posts JSON to it
 * without the app.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.Device;
using PriroVikService;
using Xunit;
using static PriroVik.Tests.Session;
using eRoot = PriroVik.Model.Rota.eRoot;

namespace PriroVik.Tests
{
    /// <summary>
    /// Printing of the collection receipt: the print server, the paired Bluetooth printer, the Wi-Fi
    /// printer, share as PDF and e-mail; on the way the collection takes a project from the picker and marks its route stop.
    /// </summary>
    public class PrintTests
    {

        /// <summary>Turns a switch of the company's general settings or of the authorisation on, in the service's data (as its administrator does), before the user logs in.</summary>
        internal static void TurnOn(Session s, string table, string column, string setting)
        {
            // StoreOf opens the service's store for its data folder and hands back the company;
            // the settings tables are read from that company's "lorlarix" database.
            var store = StoreOf(s.Service.DataFolder, out var company);
            using (var db = store.OpenCompany(company, "lorlarix"))
            {
                // The column holds the XML as UTF-8 bytes. The assertion requires the switch to be
                // present and off, so calling this twice, or on a setting already on, fails the
                // test instead of silently doing nothing.
                var xml = Encoding.UTF8.GetString(db.ExecuteScalar<byte[]>("select " + column + " from " + table));
                Assert.Contains("<" + setting + ">false</" + setting + ">", xml);
                xml = xml.Replace("<" + setting + ">false</" + setting + ">", "<" + setting + ">true</" + setting + ">");
                // Encoding.UTF8.GetString keeps a leading byte-order mark as a character, so it is
                // trimmed before the text is encoded back. The update has no where clause, so
                // every row of the table receives this content.
                db.Execute("update " + table + " set " + column + " = ?", Encoding.UTF8.GetBytes(xml.TrimStart('\uFEFF')));
            }
        }


        #region Jobs

        [Fact]
        public void ARouteCollectionWithAProjectMarksTheStop_AndItsReceiptIsPrintedSharedAndMailed()
        {
            // The listener stands in for the Wi-Fi printer. Port 0 lets the operating system
            // choose a free port.
            using (var s = new Session())
            using (var wifi = new TcpListener(IPAddress.Loopback, 0))
            {
                // The port is assigned only when the listener binds, so Start has to come before
                // LocalEndpoint is read.
                wifi.Start();
                var wifiPort = ((IPEndPoint)wifi.LocalEndpoint).Port;
                // Both switches go on before the login below, so the session sees route tracking
                // and the project picker that the collection uses.
                TurnOn(s, "eAuthorization", "AuthContent", "RootTracking");
                TurnOn(s, "eGeneralSettings", "Content", "UseProject");

                // the mobile printer (the paired Bluetooth printer, the Wi-Fi printer's address) and the print server's address
                s.Run("tap btnSettings", "answer Printer/Kamera", "pick SegPrinterTypeControl Mobil Yazıcı",
                      "type txtIPAddress 127.0.0.1", "type txtPortNumber " + wifiPort,
                      "tap imgSelectPrinter", "pick PickerBuletoothPrinter BT Printer", "tap btnSavePrinterSettings", "back");
                // The service's URL serves as both the data address and the print-server address,
                // and then the demo user logs in.
                s.Run("tap btnSettings", "answer Sunucu Ayarları", "type txtWan3Address " + s.Service.Url,
                      "type txtPrinterWan3Address " + s.Service.Url, "tap btnSave", "back",
                      "type txtUserName demo", "type txtUserPassword demo", "tap btnLogin");

                // The project list is checked before a row is chosen, so the row number below
                // matches the listing "2. PRJ01".
                var screen = s.Run("tap menu", "tap Finans İşlemleri", "tap Yeni Hareket", "item lstCustomerCard 1", "tap NAKİT TAHSİLAT",
                                   "tap framePickerProject", "show");
                Assert.Contains("2. PRJ01 | Bayi Geliştirme", screen);
                screen = s.Run("item lstCardList 2", "tap btnSelect", "show");
                Assert.Contains("[PRJ01~Bayi Geliştirme]", screen);
                screen = s.Run("type txtTotal 100", "tap imgSaveCollection", "show");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                // After the save, the print screen opens with the Bluetooth printer chosen in the
                // settings already selected.
                Assert.Contains("PickerBluetoothPrinterList: BT Printer", screen);

                var store = StoreOf(s.Service.DataFolder, out var company);
                // The saved collection is stored with project reference 1, the PRJ01 picked above.
                Assert.Equal(1, store.Collections(company).Single().PROJECT_REF);
                using (var db = store.OpenCompany(company, "Rota"))
                {
                    // RootDate is compared as a yyyy-MM-dd string, filtered in memory after
                    // ToList. Ordering by OrderNumber makes the flags positional: only the first
                    // of today's three stops is completed.
                    var today = db.Table<eRoot>().ToList().Where(r => r.RootDate == DateTime.Now.ToString("yyyy-MM-dd")).OrderBy(r => r.OrderNumber);
                    Assert.Equal(new[] { true, false, false }, today.Select(r => r.isCompleted).ToArray());
                }

                // Bluetooth: the design "Makbuz" laid out by MobilePrinting, through BltManager to the paired printer
                screen = s.Run("tap btnBluetoothPrint");
                // Single() also proves that exactly one print went out. The new balance is the
                // customer's opening 1.250,50 debit minus this 100,00 collection, giving 1.150,50.
                Assert.Equal("TAHSİLAT MAKBUZU\nNAKİT TAHSİLAT\nEvrak No : T00000001\nCari : 120.001      Yıldız Market\nTutar : 100,00\n\nYeni Bakiye : 1.150,50",
                             s.Phone.Prints.Single());

                // Wi-Fi: the same bytes to IP:port
                var received = Task.Run(() =>
                {
                    // AcceptTcpClient blocks, so it runs on a task started before the tap. CopyTo
                    // reads until the app closes the connection.
                    using (var client = wifi.AcceptTcpClient())
                    using (var ms = new MemoryStream())
                    {
                        client.GetStream().CopyTo(ms);
                        return Encoding.UTF8.GetString(ms.ToArray());
                    }
                });
                s.Run("tap btnWifiPrint");
                // The wait is bounded so that a missing connection fails the test instead of
                // hanging it.
                Assert.True(received.Wait(TimeSpan.FromSeconds(10)));
                // PrintText renders raw bytes the way the Bluetooth capture does, so equality
                // shows that both channels sent the same content.
                Assert.Equal(s.Phone.Prints.Single(), Phone.PrintText(Encoding.UTF8.GetBytes(received.Result)));

                // the print server: the receipt made from its data, two copies
                screen = s.Run("pick SegPrinterType Lokal Yazıcı", "tap btnStepperPlus", "tap btnLocalPrint");
                // One tap of the stepper makes two copies, and the toast reports the printer and
                // the copy count.
                Assert.Contains("[toast] Belge yazıcıya gönderildi: Merkez Yazıcı (2)", screen);
                var printed = File.ReadAllText(store.OutputFiles("Printer", "Merkez Yazıcı").Single());
                // The copies are separated by form feeds, so two copies split into two parts.
                Assert.Equal(2, printed.Split('\f').Length);
                Assert.Contains("EvrakNo : T00000001", printed);
                Assert.Contains("CariUnvan : Yıldız Market", printed);
                Assert.Contains("ProjeKodu : PRJ01", printed);
                Assert.Contains("YeniBakiye : 1.150,50", printed);

                // share: the PDF the service makes, saved on the phone and handed to the share sheet
                screen = s.Run("tap btnShareDocument");
                var shared = Path.Combine(s.Phone.DataFolder, "external", "Tahsilat Makbuzu.pdf");
                Assert.Contains("[share] : " + shared, screen);
                // Latin1 maps each byte to one character, so the PDF's text operators can be
                // searched as plain text.
                var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(shared));
                Assert.StartsWith("%PDF-1.4", pdf);
                Assert.Contains("(CariUnvan : Yildiz Market) Tj", pdf);

                // e-mail: sent with the PDF attached
                screen = s.Run("pick SegPrinterType Email", "type txtEmailAddress musteri@example.com", "tap btnSendEmail");
                Assert.Contains("[toast] E-posta gönderildi: musteri@example.com", screen);
                var mail = store.OutputFiles("Mail");
                // The mailed attachment is named after the document type and the document number.
                Assert.Contains(mail, f => f.EndsWith("NAKIT_TAHSILAT T00000001.pdf"));
                // The .eml.txt file holds the message headers, including the recipient.
                Assert.Contains("To: musteri@example.com", File.ReadAllText(mail.Single(f => f.EndsWith(".eml.txt"))));
            }
        }

        [Fact]
        public void ASalesInvoiceIsPrintedOnTheBluetoothPrinter_ShownAsPdfAndMailed()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Adds four of the item found by barcode to an invoice for the second customer in
                // the list.
                s.Run("tap FATURA", "tap frameSalesInvoice", "item lstCustomerCard 2", "type txtSearchByBarcode 8690000000011", "tap btnSearchByBarcode",
                      "type txtAmount 4", "tap Ekle");
                var screen = s.Run("tap Toplam", "tap imgSaveTempFiche", "answer Kaydet", "show");
                Assert.Contains("(PrintFiche)", screen);

                // With the mobile printer picked, the design list offers the "Fatura" design for
                // an invoice.
                screen = s.Run("pick SegPrinterType Mobil Yazıcı", "pick PickerBluetoothPrinterList BT Printer", "show", "tap btnBluetoothPrint");
                Assert.Contains("PickerBluetoothDesignList: Fatura  <Fatura>", screen);
                // The line total is 4 × 10,00 = 40,00, and the grand total of 44,00 adds 4,00 on
                // top of it.
                Assert.Equal("SATIŞ FATURASI\nEvrak No : FT00000001\nCari : Güneş Toptan Ltd.\nST001      Su 0,5 L\n4,00      ADET      40,00\nGenel Toplam : 44,00",
                             s.Phone.Prints.Single());

                // the PDF the service makes from the invoice, shown in the app's viewer
                screen = s.Run("pick SegPrinterType Lokal Yazıcı", "tap btnViewDocument");
                Assert.Contains("(PDFViewer)", screen);
                var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(Path.Combine(s.Phone.DataFolder, "external", "Satış Faturası.pdf")));
                Assert.Contains("(EvrakNo : FT00000001) Tj", pdf);
                Assert.Contains("(GenelToplam : 44,00) Tj", pdf);

                // "back" first leaves the PDF viewer, then the e-mail choice is made on the print
                // screen.
                screen = s.Run("back", "pick SegPrinterType Email", "type txtEmailAddress muhasebe@example.com", "tap btnSendEmail");
                Assert.Contains("[toast] E-posta gönderildi: muhasebe@example.com", screen);
                var store = StoreOf(s.Service.DataFolder, out _);
                Assert.Contains(store.OutputFiles("Mail"), f => f.EndsWith("FT00000001.pdf"));
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void ThePrintServerRefusesAnUnknownPrinterOrDesignAndAMailWithoutAddress()
        {
            // A fresh GUID folder per run keeps this service's store apart from those of other
            // tests.
            var folder = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                var store = StoreOf(folder, out var company);
                // Builds one body shape for both endpoints; only the printer, design, send flag
                // and address change between calls.
                JObject Call(string method, string printer, string design, bool send, string mail)
                {
                    var body = JsonConvert.SerializeObject(new
                    {
                        Collection = new[] { new { FisBaslik = new { EvrakNo = "T1", CariUnvan = "Deniz Büfe" }, Hareketler = new[] { new { Tutar = 5.0 } } } },
                        Parameters = new { Company = company, PrinterName = printer, DesignName = design, PrinterCount = 1, SendEmail = send, EmailAddress = mail, FileType = "PDF" },
                    });
                    return Post(service.Url, method, body);
                }

                // An unknown printer name is refused, and the name is echoed in the message.
                Assert.Contains("Yazıcı bulunamadı: BASKA", Call("Printer/PrintCollection", "BASKA", "Tahsilat Makbuzu.repx", false, null).ToString());
                // A known printer with a design it does not have is refused as well.
                Assert.Contains("Dizayn bulunamadı: Fatura.repx", Call("Printer/PrintCollection", "MERKEZ-LASER", "Fatura.repx", false, null).ToString());
                // Neither refused call leaves a file in the printer's output folder.
                Assert.Empty(store.OutputFiles("Printer", "Merkez Yazıcı"));

                // An empty address and a malformed one get different messages, and neither is
                // mailed.
                Assert.Contains("E-posta adresi boş olamaz.", Call("SendEmail/SendCollectionEmail", null, "Tahsilat Makbuzu", true, "").ToString());
                Assert.Contains("E-posta adresi geçersiz: musteri", Call("SendEmail/SendCollectionEmail", null, "Tahsilat Makbuzu", true, "musteri").ToString());
                Assert.Empty(store.OutputFiles("Mail"));

                // not mailed: the PDF is answered for the app to share or show
                var file = Convert.FromBase64String((string)Call("SendEmail/SendCollectionEmail", null, "Tahsilat Makbuzu", false, null)["ReturnData"]);
                Assert.Contains("(CariUnvan : Deniz B\u00fcfe) Tj", Encoding.Latin1.GetString(file));
            }
        }

        #endregion
    }
}
