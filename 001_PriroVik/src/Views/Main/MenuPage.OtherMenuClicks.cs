/*
 * Handles taps on the accordion menu items for orders, visits, collections, stock, reports,
 * settings and logout, each as an async void event method of the partial MenuPage. Most handlers
 * first hide the menu on Android and close the drawer using the helpers in MenuPage.xaml.cs, then
 * await the matching wMenuManager method with this page's Navigation, and then restore the menu.
 * Handlers that skip the restore step rely on OnAppearing, which calls showMenuItem when the page
 * comes back into view. The report handlers, the template, device and server-settings handlers,
 * and the daily-process handlers leave the menu as it is.
 */
using PriroVik.Helper;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    public partial class MenuPage : ContentPage
    {
        /// <summary>
        /// This hide, close, await, show sequence repeats in most handlers below. hideMenuItem runs
        /// before the await, so on Android the menu is already hidden and disabled while the
        /// wMenuManager call is pending. showMenuItem runs only after the returned task completes.
        /// </summary>
        async void btnCommonOrder_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            // Because the handler is async void, control goes back to the control at this await
            // and the rest of the method resumes when the task completes; an exception from the
            // call surfaces on the UI synchronization context rather than being returned to the
            // caller.
            await menu.CommonOrder_OnClick(Navigation);

            // Restores the menu once the task completes; on platforms other than Android this only
            // re-sets values that hideMenuItem left unchanged.
            showMenuItem();
        }
        async void OrderTracking_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.OrderTracking_OnClick(Navigation);

            showMenuItem();
        }

        async void btnOldCustomerVisit_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.OldCustomerVisit_OnClick(Navigation);

            showMenuItem();
        }

        async void btnNewCustomerVisit_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.NewCustomerVisit_OnClick(Navigation);

            showMenuItem();
        }

        async void btnUntransferredVisit_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.UntransferredVisit_OnClick(Navigation);

            showMenuItem();
        }

        async void btnVisitList_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.CompletedVisit_OnClick(Navigation);

            showMenuItem();
        }

        async void btnAdvancedVisitList_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.CompletedAdvancedVisit_OnClick(Navigation);

            showMenuItem();
        }

        async void btnCustomerProcess_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            // No showMenuItem call follows, so on Android the menu stays hidden until OnAppearing
            // runs setAuthorize and showMenuItem again.
            await menu.CustomerProcess_OnClick(Navigation);
        }

        async void btnNewCollection_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.NewCollection_OnClick(Navigation);

            showMenuItem();
        }


        async void btnUntransferredCollection_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.UntransferredCollection_OnClick(Navigation);

            showMenuItem();
        }

        async void btnCompletedCollection_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.CompletedCollection_OnClick(Navigation);
        }

        /// <summary>
        /// The report handlers from here through btnOrderReport_OnClick neither hide nor close the
        /// menu, so the drawer keeps its state while the report call runs.
        /// </summary>
        async void btnStockReport_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await menu.StockReport_OnClick(Navigation);
        }

        async void btnCustomerRepor_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await menu.CustomerReport_OnClick(Navigation);
        }

        async void btnInvoiceReport_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await menu.InvoiceReport_OnClick(Navigation);
        }

        async void btnWaybillReport_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await menu.WaybillReport_OnClick(Navigation);
        }

        async void btnOrderReport_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await menu.OrderReport_OnClick(Navigation);
        }

        async void btnDailySummaryReport_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.DailySummaryReport_OnClick(Navigation);
        }


        async void btnOtherReport_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.OtherReport_OnClick(Navigation);
        }

        async void btnStockProcess_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.StockProcess_OnClick(Navigation);
        }

        async void btnSeePrice_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.SeePrice_OnClick(Navigation);
        }

        async void btnAddBarcode_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.AddBarcode_OnClick(Navigation);
        }

        async void btnWarehouseFiche_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.WarehouseFiche_OnClick(Navigation);

            showMenuItem();
        }


        async void btnFastProductionFiche_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.FastProductionFiche_OnClick(Navigation);

            showMenuItem();
        }

        async void btnCountFiche_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.CountFiche_OnClick(Navigation);

            showMenuItem();
        }

        async void btnStockFicheListtUntransferred_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.StockFicheListUntransferred_OnClick(Navigation);

            showMenuItem();
        }

        async void btnStockFicheList_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.StockFicheList_OnClick(Navigation);

            showMenuItem();
        }

        async void btnCurrencyRate_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.CurrencyRate_OnClick(Navigation);
        }

        async void btnChangeCompany_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.ChangeCompany_OnClick(Navigation);
        }

        async void btnManagerReport_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            // This check runs first: without a server connection only a short message is shown,
            // and the menu is neither hidden nor closed.
            if (!await sData.isServerConnected())
            {
                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            hideMenuItem();
            closeMenu();

            // The manager report page is pushed directly instead of going through wMenuManager;
            // menu visibility is restored later by OnAppearing.
            await Navigation.PushAsync(new Views.Report.Manager.ManagerReport());
        }

        async void btnLogout_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            // DisplayAlert returns true only for the OK button, so Cancel leaves the session and
            // the navigation stack untouched.
            if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.LogoutMessage, Language.Common.lngCommon.OK, Language.Common.lngCommon.Cancel))
            {
                mainPage.IsPresented = false;
                // Both values are cleared before the pop, so if this MenuPage appears again,
                // setAuthorize finds no ActiveUser and pops instead of building the menu.
                sData.ActiveFiche = null;
                sData.ActiveUser = null;
                // Pops the current top page off this page's navigation stack.
                await Navigation.PopAsync();
            }
        }

        async void btnTransfer_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            hideMenuItem();
            closeMenu();

            await menu.Transfer_OnClick(Navigation);
        }

        async void btnSaveTemplate_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            // The template, device approval and server settings pages are pushed without hiding or
            // closing the menu.
            await Navigation.PushAsync(new Views.Report.SaveLoadReport());
        }

        async void btnApproveDevice_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await Navigation.PushAsync(new Views.Login.ApproveDevice());
        }
            
        async void btnServerSettings_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await Navigation.PushAsync(new Views.Login.ServiceSettingsPage(false));
        }

        async void btnDailyInvoiceProcess_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            // PushPopupAsync is the Rg.Plugins.Popup extension imported above, so the daily
            // invoice, waybill and order processes open as popups over the current page instead of
            // as pushed pages, and the menu is left as it is.
            await Navigation.PushPopupAsync(new popDailyInvoice());
        }

        async void btnDailyWaybillProcess_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await Navigation.PushPopupAsync(new popDailyWaybill());
        }

        async void btnDailyOrderProcess_OnClick(object sender, Xamarin.CustomControls.AccordionItemClickEventArgs e)
        {
            await Navigation.PushPopupAsync(new popDailyOrder());
        }
    }
}
