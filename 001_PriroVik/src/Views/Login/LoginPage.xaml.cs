/*
 * Login screen that restores saved credentials, signs the user in against the server and prepares
 * local state before opening the main page. On appearing it reads the stored LoginSettings from
 * sData.LocalDb, fills the fields and, if "remember me" was set, starts Login once by itself.
 * Login builds a UserSP request, asks wUserManager to check it, writes the returned user and
 * company data back to local storage and to sData, swaps font styles, opens the main page, runs
 * file transfers and creates default printer settings when none exist. OnSizeAllocated moves the
 * form between the grid's cells depending on orientation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Licence;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using MobileLanguages.Language.Common;
using PriroVik.Model.LocalDB;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.User;
using MobileLanguages.Language.Login;
using MobileLanguages.Language.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.SQLiteManager;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.SQLiteManager.Login;

namespace PriroVik.Views.Login
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
		#region - Constructors -
	    /// <summary>
	    /// Counts automatic logins for this page instance; only while it is zero may
	    /// getDatabaseSettings start Login by itself. A caller can pass a nonzero value to the
	    /// constructor to stop the automatic login.
	    /// </summary>
	    private int _LoginCount = 0;

		public LoginPage (int LoginCount)
		{
		    _LoginCount = LoginCount;
           
			InitializeComponent();
			// Applies the flow direction held in sData, so right-to-left layouts follow the
			// app-wide setting.
			FlowDirection = sData._FlowDirection;

            NavigationPage.SetHasNavigationBar(this, false);
		}
        #endregion
        #region - Methodss -
	    protected override void OnAppearing()
	    {
	        // Takes ServiceSettingsPage, found by this type name, out of the navigation stack so
	        // the user cannot go back to it from the login screen.
	        sData.RemoveNavigationPage(Navigation, new List<string>() {"PriroVik.Views.Login.ServiceSettingsPage"});
	        getDatabaseSettings();
	        // Runs after getDatabaseSettings has returned, and that may be before an automatic
	        // Login has finished, because Login is async void.
	        sData.hideIndicator(indicator);
	    }
        /// <summary>
        /// Copies the stored code, password and remember flag into the controls. Any exception is
        /// swallowed, so a missing or unreadable local record leaves the fields as they are.
        /// </summary>
        private void getDatabaseSettings()
        {
            try
            {
                LoginSettings Obj = sData.LocalDb;
                if (Obj != null)
                {
                    txtUserName.Text = Obj.Code;
                    txtUserPassword.Text = Obj.UserPassword;
                    rbRememberMe.IsToggled = Obj.isRemember;
	                // Auto-login runs only on the first appearance with a zero counter.
	                // Incrementing the counter first means a later OnAppearing, such as on
	                // returning from a settings page, does not log in again.
	                if (Obj.isRemember && _LoginCount == 0)
	                {
	                    _LoginCount++;
	                    Login();
	                }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
        #endregion
        #region - Event Method -

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                // Layout just entering the screen
                if (this.Width * this.Height < 0) return;
                

                // Portrait: two equal rows and one full-width column, with the form in the lower
                // row. Landscape (else branch): one row and two equal columns, with the form in
                // the right column. Zero-star sizes hide the unused row or column.
                if (this.Width < this.Height)
                {
                    MainGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                    MainGrid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);

                    MainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                    MainGrid.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

                    Grid.SetRow(ContentStacklayout, 1);
                    Grid.SetColumn(ContentStacklayout, 0);
                }
                else
                {
                    MainGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                    MainGrid.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Star);

                    MainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                    MainGrid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);

                    Grid.SetRow(ContentStacklayout, 0);
                    Grid.SetColumn(ContentStacklayout, 1);
                }
                // The base call happens only on the success path; an exception thrown earlier
                // skips it along with the rest of the method.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void Login_OnClicked(object sender, EventArgs e)
		{
			Login();
		}

		/// <summary>
		/// async void, so callers cannot await it and its exceptions do not reach them. The buttons
		/// stay disabled until one of the EnableControl calls runs, which stops a second login from
		/// starting at the same time.
		/// </summary>
		private async void Login()
		{
            DisableControl();
            sData.showIndicator(indicator);

            var deviceInfo = Plugin.DeviceInfo.CrossDeviceInfo.Current;
            // The device code is sData.Hash applied to a fixed prefix joined to the plugin's
            // device Id, so the same device gives the same code on every login.
            var deviceCode = sData.Hash("lorlarix" + deviceInfo.Id);

            eProgramInfo eProgramInfo = new eProgramInfo();
            UserSP Parameters = new UserSP
            {
                UserName = (txtUserName.Text ?? "").Trim(),
                Password = (txtUserPassword.Text ?? "").Trim(),
                DeviceCode = deviceCode,
                VersionNumber = eProgramInfo.VersionNumber,
                IsFromLoginScreen = true
            };

            // Holds the company last stored locally. It is attached to the request only when its
            // ID is positive, so a first login with no stored company sends no Company at all.
            eCompanyInfo eCompanyInfo = new eCompanyInfo();
            if (sData.LocalDb != null)
            {
                eCompanyInfo.ID = sData.LocalDb.CompanyID;
                eCompanyInfo.CompanyNumber = sData.LocalDb.CompanyNumber;
                eCompanyInfo.PeriodNumber = sData.LocalDb.PeriodNumber;
                eCompanyInfo.SysDatabase = sData.LocalDb.SysDatabase;
                eCompanyInfo.CompanyDatabase = sData.LocalDb.CompanyDatabase;
                eCompanyInfo.PreviousCompanyDatabase = sData.LocalDb.PreviousCompanyDatabase;
                eCompanyInfo.PreviousCompanyNumber = sData.LocalDb.PreviousCompanyNumber;
                eCompanyInfo.PreviousPeriodNumber = sData.LocalDb.PreviousPeriodNumber;
                eCompanyInfo.DefaultCurrencyCode = sData.LocalDb.DefaultCurrencyCode;
                eCompanyInfo.DefaultCurrencyNumber = sData.LocalDb.DefaultCurrencyNumber;
            }
            if (eCompanyInfo.ID > 0)
                Parameters.Company = eCompanyInfo;

            // This check runs after the request is built but before any local or server call. An
            // empty or whitespace-only name re-enables the controls and shows an alert.
            if (string.IsNullOrWhiteSpace(Parameters.UserName))
            {
                EnableControl();
                sData.hideIndicator(indicator);
                await DisplayAlert(lngCommon.Error, lngLogin.NameError, lngCommon.OK);
                return;
            }

            try
            {
                eUser User = null;
                eLicenceInfo Licence;
                using (lorlarixLocalDB lorlarix = new lorlarixLocalDB())
                {
                    Licence = lorlarix.GetLicence();
                    sData.Licence = Licence;
                    // A missing licence only triggers an alert when this is not the first login;
                    // the login then carries on to the server check.
                    if (!sData.LocalDb.isFirstLogin && Licence == null)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Error, lngLogin.ServerVersionError, lngCommon.OK);
                    }
                }

                // Shows the indicator again, because the licence branch may have hidden it.
                sData.showIndicator(indicator);
                using (wUserManager wUserManager = new wUserManager())
                {
                    User = await wUserManager.CheckUser(Parameters);
                }

                // A null user means the server rejected the login. The active user is cleared and
                // the method returns without showing a message of its own.
                if (User == null)
                {
                    EnableControl();
                    sData.hideIndicator(indicator);
                    sData.ActiveUser = null;
                    return;
                }

                sData.ActiveUser = User;
                using (LoginManager LoginManager = new LoginManager())
                {
                    // Updates the stored settings record in place from the server's user, company
                    // and general settings, and then saves it.
                    LoginSettings Obj = sData.LocalDb;

                    Obj.Code = User.SysUser.Code;
                    Obj.Name = User.SysUser.Name;
                    Obj.Surname = User.SysUser.Surname;
                    Obj.SysDatabase = User.UserDetail.Company.SysDatabase;
                    Obj.CompanyNumber = User.UserDetail.Company.CompanyNumber;
                    Obj.PeriodNumber = User.UserDetail.Company.PeriodNumber;
                    Obj.CompanyID = User.UserDetail.Company.ID;
                    Obj.CompanyDatabase = User.UserDetail.Company.CompanyDatabase;
                    Obj.PreviousCompanyDatabase = User.UserDetail.Company.PreviousCompanyDatabase;
                    Obj.PreviousCompanyNumber = User.UserDetail.Company.PreviousCompanyNumber;
                    Obj.PreviousPeriodNumber = User.UserDetail.Company.PreviousPeriodNumber;
                    Obj.LanguageSupport = User.GeneralSettings.LanguageSupport;
                    Obj.DefaultCurrencyCode = User.GeneralSettings.DefaultCurrencyCode;
                    Obj.DefaultCurrencyNumber = User.GeneralSettings.DefaultCurrencyNo;
                    // Clearing isFirstLogin means later logins will alert when no licence is
                    // stored.
                    Obj.isFirstLogin = false;
                    Obj.ServerVersion = User.UserDetail.ServerVersion;
                    // When remembered, the password saved is the one returned in User.SysUser, not
                    // the text typed into the field. Otherwise the password is blanked, so
                    // auto-login stops.
                    if (rbRememberMe.IsToggled)
                    {
                        Obj.UserPassword = User.SysUser.UserPassword;
                        Obj.isRemember = true;
                    }
                    else
                    {
                        Obj.UserPassword = "";
                        Obj.isRemember = false;
                    }
                    LoginManager.Insert(Obj);
                    sData.LocalDb = Obj;
                    sData.Company = User.UserDetail.Company;
                    // The company's language is taken from the app default, not from the server
                    // response.
                    sData.Company.Language = sData.DefaultLanguage;
                    sData.Company.DefaultCurrencyCode = User.GeneralSettings.DefaultCurrencyCode;
                    sData.Company.DefaultCurrencyNumber = User.GeneralSettings.DefaultCurrencyNo;
                    // Points the shared "Micro" style keys at the Small or Medium variants, which
                    // restyles every control that uses them. Any other FontSize value leaves the
                    // Micro styles as they are.
                    switch (Obj.FontSize)
                    {
                        case "Small":
                            Application.Current.Resources["stlEntryMicro"] = Application.Current.Resources["stlEntrySmall"];
                            Application.Current.Resources["stlNumericEntryMicro"] = Application.Current.Resources["stlNumericEntrySmall"];
                            Application.Current.Resources["stlEditorMicro"] = Application.Current.Resources["stlEditorSmall"];
                            Application.Current.Resources["stlLeftLabelMicro"] = Application.Current.Resources["stlLeftLabelSmall"];
                            Application.Current.Resources["stlRightLabelMicro"] = Application.Current.Resources["stlRightLabelSmall"];
                            Application.Current.Resources["stlCenterLabelMicro"] = Application.Current.Resources["stlCenterLabelSmall"];
                            Application.Current.Resources["stlMenuLabelMicro"] = Application.Current.Resources["stlMenuLabelSmall"];
                            Application.Current.Resources["stlDatePickerMicro"] = Application.Current.Resources["stlDatePickerSmall"];
                            Application.Current.Resources["stlPickerMicro"] = Application.Current.Resources["stlPickerSmall"];
                            break;
                        case "Medium":
                            Application.Current.Resources["stlEntryMicro"] = Application.Current.Resources["stlEntryMedium"];
                            Application.Current.Resources["stlNumericEntryMicro"] = Application.Current.Resources["stlNumericEntryMedium"];
                            Application.Current.Resources["stlEditorMicro"] = Application.Current.Resources["stlEditorMedium"];
                            Application.Current.Resources["stlLeftLabelMicro"] = Application.Current.Resources["stlLeftLabelMedium"];
                            Application.Current.Resources["stlRightLabelMicro"] = Application.Current.Resources["stlRightLabelMedium"];
                            Application.Current.Resources["stlCenterLabelMicro"] = Application.Current.Resources["stlCenterLabelMedium"];
                            Application.Current.Resources["stlMenuLabelMicro"] = Application.Current.Resources["stlMenuLabelMedium"];
                            Application.Current.Resources["stlDatePickerMicro"] = Application.Current.Resources["stlDatePickerMedium"];
                            Application.Current.Resources["stlPickerMicro"] = Application.Current.Resources["stlPickerMedium"];
                            break;
                    }
                }
                // Usage types 1 and 2 get a 100 ms pause before the main page is pushed.
                if (sData.LocalDb.UsageType == 1 || sData.LocalDb.UsageType == 2) //'Zimmet veya Hibrit kullanım için
                    await Task.Delay(100);

                // Ana sayfaya giden komut
                await this.Navigation.PushAsync(new Main.MasterMainPage(), true);

                // The main page has already been pushed by this point, so these transfers run
                // while that page is showing.
                if (sData.ActiveUser.AuthorizationDetail.UpdateOnLogin)
                {
                    if (await sData.isServerConnected())
                    {
                        using (wFicheManager Worker = new wFicheManager())
                        {
                            //Offline çalışılan cihazlarda Stok,Cari,Kasa,Banka tabloları sadece clienttan servera gönderilmelidir.
                            await Worker.FileTransfer(new List<string> {"lorlarix", "General"}, false);
                            // The second argument is true only for this batch of stock, customer,
                            // currency, bank and cash tables; the other two batches pass false.
                            // The three calls are awaited one after another in this order.
                            await Worker.FileTransfer(new List<string> {"Stock", "Customer", "Currency", "Bank", "Cash"}, true);
                            await Worker.FileTransfer(new List<string> {"Rota"}, false);
                        }
                    }
                    else
                    {
                        // When not connected, the user sees the offline message and the login
                        // still goes ahead.
                        sData.ShortMessage(lngCommon.OfflineWorkMessage);
                    }
                }
                else if (await sData.isServerConnected())
                {
                    // Without UpdateOnLogin, only the first batch is transferred, and only when
                    // the server is reachable; if it is not, nothing is shown.
                    using (wFicheManager Worker = new wFicheManager())
                    {
                        await Worker.FileTransfer(new List<string> {"lorlarix", "General"}, false);
                    }
                }

                using (PrinterManager PrinterManager = new PrinterManager())
                {
                    // Defaults are written only when no printer record exists, so settings the
                    // user saved earlier are never overwritten.
                    if (PrinterManager.Get() == null)
                    {
                        PrinterSettings Printer = new PrinterSettings
                        {
                            PrinterType = "Local",
                            BluetoothType = "Lazer",
                            BtPrinterName = "",
                            BtPrinterMacAddress = ""
                        };

                        // Camera zoom and zoom step depend on the platform: 2 and 1 on iOS, 5 and
                        // 15 on Android. On other platforms they are left unset.
                        if (Device.RuntimePlatform == "iOS")
                        {
                            Printer.CameraZoom = 2;
                            Printer.ZoomIncrement = 1;
                        }
                        else if (Device.RuntimePlatform == "Android")
                        {
                            Printer.CameraZoom = 5;
                            Printer.ZoomIncrement = 15;
                        }

                        Printer.IsExistFlash = true;
                        Printer.IsExistVibrate = true;
                        Printer.IsExistCompatibilityMode = true;

                        PrinterManager.Insert(Printer);
                    }
                }
              
                sData.hideIndicator(indicator);
            }
            catch (Exception)
            {
                // Any exception in the login steps, including one thrown after navigation, ends up
                // here and shows the server connection error.
                EnableControl();
                indicator.IsBusy = false;
                await DisplayAlert(lngCommon.Error, lngCommon.ServerConnectionErrorMessage, lngCommon.OK);
            }
			
            // Runs after both success and failure, so the indicator is hidden and the buttons are
            // enabled again whichever way the try ends.
            sData.hideIndicator(indicator);
            EnableControl();
        }

        private async void btnSettings_Clicked(object sender, EventArgs e)
        {
            var ServerSettings = lngSettings.ServerSettings;
            var DeviceRegister = lngSettings.DeviceRegistration;
            var PrinterSettings = lngSettings.PrinterSettings;
            // Picks are matched by comparing the localized captions. Cancel, or dismissing the
            // sheet, returns a value that matches none of them, so nothing opens.
            string pickedAction = await DisplayActionSheet(lngLogin.Settings, lngCommon.Cancel, null, ServerSettings, DeviceRegister, PrinterSettings);
            if (pickedAction == ServerSettings)
                await Navigation.PushAsync(new ServiceSettingsPage(true), true);
            else if (pickedAction == DeviceRegister)
                await Navigation.PushAsync(new DeviceSettingsPage(), true);
            else if (pickedAction == PrinterSettings)
                await Navigation.PushAsync(new PrinterSettingsPage(), true);
        }
        #endregion
        #region - Helper -

        private void EnableControl()
        {
            btnLogin.IsEnabled = true;
            btnSettings.IsEnabled = true;
        }

        private void DisableControl()
        {
            btnLogin.IsEnabled = false;
            btnSettings.IsEnabled = false;
        }

        #endregion
    }
}
