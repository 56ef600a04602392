/*
 * Builds and validates sales documents ("fiches") and their item lines for the mobile client. Each
 * call chooses between the remote FicheService and the on-device SQLite store according to
 * sData.LocalDb.UsageType. A fiche is first prepared, stored locally and registered through
 * sData.SetActiveFiche; the line methods then reload that active fiche from FicheLocalDB.
 * PrepareTempLine proposes unit, price, VAT, discount and currency values for a stock card, and
 * GetPrice picks its price entry. PrepareTempLineForSave then checks quantities, balances and
 * limits and computes the totals, while the remaining methods are thin server calls that wrap
 * results and show messages.
 */
using PriroVik.Helper;
using PriroVik.Helper.TransferManager;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Currency;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.Stock;
using PriroVik.Views.Fiche;
using PriroVik.Worker.Stock;
using PriroVik.EntityMain.Campaign;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.CreateSQLITE;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Invoice;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.SalesCondition;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Waybill;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Worker.Fiche
{
    public class wFicheManager : WorkerBase
    {
        #region Variables
        /// <summary>
        /// Authorization settings of the user who was active when this worker was created. The line
        /// methods read ApplyMaxDiscount, MaxDiscRate, MinPriceControl, SalesPriceControl,
        /// SalesPriceRate, UseZeroVat and DontReserve from this field rather than from sData, so a
        /// user change after construction is not seen by an existing instance.
        /// </summary>
        private eAuthorization _Auth = null;
        /// <summary>
        /// General settings captured at construction in the same way. They drive the decimal
        /// places, negative balance control, unit handling, item size calculation, prepayment
        /// checks and the default currency number and code used by every line method.
        /// </summary>
        private eGeneralSettings _General = null;
        #endregion

        #region Constructor
        public wFicheManager()
        {
            // The constructor dereferences sData.ActiveUser directly, so a user must be logged in
            // before any wFicheManager is created.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
        }
        #endregion

        #region Fiche
        /// <summary>
        /// Obtains a new, unsaved fiche header for the given parameters. UsageType 0 asks only the
        /// server, 1 asks only FicheLocalDB, and 2 asks the server when it is reachable and falls
        /// back to the local database otherwise. It returns null when no fiche could be prepared,
        /// after showing the failure message where one exists; SetTempFiche treats null as the
        /// signal to leave the page.
        /// </summary>
        private async Task<eTempFiche> PrepareTempFiche(eTempFicheParameters Parameters)
        {
            eTempFiche Fiche = null;
            eOperationResult<eTempFiche> result = null;

            switch (sData.LocalDb.UsageType)
            {
                // Server-only mode. When the device is offline no local fallback is tried, and the
                // method returns null after the connection message.
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService service = new FicheService())
                        {
                            eOperationResult<eTempFiche> result1 = await service.PrepareTempFiche(Parameters);
                            // A successful call that carries no payload leaves Fiche null without
                            // any message, because only the !IsSucceeded branch reports.
                            if (result1.IsSucceeded && result1.ReturnData != null)
                            {
                                // The service payload is turned back into text and parsed as JSON
                                // into eTempFiche. The root user code is stamped only on fiches
                                // that come from the server; the local path leaves that field to
                                // FicheLocalDB.
                                Fiche = JsonConvert.DeserializeObject<eTempFiche>(result1.ReturnData.ToString());
                                Fiche.ROOT_USERCODE = sData.ActiveUser.SysUser.Code;
                            }
                            else if (!result1.IsSucceeded)
                            {
                                sData.ShortMessage(result1.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    using (FicheLocalDB localDb = new FicheLocalDB())
                    {
                        // The local database returns the fiche and reports its status through the
                        // out parameter. That result is read immediately, so this code depends on
                        // FicheLocalDB always assigning it.
                        Fiche = localDb.PrepareTempFiche(Parameters, out result);
                        if (!result.IsSucceeded)
                        {
                            sData.ShortMessage(result.Message);
                        }
                    }
                    break;

                // Mixed mode behaves like case 0 when connected and like case 1 when not. Unlike
                // FicheList, no message tells the user that the local fallback was used.
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService service = new FicheService())
                        {
                            eOperationResult<eTempFiche> result1 = await service.PrepareTempFiche(Parameters);
                            if (result1.IsSucceeded && result1.ReturnData != null)
                            {
                                Fiche = JsonConvert.DeserializeObject<eTempFiche>(result1.ReturnData.ToString());
                                Fiche.ROOT_USERCODE = sData.ActiveUser.SysUser.Code;
                            }
                            else if (!result1.IsSucceeded)
                            {
                                sData.ShortMessage(result1.Message);
                            }
                        }
                    }
                    else
                    {
                        using (FicheLocalDB localDb = new FicheLocalDB())
                        {
                            Fiche = localDb.PrepareTempFiche(Parameters, out result);
                            if (!result.IsSucceeded)
                            {
                                sData.ShortMessage(result.Message);
                            }
                        }
                    }
                    break;
            }
            return Fiche;
        }

        /// <summary>
        /// Creates a new fiche and opens it. The steps are: prepare the header, fix its currency,
        /// store it locally, write five fiche-level discount rows, register it as the active fiche,
        /// and navigate to pageFiche. The method is async void, so callers cannot await it or catch
        /// its exceptions. The busy indicator is hidden here only on the insert-failure path.
        /// </summary>
        public async void SetTempFiche(INavigation Navigation, SfBusyIndicator indicator, eTempFicheParameters _Parameters)
        {
            using (FicheLocalDB fm = new FicheLocalDB())
            {
                using (wStockManager sm = new wStockManager())
                {
                    using (CurrencyLocalDB cm = new CurrencyLocalDB())
                    {
                        using (GeneralLocalDB general = new GeneralLocalDB())
                        {
                            // The company is set on the parameters before preparation, so both the
                            // service and the local database receive it.
                            _Parameters.Company = sData.Company;

                            eTempFiche TempFiche = await PrepareTempFiche(_Parameters);

                            if (TempFiche != null)
                            {
                                // For transaction-currency fiches, today's rate for the fiche
                                // currency is looked up in the local currency table and stored on
                                // the fiche. Every other line exchange type gets the default
                                // currency code instead, and its rate stays as prepared.
                                if (TempFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Transaction_Currency)
                                {
                                    double Rate = cm.GetCurrencyRate(DateTime.Now.Date, TempFiche.TRCURR);
                                    TempFiche.TRRATE = Rate;
                                }
                                else
                                {
                                    TempFiche.TRCURRCODE = _General.DefaultCurrencyCode;
                                }

                                eOperationResult<eTempFiche> result2 = null;

                                // The fiche must be inserted before the discounts, because every
                                // discount row carries TempFiche.ID as FICHE_ID. On failure
                                // nothing else is written, the indicator is hidden, and the user
                                // stays on the current page.
                                fm.InsertFiche(TempFiche, out result2);
                                if (result2.IsSucceeded)
                                {
                                    List<eGeneralDiscount> list = null;
                                    List<double> salesConditionDiscList = null;
                                    eOperationResult<eGeneralDiscount> result3 = null;

                                    // Fiche-level sales conditions are looked up by customer code
                                    // and customer special code. When the payment reference
                                    // resolves to a pay plan, its code and special code are added.
                                    // TYPE is 4 here, while PrepareTempLine uses 3 for item-level
                                    // conditions.
                                    eSalesConditionSP _sSp = new eSalesConditionSP();
                                    _sSp.CUSTOMER_CODE = TempFiche.CUSTOMERCODE;
                                    _sSp.CUSTOMER_SPECODE = TempFiche.CUSTOMERSPECODE;

                                    ePayPlan payPlan = general.GetPayPlan(TempFiche.PAYMENT_REF);
                                    if (payPlan != null)
                                    {
                                        _sSp.PAYPLAN_CODE = payPlan.CODE;
                                        _sSp.PAYPLAN_SPECODE = payPlan.SPECODE;
                                    }
                                    _sSp.TYPE = 4;

                                    // Whatever the source, the discount table receives a block of
                                    // five rows for the fiche, with unused slots filled with 0.
                                    // For example, two condition rates of 5 and 3 produce the rows
                                    // 5, 3, 0, 0, 0. A list longer than five matches no case, so
                                    // an empty list reaches InsertDiscount.
                                    salesConditionDiscList = sm.GetSalesCondition(_sSp);
                                    if (salesConditionDiscList != null && salesConditionDiscList.Count > 0)
                                    {
                                        list = new List<eGeneralDiscount>();
                                        switch (salesConditionDiscList.Count)
                                        {
                                            case 1:
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[0] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                break;

                                            case 2:
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[0] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[1] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                break;

                                            case 3:
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[0] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[1] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[2] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                break;

                                            case 4:
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[0] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[1] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[2] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[3] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                                break;

                                            case 5:
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[0] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[1] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[2] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[3] });
                                                list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = salesConditionDiscList[4] });
                                                break;
                                        }
                                        // The out result of InsertDiscount is not inspected, so a
                                        // discount insert failure does not stop the fiche from
                                        // being opened.
                                        fm.InsertDiscount(list, out result3);
                                    }
                                    else
                                    {
                                        list = new List<eGeneralDiscount>();
                                        // Without a sales condition, the fiche's general discount
                                        // rate becomes the first row only when DISC_TYPE is 0.
                                        // With DISC_TYPE 1, PrepareTempLine applies that rate per
                                        // line as DISC1_RATE instead, and here five zero rows are
                                        // written.
                                        if (TempFiche.GEN_DISC_RATE > 0 && TempFiche.DISC_TYPE == 0)
                                        {
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = TempFiche.GEN_DISC_RATE });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                        }
                                        else
                                        {
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                            list.Add(new eGeneralDiscount() { FICHE_ID = TempFiche.ID, DISCPER = 0 });
                                        }
                                        fm.InsertDiscount(list, out result3);
                                    }

                                    // The active fiche must be set before the page is pushed.
                                    // PrepareTempLine, GetPrice and PrepareTempLineForSave read
                                    // sData.ActiveFiche and reload the stored fiche by its Source
                                    // and FicheID.
                                    sData.SetActiveFiche(TempFiche, _Parameters);

                                    await Navigation.PushAsync(new pageFiche(TempFiche) { FlowDirection = sData._FlowDirection }, true);
                                    await Task.Delay(50);
                                    // After the fiche page is shown, the customer card list page
                                    // is removed from the navigation stack by its type name, so
                                    // going back from the fiche skips that list.
                                    sData.RemoveNavigationPage(Navigation, new List<string>() { "PriroVik.Views.Customers.CustomerCardList" });
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    sData.LongMessage(result2.Message);
                                }
                            }
                            else
                            {
                                // A null fiche means preparation failed and any message was
                                // already shown, so the current page is popped.
                                await Navigation.PopAsync(true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the fiche headers that match the parameters, using the same UsageType routing as
        /// PrepareTempFiche. It returns null when the server call fails or when mode 0 is offline.
        /// </summary>
        public async Task<List<eTempFiche>> FicheList(eTempFicheParameters Parameters)
        {
            List<eTempFiche> ficheList = null;
            eOperationResult<List<eTempFiche>> result = null;

            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService service = new FicheService())
                        {
                            result = await service.FicheList(Parameters);
                            // A failed service call leaves the list null without showing a
                            // message.
                            if (result.IsSucceeded)
                                ficheList = JsonConvert.DeserializeObject<List<eTempFiche>>(result.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    using (FicheLocalDB localDb = new FicheLocalDB())
                    {
                        ficheList = localDb.GetFicheList(Parameters);
                    }
                    break;

                // In mode 2 while offline, the list is read from the local database and the user
                // is told they are working offline. This is the only method here that shows that
                // message.
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService service = new FicheService())
                        {
                            result = await service.FicheList(Parameters);
                            if (result.IsSucceeded)
                                ficheList = JsonConvert.DeserializeObject<List<eTempFiche>>(result.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        using (FicheLocalDB localDb = new FicheLocalDB())
                        {
                            ficheList = localDb.GetFicheList(Parameters);
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                        }
                    }
                    break;
            }
            return ficheList;
        }

        /// <summary>
        /// Fetches one full FICHE from the server and never reads the local database. Mode 1 only
        /// shows the connection error and returns null, while modes 0 and 2 behave the same. A
        /// failed call returns null silently.
        /// </summary>
        public async Task<FICHE> GetFicheFromService(eTempFicheParameters Parameters)
        {
            FICHE fiche = null;
            eOperationResult<FICHE> result = null;

            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService service = new FicheService())
                        {
                            result = await service.GetFICHE(Parameters);
                            if (result.IsSucceeded)
                                fiche = JsonConvert.DeserializeObject<FICHE>(result.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    break;

                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService service = new FicheService())
                        {
                            result = await service.GetFICHE(Parameters);
                            if (result.IsSucceeded)
                                fiche = JsonConvert.DeserializeObject<FICHE>(result.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
            }

            return fiche;
        }

        /// <summary>
        /// Returns true only when the service call succeeds. A failed call shows the not-deleted
        /// message and a missing connection shows the connection message; both return false. It
        /// always needs the server, whatever the UsageType.
        /// </summary>
        public async Task<bool> isFicheCancelled(eTempFicheParameters Parameters)
        {
            if (await sData.isServerConnected())
            {
                using (FicheService service = new FicheService())
                {
                    var result = await service.isFicheCancelled(Parameters);
                    if (result.IsSucceeded)
                        return true;
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.RecordNotDeletedFromProgram);
                        return false;
                    }
                }
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return false;
            }
        }
        /// <summary>
        /// Sends the order confirmations to the server and rewraps the outcome as a bool result
        /// that carries the server's message. ReturnData is not set, so callers must read
        /// IsSucceeded. When offline it fails with the connection message without making a call.
        /// </summary>
        public async Task<eOperationResult<bool>> ChangeFicheStatus(List<eOrderConfirm> _ConfirmList)
        {
            eOperationResult<bool> result = null;
            if (await sData.isServerConnected())
            {
                using (FicheService service = new FicheService())
                {
                    result = await service.ChangeFicheStatus(_ConfirmList);
                    if (result.IsSucceeded)
                    {
                        result = new eOperationResult<bool>(eOperationResultType.Succeeded, result.Message);
                    }
                    else
                    {
                        result = new eOperationResult<bool>(eOperationResultType.Failed, result.Message);
                    }
                }
            }
            else
            {
                result = new eOperationResult<bool>(eOperationResultType.Failed, MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return result;
        }

        /// <summary>
        /// Deletes an order by reference on the server. On success the service result is replaced
        /// by a generic completion message. On failure the service's own result is returned
        /// unchanged, including its message.
        /// </summary>
        public async Task<eOperationResult<bool>> DeleteOrder(int RefNo)
        {
            eOperationResult<bool> result = null;
            if (await sData.isServerConnected())
            {
                using (FicheService service = new FicheService())
                {
                    result = await service.DeleteOrder(RefNo);
                    if (result.IsSucceeded)
                    {
                        result = new eOperationResult<bool>(eOperationResultType.Succeeded, MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);
                    }
                }
            }
            else
            {
                result = new eOperationResult<bool>(eOperationResultType.Failed, MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return result;
        }
        #endregion

        #region Line Operations

        /// <summary>
        /// Proposes a new item line for a stock card against the active fiche: units and quantity,
        /// VAT, price, discounts, currency, warehouse and salesman. It writes nothing; the line is
        /// validated and totalled later by PrepareTempLineForSave. addQuickItem turns a missing
        /// exchange rate into a failure. Each early exit returns a Failed result whose ReturnData
        /// is null.
        /// </summary>
        public async Task<eOperationResult<eTempItemLine>> PrepareTempLine(eStockCard Card, bool addQuickItem)
        {
            eOperationResult<eTempItemLine> Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", "");

            eTempItemLine TempLine = new eTempItemLine();

            using (CurrencyLocalDB cm = new CurrencyLocalDB())
            {
                using (wStockManager stock = new wStockManager())
                {
                    using (FicheLocalDB fiche = new FicheLocalDB())
                    {
                        using (GeneralLocalDB gnrl = new GeneralLocalDB())
                        {
                            // Settings, authorization and the active fiche are checked first. The
                            // stored fiche is then reloaded from FicheLocalDB, because its
                            // warehouse, currency, payment, trading and discount fields are used
                            // below.
                            eGeneralSettings general = _General;
                            if (general == null)
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Genel Ayarlar", MobileLanguages.Language.Common.lngCommon.GeneralSettingsNotFound) { ReturnData = null };

                            eAuthorization auth = _Auth;
                            if (auth == null)
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Kullanıcı yetkileri", MobileLanguages.Language.Common.lngCommon.UserAuthorizeNotFound) { ReturnData = null };

                            eActiveFiche activeFiche = sData.ActiveFiche;
                            if (activeFiche == null)
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Aktif Fiş", MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound) { ReturnData = null };

                            eTempFiche tFiche = fiche.GetFicheLocalDB(sData.ActiveFiche.Source, sData.ActiveFiche.FicheID);
                            if (tFiche == null)
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Aktif Fiş", MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound) { ReturnData = null };


                            #region Stock Unit Settings
                            // A card without units cannot produce a line and fails with the
                            // stock-unit message.
                            if (Card.Units != null && Card.Units.Count > 0)
                            {
                                // When UNITLY_AMOUNT is set, the card's first unit becomes both
                                // the main and the second unit, and the parsed text becomes both
                                // AMOUNT and SECOND_AMOUNT. Any exception in this block, including
                                // a parse failure, is reported as a missing stock unit.
                                if (!string.IsNullOrWhiteSpace(Card.UNITLY_AMOUNT))
                                {
                                    try
                                    {
                                        eStockUnit _unit = Card.Units[0];
                                        TempLine.USREF = _unit.USREF;
                                        TempLine.UOMREF = _unit.UOMREF;
                                        // Conversion factors of 0 are stored as 1 throughout this
                                        // file, so later divisions by UINFO1 or SECOND_UINFO1 do
                                        // not divide by zero.
                                        TempLine.UINFO1 = _unit.UINFO1 == 0 ? 1 : _unit.UINFO1;
                                        TempLine.UINFO2 = _unit.UINFO2 == 0 ? 1 : _unit.UINFO2;
                                        TempLine.UNIT_NAME = _unit.NAME;
                                        TempLine.BARCODE = _unit.BARCODE;

                                        TempLine.SECOND_UINFO1 = _unit.UINFO1 == 0 ? 1 : _unit.UINFO1;
                                        TempLine.SECOND_UINFO2 = _unit.UINFO2 == 0 ? 1 : _unit.UINFO2;
                                        TempLine.SECOND_UNIT_NAME = _unit.NAME;

                                        double amount = sData.convertDoubleFromString(Card.UNITLY_AMOUNT);

                                        TempLine.AMOUNT = amount;
                                        TempLine.SECOND_AMOUNT = amount;
                                    }
                                    catch (Exception ex)
                                    {
                                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Stok Birimi", MobileLanguages.Language.Fiche.lngFicheMessage.StockUnitsNotFoundMessage) { ReturnData = null };
                                    }
                                }
                                else
                                {
                                    // Otherwise the reference unit is the unit whose UINFO1 and
                                    // UINFO2 are both 1. A card without such a unit fails.
                                    eStockUnit _reference = Card.Units.FirstOrDefault(x => x.UINFO1 == 1 && x.UINFO2 == 1);
                                    if (_reference == null)
                                    {
                                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Stok Birimi", MobileLanguages.Language.Fiche.lngFicheMessage.StockUnitsNotFoundMessage) { ReturnData = null };
                                    }
                                    TempLine.USREF = _reference.USREF;
                                    TempLine.UOMREF = _reference.UOMREF;
                                    TempLine.UINFO1 = _reference.UINFO1 == 0 ? 1 : _reference.UINFO1;
                                    TempLine.UINFO2 = _reference.UINFO2 == 0 ? 1 : _reference.UINFO2;
                                    TempLine.UNIT_NAME = _reference.NAME;
                                    TempLine.BARCODE = _reference.BARCODE;

                                    // The second unit is the card unit whose LINENR equals
                                    // DefaultUnitNumber, falling back to the reference unit. The
                                    // line starts with one of that unit.
                                    eStockUnit second = Card.Units.FirstOrDefault(x => x.LINENR == general.DefaultUnitNumber);
                                    if (second == null)
                                    {
                                        second = _reference;
                                    }

                                    TempLine.SECOND_AMOUNT = 1;
                                    TempLine.SECOND_UINFO1 = second.UINFO1 == 0 ? 1 : second.UINFO1;
                                    TempLine.SECOND_UINFO2 = second.UINFO2 == 0 ? 1 : second.UINFO2;
                                    TempLine.SECOND_UNIT_NAME = second.NAME;

                                    // With UseOnlyMainUnit, the quantity is kept in the reference
                                    // unit: one second unit is converted by SECOND_UINFO2 /
                                    // SECOND_UINFO1. For a box with UINFO1 1 and UINFO2 12, AMOUNT
                                    // becomes 12. For a lot-tracked card whose default lot has a
                                    // REM_AMOUNT of 5, it is then multiplied to 60.
                                    if (general.UseOnlyMainUnit)
                                    {
                                        TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2 / TempLine.SECOND_UINFO1;

                                        if (Card.TRACKTYPE == (int)eStockTrackTypes.Lot && Card.DefaultSerialNumber != null && Card.DefaultSerialNumber.REM_AMOUNT > 0)
                                        {
                                            TempLine.AMOUNT = TempLine.AMOUNT * Card.DefaultSerialNumber.REM_AMOUNT;
                                        }
                                    }
                                    else
                                    {
                                        // Without UseOnlyMainUnit, the main unit switches to the
                                        // card's first unit with a quantity of 1 (again multiplied
                                        // by a default lot's remaining amount). This overwrites
                                        // the reference-unit fields set above, while the
                                        // second-unit fields stay as chosen.
                                        _reference = Card.Units[0];


                                        TempLine.AMOUNT = 1;

                                        if (Card.TRACKTYPE == (int)eStockTrackTypes.Lot && Card.DefaultSerialNumber != null && Card.DefaultSerialNumber.REM_AMOUNT > 0)
                                        {
                                            TempLine.AMOUNT = TempLine.AMOUNT * Card.DefaultSerialNumber.REM_AMOUNT;
                                        }

                                        TempLine.USREF = _reference.USREF;
                                        TempLine.UOMREF = _reference.UOMREF;
                                        TempLine.UINFO1 = _reference.UINFO1 == 0 ? 1 : _reference.UINFO1;
                                        TempLine.UINFO2 = _reference.UINFO2 == 0 ? 1 : _reference.UINFO2;
                                        TempLine.UNIT_NAME = _reference.NAME;
                                        TempLine.BARCODE = _reference.BARCODE;
                                    }
                                }
                            }
                            else
                            {
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Stok Birimi", MobileLanguages.Language.Fiche.lngFicheMessage.StockUnitsNotFoundMessage) { ReturnData = null };
                            }
                            #endregion

                            // Purchase VAT is used when the active fiche's InputOutput is 1, and
                            // sales VAT otherwise. The user's zero-VAT flag or a TRCODE of 26
                            // forces 0; PrepareTempLineForSave also forces 0 for TRCODE 26.
                            TempLine.VAT = activeFiche.InputOutput == 1 ? Card.pVAT : Card.sVAT;

                            if (auth.UseZeroVat || activeFiche.TRCODE == 26)
                            {
                                TempLine.VAT = 0;
                            }


                            #region Price
                            // returnProcess comes from the invoice type (Source 1) or the waybill
                            // type (Source 2) for the fiche's TRCODE. Source 3, other sources and
                            // unknown types leave it 0. It decides whether the price comes from
                            // the price list or from the customer's last price.
                            int returnProcess = 0;
                            if (tFiche.SOURCE != 3)
                            {
                                using (GeneralLocalDB p = new GeneralLocalDB())
                                {
                                    switch (tFiche.SOURCE)
                                    {
                                        case 1:
                                            eInvoiceType invoice = p.GetInvoiceType(tFiche.TRCODE);
                                            if (invoice != null)
                                                returnProcess = invoice.RETURN_PROCESS;
                                            break;

                                        case 2:
                                            eWaybillType waybill = p.GetWaybillType(tFiche.TRCODE);
                                            if (waybill != null)
                                                returnProcess = waybill.RETURN_PROCESS;
                                            break;
                                    }
                                }
                            }

                            if (returnProcess == 0)
                            {
                                if (Card.Price != null && Card.Price.Count > 0)
                                {
                                    // GetPrice chooses one entry from the card's price list. It
                                    // can remove entries from Card.Price itself while filtering.
                                    eStockPrice _price = await GetPrice(Card.Price, TempLine);
                                    if (_price != null)
                                    {
                                        double price = _price.PRICE;
                                        // When the chosen price belongs to a different unit than
                                        // the line's main unit, it is rescaled with both units'
                                        // conversion factors before use; zero factors on that
                                        // price unit are first replaced with 1.
                                        eStockUnit _pUnit = Card.Units.FirstOrDefault(x => x.UOMREF == _price.UOMREF);
                                        if (_pUnit != null && TempLine.UOMREF != _pUnit.UOMREF)
                                        {
                                            _pUnit.UINFO1 = _pUnit.UINFO1 == 0 ? 1 : _pUnit.UINFO1;
                                            _pUnit.UINFO2 = _pUnit.UINFO2 == 0 ? 1 : _pUnit.UINFO2;

                                            if (_pUnit.UINFO1 > _pUnit.UINFO2)
                                                price = price * (_pUnit.UINFO2 * _pUnit.UINFO1) * (TempLine.UINFO2 * TempLine.UINFO1);
                                            else if (_pUnit.UINFO2 > _pUnit.UINFO1)
                                                price = price / (_pUnit.UINFO2 * _pUnit.UINFO1) * (TempLine.UINFO2 * TempLine.UINFO1);
                                            else if (TempLine.UINFO2 > TempLine.UINFO1)
                                                price = price * (TempLine.UINFO2 * TempLine.UINFO1) * (_pUnit.UINFO2 * _pUnit.UINFO1);
                                            else
                                                price = price / (TempLine.UINFO2 * TempLine.UINFO1) * (_pUnit.UINFO2 * _pUnit.UINFO1);
                                        }

                                        // A price in a foreign currency (neither 0 nor the default
                                        // currency number) is converted with today's rate from the
                                        // local currency table. If no rate is found, a quick add
                                        // fails. Otherwise the multiplication runs with a rate of
                                        // 0, so the line price becomes 0.
                                        int PRCURR = _price.CURRENCY;
                                        if (PRCURR != _General.DefaultCurrencyNo && PRCURR != 0)
                                        {
                                            double exchangeRate = cm.GetCurrencyRate(DateTime.Now.Date, PRCURR);
                                            if (exchangeRate == 0)
                                            {
                                                if (addQuickItem)
                                                {
                                                    return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Döviz Kuru", MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound) { ReturnData = null };
                                                }
                                            }
                                            TempLine.PRICE = price * exchangeRate;
                                        }
                                        else
                                        {
                                            TempLine.PRICE = price;
                                        }

                                        // The VAT-inclusive flag is aligned with the fiche. For
                                        // Source 1 or 2 fiches, TRCODE 7 and 2 keep prices
                                        // VAT-inclusive and every other TRCODE keeps them
                                        // VAT-exclusive. An inclusive list price is therefore
                                        // divided by (1 + VAT/100), or an exclusive one gets VAT
                                        // added, both rounded to PriceDecimal. Other sources keep
                                        // the price entry's flag.
                                        if (_price.VAT_INC == 1)
                                        {
                                            TempLine.VAT_INC = 1;
                                            if ((activeFiche.Source == 1 || activeFiche.Source == 2) && (activeFiche.TRCODE != 7 && activeFiche.TRCODE != 2))
                                            {
                                                TempLine.VAT_INC = 0;
                                                TempLine.PRICE = Math.Round(TempLine.PRICE / (1 + TempLine.VAT / 100), general.PriceDecimal);
                                            }
                                        }
                                        else
                                        {
                                            TempLine.VAT_INC = 0;
                                            if ((activeFiche.Source == 1 || activeFiche.Source == 2) && (activeFiche.TRCODE == 7 || activeFiche.TRCODE == 2))
                                            {
                                                TempLine.VAT_INC = 1;
                                                TempLine.PRICE = Math.Round(TempLine.PRICE + (TempLine.PRICE * TempLine.VAT / 100), general.PriceDecimal);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When no price entry is chosen, or the card has no price
                                        // list, the price stays 0. Only the VAT-inclusive flag is
                                        // set, for the same TRCODE 7 and 2 cases.
                                        if ((activeFiche.Source == 1 || activeFiche.Source == 2) && (activeFiche.TRCODE == 7 || activeFiche.TRCODE == 2))
                                        {
                                            TempLine.VAT_INC = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    if ((activeFiche.Source == 1 || activeFiche.Source == 2) && (activeFiche.TRCODE == 7 || activeFiche.TRCODE == 2))
                                    {
                                        TempLine.VAT_INC = 1;
                                    }
                                }
                            }
                            else
                            {
                                // For a return process the same VAT-inclusive rule applies, and
                                // the price is the net price of the first customer last-price
                                // entry. Without such an entry the price stays 0.
                                if (activeFiche.Source == 1 || activeFiche.Source == 2)
                                {
                                    if (activeFiche.TRCODE == 7 || activeFiche.TRCODE == 2)
                                    {
                                        TempLine.VAT_INC = 1;
                                    }
                                }

                                if (Card.CustomerLastPrice != null && Card.CustomerLastPrice.Count > 0)
                                {
                                    eCustomerLastPrice _lastPrice = Card.CustomerLastPrice[0];
                                    TempLine.PRICE = _lastPrice.NET_PRICE;
                                }
                            }
                            #endregion

                            #region Discounts
                            // When sales conditions are enabled, item-level conditions (TYPE 3)
                            // are matched by customer, item and pay plan. Up to six returned rates
                            // fill DISC1_RATE to DISC6_RATE in order; missing positions become 0
                            // and rates beyond six are ignored.
                            if (general.UseSaleCondition)
                            {
                                eSalesConditionSP _sSp = new eSalesConditionSP();
                                _sSp.CUSTOMER_CODE = sData.ActiveFiche.CustomerCode;
                                _sSp.CUSTOMER_SPECODE = sData.ActiveFiche.CustomerSpecode;

                                _sSp.ITEM_CODE = Card.CODE;
                                _sSp.ITEM_SPECODE = Card.SPECODE;

                                ePayPlan payPlan = gnrl.GetPayPlan(tFiche.PAYMENT_REF);
                                if (payPlan != null)
                                {
                                    _sSp.PAYPLAN_CODE = payPlan.CODE;
                                    _sSp.PAYPLAN_SPECODE = payPlan.SPECODE;
                                }
                                _sSp.TYPE = 3;

                                List<double> conditionDiscList = stock.GetSalesCondition(_sSp);
                                if (conditionDiscList != null && conditionDiscList.Count > 0)
                                {
                                    TempLine.DISC1_RATE = conditionDiscList.Count >= 1 ? conditionDiscList[0] : 0;
                                    TempLine.DISC2_RATE = conditionDiscList.Count >= 2 ? conditionDiscList[1] : 0;
                                    TempLine.DISC3_RATE = conditionDiscList.Count >= 3 ? conditionDiscList[2] : 0;
                                    TempLine.DISC4_RATE = conditionDiscList.Count >= 4 ? conditionDiscList[3] : 0;
                                    TempLine.DISC5_RATE = conditionDiscList.Count >= 5 ? conditionDiscList[4] : 0;
                                    TempLine.DISC6_RATE = conditionDiscList.Count >= 6 ? conditionDiscList[5] : 0;
                                }
                            }

                            // The fiche's general discount rate becomes DISC1_RATE only when no
                            // condition discount was set and the fiche's DISC_TYPE is 1. This
                            // complements SetTempFiche, which writes that rate at fiche level when
                            // DISC_TYPE is 0.
                            if (TempLine.DISC1_RATE + TempLine.DISC2_RATE + TempLine.DISC3_RATE + TempLine.DISC4_RATE + TempLine.DISC5_RATE + TempLine.DISC6_RATE == 0 && tFiche.GEN_DISC_RATE > 0 && tFiche.DISC_TYPE == 1)
                            {
                                TempLine.DISC1_RATE = tFiche.GEN_DISC_RATE;
                            }
                            #endregion

                            #region Authorize Control
                            // For InputOutput 4 under the maximum-discount rule, only the first
                            // discount is kept. PrepareTempLineForSave compares DISC1_RATE alone
                            // against MaxDiscRate.
                            if (activeFiche.InputOutput == 4 && _Auth.ApplyMaxDiscount)
                            {
                                TempLine.DISC2_RATE = 0;
                                TempLine.DISC3_RATE = 0;
                                TempLine.DISC4_RATE = 0;
                                TempLine.DISC5_RATE = 0;
                                TempLine.DISC6_RATE = 0;
                            }
                            #endregion

                            #region Currency
                            // Currency fields follow the fiche's line exchange type. Local
                            // currency: no transaction currency, PRRATE 1, and PRPRICE equal to
                            // the price. Transaction and reference currency: the fiche's currency
                            // and rate are copied, PRRATE is 1 when the currency is 0 or the
                            // default, and PRPRICE is left 0. Any other exchange type leaves all
                            // of them unset.
                            switch (tFiche.LINEEXCTYP)
                            {
                                case (int)Model.Enums.stockPriceType.Local_Currency:
                                    TempLine.TRCURR = 0;
                                    TempLine.TRRATE = 0;

                                    TempLine.PRCURR = 0;
                                    TempLine.PRRATE = 1;
                                    TempLine.PRPRICE = TempLine.PRICE;

                                    TempLine.PRCURRCODE = _General.DefaultCurrencyCode;
                                    break;

                                case (int)Model.Enums.stockPriceType.Transaction_Currency:
                                    TempLine.TRCURR = tFiche.TRCURR;
                                    TempLine.TRRATE = tFiche.TRRATE;

                                    TempLine.PRCURR = tFiche.TRCURR;
                                    if (TempLine.TRCURR == 0 || TempLine.TRCURR == _General.DefaultCurrencyNo)
                                    {
                                        TempLine.PRRATE = 1;
                                    }
                                    else
                                    {
                                        TempLine.PRRATE = tFiche.TRRATE;
                                    }
                                    TempLine.PRPRICE = 0;

                                    TempLine.PRCURRCODE = tFiche.TRCURRCODE;
                                    break;

                                case (int)Model.Enums.stockPriceType.Ref_Currency:
                                    TempLine.TRCURR = tFiche.TRCURR;
                                    TempLine.TRRATE = tFiche.TRRATE;

                                    TempLine.PRCURR = tFiche.TRCURR;
                                    if (TempLine.TRCURR == 0 || TempLine.TRCURR == _General.DefaultCurrencyNo)
                                    {
                                        TempLine.PRRATE = 1;
                                    }
                                    else
                                    {
                                        TempLine.PRRATE = tFiche.TRRATE;
                                    }
                                    TempLine.PRPRICE = 0;

                                    TempLine.PRCURRCODE = tFiche.TRCURRCODE;
                                    break;
                            }
                            #endregion

                            TempLine.TRACKTYPE = Card.TRACKTYPE;

                            TempLine.STOCKREF = Card.LOGICALREF;
                            TempLine.STOCK_CODE = Card.CODE;
                            TempLine.STOCK_NAME = Card.NAME;
                            TempLine.CARDTYPE = Card.CARDTYPE;

                            // The warehouse fields come from the stored fiche header and the
                            // salesman reference from the active user, so every line prepared for
                            // a fiche shares them.
                            TempLine.SOURCEINDEX = tFiche.WAREHOUSE_NUMBER;
                            TempLine.SOURCECOSTGRP = tFiche.WAREHOUSE_COST_GROUP;
                            TempLine.SOURCE_NAME = tFiche.WAREHOUSE_CODE;
                            TempLine.LINEEXP = "";
                            TempLine.SOURCE_ = sData.ActiveFiche.Source;
                            TempLine.SALESMAN_REF = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                            TempLine.SHELFCODE = Card.SHELFCODE;

                            TempLine.VARIANTREF = Card.VARIANTREF;
                            // The variant code is filled only when the card carries both a variant
                            // reference and its variant list. An unknown reference yields an empty
                            // code.
                            if (TempLine.VARIANTREF > 0 && Card.Variants != null && Card.Variants.Count > 0)
                            {
                                eStockVariant _variant = Card.Variants.FirstOrDefault(c => c.LOGICALREF == TempLine.VARIANTREF);
                                TempLine.VARIANTCODE = _variant == null ? "" : _variant.DETAIL;
                            }

                            TempLine.DONT_RESERVE = auth.DontReserve;

                            // SALES_PRICE is the price reduced by the user's SalesPriceRate
                            // percent. For a PRICE of 200 and a rate of 10 it becomes 180.
                            // PrepareTempLineForSave rejects a discounted price below it when
                            // SalesPriceControl is on.
                            TempLine.SALES_PRICE = TempLine.PRICE;
                            if (TempLine.PRICE > 0 && auth.SalesPriceRate > 0)
                            {
                                double SaleRate = TempLine.PRICE * auth.SalesPriceRate / 100;
                                TempLine.SALES_PRICE -= SaleRate;
                            }
                        }
                    }
                }
            }
            return new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "TempLine", MobileLanguages.Language.Common.lngCommon.OK) { ReturnData = TempLine };
        }

        /// <summary>
        /// Picks one price entry for the active fiche from a stock card's list. It reloads the
        /// fiche and the customer card, filters the list, then tries groups in a fixed order and
        /// returns the first hit. The order is customer code, trading group, customer special codes
        /// 1 to 5, payment plan, cyph code, line unit, then the first remaining entry. It returns
        /// null without an active or stored fiche, or when the list ends up empty.
        /// </summary>
        public async Task<eStockPrice> GetPrice(List<eStockPrice> PriceList, eTempItemLine TempLine)
        {
            using (FicheLocalDB fiche = new FicheLocalDB())
            {
                eStockPrice price = null;
                string CyphCodes = "";

                #region Parameters
                eActiveFiche activeFiche = sData.ActiveFiche;
                if (activeFiche == null)
                    return null;

                eTempFiche tFiche = fiche.GetFicheLocalDB(sData.ActiveFiche.Source, sData.ActiveFiche.FicheID);
                if (tFiche == null)
                    return null;

                eCustomerCard customerCard = null;
                using (PriroVik.SQLiteManager.Customer.CustomerLocalDB cldb = new PriroVik.SQLiteManager.Customer.CustomerLocalDB())
                {
                    // The customer card is read locally first and requested through
                    // wCustomerManager otherwise. It is needed only for its card definition's
                    // special codes; when neither source returns it, those five groups are
                    // skipped.
                    customerCard = cldb.customerCardDetail(tFiche.CUSTOMER_ID, tFiche.CUSTOMERCODE);
                    if (customerCard == null)
                    {
                        using (PriroVik.Worker.Customer.wCustomerManager wCm = new PriroVik.Worker.Customer.wCustomerManager())
                        {
                            customerCard = await wCm.customerCardDetail(tFiche.CUSTOMER_ID, tFiche.CUSTOMERCODE);
                        }
                    }
                }

                eCustomerCardDefination cardDefinition = null;
                if (customerCard != null)
                {
                    cardDefinition = customerCard.CardDefination;
                }

                // When cyph codes are active for the user, entries carrying a different, non-empty
                // cyph code are removed. RemoveAll changes the list that was passed in, which
                // PrepareTempLine passes as Card.Price, so the card loses those entries too.
                if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                {
                    using (GeneralLocalDB gnrl = new GeneralLocalDB())
                    {
                        CyphCodes = gnrl.CyphCode(new eCyphCode { ModuleName = PriroVik.EntityMain.User.CyphCodes.StockPriceCard }, true);
                    }

                    if (!string.IsNullOrWhiteSpace(CyphCodes))
                    {
                        List<eStockPrice> prList = PriceList.Where(x => x.CYPHCODE != CyphCodes && !string.IsNullOrWhiteSpace(x.CYPHCODE)).ToList();
                        if (prList != null && prList.Count > 0)
                        {
                            PriceList.RemoveAll(x => x.CYPHCODE != CyphCodes && !string.IsNullOrWhiteSpace(x.CYPHCODE));
                        }
                    }
                }
                #endregion     

                #region PriceListControl
                // Entries assigned to another customer are dropped the same way, while entries
                // with an empty CUSTOMERCODE stay as general prices. After both filters, only
                // general entries and entries for this customer and cyph code remain.
                if (PriceList != null && PriceList.Count > 0)
                {
                    List<eStockPrice> prList = PriceList.Where(x => x.CUSTOMERCODE != activeFiche.CustomerCode && !string.IsNullOrWhiteSpace(x.CUSTOMERCODE)).ToList();
                    if (prList != null && prList.Count > 0)
                    {
                        PriceList.RemoveAll(x => x.CUSTOMERCODE != activeFiche.CustomerCode && !string.IsNullOrWhiteSpace(x.CUSTOMERCODE));
                    }
                }
                #endregion

                #region Get Price and Priority

                // Every group below uses one rule. It sorts the group's entries by PRIORITY
                // ascending and takes the only entry if there is one. Otherwise it takes the entry
                // whose PAYPLAN_REF equals the fiche's payment reference, and failing that the
                // lowest PRIORITY value. For example, with priorities 3 and 1 where only the 3
                // entry matches the payment plan, that entry wins; with no match the 1 entry wins.
                // tp records whether a group has matched.
                List<eStockPrice> pList = null;
                eStockPrice tp = null;

                if (PriceList != null && PriceList.Count > 0)
                {
                    // The customer group tries the payment-plan match even when PAYMENT_REF is 0,
                    // whereas the later groups go straight to the lowest priority in that case.
                    pList = PriceList.Where(f => f.CUSTOMERCODE == activeFiche.CustomerCode).ToList();
                    if (pList != null && pList.Count > 0)
                    {
                        pList = pList.OrderBy(x => x.PRIORITY).ToList();
                        if (pList.Count == 1)
                        {
                            tp = pList[0];
                            price = tp;
                        }
                        else
                        {
                            tp = pList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                            if (tp != null)
                            {
                                price = tp;
                            }
                            else
                            {
                                tp = pList[0];
                                price = tp;
                            }
                        }
                    }

                    // Trading-group entries are matched on TIG against the fiche's TRADING_GRP.
                    // They are tried only when no customer entry matched and the fiche has a
                    // trading group.
                    if (tp == null && !string.IsNullOrWhiteSpace(tFiche.TRADING_GRP))
                    {
                        pList = PriceList.Where(f => f.TIG == tFiche.TRADING_GRP).ToList();
                        if (pList != null && pList.Count > 0)
                        {
                            pList = pList.OrderBy(x => x.PRIORITY).ToList();
                            if (pList.Count == 1)
                            {
                                tp = pList[0];
                                price = tp;
                            }
                            else if (tFiche.PAYMENT_REF > 0)
                            {
                                tp = pList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                                if (tp != null)
                                {
                                    price = tp;
                                }
                                else
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                            }
                            else
                            {
                                tp = pList[0];
                                price = tp;
                            }
                        }
                    }

                    // The customer card definition's special codes are tried one after another.
                    // Each is used only if the earlier groups found nothing and the code is not
                    // blank.
                    if (cardDefinition != null)
                    {
                        #region SPECODE
                        if (tp == null && !string.IsNullOrWhiteSpace(cardDefinition.SPECODE))
                        {
                            pList = PriceList.Where(f => f.SPECODE == cardDefinition.SPECODE).ToList();
                            if (pList != null && pList.Count > 0)
                            {
                                pList = pList.OrderBy(x => x.PRIORITY).ToList();
                                if (pList.Count == 1)
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                                else if (tFiche.PAYMENT_REF > 0)
                                {
                                    tp = pList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                                    if (tp != null)
                                    {
                                        price = tp;
                                    }
                                    else
                                    {
                                        tp = pList[0];
                                        price = tp;
                                    }
                                }
                                else
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                            }
                        }

                        if (tp == null && !string.IsNullOrWhiteSpace(cardDefinition.SPECODE2))
                        {
                            pList = PriceList.Where(f => f.SPECODE2 == cardDefinition.SPECODE2).ToList();
                            if (pList != null && pList.Count > 0)
                            {
                                pList = pList.OrderBy(x => x.PRIORITY).ToList();
                                if (pList.Count == 1)
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                                else if (tFiche.PAYMENT_REF > 0)
                                {
                                    tp = pList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                                    if (tp != null)
                                    {
                                        price = tp;
                                    }
                                    else
                                    {
                                        tp = pList[0];
                                        price = tp;
                                    }
                                }
                                else
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                            }
                        }

                        if (tp == null && !string.IsNullOrWhiteSpace(cardDefinition.SPECODE3))
                        {
                            pList = PriceList.Where(f => f.SPECODE3 == cardDefinition.SPECODE3).ToList();
                            if (pList != null && pList.Count > 0)
                            {
                                pList = pList.OrderBy(x => x.PRIORITY).ToList();
                                if (pList.Count == 1)
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                                else if (tFiche.PAYMENT_REF > 0)
                                {
                                    tp = pList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                                    if (tp != null)
                                    {
                                        price = tp;
                                    }
                                    else
                                    {
                                        tp = pList[0];
                                        price = tp;
                                    }
                                }
                                else
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                            }
                        }

                        if (tp == null && !string.IsNullOrWhiteSpace(cardDefinition.SPECODE4))
                        {
                            pList = PriceList.Where(f => f.SPECODE4 == cardDefinition.SPECODE4).ToList();
                            if (pList != null && pList.Count > 0)
                            {
                                pList = pList.OrderBy(x => x.PRIORITY).ToList();
                                if (pList.Count == 1)
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                                else if (tFiche.PAYMENT_REF > 0)
                                {
                                    tp = pList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                                    if (tp != null)
                                    {
                                        price = tp;
                                    }
                                    else
                                    {
                                        tp = pList[0];
                                        price = tp;
                                    }
                                }
                                else
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                            }
                        }

                        if (tp == null && !string.IsNullOrWhiteSpace(cardDefinition.SPECODE5))
                        {
                            pList = PriceList.Where(f => f.SPECODE5 == cardDefinition.SPECODE5).ToList();
                            if (pList != null && pList.Count > 0)
                            {
                                pList = pList.OrderBy(x => x.PRIORITY).ToList();
                                if (pList.Count == 1)
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                                else if (tFiche.PAYMENT_REF > 0)
                                {
                                    tp = pList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                                    if (tp != null)
                                    {
                                        price = tp;
                                    }
                                    else
                                    {
                                        tp = pList[0];
                                        price = tp;
                                    }
                                }
                                else
                                {
                                    tp = pList[0];
                                    price = tp;
                                }
                            }
                        }
                        #endregion
                    }

                    // The remaining fallbacks take the first entry in list order, not sorted by
                    // priority: a matching payment plan, then the user's cyph code, then the
                    // line's UOMREF, and finally simply the first entry. A non-empty list
                    // therefore always yields a price.
                    if (tp == null && tFiche.PAYMENT_REF > 0)
                    {
                        tp = PriceList.FirstOrDefault(f => f.PAYPLAN_REF == tFiche.PAYMENT_REF);
                        if (tp != null)
                        {
                            price = tp;
                        }
                    }

                    if (tp == null && !string.IsNullOrWhiteSpace(CyphCodes))
                    {
                        tp = PriceList.FirstOrDefault(f => f.CYPHCODE == CyphCodes);
                        if (tp != null)
                        {
                            price = tp;
                        }
                    }

                    if (tp == null)
                    {
                        tp = PriceList.FirstOrDefault(f => f.UOMREF == TempLine.UOMREF);
                        if (tp != null)
                        {
                            price = tp;
                        }
                    }

                    if (tp == null)
                    {
                        if (PriceList.Count > 0)
                        {
                            price = PriceList[0];
                        }
                    }
                }
                #endregion

                return price;
            }
        }
        /// <summary>
        /// Validates a new or edited item line against the active fiche and builds the line to
        /// save, with all totals computed. It returns either a new eTempItemLine or a Failed result
        /// with the reason, and success can carry IsWarning with collected warnings. _isUpdate is
        /// used only by the prepayment check. lineType is stored on the result and selects the
        /// normal-line checks. SerialNumbers are checked for serial- and lot-tracked items.
        /// </summary>
        public async Task<eOperationResult<eTempItemLine>> PrepareTempLineForSave(eStockCard Card, eTempItemLine e, bool _isUpdate, int lineType, List<eStockSerialNumber> SerialNumbers)
        {
            using (FicheLocalDB fiche = new FicheLocalDB())
            {
                using (wStockManager stockManager = new wStockManager())
                {

                    eOperationResult<eTempItemLine> Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", "");

                    #region Variables
                    double Price = 0;
                    double Amount = 0;

                    double TOTAL = 0;

                    double VAT = 0;
                    double VATMAT = 0;
                    double LineTotal = 0;
                    double NetPrice = 0;
                    double NetTotal = 0;

                    double DISC1_RATE = 0;
                    double DISC2_RATE = 0;
                    double DISC3_RATE = 0;
                    double DISC4_RATE = 0;
                    double DISC5_RATE = 0;
                    double DISC6_RATE = 0;
                    double DISC_TOTAL = 0;

                    double DISC1_TOTAL = 0;
                    double DISC2_TOTAL = 0;
                    double DISC3_TOTAL = 0;
                    double DISC4_TOTAL = 0;
                    double DISC5_TOTAL = 0;
                    double DISC6_TOTAL = 0;

                    bool isWarning = false;
                    string WarningMessage = "";

                    eGeneralSettings general = _General;
                    eAuthorization auth = _Auth;

                    if (general == null)
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Genel Ayarlar", MobileLanguages.Language.Common.lngCommon.GeneralSettingsNotFound) { ReturnData = null };

                    if (auth == null)
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Kullanıcı yetkileri", MobileLanguages.Language.Common.lngCommon.UserAuthorizeNotFound) { ReturnData = null };

                    eActiveFiche activeFiche = sData.ActiveFiche;
                    if (activeFiche == null)
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Aktif Fiş", MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound) { ReturnData = null };

                    eTempFiche tFiche = fiche.GetFicheLocalDB(sData.ActiveFiche.Source, sData.ActiveFiche.FicheID);
                    if (tFiche == null)
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Aktif Fiş", MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound) { ReturnData = null };
                    #endregion

                    #region Prepare Values
                    // A quantity of 0 or less always fails, before any other check.
                    Amount = e.AMOUNT;

                    if (Amount <= 0)
                    {
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Miktarı", MobileLanguages.Language.Stock.lngStockMessage.ZeroQuantityError) { ReturnData = null };
                    }

                    Price = e.PRICE;
                    #endregion

                    #region Settings Control
                    // A zero or negative price is checked for every lineType except 1.
                    // EmptyPriceControl 1 rejects the line, 2 adds a warning and continues, and
                    // other values accept it silently.
                    if (lineType != 1 && Price <= 0)
                    {
                        switch (general.EmptyPriceControl)
                        {
                            case 1:
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Fiyatı", MobileLanguages.Language.Stock.lngStockMessage.ZeroPriceError) { ReturnData = null };

                            case 2:
                                isWarning = true;
                                WarningMessage = MobileLanguages.Language.Stock.lngStockMessage.ZeroPriceError + "\n";
                                break;
                        }
                    }

                    // IOCODE stays 0 for lines that are not normal lines, which disables the
                    // balance, prepayment and authorization checks below, since they all test
                    // IOCODE == 4.
                    int IOCODE = 0;
                    if (lineType == (int)eTempLineType.Normal)
                    {
                        IOCODE = activeFiche.InputOutput;

                        // The maximum-discount limit is checked against DISC1_RATE only,
                        // consistent with PrepareTempLine clearing DISC2 to DISC6 under the same
                        // rule.
                        if (IOCODE == 4 && _Auth.ApplyMaxDiscount && e.DISC1_RATE > _Auth.MaxDiscRate)
                        {
                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün İskontosu", MobileLanguages.Language.Stock.lngStockMessage.MaxDiscountError) { ReturnData = null };

                        }

                        e.UINFO1 = e.UINFO1 == 0 ? 1 : e.UINFO1;

                        // salesAmount converts the entered quantity into reference units; for
                        // example, 2 boxes with UINFO1 1 and UINFO2 12 give 24. Only UINFO1 is
                        // normalized at this point, and UINFO2 is used as stored.
                        double salesAmount = Amount * e.UINFO2 / e.UINFO1;

                        // Stock balance is checked for IOCODE 4 when NegativeBalCont is 1 (reject)
                        // or 2 (warn). Invoices and waybills (Source 1 or 2) are always checked;
                        // other sources are checked only with ApplyBalanceForOrder.
                        if (IOCODE == 4)
                        {
                            if (general.NegativeBalCont == 1 || general.NegativeBalCont == 2)
                            {
                                bool add = false;
                                if (activeFiche.Source == 1 || activeFiche.Source == 2)
                                {
                                    add = true;
                                }
                                else
                                {
                                    add = general.ApplyBalanceForOrder;
                                }
                                if (add)
                                {
                                    // The quantity already listed on the fiche for this stock code
                                    // is combined with the new one. When editing, the saved line's
                                    // quantity in reference units is subtracted so it is not
                                    // counted twice. For example, 30 listed, an edited line that
                                    // held 10, and a new salesAmount of 24 give a total of 30 - 10
                                    // + 24 = 44, which is compared with the available balance.
                                    double totalAmountInList = fiche.totalAmountInList(e.STOCK_CODE); ;
                                    double total = 0;
                                    double def = 0;
                                    if (e.ID > 0)
                                    {
                                        eTempItemLine dLine = fiche.GetLine(activeFiche.FicheID, e.ID);
                                        if (dLine != null)
                                        {
                                            def = dLine.AMOUNT * dLine.UINFO2 / dLine.UINFO1;
                                        }
                                    }
                                    totalAmountInList -= def;
                                    total = totalAmountInList + salesAmount;

                                    eStockBalanceSP balanceSP = new eStockBalanceSP();
                                    balanceSP.StockRef = e.STOCKREF;
                                    // A NegativeBalanceControlArea of 0 sends -1 as the warehouse
                                    // number instead of the line's warehouse. The control type is
                                    // passed through unchanged.
                                    balanceSP.WarehouseNumber = general.NegativeBalanceControlArea == 0 ? -1 : e.SOURCEINDEX;
                                    balanceSP.NegativeBalanceControlType = general.NegativeBalanceControlType;

                                    // The balance comes from wStockManager.StockBalance. This call
                                    // and VariantBalance below are the only awaited operations in
                                    // this method.
                                    double iSBalance = await stockManager.StockBalance(balanceSP);
                                    if (iSBalance < total)
                                    {
                                        // The message shows the available balance and the
                                        // shortfall; for a balance of 40 and a total of 44 the
                                        // shortfall shown is 4. With NegativeBalCont 2, the
                                        // message is appended to the warnings and checking
                                        // continues.
                                        string errorMsg = MobileLanguages.Language.Stock.lngStockMessage.QuantityIsnotEnough + "\n(" + MobileLanguages.Language.Main.lngMain.Available + " : " + iSBalance.ToString() + ") \n(" + MobileLanguages.Language.Stock.lngStock.MoreQuantity + " : " + (total - iSBalance).ToString() + ")\n";
                                        switch (general.NegativeBalCont)
                                        {
                                            case 1:
                                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Bakiyesi", errorMsg) { ReturnData = null };

                                            case 2:
                                                isWarning = true;
                                                WarningMessage += errorMsg;
                                                break;
                                        }
                                    }

                                    // Configurable cards under variant balance control repeat the
                                    // same check per variant, using the listed total for the
                                    // variant and VariantBalance. The edited line's previous
                                    // quantity is subtracted again.
                                    if (Card.CANCONFIGURE == 1 && general.ApplyBalanceForVariant)
                                    {
                                        totalAmountInList = fiche.totalVariantAmountInList(e.STOCK_CODE, e.VARIANTREF);
                                        def = 0;
                                        if (e.ID > 0)
                                        {
                                            eTempItemLine dLine = fiche.GetLine(activeFiche.FicheID, e.ID);
                                            if (dLine != null)
                                            {
                                                def = dLine.AMOUNT * dLine.UINFO2 / dLine.UINFO1;
                                            }
                                        }
                                        totalAmountInList -= def;
                                        total = totalAmountInList + salesAmount;

                                        eStockVariantSP variantSP = new eStockVariantSP();
                                        variantSP.StockRef = e.STOCKREF;
                                        variantSP.VariantRef = e.VARIANTREF;
                                        variantSP.WarehouseNumber = general.NegativeBalanceControlArea == 0 ? -1 : e.SOURCEINDEX;
                                        variantSP.NegativeBalanceControlType = general.NegativeBalanceControlType;

                                        iSBalance = await stockManager.VariantBalance(variantSP);
                                        if (iSBalance < total)
                                        {
                                            string errorMsg = MobileLanguages.Language.Stock.lngStockMessage.VariantQuantityIsnotEnough + "\n(" + MobileLanguages.Language.Main.lngMain.Available + " : " + iSBalance.ToString() + ") \n(" + MobileLanguages.Language.Stock.lngStock.MoreQuantity + " : " + (total - iSBalance).ToString() + ")\n";
                                            switch (general.NegativeBalCont)
                                            {
                                                case 1:
                                                    return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Bakiyesi", errorMsg) { ReturnData = null };

                                                case 2:
                                                    isWarning = true;
                                                    WarningMessage += errorMsg;
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Outside Source 3 fiches, items tracked per serial number need exactly
                        // one serial entry per reference unit, so 24 units need 24 entries; an
                        // empty list also fails. Each serial is checked with isSerialNumberUsed
                        // for this fiche and line number, and the first one in use rejects the
                        // line, with its code in the message.
                        if (e.TRACKTYPE == (int)eTempTrackType.EachSerialNumberRecord && activeFiche.Source != 3)
                        {
                            if (SerialNumbers != null && SerialNumbers.Count > 0)
                            {
                                if (salesAmount != SerialNumbers.Count)
                                {
                                    return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", MobileLanguages.Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                                }

                                for (int z = 0; z < SerialNumbers.Count; z++)
                                {
                                    if (fiche.isSerialNumberUsed(sData.ActiveFiche.FicheID, e.LINE_NUMBER, SerialNumbers[z]))
                                    {
                                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", MobileLanguages.Language.Stock.lngStockMessage.SerialNumberUsedInSameDocument + " [ " + SerialNumbers[z].CODE + " ] ") { ReturnData = null };

                                    }
                                }
                            }
                            else
                            {
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", MobileLanguages.Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                            }
                        }

                        // Outside Source 3, lot-tracked items need a non-empty lot list. For
                        // TRCODE other than 1, 2 and 3, the delivered amounts must add up to the
                        // reference quantity. Also, for each lot, LotNumberAmountTotal plus the
                        // new delivery may not exceed its REM_AMOUNT; a total of 7 plus a delivery
                        // of 4 against 10 fails. For TRCODE 1, 2 and 3 only the non-empty check
                        // applies.
                        if (e.TRACKTYPE == (int)eTempTrackType.LotNumberRecord && activeFiche.Source != 3)
                        {
                            if (SerialNumbers != null && SerialNumbers.Count > 0)
                            {
                                if (tFiche.TRCODE != 1 && tFiche.TRCODE != 2 && tFiche.TRCODE != 3)
                                {
                                    double sNumberAmount = SerialNumbers.Sum(v => v.DELV_AMOUNT);
                                    if (salesAmount != sNumberAmount)
                                    {
                                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", MobileLanguages.Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                                    }

                                    for (int z = 0; z < SerialNumbers.Count; z++)
                                    {
                                        double RemAmount = SerialNumbers[z].REM_AMOUNT;
                                        double DeliveryAmount = SerialNumbers[z].DELV_AMOUNT;
                                        if (fiche.LotNumberAmountTotal(sData.ActiveFiche.FicheID, SerialNumbers[z], e.LINE_NUMBER) + DeliveryAmount > RemAmount)
                                        {
                                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", MobileLanguages.Language.Stock.lngStockMessage.LotNumberUsedInSameDocument + MobileLanguages.Language.Fiche.lngFicheMessage.MoreDeliveryErrorMessage + " [ " + SerialNumbers[z].CODE + " ] ") { ReturnData = null };

                                        }
                                    }
                                }
                            }
                            else
                            {
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", MobileLanguages.Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                            }
                        }

                        // A configurable card must carry a variant reference of at least 1.
                        if (Card.CANCONFIGURE == 1 && e.VARIANTREF < 1)
                        {
                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Variant", MobileLanguages.Language.Stock.lngStockMessage.VariantCannotBlank) { ReturnData = null };

                        }
                    }

                    // With CalculateItemSize, weights and volumes are scaled by the quantity in
                    // reference units. They come from the reference unit when UseItemUnitArea is
                    // set and from the card otherwise. If the card has no reference unit, the
                    // values already on e are kept. This step also normalizes UINFO2 to 1 when it
                    // is 0.
                    if (general.CalculateItemSize)
                    {
                        eStockUnit RefUnit = Card.Units.FirstOrDefault(x => x.UINFO1 == 1 && x.UINFO2 == 1);
                        if (RefUnit != null)
                        {
                            e.UINFO1 = e.UINFO1 == 0 ? 1 : e.UINFO1;
                            e.UINFO2 = e.UINFO2 == 0 ? 1 : e.UINFO2;

                            double CardAmount = Amount * e.UINFO2 / e.UINFO1;
                            if (general.UseItemUnitArea)
                            {
                                e.ITEM_WEIGHT = RefUnit.WEIGHT * CardAmount;
                                e.ITEM_GROSS_WEIGHT = RefUnit.GROSS_WEIGHT * CardAmount;
                                e.ITEM_SIZE = RefUnit.VOLUME * CardAmount;
                                e.ITEM_GROSS_SIZE = RefUnit.GROSS_VOLUME * CardAmount;
                            }
                            else
                            {
                                e.ITEM_WEIGHT = Card.WEIGHT * CardAmount;
                                e.ITEM_GROSS_WEIGHT = Card.GROSS_WEIGHT * CardAmount;
                                e.ITEM_SIZE = Card.VOLUME * CardAmount;
                                e.ITEM_GROSS_SIZE = Card.GROSS_VOLUME * CardAmount;
                            }
                        }
                    }

                    // TRCODE 26 forces VAT to 0 here as well, whatever VAT the incoming line
                    // carried.
                    if (activeFiche.TRCODE == 26)
                    {
                        e.VAT = 0;
                    }
                    #endregion

                    #region Positions
                    VAT = e.VAT;

                    DISC1_RATE = e.DISC1_RATE;
                    DISC2_RATE = e.DISC2_RATE;
                    DISC3_RATE = e.DISC3_RATE;
                    DISC4_RATE = e.DISC4_RATE;
                    DISC5_RATE = e.DISC5_RATE;
                    DISC6_RATE = e.DISC6_RATE;

                    // A promotion line must point to its main product through PROM_LINE_NUMBER.
                    // Once accepted, it gets a first-level discount of 100% with the other five
                    // cleared, so its whole gross price is discounted.
                    if (e.LINETYPE == (int)eTempLineType.Promotion && e.PROM_LINE_NUMBER == 0)
                    {
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Promosyon Satırı", MobileLanguages.Language.Fiche.lngFicheMessage.MainProductHasnotbeenSelected) { ReturnData = null };
                    }

                    if (e.LINETYPE == (int)eTempLineType.Promotion)
                    {
                        DISC1_RATE = 100;
                        DISC2_RATE = 0;
                        DISC3_RATE = 0;
                        DISC4_RATE = 0;
                        DISC5_RATE = 0;
                        DISC6_RATE = 0;
                    }

                    // TOTAL is the entered price times the quantity, rounded to TotalDecimal, so
                    // it still includes VAT when VAT_INC is 1. T_TOTAL below uses the VAT-free
                    // gross price instead.
                    TOTAL = Math.Round(Price * Amount, general.TotalDecimal);

                    double GrossPrice = Price;
                    double T_NetPrice = 0;

                    // Discounts are always computed on the VAT-free unit price: a VAT-inclusive
                    // price is first divided by (1 + VAT/100).
                    if (e.VAT_INC == 1)
                    {
                        GrossPrice = Price / (1 + VAT / 100);
                    }

                    double TPrice = GrossPrice;

                    // The six discounts cascade, each applied to what the previous one left.
                    // Example: Price 100, VAT 20, VAT_INC 1, DISC1 10, DISC2 5, Amount 3, two
                    // decimals. GrossPrice is 83.333; DISC1 takes 8.333 and leaves 75; DISC2 takes
                    // 3.75 and leaves 71.25.
                    DISC1_TOTAL = TPrice * DISC1_RATE / 100;
                    TPrice -= DISC1_TOTAL;

                    DISC2_TOTAL = TPrice * DISC2_RATE / 100;
                    TPrice -= DISC2_TOTAL;

                    DISC3_TOTAL = TPrice * DISC3_RATE / 100;
                    TPrice -= DISC3_TOTAL;

                    DISC4_TOTAL = TPrice * DISC4_RATE / 100;
                    TPrice -= DISC4_TOTAL;

                    DISC5_TOTAL = TPrice * DISC5_RATE / 100;
                    TPrice -= DISC5_TOTAL;

                    DISC6_TOTAL = TPrice * DISC6_RATE / 100;
                    TPrice -= DISC6_TOTAL;

                    // The per-unit discount total is rounded before the net price is derived from
                    // it, and each discount is then scaled by the quantity. Continuing the
                    // example: DISC_TOTAL 12.08, NetPrice 71.25, the quantity DISC_TOTAL 36.24,
                    // DISC1_TOTAL 25.00 and DISC2_TOTAL 11.25.
                    DISC_TOTAL = Math.Round(DISC1_TOTAL + DISC2_TOTAL + DISC3_TOTAL + DISC4_TOTAL + DISC5_TOTAL + DISC6_TOTAL, general.TotalDecimal);

                    NetPrice = Math.Round(GrossPrice - DISC_TOTAL, general.PriceDecimal);

                    DISC_TOTAL = Math.Round(DISC_TOTAL * Amount, general.TotalDecimal);

                    DISC1_TOTAL = Math.Round(DISC1_TOTAL * Amount, general.TotalDecimal);
                    DISC2_TOTAL = Math.Round(DISC2_TOTAL * Amount, general.TotalDecimal);
                    DISC3_TOTAL = Math.Round(DISC3_TOTAL * Amount, general.TotalDecimal);
                    DISC4_TOTAL = Math.Round(DISC4_TOTAL * Amount, general.TotalDecimal);
                    DISC5_TOTAL = Math.Round(DISC5_TOTAL * Amount, general.TotalDecimal);
                    DISC6_TOTAL = Math.Round(DISC6_TOTAL * Amount, general.TotalDecimal);

                    // In the example, NetTotal is 213.75 (71.25 × 3), VAT is 42.75, LineTotal is
                    // 256.50 and T_TOTAL is 250.00. NetTotal is stored both as the net total and
                    // as the VAT base.
                    NetTotal = Math.Round(NetPrice * Amount, general.TotalDecimal);

                    VATMAT = Math.Round(NetTotal * VAT / 100, general.TotalDecimal);

                    LineTotal = Math.Round(VATMAT + NetTotal, general.TotalDecimal);

                    T_NetPrice = Math.Round(GrossPrice * Amount, general.TotalDecimal);
                    #endregion

                    #region Prepaid Sales Control
                    // Prepaid sales (IOCODE 4, enabled in settings and active on the fiche) must
                    // stay within PREPAYMENT_REMAINED. The new line's net value comes from
                    // stockManager.CalculateNetPrice, given only the non-zero discount rates,
                    // multiplied by the quantity.
                    if (IOCODE == 4 && general.EnablePrepaidSales && tFiche.PREPAYMENT_ACTIVE)
                    {
                        List<double> discList = new List<double>();

                        if (DISC1_RATE > 0) { discList.Add(DISC1_RATE); }
                        if (DISC2_RATE > 0) { discList.Add(DISC2_RATE); }
                        if (DISC3_RATE > 0) { discList.Add(DISC3_RATE); }
                        if (DISC4_RATE > 0) { discList.Add(DISC4_RATE); }
                        if (DISC5_RATE > 0) { discList.Add(DISC5_RATE); }
                        if (DISC6_RATE > 0) { discList.Add(DISC6_RATE); }

                        double allTotalNetPrice = 0; ;
                        double allTotalVat = 0;

                        double totalNetPrice = 0;
                        double totalVat = 0;

                        double totalVatIncluded = 0;

                        double calcTotalVat = 0;


                        double totalNetPriceRemove = 0;
                        double totalVatRemove = 0;

                        totalNetPrice = stockManager.CalculateNetPrice(activeFiche.FicheID, Price, discList) * Amount;
                        totalVat = totalNetPrice * VAT / 100;
                        totalVatIncluded = totalNetPrice + totalVat;

                        // When updating a saved line, its stored values are taken off the fiche
                        // totals, so the old version of the line is not counted alongside the new
                        // one.
                        if (_isUpdate && e.ID > 0)
                        {
                            eTempItemLine dLine = fiche.GetLine(activeFiche.FicheID, e.ID);
                            if (dLine != null)
                            {
                                totalNetPriceRemove = dLine.NET_TOTAL;
                                totalVatRemove = dLine.VATMATRAH + dLine.VATAMNT;
                            }
                        }

                        // With PrepaymentVatIncluded, the compared sum is the fiche's NET_TOTAL
                        // minus the old line's VAT base and VAT, plus the new line including VAT.
                        // Otherwise it is the fiche's SUBTOTAL minus the old net total, plus the
                        // new net value. PrepayLimitExceededStatus 1 rejects and 2 warns; both
                        // show the difference as a negative amount with two decimals.
                        if (general.PrepaymentVatIncluded)
                        {
                            allTotalNetPrice = tFiche.NET_TOTAL - totalVatRemove;
                            allTotalVat = totalVatIncluded;
                        }
                        else
                        {
                            allTotalNetPrice = tFiche.SUBTOTAL - totalNetPriceRemove;
                            allTotalVat = totalNetPrice;
                        }

                        calcTotalVat = allTotalNetPrice + allTotalVat;

                        if (calcTotalVat > tFiche.PREPAYMENT_REMAINED)
                        {
                            switch (general.PrepayLimitExceededStatus)
                            {
                                case 1:
                                    return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ön Ödeme Bakiyesi", MobileLanguages.Language.Fiche.lngFicheMessage.PrepaymantBalanceNotEnough + " (" + (tFiche.PREPAYMENT_REMAINED - calcTotalVat).ToString("N2") + " )") { ReturnData = null };

                                case 2:
                                    isWarning = true;
                                    WarningMessage = WarningMessage + MobileLanguages.Language.Fiche.lngFicheMessage.PrepaymantBalanceNotEnough + " (" + (tFiche.PREPAYMENT_REMAINED - calcTotalVat).ToString("N2") + " )";

                                    break;
                            }
                        }
                    }
                    #endregion

                    #region Authorize Control
                    if (lineType == (int)eTempLineType.Normal)
                    {
                        if (IOCODE == 4 && _Auth.MinPriceControl)
                        {

                            // The net price is converted to the reference unit by UINFO1 / UINFO2
                            // and compared with the card's COST_PRICE. For a box of 12 (UINFO1 1,
                            // UINFO2 12) at a net price of 120, the per-unit price of 10 must not
                            // be below the cost price.
                            double calcCostPrice = NetPrice * e.UINFO1 / e.UINFO2;

                            if (calcCostPrice < Card.COST_PRICE)
                            {
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Fiyatı", MobileLanguages.Language.Stock.lngStockMessage.MinCostPriceError + " ( " + Card.COST_PRICE.ToString(sData.PriceDecimal()) + " )") { ReturnData = null };
                            }
                        }

                        if (IOCODE == 4 && _Auth.SalesPriceControl)
                        {
                            // TPrice is the unit price after all six discounts, without VAT. When
                            // the line is VAT-inclusive, VAT is added back with away-from-zero
                            // rounding, and the result may not fall below SALES_PRICE from
                            // PrepareTempLine. In the earlier example, 71.25 plus 20% gives 85.50.
                            double SalePrice = TPrice;
                            if (e.VAT_INC == 1)
                            {
                                SalePrice = Math.Round(SalePrice + (SalePrice * e.VAT / 100), _General.PriceDecimal, MidpointRounding.AwayFromZero);
                            }

                            if (SalePrice < e.SALES_PRICE)
                            {
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Fiyatı", MobileLanguages.Language.Stock.lngStockMessage.MinCostPriceError + " ( " + e.SALES_PRICE.ToString(sData.PriceDecimal()) + " )") { ReturnData = null };
                            }
                        }
                    }
                    #endregion

                    // Only the fields assigned below reach the saved line, and anything else set
                    // on e is dropped. GEN_DISC_TOTAL always starts at 0, and IO_CODE records the
                    // IOCODE used by the checks.
                    eTempItemLine tempItem = new eTempItemLine();
                    tempItem.ID = e.ID;
                    tempItem.LINETYPE = lineType;
                    tempItem.LINE_NUMBER = e.LINE_NUMBER;
                    tempItem.FICHE_ID = activeFiche.FicheID;
                    tempItem.SOURCE_ = activeFiche.Source;
                    tempItem.STOCKREF = e.STOCKREF;
                    tempItem.STOCK_CODE = e.STOCK_CODE;
                    tempItem.STOCK_NAME = e.STOCK_NAME;
                    tempItem.CARDTYPE = e.CARDTYPE;
                    tempItem.IO_CODE = IOCODE;

                    tempItem.UOMREF = e.UOMREF;
                    tempItem.USREF = e.USREF;
                    tempItem.UNIT_NAME = e.UNIT_NAME;

                    tempItem.UINFO1 = e.UINFO1;
                    tempItem.UINFO2 = e.UINFO2;

                    // The barcode and first special code are cut to 17 characters and the second
                    // special code to 38. These three strings are read directly, so they must not
                    // be null.
                    tempItem.BARCODE = e.BARCODE.Length >= 17 ? e.BARCODE.Substring(0, 17) : e.BARCODE;
                    tempItem.SPECODE1 = e.SPECODE1.Length >= 17 ? e.SPECODE1.Substring(0, 17) : e.SPECODE1;
                    tempItem.SPECODE2 = e.SPECODE2.Length >= 38 ? e.SPECODE2.Substring(0, 38) : e.SPECODE2;

                    tempItem.AMOUNT = Amount;
                    tempItem.PRICE = Price;
                    tempItem.TOTAL = TOTAL;
                    tempItem.T_TOTAL = T_NetPrice;

                    tempItem.LINEEXP = e.LINEEXP;

                    tempItem.VAT = VAT;
                    tempItem.DISC1_RATE = DISC1_RATE;
                    tempItem.DISC2_RATE = DISC2_RATE;
                    tempItem.DISC3_RATE = DISC3_RATE;
                    tempItem.DISC4_RATE = DISC4_RATE;
                    tempItem.DISC5_RATE = DISC5_RATE;
                    tempItem.DISC6_RATE = DISC6_RATE;

                    tempItem.DISC1_TOTAL = DISC1_TOTAL;
                    tempItem.DISC2_TOTAL = DISC2_TOTAL;
                    tempItem.DISC3_TOTAL = DISC3_TOTAL;
                    tempItem.DISC4_TOTAL = DISC4_TOTAL;
                    tempItem.DISC5_TOTAL = DISC5_TOTAL;
                    tempItem.DISC6_TOTAL = DISC6_TOTAL;
                    tempItem.GEN_DISC_TOTAL = 0;
                    tempItem.DISC_TOTAL = DISC_TOTAL;

                    tempItem.VATMATRAH = NetTotal;
                    tempItem.VATAMNT = VATMAT;
                    tempItem.LINE_TOTAL = LineTotal;

                    tempItem.NET_TOTAL = NetTotal;
                    tempItem.NET_PRICE = NetPrice;

                    tempItem.SOURCEINDEX = e.SOURCEINDEX;
                    tempItem.SOURCECOSTGRP = e.SOURCECOSTGRP;
                    tempItem.SOURCE_NAME = e.SOURCE_NAME;
                    tempItem.TRACKTYPE = e.TRACKTYPE;
                    tempItem.DELIVERY_CODE = e.DELIVERY_CODE;
                    tempItem.DELIVERY_DATE = e.DELIVERY_DATE;
                    tempItem.SERIAL_NUMBERS = e.SERIAL_NUMBERS;

                    tempItem.ITEM_SIZE = e.ITEM_SIZE;
                    tempItem.ITEM_GROSS_SIZE = e.ITEM_GROSS_SIZE;
                    tempItem.ITEM_WEIGHT = e.ITEM_WEIGHT;
                    tempItem.ITEM_GROSS_WEIGHT = e.ITEM_GROSS_WEIGHT;

                    tempItem.TRCURR = e.TRCURR;
                    tempItem.TRRATE = e.TRRATE;
                    tempItem.PRCURR = e.PRCURR;
                    tempItem.PRRATE = e.PRRATE;
                    tempItem.PRPRICE = e.PRPRICE;
                    tempItem.PRCURRCODE = e.PRCURRCODE;

                    tempItem.SHELFCODE = e.SHELFCODE;
                    tempItem.SALESMAN_REF = e.SALESMAN_REF;

                    tempItem.SECOND_AMOUNT = e.SECOND_AMOUNT;
                    tempItem.SECOND_UINFO1 = e.SECOND_UINFO1;
                    tempItem.SECOND_UINFO2 = e.SECOND_UINFO2;
                    tempItem.SECOND_UNIT_NAME = e.SECOND_UNIT_NAME;

                    tempItem.VAT_INC = e.VAT_INC;

                    tempItem.VARIANTREF = e.VARIANTREF;
                    tempItem.VARIANTCODE = e.VARIANTCODE;

                    tempItem.DONT_RESERVE = e.DONT_RESERVE;

                    tempItem.SALES_PRICE = e.SALES_PRICE;

                    tempItem.PROM_LINE_NUMBER = e.PROM_LINE_NUMBER;

                    // Success can still carry IsWarning with messages from the price, balance and
                    // prepayment checks, joined in the order they were raised.
                    return new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "TempLine", MobileLanguages.Language.Common.lngCommon.OK) { ReturnData = tempItem, IsWarning = isWarning, WarningMessage = WarningMessage };

                }
            }
        }
        /// <summary>
        /// Copies a price entry field by field into a new eStockPrice. CYPHCODE, TIG and the
        /// special-code fields are not copied.
        /// </summary>
        private eStockPrice SetStockPrice(eStockPrice tPrice)
        {
            eStockPrice _Price = new eStockPrice();
            _Price.BEGDATE = tPrice.BEGDATE;
            _Price.CODE = tPrice.CODE;
            _Price.CURRENCY = tPrice.CURRENCY;
            _Price.CURRENCY_NAME = tPrice.CURRENCY_NAME;
            _Price.CUSTOMERCODE = tPrice.CUSTOMERCODE;
            _Price.ENDDATE = tPrice.ENDDATE;
            _Price.NAME = tPrice.NAME;
            _Price.PRICE = tPrice.PRICE;
            _Price.PRIORITY = tPrice.PRIORITY;
            _Price.STOCKREF = tPrice.STOCKREF;
            _Price.TYPE = tPrice.TYPE;
            _Price.UNITNAME = tPrice.UNITNAME;
            _Price.UOMREF = tPrice.UOMREF;
            _Price.VAT_INC = tPrice.VAT_INC;
            _Price.PAYPLAN_REF = tPrice.PAYPLAN_REF;
            return _Price;
        }
        #endregion

        #region FileTransfer
        /// <summary>
        /// Sends a transfer request for the listed modules, with the company and active user, to
        /// TransferFile.TransferDatabase, passing 250 as its second argument. With showMessage the
        /// outcome is shown as a short success or error message; otherwise the result is not
        /// reported.
        /// </summary>
        public async Task FileTransfer(List<string> Modules, bool showMessage)
        {
            using (TransferFile Transfer = new TransferFile())
            {
                eDataTransfer transferData = new eDataTransfer();
                transferData.Company = sData.Company;
                transferData.ModuleName = Modules;
                transferData.User = sData.ActiveUser;
                eOperationResult<eDataTransfer> result = await Transfer.TransferDatabase(transferData, 250);
                if (showMessage)
                {
                    if (result.IsSucceeded)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerUpdateSuccessMessage);
                    }
                    else
                    {
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerUpdateErrorMessage);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Server-only list of common fiches. Unlike FicheList it ignores UsageType, and it returns
        /// null when offline or when the call fails.
        /// </summary>
        public async Task<List<eTempFiche>> CommonFicheList(eTempFicheParameters Parameters)
        {
            List<eTempFiche> ficheList = null;
            eOperationResult<List<eTempFiche>> result = null;

            if (await sData.isServerConnected())
            {
                using (FicheService service = new FicheService())
                {
                    result = await service.CommonFicheList(Parameters);
                    if (result.IsSucceeded)
                        ficheList = JsonConvert.DeserializeObject<List<eTempFiche>>(result.ReturnData.ToString());
                }
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return ficheList;
        }

        /// <summary>
        /// Fetches one common fiche by ID from the server, returning null when offline or on
        /// failure; only the offline case shows a message.
        /// </summary>
        public async Task<FICHE> GetCommonFiche(int ID)
        {
            FICHE fiche = null;
            eOperationResult<FICHE> result = null;

            if (await sData.isServerConnected())
            {
                using (FicheService service = new FicheService())
                {
                    result = await service.GetCommonFiche(ID);
                    if (result.IsSucceeded)
                        fiche = JsonConvert.DeserializeObject<FICHE>(result.ReturnData.ToString());
                }
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return fiche;
        }

        /// <summary>
        /// Saves a common fiche on the server, replacing the service message with generic
        /// save-success or operation-error text. When offline it fails without making a call.
        /// </summary>
        public async Task<eOperationResult<bool>> SaveCommonFiche(FICHE Fiche)
        {
            eOperationResult<bool> result = null;
            if (await sData.isServerConnected())
            {
                using (FicheService service = new FicheService())
                {
                    result = await service.SaveCommonFiche(Fiche);
                    if (result.IsSucceeded)
                    {
                        result = new eOperationResult<bool>(eOperationResultType.Succeeded, MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                    }
                    else
                    {
                        result = new eOperationResult<bool>(eOperationResultType.Failed, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                    }
                }
            }
            else
            {
                result = new eOperationResult<bool>(eOperationResultType.Failed, MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return result;
        }

        /// <summary>
        /// Deletes a common fiche on the server with the same pattern: a generic delete-success or
        /// operation-error message, and an immediate failure when offline.
        /// </summary>
        public async Task<eOperationResult<bool>> DeleteCommonFiche(int ID)
        {
            eOperationResult<bool> result = null;
            if (await sData.isServerConnected())
            {
                using (FicheService service = new FicheService())
                {
                    result = await service.DeleteCommonFiche(ID);
                    if (result.IsSucceeded)
                    {
                        result = new eOperationResult<bool>(eOperationResultType.Succeeded, MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                    }
                    else
                    {
                        result = new eOperationResult<bool>(eOperationResultType.Failed, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                    }
                }
            }
            else
            {
                result = new eOperationResult<bool>(eOperationResultType.Failed, MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return result;
        }

        /// <summary>
        /// Handles one scanned barcode in batch mode on a worker thread, producing the validated
        /// item line for the active fiche. A repeated scan of a card without a variant updates the
        /// existing line with the same stock code instead of adding one. The result comes from
        /// PrepareTempLineForSave; this method does not store it, and SaveSeriallyRecord is the
        /// method that writes a line.
        /// </summary>
        public Task<eOperationResult<eTempItemLine>> GetSeriallyItemLine(string BarcodeCode, double DefaultAmount, int? CustomerID)
        {
            return Task.Run<eOperationResult<eTempItemLine>>(async () =>
            {
                eActiveFiche activeFiche = sData.ActiveFiche;
                eTempItemLine TempLine = null;

                bool isUpdate = true;
                using (StockLocalDB sld = new StockLocalDB())
                {
                    using (FicheLocalDB fm = new FicheLocalDB())
                    {
                        // The card is looked up by barcode, together with the customer ID, in the
                        // local stock database. An unknown barcode fails with the barcode in the
                        // message.
                        eStockCard Card = await sld.GetStockCardByBarcode(BarcodeCode, CustomerID);
                        if (Card == null)
                        {
                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage + " [ " + BarcodeCode + " ]");
                        }

                        // Serial- and lot-tracked cards are refused except on Source 3 fiches. No
                        // serial numbers are passed on below, and PrepareTempLineForSave rejects
                        // tracked items without them outside Source 3.
                        if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                        {
                            if (sData.ActiveFiche.Source != 3)
                            {
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, Card.NAME + "\n" + MobileLanguages.Language.Stock.lngStockMessage.BatchProcessSerialError);
                            }
                        }

                        // Configurable cards must arrive with a variant already chosen, since
                        // PrepareTempLineForSave would reject a variant reference below 1.
                        if (Card.CANCONFIGURE == 1 && Card.VARIANTREF == 0)
                        {
                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, Card.NAME + "\n" + MobileLanguages.Language.Stock.lngStockMessage.BatchProcessVariantError);
                        }

                        // Only cards without a variant are merged by stock code; a card with a
                        // variant always starts a new line.
                        if (Card.VARIANTREF == 0)
                        {
                            TempLine = fm.GetLine(activeFiche.FicheID, Card.CODE);
                        }

                        if (TempLine == null)
                        {
                            // A new line is prepared with addQuickItem true, so a missing exchange
                            // rate fails the scan. SECOND_AMOUNT becomes the default amount. With
                            // UseOnlyMainUnit the main amount is derived from it; without
                            // UNITLY_AMOUNT it is the default amount; with UNITLY_AMOUNT the
                            // prepared amount is kept.
                            eOperationResult<eTempItemLine> tResult = await PrepareTempLine(Card, true);
                            if (!tResult.IsSucceeded)
                            {
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, tResult.Message);
                            }
                            else
                            {
                                TempLine = tResult.ReturnData as eTempItemLine;
                                isUpdate = false;
                                TempLine.SECOND_AMOUNT = DefaultAmount;
                                if (_General.UseOnlyMainUnit)
                                {
                                    TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2 / TempLine.SECOND_UINFO1;
                                }
                                else if (string.IsNullOrWhiteSpace(Card.UNITLY_AMOUNT))
                                {
                                    TempLine.AMOUNT = DefaultAmount;
                                }
                            }
                        }
                        else
                        {
                            // For an existing line, each scan adds to the quantities. With
                            // UseOnlyMainUnit, a second amount of 2 plus 1 in a box of 12 gives an
                            // AMOUNT of 36. Without UNITLY_AMOUNT the default amount is added;
                            // otherwise the card's unit amount is added, and a parse failure
                            // leaves AMOUNT as it was.
                            TempLine.SECOND_AMOUNT += DefaultAmount;
                            if (_General.UseOnlyMainUnit)
                            {
                                TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2 / TempLine.SECOND_UINFO1;
                            }
                            else if (string.IsNullOrWhiteSpace(Card.UNITLY_AMOUNT))
                            {
                                TempLine.AMOUNT += DefaultAmount;
                            }
                            else
                            {
                                try
                                {
                                    double Amount = sData.convertDoubleFromString(Card.UNITLY_AMOUNT);
                                    TempLine.AMOUNT += Amount;
                                }
                                catch (Exception ex)
                                {

                                }

                            }
                        }

                        // isUpdate is true only for a merged existing line. The line type passed
                        // is 0 and no serial numbers are given.
                        return await PrepareTempLineForSave(Card, TempLine, isUpdate, 0, null);
                    }
                }
            });
        }

        /// <summary>
        /// Writes a prepared line to the local database on a worker thread through
        /// AddOrUpdateItemLine, inserting or updating according to isUpdate, and returns the
        /// database's result as is.
        /// </summary>
        public Task<eOperationResult<eTempItemLine>> SaveSeriallyRecord(eTempItemLine TempLine, bool isUpdate)
        {
            return Task.Run<eOperationResult<eTempItemLine>>(() =>
            {
                using (FicheLocalDB fm = new FicheLocalDB())
                {
                    eOperationResult<eTempItemLine> result;
                    fm.AddOrUpdateItemLine(TempLine, null, isUpdate, false, false, false, out result);
                    return result;                
                }
            });
        }

        /// <summary>
        /// Loads the full stock card for the given reference and code, using the active fiche's
        /// customer ID (0 when there is none), then opens the stock detail page or shows a
        /// not-found message. It is async void, so callers cannot await it. The indicator is
        /// optional and is hidden after either outcome.
        /// </summary>
        public async void cardDetailInfo(SfBusyIndicator indicator, INavigation Navigation, int ItemRef, string Code)
        {
            using (wStockManager sm = new wStockManager())
            {
                eStockCard _customerItemCard = null;
                if (indicator != null)
                {
                    sData.showIndicator(indicator);
                }
                _customerItemCard = await sm.StockCardDetail(ItemRef, Code, sData.ActiveFiche == null ? 0 : sData.ActiveFiche.CustomerID);
                if (_customerItemCard != null)
                {
                    await Navigation.PushAsync(new Views.Stock.StockDetail.pageStockDetail(_customerItemCard));
                }
                else
                {
                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductDetailNotFoundMessage);
                }
                if (indicator != null)
                {
                    sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// Needs a server connection even though the campaign data comes from the local database:
        /// the stored campaign is sent to the service, and the server's answer is returned. It
        /// returns null when nothing is stored, the call fails, or the device is offline.
        /// </summary>
        public async Task<eCampaign> GetCampaign()
        {
            eCampaign camp = null;
            eOperationResult<eCampaign> result = null;
            if (await sData.isServerConnected())
            {
                using (FicheLocalDB fldb = new FicheLocalDB())
                {
                    eCampaign _campaign = fldb.GetCampaignInfo();
                    if (_campaign == null)
                    {
                        return null;
                    }
                    using (FicheService service = new FicheService())
                    {
                        result = await service.ShowCampaign(_campaign);
                        if (result.IsSucceeded)
                        {
                            camp = JsonConvert.DeserializeObject<eCampaign>(result.ReturnData.ToString());
                        }
                    }
                }
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return camp;
        }
    }
}
