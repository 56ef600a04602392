using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVikService;
using Xunit;
using eCollection = PriroVik.Model.lorlarixProcess.Collection.eCollection;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;
using eLineSerial = PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber;

namespace PriroVik.Tests
{
    /// <summary>What the ERP holds before the app asks: documents and collections stored through the service's own calls on its data folder.</summary>
    public sealed class Erp
    {
        /// <summary>
        /// Default document date, in the same yyyy-MM-dd form the service stores.
        /// </summary>
        public static string Today => DateTime.Today.ToString("yyyy-MM-dd");
        /// <summary>
        /// Every customer code passed to Document or Collection must be a key here; any other code
        /// throws KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<string, string> Names = new Dictionary<string, string>
        {
            ["120.001"] = "Yıldız Market", ["120.002"] = "Deniz Büfe", ["120.003"] = "Güneş Toptan Ltd.", ["120.101"] = "Kaya İnşaat",
        };

        public readonly Endpoints Endpoints;
        public readonly eCompanyInfo Company;
        public readonly Store Store;

        /// <summary>
        /// The store is created from the seed before Endpoints and Companies use it. First throws
        /// if no company has companyId.
        /// </summary>
        public Erp(string folder, int companyId = 1)
        {
            Store = new Store(folder);
            Store.EnsureCreated(Server.ReadSeed(null));
            Endpoints = new Endpoints(Store);
            Company = Store.Companies().First(c => c.ID == companyId);
        }

        /// <summary>
        /// The body goes through JSON just as an HTTP request would, so it is bound the same way.
        /// </summary>
        public PriroVik.Model.eOperationResult<object> Call(string method, object body)
        {
            return Endpoints.Call(method, JsonConvert.SerializeObject(body));
        }

        /// <summary>
        /// A document of one line of the item (amount in its main unit at the price, vat %) as Fiche/SaveFiche stores it;
        /// ioCode 4 = out (sale), 1 = in (purchase); shippedRef = the order line it delivers, fromWaybill = the waybill (record number)
        /// an invoice is made from, variant = the item's variant, currency = made in that currency at rate (the line priced currencyPrice in it), serial = the line's serial number. Answers its first line's LOGICALREF.
        /// </summary>
        public int Document(string customer, int source, int trcode, int ioCode, string item, double amount, double price, int salesman = 1, int shippedRef = 0, string date = null, int fromWaybill = 0, double vat = 10, int warehouse = 0, int variant = 0, string currency = "TL", double rate = 0, double currencyPrice = 0, string serial = null)
        {
            // Throws if the item code is not in the company's stock cards.
            var card = Store.Stock(Company).Cards.First(c => c.CODE == item);
            // Example: 12 at 10 with vat 10 gives total 120, VAT_TOTAL 12 and NET_TOTAL 132.
            var total = amount * price;
            var h = new eTempFiche
            {
                GUID = Guid.NewGuid().ToString(), SOURCE = source, TRCODE = trcode, DATE = date ?? Today, CUSTOMERCODE = customer, CUSTOMERNAME = Names[customer],
                NET_TOTAL = total + total * vat / 100, VAT_TOTAL = total * vat / 100, WAREHOUSE_NUMBER = warehouse, SALESMAN_ID = salesman, TRCURRCODE = currency, TRRATE = rate,
            };
            // UINFO1 = UINFO2 = 1 keeps the amount in the main unit, ADET.
            var l = new eTempItemLine
            {
                STOCK_CODE = item, STOCK_NAME = card.NAME, STOCKREF = card.LOGICALREF, UOMREF = 1, UNIT_NAME = "ADET", UINFO1 = 1, UINFO2 = 1, AMOUNT = amount,
                PRICE = price, TOTAL = total, VAT = vat, IO_CODE = ioCode, SOURCEINDEX = warehouse, SOURCE_NAME = "Merkez Depo", SHIPPED_LOGICALREF = shippedRef, SOURCE_FICHEREF = fromWaybill, VARIANTREF = variant,
                PRCURRCODE = currency, PRRATE = rate, PRPRICE = currencyPrice,
            };
            // SerialNumbers stays null when there is no serial. LINE_NUMBER 1 ties the serial to
            // the document's only line.
            var r = Call("Fiche/SaveFiche", new { _Fiche = new FICHE { Company = Company, FicheHeader = h, FicheLines = new List<eTempItemLine> { l },
                SerialNumbers = serial == null ? null : new List<eLineSerial> { new eLineSerial { ITEMREF = card.LOGICALREF, CODE = serial, LINE_NUMBER = 1 } } } });
            // A refused save fails the test with the service's own message.
            Assert.True(r.IsSucceeded, r.Message);
            var saved = JObject.FromObject(r.ReturnData);
            // The document is read back by its record number, because the line's LOGICALREF is
            // assigned by the store, not by the request.
            return Store.Fiche(Company, source, (int)saved["LOGO_REC_REFNO"]).FicheLines[0].LOGICALREF;
        }

        /// <summary>A collection (38 cash, 39 credit card, 40 cash payment, 5 check/bond by docType) as Fiche/SaveCollection stores it.</summary>
        public void Collection(string customer, int source, string card, double total, string date = null, int docType = 0, int branch = 0, string explain = "", int salesman = 1)
        {
            // Check/bond documents get a number built from the total, e.g. 500 gives "CB-500".
            // Salesman 1 is coded S01 and any other salesman S02.
            var c = new eCollection
            {
                GUID = Guid.NewGuid().ToString(), CUSTOMER_CODE = customer, CUSTOMER_NAME = Names[customer], SOURCE = source, CARD_CODE = card, TOTAL = total, DATE = date ?? Today,
                DOC_TYPE = docType, CHECK_BOND_NUMBER = docType > 0 ? "CB-" + total : "", EXPIRY_DATE = "2030-01-31", BRANCH_NR = branch, EXPLAIN1 = explain,
                SALESMAN_ID = salesman, SALESMAN_CODE = salesman == 1 ? "S01" : "S02",
            };
            var r = Call("Fiche/SaveCollection", new { Collection = c, Company });
            Assert.True(r.IsSucceeded, r.Message);
        }

        public JToken Report(string method, object extra = null)
        {
            // Reports cover today only, unless extra carries its own Date1/Date2.
            var body = JObject.FromObject(new { Company, Date1 = DateTime.Today, Date2 = DateTime.Today });
            // Merge replaces same-named values, so extra can override Company or the dates.
            if (extra != null)
                body.Merge(JObject.FromObject(extra));
            var r = Endpoints.Call(method, body.ToString());
            Assert.True(r.IsSucceeded, r.Message);
            return JToken.FromObject(r.ReturnData);
        }
    }
}
