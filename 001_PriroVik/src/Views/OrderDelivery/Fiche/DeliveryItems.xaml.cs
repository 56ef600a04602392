/*
 * Shows the product lines of the active delivery fiche as a searchable list and records deliveries
 * against them. Each time the page appears, and on every search edit, getItemsList reloads the
 * lines from OrderDeliveryLocalDB, then sorts, filters and totals them. Each list cell is colored
 * by how much of its line has shipped. Tapping a line hands it to DeliveryAmount through static
 * fields and switches the parent pageDeliveryOrder to its third tab. The select-all switch marks
 * every eligible line as fully shipped, saves each one, and then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.User;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Stock;
using MobileLanguages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.OrderDelivery.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryItems : mContentPage
    {
        #region DEFINITIONS

        /// <summary>
        /// Holds the lines currently bound to lstItemList. getItemsList replaces it with the
        /// filtered, sorted copy, so SelectAllItem only processes the lines the current search
        /// shows.
        /// </summary>
        IList<eTempItemLine> _LineList;

        /// <summary>
        /// Permissions of the active user, captured once in the constructor. They decide whether
        /// select-all and manual per-line delivery are offered.
        /// </summary>
        eAuthorization _Auth;
        /// <summary>
        /// General settings of the active user. Only OrderByShelfCode is read here, to choose the
        /// sort order of the list.
        /// </summary>
        eGeneralSettings _General;

        #endregion

        #region DELIVERYITEMS

        /// <summary>
        /// The LineList argument only seeds _LineList. OnAppearing reloads the lines from the local
        /// database for sData.ActiveFiche before anything is shown, so the lines in the list come
        /// from storage, not from this argument.
        /// </summary>
        public DeliveryItems(List<eTempItemLine> LineList)
        {
            #region Variables

            // Both settings objects are read before InitializeComponent, so _Auth is ready when
            // the switch state is set below.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;

            #endregion

            #region Definitions

            _LineList = LineList;

            #endregion

            #region Initialize Component

            InitializeComponent();

            #endregion

            #region Control

            #region Icon

            IconImageSource = "listFiche.png";

            #endregion

            #region Title

            Title = Language.Fiche.lngFiche.Products;

            #endregion

            #region rbSelectAll

            // Users without DeliverAllOrder see the switch but cannot toggle it. SelectAllItem
            // checks the same permission again.
            rbSelectAll.IsEnabled = _Auth.DeliverAllOrder;

            #endregion

            #region Indicator

            sData.hideIndicator(indicator);

            #endregion

            #endregion
        }

        #endregion

        #region OVERRIDES

        /// <summary>
        /// Reloading on every appearance means delivery amounts saved on another tab of the parent
        /// page show up here when the user comes back. The current search text is kept.
        /// </summary>
        protected override void OnAppearing()
        {
            #region Definitions

            getItemsList(txtSearchBar.Text);

            #endregion

            #region On Appearing

            base.OnAppearing();

            #endregion
        }

        #endregion

        #region FUNCTIONS

        #region GETITEMLIST

        /// <summary>
        /// Rebuilds _LineList and the list view from the fiche's stored lines. It first sorts, then
        /// applies the search filter to stock code, stock name or barcode, then writes the totals
        /// label. When the fiche has no lines, the list keeps its previous source and only a short
        /// message is shown. A null search text from the search bar is treated like an empty one by
        /// the IsNullOrEmpty check.
        /// </summary>
        private void getItemsList(string SearchText = "")
        {
            using (OrderDeliveryLocalDB TempData = new OrderDeliveryLocalDB())
            {
                _LineList = TempData.GetLineList(sData.ActiveFiche.FicheID);

                #region check List and Control
                if (_LineList != null && _LineList.Count > 0)
                {
                    #region Define Variables

                    IList<eTempItemLine> _TempList = _LineList;

                    #endregion

                    #region Sort List

                    // With OrderByShelfCode, lines are grouped by shelf code in ascending order,
                    // and within a shelf the largest remaining amount comes first. For example,
                    // shelves B(5), A(2), A(7) sort as A(7), A(2), B(5). Without the setting, the
                    // list is ordered by remaining amount alone, largest first.
                    if (_General.OrderByShelfCode)
                        _TempList = _LineList.OrderBy(g => g.SHELFCODE).ThenByDescending(g => g.REMAINED_AMOUNT).ToList();
                    else _TempList = _LineList.OrderByDescending(g => g.REMAINED_AMOUNT).ToList();

                    #endregion

                    #region Check Item Code

                    // The search text matches when it appears in any of the three fields, whether
                    // the comparison is made in lower case, in upper case or as typed. For
                    // example, "ab" matches a stock code "XAB1".
                    if (!string.IsNullOrEmpty(SearchText))
                        _TempList = _TempList.Where(c => c.STOCK_CODE.ToLower().Contains(SearchText.ToLower())
                        || c.STOCK_NAME.ToLower().Contains(SearchText.ToLower())
                        || c.BARCODE.ToLower().Contains(SearchText.ToLower())
                        || c.STOCK_CODE.ToUpper().Contains(SearchText.ToUpper())
                        || c.STOCK_NAME.ToUpper().Contains(SearchText.ToUpper())
                        || c.BARCODE.ToUpper().Contains(SearchText.ToUpper())
                        || c.STOCK_CODE.Contains(SearchText)
                        || c.STOCK_NAME.Contains(SearchText)
                        || c.BARCODE.Contains(SearchText)).ToList();

                    #endregion

                    #region Check List
                    
                    if (_TempList != null)
                    {
                        #region Define List

                        // The filtered copy becomes _LineList itself, so the totals below and
                        // SelectAllItem both see only the visible lines.
                        _LineList = _TempList.ToList();
                        lstItemList.ItemsSource = _LineList;
                        // The label sums AMOUNT, SHIPPED_AMOUNT and REMAINED_AMOUNT over the
                        // visible lines, each formatted with two decimals. For example, two lines
                        // of 10 and 5 with 4 and 5 shipped give Quantity 15.00, Delivery 9.00, and
                        // the stored remaining sum.
                        lblItemCount.Text = Language.Stock.lngStock.Quantity + " : "
                            + _LineList.Sum(f => f.AMOUNT).ToString("N2") +
                            "   " + Language.Stock.lngStock.Delivery + " : "
                            + _LineList.Sum(f => f.SHIPPED_AMOUNT).ToString("N2") +
                            "   " + Language.Stock.lngStock.Remaining + " : "
                            + _LineList.Sum(f => f.REMAINED_AMOUNT).ToString("N2");

                        #endregion
                    }

                    #endregion
                }
                else
                {
                    Task.Delay(50);
                    sData.ShortMessage(Language.Stock.lngStockMessage.ProductNotFoundMessage);
                }
                #endregion
            }
        }

        #endregion

        #region ACTION METHODS

        #region lstItemList_ItemSelected

        /// <summary>
        /// Clearing SelectedItem raises ItemSelected again with no selection. The null check below
        /// lets those repeat events pass through without doing anything. Clearing it in each branch
        /// also lets the same row be tapped again later.
        /// </summary>
        async void lstItemList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            #region Check Nothing Selected

            if (lstItemList.SelectedItem != null)
            {
                if (_Auth.ManualOrderDelivery){

                    #region Define Variables

                    // The tapped line is taken from the event arguments, and only an eTempItemLine
                    // is accepted.
                    eTempItemLine _Selectedİtem = e.SelectedItem as eTempItemLine;

                    #endregion

                    #region Check main item

                    if (_Selectedİtem != null)
                    {

                        #region Define Variables

                        // The sheet offers a single action, DeliverProduct. Any answer other than
                        // the Cancel text counts as choosing it.
                        string _SelectedAction = await DisplayActionSheet(Language.Common.lngCommon.Choose, Language.Common.lngCommon.Cancel, null, Language.Stock.lngStock.DeliverProduct);

                        #endregion

                        #region Check Selected Action

                        if (_SelectedAction != Language.Common.lngCommon.Cancel)
                        {

                            #region Define Selected Item to Static Item

                            lstItemList.SelectedItem = null;
                            // The line and the manual flag are handed over through static fields
                            // of DeliveryAmount. They must be set before the tab switch, so that
                            // page finds them when it is shown.
                            DeliveryAmount._TempLine = _Selectedİtem;
                            DeliveryAmount._FromManualDelivery = true;
                            // This assumes the page is hosted directly in a pageDeliveryOrder
                            // whose third child is the amount entry page.
                            pageDeliveryOrder detailPage = Parent as pageDeliveryOrder;
                            detailPage.CurrentPage = detailPage.Children[2];

                            #endregion

                        }
                        else
                        {

                            #region Clear Selected Item

                            lstItemList.SelectedItem = null;

                            #endregion

                        }

                        #endregion

                    }

                    #endregion

                }
                else
                {

                    #region Clear selected İtem

                    lstItemList.SelectedItem = null;

                    #endregion

                }
            }

            #endregion

        }

        #endregion

        #region viewItemList_Appearing

        /// <summary>
        /// Styles each cell as it appears, and only when the line's unit exists for its stock in
        /// StockLocalDB. Cells whose unit is not found, or whose named frame, grid or label stack
        /// cannot be found, keep their template look.
        /// </summary>
        private void viewItemList_Appearing(object sender, EventArgs e)
        {
            using (StockLocalDB TempData = new StockLocalDB())
            {

                #region Definitions

                double _Amount = 0;
                double _SHIPPED_AMOUNT = 0;
                double _RemainingAmount = 0;
                ViewCell cell = (ViewCell)sender;

                #endregion

                #region Find Main Element

                if (cell != null)
                {

                    #region Define Variables

                    eTempItemLine item = cell.BindingContext as eTempItemLine;

                    #endregion

                    #region Check Item Unit

                    if (item != null)
                    {
                        if (TempData.GetStockUnit(item.STOCKREF, item.UNIT_NAME) != null)
                        {

                            #region Find Frame

                            Frame frame = cell.FindByName<Frame>("frmMain");

                            #endregion

                            #region Check Frame

                            if (frame != null)
                            {

                                #region Define Items

                                // The grid is looked up only to confirm that it exists. The labels
                                // are then searched for from the frame, not from the grid.
                                Grid grid = frame.FindByName<Grid>("grdMain");

                                #endregion

                                #region Check Grid

                                if (grid != null)
                                {

                                    #region Find Elements

                                    StackLayout stackMain = null;

                                    stackMain = frame.FindByName<StackLayout>("stackLabels");

                                    #endregion

                                    #region Check Stack

                                    if (stackMain != null)
                                    {

                                        Label lblDeliveryAmount = stackMain.FindByName<Label>("lblDeliveryAmount");
                                        Label lblRemainingAmount = stackMain.FindByName<Label>("lblRemainingAmount");
                                        Label lblAmount = stackMain.FindByName<Label>("lblAmount");
                                        Label lblName = stackMain.FindByName<Label>("lblName");
                                        Label lblWarehouse = stackMain.FindByName<Label>("lblWarehouse");
                                        Label lblCode = stackMain.FindByName<Label>("lblCode");
                                        Label lblExplain = stackMain.FindByName<Label>("lblExplain");
                                        Label lblShelfCode = stackMain.FindByName<Label>("lblShelfCode");
                                        Label lblUnitName = stackMain.FindByName<Label>("lblUnitName");
                                        Label lblVariant = stackMain.FindByName<Label>("lblVariant");

                                        _Amount = item.AMOUNT;
                                        _SHIPPED_AMOUNT = item.SHIPPED_AMOUNT;
                                        // Remaining is computed here as AMOUNT minus
                                        // SHIPPED_AMOUNT, not taken from REMAINED_AMOUNT. An
                                        // over-shipped line therefore shows a negative value: 12
                                        // shipped of 10 shows Remaining : -2.
                                        _RemainingAmount = _Amount - _SHIPPED_AMOUNT;

                                        // Dark green means fully shipped, the blue hex color means
                                        // over-shipped, and maroon means partly shipped. For
                                        // example, AMOUNT 10 with 4 shipped gives maroon and
                                        // Remaining : 6.
                                        if (_SHIPPED_AMOUNT == _Amount)
                                        {
                                            frame.BackgroundColor = Color.DarkGreen;
                                        }
                                        else if (_SHIPPED_AMOUNT > _Amount)
                                        {
                                            frame.BackgroundColor = Color.FromHex("#2E5AA6");
                                        }
                                        else if (_SHIPPED_AMOUNT < _Amount)
                                        {
                                            frame.BackgroundColor = Color.Maroon;
                                        }

                                        lblDeliveryAmount.TextColor = Color.White;
                                        lblDeliveryAmount.Text = Language.Stock.lngStock.Delivery + " : " + _SHIPPED_AMOUNT.ToString();

                                        lblRemainingAmount.TextColor = Color.White;
                                        lblRemainingAmount.Text = Language.Stock.lngStock.Remaining + " : " + _RemainingAmount.ToString();

                                        lblAmount.TextColor = Color.White;
                                        lblAmount.Text = Language.Stock.lngStock.Quantity + " : " + (_Amount).ToString();

                                        lblName.TextColor = Color.White;
                                        lblWarehouse.TextColor = Color.White;
                                        lblCode.TextColor = Color.White;
                                        lblExplain.TextColor = Color.White;
                                        lblShelfCode.TextColor = Color.White;
                                        lblUnitName.TextColor = Color.White;
                                        lblVariant.TextColor = Color.White;

                                        // This check comes after the color choice above and
                                        // overrides it. A line with nothing shipped (also below
                                        // its amount, so it was set to maroon) ends up with a
                                        // white background and black text.
                                        if (item.SHIPPED_AMOUNT == 0)
                                        {
                                            frame.BackgroundColor = Color.White;
                                            lblDeliveryAmount.TextColor = Color.Black;
                                            lblRemainingAmount.TextColor = Color.Black;
                                            lblAmount.TextColor = Color.Black;
                                            lblName.TextColor = Color.Black;
                                            lblWarehouse.TextColor = Color.Black;
                                            lblCode.TextColor = Color.Black;
                                            lblExplain.TextColor = Color.Black;
                                            lblShelfCode.TextColor = Color.Black;
                                            lblUnitName.TextColor = Color.Black;
                                            lblVariant.TextColor = Color.Black;
                                        }

                                    }

                                    #endregion

                                }


                                #endregion

                            }
                        }

                        #endregion

                    }

                    #endregion

                }

                #endregion

            }
        }

        #endregion

        #region SearchBar_TextChanged

        /// <summary>
        /// Every keystroke reloads the lines from the database before filtering, so the filter
        /// always works on the full stored list.
        /// </summary>
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            getItemsList(txtSearchBar.Text);
        }

        #endregion

        #region rbSelectAll_Toggled

        /// <summary>
        /// Only switching on starts the batch. Switching off does nothing and does not undo any
        /// lines already delivered.
        /// </summary>
        private void rbSelectAll_Toggled(object sender, ToggledEventArgs e)
        {
            if (rbSelectAll.IsToggled)
            {
                SelectAllItem();
            }
        }

        #endregion

        #endregion

        #region SELECT ALL

        /// <summary>
        /// Marks every visible line as fully shipped from the fiche's warehouse and saves each
        /// line. If the user cancels the confirmation, the switch is turned back off. If the user
        /// lacks DeliverAllOrder, nothing happens and the switch stays as it is.
        /// </summary>
        private async void SelectAllItem()
        {
            if (_Auth.DeliverAllOrder)
            {
                if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DeliveryStartingMessage, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel))
                {
                    if (_LineList != null && _LineList.Count > 0)
                    {
                        using (StockLocalDB TempData = new StockLocalDB())
                        using (OrderDeliveryLocalDB TempFiche = new OrderDeliveryLocalDB())
                        {

                            #region Temp Fiche

                            // The fiche supplies the source warehouse number, code and cost group
                            // written into every line. If it is missing, the batch stops before
                            // any line is touched, and the switch stays on.
                            PriroVik.Model.lorlarixProcess.Fiche.eTempFiche _TempFiche = TempFiche.GetFicheLocalDB(sData.ActiveFiche.FicheID);
                            if (_TempFiche == null)
                            {
                                await DisplayAlert(Language.Common.lngCommon.Error, 
                                    Language.Fiche.lngFicheMessage.FicheNotFound, 
                                    Language.Common.lngCommon.Error);
                                return;
                            }

                            #endregion

                            for (int i = 0; i < _LineList.Count; i++)
                            {
                                eTempItemLine Line = _LineList[i];
                                // Lines whose stock card cannot be found are skipped without a
                                // message.
                                var Stock = await TempData.GetStockCard(Line.STOCKREF, null);
                                if (Stock != null)
                                {
                                    eOperationResult<eTempItemLine> prepareResult;

                                    // These values are written to the in-memory line before the
                                    // track type check. A serial or lot line is therefore changed
                                    // here but never saved, and the reload at the end replaces it
                                    // with the stored version.
                                    Line.SERIAL_NUMBERS = "";
                                    Line.SOURCEINDEX = _TempFiche.WAREHOUSE_NUMBER;
                                    Line.SOURCE_NAME = _TempFiche.WAREHOUSE_CODE;
                                    Line.SOURCECOSTGRP = _TempFiche.WAREHOUSE_COST_GROUP;
                                    Line.SHIPPED_AMOUNT = Line.AMOUNT;
                                    Line.REMAINED_AMOUNT = 0;

                                    // Serial- and lot-tracked lines need numbers chosen per unit,
                                    // so the batch only reports an error for each of them and
                                    // moves on to the next line.
                                    if (Line.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial || Line.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot)
                                    {
                                        await Task.Delay(20);
                                        await DisplayAlert(Language.Common.lngCommon.Error, Line.STOCK_NAME + "\n" + Language.Stock.lngStockMessage.BatchProcessSerialError, Language.Common.lngCommon.OK);
                                    }
                                    else
                                    {
                                        // The line is checked and prepared before saving. A
                                        // failure shows its message and skips the line. A warning
                                        // asks whether to continue, and Cancel skips only that
                                        // line.
                                        prepareResult = await TempFiche.PrepareTempLineForSave(Stock, Line, true, Line.LINETYPE, null);

                                        if (!prepareResult.IsSucceeded)
                                        {
                                            await DisplayAlert(Language.Common.lngCommon.Error, prepareResult.Message, Language.Common.lngCommon.OK);
                                        }
                                        else if (!prepareResult.IsWarning || await DisplayAlert(Language.Common.lngCommon.Warning, prepareResult.WarningMessage, Language.Common.lngCommon.Continue, Language.Common.lngCommon.Cancel))
                                        {
                                            eTempItemLine tempLine = prepareResult.ReturnData as eTempItemLine;

                                            // The save result replaces prepareResult through the
                                            // out parameter. A failed save shows a generic error
                                            // and the loop goes on with the remaining lines.
                                            TempFiche.AddOrUpdateItemLine(tempLine, null, true, out prepareResult);
                                            if (!prepareResult.IsSucceeded)
                                            {
                                                await DisplayAlert(
                                                    Language.Common.lngCommon.Error,
                                                    Language.Common.lngCommon.OperationErrorMessage,
                                                    Language.Common.lngCommon.OK);
                                            }
                                        }
                                    }
                                }
                            }

                            // The reload is called with no search text, so the list returns
                            // unfiltered after the batch, while the search bar still shows its
                            // text.
                            getItemsList();
                        }
                    }
                }
                else rbSelectAll.IsToggled = false;
            }
        }

        #endregion

        #endregion
    }
}
