/*
 * Copies the stock fiche's header from the page controls into the shared _Fiche record and stores
 * it locally. It then sends every locally listed fiche of the same transaction code to the server
 * and writes each outcome back to its local row. tempRecordForTotal runs before a save and when
 * the page is left. FicheTransfer runs after a successful local save and works from the local
 * database, not from _Fiche. The document-type handler keeps _Fiche.E_WAYBILL and the e-waybill
 * area in step with the picker, which tempRecordForTotal reads again when storing.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Fiche;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileLanguages;
using Newtonsoft.Json;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.User;


namespace PriroVik.Views.Stock.StockFiche
{
    public partial class sfFicheTotal : mContentPage
    {
        /// <summary>
        /// Writes the on-screen header into _Fiche and persists it with UpdateFiche. Texts are cut
        /// to fixed lengths: special code 10, explanations 50, document number 17. For example, a
        /// 20-character special code is stored as its first 10 characters. If a required location
        /// can't be matched by name, the method returns before UpdateFiche. The fields already
        /// copied are then changed on _Fiche in memory only.
        /// </summary>
        void tempRecordForTotal()
        {
            using (StockFicheLocalDB fDb = new StockFicheLocalDB())
            {
                _Fiche.DATE = sData.DateStringForDatabase(lblFicheDate.Text);
                _Fiche.SPECODE1 = txtSpecode1.Text.Length > 10 ? txtSpecode1.Text.Substring(0, 10) : txtSpecode1.Text;
                _Fiche.EXPL1 = txtExp1.Text.Length > 50 ? txtExp1.Text.Substring(0, 50) : txtExp1.Text;
                _Fiche.EXPL2 = txtExp2.Text.Length > 50 ? txtExp2.Text.Substring(0, 50) : txtExp2.Text;

                _Fiche.DOCUMENT_NUMBER = txtDocumentNumber.Text.Length > 17 ? txtDocumentNumber.Text.Substring(0, 17) : txtDocumentNumber.Text;
                _Fiche.TIME = lblFicheTime.Text;
                eBranch MainBranch = null;
                eFactory MainFactory = null;
                eWareHouse MainWarehouse = null;
                eBranch TargetBranch = null;
                eFactory TargetFactory = null;
                eWareHouse TargetWarehouse = null;


                // Main branch, factory and warehouse appear as labels, so they are matched back to
                // entities by display name. A blank label gives null, and with repeated names the
                // first match wins.
                MainBranch = string.IsNullOrWhiteSpace(lblPickerMainBranch.Text) ? null : _BranchList.FirstOrDefault(f => f.NAME == lblPickerMainBranch.Text);
                MainFactory = string.IsNullOrWhiteSpace(lblPickerMainFactory.Text) ? null : _FactoryList.FirstOrDefault(f => f.NAME == lblPickerMainFactory.Text);
                MainWarehouse = string.IsNullOrWhiteSpace(lblPickerMainWarehouse.Text) ? null : _MainWarehouseList.FirstOrDefault(f => f.NAME == lblPickerMainWarehouse.Text);

                // The factory may be missing, but without a resolvable main branch and warehouse
                // nothing is saved.
                if (MainBranch == null || MainWarehouse == null)
                {
                    return;
                }

                // An unselected picker gives an empty name, which matches the blank transporter
                // placed first in _TransporterList, so TRANSPORTER_CODE becomes empty. With no
                // transporter list, the previous code is kept.
                string TransporterText = PickerTransporter.SelectedItem == null ? "" : PickerTransporter.SelectedItem.ToString();
                eTransporter Transporter = _TransporterList == null ? null : _TransporterList.FirstOrDefault(z => z.NAME == TransporterText);
                if (Transporter != null)
                {
                    _Fiche.TRANSPORTER_CODE = Transporter.CODE;
                }

                // Only a dispatch stores target location, e-waybill type and driver data; other
                // transaction codes store just the main location.
                if (_Fiche.TRCODE == (int)sData.Processcode.StockDispatch)
                {

                    string TargetBranchText = PickerTargetBranch.SelectedItem == null ? "" : PickerTargetBranch.SelectedItem.ToString();
                    string TargetFactoryText = PickerTargetFactory.SelectedItem == null ? "" : PickerTargetFactory.SelectedItem.ToString();
                    string TargetWarehouseText = PickerTargetWarehouse.SelectedItem == null ? "" : PickerTargetWarehouse.SelectedItem.ToString();


                    // Targets come from picker selections but are resolved by name in the same
                    // way. The warehouse is searched in the list filtered for the target branch
                    // and factory.
                    TargetBranch = string.IsNullOrWhiteSpace(TargetBranchText) ? null : _BranchList.FirstOrDefault(f => f.NAME == TargetBranchText);
                    TargetFactory = string.IsNullOrWhiteSpace(TargetFactoryText) ? null : _FactoryList.FirstOrDefault(f => f.NAME == TargetFactoryText);
                    TargetWarehouse = string.IsNullOrWhiteSpace(TargetWarehouseText) ? null : _TargetWarehouseList.FirstOrDefault(f => f.NAME == TargetWarehouseText);

                    // A missing target branch or warehouse also stops the save, although the main
                    // side would be valid.
                    if (TargetBranch == null || TargetWarehouse == null)
                    {
                        return;
                    }


                    _Fiche.MAIN_BRANCH_NR = MainBranch == null ? 0 : MainBranch.NR;
                    _Fiche.MAIN_FACTORY_NR = MainFactory == null ? 0 : MainFactory.NR;
                    _Fiche.MAIN_WAREHOUSE_NUMBER = MainWarehouse == null ? 0 : MainWarehouse.NR;
                    // The warehouse name is stored as the warehouse code, so the save handler's
                    // same-warehouse check compares names.
                    _Fiche.MAIN_WAREHOUSE_CODE = MainWarehouse == null ? "" : MainWarehouse.NAME;
                    _Fiche.MAIN_WAREHOUSE_COST_GROUP = MainWarehouse == null ? 0 : MainWarehouse.COSTGRP;

                    _Fiche.TARGET_BRANCH_NR = TargetBranch == null ? 0 : TargetBranch.NR;
                    _Fiche.TARGET_FACTORY_NR = TargetFactory == null ? 0 : TargetFactory.NR;
                    _Fiche.TARGET_WAREHOUSE_NUMBER = TargetWarehouse == null ? 0 : TargetWarehouse.NR;
                    _Fiche.TARGET_WAREHOUSE_CODE = TargetWarehouse == null ? "" : TargetWarehouse.NAME;
                    _Fiche.TARGET_WAREHOUSE_COST_GROUP = TargetWarehouse == null ? 0 : TargetWarehouse.COSTGRP;


                    // E_WAYBILL is reset first so an empty picker stores 0. Otherwise the item's
                    // leading digit is used: "1-e/Irsaliye" gives 1.
                    _Fiche.E_WAYBILL = 0;

                    string EwaybillType = PickerDocumentType.SelectedItem == null ? "" : PickerDocumentType.SelectedItem.ToString();
                    if (!string.IsNullOrWhiteSpace(EwaybillType))
                    {
                        _Fiche.E_WAYBILL = Convert.ToInt32(EwaybillType.Substring(0, 1));
                    }

                    _Fiche.DRV_NAME = txtDriverName.Text;
                    _Fiche.DRV_SURNAME = txtDriverSurname.Text;
                    _Fiche.DRV_TCK = txtDriverTckNo.Text;
                    _Fiche.DRV_PLATENO = txtDriverPlateNo.Text;

                }
                else
                {
                    _Fiche.MAIN_BRANCH_NR = MainBranch == null ? 0 : MainBranch.NR;
                    _Fiche.MAIN_FACTORY_NR = MainFactory == null ? 0 : MainFactory.NR;
                    _Fiche.MAIN_WAREHOUSE_NUMBER = MainWarehouse == null ? 0 : MainWarehouse.NR;
                    _Fiche.MAIN_WAREHOUSE_CODE = MainWarehouse == null ? "" : MainWarehouse.NAME;
                    _Fiche.MAIN_WAREHOUSE_COST_GROUP = MainWarehouse == null ? 0 : MainWarehouse.COSTGRP;
                }

                eOperationResult<eTempStockFiche> vProcRet;
                fDb.UpdateFiche(_Fiche, out vProcRet);
            }
        }
        /// <summary>
        /// Sends each pending fiche with the current transaction code to the server, one request
        /// per fiche, and records the result locally. It does nothing in online usage mode or when
        /// the server can't be reached, leaving the fiches as they were. A failed fiche doesn't
        /// stop the loop, but an exception does, and the fiches after it are not sent.
        /// </summary>
        async Task FicheTransfer()
        {
            if (sData.LocalDb != null && sData.LocalDb.UsageType == (int)sData.UsageType.Online) return;

            using (StockFicheLocalDB sfDB = new StockFicheLocalDB())
            {
                using (FicheService FicheService = new FicheService())
                {
                    using (wFicheManager FicheManager = new wFicheManager())
                    {
                        if (await sData.isServerConnected())
                        {
                            sData.showIndicator(indicator);
                            List<STOCKFICHE> SaveList = sfDB.FicheListWilBeSaved(_Fiche.TRCODE);
                            if (SaveList != null && SaveList.Count > 0)
                            {
                                try
                                {
                                    bool sendError = false;
                                    for (int i = 0; i < SaveList.Count; i++)
                                    {
                                        STOCKFICHE sfRec = SaveList[i];
                                        eOperationResult<STOCKFICHE> vOps = await FicheService.SaveStockFiche(sfRec);
                                        eOperationResult<eTempStockFiche> ProcRet;
                                        if (vOps.IsSucceeded)
                                        {
                                            // On success the row is marked Saved and its error is
                                            // cleared. Its reference and document numbers are
                                            // replaced by those parsed from the JSON in
                                            // ReturnData.
                                            eTempStockFiche model = sfRec.StockFiche;
                                            model.STATUS = (int)sData.TransferStatus.Saved;
                                            model.TRANSFER_ERROR = "";

                                            eTempStockFiche FicheReturnValue = JsonConvert.DeserializeObject<eTempStockFiche>(vOps.ReturnData.ToString());
                                            model.LOGO_REC_REFNO = FicheReturnValue.LOGO_REC_REFNO;
                                            model.DOCUMENT_NUMBER = FicheReturnValue.DOCUMENT_NUMBER;
                                            sfDB.UpdateFiche(model, out ProcRet);
                                        }
                                        else
                                        {
                                            // On failure STATUS is left unchanged and only the
                                            // server message is stored in TRANSFER_ERROR.
                                            eTempStockFiche model = sfRec.StockFiche;
                                            model.TRANSFER_ERROR = vOps.Message;
                                            sfDB.UpdateFiche(model, out ProcRet);
                                            sendError = true;
                                            sData.LongMessage(Language.Common.lngCommon.Error + " - " + Language.Customer.lngCustomer.Code.ToUpper() + " : " + sfRec.StockFiche.MAIN_WAREHOUSE_CODE + "\n" + vOps.Message);
                                        }
                                    }

                                    // With two or more fiches the summary says whether all or only
                                    // some succeeded; with one fiche it reports that single
                                    // result.
                                    if (SaveList.Count > 1)
                                    {
                                        if (sendError)
                                        {
                                            sData.ShortMessage(Language.Common.lngCommon.SomeTransferError);
                                        }
                                        else
                                        {
                                            sData.ShortMessage(Language.Common.lngCommon.AllTransferSuccess);
                                        }
                                    }
                                    else
                                    {
                                        if (sendError)
                                        {
                                            sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                        }
                                        else
                                        {
                                            sData.ShortMessage(Language.Common.lngCommon.TransferSuccess);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // An exception, for example from parsing ReturnData, ends the
                                    // loop here.
                                    sData.hideIndicator(indicator);
                                    sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                }
                            }

                            // This runs after any transfer attempt, even when there was nothing to
                            // send, unless the fiche is a virtual total.
                            if (_Auth.UpdateAfterSave && _Fiche.TRCODE != (int)sData.Processcode.StockVirtualTotal)
                            {
                                await FicheManager.FileTransfer(new List<string> { "Stock" }, false);
                            }
                            sData.hideIndicator(indicator);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first character of the chosen item as a digit and compares it with the
        /// EwaybillType values. A delivery note hides the e-waybill area and sets 0; an e-waybill
        /// shows the area and sets 1. Any other digit changes nothing.
        /// </summary>
        void PickerDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (PickerDocumentType.SelectedItem != null)
            {
                string PickerText = PickerDocumentType.SelectedItem == null ? "" : PickerDocumentType.SelectedItem.ToString();
                if (!string.IsNullOrWhiteSpace(PickerText))
                {


                    int DocumentType = Convert.ToInt32(PickerText.Substring(0, 1));

                    switch (DocumentType)
                    {
                        case (int)EwaybillType.DeliveryNote:
                            stackEwaybillArea.IsVisible = false;
                            _Fiche.E_WAYBILL = 0;
                            break;
                        case (int)EwaybillType.Eirsaliye:
                            stackEwaybillArea.IsVisible = true;
                            _Fiche.E_WAYBILL = 1;
                            break;

                    }
                }


            }

        }
    }
}
