/*
 * Builds a full-screen camera popup entirely in code, with no XAML markup, and binds a barcode
 * scanner view to a ScannerViewModel. The view model drives the scanner's preview, torch, decoder
 * and zoom, and receives its preview-activated and barcode-decoded commands. The pause, scan and
 * flash images forward taps to the view model's toggle commands. A RelativeLayout places the
 * overlays (close button, scan frame, scan line, zoom slider, result label and buttons) as
 * fractions of the page size. The constructor also stores the page in a shared global slot.
 */
namespace PriroVik.Views.Camera
{
    using System;
    using System.IO;
    using System.Text;
    using Xamarin.Essentials;
    using MobileLanguages.Language.Main;
    using Plugin.Media;
    using Plugin.Media.Abstractions;
    using Plugin.SimpleAudioPlayer;
    using ZXing;
    using DevExpress.Mobile.DataGrid.Editors;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Rg.Plugins.Popup.Extensions;
    using Rg.Plugins.Popup.Animations;
    using Rg.Plugins.Popup.Enums;

    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class CameraPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        #region Properties
        private bool initialized = false;
        public bool Initialized { get => initialized; set => initialized = value; }

        private string imageName = "";
        public string ImageName { get => imageName; set => imageName = value; }

        private MediaFile file;
        public MediaFile File { get => file; set => file = value; }

        private string mainPath = "PhotoCapture";
        public string MainPath { get => mainPath; set => mainPath = value; }

        private bool isContinuousReading;
        public bool IsContinuousReading { get => isContinuousReading; set => isContinuousReading = value; }

        #endregion



        #region Controls
        private StackLayout stackMain;
        private Mim.Barcode.BarcodeScanner barcodeScanner;
        private Image imgCloseCamera;
        private Lottie.Forms.AnimationView anmCheck;
        private Label lblZoomValue;
        private Syncfusion.SfRangeSlider.XForms.SfRangeSlider zoomSlider;
        private ActivityIndicator indicator;
        private Label lblResult;
        private Image imgStopCamera;
        private Label lblScannerStatus;
        private Image imgScanBarcode;
        private Image imgCameraFlash;
        private Syncfusion.XForms.Buttons.SfCheckBox chkSerialRead;
        #endregion



        #region Constructor
        public CameraPage()
        {
            InitializeComponent();
            // Publishes this instance in AccountingGlobals.CameraPageModal, replacing any page
            // stored there earlier.
            AccountingGlobals.CameraPageModal = this;
            // InitializeComponent has already assigned a new ScannerViewModel, so this cast
            // succeeds and the same instance stays the context.
            BindingContext = (ScannerViewModel)BindingContext;
        }
        #endregion



        #region Layout
        /// <summary>
        /// BindingContext is set before any SetBinding call, so each binding resolves against the
        /// view model as soon as it is created.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("boolConverter", new inverseBoolConverter());

