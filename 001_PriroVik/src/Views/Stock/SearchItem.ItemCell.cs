/*
 * Builds the item-list row template for the search page in code. Each row is a framed grid: the
 * item's code and name sit on the left, and a selection switch sits on the right. The switch is
 * bound to the row item, and its toggles go to the page's RbSelect_Toggled handler. FindStyle
 * looks up named styles in the page resources first and then in the application resources.
 */
using Acr.UserDialogs;
using PriroVik.Helper;
using MobileLanguages.Language.Stock;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchItem : CustomControls.mContentPage
    {
        /// <summary>
        /// Builds a new cell on each call; the "CODE" and "NAME" bindings resolve against each
        /// row's own item.
        /// </summary>
        private ViewCell CreateItemCell()
        {
            var codeLabel = new Label
            {
                Style = FindStyle("stlLeftLabelMicro"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            codeLabel.SetBinding(Label.TextProperty, "CODE");
            // A dynamic resource lets the text color follow later changes to that resource key.
            codeLabel.SetDynamicResource(Label.TextColorProperty, "MaroonWhiteSmokeColor");

            var nameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                Style = FindStyle("stlLeftLabelMicro"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            nameLabel.SetBinding(Label.TextProperty, "NAME");

            var textStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };
            // The column is set before the stack is added, because Grid.Children.Add without
            // coordinates places a child by its attached Column value.
            Grid.SetColumn(textStack, 0);
            textStack.Children.Add(codeLabel);
            textStack.Children.Add(nameLabel);

            var rbSelect = new Switch
            {
                StyleId = "rbSelect",
                IsToggled = false,
                HorizontalOptions = LayoutOptions.End
            };
            rbSelect.Toggled += RbSelect_Toggled;
            // Binding to "." gives the switch the row item itself, so the toggle handler can reach
            // that item through the sender's BindingContext.
            rbSelect.SetBinding(BindableObject.BindingContextProperty, ".");

            var switchStack = new StackLayout();
            Grid.SetColumn(switchStack, 1);
            switchStack.Children.Add(rbSelect);

            var grid = new Grid();
            // The 8:2 star widths give a 300-unit row 240 units for text and 60 for the switch.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid.Children.Add(textStack);
            grid.Children.Add(switchStack);

            var frame = new Frame
            {
                Style = FindStyle("stlFrame"),
                Padding = new Thickness(10),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = grid
            };

            var outerStack = new StackLayout
            {
                Padding = new Thickness(1)
            };
            outerStack.Children.Add(frame);

            return new ViewCell { View = outerStack };
        }

        /// <summary>
        /// If the key is missing from both dictionaries, the application-level indexer throws, and
        /// a value that is not a Style makes the cast throw.
        /// </summary>
        private Style FindStyle(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return (Style)value;
            return (Style)Application.Current.Resources[key];
        }
    }
}
