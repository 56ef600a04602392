/*
 * Starts the app and prepares its shared settings before the first page appears. The constructor
 * runs SetLogin(0). SetLogin first calls SetLoginSettings, which fills sData.LocalDb from the
 * local database. If no row is found or reading fails, SetDemoSettings writes default settings
 * instead. SetLogin then reads LocalDb to choose a language, builds the language tables, and
 * stores the culture, number format and flow direction in sData for other code. Last, it sets the
 * login page as MainPage. The lifecycle overrides only broadcast messages through MessagingCenter.
 */
using System;
using System.Globalization;
using PriroVik.EntityMain.Common.Licence;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Plugin.DeviceInfo;
using System.Runtime.CompilerServices;
using PriroVik.Views.Login;
using Xamarin.Forms;
using MobileLanguages;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Login;
using MobileLanguages.Language.Settings;
using MobileLanguages.Language.Main;
using MobileLanguages.Language.Collection;
using MobileLanguages.Language.Customer;
using MobileLanguages.Language.Printer;
using MobileLanguages.Language.Stock;
using Syncfusion.Licensing;
using PriroVik.SQLiteManager;
using PriroVik.Model.LocalDB;
using PriroVik.Helper;

namespace PriroVik
{
    public partial class App : Application
    {
        /// <summary>
        /// Message keys sent through MessagingCenter with this App as the sender. Subscribers must
        /// use the same strings to react to start, sleep and resume.
        /// </summary>
        public const string MessageOnStart = "OnStart";
        public const string MessageOnSleep = "OnSleep";
        public const string MessageOnResume = "OnResume";
        /// <summary>
        /// InitializeComponent loads the XAML resources before SetLogin runs. Passing 0 matters: it
        /// is the only count for which SetLogin assigns MainPage.
        /// </summary>
        public App()
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            InitializeComponent();
            SetLogin(0);
        }


