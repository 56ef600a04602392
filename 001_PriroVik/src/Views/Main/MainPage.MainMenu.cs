/*
 * Builds the main menu screen and reacts to taps on it. Each time the page appears it listens for
 * favorite-menu changes and fills the header from the shared Helper.sData state: logo, user name,
 * date, version, licence warning and title. It then shows or hides each menu section from the
 * active user's authorization flags and names the invoice, waybill and order items from local type
 * lookups. After that it checks untransferred fiches and may open the favorites popup. A tap on a
 * main frame resets highlights and hidden sub-menus, then either opens that frame's sub-menu or
 * runs a worker flow behind the busy indicator.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.UserMenu;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Menu;
using MobileLanguages.Language.Main;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EntityMain = PriroVik.EntityMain;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        #region Local

        /// <summary>
        /// Runs on every appearance of the page. Because it is async void and awaits
        /// UntransferredFiches, base.OnAppearing and the favorites auto-open run only after that
        /// check has finished.
        /// </summary>
        protected override async void OnAppearing()
        {
            // The popup sends this message. OnDisappearing removes the subscription, so each visit
            // to the page has exactly one live handler.
            MessagingCenter.Subscribe<UserMenu, string>(this, "popFavoriteMenu", (page, result) =>
            {
                // A null, empty or blank result is ignored; any other string refreshes the
                // favorite icons on both the main menu and the sub-menus.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    LoadMainMenuFavoriteIcon();
                    LoadSubMenuFavoriteIcon();
                }
            });

            if (Helper.sData.ActiveUser != null)
            {
                if (!string.IsNullOrWhiteSpace(Helper.sData.ActiveUser.GeneralSettings.CompanyLogo))
                {
                    // The logo is stored as Base64 text. A string that is not valid Base64 makes
                    // Convert.FromBase64String throw here, before any label is filled.
                    byte[] ImageFotoBase64 = Convert.FromBase64String(Helper.sData.ActiveUser.GeneralSettings.CompanyLogo);
                    // The decoded bytes are captured once, and the factory builds a fresh
                    // MemoryStream over them each time the image source asks for one.
                    imgCompanyLogo.Source = ImageSource.FromStream(() => new MemoryStream(ImageFotoBase64));
                }
                else
                    imgCompanyLogo.Source = "MainLogo.png";
            }

            // Shows name and surname joined by one space; with no active user the label keeps its
            // current text.
            if (Helper.sData.ActiveUser != null)
                lblActiveUserName.Text = Helper.sData.ActiveUser.SysUser.Name + " " + Helper.sData.ActiveUser.SysUser.Surname;
            // The date is written as two-digit day, two-digit month and four-digit year, separated
            // by dashes.
            lblToday.Text = Language.Main.lngMain.Today + " : " + DateTime.Now.Date.ToString("dd-MM-yyyy");
            EntityMain.Common.eProgramInfo programInfo = new EntityMain.Common.eProgramInfo();
            lblVersion.Text = "MIROLIA Mobil (Logo) (Vers." + programInfo.VersionNumber + ")";

            EntityMain.Common.Licence.eLicenceInfo licenceInfo = Helper.sData.Licence;
            // With no licence loaded, the owner label and the warning stack are left as they are.
            if (licenceInfo != null)
            {
                lblLicenceOwnerName.Text = licenceInfo.Name;

                // Only PARTNER and DEMO licences show the warning strip. DEMO gets the demo
                // message and PARTNER gets the reseller message.
                if (licenceInfo.VerificationType == EntityMain.Common.Licence.VerificationTypes.PARTNER || licenceInfo.VerificationType == EntityMain.Common.Licence.VerificationTypes.DEMO)
                {
                    stackLicenceInfo.IsVisible = true;
                    lblLicenceWarning.Text = licenceInfo.VerificationType == EntityMain.Common.Licence.VerificationTypes.DEMO ? Language.Main.lngMainMessage.DemoLicence : Language.Main.lngMainMessage.ResellerLicence;
                }
            }

            // The null-conditional check sends both "no active user" and "user without a company"
            // to this branch, where the title falls back to the user-name label text.
            if (Helper.sData.ActiveUser?.UserDetail.Company == null)
            {
                Title = lblActiveUserName.Text;
            }
            else
            {
                EntityMain.User.eUserDetail detail = Helper.sData.ActiveUser.UserDetail;
                EntityMain.Common.Company.eCompanyInfo companyInfo = Helper.sData.Company;
                if (companyInfo != null)
                {
                    // Long company names are cut to their first 15 characters. For example, a
                    // 20-character name "ABCDEFGHIJKLMNOPQRST" with company number 1 and period 3
                    // gives the title "ABCDEFGHIJKLMNO ( 1_3 )".
                    string CompanyName = companyInfo.CompanyName.Length > 15 ? companyInfo.CompanyName.Substring(0, 15) : companyInfo.CompanyName;
                    Title = CompanyName + " ( " + companyInfo.CompanyNumber + "_" + companyInfo.PeriodNumber + " )";
                }
            }

            hideIndicator();

            // setAuthorize also pops the page when no user is active, so the later steps can run
            // on a page that is already leaving.
            setAuthorize();
            setMenuLabel();

            // Bekleyen Faturalar Şifre Kontorlü Gösterip Gizleme
            SetScreenShow();

            await UntransferredFiches();

            // Comparing with == true treats a missing user or missing authorization detail as "do
            // not auto-open". Passing false keeps the empty-favorites message silent.
            if (Helper.sData.ActiveUser?.AuthorizationDetail.AutoOpenFavorites == true)
                OpenFavoriteMenu(false);

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<UserMenu, string>(this, "popFavoriteMenu");
        }

        /// <summary>
        /// Turns the active user's authorization flags and general settings into section
        /// visibility. Most item stacks are set directly from one flag. Each document family
        /// (invoice, waybill, order) also hides its list-level stacks when neither the purchase nor
        /// the sales module is allowed.
        /// </summary>
        void setAuthorize()
        {
            if (Helper.sData.ActiveUser != null)
            {
                EntityMain.User.eAuthorization authorization = Helper.sData.ActiveUser.AuthorizationDetail;
                EntityMain.User.eGeneralSettings generalSettings = Helper.sData.ActiveUser.GeneralSettings;

                #region Yönetici

                stackManagerMain.IsVisible = authorization.ManagerReportModule;

                #endregion

                #region Fatura

                stackSalesInvoice.IsVisible = authorization.SalesInvoiceModule;
                stackPurchInvoice.IsVisible = authorization.PurchInvoiceModule;
                // These two purchase items follow the GSM general setting rather than any
                // authorization flag.
                stackPurchServicesInvoice.IsVisible = generalSettings.UseForGSM;
                stackPurchInvoiceForGSM.IsVisible = generalSettings.UseForGSM;

                // Yetkili değilse alt listeyi gizler
                if (!authorization.PurchInvoiceModule && !authorization.SalesInvoiceModule)
                {
                    // Fatura Listesi yetkisi de kontrol ediliyor varsa yine görünür
                    if (!authorization.InvoiceListMenu)
                    {
                        // Example: with both invoice modules off but InvoiceListMenu on, the
                        // invoice main stack and the completed list stay visible, while the
                        // waiting and common entries below are hidden.
                        stackInvoiceMain.IsVisible = false;
                        stackCompletedInvoice.IsVisible = false;
                    }

                    stackWaitingInvoice.IsVisible = false;
                    stackCommonInvoice.IsVisible = false;
                }

                #endregion

                #region İrsaliye

                stackSalesWaybill.IsVisible = authorization.SalesWaybillModule;
                stackPurchWaybill.IsVisible = authorization.PurchWaybillModule;

                // Yetkili değilse alt listeyi gizler
                if (!authorization.PurchWaybillModule && !authorization.SalesWaybillModule)
                {
                    // İrsaliye Listesi yetkisi de kontrol ediliyor varsa yine görünür
                    if (!authorization.WaybillListMenu)
                    {
                        // Same rule as for invoices: the waybill list right alone keeps the main
                        // waybill stack and its completed list.
                        stackWaybillMain.IsVisible = false;
                        stackCompletedWaybill.IsVisible = false;
                    }

                    stackWaitingWaybill.IsVisible = false;
                    stackCommonWaybill.IsVisible = false;
                }

                #endregion

                #region Sipariş

                stackSalesOrder.IsVisible = authorization.SalesOrderModule;
                stackPurchOrder.IsVisible = authorization.PurchOrderModule;
                stackOrderDeliveryMain.IsVisible = authorization.DeliveryModule;
                // OrderConfirm is applied again after the block below, so it can reopen
                // stackOrderMain.
                stackOrderConfirm.IsVisible = authorization.OrderConfirm;

                // Yetkili değilse alt listeyi gizler
                if (!authorization.PurchOrderModule && !authorization.SalesOrderModule)
                {
                    // Sipariş Listesi yetkisi de kontrol ediliyor varsa yine görünür
                    if (!authorization.OrderListMenu)
                    {
                        // Example: with no order module and no order list right but OrderConfirm
                        // on, these lines hide stackOrderMain, and the check after this block
                        // shows it again.
                        stackOrderMain.IsVisible = false;
                        stackCompletedOrder.IsVisible = false;
                    }

                    stackWaitingOrder.IsVisible = false;
                    stackCommonOrder.IsVisible = false;
                }

                // Siparişi Onayla açık ise
                if (authorization.OrderConfirm)
                    stackOrderMain.IsVisible = true;

                #endregion

                #region Tahsilatlar

                // The collection section appears if any one of these six rights is granted.
                stackCollectionMain.IsVisible = authorization.CollectionModule || authorization.CashCollection || authorization.CreditCollection ||
                      authorization.CheckCollection || authorization.BondCollection || authorization.CashPayment;

                #endregion

                #region Cari Hesap

                stackCustomerMain.IsVisible = authorization.CustomerModule;

                #endregion

                #region Ziyaret

                // The visit section needs either visit module, and each visit list follows only
                // its own flag.
                stackVisitMain.IsVisible = authorization.VisitModule || authorization.AdvancedVisitModule;
                stackVisitList.IsVisible = authorization.VisitModule;
                stackAdvancedVisitList.IsVisible = authorization.AdvancedVisitModule;

                #endregion

                #region Ortak Fatura

                stackCommonMain.IsVisible = authorization.CommonFicheModule;

                #endregion

                #region Stok

                // The stock section appears if any of the six stock-related rights is granted.
                stackStockMain.IsVisible = authorization.StockModule || authorization.SeePriceModule || authorization.AuthBarcode ||
                                           authorization.CountFicheModule || authorization.WarehouseFicheModule || authorization.FastProductionModule;

                //Hızlı Üretim Barkodu ile tüketile filteki ürünlerin sarf fatura adıyla aynı olması
                lblFastProductionFiche.Text = authorization.StockFicheType == (int)eGlobal.EnmStockFicheType.UrtimFisi ? Language.Main.lngMain.ProductionFiche :
                    authorization.StockFicheType == (int)eGlobal.EnmStockFicheType.HizliUretim ? Language.Main.lngMain.FastProductionFiche : Language.Main.lngMain.ConsumablesFiche;

                // The fast-production label above takes one of three texts from StockFicheType:
                // production fiche, fast production fiche, or consumables fiche for any other
                // value.
                stackStockCardinfo.IsVisible = authorization.StockModule;
                stackAddBarcode.IsVisible = authorization.AuthBarcode;
                stackSeePrice.IsVisible = authorization.SeePriceModule;
                stackCountFiche.IsVisible = authorization.CountFicheModule;
                stackWarehouseFiche.IsVisible = authorization.WarehouseFicheModule;
                stackFastProductionFiche.IsVisible = authorization.FastProductionModule;
                // The shared stock fiche list is shown when at least one of the three
                // fiche-producing modules is allowed.
                stackStockFicheList.IsVisible = authorization.CountFicheModule || authorization.WarehouseFicheModule || authorization.FastProductionModule;

                #endregion

                #region Raporlar

                stackReportMain.IsVisible = authorization.ReportsModule;
                // The daily summary report item follows the GSM setting, independent of
                // ReportsModule.
                stackDailySummaryReport.IsVisible = generalSettings.UseForGSM;

                #endregion

                #region Para Birimleri

                stackCurrencyMain.IsVisible = authorization.CurrencyModule;

                #endregion

                #region Firma

                stackChangeCompanyMain.IsVisible = authorization.CompanyModule;

                #endregion

                // The local database is disposed once the six name lookups finish. A lookup that
                // returns null leaves that label's existing text unchanged.
                using (GeneralLocalDB gDB = new GeneralLocalDB())
                {
                    // Invoice and waybill names come from the type ids stored on the user's
                    // authorization.
                    EntityMain.Invoice.eInvoiceType invoiceType = gDB.GetInvoiceType(Helper.sData.ActiveUser.AuthorizationDetail.SalesInvoiceType);
                    if (invoiceType != null)
                        lblSalesInvoiceName.Text = invoiceType.NAME;

                    invoiceType = gDB.GetInvoiceType(Helper.sData.ActiveUser.AuthorizationDetail.PurchInvoiceType);
                    if (invoiceType != null)
                        lblPurchInvoiceName.Text = invoiceType.NAME;

                    EntityMain.Waybill.eWaybillType waybillType = gDB.GetWaybillType(Helper.sData.ActiveUser.AuthorizationDetail.SalesWaybillType);
                    if (waybillType != null)
                        lblSalesWaybillName.Text = waybillType.NAME;

                    waybillType = gDB.GetWaybillType(Helper.sData.ActiveUser.AuthorizationDetail.PurchWaybillType);
                    if (waybillType != null)
                        lblPurchWaybillName.Text = waybillType.NAME;

                    // Order names use the fixed sales and buying order types, not a per-user
                    // setting.
                    EntityMain.Order.eOrderType orderType = gDB.GetOrderType((int)eGlobal.EnmOrderType.SalesOrder);
                    if (orderType != null)
                        lblSalesOrderName.Text = orderType.NAME;

                    orderType = gDB.GetOrderType((int)eGlobal.EnmOrderType.BuyingOrder);
                    if (orderType != null)
                        lblPurchOrderName.Text = orderType.NAME;
                }
            }
            else
                Navigation.PopAsync();
        }

        /// <summary>
        /// Fills the sub-menu captions from the language resources; none of these texts depend on
        /// the active user.
        /// </summary>
        void setMenuLabel()
        {
            lblCommonInvoice.Text = Language.Main.lngMain.CommonInvoice;
            lblWaitingInvoice.Text = Language.Main.lngMain.WaitingInvoice;
            lblCompletedInvoice.Text = Language.Main.lngMain.InvoiceList;

            lblCommonWaybill.Text = Language.Main.lngMain.CommonDispatch;
            lblWaitingWaybill.Text = Language.Main.lngMain.WaitingDispatch;
            lblCompletedWaybill.Text = Language.Main.lngMain.DispatchList;

            lblCommonOrder.Text = Language.Main.lngMain.CommonOrder;
            lblOrderConfirm.Text = Language.Main.lngMain.OrderConfirm;
            lblWaitingOrder.Text = Language.Main.lngMain.WaitingOrder;
            lblCompletedOrder.Text = Language.Main.lngMain.OrderList;

            lblDeliveryOrder.Text = Language.Main.lngMain.OrderDelivery;
            lblWaitingDeliveryOrder.Text = Language.Main.lngMain.OrderDeliveryOnHold;
            lblUncompletedDeliveryOrder.Text = Language.Main.lngMain.OrderDeliveryNotTransferred;
            lblOrderTracking.Text = Language.Main.lngMain.OrderTracking;

            lblCurrentCustomerVisit.Text = Language.Main.lngMain.ExistingCustomerVisit;
            lblNewCustomerVisit.Text = Language.Main.lngMain.NewCustomerVisit;
            lblCompletedVisit.Text = Language.Main.lngMain.PreviousVisits;
            lblCompletedAdvancedVisit.Text = Language.Main.lngMain.PreviousAdvancedVisits;
        }

        /// <summary>
        /// Opens the favorites popup when at least one favorite is stored. With no favorites, a
        /// short message is shown only when the user opened it from the menu (FromMenu true); the
        /// automatic open on appearance stays silent. Callers do not wait for it, since it is async
        /// void.
        /// </summary>
        async void OpenFavoriteMenu(bool FromMenu)
        {
            using (UserMenuLocalDB DB = new UserMenuLocalDB())
            {
                if (DB.IsExistFavoriteItem())
                {
                    await Task.Delay(50);
                    // The popup receives the navigation of mainPage, not of this page.
                    await Navigation.PushPopupAsync(new UserMenu(mainPage.Navigation));
                }
                else
                {
                    if (FromMenu)
                    {
                        await Task.Delay(20);
                        Helper.sData.ShortMessage(Language.Main.lngMainMessage.EmptyFavorites);
                    }
                }
            }
        }

        #endregion Local

        #region EventClick
        private void btnMenu_Clicked(object sender, EventArgs e)
        {
            // Opens the side menu of mainPage.
            mainPage.IsPresented = true;
        }

        protected override bool OnBackButtonPressed()
        {
            // set to true to disable, or set to false to use the default functionality
            return true;
        }

        /// <summary>
        /// Shared handler for every main-menu frame. The sender is expected to be a Frame whose
        /// ClassId names the item. Colours and open sub-menus are cleared first, so only the tapped
        /// frame is highlighted and at most one sub-menu is shown. An unknown ClassId only
        /// highlights the frame.
        /// </summary>
        private async void TapMainMenu_Tapped(object sender, EventArgs e)
        {
            ClearBackgroundColor();
            HideFrames();

            (sender as Frame).BackgroundColor = Color.LightGray;

            // One worker is created per tap and disposed after the awaited flow in the chosen case
            // returns.
            using (wMenuManager worker = new wMenuManager())
            {
                switch ((sender as Frame).ClassId)
                {
                    case "frameFavoriteMain":

                        // Passing true makes an empty favorites list show a message; the call is
                        // not awaited.
                        OpenFavoriteMenu(true);

                        break;


                    case "frameManagerMain":
                        // The busy indicator covers the whole manager report call and is hidden
                        // once it completes.
                        showIndicator();
                        await ManagerReport_OnClick();
                        hideIndicator(); break;
                    case "frameInvoiceMain":
                        // These cases only reveal the matching sub-menu stack, whose items handle
                        // the next tap.
                        stackInvoiceMainSubMenu.IsVisible = true; break;
                    case "frameWaybillMain":
                        stackWaybillMainSubMenu.IsVisible = true; break;
                    case "frameOrderMain":
                        stackOrderMainSubMenu.IsVisible = true; break;
                    case "frameCommonMain":
                        stackCommonMainSubMenu.IsVisible = true; break;
                    case "frameOrderDeliveryMain":
                        stackOrderDeliveryMainSubMenu.IsVisible = true; break;
                    case "frameCollectionMain":
                        stackCollectionMainSubMenu.IsVisible = true; break;
                    case "frameVisitMain":
                        stackVisitMainSubMenu.IsVisible = true; break;
                    case "frameReportMain":
                        stackReportMainSubMenu.IsVisible = true; break;


                    case "frameCustomerMain":
                        showIndicator();
                        // Worker flows hide the menu items while they run and, once the awaited
                        // call returns, show the items again and clear the indicator in that
                        // order.
                        HideMenuItems();
                        await worker.CustomerProcess_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameStockMain":
                        stackStockMainSubMenu.IsVisible = true; break;

                    case "frameCurrencyMain":
                        showIndicator();
                        HideMenuItems();
                        await worker.CurrencyRate_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameChangeCompanyMain":
                        showIndicator();
                        HideMenuItems();
                        await worker.ChangeCompany_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameTransferMain":
                        showIndicator();
                        HideMenuItems();
                        await worker.Transfer_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameExitMain":
                        // Logout starts without the busy indicator or hidden menu items that the
                        // worker cases use.
                        Logout_OnClick();
                        break;
                }
            }
        }
        #endregion EventClick
    }
}
