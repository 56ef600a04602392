/*
 * Builds the visit page's layout in code: customer and address fields bound to the binding
 * context, an attachment thumbnail strip, visit buttons and a busy indicator, with click and tap
 * handlers attached.
 */
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.EntityMain;
using MobileLanguages.Language;
using Plugin.Media;
using PriroVik;
using PriroVik.Helper;
using Xamarin.Essentials;
using Plugin.DeviceInfo;
using Acr.UserDialogs;
using Newtonsoft.Json;
using PriroVik.CustomControls;
using MobileLanguages;

namespace PriroVik.Views.Visit_Advanced
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedVisitPage : mContentPage
    {
        private byte[] imgByteSignature { get; set; }
        public AdvancedVisitPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Captions bind to "." and pass their text as the converter parameter.
        /// </summary>
        private void InitializeComponent()
        {
            var strToUpper = new ConvertStringToUpper();
            Resources = new ResourceDictionary();
            Resources.Add("strToUpper", strToUpper);

            Style StyleOf(string key) => (Style)Application.Current.Resources[key];

            Binding UpperBinding(string caption) =>
                new Binding(".", converter: strToUpper, converterParameter: caption);

            Grid CreateInfoGrid()
            {
                var grid = new Grid();
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(7, GridUnitType.Star) });
                return grid;
            }

            Label CreateCaption(string caption)
            {
                var label = new Label { Style = StyleOf("stlLeftLabelMicro") };
                label.SetBinding(Label.TextProperty, UpperBinding(caption));
                return label;
            }

            Label CreateColon() => new Label { Text = ":", Style = StyleOf("stlLeftLabelMicro") };

            // Customer information
            var customerGrid = CreateInfoGrid();
            customerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            customerGrid.Children.Add(CreateCaption(MobileLanguages.Language.Customer.lngCustomer.Code), 0, 0);
            customerGrid.Children.Add(CreateColon(), 1, 0);
            lblCustomerCode = new Label { Style = StyleOf("stlLeftLabelMicro") };
            lblCustomerCode.SetBinding(Label.TextProperty, "CustomerCode");
            customerGrid.Children.Add(lblCustomerCode, 2, 0);
            customerGrid.Children.Add(CreateCaption(MobileLanguages.Language.Customer.lngCustomer.Name), 0, 1);
            customerGrid.Children.Add(CreateColon(), 1, 1);
            txtCustomerName = new mEntry
            {
                Style = StyleOf("stlEntryMicro"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            txtCustomerName.SetBinding(Entry.TextProperty, "CustomerName");
            customerGrid.Children.Add(txtCustomerName, 2, 1);

            frmCustomerInfo = new Frame
            {
                Style = StyleOf("stlFrame"),
                Padding = new Thickness(10, 10, 10, 10),
                Content = customerGrid
            };
            var customerStack = new StackLayout
            {
                Padding = new Thickness(10, 0, 10, 0),
                Margin = new Thickness(0, 10, 0, 1),
                Orientation = StackOrientation.Vertical
            };
            customerStack.Children.Add(frmCustomerInfo);

            // Address
            var addressGrid = CreateInfoGrid();
            addressGrid.Children.Add(CreateCaption(MobileLanguages.Language.Customer.lngCustomer.Address), 0, 0);
            addressGrid.Children.Add(CreateColon(), 1, 0);
            txtAddress = new mEditor
            {
                Style = StyleOf("stlEditorMicro"),
                HeightRequest = 120
            };
            txtAddress.SetBinding(Editor.TextProperty, "Address");
            addressGrid.Children.Add(txtAddress, 2, 0);

            var addressFrame = new Frame
            {
                Style = StyleOf("stlFrame"),
                Padding = new Thickness(10, 5, 10, 5),
                Content = addressGrid
            };
            var addressStack = new StackLayout { Padding = new Thickness(10, 0, 10, 0) };
            addressStack.Children.Add(addressFrame);

            stackCustomArea = new StackLayout();

            // Attachments
            var attachmentGrid = CreateInfoGrid();
            attachmentGrid.Children.Add(CreateCaption(MobileLanguages.Language.Customer.lngCustomer.Additions), 0, 0);
            attachmentGrid.Children.Add(CreateColon(), 1, 0);
            stackImages = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 64,
                Spacing = 20
            };
            stackMiniPictures = new StackLayout { Padding = new Thickness(10, 0, 10, 0) };
            stackMiniPictures.Children.Add(new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                Content = stackImages
            });
            attachmentGrid.Children.Add(stackMiniPictures, 2, 0);

            var attachmentFrame = new Frame
            {
                Style = StyleOf("stlFrame"),
                Padding = new Thickness(10, 5, 10, 5),
                Margin = new Thickness(2),
                Content = attachmentGrid
            };
            var attachmentTap = new TapGestureRecognizer();
            attachmentTap.Tapped += frmAttacment_Tapped;
            attachmentFrame.GestureRecognizers.Add(attachmentTap);
            var attachmentStack = new StackLayout { Padding = new Thickness(10, 0, 10, 0) };
            attachmentStack.Children.Add(attachmentFrame);

            stackMain = new StackLayout();
            stackMain.Children.Add(customerStack);
            stackMain.Children.Add(addressStack);
            stackMain.Children.Add(stackCustomArea);
            stackMain.Children.Add(attachmentStack);

            var scrollContent = new StackLayout();
            scrollContent.Children.Add(stackMain);
            scrollContent.Children.Add(new StackLayout { Margin = new Thickness(15) });

            var contentStack = new StackLayout { Orientation = StackOrientation.Vertical };
            contentStack.Children.Add(new ScrollView { Content = scrollContent });

            // Buttons
            btnGetGPS = new Button
            {
                Margin = new Thickness(2),
                Style = StyleOf("stlButtonMicro")
            };
            btnGetGPS.SetBinding(Button.TextProperty, UpperBinding(MobileLanguages.Language.Customer.lngCustomer.FindAddress));
            btnGetGPS.Clicked += btnGetGPS_Clicked;

            btnSaveVisit = new Button
            {
                Margin = new Thickness(2),
                Style = StyleOf("stlButtonMicro")
            };
            btnSaveVisit.SetBinding(Button.TextProperty, UpperBinding(MobileLanguages.Language.Customer.lngCustomer.CompleteVisit));
            btnSaveVisit.Clicked += btnSaveVisit_Clicked;

            btnCancelVisit = new Button
            {
                Margin = new Thickness(2),
                Style = StyleOf("stlButtonCloseMicro")
            };
            btnCancelVisit.SetBinding(Button.TextProperty, UpperBinding(MobileLanguages.Language.Common.lngCommon.Cancel));
            btnCancelVisit.Clicked += btnCancelVisit_Clicked;

            var buttonStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(10, 10, 10, 15),
                Orientation = StackOrientation.Vertical
            };
            buttonStack.Children.Add(btnGetGPS);
            buttonStack.Children.Add(btnSaveVisit);
            buttonStack.Children.Add(btnCancelVisit);

            // Busy indicator
            indicator = new SfBusyIndicator { Style = StyleOf("stlIndicator") };
            var indicatorStack = new StackLayout();
            indicatorStack.Children.Add(indicator);

            stackManin = new StackLayout { Orientation = StackOrientation.Vertical };
            stackManin.Children.Add(contentStack);
            stackManin.Children.Add(buttonStack);
            stackManin.Children.Add(indicatorStack);

            Content = stackManin;

            // the names the fields answer to, as x:Name gives them on a XAML page
            txtCustomerName.StyleId = nameof(txtCustomerName); txtAddress.StyleId = nameof(txtAddress); btnGetGPS.StyleId = nameof(btnGetGPS); btnSaveVisit.StyleId = nameof(btnSaveVisit); btnCancelVisit.StyleId = nameof(btnCancelVisit);
        }
    }
}
