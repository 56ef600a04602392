/*
 * Drives the mobile app through a test session and checks what a document line's pickers offer,
 * then calls the service endpoints directly to check the rules behind them. The job tests log in,
 * open a document, reach an item's line page with OpenLine, save with SaveDocument and read the
 * result back with Stored. The rule tests run inside WithService, which gives each one its own
 * seeded store in a fresh temp folder. In those tests Invoice writes documents straight into that
 * store, and Answer calls an endpoint and converts its reply. The numbers each rule test expects
 * follow from the seed plus the documents that test stored before the assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using PriroVikService;
using Xunit;
using static PriroVik.Tests.Session;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eSerial = PriroVik.EntityMain.i2bProcess.eStockSerialNumber;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;
using eLineSerial = PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber;

namespace PriroVik.Tests
{
    /// <summary>
    /// What a document line picks: the quick item, the customer's last prices,
    /// the variant, warehouse balance and special-code pickers, serial and lot numbers; then the rules they rest on.
    /// </summary>
    public class LinePickerTests
    {

        /// <summary>The stored documents of company 1, whole, in the order they were stored.</summary>
        static List<FICHE> Stored(Session s)
        {
            // Fiches yields headers only, so each one is loaded whole again by its SOURCE and
            // LOGO_REC_REFNO; ordering by ID lets callers take Last() as the newest document.
            var store = StoreOf(s.Service.DataFolder, out var company);
            return store.Fiches(company).OrderBy(h => h.ID).Select(h => store.Fiche(company, h.SOURCE, h.LOGO_REC_REFNO)).ToList();
        }

        /// <summary>On the document's search tab: the item by code, then its line page (row, Seç); all that was printed.</summary>
        static string OpenLine(Session s, string code)
        {
            // The final "answer Seç" answers the prompt raised by picking the row, and "show"
            // returns the screen the caller asserts on.
            return s.Run("tap Ürün Ara", "pick SegStkCardControl Kod/Ad", "type txtSearchByCode " + code, "tap btnSearchByCode", "item lstStockCard 1", "answer Seç", "show");
        }

        /// <summary>On the document: its total tab, save and send; the print page that follows is closed.</summary>
        static void SaveDocument(Session s)
        {
            FicheTests.Save(s);
            // Saving leaves the app on a print page, so one back returns to where the next step
            // expects to be.
            s.Run("back");
        }

        #region Jobs

        [Fact]
        public void AQuickItemGoesOnTheOpenInvoiceAndItsPriceIsThenOfferedAsTheCustomersLastPrice()
        {
            using (var s = new Session())
            {
                s.LogIn();
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                // QuickAdd opens the quick-add popup for the item found by code, prefilled with
                // its balances and list price 10,00.
                var screen = s.Run("pick SegStkCardControl Kod/Ad", "type txtSearchByCode ST001", "tap btnSearchByCode", "tap QuickAdd", "show");
                Assert.Contains("popup AddQuickItem", screen);
                Assert.Contains("ST001 - Su 0,5 L", screen);
                Assert.Contains("Fiili : 400 - Sipariş : 0 - Sevk : 400", screen);
                Assert.Contains("txtPrice=[10,00]", screen);
                // Two taps of + bring the amount to 3. The price is overridden to 12,50 with a 10
                // % first discount, so the list row asserted below shows 3 × 12,50 = 37,50 and a
                // net price of 12,50 less 10 % = 11,25.
                screen = s.Run("tap +", "tap +", "type txtPrice 12,5", "type txtIsk1 10", "tap Ekle", "back", "tap Liste", "show");
                Assert.Contains("Ürün eklendi.", screen);
                Assert.Contains("ST001 | Su 0,5 L | MİKTAR : 3 ADET FİYAT : 12,50  TUTAR : 37,50 NET FİYAT : 11,25", screen);
                SaveDocument(s);
                var sale = Stored(s).Single();
                var line = sale.FicheLines.Single();
                Assert.Equal(("ST001", 3.0, 12.5, 10.0), (line.STOCK_CODE, line.AMOUNT, line.PRICE, line.DISC1_RATE));
                // The stored date is year-first; reversing its dash-separated parts gives the
                // day-first form the picker prints, e.g. "2026-05-01" becomes "01-05-2026".
                var day = string.Join("-", sale.FicheHeader.DATE.Split('-').Reverse());

                // the next invoice to the same customer: the line page offers the price it was sold at
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                screen = OpenLine(s, "ST001");
                Assert.Contains("popup CustomerLastPrice", screen);
                Assert.Contains("Son Satış Fiyatları", screen);
                Assert.Contains("lstCustomerPrice: 1 row", screen);
                Assert.Contains("Yıldız Market | " + day + " | Miktar : 3 | ADET | Brüt Fiyat : 12,50 | Net Fiyat : 11,25", screen);
                // Choosing the last-price row fills the line with the net price 11,25, not the
                // gross 12,50.
                screen = s.Run("item lstCustomerPrice 1", "tap Seç", "show");
                Assert.Contains("(ItemLine)", screen);
                Assert.Contains("txtLinePrice=[11,25]", screen);

                // off-line the line page reads them from the downloaded data (taken again after the sale)
                s.Run("back", "back", "back", "answer Tamam", "tap GÜNCELLEME", "tap SUNUCUDAN VERİLERİ AL", "tap Güncelle", "answer Evet", "back", "back");
                // With the service stopped, the next document has to rely on the data fetched by
                // the update just before.
                s.Service.Stop();
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                screen = OpenLine(s, "ST001");
                Assert.Contains("Offline çalışıyorsunuz.", screen);
                Assert.Contains("Yıldız Market | " + day + " | Miktar : 3 | ADET | Brüt Fiyat : 12,50 | Net Fiyat : 11,25", screen);
            }
        }

        [Fact]
        public void TheVariantWarehouseAndSpecialCodePickersFillTheLine()
        {
            using (var s = new Session())
            {
                s.LogIn();
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                OpenLine(s, "ST007");
                // Two variants are listed with their physical, ordered and shippable figures;
                // picking the second one sets the line's variant text and price.
                var screen = s.Run("tap frameVariantTapped", "show");
                Assert.Contains("popup popVariants", screen);
                Assert.Contains("1. TS-KIRMIZI-M | Tişört Kırmızı M | Renk: Kırmızı, Beden: M | Fiili : 12 - Sipariş : 2 - Sevk : 10", screen);
                Assert.Contains("2. TS-MAVI-L | Tişört Mavi L | Renk: Mavi, Beden: L | Fiili : 8 - Sipariş : 0 - Sevk : 8", screen);
                screen = s.Run("item lstCardList 2", "tap Seç", "show");
                Assert.Contains("[Renk: Mavi, Beden: L]", screen);
                Assert.Contains("txtLinePrice=[320,00]", screen);       // the variant's own price

                // The warehouse-balance popup lists each warehouse by number with its quantity;
                // Kapat closes it before the special-code picker is opened.
                screen = s.Run("tap imgWarehouseBalance", "show");
                Assert.Contains("1. 0 | Merkez Depo | Miktar : 15,00", screen);
                Assert.Contains("2. 1 | Araç Deposu | Miktar : 5,00", screen);

                screen = s.Run("tap Kapat", "tap imgSpecode1", "show");
                Assert.Contains("1. NUMUNE | Numune satışı", screen);
                screen = s.Run("item lstCardList 1", "tap Seç", "type txtAmount 2", "show");
                Assert.Contains("txtLineSpecode1=[NUMUNE]", screen);

                // imgSaveTempLine keeps the line on the document; the list then shows it with the
                // variant's 320,00 price.
                screen = s.Run("tap imgSaveTempLine", "back", "tap Liste", "show");
                Assert.Contains("ST007 | Tişört | MİKTAR : 2 ADET FİYAT : 320,00", screen);
                SaveDocument(s);
                var line = Stored(s).Single().FicheLines.Single();
                // VARIANTREF 2 is the second row picked in the variant list, and the special code
                // is the one chosen from the picker.
                Assert.Equal((2, "Renk: Mavi, Beden: L", "NUMUNE", 320.0), (line.VARIANTREF, line.VARIANTCODE, line.SPECODE1, line.PRICE));
            }
        }

        [Fact]
        public void AVariantsBalanceFollowsTheStoredSales()
        {
            using (var s = new Session())
            {
                // A stored document of 3 of ST007 for variant 2, written before logging in, makes
                // the picker below show 5 where the untouched seed shows 8.
                new Erp(s.Service.DataFolder).Document("120.002", 1, 8, 4, "ST007", 3, 320, variant: 2);
                s.LogIn();
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                OpenLine(s, "ST007");
                var screen = s.Run("tap frameVariantTapped", "show");
                Assert.Contains("2. TS-MAVI-L | Tişört Mavi L | Renk: Mavi, Beden: L | Fiili : 5 - Sipariş : 0 - Sevk : 5", screen);
            }
        }

        [Fact]
        public void SerialAndLotNumbersArePickedForASaleAndAUsedSerialIsRefusedForAPurchase()
        {
            using (var s = new Session())
            {
                s.LogIn();
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                OpenLine(s, "ST005");
                var screen = s.Run("tap frameSeriLotTapped", "show");
                Assert.Contains("popup StockSerialNumbersForSales", screen);
                // Three serials are offered for ST005; the one already sold is absent.
                Assert.Contains("lstSerialNumbers: 3 rows", screen);
                Assert.Contains("[KM-1001]", screen);
                Assert.DoesNotContain("KM-0999", screen);                     // sold: nothing of it remains
                screen = s.Run("type txtSearchBar 1002", "enter txtSearchBar", "show");
                // Searching "1002" narrows the list to KM-1002 and marks it selected, so Seç puts
                // that serial on the line.
                Assert.Contains("[KM-1002] / [05-01-2026] / [/] / [05-01-2026] / rbSelectSerialNumber: on", screen);
                screen = s.Run("tap Seç", "show");
                Assert.Contains("[KM-1002]", screen);
                s.Run("tap imgSaveTempLine", "back");

                // the lot item: 5 of LOT-B
                OpenLine(s, "ST006");
                screen = s.Run("tap frameSeriLotTapped", "show");
                Assert.Contains("popup StockLotNumbersForSales", screen);
                Assert.Contains("lstSerialNumbers: 2 rows", screen);
                // For a lot item, the amount is typed and the lot row toggled before Seç; the line
                // then carries LOT-B with amount 5.
                screen = s.Run("type txtSearchBar LOT-B", "type txtAmount 5", "toggle rbSelectSerialNumber", "tap Seç", "show");
                Assert.Contains("[LOT-B]", screen);
                Assert.Contains("txtAmount=[5]", screen);
                s.Run("tap imgSaveTempLine", "back");
                SaveDocument(s);
                var sale = Stored(s).Single();
                // Serials sorted by code: the serial line stores a delivered amount of 0, the lot
                // line the 5 taken.
                Assert.Equal(new[] { ("KM-1002", 0.0), ("LOT-B", 5.0) }, sale.SerialNumbers.OrderBy(x => x.CODE).Select(x => (x.CODE, x.DELV_AMOUNT)));

                // a purchase: a serial the service holds is refused, scanned or typed in; a new one is taken
                FicheTests.NewDocument(s, "FATURA", "framePurchInvoice", 2);
                // A barcode search by a serial the service already holds is refused before any
                // line is opened.
                screen = s.Run("type txtSearchByBarcode KM-1001", "tap btnSearchByBarcode");
                Assert.Contains("Seri numarası daha önce kullanılmış.[ KM-1001 ]", screen);
                OpenLine(s, "ST005");
                // The lowercase "km-1001" is still caught as used, so matching ignores case;
                // KM-2001 is new and stays on the list after the warning is dismissed.
                screen = s.Run("tap frameSeriLotTapped", "type txtAddSerial km-1001", "enter txtAddSerial", "type txtAddSerial KM-2001", "enter txtAddSerial", "tap Seç");
                Assert.Contains("Kullanılmış seri numaraları bulundu. [ KM-1001    ]", screen);
                screen = s.Run("answer Tamam", "show");
                Assert.Contains("1. 1 | KM-2001", screen);
                screen = s.Run("tap Seç", "show");
                Assert.Contains("[KM-2001]", screen);
            }
        }

        [Fact]
        public void ASalesReturnIsPricedAtTheCustomersLastSaleAndTakesBackALotItBought()
        {
            using (var s = new Session())
            {
                var erp = new Erp(s.Service.DataFolder);
                // Two earlier sales of item 6 to two customers, at different prices and lots, let
                // the return show whose sale it is priced from.
                Invoice(erp.Store, erp.Company, 8, 1, Erp.Today, 6, 5, 172.5, new eLineSerial { ITEMREF = 6, CODE = "LOT-B", DELV_AMOUNT = 5 });
                Invoice(erp.Store, erp.Company, 8, 2, Erp.Today, 6, 3, 180, new eLineSerial { ITEMREF = 6, CODE = "LOT-A", DELV_AMOUNT = 3 });
                s.LogIn("iade", "iade");
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                var screen = OpenLine(s, "ST006");
                // The return line takes 172,50 and offers only LOT-B with 5, which are the
                // customer-1 invoice's price and lot, not customer 2's 180 and LOT-A.
                Assert.Contains("txtLinePrice=[172,50]", screen);
                screen = s.Run("tap frameSeriLotTapped", "show");
                Assert.Contains("lstSerialNumbers: 1 row", screen);
                Assert.Contains("[LOT-B] / [Miktar : 5,00]", screen);
                Assert.Contains("[LOT-B]", s.Run("type txtAmount 2", "toggle rbSelectSerialNumber", "tap Seç", "show"));
                s.Run("tap imgSaveTempLine", "back");
                SaveDocument(s);
                // The two seeded invoices come first by ID, so the return just saved is the last
                // one stored.
                var back = Stored(s).Last();
                // TRCODE 3 is the sales-return code named in the Invoice summary.
                Assert.Equal((3, 172.5), (back.FicheHeader.TRCODE, back.FicheLines.Single().PRICE));
                Assert.Equal(("LOT-B", 2.0), (back.SerialNumbers.Single().CODE, back.SerialNumbers.Single().DELV_AMOUNT));
            }
        }

        #endregion

        #region Rules

        /// <summary>
        /// Gives the test an endpoint set, its store and company 1. The folder is always removed
        /// afterwards, and an IOException while deleting is swallowed so a file still in use does
        /// not fail a test that passed.
        /// </summary>
        static void WithService(Action<Endpoints, Store, eCompanyInfo> test)
        {
            // A new GUID per run keeps parallel or repeated tests from sharing a store.
            var folder = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var store = new Store(folder);
                store.EnsureCreated(Server.ReadSeed(null));
                test(new Endpoints(store), store, store.Companies().First(c => c.ID == 1));
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Calls an endpoint with the body as JSON and fails the test with the service's message on
        /// an unsuccessful reply.
        /// </summary>
        static T Answer<T>(Endpoints e, string method, object body)
        {
            var r = e.Call(method, JsonConvert.SerializeObject(body));
            Assert.True(r.IsSucceeded, r.Message);
            // ReturnData comes back untyped, so it is serialized and read again as T to convert
            // it.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(r.ReturnData));
        }

        /// <summary>A stored invoice (TRCODE 8 sale, 1 purchase, 3 sales return) of one item line, with its serial/lot numbers.</summary>
        static void Invoice(Store store, eCompanyInfo company, int trcode, int customer, string date, int item, double amount, double price, params eLineSerial[] serials)
        {
            // First throws if no card has that LOGICALREF, so item must be a seeded card.
            var card = store.Stock(company).Cards.First(c => c.LOGICALREF == item);
            // NET_PRICE equals PRICE, so these lines carry no discount. IO_CODE is 1 for a
            // purchase (1) or sales return (3), which bring goods in, and 4 for anything else.
            var line = new eTempItemLine { STOCKREF = item, STOCK_CODE = card.CODE, STOCK_NAME = card.NAME, TRACKTYPE = card.TRACKTYPE, AMOUNT = amount, PRICE = price, NET_PRICE = price, UINFO1 = 1, UINFO2 = 1, UNIT_NAME = "ADET", UOMREF = 1, LINE_NUMBER = 1, IO_CODE = trcode == 1 || trcode == 3 ? 1 : 4 };
            foreach (var x in serials)
                x.LINE_NUMBER = 1;
            store.AddFiche(company, new FICHE
            {
                Company = company,
                FicheHeader = new eTempFiche { GUID = Guid.NewGuid().ToString(), SOURCE = FicheSources.Invoice, TRCODE = trcode, DATE = date, CUSTOMER_ID = customer, CUSTOMERNAME = "C" + customer, NET_TOTAL = amount * price },
                FicheLines = new List<eTempItemLine> { line },
                SerialNumbers = serials.ToList(),
            }, out _);
        }

        [Fact]
        public void LastPricesAreTheCustomersOwnSalesNewestFirstAndPurchasesApart()
        {
            WithService((e, store, company) =>
            {
                // Customer 1 buys at 11 in March and at 12 in May, customer 2 at 13 in June;
                // supplier 3 sells 100 at 6 in April.
                Invoice(store, company, 8, 1, "2026-03-01", 1, 10, 11);
                Invoice(store, company, 8, 1, "2026-05-01", 1, 4, 12);
                Invoice(store, company, 8, 2, "2026-06-01", 1, 1, 13);
                Invoice(store, company, 1, 3, "2026-04-01", 1, 100, 6);
                var card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1, CustomerID = 1, inputOutput = 4 });
                // Customer 1's own sales newest first give 12, 11; customer 2's 13 is left out,
                // while the top-ten sales list takes all customers, giving 13, 12, 11.
                Assert.Equal(new[] { 12.0, 11.0 }, card.CustomerLastPrice.Select(x => x.NET_PRICE));
                // The date comes back day-first, the May invoice as "01-05-2026".
                Assert.Equal("01-05-2026", card.CustomerLastPrice[0].DATE_);
                Assert.Equal(new[] { 13.0, 12.0, 11.0 }, card.Top10SalesPrice.Select(x => x.NET_PRICE));
                Assert.Equal(6.0, Assert.Single(card.Top10PurchasePrice).NET_PRICE);
                // a purchase document asks for what was bought from that supplier; a card without documents has none
                card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1, CustomerID = 3, inputOutput = 1 });
                Assert.Equal(100.0, Assert.Single(card.CustomerLastPrice).AMOUNT);
                // Item 2 has no stored documents, so its list is empty rather than null.
                card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 2, CustomerID = 1, inputOutput = 4 });
                Assert.Empty(card.CustomerLastPrice);
                // a return (the call names no document type): the customer returns at its sales prices, the supplier takes back at its purchase prices
                card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1, CustomerID = 1, inputOutput = 1 });
                // Customer 1 with inputOutput 1 still gets its sales prices 12, 11, and supplier 3
                // with inputOutput 4 its purchase price 6, so the list follows who the partner is.
                Assert.Equal(new[] { 12.0, 11.0 }, card.CustomerLastPrice.Select(x => x.NET_PRICE));
                card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1, CustomerID = 3, inputOutput = 4 });
                Assert.Equal(6.0, Assert.Single(card.CustomerLastPrice).NET_PRICE);

                // off-line the app reads them from the downloaded General.db3
                var file = Path.Combine(store.DataFolder, "general-copy.db3");
                // The General module file is built for today and written to a copy, which is then
                // opened as the app's local database would be.
                File.WriteAllBytes(file, store.ModuleFile(company, "General", DateTime.Today, "demo"));
                using (var db = LocalSchema.Open(file))
                {
                    var rows = LocalSchema.Read<eCustomerLastPrice>(db).Where(x => x.ITEM_ID == 1 && x.CUSTOMER_ID == 1).ToList();
                    Assert.Equal(new[] { 12.0, 11.0 }, rows.Select(x => x.NET_PRICE));
                }
            });
        }

        [Fact]
        public void AVariantIsReservedByItsSalesOrderAndFreedByItsDelivery()
        {
            WithService((e, store, company) =>
            {
                var erp = new Erp(store.DataFolder);
                // A local function so each call re-reads the variant list and sees the documents
                // stored up to that point.
                eStockVariant Blue() => Answer<List<eStockVariant>>(e, "Stock/StockVariantList", new eStockVariantSP { Company = company, StockRef = 7 }).Single(v => v.LOGICALREF == 2);
                var order = erp.Document("120.001", 3, 1, 4, "ST007", 4, 320, variant: 2);
                // An order of 4 for the blue variant leaves its balance at 8 and reserves 4.
                Assert.Equal((8.0, 4.0), (Blue().BALANCE, Blue().RESERVED));
                erp.Document("120.001", 2, 8, 4, "ST007", 3, 320, shippedRef: order, variant: 2);
                // Delivering 3 against that order (shippedRef) takes the balance to 8 − 3 = 5 and
                // the reservation to 4 − 3 = 1.
                Assert.Equal((5.0, 1.0), (Blue().BALANCE, Blue().RESERVED));
                erp.Document("120.001", 1, 1, 1, "ST007", 10, 200, variant: 1);           // a purchase of the red one
                // A purchase of the other variant leaves the blue one's figures unchanged.
                Assert.Equal((5.0, 1.0), (Blue().BALANCE, Blue().RESERVED));
            });
        }

        [Fact]
        public void SerialAndLotNumbersMoveWithTheStoredDocuments()
        {
            WithService((e, store, company) =>
            {
                eSerial[] ForSales(int item) => Answer<eSerial[]>(e, "Stock/GetStockSerialNumberForSales", new eStockCardSP { Company = company, ItemRef = item, WarehouseNumber = 0 });
                Assert.Equal(new[] { "KM-1001", "KM-1002", "KM-1003" }, ForSales(5).Select(x => x.CODE));

                Invoice(store, company, 8, 1, "2026-05-01", 5, 1, 2500, new eLineSerial { ITEMREF = 5, CODE = "KM-1002" });
                Invoice(store, company, 8, 1, "2026-05-01", 6, 5, 180, new eLineSerial { ITEMREF = 6, CODE = "LOT-B", DELV_AMOUNT = 5 });
                Invoice(store, company, 1, 3, "2026-05-02", 5, 1, 1800, new eLineSerial { ITEMREF = 5, CODE = "KM-2001" });

                // the sold serial leaves the warehouse and may come back by a return; the bought one is in
                Assert.Equal(new[] { "KM-1001", "KM-1003", "KM-2001" }, ForSales(5).Select(x => x.CODE));
                // After 5 of LOT-B are sold, the lot rows read 30 and 15; the changes below show
                // the first is LOT-A and the second LOT-B.
                Assert.Equal(new[] { 30.0, 15.0 }, ForSales(6).Select(x => x.REM_AMOUNT));

                // a return is offered what went out to that customer on its sales, less what it brought back; no other customer's
                eSerial[] ForReturns(int item, int customer) => Answer<eSerial[]>(e, "Stock/GetStockSerialNumberForSalesReturns", new eStockCardSP { Company = company, ItemRef = item, CustomerID = customer });
                Invoice(store, company, 8, 2, "2026-05-03", 6, 4, 180, new eLineSerial { ITEMREF = 6, CODE = "LOT-A", DELV_AMOUNT = 4 });
                Invoice(store, company, 3, 1, "2026-05-04", 6, 2, 180, new eLineSerial { ITEMREF = 6, CODE = "LOT-B", DELV_AMOUNT = 2 });
                // Customer 1 bought KM-1002 and returned nothing of item 5, so that serial is its
                // only return choice.
                Assert.Equal("KM-1002", Assert.Single(ForReturns(5, 1)).CODE);
                // Customer 1 bought 5 of LOT-B and returned 2, leaving 5 − 2 = 3 to return.
                Assert.Equal(("LOT-B", 3.0), ForReturns(6, 1).Select(x => (x.CODE, x.REM_AMOUNT)).Single());
                Assert.Equal(("LOT-A", 4.0), ForReturns(6, 2).Select(x => (x.CODE, x.REM_AMOUNT)).Single());
                // Customer 2 bought no serials of item 5, so nothing is offered.
                Assert.Empty(ForReturns(5, 2));
                // Selling 4 of LOT-A gives 30 − 4 = 26; the return of 2 of LOT-B gives 15 + 2 =
                // 17.
                Assert.Equal(new[] { 26.0, 17.0 }, ForSales(6).Select(x => x.REM_AMOUNT));

                // a serial number names its item; a purchase naming one the service holds (any case) is marked used
                Assert.Equal("ST005", Assert.Single(Answer<eStockCard[]>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = company, BarcodeCode = "KM-2001" })).CODE);
                var given = new[] { new eSerial { ITEMREF = 5, CODE = "km-2001" }, new eSerial { ITEMREF = 5, CODE = "KM-3001" } };
                // The body pairs a context with the list, and each row comes back with IS_SELECTED
                // set: true for "km-2001", which matches the held KM-2001 ignoring case, false for
                // the unknown KM-3001.
                var checkedList = Answer<eSerial[]>(e, "Stock/ControlSerialListForPurch", new { context = new eStockCardSP { Company = company, ItemRef = 5, SLTYPE = 2 }, SerialNumbers = given });
                Assert.Equal(new[] { true, false }, checkedList.Select(x => x.IS_SELECTED));
            });
        }

        [Fact]
        public void AVariantCardCarriesItsVariantsAndAVariantsBalanceIsWhatIsNotReserved()
        {
            WithService((e, store, company) =>
            {
                var card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 7 });
                Assert.Equal(new[] { "TS-KIRMIZI-M", "TS-MAVI-L" }, card.Variants.Select(v => v.CODE));
                // The red variant's 10 matches the picker's 12 physical less 2 ordered.
                Assert.Equal(10, card.Variants[0].AVAILABLE_BALANCE);
                Assert.Equal("10", Answer<string>(e, "Stock/GetVariantBalance", new eStockVariantSP { Company = company, StockRef = 7, VariantRef = 1 }));
                // An unknown variant reference gives "0" rather than a failed call.
                Assert.Equal("0", Answer<string>(e, "Stock/GetVariantBalance", new eStockVariantSP { Company = company, StockRef = 7, VariantRef = 9 }));
                // A card without variants returns Variants as null, not an empty list.
                Assert.Null(Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1 }).Variants);
            });
        }

        #endregion
    }
}
