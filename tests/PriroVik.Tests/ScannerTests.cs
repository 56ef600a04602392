using System;
using System.IO;
using System.Linq;
using System.Text;
using Plugin.SimpleAudioPlayer;
using PriroVik.EntityMain.Common.Company;
using PriroVikService;
using Xunit;
using static PriroVik.Tests.Session;

namespace PriroVik.Tests
{
    /// <summary>
    /// Product pictures; the camera scanner on a warehouse fiche: a plain read hands the code back to the search (the
    /// line opens), a serial read adds the item to the fiche at once, each read beeps; then the GPS trail the
    /// saved fiche records, the fiche printed on the print server, and the maps that pin the points.
    /// </summary>
    public class ScannerTests
    {

        /// <summary>Turns a switch of the authorisation on, in the service's data (as its administrator does), before the user logs in.</summary>
        static void TurnOn(Session s, string setting)
        {
            // The authorisation switches live in this company database, which the service reads
            // from the same data folder.
            var store = StoreOf(s.Service.DataFolder, out var company);
            using (var db = store.OpenCompany(company, "lorlarix"))
            {
                // AuthContent holds the settings as UTF-8 XML bytes. Decoding them lets the switch
                // be changed as plain text.
                var xml = Encoding.UTF8.GetString(db.ExecuteScalar<byte[]>("select AuthContent from eAuthorization"));
                // The switch must be present and off. Otherwise the replace below would change
                // nothing, and the test would go on without the setting it needs.
                Assert.Contains("<" + setting + ">false</" + setting + ">", xml);
                xml = xml.Replace("<" + setting + ">false</" + setting + ">", "<" + setting + ">true</" + setting + ">");
                // GetString keeps a leading byte order mark if the stored bytes had one. It is
                // trimmed so the bytes written back begin with the XML itself.
                db.Execute("update eAuthorization set AuthContent = ?", Encoding.UTF8.GetBytes(xml.TrimStart('\uFEFF')));
            }
        }

        [Fact]
        public void ScannedItemsGoToTheWarehouseFiche_TheSavedFicheLeavesAGpsPoint_AndTheMapsPinThePoints()
        {
            using (var s = new Session())
            {
                // This must run before the login below, because the switch is turned on before the
                // user logs in.
                TurnOn(s, "TrackGpsLocation");
                // The same test service serves as both the data address and the print server
                // address, so the later print lands in its data folder.
                s.Run("tap btnSettings", "answer Sunucu Ayarları", "type txtWan3Address " + s.Service.Url,
                      "type txtPrinterWan3Address " + s.Service.Url, "tap btnSave", "back",
                      "type txtUserName demo", "type txtUserPassword demo", "tap btnLogin");
                // The phone's place is set before the fiche is made. The saved GPS point and both
                // maps below expect 40.99, 29.03.
                s.Run("gps 40.99 29.03", "tap STOK", "tap AMBAR  FİŞİ", "pick PickerTargetWarehouse Araç Deposu", "tap btnSelect",
                      "tap Ürün Ara", "pick SegStkCardControl Kamera");

                // a plain read: the code goes back to the search, which opens the item's line
                var beeps = CrossSimpleAudioPlayer.PlayedCount;
                var screen = s.Run("tap btnSearchByCamera", "scan 8690000000042", "show");
                Assert.Contains("(sfItemLine)", screen);
                Assert.Contains("Bisküvi 150 g", screen);
                // One read makes exactly one beep.
                Assert.Equal(beeps + 1, CrossSimpleAudioPlayer.PlayedCount);
                Assert.Contains("Ürün eklendi.", s.Run("type txtAmount 3", "tap imgSaveTempLine"));

                // serial reading: each read adds the item to the fiche and the scanner stays open
                screen = s.Run("toggle chkSerialCamera", "tap btnSearchByCamera", "toggle chkSerialRead", "scan 8690000000011",
                               "tap imgScanBarcode", "scan 8690000000035", "show");
                Assert.Contains("8690000000035 Portakal Suyu 1 L", screen);
                Assert.Contains("(camera scanner barcodeScanner)", screen);
                screen = s.Run("tap imgCloseCamera", "tap Liste", "show");
                // Three rows: ST003 from the plain read with its typed 3, and ST001 and ST002 from
                // the serial reads at 1 each.
                Assert.Contains("lstSelectedItems: 3 rows", screen);
                Assert.Contains("ST001 | Su 0,5 L | MİKTAR : 1 ADET", screen);
                Assert.Contains("ST002 | Portakal Suyu 1 L | MİKTAR : 1 ADET", screen);
                Assert.Contains("ST003 | Bisküvi 150 g | MİKTAR : 3 ADET", screen);

                // saved: the fiche's GPS point (the phone's place, its address) goes to the service
                screen = s.Run("tap Toplam", "tap imgGeneralMenu", "tap imgSaveTempFiche", "answer Kaydet", "show");
                Assert.Contains("(PrintStockFiche)", screen);
                // The demo login's points are looked up under S01 for today. Single means saving
                // the fiche left exactly one point.
                var point = StoreOf(s.Service.DataFolder, out var company).GpsTracks("S01", DateTime.Now).Single();
                // The point is kept as text with a comma decimal, unlike the dot the gps command
                // took.
                Assert.Equal(("40,99", "29,03", "STOK", "Ambar Fişi"), (point.Latitude, point.Longtitude, point.ModuleName, point.CustomerName));
                Assert.Equal("Kadıköy Moda Caddesi No:1 Kadıköy/İstanbul/Türkiye", point.Address);

                // printed on the print server with the stock fiche design
                Assert.Contains("[toast] Belge yazıcıya gönderildi: Merkez Yazıcı (1)", s.Run("tap Print"));
                // The store is opened again on the same folder so the file the print server wrote
                // can be read.
                var printed = File.ReadAllText(StoreOf(s.Service.DataFolder, out company).OutputFiles("Printer", "Merkez Yazıcı").Single());
                Assert.Contains("Bisküvi 150 g", printed);
                // and on the paired Bluetooth printer with the "Stok Fişi" design
                s.Run("pick SegPrinterType Mobil Yazıcı", "pick PickerBluetoothPrinterList BT Printer", "tap btnBluetoothPrint");
                // The Bluetooth text lists lines in the order they were added, so ST003, read
                // first, comes first. Amounts have two decimals.
                Assert.Equal("STOK FİŞİ\nEvrak No : AF00000001\nST003      Bisküvi 150 g        3,00    ADET\nST001      Su 0,5 L             1,00    ADET\nST002      Portakal Suyu 1 L    1,00    ADET",
                             s.Phone.Prints.Single());

                // maps: the salesman's GPS report pins the point; the customers near me are pinned around the phone
                screen = s.Run("back", "tap RAPORLAR", "tap frameOtherReport", "tap PLASİYER GPS RAPOR", "tap imgShowReport", "show");
                Assert.Contains("(SalesmanGPSReport)", screen);
                Assert.Contains("map: 1 pin around 40.99,29.03", screen);
                // The report line carries the stored point's own TrackTime, which ties the pin to
                // the point saved above.
                Assert.Contains("STOK - Saat : " + point.TrackTime + " - Ambar Fişi (40.99,29.03)", screen);
                screen = s.Run("back", "back", "back", "tap frameCustomerReport", "tap YAKINIMDAKİ CARİ HESAPLAR (GPS)", "show");
                Assert.Contains("(CustomerNearMe)", screen);
                Assert.Contains("map: 3 pins around 40.99,29.03", screen);
                Assert.Contains("1. 120.001--Yıldız Market (40.987,29.026)", screen);
            }
        }

