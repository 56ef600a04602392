/*
 * Part of the FicheTotal page that moves the header fields edited on the totals screen into the
 * page's _Fiche record and saves that record through FicheLocalDB. tempRecordForTotal is the
 * central save step: it first refreshes the date and time labels, then copies, truncates and
 * resolves picker values into _Fiche. The document-type picker handler and the surrounding page
 * logic call it to persist changes. Other members send pending fiches and customer cards to the
 * server, check a customer's prepayment balance, prefill fields from daily defaults, open the
 * campaign and special-code popups, and copy the delivery date onto order lines.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.DailyProcess;
using MobileLanguages.Language.Common;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.DailyProcess;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.Project;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Services.Fiche;

using Newtonsoft.Json;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.EntityMain.Campaign;
using Rg.Plugins.Popup.Extensions;
using PriroVik.Views.Stock;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Customer;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Common.TradingGroup;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.Model.Customer;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FicheTotal : mContentPage
    {
        /// <summary>
        /// Rebuilds the header fields of _Fiche from the current screen controls and writes the
        /// record back to the local database. Values that the database stores in fixed widths are
        /// cut to length here. Picker lookups that find no match generally leave the earlier _Fiche
        /// value in place.
        /// </summary>
        private void tempRecordForTotal()
        {
            // Runs first because the date and time copied below are read from lblFicheDate and
            // lblFicheTime, which this call refreshes.
            UpdateDateAndTime();
            _Fiche.DATE = sData.DateStringForDatabase(lblFicheDate.Text);

            // The picker date is formatted in the screen format and then converted to the database
            // format by the same helper that handles the fiche date.
            _Fiche.DELIVERY_DATE = sData.DateStringForDatabase(dtDeliveryDate.Date.Date.ToString(sData.DateStringFormatForScreen()));

            // Cuts the order number to its first 25 characters, so a 30-character entry keeps only
            // characters 0–24; shorter text is stored unchanged.
            _Fiche.CUSTOMER_ORDER_NO = txtCustomerOrderNumber.Text.Length > 25 ? txtCustomerOrderNumber.Text.Substring(0, 25) : txtCustomerOrderNumber.Text;

            // Each explanation line is capped at 50 characters in the same way.
            _Fiche.GEN_EXPL1 = txtExp1.Text.Length > 50 ? txtExp1.Text.Substring(0, 50) : txtExp1.Text;
            _Fiche.GEN_EXPL2 = txtExp2.Text.Length > 50 ? txtExp2.Text.Substring(0, 50) : txtExp2.Text;

            _Fiche.GEN_EXPL3 = txtExp3.Text.Length > 50 ? txtExp3.Text.Substring(0, 50) : txtExp3.Text;
            _Fiche.GEN_EXPL4 = txtExp4.Text.Length > 50 ? txtExp4.Text.Substring(0, 50) : txtExp4.Text;
            _Fiche.GEN_EXPL5 = txtExp5.Text.Length > 50 ? txtExp5.Text.Substring(0, 50) : txtExp5.Text;
            _Fiche.GEN_EXPL6 = txtExp6.Text.Length > 50 ? txtExp6.Text.Substring(0, 50) : txtExp6.Text;

            // When prepayment is active, the special code always comes from the general prepayment
            // setting and the text box is ignored; otherwise a blank text box falls back to the
            // fixed default literal.
            string SpeCode = "";
            if (_Fiche.PREPAYMENT_ACTIVE)
                SpeCode = _General.PrepaymentSpecode;
            else
                SpeCode = string.IsNullOrWhiteSpace(txtSpecode.Text) ? "MOBİL" : txtSpecode.Text;
            // Whichever special code was chosen is cut to 10 characters.
            _Fiche.SPECODE1 = SpeCode.Length > 10 ? SpeCode.Substring(0, 10) : SpeCode;

            // The document number is capped at 17 characters.
            _Fiche.DOCUMENT_NUMBER = txtDocumentNumber.Text.Length > 17 ? txtDocumentNumber.Text.Substring(0, 17) : txtDocumentNumber.Text;
            _Fiche.TIME = lblFicheTime.Text;

            _Fiche.PAYMENT_REF = 0;
            // Picker items are displayed as "code~text", and only the part before the first '~' is
            // used as the lookup key. A null selection gives "", which then has to match a plan
            // code exactly.
            var _PlanCode = PickerPaymentPlan.SelectedItem == null ? "" : PickerPaymentPlan.SelectedItem.ToString().Split('~')[0];
            ePayPlan _PayPlan = _PayPlanList == null ? null : _PayPlanList.FirstOrDefault(p => p.CODE == _PlanCode);
            // The payment explanation is stored as code, " _ ", then definition. If no plan
            // matches, both payment fields are reset below.
            if (_PayPlan != null)
            {
                _Fiche.PAYMENT_REF = _PayPlan.LOGICALREF;
                _Fiche.PAYMENT_EXP = _PayPlan.CODE + " _ " + _PayPlan.DEFINITION_;
            }
            else
            {
                _Fiche.PAYMENT_REF = 0;
                _Fiche.PAYMENT_EXP = "";
            }

            var _TradingGroupCode = PickerTradingGroup.SelectedItem == null ? "" : PickerTradingGroup.SelectedItem.ToString().Split('~')[0];
            eTradingGroup _TradingGroup = _TradingGroupList == null ? null : _TradingGroupList.FirstOrDefault(p => p.GCODE == _TradingGroupCode);
            // Unlike payment, an unmatched trading group leaves the previous TRADING_GRP value
            // unchanged.
            if (_TradingGroup != null)
            {
                _Fiche.TRADING_GRP = _TradingGroup.GCODE;
            }


            // Branch, factory, warehouse, department and transporter are matched by the full
            // displayed name, not by a code split from the text.
            var _BranchText = PickerBranch.SelectedItem == null ? "" : PickerBranch.SelectedItem.ToString();
            eBranch _Branch = _BranchList == null ? null : _BranchList.FirstOrDefault(z => z.NAME == _BranchText);
            if (_Branch != null)
            {
                _Fiche.BRANCH_NR = _Branch.NR;
                _Fiche.BRANCH_CODE = _Branch.NAME;
            }

            var _FactoryText = PickerFactory.SelectedItem == null ? "" : PickerFactory.SelectedItem.ToString();
            eFactory _Factory = _FactoryList == null ? null : _FactoryList.FirstOrDefault(z => z.NAME == _FactoryText);
            if (_Factory != null)
            {
                _Fiche.FACTORY_NR = _Factory.NR;
            }

            var _WarehouseText = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
            PriroVik.EntityMain.Common.Warehouse.eWareHouse _Warehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(z => z.NAME == _WarehouseText);
            if (_Warehouse != null)
            {
                // One matched warehouse sets three fields together: name, cost group and number.
                _Fiche.WAREHOUSE_CODE = _Warehouse.NAME;
                _Fiche.WAREHOUSE_COST_GROUP = _Warehouse.COSTGRP;
                _Fiche.WAREHOUSE_NUMBER = _Warehouse.NR;
            }

            var _DepartmentText = PickerDepartment.SelectedItem == null ? "" : PickerDepartment.SelectedItem.ToString();
            eDepartment _Department = _DepartmentList == null ? null : _DepartmentList.FirstOrDefault(z => z.NAME == _DepartmentText);
            if (_Department != null)
            {
                _Fiche.DEPARTMENT_NR = _Department.NR;
            }

            // Salesman and project are read from label text rather than from a picker, using the
            // same "code~text" split, and a blank label gives "".
            var _SalesmanCode = !string.IsNullOrWhiteSpace(lblPickerSalesman.Text) ? lblPickerSalesman.Text.Split('~')[0] : "";
            eSalesman _Salesman = _SalesmanList == null ? null : _SalesmanList.FirstOrDefault(p => p.CODE == _SalesmanCode);
            if (_Salesman != null)
            {
                _Fiche.SALESMAN_ID = _Salesman.LOGICALREF;
            }

            var _ProjectCode = !string.IsNullOrWhiteSpace(lblPickerProject.Text) ? lblPickerProject.Text.Split('~')[0] : "";
            eProject _Project = _ProjectList == null ? null : _ProjectList.FirstOrDefault(p => p.CODE == _ProjectCode);
            if (_Project != null)
            {
                _Fiche.PROJECT_REF = _Project.LOGICALREF;
            }

            var _DocumentType = PickerDocumentType.SelectedItem.ToString();
            // Sources 1 and 3 store the document type in E_INVOICE; every other source uses
            // E_WAYBILL.
            if (_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
            {
                // Only the two exact picker texts are recognised, giving 1 or 2; any other text,
                // or a blank one, gives 0.
                _Fiche.E_INVOICE = string.IsNullOrWhiteSpace(_DocumentType) ? 0 : _DocumentType == "1-E-Fatura/E-Irsaliye" ? 1 : _DocumentType == "2-E-Arşiv Belge" ? 2 : 0;
            }
            else
            {
                // For waybill sources, both non-paper picker texts map to 1, so E_WAYBILL is
                // stored only as 0 or 1 here.
                _Fiche.E_WAYBILL = string.IsNullOrWhiteSpace(_DocumentType) ? 0 : _DocumentType == "1-E-Fatura/E-Irsaliye" ? 1 : _DocumentType == "2-E-Arşiv Belge" ? 1 : 0;
            }

            var _TransporterText = PickerTransporter.SelectedItem == null ? "" : PickerTransporter.SelectedItem.ToString();
            eTransporter _Transporter = _TransporterList == null ? null : _TransporterList.FirstOrDefault(z => z.NAME == _TransporterText);
            if (_Transporter != null)
            {
                _Fiche.TRANSPORTER_CODE = _Transporter.CODE;
            }

            // Driver details are copied exactly as entered, with no trimming or length limit.
            _Fiche.DRV_NAME = txtDriverName.Text;
            _Fiche.DRV_SURNAME = txtDriverSurname.Text;
            _Fiche.DRV_TCK = txtDriverTckNo.Text;
            _Fiche.DRV_PLATENO = txtDriverPlateNo.Text;

            // The operation result from UpdateFiche is received but not checked.
            using (FicheLocalDB fm = new FicheLocalDB())
            {
                eOperationResult<eTempFiche> result;
                fm.UpdateFiche(_Fiche, out result);
            }
        }
        /// <summary>
        /// Sets the fiche date label to the latest of three dates: today, the active company date,
        /// and the date of the last stored fiche. It then sets the time label to the current hour
        /// and minute.
        /// </summary>
        private void UpdateDateAndTime()
        {
            DateTime _Now = DateTime.Now.Date;

            try
            {
                // If no active date is set, today's date in database format is used in its place.
                var _CustomerLastUpdateTime = !string.IsNullOrWhiteSpace(sData.ActiveDateTime) ? sData.ActiveDateTime : DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
                string _LastFicheDateTime = "";
                using (FicheLocalDB fl = new FicheLocalDB())
                {
                    _LastFicheDateTime = fl.GetLastFicheDate();
                }
                var dtCompany = sData.DateTimeFromDatabase(_CustomerLastUpdateTime);
                var dtFiche = sData.DateTimeFromDatabase(_LastFicheDateTime);
                // Example: with a company date of the 10th and a last fiche on the 12th, dtCompare
                // is the 12th. On the 11th the label shows the 12th, and on the 13th it shows the
                // 13th.
                var dtCompare = dtCompany >= dtFiche ? dtCompany : dtFiche;

                if (_Now >= dtCompare)
                    lblFicheDate.Text = _Now.ToString(sData.DateStringFormatForScreen());
                else
                    lblFicheDate.Text = dtCompare.ToString(sData.DateStringFormatForScreen());
            }
            catch (System.Exception ex)
            {
                // If reading or parsing either stored date throws, the label falls back to today.
                lblFicheDate.Text = _Now.ToString(sData.DateStringFormatForScreen());
            }

            // Hour and minute are padded to two digits, so 9:05 becomes "09" and "05", giving
            // "09:05".
            string _Hh = DateTime.Now.Hour.ToString().Length > 1 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
            string _Mm = DateTime.Now.Minute.ToString().Length > 1 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();

            lblFicheTime.Text = _Hh + ":" + _Mm;
        }
        /// <summary>
        /// Sends the customer cards and then every pending fiche for the current source to the
        /// server, and records each result back into the local fiche rows. When the server cannot
        /// be reached, it returns without showing any message.
        /// </summary>
        private async Task FicheTransfer()
        {
            // In the Standard usage type, nothing is transferred.
            if(sData.LocalDb != null && sData.LocalDb.UsageType==(int)UsageTypeEnum.Standard) return;

            using (FicheLocalDB fl = new FicheLocalDB())
            {
                using (wCustomerManager cCard = new wCustomerManager())
                {
                    using (FicheService service = new FicheService())
                    {
                        using (wFicheManager fm = new wFicheManager())
                        {
                            if (await sData.isServerConnected())
                            {
                                sData.showIndicator(indicator);

                                // Customer cards go first. If that fails, the indicator is hidden,
                                // the server message is shown, and no fiche is sent.
                                var _WCustomerRetVal = await cCard.transferCustomerCard();
                                if(!_WCustomerRetVal.IsSucceeded)
                                {
                                    sData.hideIndicator(indicator);
                                    sData.ShortMessage(_WCustomerRetVal.Message);
                                    return;
                                }

                                // The pending list is chosen by the page fiche's SOURCE, so only
                                // fiches of the same kind are transferred.
                                var returnList = fl.FicheListWilBeSaved(_Fiche.SOURCE);

                                if (returnList != null && returnList.Count > 0)
                                {
                                    try
                                    {
                                        bool hasError = false;

                                        for (int i = 0; i < returnList.Count; i++)
                                        {
                                            FICHE Fiche = returnList[i];
                                            // The session's company is attached to each fiche
                                            // before it is sent.
                                            Fiche.Company = sData.Company;
                                            var retVal = await service.SaveFiche(Fiche);
                                            if (retVal.IsSucceeded)
                                            {
                                                var _tempFiche = Fiche.FicheHeader;

                                                // On success, the local header gets STATUS 3 and an
                                                // empty TRANSFER_ERROR. The reference number,
                                                // document number and time come from the record the
                                                // server returns.
                                                _tempFiche.STATUS = 3;
                                                _tempFiche.TRANSFER_ERROR = "";
                                                // This local _Fiche holds the server's reply and
                                                // hides the page's _Fiche field only inside this
                                                // block.
                                                eTempFiche _Fiche = JsonConvert.DeserializeObject<eTempFiche>(retVal.ReturnData.ToString());
                                                _tempFiche.LOGO_REC_REFNO = _Fiche.LOGO_REC_REFNO;
                                                _tempFiche.DOCUMENT_NUMBER = _Fiche.DOCUMENT_NUMBER;
                                                _tempFiche.TIME = _Fiche.TIME;
                                                eOperationResult<eTempFiche> _WUpdateRetVal;
                                                fl.UpdateFiche(_tempFiche, out _WUpdateRetVal);

                                            }
                                            else
                                            {
                                                // A failed fiche keeps its row with the server
                                                // message in TRANSFER_ERROR, a message naming the
                                                // customer is shown, and the loop goes on with the
                                                // next fiche.
                                                var _tempFiche = Fiche.FicheHeader;
                                                _tempFiche.TRANSFER_ERROR = retVal.Message;
                                                eOperationResult<eTempFiche> _WUpdateRetVal;
                                                fl.UpdateFiche(_tempFiche, out _WUpdateRetVal);
                                                hasError = true;
                                                sData.LongMessage(lngCommon.Error+" - "+lngCustomer.Code.ToUpper()+" : "+Fiche.FicheHeader.CUSTOMERNAME+"\n"+retVal.Message);
                                            }
                                        }
                                        // The summary wording depends on whether more than one
                                        // fiche was attempted and whether any of them failed.
                                        if (returnList.Count > 1)
                                        {

                                            if (hasError)
                                            {
                                                sData.ShortMessage(lngCommon.SomeTransferError);
                                            }
                                            else
                                            {
                                                sData.ShortMessage(lngCommon.AllTransferSuccess);
                                            }
                                        }
                                        else
                                        {
                                            if (hasError)
                                            {
                                                sData.ShortMessage(lngCommon.TransferError);
                                            }
                                            else
                                            {
                                                sData.ShortMessage(lngCommon.TransferSuccess);
                                            }
                                        }
                                    }
                                    catch (Exception saveex)
                                    {
                                        // An exception thrown during the loop stops it, so fiches
                                        // after the failing one are not attempted in this run.
                                        sData.hideIndicator(indicator);
                                        sData.ShortMessage(lngCommon.TransferError);
                                    }
                                }

                                // When the user's authorisation asks for it, the "Customer" and
                                // then "Rota" data are downloaded again after saving, whether or
                                // not any fiche failed.
                                if (sData.ActiveUser.AuthorizationDetail.UpdateAfterSave)
                                {
                                    await fm.FileTransfer(new List<string> { "Customer" }, false);
                                    await fm.FileTransfer(new List<string> { "Rota" }, false);
                                }
                                sData.hideIndicator(indicator);
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the customer's prepayment balance before the fiche is accepted, and returns false
        /// when the fiche must not go ahead. Because the balance is read from the server, being
        /// offline always fails the check.
        /// </summary>
        private async Task<bool> isFicheOK()
        {
            if (!await sData.isServerConnected())
            {
                sData.hideIndicator(indicator);
                sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage + lngFicheMessage.PrepaymantOnlyOnlineConnection);
                return false;
            }

            using (wCustomerManager wm = new wCustomerManager())
            {
                var _RetVal = await wm.CustomerPrePayment(_Fiche.CUSTOMER_ID);
                // If the server returns no data, or the prepayment is inactive or not defined, the
                // check passes.
                if (_RetVal.ReturnData != null)
                {
                    eCustomerPrepayment _CustomerPrepayment = JsonConvert.DeserializeObject<eCustomerPrepayment>(_RetVal.ReturnData.ToString());
                    if (_CustomerPrepayment != null && _CustomerPrepayment.IsActive && _CustomerPrepayment.IsDefinedPrepayment)
                    {
                        double _CheckTotal = 0;
                        // The general setting decides whether the balance is compared with
                        // NET_TOTAL or with SUBTOTAL.
                        if (_General.PrepaymentVatIncluded)
                            _CheckTotal = _Fiche.NET_TOTAL;
                        else
                            _CheckTotal = _Fiche.SUBTOTAL;
                        // Example: with a remaining balance of 100 and a check total of 120, the
                        // message shows the shortfall as (-20.00) in the device's number format.
                        if (_CheckTotal > _CustomerPrepayment.RemainedTotal)
                        {
                            switch (_General.PrepayLimitExceededStatus)
                            {
                                // NotAllowed blocks the fiche outright. WarnButAllow lets the user
                                // choose. Any other status falls through and passes.
                                case (int)CheckStatusEnum.NotAllowed:
                                    sData.ShortMessage(lngFicheMessage.PrepaymantBalanceNotEnough + " (" +(_CustomerPrepayment.RemainedTotal-_CheckTotal).ToString("N2") + " )");
                                    return false;
                                case (int)CheckStatusEnum.WarnButAllow:
                                    if (await DisplayAlert(lngCommon.Warning, lngFicheMessage.PrepaymantBalanceNotEnough + " (" + (_CustomerPrepayment.RemainedTotal - _CheckTotal).ToString("N2") + " )\n " + lngCommon.Continue + " ?", lngCommon.Continue, lngCommon.Cancel))
                                    {
                                        return true;
                                    }
                                    else
                                        return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up a campaign on the server and shows it in a popup. If none is found, it shows a
        /// fixed message instead.
        /// </summary>
        public async void ShowCampaign()
        {
            await Task.Delay(50);
            sData.showIndicator(indicator);

            using (wFicheManager fm = new wFicheManager())
            {
                eCampaign _Campaign = await fm.GetCampaign();
                if (_Campaign == null)
                {
                    sData.ShortMessage("Uygun kampanya bulunamadı.");
                    sData.hideIndicator(indicator);
                    return;
                }
                // The indicator stays visible until the popup push has finished and the short
                // delay has passed.
                await Navigation.PushPopupAsync(new CampaignPage(_Campaign));
                await Task.Delay(50);
                sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Checks the document type the user picked against what the customer is allowed. It then
        /// stores the type and its scenario in _Fiche and saves the header. Changes made before
        /// isPageLoaded is set are ignored.
        /// </summary>
        private void PickerDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(isPageLoaded)
            {
                if (PickerDocumentType.SelectedIndex != -1)
                {
                    string _DocType = "";
                    // _DocType is the picker text for the value currently stored on the fiche, and
                    // is used below to restore the picker when a choice is refused.
                    if (_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
                    {
                        _DocType = _Fiche.E_INVOICE==0? "0-Kağıt" : _Fiche.E_INVOICE == 1 ? "1-E-Fatura/E-Irsaliye" : _Fiche.E_INVOICE == 2 ? "2-E-Arşiv Belge" : "0-Kağıt";
                    }
                    else
                    {
                        _DocType = _Fiche.E_WAYBILL == 0 ? "0-Kağıt" : _Fiche.E_WAYBILL == 1 ? "1-E-Fatura/E-Irsaliye" : _Fiche.E_WAYBILL == 2 ? "2-E-Arşiv Belge" : "0-Kağıt";
                    }
                    var _Selection = PickerDocumentType.SelectedItem.ToString();
                    if (!string.IsNullOrWhiteSpace(_Selection))
                    {
                        // The type number is read from the first character of the picker text, so
                        // "1-…" gives 1.
                        int _ConvertSelection = Convert.ToInt32(_Selection.Substring(0, 1));
                        int _PossibleSelection = 0;
                        if (_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
                        {
                            // For sources 1 and 3, an e-invoice customer allows 1 and an e-archive
                            // customer allows 2. For other sources, either waybill flag allows
                            // only 1.
                            _PossibleSelection = _Fiche.IS_EINVOCE_CUSTOMER == 1 ? 1 : _Fiche.IS_EARCHIVE_CUSTOMER == 1 ? 2 : 0;
                        }
                        else
                        {
                            _PossibleSelection = _Fiche.IS_EWAYBILL_CUSTOMER == 1 ? 1 : _Fiche.IS_EWAYBILL_ARCHIVE_CUSTOMER == 1 ? 1 : 0;
                        }
                        // Paper (0) is always accepted, and a non-zero choice is accepted only
                        // when it equals the allowed value. Otherwise the picker is reset to the
                        // stored type, and that stored value is written back.
                        if (_ConvertSelection == 0)
                        {
                            if (_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
                            {
                                _Fiche.E_INVOICE = _ConvertSelection;
                            }
                            else
                            {
                                _Fiche.E_WAYBILL = _ConvertSelection;
                            }
                        }
                        else if (_ConvertSelection == _PossibleSelection)
                        {
                            if (_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
                            {
                                _Fiche.E_INVOICE = _ConvertSelection;
                            }
                            else
                            {
                                _Fiche.E_WAYBILL = _ConvertSelection;
                            }
                        }
                        else
                        {
                            PickerDocumentType.SelectedItem = _DocType;
                            if (_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
                            {
                                _Fiche.E_INVOICE = Convert.ToInt32(_DocType.Substring(0, 1));
                            }
                            else
                            {
                                _Fiche.E_WAYBILL = Convert.ToInt32(_DocType.Substring(0, 1));
                            }
                        }
                        // The scenario follows the final type: 0 uses the base scenario, 1 uses
                        // the general default scenario, and 2 uses scenario 1.
                        if (_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
                        {
                            switch (_Fiche.E_INVOICE)
                            {
                                case 0:
                                    _Fiche.E_INVOICE_SENARYO = (int)EInvoiceSenaryo.BaseSenaryo;
                                    _Fiche.E_INVOICE = 0;
                                    break;
                                case 1:
                                    _Fiche.E_INVOICE_SENARYO = _General.DefaultEInvoiceSenaryo;
                                    _Fiche.E_INVOICE = 1;
                                    break;
                                case 2:
                                    _Fiche.E_INVOICE_SENARYO = 1;
                                    _Fiche.E_INVOICE = 2;
                                    break;
                            }

                        }
                        else
                        {
                            switch (_Fiche.E_WAYBILL)
                            {
                                case (int)EDocType.Diger:
                                    _Fiche.E_WAYBILL_SENARYO = (int)EInvoiceSenaryo.BaseSenaryo;
                                    _Fiche.E_WAYBILL = (int)EDocType.Diger;
                                    break;
                                case (int)EDocType.EIrsaliye:
                                    _Fiche.E_WAYBILL_SENARYO = (int)EWayBillSenaryo.EWaybillSenaryo;
                                    _Fiche.E_WAYBILL = (int)EDocType.EIrsaliye;
                                    break;
                                // An archive choice on a waybill is stored as an e-waybill,
                                // matching the mapping used in tempRecordForTotal.
                                case (int)EDocType.EArsiv:
                                    _Fiche.E_WAYBILL_SENARYO = (int)EWayBillSenaryo.EWaybillSenaryo;
                                    _Fiche.E_WAYBILL = (int)EDocType.EIrsaliye;
                                    break;
                            }

                        }
                        // Saves the header, and tempRecordForTotal derives the type again from the
                        // picker text that is now shown.
                        tempRecordForTotal();
                    }
                }


                // The e-document image is refreshed on every change once the page is loaded, even
                // when no selection was handled.
                SetEDocumentImage();
            }
        }

        /// <summary>
        /// Prefills screen fields from the stored daily defaults for the given source (1, 2 or 3);
        /// other values do nothing. It writes only to the text controls, so the values reach _Fiche
        /// when tempRecordForTotal next runs.
        /// </summary>
        private void SetDailyProcess(int Source)
        {
            using (DailyProcess f = new DailyProcess())
            {
                switch (Source)
                {
                    case 1://Fatura
                        eDailyInvoiceProcess _InvoiceDailyProcess = f.GetForInvoice();
                        if (_InvoiceDailyProcess != null)
                        {
                            // Explanations and the special code are filled only when the fiche's
                            // own value is blank, so values the user has already saved are kept.
                            if (string.IsNullOrWhiteSpace(_Fiche.GEN_EXPL1))
                            {
                                txtExp1.Text = _InvoiceDailyProcess.Exp1;
                            }
                            if (string.IsNullOrWhiteSpace(_Fiche.GEN_EXPL2))
                            {
                                txtExp2.Text = _InvoiceDailyProcess.Exp2;
                            }
                            // The plate number is different: any non-blank daily value overwrites
                            // what is on screen.
                            if (!string.IsNullOrWhiteSpace(_InvoiceDailyProcess.PlateNumber))
                            {
                                txtDriverPlateNo.Text = _InvoiceDailyProcess.PlateNumber;
                            }
                            if (string.IsNullOrWhiteSpace(_Fiche.SPECODE1))
                            {
                                txtSpecode.Text = _InvoiceDailyProcess.Specode1;
                            }
                        }
                        break;
                    // Same rules as source 1, using the waybill defaults.
                    case 2://İrsaliye
                        eDailyWaybillProcess _WaybillDailyProcess = f.GetForWaybill();
                        if (_WaybillDailyProcess != null)
                        {
                            if (string.IsNullOrWhiteSpace(_Fiche.GEN_EXPL1))
                            {
                                txtExp1.Text = _WaybillDailyProcess.Exp1;
                            }
                            if (string.IsNullOrWhiteSpace(_Fiche.GEN_EXPL2))
                            {
                                txtExp2.Text = _WaybillDailyProcess.Exp2;
                            }
                            if (!string.IsNullOrWhiteSpace(_WaybillDailyProcess.PlateNumber))
                            {
                                txtDriverPlateNo.Text = _WaybillDailyProcess.PlateNumber;
                            }
                            if (string.IsNullOrWhiteSpace(_Fiche.SPECODE1))
                            {
                                txtSpecode.Text = _WaybillDailyProcess.Specode1;
                            }
                        }
                        break;
                    // Same rules again, using the order defaults.
                    case 3://Sipariş
                        eDailyOrderProcess _OrderDailyProcess = f.GetForOrder();
                        if (_OrderDailyProcess != null)
                        {
                            if (string.IsNullOrWhiteSpace(_Fiche.GEN_EXPL1))
                            {
                                txtExp1.Text = _OrderDailyProcess.Exp1;
                            }
                            if (string.IsNullOrWhiteSpace(_Fiche.GEN_EXPL2))
                            {
                                txtExp2.Text = _OrderDailyProcess.Exp2;
                            }
                            if (!string.IsNullOrWhiteSpace(_OrderDailyProcess.PlateNumber))
                            {
                                txtDriverPlateNo.Text = _OrderDailyProcess.PlateNumber;
                            }
                            if (string.IsNullOrWhiteSpace(_Fiche.SPECODE1))
                            {
                                txtSpecode.Text = _OrderDailyProcess.Specode1;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the special-code popup with the codes stored for the fiche check type. When the
        /// list is empty or missing, nothing happens.
        /// </summary>
        private async void imgSpecode_Tapped(object sender, EventArgs e)
        {
            using (CustomerLocalDB fl = new CustomerLocalDB())
            {
                var _List = fl.SpecodeList((int)CheckTypeEnum.Fiche, 0);
                if (_List != null && _List.Count > 0)
                {
                    await Navigation.PushPopupAsync(new popSpecodes(_List));
                }
            }
        }

        /// <summary>
        /// For order fiches, when the user's authorisation enables fiche delivery dates, copies the
        /// header's DELIVERY_DATE onto every stored line. Any exception is caught and ignored, so
        /// the caller continues either way.
        /// </summary>
        private void ChangeDeliveryDate()
        {
            try
            {
                if(_Fiche.SOURCE == (int)FicheSourceEnum.Order && _Auth.UseFicheDeliveryDate)
                {
                    using (FicheLocalDB fl = new FicheLocalDB())
                    {
                        // The lines are read from the local database by the fiche ID, so the
                        // header should already be stored under that ID.
                        var _Detail = fl.GetLineList(_Fiche.ID);
                        if (_Detail != null && _Detail.Count > 0)
                        {
                            foreach (var item in _Detail)
                            {
                                eOperationResult<eTempItemLine> _RetVal;

                                item.DELIVERY_DATE = _Fiche.DELIVERY_DATE;
                                fl.UpdateLine(item,null,true, out _RetVal);
                                
                            }
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
            }
        }
    }
}
