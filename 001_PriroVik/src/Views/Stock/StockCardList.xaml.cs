/*
 * Shows a list of stock cards as products or services, lets the user sort, filter, search and
 * refresh it, and hands a tapped card to the stock or fiche workers. The constructor stores the
 * list and the user's settings. getStockCardList then drops cards already on the active fiche and
 * passes the rest to OrderByStockList, which binds them to the list view. The toolbar sort, the
 * detail toggle, text filtering, search and pull-to-refresh all end in OrderByStockList. It reads
 * the saved sort choice from sData.LocalDb and the SearchByEmptyText flag. viewStockList_Appearing
 * styles each row as it appears, from ShowDetailStockList and the authorization settings. Quick
 * amounts typed into rows are collected by imgAddMultipleItem_Tapped, which turns each card with a
 * positive amount into a saved line on the active fiche.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;

using PriroVik.Model;
using PriroVik.Model.LocalDB;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Model.lorlarixProcess.ItemLine;

using PriroVik.SQLiteManager;
using PriroVik.SQLiteManager.Pictures;
using PriroVik.SQLiteManager.Fiche;

using PriroVik.Worker.Stock;
using PriroVik.Worker.Fiche;

using PriroVik.Helper;
using Rg.Plugins.Popup.Extensions;

namespace PriroVik.Views.Stock
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class StockCardList: CustomControls.mContentPage
    {
        /// <summary>
        /// Working list shared by sorting, filtering, searching and batch adding. It is the same
        /// list object passed to the constructor, so the removals done in getStockCardList also
        /// shrink the caller's list. Search and refresh replace it with a new list from
        /// wStockManager.
        /// </summary>
        List<eStockCard> _StockCardList;
        /// <summary>
        /// _Source picks what a row tap does: sources 0, 1, 2 and 5 have their own branches, and
        /// any other value only clears the selection. _LineType 0 is treated as products; any other
        /// value is treated as services, in the title and in row selection.
        /// </summary>
        int _Source, _LineType;
        /// <summary>
        /// Authorization and general settings of the active user, read once in the constructor and
        /// used for visibility, balance display, combining lines and unit conversion.
        /// </summary>
        eAuthorization _Auth;
        eGeneralSettings _General;
        /// <summary>
        /// Whether rows show balance, price, the add image and large pictures. It starts from the
        /// authorization value and afterwards follows the detail toggle.
        /// </summary>
        bool ShowDetailStockList;
        /// <summary>
        /// When true, OrderByStockList binds the list in the order it arrived and ignores the saved
        /// sort choice. It is recomputed on search and refresh, and cleared when the user picks a
        /// sort from the toolbar.
        /// </summary>
        bool SearchByEmptyText;

        public StockCardList (int Source, List<eStockCard> stkCardList, int LineType, string SearchText = "")
        {
            #region Variable.

            // Keep-order mode needs blank search text and an open fiche with a customer. Example:
            // SearchText "" with an active fiche whose CustomerID is 17 gives true. With
            // CustomerID 0, or with no active fiche, it gives false and the list is sorted.
            SearchByEmptyText = (string.IsNullOrWhiteSpace(SearchText) && sData.ActiveFiche != null && sData.ActiveFiche.CustomerID != 0);

            // These fields must be set before getStockCardList runs at the end of the constructor,
            // because filtering and ordering read _General, _Source and _StockCardList.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            _LineType = LineType;
            _Source = Source;
            _StockCardList = stkCardList;

            #endregion Variable.

            // Builds the XAML controls. Every later access to lstStockCard, btnNewStock or
            // lblItemCount depends on this call having run first.
            InitializeComponent ();

            #region Toolbar Menu.

            //Toolbar Menu.
            this.ToolbarItems.Add(new ToolbarItem("", "HamburgerMenu.png",
                () => {
                    // The single toolbar icon opens the sort action sheet.
                    OrderByStockListMenu();
                }, ToolbarItemOrder.Primary, 0));

            #endregion Toolbar Menu.

            // The title follows the same rule as the rest of the page: line type 0 gets the
            // products title, and every other value gets the services title.
            this.Title = (_LineType == 0 ? MobileLanguages.Language.Stock.lngStock.ProductsList : MobileLanguages.Language.Stock.lngStock.ServicesList);
            // Only the starting value. OnAppearing copies it into the toggle, and
            // RbDetailList_Toggled overwrites it after that.
            ShowDetailStockList = _Auth.DetailStockList;
            // The new-card button is shown only to users allowed to open stock cards.
            btnNewStock.IsVisible = _Auth.OpenStockCard;

            // First binding of the list. Cards already on the fiche are removed, the rest are
            // ordered, and the count label is filled.
            getStockCardList();
        }

        #region [Methods]

        #region [Page Events Area]

        #region [Toolbar Items]

        /// <summary>
        /// Toolbar menu action.
        /// </summary>
        private async void OrderByStockListMenu()
        {
            // Any exception in the menu flow is swallowed, so a failed save or sort leaves the
            // page as it was, with no message.
            try {
                // The localized labels are read once so the text returned by the action sheet can
                // be compared against the very same strings.
                var SortByCodeAsc = MobileLanguages.Language.Common.lngCommon.SortByCodeAsc;
                var SortByCodeDesc = MobileLanguages.Language.Common.lngCommon.SortByCodeDesc;
                var SortByNameAsc = MobileLanguages.Language.Common.lngCommon.SortByNameAsc;
                var SortByNameDesc = MobileLanguages.Language.Common.lngCommon.SortByNameDesc;
                var SortByBalanceAsc = MobileLanguages.Language.Common.lngCommon.SortByBalanceAsc;
                var SortByBalanceDesc = MobileLanguages.Language.Common.lngCommon.SortByBalanceDesc;

                // The action sheet has no destructive button and returns the text of the tapped
                // option.
                var choosenItem = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose,
                    MobileLanguages.Language.Common.lngCommon.Cancel,
                    null,
                    SortByCodeAsc, SortByCodeDesc, SortByNameAsc, SortByNameDesc,
                    SortByBalanceAsc, SortByBalanceDesc);

                // Only an exact Cancel match returns early. Any other text that matches no option
                // leaves StockOrderBy unchanged, but the settings are still saved and the list is
                // reordered.
                if (choosenItem == MobileLanguages.Language.Common.lngCommon.Cancel) {
                    return;
                }

                // LoginManager is opened only to persist the local settings, and it is disposed
                // when the block ends.
                using (SQLiteManager.LoginManager logMgr = new SQLiteManager.LoginManager()) {
                    LoginSettings locSetting = sData.LocalDb;

                    // With no local settings nothing is saved. OrderByStockList also binds nothing
                    // when sData.LocalDb is null, so the menu then has no visible effect.
                    if (locSetting!=null) {
                        // The option-to-number mapping 0 to 5 must match the switch cases in
                        // OrderByStockList: code asc/desc, name asc/desc, balance asc/desc.
                        if (choosenItem == SortByCodeAsc) {
                            locSetting.StockOrderBy = 0;
                        } else if (choosenItem == SortByCodeDesc) {
                            locSetting.StockOrderBy = 1;
                        } else if (choosenItem == SortByNameAsc) {
                            locSetting.StockOrderBy = 2;
                        } else if (choosenItem == SortByNameDesc) {
                            locSetting.StockOrderBy = 3;
                        } else if (choosenItem == SortByBalanceAsc) {
                            locSetting.StockOrderBy = 4;
                        } else if (choosenItem == SortByBalanceDesc) {
                            locSetting.StockOrderBy = 5;
                        }

                        // A positive Insert result counts as success and only then is the
                        // in-memory sData.LocalDb replaced. Any other result shows the generic
                        // error alert.
                        if (logMgr.Insert(locSetting) > 0) {
                            sData.LocalDb = locSetting;
                        } else {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage, MobileLanguages.Language.Common.lngCommon.OK);
                        }
                    }

                    // Clearing the keep-order flag makes the user's explicit choice take effect
                    // even when a customer fiche is open. A copy of the working list is passed, so
                    // its own order is left untouched.
                    if (_StockCardList != null) {
                        SearchByEmptyText = false;
                        OrderByStockList(_StockCardList.ToList());
                    }
                }
            } catch (Exception) { }
        }

        #endregion [Toolbar Items]

        /// <summary>
        /// Sıralama seçilen liste tipine göre sıralanır.
        /// </summary>
        /// <param name="list"></param>
        private void OrderByStockList(List<eStockCard> list)
        {
            // Keep-order mode binds the list exactly as given. This happens even when
            // sData.LocalDb is null, so the saved sort setting is ignored entirely.
            if (SearchByEmptyText) {
                lstStockCard.BindingContext = list;
                return;
            }

            // Without local settings the method returns without binding, and the list view keeps
            // whatever it showed before.
            if (sData.LocalDb != null) {
                // A null or empty list skips sorting but is still bound below. A null list
                // therefore clears the view, and an empty list shows no rows.
                if (list != null && list.Count > 0) {
                    // StockOrderBy values outside 0 to 5 match no case, and the list is bound in
                    // the order it arrived.
                    switch (sData.LocalDb.StockOrderBy) {
                        case 0:
                            list = list.OrderBy(z => z.CODE).ToList(); break;
                        case 1:
                            list = list.OrderByDescending(z => z.CODE).ToList(); break;
                        case 2:
                            list = list.OrderBy(z => z.NAME).ToList(); break;
                        case 3:
                            list = list.OrderByDescending(z => z.NAME).ToList(); break;
                        case 4:
                            //Negative Balance Control.
                            switch (_General.NegativeBalanceControlType) {
                                case 0:
                                    list = list.OrderBy(z => z.BALANCE).ToList();
                                    break;
                                case 1:
                                    list = list.OrderBy(z => z.AVAILABLE_BALANCE).ToList();
                                    break;
                            }
                            break;
                        case 5:
                            //Negative Balance Control.
                            switch (_General.NegativeBalanceControlType) {
                                case 0:
                                    list = list.OrderByDescending(z => z.BALANCE).ToList(); break;
                                case 1:
                                    list = list.OrderByDescending(z => z.AVAILABLE_BALANCE).ToList(); break;
                            }
                            break;
                    }
                }

                // The list view's binding context is replaced with the ordered list, a new list
                // whenever a sort case ran.
                lstStockCard.BindingContext = list;
            }
        }

        protected override void OnAppearing()
        {
            // Clearing the selection on return lets the same card be tapped again, since
            // ItemSelected fires only when the selection changes.
            lstStockCard.SelectedItem = null;

            //Indicator.
            sData.hideIndicator(indicator);

            // Calls the toggle handler directly with null arguments, which it does not read. This
            // makes sure the list is rebound and the count label refreshed, even when setting
            // IsToggled did not change its value.
            rbDetailList.IsToggled = ShowDetailStockList;
            RbDetailList_Toggled(null, null);

            // Re-enables the list. SelectServiceCard and the batch add disable it, and the pages
            // they push return here.
            lstStockCard.IsEnabled = true;

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Ürün / Hizmet kartlarının seçildiği alan.
        /// </summary>
        private async void lstStockCard_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem back to null at the end raises this handler again. This check
            // turns that second call into a no-op.
            if (lstStockCard.SelectedItem != null) {
                eStockCard Card = e.SelectedItem as eStockCard;
                if (Card != null) {
                    // Products are routed by _Source. For any other line type every tap goes to
                    // SelectServiceCard, whatever the source.
                    if (_LineType == 0) {
                        switch (_Source) {
                            case 0: //Ürün seçme - Cari Hesap Fişi.
                                // When the detail button is authorized, the user picks between
                                // Select and Detail. Cancel, or any other result, just clears the
                                // selection.
                                if (_Auth.ItemDetailButtonActive) {
                                    var SelectButton = MobileLanguages.Language.Common.lngCommon.Select;
                                    var DetailButton = MobileLanguages.Language.Main.lngMain.Detail;

                                    var choosenButton = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose,
                                        MobileLanguages.Language.Common.lngCommon.Cancel,
                                        null,
                                        SelectButton, DetailButton);

                                    if (choosenButton == SelectButton)//Seçilirse...
                                        SelectStockCard(Card);
                                    else if (choosenButton == DetailButton)//Detaya basılırsa...
                                    {
                                        sData.hideIndicator(indicator);
                                        await cardDetailInfo(Card);
                                    }
                                    else//Cancel.
                                        lstStockCard.SelectedItem = null;
                                } else
                                    SelectStockCard(Card);

                                break;
                            // Source 1 only opens the card's detail page and never adds the card
                            // to a fiche.
                            case 1: //Detay Bilgiler - Ürün Kartı.
                                sData.hideIndicator(indicator);
                                await cardDetailInfo(Card);
                                break;
                            // Source 2 skips the select/detail choice and goes straight to the
                            // stock worker's selection flow.
                            case 2: //Ürün Satın Alma Kolay - Cari Hesap Fişi.
                                SelectStockCard(Card);
                                break;
                            // Source 5 opens the add-barcode page for the tapped card.
                            case 5: //Barkod Ekle
                                await Navigation.PushAsync(new Barcode.AddBarcode(Card));
                                break;
                            // Unhandled sources only clear the selection, so tapping does nothing
                            // visible.
                            default:
                                lstStockCard.SelectedItem = null;
                                break;
                        }
                    } else
                        SelectServiceCard(Card);
                }

                // SelectStockCard and SelectServiceCard are async void and not awaited. These
                // lines run as soon as those methods reach their first await, not after they
                // finish.
                sData.hideIndicator(indicator);
                lstStockCard.SelectedItem = null;
            }
        }

        /// <summary>
        /// Stok kartının cari hesap fişine atanırken fişin satır koşullarının incelendiği alan.
        /// </summary>
        private async void SelectStockCard(eStockCard Card)
        {
            // Stok kartının cari hesap fişine atanırken fişin satır koşullarının incelendiği alan.
            using (wStockManager sm = new wStockManager()) {
                // All line checks and navigation are done inside wStockManager.SelectStockCard.
                // The page, list view and indicator are passed so the worker can drive the UI, and
                // the manager is disposed after the awaited call returns.
                await sm.SelectStockCard(this, lstStockCard, indicator, _LineType, _Source, Card);
            }
        }

        /// <summary>
        /// Ürün / Hizmet kartlarının seçildiği alanda, eğer cari hesaba ait bir fiş açık ise, seçilen ürünün cari hesaba giriş yapıp yapamayacağı kontrol edilir.
        /// Eğer giriş yapabiliyorsa cari hesap fişine atanır.
        /// </summary>
        /// <param name="Card">Seçilen ürünün kartı.</param>
        private async void SelectServiceCard(eStockCard Card)
        {
            //Ürün seçme - Cari Hesap Fişi.
            using (wStockManager sm = new wStockManager()) {
                using (wFicheManager wf = new wFicheManager()) {
                    // Disabling the list blocks a second tap while the card loads. It is
                    // re-enabled on the failure paths here, and by OnAppearing once the pushed
                    // page returns.
                    lstStockCard.IsEnabled = false;

                    await Task.Delay(50);
                    sData.showIndicator(indicator);

                    // Reloads the full card by LOGICALREF and CODE for the current line type. It
                    // passes the active fiche's customer ID, or 0 when no fiche is open.
                    Card = await sm.GetCard(Card.LOGICALREF, Card.CODE, _LineType,
                        (sData.ActiveFiche == null ? 0 : sData.ActiveFiche.CustomerID));
                    // A null card stops the flow quietly, without a message, after restoring the
                    // indicator and the list.
                    if (Card == null) {
                        sData.hideIndicator(indicator);
                        lstStockCard.IsEnabled = true;
                        return;
                    }

                    // A failed draft line shows the worker's message and leaves the page usable
                    // again.
                    var TempResult = await wf.PrepareTempLine(Card, false);
                    if (!TempResult.IsSucceeded) {
                        lstStockCard.IsEnabled = true;
                        sData.hideIndicator(indicator);

                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, TempResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }
                    // ReturnData carries the prepared draft line that the ItemLine page edits. The
                    // card and the draft are passed on together.
                    eTempItemLine TempLine = TempResult.ReturnData as eTempItemLine;

                    sData.hideIndicator(indicator);
                    // The list stays disabled while the ItemLine page is open, and OnAppearing
                    // enables it again when the user comes back.
                    await Navigation.PushAsync(new ItemLine(Card, TempLine, false, _LineType));
                    sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// Kartın özet bilgilerini gösterecek olan sayfaya gider.
        /// </summary>
        /// <param name="es">Özet bilgilerine bakılması istenen ürünün bilgileri.</param>
        private async Task cardDetailInfo(eStockCard es)
        {
            // Delegates to the stock worker, which receives the navigation, indicator and list
            // view it needs to open the detail page.
            using (wStockManager sm = new wStockManager()) {
                await sm.CardDetailInfo(es, Navigation, indicator, lstStockCard);
            }
        }

        #endregion [Pages Events Area]

        /// <summary>
        /// Listede boş kalan görsel alanları yükseklik değeri değiştiren metot.
        /// </summary>
        private void viewStockList_Appearing(object sender, EventArgs e)
        {
            // Styles one row each time its cell appears. Exceptions are swallowed so a single bad
            // row cannot stop scrolling.
            try {
                ViewCell current = sender as ViewCell;
                if (current != null) {
                    eStockCard item = current.BindingContext as eStockCard;
                    if (item != null) {
                        // The detail toggle is disabled while a row is styled and re-enabled at
                        // the end of this block. ViewStockList_Disappearing also re-enables it.
                        rbDetailList.IsEnabled = false;

                        // Every element is looked up by name inside the cell template. A missing
                        // element is simply skipped, and the rest of the row is still styled.
                        var stackPicture = current.FindByName<StackLayout>("stackPicture");
                        if (stackPicture != null) {
                            var imgPicture = stackPicture.FindByName<Image>("imgPicture");
                            if (imgPicture != null) {
                                // Detail mode uses 64 by 64 pictures and compact mode uses 32 by
                                // 32.
                                if (ShowDetailStockList) {
                                    imgPicture.HeightRequest = 64;
                                    imgPicture.WidthRequest = 64;
                                } else {
                                    imgPicture.HeightRequest = 32;
                                    imgPicture.WidthRequest = 32;
                                }
                            }
                        }

                        //Detay Kapatıldığı anda bakiye label'ı gizlenir, liste yüksekliği kompakt olur.
                        var stackStatus = current.FindByName<StackLayout>("stackBalance");
                        if (stackStatus != null) {
                            // The balance block is visible only in detail mode, but its text is
                            // filled in either mode.
                            var lblBalance = stackStatus.FindByName<Label>("lblBalance");
                            if (ShowDetailStockList)
                                stackStatus.IsVisible = true;
                            else
                                stackStatus.IsVisible = false;

                            if (lblBalance != null) {
                                lblBalance.LineHeight = 1.75;

                                // With detailed balances the label has three lines: actual,
                                // reserved and deliverable, each formatted with
                                // sData.UnitDecimal(). Otherwise one Available line is shown,
                                // using BALANCE for type 0 and AVAILABLE_BALANCE for every other
                                // type. Example: BALANCE 10 and AVAILABLE_BALANCE 7 show 10 under
                                // type 0 and 7 otherwise.
                                if (_Auth.UseDetailStockBalance) {
                                    lblBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " : " + item.BALANCE.ToString(sData.UnitDecimal()) + "\n";
                                    lblBalance.Text = lblBalance.Text + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " : " + item.RESERVED.ToString(sData.UnitDecimal()) + "\n";
                                    lblBalance.Text = lblBalance.Text + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " : " + item.AVAILABLE_BALANCE.ToString(sData.UnitDecimal());
                                } else if (_General.NegativeBalanceControlType == 0) {
                                    lblBalance.Text = MobileLanguages.Language.Main.lngMain.Available + " : " + item.BALANCE.ToString(sData.UnitDecimal());
                                } else {
                                    lblBalance.Text = MobileLanguages.Language.Main.lngMain.Available + " : " + item.AVAILABLE_BALANCE.ToString(sData.UnitDecimal());
                                }
                            }
                        }

                        // Quick-add, price and custom-area styling apply only to product rows.
                        // Service rows keep the template defaults for these areas.
                        if (_LineType == 0) {
                            // Sources 1, 2 and 5 hide the row's quick-add area and also the
                            // page-level multiple-add image. That image stays hidden once any row
                            // in these sources has appeared.
                            if (_Source == 1 || _Source == 2 || _Source == 5) {
                                //Ürünlerim.
                                var stackAdd = current.FindByName<StackLayout>("stackAddMainQuickItem");
                                if (stackAdd != null) {
                                    stackAdd.IsVisible = false;
                                    this.imgAddMultipleItem.IsVisible = false;
                                }
                            } else {
                                // Other sources show the quick-add image only in detail mode. In
                                // compact mode the row keeps its quick-add area with the image
                                // hidden.
                                var stackAdd = current.FindByName<StackLayout>("stackAddMainQuickItem");
                                if (stackAdd != null) {
                                    var stackAddImage = stackAdd.FindByName<StackLayout>("stackAddImage");
                                    if (stackAddImage != null) {
                                        if (ShowDetailStockList)
                                            stackAddImage.IsVisible = true;
                                        else
                                            stackAddImage.IsVisible = false;
                                    }
                                }
                            }

                            //Fiyat Bilgisi
                            if (item.Price != null && item.Price.Count > 0) {
                                // Only the first price entry is shown, with two decimals, its
                                // currency name and its unit. The price block is visible only in
                                // detail mode.
                                var stackSalesPrice = current.FindByName<StackLayout>("stackSalesPrice");
                                if (stackSalesPrice != null) {
                                    if (ShowDetailStockList) {
                                        stackSalesPrice.IsVisible = true;
                                        var lblSalesPrice = stackSalesPrice.FindByName<Label>("lblSalesPrice");
                                        if (lblSalesPrice != null) {
                                            lblSalesPrice.Text = MobileLanguages.Language.Stock.lngStock.SalesPrice + " : " + item.Price[0].PRICE.ToString("N2") + " - " + item.Price[0].CURRENCY_NAME + "  -  " +
                                                MobileLanguages.Language.Stock.lngStock.Unit + " : " + item.Price[0].UNITNAME;
                                        }
                                    } else {
                                        stackSalesPrice.IsVisible = false;
                                    }
                                }
                            } else {
                                // Cards with no price entries always hide the price block.
                                var stackSalesPrice = current.FindByName<StackLayout>("stackSalesPrice");
                                if (stackSalesPrice != null) {
                                    stackSalesPrice.IsVisible = false;
                                }
                            }

                            // The custom area is shown only when the card has non-blank custom
                            // text.
                            var stackCustomArea = current.FindByName<StackLayout>("stackCustomArea");
                            if (stackCustomArea != null) {
                                if (!string.IsNullOrWhiteSpace(item.CUSTOM_AREA)) {
                                    stackCustomArea.IsVisible = true;
                                    var lblCustomArea = stackCustomArea.FindByName<Label>("lblCustomArea");
                                    if (lblCustomArea != null)
                                        lblCustomArea.Text = item.CUSTOM_AREA;
                                } else
                                    stackCustomArea.IsVisible = false;
                            }
                        }

                        rbDetailList.IsEnabled = true;
                    }
                }
            } catch (Exception) { }
        }

        /// <summary>
        /// Stok kart listesini, açık fişte bulunan kartları çıkararak listeler.
        /// </summary>
        private void getStockCardList()
        {
            Task.Delay(50);

            // A null or empty working list clears the binding and sets the count label to 0.
            if (_StockCardList != null && _StockCardList.Count > 0) {
                // For source 0, with same-code combining on and an open fiche, cards whose CODE
                // matches a fiche line's STOCK_CODE are removed. Lines with LINETYPE 1 are left
                // out of the match, so their codes stay listed.
                if (_Source == 0 && _General.CombineSameCode && sData.ActiveFiche != null) {
                    using (FicheLocalDB fiche = new FicheLocalDB()) {
                        List<eTempItemLine> currentList = fiche.GetLineList(sData.ActiveFiche.FicheID);
                        if (currentList != null) {
                            currentList = currentList.Where(c => c.LINETYPE != 1).ToList();
                            if (currentList != null && currentList.Count > 0) {
                                for (int i = 0; i < currentList.Count; i++) {
                                    //Remove current stockCard.
                                    var stockCard = _StockCardList.FirstOrDefault(w => w.CODE == currentList[i].STOCK_CODE);
                                    if (stockCard != null)
                                        _StockCardList.Remove(stockCard);
                                }
                            }
                        }
                    }
                } else if (_Source == 2 && _General.CombineSameCode && sData.ActiveFiche != null) {
                    if (sData.ActiveFiche.TRCODE == 25 ||
                        sData.ActiveFiche.TRCODE == 12 ||
                        sData.ActiveFiche.TRCODE == 13 ||
                        sData.ActiveFiche.TRCODE == 200) {
                        using (StockFicheLocalDB fiche = new StockFicheLocalDB()) {
                            List<eTempStockLine> currentList = fiche.GetLineList(sData.ActiveFiche.FicheID);
                            if (currentList != null) {
                                currentList = currentList.Where(c => c.LINETYPE != 1).ToList();
                                if (currentList != null && currentList.Count > 0) {
                                    for (int i = 0; i < currentList.Count; i++) {
                                        //Remove current stockCard.
                                        var stockCard = _StockCardList.FirstOrDefault(w => w.CODE == currentList[i].STOCK_CODE);
                                        if (stockCard != null)
                                            _StockCardList.Remove(stockCard);
                                    }
                                }
                            }
                        }
                    }
                }

                // Ordering runs on the reduced list. Because the removal changed _StockCardList
                // itself, later sorts, filters and batch adds also see fewer cards.
                if (_StockCardList != null) {
                    OrderByStockList(_StockCardList);
                }

                // The count uses the remaining cards, formatted with N0, so group separators
                // follow the current culture.
                lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " " + _StockCardList.Count.ToString("N0") + " " + MobileLanguages.Language.Common.lngCommon.Piece;
            } else {
                lstStockCard.BindingContext = null;
                lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " 0 " + MobileLanguages.Language.Common.lngCommon.Piece;
            }
        }

        /// <summary>
        /// Ürünlerin resimlerini gösterir.
        /// </summary>
        private async void TapItemPicture_Clicked(object sender, EventArgs e)
        {
            // Pictures are shown only for products. For services the tap does nothing and no
            // indicator appears.
            if (_LineType == 0) {
                sData.showIndicator(indicator);

                // The card is read from the CommandParameter of the image's first gesture
                // recognizer, which this code expects to be the tap recognizer.
                Image img = (Image)sender;
                if (img != null) {
                    TapGestureRecognizer gesture = img.GestureRecognizers[0] as TapGestureRecognizer;
                    if (gesture != null) {
                        eStockCard series = gesture.CommandParameter as eStockCard;
                        if (series != null) {
                            using (PictureLocalDB picMgr = new PictureLocalDB()) {
                                // Pictures are looked up in the local picture database by the
                                // card's LOGICALREF. Each PICTURE string is collected for the
                                // popup.
                                IList<eStockPicture> resultList = picMgr.GetPictureForItem(new List<int> { series.LOGICALREF });
                                if (resultList != null && resultList.Count > 0) {
                                    List<string> itemPictures = new List<string>();

                                    for (int i = 0; i < resultList.Count; i++)
                                        itemPictures.Add(resultList[i].PICTURE);

                                    await Task.Delay(100);
                                    // Opens the pictures popup through Rg.Plugins.Popup, titled
                                    // with the card name.
                                    await Navigation.PushPopupAsync(new Main.Pictures(itemPictures, series.NAME, true, MobileLanguages.Language.Main.lngMain.Products));
                                } else
                                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.PictureNotFoundMessage);
                            }
                        }
                    }
                }

                // The indicator is hidden on every path inside the products branch, including when
                // no picture is found.
                sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Ürün kartındaki hızlı miktar buttonu tıklanıldığında, ürünün cari hesap satırlarına ekleneceği sayfaya yönlendirir.
        /// </summary>
        private async void TapAddQuickItem_Tapped(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            if (img != null) {
                bool isUpdate = false;

                TapGestureRecognizer gesture = img.GestureRecognizers[0] as TapGestureRecognizer;
                eStockCard Card = gesture.CommandParameter as eStockCard;
                if (Card != null) {
                    // Serial- and lot-tracked cards (TRACKTYPE 2 and 1) go through the full
                    // selection flow. The exception is an active fiche whose Source is 3.
                    if (Card.TRACKTYPE == 2/*Seri*/ || Card.TRACKTYPE == 1 /*Lot*/) {
                        if (sData.ActiveFiche == null || sData.ActiveFiche.Source != 3/*Mal Alım Toplu İşlem Değilse(üzerinde hala seri bulunmuyorsa.)*/) {
                            //Stok kart listesinden kart detayı : Hızlı Miktar girdi açma.
                            SelectStockCard(Card);
                            return;
                        }
                    }
                    // Configurable cards always use the full selection flow instead of the quick
                    // popup.
                    if (Card.CANCONFIGURE == 1) {
                        //Stok kart listesinden kart detayı : Hızlı Miktar girdi açma.
                        SelectStockCard(Card);
                        return;
                    } else {
                        using (FicheLocalDB fiche = new FicheLocalDB()) {
                            using (wFicheManager ficheManager = new wFicheManager()) {
                                using (wStockManager stockManager = new wStockManager()) {
                                    eTempItemLine TempLine = null;
                                    // Only source 0 opens the quick-amount popup. Any other source
                                    // ends here without any action.
                                    if (_Source == 0/*Ürün seçme - Cari Hesap Fişi*/) {
                                        //Stok kartınının ürün listesi içinde gösterilen bakiye detayları.
                                        sData.showIndicator(indicator);

                                        //Stok kartınının ürün listesi içinde gösterilen bakiye detayları.
                                        Card = await stockManager.GetCard(Card.LOGICALREF, Card.CODE, _LineType,
                                            (sData.ActiveFiche == null ? 0 : sData.ActiveFiche.CustomerID));
                                        // A null reloaded card ends the tap after hiding the
                                        // indicator, with no message.
                                        if (Card == null) {
                                            sData.hideIndicator(indicator);
                                            return;
                                        }

                                        // With same-code combining, an existing non-type-1 line
                                        // for this code opens the popup in update mode with that
                                        // line. Any exception during the lookup, including one
                                        // from a missing active fiche, counts as no existing line.
                                        if (_LineType == 0 && _General.CombineSameCode) {
                                            try {
                                                TempLine = fiche.GetLine(sData.ActiveFiche.FicheID, Card.CODE);
                                            } catch (Exception) {
                                                TempLine = null;
                                            }
                                            if (TempLine != null && TempLine.LINETYPE != 1) {
                                                sData.hideIndicator(indicator);

                                                isUpdate = true;
                                                await Task.Delay(50);
                                                await Navigation.PushPopupAsync(new AddQuickItem(Card, TempLine, isUpdate, _LineType, _Source));
                                                return;
                                            }
                                        }

                                        // Otherwise a fresh draft line is prepared, and the popup
                                        // opens in insert mode.
                                        isUpdate = false;
                                        eOperationResult<eTempItemLine> TempResult = await ficheManager.PrepareTempLine(Card, false);
                                        if (!TempResult.IsSucceeded) {
                                            sData.hideIndicator(indicator);
                                            lstStockCard.IsEnabled = true;
                                            sData.hideIndicator(indicator);

                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, TempResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                            return;
                                        }
                                        TempLine = TempResult.ReturnData as eTempItemLine;
                                        await Task.Delay(50);
                                        await Navigation.PushPopupAsync(new AddQuickItem(Card, TempLine, isUpdate, _LineType, _Source));

                                        sData.hideIndicator(indicator);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stok Kodu veya stok adına göre aranan ürünetkileşimi yapıldığında sonucunu döndürür.
        /// </summary>
        private async void btnSearch_Clicked(object sender, EventArgs e)
        {
            using (wStockManager ws = new wStockManager()) {
                // The keep-order flag is recomputed from the search box before the new list
                // arrives, using the same rule as the constructor.
                SearchByEmptyText = (string.IsNullOrWhiteSpace(txtSearchBar.Text) && sData.ActiveFiche != null && sData.ActiveFiche.CustomerID != 0);

                await Task.Delay(50);
                sData.showIndicator(indicator);

                // The search button is disabled so a second search cannot start while this one is
                // loading.
                btnSearch.IsEnabled = false;

                // The working list is replaced with the worker's result for the typed text and
                // line type. getStockCardList then filters it against the fiche and orders it.
                _StockCardList = await ws.stockCardListByCode(txtSearchBar.Text, _LineType);
                await Task.Delay(50);

                getStockCardList();

                btnSearch.IsEnabled = true;

                await Task.Delay(50);
                sData.hideIndicator(indicator);

                // The box is cleared after the search, so the next search or refresh starts from
                // blank text unless the user types again.
                txtSearchBar.Text = "";
            }
        }

        /// <summary>
        /// Hızlı miktar girilmiş tüm ürünleri cari hesap fişine toplu olarak ekler.
        /// </summary>
        private async void imgAddMultipleItem_Tapped(object sender, EventArgs e)
        {
            // Any unexpected exception is shown in an alert with its full text, and the controls
            // disabled below stay disabled.
            try {
                using (FicheLocalDB fiche = new FicheLocalDB()) {
                    using (wFicheManager ficheManager = new wFicheManager()) {
                        using (wStockManager stockManager = new wStockManager()) {
                            eStockCard CurrentItem = null;
                            eTempItemLine TempLine = null;
                            eOperationResult<eTempItemLine> TempResult;

                            bool _isUpdate = false;
                            eStockCard CurrentCard = null;

                            // With a null or empty working list the tap does nothing.
                            if (_StockCardList != null && _StockCardList.Count > 0) {
                                bool _checkAmount = false;

                                // First pass: stop at the first card whose QUICKAMOUNT parses to a
                                // value above 0. Text that does not parse counts as 0, so "" gives
                                // 0 and "3" gives 3.
                                for (int i = 0; i < _StockCardList.Count; i++) {
                                    double Amount = 0;
                                    try {
                                        double.TryParse(_StockCardList[i].QUICKAMOUNT, out Amount);
                                    } catch (Exception) {
                                        Amount = 0;
                                    }
                                    if (Amount > 0) {
                                        _checkAmount = true;
                                        break;
                                    }
                                }
                                // With no positive amount the user gets a short message, and
                                // nothing is disabled or saved.
                                if (!_checkAmount) {
                                    await Task.Delay(50);
                                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ZeroQuantityError);
                                    return;
                                }

                                // The list, the multiple-add image and search are disabled during
                                // the batch so the list cannot change underneath the loop.
                                lstStockCard.IsEnabled = false;
                                imgAddMultipleItem.IsEnabled = false;
                                btnSearch.IsEnabled = false;

                                // The active fiche is read once and used for every card. Without
                                // one the batch stops and the controls are re-enabled.
                                eActiveFiche activeFiche = sData.ActiveFiche;
                                if (activeFiche == null) {
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                    imgAddMultipleItem.IsEnabled = true;
                                    btnSearch.IsEnabled = true;
                                    lstStockCard.IsEnabled = true;
                                    return;
                                }

                                await Task.Delay(10);
                                sData.showIndicator(indicator);

                                // Second pass: each card is handled on its own. A failure or skip
                                // on one card alerts and continues with the next.
                                for (int i = 0; i < _StockCardList.Count; i++) {
                                    _isUpdate = false;
                                    CurrentCard = _StockCardList[i];
                                    if (CurrentCard != null) {
                                        double Amount = 0;
                                        try {
                                            double.TryParse(CurrentCard.QUICKAMOUNT, out Amount);
                                        } catch (Exception) {
                                            Amount = 0;
                                        }
                                        if (Amount > 0) {
                                            // Serial- or lot-tracked cards are skipped with an
                                            // alert unless the fiche Source is 3. Batch entry
                                            // cannot supply serial or lot details for them.
                                            if (CurrentCard.TRACKTYPE == 2/*Seri*/ || CurrentCard.TRACKTYPE == 1 /*Lot*/) {
                                                if (activeFiche.Source != 3/*Mal Alım Toplu İşlem Değilse(üzerinde hala seri bulunmuyorsa.)*/) {
                                                    sData.hideIndicator(indicator);
                                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error,
                                                        CurrentCard.NAME + "\n" + MobileLanguages.Language.Stock.lngStockMessage.BatchProcessSerialError,
                                                        MobileLanguages.Language.Common.lngCommon.OK);
                                                    continue;
                                                }
                                            }
                                            // Configurable cards are skipped with an alert. They
                                            // need the full selection flow.
                                            if (CurrentCard.CANCONFIGURE == 1) {
                                                sData.hideIndicator(indicator);
                                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error,
                                                    CurrentCard.NAME + "\n" + MobileLanguages.Language.Stock.lngStockMessage.BatchProcessVariantError,
                                                    MobileLanguages.Language.Common.lngCommon.OK);
                                                continue;
                                            }

                                            // Only source 0 saves lines. For other sources the
                                            // loop saves nothing, yet the amounts are still
                                            // cleared and the completed message still appears.
                                            if (_Source == 0/*Ürün seçme - Cari Hesap Fişi*/) {
                                                //Stok kartınının bilgilerini almak için.
                                                CurrentItem = await stockManager.GetCard(CurrentCard.LOGICALREF, CurrentCard.CODE, _LineType,
                                                    (activeFiche == null ? 0 : activeFiche.CustomerID));
                                                if (CurrentItem == null) {
                                                    sData.hideIndicator(indicator);
                                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error,
                                                        CurrentCard.NAME + "\n" + MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage + "\n" +
                                                        MobileLanguages.Language.Common.lngCommon.OperationErrorMessage,
                                                        MobileLanguages.Language.Common.lngCommon.OK);
                                                    continue;
                                                } else {
                                                    // The draft is prepared with true as the second
                                                    // argument, unlike the single-card paths that pass
                                                    // false.
                                                    TempResult = await ficheManager.PrepareTempLine(CurrentItem, true);
                                                    if (TempResult.IsSucceeded) {
                                                        TempLine = TempResult.ReturnData as eTempItemLine;
                                                        // The entered amount becomes SECOND_AMOUNT. With
                                                        // UseOnlyMainUnit, AMOUNT is SECOND_AMOUNT ×
                                                        // SECOND_UINFO2 / SECOND_UINFO1, so 4 with factors
                                                        // 12 and 1 gives 48. Otherwise AMOUNT equals the
                                                        // entered amount.
                                                        TempLine.SECOND_AMOUNT = Amount;
                                                        if (_General.UseOnlyMainUnit) {
                                                            //Ana Birim 1, Ana Birim 2, İkincil Birim 1, İkincil Birim 2.
                                                            TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2
                                                                /* Ana Birim 2. */  / TempLine.SECOND_UINFO1; /* İkincil Birim 2.*/

                                                        } else
                                                            TempLine.AMOUNT = Amount;
                                                        // With combining on, an existing non-type-1 line for
                                                        // the same code is updated instead. The entered
                                                        // amount is added to it: a line at 2 plus an entry
                                                        // of 3 becomes 5, or its AMOUNT is recomputed by the
                                                        // unit factors.
                                                        if (_General.CombineSameCode) {
                                                            eTempItemLine _tempLine = null;
                                                            try {
                                                                _tempLine = fiche.GetLine(activeFiche.FicheID, TempLine.STOCK_CODE);
                                                            } catch (Exception) {
                                                                _tempLine = null;
                                                            }

                                                            if (_tempLine != null && _tempLine.LINETYPE != 1) {
                                                                _isUpdate = true;
                                                                TempLine = _tempLine;

                                                                TempLine.SECOND_AMOUNT += Amount;
                                                                if (_General.UseOnlyMainUnit) {
                                                                    //Ana Birim 1, Ana Birim 2, İkincil Birim 1, İkincil Birim 2.
                                                                    TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2
                                                                        /* Ana Birim 2. */  / TempLine.SECOND_UINFO1; /* İkincil Birim 2.*/
                                                                } else
                                                                    TempLine.AMOUNT += Amount;
                                                            }
                                                        }

                                                        //check inserted line.
                                                        eTempItemLine checkedTempLine = null;
                                                        // Validates the draft before saving. On failure the
                                                        // card is skipped; on a warning the user chooses,
                                                        // and Cancel skips the card.
                                                        TempResult = await ficheManager.PrepareTempLineForSave(CurrentItem, TempLine, _isUpdate, _LineType, null);

                                                        //Result Check.
                                                        if (!TempResult.IsSucceeded) {
                                                            sData.hideIndicator(indicator);
                                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error,
                                                                CurrentItem.NAME + "\n" +
                                                                MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + "\n" + TempResult.Message,
                                                                MobileLanguages.Language.Common.lngCommon.OK);
                                                            continue;
                                                        } else {
                                                            if (TempResult.IsWarning) {
                                                                sData.hideIndicator(indicator);
                                                                bool addto = await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning,
                                                                    CurrentItem.NAME + "\n" + TempResult.WarningMessage,
                                                                    MobileLanguages.Language.Common.lngCommon.Continue, MobileLanguages.Language.Common.lngCommon.Cancel);
                                                                if (!addto) {
                                                                    continue;
                                                                }
                                                            }
                                                            checkedTempLine = TempResult.ReturnData as eTempItemLine;
                                                        }

                                                        //Save Line.
                                                        fiche.AddOrUpdateItemLine(checkedTempLine, null, _isUpdate, false, false, false, out TempResult);
                                                        // The line is saved through the local fiche
                                                        // database, which reports through the out result. A
                                                        // failed save only alerts, and the loop moves on.
                                                        if (!TempResult.IsSucceeded) {
                                                            sData.hideIndicator(indicator);
                                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error,
                                                                CurrentItem.NAME + "\n" +
                                                                MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + "\n" + TempResult.Message,
                                                                MobileLanguages.Language.Common.lngCommon.OK);
                                                        }
                                                    } else {
                                                        // PrepareTempLine failed for this card. The card is
                                                        // reported and skipped.
                                                        sData.hideIndicator(indicator);
                                                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error,
                                                            CurrentItem.NAME + "\n" + MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + "\n" +
                                                            TempResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Every QUICKAMOUNT is cleared afterwards, including those of
                                // skipped or failed cards, so their entries have to be typed
                                // again.
                                imgAddMultipleItem.IsEnabled = true;
                                btnSearch.IsEnabled = true;
                                lstStockCard.IsEnabled = true;
                                if (_StockCardList != null && _StockCardList.Count > 0) {
                                    for (int i = 0; i < _StockCardList.Count; i++) {
                                        _StockCardList[i].QUICKAMOUNT = "";
                                    }
                                }

                                // Rebinding runs the fiche filter again. With source 0 and
                                // combining on, cards just added to the fiche drop out of the
                                // list.
                                getStockCardList();

                                // The completed message is shown even when some cards were skipped
                                // or failed.
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);

                                await Task.Delay(20);
                                sData.hideIndicator(indicator);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                await DisplayAlert("", ex.ToString(), "Tamam");
            }
        }

        /// <summary>
        /// Listede gösterilen detayların açılıp kapanmasını sağlar. Hafif versiyondur.
        /// </summary>
        private void RbDetailList_Toggled(object sender, ToggledEventArgs e)
        {
            // Reads the new toggle state and rebinds a copy of the working list, so rows appear
            // again and restyle with the new detail flag.
            ShowDetailStockList = rbDetailList.IsToggled;

            if (_StockCardList != null) {
                OrderByStockList(_StockCardList.ToList());
            }

            // The count label handles a null working list and shows 0.
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " " +
                (_StockCardList == null ? 0 : _StockCardList.Count).ToString("N0") + " " + MobileLanguages.Language.Common.lngCommon.Piece;
        }

        private void ViewStockList_Disappearing(object sender, EventArgs e)
        {
            // Re-enables the detail toggle in case a row was disabled mid-styling when it left the
            // screen.
            rbDetailList.IsEnabled = true;
        }

        private async void lstStockCard_Refreshing(object sender, EventArgs e)
        {
            using (wStockManager ws = new wStockManager()) {
                // Works like the search button but keeps the typed text. It also stops the
                // pull-to-refresh spinner at the end.
                SearchByEmptyText = (string.IsNullOrWhiteSpace(txtSearchBar.Text) && sData.ActiveFiche != null && sData.ActiveFiche.CustomerID != 0);

                await Task.Delay(50);
                sData.showIndicator(indicator);

                btnSearch.IsEnabled = false;

                // The working list is replaced from the worker using the current search text, then
                // filtered and ordered by getStockCardList.
                _StockCardList = await ws.stockCardListByCode(txtSearchBar.Text, _LineType);
                await Task.Delay(50);

                getStockCardList();

                btnSearch.IsEnabled = true;
                sData.hideIndicator(indicator);

                // The spinner is turned off only after the reload finishes. If an exception
                // escapes earlier, the spinner stays on.
                lstStockCard.IsRefreshing = false;
            }
        }

        private void txtSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Filtering works only on a non-empty working list. With none loaded, typing changes
            // neither the list nor the count.
            if (_StockCardList != null && _StockCardList.Count > 0) {
                var filteredStockList = _StockCardList;
                // Blank text shows the whole working list. Filtering never changes _StockCardList
                // itself.
                if (!string.IsNullOrWhiteSpace(txtSearchBar.Text)) {
                    string SearchText = txtSearchBar.Text;

                    // A card matches when CODE, NAME, CUSTOM_AREA or SPECODE contains the text in
                    // lower case, in upper case or as typed. Example: "abc" matches the code
                    // "XABC1" through the upper-case comparison.
                    filteredStockList = _StockCardList.Where(c => c.CODE.ToLower().Contains(SearchText.ToLower())
                        || c.NAME.ToLower().Contains(SearchText.ToLower())
                        || c.CUSTOM_AREA.ToLower().Contains(SearchText.ToLower())
                        || c.SPECODE.ToString().Contains(SearchText.ToLower())
                        || c.CODE.ToUpper().Contains(SearchText.ToUpper())
                        || c.NAME.ToUpper().Contains(SearchText.ToUpper())
                        || c.CUSTOM_AREA.ToUpper().Contains(SearchText.ToUpper())
                        || c.SPECODE.ToString().Contains(SearchText.ToUpper())
                        || c.CODE.Contains(SearchText)
                        || c.NAME.Contains(SearchText)
                        || c.CUSTOM_AREA.Contains(SearchText)
                        || c.SPECODE.ToString().Contains(SearchText)).ToList();
                }

                // The filtered rows go through OrderByStockList, so they follow the saved sort
                // unless keep-order mode is on. No match binds an empty list.
                if (filteredStockList != null && filteredStockList.Count > 0) {
                    OrderByStockList(filteredStockList.ToList());
                } else {
                    OrderByStockList(new List<eStockCard>());
                }
                // This count uses the common Total and Records labels, unlike the Total and Piece
                // labels elsewhere on the page.
                lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + " " + filteredStockList.Count.ToString() + " " + MobileLanguages.Language.Common.lngCommon.Records.ToLower();
            }
        }
        #endregion [Methods]

        private async void btnNewStockClicked(object sender, EventArgs e)
        {
            // Opens the new-card page. The button is visible only when OpenStockCard is
            // authorized.
            await Navigation.PushAsync(new NewCard.NewItemCard());
        }
    }
}
