/*
 * Shows a page of waybill report entries. Each entry's stack is hidden first and made visible only
 * when the user's authorized report list from wReports contains its key. The constructor stores
 * the report parameters, builds the UI, sets the title, applies authorization and loads favorite
 * icons in that order, because the last two touch controls that exist only after
 * InitializeComponent. Each tap handler passes the stored parameters and this page's Navigation to
 * a wMenuManager that is disposed right after the call.
 */
using PriroVik.Worker.Menu;
using PriroVik.EntityMain.Report;
using MobileLanguages.Language.Report;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaybillReports : CustomControls.mContentPage
    {
        /// <summary>
        /// Kept from construction so that all four tap handlers forward the same parameters to the
        /// menu manager.
        /// </summary>
        eReportParameter _Parameters;

        public WaybillReports(eReportParameter Parameters)
        {
            this._Parameters = Parameters;

            InitializeComponent();
            this.Title = lngReportHeader.DispatchReports;
            SetAuthorized();
            LoadFavoriteIcon();
        }

        private void SetAuthorized()
        {
            // Hiding everything first means any entry whose key is missing from the list stays
            // hidden. A null list leaves all four hidden.
            DisableAllReport();
            using (Worker.Reports.wReports worker = new Worker.Reports.wReports())
            {
                List<string> lstLinesAuthorized = worker.UserReportsForAuthorize();
                if (lstLinesAuthorized != null)
                {
                    foreach (string lstLine in lstLinesAuthorized)
                    {
                        // Keys must match exactly and case-sensitively. Unknown keys fall to the
                        // default branch and change nothing. A repeated key only sets the same
                        // entry visible again.
                        switch (lstLine)
                        {
                            case "SatisIrsaliyeListesi":
                                this.stackSalesWaybill.IsVisible = true;
                                break;
                            case "AlisIrsaliyeListesi":
                                this.stackPurchWaybill.IsVisible = true;
                                break;
                            case "BekleyenSatisIrsaliyeler":
                                this.stackWaitingWaybillSales.IsVisible = true;
                                break;
                            case "BekleyenAlisIrsaliyeler":
                                this.stackWaitingWaybillPurchase.IsVisible = true;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        private void DisableAllReport()
        {
            this.stackSalesWaybill.IsVisible = false;
            this.stackPurchWaybill.IsVisible = false;
            this.stackWaitingWaybillSales.IsVisible = false;
            this.stackWaitingWaybillPurchase.IsVisible = false;
        }

        protected override void OnAppearing()
        {
            // Makes the main stack visible again after OnDisappearing may have hidden it, so
            // content shows when the user returns to the page.
            this.stackMain.IsVisible = true;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // The main stack is hidden only on Android when the page goes away. On other platforms
            // it keeps its visibility.
            if (Device.RuntimePlatform == Device.Android)
                this.stackMain.IsVisible = false;
            base.OnDisappearing();
        }

        private void TapSalesWaybill_Tapped(object sender, EventArgs e)
        {
            using (Worker.Menu.wMenuManager manager = new Worker.Menu.wMenuManager())
            {
                manager.SalesWaybillReport_OnClick(_Parameters, this.Navigation);
            }
        }

        private void TapPurchWaybill_Tapped(object sender, EventArgs e)
        {
            using (Worker.Menu.wMenuManager manager = new Worker.Menu.wMenuManager())
            {
                manager.PurchWaybillReport_OnClick(_Parameters, this.Navigation);
            }
        }

        private void TapSalesWaybillNoInvoice_Tapped(object sender, EventArgs e)
        {
            using (Worker.Menu.wMenuManager manager = new Worker.Menu.wMenuManager())
            {
                manager.SalesWaybillReportNoInvoice_OnClick(_Parameters, this.Navigation);
            }
        }

        private void TapPurchaseWaybillNoInvoice_Tapped(object sender, EventArgs e)
        {
            using (Worker.Menu.wMenuManager manager = new Worker.Menu.wMenuManager())
            {
                manager.PurchWaybillReportNoInvoice_OnClick(_Parameters, this.Navigation);
            }
        }

        private void LoadFavoriteIcon()
        {
            using (Worker.Menu.wFavoriteMenu manager = new Worker.Menu.wFavoriteMenu())
            {
                // The favorite manager gets the whole main stack rather than a single entry.
                StackLayout mainStack = this.stackMain;
                manager.LoadFavoriteIcon(mainStack);
            }
        }

        private void FavoriteImage_Pressed(object sender, EventArgs e)
        {
            using (Worker.Menu.wFavoriteMenu manager = new Worker.Menu.wFavoriteMenu())
            {
                // A sender that is not an Image becomes null and is skipped, so the press does
                // nothing. Otherwise the image and this page are both handed to the manager.
                Image currentImage = sender as Image;

                if (currentImage != null)
                {
                    manager.ReportFavoriteImage_Pressed(currentImage, this);
                }
            }
        }
    }
}
