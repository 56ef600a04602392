/*
 * Gets report data from a remote service for the app's report screens. Most methods create a
 * ServiceObject for the expected result type. They call GetData with a number, a route and the
 * caller's parameters, and return the eOperationResult as it comes back. Customer and stock
 * reports first check the active user's isActiveCyphCodes flag. When it is set, they read a code
 * string from a local database and write it into Parameters.CyphCodes, which changes the caller's
 * object before it is sent. DailySummary is the exception: it checks the server connection itself,
 * uses ReportService, parses JSON and returns null on failure. The print and email methods, and
 * the comma-split of the user's report list, round out the class.
 */
using PriroVik.EntityMain.Bank.BankCard;
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.Report.Collection;
using PriroVik.EntityMain.Report.DailySummary;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.GPS;
using eGpsTrack = PriroVik.EntityMain.User.eGpsTrack;
using PriroVik.Model.Report.Bank;
using PriroVik.Model.Report.Cash;
using PriroVik.Model.Report.Customer.Balance;
using PriroVik.Model.Report.Customer.CheckBond;
using PriroVik.Model.Report.Customer.DailyTransaction;
using PriroVik.Model.Report.Customer.Extre;
using PriroVik.Model.Report.Customer.FicheCost;
using PriroVik.Model.Report.Customer.GPSReport;
using PriroVik.Model.Report.Customer.NotSales;
using PriroVik.Model.Report.Customer.TOPSALE_BUY;
using PriroVik.Model.Report.Customer.TopStock;
using PriroVik.Model.Report.Manager;
using PriroVik.Model.Report.Order.Pending;
using PriroVik.Model.Report.OtherReport.Salesman;
using PriroVik.Model.Report.Root;
using PriroVik.Model.Report.Stock.Balance;
using PriroVik.Model.Report.Stock.Cost;
using PriroVik.Model.Report.Stock.SerialLot;
using PriroVik.Model.Report.Stock.StockInWarehouse;
using PriroVik.Model.Report.Stock.TOPSALE_BUY;
using PriroVik.Model.Report.Stock.Transaction;
using PriroVik.Model.Report.Stock.WareHouseBalance;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Services;
using Newtonsoft.Json;
using PriroVik.Services.Report;

namespace PriroVik.Worker.Reports
{
    /// <summary>
    /// The class declares no fields. Each call reads what it needs from sData (active user,
    /// company, default language, connection check) and builds a fresh service object, so separate
    /// calls share nothing through this class.
    /// </summary>
    public class wReports : WorkerBase
    {
        /// <summary>
        /// Overwrites Parameters.Company with the session company from sData before posting, so any
        /// company the caller chose is replaced. The caller's object keeps that value after the
        /// call.
        /// </summary>
        public async Task<eOperationResult<string>> sendEmail(eReportParameter Parameters)
        {
            ServiceObject<string> _service = new ServiceObject<string>();
            Parameters.Company = sData.Company;

            return await _service.GetData(100, "SendEmail/Email", Parameters);
        }

        #region Report/Manager

        /// <summary>
        /// Unlike every other report method here, this one returns a bare list rather than an
        /// eOperationResult. A device with no server connection and a request that did not succeed
        /// both give null, so callers cannot tell them apart.
        /// </summary>
        public async Task<List<eDailySummary>> DailySummary(eDailySummarySP Parameters)
        {
            List<eDailySummary> Result = null;
            eOperationResult<List<eDailySummary>> sonuc = null;

            // The connection is checked before any request is built. When it fails, nothing is
            // sent and only a short message is shown.
            if (await sData.isServerConnected())
            {
                using (ReportService objs = new ReportService())
                {
                    sonuc = await objs.DailySummary(Parameters);
                    // A result with IsSucceeded false leaves Result null. On success, ReturnData
                    // is turned into text and parsed as a JSON list of eDailySummary. Text that
                    // does not parse makes DeserializeObject throw, and nothing in this method
                    // catches it.
                    if (sonuc.IsSucceeded)
                        Result = JsonConvert.DeserializeObject<List<eDailySummary>>(sonuc.ReturnData.ToString());
                }
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }

            // Holds the parsed list only on the connected, succeeded path; every other path
            // returns the initial null.
            return Result;
        }

