/*
 * Shows a popup list of stock variants, filters it as the user types, and reports the chosen
 * variant through MessagingCenter when the popup closes. The constructor binds the given list.
 * OnAppearing rebinds a copy on iOS and focuses the search bar. Select stores the list's selected
 * item and Close clears it; both then pop all popups, so OnDisappearing sends "popVariant" with
 * either the variant or null. As each cell appears, it fills a label with actual, reserved and
 * deliverable quantities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Extensions;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Stock;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Helper;
using PriroVik.EntityMain.Stock;
using System.Threading.Tasks;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popVariants : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Returning false means a tap outside the popup does not close it, so only the Close and
        /// Select buttons dismiss it.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        /// <summary>
        /// Stays null unless Select sets it, and it is what OnDisappearing sends, so subscribers
        /// get null after Close or when nothing was chosen.
        /// </summary>
        eStockVariant SelectedVariant;
        /// <summary>
        /// Keeps the full unfiltered list, and every search filters from it.
        /// </summary>
        List<eStockVariant> _variantList;
        public popVariants(List<eStockVariant> VariantList)
        {

            InitializeComponent();

            _variantList = VariantList;
            lstCardList.ItemsSource = _variantList;
        }

        protected override void OnAppearing()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (_variantList != null)
                {
                    // On iOS, ItemsSource gets a new list instance holding the same items, not the
                    // original reference.
                    List<eStockVariant> newItemList = _variantList.ToList();
                    lstCardList.ItemsSource = newItemList;
                }
            }

            Device.BeginInvokeOnMainThread(()
            =>
            {
                txtSearchBar.Focus();
            });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            try
            {
                // Any exception from sending is swallowed, so base.OnDisappearing still runs.
                MessagingCenter.Send(this, "popVariant", SelectedVariant);
            }
            catch (Exception)
            {
            }
            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            string SearchText = txtSearchBar.Text;
            List<eStockVariant> resultList = _variantList;
            // Empty or whitespace text falls through and shows the full list. Otherwise an item is
            // kept when CODE, NAME or DETAIL contains the text, ignoring case; for example "ab"
            // matches a CODE of "XAB1".
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                resultList = resultList
                    .Where(c =>
                    (
                    (c.CODE.ToLower().Contains(SearchText.ToLower()))
                    ||
                    (c.NAME.ToLower().Contains(SearchText.ToLower()))
                    ||
                    (c.DETAIL.ToLower().Contains(SearchText.ToLower()))
                    ||

                    (c.CODE.ToUpper().Contains(SearchText.ToUpper()))
                    ||
                    (c.NAME.ToUpper().Contains(SearchText.ToUpper()))
                    ||
                    (c.DETAIL.ToUpper().Contains(SearchText.ToUpper()))
                    ||

                    (c.CODE.Contains(SearchText))
                     ||
                     (c.NAME.Contains(SearchText))
                     ||
                     (c.DETAIL.Contains(SearchText))
                    )).ToList();
            }

            // resultList is null only when the constructor got a null list; otherwise a fresh copy
            // is bound.
            if (resultList != null)
            {
                var newItemList = resultList.ToList();
                lstCardList.ItemsSource = newItemList;
            }
            else
            {
                lstCardList.ItemsSource = resultList;
            }



        }

        async void btnClose_Clicked(System.Object sender, System.EventArgs e)
        {
            SelectedVariant = null;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();

        }

        async void btnSelect_Clicked(System.Object sender, System.EventArgs e)
        {
            // With no selection, an error message is shown and the popup stays open.
            if (lstCardList.SelectedItem == null)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngCommon.ChooseErrorMessage);
                return;
            }
            else
            {
                SelectedVariant = lstCardList.SelectedItem as eStockVariant;
                await Task.Delay(100);
                await Navigation.PopAllPopupAsync();
            }
        }

        private void popVariant_Appearing(object sender, EventArgs e)
        {
            var v = sender as ViewCell;
            if (v != null)
            {
                var vc = v.BindingContext as eStockVariant;
                if (vc != null)
                {
                    // The label is looked up by name inside this cell's template, and the cell is
                    // skipped if that name is not found.
                    var lblwarehousebalance = v.FindByName<Label>("lblWarehouseBalance");
                    if (lblwarehousebalance != null)
                    {
                        // Deliverable is BALANCE minus RESERVED, so a balance of 10 with 3
                        // reserved shows 7. All three numbers use the format from
                        // sData.UnitDecimal().
                        lblwarehousebalance.Text = lngStock.ActualBalance + " : " + vc.BALANCE.ToString(sData.UnitDecimal()) + " - " +
                                                   lngStock.OrderRezerve + " : " + vc.RESERVED.ToString(sData.UnitDecimal()) + " - " +
                                                   lngStock.DeliverableBalance + " : " + (vc.BALANCE - vc.RESERVED).ToString(sData.UnitDecimal());
                    }
                }
            }

        }




    }
}
