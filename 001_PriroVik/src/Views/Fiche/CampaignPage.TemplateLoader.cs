/*
 * Builds a list cell template in code: a ViewCell wrapping a padded StackLayout, then a styled
 * Frame, then a vertical stack of four empty labels. Every element is registered by name in one
 * NameScope attached to the cell. Styles come from FindResource, which searches parentValues
 * before the application resources.
 */
using System.Collections.Generic;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PriroVik.Views.Fiche {

    public partial class CampaignPage : PopupPage {

        private sealed partial class afg {
            internal object LoadDataTemplate() {
                var viewDetail = new ViewCell();
                var nameScope = new NameScope();
                // Each call makes a new scope and attaches it to the new cell, so the names
                // registered below resolve per cell instance.
                NameScope.SetNameScope(viewDetail, nameScope);
                RegisterName(nameScope, "viewDetail", viewDetail);

                var frmMain = new Frame();
                RegisterName(nameScope, "frmMain", frmMain);

                var lblLineType = CreateLineLabel(nameScope, "lblLineType");
                lblLineType.SetDynamicResource(Label.TextColorProperty, "MaroonWhiteSmokeColor");
                var lblLineContent1 = CreateLineLabel(nameScope, "lblLineContent1");
                var lblLineContent2 = CreateLineLabel(nameScope, "lblLineContent2");
                var lblLineContent3 = CreateLineLabel(nameScope, "lblLineContent3");

                // Every cell built here subscribes this handler on root, so it runs separately for
                // each cell as it appears.
                viewDetail.Appearing += root.viewDetail_Appearing;

                var container = new StackLayout {
                    Padding = new Thickness(1)
                };

                // If "stlFrame" is in neither parentValues nor the application resources,
                // FindResource throws and no cell is created.
                frmMain.Style = (Style) FindResource("stlFrame");
                frmMain.Padding = new Thickness(5);
                frmMain.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lines = new StackLayout {
                    Orientation = StackOrientation.Vertical
                };
                lines.Children.Add(lblLineType);
                lines.Children.Add(lblLineContent1);
                lines.Children.Add(lblLineContent2);
                lines.Children.Add(lblLineContent3);

                frmMain.Content = lines;
                container.Children.Add(frmMain);
                viewDetail.View = container;
                return viewDetail;
            }

            private Label CreateLineLabel(INameScope nameScope, string name) {
                var label = new Label();
                RegisterName(nameScope, name, label);
                label.Text = "";
                label.Style = (Style) FindResource("stlLeftLabelMicro");
                label.VerticalOptions = LayoutOptions.CenterAndExpand;
                label.HorizontalOptions = LayoutOptions.Start;
                return label;
            }

            private static void RegisterName(INameScope nameScope, string name, Element element) {
                nameScope.RegisterName(name, element);
                // A StyleId that is already set is kept; only an unset one takes the registered
                // name.
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }

            private object FindResource(string key) {
                if (parentValues != null) {
                    // Providers are tried in parentValues order, and the first one with created
                    // resources holding the key wins. Entries that are not IResourcesProvider are
                    // skipped.
                    foreach (var parent in parentValues) {
                        if (parent is IResourcesProvider provider && provider.IsResourcesCreated
                            && provider.Resources.TryGetValue(key, out var value)) {
                            return value;
                        }
                    }
                }
                // This is the fallback when no parent supplies the key; a null Application.Current
                // skips it and leads to the exception.
                if (Application.Current?.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out var appValue)) {
                    return appValue;
                }
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
