/*
 * Shows a version or licence notice popup whose text, buttons and closing behaviour depend on the
 * process code given to the constructor. ShowMessage fills the header and message labels from
 * localized strings and, for some codes, appends the licence contract end date. Closing can first
 * save, in the local login settings, which warning step comes next, and for the ended-period code
 * it also closes all popups and leaves the main page. The update button opens the app's store
 * listing in the external browser.
 */
using PriroVik.Helper;
using PriroVik.Model.LocalDB;
using PriroVik.SQLiteManager;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Login;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popVersionControl : PopupPage
    {
        /// <summary>
        /// Selects the notice: -1 new version, 1 older server, above 100 a days-remaining warning,
        /// -100 update period ended; ShowMessage sets no text for any other value.
        /// </summary>
        int _Process;
        PriroVik.EntityMain.Common.Licence.eLicenceInfo _Licence;
        /// <summary>
        /// The warning step this popup was raised for, used on close to choose the next step;
        /// defaults to 10.
        /// </summary>
        int _DifferenceDay;
        MasterDetailPage mainPage;

        public popVersionControl(int Process,int DifferenceDay = 10,MasterDetailPage _mainPage = null)
        {
            mainPage = _mainPage;
            _DifferenceDay = DifferenceDay;
            _Process = Process;
            // Read once here; ShowMessage tests it for null before using the contract end date.
            _Licence = Helper.sData.Licence;
            InitializeComponent();
            // Only the new-version notice offers the update button, and only day-count warnings
            // offer the don't-show-again checkbox.
            btnUpdate.IsVisible = _Process == -1;
            chkDontShowAgain.IsVisible = _Process > 100;
            ShowMessage();
        }

        private void ShowMessage()
        {
            string Message = "";

            if (_Process == -1)
            {
                lblVersionHeader.Text = lngLogin.UpdateNotice + "\n\n";
                Message = lngLogin.NewVersionReleased + "\n\n";

                if (_Licence != null && _Licence.UpdateType == PriroVik.EntityMain.Common.Licence.UpdateTypes.BY_AGREEMENT)
                {
                    Message += lngLogin.UpdateExpiryDate + " : " + 
                    Helper.sData.DateTimeFromDatabase(_Licence.ContractEndDate).ToString("dd.MM.yyyy") + "\n ";
                }
                lblVersionMessage.Text = Message;
            }
            else if (_Process == 1)
            {
                lblVersionHeader.Text = lngLogin.UpdateNotice + "\n\n";
                Message = lngLogin.ServerversionOlder + "\n \n";

                if (_Licence != null && _Licence.UpdateType == PriroVik.EntityMain.Common.Licence.UpdateTypes.BY_AGREEMENT)
                {
                    Message += lngLogin.UpdateExpiryDate + " : " +
                        Helper.sData.DateTimeFromDatabase(_Licence.ContractEndDate).ToString("dd.MM.yyyy") + "\n ";
                }
                lblVersionMessage.Text = Message;
            }
            else if (_Process > 100)
            {
                // The day count is carried above 100 so it cannot clash with the other codes; for
                // example 103 shows 3 days remaining.
                int DayCount = _Process - 100;
                lblVersionHeader.Text = lngLogin.LastDaysRemaining + " : " + DayCount.ToString() + "\n\n";
                Message = lngLogin.UpdatePeriodEnding + "\n \n";
                Message += lngLogin.UpdateWarning + "\n \n";
                lblVersionMessage.Text = Message;
            }
            else if (_Process == -100)
            {
                lblVersionHeader.Text = lngLogin.UpdatePeriodEnded + "\n\n";
                // No line breaks follow this text, so an appended expiry date continues on the
                // same line.
                Message = lngLogin.DiffrentVersionServerAndDevice;

                if (_Licence != null && _Licence.UpdateType == PriroVik.EntityMain.Common.Licence.UpdateTypes.BY_AGREEMENT)
                {
                    Message += lngLogin.UpdateExpiryDate + " : " +
                        Helper.sData.DateTimeFromDatabase(_Licence.ContractEndDate).ToString("dd.MM.yyyy") + "\n ";
                }
                lblVersionMessage.Text = Message;
            }
        }

        // Invoked when background is clicked
        protected override bool OnBackgroundClicked()
        {
            // Return false if you don't want to close this popup page when a background of the popup page is clicked
            return false;
        }

        // Invoked when hardware back button is pressed
        protected override bool OnBackButtonPressed()
        {
            // Return true if you don't want to close this popup page when a back button is pressed
            return true;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            if (chkDontShowAgain.IsChecked == true)
            {
                using (LoginManager Login = new LoginManager())
                {
                    LoginSettings ls = Helper.sData.LocalDb;
                    // Steps the threshold down 10, 5, 3, 2, 1 to 0; for example a popup raised
                    // with 5 saves 3, and any value outside the list resets to 10.
                    switch (_DifferenceDay)
                    {
                        case 10:
                            ls.WarningDayType = 5;
                            break;
                        case 5:
                            ls.WarningDayType = 3;
                            break;
                        case 3:
                            ls.WarningDayType = 2;
                            break;
                        case 2:
                            ls.WarningDayType = 1;
                            break;
                        case 1:
                            ls.WarningDayType = 0;
                            break;
                        default:
                            ls.WarningDayType = 10;
                            break;

                    }
                    // Saved to the database first and then cached in sData so later reads agree
                    // with what was stored.
                    Login.Insert(ls);
                    Helper.sData.LocalDb = ls;
                }
            }

            // Brief pause before navigating so the tap finishes before the popup closes.
            await Task.Delay(100);

            // An ended update period closes every popup and, when a main page was passed in, pops
            // it and clears the active fiche and user; without a main page only the popups close.
            if (_Process == -100)
            {
                await this.Navigation.PopAllPopupAsync();
                await Task.Delay(100);
                if (mainPage != null)
                {
                    await mainPage.Navigation.PopAsync();
                    Helper.sData.ActiveFiche = null;
                    Helper.sData.ActiveUser = null;
                }
            }
            else
                await this.Navigation.PopPopupAsync();
        }

        private async void btnUpdate_Clicked(object sender, EventArgs e)
        {
            string url = "";

            if (Device.RuntimePlatform == "Android")
            {
                url = "https://play.google.com/store/apps/details?id=com.example.mobilesales";
            }
            else
            {
                // The current region name is lowercased for the store path, for example TR becomes
                // tr.
                string ReqularCode = RegionInfo.CurrentRegion.Name.ToLower();
                url = "https://apps.apple.com/" + ReqularCode + "/app/example-mobile-sales/id0000000000";
            }

            // External mode hands the address to the system browser or store app instead of an
            // in-app view.
            await Browser.OpenAsync(url, BrowserLaunchMode.External);
        }


    }
}
