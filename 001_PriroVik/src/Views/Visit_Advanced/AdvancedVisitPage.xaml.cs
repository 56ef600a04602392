/*
 * Drives a visit-entry screen: it binds an advanced visit record, fills in GPS coordinates, a
 * reverse-geocoded address and up to three photos, and writes the visit to the local SQLite store.
 * The Status value carries the flow. A visit at 0 is written back each time the page disappears.
 * Saving a new visit moves it to 1 and stamps the end date and time, and VisitTransfer then sends
 * the visits returned by VisitListWilBeSaved to the server and marks each accepted one 2. Editing
 * a visit at 2 needs a live server connection, stamps who changed it and where, and sends the
 * change through VisitService. Photos are held in _Pictures as base64 strings and stored in
 * Attacments joined by '~'.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.GPS;
using PriroVik.Model.Visit;
using PriroVik.Model.Visit_Advanced;
using PriroVik.Services.Visit;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.SQLiteManager.Visit_Advanced;
using PriroVik.Worker.Customer;
using PriroVik.Worker.GPS;
using PriroVik.EntityMain.Root_VisitEntity.Visit;
using eVisit = PriroVik.Model.Visit.eVisit;
using eAdvancedVisit = PriroVik.Model.Visit_Advanced.eAdvancedVisit;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Main;
using MobileLanguages.Language.Stock;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Visit_Advanced
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedVisitPage : mContentPage
    {
        /// <summary>
        /// The visit being edited; it becomes the BindingContext in OnAppearing, and the save and
        /// disappear paths reload it from BindingContext before writing, so bound edits are picked
        /// up.
        /// </summary>
        private PriroVik.Model.Visit_Advanced.eAdvancedVisit _Visit;
        private List<eAdvancedVisitDefinition> customAreaList;
        private bool isFromCamera;
        /// <summary>
        /// Base64 strings of the attached photos, in display order; CreatePictureString and
        /// CreatePictureArray convert it to and from the '~'-joined Attacments text.
        /// </summary>
        private List<string> _Pictures = new List<string>();
        /// <summary>
        /// True when an existing visit is opened for editing; it hides the cancel button, switches
        /// GetGpsLocation to recording an update location, and picks the update branch in
        /// btnSaveVisit_Clicked.
        /// </summary>
        private bool isUpdate;

        public AdvancedVisitPage(PriroVik.Model.Visit_Advanced.eAdvancedVisit Visit, bool _isUpdate)
        {
            // _Visit is assigned before InitializeComponent, and customAreaList is loaded before
            // SetCustomContols is called.
            isUpdate = _isUpdate;
            _Visit = Visit;
            InitializeComponent();
            Title = Language.Main.lngMain.Visit;
            if (_Visit != null)
            {
                // The GPS address button is offered only while the visit has no customer code.
                btnGetGPS.IsVisible = string.IsNullOrWhiteSpace(_Visit.CustomerCode);
            }
            using (lorlarixLocalDB service = new lorlarixLocalDB())
            {
                customAreaList = service.GetAdvancedVisitDefinition();
            }
            // Deleting is offered only for a new visit; an edited visit cannot be cancelled from
            // here.
            btnCancelVisit.IsVisible = !isUpdate;
            SetCustomContols();
        }

        protected override async void OnAppearing()
        {
            // Passes the customer card list page name to sData.RemoveNavigationPage together with
            // this page's Navigation.
            List<string> pageName = new List<string> { "PriroVik.Views.Customers.CustomerCardList" };
            PriroVik.Helper.sData.RemoveNavigationPage(Navigation, pageName);
            if(_Visit != null)
            {
                BindingContext = _Visit;
                txtCustomerName.IsEnabled = string.IsNullOrWhiteSpace(_Visit.CustomerCode);
                // When isFromCamera is false, the picture strip is rebuilt from the stored
                // Attacments on each appearance, replacing whatever _Pictures held.
                if (!isFromCamera)
                {
                    CreatePictureArray(_Visit.Attacments);
                }
            }
            sData.hideIndicator(indicator);
            // Location is read after the indicator is hidden, so the page is usable while
            // GetGpsLocation waits for permission or a fix.
            if (_Visit != null)
            {
                await GetGpsLocation();
            } 

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Only a visit still at status 0 is written back here, so saved (1) or transferred (2)
            // visits are not overwritten when the page closes.
            if(_Visit != null && _Visit.Status == 0)
            {
                using (VisitAdvancedLocalDB db = new VisitAdvancedLocalDB())
                {
                    _Visit = BindingContext as eAdvancedVisit;
                    if (_Visit != null)
                    {
                        _Visit.CustomerCode = lblCustomerCode.Text;
                        _Visit.Attacments = CreatePictureString();
                        eOperationResult<eVisit> updateResult;
                        eOperationResult<eVisit> returnResult;
                        // Called with false, where the save path passes true; the result it
                        // returns is not checked here, and the local update below runs either way.
                        GetValueFromCustomArea(false, out returnResult);
                        db.Update(_Visit, out updateResult);
                    }
                }
            }
            base.OnDisappearing();
        }

        private async void btnSaveVisit_Clicked(object sender, EventArgs e)
        {
            // Editing a visit already at status 2 is refused without a server connection, because
            // that branch must also send the change to the server.
            if(isUpdate && _Visit.Status == 2)
            {
                bool isConnected = await sData.isServerConnected();
                if (!isConnected)
                {
                    sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    return;
                }
            }

            // A visit cannot be saved without a customer name; the short delay comes before the
            // toast.
            if(string.IsNullOrWhiteSpace(txtCustomerName.Text))
            {
                await Task.Delay(50);
                sData.ShortMessage(Language.Customer.lngCustomerMessage.CustomerNameError);
                return;
            }

            bool ok = await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Info, MobileLanguages.Language.Fiche.lngFicheMessage.FicheWillBeSaveQuestion, MobileLanguages.Language.Common.lngCommon.Save, MobileLanguages.Language.Common.lngCommon.Cancel);

            if (ok)
            {
                using (VisitAdvancedLocalDB visit = new VisitAdvancedLocalDB())
                using (wGpsTracking gps = new wGpsTracking())
                {
                    _Visit = BindingContext as eAdvancedVisit;
                    if(_Visit != null)
                    {
                        eOperationResult<eVisit> returnResult;
                        // Custom area values are gathered with true; if the returned result
                        // reports failure, its message is shown and nothing is written.
                        GetValueFromCustomArea(true, out returnResult);

                        if(!returnResult.IsSucceeded)
                        {
                            await DisplayAlert(Language.Common.lngCommon.Error, returnResult.Message, Language.Common.lngCommon.OK);
                            return;
                        }

                        // The indicator stays up from here until the end of the handler or until
                        // the server-update failure path hides it.
                        await Task.Delay(50);
                        sData.showIndicator(indicator);
                        _Visit.CustomerCode = lblCustomerCode.Text;
                        _Visit.Attacments = CreatePictureString();
                        string _Hour;
                        string _Minute;
                        eOperationResult<eVisit> outResult;

                        // Hour and minute are padded to two digits, so 9:05 gives _Hour "09",
                        // _Minute "05" and an EndTime of "09:05", while 14:30 stays "14:30".
                        if(DateTime.Now.Hour.ToString().Length <= 1)
                            _Hour = "0" + DateTime.Now.Hour.ToString();
                        else
                            _Hour = DateTime.Now.Hour.ToString();

                        if (DateTime.Now.Minute.ToString().Length <= 1)
                            _Minute = "0" + DateTime.Now.Minute.ToString();
                        else
                            _Minute = DateTime.Now.Minute.ToString();

                        if (!isUpdate)
                        {
                            // A new visit with no latitude gets a fixed fallback coordinate pair,
                            // so it is never saved with blank coordinates.
                            if(string.IsNullOrWhiteSpace(_Visit.Latitude))
                            {
                                _Visit.Latitude = "42,698334";
                                _Visit.Longtitude = "23,319941";
                            }

                            // Status 1 marks a locally saved visit, and the update-info and
                            // update-location fields are cleared because they only apply to edits
                            // of transferred visits.
                            _Visit.Status = 1;
                            _Visit.EndDate = DateTime.Now.Date.ToString(sData.DateStringFormatForScreen());
                            _Visit.EndTime = _Hour + ":" + _Minute;
                            _Visit.UpdateInfo = "";
                            _Visit.UpdateLocation = "";
                        }
                        else
                        {
                            //UPDATE PART
                            if(_Visit.Status == 2)
                            {
                                // UpdateInfo has two lines: the date and time of the change, e.g.
                                // "date - 09:05", then the active user's name and surname.
                                _Visit.UpdateInfo = DateTime.Now.Date.ToString(sData.DateStringFormatForScreen()) + " - " + _Hour + ":" + _Minute + "\n" + sData.ActiveUser.SysUser.Name + " " + sData.ActiveUser.SysUser.Surname;   
                            }    
                        }

                        // A new visit and an edit both go to the local store first; the server
                        // steps below run only if this local update succeeds.
                        visit.Update(_Visit, out outResult);

                        if (outResult.IsSucceeded)
                        {
                            if (!isUpdate)
                            {
                                // A route row is written only for a visit tied to a route with a
                                // positive order number; it records the user, the visit's start
                                // date, that order number and the customer code.
                                if (_Visit.RootEnable && _Visit.RootOrderNumber > 0)
                                {
                                    using (PriroVik.SQLiteManager.Rota.RotaLocalDB rootdb = new PriroVik.SQLiteManager.Rota.RotaLocalDB())
                                    {
                                        PriroVik.Model.Rota.eRoot root = new Model.Rota.eRoot();
                                        root.UserCode = sData.ActiveUser.SysUser.Code;
                                        root.RootDate = _Visit.StartDate;
                                        root.OrderNumber = _Visit.RootOrderNumber;
                                        root.CustomerCode = _Visit.CustomerCode;
                                        rootdb.Update(root);
                                    }
                                }
                                // The page is popped before the transfer starts, so the transfer
                                // and GPS tracking run after the user has left the screen.
                                await Navigation.PopAsync();

                                await Task.Delay(50);
                                sData.ShortMessage(Language.Common.lngCommon.SaveSuccessMessage);

                                // Pushes this and any other visits returned by VisitListWilBeSaved
                                // to the server right after the local save.
                                await VisitTransfer();

                                // GPS tracking is recorded only for users authorised for it; any
                                // exception is caught and ignored, after the visit has already
                                // been saved.
                                if (sData.ActiveUser.AuthorizationDetail.TrackGpsLocation)
                                {
                                    try
                                    {
                                        eGpsTrack edata = new eGpsTrack();
                                        edata.CustomerName = _Visit.CustomerName;
                                        edata.ModuleName = Language.Main.lngMain.Visit;
                                        edata.RefNo = 0;
                                        await Task.Delay(50);
                                        await gps.SaveGPSLocation(edata);
                                    }
                                    catch (Exception ex) { }
                                }
                            }
                            else
                            {
                                // An edit of a transferred visit is also sent to the server; the
                                // page closes only when the server accepts it.
                                if(_Visit.Status == 2)
                                {
                                    using (VisitService service = new VisitService())
                                    {
                                        eOperationResult<eVisit> saveResult = await service.UpdateAdvancedVisit(_Visit);
                                        if (saveResult.IsSucceeded)
                                        {
                                            await Navigation.PopAsync();
                                            await Task.Delay(50);
                                            sData.ShortMessage(Language.Common.lngCommon.SaveSuccessMessage);
                                        }
                                        else
                                        {
                                            // On a server failure the indicator is hidden and the
                                            // handler returns, leaving the page open with the
                                            // local update already written.
                                            sData.hideIndicator(indicator);
                                            await Task.Delay(50);
                                            sData.ShortMessage(saveResult.Message);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // Edits of visits not yet transferred only need the local
                                    // update.
                                    await Navigation.PopAsync();
                                    await Task.Delay(50);
                                    sData.ShortMessage(Language.Common.lngCommon.SaveSuccessMessage);
                                }  
                            }
                        }

                        // Reached after every branch except the failed server update, so the
                        // indicator is always hidden at the end.
                        await Task.Delay(50);
                        sData.hideIndicator(indicator);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the local visit record after a confirmation; the page closes only if the delete
        /// succeeds, otherwise the error stays on screen as a long message.
        /// </summary>
        private async void btnCancelVisit_Clicked(object sender, EventArgs e)
        {
            bool ok = await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel);

            if (ok)
            {
                using (VisitAdvancedLocalDB visit = new VisitAdvancedLocalDB())
                {
                    eOperationResult<eVisit> returnResult;
                    visit.Delete(_Visit, out returnResult);
                    if (returnResult.IsSucceeded)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                        await Navigation.PopAsync();
                    }
                    else
                        sData.LongMessage(returnResult.Message);
                }
            }
        }

        private async Task VisitTransfer()
        {
            // Transfer is skipped when the local database's UsageType is 1, and the indicator is
            // still hidden so the save flow ends cleanly.
            if(sData.LocalDb != null && sData.LocalDb.UsageType == 1)
            {
                sData.hideIndicator(indicator);
                return;
            }

            using (VisitAdvancedLocalDB visitDb = new VisitAdvancedLocalDB())
            using (wCustomerManager cCard = new wCustomerManager())
            using (VisitService service = new VisitService())
            {
                // Without a server connection nothing is sent and no message is shown; the visits
                // keep their local status.
                bool isConnected = await sData.isServerConnected();
                if (isConnected)
                {
                    sData.showIndicator(indicator);
                    // Customer cards are transferred before visits; if that fails, no visit is
                    // sent and its message is shown.
                    eOperationResult<string> transferCustomer = await cCard.transferCustomerCard();
                    if (!transferCustomer.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(transferCustomer.Message);
                        return;
                    }

                    // Sends each visit in this list in turn; one failure does not stop the others,
                    // it only sets HasError.
                    List<eAdvancedVisit> returnList = visitDb.VisitListWilBeSaved();

                    if (returnList != null && returnList.Count > 0)
                    {
                        try
                        {
                            bool HasError = false;
                            for(int i = 0; i < returnList.Count; i++)
                            {
                                eAdvancedVisit visit = returnList[i];
                                eOperationResult<eVisit> saveResult = await service.SaveAdvancedVisit(visit);
                                if (saveResult.IsSucceeded)
                                {
                                    // Each visit the server accepts is set to status 2 and written
                                    // back locally, so a later pass does not send it again if
                                    // VisitListWilBeSaved leaves out status-2 visits.
                                    visit.Status = 2;
                                    eOperationResult<eVisit> updateResult;
                                    visitDb.Update(visit, out updateResult);
                                }
                                else
                                {
                                    HasError = true;
                                }
                            }

                            // The message depends on count: several visits get "some failed" or
                            // "all succeeded", a single visit gets a plain error or success.
                            if (returnList.Count > 1)
                            {
                                if (HasError)
                                    sData.ShortMessage(Language.Common.lngCommon.SomeTransferError);
                                else
                                    sData.ShortMessage(Language.Common.lngCommon.AllTransferSuccess);
                            }
                            else
                            {
                                if (HasError)
                                    sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                else
                                    sData.ShortMessage(Language.Common.lngCommon.TransferSuccess);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception from any call aborts the loop; visits already marked 2
                            // keep that status.
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(Language.Common.lngCommon.TransferError);
                        }
                    }

                    sData.hideIndicator(indicator);
                }
            }
        }

        private async Task GetGpsLocation()
        {
            // A new visit stores its first fix in Latitude/Longtitude. An edit of a status-2 visit
            // stores the device position in UpdateLocation instead. Any other edit reads no
            // location.
            if(!isUpdate)
            {
                // Runs only while latitude is empty, so appearing again after a fix or after the
                // fallback coordinates does not query the location again.
                if (string.IsNullOrWhiteSpace(_Visit.Latitude))
                {
                    try
                    {
                        var status_whi = await CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
                        if (status_whi != Xamarin.Essentials.PermissionStatus.Granted)
                        {
                            sData.ShortMessage(Language.Common.lngCommon.LocationPermissionRequried);
                            sData.hideIndicator(indicator);
                            return;
                        }

                        Xamarin.Essentials.Location location = await LocationInfo.GetLocation();
                        if (location != null)
                        {
                            // Coordinates are formatted with sData.numberFormat.
                            _Visit.Latitude = location.Latitude.ToString(sData.numberFormat);
                            _Visit.Longtitude = location.Longitude.ToString(sData.numberFormat);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            else
            {
                // Any exception from the permission check or the location lookup is caught, and
                // the visit keeps its earlier values.
                if(_Visit.Status == 2)
                {
                    try
                    {
                        var status_whi = await CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
                        if (status_whi != Xamarin.Essentials.PermissionStatus.Granted)
                        {
                            sData.ShortMessage(Language.Common.lngCommon.LocationPermissionRequried);
                            sData.hideIndicator(indicator);
                            return;
                        }

                        Xamarin.Essentials.Location location = await LocationInfo.GetLocation();
                        if (location != null)
                        {
                            // Stored as one string, latitude and longitude joined by '~'.
                            _Visit.UpdateLocation = location.Latitude.ToString(sData.numberFormat) + "~" +  location.Longitude.ToString(sData.numberFormat);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
               
            }           
        }

        private async void btnGetGPS_Clicked(object sender, EventArgs e)
        {
            // Both buttons are hidden while the lookup runs, so a second tap or a save cannot
            // start mid-lookup. Each early return puts them back.
            btnGetGPS.IsVisible = false;
            btnSaveVisit.IsVisible = false;
            sData.showIndicator(indicator);
            try
            {
                var status_whi = await CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
                if (status_whi != Xamarin.Essentials.PermissionStatus.Granted)
                {
                    btnGetGPS.IsVisible = true;
                    btnSaveVisit.IsVisible = true;
                    sData.ShortMessage(Language.Common.lngCommon.LocationPermissionRequried);
                    sData.hideIndicator(indicator);
                    return;
                }

                Xamarin.Essentials.Location location = await LocationInfo.GetLocation();
                if (location == null)
                {
                    btnGetGPS.IsVisible = true;
                    btnSaveVisit.IsVisible = true;
                    sData.hideIndicator(indicator);
                    sData.ShortMessage(Language.Customer.lngCustomerMessage.LocationNotFound);
                    return;
                }

                await Task.Delay(50);
                // Reverse geocoding turns the fix into placemarks, and only the first one is used;
                // a null or empty result shows an address-not-found message.
                IEnumerable<Placemark> placeMarks = await Geocoding.GetPlacemarksAsync(location.Latitude, location.Longitude);
                if (placeMarks == null || placeMarks.Count() == 0)
                {
                    btnGetGPS.IsVisible = true;
                    btnSaveVisit.IsVisible = true;
                    sData.hideIndicator(indicator);
                    sData.ShortMessage(Language.Customer.lngCustomerMessage.AddressNotFound);
                    return;
                }

                Placemark placemark = placeMarks?.FirstOrDefault();
                if (placemark != null)
                {
                    // The first address line is SubLocality and Thoroughfare, upper-cased and
                    // joined by a space, with a null part replaced by an empty string.
                    txtAddress.Text = (placemark.SubLocality == null ? "" : placemark.SubLocality.ToUpper()) + " " + (placemark.Thoroughfare == null ? "": placemark.Thoroughfare.ToUpper());
                    // Due to operator precedence the line break belongs to the non-null branch, so
                    // it is added only when FeatureName is present.
                    txtAddress.Text += placemark.FeatureName == null ? "" : placemark.FeatureName.ToUpper() + "\r\n";
                    string countryname = placemark.CountryName == null ? "" : placemark.CountryName.ToUpper();
                    string adminarea = placemark.SubAdminArea == null ? "" : placemark.SubAdminArea.ToUpper();
                    string adminSubArea = placemark.AdminArea == null ? "" : placemark.AdminArea.ToUpper();
                    // The last line is AdminArea / SubAdminArea / CountryName, in that order,
                    // despite the local variable names.
                    txtAddress.Text += adminSubArea + " / " + adminarea + " / " + countryname;
                }
            }
            catch (Exception ex)
            {
                // The catch does not return, so the restore lines below run again after it;
                // restoring twice is harmless.
                btnGetGPS.IsVisible = true;
                btnSaveVisit.IsVisible = true;
                sData.hideIndicator(indicator);
                sData.ShortMessage(Language.Customer.lngCustomerMessage.LocationNotFound);
            }

            btnGetGPS.IsVisible = true;
            btnSaveVisit.IsVisible = true;
            sData.hideIndicator(indicator);
        }

        private async void frmAttacment_Tapped(object sender, EventArgs e)
        {
            // At most three photos can be attached; at three the picker is not shown.
            if(_Pictures != null && _Pictures.Count >= 3)
            {
                sData.ShortMessage(Language.Customer.lngCustomerMessage.Max3PicturesMessage);
                return;
            }

            string Camera = Language.Stock.lngStock.Camera;
            string Picture = Language.Customer.lngCustomer.ExistingPictures;
            string Result = await DisplayActionSheet(Language.Common.lngCommon.Choose, Language.Common.lngCommon.Cancel, null, Camera, Picture);

            if (string.IsNullOrWhiteSpace(Result) || Result == Language.Common.lngCommon.Cancel)
                return;

            // Camera permission is required for both choices, including picking an existing
            // picture.
            var CameraStatus = await CheckPermission.Check<Permissions.Camera>(new Permissions.Camera());
            if (CameraStatus != Xamarin.Essentials.PermissionStatus.Granted)
            {
                await DisplayAlert(Language.Common.lngCommon.Error, "Kamera izni gereklidir.", Language.Common.lngCommon.OK);
                return;
            }

            if (Result == Camera)
            {
                if (!Plugin.Media.CrossMedia.Current.IsCameraAvailable || !Plugin.Media.CrossMedia.Current.IsTakePhotoSupported)
                {
                    await DisplayAlert(Language.Common.lngCommon.Warning, Language.Customer.lngCustomerMessage.CameraNotFoundMessage, Language.Common.lngCommon.OK);
                    return;
                }

                // A new photo is taken with the rear camera, saved to the device album and scaled
                // to at most 2000 pixels per side at 75 quality.
                var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    Directory = "PriroVik",
                    SaveToAlbum = true,
                    CompressionQuality = 75,
                    CustomPhotoSize = 50,
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.MaxWidthHeight,
                    MaxWidthHeight = 2000,
                    DefaultCamera = Plugin.Media.Abstractions.CameraDevice.Rear
                });

                if (file == null)
                    return;

                await Task.Delay(50);

                // The whole photo stream is read into memory and stored base64-encoded; an empty
                // result is not added.
                string pictureString = System.Convert.ToBase64String(GetPicture(file.GetStream()));

                if(!string.IsNullOrWhiteSpace(pictureString))
                    _Pictures.Add(pictureString);

                await Task.Delay(50);
                AddPictureToStacklayout();
            }
            else if (Result == Picture)
            {
                if (!Plugin.Media.CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert(Language.Common.lngCommon.Warning, Language.Customer.lngCustomerMessage.AccessPhotoErrorMessage, Language.Common.lngCommon.OK);
                    return;
                }

                // Gallery picks use the Small photo size, so they can be stored smaller than
                // camera shots.
                var file = await Plugin.Media.CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
                {
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.Small,
                    CompressionQuality = 75,
                    CustomPhotoSize = 50,
                    MaxWidthHeight = 2000
                });

                
                if (file == null)
                    return;

                await Task.Delay(50);

                string pictureString = System.Convert.ToBase64String(GetPicture(file.GetStream()));

                if (!string.IsNullOrWhiteSpace(pictureString))
                    _Pictures.Add(pictureString);

                await Task.Delay(50);
                AddPictureToStacklayout();
            }
        }

        private Byte[] GetPicture(Stream input)
        {
            // Copies the stream in 16 KB chunks until Read returns 0, so a stream of any length
            // ends up in a single array.
            Byte[] buffer = new Byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        private void AddPictureToStacklayout()
        {
            // Rebuilds the strip from scratch on every change, so the images shown always match
            // _Pictures in order.
            stackImages.IsVisible = false;
            stackImages.Children.Clear();
            if (_Pictures != null && _Pictures.Count > 0)
            {
                for (int i = 0; i < _Pictures.Count; i++)
                {
                    Image image = new Image();
                    byte[] ImageFotoBase64 = System.Convert.FromBase64String(_Pictures[i]);
                    // Each iteration has its own decoded byte array, and the factory opens a fresh
                    // MemoryStream whenever the image source is read.
                    image.Source = ImageSource.FromStream(
                    () => new MemoryStream(ImageFotoBase64));
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    // Every image gets its own tap recognizer, which opens the review-or-delete
                    // choice for that image.
                    tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
                    image.GestureRecognizers.Add(tapGestureRecognizer);
                    stackImages.Children.Add(image);
                }
            }
            stackImages.IsVisible = true;
        }

        private string CreatePictureString()
        {
            string val = "";

            if (_Pictures != null && _Pictures.Count > 0)
            {
                for (int i = 0; i < _Pictures.Count; i++)
                {
                    val = val + _Pictures[i] + "~";
                }
                // Each picture is followed by '~', and the last '~' is cut off: ["A","B"] gives
                // "A~B~" and then "A~B". An empty list gives "".
                val = val.Substring(0, val.Length - 1);
            }

            return val;
        }

        private void CreatePictureArray(string Attacment)
        {
            if (!string.IsNullOrWhiteSpace(Attacment))
            {
                // Splits on '~', which the base64 alphabet never uses, so "A~B" comes back as
                // ["A","B"] and replaces _Pictures. A blank input leaves _Pictures unchanged.
                string[] pictures = Attacment.Split('~');
                if (pictures != null && pictures.Length > 0)
                {
                    _Pictures = pictures.ToList();
                    AddPictureToStacklayout();
                }
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            string Review = Language.Common.lngCommon.Review;
            string Delete = Language.Common.lngCommon.Delete;
            string Result = await DisplayActionSheet(Language.Common.lngCommon.Choose, Language.Common.lngCommon.Cancel, null, Review, Delete);

            if (string.IsNullOrWhiteSpace(Result) || Result == Language.Common.lngCommon.Cancel)
                return;

            // The tapped image is turned back into base64 and matched by value against _Pictures.
            Xamarin.Forms.Image image = sender as Image;

            if (image == null)
                return;

            // If conversion fails, the empty string skips both review and delete.
            string pictureString = ImageToString(image);
            if (Result == Review)
            {
                if (!string.IsNullOrWhiteSpace(pictureString))
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new Main.Pictures(new List<string> { pictureString }, "", false, ""));
                }
            }
            else if (Result == Delete)
            {
                if (!string.IsNullOrWhiteSpace(pictureString))
                {
                    // List.Remove drops only the first equal entry, so a photo attached twice
                    // leaves one copy.
                    _Pictures.Remove(pictureString);
                    AddPictureToStacklayout();
                }
            }
        }

        private string ImageToString(Xamarin.Forms.Image image)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Assumes a StreamImageSource, as AddPictureToStacklayout creates. The stream
                    // is read synchronously through Result and re-encoded to base64.
                    var sis = (StreamImageSource)image.Source;
                    CancellationToken cancellationToken = CancellationToken.None;
                    sis.Stream(cancellationToken).Result.CopyTo(ms);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Any failure yields "", which callers treat as no picture.
                return "";
            }
        }
    }
}
