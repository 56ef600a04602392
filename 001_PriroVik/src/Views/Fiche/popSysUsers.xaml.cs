/*
 * Shows a popup listing system users from the local database, lets the user filter them by code or
 * name, and returns the chosen one. The constructor loads the list once into _sysUserList, which
 * every search filters afresh. Select stores the selected item in sysUserCard and closes all
 * popups, while Close clears it first. On disappearing, sysUserCard is broadcast via
 * MessagingCenter under "popSysUsers", so subscribers receive null when closed without a choice.
 */
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.SQLiteManager.lorlarix;
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popSysUsers : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Result broadcast on disappearing; null means no user was chosen.
        /// </summary>
        eSysUsers sysUserCard;
        /// <summary>
        /// Full loaded list, with Name already joined to Surname; filtering always starts from this
        /// copy, never from the current ItemsSource.
        /// </summary>
        List<eSysUsers> _sysUserList;
        public popSysUsers()
        {
            InitializeComponent();
            GetCardList();
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the background is tapped, so it closes
            // only through the buttons.
            return false;
        }

        protected override void OnAppearing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                txtSearchBar.Focus();
            });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            try
            {
                MessagingCenter.Send(this, "popSysUsers", sysUserCard);
            }
            catch (Exception)
            { }
            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            string SearchText = txtSearchBar.Text;
            var source = _sysUserList;
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // Case-insensitive match on either field, e.g. typing "ann" keeps a user coded
                // "ANN01".
                source = source.Where(c => c.Code.ToLower().Contains(SearchText.ToLower()) || c.Name.ToLower().Contains(SearchText.ToLower()) 
                || c.Code.ToUpper().Contains(SearchText.ToUpper()) || c.Name.ToUpper().Contains(SearchText.ToUpper())
                || c.Code.Contains(SearchText) || c.Name.Contains(SearchText)).ToList();
            }
            // Null only when the database returned no list.
            if (source != null)
            {
                var data = source.ToList();
                lstCardList.ItemsSource = data;
            }
            else
                lstCardList.ItemsSource = source;
        }
        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            sysUserCard = null;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }

        void GetCardList()
        {
            using (var repo = new lorlarixLocalDB())
            {
                _sysUserList = repo.GetSysUsers();
                if (_sysUserList != null && _sysUserList.Count > 0)
                {
                    for (int i = 0; i < _sysUserList.Count; i++)
                    {
                        // Name is overwritten in place, so the list shows and searches match "Name
                        // Surname".
                        _sysUserList[i].Name = _sysUserList[i].Name + " " + _sysUserList[i].Surname;
                    }
                }
                lstCardList.ItemsSource = _sysUserList;
            }
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            if (lstCardList.SelectedItem == null)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngCommon.ChooseErrorMessage);
                return;
            }
            // The as cast leaves null if the item isn't an eSysUsers.
            sysUserCard = lstCardList.SelectedItem as eSysUsers;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }
    }
}
