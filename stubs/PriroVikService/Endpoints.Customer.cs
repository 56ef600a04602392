// The PriroVik service replacement: the Customer/* calls (customer list, addresses, card detail, prepayment, GPS point, tax number, new card).
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.Model;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Customer

        /// <summary>
        /// Customer/CustomerList (eCustomerCardSP): the company's cards whose code or name hold the text
        /// (CustomerCode; any case, Turkish letters or not), within the user's special codes (Specode1..5) and cipher
        /// codes; with route tracking (RootEnable) the user's route of RootDate in its order (RootOrderEnable: the
        /// visited stops and the next one), or a plain search when OffRootProcessEnable and a text is given.
        /// </summary>
        [Call("Customer/CustomerList")]
        private eOperationResult<object> CustomerList(string body)
        {
            var company = CompanyOf(body, out eCustomerCardSP p);
            var data = _store.Customers(company);

            var cards = data.Cards.Where(c => c.SPECODE5 != "-1"
                && Same(p.Specode1, c.SPECODE) && Same(p.Specode2, c.SPECODE2) && Same(p.Specode3, c.SPECODE3)
                && Same(p.Specode4, c.SPECODE4) && Same(p.Specode5, c.SPECODE5)
                && (string.IsNullOrWhiteSpace(p.CyphCodes) || p.CyphCodes.Split(',').Select(x => x.Trim()).Contains(c.CYPHCODE))).ToList();

            if (p.RootEnable && !(p.OffRootProcessEnable && !string.IsNullOrWhiteSpace(p.CustomerCode)))
            {
                var route = _store.Route(company, p.RootUserCode, p.RootDate);
                if (p.RootOrderEnable)
                {
                    var done = route.Count(r => r.isCompleted);
                    route = route.Where(r => r.isCompleted).Concat(route.Where(r => r.OrderNumber == done + 1)).ToList();
                }
                var list = new List<eCustomerCardDefination>();
                foreach (var r in route)
                {
                    var c = cards.FirstOrDefault(x => x.CODE.Trim() == (r.CustomerCode ?? "").Trim());
                    if (c == null || list.Any(x => x.CODE == c.CODE && x.ADDRESS_ID == r.AddressID))
                        continue;
                    var row = Store.Clone(c);
                    row.ROOT_ORDERNUMBER = r.OrderNumber;
                    row.ADDRESS_ID = r.AddressID;
                    list.Add(row);
                }
                return Ok(list);
            }

            var text = Fold(p.CustomerCode);
            var found = cards.Where(c => text.Length == 0 || Fold(c.CODE).Contains(text) || Fold(c.DEFINITION_).Contains(text))
                .OrderBy(c => c.DEFINITION_, StringComparer.Create(new System.Globalization.CultureInfo("tr-TR"), true))
                .Take(text.Length == 0 ? 50 : 100).ToList();
            return Ok(found);
        }

        /// <summary>Customer/AddressList (eCustomerCardSP): the customer's addresses; with cipher codes the card's own address (LOGICALREF 0) and those of the codes.</summary>
        [Call("Customer/AddressList")]
        private eOperationResult<object> CustomerAddressList(string body)
        {
            var company = CompanyOf(body, out eCustomerCardSP p);
            var codes = string.IsNullOrWhiteSpace(p.CyphCodes) ? null : p.CyphCodes.Split(',').Select(x => x.Trim()).ToList();
            var list = _store.Customers(company).Addresses
                .Where(a => a.CLIENTREF == p.CustomerID && (codes == null || a.LOGICALREF == 0 || codes.Contains(a.CYPHCODE)))
                .OrderBy(a => a.LOGICALREF).ToList();
            return Ok(list);
        }

        /// <summary>
        /// Customer/CustomerCardDetail (eCustomerCardSP): the card with its addresses and its balance as the service holds it, and
        /// for its graphics, from the customer's stored sales invoices: the five items sold most (item name in CUSTOMER_NAME,
        /// main-unit amount) and the sales total of each month (MM-yyyy in UNITNAME), as DetailGraphics binds them.
        /// </summary>
        [Call("Customer/CustomerCardDetail")]
        private eOperationResult<object> CustomerCardDetail(string body)
        {
            var company = CompanyOf(body, out eCustomerCardSP p);
            var lang = p?.Company?.Language ?? Languages.TURKISH;
            var data = _store.Customers(company);
            var card = data.Cards.FirstOrDefault(c => c.LOGICALREF == p.CustomerID)
                       ?? (string.IsNullOrWhiteSpace(p.CustomerCode) ? null : data.Cards.FirstOrDefault(c => c.CODE == p.CustomerCode));
            if (card == null)
                return Failed(CustomerMessages.CustomerNotFound(lang));
            var sales = SalesInvoices(company, card.LOGICALREF, "", "9999-99-99");
            var detail = new eCustomerCard
            {
                CardDefination = card,
                Address = data.Addresses.Where(a => a.CLIENTREF == card.LOGICALREF).OrderBy(a => a.LOGICALREF).ToList(),
                Top5Products = Columns(ItemLines(sales), x => x.Line.STOCKREF, x => x.Line.STOCK_NAME, 5),
                SalesPerMonth = sales.GroupBy(f => Date(f.FicheHeader.DATE).ToString("MM-yyyy"))
                    .Select(g => new PriroVik.EntityMain.Stock.eCustomerLastPrice { CUSTOMER_ID = card.LOGICALREF, UNITNAME = g.Key, AMOUNT = Math.Round(g.Sum(f => f.FicheHeader.NET_TOTAL), 2) }).ToList(),
            };
            return Ok(detail);
        }

        /// <summary>The customer's stored sales invoices (no returns) dated from..to; every customer's when customerId is 0.</summary>
        private List<FICHE> SalesInvoices(eCompanyInfo company, int customerId, string from, string to)
        {
            return Documents(company, from, to).Where(f => f.FicheHeader.SOURCE == FicheSources.Invoice && (customerId == 0 || f.FicheHeader.CUSTOMER_ID == customerId)
                                                           && Store.IsOutput(f) && !IsReturn(f.FicheHeader.TRCODE)).ToList();
        }

        /// <summary>The documents' item lines (no discount lines), each with its document.</summary>
        private static List<(FICHE Fiche, eTempItemLine Line)> ItemLines(IEnumerable<FICHE> fiches)
        {
            return fiches.SelectMany(f => (f.FicheLines ?? new List<eTempItemLine>()).Where(l => l.LINETYPE != 2 && l.STOCKREF > 0).Select(l => (f, l))).ToList();
        }

        /// <summary>A graphic's columns: the lines grouped by key, each group's name in CUSTOMER_NAME and main-unit amount in AMOUNT, the largest first, count at most.</summary>
        private static List<PriroVik.EntityMain.Stock.eCustomerLastPrice> Columns<T>(List<(FICHE Fiche, eTempItemLine Line)> lines, Func<(FICHE Fiche, eTempItemLine Line), T> key,
                                                                                     Func<(FICHE Fiche, eTempItemLine Line), string> name, int count)
        {
            return lines.GroupBy(key).Select(g => new PriroVik.EntityMain.Stock.eCustomerLastPrice { CUSTOMER_NAME = name(g.First()), AMOUNT = g.Sum(x => Store.MainAmount(x.Line)) })
                .OrderByDescending(x => x.AMOUNT).Take(count).ToList();
        }

        /// <summary>
        /// Customer/CustomerPrePayment ({Company, CustomerID}): the customer's prepayment agreement, defined, active from its start to
        /// its end date, with what remains of its total after the customer's sales invoices in that time; none defined for the others.
        /// </summary>
        [Call("Customer/CustomerPrePayment")]
        private eOperationResult<object> CustomerPrePayment(string body)
        {
            var company = CompanyOf(body, out JObject o);
            var lang = LanguageOf(body);
            var id = o["CustomerID"]?.Value<int>() ?? 0;
            var data = _store.Customers(company);
            if (!data.Cards.Any(c => c.LOGICALREF == id))
                return Failed(CustomerMessages.CustomerNotFound(lang));
            var prepayment = data.Prepayments.FirstOrDefault(x => x.CustomerID == id);
            if (prepayment == null)
                return Ok(new eCustomerPrepayment { CustomerID = id, IsActive = false, IsDefinedPrepayment = false });
            prepayment.IsDefinedPrepayment = true;
            prepayment.IsActive = DateTime.Today >= prepayment.StartDate.Date && DateTime.Today <= prepayment.EndDate.Date;
            prepayment.RemainedTotal = Math.Round(prepayment.Total - SalesInvoices(company, id, Day(prepayment.StartDate), Day(prepayment.EndDate)).Sum(f => f.FicheHeader.NET_TOTAL), 2);
            return Ok(prepayment);
        }

        /// <summary>Customer/UpdateCustomerGPSCoordinates (eCustomerCardSP: CustomerID, AddressID, Specode1 latitude, Specode2 longitude, written as the app writes numbers): stores the address's point.</summary>
        [Call("Customer/UpdateCustomerGPSCoordinates")]
        private eOperationResult<object> UpdateCustomerGPSCoordinates(string body)
        {
            var company = CompanyOf(body, out eCustomerCardSP p);
            var lang = p?.Company?.Language ?? Languages.TURKISH;
            if (!double.TryParse((p.Specode1 ?? "").Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var lat) || lat < -90 || lat > 90
                || !double.TryParse((p.Specode2 ?? "").Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var lon) || lon < -180 || lon > 180)
                return Failed(Messages.BadRequest(lang));
            var address = _store.SetAddressPoint(company, p.CustomerID, p.AddressID, p.Specode1, p.Specode2);
            if (address == null)
                return Failed(CustomerMessages.AddressNotFound(lang));
            return Ok(address, "OK");
        }

        /// <summary>Customer/isExistTaxNumber ({_TaxNumber, Company}): "CODE _ NAME" of the card that has the tax or identity number, or "".</summary>
        [Call("Customer/isExistTaxNumber")]
        private eOperationResult<object> IsExistTaxNumber(string body)
        {
            var company = CompanyOf(body, out JObject o);
            var nr = (o["_TaxNumber"]?.Value<string>() ?? "").Trim();
            var card = nr.Length == 0 ? null : _store.Customers(company).Cards.FirstOrDefault(c => c.TAXNR.Trim() == nr || (c.TCKNO ?? "").Trim() == nr);
            return Ok(card == null ? "" : card.CODE + " _ " + card.DEFINITION_);
        }

        /// <summary>
        /// Customer/SaveCustomerCard (eCustomerCard): stores the new card and its addresses; a tax or identity number
        /// another card holds is refused. Answers "CODE~ID", the code and reference the service gave it.
        /// </summary>
        [Call("Customer/SaveCustomerCard")]
        private eOperationResult<object> SaveCustomerCard(string body)
        {
            var company = CompanyOf(body, out eCustomerCard p);
            var lang = p?.Company?.Language ?? Languages.TURKISH;
            var card = p.CardDefination;
            if (card == null || string.IsNullOrWhiteSpace(card.DEFINITION_))
                return Failed(Messages.BadRequest(lang));
            var cards = _store.Customers(company).Cards;
            var taken = cards.FirstOrDefault(c => (card.TAXNR.Trim().Length > 0 && (c.TAXNR.Trim() == card.TAXNR.Trim() || (c.TCKNO ?? "").Trim() == card.TAXNR.Trim()))
                                               || ((card.TCKNO ?? "").Trim().Length > 0 && (c.TCKNO ?? "").Trim() == card.TCKNO.Trim()));
            if (taken != null)
                return Failed(CustomerMessages.TaxNumberTaken(lang, taken.CODE + " _ " + taken.DEFINITION_));
            card.BALANCE = 0;
            card.BALANCE_DETAIL = "";
            var saved = _store.AddCustomer(company, card, p.Address);
            return Ok(saved.CODE + "~" + saved.LOGICALREF, "OK");
        }

        /// <summary>
        /// Report/GPSRaporu (eReportParameter): the customers to pin on the "near me" map: the company's cards within
        /// the user's special and cipher codes, each with its card address's point (Enlem/Boylam, as the app writes
        /// numbers) and city, town and district (the app places a card without a point at its town). The app sends no
        /// location of its own; it centres the map on the device.
        /// </summary>
        [Call("Report/GPSRaporu")]
        private eOperationResult<object> GpsReport(string body)
        {
            var company = CompanyOf(body, out PriroVik.EntityMain.Report.eReportParameter p);
            var data = _store.Customers(company);
            var codes = string.IsNullOrWhiteSpace(p.CyphCodes) ? null : p.CyphCodes.Split(',').Select(x => x.Trim()).ToList();
            var list = new List<PriroVik.Model.Report.Customer.GPSReport.eCustomerGPS>();
            foreach (var c in data.Cards.Where(c => c.SPECODE5 != "-1"
                && Same(p.Specode1, c.SPECODE) && Same(p.Specode2, c.SPECODE2) && Same(p.Specode3, c.SPECODE3)
                && Same(p.Specode4, c.SPECODE4) && Same(p.Specode5, c.SPECODE5)
                && (codes == null || codes.Contains(c.CYPHCODE))).OrderBy(c => c.CODE))
            {
                var a = data.Addresses.Where(x => x.CLIENTREF == c.LOGICALREF).OrderBy(x => x.LOGICALREF).FirstOrDefault();
                if (a == null)
                    continue;
                list.Add(new PriroVik.Model.Report.Customer.GPSReport.eCustomerGPS
                {
                    ID = c.LOGICALREF, Kodu = c.CODE, Ad = c.DEFINITION_,
                    Enlem = a.LATITUTE ?? "", Boylam = a.LONGITUDE ?? "", IL = a.CITY ?? "", Ilce = a.TOWN ?? "", Semt = a.DISTRICT ?? "",
                });
            }
            if (list.Count == 0)
                return Failed(CustomerMessages.CustomerNotFound(company.Language));
            return Ok(list);
        }

        /// <summary>Whether a filter value is unset or equals the card's.</summary>
        private static bool Same(string filter, string value)
        {
            return string.IsNullOrWhiteSpace(filter) || filter == (value ?? "");
        }

        /// <summary>Text for searching: Turkish letters as their plain ones, lower case (as the app's own search folds them).</summary>
        private static string Fold(string s)
        {
            var t = (s ?? "").Trim().Replace('İ', 'i').Replace('I', 'ı').ToLowerInvariant();
            return t.Replace('ı', 'i').Replace('ü', 'u').Replace('ö', 'o').Replace('ç', 'c').Replace('ş', 's').Replace('ğ', 'g');
        }

        #endregion
    }

    /// <summary>The customer calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class CustomerMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string CustomerNotFound(Languages l) => Pick(l, "Cari kart bulunamadı.", "Customer card not found");
        public static string AddressNotFound(Languages l) => Pick(l, "Adres bulunamadı.", "Address not found");
        public static string TaxNumberTaken(Languages l, string card) => Pick(l, "Bu vergi / TC kimlik numarası başka bir cari kartta kayıtlı: ", "This tax / identity number is already on another customer card: ") + card;
    }
}
