/*
 * Shows the stock lines handed in by the caller in a popup list, with a search bar that filters
 * them by stock name or code, ignoring case. The list is rebuilt from the stored lines on
 * construction, on appearing, on pull-to-refresh and on each text change. Each row shows its
 * serial-number block only when that line has serial numbers.
 */
using PriroVik.Model.lorlarixProcess.Stock;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockFiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popFicheDetail : PopupPage
    {
        /// <summary>
        /// Every filter starts again from this full list, so searches never narrow a list that was
        /// already filtered.
        /// </summary>
        private List<eTempStockLine> _Line;
        public popFicheDetail(List<eTempStockLine> Line)
        {
            _Line = Line;
            InitializeComponent();
            // Runs after InitializeComponent, because lstItemList does not exist before that call.
            DetailItemLine("");
        }
        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the background is tapped, so only the
            // close button dismisses it.
            return false;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DetailItemLine("");
        }
        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(50);
            // Removes every popup on the stack, not just this one.
            await Navigation.PopAllPopupAsync(true);
        }
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            DetailItemLine(e.NewTextValue);
        }
        private void DetailItemLine(string SearchText = "")
        {
            var varItemsLine = _Line;
            // Empty or whitespace text shows every line; "ab" matches the code "XAB1" through the
            // lower-case comparison.
            if (!string.IsNullOrWhiteSpace(SearchText))
                varItemsLine = _Line.Where(c => c.STOCK_NAME.ToLower().Contains(SearchText.ToLower())
                ||
                c.STOCK_CODE.ToLower().Contains(SearchText.ToLower())
                ||
                c.STOCK_NAME.ToUpper().Contains(SearchText.ToUpper())
                ||
                c.STOCK_CODE.ToUpper().Contains(SearchText.ToUpper())
                ||
                c.STOCK_NAME.Contains(SearchText)
                ||
                c.STOCK_CODE.Contains(SearchText)
                    ).ToList();
            if (varItemsLine != null)
            {
                // The view gets a new list each time rather than _Line itself.
                var WhereWListItems = varItemsLine.ToList();
                lstItemList.ItemsSource = WhereWListItems;
                return;
            }
            // Reached only when _Line is null.
            lstItemList.ItemsSource = varItemsLine;
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // On tablets each side margin is a sixth of the width, so a width of 1200
                    // leaves 800 for the content.
                    stackPage.Margin = new Thickness(width / 6, 50, width / 6, 50);
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {

            }
        }
        private void viewDetail_Appearing(object sender, EventArgs e)
        {
            var WhereViewCell = (ViewCell)sender;
            var WhereBindingContext = WhereViewCell.BindingContext as eTempStockLine;
            if (WhereBindingContext != null)
            {
                var stackSerialNumber = WhereViewCell.FindByName<StackLayout>("stackSerialNumber");
                if (stackSerialNumber != null)
                {
                    // Hidden when SERIAL_NUMBERS is null, empty or whitespace.
                    stackSerialNumber.IsVisible = !string.IsNullOrWhiteSpace(WhereBindingContext.SERIAL_NUMBERS);
                }
            }
        }


        private void lstItemList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection stops tapped rows from staying highlighted.
            lstItemList.SelectedItem = null;
        }


        private void lstItemList_Refreshing(object sender, EventArgs e)
        {
            DetailItemLine("");
            // Stops the refresh spinner once the list is rebuilt.
            lstItemList.IsRefreshing = false;
        }
    }
}
