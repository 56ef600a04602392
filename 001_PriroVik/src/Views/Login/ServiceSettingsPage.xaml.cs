/*
 * Lets the user edit and store the server addresses, printer addresses, connection type, font size
 * and app language held in `sData.LocalDb`. The constructor fills the segment controls and the
 * language picker, then `OnAppearing` loads the stored values into them and only afterwards sets
 * `isPageCompleted`, so picker events raised while loading are ignored. `btnSave_Tapped` copies
 * the controls back into a `LoginSettings` and writes it through `LoginManager`. `btnTest_Tapped`
 * sends a GET to the selected address plus "/Genel/Test". A language change asks for confirmation,
 * saves the choice and opens a new `LoginPage`; a refusal restores the index captured when the
 * picker got focus.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.LocalDB;
using PriroVik.SQLiteManager;
using PriroVik.Services;
using MobileLanguages;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Settings;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceSettingsPage : ContentPage
    {
        /// <summary>
        /// Display names in the same 0–3 order that `ChangePickerLanguage` maps to `Languages` and
        /// that is stored as `LoginSettings.Language`.
        /// </summary>
        List<string> languages;
        /// <summary>
        /// True only from the end of `OnAppearing` until `OnDisappearing`, so selections made in
        /// code while the page loads do not trigger the language prompt.
        /// </summary>
        bool isPageCompleted;
        /// <summary>
        /// Raised while the language handler puts back the previous index, so the
        /// `SelectedIndexChanged` event this raises is ignored.
        /// </summary>
        bool isCancelled;
        /// <summary>
        /// Decides whether the language and font sections are shown in `GetDBSettings`.
        /// </summary>
        bool _FromBeforeLoginPage;
        public ServiceSettingsPage(bool FromBeforeLoginPage)
        {
            _FromBeforeLoginPage = FromBeforeLoginPage;
            // The instance is not kept; it is built before `InitializeComponent` and before any
            // `lngSettings` text such as the title or segment labels is read.
            lngSettings lng = new lngSettings(sData.DefaultLanguage);
            this.FlowDirection = sData._FlowDirection;
            InitializeComponent();
            GetLanguages();
            Title = lngSettings.ServerSettings;
            sData.hideIndicator(indicator);
            SetSegmenControlsDatasource();
           
        }

        /// <summary>
        /// The order of each item list fixes the index values that `GetDBSettings` reads and
        /// `btnSave_Tapped` writes.
        /// </summary>
        private void SetSegmenControlsDatasource()
        {
            // Indices 0, 1 and 2 are saved as "Micro", "Small" and "Medium", even though the
            // labels read Small, Medium and Big.
            List<string> SegmentItems = new List<string> { lngSettings.Small, lngSettings.Medium, lngSettings.Big };
            SegFontControl.ItemsSource = SegmentItems;
            SegFontControl.VisibleSegmentsCount = SegmentItems.Count;

            // The selected index is stored directly as `UsageType`.
            SegmentItems = new List<string> { lngSettings.Online, lngSettings.Offline, lngSettings.Hybrid };
            SegConnectionTypeControl.ItemsSource = SegmentItems;
            SegConnectionTypeControl.VisibleSegmentsCount = SegmentItems.Count;

            // Indices 0–3 stand for "Lan", "Wan1", "Wan2" and "Wan3". Index 1 stays selected when
            // no settings exist or when `ActiveAdress` matches none of these.
            SegmentItems = new List<string> { lngSettings.One, lngSettings.Two, lngSettings.Three, lngSettings.Four };
            SegServiceAddressControl.ItemsSource = SegmentItems;
            SegServiceAddressControl.VisibleSegmentsCount = SegmentItems.Count;
            SegServiceAddressControl.SelectedIndex = 1;
        }

        private void GetLanguages()
        {
            // Cleared here so that filling the picker cannot open the language prompt.
            isPageCompleted = false;
            languages = new List<string>();
            languages.Add(lngSettings.TRLanguage);
            languages.Add(lngSettings.ENLanguage);
            languages.Add(lngSettings.ARLanguage); 
            languages.Add(lngSettings.SORANILanguage);

            // Clearing first keeps the four names from being duplicated if this runs again.
            pickerLanguage.Items.Clear();

            foreach (var item in languages)
            {
                pickerLanguage.Items.Add(item);
            }


        }

        /// <summary>
        /// Runs on every appearance, so edits that were not saved are replaced by the stored
        /// values. The flag is set only after loading has finished.
        /// </summary>
        protected override void OnAppearing()
        {
            GetDBSettings();
            isPageCompleted = true;
        }
        protected override void OnDisappearing()
        {
            isPageCompleted = false;
            base.OnDisappearing();
        }
        /// <summary>
        /// When `sData.LocalDb` is null nothing is loaded, and the controls keep their XAML and
        /// constructor defaults.
        /// </summary>
        private void GetDBSettings()
        {
            if (sData.LocalDb != null)
            {
                LoginSettings login_settings = sData.LocalDb;

                // Languages can be chosen only when the stored settings allow it and the page was
                // opened with `FromBeforeLoginPage` set to true.
                stackLanguages.IsVisible = login_settings.LanguageSupport && _FromBeforeLoginPage;
                stackFonts.IsVisible = _FromBeforeLoginPage;

                txtLanAddress.Text = login_settings.LocalAdress;
                txtWan1Address.Text = login_settings.Wan1Adress;
                txtWan2Address.Text = login_settings.Wan2Adress;
                txtWan3Address.Text = login_settings.Wan3Adress;
                txtPrinterLanAddress.Text =  string.IsNullOrWhiteSpace(login_settings.PrinterLocalAdress) ? "http://" : login_settings.PrinterLocalAdress;
                txtPrinterWan1Address.Text = string.IsNullOrWhiteSpace(login_settings.PrinterWan1Adress) ? "http://" : login_settings.PrinterWan1Adress;
                txtPrinterWan2Address.Text = string.IsNullOrWhiteSpace(login_settings.PrinterWan2Adress) ? "http://" : login_settings.PrinterWan2Adress;
                txtPrinterWan3Address.Text = string.IsNullOrWhiteSpace(login_settings.PrinterWan3Adress) ? "http://" : login_settings.PrinterWan3Adress;

                SegConnectionTypeControl.SelectedIndex = login_settings.UsageType;
                // "Micro" gives index 0 and "Small" gives index 1. Any other value, including
                // "Medium" or null, gives index 2.
                SegFontControl.SelectedIndex = login_settings.FontSize == "Micro" ? 0 : login_settings.FontSize == "Small" ? 1 : 2; ;
                // The stored index selects the picker entry directly, so it must lie between 0 and
                // 3 to match an item.
                pickerLanguage.SelectedIndex = login_settings.Language;

                // A value outside the four cases leaves the current selection unchanged.
                switch (sData.LocalDb.ActiveAdress)
                {
                    case "Lan":
                        SegServiceAddressControl.SelectedIndex = 0;
                        break;

                    case "Wan1":
                        SegServiceAddressControl.SelectedIndex = 1;
                        break;

                    case "Wan2":
                        SegServiceAddressControl.SelectedIndex = 2;
                        break;

                    case "Wan3":
                        SegServiceAddressControl.SelectedIndex = 3;
                        break;
                }

               
            }
        }
        private void EntryTextChanged(Object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Builds the settings from the controls and stores them. `sData.LocalDb` is replaced only
        /// when the insert reports success.
        /// </summary>
        private async void btnSave_Tapped(System.Object sender, System.EventArgs e)
        {
            using (LoginManager loginDB = new LoginManager())
            {
                try
                {
                    LoginSettings login_settings = sData.LocalDb;
                    if (login_settings == null)
                    {
                        // With no settings loaded yet, a new object is filled. It reaches
                        // `sData.LocalDb` only if the insert succeeds.
                        login_settings = new LoginSettings();
                    }

                    login_settings.LocalAdress = txtLanAddress.Text.Replace(" ", "").Trim();
                    login_settings.Wan1Adress = txtWan1Address.Text.Replace(" ", "").Trim();
                    login_settings.Wan2Adress = txtWan2Address.Text.Replace(" ", "").Trim();
                    login_settings.Wan3Adress = txtWan3Address.Text.Replace(" ", "").Trim();

                    login_settings.PrinterLocalAdress = txtPrinterLanAddress.Text.Replace(" ", "").Trim();
                    login_settings.PrinterWan1Adress = txtPrinterWan1Address.Text.Replace(" ", "").Trim();
                    login_settings.PrinterWan2Adress = txtPrinterWan2Address.Text.Replace(" ", "").Trim();
                    login_settings.PrinterWan3Adress = txtPrinterWan3Address.Text.Replace(" ", "").Trim();

                    // Both sort settings are set to 2 on every save, whatever was stored before.
                    login_settings.StockOrderBy = 2;
                    login_settings.CustomerOrderBy = 2;

                    // Any index other than 0–3, such as -1 when nothing is selected, is saved as
                    // "Lan".
                    login_settings.ActiveAdress = SegServiceAddressControl.SelectedIndex == 0 ? "Lan" : SegServiceAddressControl.SelectedIndex == 1 ? "Wan1" : SegServiceAddressControl.SelectedIndex == 2 ? "Wan2" : SegServiceAddressControl.SelectedIndex == 3 ? "Wan3" : "Lan";
                    login_settings.UsageType = SegConnectionTypeControl.SelectedIndex;
                    // The inverse of the font mapping in `GetDBSettings`: index 2, or any other
                    // index, is saved as "Medium".
                    login_settings.FontSize = SegFontControl.SelectedIndex == 0 ? "Micro" : SegFontControl.SelectedIndex == 1 ? "Small" : "Medium";
                    login_settings.Language = pickerLanguage.SelectedIndex;

                    // A result greater than 0 from `Insert` counts as success; anything else shows
                    // the operation error alert.
                    if (loginDB.Insert(login_settings) > 0)
                    {
                        sData.LocalDb = login_settings;
                        sData.ShortMessage(lngCommon.SaveSuccessMessage);
                    }
                    else
                        await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage, lngCommon.OK);

                }
                catch (Exception ex)
                {

                }

            }

        }
        /// <summary>
        /// Tests only the address of the currently selected segment, using the text as typed rather
        /// than the saved value.
        /// </summary>
        private async void btnTest_Tapped(System.Object sender, System.EventArgs e)
        {
            sData.showIndicator(indicator);
            // If no segment index matches, the address stays empty and the request goes to
            // "/Genel/Test" alone.
            string baseAdress = "";
            switch (SegServiceAddressControl.SelectedIndex)
            {
                case 0:
                    baseAdress = txtLanAddress.Text.Replace(" ", "").Trim();
                    break;

                case 1:
                    baseAdress = txtWan1Address.Text.Replace(" ", "").Trim();
                    break;

                case 2:
                    baseAdress = txtWan2Address.Text.Replace(" ", "").Trim();
                    break;

                case 3:
                    baseAdress = txtWan3Address.Text.Replace(" ", "").Trim();
                    break;
            }

            baseAdress = baseAdress + "/Genel/Test";

            using (HttpClientServices clientManager = new HttpClientServices())
            {

              
                var client = clientManager.GetClient();
                // A server that does not answer within 5 seconds fails the request, which lands in
                // the catch block with the connection alert.
                client.Timeout = TimeSpan.FromSeconds(5);
                try
                {
                    // The body must be JSON for `eOperationResult<string>`. A false `IsSucceeded`
                    // only hides the indicator and shows no message.
                    var result = JsonConvert.DeserializeObject<eOperationResult<string>>(await client.GetStringAsync(baseAdress));
                    if (result.IsSucceeded == true)
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(lngSettings.ConnectionOK);
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                    }

                }
                catch (Exception ex)
                {
                    // Network failures, timeouts and unreadable JSON all end here, with the
                    // indicator hidden first.
                    sData.hideIndicator(indicator);
                    await DisplayAlert(lngCommon.Error, lngCommon.ServerConnectionErrorMessage, lngCommon.OK);
                }
            }

        }
        /// <summary>
        /// Sets horizontal padding on the setting sections from the page size, so content stays
        /// centred on wide screens.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {

                double stckHorizontal = 0;
                if(Device.Idiom == TargetIdiom.Tablet)
                {
                    if(width > 500)
                    {
                        // Centres a 500-unit-wide column; for example, a width of 800 gives (800 −
                        // 500) / 2 = 150 on each side.
                        stckHorizontal = (width - 500) / 2;
                       

                        stackLanguages.Padding = new Thickness(stckHorizontal, 5, stckHorizontal, 2);
                        stackFonts.Padding = new Thickness(stckHorizontal, 5, stckHorizontal, 2);
                        stackConnectionType.Padding = new Thickness(stckHorizontal, 0, stckHorizontal, 2);
                        stackServiceAddress.Padding = new Thickness(stckHorizontal, 2, stckHorizontal, 15);
                    }
                    else
                    {
                        // A tablet 500 wide or narrower gets 10% margins, and the address section
                        // 5%; for example, a width of 400 gives 40 and 20.
                        stckHorizontal = width * 10 / 100;
                        double stckHorizontal_1 = width * 5 / 100;

                       
                        stackLanguages.Padding = new Thickness(stckHorizontal, 5, stckHorizontal, 2);
                        stackFonts.Padding = new Thickness(stckHorizontal, 5, stckHorizontal, 2);
                        stackConnectionType.Padding = new Thickness(stckHorizontal, 0, stckHorizontal, 2);
                        stackServiceAddress.Padding = new Thickness(stckHorizontal_1, 2, stckHorizontal_1, 15);
                    }
                }
              else if(Device.Idiom == TargetIdiom.Phone)
                {
                    // Portrait phones get 10% and 5% margins. The language section's padding is
                    // not changed on phones.
                    if(width < height)
                    {
                        stckHorizontal = width * 10 / 100;
                        double stckHorizontal_1 = width * 5 / 100;
                  
                        stackFonts.Padding = new Thickness(stckHorizontal, 5, stckHorizontal, 2);
                        stackConnectionType.Padding = new Thickness(stckHorizontal, 0, stckHorizontal, 2);
                        stackServiceAddress.Padding = new Thickness(stckHorizontal_1, 2, stckHorizontal_1, 15);
                    }
                    else
                    {
                        // Landscape phones get 20% and 10% margins; for example, a width of 700
                        // gives 140 and 70.
                        stckHorizontal = width * 20 / 100;
                        double stckHorizontal_1 = width * 10 / 100;


                        stackFonts.Padding = new Thickness(stckHorizontal, 5, stckHorizontal, 2);
                        stackConnectionType.Padding = new Thickness(stckHorizontal, 0, stckHorizontal, 2);
                        stackServiceAddress.Padding = new Thickness(stckHorizontal_1, 2, stckHorizontal_1, 15);
                    }
                }


                // The base call comes after the padding changes, inside the same try block.
                base.OnSizeAllocated(width, height);

            }
            catch (Exception exx)
            {

            }
        }

        

        /// <summary>
        /// Reacts only to user choices made after loading. During a cancel, the `isCancelled` guard
        /// skips the nested event.
        /// </summary>
        private async void PickerLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isPageCompleted && pickerLanguage.SelectedIndex != -1 && !(isCancelled == true))
            {
                // Switches the language first, so the warning and its buttons already appear in
                // the newly chosen language.
                ChangePickerLanguage();
                if (await DisplayAlert(lngCommon.Warning, lngSettingsMessage.ChangeLanguageMessage, lngCommon.Yes, lngCommon.Cancel))
                {

                    using (LoginManager loginDB = new LoginManager())
                    {
                        // Reads the settings from the database, not from `sData.LocalDb`. If none
                        // are stored, nothing is saved and the page does not navigate.
                        LoginSettings login_settings = loginDB.Get();
                        if (login_settings != null)
                        {
                            login_settings.Language = pickerLanguage.SelectedIndex;
                            loginDB.Insert(login_settings);

                            sData.LocalDb = login_settings;

                            App app = new App();
                            app.SetLogin(1);

                            sData.RemoveNavigationPage(this.Navigation, new List<string> { "PriroVik.Views.Login.LoginPage" });
                           

                            // Opens a new `LoginPage`, built after the language classes were
                            // switched, in place of the one removed above.
                            await this.Navigation.PushAsync(new LoginPage(1));
                          
                        }
                    }
                }
                else
                {
                    // `isCancelled` is set before the index is reset, because that assignment
                    // raises this handler again. The short delay lets that event pass before the
                    // flag is cleared.
                    isCancelled = true;
                    // `OldIndex` is -1 if the picker never got focus, which clears the selection
                    // and makes `ChangePickerLanguage` fall back to English.
                    pickerLanguage.SelectedIndex = OldIndex;
                    ChangePickerLanguage();
                    await Task.Delay(100);
                    isCancelled = false;
                }
              
            }
        }
        /// <summary>
        /// Maps the picker index to `Languages`; any index outside 0–3, including -1, gives
        /// `ENGLISH`. The three instances are not kept, only constructed with the chosen language.
        /// </summary>
        private void ChangePickerLanguage()
        {
            Languages change_language;

            switch (pickerLanguage.SelectedIndex)
            {
                case 0:

                    change_language = Languages.TURKISH;
                    break;

                case 1:

                    change_language = Languages.ENGLISH;
                    break;

                case 2:
                    change_language = Languages.ARABIC;
                    break;
                case 3:
                    change_language = Languages.SORANI;

                    break;
                default:

                    change_language = Languages.ENGLISH;
                    break;
            }

            new lngSettings(change_language);
            new lngCommon(change_language);
            new lngSettingsMessage(change_language);
            
        }

        /// <summary>
        /// Captured on focus, before the user changes the picker, so a cancelled change can be
        /// undone.
        /// </summary>
        int OldIndex = -1;
        private void PickerLanguage_Focused(object sender, FocusEventArgs e)
        {
            OldIndex = pickerLanguage.SelectedIndex;
        }

        /// <summary>
        /// Shows only the entry section for the chosen segment; indices other than 0–3 leave
        /// visibility unchanged.
        /// </summary>
        private void SegServiceAddressControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            switch (e.Index)
            {
                case 0:
                    stackLan.IsVisible = true;
                    stackWan1.IsVisible = false;
                    stackWan2.IsVisible = false;
                    stackWan3.IsVisible = false;
                    break;

                case 1:
                    stackLan.IsVisible = false;
                    stackWan1.IsVisible = true;
                    stackWan2.IsVisible = false;
                    stackWan3.IsVisible = false;
                    break;

                case 2:
                    stackLan.IsVisible = false;
                    stackWan1.IsVisible = false;
                    stackWan2.IsVisible = true;
                    stackWan3.IsVisible = false;
                    break;

                case 3:
                    stackLan.IsVisible = false;
                    stackWan1.IsVisible = false;
                    stackWan2.IsVisible = false;
                    stackWan3.IsVisible = true;
                    break;

            }
        }
    }
}