        /// <summary>
        /// Sends Parameters exactly as given. The statement routes get no cyph-code step, unlike
        /// the balance and movement reports below.
        /// </summary>
        public async Task<eOperationResult<IList<eCExtreReport>>> customerExtre(eReportParameter Parameters)
        {
            ServiceObject<IList<eCExtreReport>> _service = new ServiceObject<IList<eCExtreReport>>();
            return await _service.GetData(50, "Report/CariExtre", Parameters);
        }

        /// <summary>
        /// Same flow as customerExtre, but it targets the stock variant of the statement route and
        /// passes 40 instead of 50 as the numeric argument.
        /// </summary>
        public async Task<eOperationResult<IList<eCExtreReport>>> customerExtreWithStock(eReportParameter Parameters)
        {
            ServiceObject<IList<eCExtreReport>> _service = new ServiceObject<IList<eCExtreReport>>();
            return await _service.GetData(40, "Report/StokluCariExtre", Parameters);
        }
        /// <summary>
        /// This pattern is shared by every customer report down to customerCheckBond. When the
        /// active user has isActiveCyphCodes set, a GeneralLocalDB is opened only for the lookup
        /// and disposed by using before the network call starts. CyphCode is asked for the
        /// CustomerCard module. When the flag is off, Parameters goes out untouched.
        /// </summary>
        public async Task<eOperationResult<IList<eCBalanceReport>>> customerBalance(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    // A blank or whitespace answer leaves Parameters.CyphCodes as the caller set
                    // it; any other answer replaces it. Because the object is changed in place,
                    // reusing one Parameters for a second report carries this code along.
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eCBalanceReport>> _service = new ServiceObject<IList<eCBalanceReport>>();
            return await _service.GetData(40, "Report/CariBakiyeListe", Parameters);
        }
        /// <summary>
        /// Applies the same CustomerCard filter as customerBalance, then asks for the route named
        /// for customers without activity.
        /// </summary>
        public async Task<eOperationResult<IList<eCNotSalesReport>>> customerNotSales(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eCNotSalesReport>> _service = new ServiceObject<IList<eCNotSalesReport>>();
            return await _service.GetData(40, "Report/HareketGormeyenCariler", Parameters);
        }
        /// <summary>
        /// customerTopSales and customerTopBuy share the eCTopSale_BuyReport row type and the same
        /// filter step; only the route differs.
        /// </summary>
        public async Task<eOperationResult<IList<eCTopSale_BuyReport>>> customerTopSales(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eCTopSale_BuyReport>> _service = new ServiceObject<IList<eCTopSale_BuyReport>>();
            return await _service.GetData(40, "Report/EncokSatisYapilanCari", Parameters);
        }
        public async Task<eOperationResult<IList<eCTopSale_BuyReport>>> customerTopBuy(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eCTopSale_BuyReport>> _service = new ServiceObject<IList<eCTopSale_BuyReport>>();
            return await _service.GetData(40, "Report/EncokAlimYapilanCari", Parameters);
        }
        /// <summary>
        /// The customer GPS report is filtered by the CustomerCard code. SalesmanGPSReport further
        /// down uses another route and applies no filter at all.
        /// </summary>
        public async Task<eOperationResult<IList<eCustomerGPS>>> gpsReport(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eCustomerGPS>> _service = new ServiceObject<IList<eCustomerGPS>>();
            return await _service.GetData(40, "Report/GPSRaporu", Parameters);
        }
        /// <summary>
        /// Per-customer stock preference report, still filtered by the customer-card code even
        /// though its rows concern stock.
        /// </summary>
        public async Task<eOperationResult<IList<eCTopStockReport>>> customerTopStocks(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }
            ServiceObject<IList<eCTopStockReport>> _service = new ServiceObject<IList<eCTopStockReport>>();
            return await _service.GetData(40, "Report/CariStokTercih", Parameters);
        }
        /// <summary>
        /// Customer movement list, using the same filter step and the same numeric argument of 40
        /// as the other customer reports.
        /// </summary>
        public async Task<eOperationResult<IList<eCDailyTransReport>>> customerDailyTransaction(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eCDailyTransReport>> _service = new ServiceObject<IList<eCDailyTransReport>>();
            return await _service.GetData(40, "Report/CariHareketListe", Parameters);
        }
        /// <summary>
        /// This is the last method to use the CustomerCard filter. checkBondDetail below returns
        /// the same row type without it.
        /// </summary>
        public async Task<eOperationResult<IList<eCCheckBondReport>>> customerCheckBond(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.CustomerCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eCCheckBondReport>> _service = new ServiceObject<IList<eCCheckBondReport>>();
            return await _service.GetData(40, "Report/MusteriCekSenetListe", Parameters);
        }
        /// <summary>
        /// The fiche cost report skips the cyph-code step and passes 160, higher than any customer
        /// or stock report in this file.
        /// </summary>
        public async Task<eOperationResult<IList<eCFicheCostReport>>> ficheCostReport(eReportParameter Parameters)
        {
            ServiceObject<IList<eCFicheCostReport>> _service = new ServiceObject<IList<eCFicheCostReport>>();
            return await _service.GetData(160, "Report/FisMaliyet", Parameters);
        }
        /// <summary>
        /// The stock reports repeat the customer pattern but ask CyphCode for the StockCard module.
        /// The code placed in Parameters.CyphCodes is therefore the stock-card one, not the
        /// customer one. These reports pass 60 up to stockTopBuy.
        /// </summary>
        public async Task<eOperationResult<IList<eStockBalanceReport>>> stockBalance(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockBalanceReport>> _service = new ServiceObject<IList<eStockBalanceReport>>();
            return await _service.GetData(60, "Report/StokBakiye", Parameters);
        }
        /// <summary>
        /// Per-warehouse stock balance report; the filter step is identical to stockBalance.
        /// </summary>
        public async Task<eOperationResult<IList<eStockWarehouseBalanceReport>>> stockWarehouseBalance(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockWarehouseBalanceReport>> _service = new ServiceObject<IList<eStockWarehouseBalanceReport>>();
            return await _service.GetData(60, "Report/DepodakiUrunler", Parameters);
        }
        /// <summary>
        /// Asks which warehouses hold a product. Which product is queried must already be inside
        /// Parameters, since nothing here sets it.
        /// </summary>
        public async Task<eOperationResult<IList<eStockInWarehouseReport>>> stockInWarehouse(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockInWarehouseReport>> _service = new ServiceObject<IList<eStockInWarehouseReport>>();
            return await _service.GetData(60, "Report/UrunHangiDepolarda", Parameters);
        }
        /// <summary>
        /// Returns eStockBalanceReport rows, the same shape as stockBalance, from a different
        /// route.
        /// </summary>
        public async Task<eOperationResult<IList<eStockBalanceReport>>> stockNotSales(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockBalanceReport>> _service = new ServiceObject<IList<eStockBalanceReport>>();
            return await _service.GetData(60, "Report/HareketGormeyenStoklar", Parameters);
        }
        /// <summary>
        /// stockTopSales and stockTopBuy share eStockTopSale_BuyReport and differ only by route.
        /// </summary>
        public async Task<eOperationResult<IList<eStockTopSale_BuyReport>>> stockTopSales(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockTopSale_BuyReport>> _service = new ServiceObject<IList<eStockTopSale_BuyReport>>();
            return await _service.GetData(60, "Report/EncokSatilanStok", Parameters);
        }
        public async Task<eOperationResult<IList<eStockTopSale_BuyReport>>> stockTopBuy(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockTopSale_BuyReport>> _service = new ServiceObject<IList<eStockTopSale_BuyReport>>();
            return await _service.GetData(60, "Report/EncokAlinanStok", Parameters);
        }
        /// <summary>
        /// From here the stock reports pass 120 instead of 60 as the numeric argument.
        /// </summary>
        public async Task<eOperationResult<IList<eStockCostReport>>> stockCost(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockCostReport>> _service = new ServiceObject<IList<eStockCostReport>>();
            return await _service.GetData(120, "Report/StokEnvanter", Parameters);
        }
        /// <summary>
        /// Stock movement list, filtered by the StockCard code like the other stock reports.
        /// </summary>
        public async Task<eOperationResult<IList<eStockTransactionReport>>> stockTransaction(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eStockTransactionReport>> _service = new ServiceObject<IList<eStockTransactionReport>>();
            return await _service.GetData(120, "Report/StokHareketListe", Parameters);
        }
        /// <summary>
        /// The serial and lot report also uses the StockCard filter and the same 120 as stockCost
        /// and stockTransaction.
        /// </summary>
        public async Task<eOperationResult<IList<eSerialLotReport>>> SeriLot(eReportParameter Parameters)
        {
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    string sonuc = db.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                    if (!string.IsNullOrWhiteSpace(sonuc))
                        Parameters.CyphCodes = sonuc;
                }