        /// <summary>
        /// LoginCount is used only to decide whether to replace MainPage and to pass on to
        /// LoginPage. With a non-zero count, the culture, number format and language tables are
        /// refreshed but the current page stays. If settings cannot be loaded, or LocalDb is still
        /// null, the method changes nothing.
        /// </summary>
        public void SetLogin(int LoginCount)
        {
            Model.LocalDB.LoginSettings setting = null;
            // True means sData.LocalDb now holds settings, either the stored ones or the demo
            // defaults.
            if (SetLoginSettings())
            {
                 setting = Helper.sData.LocalDb;
                if (setting != null)
                {
                    // Set Language
                    Languages LNG;

                    // Language index mapping is 0 to Turkish, 1 to English, 2 to Arabic and 3 to
                    // Sorani. Any other value falls back to Turkish, and so does switching
                    // LanguageSupport off. For example, Language = 7 gives TURKISH.
                    if (setting.LanguageSupport)
                    {
                        switch (setting.Language)
                        {
                            case 0:
                                LNG = Languages.TURKISH;
                                break;
                            case 1:
                                LNG = Languages.ENGLISH;
                                break;
                            case 2:
                                LNG = Languages.ARABIC;
                                break;
                            case 3:
                                LNG = Languages.SORANI;
                                break;
                            default:
                                LNG = Languages.TURKISH;
                                break;
                        }
                    }
                    else
                    {
                        LNG = Languages.TURKISH;
                    }

                    sData.DefaultLanguage = LNG;
                    // None of these instances is read again in this method. What matters is only
                    // that each constructor runs with the chosen LNG.
                    lngCommon l = new MobileLanguages.Language.Common.lngCommon(LNG);
                    lngLogin lLogin = new MobileLanguages.Language.Login.lngLogin(LNG);

                    lngSettings lSettings = new MobileLanguages.Language.Settings.lngSettings(LNG);
                    lngMain lMain = new MobileLanguages.Language.Main.lngMain(LNG);
                    lngSettingsMessage lSettingsMessage = new MobileLanguages.Language.Settings.lngSettingsMessage(LNG);
                    lngMainMessage lMainMessage = new MobileLanguages.Language.Main.lngMainMessage(LNG);

                    lngCollection lCollection = new MobileLanguages.Language.Collection.lngCollection(LNG);


                    lngCustomer lCustomer = new MobileLanguages.Language.Customer.lngCustomer(LNG);
                    lngCustomerMessage lCustomerMessage = new MobileLanguages.Language.Customer.lngCustomerMessage(LNG);

                    lngPrinter lPrinter = new MobileLanguages.Language.Printer.lngPrinter(LNG);

                    lngStock lStock = new MobileLanguages.Language.Stock.lngStock(LNG);
                    lngStockMessage lStockMessage = new MobileLanguages.Language.Stock.lngStockMessage(LNG);

                    MobileLanguages.Language.Fiche.lngFiche lFiche = new MobileLanguages.Language.Fiche.lngFiche(LNG);
                    MobileLanguages.Language.Fiche.lngFicheMessage lFicheMessage = new MobileLanguages.Language.Fiche.lngFicheMessage(LNG);

                    MobileLanguages.Language.Report.lngReport lReport = new MobileLanguages.Language.Report.lngReport(LNG);
                    MobileLanguages.Language.Report.lngReportHeader lReportHeader = new MobileLanguages.Language.Report.lngReportHeader(LNG);

                    // Turns the enum into a culture name, for example SORANI gives "ar-IQ". The
                    // platform ILocale service then builds the matching CultureInfo from that
                    // name.
                    string DefaultLanguage = DefaultLangFromLanguages(LNG);
                    CultureInfo ci = DependencyService.Get<ILocale>().GetCurrentCultureInfo(DefaultLanguage);

                    // Clone gives a writable copy, so setting separators does not touch the
                    // culture's own format. The copy is taken before SetLocale below, so it starts
                    // from the culture that was current before the change.
                    NumberFormatInfo numFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;

                    // Every branch sets the same separators. With this format 1234.5 is written as
                    // 1.234,5 whichever language was chosen.
                    switch (DefaultLanguage)
                    {
                        case "tr-TR":
                            numFormat.NumberGroupSeparator = ".";
                            numFormat.NumberDecimalSeparator = ",";
                            break;
                        case "en-EN":
                            numFormat.NumberGroupSeparator = ".";
                            numFormat.NumberDecimalSeparator = ",";
                            break;
                        case "ar-IQ":
                            numFormat.NumberGroupSeparator = ".";
                            numFormat.NumberDecimalSeparator = ",";
                            break;
                        default:
                            numFormat.NumberGroupSeparator = ".";
                            numFormat.NumberDecimalSeparator = ",";
                            break;
                    }

                    // The platform locale, sData._CurrentCulture and sData.numberFormat are all
                    // set here, so later pages read one consistent culture from sData.
                    DependencyService.Get<ILocale>().SetLocale(ci);
                    Helper.sData._CurrentCulture = ci;
                    Helper.sData.numberFormat = numFormat;
                    // Right-to-left cultures such as ar-IQ, used for both Arabic and Sorani, give
                    // RightToLeft. The value is stored for other pages and is also applied to the
                    // login navigation page below.
                    FlowDirection fDirection = ci.TextInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;                    
                    Helper.sData._FlowDirection = fDirection;
                    // Only a count of 0 replaces MainPage, starting a fresh navigation stack
                    // rooted at LoginPage.
                    if (LoginCount == 0)
                    {
                        NavigationPage loginPage = new NavigationPage(new Views.Login.LoginPage(LoginCount));
                        loginPage.FlowDirection = fDirection;
                        MainPage = loginPage;
                    }
                }
            }
        }

        /// <summary>
        /// The three lifecycle overrides only send their message key, so any work on start, sleep
        /// or resume happens in the subscribers.
        /// </summary>
        protected override void OnStart()
        {
            // Handle when your app starts
            MessagingCenter.Send(this, MessageOnStart);

        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
            MessagingCenter.Send(this, MessageOnSleep);
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
            MessagingCenter.Send(this, MessageOnResume);
        }



        /// <summary>
        /// LoginManager.Get returns the stored LoginSettings. A null result falls back to
        /// SetDemoSettings, and so does any exception, such as a database that cannot be opened.
        /// The return value therefore reports whether LocalDb ended up filled.
        /// </summary>
        private bool SetLoginSettings()
        {
            try
            {
                using (LoginManager loginMng = new LoginManager())
                {
                    Model.LocalDB.LoginSettings setting = loginMng.Get();
                    if (setting != null)
                    {
                        Helper.sData.LocalDb = setting;
                        return true;
                    }
                    else
                    {
                        return SetDemoSettings();
                    }
                }

            }
            catch (Exception)
            {
                return SetDemoSettings();
            }
        }

