/*
 * Shows the lines of the active fiche from the local database, each with a formatted detail text,
 * plus totals for count, quantity, amount, volume and weight. getItemsList loads, sorts, formats
 * and filters the lines, keeps them in the list field, binds them to the list view and fills the
 * two summary labels. Row taps, image taps and the search bar all go through the same paths:
 * UpdateLine and DeleteLine first check whether the line belongs to another salesman. After a
 * successful delete, the list is reloaded with the current search text. When the page shows again,
 * for example after returning from the line editor, OnAppearing rebuilds it.
 */
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker;
using PriroVik.Worker.Stock;
using MobileLanguages.Language.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemList : CustomControls.mContentPage
    {
        PriroVik.EntityMain.User.eAuthorization _Auth;
        PriroVik.EntityMain.User.eGeneralSettings _General;
        Xamarin.Forms.OSAppTheme currentTheme;

        /// <summary>
        /// Lines from the last getItemsList call, sorted and formatted; after a search it holds
        /// only the matching lines, and OnAppearing copies it on iOS.
        /// </summary>
        IList<eTempItemLine> list = null;
        /// <summary>
        /// Captures the active user's settings and the current theme, then loads the lines once;
        /// OnAppearing loads them again each time the page shows.
        /// </summary>
        public ItemList()
        {
            _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            _General = Helper.sData.ActiveUser.GeneralSettings;
            currentTheme = Application.Current.RequestedTheme;

            InitializeComponent();
            IconImageSource = "listFiche.png";
            Title = Helper.sData.ToTitleCase(MobileLanguages.Language.Main.lngMain.MenuList);
            Helper.sData.hideIndicator(indicator);
            // The size and weight summary label is shown only when the CalculateItemSize setting
            // is on.
            lblItemSizeWeight.IsVisible = Helper.sData.ActiveUser.GeneralSettings.CalculateItemSize;

            getItemsList();
        }

        /// <summary>
        /// Rebuilds the list on every appearance, so lines changed in the editor page show up when
        /// returning here.
        /// </summary>
        protected override void OnAppearing()
        {
            getItemsList();
            // On iOS the binding context is set again to a new List copy of the lines, so the list
            // view gets a different object than the one getItemsList bound.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (list != null)
                {
                    var newlist = list.ToList();
                    lstSelectedItems.BindingContext = newlist;
                }
            }
            Helper.sData.hideIndicator(indicator);
            base.OnAppearing();
        }

        /// <summary>
        /// Asks whether to update or delete the tapped row and then hands off to UpdateLine or
        /// DeleteLine.
        /// </summary>
        private async void lstSelectedItems_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstSelectedItems.SelectedItem != null)
            {
                var Update = MobileLanguages.Language.Common.lngCommon.Update;
                var Delete = MobileLanguages.Language.Common.lngCommon.Delete;

                var action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose,
                    MobileLanguages.Language.Common.lngCommon.Cancel,
                    null,
                    Update, Delete);

                // Cancel skips the handlers; any other result that is neither Update nor Delete
                // falls into the final else branch.
                if (action != MobileLanguages.Language.Common.lngCommon.Cancel)
                {
                    var et = lstSelectedItems.SelectedItem as eTempItemLine;
                    if (et != null)
                    {
                        // True when the line's SALESMAN_REF differs from the active user's
                        // salesman LOGICALREF; the handlers use it together with EditOnlyOwnLines.
                        var DifferentSalesman = et.SALESMAN_REF == Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF ? false : true;
                        if (action == Update)
                        {
                            UpdateLine(et, DifferentSalesman);
                        }
                        else if (action == Delete)
                        {
                            DeleteLine(et, DifferentSalesman);
                        }
                        else
                        {
                            Helper.sData.hideIndicator(indicator);
                            lstSelectedItems.SelectedItem = null;
                        }
                    }
                }
                // Clearing the selection lets the same row be picked again; the ItemSelected event
                // this raises has a null SelectedItem and is ignored by the check at the top.
                lstSelectedItems.SelectedItem = null;
                Helper.sData.hideIndicator(indicator);
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each keystroke reloads from the database and filters again, so the detail texts and
            // totals always follow the current search text.
            getItemsList(e.NewTextValue);
        }
        /// <summary>
        /// Loads the active fiche's lines, builds each line's DetailForScreen, filters by
        /// SearchText, then binds the result and writes the totals labels; an empty SearchText
        /// keeps every line.
        /// </summary>
        private void getItemsList(string SearchText = "")
        {
            double _total = 0.0;
            double _qty = 0.0;
            double _ams = 0;
            double _isize = 0;
            double _iweight = 0;
            double _igsize = 0;
            double _igweight = 0;

            // Second-unit text is added only when the default unit number is not 1.
            bool _2Unit = Helper.sData.ActiveUser.GeneralSettings.DefaultUnitNumber != 1;

            using (FicheLocalDB db = new FicheLocalDB())
            {
                list = db.GetLineList(Helper.sData.ActiveFiche.FicheID);
                if (list != null && list.Count > 0)
                {
                    // Sorted ascending by PROM_LINE_NUMBER, and lines with the same value by
                    // LINE_NUMBER from highest to lowest.
                    list = list.OrderBy(z => z.PROM_LINE_NUMBER).ThenByDescending(x => x.LINE_NUMBER).ToList();
                    for (int i = 0; i < list.Count; i++)
                    {
                        var rec = list[i];
                        string pstr = " ";
                        if (_2Unit)
                        {
                            // The two quantities are compared as text built from amount plus unit
                            // name; for example, 2 with "BOX" against 2 with "BOX" gives "2BOX" on
                            // both sides, so no second-unit part is shown.
                            if ((rec.AMOUNT.ToString() + rec.UNIT_NAME).ToString() == (rec.SECOND_AMOUNT.ToString() + rec.SECOND_UNIT_NAME).ToString())
                            {
                                pstr = "";
                            }
                            else
                            {
                                // The unit name is cut before its first '(' if there is one, so
                                // "PACK (12)" is shown as "PACK " in upper case; without '(' the
                                // whole name is kept.
                                int secondUnitIndex = rec.SECOND_UNIT_NAME.IndexOf('(');
                                pstr = " / " + Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), rec.SECOND_AMOUNT) + " " + rec.SECOND_UNIT_NAME.Substring(0, secondUnitIndex >= 0 ? secondUnitIndex : rec.SECOND_UNIT_NAME.Length).ToUpper() + " ";
                            }
                        }
                        double P = 0.0, NT = 0.0;
                        // P is the net price, with VAT added when VAT_INC is 1, rounded to
                        // PriceDecimal places; NT is P times the line amount, e.g. P 11.8 and
                        // AMOUNT 3 give NT 35.4.
                        P = Math.Round(rec.VAT_INC == 1 ? (double)(rec.NET_PRICE * (1 + (rec.VAT / 100))) : rec.NET_PRICE, _General.PriceDecimal);
                        NT = P * rec.AMOUNT;
                        // First row: quantity with unit, optional second quantity, PRICE and
                        // TOTAL; after the line break, the computed P and NT with their own
                        // decimal settings.
                        rec.DetailForScreen = MobileLanguages.Language.Stock.lngStock.Quantity.ToUpper() + " : " + Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), rec.AMOUNT) + " " + rec.UNIT_NAME.Substring(0, rec.UNIT_NAME.IndexOf('(') >= 0 ? rec.UNIT_NAME.IndexOf('(') : rec.UNIT_NAME.Length).ToUpper()
                            + pstr
                            + MobileLanguages.Language.Stock.lngStock.Price.ToUpper() + " : " + Helper.sData.convertStringFromDouble(Helper.sData.PriceDecimal(), rec.PRICE) + "  "
                            + MobileLanguages.Language.Stock.lngStock.Total.ToUpper() + " : " + Helper.sData.convertStringFromDouble(Helper.sData.TotalDecimal(), rec.TOTAL) + "\n"
                            + MobileLanguages.Language.Stock.lngStock.NetPrice.ToUpper() + " : " + Helper.sData.convertStringFromDouble(Helper.sData.PriceDecimal(), P) + "   "
                            + MobileLanguages.Language.Stock.lngStock.NetTotal.ToUpper() + " : " + Helper.sData.convertStringFromDouble(Helper.sData.TotalDecimal(), NT);
                    }
                }
                var newList = list;
                // A line matches if its stock name, stock code, serial numbers or variant code
                // contains the search text, compared in lower case, upper case or as typed.
                if (newList != null && !string.IsNullOrEmpty(SearchText))
                {
                    newList = (from c in newList
                               where c.STOCK_NAME.ToLower().Contains(SearchText.ToLower()) ||
                                                    c.STOCK_CODE.ToLower().Contains(SearchText.ToLower()) ||
                                                    c.SERIAL_NUMBERS.ToLower().Contains(SearchText.ToLower()) ||
                                                    c.VARIANTCODE.ToLower().Contains(SearchText.ToLower()) ||
                                                    c.STOCK_NAME.ToUpper().Contains(SearchText.ToUpper()) ||
                                                    c.STOCK_CODE.ToUpper().Contains(SearchText.ToUpper()) ||
                                                    c.SERIAL_NUMBERS.ToUpper().Contains(SearchText.ToUpper()) ||
                                                    c.VARIANTCODE.ToUpper().Contains(SearchText.ToUpper()) ||
                                                    c.STOCK_CODE.Contains(SearchText) ||
                                                    c.STOCK_NAME.Contains(SearchText) ||
                                                    c.SERIAL_NUMBERS.Contains(SearchText) ||
                                                    c.VARIANTCODE.Contains(SearchText)


                               select c).ToList();
                }

                if (newList != null)
                {
                    // The list field is replaced by the filtered lines, so the totals below count
                    // only what is shown.
                    list = newList.ToList();
                    // Grand total is the sum of NET_TOTAL plus the sum of VATAMNT over the shown
                    // lines; it is printed with "N2".
                    _total = list.Sum(g => g.NET_TOTAL) + list.Sum(g => (double)g.VATAMNT);
                    _qty = list.Sum(g => g.AMOUNT);
                    var str1 = "";
                    // With two units the second-amount sum is added after a slash; for example,
                    // amounts 2 and 3 with second amounts 24 and 36 show "5 / 60".
                    if (_2Unit)
                    {
                        _ams = list.Sum(g => g.SECOND_AMOUNT);
                        str1 = " / " + _ams.ToString("N0");
                    }


                    // The slash part is dropped when both sums are equal, which includes a second
                    // sum of 0 alongside a quantity of 0.
                    if (_qty == _ams) { str1 = ""; }

                    lstSelectedItems.BindingContext = list;
                    lblItems.Text = MobileLanguages.Language.Common.lngCommon.Total.ToUpper() + " : " + list.Count.ToString() + "  " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  " +
                                                                                               MobileLanguages.Language.Stock.lngStock.Quantity + " : " + _qty.ToString("N0") + str1 + "  -  " +
                                                                                               MobileLanguages.Language.Stock.lngStock.Total.ToUpper() + " : " + Helper.sData.convertStringFromDouble("N2", _total);

                    // Net and gross size and weight are summed over the shown lines and printed
                    // with three decimals.
                    _isize = list.Sum(g => g.ITEM_SIZE);
                    _iweight = list.Sum(g => g.ITEM_WEIGHT);
                    _igsize = list.Sum(g => g.ITEM_GROSS_SIZE);
                    _igweight = list.Sum(g => g.ITEM_GROSS_WEIGHT);

                    lblItemSizeWeight.Text = MobileLanguages.Language.Common.lngCommon.Total.ToUpper() + " : " +
                                                 MobileLanguages.Language.Stock.lngStock.NetVolume.ToUpper() + " : " + _isize.ToString("N3") + "--- " +
                                                 MobileLanguages.Language.Stock.lngStock.NetWeight.ToUpper() + " : " + _iweight.ToString("N3") + "\n" +
                                                 MobileLanguages.Language.Stock.lngStock.GrossVolume.ToUpper() + " : " + _igsize.ToString("N3") + "--- " +
                                                 MobileLanguages.Language.Stock.lngStock.GrossWeight.ToUpper() + " : " + _igweight.ToString("N3");
                }
                else
                {
                    // Reached only when the database returned no list; the labels then show zero
                    // totals.
                    lstSelectedItems.BindingContext = newList;
                    lblItems.Text = MobileLanguages.Language.Common.lngCommon.Total.ToUpper() + " : 0 " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  0 : 0  -  " +
                                                                                               MobileLanguages.Language.Stock.lngStock.Total.ToUpper() + " : 0";
                    lblItemSizeWeight.Text = MobileLanguages.Language.Common.lngCommon.Total.ToUpper() + " : " +
                                                 MobileLanguages.Language.Stock.lngStock.NetVolume.ToUpper() + " : 0 ---" +
                                                 MobileLanguages.Language.Stock.lngStock.NetWeight.ToUpper() + " : 0\n" +
                                                 MobileLanguages.Language.Stock.lngStock.GrossVolume.ToUpper() + " : 0 --- " +
                                                 MobileLanguages.Language.Stock.lngStock.GrossWeight.ToUpper() + " : 0 ";
                }
            }
        }
        /// <summary>
        /// Opens the editor page for a line after the own-lines check and after loading the line's
        /// stock card; a null card ends with an error alert.
        /// </summary>
        private async void UpdateLine(eTempItemLine et, bool DifferentSalesman)
        {
            if (et != null)
            {
                // With EditOnlyOwnLines set, a line of another salesman is not opened; the
                // selection is cleared and a short message is shown after a 50 ms wait.
                if (DifferentSalesman && Helper.sData.ActiveUser.AuthorizationDetail.EditOnlyOwnLines)
                {
                    lstSelectedItems.SelectedItem = null;
                    await Task.Delay(50);
                    Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.OnlyChangeOwnDocumentLine);
                    return;
                }
                else
                {
                    Helper.sData.showIndicator(indicator);
                    var itemStock = (PriroVik.EntityMain.Stock.eStockCard)null;
                    using (wStockManager sm = new wStockManager())
                    {
                        // The customer id passed is 0 when there is no active fiche.
                        itemStock = await sm.GetCard(et.STOCKREF, et.STOCK_CODE, et.LINETYPE, Helper.sData.ActiveFiche == null ? 0 : Helper.sData.ActiveFiche.CustomerID);
                    }
                    if (itemStock == null)
                    {
                        lstSelectedItems.SelectedItem = null;
                        Helper.sData.hideIndicator(indicator);
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.ProductNotActiveMessage, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }

                    lstSelectedItems.SelectedItem = null;
                    // The card, the line, true and the line type go to the editor page; the list
                    // is rebuilt by OnAppearing when this page shows again.
                    await Navigation.PushAsync(new Views.Stock.ItemLine(itemStock, et, true, et.LINETYPE));
                    Helper.sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// Deletes a line after the own-lines check and a confirmation dialog; declining the dialog
        /// changes nothing.
        /// </summary>
        private async void DeleteLine(eTempItemLine et, bool DifferentSalesman)
        {
            if (et != null)
            {
                if (DifferentSalesman && Helper.sData.ActiveUser.AuthorizationDetail.EditOnlyOwnLines)
                {
                    lstSelectedItems.SelectedItem = null;
                    await Task.Delay(50);
                    Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.OnlyDeleteOwnDocumentLine);
                    return;
                }

                if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage,
                                                    MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                {
                    Helper.sData.showIndicator(indicator);
                    using (FicheLocalDB db = new FicheLocalDB())
                    {
                        eOperationResult<eTempItemLine> er;
                        // DeleteLine reports through er: on success the list is reloaded with the
                        // current search text so the filter stays in place; on failure er.Message
                        // is shown.
                        db.DeleteLine(et, out er);
                        if (er.IsSucceeded)
                        {
                            getItemsList(txtSearchBar.Text);
                            await Task.Delay(50);
                            Helper.sData.hideIndicator(indicator);
                            Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                        }
                        else
                        {
                            lstSelectedItems.SelectedItem = null;
                            Helper.sData.hideIndicator(indicator);
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, er.Message, MobileLanguages.Language.Common.lngCommon.OK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tapped image's BindingContext is the row's line, and the same salesman check as a
        /// row selection applies before deleting.
        /// </summary>
        private void imgDelete_Tapped(object sender, EventArgs e)
        {
            var ı = sender as Image;
            if (ı != null)
            {
                var et = ı.BindingContext as eTempItemLine;
                if (et != null)
                {
                    var DifferentSalesman = et.SALESMAN_REF == Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF ? false : true;
                    DeleteLine(et, DifferentSalesman);
                }
            }
        }

        /// <summary>
        /// Same as imgDelete_Tapped, but goes to UpdateLine.
        /// </summary>
        private void imgUpdate_Tapped(object sender, EventArgs e)
        {
            var ı = sender as Image;
            if (ı != null)
            {
                var et = ı.BindingContext as eTempItemLine;
                if (et != null)
                {
                    var DifferentSalesman = et.SALESMAN_REF == Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF ? false : true;
                    UpdateLine(et, DifferentSalesman);
                }
            }
        }

        /// <summary>
        /// A tap on the row's StackLayout opens the editor like imgUpdate_Tapped, taking the line
        /// from the layout's BindingContext.
        /// </summary>
        private void stckUpdate_Tapped(object sender, EventArgs e)
        {
            var s = sender as StackLayout;
            if (s != null)
            {
                var et = s.BindingContext as eTempItemLine;
                if (et != null)
                {
                    var DifferentSalesman = et.SALESMAN_REF == Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF ? false : true;
                    UpdateLine(et, DifferentSalesman);
                }
            }
        }
    }
}
