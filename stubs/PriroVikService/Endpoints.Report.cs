// The PriroVik service replacement: the customer and stock reports (Report/Cari*, Report/Stok*, ...), a report sent by
// e-mail or given for sharing (SendEmail/Email), and the backed-up report designs (Report/SaveReportTemplate, Report/LoadReportTemplate);
// every report is computed from the cards, balances, stored documents and collections the service holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using MobileLanguages;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Report;
using PriroVik.Model;
using PriroVik.Model.Report.Customer.Balance;
using PriroVik.Model.Report.Customer.CheckBond;
using PriroVik.Model.Report.Customer.DailyTransaction;
using PriroVik.Model.Report.Customer.Extre;
using PriroVik.Model.Report.Customer.ExtreWithStock;
using PriroVik.Model.Report.Customer.NotSales;
using PriroVik.Model.Report.Customer.TOPSALE_BUY;
using PriroVik.Model.Report.Customer.TopStock;
using PriroVik.Model.Report.FicheGeneral;
using PriroVik.Model.Report.Stock.Balance;
using PriroVik.Model.Report.Stock.Cost;
using PriroVik.Model.Report.Stock.SerialLot;
using PriroVik.Model.Report.Stock.StockInWarehouse;
using PriroVik.Model.Report.Stock.TOPSALE_BUY;
using PriroVik.Model.Report.Stock.Transaction;
using PriroVik.Model.Report.Stock.WareHouseBalance;
using BillSource = Tiger.Transactions.BillSource;
using DocType = Tiger.Transactions.CreditCheck.DocType;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Report: customer

        /// <summary>
        /// Report/CariBakiyeListe (eReportParameter): each customer's debit, credit and balance up to Date2 (its opening
        /// balance and the invoices and collections held), of the cards CustomerCode..CustomerCode2 within the special and
        /// cipher codes; DebitBalance / CreditBalance / NoBalance keep only those balances (none set: all).
        /// </summary>
        [Call("Report/CariBakiyeListe")]
        private eOperationResult<object> CariBakiyeListeReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eCBalanceReport> { r.CustomerBalance() });
        }

        /// <summary>Report/CariExtre (eReportParameter): the statement of customer CustomerCode from Date1 to Date2: the balance carried forward, then each movement with the running balance.</summary>
        [Call("Report/CariExtre")]
        private eOperationResult<object> CariExtreReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            var card = r.Card(p.CustomerCode);
            if (card == null)
                return Failed(CustomerMessages.CustomerNotFound(r.Lang));
            return Ok(new List<eCExtreReport> { r.Statement(card) });
        }

        /// <summary>Report/StokluCariExtre: the statement (as Report/CariExtre) with the lines of its invoices (FaturaHareketleri).</summary>
        [Call("Report/StokluCariExtre")]
        private eOperationResult<object> StokluCariExtreReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            var card = r.Card(p.CustomerCode);
            if (card == null)
                return Failed(CustomerMessages.CustomerNotFound(r.Lang));
            return Ok(new List<eCStockExtreReport> { r.StatementWithItems(card) });
        }

        /// <summary>Report/CariHareketListe: the movements of Date1..Date2 of the cards CustomerCode..CustomerCode2, oldest first.</summary>
        [Call("Report/CariHareketListe")]
        private eOperationResult<object> CariHareketListeReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eCDailyTransReport> { r.Transactions() });
        }

        /// <summary>Report/CariStokTercih: the items customer CustomerCode bought (GCFlaq 4: sales to it) or sold (1: purchases from it) in Date1..Date2, most first.</summary>
        [Call("Report/CariStokTercih")]
        private eOperationResult<object> CariStokTercihReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            var card = r.Card(p.CustomerCode);
            if (card == null)
                return Failed(CustomerMessages.CustomerNotFound(r.Lang));
            return Ok(new List<eCTopStockReport> { r.TopItemsOf(card) });
        }

        /// <summary>Report/HareketGormeyenCariler: the cards (CustomerCode..CustomerCode2, special codes) with no document or collection in Date1..Date2.</summary>
        [Call("Report/HareketGormeyenCariler")]
        private eOperationResult<object> HareketGormeyenCarilerReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eCNotSalesReport> { r.InactiveCustomers() });
        }

        /// <summary>Report/EncokSatisYapilanCari: the customers by their sales invoices' total in Date1..Date2, most first.</summary>
        [Call("Report/EncokSatisYapilanCari")]
        private eOperationResult<object> EncokSatisYapilanCariReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eCTopSale_BuyReport> { r.TopCustomers(true) });
        }

        /// <summary>Report/EncokAlimYapilanCari: the customers by their purchase invoices' total in Date1..Date2, most first.</summary>
        [Call("Report/EncokAlimYapilanCari")]
        private eOperationResult<object> EncokAlimYapilanCariReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eCTopSale_BuyReport> { r.TopCustomers(false) });
        }

        /// <summary>Report/MusteriCekSenetListe: the checks (GeneralCode 1) or bonds (2) taken in Date1..Date2 (of customer CustomerCode when given), by due date.</summary>
        [Call("Report/MusteriCekSenetListe")]
        private eOperationResult<object> MusteriCekSenetListeReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eCCheckBondReport> { r.ChecksBonds() });
        }

        #endregion

        #region Report: stock

        /// <summary>Report/StokBakiye: the balance, reservation and their difference of the items StockCode..StockCode2 (item special codes) in warehouse WarehouseNR (-1: all).</summary>
        [Call("Report/StokBakiye")]
        private eOperationResult<object> StokBakiyeReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockBalanceReport> { new eStockBalanceReport { FisBaslik = new eStockBalanceHeader { StokKodu = p.StockCode ?? "", StokCinsi = p.StockName ?? "" }, Hareketler = r.StockBalances(false) } });
        }

        /// <summary>Report/HareketGormeyenStoklar: the items (as Report/StokBakiye) no invoice or waybill line moved in Date1..Date2.</summary>
        [Call("Report/HareketGormeyenStoklar")]
        private eOperationResult<object> HareketGormeyenStoklarReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockBalanceReport> { new eStockBalanceReport { FisBaslik = new eStockBalanceHeader(), Hareketler = r.StockBalances(true) } });
        }

        /// <summary>Report/DepodakiUrunler: the items with a balance or reservation in warehouse WarehouseNR (-1: all).</summary>
        [Call("Report/DepodakiUrunler")]
        private eOperationResult<object> DepodakiUrunlerReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockWarehouseBalanceReport> { r.ItemsInWarehouse() });
        }

        /// <summary>Report/UrunHangiDepolarda: each warehouse's balance of the items StockCode..StockCode2.</summary>
        [Call("Report/UrunHangiDepolarda")]
        private eOperationResult<object> UrunHangiDepolardaReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockInWarehouseReport> { r.WarehousesOfItems() });
        }

        /// <summary>Report/EncokSatilanStok: the items by amount sold (invoice lines) in Date1..Date2, most first.</summary>
        [Call("Report/EncokSatilanStok")]
        private eOperationResult<object> EncokSatilanStokReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockTopSale_BuyReport> { r.TopItems(true) });
        }

        /// <summary>Report/EncokAlinanStok: the items by amount bought (invoice lines) in Date1..Date2, most first.</summary>
        [Call("Report/EncokAlinanStok")]
        private eOperationResult<object> EncokAlinanStokReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockTopSale_BuyReport> { r.TopItems(false) });
        }

        /// <summary>Report/StokEnvanter: the items' balance valued at their purchase price (else their cost price, else their sales price).</summary>
        [Call("Report/StokEnvanter")]
        private eOperationResult<object> StokEnvanterReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockCostReport> { r.Inventory() });
        }

        /// <summary>Report/StokHareketListe: the sales (GCFlaq 4) or purchase (1) lines of invoices and waybills in Date1..Date2 of the items StockCode..StockCode2.</summary>
        [Call("Report/StokHareketListe")]
        private eOperationResult<object> StokHareketListeReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eStockTransactionReport> { r.StockTransactions() });
        }

        /// <summary>Report/SeriLot: the serial and lot numbers held with their remaining amounts, of the items StockCode..StockCode2 in warehouse WarehouseNR (-1: all).</summary>
        [Call("Report/SeriLot")]
        private eOperationResult<object> SeriLotReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var r = new ReportMaker(_store, company, p, LanguageOf(body));
            return Ok(new List<eSerialLotReport> { r.SerialLots() });
        }

        #endregion

        #region Report: e-mail, share, designs

        /// <summary>
        /// SendEmail/Email (eReportParameter + DesignName, FileType, EmailAddress, InfoEmailAddress, EmailNote, SendEmail):
        /// makes the report's document (a plain PDF of its rows) and, with SendEmail, writes the e-mail (its addresses, note
        /// and the document) to the output folder (Output/Mail); without, answers the document base64 for the app to share.
        /// </summary>
        [Call("SendEmail/Email")]
        private eOperationResult<object> SendReportEmail(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var lang = LanguageOf(body);
            var rows = ReportRowsFor(company, p, lang, out var message);
            if (rows == null)
                return Failed(message);
            var title = string.IsNullOrWhiteSpace(p.DesignName) ? p.ReportName : p.DesignName;
            var pdf = ReportDocument.Pdf(title, ReportDocument.HeaderLines(company, p), rows.Select(ReportDocument.RowText).ToList());
            if (!p.SendEmail)
                return Ok(Convert.ToBase64String(pdf), "OK");

            var to = (p.EmailAddress ?? "").Trim();
            var info = (p.InfoEmailAddress ?? "").Trim();
            if (to.Length == 0 && info.Length == 0)
                return Failed(ReportMessages.EmailEmpty(lang));
            var folder = _store.OutputFolder("Mail");
            var file = _store.WriteOutput(folder, title, ".pdf", pdf);
            var mail = new StringBuilder();
            mail.AppendLine("To: " + to);
            if (info.Length > 0)
                mail.AppendLine("Cc: " + info);
            mail.AppendLine("Subject: " + title);
            mail.AppendLine("Attachment: " + System.IO.Path.GetFileName(file));
            mail.AppendLine();
            mail.AppendLine(p.EmailNote ?? "");
            _store.WriteOutput(folder, title, ".eml.txt", Encoding.UTF8.GetBytes(mail.ToString()));
            return Ok(null, ReportMessages.EmailSent(lang, to.Length > 0 ? to : info));
        }

        /// <summary>
        /// The rows of the report ReportName (Hareketler of its answer, else the answered items), or null with the message when
        /// it has none: the service's own call of that report, with the parameters as the app's report page sends them
        /// (Report/ReportName when the service has it; else the lists of documents Fiche/FicheList, the visits RootVisit/VisitList,
        /// and the few others by name).
        /// </summary>
        private List<object> ReportRowsFor(eCompanyInfo company, eReportParameter p, Languages lang, out string message)
        {
            message = null;
            eOperationResult<object> answer;
            var body = Newtonsoft.Json.JsonConvert.SerializeObject(p);
            var call = "Report/" + p.ReportName;
            switch (Knows(call) ? "" : p.ReportName)
            {
                case "KasaHareketRapor": call = "Report/CashLineDetail"; break;
                case "SaticiGunlukRapor": call = "Report/GetSalesmanSummary"; break;
                case "SaticiGPSRapor": call = "User/GpsTrackingList"; break;
                case "GenelAnaliz": call = "Report/GeneralAnalyses"; break;
                case "SiparisListesi":
                case "SatisFaturaListesi":
                case "AlisFaturaListesi":
                case "IrsaliyeListesi":
                    call = "Fiche/FicheList";
                    var source = p.ReportName == "SiparisListesi" ? FicheSources.Order : p.ReportName == "IrsaliyeListesi" ? FicheSources.Waybill : FicheSources.Invoice;
                    body = Newtonsoft.Json.JsonConvert.SerializeObject(new PriroVik.Model.lorlarixProcess.Fiche.eTempFicheParameters
                    {
                        Company = company, FicheSource = source, BeginDate = p.Date1.ToString("yyyy-MM-dd"), EndDate = p.Date2.ToString("yyyy-MM-dd"),
                        TRCODE = source == FicheSources.Order ? p.GCFlaq : 0, InputOutput = source == FicheSources.Order ? 0 : p.GCFlaq,
                        CustomerCode = p.CustomerCode, CustomerCode2 = p.CustomerCode2, SalesmanID = p.SalesmanID, OnlyOwnFiches = p.OnlyOwnFiches,
                        OnlyOwnBranch = p.OnlyOwnBranch, BranchID = p.BranchNR, WarehouseNR = p.WarehouseNR, ForReport = p.ForReport, NoInvoiceWaybill = p.NoInvoiceWaybill,
                    });
                    break;
                case "ZiyaretListesi":
                    call = "RootVisit/VisitList";
                    body = Newtonsoft.Json.JsonConvert.SerializeObject(new PriroVik.Model.Visit.eVisitSP
                    {
                        Date1 = p.Date1, Date2 = p.Date2, OnlyOwnFiches = p.OnlyOwnFiches, SalesmanID = p.SalesmanID, CompanyID = company.ID, Language = lang,
                    });
                    break;
            }
            if (!Knows(call))
            {
                message = ReportMessages.ReportUnknown(lang, p.ReportName);
                return null;
            }
            answer = Call(call, body);
            if (!answer.IsSucceeded)
            {
                message = answer.Message;
                return null;
            }
            var rows = new List<object>();
            foreach (var report in (answer.ReturnData as IEnumerable) ?? new object[0])
            {
                var lines = report.GetType().GetProperty("Hareketler")?.GetValue(report) as IEnumerable;
                if (lines == null)
                    rows.Add(report);
                else
                    rows.AddRange(lines.Cast<object>());
            }
            if (rows.Count == 0)
            {
                message = ReportMessages.NoRows(lang);
                return null;
            }
            return rows;
        }

        /// <summary>Report/SaveReportTemplate ({Company: "SysDatabase_Nr_Period", SourceUser, Backup: base64 zip, Language}): keeps the user's zipped Reports folder of the company.</summary>
        [Call("Report/SaveReportTemplate")]
        private eOperationResult<object> SaveReportTemplate(string body)
        {
            var company = CompanyByFolder(body, out JObject o);
            var lang = LanguageOf(body);
            var user = (string)o["SourceUser"] ?? "";
            byte[] zip;
            try
            {
                zip = Convert.FromBase64String((string)o["Backup"] ?? "");
            }
            catch (FormatException)
            {
                return Failed(Messages.BadRequest(lang));
            }
            if (user.Trim().Length == 0 || zip.Length == 0)
                return Failed(Messages.BadRequest(lang));
            if (!_store.UserAllowed(user.Trim(), company))
                return Failed(Messages.UserNotAuthorizedForCompany(lang));
            _store.SaveReportTemplate(company, user, zip);
            return Ok(null, "OK");
        }

        /// <summary>Report/LoadReportTemplate ({Company, SourceUser, Language}): the zip the user backed up in the company, base64.</summary>
        [Call("Report/LoadReportTemplate")]
        private eOperationResult<object> LoadReportTemplate(string body)
        {
            var company = CompanyByFolder(body, out JObject o);
            var lang = LanguageOf(body);
            var user = (string)o["SourceUser"] ?? "";
            var zip = _store.LoadReportTemplate(company, user);
            if (zip == null)
                return Failed(ReportMessages.TemplateNotFound(lang, user));
            return Ok(Convert.ToBase64String(zip), "OK");
        }

        /// <summary>The body and the company its Company names as the app names a company's folder (SysDatabase_Nr_Period).</summary>
        private eCompanyInfo CompanyByFolder(string body, out JObject o)
        {
            o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            var name = o.GetValue("Company", StringComparison.OrdinalIgnoreCase);
            var folder = name != null && name.Type == JTokenType.String ? (string)name : null;
            return _store.Companies().FirstOrDefault(c => Store.FolderName(c) == folder) ?? throw new CompanyNotFound();
        }

        #endregion
    }

    /// <summary>Computes the customer and stock reports of one call from the service's rows.</summary>
    public class ReportMaker
    {
        private readonly Store _store;
        private readonly eCompanyInfo _company;
        private readonly eReportParameter _p;
        public readonly Languages Lang;
        private readonly DateTime _from;
        private readonly DateTime _to;
        private CustomerData _customers;
        private List<CustomerMove> _moves;

        public ReportMaker(Store store, eCompanyInfo company, eReportParameter p, Languages lang)
        {
            _store = store;
            _company = company;
            _p = p;
            Lang = lang;
            _from = p.Date1.Date;
            _to = p.Date2.Date;
        }

        private string Pick(string tr, string en)
        {
            return Lang == Languages.TURKISH ? tr : en;
        }

        private CustomerData Customers => _customers ?? (_customers = _store.Customers(_company));
        private List<CustomerMove> Moves => _moves ?? (_moves = _store.CustomerMoves(_company));

        private bool InPeriod(DateTime d)
        {
            return d >= _from && d <= _to;
        }

        /// <summary>Whether a code lies in from..to (either may be empty: open).</summary>
        private static bool InRange(string code, string from, string to)
        {
            code = (code ?? "").Trim();
            if (!string.IsNullOrWhiteSpace(from) && string.CompareOrdinal(code, from.Trim()) < 0)
                return false;
            if (!string.IsNullOrWhiteSpace(to) && string.CompareOrdinal(code, to.Trim()) > 0)
                return false;
            return true;
        }

        private static bool Same(string filter, string value)
        {
            return string.IsNullOrWhiteSpace(filter) || filter.Trim() == (value ?? "").Trim();
        }

        #region Customers

        public eCustomerCardDefination Card(string code)
        {
            return string.IsNullOrWhiteSpace(code) ? null : Customers.Cards.FirstOrDefault(c => c.CODE == code.Trim());
        }

        /// <summary>The cards CustomerCode..CustomerCode2 within the special codes (Specode1..5) and cipher codes, by code.</summary>
        private List<eCustomerCardDefination> SelectedCards()
        {
            var codes = string.IsNullOrWhiteSpace(_p.CyphCodes) ? null : _p.CyphCodes.Split(',').Select(x => x.Trim()).ToList();
            return Customers.Cards.Where(c => c.SPECODE5 != "-1"
                    && InRange(c.CODE, _p.CustomerCode, _p.CustomerCode2)
                    && Same(_p.Specode1, c.SPECODE) && Same(_p.Specode2, c.SPECODE2) && Same(_p.Specode3, c.SPECODE3)
                    && Same(_p.Specode4, c.SPECODE4) && Same(_p.Specode5, c.SPECODE5)
                    && (codes == null || codes.Contains(c.CYPHCODE)))
                .OrderBy(c => c.CODE, StringComparer.Ordinal).ToList();
        }

        private string BalanceType(double balance)
        {
            if (Math.Round(balance, 2) == 0)
                return "";
            return balance > 0 ? Pick("(B)", "(D)") : Pick("(A)", "(C)");
        }

        /// <summary>The kind of a movement as the statement names it.</summary>
        private string KindOf(CustomerMove m)
        {
            if (m.IsInvoice)
                return !string.IsNullOrWhiteSpace(m.TrName) ? m.TrName : m.Output ? Pick("Satış Faturası", "Sales invoice") : Pick("Alış Faturası", "Purchase invoice");
            switch (m.Source)
            {
                case BillSource.Collection: return Pick("Nakit Tahsilat", "Cash collection");
                case BillSource.Payment: return Pick("Nakit Ödeme", "Cash payment");
                case BillSource.P_CARD: return Pick("Kredi Kartı Tahsilatı", "Credit card collection");
                case BillSource.Bank: return m.DocType == DocType.BondReceipt ? Pick("Senet Girişi", "Bond received") : Pick("Çek Girişi", "Check received");
                default: return Pick("Tahsilat", "Collection");
            }
        }

        public eCBalanceReport CustomerBalance()
        {
            var rows = new List<eCBalanceLines>();
            foreach (var c in SelectedCards())
            {
                var mine = Moves.Where(m => m.CustomerId == c.LOGICALREF).ToList();
                var opening = Store.OpeningBalance(c, mine);
                var upTo = mine.Where(m => m.Date <= _to).ToList();
                var debit = Math.Round(Math.Max(opening, 0) + upTo.Sum(m => m.Debit), 2);
                var credit = Math.Round(Math.Max(-opening, 0) + upTo.Sum(m => m.Credit), 2);
                var balance = Math.Round(debit - credit, 2);
                var any = _p.DebitBalance || _p.CreditBalance || _p.NoBalance;
                if (any && !(_p.DebitBalance && balance > 0 || _p.CreditBalance && balance < 0 || _p.NoBalance && balance == 0))
                    continue;
                rows.Add(new eCBalanceLines { CariKodu = c.CODE, CariUnvan = c.DEFINITION_, Borc = debit, Alacak = credit, Bakiye = Math.Abs(balance), BakiyeTipi = BalanceType(balance) });
            }
            return new eCBalanceReport { FisBaslik = new eCBalanceHeader { BaslangicTarihi = _from, BitisTarihi = _to }, Hareketler = rows };
        }

        /// <summary>
        /// The statement: the balance carried to Date1 (when not zero), then each movement of the period with the running balance.
        /// Valued (CurrencyValuation with CurrencyCode), debit, credit and balance are in that currency: an invoice made in it at
        /// its own rate, the rest at the rate the service holds; DovizKuru is the rate used and FisTutar the amount in TL.
        /// </summary>
        public eCExtreReport Statement(eCustomerCardDefination card)
        {
            var mine = Moves.Where(m => m.CustomerId == card.LOGICALREF).ToList();
            var code = _p.CurrencyValuation ? (_p.CurrencyCode ?? "").Trim() : "";
            var held = code.Length > 0 ? _store.CurrencyRate(_company, code) : 1;
            double RateOf(CustomerMove m) => code.Length > 0 && m.IsInvoice && m.Rate > 0 && (m.CurrencyCode == code || m.CurrencyNr != 0 && m.CurrencyNr == _p.CurrencyNR) ? m.Rate : held;
            var running = Math.Round(Store.OpeningBalance(card, mine) / held + mine.Where(m => m.Date < _from).Sum(m => (m.Debit - m.Credit) / RateOf(m)), 2);
            var rows = new List<eCExtreLines>();
            if (running != 0)
                rows.Add(new eCExtreLines
                {
                    Tarih = _from, IslemTipi = "", FisTipi = Pick("Devir", "Carried forward"), EvrakNo = "", DokumanNo = "", Aciklama = "",
                    Borc = Math.Max(running, 0), Alacak = Math.Max(-running, 0), Bakiye = Math.Abs(running), BakiyeTipi = BalanceType(running), VadeTarihi = "",
                });
            foreach (var m in mine.Where(x => InPeriod(x.Date)))
            {
                var rate = RateOf(m);
                var debit = Math.Round(m.Debit / rate, 2);
                var credit = Math.Round(m.Credit / rate, 2);
                running = Math.Round(running + debit - credit, 2);
                rows.Add(new eCExtreLines
                {
                    Tarih = m.Date,
                    IslemTipi = m.Debit > 0 ? Pick("Borç", "Debit") : Pick("Alacak", "Credit"),
                    FisTipi = KindOf(m),
                    EvrakNo = m.DocumentNumber,
                    DokumanNo = m.DocumentNumber,
                    Aciklama = m.Explanation,
                    Borc = debit,
                    Alacak = credit,
                    Bakiye = Math.Abs(running),
                    BakiyeTipi = BalanceType(running),
                    VadeTarihi = m.DueDate,
                    RefNo = m.RefNo,
                    FisTutar = m.Debit + m.Credit,
                    DovizKuru = rate,
                });
            }
            return new eCExtreReport
            {
                FisBaslik = new eCExtreHeader { BaslangicTarihi = _from, BitisTarihi = _to, CariKodu = card.CODE, CariUnvan = card.DEFINITION_ },
                Hareketler = rows,
            };
        }

        public eCStockExtreReport StatementWithItems(eCustomerCardDefination card)
        {
            var statement = Statement(card);
            var lines = new List<eFicheDetailLines>();
            var ids = new HashSet<int>(Moves.Where(m => m.IsInvoice && m.CustomerId == card.LOGICALREF && InPeriod(m.Date)).Select(m => m.FicheId));
            foreach (var s in _store.StockMoves(_company).Where(s => ids.Contains(s.Header.ID)))
                lines.Add(new eFicheDetailLines
                {
                    RefNo = s.Header.LOGO_REC_REFNO, SiraNo = s.Line.LINE_NUMBER, DepoKodu = s.Line.SOURCEINDEX.ToString(), StokKodu = s.Line.STOCK_CODE, StokCinsi = s.Line.STOCK_NAME,
                    Birim = s.Line.UNIT_NAME, Miktar = s.Line.AMOUNT, Fiyat = s.Line.PRICE, Tutar = s.Line.TOTAL, IskontoToplam = s.Line.DISC_TOTAL, KdvOran = s.Line.VAT,
                    KdvMatrah = s.Line.VATMATRAH, KdvTutar = s.Line.VATAMNT, NetTutar = s.Line.NET_TOTAL, NetFiyat = s.Line.NET_PRICE, SatirToplam = s.Line.NET_TOTAL + s.Line.VATAMNT,
                });
            return new eCStockExtreReport { FisBaslik = statement.FisBaslik, Hareketler = statement.Hareketler, FaturaHareketleri = lines };
        }

        public eCDailyTransReport Transactions()
        {
            var cards = SelectedCards().ToDictionary(c => c.LOGICALREF);
            var rows = Moves.Where(m => InPeriod(m.Date) && cards.ContainsKey(m.CustomerId)).Select(m => new eCDailyTransLines
            {
                Tarih = m.Date, CariKodu = cards[m.CustomerId].CODE, CariUnvan = cards[m.CustomerId].DEFINITION_, FisTipi = KindOf(m),
                EvrakNo = m.DocumentNumber, Aciklama = m.Explanation, Borc = m.Debit, Alacak = m.Credit,
            }).ToList();
            return new eCDailyTransReport { FisBaslik = new eCDailyTransHeader { BaslangicTarihi = _from, BitisTarihi = _to }, Hareketler = rows };
        }

        public eCTopStockReport TopItemsOf(eCustomerCardDefination card)
        {
            var sales = _p.GCFlaq != 1;
            var stock = _store.Stock(_company);
            var rows = _store.StockMoves(_company)
                .Where(s => s.Header.SOURCE == FicheSources.Invoice && s.Header.CUSTOMER_ID == card.LOGICALREF && InPeriod(s.Date) && s.In != sales)
                .GroupBy(s => s.Line.STOCKREF)
                .Select(g =>
                {
                    var amount = Math.Round(g.Sum(s => s.MainAmount), 2);
                    var total = Math.Round(g.Sum(s => s.Line.NET_TOTAL), 2);
                    return new eCTopStockLines
                    {
                        StokKodu = CardOf(g.Key)?.CODE ?? g.First().Line.STOCK_CODE, StokCinsi = CardOf(g.Key)?.NAME ?? g.First().Line.STOCK_NAME, Miktar = amount,
                        Bakiye = stock.Balances.Where(b => b.STOCKREF == g.Key && b.WAREHOUESE_NR >= 0).Sum(b => b.BALANCE),
                        Fiyat = amount == 0 ? 0 : Math.Round(total / amount, 2), Tutar = total,
                    };
                })
                .OrderByDescending(x => x.Miktar).ThenByDescending(x => x.Tutar).ThenBy(x => x.StokKodu, StringComparer.Ordinal).ToList();
            return new eCTopStockReport { FisBaslik = new eCTopStockHeader { BaslangicTarihi = _from, BitisTarihi = _to }, Hareketler = rows };
        }

        /// <summary>The selected cards with no invoice, waybill, order or collection dated in the period.</summary>
        public eCNotSalesReport InactiveCustomers()
        {
            var active = new HashSet<int>(Moves.Where(m => InPeriod(m.Date)).Select(m => m.CustomerId));
            foreach (var h in _store.Fiches(_company).Where(h => InPeriod(Store.DateOf(h.DATE))))
                active.Add(h.CUSTOMER_ID);
            var rows = new List<eCNotSalesLines>();
            foreach (var c in SelectedCards().Where(c => !active.Contains(c.LOGICALREF)))
            {
                var a = Customers.Addresses.Where(x => x.CLIENTREF == c.LOGICALREF).OrderBy(x => x.LOGICALREF).FirstOrDefault();
                rows.Add(new eCNotSalesLines
                {
                    CariKodu = c.CODE, CariUnvan = c.DEFINITION_, Bakiye = c.BALANCE, Telefon1 = a?.TELNRS1 ?? "", Telefon2 = a?.TELNRS2 ?? "",
                    Email = a?.EMAILADDR ?? "", Yetkili = c.INCHARGE ?? "", Sehir = a?.CITY ?? "",
                });
            }
            return new eCNotSalesReport { FisBaslik = new eCNotSalesHeader { BaslangicTarihi = _from, BitisTarihi = _to, CariKodu = _p.CustomerCode ?? "", CariUnvan = _p.CustomerName ?? "" }, Hareketler = rows };
        }

        /// <summary>The selected cards by their sales (or purchase) invoices' net total in the period, most first; cards without any are left out.</summary>
        public eCTopSale_BuyReport TopCustomers(bool sales)
        {
            var cards = SelectedCards().ToDictionary(c => c.LOGICALREF);
            var rows = Moves.Where(m => m.IsInvoice && m.Output == sales && InPeriod(m.Date) && cards.ContainsKey(m.CustomerId))
                .GroupBy(m => m.CustomerId)
                .Select(g => new eCTopSale_BuyLines { CariKodu = cards[g.Key].CODE, CariUnvan = cards[g.Key].DEFINITION_, Tutar = Math.Round(g.Sum(m => m.Debit + m.Credit), 2), HareketAdet = g.Count() })
                .OrderByDescending(x => x.Tutar).ThenBy(x => x.CariKodu, StringComparer.Ordinal).ToList();
            return new eCTopSale_BuyReport { FisBaslik = new eCTopSale_BuyHeader { BaslangicTarihi = _from, BitisTarihi = _to }, Hareketler = rows };
        }

        /// <summary>The checks (GeneralCode 1) or bonds (2) taken in the period, of customer CustomerCode when given, by due date.</summary>
        public eCCheckBondReport ChecksBonds()
        {
            var docType = _p.GeneralCode == "2" ? DocType.BondReceipt : DocType.CheckReceipt;
            var card = Card(_p.CustomerCode);
            var rows = Moves.Where(m => !m.IsInvoice && m.Source == BillSource.Bank && m.DocType == docType && InPeriod(m.Date)
                                        && (card == null || m.CustomerId == card.LOGICALREF))
                .Select(m => new eCCheckBondLines
                {
                    VadeTarihi = Store.DateOf(m.DueDate) == DateTime.MinValue ? m.Date : Store.DateOf(m.DueDate),
                    CariKodu = m.CustomerCode, CariUnvan = Customers.Cards.FirstOrDefault(x => x.LOGICALREF == m.CustomerId)?.DEFINITION_ ?? m.CustomerName,
                    BelgeTipi = docType == DocType.BondReceipt ? Pick("Senet", "Bond") : Pick("Çek", "Check"),
                    PortfoyNo = m.DocumentNumber, SeriNo = m.SerialNumber, Durum = Pick("Portföyde", "In portfolio"), Tutar = m.Credit,
                })
                .OrderBy(x => x.VadeTarihi).ThenBy(x => x.PortfoyNo, StringComparer.Ordinal).ToList();
            return new eCCheckBondReport
            {
                FisBaslik = new eCCheckBondHeader { BaslangicTarihi = _from, BitisTarihi = _to, CariKodu = card?.CODE ?? "", CariUnvan = card?.DEFINITION_ ?? "" },
                Hareketler = rows,
            };
        }

        #endregion

        #region Stock

        private StockData _stock;
        private StockData Stock => _stock ?? (_stock = _store.Stock(_company));

        private PriroVik.EntityMain.Stock.eStockCard CardOf(int stockRef)
        {
            return Stock.Cards.FirstOrDefault(c => c.LOGICALREF == stockRef);
        }

        /// <summary>The item cards StockCode..StockCode2 within the item special codes (SSpecode1..5), by code.</summary>
        private List<PriroVik.EntityMain.Stock.eStockCard> SelectedItems()
        {
            return Stock.Cards.Where(c => InRange(c.CODE, _p.StockCode, _p.StockCode2)
                    && Same(_p.SSpecode1, c.SPECODE) && Same(_p.SSpecode2, c.SPECODE2) && Same(_p.SSpecode3, c.SPECODE3)
                    && Same(_p.SSpecode4, c.SPECODE4) && Same(_p.SSpecode5, c.SPECODE5))
                .OrderBy(c => c.CODE, StringComparer.Ordinal).ToList();
        }

        /// <summary>The balance rows of a warehouse (WarehouseNR; -1 or, when all is asked, every warehouse).</summary>
        private List<PriroVik.EntityMain.Stock.eStockBalance> BalanceRows(int stockRef, bool ofWarehouse)
        {
            return Stock.Balances.Where(b => b.STOCKREF == stockRef && b.WAREHOUESE_NR >= 0 && (!ofWarehouse || _p.WarehouseNR < 0 || b.WAREHOUESE_NR == _p.WarehouseNR)).ToList();
        }

        private string WarehouseName(int nr)
        {
            var b = Stock.Balances.FirstOrDefault(x => x.WAREHOUESE_NR == nr && !string.IsNullOrWhiteSpace(x.WAREHOUSE_NAME));
            return b != null ? b.WAREHOUSE_NAME : nr.ToString();
        }

        /// <summary>Every warehouse's balance, reservation and difference of the selected items (only those without movement in the period, when asked); DebitBalance / CreditBalance / NoBalance keep positive / negative / zero balances (none set: all).</summary>
        public List<eStockBalanceLines> StockBalances(bool withoutMovement)
        {
            var moved = withoutMovement ? new HashSet<int>(_store.StockMoves(_company).Where(s => InPeriod(s.Date)).Select(s => s.Line.STOCKREF)) : new HashSet<int>();
            var rows = new List<eStockBalanceLines>();
            foreach (var c in SelectedItems().Where(c => !moved.Contains(c.LOGICALREF)))
            {
                var b = BalanceRows(c.LOGICALREF, false);
                var balance = Math.Round(b.Sum(x => x.BALANCE), 2);
                var reserved = Math.Round(b.Sum(x => x.RESERVED), 2);
                var any = _p.DebitBalance || _p.CreditBalance || _p.NoBalance;
                if (!withoutMovement && any && !(_p.DebitBalance && balance > 0 || _p.CreditBalance && balance < 0 || _p.NoBalance && balance == 0))
                    continue;
                rows.Add(new eStockBalanceLines { StokKodu = c.CODE, StokCinsi = c.NAME, StokGrup = c.STGRPCODE ?? "", Bakiye = balance, Rezerve = reserved, Fark = Math.Round(balance - reserved, 2) });
            }
            return rows;
        }

        public eStockWarehouseBalanceReport ItemsInWarehouse()
        {
            var rows = new List<eStockWarehouseBalanceLines>();
            foreach (var c in SelectedItems())
            {
                var b = BalanceRows(c.LOGICALREF, true);
                if (b.Count == 0 || b.All(x => x.BALANCE == 0 && x.RESERVED == 0))
                    continue;
                var balance = Math.Round(b.Sum(x => x.BALANCE), 2);
                var reserved = Math.Round(b.Sum(x => x.RESERVED), 2);
                rows.Add(new eStockWarehouseBalanceLines { StokKodu = c.CODE, StokCinsi = c.NAME, Bakiye = balance, Rezerve = reserved, Fark = Math.Round(balance - reserved, 2) });
            }
            return new eStockWarehouseBalanceReport
            {
                FisBaslik = new eStockWarehouseBalanceHeader { DepoKod = _p.WarehouseNR.ToString(), DepoAd = _p.WarehouseNR < 0 ? Pick("Tüm ambarlar", "All warehouses") : WarehouseName(_p.WarehouseNR) },
                Hareketler = rows,
            };
        }

        public eStockInWarehouseReport WarehousesOfItems()
        {
            var rows = new List<eStockInWarehouseLines>();
            foreach (var c in SelectedItems())
                foreach (var b in BalanceRows(c.LOGICALREF, false).Where(x => x.BALANCE != 0).OrderBy(x => x.WAREHOUESE_NR))
                    rows.Add(new eStockInWarehouseLines { StokKodu = c.CODE, StokCinsi = c.NAME, DepoKodu = b.WAREHOUESE_NR.ToString(), DepoAdi = WarehouseName(b.WAREHOUESE_NR), Bakiye = b.BALANCE });
            return new eStockInWarehouseReport { FisBaslik = new eStockInWarehouseHeader { StokKodu = _p.StockCode ?? "", StokCinsi = _p.StockName ?? "" }, Hareketler = rows };
        }

        /// <summary>The items by main-unit amount sold (or bought) on invoices in the period, most first; items not moved are left out.</summary>
        public eStockTopSale_BuyReport TopItems(bool sales)
        {
            var items = new HashSet<int>(SelectedItems().Select(c => c.LOGICALREF));
            var rows = _store.StockMoves(_company)
                .Where(s => s.Header.SOURCE == FicheSources.Invoice && s.In != sales && InPeriod(s.Date) && items.Contains(s.Line.STOCKREF))
                .GroupBy(s => s.Line.STOCKREF)
                .Select(g =>
                {
                    var amount = Math.Round(g.Sum(s => s.MainAmount), 2);
                    var total = Math.Round(g.Sum(s => s.Line.NET_TOTAL), 2);
                    return new eStockTopSale_BuyLines
                    {
                        StokKodu = CardOf(g.Key)?.CODE ?? g.First().Line.STOCK_CODE, StokCinsi = CardOf(g.Key)?.NAME ?? g.First().Line.STOCK_NAME, MiktarToplam = amount,
                        NetFiyat = amount == 0 ? 0 : Math.Round(total / amount, 2), NetTutar = total, HareketAdet = g.Select(s => s.Header.ID).Distinct().Count(),
                    };
                })
                .OrderByDescending(x => x.MiktarToplam).ThenByDescending(x => x.NetTutar).ThenBy(x => x.StokKodu, StringComparer.Ordinal).ToList();
            return new eStockTopSale_BuyReport { FisBaslik = new eStockTopSale_BuyHeader { BaslangicTarihi = _from, BitisTarihi = _to }, Hareketler = rows };
        }

        /// <summary>The selected items' balance in the warehouse asked, valued at the main unit's purchase price (else the card's cost price, else its sales price).</summary>
        public eStockCostReport Inventory()
        {
            var rows = new List<eStockCostLines>();
            foreach (var c in SelectedItems())
            {
                var balance = Math.Round(BalanceRows(c.LOGICALREF, true).Sum(x => x.BALANCE), 2);
                var prices = Stock.Prices.Where(x => x.STOCKREF == c.LOGICALREF).OrderBy(x => x.PRIORITY).ToList();
                var mainUnit = Stock.Units.Where(u => u.ITEMREF == c.LOGICALREF).OrderBy(u => u.LINENR).Select(u => u.UOMREF).FirstOrDefault();
                var purchase = prices.FirstOrDefault(x => x.TYPE == 1 && x.UOMREF == mainUnit);
                var sale = prices.FirstOrDefault(x => x.TYPE == 2 && x.UOMREF == mainUnit);
                var price = purchase != null ? purchase.PRICE : c.COST_PRICE > 0 ? c.COST_PRICE : sale != null ? sale.PRICE : 0;
                rows.Add(new eStockCostLines { StokKodu = c.CODE, StokCinsi = c.NAME, Bakiye = balance, Fiyat = price, Tutar = Math.Round(balance * price, 2) });
            }
            return new eStockCostReport { FisBaslik = new eStockCostHeader { StokKodu = _p.StockCode ?? "", StokCinsi = _p.StockName ?? "" }, Hareketler = rows };
        }

        /// <summary>The sales (GCFlaq 4) or purchase (1) stock lines of the period's invoices and waybills of the selected items in the warehouse asked, oldest first; the currency columns are the line's (PRCURRCODE, PRPRICE and PRPRICE times the amount).</summary>
        public eStockTransactionReport StockTransactions()
        {
            var sales = _p.GCFlaq != 1;
            var items = SelectedItems().ToDictionary(c => c.LOGICALREF);
            var rows = _store.StockMoves(_company)
                .Where(s => s.In != sales && InPeriod(s.Date) && items.ContainsKey(s.Line.STOCKREF) && (_p.WarehouseNR < 0 || s.Line.SOURCEINDEX == _p.WarehouseNR))
                .Select(s =>
                {
                    var c = items[s.Line.STOCKREF];
                    var h = s.Header;
                    var l = s.Line;
                    return new eStockTransactionLines
                    {
                        Tarih = s.Date,
                        Islem = !string.IsNullOrWhiteSpace(h.TRNAME) ? h.TRNAME
                            : h.SOURCE == FicheSources.Waybill ? (sales ? Pick("Satış İrsaliyesi", "Sales waybill") : Pick("Alış İrsaliyesi", "Purchase waybill"))
                            : (sales ? Pick("Satış Faturası", "Sales invoice") : Pick("Alış Faturası", "Purchase invoice")),
                        CariKodu = h.CUSTOMERCODE ?? "", CariUnvan = Customers.Cards.FirstOrDefault(x => x.LOGICALREF == h.CUSTOMER_ID)?.DEFINITION_ ?? h.CUSTOMERNAME ?? "", Plasiyer = h.SALESMAN_NAME ?? "", FisNo = h.DOCUMENT_NUMBER ?? "",
                        DepoKodu = l.SOURCEINDEX.ToString(), StokKodu = c.CODE, StokAdi = c.NAME,
                        Miktar = l.AMOUNT, Birim = l.UNIT_NAME ?? "", Miktar2 = s.MainAmount, Birim2 = Stock.Units.Where(u => u.ITEMREF == c.LOGICALREF).OrderBy(u => u.LINENR).Select(u => u.NAME).FirstOrDefault() ?? "",
                        Fiyat = l.PRICE, Tutar = l.TOTAL, ToplamIndirim = l.DISC_TOTAL, NetFiyat = l.NET_PRICE, NetTutar = l.NET_TOTAL,
                        Doviz = l.PRCURRCODE ?? "", DovizFiyat = l.PRPRICE, DovizTutar = Math.Round(l.PRPRICE * l.AMOUNT, 2), KdvTutar = l.VATAMNT, SatirTutar = Math.Round(l.NET_TOTAL + l.VATAMNT, 2), Kdv = l.VAT,
                        Grupkodu = c.STGRPCODE ?? "", OzelKod1 = c.SPECODE ?? "", OzelKod2 = c.SPECODE2 ?? "", OzelKod3 = c.SPECODE3 ?? "", OzelKod4 = c.SPECODE4 ?? "", OzelKod5 = c.SPECODE5 ?? "",
                    };
                }).ToList();
            return new eStockTransactionReport { FisBaslik = new eStockTransactionHeader { BaslangicTarihi = _from, BitisTarihi = _to, StokKodu = _p.StockCode ?? "", StokAdi = _p.StockName ?? "" }, Hareketler = rows };
        }

        /// <summary>The serial (item track type 2) and lot (1) numbers held with a remaining amount, of the selected items in the warehouse asked; the customer is that of the document a number came in on (none for a seeded one).</summary>
        public eSerialLotReport SerialLots()
        {
            var items = SelectedItems().ToDictionary(c => c.LOGICALREF);
            var cameIn = new Dictionary<PriroVik.EntityMain.i2bProcess.eStockSerialNumber, PriroVik.Model.lorlarixProcess.Fiche.eTempFiche>();
            var rows = _store.Serials(_company, cameIn)
                .Where(s => items.ContainsKey(s.ITEMREF) && s.REM_AMOUNT > 0 && (_p.WarehouseNR < 0 || s.INVENNO == _p.WarehouseNR))
                .OrderBy(s => items[s.ITEMREF].CODE, StringComparer.Ordinal).ThenBy(s => s.CODE, StringComparer.Ordinal)
                .Select(s => new eSerialLotLines
                {
                    Tip = items[s.ITEMREF].TRACKTYPE == 2 ? Pick("Seri", "Serial") : Pick("Lot", "Lot"),
                    SLKodu = s.CODE ?? "", SLAdi = s.NAME ?? "", Bakiye = s.REM_AMOUNT, IlkHareketTarihi = s.FIRST_TRANS_DATE ?? "",
                    StokKodu = items[s.ITEMREF].CODE, StokAdi = items[s.ITEMREF].NAME, Depo = string.IsNullOrWhiteSpace(s.INVEN_NAME) ? WarehouseName(s.INVENNO) : s.INVEN_NAME,
                    CariKodu = cameIn.TryGetValue(s, out var h) ? h.CUSTOMERCODE ?? "" : "",
                    CariAdi = h == null ? "" : Customers.Cards.FirstOrDefault(x => x.LOGICALREF == h.CUSTOMER_ID)?.DEFINITION_ ?? h.CUSTOMERNAME ?? "",
                }).ToList();
            return new eSerialLotReport { FisBaslik = new eSerialLotHeader { Kodu = _p.StockCode ?? "", Aciklama = _p.StockName ?? "" }, Hareketler = rows };
        }

        #endregion
    }

    /// <summary>A report's document: a plain PDF (A4, Helvetica) of its title, header and rows.</summary>
    public static class ReportDocument
    {
        public static List<string> HeaderLines(eCompanyInfo company, eReportParameter p)
        {
            var lines = new List<string> { company.CompanyName ?? "" };
            lines.Add(p.Date1.ToString("dd-MM-yyyy") + " / " + p.Date2.ToString("dd-MM-yyyy"));
            if (!string.IsNullOrWhiteSpace(p.CustomerCode))
                lines.Add(p.CustomerCode + " " + (p.CustomerName ?? ""));
            if (!string.IsNullOrWhiteSpace(p.StockCode))
                lines.Add(p.StockCode + " " + (p.StockName ?? ""));
            return lines;
        }

        /// <summary>A row as "Caption : value" pairs of its filled fields, as the app's report page shows it.</summary>
        public static string RowText(object row)
        {
            var parts = new List<string>();
            foreach (var property in row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = property.GetValue(row);
                if (value == null || value is IEnumerable && !(value is string))
                    continue;
                string text;
                if (value is DateTime d)
                    text = d.ToString("dd-MM-yyyy");
                else if (value is double n)
                    text = n.ToString("N2", CultureInfo.GetCultureInfo("tr-TR"));
                else
                    text = value.ToString();
                if (string.IsNullOrWhiteSpace(text))
                    continue;
                parts.Add(property.Name + ": " + text);
            }
            return string.Join("  ", parts);
        }

        /// <summary>Splits a long row into lines of at most width characters.</summary>
        private static IEnumerable<string> Wrap(string text, int width)
        {
            var rest = text ?? "";
            while (rest.Length > width)
            {
                var cut = rest.LastIndexOf(' ', width);
                if (cut <= 0)
                    cut = width;
                yield return rest.Substring(0, cut);
                rest = rest.Substring(cut).TrimStart();
            }
            yield return rest;
        }

        public static byte[] Pdf(string title, List<string> header, List<string> rows)
        {
            var lines = new List<string> { title ?? "" };
            lines.AddRange(header);
            lines.Add("");
            var i = 0;
            foreach (var row in rows)
            {
                i++;
                var first = true;
                foreach (var part in Wrap(row, 100))
                {
                    lines.Add((first ? i + ". " : "    ") + part);
                    first = false;
                }
            }
            return Endpoints.Pdf(lines);
        }
    }

    /// <summary>The report calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class ReportMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string EmailEmpty(Languages l) => Pick(l, "E-posta adresi boş olamaz.", "The e-mail address cannot be empty");
        public static string EmailSent(Languages l, string to) => Pick(l, "Rapor e-posta ile gönderildi: ", "The report was sent by e-mail: ") + to;
        public static string NoRows(Languages l) => Pick(l, "Raporda gösterilecek kayıt yok.", "The report has no rows");
        public static string ReportUnknown(Languages l, string name) => Pick(l, "Bilinmeyen rapor: ", "Unknown report: ") + name;
        public static string TemplateNotFound(Languages l, string user) => Pick(l, "Bu kullanıcının yedeklenmiş rapor tasarımı yok: ", "No report designs backed up for this user: ") + user;
    }
}
