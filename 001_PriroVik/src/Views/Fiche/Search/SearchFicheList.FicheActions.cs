/*
 * Handles the actions a user can start on a fiche row in the search list: opening a common fiche
 * for editing, reopening a local fiche, deleting common fiches and orders, viewing, printing,
 * sharing as PDF and viewing order tracking. Every method is async void and reads or writes the
 * page's shared _Parameters object. RefNo, LogoRecRefNo and SalesmanID are overwritten per call,
 * so each method sets the values it needs before using them. The edit paths first call
 * isExistActiveFiche. If another fiche is active, it must be set aside (STATUS 1) before the
 * chosen one becomes active. The display paths load the full FICHE from the local database when
 * the row's STATUS is 2, and from the service otherwise.
 */
#region using

using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Fiche;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion using

namespace PriroVik.Views.Fiche.Search
{
    public partial class SearchFicheList : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// Stamps the row's date (converted by DateStringForDatabase) and COMMON_REFNO into the
        /// header of Common. It then creates a local fiche from it and sets the common record's
        /// status to 1 on the service. The local create happens first, so a failed status update is
        /// undone by deleting the new local fiche. The new fiche becomes the active fiche and opens
        /// in pageFiche.
        /// </summary>
        async void EditCommonFiche(FICHE Common, eTempFiche Fiche)
        {
            var CommonFiche = Common;

            // Permission check before any database work. Clearing SelectedItem lets the same list
            // row be tapped again.
            if (!_Auth.CreateUpdateCommonFiche)
            {
                this.lstFicheList.SelectedItem = null;
                sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheEditAuthorizeError);
                await Task.Delay(50);
                sData.hideIndicator(this.indicator);
                return;
            }

