/*
 * Builds the order fiche list screen in code: an order-type picker, a segmented date-mode control
 * with begin and end date pickers, a search entry, a pull-to-refresh list with a busy indicator
 * over it, and an item-count label. Each reload handler calls
 * Fiche_FicheListController.GetAllFicheInDate with a date range and the picker index. It then
 * reads the controller's static AllListFiche and filters it by the search text before assigning it
 * to the list. Segment 0 means the begin date up to today, and segment 1 means the begin to end
 * range. Changing a date empties the list until the next reload, and tapping a row opens the
 * header page for that record.
 */
using PriroVik.CustomControls;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.OrderDelivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderFicheList : mContentPage
    {
        /// <summary>
        /// These controls are created in InitializeComponent below, and every handler reads them,
        /// so InitializeComponent has to run before any of them is touched.
        /// </summary>
        private StackLayout stackDateGroup;
        private Label lblOrderTypeHeader;
        private Picker PickerOrderType;
        private Syncfusion.XForms.Buttons.SfSegmentedControl SegDateControl;
        private Label lblBeginDate;
        private DatePicker dtBeginDate;
        private Label lblEndDate;
        private DatePicker dtEndDate;
        private mEntry txtSearchBar;
        private ListView lstFicheList;
        private SfBusyIndicator indicator;
        private Label lblItemCount;

        /// <summary>
        /// PickerIndex chooses the initial order type. Any exception during setup is shown in an
        /// error message box instead of propagating to the caller.
        /// </summary>
        public OrderFicheList(int PickerIndex)
        {
            try
            {
                InitializeComponent();

                // Each header record adds its variousInformation text as one picker item, in the
                // order returned, so a picker index is a position in this list.
                var RevLetter = PriroVik.BL.DocumentHeaderBL.GetListOfDocumentHeader_Letter();
                foreach (var item in RevLetter)
                {
                    PickerOrderType.Items.Add(item.variousInformation);
                }

                if (PickerOrderType != null)
                {
                    // When this assignment changes the index, it raises SelectedIndexChanged, so
                    // the reload handler starts as soon as the picker is filled.
                    PickerOrderType.SelectedIndex = PickerIndex;
                }

                // Shows the controller's current shared list straight away. A reload started by
                // the picker assignment may replace it once its await completes.
                lstFicheList.ItemsSource = PriroVik.Controller.Fiche_FicheListController.AllListFiche;
                txtSearchBar.Focus();
            }
            catch (Exception ex)
            {
                new frmMessageBox($"Hata:{ex.Message}", Enums.MessageBoxType.Error);
            }
        }

        /// <summary>
        /// Builds the whole visual tree by hand: the header grid with columns in a 4 : 0.5 : 5.5
        /// star ratio, the date controls, the search entry, and the recycling ListView stacked with
        /// the indicator in one grid cell. It also adds a 20-unit bottom margin on iOS. The
        /// ListView's ItemsSource is bound to "." so that it follows whatever BindingContext is set
        /// on it, and the styles come from GetStaticResource, so a missing key yields a null style.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("strFormat", new PriroVik.Helper.ConvertStringFormat());
            Resources.Add("strToUpper", new PriroVik.Helper.ConvertStringToUpper());

            lblOrderTypeHeader = new Label
            {
                Style = (Style)GetStaticResource("stlLeftLabelMicro"),
                TextColor = Color.White
            };
            lblOrderTypeHeader.SetBinding(Label.TextProperty, new Binding(".",
                converter: (IValueConverter)GetStaticResource("strToUpper"),
                converterParameter: MobileLanguages.Language.Fiche.lngFiche.OrderType));
            Grid.SetColumn(lblOrderTypeHeader, 0);

            var lblOrderTypeSeparator = new Label
            {
                Text = ":",
                Style = (Style)GetStaticResource("stlLeftLabelMicro"),
                TextColor = Color.White
            };
            Grid.SetColumn(lblOrderTypeSeparator, 1);

            PickerOrderType = new Picker
            {
                Title = MobileLanguages.Language.Fiche.lngFiche.OrderType,
                Style = (Style)GetStaticResource("stlPickerMicro"),
                TextColor = Color.White
            };
            PickerOrderType.SelectedIndexChanged += PickerOrderType_SelectedIndexChanged;
            PickerOrderType.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");
            Grid.SetColumn(PickerOrderType, 2);

            var orderTypeGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(5.5, GridUnitType.Star) }
                }
            };
            orderTypeGrid.Children.Add(lblOrderTypeHeader);
            orderTypeGrid.Children.Add(lblOrderTypeSeparator);
            orderTypeGrid.Children.Add(PickerOrderType);

            var orderTypeFrame = new Frame
            {
                Style = (Style)GetStaticResource("stlFrame"),
                Padding = new Thickness(5),
                MinimumHeightRequest = 40,
                BorderColor = Color.White,
                HasShadow = false,
                Content = orderTypeGrid
            };
            orderTypeFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");

            SegDateControl = new Syncfusion.XForms.Buttons.SfSegmentedControl
            {
                Style = (Style)GetStaticResource("stlSegmentedButton"),
                SelectionIndicatorSettings = new Syncfusion.XForms.Buttons.SelectionIndicatorSettings
                {
                    Color = Color.White,
                    StrokeThickness = 5
                }
            };
            SegDateControl.SelectionChanged += SegDateControl_SelectionChanged;

            lblBeginDate = new Label
            {
                Text = MobileLanguages.Language.Common.lngCommon.Start,
                Style = (Style)GetStaticResource("stlLeftLabelMicro"),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            };

            dtBeginDate = new DatePicker
            {
                Style = (Style)GetStaticResource("stlDatePickerMicro"),
                TextColor = Color.White
            };
            dtBeginDate.FontSize = Device.GetNamedSize(NamedSize.Small, dtBeginDate);
            dtBeginDate.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");
            dtBeginDate.DateSelected += dtBeginDate_DateSelected;

            lblEndDate = new Label
            {
                Text = MobileLanguages.Language.Common.lngCommon.End,
                Style = (Style)GetStaticResource("stlLeftLabelMicro"),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            };

            dtEndDate = new DatePicker
            {
                Style = (Style)GetStaticResource("stlDatePickerMicro"),
                TextColor = Color.White
            };
            dtEndDate.FontSize = Device.GetNamedSize(NamedSize.Small, dtEndDate);
            dtEndDate.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");
            dtEndDate.DateSelected += dtEndDate_DateSelected;

            var dateRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { lblBeginDate, dtBeginDate, lblEndDate, dtEndDate }
            };

            stackDateGroup = new StackLayout
            {
                Padding = new Thickness(30, 10, 30, 5),
                Children =
                {
                    new StackLayout { Children = { orderTypeFrame } },
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = { SegDateControl }
                    },
                    dateRow
                }
            };

            var headerStack = new StackLayout
            {
                Children = { new StackLayout { Children = { stackDateGroup } } }
            };
            headerStack.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");

            txtSearchBar = new mEntry
            {
                Margin = new Thickness(15, 5, 15, 0),
                Placeholder = MobileLanguages.Language.Common.lngCommon.Search,
                Text = "",
                Style = (Style)GetStaticResource("stlEntryMicro")
            };
            txtSearchBar.FontSize = Device.GetNamedSize(NamedSize.Small, txtSearchBar);
            txtSearchBar.TextChanged += SearchBar_TextChanged;

            var ficheItemTemplate = new FicheItemTemplate { root = this };

            lstFicheList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                SeparatorColor = Color.Transparent,
                HasUnevenRows = true,
                Margin = new Thickness(7, 0, 7, 0),
                IsPullToRefreshEnabled = true,
                ItemTemplate = new DataTemplate(ficheItemTemplate.LoadDataTemplate)
            };
            lstFicheList.SetBinding(ListView.ItemsSourceProperty, new Binding("."));
            lstFicheList.ItemSelected += lstFicheList_ItemSelected;
            lstFicheList.Refreshing += lstFicheList_Refreshing;

            indicator = new SfBusyIndicator
            {
                Style = (Style)GetStaticResource("stlIndicator")
            };

            var listGrid = new Grid();
            listGrid.Children.Add(lstFicheList);
            listGrid.Children.Add(indicator);

            lblItemCount = new Label
            {
                Style = (Style)GetStaticResource("stlLeftLabelMicro"),
                Text = "",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            var bodyStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    new StackLayout { Children = { txtSearchBar, listGrid } },
                    new StackLayout { Children = { lblItemCount } }
                }
            };

            Content = new StackLayout
            {
                Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 0, 0, 20) : new Thickness(0),
                Children = { headerStack, bodyStack }
            };
        }

        /// <summary>
        /// Looks up a key first in the page's own resources and then in the application resources.
        /// A key found in neither returns null rather than throwing.
        /// </summary>
        private object GetStaticResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// Reloads for the newly chosen order type using the current date mode, then applies the
        /// search text to the refreshed shared list.
        /// </summary>
        private async void PickerOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Segment 0 loads from the begin date up to today, and segment 1 loads the begin to
            // end range. With no segment selected (index -1), nothing is fetched and only the
            // filter below runs.
            if (SegDateControl.SelectedIndex == 0)
            {
                await Fiche_FicheListController.GetAllFicheInDate(dtBeginDate.Date, DateTime.Now.Date, PickerOrderType.SelectedIndex);
            }
            else if (SegDateControl.SelectedIndex == 1)
            {
                await Fiche_FicheListController.GetAllFicheInDate(dtBeginDate.Date, dtEndDate.Date, PickerOrderType.SelectedIndex);
            }

            // searching Data in List
            if (string.IsNullOrEmpty(txtSearchBar.Text))
                lstFicheList.ItemsSource = Fiche_FicheListController.AllListFiche;
            else
            {
                // Keeps a row when the normalized search text occurs in its normalized order
                // count, company name or branch name, or when the raw text occurs in amount. For
                // example, typing 12 keeps a row whose amount string contains 12.
                var TabelInData = Fiche_FicheListController.AllListFiche.Where(b => b.NormalizedOrderCount
                .Contains(txtSearchBar.Text.NormalizedString())
                || b.companyName.NormalizedString().Contains(txtSearchBar.Text.NormalizedString())
                || b.branchName.NormalizedString().Contains(txtSearchBar.Text.NormalizedString())
                || b.amount.Contains(txtSearchBar.Text)).ToList();
                if (TabelInData != null)
                {
                    lstFicheList.ItemsSource = TabelInData;
                }
                else
                {
                    new frmMessageBox(MobileLanguages.Language.Common.lngCommon.NoResult, Enums.MessageBoxType.Warning);
                }
            }
        }

        /// <summary>
        /// Switches between the open-ended mode (segment 0) and the ranged mode (segment 1). It
        /// shows or hides the end-date controls, reloads, and then reapplies the search filter.
        /// </summary>
        private async void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            if (SegDateControl.SelectedIndex == 0)
            {
                // DateTime.MinValue means the begin picker holds no usable date yet, so it is set
                // to one month before now. Otherwise the begin date takes over the old end date:
                // with begin on the 10th and end on the 20th, the new range runs from the 20th to
                // today.
                if (dtBeginDate.Date == DateTime.MinValue)
                {
                    dtEndDate.IsVisible = false;
                    dtBeginDate.Date = DateTime.Now.AddMonths(-1);
                    lblEndDate.IsVisible = false;
                }
                else
                {
                    dtBeginDate.Date = dtEndDate.Date;
                    dtEndDate.IsVisible = false;
                    lblEndDate.IsVisible = false;
                }
                await Fiche_FicheListController.GetAllFicheInDate(dtBeginDate.Date, DateTime.Now.Date, PickerOrderType.SelectedIndex);
            }
            else if (SegDateControl.SelectedIndex == 1)
            {
                // On switching to range mode with no begin date, the date is only set to now and
                // nothing is fetched, so the filter below works on whatever the shared list
                // already holds.
                if (dtBeginDate.Date == DateTime.MinValue)
                {
                    dtBeginDate.Date = DateTime.Now;
                }
                else
                {
                    await Fiche_FicheListController.GetAllFicheInDate(dtBeginDate.Date, dtEndDate.Date, PickerOrderType.SelectedIndex);
                }
                dtEndDate.IsVisible = true;
                lblEndDate.IsVisible = true;
            }

            // searching Data in List
            if (string.IsNullOrEmpty(txtSearchBar.Text))
                lstFicheList.ItemsSource = Fiche_FicheListController.AllListFiche;
            else
            {
                var TabelInData = Fiche_FicheListController.AllListFiche.Where(b => b.NormalizedOrderCount
                .Contains(txtSearchBar.Text.NormalizedString())
                || b.companyName.NormalizedString().Contains(txtSearchBar.Text.NormalizedString())
                || b.branchName.NormalizedString().Contains(txtSearchBar.Text.NormalizedString())
                || b.amount.Contains(txtSearchBar.Text)).ToList();
                if (TabelInData != null)
                {
                    lstFicheList.ItemsSource = TabelInData;
                }
                else
                {
                    new frmMessageBox(MobileLanguages.Language.Common.lngCommon.NoResult, Enums.MessageBoxType.Warning);
                }
            }
        }

        /// <summary>
        /// Changing the begin date empties the list. Nothing reloads until the picker, the segment
        /// control or a pull-to-refresh fetches again, and a Date assignment in the segment handler
        /// can also raise this event.
        /// </summary>
        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            lstFicheList.ItemsSource = null;
        }

        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            lstFicheList.ItemsSource = null;
        }

        /// <summary>
        /// Opens the header page for the tapped record, titled with the normalized customer and
        /// branch names, and then clears the selection so the same row can be tapped again.
        /// </summary>
        private async void lstFicheList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var selectedItem = (Fiche_FicheList)e.SelectedItem;
                // Clearing the selection at the end raises ItemSelected again with a null item,
                // and this check ends that second call.
                if (selectedItem == null)
                    return;
                await Navigation.PushAsync(new OrderFicheHeader(selectedItem.clcard_LogicalRef, selectedItem.logicalRef) { Title = selectedItem.customerForCombine.NormalizedString() + " - " + selectedItem.branchName.NormalizedString() });
            }
            catch (Exception ex)
            {
                new frmMessageBox($"Hata:{ex.Message}", Enums.MessageBoxType.Error);
            }
            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Filters against e.NewTextValue, the text after the change, using the same four-field
        /// match as the reload handlers. An empty box restores the full shared list.
        /// </summary>
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
                lstFicheList.ItemsSource = Fiche_FicheListController.AllListFiche;
            else
            {
                var TabelInData = Fiche_FicheListController.AllListFiche.Where(b => b.NormalizedOrderCount
                .Contains(e.NewTextValue.NormalizedString())
                || b.companyName.NormalizedString().Contains(e.NewTextValue.NormalizedString())
                || b.branchName.NormalizedString().Contains(e.NewTextValue.NormalizedString())
                || b.amount.Contains(e.NewTextValue)).ToList();
                if (TabelInData != null)
                {
                    lstFicheList.ItemsSource = TabelInData;
                }
                else
                {
                    new frmMessageBox(MobileLanguages.Language.Common.lngCommon.NoResult, Enums.MessageBoxType.Warning);
                }
            }
        }

        /// <summary>
        /// Pull-to-refresh reload that uses the same date-mode rules and search filter as the
        /// picker handler.
        /// </summary>
        private async void lstFicheList_Refreshing(object sender, EventArgs e)
        {
            if (SegDateControl.SelectedIndex == 0)
            {
                await Fiche_FicheListController.GetAllFicheInDate(dtBeginDate.Date, DateTime.Now.Date, PickerOrderType.SelectedIndex);
            }
            else if (SegDateControl.SelectedIndex == 1)
            {
                await Fiche_FicheListController.GetAllFicheInDate(dtBeginDate.Date, dtEndDate.Date, PickerOrderType.SelectedIndex);
            }

            // searching Data in List
            if (string.IsNullOrEmpty(txtSearchBar.Text))
                lstFicheList.ItemsSource = Fiche_FicheListController.AllListFiche;
            else
            {
                var TabelInData = Fiche_FicheListController.AllListFiche.Where(b => b.NormalizedOrderCount
                .Contains(txtSearchBar.Text.NormalizedString())
                || b.companyName.NormalizedString().Contains(txtSearchBar.Text.NormalizedString())
                || b.branchName.NormalizedString().Contains(txtSearchBar.Text.NormalizedString())
                || b.amount.Contains(txtSearchBar.Text)).ToList();
                if (TabelInData != null)
                {
                    lstFicheList.ItemsSource = TabelInData;
                }
                else
                {
                    new frmMessageBox(MobileLanguages.Language.Common.lngCommon.NoResult, Enums.MessageBoxType.Warning);
                }
            }
            // The refresh spinner stops only after the awaited reload and filter have finished.
            lstFicheList.IsRefreshing = false;
        }
    }
}
