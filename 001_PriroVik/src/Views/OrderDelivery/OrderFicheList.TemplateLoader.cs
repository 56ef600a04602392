/*
 * Builds, in code, the list-row cell for delivery order fiches: a ViewCell holding a framed
 * two-column grid with an icon, a stack of bound field labels and a hidden error row beneath them.
 * LoadDataTemplate assembles the whole tree and returns the cell, calling CreateFieldLabel for
 * each bound field. Both methods get styles and the converter through FindResource, which searches
 * root's resources before the application's. Every cell built here sends its Appearing event to a
 * handler on root.
 */
namespace PriroVik.Views.OrderDelivery {
    
    
    public partial class OrderFicheList : global::PriroVik.CustomControls.mContentPage {

        private sealed partial class zn {

            /// <summary>
            /// Searches two levels in turn: root's own ResourceDictionary first, then
            /// Application.Current's. A null root, a null application or a null Resources
            /// collection skips that level instead of failing. So a page-level key shadows an
            /// application key with the same name.
            /// </summary>
            private object FindResource(string key) {
                object value;
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out value))
                    return value;
                global::Xamarin.Forms.Application app = global::Xamarin.Forms.Application.Current;
                if (app != null && app.Resources != null && app.Resources.TryGetValue(key, out value))
                    return value;
                // Reached only when neither level holds the key, so a misspelled style or
                // converter name fails while the cell is being built instead of leaving a label
                // unstyled.
                throw new global::System.Collections.Generic.KeyNotFoundException("StaticResource not found for key " + key);
            }

            /// <summary>
            /// Binds the label's Text to the given property path on the row's binding context. The
            /// "strFormat" converter receives caption as its parameter, so each label's text comes
            /// from that converter working on the caption and the bound value together.
            /// </summary>
            private global::Xamarin.Forms.Label CreateFieldLabel(string path, object caption) {
                global::Xamarin.Forms.Binding binding = new global::Xamarin.Forms.Binding();
                binding.Path = path;
                // The direct cast throws InvalidCastException if the resource under this key is
                // not an IValueConverter; the style casts below behave the same way.
                binding.Converter = (global::Xamarin.Forms.IValueConverter)FindResource("strFormat");
                binding.ConverterParameter = caption;
                global::Xamarin.Forms.Label label = new global::Xamarin.Forms.Label();
                label.SetBinding(global::Xamarin.Forms.Label.TextProperty, binding);
                label.Style = (global::Xamarin.Forms.Style)FindResource("stlLeftLabelMicro");
                label.VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
                label.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start;
                return label;
            }

            /// <summary>
            /// Creates a new set of objects on every call, so no two rows share views, bindings or
            /// name scopes, and returns the finished ViewCell.
            /// </summary>
            internal object LoadDataTemplate() {
                global::Xamarin.Forms.ViewCell viewFicheList = new global::Xamarin.Forms.ViewCell();
                global::Xamarin.Forms.StackLayout stackTransferError = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.Label lblTransferError = new global::Xamarin.Forms.Label();

