/*
 * Routes customer lookups, saves and checks either to the remote CustomerService or to local
 * SQLite stores, chosen on each call by sData.LocalDb.UsageType. Mode 0 uses only the server, and
 * mode 1 never contacts it. Mode 2 tries the server and, in most methods, falls back to the local
 * store when sData.isServerConnected reports no connection. Server replies arrive as
 * eOperationResult objects whose ReturnData is parsed back into entities with Json.NET, and
 * failures show as sData toast messages with a null or empty result. Customer cards saved offline
 * are later uploaded by transferCustomerCard, which moves locally stored fiches and collections to
 * the server-assigned code and id before deleting the local card.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Services.Customer;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Collection;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.User;
using MobileLanguages.Language;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using MobileLanguages.Language.Report;
using MobileLanguages.Language.Collection;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PriroVik.Worker.Customer
{
    /// <summary>
    /// Keeps no fields of its own; each method opens its service or local-DB objects in using
    /// blocks and shares state only through sData.
    /// </summary>
    public class wCustomerManager : WorkerBase
    {

        /// <summary>
        /// Code narrows the card list and is passed unchanged to both the server and the local
        /// query. The result is null when the server call fails, when mode 0 has no connection, or
        /// when UsageType matches no case.
        /// </summary>
        public async Task<IList<eCustomerCardDefination>> customerCardList(string Code = "")
        {
            IList<eCustomerCardDefination> list = null;

            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    // In mode 0 nothing is read locally when offline; the caller gets null after a
                    // 50 ms pause and a connection-error toast.
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService Customer = new CustomerService())
                        {
                            eOperationResult<eCustomerCardDefination> opResult = await Customer.customerCardList(Code);
                            // ReturnData holds the serialized list, so it is turned into text and
                            // parsed again into card definitions. On failure the server's own
                            // message is shown and list stays null.
                            if (opResult.IsSucceeded)
                                list = JsonConvert.DeserializeObject<IList<eCustomerCardDefination>>(opResult.ReturnData.ToString());

                            else sData.ShortMessage(opResult.Message);

                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                    {
                        list = await CustomerDB.customerCardList(Code, false);
                        // In local-only mode an empty result is reported with the code in
                        // brackets, even when Code is empty; for example, Code "C01" gives the
                        // not-found text followed by "[ C01 ] ".
                        if (list == null || list.Count == 0) sData.ShortMessage(lngCustomerMessage.CustomerNotFoundMessage + "[ " + Code + " ] ");
                    }
                        break;

                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService Customer = new CustomerService())
                        {
                            eOperationResult<eCustomerCardDefination> opResult = await Customer.customerCardList(Code);
                            if (opResult.IsSucceeded)
                                list = JsonConvert.DeserializeObject<IList<eCustomerCardDefination>>(opResult.ReturnData.ToString());

                            else sData.ShortMessage(opResult.Message);
                        }
                    }
                    else
                    {
                        // In the offline fallback a non-empty local result is still returned, and
                        // the offline-work message is shown with it.
                        using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                        {
                            list = await CustomerDB.customerCardList(Code, false);
                            if (list != null && list.Count > 0)
                            {
                                sData.ShortMessage(lngCommon.OfflineWorkMessage);
                            }
                            else
                            {
                                // Here a bracketed Code is appended only when it is not blank,
                                // unlike the local-only branch above.
                                if (!String.IsNullOrWhiteSpace(Code))
                                    sData.ShortMessage(lngCustomerMessage.CustomerNotFoundMessage + "[ " + Code + " ] ");

                                else sData.ShortMessage(lngCustomerMessage.CustomerNotFoundMessage);

                            }
                        }
                    }
                    break;
            }
            return list;
        }

        /// <summary>
        /// The server looks addresses up by CustomerID alone, while the local store also receives
        /// CustomerCode, so callers pass both to let either path answer.
        /// </summary>
        public async Task<IList<eCustomerAddress>> customerAddressList(int CustomerID, string CustomerCode)
        {
            IList<eCustomerAddress> list = null;

            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {

                        using (CustomerService Customer = new CustomerService())
                        {
                            eOperationResult<eCustomerAddress> opResult = await Customer.customerAddressList(CustomerID);
                            if (opResult.IsSucceeded)
                                list = JsonConvert.DeserializeObject<IList<eCustomerAddress>>(opResult.ReturnData.ToString());

                            else sData.ShortMessage(opResult.Message);

                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                    {
                        // The local address query is synchronous, and no message is shown when it
                        // returns nothing.
                        list = CustomerDB.customerAddressList(CustomerID, CustomerCode);
                    }
                    break;

                case 2:
                    if (await sData.isServerConnected())
                    {

                        using (CustomerService Customer = new CustomerService())
                        {
                            eOperationResult<eCustomerAddress> opResult = await Customer.customerAddressList(CustomerID);
                            if (opResult.IsSucceeded)
                                list = JsonConvert.DeserializeObject<IList<eCustomerAddress>>(opResult.ReturnData.ToString());

                            else sData.ShortMessage(opResult.Message);

                        }
                    }
                    else
                    {
                        using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                        {
                            list = CustomerDB.customerAddressList(CustomerID, CustomerCode);
                        }
                    }
                    break;
            }


            return list;
        }

        /// <summary>
        /// Routing matches the address list: the server gets only the ID, and the local store gets
        /// the ID and the code. The result is null on server failure, when mode 0 is offline, or
        /// for an unmatched UsageType.
        /// </summary>
        public async Task<eCustomerCard> customerCardDetail(int CustomerID, string CustomerCode)
        {
            eCustomerCard detail = null;

            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {

                        using (CustomerService Customer = new CustomerService())
                        {
                            eOperationResult<eCustomerCard> opResult = await Customer.customerCardDetail(CustomerID);
                            if (opResult.IsSucceeded)
                                detail = JsonConvert.DeserializeObject<eCustomerCard>(opResult.ReturnData.ToString());

                            else sData.ShortMessage(opResult.Message);

                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                    {
                        detail = CustomerDB.customerCardDetail(CustomerID, CustomerCode);
                    }
                    break;

                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService Customer = new CustomerService())
                        {
                            eOperationResult<eCustomerCard> opResult = await Customer.customerCardDetail(CustomerID);
                            if (opResult.IsSucceeded)
                                detail = JsonConvert.DeserializeObject<eCustomerCard>(opResult.ReturnData.ToString());

                            else sData.ShortMessage(opResult.Message);
                        }

                    }
                    else
                    {
                        using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                        {
                            detail = CustomerDB.customerCardDetail(CustomerID, CustomerCode);
                        }
                    }
                    break;
            }


            return detail;
        }

        /// <summary>
        /// GPS updates go only to the server. Mode 1 always shows the connection-error toast and
        /// returns null, and mode 2 does not fall back to the device when offline.
        /// </summary>
        public async Task<eOperationResult<eCustomerAddress>> updateCustomerGPSCoordinates(eCustomerCardSP Parameters)
        {
            eOperationResult<eCustomerAddress> returnData = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService Customer = new CustomerService())
                        {
                            // The service result is returned as is, so callers check IsSucceeded
                            // themselves and also handle the null returned when offline.
                            returnData = await Customer.updateCustomerGPSCoordinates(Parameters);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    await Task.Delay(50);
                    sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService Customer = new CustomerService())
                        {
                            returnData = await Customer.updateCustomerGPSCoordinates(Parameters);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
            }
            return returnData;
        }

        /// <summary>
        /// Returns the service result when online, or the result set by the local Insert; it stays
        /// null in mode 0 without a connection.
        /// </summary>
        public async Task<eOperationResult<string>> saveCustomerCard(eCustomerCard Customer)
        {
            eOperationResult<string> opResult = null;

            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService serviceCustomer = new CustomerService())
                        {
                            opResult = await serviceCustomer.saveCustomerCard(Customer);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    // Cards inserted here through CustomerCard are the ones transferCustomerCard
                    // later reads with GetAllCustomer and sends to the server.
                    using (CustomerCard fCustomerCard = new CustomerCard())
                    {
                        fCustomerCard.Insert(Customer, out opResult);
                    }
                    break;

                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService serviceCustomer = new CustomerService())
                        {
                            opResult = await serviceCustomer.saveCustomerCard(Customer);
                        }
                    }
                    else
                    {
                        using (CustomerCard fCustomerCard = new CustomerCard())
                        {
                            fCustomerCard.Insert(Customer, out opResult);
                        }
                    }
                    break;
            }
            return opResult;
        }

        /// <summary>
        /// Uploads every offline customer card in list order and stops at the first failure. After
        /// each successful upload it moves that card's local fiches and collections to the new
        /// server identity and then deletes the local card. UsageType is ignored, so a live
        /// connection is needed in any mode.
        /// </summary>
        public async Task<eOperationResult<string>> transferCustomerCard()
        {
            // Starts as success, which is also what an empty offline card list returns.
            eOperationResult<string> opResult = new eOperationResult<string>(eOperationResultType.Succeeded, "", "");

            if (await sData.isServerConnected())
            {
                // All four stores stay open for the whole loop, because fiche and collection rows
                // are rewritten between each upload and the delete of its card.
                using (CustomerCard fCustomerCard = new CustomerCard())
                {
                    using (CustomerService serviceCustomer = new CustomerService())
                    {
                        using (FicheLocalDB fLocalDB = new FicheLocalDB())
                        {
                            using (CollectionLocalDB colLocalDB = new CollectionLocalDB())
                            {
                                List<eCustomerCard> offlineCustomers = fCustomerCard.GetAllCustomer();
                                if (offlineCustomers != null && offlineCustomers.Count > 0)
                                {
                                    for (int i = 0; i < offlineCustomers.Count; i++)
                                    {
                                        eCustomerCard Customers = offlineCustomers[i];
                                        // Each card is stamped with the active user's code before
                                        // upload, replacing whatever value was stored offline.
                                        Customers.CardDefination.ROOT_USERCODE = sData.ActiveUser.SysUser.Code;

                                        eOperationResult<string> Result = await serviceCustomer.saveCustomerCard(Customers);
                                        if (Result != null && Result.IsSucceeded)
                                        {
                                            // The server reply is "code~id"; for example,
                                            // "C0042~317" yields newCustCode "C0042" and newCustId
                                            // 317. A reply without '~' makes index 1 throw, and a
                                            // non-numeric id makes Convert.ToInt32 throw, which
                                            // ends the whole transfer with an exception.
                                            string retVal = Result.ReturnData as string;
                                            string newCustCode = "";
                                            int newCustId = 0;

                                            // A blank reply leaves code "" and id 0, and those
                                            // values are still written to the dependent fiches and
                                            // collections below.
                                            if (!String.IsNullOrWhiteSpace(retVal))
                                            {
                                                newCustCode = retVal.Split('~')[0];
                                                newCustId = Convert.ToInt32(retVal.Split('~')[1]);
                                            }

                                            // Dependent fiches are found by the card's offline
                                            // CODE, which is still held in memory, so they move
                                            // from the local code to the server code and id.
                                            var parFiche = new eTempFicheParameters { CustomerCode = Customers.CardDefination.CODE };
                                            List<eTempFiche> fiches = fLocalDB.GetAllFicheForCustCodeUpdate(parFiche);
                                            if (fiches != null && fiches.Count > 0)
                                            {
                                                for (int j = 0; j < fiches.Count; j++)
                                                {
                                                    var fiche = fiches[j];
                                                    fiche.CUSTOMER_ID = newCustId;
                                                    fiche.CUSTOMERCODE = newCustCode;
                                                    eOperationResult<eTempFiche> Result2;
                                                    // The result of each fiche update is discarded, so a
                                                    // failed update stops neither the transfer nor the
                                                    // card deletion.
                                                    fLocalDB.UpdateFiche(fiche, out Result2);
                                                }
                                            }

                                            // Collections are moved the same way, keyed on the
                                            // same offline code.
                                            var parCol = new eCollectionSP { CustomerCode = Customers.CardDefination.CODE };
                                            List<eCollection> cols = colLocalDB.GetAllColForCustCodeUpdate(parCol);
                                            if (cols != null && cols.Count > 0)
                                            {
                                                for (int k = 0; k < cols.Count; k++)
                                                {
                                                    var col = cols[k];
                                                    col.CUSTOMER_ID = newCustId;
                                                    col.CUSTOMER_CODE = newCustCode;
                                                    eOperationResult<eCollection> Result2;
                                                    colLocalDB.Update(col, out Result2);
                                                }
                                            }
                                            // The delete writes into opResult, so after a full run
                                            // the method returns the outcome of the last card's
                                            // delete rather than the initial success.
                                            fCustomerCard.Delete(Customers.CardDefination.CODE, out opResult);
                                        }
                                        else
                                        {
                                            // A failed or null save breaks the loop. Cards already
                                            // transferred stay deleted, while this card and all
                                            // later ones remain on the device and are read again
                                            // on the next call.
                                            opResult = new eOperationResult<string>(eOperationResultType.Failed, "Save CustomerCard", lngCommon.OperationErrorMessage + " ( " + Result?.Message + " )");
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    opResult = new eOperationResult<string>(eOperationResultType.Succeeded, "", "");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a connection nothing local is touched, and a failed result carries the
                // connection message.
                opResult = new eOperationResult<string>(eOperationResultType.Failed, "", lngCommon.ServerConnectionErrorShortMessage);
                sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
            }

            return opResult;
        }

        /// <summary>
        /// Prepayment data comes only from the server. In mode 1, or in mode 2 while offline, a
        /// long message is shown. Whenever the server is not reached, an eOperationResult built by
        /// its parameterless constructor is returned instead of null.
        /// </summary>
        public async Task<eOperationResult<eCustomerPrepayment>> CustomerPrePayment(int CustomerID)
        {

            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService svcCustomer = new CustomerService())
                        {
                            // Returning from inside the using block disposes the service only
                            // after the awaited call completes.
                            return await svcCustomer.CustomerPrePayment(CustomerID);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    sData.LongMessage(lngCommon.OfflineWorkMessage + " " + MobileLanguages.Language.Fiche.lngFicheMessage.PrepaymentOfflineWorking);
                    await Task.Delay(100);
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService svcCustomer = new CustomerService())
                        {
                            return await svcCustomer.CustomerPrePayment(CustomerID);
                        }
                    }
                    else
                    {
                        sData.LongMessage(lngCommon.OfflineWorkMessage + " " + MobileLanguages.Language.Fiche.lngFicheMessage.PrepaymentOfflineWorking);
                        await Task.Delay(100);
                    }
                    break;
            }


            return new eOperationResult<eCustomerPrepayment>();
        }

        /// <summary>
        /// Returns whatever string the server or the local store produces for the tax number. The
        /// string is empty when mode 0 has no connection or when UsageType matches no case.
        /// </summary>
        public async Task<string> isExistTaxNumber(string TaxNumber)
        {
            string retVal = "";
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService Customer = new CustomerService())
                        {
                            retVal = await Customer.isExistTaxNumber(TaxNumber);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage("Sunucu bağlantısı sağlanamadı.");
                        return "";
                    }


                    break;

                case 1:
                    using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                    {
                        retVal = CustomerDB.isExistTaxNumber(TaxNumber);
                    }
                    break;

                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (CustomerService Customer = new CustomerService())
                        {
                            retVal = await Customer.isExistTaxNumber(TaxNumber);
                        }
                    }
                    else
                    {
                        using (CustomerLocalDB CustomerDB = new CustomerLocalDB())
                        {
                            retVal = CustomerDB.isExistTaxNumber(TaxNumber);
                        }
                    }


                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns false when the customer is past the average-expiry deadline and the
        /// authorization blocks the fiche, or when the user declines to continue. It returns true
        /// for a null card, when the balance or date condition is not met, or when the user
        /// confirms.
        /// </summary>
        public async Task<bool> isAvgExpiryCorrect(eCustomerCard _CardDetail, eAuthorization _Auth, Xamarin.Forms.Page Page, SfBusyIndicator indicator)
        {
            if (_CardDetail != null)
            {
                eCustomerCardDefination cust = _CardDetail.CardDefination;
                // The deadline is the customer's average expiry plus the authorization's extra
                // days; for example, an expiry of 1 March with AddDayForFiche 10 gives 11 March.
                DateTime avgEx = cust.AVG_EXPIRY.AddDays(_Auth.AddDayForFiche);
                string activeDate = "";
                // The app's active working date takes precedence over the device clock. The
                // fallback is today's date formatted for the database, so both values go through
                // the same DateTimeFromDatabase parser.
                if (!string.IsNullOrWhiteSpace(sData.ActiveDateTime))
                {
                    activeDate = sData.ActiveDateTime;
                }
                else
                {
                    activeDate = DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
                }
                DateTime dateNow = sData.DateTimeFromDatabase(activeDate);

                // Both conditions must hold. With MinimumControlBalance 1000, a balance of 1500
                // and an active date of 15 March against a deadline of 11 March, the customer is 4
                // days overdue and is checked.
                if (cust.BALANCE >= _Auth.MinimumControlBalance && dateNow > avgEx)
                {
                    string avgExpiryDate = lngReport.AverageExpiry + " : " + avgEx.ToString("dd-MM-yyyy");
                    // TotalDays can carry a fraction when either date has a time part, and that
                    // value is printed as is.
                    string message = lngCollection.PaymentDateError + " - ( " + (dateNow - avgEx).TotalDays.ToString() + " " + lngCommon.Day + " )\n" + avgExpiryDate;
                    // AvgExpiryForFiche 1 asks the user and lets them continue, 2 blocks with an
                    // error, and any other value lets the fiche go ahead without a prompt.
                    switch (_Auth.AvgExpiryForFiche)
                    {
                        case 1:
                            // The busy indicator is hidden before either dialog is shown, and
                            // hidden again when the user cancels.
                            sData.hideIndicator(indicator);
                            message += " \n" + lngCommon.Continue + " ?.";
                            if (!await Page.DisplayAlert(lngCommon.Warning, message, lngCommon.Yes, lngCommon.Cancel)) { sData.hideIndicator(indicator); return false; }
                            break;
                        case 2:
                            sData.hideIndicator(indicator);
                            await Page.DisplayAlert(lngCommon.Error, message, lngCommon.OK);
                            return false;
                    }
                }
            }
            return true;
        }
    }
}
