/*
 * Fetches the rows for the report chosen by _Parameters.ReportName and hands them, untyped, to
 * OnAppearing in the other part of ReportPage, which turns them into list text. Most names go
 * through a wReports call whose ReturnData text Json.NET parses into a list of report wrappers;
 * the rows are then the Hareketler collection of the first wrapper. A few cases keep the parsed
 * list itself. The order, invoice and waybill lists build an eTempFicheParameters from _Parameters
 * and the active user in sData and call wFicheManager.FicheList. The visit list goes through
 * VisitService. Every branch only writes to the one shared result, so an unknown name or an empty
 * answer returns the initial not-found result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.Report;
using PriroVik.Model.Report.Bank;
using PriroVik.Model.Report.Cash;
using PriroVik.Model.Report.Customer.Balance;
using PriroVik.Model.Report.Customer.CheckBond;
using PriroVik.Model.Report.Customer.DailyTransaction;
using PriroVik.Model.Report.Customer.Extre;
using PriroVik.Model.Report.Customer.ExtreWithStock;
using PriroVik.Model.Report.Customer.FicheCost;
using PriroVik.Model.Report.Customer.GPSReport;
using PriroVik.Model.Report.Customer.NotSales;
using PriroVik.Model.Report.Customer.TOPSALE_BUY;
using PriroVik.Model.Report.Customer.TopStock;
using PriroVik.Model.Report.Order.Pending;
using PriroVik.Model.Report.Root;
using PriroVik.Model.Report.Stock.Balance;
using PriroVik.Model.Report.Stock.Cost;
using PriroVik.Model.Report.Stock.SerialLot;
using PriroVik.Model.Report.Stock.StockInWarehouse;
using PriroVik.Model.Report.Stock.TOPSALE_BUY;
using PriroVik.Model.Report.Stock.Transaction;
using PriroVik.Model.Report.Stock.WareHouseBalance;
using PriroVik.Model.Visit;
using PriroVik.Services.Visit;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.Reports;
using PriroVik.Model.Report.OtherReport.Salesman;
using MobileLanguages.Language.Common;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class ReportPage : mContentPage
    {
        /// <summary>
        /// Each case creates its worker in a using block, so the worker is disposed when the case
        /// ends, even if the awaited call throws. Nothing is caught here, and any exception from a
        /// worker or from JSON parsing reaches the catch in OnAppearing, which shows the exception
        /// text.
        /// </summary>
        private async Task<eOperationResult<object>> reportData()
        {
            // The result starts as a failed result built from lngCommon.RecordNotFound. A case
            // that gets a successful answer with no rows never changes it, so the user sees the
            // not-found text instead of an empty list.
            eOperationResult<object> result = new eOperationResult<object>(eOperationResultType.Failed, "", lngCommon.RecordNotFound);
            // Report names are matched as exact, case-sensitive strings; a name spelled or cased
            // differently falls through to default.
            switch (_Parameters.ReportName)
            {
                // This case sets the pattern most wReports cases follow: call the worker with the
                // whole _Parameters object, then parse ReturnData only if the call succeeded.
                case "CariBakiyeListe":
                    using (var wr = new wReports())
                    {
                        // The worker gets _Parameters unchanged, so the dates, customer codes and
                        // other filters set before opening the page pass straight through.
                        var res = await wr.customerBalance(_Parameters);
                        if (res.IsSucceeded)
                        {
                            // ReturnData is turned into text with ToString and parsed as JSON. The
                            // answer is a list of eCBalanceReport wrappers, not the rows
                            // themselves.
                            var datalist = JsonConvert.DeserializeObject<IList<eCBalanceReport>>(res.ReturnData.ToString());
                            // Json.NET returns null for a JSON text of null, and this check stops
                            // that case before the first element is read.
                            if (datalist != null)
                            {
                                // Only the first wrapper is read. Its Hareketler collection
                                // becomes the report rows, and any further wrappers are ignored.
                                var items = datalist[0].Hareketler;
                                // A null or empty Hareketler leaves the initial not-found result
                                // in place, rather than reporting success with zero rows.
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            // A failed call replaces the default text with the worker's own
                            // message, so the page shows the service's reason. ReturnData is
                            // cleared so that OnAppearing takes its failure branch.
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The flow matches the balance list, but customerExtre is paired with the
                // eCExtreReport wrapper. Each case has to parse into the wrapper that belongs to
                // its own worker method.
                case "CariExtre":
                    using (var wr = new wReports())
                    {
                        var res = await wr.customerExtre(_Parameters);
                        if (res.IsSucceeded)
                        {
                            // The wrapper type fixes which class the Hareketler rows are, and
                            // RowText later reads its columns from that class by reflection.
                            var datalist = JsonConvert.DeserializeObject<IList<eCExtreReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // customerExtreWithStock is paired with eCStockExtreReport and handled like the
                // other wrapper-based cases.
                case "StokluCariExtre":
                    using (var wr = new wReports())
                    {
                        var res = await wr.customerExtreWithStock(_Parameters);
                        if (res.IsSucceeded)
                        {
                            // Only the parse type differs from the plain statement; the null,
                            // first-element and empty checks are the same.
                            var datalist = JsonConvert.DeserializeObject<IList<eCStockExtreReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The customerDailyTransaction answer is wrapped in eCDailyTransReport, and the
                // rows are the first element's Hareketler.
                case "CariHareketListe":
                    using (var wr = new wReports())
                    {
                        // The date range for the transaction list comes from whatever Date1 and
                        // Date2 _Parameters carries, since the object is passed as a whole.
                        var res = await wr.customerDailyTransaction(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCDailyTransReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // customerTopStocks is paired with eCTopStockReport.
                case "CariStokTercih":
                    using (var wr = new wReports())
                    {
                        var res = await wr.customerTopStocks(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCTopStockReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // customerNotSales is paired with eCNotSalesReport and handled the same way.
                case "HareketGormeyenCariler":
                    using (var wr = new wReports())
                    {
                        var res = await wr.customerNotSales(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCNotSalesReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                // An empty answer here gives the not-found text, not a success
                                // message.
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // EncokSatisYapilanCari and EncokAlimYapilanCari call different worker methods
                // (customerTopSales and customerTopBuy) but parse into the same
                // eCTopSale_BuyReport wrapper. Their rows therefore have one shape.
                case "EncokSatisYapilanCari":
                    using (var wr = new wReports())
                    {
                        var res = await wr.customerTopSales(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCTopSale_BuyReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // This is the purchase-side twin of the case above. The worker method differs, and
                // the parse and checks are identical.
                case "EncokAlimYapilanCari":
                    using (var wr = new wReports())
                    {
                        var res = await wr.customerTopBuy(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCTopSale_BuyReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // Unlike the wrapper cases, the JSON here is a plain list of eCustomerGPS rows,
                // and that list is returned as is.
                case "GPSRaporu":
                    using (var wr = new wReports())
                    {
                        var res = await wr.gpsReport(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCustomerGPS>>(res.ReturnData.ToString());
                            // Emptiness is checked on the parsed list itself, because there is no
                            // Hareketler level to unwrap.
                            if (datalist != null && datalist.Count > 0)
                            {
                                result.IsSucceeded = true;
                                result.ReturnData = datalist;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // ficheCostReport is paired with eCFicheCostReport.
                case "FisMaliyet":
                    using (var wr = new wReports())
                    {
                        var res = await wr.ficheCostReport(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCFicheCostReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // customerCheckBond parses into eCCheckBondReport, the same wrapper that the
                // CheckDetail and BondDetail cases use.
                case "MusteriCekSenetListe":
                    using (var wr = new wReports())
                    {
                        var res = await wr.customerCheckBond(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eCCheckBondReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The order list goes through wFicheManager instead of wReports, and gets its
                // filters as an eTempFicheParameters built here rather than the raw _Parameters.
                case "SiparisListesi":
                    using (var wr = new wFicheManager())
                    {
                        // Dates are sent as text in yyyy-MM-dd form, with a four-digit year and a
                        // zero-padded month and day, so day 5 becomes 05. Here GCFlaq is passed as
                        // TRCODE, while the invoice and waybill cases pass it as InputOutput. The
                        // salesman, own-fiche and own-branch limits come from sData.ActiveUser,
                        // not from the report parameters. FactoryNR is 0 when the user has no
                        // Factory.
                        eTempFicheParameters p = new eTempFicheParameters
                        {
                            FicheSource = 3,
                            BeginDate = _Parameters.Date1.ToString("yyyy-MM-dd"),
                            EndDate = _Parameters.Date2.ToString("yyyy-MM-dd"),
                            CustomerCode = _Parameters.CustomerCode,
                            CustomerCode2 = _Parameters.CustomerCode2,
                            TRCODE = _Parameters.GCFlaq,
                            SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF,
                            OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches,
                            OnlyOwnBranch = sData.ActiveUser.AuthorizationDetail.OnlyOwnBranch,
                            BranchID = _Parameters.BranchNR,
                            WarehouseNR = _Parameters.WarehouseNR,
                            FactoryNR = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR,
                            ForReport = _Parameters.ForReport,
                        };
                        // The customer custom SQL is attached only when isActiveCSpecodes is set;
                        // otherwise CustomerCustomSql is not assigned here.
                        if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
                        {
                            p.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                        }
                        // FicheList returns the list directly, not an operation result, so there
                        // is no service message to pass on.
                        var datalist = await wr.FicheList(p);
                        // A null list sets the not-found message explicitly. A non-null empty list
                        // keeps the initial result, which is built from the same
                        // lngCommon.RecordNotFound, so the user sees the same outcome either way.
                        if (datalist != null)
                        {
                            if (datalist != null && datalist.Count > 0)
                            {
                                result.IsSucceeded = true;
                                result.ReturnData = datalist;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = lngCommon.RecordNotFound;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // Pending orders use wReports.PendingOrders and the wrapper pattern with
                // eOrderPendingReport, not the FicheList path that SiparisListesi uses.
                case "BekleyenSiparisler":
                    using (var wr = new wReports())
                    {
                        var res = await wr.PendingOrders(_Parameters);
                        if (res.IsSucceeded)
                        {
                            // The rows come from the first eOrderPendingReport's Hareketler,
                            // checked for null and emptiness like the other wrapper cases.
                            var datalist = JsonConvert.DeserializeObject<IList<eOrderPendingReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // SatisFaturaListesi and AlisFaturaListesi build identical parameters with
                // FicheSource 1. Which invoices come back depends only on the GCFlaq value in
                // _Parameters, passed here as InputOutput.
                case "SatisFaturaListesi":
                    using (var wr = new wFicheManager())
                    {
                        eTempFicheParameters p = new eTempFicheParameters
                        {
                            FicheSource = 1,
                            BeginDate = _Parameters.Date1.ToString("yyyy-MM-dd"),
                            EndDate = _Parameters.Date2.ToString("yyyy-MM-dd"),
                            InputOutput = _Parameters.GCFlaq,
                            CustomerCode = _Parameters.CustomerCode,
                            CustomerCode2 = _Parameters.CustomerCode2,
                            SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF,
                            OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches,
                            OnlyOwnBranch = sData.ActiveUser.AuthorizationDetail.OnlyOwnBranch,
                            BranchID = _Parameters.BranchNR,
                            WarehouseNR = _Parameters.WarehouseNR,
                            FactoryNR = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR,
                            ForReport = _Parameters.ForReport,
                        };
                        if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
                        {
                            p.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                        }
                        // The result is read the same way as in the order list: null gets an
                        // explicit not-found message, and empty keeps the initial result.
                        var datalist = await wr.FicheList(p);
                        if (datalist != null)
                        {
                            if (datalist != null && datalist.Count > 0)
                            {
                                result.IsSucceeded = true;
                                result.ReturnData = datalist;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = lngCommon.RecordNotFound;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // Apart from the report name, this case matches the sales invoice case field for
                // field, including the custom SQL rule.
                case "AlisFaturaListesi":
                    using (var wr = new wFicheManager())
                    {
                        eTempFicheParameters p = new eTempFicheParameters
                        {
                            FicheSource = 1,
                            BeginDate = _Parameters.Date1.ToString("yyyy-MM-dd"),
                            EndDate = _Parameters.Date2.ToString("yyyy-MM-dd"),
                            InputOutput = _Parameters.GCFlaq,
                            CustomerCode = _Parameters.CustomerCode,
                            CustomerCode2 = _Parameters.CustomerCode2,
                            SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF,
                            OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches,
                            OnlyOwnBranch = sData.ActiveUser.AuthorizationDetail.OnlyOwnBranch,
                            BranchID = _Parameters.BranchNR,
                            WarehouseNR = _Parameters.WarehouseNR,
                            FactoryNR = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR,
                            ForReport = _Parameters.ForReport,
                        };
                        if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
                        {
                            p.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                        }
                        var datalist = await wr.FicheList(p);
                        if (datalist != null)
                        {
                            if (datalist != null && datalist.Count > 0)
                            {
                                result.IsSucceeded = true;
                                result.ReturnData = datalist;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = lngCommon.RecordNotFound;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The waybill list uses FicheSource 2. It is the only fiche case that also passes
                // on _Parameters.NoInvoiceWaybill.
                case "IrsaliyeListesi":
                    using (var wr = new wFicheManager())
                    {
                        eTempFicheParameters p = new eTempFicheParameters
                        {
                            FicheSource = 2,
                            BeginDate = _Parameters.Date1.ToString("yyyy-MM-dd"),
                            EndDate = _Parameters.Date2.ToString("yyyy-MM-dd"),
                            InputOutput = _Parameters.GCFlaq,
                            CustomerCode = _Parameters.CustomerCode,
                            CustomerCode2 = _Parameters.CustomerCode2,
                            SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF,
                            OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches,
                            OnlyOwnBranch = sData.ActiveUser.AuthorizationDetail.OnlyOwnBranch,
                            BranchID = _Parameters.BranchNR,
                            WarehouseNR = _Parameters.WarehouseNR,
                            FactoryNR = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR,
                            ForReport = _Parameters.ForReport,
                            NoInvoiceWaybill = _Parameters.NoInvoiceWaybill,
                        };
                        if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
                        {
                            p.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                        }
                        // The waybill rows go to the page untouched, with no post-processing of
                        // dates or fields.
                        var datalist = await wr.FicheList(p);
                        if (datalist != null)
                        {
                            if (datalist != null && datalist.Count > 0)
                            {
                                result.IsSucceeded = true;
                                result.ReturnData = datalist;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = lngCommon.RecordNotFound;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // stockBalance is paired with eStockBalanceReport.
                case "StokBakiye":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockBalance(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eStockBalanceReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // stockWarehouseBalance is paired with eStockWarehouseBalanceReport.
                case "DepodakiUrunler":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockWarehouseBalance(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eStockWarehouseBalanceReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // stockInWarehouse is paired with eStockInWarehouseReport.
                case "UrunHangiDepolarda":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockInWarehouse(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eStockInWarehouseReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The stockNotSales answer is parsed with eStockBalanceReport, the same wrapper as
                // StokBakiye, so its rows have the stock balance shape.
                case "HareketGormeyenStoklar":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockNotSales(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var datalist = JsonConvert.DeserializeObject<IList<eStockBalanceReport>>(res.ReturnData.ToString());
                            if (datalist != null)
                            {
                                var items = datalist[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }


                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // EncokSatilanStok and EncokAlinanStok share the eStockTopSale_BuyReport wrapper
                // and differ only in calling stockTopSales or stockTopBuy.
                case "EncokSatilanStok":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockTopSales(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eStockTopSale_BuyReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // This is the purchase-side counterpart; the parse, the first-element read and the
                // empty check are unchanged.
                case "EncokAlinanStok":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockTopBuy(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eStockTopSale_BuyReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // stockCost is paired with eStockCostReport.
                case "StokEnvanter":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockCost(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eStockCostReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // stockTransaction is paired with eStockTransactionReport.
                case "StokHareketListe":
                    using (var wr = new wReports())
                    {
                        var res = await wr.stockTransaction(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eStockTransactionReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The SeriLot worker method is paired with eSerialLotReport.
                case "SeriLot":
                    using (var wr = new wReports())
                    {
                        var res = await wr.SeriLot(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eSerialLotReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // CashLineDetail returns the parsed eCashLine list itself, with no wrapper to
                // unwrap.
                case "CashLineDetail":
                    using (var wr = new wReports())
                    {
                        var res = await wr.cashLineDetail(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eCashLine>>(res.ReturnData.ToString());
                            // Success needs at least one line; otherwise the not-found result
                            // stays.
                            if (srmpData != null && srmpData.Count > 0)
                            {
                                result.IsSucceeded = true;
                                result.ReturnData = srmpData;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // Bank lines follow the cash-line case: a plain eBankLine list, returned directly
                // when it is non-empty.
                case "BankLineDetail":
                    using (var wr = new wReports())
                    {
                        var res = await wr.bankLineDetail(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eBankLine>>(res.ReturnData.ToString());
                            if (srmpData != null && srmpData.Count > 0)
                            {
                                result.IsSucceeded = true;
                                result.ReturnData = srmpData;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // CheckDetail and BondDetail run the same code. Both call checkBondDetail with
                // _Parameters and parse eCCheckBondReport, so whatever separates them has to come
                // from _Parameters itself.
                case "CheckDetail":
                    using (var wr = new wReports())
                    {
                        var res = await wr.checkBondDetail(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eCCheckBondReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The code is the same as CheckDetail.
                case "BondDetail":
                    using (var wr = new wReports())
                    {
                        var res = await wr.checkBondDetail(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eCCheckBondReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // The visit list uses VisitService with its own eVisitSP filter. It takes only the
                // two dates from _Parameters, and the salesman, the own-fiche flag and the company
                // come from sData.
                case "ZiyaretListesi":
                    using (var wr = new VisitService())
                    {
                        var r = new eVisitSP();
                        eOperationResult<List<eVisit>> res;
                        {
                            r.Date1 = _Parameters.Date1;
                            r.Date2 = _Parameters.Date2;
                            r.OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches;
                            r.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                            r.CompanyID = sData.Company.ID;
                        }
                        // The request is sent only after all filter fields are set in the block
                        // above.
                        res = await wr.VisitList(r);
                        if (res.IsSucceeded)
                        {
                            // As in the wReports cases, ReturnData is parsed from its text form
                            // rather than used as a typed list.
                            var datalist = JsonConvert.DeserializeObject<IList<eVisit>>(res.ReturnData.ToString());
                            if (datalist != null && datalist != null && datalist.Count > 0)
                            {
                                // Each visit's StartDate is rewritten through
                                // sData.DateStringFromDatabase before display. The loop changes
                                // the parsed objects in place, and it runs only when at least one
                                // visit came back.
                                for (int i = 0; i < datalist.Count; i++)
                                    datalist[i].StartDate = sData.DateStringFromDatabase(datalist[i].StartDate);

                                result.IsSucceeded = true;
                                result.ReturnData = datalist;
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // SalesmanRouteList is paired with eRootReport.
                case "SaticiRotaRapor":
                    using (var wr = new wReports())
                    {
                        var res = await wr.SalesmanRouteList(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eRootReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // SalesmanDailyReport is paired with eSalesmanSummaryReport, the last
                // wrapper-based case.
                case "SaticiGunlukRapor":
                    using (var wr = new wReports())
                    {
                        var res = await wr.SalesmanDailyReport(_Parameters);
                        if (res.IsSucceeded)
                        {
                            var srmpData = JsonConvert.DeserializeObject<IList<eSalesmanSummaryReport>>(res.ReturnData.ToString());
                            if (srmpData != null)
                            {
                                var items = srmpData[0].Hareketler;
                                if (items != null && items.Count > 0)
                                {
                                    result.IsSucceeded = true;
                                    result.ReturnData = items;
                                }
                            }
                        }
                        else
                        {
                            result.IsSucceeded = false;
                            result.Message = res.Message;
                            result.ReturnData = null;
                        }
                    }
                    break;
                // An unknown report name skips all fetching and returns the initial not-found
                // result.
                default:
                    break;
            }

            // ReturnData holds whichever list the case produced, typed as object. OnAppearing only
            // needs it to be IEnumerable.
            return result;
        }
    }
}
