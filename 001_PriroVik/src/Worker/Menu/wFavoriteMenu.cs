/*
 * Builds the favourite-shortcut rows of a Xamarin.Forms menu and records favourite changes in a
 * local store. Each public builder returns a horizontal StackLayout holding a 20x20 favourite icon
 * and a framed button with an icon and a label. Tapping the frame closes any open popups, then
 * calls the wMenuManager handler chosen by the row's menu key. Tapping the icon asks for
 * confirmation on the MasterMainPage in the navigation stack, deletes the favourite from
 * UserMenuLocalDB and hides the row. Most builders delegate to PrepareMenu; LoadFavoriteIcon and
 * ReportFavoriteImage_Pressed instead mark and toggle favourites on report grids whose images
 * carry the menu key in ClassId.
 */
using PriroVik.Model.UserMenu;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.UserMenu;
using PriroVik.Views.Report.Manager;
using PriroVik.Views.Visit;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PriroVik;
using PriroVik.EntityMain.Waybill;
using PriroVik.EntityMain.Invoice;
namespace PriroVik.Worker.Menu
{
   /// <summary>
   /// Every builder makes a fresh row of controls on each call, so a row can be placed in only one
   /// parent layout. The only state kept between calls is the authorization detail read in the
   /// constructor. Everything else comes from Helper.sData: the active user, the resource
   /// dictionary holding the styles, and the ShortMessage toast.
   /// </summary>
   public class wFavoriteMenu : Helper.WorkerBase
   {
      /// <summary>
      /// Captured once at construction. Only FastProductionFicheMenu reads it, to choose its label.
      /// The invoice and waybill builders read Helper.sData.ActiveUser.AuthorizationDetail again at
      /// build time instead.
      /// </summary>
      private PriroVik.EntityMain.User.eAuthorization _Auth;
      /// <summary>
      /// Helper.sData.ActiveUser must be non-null when this runs, because the constructor
      /// dereferences it straight away. After the ExitMenu action clears ActiveUser, a new instance
      /// throws until a user is set again.
      /// </summary>
      public wFavoriteMenu()
      {
         _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
      }

      /*
       * MANAGER MAIN MENU
       */
      public StackLayout ManagerMain(Xamarin.Forms.INavigation navigation)
      {
         // The first argument is the icon base name, so "ManagerReport" loads "ManagerReport.png".
         // "ManagerMain" is the key that PrepareMenu's switch uses to pick the tap action. The
         // final 0 is the menu number written with the favourite key when this row is removed.
         return PrepareMenu(navigation, "ManagerReport", MobileLanguages.Language.Main.lngMain.Manager, "ManagerMain", 0);
      }

      /*
       * MAIN MENU
       */
      public StackLayout CustomerMenu(Xamarin.Forms.INavigation navigation)
      {
         // Main-menu rows all pass menu number 0; the invoice, waybill, order, collection, stock
         // and visit rows pass 1, and the report rows pass 2. RemoveFromFavorite deletes by this
         // number together with the menu key, so the number must match what was stored when the
         // favourite was added.
         return PrepareMenu(navigation, "customerMenu", MobileLanguages.Language.Main.lngMain.Customer, "CustomerMenu", 0);
      }

