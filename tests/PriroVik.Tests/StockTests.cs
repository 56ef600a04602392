/*
 * Checks the stock card screens through the phone, then the service's stock calls without HTTP.
 * The job tests log in, open an entry of the STOK tile, and read what the screens print, comparing
 * it with the seeded data or with what the service stored. One job test stops the service to show
 * the phone falling back to its downloaded stock file. The rule tests build a seeded store in a
 * temp folder and call the endpoints directly with JSON bodies, checking lookups, prices,
 * balances, serial numbers and refused new items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PriroVik.EntityMain.Stock;
using PriroVikService;
using Xunit;

namespace PriroVik.Tests
{
    /// <summary>Stock cards: search, list, details, barcodes, new items, price check; then the service rules they rest on.</summary>
    public class StockTests
    {
        /// <summary>
        /// Opens the service's store afresh and returns company 1's stock data as it is at the time
        /// of the call.
        /// </summary>
        static StockData Stored(Session s)
        {
            var store = new Store(s.Service.DataFolder);
            return store.Stock(store.Companies().First(c => c.ID == 1));
        }

        /// <summary>Main page: the STOK tile, then one of its menus (DETAY, FİYAT  GÖR, BARKOD  EKLE).</summary>
        static string[] Menu(string name)
        {
            // Always taps the tile first, so the entry is reached from the main page.
            return new[] { "tap STOK", "tap " + name };
        }

        static string SearchByCode(Session s, string text)
        {
            s.Run(Menu("DETAY"));
            // Picks the code/name search mode before typing, then returns the screen of the result
            // list.
            return s.Run( "pick SegStkCardControl Kod/Ad", "type txtSearchByCode " + text, "tap btnSearchByCode", "show");
        }

        #region Jobs

        [Fact]
        public void SearchByCodeOrNameListsTheMatchingCardsWithTheirBalances()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The text "su" matches both cards, including the one whose name holds "Suyu", so
                // case does not matter.
                var screen = SearchByCode(s, "su");
                Assert.Contains("(StockCardList)", screen);
                Assert.Contains("lstStockCard: 2 rows", screen);
                // Fiili is the total over all warehouses: 400 in Merkez Depo plus 80 in Araç
                // Deposu gives 480.
                Assert.Contains("ST001 | Su 0,5 L | Fiili : 480", screen);
                Assert.Contains("ST002 | Portakal Suyu 1 L | Fiili : 120", screen);
            }
        }

        [Fact]
        public void PickingAnItemShowsItsDetailTabs()
        {
            using (var s = new Session())
            {
                s.LogIn();
                SearchByCode(s, "ST001");
                // Reads three tabs in one run, so the returned screen holds all three.
                var screen = s.Run("item lstStockCard 1", "tap Genel", "show", "tap Fiyatlar", "show", "tap Ambar", "show");
                Assert.Contains("tabs: [Grafikler] (Genel) [Fiyatlar] [Ambar] [Raporlar]", screen);
                Assert.Contains("Su 0,5 L", screen);
                Assert.Contains("8690000000011", screen);
                Assert.Contains("SF2 | Satış | Fiyat : 230,00 | - | TL | - | KOLI", screen);
                Assert.Contains("0 | Merkez Depo | Miktar : 400", screen);
                Assert.Contains("1 | Araç Deposu | Miktar : 80", screen);
            }
        }

        [Fact]
        public void TheStockCardsGraphicsShowItsCustomersMonthsAndSalesmen()
        {
            using (var s = new Session())
            {
                // Adds documents to the service's data before login, so the graphics have sales to
                // read.
                var erp = new Erp(s.Service.DataFolder);
                erp.Document("120.001", 1, 8, 4, "ST002", 10, 45);
                // The second customer's sale is dated a month back and made by salesman 2, which
                // gives a second month and a second salesman.
                erp.Document("120.002", 1, 8, 4, "ST002", 4, 45, salesman: 2, date: DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd"));
                erp.Document("120.002", 1, 3, 1, "ST002", 3, 45);                     // a return counts no sale
                s.LogIn();
                SearchByCode(s, "ST002");
                var screen = s.Run("item lstStockCard 1", "tap Grafikler", "show").Replace("\r", "");
                // Rows run from the largest sale down, and the second customer stays at 4,00
                // because the return of 3 is not taken off.
                Assert.Contains("Yıldız Market : 10,00\n  Deniz Büfe : 4,00", screen);
                // Months print as MM-yyyy, with the earlier month first.
                Assert.Contains(DateTime.Today.AddMonths(-1).ToString("MM-yyyy") + " : 4,00\n  " + DateTime.Today.ToString("MM-yyyy") + " : 10,00", screen);
                Assert.Contains("Demo Satıcı : 10,00\n  Ayşe Yılmaz : 4,00", screen);
            }
        }

        [Fact]
        public void BarcodeCameraGroupAndSubGroupSearchesFindTheItems()
        {
            using (var s = new Session())
            {
                s.LogIn();
                s.Run(Menu("DETAY"));
                // The barcode search opens the matching card directly, so its Genel tab can be
                // tapped next.
                var screen = s.Run("type txtSearchByBarcode 8690000000035", "tap btnSearchByBarcode", "tap Genel", "show");
                Assert.Contains("Portakal Suyu 1 L", screen);
                screen = s.Run("back", "pick SegStkCardControl Kamera", "tap btnSearchByCamera", "scan 8690000000042", "tap Genel", "show");
                Assert.Contains("Bisküvi 150 g", screen);
                screen = s.Run("back", "pick SegStkCardControl Grup", "item lstItemGroup 1", "show");
                Assert.Contains("lstStockCard: 2 rows", screen);
                Assert.Contains("ST003 | Bisküvi 150 g", screen);
                Assert.Contains("ST004 | Pirinç", screen);
                // İçecek has sub-groups (the second category criterion, special code 1): pick one of them
                screen = s.Run("back", "item lstItemGroup 2", "show");
                Assert.Contains("ICECEK.MEYVE | Meyve suyu", screen);
                screen = s.Run("item lstItemSubGroup 2", "show");
                Assert.Contains("lstStockCard: 1 row", screen);
                Assert.Contains("ST002 | Portakal Suyu 1 L", screen);
            }
        }

        [Fact]
        public void ProductPicturesShowOnePageAPictureAndATapOpensTheItemsDetail()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Downloads the product pictures first, so the picture search has images to show.
                s.Run("tap GÜNCELLEME", "tap ÜRÜN RESİMLERİ", "tap RESİM EKLE / GÜNCELLE", "answer Evet", "back", "back");
                s.Run(Menu("DETAY"));
                var screen = s.Run("pick SegStkCardControl Resim", "tap btnSearchByPicture", "show");
                // Three ContentPage tabs show that three pictures were found, one page for each.
                Assert.Contains("tabs: (ContentPage) [ContentPage] [ContentPage]", screen);
                // Tapping the shown picture opens a card's detail, which then has a Resimler tab.
                screen = s.Run("tap LastPrice", "tap Genel", "show");
                Assert.Contains("[Resimler]", screen);
                Assert.Contains("Bisküvi 150 g", screen);
            }
        }

        [Fact]
        public void ANewBarcodeIsStoredAndThenFindsTheItemAndOneInUseIsRefused()
        {
            using (var s = new Session())
            {
                s.LogIn();
                s.Run(Menu("BARKOD  EKLE"));
                var screen = s.Run("type txtSearchByCode pirinc", "tap btnSearchByCode", "item lstStockCard 1", "show");
                Assert.Contains("8690000000059", screen);
                screen = s.Run("type txtBarcode 8690000009999", "tap btnSaveBarcode");
                Assert.Contains("Barkod kaydedildi: 8690000009999", screen);
                var stored = Stored(s).Barcodes.Single(b => b.BARCODE == "8690000009999");
                // The new barcode is stored against item ref 4, the card that was picked.
                Assert.Equal(4, stored.ITEMREF);

                s.Run("back");
                s.Run(Menu("DETAY"));
                screen = s.Run("type txtSearchByBarcode 8690000009999", "tap btnSearchByBarcode", "tap Genel", "show");
                Assert.Contains("Pirinç", screen);

                s.Run("back", "back");
                s.Run(Menu("BARKOD  EKLE"));
                screen = s.Run("type txtSearchByCode ST003", "tap btnSearchByCode", "item lstStockCard 1", "type txtBarcode 8690000009999", "tap btnSaveBarcode");
                // A barcode already on another card is refused, and no second row is written.
                Assert.Contains("Bu barkod başka bir üründe kullanılıyor: 8690000009999", screen);
                Assert.Single(Stored(s).Barcodes, b => b.BARCODE == "8690000009999");
            }
        }

        [Fact]
        public void ANewItemCardIsSavedAndThenFoundBySearch()
        {
            using (var s = new Session())
            {
                s.LogIn();
                SearchByCode(s, "su");
                // Opens the new item form from the search results and fills in the code, name,
                // barcode, group and a sales price written with a decimal comma.
                var screen = s.Run("tap btnNewStock", "type txtCode ST009", "type txtName Maden Suyu", "type txtBarcode 8690000000097",
                    "type txtGroupCode ICECEK", "type txtSalesPrice 12,5", "tap imgSaveItem");
                Assert.Contains("Ürün kartı kaydedildi: ST009", screen);
                var card = Stored(s).Cards.Single(c => c.CODE == "ST009");
                Assert.Equal("Maden Suyu", card.NAME);

                screen = s.Run("back", "pick SegStkCardControl Kod/Ad", "type txtSearchByCode maden", "tap btnSearchByCode", "show");
                // The new card has no balance rows yet, so Fiili reads 0.
                Assert.Contains("ST009 | Maden Suyu | Fiili : 0", screen);
                Assert.Contains("Satış Fiyatı : 12,50", screen);
            }
        }

        [Fact]
        public void PriceCheckShowsThePriceInTheChosenCurrencyAndTheBalances()
        {
            using (var s = new Session())
            {
                s.LogIn();
                s.Run(Menu("FİYAT  GÖR"));
                var screen = s.Run("tap Campaign", "toggle chkExchangeToCurrency", "tap USD", "tap imgCamera", "scan 8690000000035", "show");
                Assert.Contains("Portakal Suyu 1 L", screen);
                // Replace drops carriage returns so that the price line and the currency line
                // compare the same under either line ending.
                Assert.Contains("1,07\nUSD", screen.Replace("\r", ""));                    // 45 TL / 42,10
                Assert.Contains("Fiili : 120 - Sipariş : 0 - Sevk : 120", screen);        // every warehouse
                Assert.Contains("Fiili : 100 - Sipariş : 0 - Sevk : 100", screen);        // the user's warehouse
            }
        }

        [Fact]
        public void PriceCheckInTheCompanysOwnCurrencyShowsThePrice()
        {
            using (var s = new Session())
            {
                s.LogIn();
                s.Run(Menu("FİYAT  GÖR"));
                var screen = s.Run("tap Campaign", "toggle chkExchangeToCurrency", "tap TL", "tap imgCamera", "scan 8690000000035", "show");
                // In TL no conversion applies, so the 45 TL price shows as 45,00.
                Assert.Contains("45,00\nTL", screen.Replace("\r", ""));
            }
        }

        [Fact]
        public void WithTheServiceUnreachableSearchAndDetailsReadTheDownloadedStockFile()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Stopping the service after login makes the phone answer from its downloaded
                // stock file.
                s.Service.Stop();
                var screen = SearchByCode(s, "su");
                Assert.Contains("Offline çalışıyorsunuz.", screen);
                Assert.Contains("ST001 | Su 0,5 L | Fiili : 480", screen);
                screen = s.Run("back", "pick SegStkCardControl Barkod", "type txtSearchByBarcode 8690000000028", "tap btnSearchByBarcode", "tap Genel", "show", "tap Ambar", "show");
                // The offline detail gives the same figures as online: 480 on hand and 0 ordered.
                Assert.Contains("Fiili : 480  -  Sipariş : 0  -  Sevk : 480", screen);
                Assert.Contains("1 | Araç Deposu | Miktar : 80", screen);
                // Warehouse -1 is the all-warehouse total row: 400 + 80 = 480.
                Assert.Contains("-1 | TÜM DEPO TOPLAMLARI | Miktar : 480", screen);
            }
        }

        #endregion

        #region Rules

        /// <summary>
        /// Calls an endpoint in-process with the body as JSON, asserts that it succeeded or failed
        /// as expected, and turns ReturnData into a typed list by a JSON round trip; on an expected
        /// failure it returns null.
        /// </summary>
        static List<T> Answer<T>(Endpoints e, string method, object body, bool ok = true)
        {
            var r = e.Call(method, JsonConvert.SerializeObject(body));
            Assert.Equal(ok, r.IsSucceeded);
            return ok ? JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(r.ReturnData)) : null;
        }

        /// <summary>
        /// Builds a fresh store from the seed in its own temp folder and hands both the endpoints
        /// and the store to the test, so each rule test starts from the same data; afterwards the
        /// folder is removed and IO errors are ignored.
        /// </summary>
        static void WithService(Action<Endpoints, Store> test)
        {
            var folder = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var store = new Store(folder);
                store.EnsureCreated(Server.ReadSeed(null));
                test(new Endpoints(store), store);
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void BarcodeLookUpsGiveTheCardWithTheBarcodesUnitFirstAndItsVariantOrSerialAndNothingForAnUnknownOne()
        {
            WithService((e, store) =>
            {
                var company = store.Companies().First(c => c.ID == 1);
                // This barcode belongs to ST001's KOLI unit, and that unit comes back as the
                // card's first unit.
                var koli = Answer<eStockCard>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = company, BarcodeCode = "8690000000028", WarehouseNumber = -1 });
                Assert.Equal("ST001", Assert.Single(koli).CODE);
                Assert.Equal("KOLI", koli[0].Units[0].NAME);
                // An unknown barcode gives an empty list, not a failure.
                Assert.Empty(Answer<eStockCard>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = company, BarcodeCode = "0000" }));
                // a variant's barcode names the variant; a serial number is the card's DefaultSerialNumber
                var variant = Assert.Single(Answer<eStockCard>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = company, BarcodeCode = "8690000000066", PriceType = 2 }));
                Assert.Equal((2, 2), (variant.VARIANTREF, variant.Variants.Count));
                // A serial number is looked up through the same barcode call.
                Assert.Equal("KM-1001", Assert.Single(Answer<eStockCard>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = company, BarcodeCode = "KM-1001" })).DefaultSerialNumber.CODE);
                // the other company's barcodes are its own
                var other = store.Companies().First(c => c.ID != 1);
                // The same barcode finds nothing when the lookup is made for another company.
                Assert.Empty(Answer<eStockCard>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = other, BarcodeCode = "8690000000028" }));
            });
        }

        [Fact]
        public void ADocumentsLookUpsGiveThePricesOfTheTypeAskedForAndTheMinimumPriceAndTheCardsDetailGivesThemAll()
        {
            WithService((e, store) =>
            {
                var company = store.Companies().First(c => c.ID == 1);
                var bought = Answer<eStockCard>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = company, BarcodeCode = "8690000000035", PriceType = 1 });
                // Price type 1 returns only the purchase price, 30.
                Assert.Equal(new[] { 30.0 }, bought[0].Price.Select(x => x.PRICE));
                var sp = new eStockCardSP { Company = company, ItemRef = 2, PriceType = 2, BarcodeCode = "8690000000035" };
                eStockCard Card(string method) => JsonConvert.DeserializeObject<eStockCard>(JsonConvert.SerializeObject(e.Call(method, JsonConvert.SerializeObject(sp)).ReturnData));
                double[] Prices(string method) => Card(method).Price.Select(x => x.PRICE).OrderBy(x => x).ToArray();
                // With price type 2, GetStockCard keeps only the 45 sales price, while the card
                // detail returns both prices.
                Assert.Equal(new[] { 45.0 }, Prices("Stock/GetStockCard"));
                Assert.Equal(new[] { 30.0, 45.0 }, Prices("Stock/GetItemCardDetail"));

                // with MinPriceControl the cost price is the purchase price of the highest priority plus MinPriceRate %, in each look-up
                Assert.Equal(0, Card("Stock/GetStockCard").COST_PRICE);
                using (var db = store.OpenCompany(company, "Stock"))
                    LocalSchema.Write(db, new List<eStockPrice> { new eStockPrice { CODE = "AF3B", STOCKREF = 2, PRICE = 32.5, UOMREF = 1, TYPE = 1, PRIORITY = 2 } });
                sp.MinPriceControl = true;
                sp.MinPriceRate = 10;
                // 32.5 plus 10 % is 35.75; the seeded 30 would give 33, so the added priority 2
                // price is the one used.
                Assert.Equal(35.75, Card("Stock/GetStockCard").COST_PRICE);
                Assert.Equal(35.75, Card("Stock/GetItemCardDetail").COST_PRICE);
                // The barcode lookup reuses the same sp, so it carries the min price settings as
                // well.
                Assert.Equal(35.75, Answer<eStockCard>(e, "Stock/GetItemsFromBarcodeOrSerials", sp)[0].COST_PRICE);
            });
        }

        [Fact]
        public void BalancesAreTheSumOfTheWarehouseRows()
        {
            WithService((e, store) =>
            {
                var company = store.Companies().First(c => c.ID == 1);
                var all = e.Call("Stock/GetFullBalance", JsonConvert.SerializeObject(new eStockBalanceSP { Company = company, StockRef = 1, WarehouseNumber = -1 }));
                // ReturnData is cast directly here, with no JSON round trip, and warehouse -1
                // gives 400 + 80 = 480.
                Assert.Equal(480, ((eStockBalance)all.ReturnData).BALANCE);
                var one = e.Call("Stock/GetBalance", JsonConvert.SerializeObject(new eStockBalanceSP { Company = company, StockRef = 1, WarehouseNumber = 1 }));
                // A single warehouse's balance comes back as text.
                Assert.Equal("80", one.ReturnData);
                var rows = Answer<eStockBalance>(e, "Stock/GetWarehouseBalance", new eStockCardSP { Company = company, ItemRef = 1 });
                // There is one row per warehouse, warehouse 0 then warehouse 1.
                Assert.Equal(new double[] { 400, 80 }, rows.Select(r => r.BALANCE));
            });
        }

        [Fact]
        public void SerialNumbersInStockAreListedForSalesAndOneHeldIsMarkedUsedForAPurchase()
        {
            WithService((e, store) =>
            {
                var company = store.Companies().First(c => c.ID == 1);
                // Writes three serials of item 2: SN-1 with INVENNO 0 and one left, SN-2 with
                // INVENNO 1, and SN-3 with INVENNO 0 and nothing left.
                using (var db = store.OpenCompany(company, "Stock"))
                    LocalSchema.Write(db, new List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>
                    {
                        new PriroVik.EntityMain.i2bProcess.eStockSerialNumber { ITEMREF = 2, CODE = "SN-1", INVENNO = 0, REM_AMOUNT = 1 },
                        new PriroVik.EntityMain.i2bProcess.eStockSerialNumber { ITEMREF = 2, CODE = "SN-2", INVENNO = 1, REM_AMOUNT = 1 },
                        new PriroVik.EntityMain.i2bProcess.eStockSerialNumber { ITEMREF = 2, CODE = "SN-3", INVENNO = 0, REM_AMOUNT = 0 },
                    });
                var forSales = Answer<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>(e, "Stock/GetStockSerialNumberForSales", new eStockCardSP { Company = company, ItemRef = 2, WarehouseNumber = 0, SLTYPE = 2 });
                // Only SN-1 is listed, because SN-2's INVENNO is not the asked warehouse 0 and
                // SN-3 has nothing left.
                Assert.Equal("SN-1", Assert.Single(forSales).CODE);
                var given = new[] { new PriroVik.EntityMain.i2bProcess.eStockSerialNumber { ITEMREF = 2, CODE = "sn-2" }, new PriroVik.EntityMain.i2bProcess.eStockSerialNumber { ITEMREF = 2, CODE = "SN-9" } };
                // The body wraps the context and the given serials; sn-2 matches the held SN-2
                // despite its case and its INVENNO, while SN-9 matches nothing.
                var checkedList = Answer<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>(e, "Stock/ControlSerialListForPurch", new { context = new eStockCardSP { Company = company, ItemRef = 2, SLTYPE = 2 }, SerialNumbers = given });
                Assert.Equal(new[] { true, false }, checkedList.Select(x => x.IS_SELECTED));
            });
        }

        [Fact]
        public void ANewItemWithACodeOrBarcodeInUseIsRefused()
        {
            WithService((e, store) =>
            {
                var company = store.Companies().First(c => c.ID == 1);
                // The code st001 is refused even though ST001 is stored in capitals, so codes are
                // compared without regard to case.
                Answer<object>(e, "Stock/SaveItem", new { company, Item = new eStockCardDefinition { CODE = "st001", NAME = "X", UNITSETREF = 1 } }, ok: false);
                // A new code with a barcode already held by ST001 is refused as well.
                Answer<object>(e, "Stock/SaveItem", new { company, Item = new eStockCardDefinition { CODE = "ST010", NAME = "X", BARCODE = "8690000000011", UNITSETREF = 1 } }, ok: false);
                // The refused second item was not stored.
                Assert.DoesNotContain(store.Stock(company).Cards, c => c.CODE == "ST010");
            });
        }

        #endregion
    }
}
