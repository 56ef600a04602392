/*
 * Runs the management buttons on the delivery total page: saving the active temporary fiche as a
 * waybill, putting it on hold, deleting it, and showing or hiding the button stacks. A waybill
 * save first runs OrderControl to compare shipped and ordered amounts. It then checks the
 * transporter or driver, the warehouse and the salesman, and uses tempRecordForTotal to copy the
 * screen fields into the shared _Fiche. After saving locally it opens the print page and calls
 * FicheTransfer, which sends to the server every fiche the local database lists for transfer. The
 * handlers share _Fiche, the lookup lists of the class and sData.ActiveFiche, which each
 * successful save, hold or delete sets to null.
 */
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.Model;
using PriroVik.Model.GPS;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Stock;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.GPS;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.OrderDelivery.Fiche
{
    public partial class DeliveryTotal
    {        

        #region "ImageButton For Management"

        /// <summary>
        /// Saves the active fiche as a delivered waybill. The checks run in a fixed order:
        /// authority, confirmation, OrderControl, active fiche, driver data, warehouse, salesman. A
        /// failure in any of them returns before the shipping type, source and transaction code are
        /// rewritten and before anything is saved.
        /// </summary>
        private async void imgSaveWaybillTempFiche_Tapped(object sender, EventArgs e)
        {
            // The WaybillAfterDelivery authority gates the whole handler. Without it the user sees
            // only a short message, and no dialog or database work happens.
            var transferAuthority = global::PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.WaybillAfterDelivery;
            if (!transferAuthority)
            {
                // The short await lets the handler yield to the UI loop before the toast is
                // raised. The same pattern comes before most messages in this class.
                await Task.Delay(50);
                global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.NoAuthorization);
                return;
            }

            // DisplayAlert returns true only when the Save button is chosen. Cancel or dismissal
            // ends the handler.
            var isSave = await DisplayAlert(
                MobileLanguages.Language.Common.lngCommon.Info,
                MobileLanguages.Language.Fiche.lngFicheMessage.FicheWillBeSaveQuestion,
                MobileLanguages.Language.Common.lngCommon.Save,
                MobileLanguages.Language.Common.lngCommon.Cancel);

            if (!isSave)
                return;

            // Both objects are disposed when the block ends, including on every early return
            // inside it. The GPS worker is used only when location tracking is authorised.
            using (var localDB = new OrderDeliveryLocalDB())
            using (var gps = new wGpsTracking())
            {

                // OrderControl shows its own message when it fails, so the handler just returns
                // here.
                if (!await OrderControl())
                    return;

                // When no transporter is picked the name becomes an empty string, so the
                // whitespace test below treats it as missing.
                string srtTransporter = PickerTransporter.SelectedItem == null ? "" : PickerTransporter.SelectedItem.ToString();
                string driverName = txtDriverName.Text;
                string driverSurname = txtDriverSurname.Text;
                string driverTckNo = txtDriverTckNo.Text;
                string driverPlateNo = txtDriverPlateNo.Text;

                var activeFiche = global::PriroVik.Helper.sData.ActiveFiche;
                if (activeFiche == null)
                {
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }

                // Sets the e-invoice and e-waybill flags for a waybill source, so E_WAYBILL holds
                // its current value before the driver check reads it.
                SetEDocumentInfo(2);

                // If the active fiche has InputOutput 4, _Fiche is an e-waybill and no transporter
                // is chosen, all four driver fields must be filled. For example, a selected
                // transporter skips this test entirely, while no transporter plus an empty plate
                // number stops the save.
                if (activeFiche.InputOutput == 4 && _Fiche.E_WAYBILL != 0 && string.IsNullOrWhiteSpace(srtTransporter))
                {
                    if (string.IsNullOrWhiteSpace(driverName) || string.IsNullOrWhiteSpace(driverSurname) || string.IsNullOrWhiteSpace(driverTckNo) || string.IsNullOrWhiteSpace(driverPlateNo))
                    {
                        await DisplayAlert("HATA", "e-İrsaliye / e-Arşiv irsaliyelerde taşıyıcı bilgisi veya sürücü bilgilerinin tamamı dolu olmalıdır.", "Tamam");
                        return;
                    }
                }

                SetEDocumentInfo(2);

                // The picked warehouse must match a NAME in _WarehouseList. If the list is null,
                // the null-conditional yields null and the check fails the same way.
                string warehouse = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
                if (_WarehouseList?.FirstOrDefault(z => z.NAME == warehouse) == null)
                {
                    global::PriroVik.Helper.sData.hideIndicator(indicator);
                    await Task.Delay(50);
                    global::PriroVik.Helper.sData.LongMessage(MobileLanguages.Language.Fiche.lngFicheMessage.WarehouseCodeNotEmptyMessage);
                    return;
                }

                // The salesman check is skipped when TRCODE is 4. The label holds the code before
                // the first '~', so "S01~Name" gives "S01". An empty label gives "", which passes
                // only if some salesman has an empty code.
                if (_Fiche.TRCODE != 4)
                {
                    string salesmanCode = string.IsNullOrWhiteSpace(lblPickerSalesman.Text) ? "" : lblPickerSalesman.Text.Split('~')[0];
                    if (_SalesmanList?.FirstOrDefault(p => p.CODE == salesmanCode) == null)
                    {
                        global::PriroVik.Helper.sData.hideIndicator(indicator);
                        await Task.Delay(50);
                        global::PriroVik.Helper.sData.LongMessage(MobileLanguages.Language.Fiche.lngFicheMessage.SalesmanCodeNotEmptyMessage);
                        return;
                    }
                }

                //logosaved orderdelivery type 2 source 2
                _Fiche.SHIPPED_TYPE = 2;
                _Fiche.SOURCE = 2;
                // TRCODE 1 maps to the user's sales waybill type and any other value maps to the
                // purchase waybill type. This runs after the salesman check, which read the
                // previous TRCODE.
                _Fiche.TRCODE = _Fiche.TRCODE == 1 ? global::PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.SalesWaybillType : global::PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.PurchWaybillType;

                UpdateDateAndTime();

                global::PriroVik.Helper.sData.showIndicator(indicator);
                // Hiding both save stacks removes the buttons while the save runs, so it cannot be
                // started twice. The failure branch shows them again.
                stackSaveInvoice.IsVisible = false;
                stackSaveWaybill.IsVisible = false;
                // Copies the screen values into _Fiche and updates the local record. SaveFiche
                // below then persists that prepared fiche.
                tempRecordForTotal();

                var ficheOperationResult = new eOperationResult<eTempFiche>();
                // SaveFiche reports success and any message through the out parameter. The object
                // created above is replaced by the callee.
                localDB.SaveFiche(_Fiche, out ficheOperationResult);

                if (ficheOperationResult.IsSucceeded)
                {
                    global::PriroVik.Helper.sData.hideIndicator(indicator);
                    // Clearing ActiveFiche ends the editing session. From here on, the fiche is
                    // reached through _Fiche.ID rather than through ActiveFiche.
                    global::PriroVik.Helper.sData.ActiveFiche = null;
                    await Task.Delay(50);
                    global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);

                    // Reloads the saved fiche by its ID. Its FicheHeader also feeds the GPS record
                    // below.
                    var printingFiche = localDB.GetFICHEForSave(_Fiche.ID);

                    //Fatura bastırma ekranı açılıyor. 
                    //"Önceki Sayfa (Fiş Listesi) > Fiş Detay(Fatura Bastırılan) > Yazdırma Ekranı şeklinde sayfaları kapatıyorum."
                    global::PriroVik.Helper.sData.hideIndicator(indicator);
                    // The print page is pushed first and pageDeliveryOrder is removed afterwards.
                    // Going back from printing therefore skips the delivery order page.
                    await Navigation.PushAsync(new global::PriroVik.Views.Fiche.PrintFiche(printingFiche), true);
                    await Task.Delay(50);

                    global::PriroVik.Helper.sData.RemoveNavigationPage(Navigation, new List<string>
                    {
                        "PriroVik.Views.OrderDelivery.Fiche.pageDeliveryOrder"
                    });

                    //Kalanlar Temizlenip Yenileniyor
                    await FicheTransfer();

                    // A GPS record is written only when the user's authorization asks for it.
                    // ModuleName follows the header SOURCE: 1, 2 and 3 give fixed labels and
                    // anything else gives "". With SOURCE set to 2 above, the waybill label is
                    // used. Exceptions are caught so that a GPS failure leaves the finished save
                    // and transfer in place.
                    if (global::PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.TrackGpsLocation)
                    {
                        try
                        {
                            //GPS Lokasyon Kaydediliyor
                            var track = new PriroVik.Model.GPS.eGpsTrack();
                            track.CustomerName = printingFiche.FicheHeader.CUSTOMERNAME;
                            track.ModuleName = printingFiche.FicheHeader.SOURCE == 1 ? "Fatura" : printingFiche.FicheHeader.SOURCE == 2 ? "İrsaliye" : printingFiche.FicheHeader.SOURCE == 3 ? "Sipariş" : "";
                            track.RefNo = 0;

                            await Task.Delay(50);
                            await gps.SaveGPSLocation(track);
                        }
                        catch (Exception exc) { };
                    }
                }
                else
                {
                    // On a failed local save the save stacks come back so the user can retry, and
                    // the database message is shown in a long toast.
                    global::PriroVik.Helper.sData.hideIndicator(indicator);
                    stackSaveInvoice.IsVisible = true;
                    stackSaveWaybill.IsVisible = true;
                    await Task.Delay(50);
                    global::PriroVik.Helper.sData.LongMessage(ficheOperationResult.Message);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then deletes _Fiche from the local database. On success it clears
        /// ActiveFiche and pops this page. On failure the delete stack reappears with the database
        /// message.
        /// </summary>
        private async void imgDeleteTempFiche_Tapped(object sender, EventArgs e)
        {
            var isDelete = await DisplayAlert(
                MobileLanguages.Language.Common.lngCommon.Warning,
                MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage,
                MobileLanguages.Language.Common.lngCommon.Delete,
                MobileLanguages.Language.Common.lngCommon.Cancel);

            if (!isDelete)
                return;

            using (var localDB = new OrderDeliveryLocalDB())
            {
                global::PriroVik.Helper.sData.showIndicator(indicator);
                stackDelete.IsVisible = false;
                int orderFicheID = global::PriroVik.Helper.sData.ActiveFiche.FicheID;

                var ficheOperationResult = new eOperationResult<eTempFiche>();
                localDB.DeleteFiche(_Fiche, out ficheOperationResult);

                if (ficheOperationResult.IsSucceeded)
                {
                    global::PriroVik.Helper.sData.hideIndicator(indicator);
                    global::PriroVik.Helper.sData.ActiveFiche = null;
                    global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                    await Navigation.PopAsync(true);
                }
                else
                {
                    global::PriroVik.Helper.sData.hideIndicator(indicator);
                    stackDelete.IsVisible = true;
                    global::PriroVik.Helper.sData.LongMessage(ficheOperationResult.Message);
                }
            }
        }

        /// <summary>
        /// First sets all four stacks fully transparent at once with a 0 ms fade. Then it flips
        /// each stack's visibility and fades it in over 50 ms, one after another. Every tap inverts
        /// each stack's current state, so repeated taps open and close the menu.
        /// </summary>
        private async void imgGeneralMenu_Tapped(object sender, EventArgs e)
        {
            await stackSaveInvoice.FadeTo(0, 0);
            await stackWait.FadeTo(0, 0);
            await stackSaveWaybill.FadeTo(0, 0);
            await stackDelete.FadeTo(0, 0);

            stackSaveInvoice.IsVisible = !stackSaveInvoice.IsVisible;
            await stackSaveInvoice.FadeTo(1, 50);
            stackSaveWaybill.IsVisible = !stackSaveWaybill.IsVisible;
            await stackSaveWaybill.FadeTo(1, 50);
            stackWait.IsVisible = !stackWait.IsVisible;
            await stackWait.FadeTo(1, 50);
            stackDelete.IsVisible = !stackDelete.IsVisible;
            await stackDelete.FadeTo(1, 50);
        }

        /// <summary>
        /// Copies the screen values into _Fiche and writes it with UpdateFiche. Lookups match by
        /// name, or by the code before '~'. When nothing matches, the field keeps its previous
        /// _Fiche value, except PAYMENT_REF, which is reset to 0 first.
        /// </summary>
        private void tempRecordForTotal()
        {
            #region Assignments

            // Refreshes the date and time labels to now before they are read into the fiche.
            UpdateDateAndTime();
            // The label is in screen format and is converted to the database date string.
            _Fiche.DATE = global::PriroVik.Helper.sData.DateStringForDatabase(lblFicheDate.Text);
            _Fiche.SPECODE1 = "MOBİL";
            // Both explanations are cut to 50 characters and the document number to 17. For
            // example, a 60-character explanation keeps its first 50 characters.
            _Fiche.GEN_EXPL1 = txtExp1.Text.Length > 50 ? txtExp1.Text.Substring(0, 50) : txtExp1.Text;
            _Fiche.GEN_EXPL2 = txtExp2.Text.Length > 50 ? txtExp2.Text.Substring(0, 50) : txtExp2.Text;
            _Fiche.DOCUMENT_NUMBER = txtDocumentNumber.Text.Length > 17 ? txtDocumentNumber.Text.Substring(0, 17) : txtDocumentNumber.Text;
            _Fiche.TIME = lblFicheTime.Text;
            // Reset so that an unmatched payment plan stores 0 instead of an earlier reference.
            _Fiche.PAYMENT_REF = 0;

            string payPlanCode = string.IsNullOrWhiteSpace(lblPickerPaymentPlan.Text) ? "" : lblPickerPaymentPlan.Text.Split('~')[0];
            var payPlan = _PayPlanList?.FirstOrDefault(p => p.CODE == payPlanCode);
            if (payPlan != null)
            {
                _Fiche.PAYMENT_REF = payPlan.LOGICALREF;
            }

            // The branch is matched on the label text, and both its NR and NAME are copied.
            var branch = _BranchList?.FirstOrDefault(z => z.NAME == lblPickerBranch.Text);
            if (branch != null)
            {
                _Fiche.BRANCH_NR = branch.NR;
                _Fiche.BRANCH_CODE = branch.NAME;
            }

            var factory = _FactoryList?.FirstOrDefault(z => z.NAME == lblPickerFactory.Text);
            if (factory != null)
            {
                _Fiche.FACTORY_NR = factory.NR;
            }

            // The warehouse code stored on the fiche is the warehouse NAME. The cost group and
            // number come from the same entry.
            string warehouse = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
            var selectWarehouse = _WarehouseList?.FirstOrDefault(z => z.NAME == warehouse);
            if (selectWarehouse != null)
            {
                _Fiche.WAREHOUSE_CODE = selectWarehouse.NAME;
                _Fiche.WAREHOUSE_COST_GROUP = selectWarehouse.COSTGRP;
                _Fiche.WAREHOUSE_NUMBER = selectWarehouse.NR;
            }


            var department = _DepartmentList?.FirstOrDefault(z => z.NAME == lblPickerDepartment.Text);
            if (department != null)
            {
                _Fiche.DEPARTMENT_NR = department.NR;
            }

            string salesmanCode = string.IsNullOrWhiteSpace(lblPickerSalesman.Text) ? "" : lblPickerSalesman.Text.Split('~')[0];
            var salesman = _SalesmanList?.FirstOrDefault(p => p.CODE == salesmanCode);
            if (salesman != null)
            {
                _Fiche.SALESMAN_ID = salesman.LOGICALREF;
            }

            // The transporter is matched by displayed name but stored by CODE. With no selection
            // the previous TRANSPORTER_CODE stays.
            string srtTransporter = PickerTransporter.SelectedItem == null ? "" : PickerTransporter.SelectedItem.ToString();
            var transporter = _TransporterList?.FirstOrDefault(z => z.NAME == srtTransporter);
            if (transporter != null)
            {
                _Fiche.TRANSPORTER_CODE = transporter.CODE;
            }

            // Driver fields are copied as typed, without the truncation applied to the
            // explanations.
            _Fiche.DRV_NAME = txtDriverName.Text;
            _Fiche.DRV_SURNAME = txtDriverSurname.Text;
            _Fiche.DRV_TCK = txtDriverTckNo.Text;
            _Fiche.DRV_PLATENO = txtDriverPlateNo.Text;

            #endregion

            // The update result is not checked here. Both callers write the fiche again afterwards
            // and report their own result.
            var ficheOperationResult = new eOperationResult<eTempFiche>();
            using (var localDB = new OrderDeliveryLocalDB())
            {
                localDB.UpdateFiche(_Fiche, out ficheOperationResult);
            }
        }

        /// <summary>
        /// The date label uses the screen date format. The time is built as hours and minutes, each
        /// padded to two digits, so 9:05 becomes "09:05".
        /// </summary>
        private void UpdateDateAndTime()
        {
            lblFicheDate.Text = DateTime.Now.Date.ToString(global::PriroVik.Helper.sData.DateStringFormatForScreen());
            lblFicheTime.Text = (DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString()) + ":" + (DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString());
        }

        /// <summary>
        /// Sends pending fiches to the server. It does nothing when the local database UsageType is
        /// 1 or the server is unreachable. Each fiche from FicheListWilBeSavedForTransfer goes
        /// through service.SaveFiche one at a time. A success marks the local header STATUS 3 with
        /// the server's numbers. A failure stores the message in TRANSFER_ERROR and moves on to the
        /// next fiche.
        /// </summary>
        private async Task FicheTransfer()
        {
            if (global::PriroVik.Helper.sData.LocalDb != null && global::PriroVik.Helper.sData.LocalDb.UsageType == 1)
                return;

            using (var localDB = new OrderDeliveryLocalDB())
            using (var customerManager = new wCustomerManager())
            using (var service = new PriroVik.Services.Fiche.FicheService())
            using(var fm = new PriroVik.Worker.Fiche.wFicheManager())
            {
                if (await global::PriroVik.Helper.sData.isServerConnected())
                {
                    global::PriroVik.Helper.sData.showIndicator(indicator);
                    var returnList = localDB.FicheListWilBeSavedForTransfer();

                    if (returnList != null && returnList.Count > 0)
                    {
                        try
                        {
                            bool hasError = false;
                            for (int i = 0; i < returnList.Count; i++)
                            {
                                var Fiche = returnList[i];
                                // Each fiche carries the current company before it is sent.
                                Fiche.Company = global::PriroVik.Helper.sData.Company;
                                var transferResult = await service.SaveFiche(Fiche);
                                if (transferResult.IsSucceeded)
                                {
                                    var transferResultSqlDB = new eOperationResult<eTempFiche>();
                                    var dbFiche = Fiche.FicheHeader;
                                    dbFiche.STATUS = 3;
                                    dbFiche.TRANSFER_ERROR = "";
                                    // The server's ReturnData is read as JSON for an eTempFiche.
                                    // Only its reference number, document number and time are
                                    // copied to the local header.
                                    var returnFiche = JsonConvert.DeserializeObject<eTempFiche>(transferResult.ReturnData.ToString());
                                    dbFiche.LOGO_REC_REFNO = returnFiche.LOGO_REC_REFNO;
                                    dbFiche.DOCUMENT_NUMBER = returnFiche.DOCUMENT_NUMBER;
                                    dbFiche.TIME = returnFiche.TIME;
                                    localDB.UpdateFiche(dbFiche, out transferResultSqlDB);
                                }
                                else
                                {
                                    // A failure does not stop the loop. Each failed fiche gets its
                                    // own long message naming the customer, and hasError drives
                                    // the summary.
                                    hasError = true;
                                    var dbFiche = Fiche.FicheHeader;
                                    var transferResultSqlDB = new eOperationResult<eTempFiche>();
                                    dbFiche.TRANSFER_ERROR = transferResult.Message;
                                    localDB.UpdateFiche(dbFiche, out transferResultSqlDB);
                                    global::PriroVik.Helper.sData.LongMessage(MobileLanguages.Language.Common.lngCommon.Error + " - " + MobileLanguages.Language.Customer.lngCustomer.Code.ToUpper() + " : " + Fiche.FicheHeader.CUSTOMERNAME + "\n" + transferResult.Message);
                                }
                            }

                            // The summary depends on the count. With more than one fiche, one
                            // failure out of three gives SomeTransferError. With exactly one
                            // fiche, the single-fiche success or error text is used.
                            if (returnList.Count > 1)
                                global::PriroVik.Helper.sData.ShortMessage(hasError ? MobileLanguages.Language.Common.lngCommon.SomeTransferError : MobileLanguages.Language.Common.lngCommon.AllTransferSuccess);
                            else
                                global::PriroVik.Helper.sData.ShortMessage(hasError ? MobileLanguages.Language.Common.lngCommon.TransferError : MobileLanguages.Language.Common.lngCommon.TransferSuccess);
                        }
                        catch (Exception exc)
                        {
                            // An exception ends the loop. Fiches already updated keep their new
                            // state, and the remaining ones stay pending for a later transfer.
                            global::PriroVik.Helper.sData.hideIndicator(indicator);
                            global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.TransferError);
                        }
                    }

                    // With UpdateAfterSave, customer data is fetched again. This runs whether or
                    // not the transfer failed and also when no fiche was pending.
                    if (global::PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.UpdateAfterSave)
                    {
                        await fm.FileTransfer(new List<string> { "Customer" }, false);
                    }

                    // Hides the indicator on every connected path. When the server is unreachable
                    // the indicator is never shown.
                    global::PriroVik.Helper.sData.hideIndicator(indicator);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns false, usually after a message, when any of these holds: no authorization,
        /// nothing shipped, a missing stock unit, or a line shipped above or below its ordered
        /// amount without the MoreDelivery or LessDelivery permission. A fiche with no lines
        /// passes. Amounts are compared after scaling by UINFO2 / UINFO1.
        /// </summary>
        private async Task<bool> OrderControl()
        {
            using (var localDB = new OrderDeliveryLocalDB())
            using (var localStockUnit = new StockLocalDB())
            {
                bool returnResult = true;
                eAuthorization authorization = global::PriroVik.Helper.sData.ActiveUser.AuthorizationDetail;
                // A missing authorization fails silently, with no message.
                if (authorization == null)
                {
                    await Task.Delay(50);
                    return false;
                }
                var lineList = localDB.GetLineList(global::PriroVik.Helper.sData.ActiveFiche.FicheID);
                if (lineList != null && lineList.Count > 0)
                {
                    double amount = 0;
                    // The total shipped amount is scaled per line. For example, SHIPPED_AMOUNT 3
                    // with UINFO2 12 and UINFO1 1 gives 36. A total of zero means nothing was
                    // delivered.
                    double shippedAmount = lineList.Sum(z => z.SHIPPED_AMOUNT * z.UINFO2 / z.UINFO1);
                    if (shippedAmount == 0)
                    {
                        await Task.Delay(50);
                        global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.NoDeliveredItemsFoundMessage);
                        return false;
                    }

                    for (int i = 0; i < lineList.Count; i++)
                    {
                        var fl = lineList[i];
                        if (fl.SHIPPED_AMOUNT > 0)
                        {
                            // For shipped lines, the ordered amount is scaled with the stock unit
                            // found by STOCKREF and UNIT_NAME, and the shipped amount with the
                            // line's own factors. For example, AMOUNT 2 with unit factors 10/1
                            // gives 20, and 25 shipped at 1/1 gives 25, which needs MoreDelivery.
                            var sUnit = localStockUnit.GetStockUnit(fl.STOCKREF, fl.UNIT_NAME);
                            if (sUnit == null)
                            {
                                await Task.Delay(50);
                                global::PriroVik.Helper.sData.LongMessage(MobileLanguages.Language.Fiche.lngFicheMessage.StockUnitsNotFoundMessage + " [ " + fl.STOCK_NAME + " ]");
                                return false;
                            }
                            amount = fl.AMOUNT * sUnit.UINFO2 / sUnit.UINFO1;
                            shippedAmount = fl.SHIPPED_AMOUNT * fl.UINFO2 / fl.UINFO1;
                        }
                        else
                        {
                            // An unshipped line counts as 0 shipped, so any positive ordered
                            // amount on it needs LessDelivery.
                            amount = (fl.AMOUNT * fl.UINFO2 / fl.UINFO1);
                            shippedAmount = 0;
                        }

                        // The first line that breaks either rule ends the check with that rule's
                        // message.
                        if (shippedAmount > amount && !authorization.MoreDelivery)
                        {
                            await Task.Delay(50);
                            global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.MoreDeliveryErrorMessage);
                            return false;
                        }

                        if (shippedAmount < amount && !authorization.LessDelivery)
                        {
                            await Task.Delay(50);
                            global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.LessDeliveryErrorMessage);
                            return false;
                        }
                    }
                }
                return returnResult;
            }
        }

        /// <summary>
        /// Puts the fiche on hold. It copies the screen values, sets STATUS 1 and updates the local
        /// record. On success it clears ActiveFiche and pops the page. On failure it shows
        /// stackWait again with the database message.
        /// </summary>
        private async void imgWaitTempFiche_Tapped(object sender, EventArgs e)
        {
            bool isSave = await DisplayAlert(
                MobileLanguages.Language.Common.lngCommon.Warning,
                MobileLanguages.Language.Fiche.lngFicheMessage.FicheWillbeWaitQuestion,
                MobileLanguages.Language.Fiche.lngFicheMessage.WaitActiveFiche,
                MobileLanguages.Language.Common.lngCommon.Cancel);

            if (isSave)
            {
                stackWait.IsVisible = false;
                using (var localDB = new OrderDeliveryLocalDB())
                {
                    tempRecordForTotal();

                    _Fiche.STATUS = 1;
                    var ficheOperationResult = new eOperationResult<eTempFiche>();
                    localDB.UpdateFiche(_Fiche, out ficheOperationResult);

                    if (ficheOperationResult.IsSucceeded)
                    {
                        global::PriroVik.Helper.sData.ActiveFiche = null;
                        global::PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                        await Navigation.PopAsync(true);
                    }
                    else
                    {
                        stackWait.IsVisible = true;
                        global::PriroVik.Helper.sData.LongMessage(ficheOperationResult.Message);
                    }
                }
            }
        }

        /// <summary>
        /// SOURCE 1 follows _General.UsingEinvoice and any other value follows UsingEWaybill. When
        /// the feature is off, all four e-document fields become 0. When it is on, a customer
        /// flagged 1 gets E_INVOICE 1 and any other customer gets E_INVOICE 2 with invoice scenario
        /// 1. The waybill path also sets E_WAYBILL and its scenario to 1. Fields a branch does not
        /// assign keep their earlier values. For example, E_WAYBILL is left as it was on the
        /// invoice path.
        /// </summary>
        private void SetEDocumentInfo(int SOURCE)
        {
            if(SOURCE==1)
            {
                if(_General.UsingEinvoice==true)
                {
                    if(_Fiche.IS_EINVOCE_CUSTOMER==1)
                    {
                        _Fiche.E_INVOICE = 1;
                    }
                    else
                    {
                        _Fiche.E_INVOICE = 2;
                        _Fiche.E_INVOICE_SENARYO = 1;
                    }
                }
                else
                {
                    _Fiche.E_INVOICE = 0;
                    _Fiche.E_INVOICE_SENARYO = 0;
                    _Fiche.E_WAYBILL = 0;
                    _Fiche.E_WAYBILL_SENARYO = 0;
                }
            }
            else
            {
                if(_General.UsingEWaybill==true)
                {
                    if (_Fiche.IS_EINVOCE_CUSTOMER == 1)
                    {
                        _Fiche.E_INVOICE = 1;
                        _Fiche.E_WAYBILL = 1;
                        _Fiche.E_WAYBILL_SENARYO = 1;
                    }
                    else
                    {
                        _Fiche.E_INVOICE = 2;
                        _Fiche.E_INVOICE_SENARYO = 1;
                        _Fiche.E_WAYBILL = 1;
                        _Fiche.E_WAYBILL_SENARYO = 1;
                    }
                }
                else
                {
                    _Fiche.E_INVOICE = 0;
                    _Fiche.E_INVOICE_SENARYO = 0;
                    _Fiche.E_WAYBILL = 0;
                    _Fiche.E_WAYBILL_SENARYO = 0;
                }
            }
        }
    }
}
