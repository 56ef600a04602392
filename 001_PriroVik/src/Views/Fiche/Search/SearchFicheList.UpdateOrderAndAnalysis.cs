/*
 * Lets the fiche search list reopen a server order for editing and open a cost report for a
 * confirmed fiche. UpdateOrder checks the server connection and edit rights, fills the shared
 * _Parameters through SetSearchParameters, and then checks the local database for an active temp
 * fiche. If there is none, or the user settles it, the order is fetched from the service and
 * copied into a local temp fiche. It is then registered with sData.SetActiveFiche and opened in
 * pageFiche. Exit paths clear lstFicheList.SelectedItem and hide the busy indicator where the code
 * handles them.
 */
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Worker.Fiche;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Helper;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Model;
using PriroVik.CustomControls;
using Syncfusion.SfBusyIndicator.XForms;
using SQLite;
using PriroVik.SQLiteManager;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Report;
using PriroVik.Model.Report;
using PriroVik.Model.Report.Customer.FicheCost;
using PriroVik.Views.Report;
using MobileLanguages;

namespace PriroVik.Views.Fiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchFicheList : mContentPage
    {
        /// <summary>
        /// FicheID and LogoRefNo become _Parameters.RefNo and LogoRecRefNo for the service fetch.
        /// Both workers are disposed when the method ends, which includes after navigation.
        /// </summary>
        private async void UpdateOrder(int FicheID, int LogoRefNo)
        {
            using (wFicheManager fWorker = new wFicheManager())
            {
                using (FicheLocalDB localFiche = new FicheLocalDB())
                {
                    FICHE Fiche = null;

                    // The connection is checked first, so nothing local is touched when the server
                    // cannot be reached.
                    if(await sData.isServerConnected())
                    {

                        // Either right is enough: a user with UpdateOrderFiche or
                        // UpdateConfirmedOrder may go on.
                        if(_Auth.UpdateOrderFiche ||_Auth.UpdateConfirmedOrder)
                        {
                            // When SetSearchParameters returns false, the method ends here with no
                            // message and the indicator is not hidden.
                            if (SetSearchParameters())
                            {
                                // The active user's salesman reference is set before the lookup,
                                // so isExistActiveFiche searches with this salesman in
                                // _Parameters.
                                _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                                // A non-null result means an unfinished local fiche already exists
                                // and must be settled before another order can be loaded.
                                eTempFiche tFiche = localFiche.isExistActiveFiche(_Parameters);

                                if (tFiche != null)
                                {
                                    // A short pause comes before the indicator is hidden and the
                                    // alert opens.
                                    await Task.Delay(50);
                                    sData.hideIndicator(this.indicator);

                                    string msg = " ( " + tFiche.CUSTOMERNAME + " ) ";
                                    // DisplayAlert returns true for the WaitActiveFiche button and
                                    // false for Cancel, which leads to the else branch that only
                                    // clears the selection.
                                    if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + msg + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage, Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                                    {
                                        // An active fiche with a positive LOGO_REC_REFNO blocks
                                        // the update: the user is warned and nothing is changed.
                                        if (tFiche.LOGO_REC_REFNO > 0)
                                        {
                                            this.lstFicheList.SelectedItem = null;
                                            await Task.Delay(50);
                                            await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                            return;
                                        }
                                        else if (tFiche.COMMON_REFNO > 0)
                                        {
                                            this.lstFicheList.SelectedItem = null;
                                            await Task.Delay(50);
                                            await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage, Language.Common.lngCommon.OK);
                                            return;
                                        }
                                        else
                                        {
                                            // The existing temp fiche gets STATUS 1 and is saved
                                            // before the new order is loaded.
                                            tFiche.STATUS = 1;

                                            eOperationResult<eTempFiche> OpResult;

                                            localFiche.UpdateFiche(tFiche, out OpResult);

                                            // If this save fails, or the fetch or the local copy
                                            // below fails, the branch ends with no message and the
                                            // list selection stays set.
                                            if (OpResult.IsSucceeded)
                                            {
                                                // These are the same three parameters the
                                                // no-active-fiche branch sets; ForOrderUpdate marks
                                                // the fetch as an order update.
                                                _Parameters.RefNo = FicheID;
                                                _Parameters.LogoRecRefNo = LogoRefNo;
                                                _Parameters.ForOrderUpdate = true;

                                                Fiche = await fWorker.GetFicheFromService(_Parameters);

                                                if (Fiche != null)
                                                {
                                                    if (Fiche.FicheHeader != null)
                                                    {
                                                        eOperationResult<FICHE> CFicheRes;

                                                        // The service fiche is copied into a local temp
                                                        // fiche, and the result comes back through the out
                                                        // parameter.
                                                        localFiche.CreateOrderFicheForUpdate(Fiche, _Parameters, out CFicheRes);

                                                        if (CFicheRes.IsSucceeded)
                                                        {
                                                            eTempFiche Entity = CFicheRes.ReturnData as eTempFiche;

                                                            // The entity is registered as active before the page
                                                            // is pushed.
                                                            sData.SetActiveFiche(Entity, _Parameters);
                                                            sData.hideIndicator(this.indicator);

                                                            await Navigation.PushAsync(new pageFiche(Entity), true);
                                                            return;
                                                        }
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
                                    // No active fiche exists, so the order is fetched straight
                                    // away.
                                    _Parameters.RefNo = FicheID;
                                    _Parameters.LogoRecRefNo = LogoRefNo;
                                    _Parameters.ForOrderUpdate = true;

                                    Fiche = await fWorker.GetFicheFromService(_Parameters);

                                    if (Fiche != null)
                                    {
                                        if (Fiche.FicheHeader != null)
                                        {
                                            eOperationResult<FICHE> CFicheRes;

                                            // On success the page is pushed, and the check further
                                            // down does not return because Fiche and its header
                                            // are both non-null.
                                            localFiche.CreateOrderFicheForUpdate(Fiche, _Parameters, out CFicheRes);

                                            if (CFicheRes.IsSucceeded)
                                            {
                                                eTempFiche Entity = CFicheRes.ReturnData as eTempFiche;

                                                sData.SetActiveFiche(Entity, _Parameters);
                                                sData.hideIndicator(this.indicator);

                                                await Navigation.PushAsync(new pageFiche(Entity), true);
                                            }
                                            else
                                            {
                                                // When the local copy fails, the message from
                                                // CFicheRes is shown as an error.
                                                sData.hideIndicator(this.indicator);
                                                await DisplayAlert(Language.Common.lngCommon.Error, CFicheRes.Message, Language.Common.lngCommon.OK);
                                                this.lstFicheList.SelectedItem = null;
                                                return;
                                            }
                                        }
                                    }

                                    // This handles a null fetch result or a missing header, both
                                    // of which skip the block above.
                                    if (Fiche == null || Fiche.FicheHeader == null)
                                    {
                                        sData.hideIndicator(this.indicator);
                                        sData.ShortMessage(Language.Common.lngCommon.Error);
                                        this.lstFicheList.SelectedItem = null;
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The user lacks both update rights, so a short message is shown and
                            // the selection is cleared.
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheEditAuthorizeError);
                            await Task.Delay(50);
                            sData.hideIndicator(this.indicator);
                            this.lstFicheList.SelectedItem = null;
                            return;
                        }
                    }
                    else
                    {
                        // The server is unreachable: a short message, a short pause, then the
                        // indicator is hidden and the selection cleared.
                        sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        await Task.Delay(50);
                        sData.hideIndicator(this.indicator);
                        this.lstFicheList.SelectedItem = null;
                        return;
                    } 
                }
            }
        }

        /// <summary>
        /// Only fiches whose STATUS equals eFicheStatus.Confimed open the report; any other status
        /// gets a short message.
        /// </summary>
        private async void FicheAnalysis(eTempFiche Fiche)
        {
            if (Fiche.STATUS == (int)eFicheStatus.Confimed)
            {
                // The report parameters come from the fiche. FicheRefNo takes LOGO_REC_REFNO,
                // GeneralCode takes SOURCE as text, and ReportName selects the "FisMaliyet"
                // report.
                eReportParameter _param = new eReportParameter();
                _param.CustomerCode = Fiche.CUSTOMERCODE;
                _param.CustomerName = Fiche.CUSTOMERNAME;
                _param.Company = sData.Company;
                _param.FicheRefNo = Fiche.LOGO_REC_REFNO;
                _param.EmailAddress = "";
                _param.ReportName = "FisMaliyet";
                _param.GeneralCode = Fiche.SOURCE.ToString();

                // ReportPage gets the parameters together with a new eCFicheCostLines instance.
                await Navigation.PushAsync(new ReportPage(_param, new eCFicheCostLines()));
            }
            else
            {
                sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheAnalysisError);
                // Clearing the selection lets the same row be selected again later.
                this.lstFicheList.SelectedItem = null;
            }
        }

    }
}
