/*
 * Tests the customer screens through a Session: search, sorting, the card's tabs, contact links,
 * creating a customer on-line and off-line, the map and the GPS distance rule. Checks go to the
 * service's Store after each job. The nested Service class builds a seeded Store and calls
 * Endpoints in-process, with no HTTP. The rule tests use it to check the list filters and the
 * tax-number lookup directly. The seed has three customers: 120.001 Yıldız Market, 120.002 Deniz
 * Büfe and 120.003 Güneş Toptan Ltd.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Customer.CARD;
using PriroVikService;
using Xunit;

namespace PriroVik.Tests
{
    /// <summary>Customers: find, view, contact, create, near me.</summary>
    public class CustomerTests
    {
        /// <summary>
        /// The seeded company is the one with ID 1; every store read in this file goes through it.
        /// </summary>
        static eCompanyInfo Company(Store store)
        {
            return store.Companies().First(c => c.ID == 1);
        }

        // ---- the jobs, through the app as the device drives it ----

        [Fact]
        public void FindSortAndPickACustomerWithSeveralAddresses()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The list opens with all three seeded customers.
                var list = s.Run("tap CARİ", "show");
                Assert.Contains("lstCustomerCard: 3 rows", list);

                // The search text is typed without the dotless ı and in lower case, yet it must
                // still find Yıldız Market.
                var found = s.Run("type txtSearchBar yildiz", "tap btnSearch", "show");
                Assert.Contains("lstCustomerCard: 1 row", found);
                Assert.Contains("Yıldız Market | 120.001 | Bakiye : 1.250,50", found);

                // A blank search brings all three back before sorting. Descending by code puts
                // 120.003 first and 120.001 last.
                var sorted = s.Run("type txtSearchBar ", "tap btnSearch", "tap HamburgerMenu", "answer Koda Göre Sırala (Azalan)", "show");
                Assert.Contains("1. Güneş Toptan Ltd. | 120.003", sorted);
                Assert.Contains("3. Yıldız Market | 120.001", sorted);

                // a sales invoice for Yıldız Market from its card: it has two addresses, so the app asks which
                var popup = s.Run("item lstCustomerCard 3", "tap TOPTAN SATIŞ ( FATURA )", "show");
                // The popup must list both of Yıldız Market's addresses, SVK1 among them.
                Assert.Contains("popup CustomerAddress", popup);
                Assert.Contains("lstCustomerAddress: 2 rows", popup);
                Assert.Contains("SVK1", popup);
            }
        }

        [Fact]
        public void TheCustomerCardShowsTheBalanceTheServiceHolds()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var store = new Store(s.Service.DataFolder);
                // The balance is raised at the service after log-in, so the figure on the card
                // must come from a read made when the card opens.
                store.AddToCustomerBalance(Company(store), 1, 160, "TL", 100);

                var card = s.Run("tap CARİ", "item lstCustomerCard 3", "show");
                Assert.Contains("tabs: (İşlemler) [Grafikler] [Genel] [Adres]", card);
                var general = s.Run("tap Genel", "show");
                Assert.Contains("Yıldız Market", general);
                Assert.Contains("1234567890", general);
                // 1.250,50 + 100 = 1.350,50.
                Assert.Contains("1.350,50", general);
            }
        }

        [Fact]
        public void TheCustomerCardsGraphicsShowItsItemsAndMonths()
        {
            using (var s = new Session())
            {
                // Documents are written straight into the service's data folder before log-in. Two
                // are for Yıldız Market, one this month and one a month back, and one is for Deniz
                // Büfe.
                var erp = new Erp(s.Service.DataFolder);
                erp.Document("120.001", 1, 8, 4, "ST001", 5, 10);
                erp.Document("120.001", 1, 8, 4, "ST002", 8, 45, date: DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd"));
                erp.Document("120.002", 1, 8, 4, "ST003", 9, 20);
                s.LogIn();
                // Carriage returns are removed so that the expected text with \n matches on any
                // platform.
                var screen = s.Run("tap CARİ", "item lstCustomerCard 3", "tap Grafikler", "show").Replace("\r", "");
                Assert.Contains("Portakal Suyu 1 L : 8,00\n  Su 0,5 L : 5,00", screen);
                // Month totals are keyed MM-yyyy from today's date, so the expected text moves
                // with the calendar.
                Assert.Contains(DateTime.Today.AddMonths(-1).ToString("MM-yyyy") + " : 396,00\n  " + DateTime.Today.ToString("MM-yyyy") + " : 55,00", screen);
                // Bisküvi is not expected on this card, since it only sits on the other customer's
                // document.
                Assert.DoesNotContain("Bisküvi", screen);
            }
        }

        [Fact]
        public void ContactTheCustomerAndMoveItsAddressToTheDevicesLocation()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var tab = s.Run("tap CARİ", "item lstCustomerCard 3", "tap Adres", "show");
                Assert.Contains("SVK1 | - Depo", tab);

                // Each contact tap must produce the matching device action: a call after
                // confirming Ara, an e-mail and a map at the address's stored position.
                Assert.Contains("[call] 02160000011", s.Run("tap 02160000011", "answer Ara"));
                Assert.Contains("[email] to depo@yildizmarket.example", s.Run("tap depo@yildizmarket.example"));
                Assert.Contains("[map] 40.995,29.04", s.Run("tap Location"));

                // With the device at 40.99, 29.03, Güncelle is expected to rewrite the address's
                // position.
                var moved = s.Run("gps 40.99 29.03", "tap changeCompany", "answer Güncelle", "show");
                Assert.Contains("40,99 | 29,03", moved);
                var store = new Store(s.Service.DataFolder);
                var address = store.Customers(Company(store)).Addresses.Single(a => a.CODE == "SVK1");
                // The service stores the coordinates as strings with a comma decimal separator,
                // which is what these compare against.
                Assert.Equal("40,99", address.LATITUTE);
                Assert.Equal("29,03", address.LONGITUDE);
            }
        }

        [Fact]
        public void ANewCustomerIsRefusedATakenTaxNumberThenSavedWithTheServicesCode()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // 1234567890 is Yıldız Market's tax number, so the save is refused and names the
                // card that holds it.
                var refused = s.Run("tap CARİ", "tap btnNewCustomer", "type txtCustomerName Ege Kırtasiye",
                    "type txtCustomerTaxNumber 1234567890", "tap imgSaveCustomer");
                Assert.Contains("Vergi no daha önceden kullanılmış. [ 120.001 _ Yıldız Market ]", refused);

                // After Tamam the form keeps its values, so only the tax number and the other
                // fields need to be typed.
                s.Run("answer Tamam", "type txtCustomerTaxNumber 1111111114", "type txtCustomerCity İzmir", "type txtCustomerTel1 02320000099", "tap imgSaveCustomer");
                var list = s.Run("type txtSearchBar ege", "tap btnSearch", "show");
                // The service gives the new card the next code after the seeded ones, 120.004.
                Assert.Contains("Ege Kırtasiye | 120.004", list);

                var store = new Store(s.Service.DataFolder);
                var data = store.Customers(Company(store));
                var card = data.Cards.Single(c => c.CODE == "120.004");
                Assert.Equal("1111111114", card.TAXNR);
                // The telephone is stored on the address row that points at the card through
                // CLIENTREF.
                Assert.Equal("02320000099", data.Addresses.Single(a => a.CLIENTREF == card.LOGICALREF).TELNRS1);
            }
        }

        [Fact]
        public void WithoutAConnectionTheListComesFromTheDownloadedCustomerFile()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Stopping the service after log-in leaves only what the device downloaded at
                // log-in.
                s.Service.Stop();
                var list = s.Run("tap CARİ", "type txtSearchBar deniz", "tap btnSearch", "show");
                Assert.Contains("Offline çalışıyorsunuz.", list);
                // The offline list shows the downloaded balance for Deniz Büfe, −300,00.
                Assert.Contains("Deniz Büfe | 120.002 | Bakiye : -300,00", list);
                var general = s.Run("item lstCustomerCard 1", "tap Genel", "show");
                Assert.Contains("11111111110", general);
            }
        }

        [Fact]
        public void TheCardsProcessTabOpensTheCollectionAndTheVisit()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Row 1 is Deniz Büfe in the default order.
                var collection = s.Run("tap CARİ", "item lstCustomerCard 1", "tap FİNANS", "show");
                Assert.Contains("(CollectionMain) ==", collection);
                Assert.Contains("[NAKİT TAHSİLAT]", collection);
                var visit = s.Run("back", "tap ZİYARET", "show");
                Assert.Contains("(VisitPage) ==", visit);
                Assert.Contains("txtCustomerName=[Deniz Büfe]", visit);
                // The visit page is filled from the card's name and its first address line.
                Assert.Contains("txtAddress=[Sahil Yolu No: 5 ]", visit);
            }
        }

        [Fact]
        public void CustomersNearMeArePinnedOnTheMapAroundTheDevice()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var map = s.Run("gps 40.98 29.03", "tap CARİ", "tap imgMap", "show");
                // All three customers are pinned, including Güneş Toptan far from the device.
                Assert.Contains("map: 3 pins around 40.98,29.03", map);
                Assert.Contains("120.001--Yıldız Market (40.987,29.026)", map);
                Assert.Contains("120.003--Güneş Toptan Ltd. (38.456,27.215)", map);
            }
        }

        [Fact]
        public void OffLineANewCustomerIsKeptOnTheDeviceAndSentBeforeTheNextTransfer()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The URL is kept so the service can be started again at the same address and on
                // the same data folder.
                var url = s.Service.Url;
                s.Service.Stop();
                s.Run("tap CARİ", "tap btnNewCustomer", "type txtCustomerName Ege Kırtasiye", "type txtCustomerTaxNumber 1111111114",
                      "type txtCustomerAddress1 Çarşı Cad. No: 1", "type txtCustomerCity İzmir", "tap imgSaveCustomer");
                var list = s.Run("type txtSearchBar ege", "tap btnSearch", "show");
                // Saved off-line, the card gets a device-side code starting with M- until the
                // service numbers it.
                Assert.Contains("Ege Kırtasiye | M-", list);
                // a visit to it, kept on the device too
                s.Run("item lstCustomerCard 1", "tap ZİYARET", "pick PickerVisitType 1", "pick PickerStatus 1", "tap Ziyareti Tamamla", "answer Kaydet");

                // The restarted service must accept the card and renumber it when the queued visit
                // is sent.
                using (Server.Start(url, s.Service.DataFolder))
                {
                    // sending the visit first sends the customer card (wCustomerManager.transferCustomerCard)
                    s.Run("back", "back", "back", "tap GÜNCELLEME(1)", "tap CİHAZDAKİ VERİLERİ GÖNDER", "tap ZİYARET ( 1 )", "answer Evet");
                    var store = new Store(s.Service.DataFolder);
                    // The card is found by name, because its code changes on the way to the
                    // service.
                    var card = store.Customers(Company(store)).Cards.Single(c => c.DEFINITION_ == "Ege Kırtasiye");
                    Assert.Equal("120.004", card.CODE);
                    Assert.Equal("1111111114", card.TAXNR);
                }
            }
        }

        [Fact]
        public void InOfflineUsageANewCustomerIsSentToTheServiceWithTheNextTransfer()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The connection type is set to Offline while the service is still running, so the
                // card is held on the device by choice, not because the service is unreachable.
                s.Run("tap menu", "tap Sunucu Ayarları", "pick SegConnectionTypeControl Offline", "tap Kaydet", "back");
                s.Run("tap CARİ", "tap btnNewCustomer", "type txtCustomerName Ege Kırtasiye", "type txtCustomerTaxNumber 1111111114",
                      "type txtCustomerAddress1 Çarşı Cad. No: 1", "type txtCustomerCity İzmir", "tap imgSaveCustomer");
                var list = s.Run("type txtSearchBar ege", "tap btnSearch", "show");
                Assert.Contains("Ege Kırtasiye | M-", list);
                s.Run("item lstCustomerCard 1", "tap ZİYARET", "pick PickerVisitType 1", "pick PickerStatus 1", "tap Ziyareti Tamamla", "answer Kaydet");

                // sending the visit first sends the customer card to the service (wCustomerManager.transferCustomerCard)
                s.Run("back", "back", "back", "tap GÜNCELLEME(1)", "tap CİHAZDAKİ VERİLERİ GÖNDER", "tap ZİYARET ( 1 )", "answer Evet");
                var store = new Store(s.Service.DataFolder);
                var card = store.Customers(Company(store)).Cards.Single(c => c.DEFINITION_ == "Ege Kırtasiye");
                Assert.Equal("120.004", card.CODE);
            }
        }

        [Fact]
        public void WithGpsRequiredWorkStartsOnlyNearTheCustomersAddress()
        {
            using (var s = new Session())
            {
                // the demo user's authorisation as the service holds it: GPS information required, 500 m
                var store = new Store(s.Service.DataFolder);
                // The authorisation is stored as XML in the AuthContent column. It is read,
                // changed and written back before log-in, so the session loads the new rule.
                using (var db = store.OpenCompany(Company(store), "lorlarix"))
                {
                    var row = db.Query<PriroVik.EntityMain.User.eAuthorization>("select * from \"eAuthorization\" where AuthCode = 'ALL'").Single();
                    var auth = Store.FromXml<PriroVik.EntityMain.User.eAuthorization>(row.AuthContent);
                    auth.GPSInfoRequired = true;
                    auth.GPSDistance = 500;
                    db.Execute("update \"eAuthorization\" set AuthContent = ? where AuthCode = 'ALL'", Store.ToXml(auth));
                }
                s.LogIn();

                // At this position the device is farther than 500 m from Deniz Büfe's address.
                // Tapping FİNANS must stay on the card and show the away message.
                var far = s.Run("gps 41.0100 29.0620", "tap CARİ", "item lstCustomerCard 1", "tap FİNANS", "show");
                Assert.Contains("(DetailProcess) ==", far);
                Assert.Contains(MobileLanguages.Language.Customer.lngCustomerMessage.AwayCustomerLocation, far);
                // After Tamam, a position within 500 m lets FİNANS open the collection page.
                var near = s.Run("answer Tamam", "gps 40.9645 29.0620", "tap FİNANS", "show");
                Assert.Contains("(CollectionMain) ==", near);
            }
        }

        // ---- the rules the jobs rest on, at the service ----

        sealed class Service : IDisposable
        {
            /// <summary>
            /// Each instance gets its own temporary folder, which Dispose removes.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            public readonly Store Store;
            public readonly Endpoints Endpoints;
            public readonly eCompanyInfo Company;

            public Service()
            {
                Store = new Store(Folder);
                // The Store is seeded before the Endpoints are built on it, so every call sees the
                // three seeded customers.
                Store.EnsureCreated(Server.ReadSeed(null));
                Endpoints = new Endpoints(Store);
                Company = Company(Store);
            }

            /// <summary>
            /// The body is serialised as a client would send it and handed to the endpoint
            /// in-process.
            /// </summary>
            public PriroVik.Model.eOperationResult<object> Call(string method, object body)
            {
                return Endpoints.Call(method, JsonConvert.SerializeObject(body));
            }

            /// <summary>
            /// Sets the company on the filter, fails the test with the service's message if the
            /// call is refused, and returns the CODE of each returned row, in the order the service
            /// gives them.
            /// </summary>
            public string[] Codes(eCustomerCardSP p)
            {
                p.Company = Company;
                var r = Call("Customer/CustomerList", p);
                Assert.True(r.IsSucceeded, r.Message);
                return JArray.FromObject(r.ReturnData).Select(x => (string)x["CODE"]).ToArray();
            }

            public void Dispose()
            {
                // A folder still held open is left behind instead of failing the test.
                try { Directory.Delete(Folder, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void TheCustomerListAppliesTheTextSpecialCodeCipherCodeAndRouteFilters()
        {
            using (var svc = new Service())
            {
                // Only 120.003 gets a special code and a cipher code, so each filter below has
                // exactly one card to match.
                using (var db = svc.Store.OpenCompany(svc.Company, "Customer"))
                    db.Execute("update \"eCustomerCardDefination\" set SPECODE = 'IZMIR', CYPHCODE = 'C2' where CODE = '120.003'");

                Assert.Equal(new[] { "120.001" }, svc.Codes(new eCustomerCardSP { CustomerCode = "YILDIZ" }));
                Assert.Equal(new[] { "120.002" }, svc.Codes(new eCustomerCardSP { CustomerCode = "büfe" }));
                // The text filter also matches codes, and 120.00 is part of all three.
                Assert.Equal(3, svc.Codes(new eCustomerCardSP { CustomerCode = "120.00" }).Length);
                Assert.Equal(new[] { "120.003" }, svc.Codes(new eCustomerCardSP { Specode1 = "IZMIR" }));
                // The cipher filter takes a comma-separated list and matches any one of its
                // entries.
                Assert.Equal(new[] { "120.003" }, svc.Codes(new eCustomerCardSP { CyphCodes = "C1,C2" }));
                // Filters combine: the name matches 120.001 and the special code matches 120.003,
                // so no card passes both.
                Assert.Empty(svc.Codes(new eCustomerCardSP { CustomerCode = "yildiz", Specode1 = "IZMIR" }));

                // route: the day's stops in order; with ordered route only the next stop; off-route search with a text
                Assert.Equal(new[] { "120.001", "120.002", "120.003" }, svc.Codes(new eCustomerCardSP { RootEnable = true, RootUserCode = "demo" }));
                Assert.Equal(new[] { "120.001" }, svc.Codes(new eCustomerCardSP { RootEnable = true, RootOrderEnable = true, RootUserCode = "demo" }));
                // User satis has no stops, so the route alone returns nothing.
                Assert.Empty(svc.Codes(new eCustomerCardSP { RootEnable = true, RootUserCode = "satis" }));
                // With off-route work allowed, a text search reaches customers outside the route.
                Assert.Equal(new[] { "120.002" }, svc.Codes(new eCustomerCardSP { RootEnable = true, RootUserCode = "satis", OffRootProcessEnable = true, CustomerCode = "deniz" }));
            }
        }

        [Fact]
        public void ATaxOrIdentityNumberAnotherCardHoldsIsFoundAndRefused()
        {
            using (var svc = new Service())
            {
                // The lookup returns "code _ name" of the card that holds the number, or an empty
                // string when none does. It matches identity numbers as well as tax numbers.
                Assert.Equal("120.001 _ Yıldız Market", svc.Call("Customer/isExistTaxNumber", new { _TaxNumber = "1234567890", Company = svc.Company }).ReturnData);
                Assert.Equal("120.002 _ Deniz Büfe", svc.Call("Customer/isExistTaxNumber", new { _TaxNumber = "11111111110", Company = svc.Company }).ReturnData);
                Assert.Equal("", svc.Call("Customer/isExistTaxNumber", new { _TaxNumber = "1111111114", Company = svc.Company }).ReturnData);

                // This card reuses Deniz Büfe's identity number, so saving it must fail and name
                // 120.002.
                var taken = new eCustomerCard { Company = svc.Company, CardDefination = new eCustomerCardDefination { DEFINITION_ = "Kopya", TCKNO = "11111111110" } };
                var refused = svc.Call("Customer/SaveCustomerCard", taken);
                Assert.False(refused.IsSucceeded);
                Assert.Contains("120.002", refused.Message);

                var fresh = new eCustomerCard { Company = svc.Company, CardDefination = new eCustomerCardDefination { CODE = "M-123", DEFINITION_ = "Yeni Cari", TAXNR = "1111111114" } };
                // The client's M-123 code is replaced: the service answers with the code it
                // assigned, 120.004, followed by ~4.
                Assert.Equal("120.004~4", svc.Call("Customer/SaveCustomerCard", fresh).ReturnData);
                Assert.Equal(new[] { "120.004" }, svc.Codes(new eCustomerCardSP { CustomerCode = "yeni" }));
            }
        }
    }
}
