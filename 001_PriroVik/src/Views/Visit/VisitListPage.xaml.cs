/*
 * Shows a list of visits for a chosen date range and lets the user search it and act on a single
 * visit. The status passed to the constructor decides where the data comes from: status 1 reads
 * from the local SQLite store, and any other status goes through wVisitManager. The status also
 * decides which actions are offered. Choosing a period segment or either date picker, appearing,
 * and pull-to-refresh all call GetVisitList, which fills _VisitList. TextChanged then filters that
 * list by the search text and binds the result. Selecting a row opens an action sheet for review,
 * map, update or delete, and the page reloads after a successful delete.
 */
using PriroVik.CustomControls;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitListPage : mContentPage
    {
        /// <summary>
        /// Taken once from the active user when the page is built. It is read only to allow update
        /// and delete for visits whose status is not 1.
        /// </summary>
        PriroVik.EntityMain.User.eAuthorization _Auth;
        PriroVik.EntityMain.User.eGeneralSettings _General;

        /// <summary>
        /// The last unfiltered result of GetVisitList, and the source for every search. It may be
        /// null when the load returns nothing, and each reload replaces it.
        /// </summary>
        List<Model.Visit.eVisit> _VisitList;
        /// <summary>
        /// Chooses both the data source and the action set. 1 means the local database with all
        /// four actions; any other value means the worker service, with update and delete gated by
        /// _Auth.
        /// </summary>
        int _VisitStatus;
        public VisitListPage(int VisitStatus)
        {
            // Requires a logged-in active user. Both settings are read before InitializeComponent
            // and never refreshed while the page lives.
            _Auth = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail;
            _General = PriroVik.Helper.sData.ActiveUser.GeneralSettings;

            _VisitStatus = VisitStatus;
            InitializeComponent();
            this.Title = MobileLanguages.Language.Customer.lngCustomer.VisitList;
            List<string> PeriodeList = Helper.sData.DatePeriods();
            SegDateControl.ItemsSource = PeriodeList;
            // One visible segment per period, so every period shows at once.
            SegDateControl.VisibleSegmentsCount = PeriodeList.Count;
            SegDateControl.SelectedIndex = 1;
            // Stepping through index 1 before 0 makes 0 arrive as a selection change.
            // SelectionChanged can then fill the date pickers and load the list for the first
            // period.
            SegDateControl.SelectedIndex = 0;
            Helper.sData.hideIndicator(indicator);
         }
        protected override void OnAppearing()
        {
            // GetVisitList is async void and returns at its first await. The check below therefore
            // sees the list from the previous load, and the fresh result is bound later by
            // TextChanged.
            GetVisitList();
            if (_VisitList != null && _VisitList.Count > 0)
            {
                // Binds a copy of the list rather than _VisitList itself.
                List<Model.Visit.eVisit> DataList = _VisitList.ToList();
                this.lstVisitList.BindingContext = DataList;
            }
            base.OnAppearing();
        }

        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string BeginDate = "";
            string EndDate = "";
            // Turns the selected period index into begin and end date strings, which are parsed
            // into the pickers below.
            PriroVik.Helper.sData.GetDateStringForReport(SegDateControl.SelectedIndex, out BeginDate, out EndDate);
            dtBeginDate.Date = Helper.sData.DateTimeFromScreen(BeginDate);
            // Setting the picker dates can also raise their DateSelected handlers, so one period
            // change may trigger more than one load.
            dtEndDate.Date = Helper.sData.DateTimeFromScreen(EndDate);
            GetVisitList();
        }

        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetVisitList();
        }

        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetVisitList();
        }

        private async void lstVisitList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The handler runs again when SelectedItem is reset to null at the end of each path,
            // and this guard ignores that call.
            if(lstVisitList.SelectedItem!=null)
            {
                Model.Visit.eVisit SelectedVisit = lstVisitList.SelectedItem as Model.Visit.eVisit;
                if(SelectedVisit==null)
                {
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.RecordNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }
                string ActionReview = MobileLanguages.Language.Common.lngCommon.Review;
                string ActionGPS = MobileLanguages.Language.Customer.lngCustomer.Gps;
                string ActionUpdate = MobileLanguages.Language.Common.lngCommon.Update;
                string ActionDelete = MobileLanguages.Language.Common.lngCommon.Delete;

                List<string> OpList = new List<string>();
                // Status 1 offers every action without checking rights. The else branch always
                // offers review and GPS and adds update and delete only when the authorization
                // flags allow them.
                if (_VisitStatus == 1)//Bekleyen Ziyaret
                {
                    OpList.Add(ActionReview);
                    OpList.Add(ActionGPS);
                    OpList.Add(ActionUpdate);
                    OpList.Add(ActionDelete);
                }
                else
                {
                    OpList.Add(ActionReview);
                    OpList.Add(ActionGPS);

                    if (_Auth.UpdateVisitFiche)
                        OpList.Add(ActionUpdate);

                    if (_Auth.DeleteVisitFiche)
                        OpList.Add(ActionDelete);
                }

                // Any result that is not one of the four action labels matches no branch below and
                // goes straight to the final cleanup.
                string Action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, MobileLanguages.Language.Common.lngCommon.Cancel, null, OpList.ToArray());
                if (Action != MobileLanguages.Language.Common.lngCommon.Cancel)
                {
                    Helper.sData.showIndicator(indicator);

                    if (Action == ActionReview)
                    {
                        using (Worker.Visit.wVisitManager wService = new Worker.Visit.wVisitManager())
                        {
                           using( SQLiteManager.Visit.VisitLocalDB vst=new SQLiteManager.Visit.VisitLocalDB())
                            {
                                // Yields to the UI loop after the indicator is shown, before the
                                // synchronous local lookup.
                                await Task.Delay(50);
                                Model.Visit.eVisit VisitDetail = null;
                                // Status 1 loads the full visit synchronously from SQLite; other
                                // statuses await the worker, and both use the company and the
                                // selected visit's ID.
                                if (_VisitStatus == 1)//Bekleyen Ziyaretler
                                {
                                    VisitDetail = vst.GetVisit(new Model.Visit.eVisitSP()
                                    {
                                        CompanyID = PriroVik.Helper.sData.Company.ID,
                                        VisitID = SelectedVisit.ID
                                    });
                                }
                                else
                                {
                                    VisitDetail = await wService.GetVisit(new Model.Visit.eVisitSP()
                                    {
                                        CompanyID = PriroVik.Helper.sData.Company.ID,
                                        VisitID = SelectedVisit.ID
                                    });
                                }


                                if (VisitDetail == null)
                                {
                                    Helper.sData.hideIndicator(indicator);
                                    lstVisitList.SelectedItem = null;
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.RecordNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                    return;
                                }
                                // The detail opens as a popup over this page, and the indicator is
                                // hidden only after the push completes.
                                await Navigation.PushPopupAsync(new popVisitDetail(VisitDetail));
                                Helper.sData.hideIndicator(indicator);
                            }
                           
                        }
                    }
                    else if (Action == ActionGPS)
                    {
                        //Location Permission control
                        if (await Helper.CheckPermission.Check<Xamarin.Essentials.Permissions.LocationWhenInUse>(new Xamarin.Essentials.Permissions.LocationWhenInUse()) != PermissionStatus.Granted)
                        {
                            // Without the location permission, the action stops with a short
                            // message and opens no map.
                            Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                            lstVisitList.SelectedItem = null;
                            Helper.sData.hideIndicator(indicator);
                            return;
                        }

                        // Only Latitude is tested for content. A blank or unparsable Longtitude
                        // throws inside the try, and the empty catch drops the map without any
                        // message.
                        if (!string.IsNullOrWhiteSpace(SelectedVisit.Latitude))
                        {
                            try
                            {
                                double Lat = 0;
                                double Long = 0;
                                // Both coordinates are parsed with the app's shared number format
                                // instead of the device culture.
                                Lat = Convert.ToDouble(SelectedVisit.Latitude, Helper.sData.numberFormat);
                                Long = Convert.ToDouble(SelectedVisit.Longtitude, Helper.sData.numberFormat);
                                await Navigation.PushAsync(new Customers.CustomerMap(Lat, Long));
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // Hides the indicator whether or not the map was opened.
                        Helper.sData.hideIndicator(indicator);
                    }
                    else if (Action == ActionUpdate)
                    {

                        using (Worker.Visit.wVisitManager wVisit = new Worker.Visit.wVisitManager())
                        using (SQLiteManager.Visit.VisitLocalDB vst = new SQLiteManager.Visit.VisitLocalDB())

                        {
                            // If any local visit is still active, that visit opens for
                            // continuation with false, instead of the one the user picked, and the
                            // update stops.
                            Model.Visit.eVisit existVizit = vst.isExistActiveVisit();
                            if(existVizit!=null)
                            {
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedUncompletedVisitMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                await Task.Delay(50);
                                await Navigation.PushAsync(new VisitPage(existVizit, false));
                                Helper.sData.hideIndicator(indicator);
                                lstVisitList.SelectedItem = null;
                                return;
                            }
                            await Task.Delay(50);
                            Model.Visit.eVisit VisitDetail = null;
                            // The detail is loaded the same way as in the review branch, chosen by
                            // status.
                            if (_VisitStatus==1)//Bekleyen Ziyaretler
                            {
                                VisitDetail = vst.GetVisit(new Model.Visit.eVisitSP()
                                {
                                    CompanyID = PriroVik.Helper.sData.Company.ID,
                                    VisitID = SelectedVisit.ID
                                });
                            }
                            else
                            {
                                VisitDetail = await wVisit.GetVisit(new Model.Visit.eVisitSP()
                                {
                                    CompanyID = PriroVik.Helper.sData.Company.ID,
                                    VisitID = SelectedVisit.ID
                                });
                            }


                            if (VisitDetail == null)
                            {
                                Helper.sData.hideIndicator(indicator);
                                lstVisitList.SelectedItem = null;
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.RecordNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }
                            // Opens the chosen visit in VisitPage with true, in contrast to the
                            // unfinished-visit path above.
                            await Navigation.PushAsync(new VisitPage(VisitDetail, true));
                            Helper.sData.hideIndicator(indicator);
                        }
                    }
                    else if (Action == ActionDelete)
                    {
                        // Continues only when the user presses the Delete button of the
                        // confirmation.
                        if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                        {
                            // Pending visits are deleted locally and report through an out result.
                            // Other visits need a server connection and are deleted through
                            // VisitService.
                            if (_VisitStatus == 1)
                            {
                                using (SQLiteManager.Visit.VisitLocalDB vst = new SQLiteManager.Visit.VisitLocalDB())
                                {
                                    Model.eOperationResult<Model.Visit.eVisit> Result;
                                    vst.Delete(SelectedVisit, out Result);
                                    if (Result.IsSucceeded)
                                    {
                                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                        Helper.sData.hideIndicator(indicator);
                                        lstVisitList.SelectedItem = null;
                                        // Reloads after success so the deleted row leaves the list
                                        // and the count label.
                                        GetVisitList();
                                    }
                                    else
                                    {
                                        // On failure, the result's message is shown; the indicator
                                        // is left for the cleanup at the end of the method.
                                        Helper.sData.LongMessage(Result.Message);
                                        lstVisitList.SelectedItem = null;
                                    }
                                }

                            }
                            else
                            {
                                // Checks the connection before calling the service; if it fails,
                                // the user gets a short message and nothing is deleted.
                                if (!await Helper.sData.isServerConnected())
                                {
                                    lstVisitList.SelectedItem = null;
                                    Helper.sData.hideIndicator(indicator);
                                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                    return;
                                }

                                using (Services.Visit.VisitService service = new Services.Visit.VisitService())
                                {
                                    Model.eOperationResult<Model.Visit.eVisit> Result = await service.DeleteVisit(new Model.Visit.eVisitSP()
                                    {
                                        CompanyID = PriroVik.Helper.sData.Company.ID,
                                        VisitID = SelectedVisit.ID
                                    });

                                    if (Result.IsSucceeded)
                                    {
                                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                        Helper.sData.hideIndicator(indicator);
                                        lstVisitList.SelectedItem = null;
                                        // Same reload as the local branch after a successful
                                        // server delete.
                                        GetVisitList();
                                    }
                                    else
                                    {
                                        Helper.sData.LongMessage(Result.Message);
                                        lstVisitList.SelectedItem = null;
                                    }
                                }
                            }
                        }
                    }
                }
                // Runs after every path that did not return early, including cancel and unmatched
                // results. It hides the indicator and clears the selection, which re-enters this
                // handler with null.
                Helper.sData.hideIndicator(indicator);
                lstVisitList.SelectedItem = null;
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged();
        }
        /// <summary>
        /// Filters the loaded visits by the search bar text and updates the item counter. A blank
        /// search or an empty list binds _VisitList unchanged.
        /// </summary>
        private void TextChanged()
        {
            List<Model.Visit.eVisit> DataList = _VisitList;

            if (_VisitList != null && _VisitList.Count > 0 && !string.IsNullOrWhiteSpace(txtSearchBar.Text))
            {
                string SearchText = txtSearchBar.Text;
                // A row matches when the search text occurs in the customer code, customer name or
                // salesman name, in lower-case, upper-case or exact form. For example, "ab" finds
                // the code "XAB1" through the upper-case comparison. Only CustomerCode is guarded
                // against null.
                DataList = _VisitList.Where(c =>

        (c.CustomerCode ?? "").ToLower().Contains(SearchText.ToLower()) ||
        c.CustomerName.ToLower().Contains(SearchText.ToLower()) ||
        c.SalesmanName.ToString().ToLower().Contains(SearchText.ToLower()) ||

        (c.CustomerCode ?? "").ToUpper().Contains(SearchText.ToUpper()) ||
        c.CustomerName.ToUpper().Contains(SearchText.ToUpper()) ||
        c.SalesmanName.ToString().ToUpper().Contains(SearchText.ToUpper()) ||

        (c.CustomerCode ?? "").Contains(SearchText) ||
        c.CustomerName.Contains(SearchText) ||
        c.SalesmanName.ToString().Contains(SearchText)

        ).ToList();
            }
            lstVisitList.BindingContext = DataList;
            // The counter shows the bound row count followed by the localized unit word, for
            // example "3 " plus that word. A null list shows 0.
            if (DataList != null)
            {
                int Counter = DataList.Count;
                this.lblItemCount.Text = Counter.ToString() + " " + MobileLanguages.Language.Common.lngCommon.Piece;
            }
            else
            {
                this.lblItemCount.Text = "0" + " " + MobileLanguages.Language.Common.lngCommon.Piece;
            }
        }
        /// <summary>
        /// Sets the horizontal padding of the date group from the device type, width and
        /// orientation. Any exception, including one from the base call, is swallowed.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double H2;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        // On tablets wider than 500, the padding centres a 500-wide band; a width
                        // of 800 gives (800 - 500) / 2 = 150 on each side.
                        H2 = (width - 500) / 2;
                        this.stackDateGroup.Padding = new Thickness(H2, 5, H2, 5);
                    }
                    else
                    {
                        // Narrower tablets get 5% padding; a width of 400 gives 20 on each side.
                        H2 = width * 5 / 100;
                        this.stackDateGroup.Padding = new Thickness(H2, 5, H2, 5);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    // Phones use 5% padding in portrait and 10% in landscape; a landscape width of
                    // 800 gives 80. Other device types keep their current padding.
                    if (width < height)
                    {
                        H2 = width * 5 / 100;
                        this.stackDateGroup.Padding = new Thickness(H2, 5, H2, 5);
                    }
                    else
                    {
                        H2 = width * 10 / 100;
                        this.stackDateGroup.Padding = new Thickness(H2, 5, H2, 5);
                    }
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Loads the visits for the current picker dates and status, post-processes them and hands
        /// them to TextChanged for filtering and binding. Callers do not await it, so several loads
        /// can overlap, and whichever finishes last sets _VisitList.
        /// </summary>
        private async void GetVisitList()
        {
            using (Worker.Visit.wVisitManager w = new Worker.Visit.wVisitManager())
            {
                using (SQLiteManager.Visit.VisitLocalDB visit = new SQLiteManager.Visit.VisitLocalDB())
                {
                    await Task.Delay(50);
                    Helper.sData.showIndicator(indicator);
                    Model.Visit.eVisitSP SP = new Model.Visit.eVisitSP();
                    // Only the date part of each picker is sent, so the range is given as whole
                    // days.
                    SP.Date1 = dtBeginDate.Date.Date;
                    SP.Date2 = dtEndDate.Date.Date;
                    SP.SalesmanID = Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    // The query is limited by the active user's salesman reference, their
                    // own-fiches flag and the current company.
                    SP.OnlyOwnFiches = Helper.sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches;
                    SP.CompanyID = Helper.sData.Company.ID;
                    SP.Status = _VisitStatus;

                    // The same status rule as the action branches: 1 reads synchronously from
                    // SQLite, and anything else awaits the worker.
                    if (SP.Status == 1)//Bekleyen Ziyaretler
                        _VisitList = visit.GetList(SP);
                    else
                        _VisitList = await w.VisitList(SP);
                    if (_VisitList != null)
                    {
                        for (int i = 0; i < _VisitList.Count; i++)
                        {
                            // StartDate is rewritten in place through DateStringForDatabase for
                            // each loaded visit.
                            _VisitList[i].StartDate = PriroVik.Helper.sData.DateStringForDatabase(_VisitList[i].StartDate);
                            // Visits with a blank customer code get the localized new-customer
                            // label prefixed to their name. Because the prefix is part of
                            // CustomerName, the search also matches it.
                            if (string.IsNullOrWhiteSpace(_VisitList[i].CustomerCode))
                            {
                                _VisitList[i].CustomerName = "( " + MobileLanguages.Language.Customer.lngCustomer.NewCustomer + " ) " + _VisitList[i].CustomerName;
                            }
                        }
                    }

                    // Reapplies the current search text to the fresh list, so a reload keeps the
                    // user's filter and refreshes the counter.
                    TextChanged();
                    Helper.sData.hideIndicator(indicator);
                }
            }
        }

        private void lstVisitList_Refreshing(object sender, EventArgs e)
        {
            GetVisitList();
            // Because GetVisitList is not awaited, the pull-to-refresh spinner stops at once,
            // while the page's own indicator covers the actual load.
            lstVisitList.IsRefreshing = false;
        }
    }
}