            // SetSearchParameters fills _Parameters for the isExistActiveFiche lookup. If it
            // returns false, the method ends with no message.
            if (SetSearchParameters())
            {
                using (var f = new FicheLocalDB())
                {
                    using (var service = new FicheService())
                    {
                        CommonFiche.FicheHeader.DATE = sData.DateStringForDatabase(Fiche.DATE);
                        CommonFiche.FicheHeader.COMMON_REFNO = Fiche.COMMON_REFNO;

                        // A non-null result is the fiche that is already active for these
                        // parameters. Its CUSTOMERNAME is shown in the prompt below.
                        var tFiche = f.isExistActiveFiche(_Parameters);
                        PriroVik.Model.eOperationResult<FICHE> commonFicheOperationResult;

                        if (tFiche != null)
                        {
                            sData.hideIndicator(indicator);
                            string _Message = " ( " + tFiche.CUSTOMERNAME + " ) ";
                            // DisplayAlert returns true for the accept button (WaitActiveFiche)
                            // and false for Cancel. Cancel only clears the selection.
                            if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + _Message + MobileLanguages.Language.Fiche.lngFicheMessage.WaitActiveFicheMessage, MobileLanguages.Language.Fiche.lngFicheMessage.WaitActiveFiche, MobileLanguages.Language.Common.lngCommon.Cancel))
                            {
                                // An active fiche with LOGO_REC_REFNO or COMMON_REFNO above zero
                                // cannot be set aside. The user is only warned and nothing is
                                // written. Only a fiche with both values at zero or below reaches
                                // the else branch.
                                if (tFiche.LOGO_REC_REFNO > 0)
                                {
                                    this.lstFicheList.SelectedItem = null;
                                    await Task.Delay(50);
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                    return;
                                }
                                else if (tFiche.COMMON_REFNO > 0)
                                {
                                    this.lstFicheList.SelectedItem = null;
                                    sData.hideIndicator(this.indicator);
                                    await Task.Delay(50);
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                    return;
                                }
                                else
                                {
                                    // The existing active fiche is saved with STATUS 1 before the
                                    // new one is created. Creation continues only if that save
                                    // succeeds.
                                    tFiche.STATUS = 1;
                                    PriroVik.Model.eOperationResult<eTempFiche> ResultObj;
                                    f.UpdateFiche(tFiche, out ResultObj);
                                    if (ResultObj.IsSucceeded)
                                    {
                                        // The three boolean flags and _Parameters are passed as
                                        // given. On success, ReturnData holds the created local
                                        // fiche, which the later steps use.
                                        f.CreateFICHE(CommonFiche, true, false, false, _Parameters, out commonFicheOperationResult);
                                        if (commonFicheOperationResult.IsSucceeded)
                                        {
                                            // The server-side status is changed only after the
                                            // local create succeeds. This order leaves a local
                                            // record to remove if the server call fails.
                                            var commonStatusUpdateResult = await service.UpdateCommonStatus(Fiche.COMMON_REFNO, 1);
                                            if(commonStatusUpdateResult.IsSucceeded)
                                            {
                                                // The as cast yields null if ReturnData is not an
                                                // eTempFiche. That null would then be passed to
                                                // SetActiveFiche and pageFiche.
                                                var tempFiche = commonFicheOperationResult.ReturnData as eTempFiche;

                                                sData.SetActiveFiche(tempFiche, _Parameters);
                                                sData.hideIndicator(this.indicator);

                                                await Navigation.PushAsync(new pageFiche(tempFiche), true);
                                            }
                                            else
                                            {
                                                var createdFiche = commonFicheOperationResult.ReturnData as eTempFiche;
                                                PriroVik.Model.eOperationResult<eTempFiche> deleteResult;
                                                // Compensating delete of the fiche just created, so
                                                // the failed edit leaves no new local copy.
                                                // deleteResult is not inspected.
                                                if (createdFiche != null) f.DeleteFiche(createdFiche, out deleteResult);
                                                this.lstFicheList.SelectedItem = null;
                                                sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.CommonFicheUpdateStatusError);
                                                await Task.Delay(50);
                                                sData.hideIndicator(this.indicator);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                this.lstFicheList.SelectedItem = null;
                                return;
                            }
                        }
                        else
                        {
                            // No other fiche is active, so the same create, status update and
                            // rollback sequence runs without the set-aside step.
                            f.CreateFICHE(CommonFiche, true, false, false, _Parameters, out commonFicheOperationResult);
                            if (commonFicheOperationResult.IsSucceeded)
                            {
                                var commonStatusUpdateResult = await service.UpdateCommonStatus(Fiche.COMMON_REFNO, 1);
                                if (commonStatusUpdateResult.IsSucceeded)
                                {
                                    var tempFiche = commonFicheOperationResult.ReturnData as eTempFiche;

                                    sData.SetActiveFiche(tempFiche, _Parameters);
                                    sData.hideIndicator(this.indicator);

                                    await Navigation.PushAsync(new pageFiche(tempFiche), true);
                                    return;
                                }
                                else
                                {
                                    var createdFiche = commonFicheOperationResult.ReturnData as eTempFiche;
                                    PriroVik.Model.eOperationResult<eTempFiche> deleteResult;
                                    if (createdFiche != null) f.DeleteFiche(createdFiche, out deleteResult);
                                    this.lstFicheList.SelectedItem = null;
                                    sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.CommonFicheUpdateStatusError);
                                    await Task.Delay(50);
                                    sData.hideIndicator(this.indicator);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Deletes a common fiche on the service by COMMON_REFNO after the user confirms. No local
        /// record is touched here.
        /// </summary>
        async void DeleteCommonFiche(eTempFiche Fiche)
        {
            using (var service = new FicheService())
            {
                if (!_Auth.DeleteCommonFiche)
                {
                    this.lstFicheList.SelectedItem = null;
                    sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheDeleteAuthorizeError);
                    await Task.Delay(50);
                    sData.hideIndicator(this.indicator);
                    return;
                }

                // The indicator is hidden before the confirmation prompt appears.
                sData.hideIndicator(this.indicator);

                if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                {
                    // The success toast uses a fixed text. On failure the generic error is shown
                    // as a long message instead of the service's own message.
                    var result = await service.DeleteCommonFiche(Fiche.COMMON_REFNO);

                    if (result.IsSucceeded)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                    }
                    else
                    {
                        sData.LongMessage(MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                    }
                    // The list is reloaded after both success and failure, so the rows reflect the
                    // service state either way.
                    await Task.Delay(50);
                    GetFicheList();
                }
                else
                {
                    this.lstFicheList.SelectedItem = null;
                    await Task.Delay(50);
                    sData.hideIndicator(this.indicator);
                }
            }
        }
        /// <summary>
        /// Reopens a stored fiche for editing. It sets the fiche's STATUS to 0, saves it, makes it
        /// the active fiche and pushes pageFiche with the app's flow direction. Like
        /// EditCommonFiche, an existing active fiche is set aside first or blocks the action.
        /// </summary>
        async void UpdateFiche(eTempFiche Fiche)
        {
            using (var f = new FicheLocalDB())
            {
                if (SetSearchParameters())
                {
                    // SalesmanID is assigned after SetSearchParameters, so this value is the one
                    // isExistActiveFiche filters on.
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                    var tFiche = f.isExistActiveFiche(_Parameters);
                    if (tFiche != null)
                    {
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        string _Message = " ( " + tFiche.CUSTOMERNAME + " ) ";
                        if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + _Message + MobileLanguages.Language.Fiche.lngFicheMessage.WaitActiveFicheMessage, MobileLanguages.Language.Fiche.lngFicheMessage.WaitActiveFiche, MobileLanguages.Language.Common.lngCommon.Cancel))
                        {
                            if (tFiche.LOGO_REC_REFNO > 0)
                            {
                                this.lstFicheList.SelectedItem = null;
                                await Task.Delay(50);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }
                            else if (tFiche.COMMON_REFNO > 0)
                            {
                                this.lstFicheList.SelectedItem = null;
                                await Task.Delay(50);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }
                            else
                            {
                                // Example: active fiche A has both reference numbers at zero and
                                // row B is chosen. A is saved with STATUS 1, then B with STATUS 0,
                                // and B becomes active. ResultObj is reused, so the second save's
                                // result replaces the first.
                                tFiche.STATUS = 1;
                                PriroVik.Model.eOperationResult<eTempFiche> ResultObj;
                                f.UpdateFiche(tFiche, out ResultObj);
                                if (ResultObj.IsSucceeded)
                                {
                                    Fiche.STATUS = 0;
                                    f.UpdateFiche(Fiche, out ResultObj);
                                    if (ResultObj.IsSucceeded)
                                    {
                                        // The indicator was already hidden before the prompt on
                                        // this path. It is not hidden again before navigating.
                                        sData.SetActiveFiche(Fiche, _Parameters);
                                        await Navigation.PushAsync(new pageFiche(Fiche) { FlowDirection = sData._FlowDirection }, true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.lstFicheList.SelectedItem = null;
                            return;
                        }
                    }
                    else
                    {
                        // With no other active fiche, only the chosen fiche is saved with STATUS 0
                        // before it opens.
                        Fiche.STATUS = 0;
                        PriroVik.Model.eOperationResult<eTempFiche> ResultObj;
                        f.UpdateFiche(Fiche, out ResultObj);
                        if (ResultObj.IsSucceeded)
                        {
                            sData.SetActiveFiche(Fiche, _Parameters);
                            sData.hideIndicator(this.indicator);
                            await Navigation.PushAsync(new pageFiche(Fiche) { FlowDirection = sData._FlowDirection }, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads the complete fiche (header and lines) and pushes a PrintFiche page for it.
        /// </summary>
        async void PrintFiche(eTempFiche Fiche)
        {
            using (var f = new FicheLocalDB())
            {
                using (var _wFicheManager = new wFicheManager())
                {
                    FICHE CompletedFiche = null;
                    // RefNo and LogoRecRefNo identify the fiche for both the local read and the
                    // service request below.
                    _Parameters.RefNo = Fiche.ID; _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                    // A STATUS of 2 reads the fiche from the local database by FicheSource and
                    // RefNo. Any other status fetches it through wFicheManager using the whole
                    // _Parameters object.
                    if (Fiche.STATUS == 2) CompletedFiche = f.GetFICHE(_Parameters.FicheSource, _Parameters.RefNo);
                    else
                    {
                        CompletedFiche = await _wFicheManager.GetFicheFromService(_Parameters);
                    }

                    // A null result ends quietly at the end of the method, with no message and no
                    // list reload.
                    if (CompletedFiche != null)
                    {
                        // Printing needs both the header and the lines. If either is missing, the
                        // row is treated as not found and the list is refreshed.
                        if (CompletedFiche.FicheHeader == null || CompletedFiche.FicheLines == null)
                        {
                            sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                            await Task.Delay(50);
                            sData.hideIndicator(this.indicator);
                            GetFicheList();
                            return;
                        }

                        sData.hideIndicator(this.indicator);
                        await Navigation.PushAsync(new PrintFiche(CompletedFiche), true);
                    }
                    // Runs on every path that reaches here, including after PushAsync completes
                    // and after a null result.
                    sData.hideIndicator(this.indicator);
                    this.lstFicheList.SelectedItem = null;
                }
            }
        }
        /// <summary>
        /// Shows the fiche's detail popup, loading it locally or from the service by STATUS in the
        /// same way as PrintFiche.
        /// </summary>
        async void ViewFiche(eTempFiche Fiche)
        {
            using (var f = new FicheLocalDB())
            {
                using (var _wFicheManager = new wFicheManager())
                {
                    sData.showIndicator(this.indicator);
                    _Parameters.RefNo = Fiche.ID;
                    _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                    FICHE CompletedFiche;
                    if (Fiche.STATUS == 2) CompletedFiche = f.GetFICHE(_Parameters.FicheSource, _Parameters.RefNo);
                    else
                    {
                        CompletedFiche = await _wFicheManager.GetFicheFromService(_Parameters);
                    }

                    // A missing fiche reloads the list so the stale row can disappear.
                    if (CompletedFiche == null)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        GetFicheList();
                        return;
                    }

                    sData.hideIndicator(this.indicator);
                    // Only the lines are checked here; the header is not. PushPopupAsync shows
                    // popFicheDetail as an overlay rather than a navigation page.
                    if (CompletedFiche.FicheLines != null)
                    {
                        await Task.Delay(50);
                        await Navigation.PushPopupAsync(new popFicheDetail(CompletedFiche));
                    }
                    else
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        GetFicheList();
                    }
                    // Reached after the popup push returns and after the missing-lines branch, so
                    // the selection is cleared on both.
                    this.lstFicheList.SelectedItem = null;
                    sData.hideIndicator(this.indicator);
                }
            }
        }
        /// <summary>
        /// Loads the fiche as ViewFiche does, then builds a PrintFiche page without pushing it. The
        /// page is used only to call ShareDocument with the current Navigation.
        /// </summary>
        async void ShowPDF(eTempFiche Fiche)
        {
            using (var f = new FicheLocalDB())
            {
                using (var _wFicheManager = new wFicheManager())
                {
                    sData.showIndicator(this.indicator);
                    FICHE CompletedFiche = null;
                    _Parameters.RefNo = Fiche.ID;
                    _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                    if (Fiche.STATUS == 2) CompletedFiche = f.GetFICHE(_Parameters.FicheSource, _Parameters.RefNo);
                    else
                    {
                        CompletedFiche = await _wFicheManager.GetFicheFromService(_Parameters);
                    }

                    if (CompletedFiche == null)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        GetFicheList();
                        return;
                    }

                    sData.hideIndicator(this.indicator);

                    // Without lines there is nothing to render, so the user is told and the list
                    // reloads.
                    if (CompletedFiche.FicheLines != null)
                    {
                        PrintFiche _Fiche = new PrintFiche(CompletedFiche);
                        _Fiche.ShareDocument(Navigation, true);
                    }
                    else
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        GetFicheList();
                    }
                    this.lstFicheList.SelectedItem = null;

                    sData.hideIndicator(this.indicator);
                }
            }
        }
        /// <summary>
        /// Always fetches from the service, whatever the row's STATUS, and first checks that the
        /// server is reachable. The detail popup is opened with its second argument set to true,
        /// unlike ViewFiche.
        /// </summary>
        async void ViewOrderTracking(eTempFiche Fiche)
        {
            using (var f = new FicheLocalDB())
            {
                using (var _wFicheManager = new wFicheManager())
                {
                    _Parameters.RefNo = Fiche.ID;
                    _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                    // When the server is unreachable, the action ends before any service request,
                    // with a short connection message.
                    var isConnected = await sData.isServerConnected();
                    if (!isConnected)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        this.lstFicheList.SelectedItem = null;
                        return;
                    }

                    var CompletedFiche = await _wFicheManager.GetFicheFromService(_Parameters);

                    if (CompletedFiche == null)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        GetFicheList();
                        return;
                    }


                    sData.hideIndicator(this.indicator);
                    if (CompletedFiche.FicheLines != null)
                    {
                        await Task.Delay(50);
                        await Navigation.PushPopupAsync(new popFicheDetail(CompletedFiche, true));
                    }
                    else
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        GetFicheList();
                    }
                    this.lstFicheList.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Deletion depends on STATUS. With STATUS 3, an order source deletes on the server, while
        /// other sources delete locally only if the service reports the fiche cancelled. With
        /// STATUS 2, the fiche is deleted locally after confirmation. Any other status does nothing
        /// except hide the indicator and clear the selection.
        /// </summary>
        async void DeleteOrder(eTempFiche Fiche)
        {
            using (var f = new FicheLocalDB())
            {
                using (var _wFicheManager = new wFicheManager())
                {
                    if (Fiche.STATUS == 3)
                    {
                        // The order branch needs the server, so connectivity is checked before the
                        // permission and confirmation steps.
                        if (_Parameters.FicheSource == (int)eFicheSource.Order)
                        {

                            var isConnected = await sData.isServerConnected();
                            if (!isConnected)
                            {
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                await Task.Delay(50);
                                sData.hideIndicator(this.indicator);
                                this.lstFicheList.SelectedItem = null;
                                return;
                            }



                            bool _Permission = false;
                            // With ORDER_STATUS 1, either DeleteOrderFiche or UpdateConfirmedOrder
                            // is enough. Any other ORDER_STATUS needs UpdateConfirmedOrder.
                            // Example: ORDER_STATUS 2 with only DeleteOrderFiche granted leaves
                            // _Permission false and shows the authorization error.
                            if (Fiche.ORDER_STATUS == 1)
                            {
                                if (_Auth.DeleteOrderFiche || _Auth.UpdateConfirmedOrder) _Permission = true;
                            }
                            else
                            {
                                if (_Auth.UpdateConfirmedOrder) _Permission = true;
                            }
                            if (_Permission)
                            {
                                // If SetSearchParameters returns false, the method falls through
                                // to its end with no prompt or message.
                                if (SetSearchParameters())
                                {
                                    // LogoRecRefNo is set after SetSearchParameters so it carries
                                    // this row's value.
                                    _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;

                                    await Task.Delay(50);
                                    sData.hideIndicator(this.indicator);
                                    if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                                    {
                                        await Task.Delay(50);
                                        sData.showIndicator(this.indicator);
                                        // The order is deleted on the server by LOGO_REC_REFNO
                                        // first. The local copy is removed only when that
                                        // succeeds, and the server's message is shown as the
                                        // toast.
                                        var OrderDelete = await _wFicheManager.DeleteOrder(Fiche.LOGO_REC_REFNO);
                                        if (OrderDelete.IsSucceeded)
                                        {
                                            this.lstFicheList.SelectedItem = null;
                                            f.DeleteOrderFicheFromLocalDB(Fiche.LOGO_REC_REFNO);
                                            sData.ShortMessage(OrderDelete.Message);
                                            await Task.Delay(50);
                                            sData.hideIndicator(this.indicator);
                                            GetFicheList();
                                        }
                                        else
                                        {
                                            this.lstFicheList.SelectedItem = null;
                                            await Task.Delay(50);
                                            sData.hideIndicator(this.indicator);
                                            // On failure, the server's message is appended in
                                            // parentheses to the generic error, and the local copy
                                            // stays.
                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + OrderDelete.Message + ")", MobileLanguages.Language.Common.lngCommon.OK);
                                        }
                                        // Hides the indicator again after either outcome before
                                        // returning.
                                        await Task.Delay(50);
                                        sData.hideIndicator(this.indicator);
                                        return;
                                    }
                                    await Task.Delay(50);
                                    sData.hideIndicator(this.indicator);
                                    this.lstFicheList.SelectedItem = null;
                                    return;

                                }
                            }
                            else
                            {
                                sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheDeleteAuthorizeError);
                                await Task.Delay(50);
                                sData.hideIndicator(this.indicator);
                                this.lstFicheList.SelectedItem = null;
                                return;
                            }
                        }
                        else
                        {
                            _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                            // For a non-order source with STATUS 3, local deletion is offered only
                            // when wFicheManager reports the fiche as cancelled. Otherwise the
                            // action ends without a message.
                            bool IsCancelled = await _wFicheManager.isFicheCancelled(_Parameters);
                            if (IsCancelled)
                            {
                                sData.hideIndicator(this.indicator);
                                if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                                {
                                    sData.showIndicator(this.indicator);
                                    PriroVik.Model.eOperationResult<eTempFiche> ResultObj;
                                    // Deletes the local record only; no service call is made here.
                                    f.DeleteFiche(Fiche, out ResultObj);
                                    if (ResultObj.IsSucceeded)
                                    {
                                        // sData.ActiveFiche is cleared after any successful
                                        // delete, whether or not the deleted fiche was the active
                                        // one.
                                        sData.ActiveFiche = null;
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                        await Task.Delay(50);
                                        sData.hideIndicator(this.indicator);
                                        this.lstFicheList.SelectedItem = null;
                                        GetFicheList();
                                    }
                                    else
                                    {
                                        await Task.Delay(50);
                                        sData.hideIndicator(this.indicator);
                                        // The failure message comes from the local delete result,
                                        // and the list is not reloaded.
                                        sData.ShortMessage(ResultObj.Message);
                                    }
                                }
                                else
                                {
                                    await Task.Delay(50);
                                    sData.hideIndicator(this.indicator);
                                    this.lstFicheList.SelectedItem = null;
                                    return;
                                }
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.hideIndicator(this.indicator);
                                this.lstFicheList.SelectedItem = null;
                                return;
                            }
                        }
                    }
                    else if (Fiche.STATUS == 2)
                    {
                        // STATUS 2 fiches are deleted from the local database after confirmation,
                        // with no connectivity, permission or server check.
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                        {
                            sData.showIndicator(this.indicator);
                            PriroVik.Model.eOperationResult<eTempFiche> ResultObj;
                            f.DeleteFiche(Fiche, out ResultObj);
                            if (ResultObj.IsSucceeded)
                            {
                                // As in the cancelled-fiche path, the active fiche reference is
                                // cleared and the list reloaded after success.
                                sData.ActiveFiche = null;
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                await Task.Delay(50);
                                sData.hideIndicator(this.indicator);
                                this.lstFicheList.SelectedItem = null;
                                GetFicheList();
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.hideIndicator(this.indicator);
                                sData.ShortMessage(ResultObj.Message);
                            }
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.hideIndicator(this.indicator);
                            this.lstFicheList.SelectedItem = null;
                            return;
                        }
                    }
                    else
                    {
                        // Rows with any other STATUS cannot be deleted here. The action only
                        // resets the indicator and selection.
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        this.lstFicheList.SelectedItem = null;
                        return;
                    }
                }
            }
        }
    }
}
