/*
 * Builds in code the row template for a fiche list: a ViewCell with its own name scope that holds
 * a framed three-column grid with an icon, the bound customer, date, salesman and total labels,
 * and a transferred icon. Several stacks and labels start hidden or empty, are not bound, and are
 * registered by name in the cell's scope so they can be looked up per row. The
 * viewFicheList_Appearing handler is attached to each cell's Appearing event. Every style and
 * converter is resolved through FindStaticResource, which checks the page resources and then the
 * application resources.
 */
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Fiche;
using Rg.Plugins.Popup.Contracts;
using Syncfusion.XForms.Buttons;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche.Search
{
    public partial class SearchFicheList : PriroVik.CustomControls.mContentPage
    {
        private object LoadDataTemplate()
        {
            // Each call creates a new cell with a new NameScope, so the same names can be
            // registered again for every row without sharing a scope with the page or with other
            // rows.
            ViewCell viewCell = new ViewCell();
            Xamarin.Forms.Internals.NameScope nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(viewCell, nameScope);
            RegisterTemplateName(nameScope, "viewFicheList", viewCell);
            // The handler is attached per cell instance and fires each time that cell appears.
            viewCell.Appearing += viewFicheList_Appearing;

            StackLayout rootLayout = new StackLayout
            {
                Padding = new Thickness(1)
            };

            Frame frame = new Frame
            {
                Padding = new Thickness(15),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Style = (Style)FindStaticResource("stlFrame")
            };

            Grid grid = new Grid();
            // The stars total 10, so the icon column gets 1.5/10 = 15% of the width, the details
            // column 75% and the transferred column 10%.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(7.5, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Row 0 sizes to its content; row 1 takes the remaining height and holds only the
            // transfer-error stack.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            StackLayout stackIcon = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(stackIcon, 0);
            Grid.SetRow(stackIcon, 0);
            stackIcon.Children.Add(new Image
            {
                Source = "ListItem.png",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center
            });
            grid.Children.Add(stackIcon);

            StackLayout stackDetails = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };
            Grid.SetColumn(stackDetails, 1);
            Grid.SetRow(stackDetails, 0);

            StackLayout stackCustomer = new StackLayout();
            Label lblCustomerName = CreateMicroLabel();
            // Bindings are by property name on the row's binding context; no source is given, so
            // they resolve against each item the list assigns to the cell.
            lblCustomerName.SetBinding(Label.TextProperty, new Binding("CUSTOMERNAME"));
            lblCustomerName.FontAttributes = FontAttributes.Bold;
            lblCustomerName.SetDynamicResource(Label.TextColorProperty, "MaroonWhiteSmokeColor");
            stackCustomer.Children.Add(lblCustomerName);
            stackDetails.Children.Add(stackCustomer);

            StackLayout stackInfo = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };

            StackLayout stackDateSalesman = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            Label lblDate = CreateMicroLabel();
            // DATE is passed through the converter stored under "strFormat" with lngCommon.Date as
            // its parameter; if that key is missing, building the template throws.
            lblDate.SetBinding(Label.TextProperty, new Binding("DATE", converter: (IValueConverter)FindStaticResource("strFormat"), converterParameter: lngCommon.Date));
            stackDateSalesman.Children.Add(lblDate);
            Label lblSeparator = CreateMicroLabel();
            lblSeparator.Text = "/";
            stackDateSalesman.Children.Add(lblSeparator);
            Label lblSalesman = CreateMicroLabel();
            lblSalesman.SetBinding(Label.TextProperty, new Binding("SALESMAN_NAME"));
            lblSalesman.LineBreakMode = LineBreakMode.WordWrap;
            stackDateSalesman.Children.Add(lblSalesman);
            stackInfo.Children.Add(stackDateSalesman);

            StackLayout stackNetTotal = new StackLayout();
            Label lblNetTotal = CreateMicroLabel();
            // NET_TOTAL here and TRNET below share the "strFormatForTotal" converter and differ
            // only in the parameter passed.
            lblNetTotal.SetBinding(Label.TextProperty, new Binding("NET_TOTAL", converter: (IValueConverter)FindStaticResource("strFormatForTotal"), converterParameter: lngFiche.GeneralTotal));
            stackNetTotal.Children.Add(lblNetTotal);
            stackInfo.Children.Add(stackNetTotal);

            StackLayout stackCurrencyTotal = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            Label lblCurrencyTotal = CreateMicroLabel();
            lblCurrencyTotal.SetBinding(Label.TextProperty, new Binding("TRNET", converter: (IValueConverter)FindStaticResource("strFormatForTotal"), converterParameter: lngFiche.CurrencyTotal));
            stackCurrencyTotal.Children.Add(lblCurrencyTotal);
            Label lblCurrencyCode = CreateMicroLabel();
            lblCurrencyCode.SetBinding(Label.TextProperty, new Binding("TRCURRCODE"));
            stackCurrencyTotal.Children.Add(lblCurrencyCode);
            stackInfo.Children.Add(stackCurrencyTotal);

            // This stack starts hidden and its label empty and unbound, so it shows only if code
            // finds it by name and fills it.
            StackLayout stackDocumentNumber = new StackLayout
            {
                IsVisible = false
            };
            RegisterTemplateName(nameScope, "stackDocumentNumber", stackDocumentNumber);
            Label lblDocumentNumber = CreateMicroLabel();
            RegisterTemplateName(nameScope, "lblDocumentNumber", lblDocumentNumber);
            lblDocumentNumber.Text = "";
            stackDocumentNumber.Children.Add(lblDocumentNumber);
            stackInfo.Children.Add(stackDocumentNumber);

            StackLayout stackOrderStatus = new StackLayout
            {
                IsVisible = false
            };
            RegisterTemplateName(nameScope, "stackOrderStatus", stackOrderStatus);
            Label lblOrderStatus = CreateMicroLabel();
            RegisterTemplateName(nameScope, "lblOrderStatus", lblOrderStatus);
            lblOrderStatus.Text = "";
            // The colour is set directly rather than taken from the micro style.
            lblOrderStatus.TextColor = Color.Maroon;
            stackOrderStatus.Children.Add(lblOrderStatus);
            stackInfo.Children.Add(stackOrderStatus);

            stackDetails.Children.Add(stackInfo);
            grid.Children.Add(stackDetails);

            // Unlike the other named stacks, this one is visible by default.
            StackLayout stackTransferred = new StackLayout();
            RegisterTemplateName(nameScope, "stackTransferred", stackTransferred);
            Grid.SetColumn(stackTransferred, 2);
            Grid.SetRow(stackTransferred, 0);
            stackTransferred.Children.Add(new Image
            {
                Source = "Save.png",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            });
            grid.Children.Add(stackTransferred);

            StackLayout stackTransferError = new StackLayout
            {
                IsVisible = false
            };
            RegisterTemplateName(nameScope, "stackTransferError", stackTransferError);
            Grid.SetColumn(stackTransferError, 0);
            // Spanning all three columns in row 1 puts the error text under the icon, the details
            // and the transferred icon.
            Grid.SetColumnSpan(stackTransferError, 3);
            Grid.SetRow(stackTransferError, 1);
            Label lblTransferError = CreateMicroLabel();
            RegisterTemplateName(nameScope, "lblTransferError", lblTransferError);
            lblTransferError.Text = "";
            stackTransferError.Children.Add(lblTransferError);
            grid.Children.Add(stackTransferError);

            // The tree is assembled inside out: grid into frame, frame into the padded root stack,
            // root stack into the cell.
            frame.Content = grid;
            rootLayout.Children.Add(frame);
            viewCell.View = rootLayout;
            return viewCell;
        }

        /// <summary>
        /// Returns a new label on every call, so no label is shared between cells; the style is
        /// looked up again each time.
        /// </summary>
        private Label CreateMicroLabel()
        {
            return new Label
            {
                Style = (Style)FindStaticResource("stlLeftLabelMicro"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
        }

        /// <summary>
        /// Registers the element in the given scope and copies the name into StyleId only when
        /// StyleId is null, so a StyleId that is already set is kept.
        /// </summary>
        private static void RegisterTemplateName(Xamarin.Forms.Internals.INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        /// <summary>
        /// Page resources are checked before application resources, so a key defined in both, for
        /// example "stlFrame", resolves to the page's value.
        /// </summary>
        private object FindStaticResource(string key)
        {
            object value;
            // A null Resources dictionary is skipped rather than dereferenced, and the lookup
            // falls through to the application.
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            // No default is returned, so any missing key stops the whole template build with a
            // KeyNotFoundException that names the key.
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }
    }
}
