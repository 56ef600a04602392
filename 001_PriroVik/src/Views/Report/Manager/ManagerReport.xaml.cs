/*
 * Shows a manager summary report for the date range picked on screen, and opens detail report
 * pages from it. Each change to the period segment or to either date picker runs ManagerMain.
 * ManagerMain posts the company and the two dates to wReports and binds the deserialized summary
 * as the page's BindingContext. A version counter makes sure only the newest of several
 * overlapping requests is applied. The tap handlers build an eReportParameter from the same dates
 * and either fetch a list and push a list page, or push a ReportPage directly. OnSizeAllocated
 * adjusts the side padding of the date group to the device type and orientation.
 */
using PriroVik.EntityMain.Report;
using PriroVik.Helper;
using PriroVik.Worker.Reports;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Main;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Manager
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerReport : CustomControls.mContentPage
    {
        /// <summary>
        /// Authorization details of the active user, captured once at construction; the invoice and
        /// order handlers read OnlyOwnBranch from it to decide whether to restrict the report to
        /// the user's own branch and warehouse.
        /// </summary>
        PriroVik.EntityMain.User.eAuthorization _Auth;
        PriroVik.EntityMain.User.eGeneralSettings _General;
        /// <summary>
        /// Incremented at the start of every ManagerMain call; a call whose number no longer
        /// matches after its await knows a newer call has started and drops its own response.
        /// </summary>
        int _managerMainVersion;

        public ManagerReport()
        {
            // These are read before InitializeComponent, so they are already set if any handler
            // wired in XAML runs while the page is being built.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            InitializeComponent();
            Title = lngMain.ManagerForMenuPage;

            List<string> period = sData.DatePeriods();
            SegDateControl.ItemsSource = period;
            SegDateControl.VisibleSegmentsCount = period.Count;
            // Moving to index 1 and then to 0 guarantees the selection really changes and ends on
            // the first period, even if the control already started at 0.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;

            // This load always runs at construction, whether or not the selection change above
            // already started one; the version counter keeps only the latest result.
            ManagerMain();

            // ManagerMain is async void and returns here at its first await, so this hide can run
            // while the request is still pending; ManagerMain hides the indicator again once a
            // current response arrives.
            sData.hideIndicator(indicator);
        }

        private async void ManagerMain()
        {
            sData.showIndicator(indicator);
            using (wReports w = new wReports())
            {
                eReportParameter param = new eReportParameter();
                param.Company = sData.Company;
                param.Date1 = dtBeginDate.Date.Date;
                param.Date2 = dtEndDate.Date.Date;
                // Example: a segment change starts call 1 and a date change then starts call 2; if
                // call 1 finishes last, 1 != 2 and it returns without touching BindingContext or
                // the indicator.
                int version = ++_managerMainVersion;
                var response = await w.ManagerMainReport(param);
                // A stale call returns before SetAuthorized and hideIndicator, leaving both to the
                // newest call.
                if (version != _managerMainVersion)
                    return;
                if (response.IsSucceeded)
                {
                    BindingContext = JsonConvert.DeserializeObject<Model.Report.Manager.eManagerMainReport>(response.ReturnData.ToString());
                }
                else
                {
                    // A failed request binds an empty model, so the screen shows default values
                    // instead of the figures from the previous range.
                    BindingContext = new Model.Report.Manager.eManagerMainReport();
                }

                SetAuthorized();
                sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Converts the selected period index into begin and end date strings through sData, parses
        /// them back into DateTimes for the pickers, and reloads. Setting the pickers' Date can
        /// also raise their DateSelected handlers, so one segment change may start several
        /// ManagerMain calls; only the last one is applied.
        /// </summary>
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string Date1 = "";
            string Date2 = "";
            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out Date1, out Date2);
            dtBeginDate.Date = sData.DateTimeFromScreen(Date1);
            dtEndDate.Date = sData.DateTimeFromScreen(Date2);
            ManagerMain();
        }

        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            ManagerMain();
        }

        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            ManagerMain();
        }

        /// <summary>
        /// Runs synchronously after each current load. It only ever sets the general analysis block
        /// visible, and only when the returned list contains "GenelAnaliz"; nothing here hides it
        /// again, and a null list leaves it as it is.
        /// </summary>
        void SetAuthorized()
        {
            using (wReports r = new wReports())
            {
                var authReports = r.UserReportsForAuthorize();
                if (authReports != null)
                {
                    foreach (var aut in authReports)
                    {
                        if (aut == "GenelAnaliz")
                            stackFirmGeneralAnalysis.IsVisible = true;
                    }
                }
            }
        }

        /// <summary>
        /// All four list handlers below follow the same pattern: hide stackMain and show the
        /// indicator, request the list for the current range, and push the matching list page only
        /// when the list is non-empty. A failed request shows the response message; an empty list
        /// just restores the screen with no message.
        /// </summary>
        private async void TapCash_Tapped(object sender, EventArgs e)
        {
            using (wReports w = new wReports())
            {
                sData.showIndicator(indicator);
                // Hiding stackMain keeps its tap targets out of reach until this handler restores
                // it below.
                stackMain.IsVisible = false;

                eReportParameter p = new eReportParameter();
                p.Company = sData.Company;
                p.Date1 = dtBeginDate.Date.Date;
                p.Date2 = dtEndDate.Date.Date;
                var response = await w.cashCardList(p);
                if (response.IsSucceeded)
                {
                    var list = JsonConvert.DeserializeObject<List<PriroVik.EntityMain.Cash.CashCard.eCashCard>>(response.ReturnData.ToString());
                    if (list != null && list.Count > 0)
                    {
                        // Waits briefly before pushing the list page.
                        await Task.Delay(50);
                        await Navigation.PushAsync(new mCashCardList(list, p));
                    }
                }
                else
                {
                    sData.ShortMessage(response.Message);
                }
                // Runs after the pushed page has been awaited, or directly when nothing was
                // pushed.
                stackMain.IsVisible = true;
                sData.hideIndicator(indicator);
            }
        }

        private async void TapBank_Tapped(object sender, EventArgs e)
        {
            using (wReports w = new wReports())
            {
                sData.showIndicator(indicator);
                stackMain.IsVisible = false;

                eReportParameter p = new eReportParameter();
                p.Company = sData.Company;
                p.Date1 = dtBeginDate.Date.Date;
                p.Date2 = dtEndDate.Date.Date;

                var response = await w.bankCardList(p);
                if (response.IsSucceeded)
                {
                    var list = JsonConvert.DeserializeObject<List<PriroVik.EntityMain.Bank.BankCard.eBankCard>>(response.ReturnData.ToString());
                    if (list != null && list.Count > 0)
                    {
                        await Task.Delay(50);
                        await Navigation.PushAsync(new mBankCardList(list, p));
                    }
                }
                else
                {
                    sData.ShortMessage(response.Message);
                }
                stackMain.IsVisible = true;
                sData.hideIndicator(indicator);
            }
        }

        private async void TapCheck_Tapped(object sender, EventArgs e)
        {
            using (wReports w = new wReports())
            {
                sData.showIndicator(indicator);
                stackMain.IsVisible = false;

                eReportParameter p = new eReportParameter();
                p.Company = sData.Company;
                p.Date1 = dtBeginDate.Date.Date;
                p.Date2 = dtEndDate.Date.Date;
                // The check summary and bond summary requests deserialize into the same
                // eManagerCheckBondSummary type but open different pages.
                var response = await w.checkSummary(p);
                if (response.IsSucceeded)
                {
                    var list = JsonConvert.DeserializeObject<List<Model.Report.Manager.eManagerCheckBondSummary>>(response.ReturnData.ToString());
                    if (list != null && list.Count > 0)
                    {
                        await Task.Delay(50);
                        await Navigation.PushAsync(new mCheckSummary(list, p));
                    }
                }
                else
                {
                    sData.ShortMessage(response.Message);
                }
                stackMain.IsVisible = true;
                sData.hideIndicator(indicator);

            }
        }

        private async void TapBond_Tapped(object sender, EventArgs e)
        {
            using (wReports w = new wReports())
            {
                sData.showIndicator(indicator);
                stackMain.IsVisible = false;

                eReportParameter p = new eReportParameter();
                p.Company = sData.Company;
                p.Date1 = dtBeginDate.Date.Date;
                p.Date2 = dtEndDate.Date.Date;
                var response = await w.bondSummary(p);
                if (response.IsSucceeded)
                {
                    var list = JsonConvert.DeserializeObject<List<Model.Report.Manager.eManagerCheckBondSummary>>(response.ReturnData.ToString());
                    if (list != null && list.Count > 0)
                    {
                        await Task.Delay(50);
                        await Navigation.PushAsync(new mBondSummary(list, p));
                    }
                }
                else
                {
                    sData.ShortMessage(response.Message);
                }
                stackMain.IsVisible = true;
                sData.hideIndicator(indicator);

            }
        }

        /// <summary>
        /// Unlike the other handlers, this one ignores the picked range and the end date. It
        /// queries the whole calendar year of the begin date.
        /// </summary>
        private async void TapPurchaseSalesAnalysis(object sender, EventArgs e)
        {
            using (wReports w = new wReports())
            {
                sData.showIndicator(indicator);
                stackMain.IsVisible = false;

                eReportParameter p = new eReportParameter();
                p.Company = sData.Company;
                // Example: a begin date anywhere in year Y gives Date1 = 1 January Y and Date2 =
                // 31 December Y.
                p.Date1 = new DateTime(dtBeginDate.Date.Date.Year, 1, 1);
                p.Date2 = new DateTime(dtBeginDate.Date.Date.Year, 12, 31);

                var response = await w.GeneralAnalyses(p);
                if (response.IsSucceeded)
                {
                    var list = JsonConvert.DeserializeObject<IList<Model.Report.Manager.eManagerAnalysis>>(response.ReturnData.ToString());
                    if (list != null && list.Count > 0)
                    {
                        // Only the first element of the returned list is used, and its page opens
                        // only when its Hareketler collection has entries. A failed request shows
                        // no message here.
                        Model.Report.Manager.eManagerAnalysis report = list[0];
                        var lines = report.Hareketler;
                        if (lines != null && lines.Count > 0)
                        {
                            await Navigation.PushAsync(new mPurchaseSalesAnalysis(report));
                        }
                    }
                }

                stackMain.IsVisible = true;
                sData.hideIndicator(indicator);

            }
        }

        /// <summary>
        /// Asks the user for sales or purchase invoices, then builds a report parameter and opens
        /// ReportPage with an empty eTempFiche.
        /// </summary>
        private async void TapInvoice_Tapped(object sender, EventArgs e)
        {
            var SalesInvoice = lngMain.SalesInvoices;
            var PurchaseInvoice = lngMain.PurchaseInvoices;
            var answer = await DisplayActionSheet(lngCommon.Choose, lngCommon.Cancel, null, SalesInvoice, PurchaseInvoice);
            // A null or blank answer (sheet dismissed) or Cancel leaves the screen untouched,
            // because the indicator and stackMain have not been changed yet.
            if (string.IsNullOrWhiteSpace(answer) || answer == lngCommon.Cancel)
                return;

            sData.showIndicator(indicator);
            stackMain.IsVisible = false;

            eReportParameter param = new eReportParameter();
            param.Company = sData.Company;
            param.Date1 = dtBeginDate.Date.Date;
            param.Date2 = dtEndDate.Date.Date;
            param.ForReport = true;
            param.FicheSource = 1;
            // Branch and warehouse stay at -1 unless OnlyOwnBranch is set, in which case they take
            // the active user's own branch and warehouse numbers.
            param.BranchNR = -1;
            param.WarehouseNR = -1;
            if (_Auth.OnlyOwnBranch)
            {
                param.BranchNR = sData.ActiveUser.UserDetail.Branch.NR;
                param.WarehouseNR = sData.ActiveUser.UserDetail.Warehouse.NR;
            }

            // The answer is matched against the same localized strings passed to the action sheet,
            // so the comparison follows the current language.
            if (answer == SalesInvoice)
            {
                param.ReportName = "SatisFaturaListesi";
                param.GCFlaq = 4;
                param.IsEMailVisible = false;
            }
            else if (answer == PurchaseInvoice)
            {
                param.ReportName = "AlisFaturaListesi";
                param.GCFlaq = 1;
                param.IsEMailVisible = false;
            }
            else
                return;

            await Task.Delay(50);
            await Navigation.PushAsync(new ReportPage(param, new Model.Report.FicheGeneral.eTempFiche()));
            stackMain.IsVisible = true;
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Offers four order reports. The two order lists use "SiparisListesi" with eTempFiche, the
        /// two pending lists use "BekleyenSiparisler" with eOrderPendingLines, and within each pair
        /// only GCFlaq differs (1 or 2).
        /// </summary>
        private async void TapOrder_Tapped(object sender, EventArgs e)
        {
            var SalesOrder = lngMain.SalesOrders;
            var PurchaseOrder = lngMain.PurchaseOrders;
            var PendingSales = lngMain.PendingSalesOrder;
            var PendingPurchase = lngMain.PendingPurchaseOrder;
            var answer = await DisplayActionSheet(lngCommon.Choose, lngCommon.Cancel, null, SalesOrder, PurchaseOrder, PendingSales, PendingPurchase);
            if (string.IsNullOrWhiteSpace(answer) || answer == lngCommon.Cancel)
                return;

            stackMain.IsVisible = false;
            sData.showIndicator(indicator);

            eReportParameter param = new eReportParameter();
            param.Company = sData.Company;
            param.Date1 = dtBeginDate.Date.Date;
            param.Date2 = dtEndDate.Date.Date;
            param.ForReport = true;
            param.FicheSource = 3;
            param.BranchNR = -1;
            param.WarehouseNR = -1;
            if (_Auth.OnlyOwnBranch)
            {
                param.BranchNR = sData.ActiveUser.UserDetail.Branch.NR;
                param.WarehouseNR = sData.ActiveUser.UserDetail.Warehouse.NR;
            }

            if (answer == SalesOrder)
            {
                param.ReportName = "SiparisListesi";
                param.GCFlaq = 1;
                param.IsEMailVisible = false;
                await Task.Delay(50);
                await Navigation.PushAsync(new ReportPage(param, new Model.Report.FicheGeneral.eTempFiche()));
            }
            else if (answer == PurchaseOrder)
            {
                param.ReportName = "SiparisListesi";
                param.GCFlaq = 2;
                param.IsEMailVisible = false;
                await Task.Delay(50);
                await Navigation.PushAsync(new ReportPage(param, new Model.Report.FicheGeneral.eTempFiche()));
            }
            else if (answer == PendingSales)
            {
                param.ReportName = "BekleyenSiparisler";
                param.GCFlaq = 1;
                await Task.Delay(50);
                await Navigation.PushAsync(new ReportPage(param, new Model.Report.Order.Pending.eOrderPendingLines()));
            }
            else if (answer == PendingPurchase)
            {
                param.ReportName = "BekleyenSiparisler";
                param.GCFlaq = 2;
                await Task.Delay(50);
                await Navigation.PushAsync(new ReportPage(param, new Model.Report.Order.Pending.eOrderPendingLines()));
            }
            else
                return;

            // Restored only after the pushed ReportPage has been awaited.
            stackMain.IsVisible = true;
            sData.hideIndicator(indicator);

        }

        /// <summary>
        /// Sets only the horizontal padding of the date group, keeping 5 at top and bottom; on
        /// idioms other than tablet and phone the padding is not changed.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double padding = 0;

                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // Wider tablets keep the date group in a centred 500-unit band. Example: width
                    // 800 gives (800 - 500) / 2 = 150 on each side. At 500 or less the padding is
                    // 10% of the width.
                    if (width > 500)
                    {
                        padding = (width - 500) / 2;
                        stackDateGroup.Padding = new Thickness(padding, 5, padding, 5);
                    }
                    else
                    {
                        padding = (width * 10) / 100;
                        stackDateGroup.Padding = new Thickness(padding, 5, padding, 5);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    // Portrait phones use 10% of the width on each side and landscape phones 20%.
                    // Example: width 700 in landscape gives 140.
                    if (width < height)
                    {
                        padding = (width * 10) / 100;
                        stackDateGroup.Padding = new Thickness(padding, 5, padding, 5);
                    }
                    else
                    {
                        padding = (width * 20) / 100;
                        stackDateGroup.Padding = new Thickness(padding, 5, padding, 5);
                    }
                }
                // The base call is inside the try, so an exception thrown while setting the
                // padding skips it; any exception is swallowed without a message.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

    }
}