            SizeChanged += OnCameraPageSizeChanged;

            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Center,
                DurationIn = 100,
                EasingIn = Easing.CubicIn
            };

            BindingContext = new ScannerViewModel();

            RelativeLayout mainLayout = new RelativeLayout();

            stackMain = new StackLayout
            {
                BackgroundColor = Color.White
            };
            mainLayout.Children.Add(stackMain,
                null,
                null,
                Constraint.RelativeToParent(parent => parent.Width * 1),
                Constraint.RelativeToParent(parent => parent.Height * 1));

            barcodeScanner = new Mim.Barcode.BarcodeScanner();
            barcodeScanner.SetBinding(Mim.Barcode.BarcodeScanner.PreviewActivatedCommandProperty, new Binding("PreviewActivatedCommand"));
            barcodeScanner.SetBinding(Mim.Barcode.BarcodeScanner.BarcodeDecodedCommandProperty, new Binding("BarcodeDecodedCommand"));
            barcodeScanner.SetBinding(Mim.Barcode.BarcodeScanner.PreviewActiveProperty, new Binding("Preview"));
            barcodeScanner.SetBinding(Mim.Barcode.BarcodeScanner.TorchProperty, new Binding("Torch"));
            barcodeScanner.SetBinding(Mim.Barcode.BarcodeScanner.BarcodeDecoderProperty, new Binding("Decoder"));
            barcodeScanner.SetBinding(Mim.Barcode.BarcodeScanner.ZoomProperty, new Binding("Zoom"));
            mainLayout.Children.Add(barcodeScanner,
                Constraint.RelativeToParent(parent => parent.Width * 0.005),
                Constraint.RelativeToParent(parent => parent.Height * 0.004),
                Constraint.RelativeToParent(parent => parent.Width * 0.99),
                Constraint.RelativeToParent(parent => parent.Height * 0.993));

            StackLayout stackClose = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Padding = Device.RuntimePlatform == Device.iOS
                    ? new Thickness(8, 25, 0, 0)
                    : Device.RuntimePlatform == Device.Android
                        ? new Thickness(8, 8, 0, 0)
                        : new Thickness(0)
            };
            imgCloseCamera = new Image
            {
                Source = "Close.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            TapGestureRecognizer closeTap = new TapGestureRecognizer();
            closeTap.Tapped += imgCloseCamera_Tapped;
            imgCloseCamera.GestureRecognizers.Add(closeTap);
            stackClose.Children.Add(imgCloseCamera);
            mainLayout.Children.Add(stackClose,
                Constraint.RelativeToParent(parent => parent.Width * 0 + 2),
                Constraint.RelativeToParent(parent => parent.Height * 0 + 2));

            Label lblFocusMessage = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = lngMainMessage.FocusCameraMessage,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
            };
            mainLayout.Children.Add(lblFocusMessage,
                Constraint.RelativeToParent(parent => parent.Width * 0.1),
                Constraint.RelativeToParent(parent => parent.Height * 0.03 - 1),
                Constraint.RelativeToParent(parent => parent.Width * 0.8),
                Constraint.RelativeToParent(parent => parent.Height * 0.4));

            Frame frmScanArea = new Frame
            {
                Style = (Style)Application.Current.Resources["stlFrame"],
                BackgroundColor = Color.Transparent,
                BorderColor = Color.White,
                CornerRadius = 7,
                IsVisible = Device.RuntimePlatform == Device.Android
            };
            mainLayout.Children.Add(frmScanArea,
                Constraint.RelativeToParent(parent => parent.Width * 0.1),
                Constraint.RelativeToParent(parent => parent.Height * 0.1 - 1),
                Constraint.RelativeToParent(parent => parent.Width * 0.8),
                Constraint.RelativeToParent(parent => parent.Height * 0.3));

            anmCheck = new Lottie.Forms.AnimationView
            {
                Animation = "done.json",
                Loop = true,
                AutoPlay = true,
                HeightRequest = 250,
                WidthRequest = 250,
                IsVisible = false
            };
            Grid.SetRow(anmCheck, 1);
            anmCheck.SetValue(Lottie.Forms.AnimationView.IsPlayingProperty, false);
            mainLayout.Children.Add(anmCheck,
                Constraint.RelativeToParent(parent => parent.Width * 0.1),
                Constraint.RelativeToParent(parent => parent.Height * 0.05 - 1),
                Constraint.RelativeToParent(parent => parent.Width * 0.8));

            StackLayout stackZoom = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 1,
                VerticalOptions = LayoutOptions.Center
            };
            lblZoomValue = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                Text = "",
                HeightRequest = 24,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            stackZoom.Children.Add(lblZoomValue);
            zoomSlider = new Syncfusion.SfRangeSlider.XForms.SfRangeSlider
            {
                HeightRequest = 300,
                WidthRequest = 85,
                Minimum = 0,
                LabelPlacement = Syncfusion.SfRangeSlider.XForms.LabelPlacement.BottomRight,
                ShowValueLabel = false,
                SnapsTo = Syncfusion.SfRangeSlider.XForms.SnapsTo.None,
                Orientation = Syncfusion.SfRangeSlider.XForms.Orientation.Vertical,
                ToolTipPlacement = Syncfusion.SfRangeSlider.XForms.ToolTipPlacement.TopLeft,
                ValuePlacement = Syncfusion.SfRangeSlider.XForms.ValuePlacement.BottomRight,
                TickPlacement = Syncfusion.SfRangeSlider.XForms.TickPlacement.None,
                ShowRange = false,
                ShowCustomLabel = false,
                TrackSelectionColor = Color.Green,
                TrackColor = Color.White,
                LabelColor = Color.White,
                KnobColor = Color.Maroon
            };
            stackZoom.Children.Add(zoomSlider);
            Constraint zoomX = Device.Idiom == TargetIdiom.Tablet
                ? Constraint.RelativeToParent(parent => parent.Width * 1 - 90)
                : Device.Idiom == TargetIdiom.Phone
                    ? Constraint.RelativeToParent(parent => parent.Width * 1 - 70)
                    : null;
            Constraint zoomY = Device.Idiom == TargetIdiom.Tablet
                ? Constraint.RelativeToParent(parent => parent.Height * 1 - 350)
                : Device.Idiom == TargetIdiom.Phone
                    ? Constraint.RelativeToParent(parent => parent.Height * 1 - 320)
                    : null;
            mainLayout.Children.Add(stackZoom, zoomX, zoomY);

            indicator = new ActivityIndicator();
            indicator.SetBinding(ActivityIndicator.IsRunningProperty,
                new Binding("Initialized", converter: (IValueConverter)Resources["boolConverter"]));
            mainLayout.Children.Add(indicator,
                Constraint.RelativeToParent(parent => parent.Width * 0.5 - 25),
                Constraint.RelativeToParent(parent => parent.Height * 0.5 - 25));

            BoxView scanLine = new BoxView
            {
                Color = Color.Red,
                HeightRequest = 1
            };
            mainLayout.Children.Add(scanLine,
                Constraint.RelativeToParent(parent => parent.Width * 0.1),
                Constraint.RelativeToParent(parent => parent.Height * 0.5 - 1),
                Constraint.RelativeToParent(parent => parent.Width * 0.8));

            lblResult = new Label
            {
                Text = "",
                TextColor = Color.White,
                Style = (Style)Application.Current.Resources["stlLeftLabelSmall"]
            };
            mainLayout.Children.Add(lblResult,
                Constraint.RelativeToParent(parent => parent.Width * 0.1),
                Constraint.RelativeToParent(parent => parent.Height * 0.5 - 1));

            StackLayout stackButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            imgStopCamera = new Image
            {
                WidthRequest = 75,
                HeightRequest = 24,
                Source = "Pause.png",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            TapGestureRecognizer stopTap = new TapGestureRecognizer();
            stopTap.Tapped += imgStopCamera_Tapped;
            stopTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TogglePreviewCommand"));
            imgStopCamera.GestureRecognizers.Add(stopTap);
            stackButtons.Children.Add(imgStopCamera);

            StackLayout stackScan = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            lblScannerStatus = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                Text = "",
                TextColor = Color.White
            };
            stackScan.Children.Add(lblScannerStatus);
            imgScanBarcode = new Image
            {
                WidthRequest = 75,
                HeightRequest = 50,
                Source = "StartScan.png",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            TapGestureRecognizer scanTap = new TapGestureRecognizer();
            scanTap.Tapped += imgScanBarcode_Tapped;
            scanTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleDecoderCommand"));
            imgScanBarcode.GestureRecognizers.Add(scanTap);
            stackScan.Children.Add(imgScanBarcode);
            stackButtons.Children.Add(stackScan);

            imgCameraFlash = new Image
            {
                WidthRequest = 75,
                HeightRequest = 24,
                Source = "Flash.png",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            TapGestureRecognizer flashTap = new TapGestureRecognizer();
            flashTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleTorchCommand"));
            flashTap.Tapped += imgCameraFlash_Tapped;
            imgCameraFlash.GestureRecognizers.Add(flashTap);
            stackButtons.Children.Add(imgCameraFlash);

            mainLayout.Children.Add(stackButtons,
                Constraint.RelativeToParent(parent => parent.Width * 0.5 - 120),
                Constraint.RelativeToParent(parent => parent.Height * 1 - 120));

            chkSerialRead = new Syncfusion.XForms.Buttons.SfCheckBox
            {
                Text = lngMain.ContinuousReading,
                Margin = new Thickness(10, 0, 0, 0),
                IsChecked = false,
                FontSize = 10,
                TextColor = Color.White,
                UncheckedColor = Color.White,
                IsVisible = false
            };
            mainLayout.Children.Add(chkSerialRead,
                Constraint.RelativeToParent(parent => parent.Width * 0 + 0),
                Constraint.RelativeToParent(parent => parent.Height * 1 - 50));

            Content = mainLayout;
        }
        #endregion



        #region Camera Methods

        private void imgStopCamera_Tapped(object sender, EventArgs e)
        {
            
        }
        private void imgScanBarcode_Tapped(object sender, EventArgs e)
        {
           
        }

        private void CheckBox_StateChanged(object sender, Syncfusion.XForms.Buttons.StateChangedEventArgs e)
        {
            // Copies the checkbox state into the global continuous-reading flag, setting it true
            // when checked and false otherwise.
            if (e.IsChecked == true)
            {
                AccountingGlobals.IsContinuousReadingBarcode = true;
            }
            else
            {
                AccountingGlobals.IsContinuousReadingBarcode = false;
            }
        }

        


        private void imgCameraFlash_Tapped(object sender, EventArgs e)
        {
            
        }

        private void imgCloseCamera_Tapped(object sender, EventArgs e)
        {
            
            Close();
        }

        private void OnCameraPageSizeChanged(object sender, EventArgs e)
        {
            OrientationType orientation = DeviceInformations.GetOrientation();
            switch (orientation)
            {
                case OrientationType.Portrait:
                    {
                      
                    }
                    break;
            }
        }

        #endregion
    }
}
