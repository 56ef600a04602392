// The PriroVik service replacement: the Stock/* calls (stock and service cards, barcodes, balances, new items), answered from the company's stock rows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MobileLanguages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using PriroVik.Model;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Stock cards

        /// <summary>Stock/StockCardListByCode (eStockCardSP): active stock cards whose code or name holds Code (all when empty).</summary>
        [Call("Stock/StockCardListByCode")]
        private eOperationResult<object> StockCardListByCode(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var d = _store.Stock(company);
            var text = Store.Fold(p.Code);
            var list = d.Cards.Where(c => c.ACTIVE == 0 && (text == "" || Store.Fold(c.CODE).Contains(text) || Store.Fold(c.NAME).Contains(text)))
                .OrderBy(c => c.CODE).Select(c => Filled(d, c, p.WarehouseNumber)).ToList();
            return Ok(list, "OK");
        }

        /// <summary>Stock/StockCardListByGroup (eStockCardSP): active stock cards of the group (StockGroup, in the StockGroupArea column: group code or a special code).</summary>
        [Call("Stock/StockCardListByGroup")]
        private eOperationResult<object> StockCardListByGroup(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var d = _store.Stock(company);
            var list = d.Cards.Where(c => c.ACTIVE == 0 && GroupValue(c, p.StockGroupArea) == (p.StockGroup ?? ""))
                .OrderBy(c => c.CODE).Select(c => Filled(d, c, p.WarehouseNumber)).ToList();
            return Ok(list, "OK");
        }

        private static string GroupValue(eStockCard c, string area)
        {
            switch ((area ?? "").Trim().ToUpperInvariant())
            {
                case "SPECODE": case "SPECODE1": return c.SPECODE;
                case "SPECODE2": return c.SPECODE2;
                case "SPECODE3": return c.SPECODE3;
                case "SPECODE4": return c.SPECODE4;
                case "SPECODE5": return c.SPECODE5;
                default: return c.STGRPCODE;
            }
        }

        /// <summary>
        /// Stock/GetItemsFromBarcodeOrSerials (eStockCardSP): the cards that carry the barcode (BarcodeCode), each as Stock/GetStockCard
        /// gives it with the barcode's unit first and its VARIANTREF, then the cards of the serial/lot number of that code, with that number as DefaultSerialNumber.
        /// </summary>
        [Call("Stock/GetItemsFromBarcodeOrSerials")]
        private eOperationResult<object> GetItemsFromBarcodeOrSerials(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var d = _store.Stock(company);
            var code = (p.BarcodeCode ?? "").Trim();
            var list = new List<eStockCard>();
            foreach (var b in d.Barcodes.Where(b => code != "" && b.BARCODE == code))
            {
                var card = d.Cards.FirstOrDefault(c => c.LOGICALREF == b.ITEMREF && c.ACTIVE == 0);
                if (card == null || list.Any(x => x.LOGICALREF == card.LOGICALREF))
                    continue;
                var f = StockCardOf(body, card.LOGICALREF);
                f.VARIANTREF = b.VARIANTREF;
                // the barcode's own unit leads the list (the line takes the first unit)
                var unit = f.Units.FirstOrDefault(u => u.UOMREF == b.UNITLINEREF) ?? f.Units.FirstOrDefault(u => u.LINENR == b.LINENR);
                if (unit != null)
                {
                    f.Units.Remove(unit);
                    f.Units.Insert(0, unit);
                }
                list.Add(f);
            }
            // a serial or lot number the service holds names its item (one number may be held for several items)
            foreach (var sn in _store.Serials(company).Where(x => code != "" && string.Equals(x.CODE, code, StringComparison.OrdinalIgnoreCase)))
            {
                var card = d.Cards.FirstOrDefault(c => c.LOGICALREF == sn.ITEMREF && c.ACTIVE == 0);
                if (card == null || list.Any(x => x.LOGICALREF == card.LOGICALREF))
                    continue;
                var f = StockCardOf(body, card.LOGICALREF);
                f.DefaultSerialNumber = sn;
                list.Add(f);
            }
            return Ok(list, "OK");
        }

        /// <summary>What Stock/GetStockCard answers for the item, asked with the rest of the request.</summary>
        private eStockCard StockCardOf(string body, int itemRef)
        {
            var j = JObject.Parse(body);
            j["ItemRef"] = itemRef;
            return (eStockCard)GetStockCard(j.ToString()).ReturnData;
        }

        /// <summary>
        /// Stock/GetStockCard and Stock/GetItemCardDetail (eStockCardSP): one card by reference (or code) with units, prices,
        /// warehouse balances, its variants, and the prices of the stored documents: the last ones to/from the document's
        /// customer (CustomerID, on the side it stands for the item; in the document's direction, inputOutput 1 buys, when on both),
        /// the last ten sales and purchases; the graphics of its sales and, with MinPriceControl, the minimum price (COST_PRICE).
        /// </summary>
        [Call("Stock/GetItemCardDetail")]
        private eOperationResult<object> GetItemCardDetail(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var d = _store.Stock(company);
            var card = d.Cards.FirstOrDefault(c => p.ItemRef > 0 ? c.LOGICALREF == p.ItemRef : c.CODE == p.Code);
            if (card == null)
                return Failed(StockMessages.ItemNotFound(LanguageOf(body)));
            var f = Filled(d, card, p.WarehouseNumber);
            f.WarehouseBalance = d.Balances.Where(b => b.STOCKREF == card.LOGICALREF && b.WAREHOUESE_NR >= 0).OrderBy(b => b.WAREHOUESE_NR).ToList();
            if (card.CANCONFIGURE == 1)
                f.Variants = VariantsOf(company, card.LOGICALREF);
            var sales = _store.LastPrices(company, card.LOGICALREF, true);
            var purchases = _store.LastPrices(company, card.LOGICALREF, false);
            // the call names no document type: a customer the item was only sold to gets its sales (on a return too), one it was only bought from the purchases
            var bought = purchases.Any(x => x.CUSTOMER_ID == p.CustomerID);
            f.CustomerLastPrice = (bought && (p.inputOutput == 1 || sales.All(x => x.CUSTOMER_ID != p.CustomerID)) ? purchases : sales).Where(x => p.CustomerID > 0 && x.CUSTOMER_ID == p.CustomerID).Take(10).ToList();
            f.Top10SalesPrice = sales.Take(10).ToList();
            f.Top10PurchasePrice = purchases.Take(10).ToList();
            Graphics(company, f);
            if (p.MinPriceControl)
                f.COST_PRICE = MinimumPrice(company, d, card.LOGICALREF, p.MinPriceRate);
            return Ok(f, "OK");
        }

        /// <summary>
        /// The card's graphics, from the item's stored sales invoices (no returns; main-unit amounts), as sDetailGraphics binds them:
        /// the five customers who bought most of it, the amount sold each month (MM-yyyy in UNITNAME) and the ten salesmen who sold most (name in CUSTOMER_NAME).
        /// </summary>
        private void Graphics(eCompanyInfo company, eStockCard card)
        {
            var lines = ItemLines(SalesInvoices(company, 0, "", "9999-99-99")).Where(x => x.Line.STOCKREF == card.LOGICALREF).ToList();
            WithSalesmen(company, lines.Select(x => x.Fiche.FicheHeader).Distinct().ToList());
            card.PrefferedTop5Customer = Columns(lines, x => x.Fiche.FicheHeader.CUSTOMER_ID, x => x.Fiche.FicheHeader.CUSTOMERNAME, 5);
            card.MonthlySalesAmount = lines.GroupBy(x => Date(x.Fiche.FicheHeader.DATE).ToString("MM-yyyy"))
                .Select(g => new eCustomerLastPrice { UNITNAME = g.Key, AMOUNT = g.Sum(x => Store.MainAmount(x.Line)) }).ToList();
            card.Top10Salesman = Columns(lines.Where(x => x.Fiche.FicheHeader.SALESMAN_ID > 0).ToList(), x => x.Fiche.FicheHeader.SALESMAN_ID,
                x => x.Fiche.FicheHeader.SALESMAN_NAME, 10);
        }

        /// <summary>The minimum sales price (MinPriceControl): the purchase price of the highest priority plus MinPriceRate % (rounded to the company's price decimals), as StockLocalDB.GetStockCard reckons it off-line.</summary>
        private double MinimumPrice(eCompanyInfo company, StockData d, int itemRef, double rate)
        {
            var cost = d.Prices.Where(x => x.STOCKREF == itemRef && x.TYPE == 1).OrderByDescending(x => x.PRIORITY).Select(x => x.PRICE).FirstOrDefault();
            return cost > 0 && rate > 0 ? cost + Math.Round(cost * rate / 100, _store.PriceDecimal(company)) : cost;
        }

        /// <summary>Stock/GetStockCard (eStockCardSP): the card as Stock/GetItemCardDetail gives it, with the price lists of the type asked for only (PriceType: 1 purchase, 2 sales), which the document's line takes.</summary>
        [Call("Stock/GetStockCard")]
        private eOperationResult<object> GetStockCard(string body)
        {
            var priceType = JsonConvert.DeserializeObject<eStockCardSP>(body).PriceType;
            var result = GetItemCardDetail(body);
            if (result.ReturnData is eStockCard card)
                card.Price = card.Price.Where(x => x.TYPE == priceType).ToList();
            return result;
        }

        /// <summary>Stock/ServiceCardList (eStockCardSP): service cards whose code or name holds Code.</summary>
        [Call("Stock/ServiceCardList")]
        private eOperationResult<object> ServiceCardList(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var d = _store.Stock(company);
            var text = Store.Fold(p.Code);
            var list = d.ServiceCards.Where(c => c.ACTIVE == 0 && (text == "" || Store.Fold(c.CODE).Contains(text) || Store.Fold(c.NAME).Contains(text)))
                .OrderBy(c => c.NAME).ToList();
            return Ok(list, "OK");
        }

        /// <summary>Stock/GetServiceCard (eStockCardSP): one service card with its units and prices.</summary>
        [Call("Stock/GetServiceCard")]
        private eOperationResult<object> GetServiceCard(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var d = _store.Stock(company);
            var card = d.ServiceCards.FirstOrDefault(c => c.LOGICALREF == p.ItemRef);
            if (card == null)
                return Failed(StockMessages.ItemNotFound(LanguageOf(body)));
            card.Units = d.Units.Where(u => u.ITEMREF == card.LOGICALREF).OrderBy(u => u.LINENR).ToList();
            card.Price = d.Prices.Where(x => x.STOCKREF == card.LOGICALREF).ToList();
            return Ok(card, "OK");
        }

        /// <summary>The card with its units, prices (of the price type, all when 0) and balance (warehouse number, or every warehouse when -1).</summary>
        private static eStockCard Filled(StockData d, eStockCard c, int warehouse, int priceType = 0)
        {
            var card = Store.Clone(c);
            card.Units = d.Units.Where(u => u.ITEMREF == c.LOGICALREF).OrderBy(u => u.LINENR).ToList();
            card.Price = d.Prices.Where(x => x.STOCKREF == c.LOGICALREF && (priceType == 0 || x.TYPE == priceType)).OrderBy(x => x.PRIORITY).ToList();
            var b = Balance(d, c.LOGICALREF, warehouse);
            card.BALANCE = b.BALANCE;
            card.RESERVED = b.RESERVED;
            card.AVAILABLE_BALANCE = b.BALANCE - b.RESERVED;
            return card;
        }

        /// <summary>The item's balance: the sum of its warehouse rows (one warehouse, or all when the number is -1).</summary>
        public static eStockBalance Balance(StockData d, int itemRef, int warehouse)
        {
            var rows = d.Balances.Where(b => b.STOCKREF == itemRef && b.WAREHOUESE_NR >= 0 && (warehouse < 0 || b.WAREHOUESE_NR == warehouse)).ToList();
            return new eStockBalance
            {
                STOCKREF = itemRef,
                WAREHOUESE_NR = warehouse,
                BALANCE = rows.Sum(r => r.BALANCE),
                RESERVED = rows.Sum(r => r.RESERVED),
                TRACKTYPE = rows.Select(r => r.TRACKTYPE).FirstOrDefault(),
                WAREHOUSE_NAME = rows.Count == 1 ? rows[0].WAREHOUSE_NAME : "",
            };
        }

        #endregion

        #region Balances

        /// <summary>Stock/GetBalance (eStockBalanceSP): the item's balance in the warehouse, as a number.</summary>
        [Call("Stock/GetBalance")]
        private eOperationResult<object> GetBalance(string body)
        {
            var company = CompanyOf(body, out eStockBalanceSP p);
            var b = Balance(_store.Stock(company), p.StockRef, p.WarehouseNumber);
            return Ok((b.BALANCE - b.RESERVED).ToString(CultureInfo.InvariantCulture), "OK");
        }

        /// <summary>Stock/GetFullBalance (eStockBalanceSP): the item's balance and reserved amount in the warehouse.</summary>
        [Call("Stock/GetFullBalance")]
        private eOperationResult<object> GetFullBalance(string body)
        {
            var company = CompanyOf(body, out eStockBalanceSP p);
            return Ok(Balance(_store.Stock(company), p.StockRef, p.WarehouseNumber), "OK");
        }

        /// <summary>Stock/GetWarehouseBalance (eStockCardSP): the item's balance in each warehouse.</summary>
        [Call("Stock/GetWarehouseBalance")]
        private eOperationResult<object> GetWarehouseBalance(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var d = _store.Stock(company);
            var list = d.Balances.Where(b => b.STOCKREF == p.ItemRef && b.WAREHOUESE_NR >= 0).GroupBy(b => b.WAREHOUESE_NR).OrderBy(g => g.Key)
                .Select(g => Balance(d, p.ItemRef, g.Key)).ToList();
            return Ok(list, "OK");
        }

        #endregion

        #region Variants and serial/lot numbers

        /// <summary>Stock/StockVariantList (eStockVariantSP): the item's active variants.</summary>
        [Call("Stock/StockVariantList")]
        private eOperationResult<object> StockVariantList(string body)
        {
            var company = CompanyOf(body, out eStockVariantSP p);
            return Ok(VariantsOf(company, p.StockRef), "OK");
        }

        private List<eStockVariant> VariantsOf(eCompanyInfo company, int itemRef)
        {
            var list = _store.Variants(company).Where(v => v.ITEMREF == itemRef && v.ACTIVE == 0).OrderBy(v => v.CODE).ToList();
            foreach (var v in list)
                v.AVAILABLE_BALANCE = v.BALANCE - v.RESERVED;
            return list;
        }

        /// <summary>Stock/GetVariantBalance (eStockVariantSP): the variant's balance (less what is reserved), as a number.</summary>
        [Call("Stock/GetVariantBalance")]
        private eOperationResult<object> GetVariantBalance(string body)
        {
            var company = CompanyOf(body, out eStockVariantSP p);
            var v = _store.Variants(company).FirstOrDefault(x => x.ITEMREF == p.StockRef && x.LOGICALREF == p.VariantRef);
            return Ok(v == null ? "0" : (v.BALANCE - v.RESERVED).ToString(CultureInfo.InvariantCulture), "OK");
        }

        /// <summary>Stock/GetStockSerialNumberForSales (eStockCardSP): the item's serial/lot numbers still in the warehouse (remaining amount above 0).</summary>
        [Call("Stock/GetStockSerialNumberForSales")]
        private eOperationResult<object> GetStockSerialNumberForSales(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            var list = _store.Serials(company).Where(x => x.ITEMREF == p.ItemRef && x.INVENNO == p.WarehouseNumber && x.REM_AMOUNT > 0)
                .OrderBy(x => x.CODE).ToList();
            return Ok(list, "OK");
        }

        /// <summary>Stock/GetStockSerialNumberForSalesReturns (eStockCardSP): the item's serial/lot numbers that went out to the customer (CustomerID) on its stored sales, less what it returned, which a return may bring back.</summary>
        [Call("Stock/GetStockSerialNumberForSalesReturns")]
        private eOperationResult<object> GetStockSerialNumberForSalesReturns(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            return Ok(_store.ReturnableSerials(company, p.ItemRef, p.CustomerID), "OK");
        }

        /// <summary>
        /// Stock/ControlSerialListForPurch ({context: eStockCardSP, SerialNumbers}): the serial numbers given for a
        /// purchase, each marked IS_SELECTED when the service already holds it (a used serial, which the app refuses).
        /// </summary>
        [Call("Stock/ControlSerialListForPurch")]
        private eOperationResult<object> ControlSerialListForPurch(string body)
        {
            var j = JObject.Parse(body ?? "{}");
            var p = j["context"]?.ToObject<eStockCardSP>();
            var company = FindCompany(p?.Company) ?? throw new CompanyNotFound();
            var given = j["SerialNumbers"]?.ToObject<List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>>() ?? new List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>();
            var held = new HashSet<string>(_store.Serials(company).Where(x => x.ITEMREF == p.ItemRef).Select(x => (x.CODE ?? "").ToUpperInvariant()));
            foreach (var s in given)
                s.IS_SELECTED = held.Contains((s.CODE ?? "").Trim().ToUpperInvariant());
            return Ok(given, "OK");
        }

        #endregion

        #region Barcodes and new items

        /// <summary>Stock/BarcodeList (eStockCardSP): the item's barcodes.</summary>
        [Call("Stock/BarcodeList")]
        private eOperationResult<object> BarcodeList(string body)
        {
            var company = CompanyOf(body, out eStockCardSP p);
            return Ok(_store.Stock(company).Barcodes.Where(b => b.ITEMREF == p.ItemRef).OrderBy(b => b.LINENR).ToList(), "OK");
        }

        /// <summary>Stock/SaveBarcode ({Company, Barcode}): stores a new barcode of an item; a barcode already in use is refused.</summary>
        [Call("Stock/SaveBarcode")]
        private eOperationResult<object> SaveBarcode(string body)
        {
            var company = CompanyOf(body, out JObject j);
            var lang = LanguageOf(body);
            var barcode = j["Barcode"]?.ToObject<eStockBarcode>();
            if (barcode == null || string.IsNullOrWhiteSpace(barcode.BARCODE))
                return Failed(Messages.BadRequest(lang));
            barcode.BARCODE = barcode.BARCODE.Trim();
            var d = _store.Stock(company);
            if (d.Cards.All(c => c.LOGICALREF != barcode.ITEMREF))
                return Failed(StockMessages.ItemNotFound(lang));
            if (d.Barcodes.Any(b => b.BARCODE == barcode.BARCODE))
                return Failed(StockMessages.BarcodeInUse(lang, barcode.BARCODE));
            // UNITLINEREF names the unit (its UOMREF); LINENR is the unit's line on the card
            var unit = d.Units.FirstOrDefault(u => u.ITEMREF == barcode.ITEMREF && u.UOMREF == barcode.UNITLINEREF);
            if (unit != null)
                barcode.LINENR = unit.LINENR;
            _store.AddBarcode(company, barcode);
            return Ok(barcode.BARCODE, StockMessages.BarcodeSaved(lang, barcode.BARCODE));
        }

        /// <summary>Stock/SaveItem ({company, Item: eStockCardDefinition, User}): a new item card with its unit set's first unit, barcode and prices; a code already in use is refused.</summary>
        [Call("Stock/SaveItem")]
        private eOperationResult<object> SaveItem(string body)
        {
            var company = CompanyOf(body, out JObject j);
            var lang = LanguageOf(body);
            var item = j["Item"]?.ToObject<eStockCardDefinition>();
            if (item == null || string.IsNullOrWhiteSpace(item.CODE) || string.IsNullOrWhiteSpace(item.NAME))
                return Failed(Messages.BadRequest(lang));
            var d = _store.Stock(company);
            var code = item.CODE.Trim();
            if (d.Cards.Any(c => string.Equals(c.CODE, code, StringComparison.OrdinalIgnoreCase)))
                return Failed(StockMessages.ItemCodeInUse(lang, code));
            var barcode = (item.BARCODE ?? "").Trim();
            if (barcode != "" && d.Barcodes.Any(b => b.BARCODE == barcode))
                return Failed(StockMessages.BarcodeInUse(lang, barcode));

            // the first unit of the unit set (as the other cards of the set carry it)
            var unit = d.Units.Where(u => u.USREF == item.UNITSETREF).OrderBy(u => u.LINENR).FirstOrDefault();
            unit = unit == null ? new eStockUnit { USREF = item.UNITSETREF, UOMREF = 0, NAME = "ADET", UINFO1 = 1, UINFO2 = 1, LINENR = 1 } : Store.Clone(unit);
            unit.LINENR = 1;
            unit.UINFO1 = 1;
            unit.UINFO2 = 1;
            unit.BARCODE = barcode;
            var card = new eStockCard
            {
                ACTIVE = 0, CARDTYPE = 1, CODE = code, NAME = item.NAME.Trim(), STGRPCODE = item.STGRPCODE ?? "",
                SPECODE = item.SPECODE ?? "", SPECODE2 = item.SPECODE2 ?? "", SPECODE3 = item.SPECODE3 ?? "", SPECODE4 = item.SPECODE4 ?? "", SPECODE5 = item.SPECODE5 ?? "",
                pVAT = item.VAT, sVAT = item.VAT, UNITSETREF = item.UNITSETREF,
            };
            var prices = new List<eStockPrice>();
            if (item.SALES_PRICE > 0)
                prices.Add(new eStockPrice { CODE = code + "-S", NAME = "Satış", PRICE = item.SALES_PRICE, UOMREF = unit.UOMREF, UNITNAME = unit.NAME, TYPE = 2, PRIORITY = 1, STOCKCODE = code, STOCKNAME = card.NAME });
            if (item.PURCH_PRICE > 0)
                prices.Add(new eStockPrice { CODE = code + "-A", NAME = "Alış", PRICE = item.PURCH_PRICE, UOMREF = unit.UOMREF, UNITNAME = unit.NAME, TYPE = 1, PRIORITY = 1, STOCKCODE = code, STOCKNAME = card.NAME });
            var b = barcode == "" ? null : new eStockBarcode { BARCODE = barcode, UNITLINEREF = 1, LINENR = 1 };
            var nr = _store.AddItem(company, card, unit, b, prices);
            return Ok(nr.ToString(CultureInfo.InvariantCulture), StockMessages.ItemSaved(lang, code));
        }

        #endregion
    }

    /// <summary>The stock calls' own messages, in the language the app asks in.</summary>
    public static class StockMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string ItemNotFound(Languages l) => Pick(l, "Ürün bulunamadı.", "Item not found");
        public static string BarcodeInUse(Languages l, string barcode) => Pick(l, "Bu barkod başka bir üründe kullanılıyor: ", "This barcode is already used by another item: ") + barcode;
        public static string BarcodeSaved(Languages l, string barcode) => Pick(l, "Barkod kaydedildi: ", "Barcode saved: ") + barcode;
        public static string ItemSaved(Languages l, string code) => Pick(l, "Ürün kartı kaydedildi: ", "Item card saved: ") + code;
        public static string ItemCodeInUse(Languages l, string code) => Pick(l, "Bu kod ile bir ürün kartı zaten var: ", "An item card with this code already exists: ") + code;
    }
}