      public StackLayout CurrencyMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "currencyMenu", MobileLanguages.Language.Main.lngMain.Currency, "CurrencyMenu", 0);
      }

      public StackLayout ChangeCompanyMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "changeCompany", MobileLanguages.Language.Main.lngMain.Companies, "ChangeCompanyMenu", 0);
      }

      public StackLayout TransferMenu(Xamarin.Forms.INavigation navigation)
      {
         // The label text comes from the localized Updates string, while the key is
         // "TransferMenu"; the key alone decides that a tap calls Transfer_OnClick.
         return PrepareMenu(navigation, "Transfer", MobileLanguages.Language.Main.lngMain.Updates, "TransferMenu", 0);
      }

      public StackLayout ExitMenu(Xamarin.Forms.INavigation navigation)
      {
         // Unlike the other main rows, tapping this one clears the session in PrepareMenu's switch
         // instead of opening a worker screen.
         return PrepareMenu(navigation, "exit", MobileLanguages.Language.Main.lngMain.Exit, "ExitMenu", 0);
      }

      /*
       * INVOICE MENU
       */

      public StackLayout SalesInvoiceMenu(Xamarin.Forms.INavigation navigation)
      {
         // The local database is needed only to look up the invoice type name while the row is
         // built. The using block disposes it when the method returns, and neither tap handler
         // touches it afterwards.
         using (GeneralLocalDB _GeneralLocalDB = new GeneralLocalDB())
         {
            // This outer horizontal layout is the object returned and later hidden by
            // RemoveFromFavorite; both tap closures capture it.
            StackLayout stackmain = new StackLayout() { Orientation = StackOrientation.Horizontal };
            // Layout and image match PrepareMenu's favourite icon so that hand-built rows and
            // generic rows look the same.
            Image imgFavorite = new Image()
            {
               WidthRequest = 20,
               HeightRequest = 20,
               Source = "userMenu1.png",
               HorizontalOptions = LayoutOptions.Center,
               VerticalOptions = LayoutOptions.Center
            };
            TapGestureRecognizer tapGestureRecognizerFavorite = new TapGestureRecognizer();
            // Asks before removing the favourite. Nothing happens unless a MasterMainPage is on
            // the navigation stack, because that page hosts the confirmation dialog.
            tapGestureRecognizerFavorite.Tapped += async (s, e) =>
            {

               // ToList takes a snapshot, so pushes or pops during the awaited dialog cannot
               // change the sequence being searched.
               IList<Page> currentStack = navigation.NavigationStack.ToList();
               if (currentStack != null)
               {
                  // The page is found by comparing ToString with a full type name. For a page
                  // class that does not override ToString, this is its namespace-qualified name,
                  // so renaming or moving that class stops the match.
                  var prevPage = currentStack.FirstOrDefault(x => x.ToString() == "PriroVik.Views.Main.MasterMainPage");
                  if (prevPage != null)
                  {
                     // DisplayAlert resolves to true only for the accept button (the localized
                     // Yes); Cancel or dismissal leaves the favourite in place.
                     if (await prevPage.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.FavoritesRemoveQuestion, MobileLanguages.Language.Common.lngCommon.Yes, MobileLanguages.Language.Common.lngCommon.Cancel))
                     {
                        // The key and number here must match the stored favourite record exactly,
                        // or the delete will not find it.
                        RemoveFromFavorite(stackmain, "SalesInvoiceMenu", 1);
                     }
                  }
               }

            };
            imgFavorite.GestureRecognizers.Add(tapGestureRecognizerFavorite);
            stackmain.Children.Add(imgFavorite);

            // The frame is the tap target for opening the screen; the favourite icon sits outside
            // it in stackmain, so the two taps do not overlap.
            Frame frame = new Frame { Style = (Style)Helper.sData.AppResource["stlFrame"], Padding = new Thickness(5), Margin = new Thickness(1) };
            StackLayout stack = new StackLayout() { Orientation = StackOrientation.Horizontal };
            Image img = new Image { Source = "invoiceMenu.png", Style = (Style)Helper.sData.AppResource["stlXimage"] };

            // The label shows the name of the document type configured for the active user.
            // SalesInvoiceType is read at build time, so a later change to the user's settings
            // shows only in rows built after it.
            eInvoiceType _InvoiceType = _GeneralLocalDB.GetInvoiceType(Helper.sData.ActiveUser.AuthorizationDetail.SalesInvoiceType);
            // When the configured type is missing from the local database, the user gets a short
            // toast and the caller receives null instead of a row. Callers must check for null
            // before adding the result to a layout.
            if (_InvoiceType == null)
            {
               Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheTypeNotFound);
               // Returning from inside the using block still disposes _GeneralLocalDB. The
               // controls already created are simply dropped.
               return null;
            }
            // This uses the stlLeftLabelMicro style, whereas PrepareMenu uses stlMenuLabelMicro.
            // Hand-built rows and generic rows can therefore render their text differently.
            Label lbl = new Label { Style = (Style)Helper.sData.AppResource["stlLeftLabelMicro"], Text = _InvoiceType.NAME };

            stack.Children.Add(img);
            stack.Children.Add(lbl);

            TapGestureRecognizer tgr = new TapGestureRecognizer();
            // A new wMenuManager is created per tap and disposed when the awaited handler
            // finishes.
            tgr.Tapped += async (s, e) =>
            {
               using (wMenuManager worker = new wMenuManager())
               {
                  // A 50 ms pause runs before popups are closed. The rows are typically shown
                  // inside a popup that PopAllPopupAsync removes.
                  await Task.Delay(50);
                  // PopAllPopupAsync, from Rg.Plugins.Popup, clears every popup page before the
                  // target screen is pushed, so the new screen is not left underneath a popup.
                  await navigation.PopAllPopupAsync();
                  // This goes straight to the same handler that PrepareMenu's switch uses for the
                  // "SalesInvoiceMenu" key.
                  await worker.SalesInvoice_OnClick(navigation);
               }
            };
            frame.GestureRecognizers.Add(tgr);
            frame.Content = stack;
            stackmain.Children.Add(frame);
            // The returned row contains, in order, the favourite icon and then the frame.
            // LoadFavoriteIcon's tree walk relies on a Frame sitting inside a child StackLayout.
            return stackmain;
         }
      }

      /// <summary>
      /// Same construction as SalesInvoiceMenu. It differs only in the key "PurchInvoiceMenu", the
      /// PurchInvoiceType lookup and the PurchInvoice_OnClick target, and it also returns null when
      /// the type is not found.
      /// </summary>
      public StackLayout PurchInvoiceMenu(Xamarin.Forms.INavigation navigation)
      {
         using (GeneralLocalDB _GeneralLocalDB = new GeneralLocalDB())
         {
            StackLayout stackmain = new StackLayout() { Orientation = StackOrientation.Horizontal };
            Image imgFavorite = new Image()
            {
               WidthRequest = 20,
               HeightRequest = 20,
               Source = "userMenu1.png",
               HorizontalOptions = LayoutOptions.Center,
               VerticalOptions = LayoutOptions.Center
            };
            TapGestureRecognizer tapGestureRecognizerFavorite = new TapGestureRecognizer();
            tapGestureRecognizerFavorite.Tapped += async (s, e) =>
            {

               IList<Page> currentStack = navigation.NavigationStack.ToList();
               if (currentStack != null)
               {
                  var prevPage = currentStack.FirstOrDefault(x => x.ToString() == "PriroVik.Views.Main.MasterMainPage");
                  if (prevPage != null)
                  {
                     if (await prevPage.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.FavoritesRemoveQuestion, MobileLanguages.Language.Common.lngCommon.Yes, MobileLanguages.Language.Common.lngCommon.Cancel))
                     {
                        RemoveFromFavorite(stackmain, "PurchInvoiceMenu", 1);
                     }
                  }
               }

            };
            imgFavorite.GestureRecognizers.Add(tapGestureRecognizerFavorite);
            stackmain.Children.Add(imgFavorite);

            Frame frame = new Frame { Style = (Style)Helper.sData.AppResource["stlFrame"], Padding = new Thickness(5), Margin = new Thickness(1) };
            StackLayout stack = new StackLayout() { Orientation = StackOrientation.Horizontal };
            Image img = new Image { Source = "invoiceMenu.png", Style = (Style)Helper.sData.AppResource["stlXimage"] };

            // PurchInvoiceType from the active user's authorization selects which invoice type
            // name the label shows.
            eInvoiceType _InvoiceType = _GeneralLocalDB.GetInvoiceType(Helper.sData.ActiveUser.AuthorizationDetail.PurchInvoiceType);
            if (_InvoiceType == null)
            {
               Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheTypeNotFound);
               return null;
            }
            Label lbl = new Label { Style = (Style)Helper.sData.AppResource["stlLeftLabelMicro"], Text = _InvoiceType.NAME };

            stack.Children.Add(img);
            stack.Children.Add(lbl);

            TapGestureRecognizer tgr = new TapGestureRecognizer();
            tgr.Tapped += async (s, e) =>
            {
               using (wMenuManager worker = new wMenuManager())
               {
                  await Task.Delay(50);
                  await navigation.PopAllPopupAsync();
                  // The frame tap calls PurchInvoice_OnClick directly rather than going through
                  // PrepareMenu's switch.
                  await worker.PurchInvoice_OnClick(navigation);
               }
            };
            frame.GestureRecognizers.Add(tgr);
            frame.Content = stack;
            stackmain.Children.Add(frame);
            return stackmain;
         }
      }

      public StackLayout PurchInvoiceForGSMMenu(Xamarin.Forms.INavigation navigation)
      {
         // The label is a fixed literal rather than a MobileLanguages string, so it does not
         // follow the app language; the \n splits it over two lines.
         return PrepareMenu(navigation, "invoiceMenu", "ALIM\nFATURASI", "PurchInvoiceForGSMMenu", 1);
      }

      public StackLayout PurchServicesMenu(Xamarin.Forms.INavigation navigation)
      {
         // Also a fixed two-line literal, with menu number 1 like the other invoice rows.
         return PrepareMenu(navigation, "invoiceMenu", "ALINAN\nHİZMET", "PurchServicesMenu", 1);
      }

      public StackLayout WaitingInvoiceMenu(Xamarin.Forms.INavigation navigation)
      {
         // Remaining invoice rows share the "invoiceMenu" icon and differ only in label and key.
         return PrepareMenu(navigation, "invoiceMenu", MobileLanguages.Language.Main.lngMain.WaitingInvoice, "WaitingInvoiceMenu", 1);
      }

      public StackLayout CompletedInvoiceMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "invoiceMenu", MobileLanguages.Language.Main.lngMain.InvoiceList, "CompletedInvoiceMenu", 1);
      }

      public StackLayout UnCompletedInvoiceMenu(Xamarin.Forms.INavigation navigation)
      {
         // ToUpper uses the current culture, so the uppercase form of the localized text depends
         // on the device culture.
         return PrepareMenu(navigation, "invoiceMenu", MobileLanguages.Language.Main.lngMain.InvoiceUnTransferredForFavorites.ToUpper(), "UnCompletedInvoiceMenu", 1);
      }

      /*
     * WAYBILL MENU
     */

      public StackLayout SalesWaybillMenu(Xamarin.Forms.INavigation navigation)
      {
         // Waybill version of the hand-built pattern. It uses the "stockMenu.png" icon and looks
         // up the waybill type name through GetWaybillType with SalesWaybillType.
         using (GeneralLocalDB _GeneralLocalDB = new GeneralLocalDB())
         {
            StackLayout stackmain = new StackLayout() { Orientation = StackOrientation.Horizontal };
            Image imgFavorite = new Image()
            {
               WidthRequest = 20,
               HeightRequest = 20,
               Source = "userMenu1.png",
               HorizontalOptions = LayoutOptions.Center,
               VerticalOptions = LayoutOptions.Center
            };
            TapGestureRecognizer tapGestureRecognizerFavorite = new TapGestureRecognizer();
            tapGestureRecognizerFavorite.Tapped += async (s, e) =>
            {

               IList<Page> currentStack = navigation.NavigationStack.ToList();
               if (currentStack != null)
               {
                  var prevPage = currentStack.FirstOrDefault(x => x.ToString() == "PriroVik.Views.Main.MasterMainPage");
                  if (prevPage != null)
                  {
                     if (await prevPage.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.FavoritesRemoveQuestion, MobileLanguages.Language.Common.lngCommon.Yes, MobileLanguages.Language.Common.lngCommon.Cancel))
                     {
                        RemoveFromFavorite(stackmain, "SalesWaybillMenu", 1);
                     }
                  }
               }

            };
            imgFavorite.GestureRecognizers.Add(tapGestureRecognizerFavorite);
            stackmain.Children.Add(imgFavorite);

            Frame frame = new Frame { Style = (Style)Helper.sData.AppResource["stlFrame"], Padding = new Thickness(5), Margin = new Thickness(1) };
            StackLayout stack = new StackLayout() { Orientation = StackOrientation.Horizontal };
            Image img = new Image { Source = "stockMenu.png", Style = (Style)Helper.sData.AppResource["stlXimage"] };

            // A null result follows the same path as the invoice builders: a toast, and null
            // returned to the caller.
            eWaybillType _WaybillType = _GeneralLocalDB.GetWaybillType(Helper.sData.ActiveUser.AuthorizationDetail.SalesWaybillType);
            if (_WaybillType == null)
            {
               Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheTypeNotFound);
               return null;
            }

            // The label shows the NAME of the looked-up waybill type.
            Label lbl = new Label { Style = (Style)Helper.sData.AppResource["stlLeftLabelMicro"], Text = _WaybillType.NAME };

            stack.Children.Add(img);
            stack.Children.Add(lbl);

            TapGestureRecognizer tgr = new TapGestureRecognizer();
            tgr.Tapped += async (s, e) =>
            {
               using (wMenuManager worker = new wMenuManager())
               {
                  await Task.Delay(50);
                  await navigation.PopAllPopupAsync();
                  // This matches the action PrepareMenu would run for "SalesWaybillMenu", but it
                  // is wired directly.
                  await worker.SalesWaybill_OnClick(navigation);
               }
            };
            frame.GestureRecognizers.Add(tgr);
            frame.Content = stack;
            stackmain.Children.Add(frame);
            return stackmain;
         }
      }

      /// <summary>
      /// Same as SalesWaybillMenu, except that it uses the key "PurchWaybillMenu", the
      /// PurchWaybillType lookup and the PurchWaybill_OnClick target.
      /// </summary>
      public StackLayout PurchWaybillMenu(Xamarin.Forms.INavigation navigation)
      {
         using (GeneralLocalDB _GeneralLocalDB = new GeneralLocalDB())
         {
            StackLayout stackmain = new StackLayout() { Orientation = StackOrientation.Horizontal };
            Image imgFavorite = new Image()
            {
               WidthRequest = 20,
               HeightRequest = 20,
               Source = "userMenu1.png",
               HorizontalOptions = LayoutOptions.Center,
               VerticalOptions = LayoutOptions.Center
            };
            TapGestureRecognizer tapGestureRecognizerFavorite = new TapGestureRecognizer();
            tapGestureRecognizerFavorite.Tapped += async (s, e) =>
            {

               IList<Page> currentStack = navigation.NavigationStack.ToList();
               if (currentStack != null)
               {
                  var prevPage = currentStack.FirstOrDefault(x => x.ToString() == "PriroVik.Views.Main.MasterMainPage");
                  if (prevPage != null)
                  {
                     if (await prevPage.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.FavoritesRemoveQuestion, MobileLanguages.Language.Common.lngCommon.Yes, MobileLanguages.Language.Common.lngCommon.Cancel))
                     {
                        RemoveFromFavorite(stackmain, "PurchWaybillMenu", 1);
                     }
                  }
               }

            };
            imgFavorite.GestureRecognizers.Add(tapGestureRecognizerFavorite);
            stackmain.Children.Add(imgFavorite);

            Frame frame = new Frame { Style = (Style)Helper.sData.AppResource["stlFrame"], Padding = new Thickness(5), Margin = new Thickness(1) };
            StackLayout stack = new StackLayout() { Orientation = StackOrientation.Horizontal };
            Image img = new Image { Source = "stockMenu.png", Style = (Style)Helper.sData.AppResource["stlXimage"] };

            // PurchWaybillType comes from the active user's authorization detail at build time.
            eWaybillType _WaybillType = _GeneralLocalDB.GetWaybillType(Helper.sData.ActiveUser.AuthorizationDetail.PurchWaybillType);
            if (_WaybillType == null)
            {
               Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheTypeNotFound);
               return null;
            }
            Label lbl = new Label { Style = (Style)Helper.sData.AppResource["stlLeftLabelMicro"], Text = _WaybillType.NAME };

            stack.Children.Add(img);
            stack.Children.Add(lbl);

            TapGestureRecognizer tgr = new TapGestureRecognizer();
            tgr.Tapped += async (s, e) =>
            {
               using (wMenuManager worker = new wMenuManager())
               {
                  await Task.Delay(50);
                  await navigation.PopAllPopupAsync();
                  // Disposal of the worker waits until PurchWaybill_OnClick completes, because the
                  // call is awaited inside the using block.
                  await worker.PurchWaybill_OnClick(navigation);
               }
            };
            frame.GestureRecognizers.Add(tgr);
            frame.Content = stack;
            stackmain.Children.Add(frame);
            return stackmain;
         }
      }

      public StackLayout WaitingWaybillMenu(Xamarin.Forms.INavigation navigation)
      {
         // Waybill list rows reuse the "stockMenu" icon, the same icon the stock rows use.
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.WaitingDispatch, "WaitingWaybillMenu", 1);
      }

      public StackLayout CompletedWaybillMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.DispatchList, "CompletedWaybillMenu", 1);
      }

      public StackLayout UnCompletedWaybillMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.DispatchUnTransferredForFavorites.ToUpper(), "UnCompletedWaybillMenu", 1);
      }

      /*
       * ORDER MENU
       */

      public StackLayout SalesOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         // Order rows use the "orderMenu" icon. The localized text is upper-cased with the current
         // culture before it becomes the label.
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.SalesOrders.ToUpper(), "SalesOrderMenu", 1);
      }

      public StackLayout PurchOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.PurchaseOrders.ToUpper(), "PurchOrderMenu", 1);
      }

      public StackLayout WaitingOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.WaitingOrder, "WaitingOrderMenu", 1);
      }

      public StackLayout CompletedOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.OrderList, "CompletedOrderMenu", 1);
      }

      public StackLayout UnCompletedOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.OrderUnTransferredForFavorites.ToUpper(), "UnCompletedOrderMenu", 1);
      }

      /// <summary>
      /// The key must appear in PrepareMenu's switch. If a key has no case, the tap only closes
      /// popups and opens nothing.
      /// </summary>
      public StackLayout OrderConfirmMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.OrderConfirm, "OrderConfirmMenu", 1);
      }

      public StackLayout OrderTrackingMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.OrderTracking, "OrderTrackingMenu", 1);
      }

      /// <summary>
      /// The Common* rows use the icon of their document family: "invoiceMenu", "stockMenu" and
      /// "orderMenu".
      /// </summary>
      public StackLayout CommonInvoiceMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "invoiceMenu", MobileLanguages.Language.Main.lngMain.CommonInvoice, "CommonInvoiceMenu", 1);
      }

      public StackLayout CommonWaybillMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.CommonDispatch, "CommonWaybillMenu", 1);
      }

      public StackLayout CommonOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderMenu", MobileLanguages.Language.Main.lngMain.CommonOrder, "CommonOrderMenu", 1);
      }

      /// <summary>
      /// Delivery rows use a separate "orderDeliveryMenu" icon and still use menu number 1.
      /// </summary>
      public StackLayout DeliverOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderDeliveryMenu", MobileLanguages.Language.Main.lngMain.OrderDelivery, "DeliverOrderMenu", 1);
      }

      public StackLayout WaitingDeliveryOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderDeliveryMenu", MobileLanguages.Language.Main.lngMain.OrderDeliveryOnHold, "WaitingDeliveryOrderMenu", 1);
      }

      public StackLayout UncompletedDeliveryOrderMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "orderDeliveryMenu", MobileLanguages.Language.Main.lngMain.OrderDeliveryNotTransferred, "UncompletedDeliveryOrderMenu", 1);
      }

      /*
       * COLLECTION MENU
       */
      public StackLayout NewCollectionMenu(Xamarin.Forms.INavigation navigation)
      {
         // Collection rows share the "collectionMenu" icon. The list entry's key routes to
         // CompletedCollection_OnClick.
         return PrepareMenu(navigation, "collectionMenu", MobileLanguages.Language.Main.lngMain.NewCollection, "NewCollectionMenu", 1);
      }

      public StackLayout CollectionListMenu(Xamarin.Forms.INavigation navigation)
      {
         // Both this row and StockFicheListMenu show the same MenuList text; only the icon and key
         // tell them apart.
         return PrepareMenu(navigation, "collectionMenu", MobileLanguages.Language.Main.lngMain.MenuList, "CollectionListMenu", 1);
      }

      /*
       * STOCK MENU
       */

      public StackLayout StockCardinfoMenu(Xamarin.Forms.INavigation navigation)
      {
         // This key routes to StockProcess_OnClick in PrepareMenu's switch.
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.ItemCardDetail, "StockCardinfoMenu", 1);
      }

      public StackLayout SeePriceMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.SeePrice, "SeePriceMenu", 1);
      }

      public StackLayout AddBarcodeMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.AddBarcode, "AddBarcodeMenu", 1);
      }

      public StackLayout CountFicheMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.CountFiche, "CountFicheMenu", 1);
      }

      public StackLayout WarehouseFicheMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.WarehouseFiche, "WarehouseFicheMenu", 1);
      }

      public StackLayout FastProductionFicheMenu(Xamarin.Forms.INavigation navigation)
      {
         // The label depends on _Auth.StockFicheType. A value of 13 gives ProductionFiche, 200
         // gives FastProductionFiche, and any other value (for example 5) gives ConsumablesFiche.
         // Whatever the label, a tap always calls FastProductionFiche_OnClick.
         return PrepareMenu(navigation, "stockMenu", _Auth.StockFicheType == 13 ? MobileLanguages.Language.Main.lngMain.ProductionFiche : (_Auth.StockFicheType == 200 ? MobileLanguages.Language.Main.lngMain.FastProductionFiche : MobileLanguages.Language.Main.lngMain.ConsumablesFiche), "FastProductionFicheMenu", 1);
      }

      public StackLayout StockFicheListMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.MenuList, "StockFicheListMenu", 1);
      }

      public StackLayout UnTransferredStockFicheListMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "stockMenu", MobileLanguages.Language.Main.lngMain.StockUnTransferredForFavorites.ToUpper(), "UnTransferredStockFicheListMenu", 1);
      }

      /*
       * VISIT MENU
       */

      public StackLayout OldCustomerVisitMenu(Xamarin.Forms.INavigation navigation)
      {
         // Visit rows share the "Visit" icon; each key maps to its own visit handler in the
         // switch.
         return PrepareMenu(navigation, "Visit", MobileLanguages.Language.Main.lngMain.ExistingCustomerVisit, "OldCustomerVisitMenu", 1);
      }

      public StackLayout NewCustomerVisitMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "Visit", MobileLanguages.Language.Main.lngMain.NewCustomerVisit, "NewCustomerVisitMenu", 1);
      }

      public StackLayout VisitListMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "Visit", MobileLanguages.Language.Main.lngMain.PreviousVisits, "VisitListMenu", 1);
      }

      public StackLayout UnTransferredVisitListMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "Visit", MobileLanguages.Language.Main.lngMain.VisitUnTransferredForFavorites.ToUpper(), "UnTransferredVisitListMenu", 1);
      }

      public StackLayout AdvancedVisitListMenu(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "Visit", MobileLanguages.Language.Main.lngMain.PreviousAdvancedVisits, "AdvancedVisitListMenu", 1);
      }

      public StackLayout UnTransferredAdvancedVisitListMenu(Xamarin.Forms.INavigation navigation)
      {
         // VisitUnTransferredForFavorites2 is a separate localized string that labels the
         // advanced-visit entry.
         return PrepareMenu(navigation, "Visit", MobileLanguages.Language.Main.lngMain.VisitUnTransferredForFavorites2.ToUpper(), "UnTransferredAdvancedVisitListMenu", 1);
      }

      /*
       * REPORT MENU
       */

      public StackLayout CariBakiyeListe(Xamarin.Forms.INavigation navigation)
      {
         // Report rows all use the "reportsMenu" icon, fixed literal labels and menu number 2. The
         // number 2 is the same one that ReportFavoriteImage_Pressed writes when a report
         // favourite is added.
         return PrepareMenu(navigation, "reportsMenu", "CARİ BAKİYE\nLİSTESİ", "CariBakiyeListe", 2);
      }

      public StackLayout CariExtre(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "CARİ HESAP\nEXTRESİ", "CariExtre", 2);
      }

      public StackLayout StokluCariExtre(Xamarin.Forms.INavigation navigation)
      {
         // Each \n inside these literals forces a line break in the micro label; the trailing
         // space before it is kept as written.
         return PrepareMenu(navigation, "reportsMenu", "STOKLU CARİ \nHESAP EXTRESİ", "StokluCariExtre", 2);
      }

      public StackLayout YakindakiCariler(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "YAKINIMDAKİ \nMÜŞTERİLER", "YakindakiCariler", 2);
      }

      public StackLayout CariHareketListe(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "CARİ HAREKET\nLİSTESİ", "CariHareketListe", 2);
      }

      public StackLayout CariStokTercihSatis(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ENÇOK TERCİH\n( SATIŞ )", "CariStokTercihSatis", 2);
      }

      public StackLayout CariStokTercihAlis(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ENÇOK TERCİH\n( ALIŞ )", "CariStokTercihAlis", 2);
      }

      public StackLayout HareketGormeyenCariler(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "HAREKETSİZ\nCARİLER", "HareketGormeyenCariler", 2);
      }

      public StackLayout EncokSatisYapilanCari(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ENÇOK SATIŞ\nYAPILAN CARİ", "EncokSatisYapilanCari", 2);
      }

      public StackLayout EncokAlimYapilanCari(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ENÇOK ALIM\nYAPILAN CARİ", "EncokAlimYapilanCari", 2);
      }

      public StackLayout GPSRaporu(Xamarin.Forms.INavigation navigation)
      {
         // A single-line literal with no \n, unlike most report labels.
         return PrepareMenu(navigation, "reportsMenu", "GPS RAPORU", "GPSRaporu", 2);
      }

      public StackLayout MusteriCekSenetListe(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "MÜŞTERİ\nÇEKLERİ", "MusteriCekSenetListe", 2);
      }

      public StackLayout StokBakiye(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "STOK\nBAKİYE", "StokBakiye", 2);
      }

      public StackLayout StokEnvanter(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "STOK\nENVANTERİ", "StokEnvanter", 2);
      }

      public StackLayout StokHareketListe(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "STOK\nHAREKETLERİ", "StokHareketListe", 2);
      }

      public StackLayout SeriLot(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "SERİ/LOT", "SeriLot", 2);
      }

      public StackLayout DepodakiUrunler(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "DEPODAKİ\nÜRÜNLER", "DepodakiUrunler", 2);
      }

      public StackLayout UrunHangiDepolarda(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ÜRÜN HANGİ\nDEPOLARDA", "UrunHangiDepolarda", 2);
      }

      public StackLayout HareketGormeyenStoklar(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "SATIŞ YAPILMAYAN\nÜRÜNLER", "HareketGormeyenStoklar", 2);
      }

      public StackLayout EncokSatilanStok(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ENÇOK SATILAN\nÜRÜNLER", "EncokSatilanStok", 2);
      }

      public StackLayout EncokAlinanStok(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ENÇOK ALINAN\nÜRÜNLER", "EncokAlinanStok", 2);
      }

      public StackLayout SatisSiparisListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "SATIŞ\nSİPARİŞLERİ", "SatisSiparisListesi", 2);
      }

      public StackLayout AlisSiparisListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ALIŞ\nSİPARİŞLERİ", "AlisSiparisListesi", 2);
      }

      public StackLayout BekleyenSatisSiparisler(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "BEKLEYEN SATIŞ\nSİPARİŞLERİ", "BekleyenSatisSiparisler", 2);
      }

      public StackLayout BekleyenAlisSiparisler(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "BEKLEYEN ALIŞ\nSİPARİŞLERİ", "BekleyenAlisSiparisler", 2);
      }

      public StackLayout SatisFaturaListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "SATIŞ\nFATURALARI", "SatisFaturaListesi", 2);
      }

      public StackLayout AlisFaturaListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ALIŞ\nFATURALARI", "AlisFaturaListesi", 2);
      }

      public StackLayout FisMaliyet(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "FATURA KARLILIK\nDURUMU", "FisMaliyet", 2);
      }

      public StackLayout SatisIrsaliyeListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "SATIŞ\nİRSALİYELERİ", "SatisIrsaliyeListesi", 2);
      }

      public StackLayout AlisIrsaliyeListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ALIŞ\nİRSALİYELERİ", "AlisIrsaliyeListesi", 2);
      }

      public StackLayout BekleyenSatisIrsaliyeler(Xamarin.Forms.INavigation navigation)
      {
         // This label starts its second line with a space, because the literal has a space both
         // before and after the \n.
         return PrepareMenu(navigation, "reportsMenu", "FATURASI KESİLMEYEN \n SATIŞ İRSALİYELERİ", "BekleyenSatisIrsaliyeler", 2);
      }

      public StackLayout BekleyenAlisIrsaliyeler(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "FATURASI KESİLMEYEN \n ALIŞ İRSALİYELERİ", "BekleyenAlisIrsaliyeler", 2);
      }

      public StackLayout SaticiGPSRapor(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "PLASİYER GPS\nRAPORU", "SaticiGPSRapor", 2);
      }

      public StackLayout SaticiGunlukRapor(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "PLASİYER GÜNLÜK\nİŞLEMLER", "SaticiGunlukRapor", 2);
      }

      public StackLayout KasaHareketRapor(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "KASA\nHAREKETLERİ", "KasaHareketRapor", 2);
      }

      public StackLayout ZiyaretListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ZİYARET\nLİSTESİ", "ZiyaretListesi", 2);
      }

      public StackLayout GelismisZiyaretListesi(Xamarin.Forms.INavigation navigation)
      {
         return PrepareMenu(navigation, "reportsMenu", "ZİYARET\nLİSTESİ (2)", "GelismisZiyaretListesi", 2);
      }

      public StackLayout RotaListesi(Xamarin.Forms.INavigation navigation)
      {
         // The key passed here, "SaticiRotaRapor", differs from the method name RotaListesi. A
         // favourite for this row must be stored and removed under "SaticiRotaRapor", and the
         // switch routes that key to PlasiyerRouteList_OnClick.
         return PrepareMenu(navigation, "reportsMenu", "ROTA\nLİSTESİ", "SaticiRotaRapor", 2);
      }




      /*
       * COMMON
       */

      private StackLayout PrepareMenu(Xamarin.Forms.INavigation navigation, string MenuImageName, string MenuText, string MenuName, int MenuNumber)
      {
         // Generic row builder used by every builder except the four hand-built invoice and
         // waybill ones. MenuName decides both the removal key and the tap action, and MenuNumber
         // is used only for removal.
         StackLayout stackmain = new StackLayout() { Orientation = StackOrientation.Horizontal };
         Image imgFavorite = new Image()
         {
            WidthRequest = 20,
            HeightRequest = 20,
            Source = "userMenu1.png",
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
         };
         TapGestureRecognizer tapGestureRecognizerFavorite = new TapGestureRecognizer();
         // The same confirmation flow as the hand-built rows. MenuName and MenuNumber are captured
         // by the closure, so each row removes its own record.
         tapGestureRecognizerFavorite.Tapped += async (s, e) =>
         {

            IList<Page> currentStack = navigation.NavigationStack.ToList();
            if (currentStack != null)
            {
               // Dialogs are shown from the MasterMainPage found in the stack. If that page is
               // absent, the tap is silently ignored.
               var prevPage = currentStack.FirstOrDefault(x => x.ToString() == "PriroVik.Views.Main.MasterMainPage");
               if (prevPage != null)
               {
                  // Only an accepted dialog (the handler awaits a true result) leads to the delete
                  // and to hiding the row.
                  if (await prevPage.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.FavoritesRemoveQuestion, MobileLanguages.Language.Common.lngCommon.Yes, MobileLanguages.Language.Common.lngCommon.Cancel))
                  {
                     // Passing stackmain lets RemoveFromFavorite hide the whole row, the icon and
                     // frame together, without removing it from its parent.
                     RemoveFromFavorite(stackmain, MenuName, MenuNumber);
                  }
               }
            }

         };
         imgFavorite.GestureRecognizers.Add(tapGestureRecognizerFavorite);
         stackmain.Children.Add(imgFavorite);

         // The frame style and the image style both come from Helper.sData.AppResource. A missing
         // "stlFrame" or "stlXimage" key makes the dictionary indexer throw while the row is
         // built.
         Frame frame = new Frame { Style = (Style)Helper.sData.AppResource["stlFrame"], Padding = new Thickness(5), Margin = new Thickness(1) };
         StackLayout stack = new StackLayout() { Orientation = StackOrientation.Horizontal };
         // The icon file name is built by appending ".png" to the base name, so "reportsMenu"
         // loads "reportsMenu.png".
         Image img = new Image { Source = MenuImageName + ".png", Style = (Style)Helper.sData.AppResource["stlXimage"] };
         // The label text is used exactly as given, so literal labels keep their embedded line
         // breaks.
         Label lbl = new Label { Style = (Style)Helper.sData.AppResource["stlMenuLabelMicro"], Text = MenuText };

         stack.Children.Add(img);
         stack.Children.Add(lbl);

         TapGestureRecognizer tgr = new TapGestureRecognizer();
         // The navigation tap. It waits briefly, closes all popups, then dispatches on the
         // captured MenuName. The worker is disposed when the handler leaves the using block.
         tgr.Tapped += async (s, e) =>
         {
            using (wMenuManager worker = new wMenuManager())
            {
               await Task.Delay(50);
               // All popups are closed before dispatch, so even a key with no matching case closes
               // the popup that held the row.
               await navigation.PopAllPopupAsync();
               string menuname = MenuName;
               // Dispatch is by exact, case-sensitive string match. A key whose spelling differs
               // from its builder's, such as "StockCardinfoMenu", must be copied exactly.
               switch (menuname)
               {
                  case "ManagerMain":
                     // The manager report is opened only when isServerConnected resolves to true;
                     // otherwise a short server-connection error toast is shown after a 50 ms
                     // delay.
                     if (await Helper.sData.isServerConnected())
                        await navigation.PushAsync(new ManagerReport());
                     else
                     {
                        await Task.Delay(50);
                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                     }
                     break;
                  case "CustomerMenu":
                     await worker.CustomerProcess_OnClick(navigation);
                     break;
                  case "CurrencyMenu":
                     await worker.CurrencyRate_OnClick(navigation);
                     break;
                  case "ChangeCompanyMenu":
                     await worker.ChangeCompany_OnClick(navigation);
                     break;
                  case "TransferMenu":
                     await worker.Transfer_OnClick(navigation);
                     break;
                  case "ExitMenu":
                     // Logging out clears both the active document and the active user before the
                     // page is popped. Code that runs later must not read Helper.sData.ActiveUser
                     // until it is set again.
                     Helper.sData.ActiveFiche = null;
                     Helper.sData.ActiveUser = null;
                     // This pops only the top page of the navigation stack, not the whole stack.
                     await navigation.PopAsync();
                     break;
                  case "SalesInvoiceMenu":
                     // Invoice, waybill, order, collection, stock and visit cases await their
                     // worker handlers, so the worker stays alive until each finishes.
                     await worker.SalesInvoice_OnClick(navigation);
                     break;
                  case "PurchInvoiceMenu":
                     await worker.PurchInvoice_OnClick(navigation);
                     break;
                  case "PurchInvoiceForGSMMenu":
                     await worker.PurchInvoiceForGSM_OnClick(navigation);
                     break;
                  case "PurchServicesMenu":
                     await worker.PurchServiceInvoice_OnClick(navigation);
                     break;
                  case "WaitingInvoiceMenu":
                     await worker.WaitingInvoice_OnClick(navigation);
                     break;
                  case "CompletedInvoiceMenu":
                     await worker.CompletedInvoice_OnClick(navigation);
                     break;
                  case "UnCompletedInvoiceMenu":
                     await worker.UntransfrerredInvoice_OnClick(navigation);
                     break;
                  case "SalesWaybillMenu":
                     await worker.SalesWaybill_OnClick(navigation);
                     break;
                  // These two waybill keys duplicate the direct taps of SalesWaybillMenu and
                  // PurchWaybillMenu, so a row for the same key built either way opens the same
                  // screen.
                  case "PurchWaybillMenu":
                     await worker.PurchWaybill_OnClick(navigation);
                     break;
                  case "WaitingWaybillMenu":
                     await worker.WaitingWaybill_OnClick(navigation);
                     break;
                  case "CompletedWaybillMenu":
                     await worker.CompletedWaybill_OnClick(navigation);
                     break;
                  case "UnCompletedWaybillMenu":
                     await worker.UntransfrerredWaybill_OnClick(navigation);
                     break;
                  case "SalesOrderMenu":
                     await worker.SalesOrder_OnClick(navigation);
                     break;
                  case "PurchOrderMenu":
                     await worker.PurchOrder_OnClick(navigation);
                     break;
                  case "WaitingOrderMenu":
                     await worker.WaitingOrder_OnClick(navigation);
                     break;
                  case "CompletedOrderMenu":
                     await worker.CompletedOrder_OnClick(navigation);
                     break;
                  case "UnCompletedOrderMenu":
                     await worker.UntransferredOrder_OnClick(navigation);
                     break;
                  case "OrderConfirmMenu":
                     await worker.OrderConfirm_OnClick(navigation);
                     break;
                  case "OrderTrackingMenu":
                     await worker.OrderTracking_OnClick(navigation);
                     break;
                  case "CommonInvoiceMenu":
                     await worker.CommonInvoice_OnClick(navigation);
                     break;
                  case "CommonWaybillMenu":
                     await worker.CommonWaybill_OnClick(navigation);
                     break;
                  case "CommonOrderMenu":
                     await worker.CommonOrder_OnClick(navigation);
                     break;
                  case "DeliverOrderMenu":
                     await worker.OrderDelivery_OnClick(navigation);
                     break;
                  case "WaitingDeliveryOrderMenu":
                     await worker.WaitingDeliveryOrder_OnClick(navigation);
                     break;
                  case "UncompletedDeliveryOrderMenu":
                     await worker.UncompletedDeliveryOrder_OnClick(navigation);
                     break;
                  case "NewCollectionMenu":
                     await worker.NewCollection_OnClick(navigation);
                     break;
                  case "CollectionListMenu":
                     await worker.CompletedCollection_OnClick(navigation);
                     break;
                  case "StockCardinfoMenu":
                     await worker.StockProcess_OnClick(navigation);
                     break;
                  case "SeePriceMenu":
                     await worker.SeePrice_OnClick(navigation);
                     break;
                  case "AddBarcodeMenu":
                     await worker.AddBarcode_OnClick(navigation);
                     break;
                  case "CountFicheMenu":
                     await worker.CountFiche_OnClick(navigation);
                     break;
                  case "WarehouseFicheMenu":
                     await worker.WarehouseFiche_OnClick(navigation);
                     break;
                  case "FastProductionFicheMenu":
                     await worker.FastProductionFiche_OnClick(navigation);
                     break;
                  case "StockFicheListMenu":
                     await worker.StockFicheList_OnClick(navigation);
                     break;
                  case "UnTransferredStockFicheListMenu":
                     await worker.StockFicheListUntransferred_OnClick(navigation);
                     break;
                  case "OldCustomerVisitMenu":
                     await worker.OldCustomerVisit_OnClick(navigation);
                     break;
                  case "NewCustomerVisitMenu":
                     await worker.NewCustomerVisit_OnClick(navigation);
                     break;
                  case "VisitListMenu":
                     await worker.CompletedVisit_OnClick(navigation);
                     break;
                  case "UnTransferredVisitListMenu":
                     await worker.UntransferredVisit_OnClick(navigation);
                     break;
                  case "AdvancedVisitListMenu":
                     await worker.CompletedAdvancedVisit_OnClick(navigation);
                     break;
                  case "UnTransferredAdvancedVisitListMenu":
                     await worker.UntransferredAdvancedVisit_OnClick(navigation);
                     break;
                  // Report cases call their handlers without await. Most pass null as the first
                  // argument and the navigation as the second.
                  case "CariBakiyeListe":
                     worker.CustomerBalance_OnClick(null, navigation);
                     break;
                  case "CariExtre":
                     worker.CustomerExtre_OnClick(null, navigation);
                     break;
                  case "StokluCariExtre":
                     worker.CustomerExtreWithStock_OnClick(null, navigation);
                     break;
                  case "YakindakiCariler":
                     // A few report handlers, such as this one and the salesman, cash, visit and
                     // route reports below, take only the navigation.
                     worker.NearCustomers_OnClick(navigation);
                     break;
                  case "CariHareketListe":
                     worker.CustomerDailyTransaction_OnClick(null, navigation);
                     break;
                  case "FisMaliyet":
                     worker.FisMaliyet_OnClick(null, navigation);
                     break;
                  case "CariStokTercihSatis":
                     worker.CustomerTopStocksSales_OnClick(null, navigation);
                     break;
                  case "CariStokTercihAlis":
                     worker.CustomerTopStocksPurch_OnClick(null, navigation);
                     break;
                  case "HareketGormeyenCariler":
                     worker.CustomerNotSales_OnClick(null, navigation);
                     break;
                  case "EncokSatisYapilanCari":
                     worker.CustomerTopSales_OnClick(null, navigation);
                     break;
                  case "EncokAlimYapilanCari":
                     worker.CustomerTopBuy_OnClick(null, navigation);
                     break;
                  case "GPSRaporu":
                     worker.GPSReport_OnClick(null, navigation);
                     break;
                  case "MusteriCekSenetListe":
                     worker.CustomerChecks_OnClick(null, navigation);
                     break;
                  case "StokBakiye":
                     worker.ItemBalance_OnClick(null, navigation);
                     break;
                  case "StokEnvanter":
                     worker.ItemEnvanter_OnClick(null, navigation);
                     break;
                  case "StokHareketListe":
                     worker.ItemTransaction_OnClick(null, navigation);
                     break;
                  case "SeriLot":
                     worker.seriLot_OnClick(null, navigation);
                     break;
                  case "DepodakiUrunler":
                     worker.WarehouseBalance_OnClick(null, navigation);
                     break;
                  case "UrunHangiDepolarda":
                     worker.ItemWhichWarehouse_OnClick(null, navigation);
                     break;
                  case "HareketGormeyenStoklar":
                     worker.StockNotSales_OnClick(null, navigation);
                     break;
                  case "EncokSatilanStok":
                     worker.TopStocksSales_OnClick(null, navigation);
                     break;
                  case "EncokAlinanStok":
                     worker.TopStocksBuy_OnClick(null, navigation);
                     break;
                  case "SatisSiparisListesi":
                     worker.SalesOrderReport_OnClick(null, navigation);
                     break;
                  case "AlisSiparisListesi":
                     worker.PurchOrderReport_OnClick(null, navigation);
                     break;
                  case "BekleyenSatisSiparisler":
                     worker.PendingOrderSalesReport_OnClick(null, navigation);
                     break;
                  case "BekleyenAlisSiparisler":
                     worker.PendingOrderPurchReport_OnClick(null, navigation);
                     break;
                  case "SatisFaturaListesi":
                     worker.SalesInvoiceReport_OnClick(null, navigation);
                     break;
                  case "AlisFaturaListesi":
                     worker.PurchInvoiceReport_OnClick(null, navigation);
                     break;
                  case "SatisIrsaliyeListesi":
                     worker.SalesWaybillReport_OnClick(null, navigation);
                     break;
                  case "AlisIrsaliyeListesi":
                     worker.PurchWaybillReport_OnClick(null, navigation);
                     break;
                  case "BekleyenSatisIrsaliyeler":
                     worker.SalesWaybillReportNoInvoice_OnClick(null, navigation);
                     break;
                  case "BekleyenAlisIrsaliyeler":
                     worker.PurchWaybillReportNoInvoice_OnClick(null, navigation);
                     break;
                  case "SaticiGPSRapor":
                     // The key "SaticiGPSRapor" is distinct from "GPSRaporu" above, and the two
                     // route to different handlers.
                     worker.SalesmanGPSReport_OnClick(navigation);
                     break;
                  case "SaticiGunlukRapor":
                     worker.SalesmanDailyReport_OnClick(navigation);
                     break;
                  case "KasaHareketRapor":
                     worker.KasaHareketRapor_OnClick(navigation);
                     break;
                  case "ZiyaretListesi":
                     worker.VisitList_OnClick(navigation);
                     break;
                  case "GelismisZiyaretListesi":
                     worker.AdvancedVisitList_OnClick(navigation);
                     break;
                  // This case serves the row built by RotaListesi, whose key is "SaticiRotaRapor".
                  case "SaticiRotaRapor":
                     worker.PlasiyerRouteList_OnClick(navigation);
                     break;
               }
            }
         };
         frame.GestureRecognizers.Add(tgr);
         frame.Content = stack;
         stackmain.Children.Add(frame);
         return stackmain;
      }

      /// <summary>
      /// Deletes one favourite record by menu key and number, shows the result message from the
      /// delete as a toast, then hides the row.
      /// </summary>
      private void RemoveFromFavorite(StackLayout Stack, string MenuName, int MenuNumber)
      {
         using (UserMenuLocalDB _UserMenuLocalDB = new UserMenuLocalDB())
         {
            // Only MenuName and MenuNumber are set on this eUserMenu, and they identify the record
            // for Delete.
            eUserMenu user = new eUserMenu();
            user.MenuName = MenuName;
            user.MenuNumber = MenuNumber;
            Model.eOperationResult<eUserMenu> _OperationResult;
            // Delete reports its outcome through the out parameter instead of a return value, and
            // the next line reads that result's Message.
            _UserMenuLocalDB.Delete(user, out _OperationResult);
            // The toast shows whatever message the delete produced, whether the record was removed
            // or not.
            Helper.sData.ShortMessage(_OperationResult.Message);

            // The row is hidden, not removed from its parent. It stays in the Children collection
            // with IsVisible false, so layout code counting children still sees it.
            Stack.IsVisible = false;
         }
      }

      /// <summary>
      /// Marks stored favourites on a report screen. It walks stackMain, then each child
      /// StackLayout, then each Frame inside it, then each Grid, and looks for images whose ClassId
      /// holds a menu key.
      /// </summary>
      public void LoadFavoriteIcon(StackLayout stackMain)
      {
         using (UserMenuLocalDB _UserMenuLocalDB = new UserMenuLocalDB())
         {
            // GetList is called with 2, the same menu number that ReportFavoriteImage_Pressed
            // writes, so the list covers favourites saved from report grids.
            var FavoriteLocalDBlist = _UserMenuLocalDB.GetList(2);
            // With a null or empty list nothing is changed, so icons keep whatever source they
            // had.
            if (FavoriteLocalDBlist != null && FavoriteLocalDBlist.Count > 0)
            {
               // Only direct StackLayout children of stackMain are searched; grids nested at any
               // other depth are not reached.
               foreach (View item in stackMain.Children)
               {
                  if (item is StackLayout)
                  {
                     foreach (View item2 in (item as StackLayout).Children)
                     {
                        if (item2 is Frame)
                        {
                           // Only Grid elements directly under a Frame are examined, and other
                           // element types are skipped.
                           foreach (Element item3 in (item2 as Frame).Children)
                           {
                              if (item3 is Grid)
                              {
                                 Grid grdProduct = item3 as Grid;
                                 if (grdProduct != null)
                                 {
                                    foreach (var grdItem in grdProduct.Children)
                                    {
                                       // Images without a ClassId are skipped, so only images
                                       // tagged with a menu key can be marked.
                                       if (grdItem is Image && !string.IsNullOrWhiteSpace(grdItem.ClassId))
                                       {
                                          // A match sets the icon to userMenu1.png. Non-matching
                                          // icons are left as they are, so this only ever adds
                                          // marks and never clears one.
                                          if (FavoriteLocalDBlist.FirstOrDefault(d => d.MenuName == grdItem.ClassId) != null)
                                             (grdItem as Image).Source = "userMenu1.png";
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
         }
      }

      /// <summary>
      /// Toggles a report favourite when its image is pressed. The work runs on the main thread,
      /// because it changes an Image source and shows toasts.
      /// </summary>
      public void ReportFavoriteImage_Pressed(Image image, Page page)
      {
         Device.BeginInvokeOnMainThread(() =>
         {
            Image imgFav = image;
            if (imgFav != null)
            {
               // The search starts from the pressed image's parent Grid. An image that is not
               // placed directly in a Grid does nothing.
               Grid grd = imgFav.Parent as Grid;
               if (grd != null)
               {
                  foreach (View item in grd.Children)
                  {
                     if (item is Image)
                     {
                        Image imgFavorite = item as Image;
                        // The first Image in the grid with a non-blank ClassId is toggled, and the
                        // loop then stops. That image may be a different one from the image
                        // pressed.
                        if (imgFavorite != null && !string.IsNullOrWhiteSpace(imgFavorite.ClassId))
                        {
                           bool addFav = false;
                           // Only file-based sources are compared. If the image's source is any
                           // other ImageSource type, no database call is made and the loop still
                           // stops at the break below.
                           FileImageSource fileFavImageSource = imgFavorite.Source as FileImageSource;
                           if (fileFavImageSource != null)
                           {
                              // userMenu0.png is treated as "not a favourite", so a press inserts
                              // the record. Any other file name, such as userMenu1.png, leads to a
                              // delete. For example, an icon showing userMenu1.png is deleted and
                              // switched to userMenu0.png.
                              addFav = fileFavImageSource.File == "userMenu0.png";
                              using (UserMenuLocalDB _UserMenuLocalDB = new UserMenuLocalDB())
                              {
                                 Model.UserMenu.eUserMenu menu = new Model.UserMenu.eUserMenu();
                                 menu.MenuName = imgFavorite.ClassId;
                                 // Report favourites always use menu number 2. This lets
                                 // LoadFavoriteIcon's GetList(2) find them, and lets
                                 // RemoveFromFavorite delete them when a report row passes number
                                 // 2.
                                 menu.MenuNumber = 2;
                                 Model.eOperationResult<Model.UserMenu.eUserMenu> _OperationResult;

                                 // The icon is updated after the toast, whatever message the
                                 // insert or delete returned, so the picture follows the press
                                 // rather than the store's outcome.
                                 if (addFav)
                                 {
                                    _UserMenuLocalDB.Insert(menu, out _OperationResult);
                                    Helper.sData.ShortMessage(_OperationResult.Message);
                                    imgFavorite.Source = "userMenu1.png";
                                 }
                                 else
                                 {
                                    // The delete uses the same name and number that the insert
                                    // used, so pressing twice restores the previous state.
                                    _UserMenuLocalDB.Delete(menu, out _OperationResult);
                                    Helper.sData.ShortMessage(_OperationResult.Message);
                                    imgFavorite.Source = "userMenu0.png";
                                 }
                              }
                           }
                           // The break sits outside the source check, so at most one tagged image
                           // per grid is ever processed for each press.
                           break;
                        }
                     }
                  }
               }
            }
         });
      }




   }

}