            ServiceObject<IList<eSerialLotReport>> _service = new ServiceObject<IList<eSerialLotReport>>();
            return await _service.GetData(120, "Report/SeriLot", Parameters);
        }
        /// <summary>
        /// From here to GeneralAnalyses no method touches Parameters. Each only pairs a result type
        /// with a route and a number.
        /// </summary>
        public async Task<eOperationResult<IList<eOrderPendingReport>>> PendingOrders(eReportParameter Parameters)
        {
            ServiceObject<IList<eOrderPendingReport>> _service = new ServiceObject<IList<eOrderPendingReport>>();
            return await _service.GetData(40, "Report/BekleyenSiparisler", Parameters);
        }
        /// <summary>
        /// Returns one eManagerMainReport object rather than a list.
        /// </summary>
        public async Task<eOperationResult<eManagerMainReport>> ManagerMainReport(eReportParameter Parameters)
        {
            ServiceObject<eManagerMainReport> _service = new ServiceObject<eManagerMainReport>();
            return await _service.GetData(60, "Report/ManagerMainReport", Parameters);
        }
        /// <summary>
        /// cashCardList and cashLineDetail, like the bank pair below, form a list and a detail
        /// route. The card a detail call refers to must travel inside Parameters, because these
        /// methods add nothing.
        /// </summary>
        public async Task<eOperationResult<IList<eCashCard>>> cashCardList(eReportParameter Parameters)
        {
            ServiceObject<IList<eCashCard>> _service = new ServiceObject<IList<eCashCard>>();
            return await _service.GetData(60, "Report/CashCardList", Parameters);
        }
        public async Task<eOperationResult<IList<eCashLine>>> cashLineDetail(eReportParameter Parameters)
        {
            ServiceObject<IList<eCashLine>> _service = new ServiceObject<IList<eCashLine>>();
            return await _service.GetData(60, "Report/CashLineDetail", Parameters);
        }
        /// <summary>
        /// Bank counterpart of cashCardList, using the same numeric argument of 60.
        /// </summary>
        public async Task<eOperationResult<IList<eBankCard>>> bankCardList(eReportParameter Parameters)
        {
            ServiceObject<IList<eBankCard>> _service = new ServiceObject<IList<eBankCard>>();
            return await _service.GetData(60, "Report/BankCardList", Parameters);
        }
        public async Task<eOperationResult<IList<eBankLine>>> bankLineDetail(eReportParameter Parameters)
        {
            ServiceObject<IList<eBankLine>> _service = new ServiceObject<IList<eBankLine>>();
            return await _service.GetData(60, "Report/BankLineDetail", Parameters);
        }
        /// <summary>
        /// checkSummary and bondSummary share eManagerCheckBondSummary and differ only by route.
        /// </summary>
        public async Task<eOperationResult<IList<eManagerCheckBondSummary>>> checkSummary(eReportParameter Parameters)
        {
            ServiceObject<IList<eManagerCheckBondSummary>> _service = new ServiceObject<IList<eManagerCheckBondSummary>>();
            return await _service.GetData(60, "Report/CheckSummary", Parameters);
        }
        public async Task<eOperationResult<IList<eManagerCheckBondSummary>>> bondSummary(eReportParameter Parameters)
        {
            ServiceObject<IList<eManagerCheckBondSummary>> _service = new ServiceObject<IList<eManagerCheckBondSummary>>();
            return await _service.GetData(60, "Report/BondSummary", Parameters);
        }
        /// <summary>
        /// Reuses the customer row type eCCheckBondReport but, unlike customerCheckBond, sends no
        /// cyph-code filter and passes 40.
        /// </summary>
        public async Task<eOperationResult<IList<eCCheckBondReport>>> checkBondDetail(eReportParameter Parameters)
        {
            ServiceObject<IList<eCCheckBondReport>> _service = new ServiceObject<IList<eCCheckBondReport>>();
            return await _service.GetData(40, "Report/CheckBondDetail", Parameters);
        }

        /// <summary>
        /// 600 is by far the largest numeric argument in the file; every other call passes between
        /// 40 and 160.
        /// </summary>
        public async Task<eOperationResult<IList<eManagerAnalysis>>> GeneralAnalyses(eReportParameter Parameters)
        {
            ServiceObject<IList<eManagerAnalysis>> _service = new ServiceObject<IList<eManagerAnalysis>>();
            return await _service.GetData(600, "Report/GeneralAnalyses", Parameters);
        }

        #endregion

        /// <summary>
        /// Printing goes through PrinterService.PrintData instead of ServiceObject.GetData. The
        /// result carries the same type as the input, so the caller gets an eFichePrint back.
        /// </summary>
        public async Task<eOperationResult<eFichePrint>> PrintFiche(eFichePrint Params)
        {
            PrinterService<eFichePrint> _service = new PrinterService<eFichePrint>();
            return await _service.PrintData(40, "Printer/PrintFiche", Params);
        }
        /// <summary>
        /// Same as PrintFiche for collection receipts. Neither print method sets Language, while
        /// the email methods below do.
        /// </summary>
        public async Task<eOperationResult<eCollectionPrint>> PrintCollection(eCollectionPrint Params)
        {
            PrinterService<eCollectionPrint> _service = new PrinterService<eCollectionPrint>();
            return await _service.PrintData(40, "Printer/PrintCollection", Params);
        }

        /// <summary>
        /// Stamps the fiche with sData.DefaultLanguage before posting, replacing any language the
        /// caller set. The caller's object keeps the new value.
        /// </summary>
        public async Task<eOperationResult<eFichePrint>> EmailFiche(eFichePrint Params)
        {
            Params.Language = sData.DefaultLanguage;
            ServiceObject<eFichePrint> _service = new ServiceObject<eFichePrint>();
            return await _service.GetData(60, "SendEmail/SendFicheEmail", Params);
        }
        /// <summary>
        /// Same language stamping as EmailFiche, applied to a collection receipt and sent to the
        /// collection email route.
        /// </summary>
        public async Task<eOperationResult<eCollectionPrint>> EmailCollection(eCollectionPrint Params)
        {
            Params.Language = sData.DefaultLanguage;
            ServiceObject<eCollectionPrint> _service = new ServiceObject<eCollectionPrint>();
            return await _service.GetData(60, "SendEmail/SendCollectionEmail", Params);
        }

        /// <summary>
        /// Calls a User route rather than a Report route. eGpsTrack here is the EntityMain.User
        /// type chosen by the alias at the top of the file.
        /// </summary>
        public async Task<eOperationResult<IList<eGpsTrack>>> SalesmanGPSReport(eReportParameter Parameters)
        {
            ServiceObject<IList<eGpsTrack>> _service = new ServiceObject<IList<eGpsTrack>>();
            return await _service.GetData(120, "User/GpsTrackingList", Parameters);
        }
        /// <summary>
        /// Salesman route list, sent with Parameters unchanged and returned as eRootReport rows.
        /// </summary>
        public async Task<eOperationResult<IList<eRootReport>>> SalesmanRouteList(eReportParameter Parameters)
        {
            ServiceObject<IList<eRootReport>> _service = new ServiceObject<IList<eRootReport>>();
            return await _service.GetData(60, "Report/SaticiRotaRapor", Parameters);
        }
        /// <summary>
        /// Salesman summary rows, taking the same unfiltered path as the other salesman reports.
        /// </summary>
        public async Task<eOperationResult<IList<eSalesmanSummaryReport>>> SalesmanDailyReport(eReportParameter Parameters)
        {
            ServiceObject<IList<eSalesmanSummaryReport>> _service = new ServiceObject<IList<eSalesmanSummaryReport>>();
            return await _service.GetData(60, "Report/GetSalesmanSummary", Parameters);
        }

        /// <summary>
        /// Builds the report names the active user may open from UserDetail.Reports, a
        /// comma-separated string, and returns null when no user is active. Pieces are not trimmed
        /// or de-duplicated. For example, "A, B,B" gives "A", " B" and "B", and an empty string
        /// gives a one-element list holding an empty string.
        /// </summary>
        public List<string> UserReportsForAuthorize()
        {
            if (sData.ActiveUser != null)
            {
                // Split is called on Reports directly, so Reports must be set whenever a user is
                // active.
                string[] reportNameList = sData.ActiveUser.UserDetail.Reports.Split(',');
                if (reportNameList != null)
                    return reportNameList.ToList();
                else
                    return null;
            }
            else return null;
        }
    }
}
