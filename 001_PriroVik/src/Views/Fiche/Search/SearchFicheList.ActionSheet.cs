/*
 * Handles a tap on a row of the fiche search list by showing an action sheet whose choices depend
 * on which list the page was opened for (waiting, common, transferred or untransferred, or
 * dispatch status), then routes the chosen label to the matching handler. Copying and reactivating
 * a fiche both run the same check for a fiche that is already active for the current salesman. If
 * one is found, the user may park it as waiting, unless it carries a remote reference or a common
 * reference. Only then is the chosen fiche made active and the fiche page pushed. The shared
 * _Parameters object, the busy indicator and the list's selected item are page state that these
 * paths change, and most exits clear the selection.
 */
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Invoice;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Waybill;
using PriroVik.CustomControls;
using PriroVik.Model;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.Views.Collection;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static PriroVik.Helper.sData;
using MobileLanguages;
using System.Net.Http.Headers;
using System.Net.Http;
using Xamarin.Essentials;

namespace PriroVik.Views.Fiche.Search
{
    public partial class SearchFicheList : mContentPage
    {
        /// <summary>
        /// Fills _Parameters.TRCODE, InputOutput and, when enabled, CyphCodes for the page's fiche
        /// source, treating segment index 0 as purchase and any other index as sales. Returns false
        /// when there is no active user or the type row is missing. Returns true when FicheSource
        /// is none of the three sources, and then leaves those fields as they were. Example:
        /// Waybill with segment 1 sets TRCODE to _Auth.SalesWaybillType and InputOutput to that
        /// waybill type's IOCODE.
        /// </summary>
        private bool SetSearchParameters()
        {
            // The local database handle is disposed when the using block ends, so it is released
            // on every return, the early false ones included.
            using (GeneralLocalDB generalLocalDiskDB = new GeneralLocalDB())
            {
                // This exit shows no message and does not touch the indicator, unlike the
                // missing-type exits below.
                if (ActiveUser == null)
                    return false;
                eUser User = ActiveUser;
                // Stays 0 when no branch matches, but it is only copied into _Parameters inside a
                // branch.
                int TRCODE = 0;
                if (_Parameters.FicheSource == (int)eTempFicheParameters.Source.Invoice)
                {
                    // The code is written to _Parameters before the lookup, so after a failed
                    // lookup _Parameters.TRCODE already holds the new, unresolved code.
                    TRCODE = SegFicheTypeControl.SelectedIndex == 0 ? _Auth.PurchInvoiceType : _Auth.SalesInvoiceType;
                    _Parameters.TRCODE = TRCODE;
                    // Looks the code up in the local data; null means the configured type is not
                    // present locally and the search cannot go on.
                    eInvoiceType it = generalLocalDiskDB.GetInvoiceType(TRCODE);
                    if (it != null)
                    {
                        _Parameters.InputOutput = it.IOCODE;
                        // Cipher codes are loaded only when the user's flag is on; otherwise
                        // _Parameters.CyphCodes keeps whatever value it already had.
                        if (User.UserDetail.isActiveCyphCodes)
                        {
                            // Uses the same segment rule as the TRCODE choice, so purchase
                            // invoices get the PurchInvoice module codes and sales invoices get
                            // the SalesInvoice ones.
                            if (SegFicheTypeControl.SelectedIndex == 0)
                                _Parameters.CyphCodes = generalLocalDiskDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.PurchInvoice }, ForReport: true);
                            else
                                _Parameters.CyphCodes = generalLocalDiskDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.SalesInvoice }, ForReport: true);
                        }
                    }
                    else
                    {
                        // On failure the user gets a short message and the indicator is hidden
                        // here, so a caller that receives false has nothing left to clean up on
                        // screen.
                        sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheTypeNotFound);
                        Task.Delay(50);
                        sData.hideIndicator(indicator);
                        return false;
                    }
                }
                else if (_Parameters.FicheSource == (int)eTempFicheParameters.Source.Waybill)
                {
                    // Mirrors the invoice branch, using the waybill types from _Auth, the waybill
                    // type table and the waybill cipher modules.
                    TRCODE = SegFicheTypeControl.SelectedIndex == 0 ? _Auth.PurchWaybillType : _Auth.SalesWaybillType;
                    _Parameters.TRCODE = TRCODE;
                    // A null waybill type leads to the same message-and-false exit as a missing
                    // invoice type.
                    eWaybillType wt = generalLocalDiskDB.GetWaybillType(TRCODE);
                    if (wt != null)
                    {
                        _Parameters.InputOutput = wt.IOCODE;
                        if (User.UserDetail.isActiveCyphCodes)
                        {
                            if (SegFicheTypeControl.SelectedIndex == 0)
                                _Parameters.CyphCodes = generalLocalDiskDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.PurchWaybill }, ForReport: true);
                            else
                                _Parameters.CyphCodes = generalLocalDiskDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.SalesWaybill }, ForReport: true);
                        }
                    }
                    else
                    {
                        sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheTypeNotFound);
                        Task.Delay(50);
                        sData.hideIndicator(indicator);
                        return false;
                    }
                }
                else if (_Parameters.FicheSource == (int)eTempFicheParameters.Source.Order)
                {
                    // Mirrors the invoice branch, using the order types from _Auth, the order type
                    // table and the order cipher modules.
                    TRCODE = SegFicheTypeControl.SelectedIndex == 0 ? _Auth.PurchOrderType : _Auth.SalesOrderType;
                    _Parameters.TRCODE = TRCODE;
                    // A null order type leads to the same message-and-false exit as the other
                    // sources.
                    eOrderType od = generalLocalDiskDB.GetOrderType(TRCODE);
                    if (od != null)
                    {
                        _Parameters.InputOutput = od.IOCODE;
                        if (User.UserDetail.isActiveCyphCodes)
                        {
                            if (SegFicheTypeControl.SelectedIndex == 0)
                                _Parameters.CyphCodes = generalLocalDiskDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.PurchOrder }, ForReport: true);
                            else
                                _Parameters.CyphCodes = generalLocalDiskDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.SalesOrder }, ForReport: true);
                        }
                    }
                    else
                    {
                        sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheTypeNotFound);
                        Task.Delay(50);
                        sData.hideIndicator(indicator);
                        return false;
                    }
                }
                // Also reached when FicheSource matched no branch, so callers proceed with the
                // earlier contents of _Parameters.
                return true;
            }
        }

        /// <summary>
        /// Each branch reads lstFicheList.SelectedItem as an eTempFiche and decides from
        /// _PageSource which actions to offer. The handlers it calls (activate, copy, delete and so
        /// on) are not awaited here, so this method runs on to the final selection reset as soon as
        /// they reach their first await.
        /// </summary>
        private async void lstFicheList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null raises ItemSelected again with no item; this guard
            // makes that second call do nothing.
            if (lstFicheList.SelectedItem != null)
            {
                eTempFiche Fiche = null;
                // Waiting fiches only offer Activate or Delete, and need no server.
                if (_PageSource == (int)FicheListSources.Waiting)
                {
                    string Activate = Language.Common.lngCommon.Activate;
                    string Delete = Language.Common.lngCommon.Delete;
                    // DisplayActionSheet returns the text of the pressed button, so each choice is
                    // matched by comparing strings with the localized labels; two labels with the
                    // same text could not be told apart.
                    string Result = await DisplayActionSheet(Language.Common.lngCommon.Choose, Language.Common.lngCommon.Cancel, null, Activate, Delete);
                    if (Result != Language.Common.lngCommon.Cancel)
                    {
                        Fiche = lstFicheList.SelectedItem as eTempFiche;
                        if (Fiche != null)
                        {
                            // The row's DATE is rewritten into the database format before any
                            // handler saves the same object back to the local store.
                            Fiche.DATE = sData.DateStringForDatabase(Fiche.DATE);
                            // Any result that is neither label and not Cancel falls to the last
                            // else and only clears the selection.
                            if (Result == Activate)
                                ActivateWaitingFiche(Fiche);
                            else if (Result == Delete)
                                DeleteWaitingFiche(Fiche);
                            else
                                lstFicheList.SelectedItem = null;
                        }
                        else
                        {
                            // The selected row was not an eTempFiche.
                            lstFicheList.SelectedItem = null;
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound);
                        }
                    }
                    else lstFicheList.SelectedItem = null;
                }
                else if (_PageSource == (int)FicheListSources.CommonFiches)
                {
                    // Common fiches offer Edit or Delete, and both need the server copy of the
                    // fiche, so a connection check follows the choice.
                    string Edit = Language.Common.lngCommon.Edit;
                    string Delete = Language.Common.lngCommon.Delete;
                    string Result = await DisplayActionSheet(Language.Common.lngCommon.Choose, Language.Common.lngCommon.Cancel, null, Edit, Delete);

                    if (Result != Language.Common.lngCommon.Cancel)
                    {
                        // The connection is tested after the user chooses. If it fails, the method
                        // returns without showing the indicator, since it has not yet been shown.
                        if (await isServerConnected())
                        {
                            // Shown before the fetch. The failure paths below hide it, while on
                            // Edit or Delete this method leaves it shown.
                            showIndicator(indicator);
                            Fiche = lstFicheList.SelectedItem as eTempFiche;
                            if (Fiche != null)
                            {
                                FICHE GlobalFiche = null;

                                using (FicheService servis = new FicheService())
                                {
                                    // The common fiche is fetched by the row's COMMON_REFNO. On
                                    // failure the row is deselected, a message is shown, the
                                    // indicator is hidden and the list is reloaded.
                                    eOperationResult<FICHE> fRes = await servis.GetCommonFiche(Fiche.COMMON_REFNO);
                                    if (!fRes.IsSucceeded)
                                    {
                                        lstFicheList.SelectedItem = null;
                                        await Task.Delay(50);
                                        ShortMessage(Language.Fiche.lngFicheMessage.CommonFicheNotFound);
                                        await Task.Delay(50);
                                        hideIndicator(indicator);
                                        GetFicheList();
                                        return;
                                    }
                                    // ReturnData is turned back into text and parsed as JSON into
                                    // a FICHE. A parse that yields null, for example for JSON
                                    // null, is handled the same way as a failed fetch.
                                    GlobalFiche = JsonConvert.DeserializeObject<FICHE>(fRes.ReturnData.ToString());
                                    if (GlobalFiche == null)
                                    {
                                        lstFicheList.SelectedItem = null;
                                        await Task.Delay(50);
                                        GetFicheList();
                                        ShortMessage(Language.Fiche.lngFicheMessage.CommonFicheNotFound);
                                        await Task.Delay(50);
                                        hideIndicator(indicator);
                                        return;
                                    }

                                    // Edit receives both the server FICHE and the list row, while
                                    // Delete needs only the row.
                                    if (Result == Edit)
                                    {
                                        EditCommonFiche(GlobalFiche, Fiche);
                                    }
                                    else if (Result == Delete)
                                    {
                                        DeleteCommonFiche(Fiche);
                                    }
                                    else
                                    {
                                        lstFicheList.SelectedItem = null;
                                        await Task.Delay(50);
                                        hideIndicator(indicator);
                                    }
                                }
                            }
                        }
                        else
                        {
                            lstFicheList.SelectedItem = null;
                            await Task.Delay(50);
                            ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                            return;
                        }
                    }
                    else
                    {
                        lstFicheList.SelectedItem = null;
                        await Task.Delay(50);
                        hideIndicator(indicator);
                    }
                }
                else if (_PageSource == (int)FicheListSources.UnTransferred || _PageSource == (int)FicheListSources.Transferred)
                {
                    // Untransferred and transferred lists share one menu whose entries depend on
                    // the user's permissions in _Auth.
                    string CollectionPayment = Language.Fiche.lngFiche.CollectionPayment;
                    string Edit = Language.Common.lngCommon.Edit;
                    string Review = Language.Common.lngCommon.Review;
                    string Show = Language.Common.lngCommon.Show;
                    string Print = Language.Common.lngCommon.Print;
                    string Delete = Language.Common.lngCommon.Delete;
                    string SeeCostReport = Language.Fiche.lngFiche.DocumentAnalysis;
                    string Copy = Language.Common.lngCommon.Copy;
                    List<string> Actions = new List<string>();

                    // The collection/payment entry appears if any one of the six collection or
                    // payment rights is granted.
                    if (_Auth.CollectionModule || _Auth.CashCollection || _Auth.CreditCollection || _Auth.CheckCollection || _Auth.BondCollection || _Auth.CashPayment)
                        Actions.Add(CollectionPayment);
                    if (_Auth.CopyFiche)
                        Actions.Add(Copy);

                    // These five entries are always present. The order of the Add calls is the
                    // order of the sheet: with CopyFiche and SeeFicheCost granted but no
                    // collection right, the sheet reads Copy, Edit, Review, Show, Print, Delete,
                    // Document analysis.
                    Actions.Add(Edit);
                    Actions.Add(Review);
                    Actions.Add(Show);
                    
                    Actions.Add(Print);
                    Actions.Add(Delete);
                    if (_Auth.SeeFicheCost)
                        Actions.Add(SeeCostReport);
                    // The list is passed as the params array of button labels; the first null
                    // means the sheet has no destructive button.
                    string Result = await DisplayActionSheet(Language.Common.lngCommon.Choose, Language.Common.lngCommon.Cancel, null, Actions.ToArray());
                    if (Result != Language.Common.lngCommon.Cancel)
                    {
                        Fiche = lstFicheList.SelectedItem as eTempFiche;
                        if (Fiche != null)
                        {
                            // Shown for every choice. Only the collection branch, the blocked-edit
                            // paths and the fallback hide it here; the other branches leave it to
                            // the handler they call.
                            showIndicator(indicator);
                            // The customer manager is created for every choice, but only the
                            // collection branch uses it.
                            using (wCustomerManager cm = new wCustomerManager())
                            {

                                // Normalized once, before any branch, so every handler below
                                // receives the database date format.
                                Fiche.DATE = sData.DateStringForDatabase(Fiche.DATE);
                                if (Result == CollectionPayment)
                                {
                                    // The customer card is looked up by both the fiche's customer
                                    // ID and code. Its card definition and the fiche's NET_TOTAL
                                    // are then handed to the collection page.
                                    eCustomerCard customerCard = await cm.customerCardDetail(Fiche.CUSTOMER_ID, Fiche.CUSTOMERCODE);
                                    if (customerCard != null)
                                    {
                                        // The indicator is hidden only after the push completes.
                                        await Navigation.PushAsync(new CollectionMain(customerCard.CardDefination, Fiche.NET_TOTAL));
                                        hideIndicator(indicator);
                                    }
                                    else
                                    {
                                        ShortMessage(Language.Customer.lngCustomerMessage.CustomerNotFoundMessage);
                                        await Task.Delay(50);
                                        hideIndicator(indicator);
                                        lstFicheList.SelectedItem = null;
                                    }
                                }
                                else if (Result == Copy)
                                {
                                    // Passes the row's local ID and remote reference; CopyFiche
                                    // decides from these two values where to load the source fiche
                                    // from.
                                    CopyFiche(Fiche.ID, Fiche.LOGO_REC_REFNO);
                                }
                                else if (Result == Edit)
                                {
                                    // A converted fiche may be edited only when the list is
                                    // showing orders. Example: a converted invoice gets
                                    // TransferredDocumentUpdateError, while a converted order goes
                                    // on to the order-status check.
                                    if (Fiche.STATUS == (int)FicheStatus.Converted)
                                    {
                                        if (_Parameters.FicheSource != (int)eTempFicheParameters.Source.Order)
                                        {
                                            ShortMessage(Language.Common.lngCommon.TransferredDocumentUpdateError);
                                            await Task.Delay(50);
                                            hideIndicator(indicator);
                                            lstFicheList.SelectedItem = null;
                                            return;
                                        }
                                        // Proposed orders can always be updated. Any other status
                                        // needs the UpdateConfirmedOrder right, and without it the
                                        // user gets OrderSuggestEditError.
                                        if (Fiche.ORDER_STATUS == (int)eOrderStatusType.Proposed)
                                        {
                                            UpdateOrder(Fiche.ID, Fiche.LOGO_REC_REFNO);
                                        }
                                        else
                                        {
                                            if (_Auth.UpdateConfirmedOrder)
                                            {
                                                UpdateOrder(Fiche.ID, Fiche.LOGO_REC_REFNO);
                                            }
                                            else
                                            {
                                                ShortMessage(Language.Fiche.lngFicheMessage.OrderSuggestEditError);
                                                await Task.Delay(50);
                                                hideIndicator(indicator);
                                                lstFicheList.SelectedItem = null;
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Fiches that are not converted go to UpdateFiche with the
                                        // whole row, for every source.
                                        UpdateFiche(Fiche);
                                    }
                                }
                                else if (Result == Review)
                                {
                                    ViewFiche(Fiche);
                                }
                                else if (Result == Show)
                                {
                                    ShowPDF(Fiche);
                                }
                                else if (Result == Print)
                                {
                                    this.PrintFiche(Fiche);
                                }
                                else if (Result == Delete)
                                {
                                    // Delete in these lists calls DeleteOrder for every fiche
                                    // source, not only for orders.
                                    DeleteOrder(Fiche);
                                }
                                else if (Result == SeeCostReport)
                                {
                                    FicheAnalysis(Fiche);
                                }
                                else

                                {
                                    // Reached only if the result matches none of the offered
                                    // labels.
                                    hideIndicator(indicator);
                                    lstFicheList.SelectedItem = null;
                                }
                            }
                        }
                        else
                        {
                            // The selected row was not an eTempFiche.
                            lstFicheList.SelectedItem = null;
                            ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound);
                            await Task.Delay(50);
                            hideIndicator(indicator);
                        }
                    }
                    else
                    {
                        lstFicheList.SelectedItem = null;
                        await Task.Delay(50);
                        hideIndicator(indicator);
                    }
                }
                else if (_PageSource == (int)FicheListSources.DispatchStatus)
                {
                    // The dispatch-status list shows no menu: a tap opens order tracking straight
                    // away.
                    Fiche = lstFicheList.SelectedItem as eTempFiche;
                    if (Fiche != null)
                    {
                        // The indicator is shown and hidden around the tracking call, which is not
                        // awaited here, so it is hidden as soon as the call returns.
                        await Task.Delay(50);
                        showIndicator(indicator);
                        Fiche.DATE = sData.DateStringForDatabase(Fiche.DATE);
                        ViewOrderTracking(Fiche);
                        await Task.Delay(50);
                        hideIndicator(indicator);
                        lstFicheList.SelectedItem = null;
                    }
                }
                else
                {
                    // An unknown page source only hides the indicator, and the selection is then
                    // cleared below.
                    hideIndicator(indicator);
                }
                // Runs for every source unless a branch returned early. It triggers the second,
                // empty ItemSelected call that the null guard ignores.
                lstFicheList.SelectedItem = null;
            }
        }

        /// <summary>
        /// Copies an existing fiche into a new local fiche, makes the copy active and opens it.
        /// Nothing happens if SetSearchParameters returns false. If another fiche is active, the
        /// user must agree to park it, and it must have no remote or common reference. The source
        /// fiche is then loaded, FLDB.CopyFiche writes the copy, and SetActiveFiche records it
        /// before pageFiche is pushed.
        /// </summary>
        private async void CopyFiche(int FicheID, int LogoRefNo)
        {
            using (wFicheManager manager = new wFicheManager())
            {
                using (FicheLocalDB FLDB = new FicheLocalDB())
                {
                    FICHE ficheGlobal = null;
                    if (SetSearchParameters())
                    {
                        // The active-fiche lookup below filters by _Parameters, so the salesman
                        // must be set after SetSearchParameters has filled the type fields.
                        _Parameters.SalesmanID = ActiveUser.UserDetail.Salesman.LOGICALREF;
                        eTempFiche tFiche = FLDB.isExistActiveFiche(_Parameters);
                        if (tFiche != null)
                        {
                            // Hidden before the question so the alert is not shown behind the busy
                            // indicator.
                            await Task.Delay(50);
                            hideIndicator(indicator);
                            string CustomerName = " ( " + tFiche.CUSTOMERNAME + " ) ";
                            // DisplayAlert returns true for the accept button (WaitActiveFiche),
                            // meaning the current active fiche is to be parked as waiting.
                            if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + CustomerName + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage, Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                            {
                                // An active fiche that already has a remote record reference
                                // cannot be parked, so the copy stops with a warning.
                                if (tFiche.LOGO_REC_REFNO > 0)
                                {
                                    lstFicheList.SelectedItem = null;
                                    await Task.Delay(50);
                                    await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                    return;
                                }
                                else
                                {
                                    // The same applies to an active fiche that is linked to a
                                    // common fiche.
                                    if (tFiche.COMMON_REFNO > 0)
                                    {
                                        lstFicheList.SelectedItem = null;
                                        await Task.Delay(50);
                                        await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage, Language.Common.lngCommon.OK);
                                        return;
                                    }
                                    else
                                    {
                                        // The old fiche is parked by saving it with Waiting
                                        // status, and the copy goes ahead only if that save
                                        // succeeds.
                                        tFiche.STATUS = (int)FicheStatus.Waiting;
                                        eOperationResult<eTempFiche> updateRes;
                                        FLDB.UpdateFiche(tFiche, out updateRes);
                                        if (updateRes.IsSucceeded)
                                        {
                                            // ForOrderUpdate is set to true here as well as for
                                            // order updates, and stays on the shared _Parameters
                                            // after this method returns.
                                            _Parameters.RefNo = FicheID;
                                            _Parameters.LogoRecRefNo = LogoRefNo;
                                            _Parameters.ForOrderUpdate = true;
                                            // The fiche is fetched from the service only when it
                                            // exists remotely and has no local ID. Example:
                                            // LogoRefNo 512 with FicheID 0 goes to the service,
                                            // while FicheID 7 is read locally whatever LogoRefNo
                                            // holds.
                                            if (_Parameters.LogoRecRefNo > 0 && _Parameters.RefNo == 0)
                                                ficheGlobal = await manager.GetFicheFromService(_Parameters);
                                            else
                                                ficheGlobal = FLDB.GetFICHE(_Parameters.FicheSource, _Parameters.RefNo);
                                            // Unlike the path with no active fiche, this check
                                            // does not require the fiche to have lines.
                                            if (ficheGlobal != null && ficheGlobal.FicheHeader != null)

                                            {
                                                eOperationResult<FICHE> TransferRes;

                                                // CopyFiche reports through its out parameter, and
                                                // its ReturnData is read as the eTempFiche that
                                                // becomes the new active fiche.
                                                FLDB.CopyFiche(ficheGlobal, _Parameters, out TransferRes);
                                                if (TransferRes.IsSucceeded)
                                                {
                                                    eTempFiche Fiche = TransferRes.ReturnData as eTempFiche;
                                                    SetActiveFiche(Fiche, _Parameters);
                                                    hideIndicator(indicator);
                                                    await Navigation.PushAsync(new pageFiche(Fiche));
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                lstFicheList.SelectedItem = null;
                                return;
                            }
                        }
                        else
                        {
                            // No other fiche is active, so the source is loaded directly with the
                            // same service-or-local rule as above.
                            _Parameters.RefNo = FicheID;
                            _Parameters.LogoRecRefNo = LogoRefNo;
                            _Parameters.ForOrderUpdate = true;
                            if (_Parameters.LogoRecRefNo > 0 && _Parameters.RefNo == 0)
                                ficheGlobal = await manager.GetFicheFromService(_Parameters);
                            else
                                ficheGlobal = FLDB.GetFICHE(_Parameters.FicheSource, _Parameters.RefNo);
                            // A fiche with no header, no line list or zero lines counts as not
                            // found; the list is reloaded so stale rows disappear.
                            if (ficheGlobal == null || ficheGlobal.FicheHeader == null || ficheGlobal.FicheLines == null || ficheGlobal.FicheLines.Count == 0)
                            {
                                hideIndicator(indicator);
                                ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound + " - " + Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                                await Task.Delay(50);
                                hideIndicator(indicator);
                                GetFicheList();
                                return;
                            }

                            eOperationResult<FICHE> TransferRes;
                            FLDB.CopyFiche(ficheGlobal, _Parameters, out TransferRes);
                            if (TransferRes.IsSucceeded)
                            {
                                eTempFiche Fiche = TransferRes.ReturnData as eTempFiche;
                                SetActiveFiche(Fiche, _Parameters);
                                hideIndicator(indicator);
                                await Navigation.PushAsync(new pageFiche(Fiche));
                                return;
                            }
                            else
                            {
                                hideIndicator(indicator);
                                // A failed copy shows the message carried in the copy result.
                                await DisplayAlert(Language.Common.lngCommon.Error, TransferRes.Message, Language.Common.lngCommon.OK);
                                lstFicheList.SelectedItem = null;
                                return;
                            }
                        }
                    }
                }
            }
        }

        #region WaitingFicheCommon

        /// <summary>
        /// Makes a waiting fiche the active one and opens it. The type is resolved from the fiche's
        /// own TRCODE, not from the segment control. A missing type only shows a message, and the
        /// method goes on with InputOutput unchanged. It is called without being awaited, so the
        /// selection handler carries on as soon as this method reaches its first await.
        /// </summary>
        private async void ActivateWaitingFiche(eTempFiche Fiche)
        {
            using (FicheLocalDB FLDB = new FicheLocalDB())
            {
                using (GeneralLocalDB generalLocalDiskDB = new GeneralLocalDB())
                {
                    // The fiche's own TRCODE replaces whatever SetSearchParameters last stored in
                    // the shared parameters.
                    _Parameters.TRCODE = Fiche.TRCODE;
                    if (_Parameters.FicheSource == (int)eTempFicheParameters.Source.Invoice)
                    {
                        eInvoiceType it = generalLocalDiskDB.GetInvoiceType(_Parameters.TRCODE);
                        if (it != null)
                        {
                            _Parameters.InputOutput = it.IOCODE;
                        }
                        else
                        {
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheTypeNotFound);
                        }
                    }
                    else if (_Parameters.FicheSource == (int)eTempFicheParameters.Source.Waybill)
                    {
                        eWaybillType wt = generalLocalDiskDB.GetWaybillType(_Parameters.TRCODE);
                        if (wt != null)
                        {
                            _Parameters.InputOutput = wt.IOCODE;
                        }
                        else
                        {
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheTypeNotFound);
                        }
                    }
                    else if (_Parameters.FicheSource == (int)eTempFicheParameters.Source.Order)
                    {
                        eOrderType od = generalLocalDiskDB.GetOrderType(_Parameters.TRCODE);
                        if (od != null)
                        {
                            _Parameters.InputOutput = od.IOCODE;
                        }
                        else
                        {
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheTypeNotFound);
                        }
                    }
                    // Uses the same active-fiche check as CopyFiche, with the salesman taken from
                    // the active user.
                    _Parameters.SalesmanID = ActiveUser.UserDetail.Salesman.LOGICALREF;
                    eTempFiche tFiche = FLDB.isExistActiveFiche(_Parameters);
                    if (tFiche != null)
                    {
                        string CustomerName = " ( " + tFiche.CUSTOMERNAME + " ) ";
                        // Accepting parks the current active fiche so the waiting one can take its
                        // place.
                        if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + CustomerName + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage, Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                        {
                            // Active fiches with a remote reference or a common reference cannot
                            // be parked, so activation stops with a warning.
                            if (tFiche.LOGO_REC_REFNO > 0)
                            {
                                lstFicheList.SelectedItem = null;
                                await Task.Delay(50);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                return;
                            }
                            else
                            {
                                if (tFiche.COMMON_REFNO > 0)
                                {
                                    lstFicheList.SelectedItem = null;
                                    await Task.Delay(50);
                                    await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage, Language.Common.lngCommon.OK);
                                    return;
                                }
                                else
                                {
                                    // Two saves run in order: the old fiche is set to Waiting
                                    // first, then the chosen one is set to Active. If the second
                                    // save fails, the old fiche stays parked and the chosen one is
                                    // not opened.
                                    tFiche.STATUS = (int)FicheStatus.Waiting;
                                    eOperationResult<eTempFiche> updateRes;
                                    FLDB.UpdateFiche(tFiche, out updateRes);
                                    if (updateRes.IsSucceeded)
                                    {
                                        Fiche.STATUS = (int)FicheStatus.Active;
                                        FLDB.UpdateFiche(Fiche, out updateRes);
                                        if (updateRes.IsSucceeded)
                                        {
                                            SetActiveFiche(Fiche, _Parameters);
                                            // The fiche page is opened with the page's flow
                                            // direction.
                                            await Navigation.PushAsync(new pageFiche(Fiche) { FlowDirection = _FlowDirection });
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            lstFicheList.SelectedItem = null;
                            return;
                        }
                    }
                    else
                    {
                        // With no other active fiche, the waiting fiche is simply saved as Active
                        // and opened.
                        Fiche.STATUS = (int)FicheStatus.Active;
                        eOperationResult<eTempFiche> updateRes;
                        FLDB.UpdateFiche(Fiche, out updateRes);
                        if (updateRes.IsSucceeded)
                        {
                            SetActiveFiche(Fiche, _Parameters);
                            await Navigation.PushAsync(new pageFiche(Fiche) { FlowDirection = _FlowDirection });
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes a waiting fiche from the local store after the user confirms.
        /// </summary>
        private async void DeleteWaitingFiche(eTempFiche Fiche)
        {
            if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Common.lngCommon.DeleteQuestionMessage, Language.Common.lngCommon.Delete, Language.Common.lngCommon.Cancel))
            {
                using (FicheLocalDB FLDB = new FicheLocalDB())
                {
                    eOperationResult<eTempFiche> dltRes;
                    // The delete reports through its out parameter, and on failure its message is
                    // shown to the user.
                    FLDB.DeleteFiche(Fiche, out dltRes);
                    if (dltRes.IsSucceeded)
                    {
                        // ActiveFiche is cleared after any successful delete, whether or not the
                        // deleted fiche was the active one, and the list is then reloaded.
                        ActiveFiche = null;
                        ShortMessage(Language.Common.lngCommon.DeleteSuccessMessage);
                        GetFicheList();
                        return;
                    }
                    else
                    {
                        ShortMessage(dltRes.Message);
                    }
                }
            }
            else
            {
                // Declining the confirmation only clears the selection.
                lstFicheList.SelectedItem = null;
            }
        }
        #endregion
    }
}
