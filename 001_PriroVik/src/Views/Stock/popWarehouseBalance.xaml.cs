/*
 * Displays a list of stock balances in a popup. The constructor binds the given list to the list
 * view, and each selection is cleared at once so rows only display data. The close button removes
 * every open popup, and on tablets the content gets side margins.
 */
using PriroVik.EntityMain.Stock;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class popWarehouseBalance
    {
        public popWarehouseBalance(List<eStockBalance> WareHauseBalance)
        {
            InitializeComponent();

            lstItemInWarehouse.BindingContext = WareHauseBalance;

        }

        private void lstItemInWarehouse_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            lstItemInWarehouse.SelectedItem = null;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(100);
            // This closes all open popups, not only this one.
            await Navigation.PopAllPopupAsync();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // Each side gets a sixth of the width, so a width of 900 leaves 600 for the
                    // content.
                    stackPage.Margin = new Thickness(width / 6, 0, width / 6, 0);
                }

                base.OnSizeAllocated(width, height);

            }
            catch (Exception)
            {
            }
        }

    }
}
