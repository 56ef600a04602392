/*
 * A warehouse page lists the given stock balances, and any row tapped in that list is unselected
 * at once, so no row stays highlighted.
 */
using PriroVik.CustomControls;
using PriroVik.EntityMain.Stock;
using MobileLanguages.Language.Stock;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sDetailWarehouse : mContentPage
    {
        public sDetailWarehouse(List<eStockBalance> WareHauseBalance)
        {
            InitializeComponent();
            Title = MobileLanguages.Language.Common.lngCommon.Warehouse;
            IconImageSource = "wareHouse.png";
            // Only the list view gets the balances as its binding context, so its XAML bindings
            // resolve against this list rather than the page.
            lstItemInWarehouse.BindingContext = WareHauseBalance;

        }



        private void lstItemInWarehouse_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection raises this event again with a null item, which just assigns
            // null again.
            lstItemInWarehouse.SelectedItem = null;
        }
    }
}
