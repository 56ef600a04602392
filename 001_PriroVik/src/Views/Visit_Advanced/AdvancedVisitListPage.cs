/*
 * Shows a list of advanced visits for a chosen date range and lets the user review, locate, update
 * or delete one. A status of 1 reads visits from the local SQLite store through
 * VisitAdvancedLocalDB, and any other status reads them from the server through wVisitManager and
 * VisitService. The date segments, the two date pickers, pull-to-refresh and deletions all reload
 * the list through GetVisitList. GetVisitList keeps the unfiltered result in _VisitList and hands
 * off to TextChanged, which applies the search text and binds the filtered copy. Selecting a row
 * opens an action sheet whose choices depend on the status and on the user's authorization flags.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System.Collections.Generic;
using Syncfusion.SfBusyIndicator.XForms;
using System.Threading.Tasks;
using System;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Extensions;
using PriroVik.Model.Visit_Advanced;
using PriroVik.Views.Customers;
using System.Linq;
using PriroVik.Helper;
using SQLite;
using PriroVik.SQLiteManager.Visit_Advanced;
using PriroVik.Worker.Visit;
using PriroVik.Services.Visit;
using PriroVik.Model.Visit;
using PriroVik.Model;
using PriroVik.EntityMain.User;

namespace PriroVik.Views.Visit_Advanced
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedVisitListPage : PriroVik.CustomControls.mContentPage
    {
        eAuthorization _Auth;
        eGeneralSettings _General;
        /// <summary>
        /// Holds the last unfiltered result of GetVisitList, or null when the source returned none;
        /// TextChanged always filters from this list, so clearing the search restores every loaded
        /// row.
        /// </summary>
        List<eAdvancedVisit> _VisitList;
        /// <summary>
        /// A value of 1 means local visits, and it switches both the data source and the action
        /// set; every other value goes to the server.
        /// </summary>
        int _VisitStatus;

        public AdvancedVisitListPage(int VisitStatus)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            _VisitStatus = VisitStatus;

            InitializeComponent();

            this.Title = MobileLanguages.Language.Customer.lngCustomer.VisitList;

            // The segments come from sData.DatePeriods, and the selected index is passed back to
            // sData.GetDateStringForReport, so both must list the periods in the same order.
            List<string> _SegmentedList = sData.DatePeriods();
            SegDateControl.ItemsSource = _SegmentedList;
            SegDateControl.VisibleSegmentsCount = _SegmentedList.Count;
            // Moving to index 1 and then to 0 makes the final assignment a real change, so
            // SelectionChanged runs for the first period even if the control already started at 0;
            // that handler fills the date pickers and loads the list.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;

            sData.hideIndicator(indicator);
        }

        protected override void OnAppearing()
        {
            // GetVisitList is async void and yields at its first Task.Delay, so the check below
            // still sees the list from the previous load (null on first display); the fresh result
            // is bound later by TextChanged.
            GetVisitList();

            if (_VisitList != null && _VisitList.Count > 0)
            {
                // Binds a copy, so later changes to _VisitList do not change what the list view
                // already shows.
                var _tempVisitList = _VisitList.ToList();
                lstVisitList.BindingContext = _tempVisitList;
            }

            base.OnAppearing();
        }

        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string _Date1 = "";
            string _Date2 = "";
            // Both dates come back as screen-formatted strings and are parsed with
            // DateTimeFromScreen, so the two helpers must use the same format.
            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out _Date1, out _Date2);

            // Assigning Date raises DateSelected on a picker when the value changes, and those
            // handlers also call GetVisitList, so one segment change can start more than one load.
            dtBeginDate.Date = sData.DateTimeFromScreen(_Date1);
            dtEndDate.Date = sData.DateTimeFromScreen(_Date2);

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
            // Clearing SelectedItem at the end of this handler raises ItemSelected again with
            // null, and this check ignores that second call.
            if (lstVisitList.SelectedItem != null)
            {
                var _visit = lstVisitList.SelectedItem as eAdvancedVisit;

                if (_visit == null)
                {
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.RecordNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }

                string _strReview = MobileLanguages.Language.Common.lngCommon.Review;
                string _strGPS = MobileLanguages.Language.Customer.lngCustomer.Gps;
                string _strUpdate = MobileLanguages.Language.Common.lngCommon.Update;
                string _strDelete = MobileLanguages.Language.Common.lngCommon.Delete;

                List<string> _ActionList = new List<string>();

                // Local (status 1) visits always offer all four actions; server visits offer
                // Update and Delete only when the matching authorization flag is set.
                if (_VisitStatus == 1)
                {
                    _ActionList.Add(_strReview);
                    _ActionList.Add(_strGPS);
                    _ActionList.Add(_strUpdate);
                    _ActionList.Add(_strDelete);
                }
                else
                {
                    _ActionList.Add(_strReview);
                    _ActionList.Add(_strGPS);

                    if (_Auth.UpdateVisitFiche)
                    {
                        _ActionList.Add(_strUpdate);
                    }

                    if (_Auth.DeleteVisitFiche)
                    {
                        _ActionList.Add(_strDelete);
                    }
                }

                var action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, MobileLanguages.Language.Common.lngCommon.Cancel, null, _ActionList.ToArray());
                // The chosen text is compared with the localized captions built above, so the
                // action strings and these comparisons must come from the same language resources.
                if (action != MobileLanguages.Language.Common.lngCommon.Cancel)
                {
                    sData.showIndicator(indicator);

                    if (action == _strReview) //Review
                    {
                        using (wVisitManager wService = new wVisitManager())
                        {
                            using (VisitAdvancedLocalDB vst = new VisitAdvancedLocalDB())
                            {
                                await Task.Delay(50);

                                eAdvancedVisit _Visit = null;

                                // Review reloads the full visit by ID instead of using the list
                                // row, from the local store for status 1 or from the server
                                // otherwise.
                                if (_VisitStatus == 1)
                                {
                                    _Visit = vst.GetVisit(new eVisitSP { CompanyID = sData.Company.ID, VisitID = _visit.ID });
                                }
                                else
                                {
                                    _Visit = await wService.GetAdvancedVisit(new eVisitSP { CompanyID = sData.Company.ID, VisitID = _visit.ID });
                                }

                                if (_Visit == null)
                                {
                                    sData.hideIndicator(indicator);
                                    lstVisitList.SelectedItem = null;
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.RecordNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                    return;
                                }

                                await Navigation.PushPopupAsync(new popAdvancedVisitDetail(_Visit));
                                sData.hideIndicator(indicator);
                            }
                        }
                    }
                    else if (action == _strGPS) //GPS
                    {
                        // Location permission is required before the map opens; without it the
                        // selection is cleared and the handler returns early.
                        if (await CheckPermission.Check(new Permissions.LocationWhenInUse()) != PermissionStatus.Granted)
                        {
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                            sData.hideIndicator(indicator);
                            lstVisitList.SelectedItem = null;
                            return;
                        }

                        // Only Latitude is checked for content; Longtitude is parsed as it is,
                        // with the app's number format.
                        if (!String.IsNullOrWhiteSpace(_visit.Latitude))
                        {
                            try
                            {
                                double Lat = 0;
                                double Long = 0;

                                // A value that will not parse throws, the empty catch swallows it,
                                // and the map simply does not open.
                                Lat = Convert.ToDouble(_visit.Latitude, sData.numberFormat);
                                Long = Convert.ToDouble(_visit.Longtitude, sData.numberFormat);

                                await Navigation.PushAsync(new CustomerMap(Lat, Long));
                            }
                            catch (Exception) { }
                        }

                        sData.hideIndicator(indicator);
                    }
                    else if (action == _strUpdate) //Update
                    {
                        using (wVisitManager wService = new wVisitManager())
                        {
                            using (VisitAdvancedLocalDB vst = new VisitAdvancedLocalDB())
                            {
                                // Any active, uncompleted advanced visit in the local store takes
                                // priority: the user is warned and sent to that visit with false
                                // instead of editing the chosen one.
                                eAdvancedVisit existVizit = vst.isExistActiveAdvancedVisit();
                                if (existVizit != null)
                                {
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedUncompletedVisitMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                    await Task.Delay(50);
                                    await Navigation.PushAsync(new AdvancedVisitPage(existVizit, false));
                                    sData.hideIndicator(indicator);
                                    lstVisitList.SelectedItem = null;
                                    return;
                                }

                                await Task.Delay(50);

                                eAdvancedVisit _Visit = null;

                                if (_VisitStatus == 1)
                                {
                                    _Visit = vst.GetVisit(new eVisitSP { CompanyID = sData.Company.ID, VisitID = _visit.ID });
                                }
                                else
                                {
                                    _Visit = await wService.GetAdvancedVisit(new eVisitSP { CompanyID = sData.Company.ID, VisitID = _visit.ID });
                                }

                                if (_Visit == null)
                                {
                                    sData.hideIndicator(indicator);
                                    lstVisitList.SelectedItem = null;
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.RecordNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                    return;
                                }

                                // The reloaded visit opens with true, the only path here that
                                // passes true to AdvancedVisitPage.
                                await Navigation.PushAsync(new AdvancedVisitPage(_Visit, true));
                                sData.hideIndicator(indicator);
                            }
                        }
                    }
                    else if (action == _strDelete) //Delete
                    {
                        // DisplayAlert returns true only for the Delete button, so Cancel or
                        // dismissing leaves the record alone and falls through to the common
                        // cleanup.
                        if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                        {
                            if (_VisitStatus == 1)
                            {
                                using (VisitAdvancedLocalDB vst = new VisitAdvancedLocalDB())
                                {
                                    eOperationResult<eVisit> _operation;
                                    // Local deletion reports through an out parameter instead of a
                                    // return value; on success the list is reloaded so the row
                                    // disappears.
                                    vst.Delete(_visit, out _operation);

                                    if (_operation.IsSucceeded)
                                    {
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                        sData.hideIndicator(indicator);
                                        lstVisitList.SelectedItem = null;
                                        GetVisitList();
                                    }
                                    else
                                    {
                                        sData.LongMessage(_operation.Message);
                                        lstVisitList.SelectedItem = null;
                                    }
                                }
                            }
                            else
                            {
                                // Server deletion first checks connectivity so no request is sent
                                // while offline; a failed check ends the handler after clearing
                                // state.
                                bool _isServerConnected = await sData.isServerConnected();

                                if (!_isServerConnected)
                                {
                                    lstVisitList.SelectedItem = null;
                                    sData.hideIndicator(indicator);
                                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                    return;
                                }

                                using (VisitService service = new VisitService())
                                {
                                    eOperationResult<eVisit> _operation = await service.DeleteAdvancedVisit(new eVisitSP { CompanyID = sData.Company.ID, VisitID = _visit.ID });

                                    if (_operation.IsSucceeded)
                                    {
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                        sData.hideIndicator(indicator);
                                        lstVisitList.SelectedItem = null;
                                        GetVisitList();
                                    }
                                    else
                                    {
                                        sData.LongMessage(_operation.Message);
                                        lstVisitList.SelectedItem = null;
                                    }
                                }
                            }
                        }
                    }
                }

                // Common cleanup for every path that did not return early, including Cancel or a
                // null result from the action sheet, since the indicator was shown before the
                // action was matched.
                sData.hideIndicator(indicator);
                lstVisitList.SelectedItem = null;
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged();
        }

        private void TextChanged()
        {
            // With an empty search box or no loaded rows, the whole _VisitList (possibly null) is
            // bound unchanged.
            List<eAdvancedVisit> _temp = _VisitList;

            if (_VisitList != null && _VisitList.Count > 0 && !String.IsNullOrWhiteSpace(txtSearchBar.Text))
            {
                string SearchText = txtSearchBar.Text;

                // Matches when the code, name or salesman contains the text in lower case, upper
                // case or as typed; for example "ab" finds a customer named "XAB" through the
                // upper-case comparison. A null CustomerCode is treated as empty.
                _temp = _VisitList.Where(c => (c.CustomerCode ?? "").ToLower().Contains(SearchText.ToLower()) || c.CustomerName.ToLower().Contains(SearchText.ToLower()) || c.SalesmanName.ToString().ToLower().Contains(SearchText.ToLower())
                                           || (c.CustomerCode ?? "").ToUpper().Contains(SearchText.ToUpper()) || c.CustomerName.ToUpper().Contains(SearchText.ToUpper()) || c.SalesmanName.ToString().ToUpper().Contains(SearchText.ToUpper())
                                           || (c.CustomerCode ?? "").Contains(SearchText)                     || c.CustomerName.Contains(SearchText)                     || c.SalesmanName.ToString().Contains(SearchText)
                                          ).ToList();
            }

            lstVisitList.BindingContext = _temp;
            if (_temp != null)
            {
                // For example, three matching visits give "3 " followed by the localized Piece
                // word.
                lblItemCount.Text = _temp.Count.ToString() + " " + MobileLanguages.Language.Common.lngCommon.Piece;
            }
            else
            {
                lblItemCount.Text = "0 " + MobileLanguages.Language.Common.lngCommon.Piece;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double px = 0;

                // On tablets wider than 500, the date group is centred in a 500-wide band: width
                // 800 gives 150 padding on each side; narrower tablets get 5% per side.
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        px = (width - 500) / 2;
                        stackDateGroup.Padding = new Thickness(px, 5, px, 5);
                    }
                    else
                    {
                        px = width * 5 / 100;
                        stackDateGroup.Padding = new Thickness(px, 5, px, 5);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    // Phones use 5% side padding in portrait (width 400 gives 20) and 10% in
                    // landscape (width 800 gives 80).
                    if (width < height) //Portrait
                    {
                        px = width * 5 / 100;
                        stackDateGroup.Padding = new Thickness(px, 5, px, 5);
                    }
                    else //Landscape
                    {
                        px = width * 10 / 100;
                        stackDateGroup.Padding = new Thickness(px, 5, px, 5);
                    }
                }

                // The base call is inside the try, so an exception here also skips the base sizing
                // without any message.
                base.OnSizeAllocated(width, height);
            }
            catch { }
        }

        /// <summary>
        /// async void, so callers cannot await it; each call runs on its own, and the last one to
        /// finish decides _VisitList and the bound rows.
        /// </summary>
        private async void GetVisitList()
        {
            using (wVisitManager w = new wVisitManager())
            {
                using (VisitAdvancedLocalDB visit = new VisitAdvancedLocalDB())
                {
                    // The short delay yields before the indicator is shown and the source is
                    // queried.
                    await Task.Delay(50);
                    sData.showIndicator(indicator);

                    eVisitSP spParam = new eVisitSP();
                    // Only the date parts of the pickers are sent, so the range covers whole days.
                    spParam.Date1 = dtBeginDate.Date.Date;
                    spParam.Date2 = dtEndDate.Date.Date;
                    // Salesman and the OnlyOwnFiches flag are taken from the active user, so the
                    // source can limit results to that salesman's records.
                    spParam.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    spParam.OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches;
                    spParam.CompanyID = sData.Company.ID;
                    spParam.Status = _VisitStatus;

                    if (spParam.Status == 1)
                    {
                        _VisitList = visit.GetList(spParam);
                    }
                    else
                    {
                        _VisitList = await w.AdvancedVisitList(spParam);
                    }

                    if (_VisitList != null)
                    {
                        for (int i = 0; i < _VisitList.Count; i++)
                        {
                            // StartDate is rewritten in place through DateStringForDatabase on the
                            // freshly loaded list before it is filtered or shown.
                            _VisitList[i].StartDate = sData.DateStringForDatabase(_VisitList[i].StartDate);

                            // Rows without a customer code get a localized new-customer marker in
                            // front of the name; the search in TextChanged sees the marked name.
                            if (String.IsNullOrWhiteSpace(_VisitList[i].CustomerCode))
                            {
                                _VisitList[i].CustomerName = "( " + MobileLanguages.Language.Customer.lngCustomer.NewCustomer + " ) " + _VisitList[i].CustomerName;
                            }
                        }
                    }

                    // Reapplies the current search text to the new list and updates the count
                    // label, so a reload keeps the user's filter.
                    TextChanged();
                    sData.hideIndicator(indicator);
                }
            }
        }

        private void lstVisitList_Refreshing(object sender, EventArgs e)
        {
            GetVisitList();
            // The pull-to-refresh spinner stops right away, because GetVisitList returns at its
            // first await; the busy indicator shows the actual loading.
            lstVisitList.IsRefreshing = false;
        }
    }
}
