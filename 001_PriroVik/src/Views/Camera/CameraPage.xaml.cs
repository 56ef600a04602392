/*
 * A popup page that wraps a camera barcode scanner control with a zoom slider, a flash icon
 * toggle, a pause icon and a start/stop scanning toggle. The constructor reads camera settings
 * from the stored printer-settings record, subscribes to the app's "OnSleep" and "OnResume"
 * messages, and loads the sounds. OnAppearing switches the scanner on and applies the zoom.
 * OnDisappearing switches it off and, outside serial mode, broadcasts the held barcode. The
 * _isScannerReady flag drives the status visuals and whether the decoded handler stays attached,
 * and _isPageLoaded gates live zoom changes from the slider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PriroVik.Helper;
using MobileLanguages;
using Mim.Barcode;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Camera
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CameraPage : PopupPage
    {
        #region Barcode

        /// <summary>
        /// Broadcast on disappearing only when serial reading is off and the value is not blank.
        /// </summary>
        string _Barcode = "";
        /// <summary>
        /// Comes from the stored settings, is capped per platform in SetSliderSettings, and is
        /// pushed to the scanner in OnAppearing.
        /// </summary>
        double Zoom;
        double ZoomIncrement;
        /// <summary>
        /// Stays true when no settings record exists; torch writes happen only while this is true.
        /// </summary>
        bool ExistFlash = true;
        bool ExistVibrate = true;
        #endregion
        /// <summary>
        /// Set true only in OnAppearing, so slider drags do nothing to the label or scanner before
        /// the page has appeared.
        /// </summary>
        bool _isPageLoaded;
        /// <summary>
        /// Cleared by disableScanner, set in OnAppearing and flipped by the scan toggle;
        /// SetStartStopSettings reads it to pick the icon and colours.
        /// </summary>
        bool _isScannerReady;
        bool _isSerialReading;
        double _DefaultAmount;
        int _Source = -1;
        ISimpleAudioPlayer barcodeSound;
        ISimpleAudioPlayer successSound;
        ISimpleAudioPlayer errorSound;

        public CameraPage(bool SerialReading = false, int Source = -1, double DefaultAmount = 1)
        {
            _Source = Source;
            _isSerialReading = SerialReading;
            InitializeComponent();
            Title = Language.Main.lngMain.CameraBarcodeReader;
            // Non-positive amounts fall back to 1, so 0 or -2 is stored as 1.
            if (DefaultAmount <= 0)
            {
                DefaultAmount = 1;
            }
            _DefaultAmount = DefaultAmount;
            
            // While the app sleeps, the scanner and torch are switched off. On resume only the
            // control is re-enabled, and the ready flag keeps the value disableScanner gave it.
            MessagingCenter.Subscribe<App>(this, "OnSleep", (sender) =>
            {
                disableScanner(this);
            });
            MessagingCenter.Subscribe<App>(this, "OnResume", (sender) =>
            {
                enableScanner(this);
            });
            // If no record exists, both zoom values stay 0 and the flash and vibrate flags keep
            // their defaults.
            using (var context = new PriroVik.SQLiteManager.Login.PrinterManager())
            {
                var printerSetting = context.Get();
                if (printerSetting != null)
                {
                    Zoom = printerSetting.CameraZoom;
                    ZoomIncrement = printerSetting.ZoomIncrement;
                    ExistFlash = printerSetting.IsExistFlash;
                    ExistVibrate = printerSetting.IsExistVibrate;
                }
            }

            // imgScanBarcode_Tapped later detaches this handler and re-attaches it as scanning is
            // toggled.
            barcodeScanner.BarcodeDecoded += BarcodeScanner_BarcodeDecoded;
            barcodeScanner.BarcodeChanged -= BarcodeScanner_BarcodeChanged;

            // The beep is always loaded. Success and error sounds exist only in serial mode, which
            // is why OperationSuccess and OperationFail check _isSerialReading before playing
            // them.
            barcodeSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            barcodeSound.Load(PriroVik.Helper.sData.GetStreamFromFile("beep.mp3"));          
            
            if (_isSerialReading)
            {
                chkSerialRead.IsVisible = true;
                successSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
                successSound.Load(PriroVik.Helper.sData.GetStreamFromFile("success.wav"));
                errorSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
                errorSound.Load(PriroVik.Helper.sData.GetStreamFromFile("error.mp3"));
            }
            // The label is the zoom number with "X" appended, so 2 shows as "2X".
            lblZoomValue.Text = Zoom + "X";
            SetSliderSettings();
        }

        /// <summary>
        /// The finalizer repeats the teardown: detach the handler, switch the scanner off and drop
        /// both app subscriptions.
        /// </summary>
        ~CameraPage()
        {
            barcodeScanner.BarcodeDecoded -= BarcodeScanner_BarcodeDecoded;
            disableScanner(this);
            MessagingCenter.Unsubscribe<App>(this, "OnSleep");
            MessagingCenter.Unsubscribe<App>(this, "OnResume");
        }

        /// <summary>
        /// Returning false keeps the popup open when the user taps outside it.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        /// <summary>
        /// The scanner is enabled and configured first, and the ready flags are set afterwards.
        /// SetStartStopSettings then shows the active state.
        /// </summary>
        protected override void OnAppearing()
        {
            enableScanner(this);
            barcodeScanner.BarcodeDecoder = true;
            barcodeScanner.Zoom = Zoom;
            base.OnAppearing();
            _isScannerReady = true;
            _isPageLoaded = true;
            SetStartStopSettings();
        }

        protected override async void OnDisappearing()
        {            
            // The page itself is the sender and "scannerSerialKey" is the message key listeners
            // must use.
            if (!_isSerialReading && !string.IsNullOrWhiteSpace(_Barcode))
            {
                MessagingCenter.Send<CameraPage, string>(this, "scannerSerialKey", _Barcode);
            }
            disableScanner(this);
            // A short pause after disabling the scanner comes before the base teardown.
            await Task.Delay(20);
            base.OnDisappearing();
        }

        private void BarcodeScanner_BarcodeChanged(object sender, BarcodeEventArgs e)
        {
        }

        /// <summary>
        /// Serial-mode feedback shows the check animation and plays the success sound, holds for
        /// 750 ms, then hides the animation. The method is async void, so callers continue without
        /// waiting.
        /// </summary>
        async void OperationSuccess()
        {
            if (_isSerialReading)
            {
                anmCheck.IsPlaying = true;
                anmCheck.IsVisible = true;
                anmCheck.Play();
                successSound.Play();
                await Task.Delay(750);
                anmCheck.Pause();
                anmCheck.IsVisible = false;
                anmCheck.IsPlaying = false;
            }
        }

        /// <summary>
        /// Serial mode plays the error sound and shows an alert with an empty message. Outside
        /// serial mode nothing happens.
        /// </summary>
        async void OperationFail()
        {
            if (_isSerialReading)
            {
                errorSound.Play();
                await DisplayAlert("Hata", "", "Tamam");
            }
        }

        /// <summary>
        /// When ready, the page shows the StartScan icon with white text and background. When not
        /// ready, it shows StopScan with red text and a red background. Any exception from the view
        /// updates is swallowed.
        /// </summary>
        private void SetStartStopSettings()
        {
            try
            {
                imgScanBarcode.Source = _isScannerReady ? "StartScan.png" : "StopScan.png";
                lblScannerStatus.Text = _isScannerReady ? Language.Main.lngMain.ReaderActive : Language.Main.lngMain.ReaderPassive;
                lblScannerStatus.TextColor = _isScannerReady ? Color.White : Color.Red;
                stackMain.BackgroundColor = _isScannerReady ? Color.White : Color.Red;
            }
            catch (Exception)
            {
            }
        }
        //--------------- [PAGE IS HIDDEN] --------------- 
        private void disableScanner(object sender)
        {
            // The torch is only written when the device reports a flash. Clearing the ready flag
            // here is what marks the reader passive.
            try
            {
                if (ExistFlash)
                {
                    barcodeScanner.Torch = false;
                }
                barcodeScanner.IsEnabled = false;
                _isScannerReady = false;
            }
            catch (Exception)
            {
            }
        }
        //--------------- [PAGE IS VISIBLE] --------------- 
        private void enableScanner(object sender)
        {
            try
            {
                barcodeScanner.IsEnabled = true;
                if (ExistFlash)
                {
                    barcodeScanner.Torch = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The scanner is switched off before a 50 ms wait and the pop, so OnDisappearing runs
        /// against an already disabled scanner.
        /// </summary>
        private async void imgCloseCamera_Tapped(object sender, EventArgs e)
        {
            disableScanner(this);
            await Task.Delay(50);
            await this.Navigation.PopPopupAsync();
        }

        void imgStopCamera_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Only file-based image sources are handled. Any other source type leaves the icon
                // and slider unchanged.
                FileImageSource img = imgStopCamera.Source as FileImageSource;
                if (img != null)
                {
                    // Swaps between the Play and Pause icons by file name and snaps the slider
                    // back to the stored zoom.
                    imgStopCamera.Source = img.File == "Play.png" ? "Pause.png" : "Play.png";
                    zoomSlider.Value = Zoom;
                }
            }
            catch (Exception)
            {
            }
        }

        private void imgScanBarcode_Tapped(object sender, EventArgs e)
        {
            imgScanBarcode_Tapped();
        }

        /// <summary>
        /// Turning scanning on removes the handler before adding it, so it is attached exactly once
        /// no matter how often the toggle is tapped. Turning it off detaches the handler, so
        /// decoded barcodes are ignored.
        /// </summary>
        private void imgScanBarcode_Tapped()
        {
            _isScannerReady = !_isScannerReady;
            SetStartStopSettings();
            if (_isScannerReady)
            {
                barcodeScanner.BarcodeDecoded -= BarcodeScanner_BarcodeDecoded;
                barcodeScanner.BarcodeDecoded += BarcodeScanner_BarcodeDecoded;
            }
            else
            {
                barcodeScanner.BarcodeDecoded -= BarcodeScanner_BarcodeDecoded;
            }
        }

        private void OnCameraPageSizeChanged(object sender, EventArgs e)
        {
            try
            {
                SetStartStopSettings();
            }
            catch (Exception)
            {
            }
        }

        private void imgCameraFlash_Tapped(object sender, EventArgs e)
        {
            try
            {
                FileImageSource img = imgCameraFlash.Source as FileImageSource;
                if (img != null)
                {
                    // Only the icon is swapped between Flash and FlashOpen; the scanner's torch is
                    // not written here.
                    imgCameraFlash.Source = img.File == "Flash.png" ? "FlashOpen.png" : "Flash.png";
                }
            }
            catch (Exception)
            {
            }
        }

        void SetSliderSettings()
        {
            // Android caps the slider at 100. A stored zoom above 100 becomes 10, and an increment
            // above 100 becomes 10, so zoom 150 with increment 5 gives 10 and 5.
            if (Device.RuntimePlatform == "Android")
            {
                zoomSlider.HorizontalOptions = LayoutOptions.Center;
                zoomSlider.WidthRequest = 100;
                Zoom = Zoom > 100 ? 10 : Zoom;
                zoomSlider.StepFrequency = ZoomIncrement > 100 ? 10 : ZoomIncrement;
                zoomSlider.TickFrequency = ZoomIncrement > 100 ? 10 : ZoomIncrement;
                zoomSlider.Value = Zoom;
                zoomSlider.Maximum = 100;
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                zoomSlider.TrackThickness = 2;
                // iOS phones cap at 10: a zoom above 10 becomes 3 and an increment above 10
                // becomes 1. Tablets cap at 5: a zoom above 5 becomes 2 and an increment above 5
                // becomes 1. Other platforms and idioms keep the stored values and the slider's
                // own limits.
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    zoomSlider.WidthRequest = 90;
                    zoomSlider.Margin = new Thickness(5, 0, 0, 0);
                    zoomSlider.HeightRequest = 250;
                    Zoom = Zoom > 10 ? 3 : Zoom;
                    zoomSlider.StepFrequency = ZoomIncrement > 10 ? 1 : ZoomIncrement;
                    zoomSlider.TickFrequency = ZoomIncrement > 10 ? 1 : ZoomIncrement;
                    zoomSlider.Value = Zoom;
                    zoomSlider.Maximum = 10;
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    zoomSlider.WidthRequest = 120;
                    zoomSlider.HeightRequest = 250;
                    Zoom = Zoom > 5 ? 2 : Zoom;
                    zoomSlider.StepFrequency = ZoomIncrement > 5 ? 1 : ZoomIncrement;
                    zoomSlider.TickFrequency = ZoomIncrement > 5 ? 1 : ZoomIncrement;
                    zoomSlider.Value = Zoom;
                    zoomSlider.Maximum = 5;
                }
            }
            // The live handler is attached after the initial Value is set. It updates both the
            // label and the scanner zoom, but only once the page has loaded.
            zoomSlider.ValueChanging += (sender, e) =>
            {
                if (_isPageLoaded)
                {
                    lblZoomValue.Text = e.Value + "X";
                    barcodeScanner.Zoom = (double)e.Value;

                }
            };
        }

        /// <summary>
        /// The flash, scan, pause and zoom controls are enabled together here and disabled together
        /// in DisableControls.
        /// </summary>
        void EnableControls()
        {
            imgCameraFlash.IsEnabled = true;
            imgScanBarcode.IsEnabled = true;
            imgStopCamera.IsEnabled = true;
            zoomSlider.IsEnabled = true;
        }

        void DisableControls()
        {
            imgCameraFlash.IsEnabled = false;
            imgScanBarcode.IsEnabled = false;
            imgStopCamera.IsEnabled = false;
            zoomSlider.IsEnabled = false;
        }
    }
}
