/*
 * Builds the row template for a list of fiches on the order confirmation page. Each row is a
 * ViewCell holding a framed two-column grid: customer name, date, totals with currency and a
 * document-number line on the left, and a status image on the right. Labels bind to the row item's
 * CUSTOMERNAME, DATE, NET_TOTAL, TRNET and TRCURRCODE properties through converters taken from
 * application resources. The document-number and status elements are registered under string names
 * in a scope private to each cell, and the cell's Appearing event is wired to
 * viewFicheList_Appearing.
 */
using MobileLanguages;
using MobileLanguages.Language.Common;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.OrderDelivery.OrderConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirm : CustomControls.mContentPage
    {
        /// <summary>
        /// The factory lambda passed to DataTemplate runs once for each cell the list creates, so
        /// every row gets its own controls and its own name scope rather than sharing instances.
        /// </summary>
        private DataTemplate CreateFicheListTemplate()
        {
            DataTemplate viewFicheList = new DataTemplate(() =>
            {
                var viewCell = new ViewCell { StyleId = "viewFicheList" };
                // A separate NameScope per cell keeps names such as "lblDocumentNumber" unique
                // within one row. Registering them in a single shared scope would collide as soon
                // as a second row is built.
                var nameScope = new NameScope();
                NameScope.SetNameScope(viewCell, nameScope);
                // The handler is attached before the content exists, but the cell only appears
                // after being returned, by which time View is assigned.
                viewCell.Appearing += viewFicheList_Appearing;

                var stackCell = new StackLayout
                {
                    Padding = 1,
                };

                var frame = new Frame
                {
                    Padding = 15,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Style = (Style)Application.Current.Resources["stlFrame"]
                };

                Grid grid = new Grid();
                // Star widths split the row 9:1. For example, 400 units of width gives 360 to the
                // text column and 40 to the status column.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                StackLayout stackLeft = new StackLayout();
                Grid.SetColumn(stackLeft, 0);
                Grid.SetRow(stackLeft, 0);

                Label lblCustomerName = new Label
                {
                    Style = (Style)Application.Current.Resources["stlLeftLabelMicro"],
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                lblCustomerName.SetBinding(Label.TextProperty, new Binding("CUSTOMERNAME"));
                // A dynamic resource, unlike the static Style lookups, lets the colour follow
                // later changes to "MaroonWhiteSmokeColor" on rows that already exist.
                lblCustomerName.SetDynamicResource(Label.TextColorProperty, "MaroonWhiteSmokeColor");

                StackLayout stackDate = new StackLayout
                {
                    Orientation = StackOrientation.Vertical
                };
                Label lblDate = new Label
                {
                    Style = (Style)Application.Current.Resources["stlLeftLabelMicro"],
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                // The localized Date caption goes to the "strFormat" converter as its parameter,
                // together with the bound DATE value.
                lblDate.SetBinding(Label.TextProperty, new Binding("DATE", converter: (IValueConverter)Application.Current.Resources["strFormat"], converterParameter: lngCommon.Date));

                StackLayout stackTotal = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };
                Label lblTotal = new Label
                {
                    Style = (Style)Application.Current.Resources["stlLeftLabelMicro"],
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };
                // NET_TOTAL and TRNET both pass through "strFormatForTotal", but with different
                // captions: Total here and Currency for TRNET.
                lblTotal.SetBinding(Label.TextProperty, new Binding("NET_TOTAL", converter: (IValueConverter)Application.Current.Resources["strFormatForTotal"], converterParameter: MobileLanguages.Language.Common.lngCommon.Total));

                // The two-space label only separates the net total from the transaction amount in
                // the horizontal row.
                Label lblSpace = new Label
                {
                    Text = "  "
                };

                Label lblTrNet = new Label
                {
                    Style = (Style)Application.Current.Resources["stlLeftLabelMicro"],
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };
                lblTrNet.SetBinding(Label.TextProperty, new Binding("TRNET", converter: (IValueConverter)Application.Current.Resources["strFormatForTotal"], converterParameter: MobileLanguages.Language.Main.lngMain.Currency));

                Label lblMoney = new Label
                {
                    Style = (Style)Application.Current.Resources["stlLeftLabelMicro"],
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };  // ıslem tutarı + islem para birimiyle göster
                lblMoney.SetBinding(Label.TextProperty, new Binding("TRCURRCODE"));

                // The label starts empty and has no binding, so its text can only be set by code
                // that reaches it through its registered name.
                Label lblDocumentNumber = new Label
                {
                    StyleId = "lblDocumentNumber",
                    Text = "",
                    Style = (Style)Application.Current.Resources["stlLeftLabelMicro"],
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };

                StackLayout stackDocumentNumber = new StackLayout
                {
                    StyleId = "stackDocumentNumber"
                };

                StackLayout stackStatus = new StackLayout
                {
                    StyleId = "stackStatus"
                };
                // The status stack sits in column 1, the narrow 1-star column next to the text.
                Grid.SetColumn(stackStatus, 1);
                Grid.SetRow(stackStatus, 0);

                Image imgStatus = new Image
                {
                    StyleId = "imgStatus",
                    Source = new ImageSourceConverter().ConvertFromInvariantString("Save.png") as ImageSource,
                    WidthRequest = 36,
                    HeightRequest = 36,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.End
                };

                // These strings must match exactly the names used for lookups in the cell's scope.
                // Renaming one here without changing the lookup leaves that element unreachable.
                nameScope.RegisterName("viewFicheList", viewCell);
                nameScope.RegisterName("stackDocumentNumber", stackDocumentNumber);
                nameScope.RegisterName("lblDocumentNumber", lblDocumentNumber);
                nameScope.RegisterName("stackStatus", stackStatus);
                nameScope.RegisterName("imgStatus", imgStatus);

                // The resulting tree is stackCell, then frame, then grid. The grid holds stackLeft
                // and stackStatus. stackDate nests the date, the totals row and the
                // document-number stack under the customer name.
                grid.Children.Add(stackLeft);
                grid.Children.Add(stackStatus);
                frame.Content = grid;
                stackCell.Children.Add(frame);
                stackLeft.Children.Add(lblCustomerName);
                stackLeft.Children.Add(stackDate);
                stackDate.Children.Add(lblDate);
                stackDate.Children.Add(stackTotal);
                stackTotal.Children.Add(lblTotal);
                stackTotal.Children.Add(lblSpace);
                stackTotal.Children.Add(lblTrNet);
                stackTotal.Children.Add(lblMoney);

                stackDate.Children.Add(stackDocumentNumber);
                stackDocumentNumber.Children.Add(lblDocumentNumber);

                stackStatus.Children.Add(imgStatus);
                // The view is assigned last, so the returned cell is complete before the list
                // shows it.
                viewCell.View = stackCell;
                
                return viewCell;
            });

            return viewFicheList;
        }
    }
}
