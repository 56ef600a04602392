/*
 * Shows this device's model, platform and a hashed identifier, then asks the licence service
 * whether that identifier is registered and, if it is, fills in the stored user name. Save sends a
 * licence record for the same identifier to the SaveDevice endpoint. Unless the service reports
 * failure, Save then requests camera, location, storage read and storage write permissions one
 * after another. Both flows key on the hashed identifier held in txtDeviceSerialNumber, so the
 * save path relies on the load path having filled it.
 */
using PriroVik.Helper;
using PriroVik.EntityMain.Common.Licence;
using PriroVik.Worker.User;
using MobileLanguages.Language;
using Plugin.DeviceInfo;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceSettingsPage : ContentPage
    {
        public DeviceSettingsPage()
        {
            InitializeComponent();
            // DeviceInfo is async void, so the constructor returns before the licence check
            // finishes and the text fields fill in later.
            DeviceInfo();
        }
        async void DeviceInfo()
        {
            using (wUserManager wum = new wUserManager())
            {
                var info = CrossDeviceInfo.Current;

                txtDeviceBrand.Text = info.Model;

                txtDeviceOS.Text = info.Platform.ToString();
                // A fixed prefix is joined to the platform device Id before hashing, so changing
                // the prefix changes the identifier sent to the licence service for every device.
                txtDeviceSerialNumber.Text = sData.Hash("lorlarix" + info.Id);
                eDeviceLicence edl = new eDeviceLicence();
                edl.DeviceIdentifier = txtDeviceSerialNumber.Text; ;
                edl.Language = sData.DefaultLanguage;
                var res1 = await wum.CheckLicence(edl);
                if (res1.IsSucceeded)
                {
                    eDeviceLicence obj = res1.ReturnData as eDeviceLicence;
                    // A successful result whose data is not an eDeviceLicence leaves the user name
                    // empty and shows no message.
                    if (obj != null)
                    { 
                        txtUserName.Text = obj.UserName;
                        sData.ShortMessage(Language.Settings.lngSettingsMessage.DeviceRegistered);
                    }
                }
                else
                {
                    sData.ShortMessage(res1.Message);
                }
               
            }
        }

        private async void Save_Clicked(object sender, EventArgs e)
        {
            // Stops before any service call when no name was entered.
            if (string.IsNullOrEmpty(txtUserName.Text))
            {
                sData.ShortMessage(Language.Settings.lngSettingsMessage.NameSurnameError);
                return;
            }

            eDeviceLicence r = new eDeviceLicence();
            r.Language = sData.DefaultLanguage;
            r.DeviceIdentifier = txtDeviceSerialNumber.Text;
            // The stored name joins the typed name, platform and model with underscores, for
            // example "Ann_Android_Pixel 5".
            r.UserName = txtUserName.Text+"_"+txtDeviceOS.Text+"_"+txtDeviceBrand.Text;
           

            ai<eDeviceLicence, bool> doo = new ai<eDeviceLicence, bool>(r, false);
            var service = new Services.ServiceObject<eDeviceLicence>();
            var res1 = await service.GetData(15, "DeviceLicence/SaveDevice", doo);
            // A null result shows neither alert, and the permission checks below still run.
            if (res1 != null)
            {
                if (!res1.IsSucceeded)
                {
                    await DisplayAlert(Language.Common.lngCommon.Error, res1.Message, Language.Common.lngCommon.OK);
                    return;
                }
                else
                {
                    await DisplayAlert(Language.Common.lngCommon.Info, Language.Common.lngCommon.SaveSuccessMessage, Language.Common.lngCommon.OK);
                }
            }
            // Any exception raised while requesting permissions is caught and discarded, so the
            // completion message is not shown.
            try
            {
                await Task.Delay(50);
                sData.ShortMessage(Language.Settings.lngSettingsMessage.CheckAppPermissions);
                await Task.Delay(150);

                // Permissions are requested in a fixed order, and the first one not granted ends
                // the method before the completion message.
                if (await CheckPermission.Check(new Xamarin.Essentials.Permissions.Camera()) != PermissionStatus.Granted)
                {
                    return;
                }
                if (await CheckPermission.Check(new Xamarin.Essentials.Permissions.LocationWhenInUse()) != PermissionStatus.Granted)
                {
                    return;
                }
                if (await CheckPermission.Check(new Xamarin.Essentials.Permissions.StorageRead()) != PermissionStatus.Granted)
                {
                    return;
                }
                if (await CheckPermission.Check(new Xamarin.Essentials.Permissions.StorageWrite()) != PermissionStatus.Granted)
                {
                    return;
                }

                await Task.Delay(50);
                sData.ShortMessage(Language.Settings.lngSettingsMessage.AppPermissionsCompleted);
            }
            catch (System.Exception)
            {

            }

        }

    }
}