        /// <summary>
        /// Builds default settings, registers the device with the server, and inserts default
        /// printer settings. Returns true when all of it runs. On an exception it returns true only
        /// if LocalDb had already been assigned.
        /// </summary>
        private bool SetDemoSettings()
        {
            try
            {
                using (LoginManager loginMng = new LoginManager())
                {
                    Model.LocalDB.LoginSettings setting = new Model.LocalDB.LoginSettings();
                    setting.LocalAdress = "http://";
                    setting.Wan1Adress = "http://";
                    setting.Wan2Adress = "http://";
                    setting.Wan3Adress = "http://demo.sample-vendor.example";
                    setting.PrinterLocalAdress = "http://";
                    setting.PrinterWan1Adress = "http://";
                    setting.PrinterWan2Adress = "http://";
                    setting.PrinterWan3Adress = "http://demo.sample-vendor.example";
                    setting.StockOrderBy = 2;
                    setting.CustomerOrderBy = 2;
                    // ActiveAdress names the Wan3 entry, which is the only address pair here given
                    // more than a scheme.
                    setting.ActiveAdress = "Wan3";
                    setting.Surname = "demo";
                    // UsageType 2 makes workers such as wVisitManager try the server first and use
                    // the local database when the server cannot be reached.
                    setting.UsageType = 2;
                    setting.FontSize = "Micro";
                    setting.Code = "demo";
                    setting.Name = "demo";
                    setting.Surname = "demo";
                    setting.UserPassword = "demo";
                    setting.isRemember = true;
                    setting.Language = 0;
                    setting.LanguageSupport = true;
                    setting.DefaultCurrencyNumber = 0;
                    setting.DefaultCurrencyCode = "TL";
                    setting.isFirstLogin = true;
                    setting.WarningDayType = 10;
                    // LocalDb is assigned before Insert. If Insert or a later step throws, the
                    // catch still sees non-null settings and reports success.
                    Helper.sData.LocalDb = setting;
                    loginMng.Insert(setting);
                    var device = CrossDeviceInfo.Current;
                    // DeviceIdentifier is built by passing a fixed prefix joined with the device
                    // Id through sData.Hash. UserName combines the device Id, platform and model.
                    eDeviceLicence licenceDevice = new eDeviceLicence
                    {
                        DeviceIdentifier = PriroVik.Helper.sData.Hash("lorlarix" + device.Id),
                        UserName = "Sample Vendor-" + device.Id + "_" + device.Platform.ToString() + "_" + device.Model
                    };
                    // BeginInvokeOnMainThread queues the upload and returns at once, so this
                    // method does not wait for the network. An exception thrown inside the lambda
                    // is not caught by this method's catch.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(
                                   async () =>
                                   {
                                       Services.ServiceObject<eDeviceLicence> service = new Services.ServiceObject<eDeviceLicence>();
                                       await service.GetData(15, "DeviceLicence/SaveDevice", licenceDevice);
                                   });
                    using (PriroVik.SQLiteManager.Login.PrinterManager printMng = new PriroVik.SQLiteManager.Login.PrinterManager())
                    {
                        Model.LocalDB.PrinterSettings printer = new Model.LocalDB.PrinterSettings();
                        printer.PrinterType = "Local";
                        printer.BluetoothType = "Lazer";
                        printer.BtPrinterName = "";
                        printer.BtPrinterMacAddress = "";
                        printer.UseOtherCamera = false;
                        // Camera zoom defaults depend on the platform. Any platform other than iOS
                        // or Android keeps the PrinterSettings defaults.
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            printer.CameraZoom = 2;
                            printer.ZoomIncrement = 1;
                        }
                        else if (Device.RuntimePlatform == Device.Android)
                        {
                            printer.CameraZoom = 10;
                            printer.ZoomIncrement = 10;
                            printer.IsExistCompatibilityMode = true;
                        }

                        printMng.Insert(printer);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The error is only written to debug output. The result depends on whether LocalDb
                // was set before the failure.
                System.Diagnostics.Debug.WriteLine(ex);
                return Helper.sData.LocalDb != null;
            }

        }

        /// <summary>
        /// Maps the language enum to a culture name. Arabic and Sorani both map to "ar-IQ", and any
        /// unlisted enum value returns an empty string.
        /// </summary>
        private string DefaultLangFromLanguages(Languages LNG)
        {
            string DefaultLanguage = "";
            switch (LNG)
            {
                case Languages.TURKISH:
                    DefaultLanguage = "tr-TR";
                    break;
                case Languages.ENGLISH:
                    DefaultLanguage = "en-US";
                    break;
                case Languages.ARABIC:
                    DefaultLanguage = "ar-IQ";
                    break;
                case Languages.SORANI:
                    DefaultLanguage = "ar-IQ";
                    break;
                default:
                    return "";
            }
            return DefaultLanguage;
        }
    }
}
