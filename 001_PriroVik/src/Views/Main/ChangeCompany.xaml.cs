/*
 * Lists the companies stored in the local database, lets the user filter them by text, and
 * switches the app to the chosen company. The constructor loads the list once into _CompanyList.
 * SearchBar_TextChanged shows a filtered copy of that list and leaves _CompanyList as it is.
 * btnSelect_Clicked checks the saved login against the chosen company through CheckUser, then
 * copies the company and user settings into the shared sData state and closes the page. If the
 * server is reachable it then transfers module data in three batches and stops at the first batch
 * that fails.
 */
using System;
using MobileLanguages;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Helper;
using PriroVik.Helper.TransferManager;
using PriroVik.Model;
using PriroVik.Model.LocalDB;
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.User;
using PriroVik.SQLiteManager;
using PriroVik.Worker.User;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.CreateSQLITE;
using Plugin.DeviceInfo;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeCompany : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// Full list from the local database; the search filters from it, so clearing the search
        /// text shows every company again.
        /// </summary>
        private List<eCompanyInfo> _CompanyList;

        public ChangeCompany()
        {
            InitializeComponent();
            Title = Language.Main.lngMain.CompanyList;

            using (lorlarixLocalDB localDB = new lorlarixLocalDB())
            {
                // The list stays in the field after localDB is disposed.
                _CompanyList = localDB.geti2bMobileCompany();
                lstCompanyList.ItemsSource = _CompanyList;
            }

            // Nothing is loaded asynchronously here, so the indicator is hidden as soon as the
            // list is bound.
            sData.hideIndicator(indicator);

        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            if (lstCompanyList.SelectedItem == null)
            {
                sData.ShortMessage(Language.Common.lngCommon.ChooseErrorMessage);
                return;
            }
            // A selection that is not an eCompanyInfo returns without a message.
            eCompanyInfo company = lstCompanyList.SelectedItem as eCompanyInfo;
            if (company == null)
                return;
            sData.showIndicator(indicator);
            using (LoginManager lm = new LoginManager())
            using (wUserManager um = new wUserManager())
            using (TransferFile fileTransfer = new TransferFile())
            {
                Model.LocalDB.LoginSettings login = lm.Get();
                if (login == null)
                    return;
                var deviceInfo = CrossDeviceInfo.Current;

                // The device code is hashed from a fixed prefix plus the device id.
                string co = sData.Hash("lorlarix" + deviceInfo.Id);

                eProgramInfo prog = new eProgramInfo();
                UserSP us = new UserSP
                {
                    UserName = login.Code,
                    Password = login.UserPassword,
                    DeviceCode = co,
                    VersionNumber = prog.VersionNumber,
                    Company = company,
                    IsFromLoginScreen = false
                };

                // A null user means the check failed; none of the shared state below has been
                // touched yet, so the previous company stays active.
                eUser User = await um.CheckUser(us);
                if (User == null)
                {
                    sData.hideIndicator(indicator);
                    return;
                }

                // The selected object is assigned by reference, so the language and currency set
                // next also change that entry in _CompanyList.
                sData.Company = company;
                sData.Company.Language = sData.DefaultLanguage;
                sData.Company.DefaultCurrencyCode = User.GeneralSettings.DefaultCurrencyCode;
                sData.Company.DefaultCurrencyNumber = User.GeneralSettings.DefaultCurrencyNo;

                // LocalDb mirrors the company, including the previous company, database and period
                // values, and takes its currency from the user's server settings.
                sData.LocalDb.CompanyID = company.ID;
                sData.LocalDb.SysDatabase = company.SysDatabase;
                sData.LocalDb.CompanyNumber = company.CompanyNumber;
                sData.LocalDb.PeriodNumber = company.PeriodNumber;
                sData.LocalDb.CompanyDatabase = company.CompanyDatabase; 
                sData.LocalDb.PreviousCompanyDatabase = company.PreviousCompanyDatabase; 
                sData.LocalDb.PreviousCompanyNumber = company.PreviousCompanyNumber; 
                sData.LocalDb.PreviousPeriodNumber = company.PreviousPeriodNumber;
                sData.LocalDb.DefaultCurrencyCode = User.GeneralSettings.DefaultCurrencyCode;
                sData.LocalDb.DefaultCurrencyNumber = User.GeneralSettings.DefaultCurrencyNo;

                lstCompanyList.SelectedItem = null;

                {
                    using (lorlarixLocalDB localDB = new lorlarixLocalDB())
                    {
                        eOperationResult<eUser> resul;
                        // Settings and authorization from the local database replace those from
                        // the server only when both are found; the resul outputs are not read.
                        eGeneralSettings settings = localDB.geti2bGeneralSettings(out resul);
                        eAuthorization authDetail = localDB.geti2bAuthorization(User.AuthorizationDetail.AuthCode, out resul);
                        if (settings != null && authDetail != null)
                        {
                            User.GeneralSettings = settings;
                            User.AuthorizationDetail = authDetail;
                        }
                    }
                }

                // Set after the local override, so the active user carries the local settings when
                // they exist.
                sData.ActiveUser = User;

                sData.hideIndicator(indicator);
                // The page is popped before any transfer, so the sync below runs after the list is
                // gone.
                await Navigation.PopAsync();

                // When the working date check fails, no transfer happens and msg is not shown.
                if (!sData.isWorkingDateCorrect(out eOperationResult<bool> msg))
                    return;

                if (await sData.isServerConnected())
                {
                    // One eDataTransfer is reused for all three batches; only ModuleName changes
                    // between calls.
                    eDataTransfer eFile = new eDataTransfer
                    {
                        Company = company,
                        User = sData.ActiveUser,
                        ModuleName = new List<string> { "lorlarix", "General" }
                    };
                    var g = await fileTransfer.TransferDatabase(eFile, 90d);
                    if (!g.IsSucceeded)
                    {
                        sData.ShortMessage(Language.Common.lngCommon.ServerUpdateErrorMessage);
                        return;
                    }

                    // Runs only after the first batch succeeded; each failure shows the same error
                    // message and ends the method.
                    eFile.ModuleName = new List<string> { "Currency", "Stock", "Customer", "Bank", "Cash" };
                    var m = await fileTransfer.TransferDatabase(eFile, 150d);
                    if (!m.IsSucceeded)
                    {
                        sData.ShortMessage(Language.Common.lngCommon.ServerUpdateErrorMessage);
                        return;
                    }

                    {
                        eFile.ModuleName = new List<string> { "Rota" };
                        var o = await fileTransfer.TransferDatabase(eFile, 90d);

                        if (!o.IsSucceeded)
                        {
                            sData.ShortMessage(Language.Common.lngCommon.ServerUpdateErrorMessage);
                            return;
                        }


                        // The success message appears only after all three batches succeeded.
                        sData.ShortMessage(Language.Common.lngCommon.ServerUpdateSuccessMessage);

                        // Settings are read again because the transfer may have changed them; User
                        // is the same object as sData.ActiveUser, so the active user is updated
                        // too.
                        using (lorlarixLocalDB localDB = new lorlarixLocalDB())
                        {
                            eOperationResult<eUser> resul;
                            eGeneralSettings settings = localDB.geti2bGeneralSettings(out resul);
                            eAuthorization authDetail = localDB.geti2bAuthorization(User.AuthorizationDetail.AuthCode, out resul);
                            if (settings != null && authDetail != null)
                            {
                                User.GeneralSettings = settings;
                                User.AuthorizationDetail = authDetail;
                            }
                        }
                    }
                }
                else
                {
                    // Without a connection nothing is transferred and the app keeps working on
                    // local data.
                    sData.ShortMessage(Language.Common.lngCommon.OfflineWorkMessage);
                }
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // With a null or empty list, the bound source is left unchanged.
            if (_CompanyList != null && _CompanyList.Any())
            {
                List<eCompanyInfo> l = _CompanyList;
                if (!string.IsNullOrWhiteSpace(txtSearchBar.Text))
                {
                    string SearchText = txtSearchBar.Text;
                    // Matches when the number or name contains the text, compared in lower case or
                    // as typed; for example "ab" matches a name "LAB Ltd" through the lower-case
                    // check.
                    l = (from c in l where c.CompanyNumber.ToLower().Contains(SearchText.ToLower()) || c.CompanyName.ToLower().Contains(SearchText.ToLower()) || c.CompanyNumber.ToUpper().Contains(SearchText.ToUpper()) || c.CompanyName.ToString().Contains(SearchText.ToUpper()) || c.CompanyNumber.Contains(SearchText) || c.CompanyName.ToString().Contains(SearchText) select c).ToList();
                }
                // A new list is bound on each change, so edits never alter _CompanyList.
                lstCompanyList.ItemsSource = l.ToList();
            }
        }
    }
}
