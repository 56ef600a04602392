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
    /// The rules a document line's pickers rest on (issue 6 job 6, issue 7 jobs 7, 9, 10): the customer's last prices,
    /// variants and their balances, serial and lot numbers.
    /// </summary>
    public class LinePickerTests
    {

        #region Rules

        static void WithService(Action<Endpoints, Store, eCompanyInfo> test)
        {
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

        static T Answer<T>(Endpoints e, string method, object body)
        {
            var r = e.Call(method, JsonConvert.SerializeObject(body));
            Assert.True(r.IsSucceeded, r.Message);
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(r.ReturnData));
        }

        /// <summary>A stored invoice (TRCODE 8 sale, 1 purchase) of one item line, with its serial/lot numbers.</summary>
        static void Invoice(Store store, eCompanyInfo company, int trcode, int customer, string date, int item, double amount, double price, params eLineSerial[] serials)
        {
            var card = store.Stock(company).Cards.First(c => c.LOGICALREF == item);
            var line = new eTempItemLine { STOCKREF = item, STOCK_CODE = card.CODE, STOCK_NAME = card.NAME, TRACKTYPE = card.TRACKTYPE, AMOUNT = amount, PRICE = price, NET_PRICE = price, UINFO1 = 1, UINFO2 = 1, UNIT_NAME = "ADET", UOMREF = 1, LINE_NUMBER = 1, IO_CODE = trcode == 1 ? 1 : 4 };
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
                Invoice(store, company, 8, 1, "2026-03-01", 1, 10, 11);
                Invoice(store, company, 8, 1, "2026-05-01", 1, 4, 12);
                Invoice(store, company, 8, 2, "2026-06-01", 1, 1, 13);
                Invoice(store, company, 1, 3, "2026-04-01", 1, 100, 6);
                var card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1, CustomerID = 1, inputOutput = 4 });
                Assert.Equal(new[] { 12.0, 11.0 }, card.CustomerLastPrice.Select(x => x.NET_PRICE));
                Assert.Equal("01-05-2026", card.CustomerLastPrice[0].DATE_);
                Assert.Equal(new[] { 13.0, 12.0, 11.0 }, card.Top10SalesPrice.Select(x => x.NET_PRICE));
                Assert.Equal(6.0, Assert.Single(card.Top10PurchasePrice).NET_PRICE);
                // a purchase document asks for what was bought from that supplier; a card without documents has none
                card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1, CustomerID = 3, inputOutput = 1 });
                Assert.Equal(100.0, Assert.Single(card.CustomerLastPrice).AMOUNT);
                card = Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 2, CustomerID = 1, inputOutput = 4 });
                Assert.Empty(card.CustomerLastPrice);

                // off-line the app reads them from the downloaded General.db3
                var file = Path.Combine(store.DataFolder, "general-copy.db3");
                File.WriteAllBytes(file, store.ModuleFile(company, "General", DateTime.Today, "demo"));
                using (var db = LocalSchema.Open(file))
                {
                    var rows = LocalSchema.Read<eCustomerLastPrice>(db).Where(x => x.ITEM_ID == 1 && x.CUSTOMER_ID == 1).ToList();
                    Assert.Equal(new[] { 12.0, 11.0 }, rows.Select(x => x.NET_PRICE));
                }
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
                var returns = Answer<eSerial[]>(e, "Stock/GetStockSerialNumberForSalesReturns", new eStockCardSP { Company = company, ItemRef = 5 });
                Assert.Equal(new[] { "KM-0999", "KM-1002" }, returns.Select(x => x.CODE));
                Assert.Equal(new[] { 30.0, 15.0 }, ForSales(6).Select(x => x.REM_AMOUNT));

                // a serial number names its item; a purchase naming one the service holds (any case) is marked used
                Assert.Equal("ST005", Assert.Single(Answer<eStockCard[]>(e, "Stock/GetItemsFromBarcodeOrSerials", new eStockCardSP { Company = company, BarcodeCode = "KM-2001" })).CODE);
                var given = new[] { new eSerial { ITEMREF = 5, CODE = "km-2001" }, new eSerial { ITEMREF = 5, CODE = "KM-3001" } };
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
                Assert.Equal(10, card.Variants[0].AVAILABLE_BALANCE);
                Assert.Equal("10", Answer<string>(e, "Stock/GetVariantBalance", new eStockVariantSP { Company = company, StockRef = 7, VariantRef = 1 }));
                Assert.Equal("0", Answer<string>(e, "Stock/GetVariantBalance", new eStockVariantSP { Company = company, StockRef = 7, VariantRef = 9 }));
                Assert.Null(Answer<eStockCard>(e, "Stock/GetStockCard", new eStockCardSP { Company = company, ItemRef = 1 }).Variants);
            });
        }

        #endregion
    }
}
