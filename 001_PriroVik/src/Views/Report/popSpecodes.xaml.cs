/*
 * A popup page that lets the user search for one specode record in the local customer database and
 * pick it, then reports the choice through MessagingCenter when it closes. The constructor fills
 * the search bar from the passed parameters and loads the list. Each text change reloads the list
 * by writing the search text back into the shared parameter object. Select stores the highlighted
 * item and Close clears it; both then pop all popups, which runs OnDisappearing and sends
 * "popSpecode" with the stored value.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PriroVik.EntityMain.Common.Specodes;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.SQLiteManager.Customer;
using PriroVik.Helper;
using MobileLanguages;

namespace PriroVik.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popSpecodes : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Value sent on disappearing; stays null unless Select runs with an item chosen.
        /// </summary>
        eSpecodes specodes;

        List<eSpecodes> _specodeList;
        eSpecodeSP _Parameters;

        public popSpecodes(eSpecodeSP Parameters)
        {
            _Parameters = Parameters;
            InitializeComponent();
            if (!string.IsNullOrWhiteSpace(Parameters.Specode))
                txtSearchBar.Text = Parameters.Specode.TrimStart();
            GetSpecodeList();
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps background taps from closing the popup, so only the buttons
            // end it.
            return false;
        }

        protected override void OnAppearing()
        {
            Device.BeginInvokeOnMainThread(() => txtSearchBar.Focus());
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Send(this, "popSpecode", specodes);
            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetSpecodeList();
        }

        private void GetSpecodeList()
        {
            using (CustomerLocalDB db = new CustomerLocalDB())
            {
                // Writes into the caller's parameter object, so the caller keeps the last search
                // text.
                _Parameters.Specode = txtSearchBar.Text;
                _specodeList = db.SpecodeList(_Parameters,true);
                lstSpecodeList.ItemsSource = _specodeList;
            }
        }

        async void btnSelect_Clicked(object sender, System.EventArgs e)
        {
            if (lstSpecodeList.SelectedItem == null)
            {
                await Task.Delay(50);
                sData.ShortMessage(Language.Common.lngCommon.ChooseErrorMessage);
            }
            else
            {
                specodes = lstSpecodeList.SelectedItem as eSpecodes;
                await Task.Delay(100);
                await this.Navigation.PopAllPopupAsync();
            }
        }

        async void btnClose_Clicked(object sender, System.EventArgs e)
        {
            specodes = null;
            await Task.Delay(100);
            await this.Navigation.PopAllPopupAsync();
        }
    }
}
