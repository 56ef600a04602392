/*
 * Shows a list of device licences awaiting approval and lets the user approve or delete one. The
 * constructor starts GetList, which fetches the list from wUserManager and binds it to
 * lstDeviceList. Selecting an item opens an action sheet. Approve calls SaveApprove directly,
 * while Delete first asks for confirmation and then calls DeleteApprove. After either call
 * succeeds the list is reloaded, and the selection is cleared at the end so the same row can be
 * chosen again.
 */
using PriroVik.EntityMain.Common.Licence;
using PriroVik.Helper;
using PriroVik.Worker.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApproveDevice : ContentPage
    {
        public ApproveDevice()
        {
            InitializeComponent();
            // GetList is async void and is not awaited, so the page appears before the list data
            // arrives.
            GetList();
        }

        private async void GetList()
        {
            using (wUserManager UM = new wUserManager())
            {
                // The result becomes the list's BindingContext, so the XAML bindings read from it;
                // UM is disposed only after the await completes.
                lstDeviceList.BindingContext = await UM.ApproveList();
            }
        }

        private async void lstDeviceList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstDeviceList.SelectedItem != null)
            {
                eDeviceLicence dl = lstDeviceList.SelectedItem as eDeviceLicence;
                if(dl != null)
                {
                    string cancel = MobileLanguages.Language.Common.lngCommon.Cancel;
                    string approve = MobileLanguages.Language.Common.lngCommon.Approve;
                    string delete = MobileLanguages.Language.Common.lngCommon.Delete;
                    // The returned string is the text of the tapped button, so it is compared with
                    // the same localized strings; passing null for the destructive button means
                    // none is shown.
                    string action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, cancel, null, approve, delete);
                    if (action != cancel)
                    {
                        if (action == approve)
                        {
                            using (wUserManager UM = new wUserManager())
                            {
                                if (await UM.SaveApprove(dl))
                                {
                                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                                    // Reloads so an approved device reflects the server's new
                                    // state.
                                    GetList();
                                }
                                else
                                {
                                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                                }
                            }
                        }
                        if (action == delete)
                        {
                            // Returns true only when the Delete button is pressed.
                            if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning,
                                         MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, 
                                         MobileLanguages.Language.Common.lngCommon.Delete, 
                                         MobileLanguages.Language.Common.lngCommon.Cancel))
                            {
                                using (wUserManager UM = new wUserManager())
                                {
                                    if (await UM.DeleteApprove(dl))
                                    {
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                        GetList();
                                    }
                                    else
                                    {
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                                    }
                                }
                            }
                        }
                    }
                    // Clearing the selection fires ItemSelected again with no item, which the null
                    // check above ignores.
                    lstDeviceList.SelectedItem = null;
                }
            }
        }
    }
}
