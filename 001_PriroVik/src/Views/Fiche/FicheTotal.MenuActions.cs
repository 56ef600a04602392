/*
 * Handles the menu taps on the fiche total page: local save with printing and transfer, parking a
 * fiche as waiting, deletion, the general discount popup, the menu toggle, and uploading the fiche
 * as a common document to the server. The handlers share the page's _Fiche record,
 * sData.ActiveFiche, the indicator and the five menu stacks. Each saving handler validates first
 * and returns early with a message on the first failed check. Only after validation does it hide
 * the menu and write through FicheLocalDB or FicheService. A failed write calls ShowAllmenuItem,
 * while a successful one clears sData.ActiveFiche and leaves the page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using PriroVik.Helper;
using MobileLanguages.Language;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Main;
using PriroVik.SQLiteManager.Fiche;
using System.Linq;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.CustomControls;
using PriroVik.EntityMain.User;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.Rota;
using PriroVik.SQLiteManager.Rota;
using PriroVik.Model.GPS;
using PriroVik.Worker.GPS;
using PriroVik.Services.Fiche;
using static PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using Rg.Plugins.Popup.Extensions;

namespace PriroVik.Views.Fiche
{
    public partial class FicheTotal : mContentPage
    {
        /// <summary>
        /// Saves the fiche to the local database after confirmation, then opens the print page,
        /// starts the transfer and may record a GPS point. Each check below returns without writing
        /// anything, so no check depends on an earlier save.
        /// </summary>
        async void imgSaveTempFiche_Tapped(object sender, EventArgs e)
        {
            if (await DisplayAlert(lngCommon.Info, MobileLanguages.Language.Fiche.lngFicheMessage.FicheWillBeSaveQuestion, lngCommon.Save, lngCommon.Cancel))
            {
                // Both the local database and the GPS worker are disposed when the handler leaves
                // the block, including on every early return.
                using (FicheLocalDB fLocal = new FicheLocalDB())
                {
                    using (PriroVik.Worker.GPS.wGpsTracking gps = new PriroVik.Worker.GPS.wGpsTracking())
                    {
                        // A fiche with a positive COMMON_REFNO can only be saved while the server
                        // is reachable, so this check runs before any other validation.
                        if (_Fiche.COMMON_REFNO > 0)
                        {
                            if (!await sData.isServerConnected())
                            {
                                // The short delay before a toast or alert is used throughout this
                                // file, before messages and before navigation.
                                await Task.Delay(50);
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }
                        }

                        #region E-Invoice Control
                        // The transporter text becomes an empty string when nothing is picked, so
                        // the whitespace checks below count "no selection" as missing.
                        var t = PickerTransporter.SelectedItem == null ? "" : PickerTransporter.SelectedItem.ToString();
                        var activeFiche = sData.ActiveFiche;
                        // sData.ActiveFiche must be set, otherwise the save stops with an error
                        // alert. Its InputOutput value decides whether the carrier rules apply.
                        if (activeFiche == null)
                        {
                            await DisplayAlert(lngCommon.Error, lngFicheMessage.FicheNotFound, lngCommon.OK);
                            return;
                        }

                        // The carrier rules run only when the active fiche's InputOutput equals 4.
                        if (activeFiche.InputOutput == 4)
                        {
                            if (_Fiche.SOURCE == (int)eDocument.eDocumentSource.Invoices)
                            {
                                // For invoices, the rule applies only when E_INVOICE is not
                                // NOT_INVOICE and INSTEADOF_DESP is not 1. A chosen transporter is
                                // enough. Without one, all four driver fields must be filled.
                                // Example: no transporter, name and surname filled, plate blank,
                                // so the alert shows and the save stops.
                                if (_Fiche.E_INVOICE != (int)FACTURABLIGI.NOT_INVOICE && _Fiche.INSTEADOF_DESP != 1)
                                {
                                    var d_Name = txtDriverName.Text;
                                    var d_Surname = txtDriverSurname.Text;
                                    var d_TCKNo = txtDriverTckNo.Text;
                                    var d_PlateNo = txtDriverPlateNo.Text;

                                    if (string.IsNullOrWhiteSpace(t) && (string.IsNullOrWhiteSpace(d_Name) || string.IsNullOrWhiteSpace(d_Surname) || string.IsNullOrWhiteSpace(d_TCKNo) || string.IsNullOrWhiteSpace(d_PlateNo)))
                                    {
                                        await DisplayAlert("HATA", "e-Fatura / e-Arşiv faturalarda taşıyıcı bilgisi veya sürücü bilgilerinin tamamı dolu olmalıdır.", "Tamam");
                                        return;
                                    }
                                }
                            }
                            else if (_Fiche.SOURCE == (int)eDocument.eDocumentSource.Dispatch)
                            {
                                // Dispatch fiches apply the same transporter-or-all-driver-fields
                                // rule whenever E_WAYBILL is not NOT_INVOICE.
                                if (_Fiche.E_WAYBILL != (int)FATURAIRSALIYE.NOT_INVOICE)
                                {
                                    if (string.IsNullOrWhiteSpace(t))
                                    {
                                        var d_Name = txtDriverName.Text;
                                        var d_Surname = txtDriverSurname.Text;
                                        var d_TCKNo = txtDriverTckNo.Text;
                                        var d_PlateNo = txtDriverPlateNo.Text;

                                        if (string.IsNullOrWhiteSpace(d_Name) || string.IsNullOrWhiteSpace(d_Surname) || string.IsNullOrWhiteSpace(d_TCKNo) || string.IsNullOrWhiteSpace(d_PlateNo))
                                        {
                                            await DisplayAlert("HATA", "e-İrsaliye / e-Arşiv irsaliyelerde taşıyıcı bilgisi veya sürücü bilgilerinin tamamı dolu olmalıdır.", "Tamam");
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        // The selected warehouse text must equal the NAME of an entry in
                        // _WarehouseList. A null list makes the lookup null, so it also fails.
                        if (_WarehouseList?.FirstOrDefault(z => z.NAME == (PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString())) == null)
                        {
                            sData.hideIndicator(indicator);
                            await Task.Delay(50);
                            sData.LongMessage(lngFicheMessage.WarehouseCodeNotEmptyMessage);
                            return;
                        }

                        // Fiches with TRCODE 4 skip the salesman check.
                        if (_Fiche.TRCODE != 4)
                        {
                            // The salesman label is expected in the form "code~rest", and only the
                            // part before the first '~' is compared with CODE. Example: "S01~Name"
                            // gives "S01", and an empty label gives "", which normally matches no
                            // salesman.
                            var SalesmanCode = !String.IsNullOrWhiteSpace(lblPickerSalesman.Text) ? lblPickerSalesman.Text.Split(new Char[] { '~' })[0] : "";

                            if (_SalesmanList?.FirstOrDefault(p => p.CODE == SalesmanCode) == null)
                            {
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.LongMessage(lngFicheMessage.SalesmanCodeNotEmptyMessage);
                                return;
                            }
                        }

                        // A non-TRCODE-4 invoice needs a document number unless the user's
                        // authorization allows empty invoice numbers.
                        if (_Fiche.SOURCE == (int)eDocument.eDocumentSource.Invoices)
                        {
                            if (_Fiche.TRCODE != 4)
                            {
                                if (sData.ActiveUser.AuthorizationDetail.EmptyInvoiceNumber == false && string.IsNullOrWhiteSpace(txtDocumentNumber.Text))
                                {
                                    sData.ShortMessage(lngFicheMessage.InvoiceNumberNotEmptyMessage);
                                    return;
                                }
                            }
                        }


                        // The campaign question is asked only when both the general setting and
                        // the user's authorization allow campaigns, and the answer is stored on
                        // the fiche.
                        if (_General.UseCampaign && _Auth.ApplyCampaign)
                        {
                            var result = await DisplayAlert(lngCommon.Warning, lngFicheMessage.ApplyCampaignQuestion, lngCommon.Yes, lngCommon.No);
                            _Fiche.APPLY_CAMPAIGN = result;
                        }

                        // From here on the fiche is being committed. SHIPPED_TYPE is reset and the
                        // date and time are refreshed. The helpers run before the prepaid and
                        // delivery date checks below, which read _Fiche.
                        _Fiche.SHIPPED_TYPE = 0;
                        UpdateDateAndTime();
                        sData.showIndicator(indicator);
                        tempRecordForTotal();
                        ChangeDeliveryDate();

                        // With prepaid sales enabled, isFicheOK can still stop the save after the
                        // indicator is shown, so this path hides the indicator again.
                        if (_General.EnablePrepaidSales)
                        {
                            if (!await isFicheOK())
                            {
                                sData.hideIndicator(indicator);
                                return;
                            }
                        }
                        // For orders with fiche delivery dates enabled, both stored values are
                        // converted with DateTimeFromDatabase and compared. A delivery date
                        // earlier than the fiche date is rejected, while an equal date passes.
                        if (_Fiche.SOURCE == (int)eDocument.eDocumentSource.Order)
                        {
                            if (_Auth.UseFicheDeliveryDate)
                            {
                                var dateTime = sData.DateTimeFromDatabase(_Fiche.DATE);
                                var deliverydateTime = sData.DateTimeFromDatabase(_Fiche.DELIVERY_DATE);

                                if (deliverydateTime < dateTime)
                                {
                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    sData.LongMessage(MobileLanguages.Language.Fiche.lngFicheMessage.TheDeliverydateCannotbeEarlier);
                                    return;
                                }
                            }
                        }

                        // A document number is generated only when the box is blank and the user
                        // is authorized to create one. Otherwise a blank number stays blank.
                        if (string.IsNullOrWhiteSpace(txtDocumentNumber.Text))
                        {
                            if (_Auth.CreateDocumentNumber)
                            {
                                _Fiche.DOCUMENT_NUMBER = sData.DocumentNumber();
                            }
                        }

                        // The menu is hidden so the actions cannot be tapped again during the
                        // save. Only the failure branch below shows it again.
                        HideAllMenuItem();

                        // Cash fiches take the user's default payment cash, and every other type
                        // gets 0.
                        _Fiche.PAYMENT_CASH_ID = _Fiche.TRCODE == (int)eFicheCreateType.Cash ? sData.ActiveUser.UserDetail.DefaultPaymentCash : 0;

                        var ficheOperationResult = new eOperationResult<eTempFiche>();
                        // SaveFiche reports success and the error text through the out result
                        // rather than by throwing.
                        fLocal.SaveFiche(_Fiche, out ficheOperationResult);
                        if (ficheOperationResult.IsSucceeded)
                        {
                            // When routing is enabled and the fiche carries a positive route order
                            // number, the matching route entry is updated. It is keyed by user
                            // code, fiche date, order number and customer code.
                            if (_Fiche.ROOT_ENABLE && _Fiche.ROOT_ORDER_NUMBER > 0)
                            {
                                using (RotaLocalDB rotaLocal = new RotaLocalDB())
                                {
                                    eRoot root = new eRoot();
                                    root.UserCode = sData.ActiveUser.SysUser.Code;
                                    root.RootDate = _Fiche.DATE;
                                    root.OrderNumber = _Fiche.ROOT_ORDER_NUMBER;
                                    root.CustomerCode = _Fiche.CUSTOMERCODE;

                                    rotaLocal.Update(root);
                                }
                            }

                            sData.hideIndicator(indicator);
                            // ActiveFiche is cleared only after a successful save.
                            sData.ActiveFiche = null;
                            await Task.Delay(50);
                            sData.ShortMessage(lngCommon.SaveSuccessMessage);
                            // The saved fiche is read back by SOURCE and ID. The print page and
                            // the GPS record both use this copy.
                            var PrintableData = fLocal.GetFICHE(_Fiche.SOURCE, _Fiche.ID);

                            sData.hideIndicator(indicator);
                            // The print page is pushed first, and then the fiche and search pages
                            // are removed from the stack beneath it, so going back from printing
                            // skips them. The transfer runs after navigation.
                            await Navigation.PushAsync(new PrintFiche(PrintableData), true);
                            await Task.Delay(50);
                            sData.RemoveNavigationPage(Navigation, new List<string>() { "PriroVik.Views.Fiche.pageFiche", "PriroVik.Views.Fiche.Search.SearchFicheList" });
                            await FicheTransfer();

                            // A GPS point is saved only when the user's authorization enables
                            // tracking.
                            if (sData.ActiveUser.AuthorizationDetail.TrackGpsLocation)
                            {
                                try
                                {
                                    Model.GPS.eGpsTrack track = new Model.GPS.eGpsTrack();
                                    track.CustomerName = PrintableData.FicheHeader.CUSTOMERNAME;
                                    // The module name follows SOURCE. Invoices, dispatches and
                                    // orders get their localized names, and any other source gets
                                    // an empty string.
                                    track.ModuleName = PrintableData.FicheHeader.SOURCE == (int)eDocument.eDocumentSource.Invoices ? lngMain.Invoice : PrintableData.FicheHeader.SOURCE == (int)eDocument.eDocumentSource.Dispatch ? lngMain.Dispatch : PrintableData.FicheHeader.SOURCE == (int)eDocument.eDocumentSource.Order ? lngMain.Order : "";
                                    track.RefNo = 0;
                                    await Task.Delay(50);
                                    await gps.SaveGPSLocation(track);
                                }
                                catch (Exception)
                                {
                                    // Any exception while building or saving the GPS point is
                                    // swallowed. The handler simply ends, because the fiche is
                                    // already saved and printed.
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // On a failed save, the indicator is hidden, the menu is shown again
                            // and the database message is displayed. The page stays open so the
                            // user can retry.
                            sData.hideIndicator(indicator);
                            ShowAllmenuItem();
                            await Task.Delay(50);
                            sData.LongMessage(ficheOperationResult.Message);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Parks the fiche by storing it with Waiting status, then leaves the page.
        /// </summary>
        async void imgWaitTempFiche_Tapped(object sender, EventArgs e)
        {
            // Fiches linked to a common record, and fiches with a positive LOGO_REC_REFNO, cannot
            // be parked. Both are refused before the confirmation is shown.
            if (_Fiche.COMMON_REFNO > 0)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngFicheMessage.CommonFicheCannotBeWait);
                return;
            }

            if (_Fiche.LOGO_REC_REFNO > 0)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngFicheMessage.UpdatedFicheCannotWaitMessage);
                return;
            }

            var result = await DisplayAlert(lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FicheWillbeWaitQuestion, lngFicheMessage.WaitActiveFiche, lngCommon.Cancel);
            if (result)
            {
                HideAllMenuItem();

                using (FicheLocalDB fLocal = new FicheLocalDB())
                {
                    // The status is set after tempRecordForTotal and then written with
                    // UpdateFiche, so the existing local record is changed rather than a new one
                    // saved.
                    tempRecordForTotal();
                    _Fiche.STATUS = (int)_enum_OrdUpdStatus.Waiting;

                    var ficheOperationResult = new eOperationResult<eTempFiche>();
                    fLocal.UpdateFiche(_Fiche, out ficheOperationResult);

                    if (ficheOperationResult.IsSucceeded)
                    {
                        // Success clears ActiveFiche and pops this page. Failure shows the menu
                        // again and keeps the fiche active.
                        sData.ActiveFiche = null;
                        sData.ShortMessage(lngCommon.SaveSuccessMessage);
                        await Navigation.PopAsync(true);
                    }
                    else
                    {
                        ShowAllmenuItem();
                        sData.LongMessage(ficheOperationResult.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the fiche from the device after confirmation. Common fiches first need
        /// server-side handling.
        /// </summary>
        async void imgDeleteTempFiche_Tapped(object sender, EventArgs e)
        {
            var result = await DisplayAlert(lngCommon.Warning, lngCommon.DeleteQuestionMessage, lngCommon.Delete, lngCommon.Cancel);
            if (result)
            {
                using (FicheLocalDB fLocal = new FicheLocalDB())
                {
                    using (FicheService service = new FicheService())
                    {
                        await Task.Delay(50);
                        sData.showIndicator(indicator);
                        HideAllMenuItem();

                        // A fiche with a positive COMMON_REFNO also needs the common-fiche
                        // authorization and a server connection. Each refusal hides the indicator
                        // and shows the menu again.
                        if (_Fiche.COMMON_REFNO > 0)
                        {
                            //commonsa ekranındaki cihaza kaydedilmiş faturanın silinmesi.
                            if (sData.ActiveUser.AuthorizationDetail.CreateUpdateCommonFiche == false)
                            {
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.ShortMessage(lngFicheMessage.FicheEditAuthorizeError);
                                ShowAllmenuItem();
                                return;
                            }
                            if (!await sData.isServerConnected())
                            {
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                                ShowAllmenuItem();
                                return;
                            }

                            // The common record's server status is set back to Active before the
                            // local delete. If that call fails, the handler stops and the local
                            // fiche is kept.
                            var common_status = await service.UpdateCommonStatus(_Fiche.COMMON_REFNO, (int)_enum_OrdUpdStatus.Active);
                            if (common_status.IsSucceeded == false)
                            {
                                ShowAllmenuItem();
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.ShortMessage(lngFicheMessage.CommonFicheUpdateStatusError);
                                return;
                            }
                        }
                        await Task.Delay(50);
                        sData.showIndicator(indicator);
                        HideAllMenuItem();
                        // sData.ActiveFiche is dereferenced here, so it must be set when deleting.
                        var fichid = sData.ActiveFiche.FicheID;

                        var ficheOperationResult = new eOperationResult<eTempFiche>();
                        fLocal.DeleteFiche(_Fiche, out ficheOperationResult);
                        if (ficheOperationResult.IsSucceeded)
                        {
                            // After a successful delete, _Fiche is set to null and the page is
                            // popped, so nothing below may use _Fiche on this path.
                            _Fiche = null;
                            sData.hideIndicator(indicator);
                            sData.ActiveFiche = null;
                            sData.ShortMessage(lngCommon.DeleteSuccessMessage);
                            await Navigation.PopAsync(true);
                        }
                        else
                        {
                            sData.hideIndicator(indicator);
                            ShowAllmenuItem();
                            sData.LongMessage(ficheOperationResult.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// tempRecordForTotal runs before the authorization check, so it runs even for users who
        /// are then refused. The popup receives the same _Fiche instance.
        /// </summary>
        async void imgGeneralDiscount_Tapped(object sender, EventArgs e)
        {
            tempRecordForTotal();

            if (sData.ActiveUser.AuthorizationDetail.ChangeGeneralDiscount)
            {
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new GeneralDiscount(_Fiche));
            }
            else
            {
                sData.ShortMessage(lngCommon.NoAuthorization);
            }
        }

        /// <summary>
        /// Toggles the action stacks. Each stack is made transparent instantly, its visibility is
        /// flipped, and it fades in over 50 ms. Because every stack flips on its own, they stay in
        /// step only as long as ShowAllmenuItem and HideAllMenuItem set them together.
        /// </summary>
        async void imgGeneralMenu_Tapped(object sender, EventArgs e)
        {
            await stackSave.FadeTo(0, 0);
            await stackGeneralDiscount.FadeTo(0, 0);
            await stackWait.FadeTo(0, 0);
            await stackDelete.FadeTo(0, 0);
            await stackCommonFiche.FadeTo(0, 0);

            stackSave.IsVisible = !stackSave.IsVisible;
            await stackSave.FadeTo(1, 50);

            stackGeneralDiscount.IsVisible = !stackGeneralDiscount.IsVisible;
            await stackGeneralDiscount.FadeTo(1, 50);

            // The common fiche action is toggled only when the module is enabled, and it is forced
            // hidden otherwise.
            if (_Auth.CommonFicheModule)
            {
                stackCommonFiche.IsVisible = !stackCommonFiche.IsVisible;
                await stackCommonFiche.FadeTo(1, 50);
            }
            else
            {
                stackCommonFiche.IsVisible = false;
            }

            stackWait.IsVisible = !stackWait.IsVisible;
            await stackWait.FadeTo(1, 50);

            stackDelete.IsVisible = !stackDelete.IsVisible;
            await stackDelete.FadeTo(1, 50);
        }

        /// <summary>
        /// Shows every action again after a failed or refused operation. The common fiche action
        /// still follows the module flag.
        /// </summary>
        private void ShowAllmenuItem()
        {
            stackSave.IsVisible = true;
            stackGeneralDiscount.IsVisible = true;

            if (_Auth.CommonFicheModule)
            {
                stackCommonFiche.IsVisible = true;
            }
            else
            {
                stackCommonFiche.IsVisible = false;
            }

            stackWait.IsVisible = true;
            stackDelete.IsVisible = true;
        }

        /// <summary>
        /// Hides all five actions, including the common fiche one, whatever the module flag is.
        /// </summary>
        private void HideAllMenuItem()
        {
            stackSave.IsVisible = false;
            stackGeneralDiscount.IsVisible = false;
            stackCommonFiche.IsVisible = false;
            stackWait.IsVisible = false;
            stackDelete.IsVisible = false;
        }

        /// <summary>
        /// Uploads the fiche to the server as a common document. On success the local copy is
        /// deleted and the fiche pages are removed from navigation.
        /// </summary>
        async void imgSaveCommonFiche_Tapped(object sender, EventArgs e)
        {
            // Authorization and LOGO_REC_REFNO are checked before confirmation, because an already
            // updated fiche cannot become a common document.
            if (sData.ActiveUser.AuthorizationDetail.CreateUpdateCommonFiche == false)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngCommon.NoAuthorization);
                return;
            }

            if (_Fiche.LOGO_REC_REFNO > 0)
            {
                await Task.Delay(50);
                await DisplayAlert(lngCommon.Error, lngFicheMessage.UpdatedFicheForCommonDocumentError, lngCommon.OK);
                return;
            }

            if (await DisplayAlert(lngCommon.Info, lngFicheMessage.CommonFicheWillbeSaveQuestion, lngCommon.Save, lngCommon.Cancel))
            {
                using (FicheService f = new FicheService())
                {
                    using (FicheLocalDB fLocal = new FicheLocalDB())
                    {
                        // The server must be reachable before any other check. The warehouse and
                        // salesman rules match the local save, but the e-document, invoice number
                        // and campaign steps are not applied here.
                        if (await PriroVik.Helper.sData.isServerConnected() == false)
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                            return;
                        }

                        if (_WarehouseList?.FirstOrDefault(z => z.NAME == (PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString())) == null)
                        {
                            sData.hideIndicator(indicator);
                            await Task.Delay(50);
                            sData.LongMessage(lngFicheMessage.WarehouseCodeNotEmptyMessage);
                            return;
                        }

                        if (_Fiche.TRCODE != 4)
                        {
                            var SalesmanCode = !String.IsNullOrWhiteSpace(lblPickerSalesman.Text) ? lblPickerSalesman.Text.Split(new Char[] { '~' })[0] : "";

                            if (_SalesmanList?.FirstOrDefault(p => p.CODE == SalesmanCode) == null)
                            {
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.LongMessage(lngFicheMessage.SalesmanCodeNotEmptyMessage);
                                return;
                            }
                        }

                        _Fiche.SHIPPED_TYPE = 0;
                        UpdateDateAndTime();
                        sData.showIndicator(indicator);
                        HideAllMenuItem();
                        tempRecordForTotal();

                        _Fiche.PAYMENT_CASH_ID = _Fiche.TRCODE == (int)eFicheCreateType.Cash ? sData.ActiveUser.UserDetail.DefaultPaymentCash : 0;

                        // The upload sends the record read back from the local database by SOURCE
                        // and ID, not _Fiche itself. A missing record stops the upload with a
                        // message.
                        var data = fLocal.GetFICHE(_Fiche.SOURCE, _Fiche.ID);
                        if (data == null)
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                            return;
                        }

                        // A fiche without lines is refused, and the menu is shown again so the
                        // user can add products.
                        if (data.FicheLines == null || data.FicheLines.Count == 0)
                        {
                            sData.hideIndicator(indicator);
                            ShowAllmenuItem();
                            await Task.Delay(50);
                            sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.EmptyProductListMessage);
                            return;
                        }



                        // The server result decides the branch. Only success goes on to status
                        // updates and local deletion.
                        var ficheOperationResult = await f.SaveCommonFiche(data);

                        if (ficheOperationResult.IsSucceeded)
                        {
                            sData.hideIndicator(indicator);
                            sData.ActiveFiche = null;
                            await Task.Delay(50);
                            sData.ShortMessage(lngCommon.SaveSuccessMessage);
                            // If the fiche was already linked to a common record, that record's
                            // status is set back to Active. A failure here only shows a message
                            // and does not undo the upload.
                            if (_Fiche.COMMON_REFNO > 0)
                            {
                                var commonRefno = await f.UpdateCommonStatus(_Fiche.COMMON_REFNO, (int)_enum_OrdUpdStatus.Active);
                                if (commonRefno.IsSucceeded == false)
                                {
                                    await Task.Delay(50);
                                    sData.ShortMessage(lngFicheMessage.CommonFicheUpdateStatusError);
                                }
                            }

                            // The local copy is deleted after a successful upload. If the delete
                            // fails, a message is shown but navigation continues.
                            var ficheOperationeResult = new eOperationResult<eTempFiche>();
                            fLocal.DeleteFiche(_Fiche, out ficheOperationeResult);
                            if (!ficheOperationeResult.IsSucceeded)
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(lngFicheMessage.CommonFicheCannotDeleteFromDevice);
                            }

                            sData.hideIndicator(indicator);
                            await Task.Delay(50);
                            // The fiche and search pages are removed from the stack. This branch
                            // pushes no print page.
                            sData.RemoveNavigationPage(Navigation, new List<string>() { "PriroVik.Views.Fiche.pageFiche", "PriroVik.Views.Fiche.Search.SearchFicheList" });
                        }
                        else
                        {
                            // On a failed upload, the local fiche is untouched, the menu is shown
                            // again and the server message is displayed.
                            sData.hideIndicator(indicator);
                            ShowAllmenuItem();
                            await Task.Delay(50);
                            sData.LongMessage(ficheOperationResult.Message);
                        }
                    }
                }
            }
            return;
        }
    }
}
