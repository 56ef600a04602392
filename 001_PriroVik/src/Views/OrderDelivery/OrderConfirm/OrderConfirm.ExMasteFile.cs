/*
 * Builds an order-confirmation page in code and drives its loading and confirming. The header has
 * three segmented filters: fiche type, order status, and a date period with begin and end pickers.
 * Below it are a search entry, the fiche list with a busy indicator over it, a record-count label
 * and a confirm button. OnAppearing reads parameters, fills the fiche-type segments and selects a
 * status, and those selections fire GETFicheList. GETFicheList uses indicator.IsBusy as its guard
 * against overlapping loads, fetches through ServicesManager and keeps the result in fiches.
 * Search filters fiches in memory, and the confirm button sends UpdateConfirmFiche for qualifying
 * entries.
 */
using PriroVik.CustomControls;
using MobileLanguages.Language.Common;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Helper;
 
using Syncfusion.XForms.Buttons;
using Xamarin.Forms.Internals;
using System.Linq;
using Plugin.Media;
using ZXing;
using Rg.Plugins.Popup.Services;
using PriroVik.Views.OrderDelivery.OrderConfirm;
using Plugin.SimpleAudioPlayer;

using System.Collections.ObjectModel;

namespace PriroVik.Views.OrderDelivery.OrderConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirm : mContentPage
    {
        #region Declaration
        /// <summary>
        /// Holds the last row picked in the list. lstFicheList_ItemSelected copies its fields into
        /// the popup item it opens.
        /// </summary>
        ExMasteFile FicheData = new ExMasteFile();
        /// <summary>
        /// Full, unfiltered result of the last load. Searching builds a new collection from it
        /// instead of changing it, and btnConfirm_Clicked iterates it. GETFicheList replaces the
        /// instance on every load rather than clearing it.
        /// </summary>
        List<ExMasteFile> fiches = new List<ExMasteFile>() { };
        /// <summary>
        /// Holds defaults until OnAppearing fills it through ParameterManager.GetParamsForMain.
        /// GETFicheList passes it with every request, and btnConfirm_Clicked reads WarehouseCode
        /// from it.
        /// </summary>
        ParamsModel paramsModel = new ParamsModel();

        private StackLayout stackFicheType;
        private SfSegmentedControl SegFicheTypeControl;
        private StackLayout stackOrderStatus;
        private SfSegmentedControl SegOrderStatusControl;
        private StackLayout stackDateGroup;
        private SfSegmentedControl SegDateControl;
        private Label lblBeginDate;
        private DatePicker dtBeginDate;
        private Label lblEndDate;
        private DatePicker dtEndDate;
        private mEntry txtSearchBar;
        private ListView lstFicheList;
        private Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator indicator;
        private Label lblItemCount;
        private Button btnConfirm;
        #endregion

        #region Constructor
        /// <summary>
        /// Only builds the view tree. No data is requested here; the first load comes from the
        /// segment selections made in OnAppearing.
        /// </summary>
        public OrderConfirm()
        {
            InitializeComponent();
            KeyboardOptimized = true;
        }


        #endregion
        #region Layout
        /// <summary>
        /// Creates the whole layout in code. It registers the two converters in the page's
        /// Resources under the keys strFormat and strFormatForTotal so the item template can look
        /// them up. Every event handler is attached here, so any later assignment to a
        /// SelectedIndex or a picker Date triggers a reload.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("strFormat", new ConvertStringFormat());
            Resources.Add("strFormatForTotal", new ConvertStringFormatForTotal());

            SegFicheTypeControl = new SfSegmentedControl
            {
                Style = GetStyle("stlSegmentedButton"),
                SelectionIndicatorSettings = new SelectionIndicatorSettings { Color = Color.White, StrokeThickness = 5 }
            };
            SegFicheTypeControl.SelectionChanged += SegFicheTypeControl_SelectionChanged;
            stackFicheType = new StackLayout
            {
                Padding = new Thickness(70, 10, 70, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { SegFicheTypeControl }
            };

            SegOrderStatusControl = new SfSegmentedControl
            {
                Style = GetStyle("stlSegmentedButton"),
                SelectionIndicatorSettings = new SelectionIndicatorSettings { Color = Color.White, StrokeThickness = 5 }
            };
            SegOrderStatusControl.SelectionChanged += SegOrderStatusControl_SelectionChanged;
            stackOrderStatus = new StackLayout
            {
                Padding = new Thickness(50, 5, 50, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { SegOrderStatusControl }
            };

            SegDateControl = new SfSegmentedControl
            {
                Style = GetStyle("stlSegmentedButton"),
                SelectionIndicatorSettings = new SelectionIndicatorSettings { Color = Color.White, StrokeThickness = 5 }
            };
            SegDateControl.SelectionChanged += SegDateControl_SelectionChanged;
            var dateSegmentLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { SegDateControl }
            };

            lblBeginDate = new Label
            {
                Text = lngCommon.Start,
                Style = GetStyle("stlLeftLabelMicro"),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            };
            dtBeginDate = new DatePicker
            {
                Style = GetStyle("stlDatePickerMicro"),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(DatePicker)),
                TextColor = Color.White
            };
            dtBeginDate.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");
            dtBeginDate.DateSelected += dtBeginDate_DateSelected;

            lblEndDate = new Label
            {
                Text = lngCommon.End,
                Style = GetStyle("stlLeftLabelMicro"),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            };
            dtEndDate = new DatePicker
            {
                Style = GetStyle("stlDatePickerMicro"),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(DatePicker)),
                TextColor = Color.White
            };
            dtEndDate.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");
            dtEndDate.DateSelected += dtEndDate_DateSelected;

            var dateRangeLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { lblBeginDate, dtBeginDate, lblEndDate, dtEndDate }
            };

            stackDateGroup = new StackLayout
            {
                Padding = new Thickness(30, 10, 30, 2),
                Children = { dateSegmentLayout, dateRangeLayout }
            };

            var filterLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { stackFicheType, stackOrderStatus, stackDateGroup }
            };

            var headerLayout = new StackLayout
            {
                Children = { filterLayout }
            };
            headerLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");

            txtSearchBar = new mEntry
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                Margin = new Thickness(15, 5, 15, 0),
                Placeholder = lngCommon.Search,
                Style = GetStyle("stlEntryMicro")
            };
            txtSearchBar.TextChanged += SearchBar_TextChanged;

            lstFicheList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                SeparatorColor = Color.Transparent,
                HasUnevenRows = true,
                Margin = new Thickness(7, 0, 7, 0),
                IsPullToRefreshEnabled = true,
                ItemTemplate = new DataTemplate(LoadFicheTemplate)
            };
            lstFicheList.SetBinding(ListView.ItemsSourceProperty, ".");
            lstFicheList.ItemSelected += lstFicheList_ItemSelected;
            lstFicheList.Refreshing += lstFicheList_Refreshing;

            indicator = new Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator
            {
                Style = GetStyle("stlIndicator")
            };

            var listGrid = new Grid();
            listGrid.Children.Add(lstFicheList);
            listGrid.Children.Add(indicator);

            var listLayout = new StackLayout
            {
                Children = { txtSearchBar, listGrid }
            };

            lblItemCount = new Label
            {
                Style = GetStyle("stlLeftLabelMicro"),
                Text = "",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            btnConfirm = new Button
            {
                Text = lngCommon.Update,
                Style = GetStyle("stlButtonMicro"),
                Margin = new Thickness(15, 3, 15, 10)
            };
            btnConfirm.Clicked += btnConfirm_Clicked;

            var footerLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { lblItemCount, btnConfirm }
            };

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { listLayout, footerLayout }
            };

            var rootLayout = new StackLayout
            {
                Children = { headerLayout, contentLayout }
            };

            Content = rootLayout;
        }

        /// <summary>
        /// The key must exist in the application-level dictionary and map to a Style, because the
        /// value is cast directly to Style.
        /// </summary>
        static Style GetStyle(string key)
        {
            return (Style)Application.Current.Resources[key];
        }
        #endregion
        #region Methods
        /// <summary>
        /// Declared async void, so the base page continues before the parameters are loaded.
        /// Everything after the await runs once the parameter read finishes.
        /// </summary>
        protected override async void OnAppearing()
        {

            base.OnAppearing();

            #region Parameter
           
            // The parameter read runs on a pool thread and fills the field through ref. Resuming
            // after the await puts the segment assignments below back on the calling context,
            // which is needed because they touch UI controls.
            await System.Threading.Tasks.Task.Run(() =>
            {
                ParameterManager.GetParamsForMain(ref paramsModel);
            });

            // The IsSingleBranch and multi-branch arms build identical segment lists, so only
            // IsCMToFI and IsCMToFF decide which items appear. With neither flag set, four fiche
            // types are offered.
            if (paramsModel.IsSingleBranch)
            {
                if (paramsModel.IsCMToFI)
                {
                    SegFicheTypeControl.ItemsSource = new List<string>
                {
                   Repository.LanguageRepository.GetString("lngInvoice", "Fatura"),
                   Repository.LanguageRepository.GetString("lngReturnsInvoice", "İade Fat."),
                };
                    // Assigning SelectedIndex raises SegFicheTypeControl_SelectionChanged, and
                    // that handler calls GETFicheList unless a load is already running.
                    SegFicheTypeControl.SelectedIndex = CKSMDRISQL;
                }
                else if (paramsModel.IsCMToFF)
                {
                    SegFicheTypeControl.ItemsSource = new List<string>
                {
                   Repository.LanguageRepository.GetString("lngBuyingAcceptence", "Fiş"),
                   Repository.LanguageRepository.GetString("lngRefundAcceptance", "İade Fiş"),
                };
                    SegFicheTypeControl.SelectedIndex = CKSMDRFFSQL;
                }
                else
                {
                    SegFicheTypeControl.ItemsSource = new List<string>
                {
                   Repository.LanguageRepository.GetString("lngInvoice", "Fatura"),
                   Repository.LanguageRepository.GetString("lngReturnsInvoice_DISPAT", "İře Fat."),
                   Repository.LanguageRepository.GetString("lngBuyingAcceptence", "Fiş"),
                   Repository.LanguageRepository.GetString("lngRefundAcceptance", "İade Fiş"),
                };
                    SegFicheTypeControl.SelectedIndex = CKSMDRISQL;
                }

            }
            else
            {
                if (paramsModel.IsCMToFI)
                {
                    SegFicheTypeControl.ItemsSource = new List<string>
                {
                   Repository.LanguageRepository.GetString("lngInvoice", "Fatura"),
                   Repository.LanguageRepository.GetString("lngReturnsInvoice", "İade Fat."),
                };
                    SegFicheTypeControl.SelectedIndex = CKSMDRISQL;
                }
                else if (paramsModel.IsCMToFF)
                {
                    SegFicheTypeControl.ItemsSource = new List<string>
                {
                   Repository.LanguageRepository.GetString("lngBuyingAcceptence", "Fiş"),
                   Repository.LanguageRepository.GetString("lngRefundAcceptance", "İade Fiş"),
                };
                    SegFicheTypeControl.SelectedIndex = CKSMDRFFSQL;
                }
                else
                {
                    SegFicheTypeControl.ItemsSource = new List<string>
                {
                   Repository.LanguageRepository.GetString("lngInvoice", "Fatura"),
                   Repository.LanguageRepository.GetString("lngReturnsInvoice_DISPAT", "İře Fat."),
                   Repository.LanguageRepository.GetString("lngBuyingAcceptence", "Fiş"),
                   Repository.LanguageRepository.GetString("lngRefundAcceptance", "İade Fiş"),
                };
                    SegFicheTypeControl.SelectedIndex = CKSMDRISQL;
                }

            }

            // All three arms give the same result: the fiche-type strip is shown and the
            // order-status strip is hidden.
            if (paramsModel.IsCMToFI)
            {
                stackFicheType.IsVisible = true;
                stackOrderStatus.IsVisible = false;

            }
            else if (paramsModel.IsCMToFF)
            {
                stackFicheType.IsVisible = true;
                stackOrderStatus.IsVisible = false;
            }
            else
            {
                stackFicheType.IsVisible = true;
                stackOrderStatus.IsVisible = false;
            }

            // Non-supervisors lose the confirm button. GETFicheList also returns early for them,
            // so their list stays empty.
            if (CustomControlUserSettings.SUPERVISOR == 0)
            {
                btnConfirm.IsVisible = false;
            }
            // Puts the indicator in row 0, the same default row as the list, so it draws over the
            // list instead of below it.
            Grid.SetRow(indicator, 0);

            // Selecting a status fires a reload. If the fiche-type load started above is still
            // busy, the guard in SegOrderStatusControl_SelectionChanged drops this one.
            SegOrderStatusControl.SelectedIndex = PENDINGSTSQL;
            #endregion
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        /// <summary>
        /// Ignores changes while a load is running, so a second request cannot overlap the first.
        /// </summary>
        private void SegFicheTypeControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            if (this.indicator.IsBusy)
            {
                return;
            }

            GETFicheList();
        }
        /// <summary>
        /// Period 0 hides the row that holds both date labels and pickers, since dtBeginDate's
        /// parent is that horizontal layout. Any other period shows the row and resets both dates
        /// to today. This handler has no busy check of its own; GETFicheList rejects the call if a
        /// load is running.
        /// </summary>
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            if (System.Convert.ToInt32(SegDateControl.SelectedIndex) == 0)
            {
                ((View)dtBeginDate.Parent).IsVisible = false;
            }
            else
            {
                stackDateGroup.StyleId = "stackDateGroup";
                ((View)dtBeginDate.Parent).IsVisible = true;
                // Changing a picker's Date can raise its DateSelected handler, which calls
                // GETFicheList as well. While the first load is busy, those extra calls return
                // immediately.
                dtBeginDate.Date = System.DateTime.Now;
                dtEndDate.Date = System.DateTime.Now;
            }

            GETFicheList();
        }
        private void SegOrderStatusControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            if (this.indicator.IsBusy)
            {
                return;
            }

            GETFicheList();
        }
        /// <summary>
        /// Runs on every keystroke and filters only what is already loaded, with no request to the
        /// service.
        /// </summary>
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchFicheFilter();
        }
        /// <summary>
        /// Clears the pull-to-refresh spinner at once. The busy indicator shows the progress of the
        /// reload instead.
        /// </summary>
        private void lstFicheList_Refreshing(object sender, EventArgs e)
        {
            lstFicheList.IsRefreshing = false;
            GETFicheList();
        }
        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GETFicheList();
        }
        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GETFicheList();
        }
        /// <summary>
        /// Opens the edit popup for a tapped row, but only for supervisors and only when no load is
        /// running.
        /// </summary>
        private async void lstFicheList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (this.indicator.IsBusy)
                {
                    return;
                }
                    // Resetting SelectedItem to null below raises this handler again, and this
                    // check makes that second call do nothing.
                    if (lstFicheList.SelectedItem != null)
                {
                    FicheData = (e.SelectedItem as ExMasteFile);
                    if (CustomControlUserSettings.SUPERVISOR == 0)
                    {
                        // The alert is awaited before the selection is cleared, so the row stays
                        // highlighted until the message is closed.
                        await Application.Current.MainPage.DisplayAlert(Repository.LanguageRepository.GetString("lngAlert"),
                            Repository.LanguageRepository.GetString("lngNotAuthorizedSupervisor"),
                            Repository.LanguageRepository.GetString("lngOk"));
                        lstFicheList.SelectedItem = null;
                        return;
                    }
                    upsertOrderConfirm.PopupItem upsertPopupItem = new upsertOrderConfirm.PopupItem();
                    if (FicheData != null)
                    {
                        upsertPopupItem.ficheTitle = FicheData.FicheTitle;
                        upsertPopupItem.customerTitle = FicheData.CustomerTitle;
                        upsertPopupItem.ficheNumber = FicheData.FTRNHD;
                        upsertPopupItem.ficheDate = FicheData.FTRDTE;
                        // PRGDTE is expected as an eight-digit yyyyMMdd text. An empty value or
                        // "00000000" means no date, and both date fields on the popup item stay
                        // unset.
                        if(!string.IsNullOrEmpty(FicheData.PRGDTE) && FicheData.PRGDTE != "00000000")
                        {
                            // Any other format makes ParseExact throw. The outer catch then
                            // returns silently, so no popup opens and the row stays selected.
                            DateTime dateTime = DateTime.ParseExact(FicheData.PRGDTE, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                            upsertPopupItem.deliveryDate = dateTime;
                            // dispatchDate receives the parsed date as text formatted in the
                            // current culture.
                            upsertPopupItem.dispatchDate = dateTime.ToString();
                        }
                        upsertPopupItem.sfReference = FicheData.FRFRNO;
                        upsertPopupItem.dispatchNumber = FicheData.FRPRNO;
                        upsertPopupItem.customerName = FicheData.SPECODE;
                        upsertPopupItem.explanation = FicheData.SSTTLE;
                        upsertPopupItem.tradingGroup = FicheData.TRDGRPCD;
                        upsertPopupItem.ficheType = FicheData.FTRCDE;
                    }
                    

                    // The selection is cleared only after the popup is pushed, so tapping the same
                    // row again raises a new selection.
                    await PopupNavigation.Instance.PushAsync(new upsertOrderConfirm(upsertPopupItem));
                    lstFicheList.SelectedItem = null;
                }
            }
            catch (Exception)
            {
                return;
            }
        }


        /// <summary>
        /// Loads the fiche list for the current filter values. Non-supervisors and calls made
        /// during a running load return at once. Every path after the busy flag is set resets it,
        /// including the catch block.
        /// </summary>
        private async void GETFicheList()
        {
            try
            {
                if (CustomControlUserSettings.SUPERVISOR == 0)
                {
                    return;
                }
                if (this.indicator.IsBusy)
                {
                    return;
                }
                // The flag is set before the first await, so any call arriving during the request
                // sees IsBusy and leaves.
                this.indicator.IsBusy = true;
                // fiches and the count label are emptied before the request, so the confirm button
                // sees no items while a load is in flight.
                fiches = new List<ExMasteFile>();
                lblItemCount.Text = string.Empty;
                DateRequestModel dateRequestModel = new DateRequestModel();
                // Both pickers are formatted through ConvertTo with dfFormatDatetime and the
                // current culture's DateTimeFormat. The request also carries paramsModel.
                dateRequestModel.BeginDate = dtBeginDate.Date.ConvertTo(dfFormatDatetime, CultureHelper.CurrentCultureInfo.DateTimeFormat);
                dateRequestModel.EndDate = dtEndDate.Date.ConvertTo(dfFormatDatetime, CultureHelper.CurrentCultureInfo.DateTimeFormat);
                dateRequestModel.ParamsModel = paramsModel;

                // The service call runs on a pool thread. The await returns to the UI context
                // before the list and label are updated.
                var result = await System.Threading.Tasks.Task.Run(() =>
                  ServicesManager.GetConfirmFicheListService(dateRequestModel)
                );

                if (result.isSuccess == true)
                {
                    if (result.ListItems != null && result.ListItems.Count > 0)
                    {
                        // Cast throws if any item is not an ExMasteFile. The catch below turns
                        // that into an alert and clears the busy flag.
                        fiches = result.ListItems.Cast<ExMasteFile>().ToList();
                        SetListProperties();
                    }
                    else
                    {
                        // An empty or null item list binds an empty list and shows a record count
                        // of 0.
                        fiches = new List<ExMasteFile>();
                        lstFicheList.ItemsSource = fiches;
                        lblItemCount.Text = Repository.LanguageRepository.GetString("lngRecordCount") + " 0";
                    }
                }
                else
                {
                    // On a failed result only the service message is shown, and ItemsSource is
                    // left unchanged.
                    await Application.Current.MainPage.DisplayAlert(Repository.LanguageRepository.GetString("lngAlert"), result.Message, Repository.LanguageRepository.GetString("lngOk"));
                }
                this.indicator.IsBusy = false;
            }
            catch (Exception ex)
            {
                this.indicator.IsBusy = false;
                await Application.Current.MainPage.DisplayAlert(Repository.LanguageRepository.GetString("lngAlert"), ex.Message, Repository.LanguageRepository.GetString("lngOk"));
            }
        }
        /// <summary>
        /// Binds the list to the fiches instance itself. Searching later swaps ItemsSource for a
        /// new collection, so fiches is not affected.
        /// </summary>
        void SetListProperties()
        {
            lstFicheList.ItemsSource = fiches;

            lblItemCount.Text = Repository.LanguageRepository.GetString("lngRecordCount") + " " + fiches.Count.ToString();
            lblItemCount.IsVisible = true;
        }
        /// <summary>
        /// Builds a filtered ObservableCollection from fiches and binds it to the list. Four of the
        /// five fields pass through ToLower and SetAlphabetToUpper exactly like the search text;
        /// FRPRNO is compared as stored. An empty search text matches every entry that has at least
        /// one non-null field among the five.
        /// </summary>
        void SearchFicheFilter()
        {
            string stext = txtSearchBar.Text.ToLower().SetAlphabetToUpper();
            lstFicheList.ItemsSource = new ObservableCollection<ExMasteFile>(from o in fiches
                                                                             where ((o.FRPRNO != null ? o.FRPRNO.Contains(stext) : false) ||
                                                                               (o.CustomerTitle != null ? o.CustomerTitle.ToLower().SetAlphabetToUpper().Contains(stext) : false)||
                                                                               (o.TRDGRPCD != null ? o.TRDGRPCD.ToLower().SetAlphabetToUpper().Contains(stext) : false)||
                                                                               (o.FicheTitle != null ? o.FicheTitle.ToLower().SetAlphabetToUpper().Contains(stext): false)||
                                                                               (o.FRFRNO != null ? o.FRFRNO.ToLower().SetAlphabetToUpper().Contains(stext) : false))
                                                                             select o);
        }
        #endregion

        /// <summary>
        /// Sends each qualifying fiche to ServicesManager.UpdateConfirmFiche, synchronously on the
        /// UI thread. None of the DisplayAlert calls are awaited, so several alerts can be queued
        /// during one click.
        /// </summary>
        private void btnConfirm_Clicked(object sender, EventArgs e)
        {
            string supervisorCode = UserSettingsManager.GetWarehouseSupervisorCode();
            // An empty warehouse supervisor code stops the whole run before any update is sent.
            if(supervisorCode.Length == 0)
            {
                DisplayAlert(Repository.LanguageRepository.GetString("lngAlert"),
                       Repository.LanguageRepository.GetString("lngPleaseSelectSupervisorCode"),
                       Repository.LanguageRepository.GetString("lngOk"));
                return;
            }
            if(CustomControlUserSettings.SUPERVISOR == 0)
            {
                DisplayAlert(Repository.LanguageRepository.GetString("lngAlert"),
                        Repository.LanguageRepository.GetString("lngNotAuthorizedSupervisor"),
                        Repository.LanguageRepository.GetString("lngOk"));
                return;
            }
            // Entries with Confirmation set, or with FTRCDE equal to FICHECODE_CONFIRM, are sent;
            // all others are skipped. Both arms build the same update item and differ only in the
            // error text key, lngConfirmError or lngCancelConfirmError.
            for (int i = 0; i < fiches.Count; i++)
            {
                var fiche = fiches[i];
                if (fiche.Confirmation)
                {
                    // The item combines fiche fields with this page's warehouse code and the
                    // supervisor code. Delivery addresses and orderDescription are empty and
                    // currencyRate is fixed at 1.00. deliveryDate follows the same yyyyMMdd rule
                    // as the popup: empty or "00000000" gives null.
                    var updateFiche = new upsertOrderConfirm.PopupItem()
                    {
                        ficheTitle = fiche.FicheTitle,
                        customerTitle = fiche.CustomerTitle,
                        ficheNumber = fiche.FTRNHD,
                        ficheDate = fiche.FTRDTE,
                        deliveryDate = (string.IsNullOrEmpty(fiche.PRGDTE) || fiche.PRGDTE == "00000000" ? (DateTime?) null : DateTime.ParseExact(fiche.PRGDTE, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)),
                        sfReference = fiche.FRFRNO,
                        dispatchNumber = fiche.FRPRNO,
                        customerName = fiche.SPECODE,
                        incomingWarehouse = paramsModel.WarehouseCode,
                        givingWarehouse = fiche.Warehouse,
                        sourceIndex = UserSettingsManager.GetWarehouseSupervisorCode(),
                        deliveryAddress1 = string.Empty,
                        deliveryAddress2 = string.Empty,
                        deliveryAddress3 = string.Empty,
                        deliveryAddress4 = string.Empty,
                        comingFrom = fiche.WFSTSCODE1,
                        goingTo = fiche.WFSTSCODE2,
                        currencyRate = 1.00,
                        orderDescription = string.Empty
                    };
                    // A failed update shows which customer and order failed, then the loop moves
                    // on to the next fiche.
                    var ficheResult = ServicesManager.UpdateConfirmFiche(fiche, updateFiche);
                    if (ficheResult.isSuccess == false)
                    {
                        DisplayAlert(Repository.LanguageRepository.GetString("lngAlert"), 
                       Repository.LanguageRepository.GetString("lngWithTheClient")
                       + fiche.SPECODE
                       + Repository.LanguageRepository.GetString("lngConfirmError")
                       + fiche.FRPRNO
                       + Repository.LanguageRepository.GetString("lngOrderNumberError"), 
                       Repository.LanguageRepository.GetString("lngOk"));
                        continue;
                    }
                }
                else if(fiche.FTRCDE == FICHECONSTANTS.FICHECODE_CONFIRM)
                {
                    // This item is built the same way as the one above.
                    var updateFiche = new upsertOrderConfirm.PopupItem()
                    {
                        ficheTitle = fiche.FicheTitle,
                        customerTitle = fiche.CustomerTitle,
                        ficheNumber = fiche.FTRNHD,
                        ficheDate = fiche.FTRDTE,
                        deliveryDate = (string.IsNullOrEmpty(fiche.PRGDTE) || fiche.PRGDTE == "00000000" ? (DateTime?)null : DateTime.ParseExact(fiche.PRGDTE, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)),
                        sfReference = fiche.FRFRNO,
                        dispatchNumber = fiche.FRPRNO,
                        customerName = fiche.SPECODE,
                        incomingWarehouse = paramsModel.WarehouseCode,
                        givingWarehouse = fiche.Warehouse,
                        sourceIndex = UserSettingsManager.GetWarehouseSupervisorCode(),
                        deliveryAddress1 = string.Empty,
                        deliveryAddress2 = string.Empty,
                        deliveryAddress3 = string.Empty,
                        deliveryAddress4 = string.Empty,
                        comingFrom = fiche.WFSTSCODE1,
                        goingTo = fiche.WFSTSCODE2,
                        currencyRate = 1.00,
                        orderDescription = string.Empty
                    };
                    // A failure here is reported with the cancel-confirm error text, and the loop
                    // continues.
                    var ficheResult = 
                        ServicesManager.UpdateConfirmFiche(fiche, updateFiche);
                    if (ficheResult.isSuccess == false)
                    {
                        DisplayAlert(Repository.LanguageRepository.GetString("lngAlert"),
                       Repository.LanguageRepository.GetString("lngWithTheClient")
                       + fiche.SPECODE
                       + Repository.LanguageRepository.GetString("lngCancelConfirmError")
                       + fiche.FRPRNO
                       + Repository.LanguageRepository.GetString("lngOrderNumberError"),
                       Repository.LanguageRepository.GetString("lngOk"));
                        continue;
                    }
                }
            }
            // This success message appears after the loop even if some updates failed, because
            // failures only move the loop to the next fiche.
            DisplayAlert(Repository.LanguageRepository.GetString("lngAttention"),
                           Repository.LanguageRepository.GetString("lngOperationSuccessful"),
                           Repository.LanguageRepository.GetString("lngOk"));
        }
    }
}
