/*
 * Shows the temporary stock lines of the active stock fiche, read from the local database, newest
 * first, with search filtering and running totals of amount and, optionally, size and weight.
 * getItemsList reloads from the database each time the page appears and each time the search text
 * changes, then rebinds the list view and rewrites both total labels. Selecting a row opens an
 * action sheet that leads to UpdateLine or DeleteLine, and the tap handlers on the row images and
 * stack layout call the same two methods directly. UpdateLine fetches the stock card and opens
 * sfItemLine for editing. DeleteLine asks for confirmation, removes the line locally, then reloads
 * the list with the current search text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.User;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Stock;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileLanguages;

namespace PriroVik.Views.Stock.StockFiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sfItemList : mContentPage
    {
        /// <summary>
        /// Rows currently bound to the list view. getItemsList replaces this on each call, so after
        /// a search it holds only the matching lines.
        /// </summary>
        IList<eTempStockLine> list;
        /// <summary>
        /// Authorization details of the active user, captured once when the page is built.
        /// </summary>
        eAuthorization Auth;
        public sfItemList()
        {
            Auth = sData.ActiveUser.AuthorizationDetail;
            InitializeComponent();
            this.IconImageSource = "listFiche.png";
            this.Title = sData.ToTitleCase(Language.Main.lngMain.MenuList);
            // The size and weight totals label is shown only when the CalculateItemSize setting is
            // on. The per-row labels in viewStockList_Appearing follow the same setting.
            lblItemSizeWeight.IsVisible = sData.ActiveUser.GeneralSettings.CalculateItemSize;

        }

        /// <summary>
        /// Reloading here means lines edited on sfItemLine show their new values when navigation
        /// returns. The call passes no search text, so the list comes back unfiltered whatever the
        /// search bar still shows.
        /// </summary>
        protected override void OnAppearing()
        {
            getItemsList();
            sData.hideIndicator(indicator);
            base.OnAppearing();
        }

        /// <summary>
        /// Clearing SelectedItem at the end fires this handler again. The null check stops that
        /// second call from opening another action sheet.
        /// </summary>
        async void lstSelectedItems_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstSelectedItems.SelectedItem != null)
            {
                string Update = Language.Common.lngCommon.Update;
                string Delete = Language.Common.lngCommon.Delete;
                
                var actionSheet = await DisplayActionSheet(Language.Common.lngCommon.Choose, Language.Common.lngCommon.Cancel, null, Update, Delete);
                // DisplayActionSheet returns the text of the tapped button, so the choice is found
                // by comparing against the same localized strings that built the sheet.
                if (actionSheet != Language.Common.lngCommon.Cancel)
                {
                    eTempStockLine temp = lstSelectedItems.SelectedItem as eTempStockLine;
                    if (temp != null)
                    {
                        if (actionSheet == Update)
                        {
                            UpdateLine(temp);
                        }
                        else if (actionSheet == Delete)
                        {
                            DeleteLine(temp);
                        }
                    }
                }
                // Clearing the selection lets the same row be chosen again later.
                lstSelectedItems.SelectedItem = null;
            }
        }
        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            getItemsList(e.NewTextValue);
        }
        /// <summary>
        /// Filtering always works on a fresh read from the database rather than on the previously
        /// filtered list, so shortening the search text widens the results again.
        /// </summary>
        void getItemsList(string SearchText = "")
        {
            double total = 0; double itemSize = 0; double itemWeight = 0; double itemGrossSize = 0; double itemGrossWeight = 0;
            using (StockFicheLocalDB db = new StockFicheLocalDB())
            {
                sData.showIndicator(indicator);
                // The lines are keyed by the active fiche, which this line dereferences, so an
                // active fiche must be set before the page loads.
                list = db.GetLineList(sData.ActiveFiche.FicheID);
                if (list != null && list.Count > 0)
                {
                    // Sorting by descending ID puts the newest line first; for example, IDs 3, 7
                    // and 5 show as 7, 5, 3.
                    list = list.OrderByDescending(z => z.ID).ToList();
                }
                var querycountry = list;
                // A line matches when the text occurs in its name, code, serial numbers or variant
                // code, compared as typed, lowercased and uppercased. For example, "abc" matches
                // code "ABC-1" through the uppercase branch. Null serial numbers and variant codes
                // count as empty strings, while name and code are used directly.
                if (!String.IsNullOrEmpty(SearchText))
                    querycountry = querycountry.Where(c => c.STOCK_NAME.Contains(SearchText)
                    || c.STOCK_CODE.Contains(SearchText)
                    || (c.SERIAL_NUMBERS ?? "").Contains(SearchText)
                || (c.VARIANTCODE ?? "").Contains(SearchText) || c.STOCK_NAME.ToLower().Contains(SearchText.ToLower()) || c.STOCK_CODE.ToLower().Contains(SearchText.ToLower())
                    || (c.SERIAL_NUMBERS ?? "").ToLower().Contains(SearchText.ToLower())
                    || (c.VARIANTCODE ?? "").ToLower().Contains(SearchText.ToLower())
                    || c.STOCK_NAME.ToUpper().Contains(SearchText.ToUpper()) || c.STOCK_CODE.ToUpper().Contains(SearchText.ToUpper())
                    || (c.SERIAL_NUMBERS ?? "").ToUpper().Contains(SearchText.ToUpper())
                    || (c.VARIANTCODE ?? "").ToUpper().Contains(SearchText.ToUpper())
                    ).ToList();
                // querycountry is null only when the database returned null and there was no
                // search text. In that case the labels show zero totals.
                if (querycountry != null)
                {
                    list = querycountry.ToList();
                    var sumCount = list.Sum(g => g.TOTAL);
                    // The piece total adds up AMOUNT across the filtered lines; for example,
                    // amounts 2 and 3.5 give 5.5, formatted with the app's unit decimal pattern.
                    total = (from eTempStockLine t in list select t.AMOUNT).Sum();
                    lstSelectedItems.BindingContext = list;
                    lblItems.Text = Language.Common.lngCommon.Total.ToUpper() + " : " + total.ToString(sData.UnitDecimal()) + " " + Language.Common.lngCommon.Piece;
                    itemSize = list.Sum(g => g.ITEM_SIZE);
                    itemWeight = list.Sum(g => g.ITEM_WEIGHT);
                    itemGrossSize = list.Sum(g => g.ITEM_GROSS_SIZE);
                    itemGrossWeight = list.Sum(g => g.ITEM_GROSS_WEIGHT);
                    // N3 gives three decimals with group separators in the current culture, so
                    // 1234.5 shows as 1,234.500 in an English culture.
                    lblItemSizeWeight.Text = Language.Common.lngCommon.Total.ToUpper() + " : " + Language.Stock.lngStock.NetVolume.ToUpper() + " : " + itemSize.ToString("N3") + "--- " + Language.Stock.lngStock.NetWeight.ToUpper() + " : " + itemWeight.ToString("N3") + "\n" + Language.Stock.lngStock.GrossVolume.ToUpper() + " : " + itemGrossSize.ToString("N3") + "--- " + Language.Stock.lngStock.GrossWeight.ToUpper() + " : " + itemGrossWeight.ToString("N3");
                }
                else
                {
                    lstSelectedItems.BindingContext = querycountry;
                    lblItems.Text = Language.Common.lngCommon.Total.ToUpper() + " : 0 " + Language.Common.lngCommon.Piece;
                    lblItemSizeWeight.Text = Language.Common.lngCommon.Total.ToUpper() + " : " + Language.Stock.lngStock.NetVolume.ToUpper() + " : 0 ---" + Language.Stock.lngStock.NetWeight.ToUpper() + " : 0\n" + Language.Stock.lngStock.GrossVolume.ToUpper() + " : 0 --- " + Language.Stock.lngStock.GrossWeight.ToUpper() + " : 0 ";
                }
                sData.hideIndicator(indicator);

            }
        }
        /// <summary>
        /// Runs as each cell appears and fills its optional labels from the bound line. This method
        /// only ever sets a label visible; a label stays as the XAML left it when its data is
        /// missing or the setting is off.
        /// </summary>
        void viewStockList_Appearing(object sender, EventArgs e)
        {
            ViewCell vc = (ViewCell)sender;
            eTempStockLine temp = vc.BindingContext as eTempStockLine;
            if (temp == null)
                return;
            if (sData.ActiveUser.GeneralSettings.CalculateItemSize)
            {
                var childElement3 = vc.FindByName<Label>("lblItemSize");
                if (childElement3 != null)
                {
                    childElement3.IsVisible = true;
                    childElement3.Text = Language.Stock.lngStock.NetVolume + " : " + temp.ITEM_SIZE.ToString("N3")+"---" + Language.Stock.lngStock.NetWeight + " : " + temp.ITEM_WEIGHT.ToString("N3") +  "\n" + Language.Stock.lngStock.GrossVolume + " : " + temp.ITEM_GROSS_SIZE.ToString("N3") + "---" + Language.Stock.lngStock.GrossWeight + " : " + temp.ITEM_GROSS_WEIGHT.ToString("N3");
                }
            }
            if (!string.IsNullOrWhiteSpace(temp.SERIAL_NUMBERS))
            {
                var childElement4 = vc.FindByName<Label>("lblSerialNumbers");
                if (childElement4 != null)
                {
                    childElement4.IsVisible = true;
                    childElement4.Text = Language.Stock.lngStock.SerialNumber + " : " + temp.SERIAL_NUMBERS;
                }
            }
            if (!string.IsNullOrWhiteSpace(temp.VARIANTCODE))
            {
                var childElement5 = vc.FindByName<Label>("lblVariant");
                if (childElement5 != null)
                {
                    childElement5.IsVisible = true;
                    childElement5.Text = Language.Stock.lngStock.Variant.ToUpper() + " : " + temp.VARIANTCODE;
                }
            }
        }
        /// <summary>
        /// Shows the indicator while the stock card is fetched by reference and code, passing the
        /// fiche's customer ID or 0 when no fiche is active. The indicator is hidden only after the
        /// edit page has been pushed.
        /// </summary>
        async void UpdateLine(eTempStockLine et)
        {
            if (et != null)
            {

                sData.showIndicator(indicator);
                PriroVik.EntityMain.Stock.eStockCard Card = null;
                using (wStockManager sm = new wStockManager())
                {
                    Card = await sm.GetCard(et.STOCKREF, et.STOCK_CODE, 0, sData.ActiveFiche == null ? 0 : sData.ActiveFiche.CustomerID);
                }
                lstSelectedItems.SelectedItem = null;
                // The card and the line both go to sfItemLine, so the edit page can present the
                // existing line against its stock card.
                await Navigation.PushAsync(new sfItemLine(Card, et, true, false), true);
                sData.hideIndicator(indicator);
            }
        }
        /// <summary>
        /// Shared by the action sheet and the delete image. Nothing changes unless the user
        /// confirms.
        /// </summary>
        async void DeleteLine(eTempStockLine et)
        {
            var msgAnswer = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Common.lngCommon.DeleteQuestionMessage, Language.Common.lngCommon.Delete, Language.Common.lngCommon.Cancel);
            if (msgAnswer)
            {
                using (StockFicheLocalDB db = new StockFicheLocalDB())
                {
                    eOperationResult<eTempStockLine> eOpe;
                    // The result comes back through an out parameter; its IsSucceeded flag and
                    // Message decide which branch below runs.
                    db.DeleteLine(et, out eOpe);
                    if (eOpe.IsSucceeded)
                    {
                        // Reloading with the search bar's text keeps the user's filter in place
                        // after the deletion.
                        getItemsList(txtSearchBar.Text);
                        // The short pause after the reload comes before the indicator is hidden
                        // and the success toast appears.
                        await Task.Delay(50);
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(Language.Common.lngCommon.DeleteSuccessMessage);
                    }
                    else
                    {
                        lstSelectedItems.SelectedItem = null;
                        sData.hideIndicator(indicator);
                        await DisplayAlert(Language.Common.lngCommon.Error, eOpe.Message, Language.Common.lngCommon.OK);
                    }
                }
            }

        }
        /// <summary>
        /// Finds the line from the tapped image's binding context. Taps from any other sender type,
        /// or on a cell with no line bound, are ignored.
        /// </summary>
        void imgDelete_Tapped(object sender, System.EventArgs e)
        {
            Image img = sender as Image;
            if (img != null)
            {
                eTempStockLine et = img.BindingContext as eTempStockLine;
                if (et != null)
                {
                    DeleteLine(et);

                }
            }
        }

        /// <summary>
        /// Opens the edit page straight away, without the action sheet that row selection shows.
        /// </summary>
        void imgUpdate_Tapped(object sender, System.EventArgs e)
        {
            Image img = sender as Image;
            if (img != null)
            {
                eTempStockLine et = img.BindingContext as eTempStockLine;
                if (et != null)
                {
                    UpdateLine(et);
                }
            }
        }
        /// <summary>
        /// Same as the update image, but for taps on the row's stack layout.
        /// </summary>
        void stckUpdate_Tapped(object sender, System.EventArgs e)
        {
            StackLayout stck = sender as StackLayout;
            if (stck != null)
            {
                eTempStockLine et = stck.BindingContext as eTempStockLine;
                if (et != null)
                {
                    UpdateLine(et);
                }
            }
        }
    }
}
