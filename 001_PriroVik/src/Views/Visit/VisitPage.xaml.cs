/*
 * Edits a single visit record. The constructor fills four pickers from the general local database.
 * OnAppearing binds the visit and may capture the device position, and the save button writes the
 * bound visit back to the local visit database. A new visit is stamped with status 1 and an end
 * date and time, then pushed to the server by VisitTransfer together with every visit returned by
 * VisitListWilBeSaved; each visit the server accepts is marked status 2. An edited visit already
 * at status 2 is stamped with who changed it and when, and is sent again through VisitService. A
 * visit still at status 0 is saved locally whenever the page disappears, and every step works on
 * the same eVisit instance, reached through _Visit and BindingContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Model.Visit;
using PriroVik.Services.Visit;
using PriroVik.SQLiteManager.Rota;
using PriroVik.SQLiteManager.Visit;
using PriroVik.Worker.Customer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitPage : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// The visit being edited. It may be null, in which case the pickers start with an empty
        /// selection and OnAppearing and OnDisappearing skip all visit handling.
        /// </summary>
        eVisit _Visit = null;
        /// <summary>
        /// Lookup lists loaded once in the constructor. The pickers hold only each entry's
        /// Definition (or Status) text, so a chosen value reaches the visit as that text, not as an
        /// entity.
        /// </summary>
        List<PriroVik.EntityMain.Root_VisitEntity.Visit.eVisitType> _VisitType = null;
        List<PriroVik.EntityMain.Root_VisitEntity.Visit.eVisitDepartment> _Department = null;
        List<PriroVik.EntityMain.Root_VisitEntity.Visit.eVisitStatus> _Status = null;
        List<PriroVik.EntityMain.Root_VisitEntity.Visit.eVisitCustomerType> _CustomerType = null;
        List<string> _Pictures = new List<string>();

        /// <summary>
        /// When true, OnAppearing keeps the current pictures instead of rebuilding them from the
        /// visit's stored Attacments string.
        /// </summary>
        bool isFromCamera = false;
        /// <summary>
        /// True when an existing visit is opened. It hides the delete button and moves saving and
        /// GPS capture from the new-visit path to the update path.
        /// </summary>
        bool isUpdate = false;
        public VisitPage(eVisit Visit,bool _isUpdate)
        {
            isUpdate = _isUpdate;
            _Visit = Visit;
            InitializeComponent();

            Title = MobileLanguages.Language.Main.lngMain.Visit;
            // The address lookup button is offered only when the visit has no customer code;
            // OnAppearing uses the same test to decide whether the customer name box is editable.
            if(_Visit!=null)
                btnGetGPS.IsVisible = string.IsNullOrWhiteSpace(_Visit.CustomerCode);
            #region ComboBox
            // Each picker gets the text of every entry in the order the database returns them. Its
            // selection is then set to the text stored on the visit, or "" when there is no visit.
            // A list that is null or empty leaves its picker without items or selection.
            using (PriroVik.SQLiteManager.General.GeneralLocalDB db = new PriroVik.SQLiteManager.General.GeneralLocalDB())
            {
                _VisitType = db.VisitTypeList();
                _Department = db.VisitDepartmentList();
                _Status = db.VisitStatusList();
                _CustomerType = db.VisitCustomerTypeList(); 
                if (_VisitType != null && _VisitType.Count > 0)
                {
                    foreach (var item in _VisitType)
                    {
                        PickerVisitType.Items.Add(item.Definition);
                    }
                    PickerVisitType.SelectedItem = _Visit == null ? "" : _Visit.VisitType;
                }
                 
                if (_Department != null && _Department.Count > 0)
                {
                    foreach (var item in _Department)
                    {
                        PickerDepartment.Items.Add(item.Definition);
                    }
                    PickerDepartment.SelectedItem = _Visit == null ? "" : _Visit.Department;
                }
                if (_Status != null && _Status.Count > 0)
                {
                    foreach (var item in _Status)
                    {
                        PickerStatus.Items.Add(item.Status);
                    }
                    PickerStatus.SelectedItem = _Visit == null ? "" : _Visit.VisitStatus;
                }
                if (_CustomerType != null && _CustomerType.Count > 0)
                {
                    foreach (var item in _CustomerType)
                    {
                        PickerCustomerType.Items.Add(item.Definition);
                    }
                    PickerCustomerType.SelectedItem = _Visit == null ? "" : _Visit.CustomerType;
                }
            }
            #endregion 

            // Deleting is offered only for new visits, never when the page was opened for update.
            btnCancelVisit.IsVisible = !isUpdate;
           
        }
        protected async override void OnAppearing()
        {
            // Runs on every appearance, so the customer card list page is removed from the
            // navigation stack even when this page is shown again.
            Helper.sData.RemoveNavigationPage(Navigation, new List<string> { "PriroVik.Views.Customers.CustomerCardList" });
            if (_Visit != null)
            {
                BindingContext = _Visit;
                // A visit tied to a customer code keeps its customer name read-only; only a visit
                // without a code lets the name be typed.
                txtCustomerName.IsEnabled = string.IsNullOrWhiteSpace(_Visit.CustomerCode);
                // Skipped when isFromCamera is set, so pictures already in the page are not
                // replaced by the stored attachment string.
                if(!isFromCamera)
                    CreatePictureArray(_Visit.Attacments);
            }
            // The indicator is hidden before the location lookup, so the page is usable while
            // GetGpsLocation is still waiting for a position.
            Helper.sData.hideIndicator(indicator);
            if (_Visit != null)
            {
                await GetGpsLocation();
            } 
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            if (_Visit != null)
            {
                // Only a visit at status 0 is written here. Visits at status 1 or 2 are saved only
                // through the Save button, so leaving their page discards unsaved picker changes.
                if (_Visit.Status == 0)
                {
                    using (VisitLocalDB db = new VisitLocalDB())
                    {
                        // Reads the visit back from BindingContext so bound edits are included.
                        // The customer code label and picker selections are then copied in, with a
                        // null selection stored as "".
                        _Visit = BindingContext as eVisit;
                        if (_Visit != null)
                        {
                            _Visit.CustomerCode = lblCustomerCode.Text;
                            string visitDep = PickerDepartment.SelectedItem == null ? "" : PickerDepartment.SelectedItem.ToString();
                            _Visit.Department = visitDep;
                            string visitSt = PickerStatus.SelectedItem == null ? "" : PickerStatus.SelectedItem.ToString();
                            _Visit.VisitStatus = visitSt;
                            string visitT = PickerVisitType.SelectedItem == null ? "" : PickerVisitType.SelectedItem.ToString();
                            _Visit.VisitType = visitT;
                            string visitCType = PickerCustomerType.SelectedItem == null ? "" : PickerCustomerType.SelectedItem.ToString();
                            _Visit.CustomerType = visitCType;
                            _Visit.Attacments = CreatePictureString();

                            db.Update(_Visit, out Model.eOperationResult<eVisit> dbResult);
                        }

                    }
                }
            }
            base.OnDisappearing();
        }

        private async void btnSaveVisit_Clicked(object sender, EventArgs e)
        {
            // An edit to a visit at status 2 will be sent to the server further down, so it is
            // refused up front when there is no server connection. New visits are still saved
            // locally without a connection.
            if (isUpdate && _Visit.Status == 2)
            {
                if (!await Helper.sData.isServerConnected())
                {
                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    return;
                }
            }
            // A blank or whitespace-only customer name stops the save before the confirmation
            // dialog is shown.
            if (string.IsNullOrWhiteSpace(txtCustomerName.Text))
            {
                await Task.Delay(50);
                Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.CustomerNameError);
                return;
            } 
            // Nothing is written unless the user confirms. Cancelling leaves the visit and page
            // unchanged.
            if (await DisplayAlert(
                MobileLanguages.Language.Common.lngCommon.Info,
                MobileLanguages.Language.Fiche.lngFicheMessage.FicheWillBeSaveQuestion,
                MobileLanguages.Language.Common.lngCommon.Save,
                MobileLanguages.Language.Common.lngCommon.Cancel))
            {
                using (VisitLocalDB visit = new VisitLocalDB())
                {
                    using (Worker.GPS.wGpsTracking gps = new Worker.GPS.wGpsTracking())
                    {
                        _Visit = BindingContext as eVisit;
                        if (_Visit != null)
                        {
                            #region validation

                            // With this authorization flag set, both Notes and Notes2 must be
                            // non-blank; if either one is empty, an error dialog is shown and the
                            // save stops.
                            if (Helper.sData.ActiveUser.AuthorizationDetail.VisitNotesNotEmpty)
                            {
                                if (string.IsNullOrWhiteSpace(_Visit.Notes) || string.IsNullOrWhiteSpace(_Visit.Notes2))
                                {
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Fiche.lngFicheMessage.VisitNotesCannotBlank, MobileLanguages.Language.Common.lngCommon.OK);
                                    return;
                                }
                            }

                            #endregion

                            await Task.Delay(50);
                            Helper.sData.showIndicator(indicator); 
                             
                            // The same fields as in OnDisappearing are copied from the controls
                            // here, so the stored record matches what is on screen.
                            _Visit.CustomerCode = lblCustomerCode.Text;

                            string visitDep = PickerDepartment.SelectedItem == null ? "" : PickerDepartment.SelectedItem.ToString();
                            string visitT = PickerVisitType.SelectedItem == null ? "" : PickerVisitType.SelectedItem.ToString();
                            string visitCType = PickerCustomerType.SelectedItem == null ? "" : PickerCustomerType.SelectedItem.ToString();
                            string visitSt = PickerStatus.SelectedItem == null ? "" : PickerStatus.SelectedItem.ToString(); 

                            _Visit.Department = visitDep;
                            _Visit.VisitType = visitT;
                            _Visit.CustomerType = visitCType;
                            _Visit.VisitStatus = visitSt;

                            _Visit.Attacments = CreatePictureString();


                            #region update enable control
                            // Pads hour and minute to two digits. For example, 7:05 gives "07" and
                            // "05", so EndTime becomes "07:05", while 14 stays "14".
                            string hour = DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString();
                            string minute = DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString();

                            // A new visit is closed here. It gets status 1, the current date and
                            // time as its end, and empty update fields, because it has never been
                            // edited after sending.
                            if (!isUpdate)
                            {
                                // When GetGpsLocation found no position, a fixed coordinate pair
                                // is written so a saved new visit never has a blank Latitude.
                                if (string.IsNullOrWhiteSpace(_Visit.Latitude))
                                {
                                    _Visit.Latitude = "42,698334";
                                    _Visit.Longtitude = "23,319941";
                                }
                                _Visit.Status = 1;
                                _Visit.EndDate = DateTime.Now.Date.ToString(Helper.sData.DateStringFormatForScreen());
                                _Visit.EndTime = hour + ":" + minute;
                                _Visit.UpdateInfo = "";
                                _Visit.UpdateLocation = "";
                            }
                            else if (_Visit.Status == 2)
                            {
                                // An edit to a sent visit records the edit date and time on the
                                // first line and the current user's name and surname on the
                                // second. For example: "<date> - 09:30\nName Surname".
                                _Visit.UpdateInfo = DateTime.Now.Date.ToString(Helper.sData.DateStringFormatForScreen()) + " - " + hour + ":" + minute + "\n" + Helper.sData.ActiveUser.SysUser.Name + " " + Helper.sData.ActiveUser.SysUser.Surname;
                            }


                            #endregion
                             

                            // The local write happens before any server call. If it fails, no
                            // message is shown, the page stays open and only the indicator is
                            // hidden.
                            visit.Update(_Visit, out Model.eOperationResult<eVisit> result);
                            if (result.IsSucceeded)
                            {
                                if (!isUpdate)
                                {
                                    // For a new visit that belongs to a route with a positive
                                    // order number, the route entry for this user, start date and
                                    // order number gets the visit's customer code.
                                    if (_Visit.RootEnable && _Visit.RootOrderNumber > 0)
                                    {
                                        using (RotaLocalDB db = new RotaLocalDB())
                                        {
                                            Model.Rota.eRoot root = new Model.Rota.eRoot();
                                            root.UserCode = Helper.sData.ActiveUser.SysUser.Code;
                                            root.RootDate = _Visit.StartDate;
                                            root.OrderNumber = _Visit.RootOrderNumber;
                                            root.CustomerCode = _Visit.CustomerCode;
                                            db.Update(root);
                                        } 
                                    }
                                    // The page is popped and success is reported before
                                    // VisitTransfer runs, so the server transfer and its messages
                                    // happen after the user has already left this page.
                                    await Navigation.PopAsync();
                                    await Task.Delay(50);
                                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                                    await VisitTransfer();
                                   

                                    // GPS tracking is recorded only for new visits and only when
                                    // the user's authorization asks for it. It uses RefNo 0, and
                                    // any failure is ignored so the save is still treated as
                                    // complete.
                                    if (Helper.sData.ActiveUser.AuthorizationDetail.TrackGpsLocation)
                                    {
                                        try
                                        {
                                            Model.GPS.eGpsTrack locationRecord = new Model.GPS.eGpsTrack();
                                            locationRecord.CustomerName = _Visit.CustomerName;
                                            locationRecord.ModuleName = MobileLanguages.Language.Main.lngMain.Visit;
                                            locationRecord.RefNo = 0;
                                            await Task.Delay(50);

                                          await gps.SaveGPSLocation(locationRecord);

                                        }
                                        catch (Exception)
                                        {
                                        }

                                    }

                                }
                                else
                                {
                                    // Only an edited visit at status 2 is sent to the server
                                    // immediately. An edited visit at any other status is only
                                    // stored locally and left for the next transfer.
                                    if (_Visit.Status == 2)
                                    {
                                        using (VisitService service = new VisitService())
                                        {
                                            Model.eOperationResult<eVisit> saveResult = await service.UpdateVisit(_Visit);
                                            if (saveResult.IsSucceeded)
                                            {
                                                await Navigation.PopAsync();
                                                await Task.Delay(50);
                                                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage); 
                                            }
                                            else
                                            {
                                                // On server failure the page stays open with the
                                                // server's message, so the user can retry. The local
                                                // copy, however, already holds the edit.
                                                Helper.sData.hideIndicator(indicator);
                                                await Task.Delay(50);
                                                Helper.sData.ShortMessage(saveResult.Message);
                                                return;
                                            } 
                                        }
                                    }
                                    else
                                    {
                                        // An update to a visit not yet sent needs no server call;
                                        // the local write above is enough.
                                        await Navigation.PopAsync();
                                        await Task.Delay(50);
                                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                                    }
                                }

                            }

                            // Reached after every successful or failed local write, except when
                            // the server update failed and returned early.
                            await Task.Delay(50);
                            Helper.sData.hideIndicator(indicator);
                        }
                    }
                }
            }

        }

        private async void btnCancelVisit_Clicked(object sender, EventArgs e)
        {
            var isAnswered = await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning,
                       MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage,
                       MobileLanguages.Language.Common.lngCommon.Delete,
                       MobileLanguages.Language.Common.lngCommon.Cancel);
            if (isAnswered)
            {
                using (VisitLocalDB visit = new VisitLocalDB())
                {
                    // The delete result decides the outcome. On success the page closes; on
                    // failure the reason is shown as a long message and the page stays open.
                    visit.Delete(_Visit, out Model.eOperationResult<eVisit> visitResult);
                    if (visitResult.IsSucceeded)
                    {
                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                        await Navigation.PopAsync();
                    }
                    else
                    {
                        Helper.sData.LongMessage(visitResult.Message);
                    }
                }

            }
        }
      
        private async Task VisitTransfer()
        {
            // A local database with UsageType 1 skips the whole transfer; only the indicator is
            // hidden. A null LocalDb does not skip it.
            if (Helper.sData.LocalDb != null)
            {
                if (Helper.sData.LocalDb.UsageType == 1)
                {
                    Helper.sData.hideIndicator(indicator);
                    return;
                }
            }
            using (VisitLocalDB visit = new VisitLocalDB())
            {
                using (wCustomerManager cCard = new wCustomerManager())
                {
                    using (VisitService service = new VisitService())
                    {
                        using (Worker.Visit.wVisitManager mVisit = new Worker.Visit.wVisitManager())
                        {
                            bool isConnected = await Helper.sData.isServerConnected();
                            if (isConnected)
                            {
                                Helper.sData.showIndicator(indicator);
                                // Customer cards are transferred before visits. If that fails, its
                                // message is shown and no visit is sent, so visits are never
                                // uploaded ahead of the customer cards they may refer to.
                                Model.eOperationResult<string> ccResult = await cCard.transferCustomerCard();

                                if (!ccResult.IsSucceeded)
                                {
                                    Helper.sData.hideIndicator(indicator);
                                    Helper.sData.ShortMessage(ccResult.Message);
                                    return;
                                }

                                // A null or empty list sends nothing and shows no message.
                                var returnList = visit.VisitListWilBeSaved();
                                if (returnList != null)
                                {
                                    if (returnList.Count > 0)
                                    {
                                        try
                                        {
                                            bool hasError = false;
                                            // Visits are sent one at a time. Each one the server
                                            // accepts is set to status 2 and written back locally,
                                            // so a later failure does not resend it. A rejected
                                            // visit keeps its status and only sets hasError.
                                            for (int i = 0; i < returnList.Count; i++)
                                            {
                                                var item = returnList[i];
                                                var result = await service.SaveVisit(item);
                                                if (result.IsSucceeded)
                                                {
                                                    item.Status = 2;
                                                    visit.Update(item, out Model.eOperationResult<eVisit> dbResult);
                                                }
                                                else
                                                {
                                                    hasError = true;
                                                }
                                            }
                                            // The message depends on the list size and on whether
                                            // any send failed. For example, three visits with one
                                            // rejection show SomeTransferError, while one visit
                                            // that succeeds shows TransferSuccess.
                                            if (returnList.Count > 1)
                                            {
                                                if (hasError)
                                                {
                                                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SomeTransferError);
                                                }
                                                else
                                                {
                                                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.AllTransferSuccess);
                                                }
                                            }
                                            else
                                            {
                                                if (hasError)
                                                {
                                                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.TransferError);
                                                }
                                                else
                                                {
                                                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.TransferSuccess);
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // An exception stops the loop. Visits sent before it
                                            // keep status 2, and the rest stay unsent for a later
                                            // transfer.
                                            Helper.sData.hideIndicator(indicator);
                                            Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.TransferError);
                                        }
                                    }

                                }
                                // Reached when connected, after the cards failed or the visits
                                // were handled. When there is no connection the method ends
                                // silently.
                                Helper.sData.hideIndicator(indicator);
                            }
                        }
                    }
                }
            }
        }

        private async Task GetGpsLocation()
        {
            // For a new visit, the position is captured only when none is stored yet, so reopening
            // a new visit keeps its first coordinates.
            if (!isUpdate)
            {
                if (string.IsNullOrWhiteSpace(_Visit.Latitude))
                {
                    try
                    {
                        // Without location permission, a message is shown and the visit is left
                        // unchanged. Any other error is swallowed, and the save then uses its
                        // fallback coordinates.
                        var status = await Helper.CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
                        if (status != PermissionStatus.Granted)
                        {
                            Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                            Helper.sData.hideIndicator(indicator);
                            return;
                        }
                        var location = await Helper.LocationInfo.GetLocation();

                        if (location != null)
                        {
                            // Both coordinates are formatted with the app's numberFormat, so the
                            // stored strings follow that format rather than the device culture.
                            _Visit.Latitude = location.Latitude.ToString(Helper.sData.numberFormat);
                            _Visit.Longtitude = location.Longitude.ToString(Helper.sData.numberFormat);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (_Visit.Status == 2)
            {
                try
                {
                    // For an edited visit at status 2, the position of the edit is captured into
                    // UpdateLocation. An update of a visit at any other status captures nothing.
                    var status = await Helper.CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
                    if (status != PermissionStatus.Granted)
                    {
                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                        Helper.sData.hideIndicator(indicator);
                        return;
                    }
                    var location = await Helper.LocationInfo.GetLocation();

                    if (location != null)
                    {
                        // Latitude and longitude are joined with "~". For example, 10.5 and 20.25
                        // give "10.5~20.25" under a numberFormat that uses a dot.
                        _Visit.UpdateLocation = location.Latitude.ToString(Helper.sData.numberFormat) + "~" + location.Longitude.ToString(Helper.sData.numberFormat);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private async void btnGetGPS_Clicked(object sender, EventArgs e)
        {
            // Both buttons are hidden while the lookup runs, so Save cannot start with half-filled
            // address fields. Every exit path below shows them again.
            btnGetGPS.IsVisible = false;
            btnSaveVisit.IsVisible = false;
            Helper.sData.showIndicator(indicator);
            try
            {
                var status = await Helper.CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());

                if (status != PermissionStatus.Granted)
                {
                    btnGetGPS.IsVisible = true;
                    btnSaveVisit.IsVisible = true;
                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                    Helper.sData.hideIndicator(indicator);
                    return;
                }
                var location = await Helper.LocationInfo.GetLocation();

                if (location != null)
                {
                    await Task.Delay(50);
                    // The position is turned into placemarks through Xamarin.Essentials Geocoding.
                    // Only the first placemark is used; an empty result reports AddressNotFound
                    // and leaves the address boxes as they were.
                    var placemarks = await Geocoding.GetPlacemarksAsync(location.Latitude, location.Longitude);
                    if (placemarks != null && placemarks.Count() > 0)
                    {
                        var placemark = placemarks?.FirstOrDefault();
                        if (placemark != null)
                        {
                            var country = placemark.CountryName == null ? "" : placemark.CountryName.ToUpper();
                            // Missing parts become "" and all parts are upper-cased. FeatureName
                            // is appended without a separator, so SubLocality "a", Thoroughfare
                            // "b" and FeatureName "12" give "A B12".
                            var address = (placemark.SubLocality == null ? "" : placemark.SubLocality.ToUpper()) + " " + (placemark.Thoroughfare == null ? "" : placemark.Thoroughfare.ToUpper());
                            address += placemark.FeatureName == null ? "" : placemark.FeatureName.ToUpper();
                            var town = placemark.SubAdminArea == null ? "" : placemark.SubAdminArea.ToUpper();
                            var city = placemark.AdminArea == null ? "" : placemark.AdminArea.ToUpper();

                            txtAddress.Text = address;
                            txtCountry.Text = country;
                            txtTown.Text = town;
                            txtCity.Text = city;
                        }

                    }
                    else
                    {
                        btnGetGPS.IsVisible = true;
                        btnSaveVisit.IsVisible = true;
                        Helper.sData.hideIndicator(indicator);
                        Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.AddressNotFound);
                        return;
                    }
                }
                else
                {
                    btnGetGPS.IsVisible = true;
                    btnSaveVisit.IsVisible = true;
                    Helper.sData.hideIndicator(indicator);
                    Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
                    return;
                }
            }
            catch (Exception)
            {
                btnGetGPS.IsVisible = true;
                btnSaveVisit.IsVisible = true;
                Helper.sData.hideIndicator(indicator);
                Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
            }

            // Restores both buttons and hides the indicator after a successful lookup. The
            // exception path runs its own copy first and then reaches this too.
            btnGetGPS.IsVisible = true;
            btnSaveVisit.IsVisible = true;
            Helper.sData.hideIndicator(indicator);
        }
    }
}
