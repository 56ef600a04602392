/*
 * Shows a caller-supplied list of temporary item lines in a popup, filters it by search text, and
 * hands the chosen line to whoever listens for the "promotionItem" message. The list is loaded
 * when the page appears and again on pull-to-refresh. Select and Close both send that message,
 * Close with null, then wait 100 ms and pop every open popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemListForPromotion : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Holds the constructor's list; filtering builds new lists and never changes this one.
        /// </summary>
        IList<Model.lorlarixProcess.ItemLine.eTempItemLine> _ItemList;
        /// <summary>
        /// Holds the most recently selected line, set only by Select.
        /// </summary>
        Model.lorlarixProcess.ItemLine.eTempItemLine ItemLine;

        public ItemListForPromotion(List<Model.lorlarixProcess.ItemLine.eTempItemLine> ItemList)
        {
            _ItemList = ItemList;
            InitializeComponent();
            lstItemList.BindingContext = _ItemList;
        }

        /// <summary>
        /// Returning false keeps the popup open when the area outside it is tapped.
        /// </summary>
        protected override bool OnBackgroundClicked() => false;
        protected override void OnAppearing()
        {
            GetItemList();
            base.OnAppearing();
        }

        void GetItemList(string SearchText = "")
        {
            if (_ItemList != null)
            {
                IList<Model.lorlarixProcess.ItemLine.eTempItemLine> _lstItem = _ItemList;
                // A null or empty search shows the whole list; otherwise a line matches when any
                // of four fields contains the text, for example "ab" matches stock code "XAB1"
                // through the lower-case comparison.
                if (!string.IsNullOrEmpty(SearchText)) _lstItem = _lstItem.Where(c =>
                     (c.STOCK_NAME.ToLower().Contains(SearchText.ToLower())
                     || c.STOCK_CODE.ToLower().Contains(SearchText.ToLower())
                     || c.SERIAL_NUMBERS.ToLower().Contains(SearchText.ToLower())
                     || c.VARIANTCODE.ToLower().Contains(SearchText.ToLower())
                     || c.STOCK_NAME.ToUpper().Contains(SearchText.ToUpper())
                     || c.STOCK_CODE.ToUpper().Contains(SearchText.ToUpper())
                     || c.SERIAL_NUMBERS.ToUpper().Contains(SearchText.ToUpper())
                     || c.VARIANTCODE.ToUpper().Contains(SearchText.ToUpper())
                     || c.STOCK_CODE.Contains(SearchText)
                     || c.STOCK_NAME.Contains(SearchText)
                     || c.SERIAL_NUMBERS.Contains(SearchText)
                     || c.VARIANTCODE.Contains(SearchText)))
                     .ToList();
                // Each call assigns a fresh copy, so the list view never holds _ItemList itself.
                lstItemList.ItemsSource = _lstItem.ToList();
            }
        }

        async void btnSelect_Clicked(object sender, EventArgs e)
        {
            if (lstItemList.SelectedItem != null)
            {
                ItemLine = lstItemList.SelectedItem as Model.lorlarixProcess.ItemLine.eTempItemLine;
                MessagingCenter.Send<ItemListForPromotion, Model.lorlarixProcess.ItemLine.eTempItemLine>(this, "promotionItem", ItemLine);
                await System.Threading.Tasks.Task.Delay(100);
                await Navigation.PopAllPopupAsync();

            }
            else
            {
                // With nothing selected the popup stays open and only a short message is shown.
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ChooseErrorMessage);
            }
        }

        async void btnClose_Clicked(object sender, EventArgs e)
        {
            // A null payload tells the listener that no item was chosen.
            MessagingCenter.Send<ItemListForPromotion, Model.lorlarixProcess.ItemLine.eTempItemLine>(this, "promotionItem", null);
            await System.Threading.Tasks.Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        void lstItemList_Refreshing(object sender, EventArgs e)
        {
            GetItemList("");
            // Reloading is synchronous, so the refresh spinner is cleared at once; the filter is
            // dropped even though the search bar keeps its text.
            lstItemList.IsRefreshing = false;
        }

        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {

            GetItemList(txtSearchBar.Text);
        }
    }
}