        [Fact]
        public void AProductsPicturesOpenFromTheItemListTheFirstOrATappedOneShownBig()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The pictures are fetched through the update menu first. The item's picture
                // button has nothing to show without them.
                s.Run("tap GÜNCELLEME", "tap ÜRÜN RESİMLERİ", "tap RESİM EKLE / GÜNCELLE", "answer Evet", "back", "back");
                s.Run("tap STOK", "tap DETAY", "pick SegStkCardControl Kod/Ad", "type txtSearchByCode su", "tap btnSearchByCode");
                var screen = s.Run("tap imgPicture", "show");
                Assert.Contains("popup Pictures", screen);
                // Carriage returns are removed so the check holds whatever line ending the screen
                // text uses.
                Assert.Contains("Portakal Suyu 1 L\n[image]\n[Kapat]", screen.Replace("\r", ""));

                var popup = (Xamarin.Forms.Element)s.Phone.TopPage;
                var big = (Xamarin.Forms.Image)popup.FindByName("imgBig");
                // The product has exactly one picture, so the big image must show that thumbnail's
                // source.
                var thumbnail = ((Xamarin.Forms.StackLayout)popup.FindByName("stackImages")).Children.OfType<Xamarin.Forms.Image>().Single();
                Assert.Same(thumbnail.Source, big.Source);               // the first picture is the big one
                // The big image is cleared so the tap below has to set it again. Without this, the
                // Same check after the tap would pass with no tap at all.
                big.Source = null;
                // A "(no view" answer would mean the tap found no stackImages entry.
                Assert.DoesNotContain("(no view", s.Run("tap stackImages 1"));
                Assert.Same(thumbnail.Source, big.Source);               // a tapped picture is shown big
                Assert.Contains("(page: Ürün Listesi (StockCardList))", s.Run("tap btnClose"));
            }
        }

        [Fact]
        public void TheServiceKeepsAGpsPointOnceAndRefusesOneWithoutUserOrPlace()
        {
            // This test needs only the service, so it gets its own folder and port without a
            // phone.
            var folder = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                bool Save(string user, string lat, string lon)
                {
                    var body = Newtonsoft.Json.JsonConvert.SerializeObject(new PriroVik.Model.GPS.eGpsTrack
                    {
                        UserName = user, Latitude = lat, Longtitude = lon, TrackDate = DateTime.Now.Date, TrackTime = "10:15", ModuleName = "finans", CustomerName = "Deniz Büfe",
                    });
                    // Each call sends one point, dated today at 10:15, and reads back only
                    // IsSucceeded.
                    return Post(service.Url, "User/SaveGPS", body).Value<bool>("IsSucceeded");
                }

                Assert.True(Save("S02", "38,47", "27,22"));
                // The same point sent twice is still a success. The Single check below shows it
                // was kept once.
                Assert.True(Save("S02", "38,47", "27,22"));
                // Refused: no user name, a latitude that is not a number, and a longitude of 200.
                Assert.False(Save("", "38,47", "27,22"));
                Assert.False(Save("S02", "kuzey", "27,22"));
                Assert.False(Save("S02", "38,47", "200"));
                var store = StoreOf(folder, out _);
                Assert.Equal("Deniz Büfe", store.GpsTracks("S02", DateTime.Now).Single().CustomerName);
                // Points are kept per user, so S02's points leave S01's list empty.
                Assert.Empty(store.GpsTracks("S01", DateTime.Now));
            }
        }
    }
}
