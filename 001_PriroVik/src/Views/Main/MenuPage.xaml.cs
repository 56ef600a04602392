/*
 * Builds the side menu shown in the drawer of a MasterDetailPage and connects its invoice,
 * waybill, order and delivery taps to wMenuManager. The constructor stores the owning
 * MasterDetailPage, which closeMenu, hideMenuItem and showMenuItem later change, and creates one
 * wMenuManager that the delegating handlers share. Each time the page appears, setAuthorize
 * rebuilds item visibility and button texts from the active user's authorization, general settings
 * and the local database, and showMenuItem undoes any hiding a handler left behind. Handlers hide
 * the menu only on Android while an action runs, but they close the drawer on every platform.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Text.RegularExpressions;
using Xamarin.CustomControls;

namespace PriroVik.Views.Main {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage {
        /// <summary>
        /// The owning MasterDetailPage. Its IsPresented opens and closes the drawer, and on Android
        /// its IsVisible is toggled together with the menu.
        /// </summary>
        private MasterDetailPage mainPage;
        /// <summary>
        /// One manager per page instance, used by the handlers of this partial class together with
        /// the page's Navigation.
        /// </summary>
        Worker.Menu.wMenuManager menu = new Worker.Menu.wMenuManager();
        public MenuPage(MasterDetailPage mPage) {
            InitializeComponent();
            Title = MobileLanguages.Language.Main.lngMain.MainMenu;
            mainPage = mPage;
            IconImageSource = "HamburgerMenu.png";

            PriroVik.EntityMain.Common.eProgramInfo program = new PriroVik.EntityMain.Common.eProgramInfo();
            // The label shows the fixed product text followed by the version number read from
            // eProgramInfo.
            lblVersion.Text = "MIROLIA Mobil  (Vers."+ program.VersionNumber +")";
        }

        /// <summary>
        /// Called from OnAppearing, so visibility is recomputed from Helper.sData.ActiveUser each
        /// time the page shows; with no active user it pops the page instead.
        /// </summary>
        private void setAuthorize() {
            if (Helper.sData.ActiveUser != null) {
                PriroVik.EntityMain.User.eAuthorization auth = Helper.sData.ActiveUser.AuthorizationDetail;
                PriroVik.EntityMain.User.eGeneralSettings generalSettings = Helper.sData.ActiveUser.GeneralSettings;

                //Manager Report
                menuManagerReport.IsVisible = auth.ManagerReportModule;
                //Invoice
                btnSalesInvoice.IsVisible = auth.SalesInvoiceModule;
                btnPurchInvoice.IsVisible = auth.PurchInvoiceModule;
                // The purchase service invoice button, and the daily summary report below, depend
                // on the GSM general setting rather than on an authorization flag.
                btnPurchServiceInvoice.IsVisible = generalSettings.UseForGSM;
                // When neither sales nor purchase invoices are allowed, the untransferred, waiting
                // and common lists are hidden. The whole invoice menu and its completed list are
                // hidden only when InvoiceListMenu is also false. Example: with SalesInvoiceModule
                // false, PurchInvoiceModule false and InvoiceListMenu true, menuInvoice and
                // btnCompletedInvoice keep their current visibility.
                if (!auth.PurchInvoiceModule && !auth.SalesInvoiceModule) {
                    if (!auth.InvoiceListMenu) {
                        menuInvoice.IsVisible = false;
                        btnCompletedInvoice.IsVisible = false;
                    }
                    btnUntransferredInvoice.IsVisible = false;
                    btnWaitingInvoice.IsVisible = false;
                    btnCommonInvoice.IsVisible = false;
                }

                //Waybill
                btnSalesWaybill.IsVisible = auth.SalesWaybillModule;
                btnPurchWaybill.IsVisible = auth.PurchWaybillModule;
                // Same rule as for invoices: the non-completed waybill lists are hidden when both
                // waybill modules are off, and the whole menu only when WaybillListMenu is off
                // too.
                if (!auth.PurchWaybillModule && !auth.SalesWaybillModule) {
                    if (!auth.WaybillListMenu) {
                        menuWaybill.IsVisible = false;
                        btnCompletedWaybill.IsVisible = false;
                    }
                    btnUntransferredWaybill.IsVisible = false;
                    btnWaitingWaybill.IsVisible = false;
                    btnCommonWaybill.IsVisible = false;
                }

                //Order
                btnSalesOrder.IsVisible = auth.SalesOrderModule;
                btnPurchOrder.IsVisible = auth.PurchOrderModule;
                btnOrderConfirm.IsVisible = auth.OrderConfirm;
                if (!auth.PurchOrderModule && !auth.SalesOrderModule) {
                    if (!auth.OrderListMenu) {
                        menuOrder.IsVisible = false;
                        btnCompletedOrder.IsVisible = false;
                    }
                    btnUntransferredOrder.IsVisible = false;
                    btnWaitingOrder.IsVisible = false;
                    btnCommonOrder.IsVisible = false;
                }

                //Sipariş Onay
                if (auth.OrderConfirm) {
                    // This runs after the order block, so OrderConfirm overrides it. menuOrder is
                    // shown even when both order modules and OrderListMenu are off, and
                    // btnOrderConfirm is then the only order item this method makes visible.
                    menuOrder.IsVisible = true;
                }

                //Teslimat
                btnOrderDelivery.IsVisible = auth.DeliveryModule;
                // The delivery submenu is only ever hidden here, never set visible, so with
                // DeliveryModule on it keeps its current visibility.
                if (!auth.DeliveryModule) {
                    menuOrderDelivery.IsVisible = false;
                }

                //Tahsilat
                menuCollection.IsVisible = (auth.CollectionModule 
                    || auth.CashCollection 
                    || auth.CreditCollection 
                    || auth.CheckCollection 
                    || auth.BondCollection
                    || auth.CashPayment);
                //Customer
                menuCustomer.IsVisible = auth.CustomerModule;

                //Visit
                menuVisit.IsVisible = (auth.VisitModule || auth.AdvancedVisitModule);
                // menuVisit shows when either visit flag is set, while each list button follows
                // its own flag.
                btnVisitList.IsVisible = auth.VisitModule;
                btnAdvancedVisitList.IsVisible = auth.AdvancedVisitModule;

                //Stock
                menuStock.IsVisible = (auth.StockModule || auth.SeePriceModule || auth.AuthBarcode
                    || auth.CountFicheModule || auth.WarehouseFicheModule
                    || auth.FastProductionModule);
                // StockFicheType selects the label: 13 gives ProductionFicheForMenu, 200 gives
                // FastProductionFicheForMenu, and any other value gives ConsumablesFiche. The text
                // is set even when btnFastProductionFiche is hidden just below.
                btnFastProductionFiche.Text = (auth.StockFicheType == 13 ? MobileLanguages.Language.Main.lngMain.ProductionFicheForMenu 
                    : auth.StockFicheType == 200 ? MobileLanguages.Language.Main.lngMain.FastProductionFicheForMenu
                    : MobileLanguages.Language.Main.lngMain.ConsumablesFiche);
                btnStockProcess.IsVisible = auth.StockModule;
                btnAddBarcode.IsVisible = auth.AuthBarcode;
                btnSeePrice.IsVisible = auth.SeePriceModule;
                btnCountFiche.IsVisible = auth.CountFicheModule;
                btnWarehouseFiche.IsVisible = auth.WarehouseFicheModule;
                btnFastProductionFiche.IsVisible = auth.FastProductionModule;
                // Both stock fiche list buttons appear when any one of the count, warehouse or
                // fast production fiche rights is granted.
                btnStockFicheList.IsVisible = auth.CountFicheModule || auth.WarehouseFicheModule || auth.FastProductionModule;
                btnStockFicheListUntransferred.IsVisible = auth.CountFicheModule || auth.WarehouseFicheModule || auth.FastProductionModule;

                //Reports
                menuReports.IsVisible = auth.ReportsModule;
                btnDailySummaryReport.IsVisible = generalSettings.UseForGSM;

                menuCurrency.IsVisible = auth.CurrencyModule;
                menuCompany.IsVisible = auth.CompanyModule;
                MenuApproveDevice.IsVisible = auth.ApproveDevice;
                menuCommonFiche.IsVisible = auth.CommonFicheModule;

                //Button isimleri
                using (SQLiteManager.General.GeneralLocalDB localDb = new SQLiteManager.General.GeneralLocalDB()) {
                    // Invoice and waybill button texts are looked up in the local database by the
                    // type codes in the user's authorization. When a lookup returns null, the
                    // button keeps its current text. The using block disposes the database object
                    // after all six lookups.
                    var invType = localDb.GetInvoiceType(Helper.sData.ActiveUser.AuthorizationDetail.SalesInvoiceType);
                    if (invType != null) {
                        // Tab, newline and carriage-return characters are removed from the stored
                        // name so it shows on one line; for example "A\tB\r\n" becomes "AB".
                        btnSalesInvoice.Text = Regex.Replace(invType.NAME, @"\t|\n|\r", "");
                    }
                    invType = localDb.GetInvoiceType(Helper.sData.ActiveUser.AuthorizationDetail.PurchInvoiceType);
                    if (invType != null) {
                        btnPurchInvoice.Text = Regex.Replace(invType.NAME, @"\t|\n|\r", "");
                    }

                    var wayType = localDb.GetWaybillType(Helper.sData.ActiveUser.AuthorizationDetail.SalesWaybillType);
                    if (wayType != null) {
                        btnSalesWaybill.Text = Regex.Replace(wayType.NAME, @"\t|\n|\r", "");
                    }
                    wayType = localDb.GetWaybillType(Helper.sData.ActiveUser.AuthorizationDetail.PurchWaybillType);
                    if (wayType != null) {
                        btnPurchWaybill.Text = Regex.Replace(wayType.NAME, @"\t|\n|\r", "");
                    }

                    // Order types use the fixed codes 1 for the sales button and 2 for the
                    // purchase button, not values from the authorization.
                    var ordType = localDb.GetOrderType(1);
                    if (ordType != null) {
                        btnSalesOrder.Text = Regex.Replace(ordType.NAME, @"\t|\n|\r", "");
                    }
                    ordType = localDb.GetOrderType(2);
                    if (ordType != null) {
                        btnPurchOrder.Text = Regex.Replace(ordType.NAME, @"\t|\n|\r", "");
                    }
                }
            } else {
                // The PopAsync task is not awaited, so setAuthorize returns at once and
                // OnAppearing goes on to call showMenuItem while the pop is in progress.
                Navigation.PopAsync();
            }

        }
        /// <summary>
        /// Setting IsPresented to false closes the drawer of the owning MasterDetailPage on every
        /// platform.
        /// </summary>
        private void closeMenu() {
            mainPage.IsPresented = false;
        }
        /// <summary>
        /// On Android only, this hides the menu stack and the whole MasterDetailPage and disables
        /// mainMenu, so the menu takes no further taps while a handler awaits its action. Other
        /// platforms are left unchanged.
        /// </summary>
        private void hideMenuItem() {
            if (Device.RuntimePlatform == Device.Android) {
                mainStack.IsVisible = false;
                mainPage.IsVisible = false;
                mainMenu.IsEnabled = false;
            }
        }
        /// <summary>
        /// Reverses hideMenuItem unconditionally; on platforms other than Android these values are
        /// already in this state.
        /// </summary>
        private void showMenuItem() {
            mainMenu.IsEnabled = true;
            mainStack.IsVisible = true;
            mainPage.IsVisible = true;
        }
        /// <summary>
        /// Closes the drawer whenever this page leaves view, so it is not left open behind a pushed
        /// page.
        /// </summary>
        protected override void OnDisappearing() {
            closeMenu();
            base.OnDisappearing();
        }
        /// <summary>
        /// setAuthorize runs before showMenuItem, so visibility is rebuilt before the menu is
        /// revealed. This call also restores the menu after handlers that never call showMenuItem
        /// themselves.
        /// </summary>
        protected override void OnAppearing() {
            setAuthorize();
            showMenuItem();
            base.OnAppearing();
        }

        #region Invoice
        /// <summary>
        /// The invoice, waybill, order and delivery handlers follow the same hide, close, await,
        /// show sequence and pass this page's Navigation to the matching wMenuManager method.
        /// </summary>
        async void btnSalesInvoice_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.SalesInvoice_OnClick(Navigation);
            showMenuItem();
        }
        async void btnPurchInvoice_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.PurchInvoice_OnClick(Navigation);
            showMenuItem();
        }
        async void btnPurchServiceInvoice_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.PurchServiceInvoice_OnClick(Navigation);
            showMenuItem();
        }
        async void btnWaitingInvoice_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.WaitingInvoice_OnClick(Navigation);
            showMenuItem();
        }
        async void btnUntransferredInvoice_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.UntransfrerredInvoice_OnClick(Navigation);
            showMenuItem();
        }
        /// <summary>
        /// There is no showMenuItem call here, so only OnAppearing shows the menu again. The same
        /// applies to the common invoice, completed and common waybill, and completed order
        /// handlers.
        /// </summary>
        async void btnCompletedInvoice_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.CompletedInvoice_OnClick(Navigation);
        }
        async void btnCommonInvoice_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.CommonInvoice_OnClick(Navigation);
        }
        #endregion
        #region Waybill
        async void btnSalesWaybill_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.SalesWaybill_OnClick(Navigation);
            showMenuItem();
        }
        async void btnPurchWaybill_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.PurchWaybill_OnClick(Navigation);
            showMenuItem();
        }
        async void btnWaitingWaybill_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.WaitingWaybill_OnClick(Navigation);
            showMenuItem();
        }
        async void btnUntransferredWaybill_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.UntransfrerredWaybill_OnClick(Navigation);
            showMenuItem();
        }
        async void btnCompletedWaybill_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.CompletedWaybill_OnClick(Navigation);
        }
        async void btnCommonWaybill_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.CommonWaybill_OnClick(Navigation);
        }
        #endregion
        #region Order
        async void btnSalesOrder_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.SalesOrder_OnClick(Navigation);
            showMenuItem();
        }
        async void btnPurchOrder_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.PurchOrder_OnClick(Navigation);
            showMenuItem();
        }
        async void btnOrderConfirm_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.OrderConfirm_OnClick(Navigation);
            showMenuItem();
        }
        async void btnWaitingOrder_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.WaitingOrder_OnClick(Navigation);
            showMenuItem();
        }
        async void btnUntransferredOrder_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.UntransferredOrder_OnClick(Navigation);
            showMenuItem();
        }
        async void btnCompletedOrder_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.CompletedOrder_OnClick(Navigation);
        }
       #endregion

        #region Order Delivery
        async void btnOrderDelivery_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.OrderDelivery_OnClick(Navigation);
            showMenuItem();
        }
        async void btnUntransferredOrderDelivery_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.UncompletedDeliveryOrder_OnClick(Navigation);
            showMenuItem();
        }
        async void btnWaitingOrderDelivery_OnClick(object sender, AccordionItemClickEventArgs e) {
            hideMenuItem();
            closeMenu();
            await menu.WaitingDeliveryOrder_OnClick(Navigation);
            showMenuItem();
        }
        #endregion
    }
}
