/*
 * Builds the fiche search page in code and fills its list. InitializeComponent creates the header
 * (a fiche-type segment, a date-range segment with two date pickers), a search entry, a list with
 * an overlaid busy indicator, and a count label. SearchFiche reads any saved segment choice from
 * Preferences, collects fiche rows through the controller, counts records for each row inside the
 * selected date window, and binds only rows with a nonzero count. Changes to either segment,
 * changes to the search text, and pull-to-refresh all run SearchFiche again. InitializeComponent
 * must run before SearchFiche, because SearchFiche reads the segment controls and the indicator.
 */
using PriroVik.Helper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik;
using Xamarin.Essentials;
using PriroVik.CustomControls;
using System.Net.Http;
using System.Linq;
using PriroVik.Services;
using Acr.UserDialogs;

namespace PriroVik.Views.Fiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchFicheList : mContentPage
    {
        /// <summary>
        /// These controls are created only in InitializeComponent and stay null until it has run.
        /// </summary>
        private StackLayout stackFicheType;
        private Syncfusion.XForms.Buttons.SfSegmentedControl SegFicheTypeControl;
        private StackLayout stackDateGroup;
        private Syncfusion.XForms.Buttons.SfSegmentedControl SegDateControl;
        private Label lblBeginDate;
        private DatePicker dtBeginDate;
        private Label lblEndDate;
        private DatePicker dtEndDate;
        private mEntry txtSearchBar;
        private ListView lstFicheList;
        private Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator indicator;
        private Label lblItemCount;

        /// <summary>
        /// The order matters: the controls, then the controller, then the first search. Any
        /// exception in these steps is shown as an alert instead of escaping the constructor.
        /// </summary>
        public SearchFicheList()
        {
            try
            {
                InitializeComponent();
                this.mController = new SearchController();
                SearchFiche();
                txtSearchBar.HorizontalOptions = LayoutOptions.FillAndExpand;
            }
            catch (Exception err)
            {
                this.ShowAlert(err.Message);
            }


        }

        /// <summary>
        /// Styles come from application resources through GetStyle, so an unknown key leaves a
        /// control with a null Style and its default look.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "strFormat", new ConvertStringFormat() },
                { "strFormatForTotal", new ConvertStringFormatForTotal() }
            };

            SegFicheTypeControl = new Syncfusion.XForms.Buttons.SfSegmentedControl
            {
                Style = GetStyle("stlSegmentedButton"),
                SelectionIndicatorSettings = new Syncfusion.XForms.Buttons.SelectionIndicatorSettings
                {
                    Color = Color.White,
                    StrokeThickness = 5
                }
            };
            SegFicheTypeControl.SelectionChanged += SegFicheTypeControl_SelectionChanged;

            stackFicheType = new StackLayout
            {
                Padding = new Thickness(70, 0, 70, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { SegFicheTypeControl }
            };

            SegDateControl = new Syncfusion.XForms.Buttons.SfSegmentedControl
            {
                Style = GetStyle("stlSegmentedButton"),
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
                Text = MobileLanguages.Language.Common.lngCommon.End,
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

            stackDateGroup = new StackLayout
            {
                Padding = new Thickness(30, 0, 30, 0),
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = { SegDateControl }
                    },
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Padding = new Thickness(0, 0, 0, 0),
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = { lblBeginDate, dtBeginDate, lblEndDate, dtEndDate }
                    }
                }
            };

            var headerLayout = new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        Children = { stackFicheType, stackDateGroup }
                    }
                }
            };
            headerLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "MaroonBlackColor");

            txtSearchBar = new mEntry
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                Margin = new Thickness(15, 0, 15, 0),
                Placeholder = MobileLanguages.Language.Common.lngCommon.Search,
                Style = GetStyle("stlEntryMicro")
            };
            txtSearchBar.TextChanged += SearchBar_TextChanged;

            lstFicheList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                SeparatorColor = Color.Transparent,
                HasUnevenRows = true,
                Margin = new Thickness(7, 0, 7, 0),
                IsPullToRefreshEnabled = true,
                ItemTemplate = new DataTemplate(LoadFicheItemTemplate)
            };
            lstFicheList.SetBinding(ListView.ItemsSourceProperty, ".");
            lstFicheList.ItemSelected += lstFicheList_ItemSelected;
            lstFicheList.Refreshing += lstFicheList_Refreshing;

            indicator = new Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator
            {
                Style = GetStyle("stlIndicator")
            };

            var listGrid = new Grid
            {
                Children = { lstFicheList, indicator }
            };

            lblItemCount = new Label
            {
                Style = GetStyle("stlLeftLabelMicro"),
                Text = "",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            Content = new StackLayout
            {
                Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 0, 0, 20) : new Thickness(),
                Children =
                {
                    headerLayout,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Children =
                        {
                            new StackLayout
                            {
                                Children = { txtSearchBar, listGrid }
                            },
                            new StackLayout
                            {
                                Children = { lblItemCount }
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Returns null when there is no current Application, it has no resources, the key is
        /// missing, or the stored value is not a Style.
        /// </summary>
        private static Style GetStyle(string key)
        {
            object value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }

        public override void NextPage(string FicheNo)
        {
            base.NextPage(FicheNo);
        }

        #region function

        /// <summary>
        /// A segment with no selection reports -1; Math.Max turns that into 0, so the first segment
        /// is used.
        /// </summary>
        public void SearchFiche()
        {
            int SelectedSegFicheIndex = Math.Max(this.SegFicheTypeControl.SelectedIndex, 0);
            int SelectedSegDateIndex = Math.Max(this.SegDateControl.SelectedIndex, 0);

            try
            {
                UserDialogs.Instance.ShowLoading(mLanguageInfo.mMessageList.Getmsg("_lbldataBring"));
                indicator.WidthRequest = lstFicheList.WidthRequest;
                indicator.IsBusy = true;
                indicator.Title = mLanguageInfo.mMessageList.Getmsg("_lbldataBring");
              
                List<PriroVik.mSpecialCode.FicheType> lstficheType = new List<PriroVik.mSpecialCode.FicheType>();

                // Lists the FicheType values in the order Enum.GetNames returns them, so that
                // IndexOf gives the segment position of a saved value.
                foreach (string value in Enum.GetNames(typeof(PriroVik.mSpecialCode.FicheType))) // Loop through all strings
                {
                    lstficheType.Add((PriroVik.mSpecialCode.FicheType)Enum.Parse(typeof(PriroVik.mSpecialCode.FicheType), value));
                }

                // A saved "FicheType" preference replaces the current selection. Enum.TryParse
                // also accepts numeric text, and a number that is not a defined value gives an
                // IndexOf of -1, which the switch below ignores.
                string ficheTypeString = Preferences.Get("FicheType", String.Empty);
                PriroVik.mSpecialCode.FicheType ficheType;
                if (Enum.TryParse(ficheTypeString, out ficheType))
                {
                    SelectedSegFicheIndex = lstficheType.IndexOf(ficheType);
                }

                string dateTypeString = Preferences.Get("DateType", String.Empty);
                PriroVik.mSpecialCode.DateTypes dateTypes;
                if (Enum.TryParse(dateTypeString, out dateTypes))
                {
                    // The numeric value of DateTypes is used directly as the segment index, so the
                    // enum values must follow the segment order.
                    SelectedSegDateIndex = (int)dateTypes;
                }

                // Both preferences are cleared after they are read, so a saved choice is applied
                // only once.
                Preferences.Set("FicheType", String.Empty);
                Preferences.Set("DateType", String.Empty);

                // Only indexes 0 and 1 are written back; any other value leaves the segment as it
                // is.
                switch(SelectedSegFicheIndex)
                {
                    case 0:
                        this.SegFicheTypeControl.SelectedIndex = 0;
                        break;
                    case 1:
                        this.SegFicheTypeControl.SelectedIndex = 1;
                        break;
                }

                switch (SelectedSegDateIndex)
                {
                    case 0:
                        this.SegDateControl.SelectedIndex = 0;
                        break;
                    case 1:
                        this.SegDateControl.SelectedIndex = 1;
                        break;
                    case 2:
                        this.SegDateControl.SelectedIndex = 2;
                        break;
                }


                // Rows are requested with the segment selection and search text as they are after
                // the restore above.
                List<Fichedetail> fiches = this.SearchFichedetail();
                this._SelectedFiches.Clear();

                var fiche = "";
                var date = this.SearchDates();
                var iTotal = 0;

                for (int i = 0; i < fiches.Count; i++)
                {
                    iTotal = 0;
                    fiche = fiches[i]._Text;
                    if (Mim.FunctionMobile.TS.IsDate(fiches[i].BeginDate))
                    {
                        // The window is moved back by the hours in AppSetting.lDiffDay, and one
                        // second is taken off the end. For the Today window on the 10th with
                        // "03:00:00", the count runs from 21:00 on the 9th to 20:59:59 on the
                        // 10th. A value that TimeSpan.Parse cannot read throws and ends in the
                        // catch below.
                        iTotal = TempFunction.RecordCount(fiche, "DATE", date.BeginDate.AddHours(-TimeSpan.Parse(AppSetting.lDiffDay).TotalHours), date.EndDate.AddHours(-TimeSpan.Parse(AppSetting.lDiffDay).TotalHours).AddSeconds(-1));
                    }
                    else if (Mim.FunctionMobile.TS.IsDate(fiches[i].EndDate))
                    {
                        iTotal = TempFunction.RecordCount(fiche, "DEADLINE", date.BeginDate.AddHours(-TimeSpan.Parse(AppSetting.lDiffDay).TotalHours), date.EndDate.AddHours(-TimeSpan.Parse(AppSetting.lDiffDay).TotalHours).AddSeconds(-1));
                    }
                    fiches[i].TotalDoc = iTotal;
                    // The row's own dates, which chose between the DATE and DEADLINE counts, are
                    // replaced here by the search window.
                    fiches[i].BeginDate = date.BeginDate.ToString();
                    fiches[i].EndDate = date.EndDate.ToString();

                    // A row is kept only when it has records in the window; a row with neither
                    // date stays at 0 and is dropped.
                    if (fiches[i].TotalDoc > 0)
                        this._SelectedFiches.Add(fiches[i]);
                }

                lstFicheList.ItemsSource = this._SelectedFiches;
                if (this._SelectedFiches.Count > 0)
                {
                    Vibration.Vibrate(TimeSpan.FromMilliseconds(100));
                    
                }

                if (Convert.ToInt32(mLanguageInfo.LogoLangCode)==3)
                {
                    // The label shows the result count followed by the localized "_lblResultCount"
                    // message.
                    lblItemCount.Text = this._SelectedFiches.Count.ToString() + " " + mLanguageInfo.mMessageList.Getmsg("_lblResultCount");
                }
                else
                {
                    lblItemCount.Text = this._SelectedFiches.Count.ToString() + " " + mLanguageInfo.mMessageList.Getmsg("_lblResultCount");
                }

                indicator.IsBusy = false;
                UserDialogs.Instance.HideLoading();
             
            }
            catch (Exception err)
            {
                // The loading dialog is dismissed before the alert, so the alert is not covered by
                // it.
                UserDialogs.Instance.HideLoading();
                ShowAlert(err.Message);
                
            }

           

        }

        /// <summary>
        /// Asks an ERP group object, built from the device settings, for group names. It collects
        /// the controller's rows for each non-empty name and falls back to the "FICHELIST" temp
        /// table when no rows were found. If an error occurs partway, the rows gathered before it
        /// are still returned.
        /// </summary>
        private List<Fichedetail> SearchFichedetail()
        {
            List<Fichedetail> fiche = new List<Fichedetail>();

            try
            {
                LogoProcessing.mOrderManagement.cGroup lGroup = new LogoProcessing.mOrderManagement.cGroup(AppSetting.mLogoDeviceSetting.erp_Group_No, AppSetting.mLogoDeviceSetting.erp_Post, AppSetting.mLogoDeviceSetting.erp_Period, AppSetting.mLogoDeviceSetting.erp_FirmCode, AppSetting.mLogoDeviceSetting.erp_Language, AppSetting.ErpDateFormat(), AppSetting.mLogoDeviceSetting.erp_CodeType);
                    
                var vList = lGroup.GetGroupList();
                foreach (string item in vList)
                {
                    if (item.Length > 0)
                    {
                        fiche.AddRange(this.mController.GetFicheList(item, SegFicheTypeControl.SelectedIndex, txtSearchBar.Text));
                    }
                }
                if (fiche.Count == 0)
                    fiche = this.mController.GetFicheList(TempFunction.TempTableName("FICHELIST"), SegFicheTypeControl.SelectedIndex, txtSearchBar.Text);
            }
            catch (Exception err)
            {
                ShowAlert(err.Message);
            }
            return fiche;

        }


        /// <summary>
        /// Seçili işleme yönelik itemlara göre arama tarihlerini döndürür
        /// </summary>
        /// <returns></returns>
        private SelectedSearchDate SearchDates()
        {
            // Index 0 covers today up to the next midnight. Index 1 covers Sunday through
            // Saturday, ending at the following Sunday's midnight: on Wednesday the 12th,
            // DayOfWeek is 3, so the window runs from Sunday the 9th to the 16th. Index 2 covers a
            // very wide fixed range. Any other index leaves both dates at default(DateTime).
            SelectedSearchDate date = new SelectedSearchDate();

            switch (this.SegDateControl.SelectedIndex)
            {
                case 0: //Today
                    date.BeginDate = DateTime.Today;
                    date.EndDate = DateTime.Today.AddDays(1);
                    break;
                case 1: //ThisWeek
                    var today = DateTime.Today;
                    var currentDayOfWeek = (int)today.DayOfWeek;
                    var sundayOfCurrentWeek = today.AddDays(-currentDayOfWeek);
                    var dateList = Enumerable.Range(0, 7).Select(days => sundayOfCurrentWeek.AddDays(days)).ToList();
                    date.BeginDate = dateList.FirstOrDefault();
                    date.EndDate = dateList.LastOrDefault().AddDays(1);
                    break;

                case 2: //NoDate
                    // Day and month are both 01, so these strings give January 1 whichever order
                    // the current culture uses for day and month.
                    date.BeginDate = Convert.ToDateTime("01-01-1753");
                    date.EndDate = Convert.ToDateTime("01-01-2070");
                    break;

            }

            return date;
        }
        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        #region Event
        /// <summary>
        /// Opens the selected row by its _Text through NextPage and then sets ControlSearch.
        /// </summary>
        private void lstFicheList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
           
            this.NextPage(((Fichedetail)e.SelectedItem)._Text);
            this.ControlSearch = true;
        }

        /// <summary>
        /// SearchFiche runs synchronously here, so the refresh spinner is cleared only after the
        /// new rows are bound.
        /// </summary>
        private void lstFicheList_Refreshing(object sender, EventArgs e)
        {
            
            this.SearchFiche();
            lstFicheList.IsRefreshing = false;
        }

        /// <summary>
        /// Only writes the chosen date back to the picker; this handler starts no search.
        /// </summary>
        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            this.dtBeginDate.Date = e.NewDate;
        }

        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            this.dtEndDate.Date = e.NewDate;
        }

        private void SegFicheTypeControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            this.SearchFiche();
        }

        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            // Index 2 means no date limit, so the whole date row is hidden and the fiche-type
            // segment is narrowed to 100. Other indexes show the row and widen it to 500.
            if (this.SegDateControl.SelectedIndex == 2)
            {
                ((View)this.dtBeginDate.Parent).IsVisible = false;
                this.SegFicheTypeControl.WidthRequest = 100;
            }
            else
            {
                ((View)this.dtBeginDate.Parent).IsVisible = true;
                this.SegFicheTypeControl.WidthRequest = 500;
            }

            this.SearchFiche();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each change to the text runs a full search again.
            this.SearchFiche();
        }

        #endregion
    }
}
