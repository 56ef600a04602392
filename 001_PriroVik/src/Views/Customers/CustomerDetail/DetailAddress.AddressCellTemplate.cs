/*
 * Builds in code the visual tree of one customer-address list cell: a bold header showing the
 * bound code and name, a hidden address row, four hidden contact rows for two phones, fax and
 * email, and a framed GPS row with latitude, longitude and two tappable images. Every text value
 * comes from a binding on the cell's binding context. Tap and appearing events are routed to
 * handlers on `root`, and styles are looked up in `root`'s resources before the application's. Key
 * elements are registered by name in a scope owned by the cell.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Syncfusion.SfBusyIndicator.XForms;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using PriroVik.EntityMain;
using DevExpress.Mobile.Core;

namespace PriroVik.Views.Customers.CustomerDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\Customers\\CustomerDetail\\DetailAddress.xaml")]
    public partial class DetailAddress : CustomControls.mContentPage
    {
        public DetailAddress()
        {
            // Loads the page's XAML; the cell template below is separate and only runs when
            // `LoadDataTemplate` is called.
            InitializeComponent();
        }

        private sealed partial class AddressCellTemplate
        {
            /// <summary>
            /// Each call builds a fresh cell with its own name scope. The same names can therefore
            /// be registered in every cell without clashing.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var viewCustomerAddress = new ViewCell();
                var nameScope = new NameScope();
                NameScope.SetNameScope(viewCustomerAddress, nameScope);

                var stackHeader = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(10, 5, 10, 5),
                    Margin = new Thickness(0, 0, 0, 5)
                };
                var lblCode = CreateBoundLabel("CODE");
                lblCode.FontAttributes = FontAttributes.Bold;
                stackHeader.Children.Add(lblCode);
                // With the format "- {0}", a bound NAME of "North Depot" is shown as "- North
                // Depot" next to the code.
                var lblName = CreateBoundLabel("NAME", "- {0}");
                lblName.FontAttributes = FontAttributes.Bold;
                stackHeader.Children.Add(lblName);

                // The address row and every contact row start hidden. Nothing in this method makes
                // them visible.
                var stackAddr1 = new StackLayout
                {
                    Padding = new Thickness(10, 5, 10, 5),
                    Margin = new Thickness(0, 0, 0, 5),
                    IsVisible = false
                };
                stackAddr1.Children.Add(CreateBoundLabel("ADDR1"));

                var stackTel1 = CreateContactRow(lngCustomer.Phone, "TELNRS1", "Call.png", root.TapTel1_Tapped);
                var stackTel2 = CreateContactRow(lngCustomer.Phone, "TELNRS2", "Call.png", root.TapTel2_Tapped);
                var stackFax1 = CreateContactRow(lngCustomer.Fax, "FAXNR", "Call.png", root.TapFax_Tapped);
                var stackEmail = CreateContactRow(lngCommon.Email, "EMAILADDR", "EMail.png", root.TapEmail_Tapped);

                var gpsGrid = new Grid();
                // Star weights are relative: 2 + 0.5 + 4.9 + 1.3 + 1.3 = 10. The coordinates
                // therefore get 49% of the width, and each icon gets 13%.
                AddColumns(gpsGrid, 2, 0.5, 4.9, 1.3, 1.3);
                gpsGrid.Children.Add(CreateColumn(0, LayoutOptions.Start, CreateTextLabel(lngCustomer.Gps)));
                gpsGrid.Children.Add(CreateColumn(1, LayoutOptions.Start, CreateTextLabel(":")));
                var lblLatitute = CreateBoundLabel("LATITUTE");
                var lblLongtitude = CreateBoundLabel("LONGITUDE");
                // Latitude and longitude are stacked in one column. They are kept in locals so
                // they can be registered by name further down.
                gpsGrid.Children.Add(CreateColumn(2, LayoutOptions.Start, lblLatitute, lblLongtitude));
                var imgGpsUpdate = new Image { Source = "changeCompany.png", HorizontalOptions = LayoutOptions.Start };
                // Here only the images are tappable, unlike the contact rows, where the whole
                // frame takes the tap.
                AddTap(imgGpsUpdate, root.TapGpsUpdate_Tapped);
                gpsGrid.Children.Add(CreateColumn(3, LayoutOptions.Start, imgGpsUpdate));
                var imgGps = new Image { Source = "Location.png", HorizontalOptions = LayoutOptions.End };
                AddTap(imgGps, root.TapGps_Tapped);
                gpsGrid.Children.Add(CreateColumn(4, LayoutOptions.End, imgGps));

                var gpsFrame = new Frame
                {
                    Style = GetStyle("stlFrame"),
                    Padding = new Thickness(5),
                    Content = gpsGrid
                };
                var stackGps = new StackLayout { Margin = new Thickness(0, 0, 0, 15) };
                stackGps.Children.Add(gpsFrame);

                // The order of these `Add` calls sets the top-to-bottom order of the sections
                // inside the cell.
                var content = new StackLayout { Orientation = StackOrientation.Vertical };
                content.Children.Add(stackHeader);
                content.Children.Add(stackAddr1);
                content.Children.Add(stackTel1);
                content.Children.Add(stackTel2);
                content.Children.Add(stackFax1);
                content.Children.Add(stackEmail);
                content.Children.Add(stackGps);

                var frame = new Frame
                {
                    Style = GetStyle("stlFrame"),
                    Padding = new Thickness(10),
                    Content = content
                };
                var cellLayout = new StackLayout { Padding = new Thickness(1) };
                cellLayout.Children.Add(frame);

                viewCustomerAddress.View = cellLayout;
                // The handler is attached per cell, so it runs for each cell that appears.
                viewCustomerAddress.Appearing += root.viewCustomerAddress_Appearing;

                // Registration must follow construction, because each name refers to an element
                // that already exists.
                RegisterName(nameScope, "viewCustomerAddress", viewCustomerAddress);
                RegisterName(nameScope, "stackAddr1", stackAddr1);
                RegisterName(nameScope, "stackTel1", stackTel1);
                RegisterName(nameScope, "stackTel2", stackTel2);
                RegisterName(nameScope, "stackFax1", stackFax1);
                RegisterName(nameScope, "stackEmail", stackEmail);
                RegisterName(nameScope, "stackGps", stackGps);
                RegisterName(nameScope, "lblLatitute", lblLatitute);
                RegisterName(nameScope, "lblLongtitude", lblLongtitude);

                return viewCustomerAddress;
            }

            /// <summary>
            /// Builds one caption, colon, value, icon row. The weights 2 + 0.5 + 6.2 + 1.3 = 10
            /// give the bound value 62% of the width. The row is wrapped in a hidden stack so that
            /// it can be shown or hidden as one unit.
            /// </summary>
            private StackLayout CreateContactRow(string caption, string bindingPath, string icon, EventHandler tapped)
            {
                var grid = new Grid();
                AddColumns(grid, 2, 0.5, 6.2, 1.3);
                grid.Children.Add(CreateColumn(0, LayoutOptions.Start, CreateTextLabel(caption)));
                grid.Children.Add(CreateColumn(1, LayoutOptions.Start, CreateTextLabel(":")));
                grid.Children.Add(CreateColumn(2, LayoutOptions.Start, CreateBoundLabel(bindingPath)));
                var image = new Image { Source = icon, HorizontalOptions = LayoutOptions.End };
                grid.Children.Add(CreateColumn(3, LayoutOptions.End, image));

                var frame = new Frame
                {
                    Style = GetStyle("stlFrame"),
                    Padding = new Thickness(5),
                    Content = grid
                };
                // The recognizer sits on the frame, so a tap anywhere in the row, not only on the
                // icon, raises `tapped`.
                AddTap(frame, tapped);

                var stack = new StackLayout { IsVisible = false };
                stack.Children.Add(frame);
                return stack;
            }

            private Label CreateTextLabel(string text)
            {
                return new Label
                {
                    Text = text,
                    Style = GetStyle("stlLeftLabelMicro")
                };
            }

            private Label CreateBoundLabel(string path, string stringFormat = null)
            {
                var label = new Label { Style = GetStyle("stlLeftLabelMicro") };
                // `stringFormat` may be null, in which case the bound value is shown unformatted.
                label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
                return label;
            }

            private Style GetStyle(string key)
            {
                // A page-level style wins over an application style with the same key.
                // `Application.Current.Resources` is only consulted when `root` has no dictionary
                // or lacks the key.
                if (root.Resources != null && root.Resources.TryGetValue(key, out object value))
                    return (Style)value;
                // The indexer is used here without a `TryGetValue` check. The cast requires the
                // stored value to be a `Style`.
                return (Style)Application.Current.Resources[key];
            }

            private static StackLayout CreateColumn(int column, LayoutOptions horizontalOptions, params View[] children)
            {
                var stack = new StackLayout { HorizontalOptions = horizontalOptions };
                // The column is set as an attached property on the wrapper stack, so all
                // `children` share that one grid column.
                Grid.SetColumn(stack, column);
                foreach (var child in children)
                    stack.Children.Add(child);
                return stack;
            }

            private static void AddColumns(Grid grid, params double[] stars)
            {
                // Columns are appended in argument order. The first weight maps to column 0, which
                // matches the indexes passed to `CreateColumn`.
                foreach (var star in stars)
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(star, GridUnitType.Star) });
            }

            private static void AddTap(View view, EventHandler tapped)
            {
                // A new recognizer is created per view, so each view raises `tapped`
                // independently.
                var tap = new TapGestureRecognizer();
                tap.Tapped += tapped;
                view.GestureRecognizers.Add(tap);
            }

            private static void RegisterName(INameScope nameScope, string name, Element element)
            {
                nameScope.RegisterName(name, element);
                // An existing `StyleId` is kept; only a null one is filled with the registered
                // name.
                if (element.StyleId == null)
                    element.StyleId = name;
            }
        }
    }
}
