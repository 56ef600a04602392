/*
 * Lets the user choose which data categories to download from the server and then runs the
 * download. Each row's tap handler flips its switch, and the select-all switch sets or clears
 * every category switch at once. The update button checks the server connection and asks for
 * confirmation. It then builds a module list and checks the local database for records not yet
 * sent, offering to open SendData instead. Finally it transfers each module in turn through a
 * single wFicheManager while a progress dialog tracks the share done.
 */
using System;
using System.Collections.Generic;
using MobileLanguages;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.SQLiteManager.Collection;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Fiche;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using PriroVik.Helper;
using PriroVik.CustomControls;
using System.Threading.Tasks;

namespace PriroVik.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveData : mContentPage
    {
        public ReceiveData()
        {
            InitializeComponent();

            // The title comes from the language resources, so it follows the app's current
            // language rather than a fixed string.
            Title = Language.Main.lngMain.DataUpdate;
        }

        /// <summary>
        /// Called only from rbSelectAll_Toggled, so switching select-all on turns every category
        /// on. Toggling a single category never changes rbSelectAll back.
        /// </summary>
        private void SelectAll()
        {
            rbStock.IsToggled = true;
            rbCustomer.IsToggled = true;
            rbCash.IsToggled = true;
            rbBank.IsToggled = true;
            rbCurrency.IsToggled = true;
            rbGeneral.IsToggled = true;
            rbRota.IsToggled = true;
        }

        /// <summary>
        /// Mirror of SelectAll, run when select-all is switched off. It clears every category even
        /// if some were chosen one by one before.
        /// </summary>
        private void DeselectAll()
        {
            rbStock.IsToggled = false;
            rbCustomer.IsToggled = false;
            rbCash.IsToggled = false;
            rbBank.IsToggled = false;
            rbCurrency.IsToggled = false;
            rbGeneral.IsToggled = false;
            rbRota.IsToggled = false;
        }

        /// <summary>
        /// Tapping the row flips its switch, so the whole row acts as a toggle and not only the
        /// switch itself.
        /// </summary>
        private void TapStock_Tapped(object sender, EventArgs e)
        {
            rbStock.IsToggled = !rbStock.IsToggled;
        }

        private void TapCustomer_Tapped(object sender, EventArgs e)
        {
            rbCustomer.IsToggled = !rbCustomer.IsToggled;
        }

        private void TapCash_Tapped(object sender, EventArgs e)
        {
            rbCash.IsToggled = !rbCash.IsToggled;
        }

        private void TapBank_Tapped(object sender, EventArgs e)
        {
            rbBank.IsToggled = !rbBank.IsToggled;
        }

        private void TapCurrency_Tapped(object sender, EventArgs e)
        {
            rbCurrency.IsToggled = !rbCurrency.IsToggled;
        }

        private void TapGeneral_Tapped(object sender, EventArgs e)
        {
            rbGeneral.IsToggled = !rbGeneral.IsToggled;
        }

        private void TapRota_Tapped(object sender, EventArgs e)
        {
            rbRota.IsToggled = !rbRota.IsToggled;
        }

        /// <summary>
        /// e.Value is the switch's new state, so the category switches always end up matching
        /// select-all right after it changes.
        /// </summary>
        private void rbSelectAll_Toggled(object sender, ToggledEventArgs e)
        {
            if(e.Value)
                SelectAll();
            else
                DeselectAll();
        }

        /// <summary>
        /// Flipping rbSelectAll through code raises its Toggled event as a user change would, and
        /// rbSelectAll_Toggled then applies the change to every category.
        /// </summary>
        private void TapSelectAll_Tapped(object sender, EventArgs e)
        {
            rbSelectAll.IsToggled = !rbSelectAll.IsToggled;
        }

        async void btnUpdate_Clicked(object sender, EventArgs e)
        {
            // The server check comes first, so nothing is confirmed or transferred while offline;
            // the user only sees a short message.
            if (!await sData.isServerConnected())
            {
                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            // The using statement covers the whole if block below, so one manager serves every
            // transfer in this click and is disposed when the handler finishes.
            using(wFicheManager fm = new wFicheManager())
            if (await DisplayAlert(Language.Common.lngCommon.Warning,
                        Language.Main.lngMainMessage.UpdateStartingMessage,
                        Language.Common.lngCommon.Yes,
                        Language.Common.lngCommon.Cancel) == true)
            {
                List<string> moduleList = new List<string>();
                // "lorlarix" is always added first, so a count of 1 further down means no category
                // switch was on.
                moduleList.Add("lorlarix");
                if (rbStock.IsToggled) {
                    moduleList.Add("Stock");
                }
                if (rbCustomer.IsToggled) {
                    moduleList.Add("Customer");
                }
                if (rbBank.IsToggled) {
                    moduleList.Add("Bank");
                }
                if (rbCash.IsToggled) {
                    moduleList.Add("Cash");
                }
                if (rbCurrency.IsToggled) {
                    moduleList.Add("Currency");
                }
                if (rbGeneral.IsToggled) {
                    moduleList.Add("General");
                }
                if (rbRota.IsToggled) {
                    moduleList.Add("Rota");
                }

                // Unsent local records are checked before any download. If the user answers Yes,
                // SendData opens and the update is abandoned. If the user answers Cancel, the
                // update goes ahead anyway.
                if (this.isExistUntransferredFiche()) {
                    if (await DisplayAlert(Language.Common.lngCommon.Warning,
                        Language.Main.lngMainMessage.UnTransferredDocumentsFoundMessage,
                        Language.Common.lngCommon.Yes,
                        Language.Common.lngCommon.Cancel) == true)
                    {
                        await Navigation.PushAsync(new SendData());
                        return;
                    }
                }

                //Is transfer only i2b module?
                if (moduleList.Count == 1)
                {
                    // With no category chosen, only the "lorlarix" module is transferred, and no
                    // progress dialog is shown.
                    await fm.FileTransfer(new List<string> { "lorlarix" }, false);
                    return;
                }

                //There is selected module on transfer list.
                bool isUpdated = false;
                // The dialog is created already shown, with no cancel button. The using disposes
                // it once the loop ends.
                using (IProgressDialog dlg =
                       UserDialogs.Instance.Progress("Transfer",
                                                     onCancel: null,
                                                     cancelText: null,
                                                     show: true,
                                                     maskType: null))
                {
                    // The loop body sets isUpdated to true at its end, so the transfers run in a
                    // single pass.
                    while (isUpdated == false && dlg.PercentComplete < 100) {
                        dlg.PercentComplete = 1;
                        dlg.Title = Language.Main.lngMain.Preparing;
                        await Task.Delay(TimeSpan.FromMilliseconds(500));
                        // Integer division gives each module an equal whole-number share. For
                        // example, "lorlarix" plus Stock and Bank gives 100 / 3 = 33, so progress
                        // reads 33, 66 and 99, and the line after the loop sets 100. With all
                        // seven categories the share is 100 / 8 = 12, ending at 96.
                        int Carpan = 100 / moduleList.Count;
                        for (int i = 0; i < moduleList.Count; i++)
                        {
                            // Each module is sent alone, in list order, with its own dialog title.
                            // Because "lorlarix" sits first in the list, it is always transferred
                            // before the chosen categories.
                            switch (moduleList[i]) {
                                case "Stock":
                                    dlg.Title = Language.Main.lngMain.ProductInformaiton;
                                    await fm.FileTransfer(new List<string> { "Stock" }, false);
                                    break;
                                case "Customer":
                                    dlg.Title = Language.Main.lngMain.CustomerInformaiton;
                                    await fm.FileTransfer (new List<string> { "Customer" }, false);
                                    break;
                                case "Bank":
                                    dlg.Title = Language.Main.lngMain.BankInformaiton;
                                    await fm.FileTransfer (new List<string> { "Bank" }, false);
                                    break;
                                case "Cash":
                                    dlg.Title = Language.Main.lngMain.CashInformaiton;
                                    await fm.FileTransfer(new List<string> { "Cash" }, false);
                                    break;
                                case "Currency":
                                    dlg.Title = Language.Main.lngMain.CurrencyRates;
                                    await fm.FileTransfer(new List<string> { "Currency" }, false);
                                    break;
                                case "General":
                                    dlg.Title = Language.Main.lngMain.GeneralInformaiton;
                                    await fm.FileTransfer(new List<string> { "General" }, false);
                                    break;
                                case "lorlarix":
                                    // The title is left unchanged here, so the "Preparing" text
                                    // stays on screen while this first module transfers.
                                    await fm.FileTransfer(new List<string> { "lorlarix" }, false);
                                    break;
                                case "Rota":
                                    dlg.Title = Language.Main.lngMain.RouteInformation;
                                    await fm.FileTransfer(new List<string> { "Rota" }, false);
                                    break;
                                case "Picture":
                                    dlg.Title = Language.Main.lngMain.ProductsPictures;
                                    await fm.FileTransfer(new List<string> { "Picture" }, false);
                                    break;
                                default:
                                    break;
                            }
                            // Progress counts finished modules, so after the first of three it
                            // shows 33.
                            dlg.PercentComplete = (i + 1) * Carpan;
                        }
                        // This forces 100 because the integer shares above can fall short of it.
                        dlg.PercentComplete = 100;
                        isUpdated = true;
                        sData.ShortMessage(Language.Main.lngMainMessage.UpdateCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether any local document or collection still waits to be sent. It stops at the
        /// first non-empty list, and a null list counts as empty.
        /// </summary>
        private bool isExistUntransferredFiche()
        {
            using (FicheLocalDB flip = new FicheLocalDB())
            using (CollectionLocalDB clip = new CollectionLocalDB())
            {
                // The three FicheListWilBeSaved calls differ only in the argument 1, 2 or 3 and
                // are checked in that order.
                List<FICHE> earsivFicheList = flip.FicheListWilBeSaved(1);
                if (earsivFicheList != null && earsivFicheList.Count > 0)
                    return true;
                
                List<FICHE> kamuSMMFicheList = flip.FicheListWilBeSaved(2);
                if (kamuSMMFicheList != null && kamuSMMFicheList.Count > 0)
                    return true;
                
                List<FICHE> sendeFicheList = flip.FicheListWilBeSaved(3);
                if (sendeFicheList != null && sendeFicheList.Count > 0)
                    return true;
                
                // Collections are read from their own local database, which is checked only after
                // all three fiche lists are empty.
                List<eCollection> collect = clip.CollectionListWilBeSaved();
                if (collect != null && collect.Count > 0)
                    return true;

                // Returning false means all four lists were null or empty, so btnUpdate_Clicked
                // goes straight on to the transfer.
                return false;
            }
        }
    }
}
