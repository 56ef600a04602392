/*
 * Routes taps on submenu entries to navigation handlers, keeps the menu hidden and a busy
 * indicator shown while each handler's navigation is awaited, then restores both. It also checks
 * server reachability before opening the manager report and confirms logout before clearing the
 * active user and fiche and popping the page. A count of records still waiting in the local fiche,
 * stock, collection and visit databases is summed on the main thread and shown on the transfer
 * label. Size changes switch the top and bottom sections between a portrait and a landscape
 * layout. Favorite icons are reset to an empty state and then re-marked from the stored user menu
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Model.UserMenu;
using PriroVik.Model.Visit;
using PriroVik.SQLiteManager.Collection;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.UserMenu;
using PriroVik.SQLiteManager.Visit;
using PriroVik.Views.Collection;
using PriroVik.Views.Report.Manager;
using PriroVik.Views.Visit;
using PriroVik.Worker.Menu;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Handles every submenu tap by matching the tapped layout's ClassId against the frame
        /// names below. Most cases follow the same sequence: show the indicator, hide the menus,
        /// await the matching wMenuManager handler with the page's Navigation, then restore the
        /// menus and hide the indicator. The restore steps run only after the awaited call returns.
        /// An unmatched ClassId falls through the switch without doing anything.
        /// </summary>
        async void TapSubMenuItem_Tapped(object sender, EventArgs e)
        {
            // The as-cast yields null for anything that is not a StackLayout, so this handler
            // expects to be attached only to StackLayout frames.
            StackLayout mSender = sender as StackLayout;
            // A new manager is created for each tap and disposed when the using block ends, which
            // is after the awaited handler has completed.
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                // ClassId values come from the page's layout and must match these case labels
                // exactly, since string switch comparison is case-sensitive.
                switch (mSender.ClassId)
                {
                    // Hiding the menus before the await stops a second tap on another entry while
                    // this navigation is still in progress.
                    case "frameSalesInvoice":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.SalesInvoice_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "framePurchInvoice":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.PurchInvoice_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "framePurchInvoiceForGSM":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.PurchInvoiceForGSM_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "framePurchServicesInvoice":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.PurchServiceInvoice_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCommonInvoice":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CommonInvoice_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameWaitingInvoice":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.WaitingInvoice_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCompletedInvoice":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CompletedInvoice_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameSalesWaybill":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.SalesWaybill_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "framePurchWaybill":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.PurchWaybill_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCommonWaybill":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CommonWaybill_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameWaitingWaybill":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.WaitingWaybill_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCompletedWaybill":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CompletedWaybill_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameSalesOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.SalesOrder_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameOrderConfirm":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.OrderConfirm_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "framePurchOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.PurchOrder_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameWaitingOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.WaitingOrder_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCommonOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CommonOrder_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCompletedOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CompletedOrder_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameOrderTracking":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.OrderTracking_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameDeliverOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.OrderDelivery_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameUncompletedDeliveryOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.UncompletedDeliveryOrder_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameWaitingDeliveryOrder":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.WaitingDeliveryOrder_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameOldCustomerVisit":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.OldCustomerVisit_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    // Unlike the other cases, this one does not call showIndicator first, but
                    // hideIndicator still runs afterward and so re-applies the top and bottom
                    // section visibility.
                    case "frameNewCustomerVisit":
                        HideMenuItems();
                        await wMenuManager.NewCustomerVisit_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameVisitList":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CompletedVisit_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameAdvancedVisitList":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CompletedAdvancedVisit_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameNewCollection":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.NewCollection_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameUntransferredCollectionList":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.UntransferredCollection_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCollectionList":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CompletedCollection_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCustomerReport":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CustomerReport_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameStockReport":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.StockReport_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameOrderReport":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.OrderReport_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameInvoiceReport":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.InvoiceReport_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameWaybillReport":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.WaybillReport_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameDailySummaryReport":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.DailySummaryReport_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameOtherReport":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.OtherReport_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    #region Stok
                    // Stock entries use the same indicator and menu sequence as the document,
                    // visit, collection and report entries above.
                    case "frameStockCardinfo":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.StockProcess_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameSeePrice":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.SeePrice_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameAddBarcode":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.AddBarcode_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameCountFiche":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.CountFiche_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameWarehouseFiche":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.WarehouseFiche_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameFastProductionFiche":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.FastProductionFiche_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;

                    case "frameStockFicheList":
                        showIndicator();
                        HideMenuItems();
                        await wMenuManager.StockFicheList_OnClick(mainPage.Navigation);
                        ShowMenuItems();
                        hideIndicator();
                        break;
                        #endregion
                }
            }
        }

        /// <summary>
        /// Hides every direct StackLayout child of the submenu container while leaving the
        /// container itself and any non-StackLayout children as they are.
        /// </summary>
        void HideFrames()
        {
            // Only the first level of children is touched; nested layouts keep their own
            // visibility, which is hidden anyway along with their parent.
            foreach (var controls in stackSubMenuDetail.Children)
            {
                if (controls is StackLayout)
                {
                    ((StackLayout)controls).IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Opens the manager report only when the server answers. When the connection check fails,
        /// it hides the indicator, shows a short localized message and returns without navigating.
        /// On success it pushes the page and leaves the indicator state unchanged.
        /// </summary>
        async Task ManagerReport_OnClick()
        {
            // The connection check runs before any page is created, so no report page is built
            // when the server is unreachable.
            bool isConnect = await sData.isServerConnected();
            if (!isConnect)
            {
                hideIndicator();
                sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            // The report page is pushed on mainPage's navigation stack, the same stack the submenu
            // handlers receive.
            await mainPage.Navigation.PushAsync(new ManagerReport());
        }

        /// <summary>
        /// Asks for confirmation before logging out. DisplayAlert returns true for the accept
        /// button and false for cancel, so cancelling leaves the session and the navigation stack
        /// unchanged.
        /// </summary>
        async void Logout_OnClick()
        {
            // The dialog text, title and button captions all come from the localized language
            // classes.
            var action = await DisplayAlert(lngCommon.Warning, lngMainMessage.LogoutMessage, lngCommon.OK, lngCommon.Cancel);

            if (action)
            {
                // The active fiche and user are cleared before the pop, so any code that runs as
                // the page leaves sees no active session.
                sData.ActiveFiche = null;
                sData.ActiveUser = null;

                // Popping this page returns to whatever page pushed it; the logout itself consists
                // only of clearing the two shared values above.
                await mainPage.Navigation.PopAsync();
            }
        }

        #region Statics

        /// <summary>
        /// Shows the main menu and the submenu detail together; HideMenuItems is its exact
        /// counterpart, and the tap handler calls the two as a pair around each navigation.
        /// </summary>
        void ShowMenuItems()
        {
            stackMainMenu.IsVisible = true;
            stackSubMenuDetail.IsVisible = true;
        }

        /// <summary>
        /// Hides both menu containers together so that neither can be tapped while a handler is
        /// running.
        /// </summary>
        void HideMenuItems()
        {
            stackMainMenu.IsVisible = false;
            stackSubMenuDetail.IsVisible = false;
        }

        /// <summary>
        /// Sets both IsVisible and IsBusy, so the indicator is displayed and animated;
        /// hideIndicator clears both flags.
        /// </summary>
        void showIndicator()
        {
            indicator.IsVisible = true;
            indicator.IsBusy = true;
        }

        /// <summary>
        /// Besides stopping the indicator, this also makes the top section visible and re-applies
        /// the bottom section rule that SetScreenShow uses. It does not change any grid row spans.
        /// </summary>
        void hideIndicator()
        {
            stackTopSection.IsVisible = true;
            // The product is negative only when exactly one dimension is negative. Otherwise the
            // bottom section is shown only in portrait: 400 by 800 shows it, while 800 by 400
            // hides it.
            stackBottomSection.IsVisible = Width*Height < 0 || Width < Height;
            indicator.IsVisible = false;
            indicator.IsBusy = false;
        }

        /// <summary>
        /// Counts records that are still waiting to be sent and writes the total onto the transfer
        /// label. The work is queued to the main thread from inside Task.Run, and
        /// BeginInvokeOnMainThread returns without waiting. The returned task therefore completes
        /// once the work is queued, not when the count and label update finish.
        /// </summary>
        Task UntransferredFiches()
        {
            // Task.Run only starts a pool thread that posts the real work; no database access
            // happens on that pool thread.
            Task task = Task.Run(() =>
            {
                // All database reads and the label update run on the main thread, which is
                // required for setting lblTransfer.Text.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Running total across every source below. Each source adds its list's Count
                    // only when the list is non-null and non-empty, so a null result adds zero.
                    int untransferredCount = 0;

                    // Fixed type codes passed to the stock database together with the type read
                    // from _Auth, giving three separate stock queries.
                    int publicSaleCounOut = 25;
                    int publicPurchCountIn = 50;
                    // This third stock type is read from _Auth at call time, so the count reflects
                    // whatever value it holds when the queued work runs.
                    int inventoryFicheType = _Auth.StockFicheType;

                    using (FicheLocalDB ficheLocalDB = new FicheLocalDB())
                    {
                        // The fiche database is queried three times with the arguments 1, 2 and 3,
                        // and the three counts are added.
                        List<FICHE> list1 = ficheLocalDB.FicheListWilBeSaved(1);
                        if (list1 != null && list1.Count > 0)
                        {
                            untransferredCount = untransferredCount + list1.Count;
                        }

                        List<FICHE> list2 = ficheLocalDB.FicheListWilBeSaved(2);
                        if (list2 != null && list2.Count > 0)
                        {
                            untransferredCount = untransferredCount + list2.Count;
                        }

                        List<FICHE> list3 = ficheLocalDB.FicheListWilBeSaved(3);
                        if (list3 != null && list3.Count > 0)
                        {
                            untransferredCount = untransferredCount + list3.Count;
                        }
                    }


                    // Stock fiches are counted with the two fixed codes and the _Auth type. For
                    // example, counts of 2, 0 and 1 add 3 to the total.
                    using (StockFicheLocalDB stockFicheLocalDB = new StockFicheLocalDB())
                    {
                        // Each query result is checked for null before its Count is read.
                        List<STOCKFICHE> listCnt = stockFicheLocalDB.FicheListWilBeSaved(publicSaleCounOut);
                        if (listCnt != null && listCnt.Count > 0)
                        {
                            untransferredCount = untransferredCount + listCnt.Count;
                        }

                        List<STOCKFICHE> listOut = stockFicheLocalDB.FicheListWilBeSaved(publicPurchCountIn);
                        if (listOut != null && listOut.Count > 0)
                        {
                            untransferredCount = untransferredCount + listOut.Count;
                        }

                        List<STOCKFICHE> listIn = stockFicheLocalDB.FicheListWilBeSaved(inventoryFicheType);
                        if (listIn != null && listIn.Count > 0)
                        {
                            untransferredCount = untransferredCount + listIn.Count;
                        }
                    }

                    // The variable name is reused in each using block, but every block has its own
                    // scope and disposes its own database object.
                    using (CollectionLocalDB ficheLocalDB = new CollectionLocalDB())
                    {
                        List<eCollection> list = ficheLocalDB.CollectionListWilBeSaved();
                        if (list != null && list.Count > 0)
                        {
                            untransferredCount = untransferredCount + list.Count;
                        }
                    }

                    // Visits that are waiting to be saved are the last source added to the total.
                    using (VisitLocalDB ficheLocalDB = new VisitLocalDB())
                    {
                        List<eVisit> list = ficheLocalDB.VisitListWilBeSaved();
                        if (list != null && list.Count > 0)
                        {
                            untransferredCount = untransferredCount + list.Count;
                        }
                    }

                    // For example, 2 fiches, 1 collection and 3 visits give 6, and the label shows
                    // the localized Updates text followed by "(6)". A total of 0 shows the text
                    // alone.
                    if (untransferredCount > 0)
                    {
                        lblTransfer.Text = lngMain.Updates + "(" + untransferredCount + ")";
                    }
                    else
                    {
                        lblTransfer.Text = lngMain.Updates;
                    }
                });
            });

            return task;
        }

        /// <summary>
        /// Re-applies the portrait or landscape layout on every size allocation before the base
        /// implementation runs.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            // SetScreenShow reads the page's Width and Height properties, not the width and height
            // arguments passed to this override.
            SetScreenShow();
            base.OnSizeAllocated(width, height);
        }

        /// <summary>
        /// Switches between two layouts. Portrait shows the bottom section, and both sections span
        /// one grid row. Landscape hides the bottom section, and the top section spans two rows to
        /// fill its space. Any exception while changing the layout is caught and ignored, so size
        /// allocation continues.
        /// </summary>
        void SetScreenShow()
        {
            try
            {
                // A negative product, where exactly one dimension is negative, leaves the current
                // layout untouched.
                if (Width * Height < 0)
                {
                    return;
                }

                // For example, 360 by 640 is portrait and takes this branch; 640 by 360 takes the
                // landscape branch.
                if (Width < Height)
                {
                    stackBottomSection.IsVisible = true;
                    Grid.SetRowSpan(stackTopSection, 1);
                    Grid.SetRowSpan(stackBottomSection, 1);
                }
                else
                {
                    // The bottom section's row span is not changed here; it is set back to one the
                    // next time the portrait branch runs.
                    stackBottomSection.IsVisible = false;
                    Grid.SetRowSpan(stackTopSection, 2);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks favorite submenu entries. It first resets every tagged image to the empty icon,
        /// then loads user menu list 1 and sets the filled icon on each image whose ClassId matches
        /// a stored MenuName. Because the reset comes first, entries that are no longer favorites
        /// lose their mark even when the list is empty or null.
        /// </summary>
        void LoadSubMenuFavoriteIcon()
        {
            using (UserMenuLocalDB userMenuLocal = new UserMenuLocalDB())
            {
                // The reset runs inside the using block but before the query, so a null or empty
                // list still leaves all icons in the empty state.
                CleanSubMenuFavoriteIcon();

                // The argument 1 selects the submenu favorites; LoadMainMenuFavoriteIcon passes 0
                // for the main menu.
                List<eUserMenu> userMenus = userMenuLocal.GetList(1);
                if (userMenus != null && userMenus.Count > 0)
                { 
                    // Walks exactly three levels: submenu container, group StackLayout, line
                    // StackLayout, then the images in each line. Images nested at any other depth
                    // are not visited.
                    foreach (var controls in stackSubMenuDetail.Children)
                    {
                        if (controls is StackLayout)
                        {
                            foreach (var lineControls in ((StackLayout)controls).Children)
                            {
                                if (lineControls is StackLayout)
                                {
                                    foreach (var lastItem in ((StackLayout)lineControls).Children)
                                    {
                                        // Images with a blank ClassId are skipped, so only tagged
                                        // images can be matched against menu names.
                                        if (lastItem is Image && !string.IsNullOrWhiteSpace(lastItem.ClassId))
                                        {
                                            // The match compares MenuName and ClassId with
                                            // ordinary string equality and scans the list once for
                                            // each image; duplicate MenuName entries change
                                            // nothing.
                                            if (userMenus.FirstOrDefault(d => d.MenuName == lastItem.ClassId) != null)
                                            {
                                                ((Image)lastItem).Source = "userMenu1.png";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same reset-then-mark sequence as the submenu version, but it uses user menu list 0 and a
        /// two-level walk over the main menu items container.
        /// </summary>
        void LoadMainMenuFavoriteIcon()
        {
            using (UserMenuLocalDB userMenuLocal = new UserMenuLocalDB())
            {
                // Clearing first means that removing a favorite shows correctly the next time this
                // method runs.
                CleanMainMenuFavoriteIcon();

                // The argument 0 selects the main menu favorites.
                List<eUserMenu> userMenus = userMenuLocal.GetList(0);
                if (userMenus != null && userMenus.Count > 0)
                {
                    // Only images that are direct children of a first-level StackLayout are
                    // considered.
                    foreach (var controls in stackMainMenuItems.Children)
                    {
                        if (controls is StackLayout)
                        {
                            foreach (var control in ((StackLayout)controls).Children)
                            {
                                // A ClassId must be non-blank to be matched; the filled icon is
                                // set only on a name match.
                                if (control is Image && !string.IsNullOrWhiteSpace(control.ClassId))
                                {
                                    if (userMenus.FirstOrDefault(d => d.MenuName == control.ClassId) != null)
                                    {
                                        ((Image)control).Source = "userMenu1.png";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the empty favorite icon on every tagged image in the submenu, whether or not it is
        /// currently marked. It uses the same three-level walk as LoadSubMenuFavoriteIcon, so both
        /// methods touch exactly the same images.
        /// </summary>
        void CleanSubMenuFavoriteIcon()
        {
            foreach (var controls in stackSubMenuDetail.Children)
            {
                if (controls is StackLayout)
                {
                    foreach (var lineControls in ((StackLayout)controls).Children)
                    {
                        if (lineControls is StackLayout)
                        {
                            foreach (var lastItem in ((StackLayout)lineControls).Children)
                            {
                                // Any tagged image gets the empty icon, whatever its current
                                // source is.
                                if (lastItem is Image && !string.IsNullOrWhiteSpace(lastItem.ClassId))
                                {
                                    ((Image)lastItem).Source = "userMenu0.png";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets every tagged image in the main menu to the empty icon, using the same two-level
        /// walk as LoadMainMenuFavoriteIcon.
        /// </summary>
        void CleanMainMenuFavoriteIcon()
        {
            foreach (var controls in stackMainMenuItems.Children)
            {
                if (controls is StackLayout)
                {
                    foreach (var control in ((StackLayout)controls).Children)
                    {
                        // Untagged images keep their current source, because only images with a
                        // non-blank ClassId are reset.
                        if (control is Image && !string.IsNullOrWhiteSpace(control.ClassId))
                        {
                            ((Image)control).Source = "userMenu0.png";
                        }
                    }
                }
            }
        }
        #endregion
    }
}
