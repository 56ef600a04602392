/*
 * Builds a popup page of shortcut items in three sections (main, sub and reports), filtered by the
 * active user's permission flags and report subscriptions. The constructor reads the user's
 * authorization record into _Auth, calls FillList to load the three menu lists from the local
 * database, and then calls PrepareMenu. PrepareMenu turns each known entry name into a StackLayout
 * returned by a wFavoriteMenu instance and appends it to the matching container, in the order the
 * database returned the entries. Entry names with no matching case produce nothing. When the page
 * disappears it broadcasts "popFavoriteMenu", carrying "ok" only if the close button was used and
 * an empty string otherwise.
 */
using System;
using System.Collections.Generic;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Main;
using PriroVik.Helper;
using PriroVik.Model.UserMenu;
using PriroVik.SQLiteManager.UserMenu;
using PriroVik.Worker.Menu;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using System.Linq;

using PriroVik.EntityMain.User;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserMenu : PopupPage
    {

        #region Değişkenler

        /// <summary>
        /// Navigation supplied by the caller of the constructor. It is passed to every
        /// wFavoriteMenu builder call, while btnClose_Clicked closes popups through the page's own
        /// Navigation property instead.
        /// </summary>
        INavigation _Navigation;

        /// <summary>
        /// Entries of menu type MainMenu as returned by FillList. When this is null or empty,
        /// stackMainMenu is hidden and the main loop in PrepareMenu is skipped.
        /// </summary>
        List<eUserMenu> _MainMenuList;
        /// <summary>
        /// Entries of menu type SubMenu. Their items go into stackSubMenuItems, and several entries
        /// add two items each.
        /// </summary>
        List<eUserMenu> _SubMenuList;
        /// <summary>
        /// Entries of menu type Reports. An entry is rendered only when its MenuName also appears
        /// in the active user's comma-separated Reports string.
        /// </summary>
        List<eUserMenu> _ReportMenuList;

        /// <summary>
        /// Permission record of the active user, assigned in the constructor before PrepareMenu
        /// runs. Every module check in the main and sub sections reads this field. The GSM entries
        /// read sData.ActiveUser.GeneralSettings instead, and report entries ignore it.
        /// </summary>
        PriroVik.EntityMain.User.eAuthorization _Auth;
        /// <summary>
        /// Payload of the popFavoriteMenu message. It starts empty and only btnClose_Clicked sets
        /// it to "ok", so a subscriber can tell a close-button exit from any other way the page
        /// disappears.
        /// </summary>
        string ReturnMessage = "";
        #endregion

        #region Constructor

        /// <summary>
        /// All setup runs synchronously in the constructor, so the three sections are fully built
        /// before the page can be shown.
        /// </summary>
        public UserMenu(INavigation Navigation)
        {
            _Navigation = Navigation;

            // FlowDirection comes from the shared sData settings and is assigned before the XAML
            // content is created.
            FlowDirection = PriroVik.Helper.sData._FlowDirection;

            // Creates the named XAML elements such as stackMainMenu and stackSubMenuItems.
            // PrepareMenu sets visibility on these elements and adds children to them, so it must
            // run after this call.
            InitializeComponent();

            // PrepareMenu dereferences _Auth without a null check. AuthorizationDetail must
            // therefore be non-null whenever a main or sub list contains a gated entry, or the
            // first check throws a NullReferenceException.
            _Auth = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail;
            // Loads the three lists first, because PrepareMenu reads the fields that this call
            // fills.
            FillList();
            // Builds the visible items from the loaded lists, _Auth and the user's report
            // subscriptions.
            PrepareMenu();
        }

        #endregion

        #region OnDisAppearing

        /// <summary>
        /// Runs whenever the page disappears, whether through the close button or any other
        /// dismissal.
        /// </summary>
        protected override void OnDisappearing()
        {
            // Sends the message with this page as sender. ReturnMessage is "ok" only after
            // btnClose_Clicked, so any other exit delivers an empty string to subscribers of
            // "popFavoriteMenu".
            MessagingCenter.Send(this, "popFavoriteMenu", ReturnMessage);
            base.OnDisappearing();
        }
        #endregion

        #region FillList - Liste Doldurma

        /// <summary>
        /// Reads the three menu lists from UserMenuLocalDB, one query per eMenuType value cast to
        /// int, and stores them in the fields that PrepareMenu reads.
        /// </summary>
        void FillList()
        {
            // One UserMenuLocalDB instance serves all three queries and is disposed by the using
            // block before PrepareMenu runs.
            using (UserMenuLocalDB db = new UserMenuLocalDB())
            {
                //Ana Menü
                _MainMenuList = db.GetList((int)eMenuType.MainMenu);
                //Satış Menü
                _SubMenuList = db.GetList((int)eMenuType.SubMenu);
                //Rapor Menü
                _ReportMenuList = db.GetList((int)eMenuType.Reports);
            }
        }
        #endregion

        #region btnClose_Clicked

        /// <summary>
        /// Close-button handler. It is async void because it is a XAML event handler.
        /// </summary>
        async void btnClose_Clicked(object sender, EventArgs e)
        {
            // ReturnMessage is set before popping because OnDisappearing reads it while the page
            // is being removed. Setting it after the pop would broadcast an empty string.
            ReturnMessage = "ok";
            // Waits 50 ms before closing, with ReturnMessage already set to "ok".
            await Task.Delay(50);
            // PopAllPopupAsync from Rg.Plugins.Popup removes every popup on the stack, not just
            // this page, so any other open popup is closed as well.
            await Navigation.PopAllPopupAsync();

        }
        #endregion

        #region PrepareMenu - Minimizasyon

        /// <summary>
        /// Fills the three sections. For each list entry the switch on MenuName picks a case. The
        /// case checks its condition and skips the entry with continue when that check fails.
        /// Otherwise it asks wFM for one or two StackLayouts and appends each non-null result.
        /// Unmatched names add nothing, and a name listed twice adds its items twice.
        /// </summary>
        void PrepareMenu()
        {

            // One wFavoriteMenu instance builds every item across all three sections and is
            // disposed after the last one. The StackLayouts it returned stay in the page's
            // containers.
            using (wFavoriteMenu wFM = new wFavoriteMenu())
            {
                // Sections are hidden only when their list is null or empty. If a list is
                // non-empty but every entry is filtered out below, its section stays visible with
                // no items.
                if (_MainMenuList == null || _MainMenuList.Count == 0)
                    stackMainMenu.IsVisible = false;

                // The same null-or-empty rule applies to the sub menu section, independent of how
                // many entries pass their permission checks.
                if (_SubMenuList == null || _SubMenuList.Count == 0)
                    stackSubMenu.IsVisible = false;

                // The same rule applies to the report section. The subscription filter further
                // down has no effect on this visibility decision.
                if (_ReportMenuList == null || _ReportMenuList.Count == 0)
                    stackReportMenu.IsVisible = false;

                // Main section. Each case checks one _Auth flag, except TransferMenu and ExitMenu,
                // which are added whenever they are listed and their builder returns non-null.
                if (_MainMenuList != null && _MainMenuList.Count > 0)
                {
                    // Plain index loop over the list, so items appear in the same order the
                    // database returned them.
                    for (int i = 0; i < _MainMenuList.Count; i++)
                    {
                        // Reset for each entry. An entry that matches no case leaves this null and
                        // adds nothing.
                        StackLayout addMainMenu = null;
                        eUserMenu menu = _MainMenuList[i];
                        // Matching is exact and case-sensitive string equality, so "exitmenu"
                        // matches no case and is ignored.
                        switch (menu.MenuName)
                        {
                            #region Raporlar için Minimizasyon
                            case "ManagerMain":
                                // Inside the loop, continue jumps to the next entry. Nothing
                                // follows the switch in the loop body, so this has the same effect
                                // as break but also skips the builder call entirely.
                                if (!_Auth.ManagerReportModule) continue;
                                // The builder receives the caller's navigation stored in
                                // _Navigation, not this page's Navigation property.
                                addMainMenu = wFM.ManagerMain(_Navigation);
                                // A null result is not added, so no empty slot appears in
                                // stackMainMenuItems for that entry.
                                if (addMainMenu != null) this.stackMainMenuItems.Children.Add(addMainMenu);
                                break;
                            #endregion Raporlar için Minimizasyon

                            #region Cari için Minimizasyon
                            case "CustomerMenu":
                                // Customer shortcut requires CustomerModule alone.
                                if (!_Auth.CustomerModule) continue;
                                addMainMenu = wFM.CustomerMenu(_Navigation);
                                if (addMainMenu != null) this.stackMainMenuItems.Children.Add(addMainMenu);
                                break;
                            #endregion Cari için Minimizasyon

                            #region Döviz için Minimizasyon
                            case "CurrencyMenu":
                                // Currency shortcut requires CurrencyModule alone.
                                if (!_Auth.CurrencyModule) continue;
                                addMainMenu = wFM.CurrencyMenu(_Navigation);
                                if (addMainMenu != null) this.stackMainMenuItems.Children.Add(addMainMenu);
                                break;
                            #endregion Döviz için Minimizasyon

                            #region Firma Değiştirme için Minimizasyon
                            case "ChangeCompanyMenu":
                                // Gated by the ChangeCompany flag rather than a flag ending in
                                // Module.
                                if (!_Auth.ChangeCompany) continue;
                                addMainMenu = wFM.ChangeCompanyMenu(_Navigation);
                                if (addMainMenu != null) this.stackMainMenuItems.Children.Add(addMainMenu);
                                break;
                            #endregion Firma Değiştirme için Minimizasyon

                            #region Devir için Minimizasyon
                            case "TransferMenu":
                                // No permission check: TransferMenu is built for any user whose
                                // list contains it.
                                addMainMenu = wFM.TransferMenu(_Navigation);
                                if (addMainMenu != null) this.stackMainMenuItems.Children.Add(addMainMenu);
                                break;
                            #endregion Devir için Minimizasyon

                            #region Çıkış için Minimizasyon
                            case "ExitMenu":
                                // ExitMenu likewise has no permission check.
                                addMainMenu = wFM.ExitMenu(_Navigation);
                                if (addMainMenu != null) this.stackMainMenuItems.Children.Add(addMainMenu);
                                break;
                                #endregion Çıkış için Minimizasyon
                        }
                    }
                }
                // Sub section. Most cases check one or more _Auth flags, the two GSM entries check
                // GeneralSettings.UseForGSM, and CommonInvoiceMenu, CommonWaybillMenu and
                // CommonOrderMenu have no check.
                if (_SubMenuList != null && _SubMenuList.Count > 0)
                {
                    for (int i = 0; i < _SubMenuList.Count; i++)
                    {
                        // Reset for each entry. Cases that add two items reuse this variable for
                        // the second builder call.
                        StackLayout addSubMenu = null;
                        eUserMenu menu = _SubMenuList[i];
                        switch (menu.MenuName)
                        {

                            #region Satış Faturası için Minimizasyon
                            case "SalesInvoiceMenu":
                                // The sales invoice item needs SalesInvoiceModule only. The
                                // purchase flag plays no part here.
                                if (!_Auth.SalesInvoiceModule)
                                    continue;
                                addSubMenu = wFM.SalesInvoiceMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Satış Faturası için Minimizasyon

                            #region Alış Faturası için Minimizasyon
                            case "PurchInvoiceMenu":
                                // The purchase invoice item needs PurchInvoiceModule only.
                                if (!_Auth.PurchInvoiceModule) continue;
                                addSubMenu = wFM.PurchInvoiceMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Alış Faturası için Minimizasyon

                            #region Alış (GSM) Faturası için Minimizasyon
                            case "PurchInvoiceForGSMMenu":
                                // Gated by the active user's GeneralSettings rather than _Auth. A
                                // user without PurchInvoiceModule still gets this item when
                                // UseForGSM is true, and loses it when UseForGSM is false even
                                // with the flag set.
                                if (!sData.ActiveUser.GeneralSettings.UseForGSM) continue;
                                addSubMenu = wFM.PurchInvoiceForGSMMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Alış (GSM) Faturası için Minimizasyon

                            #region Alış (PurchServices) Faturası için Minimizasyon
                            case "PurchServicesMenu":
                                // Uses the same UseForGSM setting as PurchInvoiceForGSMMenu, so
                                // when both are listed they are shown or skipped together.
                                if (!sData.ActiveUser.GeneralSettings.UseForGSM) continue;
                                addSubMenu = wFM.PurchServicesMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Alış (PurchServices) Faturası için Minimizasyon

                            #region Bekleyen Faturalar için Minimizasyon
                            case "WaitingInvoiceMenu":
                                // Either-flag rule: the entry is skipped only when both invoice
                                // flags are false. With SalesInvoiceModule true and
                                // PurchInvoiceModule false, !true && !false is false, so the item
                                // is added.
                                if (!_Auth.SalesInvoiceModule && !_Auth.PurchInvoiceModule) continue;
                                addSubMenu = wFM.WaitingInvoiceMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Bekleyen Faturalar için Minimizasyon

                            #region Tamamlanan Faturalar için Minimizasyon
                            case "CompletedInvoiceMenu":
                                // Same either-flag rule as WaitingInvoiceMenu.
                                if (!_Auth.SalesInvoiceModule && !_Auth.PurchInvoiceModule) continue;
                                addSubMenu = wFM.CompletedInvoiceMenu(_Navigation);
                                // One list entry yields two items: the completed list first, then
                                // the uncompleted list.
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                // Added independently of the first item, so a null from
                                // CompletedInvoiceMenu does not stop this one.
                                addSubMenu = wFM.UnCompletedInvoiceMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                break;
                            #endregion

                            #region Satış İrsaliyesi için Minimizasyon
                            case "SalesWaybillMenu":
                                // The sales waybill item needs SalesWaybillModule only.
                                if (!_Auth.SalesWaybillModule)
                                    continue;
                                addSubMenu = wFM.SalesWaybillMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Satış İrsaliyesi için Minimizasyon
                            #region Alış İrsaliyesi için Minimizasyon
                            case "PurchWaybillMenu":
                                // The purchase waybill item needs PurchWaybillModule only.
                                if (!_Auth.PurchWaybillModule)
                                    continue;
                                addSubMenu = wFM.PurchWaybillMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Alış İrsaliyesi için Minimizasyon
                            #region Bekleyen İrsaliyeler için Minimizasyon
                            case "WaitingWaybillMenu":
                                // Either-flag rule over the two waybill flags, skipped only when
                                // both are false.
                                if (!_Auth.SalesWaybillModule && !_Auth.PurchWaybillModule) continue;
                                addSubMenu = wFM.WaitingWaybillMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Tamamlanan İrsaliyeler için Minimizasyon
                            case "CompletedWaybillMenu":
                                // Same either-flag rule, and again two items come from one entry.
                                if (!_Auth.SalesWaybillModule && !_Auth.PurchWaybillModule) continue;
                                addSubMenu = wFM.CompletedWaybillMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                // The uncompleted waybill list follows the completed list in
                                // stackSubMenuItems.
                                addSubMenu = wFM.UnCompletedWaybillMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                break;
                            #endregion

                            #region Satış Sipariş için Minimizasyon
                            case "SalesOrderMenu":
                                // The sales order item needs SalesOrderModule only.
                                if (!_Auth.SalesOrderModule)
                                    continue;
                                addSubMenu = wFM.SalesOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Satış Sipariş için Minimizasyon
                            #region Alış Sipariş için Minimizasyon
                            case "PurchOrderMenu":
                                // The purchase order item needs PurchOrderModule only.
                                if (!_Auth.PurchOrderModule)
                                    continue;
                                addSubMenu = wFM.PurchOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Alış Sipariş için Minimizasyon
                            #region Bekleyen Siparişler için Minimizasyon
                            case "WaitingOrderMenu":
                                // Either-flag rule over SalesOrderModule and PurchOrderModule.
                                if (!_Auth.SalesOrderModule && !_Auth.PurchOrderModule) continue;
                                addSubMenu = wFM.WaitingOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Tamamlanan Siparişler için Minimizasyon
                            case "CompletedOrderMenu":
                                // Same order either-flag rule, producing the completed and then
                                // the uncompleted order items.
                                if (!_Auth.SalesOrderModule && !_Auth.PurchOrderModule) continue;

                                addSubMenu = wFM.CompletedOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                // Second item from the same CompletedOrderMenu entry.
                                addSubMenu = wFM.UnCompletedOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                break;
                            #endregion

                            #region Onay mekanizması için Minimizasyon
                            case "OrderConfirmMenu":
                                // Confirmation depends on OrderConfirm alone, not on either order
                                // module flag.
                                if (!_Auth.OrderConfirm) continue;
                                addSubMenu = wFM.OrderConfirmMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Onay mekanizması için Minimizasyon

                            #region Sipariş Takip için Minimizasyon
                            case "OrderTrackingMenu":
                                // Tracking uses the order module flags, not OrderConfirm, so a
                                // user with OrderConfirm but neither order flag does not get it.
                                if (!_Auth.SalesOrderModule && !_Auth.PurchOrderModule) continue;
                                addSubMenu = wFM.OrderTrackingMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Sipariş Takip için Minimizasyon

                            #region Common Invoice
                            case "CommonInvoiceMenu":
                                // No permission check: built for any user whose list contains
                                // CommonInvoiceMenu.
                                addSubMenu = wFM.CommonInvoiceMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Common Waybill
                            case "CommonWaybillMenu":
                                // Also unchecked, like CommonInvoiceMenu and CommonOrderMenu.
                                addSubMenu = wFM.CommonWaybillMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Common Order
                            case "CommonOrderMenu":
                                // Unchecked as well, so its visibility depends only on the list
                                // entry and a non-null builder result.
                                addSubMenu = wFM.CommonOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Sevk İrsaliyesi için Minimizasyon
                            case "DeliverOrderMenu":
                                // All three delivery entries use DeliveryModule, so one flag shows
                                // or hides the whole group.
                                if (!_Auth.DeliveryModule)
                                    continue;
                                addSubMenu = wFM.DeliverOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion
                            #region Bekleyen Sevk İrsaliyeleri için Minimizasyon
                            case "WaitingDeliveryOrderMenu":
                                if (!_Auth.DeliveryModule)
                                    continue;
                                // Same DeliveryModule check as DeliverOrderMenu.
                                addSubMenu = wFM.WaitingDeliveryOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Kısmi Sevk İrsaliyeleri için Minimizasyon
                            case "UncompletedDeliveryOrderMenu":
                                if (!_Auth.DeliveryModule)
                                    continue;
                                // Same DeliveryModule check, building the partial-delivery list
                                // item.
                                addSubMenu = wFM.UncompletedDeliveryOrderMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Yeni İşlem / Tahsilat Ödeme için Minimizasyon
                            case "NewCollectionMenu":
                                // Skipped only when all six collection and payment flags are
                                // false. Any single flag is enough; with only CashPayment true the
                                // condition evaluates to false and the item is added.
                                if (!_Auth.CollectionModule && !_Auth.CashCollection && !_Auth.CreditCollection && !_Auth.CheckCollection && !_Auth.BondCollection && !_Auth.CashPayment)
                                    continue;
                                addSubMenu = wFM.NewCollectionMenu(_Navigation);
                                if (addSubMenu != null)
                                    this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion

                            #region Tahsilat Listesi - Ödeme Listesi için Minimizasyon
                            case "CollectionListMenu":
                                // Same six-flag rule as NewCollectionMenu, so the two collection
                                // entries are enabled by the same flags.
                                if (!_Auth.CollectionModule && !_Auth.CashCollection && !_Auth.CreditCollection && !_Auth.CheckCollection && !_Auth.BondCollection && !_Auth.CashPayment)
                                    continue;
                                addSubMenu = wFM.CollectionListMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Tahsilat Listesi - Ödeme Listesi için Minimizasyon

                            #region Stok Bilgi (QRCode) için Minimizasyon
                            case "StockCardinfoMenu":
                                // The stock info item needs StockModule only.
                                if (!_Auth.StockModule)
                                    continue;
                                addSubMenu = wFM.StockCardinfoMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Stok Bilgi (QRCode) için Minimizasyon

                            #region (Stok) Fiyat (QRCode) için Minimizasyon
                            case "SeePriceMenu":
                                // The price item needs SeePriceModule, a separate flag from
                                // StockModule, so either can appear without the other.
                                if (!_Auth.SeePriceModule)
                                    continue;
                                addSubMenu = wFM.SeePriceMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion (Stok) Fiyat (QRCode) için Minimizasyon

                            #region Barkot Ekleme için Minimizasyon
                            case "AddBarcodeMenu":
                                // The barcode item is gated by AuthBarcode.
                                if (!_Auth.AuthBarcode)
                                    continue;
                                addSubMenu = wFM.AddBarcodeMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Barkot Ekleme için Minimizasyon

                            #region Sayım Fişi için Minimizasyon
                            case "CountFicheMenu":
                                // The count fiche item needs CountFicheModule only.
                                if (!_Auth.CountFicheModule)
                                    continue;
                                addSubMenu = wFM.CountFicheMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Sayım Fişi için Minimizasyon

                            #region Depo Fişi için Minimizasyon
                            case "WarehouseFicheMenu":
                                // The warehouse fiche item needs WarehouseFicheModule only.
                                if (!_Auth.WarehouseFicheModule)
                                    continue;
                                addSubMenu = wFM.WarehouseFicheMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Depo Fişi için Minimizasyon

                            #region Hızlı Üretim Fişi için Minimizasyon
                            case "FastProductionFicheMenu":
                                // The fast production item needs FastProductionModule only.
                                if (!_Auth.FastProductionModule)
                                    continue;
                                addSubMenu = wFM.FastProductionFicheMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Hızlı Üretim Fişi için Minimizasyon

                            #region Fiş Listesi - Aktarılmamış Fiş Listesi için Minimizasyon
                            case "StockFicheListMenu":
                                // Shown when any of the three fiche flags is set. A user with only
                                // WarehouseFicheModule still gets both list items below.
                                if (!_Auth.CountFicheModule && !_Auth.WarehouseFicheModule && !_Auth.FastProductionModule)
                                    continue;
                                addSubMenu = wFM.StockFicheListMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);


                                // The untransferred list is built from the same entry and appended
                                // after the full fiche list.
                                addSubMenu = wFM.UnTransferredStockFicheListMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Fiş Listesi için Minimizasyon

                            #region Eski Müşteri Ziyareti için Minimizasyon
                            case "OldCustomerVisitMenu":
                                // Either visit flag enables the old customer visit item.
                                if (!_Auth.VisitModule && !_Auth.AdvancedVisitModule)
                                    continue;
                                addSubMenu = wFM.OldCustomerVisitMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Eski Müşteri Ziyareti için Minimizasyon

                            #region Yeni Müşteri Ziyareti için Minimizasyon
                            case "NewCustomerVisitMenu":
                                // Same either-flag rule as OldCustomerVisitMenu.
                                if (!_Auth.VisitModule && !_Auth.AdvancedVisitModule)
                                    continue;
                                addSubMenu = wFM.NewCustomerVisitMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Yeni Müşteri Ziyareti için Minimizasyon

                            #region Ziyaret Listesi - Aktarılmamış Ziyaretler için Minimizasyon
                            case "VisitListMenu":
                                // Unlike the two visit entries above, these list items require
                                // VisitModule specifically; AdvancedVisitModule alone does not
                                // show them.
                                if (!_Auth.VisitModule)
                                    continue;
                                addSubMenu = wFM.VisitListMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                // The untransferred visit list is appended right after the visit
                                // list.
                                addSubMenu = wFM.UnTransferredVisitListMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                            #endregion Ziyaret Listesi için Minimizasyon

                            #region Gelişmiş Ziyaret Listesi - Aktarılmamış Ziyaretler için Minimizasyon
                            case "AdvancedVisitListMenu":
                                // Requires AdvancedVisitModule specifically; VisitModule alone
                                // does not show these two items.
                                if (!_Auth.AdvancedVisitModule)
                                    continue;
                                addSubMenu = wFM.AdvancedVisitListMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);

                                // The untransferred advanced visit list follows the advanced visit
                                // list.
                                addSubMenu = wFM.UnTransferredAdvancedVisitListMenu(_Navigation);
                                if (addSubMenu != null) this.stackSubMenuItems.Children.Add(addSubMenu);
                                break;
                                #endregion Gelişmiş Ziyaret Listesi için Minimizasyon


                        }
                    }
                }

                // Report section. Items depend only on the user's subscription string, not on any
                // _Auth flag.
                if (_ReportMenuList != null && _ReportMenuList.Count > 0)
                {
                    // Splits on commas without trimming, and Reports must be non-null here because
                    // Split is called on it directly. For "StokBakiye,CariExtre" the array is
                    // ["StokBakiye", "CariExtre"].
                    string[] _SubscribedReports = sData.ActiveUser.UserDetail.Reports.Split(',');
                    // Index loop in database order, as in the other two sections.
                    for (int i = 0; i < _ReportMenuList.Count; i++)
                    {
                        // Reset for each entry, so an unmatched name adds nothing.
                        StackLayout addReportMenu = null;
                        eUserMenu menu = _ReportMenuList[i];
                        // Each report case uses the same rule: the entry is kept only if some
                        // element of _SubscribedReports equals its MenuName exactly.
                        switch (menu.MenuName)
                        {
                            #region Cari Bakiye Listesi için Minimizasyon
                            case "CariBakiyeListe":
                                // FirstOrDefault returns the matching element or null, and
                                // IsNullOrWhiteSpace on that result skips the entry when nothing
                                // matched. With the array above, "StokBakiye" matches, but an
                                // element written as " CariExtre" does not equal "CariExtre".
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.CariBakiyeListe(_Navigation);
                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Cari Bakiye Listesi için Minimizasyon

                            #region Cari Ekstre için Minimizasyon
                            case "CariExtre":
                                // Same subscription check, applied to the CariExtre name.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.CariExtre(_Navigation);
                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Cari Ekstre için Minimizasyon

                            #region Stoklu Cari Ekstre için Minimizasyon
                            case "StokluCariExtre":
                                // StokluCariExtre is a different string from CariExtre, so each
                                // needs its own name in the subscription list.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.StokluCariExtre(_Navigation);
                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Stoklu Cari Ekstre için Minimizasyon

                            #region Yakındaki Cariler için Minimizasyon
                            case "YakindakiCariler":
                                // Same subscription check. The builder name matches the case name,
                                // as it does for most reports.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.YakindakiCariler(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion

                            #region Cari Hareket Listesi için Minimizasyon
                            case "CariHareketListe":
                                // Subscription check for CariHareketListe.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.CariHareketListe(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion

                            #region Fiş Maliyet için Minimizasyon
                            case "FisMaliyet":
                                // Subscription check for FisMaliyet. No fiche permission flag is
                                // consulted here.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.FisMaliyet(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion

                            #region Cari Stok Tercih Satış için Minimizasyon
                            case "CariStokTercihSatis":
                                // The sales and purchase preference reports are checked
                                // separately, so subscribing to one does not enable the other.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.CariStokTercihSatis(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Cari Stok Tercih Satış için Minimizasyon

                            #region Cari Stok Tercih Alış için Minimizasyon
                            case "CariStokTercihAlis":
                                // Independent of CariStokTercihSatis: only its own exact name
                                // enables it.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.CariStokTercihAlis(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Cari Stok Tercih Alış için Minimizasyon

                            case "HareketGormeyenCariler":
                                // Same subscription rule, even though this case has no region
                                // block around it.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.HareketGormeyenCariler(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;

                            case "EncokSatisYapilanCari":
                                // EncokSatisYapilanCari and EncokAlimYapilanCari are distinct
                                // strings, each matched on its own.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.EncokSatisYapilanCari(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;

                            case "EncokAlimYapilanCari":
                                // Subscription check for EncokAlimYapilanCari.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.EncokAlimYapilanCari(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;

                            #region GPS Raporu için Minimizasyon
                            case "GPSRaporu":
                                // GPSRaporu and SaticiGPSRapor are separate entries, so each must
                                // be subscribed by its own name.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.GPSRaporu(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion GPS Raporu için Minimizasyon

                            #region Müşteri Çek/Senedi Raporu için Minimizasyon
                            case "MusteriCekSenetListe":
                                // Subscription check for MusteriCekSenetListe.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.MusteriCekSenetListe(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Müşteri Çek/Senedi Raporu için Minimizasyon

                            #region Stok Bakiye için Minimizasyon
                            case "StokBakiye":
                                // No StockModule check: a subscribed user sees StokBakiye even
                                // without that flag.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.StokBakiye(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Stok Bakiye için Minimizasyon

                            #region Stok Envanter için Minimizasyon
                            case "StokEnvanter":
                                // Subscription check for StokEnvanter.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.StokEnvanter(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Stok Envanter için Minimizasyon

                            #region Stok Hareket Listesi için Minimizasyon
                            case "StokHareketListe":
                                // Subscription check for StokHareketListe.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.StokHareketListe(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Stok Hareket Listesi için Minimizasyon

                            #region Seri Lot için Minimizasyon
                            case "SeriLot":
                                // Subscription check for SeriLot.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.SeriLot(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Seri Lot için Minimizasyon

                            #region Depodaki Ürünler için Minimizasyon
                            case "DepodakiUrunler":
                                // DepodakiUrunler and UrunHangiDepolarda are separate
                                // subscriptions.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.DepodakiUrunler(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Depodaki Ürünler için Minimizasyon

                            #region Ürün Hangi Depolarda için Minimizasyon
                            case "UrunHangiDepolarda":
                                // Subscription check for UrunHangiDepolarda.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.UrunHangiDepolarda(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Ürün Hangi Depolarda için Minimizasyon

                            #region HareketGormeyenStoklar için Minimizasyon
                            case "HareketGormeyenStoklar":
                                // Subscription check for HareketGormeyenStoklar, separate from
                                // HareketGormeyenCariler.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.HareketGormeyenStoklar(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion HareketGormeyenStoklar için Minimizasyon

                            #region EncokStok için Minimizasyon
                            case "EncokSatilanStok":
                                // The exact match means EncokSatilanStok is not enabled by
                                // EncokSatisYapilanCari.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.EncokSatilanStok(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion EncokStok için Minimizasyon

                            #region EncokAlinanStok için Minimizasyon
                            case "EncokAlinanStok":
                                // Subscription check for EncokAlinanStok.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.EncokAlinanStok(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion EncokAlinanStok için Minimizasyon

                            #region Satış Sipariş Listesi için Minimizasyon
                            case "SatisSiparisListesi":
                                // Unlike the either-flag rules in the sub section, the sales and
                                // purchase order lists are checked one by one against the
                                // subscription.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.SatisSiparisListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Satış Sipariş Listesi için Minimizasyon

                            #region Alış Sipariş Listesi için Minimizasyon
                            case "AlisSiparisListesi":
                                // Subscription check for AlisSiparisListesi.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.AlisSiparisListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Alış Sipariş Listesi için Minimizasyon

                            #region Bekleyen Satış Sipariş için Minimizasyon
                            case "BekleyenSatisSiparisler":
                                // Subscription check for BekleyenSatisSiparisler.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.BekleyenSatisSiparisler(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Bekleyen Satış Sipariş için Minimizasyon

                            #region Bekleyen Alış Sipariş için Minimizasyon
                            case "BekleyenAlisSiparisler":
                                // Subscription check for BekleyenAlisSiparisler.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.BekleyenAlisSiparisler(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Bekleyen Alış Sipariş için Minimizasyon

                            #region Fatura Rapor (Satış) için Minimizasyon
                            case "SatisFaturaListesi":
                                // No SalesInvoiceModule check here, only the subscription.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.SatisFaturaListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Fatura Rapor (Satış) için Minimizasyon

                            #region Fatura Rapor (Alış) için Minimizasyon
                            case "AlisFaturaListesi":
                                // Subscription check for AlisFaturaListesi.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.AlisFaturaListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Fatura Rapor (Alış) için Minimizasyon

                            #region İrsaliye Rapor (Satış) için Minimizasyon
                            case "SatisIrsaliyeListesi":
                                // Subscription check for SatisIrsaliyeListesi.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.SatisIrsaliyeListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion İrsaliye Rapor (Satış) için Minimizasyon

                            #region İrsaliye Rapor (Alış) için Minimizasyon
                            case "AlisIrsaliyeListesi":
                                // Subscription check for AlisIrsaliyeListesi.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.AlisIrsaliyeListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion İrsaliye Rapor (Alış) için Minimizasyon

                            #region Bekleyen Satış İrsaliye için Minimizasyon
                            case "BekleyenSatisIrsaliyeler":
                                // Subscription check for BekleyenSatisIrsaliyeler.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.BekleyenSatisIrsaliyeler(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Bekleyen Satış İrsaliye için Minimizasyon

                            #region Bekleyen Alış İrsaliye için Minimizasyon
                            case "BekleyenAlisIrsaliyeler":
                                // Subscription check for BekleyenAlisIrsaliyeler.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.BekleyenAlisIrsaliyeler(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Bekleyen Alış İrsaliye için Minimizasyon

                            #region Satıcı GPS Raporu için Minimizasyon
                            case "SaticiGPSRapor":
                                // Subscription check for SaticiGPSRapor.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.SaticiGPSRapor(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Satıcı GPS Raporu için Minimizasyon

                            #region Satıcı Günlük Satış (Gelişmiş Ziyaret) Raporu için Minimizasyon
                            case "SaticiGunlukRapor":
                                // Subscription check for SaticiGunlukRapor.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.SaticiGunlukRapor(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Satıcı Günlük Satış (Gelişmiş Ziyaret) Raporu için Minimizasyon

                            #region Kasa Hareket Raporu için Minimizasyon
                            case "KasaHareketRapor":
                                // Subscription check for KasaHareketRapor.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.KasaHareketRapor(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Kasa Hareket Raporu için Minimizasyon

                            #region Ziyaret Listesi için Minimizasyon
                            case "ZiyaretListesi":
                                // The ZiyaretListesi report does not need VisitModule, unlike
                                // VisitListMenu in the sub section.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.ZiyaretListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Ziyaret Listesi için Minimizasyon

                            #region Gelişmiş Ziyaret Listesi için Minimizasyon
                            case "GelismisZiyaretListesi":
                                // The GelismisZiyaretListesi report does not need
                                // AdvancedVisitModule, unlike AdvancedVisitListMenu.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.GelismisZiyaretListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                            #endregion Gelişmiş Ziyaret Listesi için Minimizasyon

                            #region Satıcı Rota Raporu için Minimizasyon
                            case "SaticiRotaRapor":
                                // The subscription is checked against SaticiRotaRapor, but the
                                // item comes from RotaListesi, so renaming either one means
                                // updating this pairing.
                                if (string.IsNullOrWhiteSpace(_SubscribedReports.FirstOrDefault(z => z == menu.MenuName)))
                                    continue;
                                addReportMenu = wFM.RotaListesi(_Navigation);

                                if (addReportMenu != null) this.stackReportMenuItems.Children.Add(addReportMenu);
                                break;
                                #endregion Satıcı Rota Raporu için Minimizasyon

                        }
                    }
                }
            }
        }
        #endregion
    }
}
