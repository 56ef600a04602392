/*
 * Builds a collection record from the page's fields, stores it in the local collection database
 * and updates the running total and customer balance held by _Main. The save handler takes its
 * values from the screen, the active user, the customer's first address and the project list. It
 * applies field rules for each _Source value, and for source 5 an average-expiry check that can
 * ask whether to go on or stop the save. After a successful insert it may update the route entry,
 * opens the print page, sends waiting collections to the server when one is reachable, and records
 * a GPS point. The picker handlers open the card and project popups and toggle the prepayment
 * special code, while GetDate chooses the record date.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.GPS;
using eGpsTrack = PriroVik.Model.GPS.eGpsTrack;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Model.Rota;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Collection;
using PriroVik.SQLiteManager.Rota;
using PriroVik.Views.Fiche;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.GPS;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.User;
using MobileLanguages.Language.Collection;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using MobileLanguages.Language.Main;
using MobileLanguages.Language.Report;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using xFrame = Xamarin.Forms.Frame;

namespace PriroVik.Views.Collection
{
    public partial class CollectionDetail : CustomControls.mContentPage
    {
        #region === Save Collection ===

        /// <summary>
        /// Async void tap handler that runs the whole save. A busy indicator is shown first, and
        /// each early return hides it before leaving. The four nested using blocks keep the local
        /// database, customer manager, fiche service and GPS worker alive for the whole save. They
        /// are disposed on every return path, including a cancelled expiry warning and a failed
        /// card transfer.
        /// </summary>
        private async void imgSaveCollection_Tapped(object sender, EventArgs e)
        {
            using (CollectionLocalDB f = new CollectionLocalDB())
            {
                using (wCustomerManager cCard = new wCustomerManager())
                {
                    using (FicheService service = new FicheService())
                    {
                        using (wGpsTracking gps = new wGpsTracking())
                        {
                            sData.showIndicator(indicator);
                            #region === Collection Calculate ===
                            eCollection newCollection = new eCollection();
                            newCollection.GUID = sData.GUID();
                            // New records start with STATUS 1. A successful server transfer below
                            // sets STATUS to 2 on the stored record.
                            newCollection.STATUS = 1;
                            newCollection.SOURCE = _Source;
                            // Text fields are cut to fixed lengths before storing: special code
                            // 10, card number 24, explanation 50, document number 17. For example,
                            // a special code "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                            newCollection.SPECODE = txtLineSpecode.Text.Length > 10 ? txtLineSpecode.Text.Substring(0, 10) : txtLineSpecode.Text;
                            // A blank or whitespace total is stored as 0. Any other text is parsed
                            // by sData.convertDoubleFromString.
                            newCollection.TOTAL = string.IsNullOrWhiteSpace(txtTotal.Text) ? 0 : sData.convertDoubleFromString(txtTotal.Text);
                            newCollection.CREDITCARD_NUMBER = txtCreditCardNumber.Text.Length > 24 ? txtCreditCardNumber.Text.Substring(0, 24) : txtCreditCardNumber.Text;
                            newCollection.EXPLAIN1 = txtLineExplanation1.Text.Length > 50 ? txtLineExplanation1.Text.Substring(0, 50) : txtLineExplanation1.Text;
                            newCollection.DOCUMENT_NUMBER = txtDocumentNumber.Text.Length > 17 ? txtDocumentNumber.Text.Substring(0, 17) : txtDocumentNumber.Text;
                            // GetDate returns the latest of today, the active work date and the
                            // date of the last saved collection.
                            newCollection.DATE = GetDate();
                            // Hour and minute are zero-padded to two digits, so 9:05 is stored as
                            // "09:05".
                            string H = DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString();
                            string M = DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString();
                            newCollection.TIME = H + ":" + M;
                            newCollection.CUSTOMER_ID = _Customer.LOGICALREF;
                            newCollection.CUSTOMER_CODE = lblCustomerCode.Text;
                            newCollection.CUSTOMER_NAME = lblCustomerName.Text;
                            newCollection.CARD_ID = _CardID;
                            newCollection.MAIN_CARD_ID = _MainCardID;
                            #region === Rota ===
                            // These route flags and the customer's order number decide, after the
                            // insert, whether the route entry is updated.
                            newCollection.RootEnable = sData.ActiveUser.AuthorizationDetail.RootTracking;
                            newCollection.RootOrderEnable = sData.ActiveUser.AuthorizationDetail.OrderRootTracking;
                            newCollection.RootOrderNumber = _Customer.ROOT_ORDERNUMBER;
                            newCollection.RootUserCode = sData.ActiveUser.SysUser.Code;
                            #endregion === Rota ===
                            // Only the first address entry supplies the e-mail. A null or empty
                            // list leaves EMAIL unset.
                            var AddressDetail = await cCard.customerAddressList(_Customer.LOGICALREF, _Customer.CODE);
                            if (AddressDetail != null && AddressDetail.Count > 0)
                            {
                                newCollection.EMAIL = AddressDetail[0].EMAILADDR;
                            }
                            newCollection.BRANCH_NR = sData.ActiveUser.UserDetail.Branch.NR;
                            newCollection.DEPARTMENT_NR = sData.ActiveUser.UserDetail.Department.NR;
                            newCollection.SALESMAN_ID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                            newCollection.SALESMAN_CODE = sData.ActiveUser.UserDetail.Salesman.CODE;
                            // The project label holds the code before the first '~', so
                            // "PRJ01~Main" gives "PRJ01". PROJECT_REF is set only when a project
                            // in _ProjectList has exactly that code.
                            string ProjectCode = !string.IsNullOrWhiteSpace(lblPickerProject.Text) ? lblPickerProject.Text.Split('~')[0] : "";
                            var projectdetail = _ProjectList == null ? null : _ProjectList.FirstOrDefault(p => p.CODE == ProjectCode);
                            if (projectdetail != null)
                            {
                                newCollection.PROJECT_REF = projectdetail.LOGICALREF;
                            }
                            // Sources 38, 40 and 39 fill the same fields: card code and name,
                            // blank bank and check fields, and the expiry date from the picker.
                            // Source 5 fills check fields instead. Any other source leaves all
                            // these fields unset.
                            switch (_Source)
                            {
                                case 38:
                                    newCollection.CARD_CODE = txtCardCode.Text;
                                    newCollection.CARD_NAME = lblCardName.Text;
                                    newCollection.BANK_ACOUNT_NUMBER = "";
                                    newCollection.BANK_BRANCH_CODE = "";
                                    newCollection.BANK_CODE = "";
                                    newCollection.CHECK_BOND_NUMBER = "";
                                    // The picker date is first formatted in the screen format,
                                    // then turned into the database format by
                                    // sData.DateStringForDatabase.
                                    newCollection.EXPIRY_DATE = sData.DateStringForDatabase(dtExpDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                                    newCollection.ORIGINAL_PAYER = "";
                                    break;

                                case 40:
                                    newCollection.CARD_CODE = txtCardCode.Text;
                                    newCollection.CARD_NAME = lblCardName.Text;
                                    newCollection.BANK_ACOUNT_NUMBER = "";
                                    newCollection.BANK_BRANCH_CODE = "";
                                    newCollection.BANK_CODE = "";
                                    newCollection.CHECK_BOND_NUMBER = "";
                                    newCollection.EXPIRY_DATE = sData.DateStringForDatabase(dtExpDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                                    newCollection.ORIGINAL_PAYER = "";
                                    break;

                                case 39:
                                    newCollection.CARD_CODE = txtCardCode.Text;
                                    newCollection.CARD_NAME = lblCardName.Text;
                                    newCollection.BANK_ACOUNT_NUMBER = "";
                                    newCollection.BANK_BRANCH_CODE = "";
                                    newCollection.BANK_CODE = "";
                                    newCollection.CHECK_BOND_NUMBER = "";
                                    newCollection.EXPIRY_DATE = sData.DateStringForDatabase(dtExpDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                                    newCollection.ORIGINAL_PAYER = "";
                                    break;

                                case 5://check
                                    newCollection.EXPIRY_DATE = sData.DateStringForDatabase(dtExpDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                                    #region === Average Expiry Control ===
                                    // The check runs only when _Auth.AvgExpiry is non-zero. The
                                    // limit is the customer's AVG_EXPIRY plus AddDayForCollection
                                    // days. With an average expiry on day D and 5 extra days the
                                    // limit is D+5, so a check expiring on D+6 triggers the rule.
                                    // AvgExpiry values other than 1 and 2 let the save go on with
                                    // no message.
                                    if (_Auth.AvgExpiry != 0)
                                    {
                                        DateTime ExpiryDate = sData.DateTimeFromDatabase(newCollection.EXPIRY_DATE);
                                        DateTime AvgExpiryDate = _Customer.AVG_EXPIRY.AddDays(_Auth.AddDayForCollection);
                                        if (ExpiryDate > AvgExpiryDate)
                                        {
                                            string AvgText = lngReport.AverageExpiry + " : " + AvgExpiryDate.ToString("dd-MM-yyyy");
                                            string message = lngCollection.PaymentDateError + " - " + AvgText;
                                            switch (_Auth.AvgExpiry)
                                            {
                                                // Warning mode hides the indicator and asks the
                                                // user. Cancel ends the handler before anything is
                                                // inserted; Yes carries on with the save.
                                                case 1://warning
                                                    sData.hideIndicator(indicator);
                                                    message = message + " \n" + lngCommon.Continue + " ?.";
                                                    var resultyesno = await DisplayAlert(lngCommon.Warning, message, lngCommon.Yes, lngCommon.Cancel);
                                                    if (!resultyesno)
                                                    {
                                                        return;
                                                    }
                                                    break;

                                                // Block mode shows the error and ends the handler
                                                // without inserting the record.
                                                case 2://block

                                                    sData.hideIndicator(indicator);
                                                    await DisplayAlert(lngCommon.Error, message, lngCommon.OK);
                                                    return;
                                            }
                                        }
                                    }
                                    #endregion === Average Expiry Control ===
                                    newCollection.CARD_CODE = "";
                                    newCollection.CARD_NAME = "";
                                    // Check fields are cut to their stored lengths: bank code 20,
                                    // branch code 16, account number 50, check number 30.
                                    newCollection.BANK_CODE = txtCheckBankCode.Text.Length > 20 ? txtCheckBankCode.Text.Substring(0, 20) : txtCheckBankCode.Text;
                                    newCollection.BANK_BRANCH_CODE = txtCheckBankBranchCode.Text.Length > 16 ? txtCheckBankBranchCode.Text.Substring(0, 16) : txtCheckBankBranchCode.Text;
                                    newCollection.BANK_ACOUNT_NUMBER = txtCheckBondAcountNumber.Text.Length > 50 ? txtCheckBondAcountNumber.Text.Substring(0, 50) : txtCheckBondAcountNumber.Text;
                                    newCollection.CHECK_BOND_NUMBER = txtCheckBondNumber.Text.Length > 30 ? txtCheckBondNumber.Text.Substring(0, 30) : txtCheckBondNumber.Text;
                                    newCollection.ORIGINAL_PAYER = txtOriginalPayer.Text;
                                    // The giro toggle is stored as 1 when on and 0 when off.
                                    newCollection.isCIRO = rbCiroCheck.IsToggled ? 1 : 0;
                                    // _Type 1 or 2 sets both DOC_TYPE and TRCODE to that same
                                    // value. Any other _Type leaves both unset.
                                    switch (_Type)
                                    {
                                        case 1:
                                            newCollection.DOC_TYPE = 1;
                                            newCollection.TRCODE = 1;
                                            break;
                                        case 2:
                                            newCollection.DOC_TYPE = 2;
                                            newCollection.TRCODE = 2;
                                            break;
                                    }

                                    break;
                            }
                            #endregion === Collection Calculate ===

                            eOperationResult<eCollection> Result;
                            // Insert reports its outcome through Result. On failure the handler
                            // shows the message and returns before any total, balance or route
                            // entry changes.
                            f.Insert(newCollection, out Result);
                            if (!Result.IsSucceeded)
                            {
                                sData.hideIndicator(indicator);
                                sData.ShortMessage(Result.Message);
                                return;
                            }

                            // The remaining total on _Main always drops by the saved amount.
                            // Source 40 adds the amount to the customer balance, and every other
                            // source subtracts it. For example, with a balance of 500 and an
                            // amount of 120, source 40 gives 620 and the others give 380.
                            _Main._Total = _Main._Total - newCollection.TOTAL;
                            if (_Source == 40)
                            {
                                _Main._CustomerBalance = _Main._CustomerBalance + newCollection.TOTAL;
                            }
                            else
                            {
                                _Main._CustomerBalance = _Main._CustomerBalance - newCollection.TOTAL;
                            }
                            #region === Rota ===
                            // The route entry is updated only when route tracking is on and the
                            // customer's order number is positive. The eRoot passed to
                            // RotaLocalDB.Update carries the user code, record date, order number
                            // and customer code.
                            if (newCollection.RootEnable && newCollection.RootOrderNumber > 0)
                            {
                                using (RotaLocalDB r = new RotaLocalDB())
                                {
                                    var rootModel = new eRoot();
                                    rootModel.UserCode = sData.ActiveUser.SysUser.Code;
                                    rootModel.RootDate = newCollection.DATE;
                                    rootModel.OrderNumber = newCollection.RootOrderNumber;
                                    rootModel.CustomerCode = newCollection.CUSTOMER_CODE;
                                    r.Update(rootModel);
                                }
                            }
                            #endregion === Rota ===
                            // The print page gets the saved record. The indicator is hidden and
                            // the insert message shown only after this push has been awaited.
                            await Navigation.PushAsync(new PrintCollection(newCollection));

                            sData.hideIndicator(indicator);
                            sData.ShortMessage(Result.Message);
                            #region === Always Transfer ===
                            // The transfer is skipped when sData.LocalDb is null, when its
                            // UsageType is 1, or when no server connection is found.
                            if (sData.LocalDb != null && sData.LocalDb.UsageType != 1)
                            {
                                if (await sData.isServerConnected())
                                {
                                    sData.showIndicator(indicator);
                                    // The customer card transfer runs before any collection is
                                    // sent. If it fails the handler returns at once, so the
                                    // collections and the GPS point are not saved in that run.
                                    var returnCard = await cCard.transferCustomerCard();
                                    if (!returnCard.IsSucceeded)
                                    {
                                        sData.hideIndicator(indicator);
                                        sData.ShortMessage(returnCard.Message);
                                        return;
                                    }
                                    // Each record in this list is sent to the server one at a
                                    // time, in list order.
                                    var returnList = f.CollectionListWilBeSaved();

                                    if (returnList != null && returnList.Count > 0)
                                    {
                                        try
                                        {
                                            bool hasError = false;
                                            for (int i = 0; i < returnList.Count; i++)
                                            {
                                                eCollection Fiche = returnList[i];
                                                var returnTransfer = await service.SaveCollection(Fiche);
                                                if (returnTransfer.IsSucceeded)
                                                {
                                                    // On success the stored record is marked STATUS 2
                                                    // and its error text is cleared. The server's
                                                    // LOGOREC_REFNO and DOCUMENT_NUMBER are read from
                                                    // the returned JSON and written back over the local
                                                    // values.
                                                    Fiche.STATUS = 2;
                                                    Fiche.TRANSFER_ERROR = "";
                                                    var returnObject = JsonConvert.DeserializeObject<eCollection>(returnTransfer.ReturnData.ToString());
                                                    Fiche.LOGOREC_REFNO = returnObject.LOGOREC_REFNO;
                                                    Fiche.DOCUMENT_NUMBER = returnObject.DOCUMENT_NUMBER;
                                                    f.Update(Fiche, out eOperationResult<eCollection> ResultS);
                                                }
                                                else
                                                {
                                                    // On failure the record keeps its status, stores the
                                                    // server message and sets hasError. The loop then
                                                    // moves on to the next record.
                                                    Fiche.TRANSFER_ERROR = returnTransfer.Message;
                                                    f.Update(Fiche, out eOperationResult<eCollection> ResultS);
                                                    hasError = true;
                                                    sData.LongMessage(lngCommon.Error + " - " + lngCustomer.Code.ToUpper() + " : " + Fiche.CUSTOMER_NAME + "\n" + returnTransfer.Message);
                                                }
                                                #region === Transfer Sonrası Genel Güncelleme Csoyaları Status = 2 ===
                                                // This block sits inside the loop. When
                                                // UpdateAfterSave is on, the Customer and Rota file
                                                // transfers run once after each record, whether that
                                                // record was sent or not.
                                                if (sData.ActiveUser.AuthorizationDetail.UpdateAfterSave)
                                                {
                                                    using (wFicheManager fm = new wFicheManager())
                                                    {
                                                        var Modules = new List<string>() { "Customer" };
                                                        await fm.FileTransfer(Modules, false);
                                                        var Modulesr = new List<string>() { "Rota" };
                                                        await fm.FileTransfer(Modulesr, false);
                                                    }
                                                }
                                                #endregion === Transfer Sonrası Genel Güncelleme Csoyaları Status = 2 ===
                                            }
                                            // The summary uses the plural wording only when more
                                            // than one record was in the list.
                                            if (returnList.Count > 1)
                                            {
                                                if (hasError) sData.ShortMessage(lngCommon.SomeTransferError); else sData.ShortMessage(lngCommon.AllTransferSuccess);
                                            }
                                            else
                                            {
                                                if (hasError) sData.ShortMessage(lngCommon.TransferError); else sData.ShortMessage(lngCommon.TransferSuccess);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            sData.hideIndicator(indicator);
                                            sData.ShortMessage(lngCommon.TransferError);
                                        }
                                    }
                                    sData.hideIndicator(indicator);
                                }
                            }
                            #endregion === Always Transfer ===
                            #region === GPS Save ===
                            // A GPS point is saved only when the user's authorization has
                            // TrackGpsLocation. It carries the customer name, the lower-cased
                            // finance module name and RefNo 0. Any exception here is swallowed, so
                            // a GPS failure never undoes the saved collection.
                            if (sData.ActiveUser.AuthorizationDetail.TrackGpsLocation)
                            {
                                try
                                {
                                    eGpsTrack gpsModel = new eGpsTrack();
                                    gpsModel.CustomerName = newCollection.CUSTOMER_NAME;
                                    gpsModel.ModuleName = lngMain.Finance.ToLower();
                                    gpsModel.RefNo = 0;
                                    await Task.Delay(50);
                                    await gps.SaveGPSLocation(gpsModel);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            #endregion === GPS Save ===
                            // Final hide for the normal path, after an optional transfer and GPS
                            // step that may have shown the indicator again.
                            sData.hideIndicator(indicator);
                        }
                    }
                }
            }
        }

        #endregion === Save Collection ===

        #region === Pickers ===

        /// <summary>
        /// Focusing the card code field opens the card popup for the current _Source instead of
        /// letting the user type. The field is unfocused after the push, so a later tap raises
        /// Focused again and reopens the popup.
        /// </summary>
        private async void txtCardCode_Focused(object sender, FocusEventArgs e)
        {
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popCashBankCard(_Source));
            txtCardCode.Unfocus();
        }

        /// <summary>
        /// Toggles prepayment on the main thread. Turning it on sets the special code to "O" and
        /// locks the field. Turning it off clears the field and unlocks it.
        /// </summary>
        private void framePrePayment_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                rbPrePayment.IsToggled = !rbPrePayment.IsToggled;
                if (rbPrePayment.IsToggled)
                {
                    txtLineSpecode.Text = "O";
                    txtLineSpecode.IsEnabled = false;
                }
                else
                {
                    txtLineSpecode.Text = "";
                    txtLineSpecode.IsEnabled = true;
                }
            });
        }

        /// <summary>
        /// With a null or empty project list the tap does nothing. Otherwise the project popup
        /// opens after a 50 ms delay.
        /// </summary>
        private void framePickerProject_Tapped(object sender, EventArgs e)
        {
            if (_ProjectList != null && _ProjectList.Count > 0)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new popProject(_ProjectList));
                });
            }
        }

        #endregion === Pickers ===

        /// <summary>
        /// Returns the record date in database format as the latest of three dates: today, the
        /// active work date and the last saved collection date. If any step throws, today's date is
        /// returned instead.
        /// </summary>
        private string GetDate()
        {
            DateTime AppDate = DateTime.Now.Date;
            try
            {
                // When sData.ActiveDateTime is blank, today's date in database format is used as
                // the active date.
                string today = !string.IsNullOrWhiteSpace(sData.ActiveDateTime) ? sData.ActiveDateTime : DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
                string LastDate = "";

                using (CollectionLocalDB cdb = new CollectionLocalDB())
                {
                    LastDate = cdb.GetLastCollectionDate();
                }
                DateTime DeviceDate = sData.DateTimeFromDatabase(today);
                DateTime LastSavedDate = sData.DateTimeFromDatabase(LastDate);

                // The later of the active date and the last saved date is kept first.
                DateTime ReturnDate = DeviceDate >= LastSavedDate ? DeviceDate : LastSavedDate;
                // That date is then compared with today. With today D, an active date of D-1 and a
                // last saved date of D+1, the result is D+1. With a last saved date of D-3, the
                // result is D.
                if (AppDate >= ReturnDate)
                {
                    return AppDate.ToString(sData.DateStringFormatForDatabase());
                }
                else
                {
                    return ReturnDate.ToString(sData.DateStringFormatForDatabase());
                }
            }
            catch (Exception)
            {
                return AppDate.ToString(sData.DateStringFormatForDatabase());
            }
        }
    }
}