                // Each cell gets its own name scope, so the three names registered below resolve
                // within that one row and do not collide between rows. StyleId is filled with the
                // same name only when nothing has set it already.
                global::Xamarin.Forms.Internals.NameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(viewFicheList, nameScope);
                ((global::Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("viewFicheList", viewFicheList);
                if (viewFicheList.StyleId == null)
                    viewFicheList.StyleId = "viewFicheList";
                ((global::Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("stackTransferError", stackTransferError);
                if (stackTransferError.StyleId == null)
                    stackTransferError.StyleId = "stackTransferError";
                ((global::Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("lblTransferError", lblTransferError);
                if (lblTransferError.StyleId == null)
                    lblTransferError.StyleId = "lblTransferError";

                // The cell is the event's sender, and the names registered above are scoped to it.
                viewFicheList.Appearing += new global::System.EventHandler(root.viewFicheList_Appearing);

                global::Xamarin.Forms.StackLayout outerStack = new global::Xamarin.Forms.StackLayout();
                outerStack.Padding = new global::Xamarin.Forms.Thickness(1D);

                global::Xamarin.Forms.Frame frame = new global::Xamarin.Forms.Frame();
                frame.Padding = new global::Xamarin.Forms.Thickness(15D);
                frame.VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
                frame.Style = (global::Xamarin.Forms.Style)FindResource("stlFrame");

                // The star widths 1.5 and 8.5 split the width 15% to 85%; a 300-unit row gives the
                // icon column 45 and the detail column 255. Row 0 is Auto and sizes to the labels,
                // while row 1 takes whatever height is left.
                global::Xamarin.Forms.Grid grd1 = new global::Xamarin.Forms.Grid();
                global::Xamarin.Forms.ColumnDefinition col1 = new global::Xamarin.Forms.ColumnDefinition();
                col1.Width = new global::Xamarin.Forms.GridLength(1.5D, global::Xamarin.Forms.GridUnitType.Star);
                grd1.ColumnDefinitions.Add(col1);
                global::Xamarin.Forms.ColumnDefinition col2 = new global::Xamarin.Forms.ColumnDefinition();
                col2.Width = new global::Xamarin.Forms.GridLength(8.5D, global::Xamarin.Forms.GridUnitType.Star);
                grd1.ColumnDefinitions.Add(col2);
                global::Xamarin.Forms.RowDefinition row1 = new global::Xamarin.Forms.RowDefinition();
                row1.Height = global::Xamarin.Forms.GridLength.Auto;
                grd1.RowDefinitions.Add(row1);
                global::Xamarin.Forms.RowDefinition row2 = new global::Xamarin.Forms.RowDefinition();
                row2.Height = new global::Xamarin.Forms.GridLength(1D, global::Xamarin.Forms.GridUnitType.Star);
                grd1.RowDefinitions.Add(row2);

                global::Xamarin.Forms.StackLayout iconStack = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.Grid.SetColumn(iconStack, 0);
                global::Xamarin.Forms.Grid.SetRow(iconStack, 0);
                iconStack.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start;
                global::Xamarin.Forms.Image iconImage = new global::Xamarin.Forms.Image();
                // Converts the file name string through ImageSourceConverter, the same conversion
                // XAML applies to a Source attribute.
                iconImage.Source = ((global::Xamarin.Forms.ImageSource)(new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ListItem.png")));
                iconImage.VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
                iconImage.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                iconStack.Children.Add(iconImage);
                grd1.Children.Add(iconStack);

                global::Xamarin.Forms.StackLayout detailStack = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.Grid.SetColumn(detailStack, 1);
                global::Xamarin.Forms.Grid.SetRow(detailStack, 0);

                global::Xamarin.Forms.StackLayout fieldStack = new global::Xamarin.Forms.StackLayout();
                fieldStack.Orientation = global::Xamarin.Forms.StackOrientation.Vertical;

                global::Xamarin.Forms.StackLayout dateStack = new global::Xamarin.Forms.StackLayout();
                dateStack.Orientation = global::Xamarin.Forms.StackOrientation.Horizontal;
                // The two dates sit side by side in one horizontal stack, and the three fields
                // after them each take a full line of the vertical stack.
                dateStack.Children.Add(CreateFieldLabel("DATE", MobileLanguages.Language.Common.lngCommon.Date));
                dateStack.Children.Add(CreateFieldLabel("DELIVERY_DATE", MobileLanguages.Language.Fiche.lngFiche.DeliveryDate));
                fieldStack.Children.Add(dateStack);

                fieldStack.Children.Add(CreateFieldLabel("CUSTOMERNAME", MobileLanguages.Language.Customer.lngCustomer.Name));
                fieldStack.Children.Add(CreateFieldLabel("ADDRESS_CODE_NAME", MobileLanguages.Language.Customer.lngCustomer.Address));
                fieldStack.Children.Add(CreateFieldLabel("DOCUMENT_NUMBER", MobileLanguages.Language.Common.lngCommon.DocumentNumber));

                detailStack.Children.Add(fieldStack);
                grd1.Children.Add(detailStack);

                // The error stack spans both columns of row 1. It starts hidden with empty text in
                // every new cell.
                global::Xamarin.Forms.Grid.SetColumn(stackTransferError, 0);
                global::Xamarin.Forms.Grid.SetColumnSpan(stackTransferError, 2);
                global::Xamarin.Forms.Grid.SetRow(stackTransferError, 1);
                stackTransferError.IsVisible = false;
                lblTransferError.Text = string.Empty;
                lblTransferError.Style = (global::Xamarin.Forms.Style)FindResource("stlLeftLabelMicro");
                lblTransferError.VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
                lblTransferError.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start;
                stackTransferError.Children.Add(lblTransferError);
                grd1.Children.Add(stackTransferError);

                // The frame's content is the grid, the outer stack's 1-unit padding sits around
                // the frame, and the cell's View is the outer stack.
                frame.Content = grd1;
                outerStack.Children.Add(frame);
                viewFicheList.View = outerStack;
                return viewFicheList;
            }
        }
    }
}
