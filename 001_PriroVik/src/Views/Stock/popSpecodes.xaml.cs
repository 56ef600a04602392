/*
 * Shows the caller's specode entries in a popup list that can be filtered by a search bar. The
 * chosen entry, or null when the popup is closed, is kept in a field and sent through
 * MessagingCenter under "popSpecode" once the popup disappears. Callers get the result by
 * subscribing to that message, not from a return value.
 */
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.Helper;
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popSpecodes : PopupPage
    {

        /// <summary>
        /// Stays null unless Select runs with an item chosen; this is the value sent when the popup
        /// disappears.
        /// </summary>
        eSpecodes SelectedSpecode = null;
        List<eSpecodes> _specodeList = null;

        public popSpecodes(List<eSpecodes> SpecodeList)
        {
            InitializeComponent();
            _specodeList = SpecodeList;
            lstCardList.ItemsSource = _specodeList;
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the area outside it is tapped.
            return false;
        }

        protected override void OnAppearing()
        {
            // Focus is posted to the main thread so the search bar is focused as the page appears.
            Device.BeginInvokeOnMainThread(() => { txtSearchBar.Focus(); });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            try
            {
                // Sent on every disappearance, so Close sends null; an exception is swallowed so
                // the base call still runs.
                MessagingCenter.Send<popSpecodes, eSpecodes>(this, "popSpecode", SelectedSpecode);
            }
            catch (Exception)
            { }
            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            string SearchText = txtSearchBar.Text;

            var result = _specodeList;
            // Whitespace or empty text restores the full list; otherwise "ab" matches a code
            // "XAB1" through the case-folded comparisons.
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                result = result.Where(c => c.SPECODE.ToLower().Contains(SearchText.ToLower())
                                        || c.DEFINITION_.ToLower().Contains(SearchText.ToLower())
                                        || c.SPECODE.ToUpper().Contains(SearchText.ToUpper())
                                        || c.DEFINITION_.ToUpper().Contains(SearchText.ToUpper())
                                        || c.SPECODE.Contains(SearchText)
                                        || c.DEFINITION_.Contains(SearchText)).ToList();

            }
            if (result != null)
            {
                var list = result.ToList();
                lstCardList.ItemsSource = list;
            }
            else
            {
                lstCardList.ItemsSource = result;
            }
        }

        async private void btnClose_Clicked(object sender, EventArgs e)
        {
            // Reset so subscribers receive null.
            SelectedSpecode = null;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        async private void btnSelect_Clicked(object sender, EventArgs e)
        {
            // With no selection a message is shown and the popup stays open.
            if (lstCardList.SelectedItem == null)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngCommon.ChooseErrorMessage);
                return;
            }


            // Set before popping so OnDisappearing sends it.
            SelectedSpecode = lstCardList.SelectedItem as eSpecodes;

            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

    }
}
