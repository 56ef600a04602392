/*
 * Shows and edits a stock fiche header: date, texts, main and target locations, transporter,
 * e-waybill type and driver data. From here the fiche can be saved, deleted or printed. The
 * constructor loads the lists from the local database and fills each picker in list order, which
 * the selection handlers rely on when they index lists by picker position. Each appearance copies
 * _Fiche onto the controls, and leaving while STATUS is 0 writes them back. Saving reloads the
 * fiche, validates dispatch data, commits it locally, opens the print page and starts the server
 * transfer.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.GPS;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker.GPS;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.User;
using MobileLanguages.Language;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Main;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockFiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sfFicheTotal : mContentPage
    {
        private eAuthorization _Auth;
        private eGeneralSettings _General;
        private List<eBranch> _BranchList;
        private List<eFactory> _FactoryList;
        /// <summary>
        /// The two warehouse lists are kept apart so each can be filtered by its own branch and
        /// factory.
        /// </summary>
        private List<eWareHouse> _MainWarehouseList;
        private List<eWareHouse> _TargetWarehouseList;
        /// <summary>
        /// Shared with the transfer methods; it is replaced by a fresh database copy when the save
        /// button is tapped.
        /// </summary>
        private eTempStockFiche _Fiche;
        private List<eTransporter> _TransporterList;

        /// <summary>
        /// With BranchWarehouseRelation off, both warehouse lists load unfiltered here; with it on,
        /// showTotals loads them once the stored branch and factory are known. The document-type
        /// section shows only for transaction code 25. Its picker is editable only when the user
        /// may change document types and e-waybills are in use.
        /// </summary>
        public sfFicheTotal(eTempStockFiche Fiche)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            _Fiche = Fiche;
            InitializeComponent();
            IconImageSource = "totalFiche.png";
            Title = lngCommon.Total;
            GetBranchList();
            GetFactoryList();
            if (!_General.BranchWarehouseRelation)
            {
                GetMainWarehouseList(null, null);
                GetTargetWarehouseList(null, null);
            }
            GetTransporterList();
            stackDocumentType.IsVisible = _Fiche.TRCODE == 25;
            PickerDocumentType.IsEnabled = _Auth.ChangeDocumentType && _General.UsingEWaybill;
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Fills only the target-branch picker, in _BranchList order;
        /// PickerTargetBranch_SelectedIndexChanged indexes the list by SelectedIndex. The main
        /// branch is shown as a label.
        /// </summary>
        private void GetBranchList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _BranchList = db.GetBranchList();
                if (_BranchList != null)
                {
                    foreach (eBranch branch in _BranchList)
                        PickerTargetBranch.Items.Add(branch.NAME);
                }
            }
        }

        /// <summary>
        /// As with branches, the target-factory picker mirrors _FactoryList order for index
        /// lookups.
        /// </summary>
        private void GetFactoryList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _FactoryList = db.GetFactoryList();
                if (_FactoryList != null)
                {
                    foreach (eFactory factory in _FactoryList)
                        PickerTargetFactory.Items.Add(factory.NAME);
                }
            }
        }

        /// <summary>
        /// Filters by branch and factory only when BranchWarehouseRelation is on. Otherwise both
        /// filters are null and the arguments are ignored. No picker is filled, because the main
        /// warehouse is a label.
        /// </summary>
        private void GetMainWarehouseList(int? BranchNumber, int? FactoryNumber)
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                int? branchNr = null;
                int? factoryNr = null;
                if (_General.BranchWarehouseRelation)
                {
                    branchNr = BranchNumber;
                    factoryNr = FactoryNumber;
                }
                _MainWarehouseList = db.GetWareHouseList(branchNr, factoryNr);
            }
        }

        /// <summary>
        /// Uses the same filter rule, rebuilds the target-warehouse picker and preselects the first
        /// warehouse. Any earlier selection is lost, so callers set their own afterwards. A null or
        /// empty result leaves the picker empty.
        /// </summary>
        private void GetTargetWarehouseList(int? BranchNumber, int? FactoryNumber)
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                int? branchNr = null;
                int? factoryNr = null;
                if (_General.BranchWarehouseRelation)
                {
                    branchNr = BranchNumber;
                    factoryNr = FactoryNumber;
                }
                _TargetWarehouseList = db.GetWareHouseList(branchNr, factoryNr);
                PickerTargetWarehouse.Items.Clear();
                if (_TargetWarehouseList != null && _TargetWarehouseList.Count > 0)
                {
                    foreach (eWareHouse warehouse in _TargetWarehouseList)
                        PickerTargetWarehouse.Items.Add(warehouse.NAME);
                    PickerTargetWarehouse.SelectedItem = _TargetWarehouseList[0].NAME;
                }
            }
        }

        /// <summary>
        /// A blank entry with empty code and name goes first as the no-transporter choice; the save
        /// check treats an empty name as no transporter. With no transporters, nothing is inserted.
        /// </summary>
        private void GetTransporterList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _TransporterList = db.GetTransporterList();
                if (_TransporterList != null && _TransporterList.Count > 0)
                {
                    _TransporterList.Insert(0, new eTransporter() { LOGICALREF = 0, CODE = "", NAME = "" });
                    foreach (eTransporter transporter in _TransporterList)
                        PickerTransporter.Items.Add(transporter.NAME);
                }
            }
        }

        /// <summary>
        /// Main locations are resolved by number into labels. The target branch and factory are
        /// selected before the target warehouse list is rebuilt, so the stored warehouse selection
        /// is applied after the reset. A factory that isn't found is passed as 0, not null.
        /// </summary>
        private void showTotals(eTempStockFiche Fiche)
        {
            using (new StockFicheLocalDB())
            {
                if (Fiche != null)
                {
                    lblFicheDate.Text = sData.DateStringFromDatabase(Fiche.DATE);
                    lblFicheTime.Text = Fiche.TIME;
                    txtDocumentNumber.Text = Fiche.DOCUMENT_NUMBER;
                    txtSpecode1.Text = Fiche.SPECODE1;
                    txtExp1.Text = Fiche.EXPL1;
                    txtExp2.Text = Fiche.EXPL2;

                    eBranch mainBranch = _BranchList?.FirstOrDefault(z => z.NR == _Fiche.MAIN_BRANCH_NR);
                    if (mainBranch != null)
                        lblPickerMainBranch.Text = mainBranch.NAME;

                    eFactory mainFactory = _FactoryList?.FirstOrDefault(z => z.NR == _Fiche.MAIN_FACTORY_NR);
                    if (mainFactory != null)
                        lblPickerMainFactory.Text = mainFactory.NAME;

                    GetMainWarehouseList(mainBranch?.NR, mainFactory == null ? 0 : mainFactory.NR);
                    eWareHouse mainWarehouse = _MainWarehouseList?.FirstOrDefault(z => z.NR == _Fiche.MAIN_WAREHOUSE_NUMBER);
                    if (mainWarehouse != null)
                        lblPickerMainWarehouse.Text = mainWarehouse.NAME;

                    eBranch targetBranch = _BranchList?.FirstOrDefault(z => z.NR == _Fiche.TARGET_BRANCH_NR);
                    if (targetBranch != null)
                        PickerTargetBranch.SelectedItem = targetBranch.NAME;

                    eFactory targetFactory = _FactoryList?.FirstOrDefault(z => z.NR == _Fiche.TARGET_FACTORY_NR);
                    if (targetFactory != null)
                        PickerTargetFactory.SelectedItem = targetFactory.NAME;

                    GetTargetWarehouseList(targetBranch?.NR, targetFactory == null ? 0 : targetFactory.NR);
                    eWareHouse targetWarehouse = _TargetWarehouseList?.FirstOrDefault(z => z.NR == _Fiche.TARGET_WAREHOUSE_NUMBER);
                    if (targetWarehouse != null)
                        PickerTargetWarehouse.SelectedItem = targetWarehouse.NAME;

                    // These transaction codes have no target location.
                    if (_Fiche.TRCODE == 50 || _Fiche.TRCODE == 12 || _Fiche.TRCODE == 13 || _Fiche.TRCODE == 200)
                        stackTarget.IsVisible = false;

                    // The leading digit of the item text is what tempRecordForTotal and the
                    // document-type handler parse back into E_WAYBILL.
                    PickerDocumentType.SelectedItem = _Fiche.E_WAYBILL == 0 ? "0-Kağıt" : "1-e/Irsaliye";

                    eTransporter transporter = _TransporterList?.FirstOrDefault(z => z.CODE == _Fiche.TRANSPORTER_CODE);
                    if (transporter != null)
                        PickerTransporter.SelectedItem = transporter.NAME;

                    switch (_Fiche.E_WAYBILL)
                    {
                        case 0:
                            stackEwaybillArea.IsVisible = false;
                            break;
                        case 1:
                            stackEwaybillArea.IsVisible = true;
                            break;
                    }

                    txtDriverName.Text = _Fiche.DRV_NAME;
                    txtDriverSurname.Text = _Fiche.DRV_SURNAME;
                    txtDriverTckNo.Text = _Fiche.DRV_TCK;
                    txtDriverPlateNo.Text = _Fiche.DRV_PLATENO;
                    return;
                }
                sData.ShortMessage(lngFicheMessage.FicheNotFound);
            }
        }

        /// <summary>
        /// Runs on every appearance, including a return from another page, so edits not yet written
        /// into _Fiche are overwritten.
        /// </summary>
        protected override void OnAppearing()
        {
            showTotals(_Fiche);
            sData.hideIndicator(indicator);
            base.OnAppearing();
        }

        /// <summary>
        /// Only a fiche with STATUS 0 is written back when the page is left.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (_Fiche.STATUS == 0)
                tempRecordForTotal();
            base.OnDisappearing();
        }

        /// <summary>
        /// Acts only when BranchWarehouseRelation is on. The branch is taken by picker index, which
        /// is valid because the picker was filled in list order. The target warehouses are then
        /// refiltered with the selected factory, and the active user's warehouse is selected.
        /// </summary>
        private void PickerTargetBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation && PickerTargetBranch.SelectedIndex != -1)
            {
                eBranch branch = _BranchList == null ? null : _BranchList[PickerTargetBranch.SelectedIndex];
                if (branch != null)
                {
                    string selectedFactory = PickerTargetFactory.SelectedItem == null ? "" : PickerTargetFactory.SelectedItem.ToString();
                    eFactory factory = _FactoryList?.FirstOrDefault(c => c.NAME == selectedFactory);
                    GetTargetWarehouseList(branch?.NR, factory == null ? 0 : factory.NR);
                    PickerTargetWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
                }
            }
        }

        /// <summary>
        /// Mirrors the branch handler: the factory comes from the picker index, and the branch is
        /// looked up by its selected name.
        /// </summary>
        private void PickerTargetFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation && PickerTargetFactory.SelectedIndex != -1)
            {
                string selectedBranch = PickerTargetBranch.SelectedItem == null ? "" : PickerTargetBranch.SelectedItem.ToString();
                eBranch branch = _BranchList?.FirstOrDefault(c => c.NAME == selectedBranch);
                eFactory factory = _FactoryList == null ? null : _FactoryList[PickerTargetFactory.SelectedIndex];
                GetTargetWarehouseList(branch?.NR, factory == null ? 0 : factory.NR);
                PickerTargetWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
            }
        }

        /// <summary>
        /// Makes both buttons transparent at once, flips their visibility and fades each back in
        /// over 50 ms.
        /// </summary>
        private async void imgGeneralMenu_Tapped(object sender, EventArgs e)
        {
            await stackSave.FadeTo(0, 0);
            await stackDelete.FadeTo(0, 0);
            stackSave.IsVisible = !stackSave.IsVisible;
            await stackSave.FadeTo(1, 50);
            stackDelete.IsVisible = !stackDelete.IsVisible;
            await stackDelete.FadeTo(1, 50);
        }

        /// <summary>
        /// The fiche is reloaded by ID, stamped with the current date and time, and filled from the
        /// controls before validation, so the checks see what is on screen. If tempRecordForTotal
        /// returns early, the warehouse codes keep their stored values.
        /// </summary>
        private async void imgSaveTempFiche_Tapped(object sender, EventArgs e)
        {
            using (StockFicheLocalDB s = new StockFicheLocalDB())
            using (wGpsTracking gps = new wGpsTracking())
            {
                if (_Fiche != null)
                {
                    _Fiche = s.GetStockFiche(_Fiche.ID);
                    UpdateDateAndTime();
                    tempRecordForTotal();

                    if (_Fiche.TRCODE == 25)
                    {
                        // Both warehouses must be set and differ; since the codes hold names, two
                        // warehouses with the same name count as the same.
                        if (string.IsNullOrWhiteSpace(_Fiche.MAIN_WAREHOUSE_CODE) || string.IsNullOrWhiteSpace(_Fiche.TARGET_WAREHOUSE_CODE))
                        {
                            await DisplayAlert(lngCommon.Warning, lngStockMessage.BranchAndWarehouseCannotBeEmpty, lngCommon.OK);
                            return;
                        }
                        if (_Fiche.MAIN_WAREHOUSE_CODE == _Fiche.TARGET_WAREHOUSE_CODE)
                        {
                            await DisplayAlert(lngCommon.Warning, lngStockMessage.WarehouseCodeCannotBeSame, lngCommon.OK);
                            return;
                        }

                        string transporterName = PickerTransporter.SelectedItem == null ? "" : PickerTransporter.SelectedItem.ToString();
                        string driverName = txtDriverName.Text;
                        string driverSurname = txtDriverSurname.Text;
                        string driverTckNo = txtDriverTckNo.Text;
                        string driverPlateNo = txtDriverPlateNo.Text;
                        // An e-waybill with the blank transporter needs all four driver fields;
                        // with a transporter chosen, driver data is optional.
                        if (_Fiche.E_WAYBILL == 1 && string.IsNullOrWhiteSpace(transporterName))
                        {
                            if (string.IsNullOrWhiteSpace(driverName) || string.IsNullOrWhiteSpace(driverSurname) || string.IsNullOrWhiteSpace(driverTckNo) || string.IsNullOrWhiteSpace(driverPlateNo))
                            {
                                await DisplayAlert("HATA", "e-İrsaliye taşıyıcı bilgisi veya sürücü bilgilerinin tamamı dolu olmalıdır.", "Tamam");
                                return;
                            }
                        }
                    }

                    if (await DisplayAlert(lngCommon.Warning, lngFicheMessage.FicheWillBeSaveQuestion, lngCommon.Save, lngCommon.Cancel))
                    {
                        using (StockFicheLocalDB f = new StockFicheLocalDB())
                        {
                            sData.showIndicator(indicator);
                            stackSave.IsVisible = false;
                            eOperationResult<eTempStockFiche> saveResult;
                            // On failure the save button returns and the fiche stays editable.
                            f.SaveFiche(_Fiche, out saveResult);
                            if (saveResult.IsSucceeded)
                            {
                                sData.hideIndicator(indicator);
                                sData.ActiveFiche = null;
                                sData.ShortMessage(lngCommon.SaveSuccessMessage);
                                sData.hideIndicator(indicator);
                                // The fiche and list pages are removed beneath the print page so
                                // going back skips them; only then does the server transfer start.
                                STOCKFICHE stockFiche = f.GetStockFICHE(_Fiche.ID);
                                sData.hideIndicator(indicator);
                                await Navigation.PushAsync(new PrintStockFiche(stockFiche), true);
                                await Task.Delay(50);
                                sData.RemoveNavigationPage(Navigation, new List<string>() { "PriroVik.Views.Stock.StockFiche.pageStockFiche", "PriroVik.Views.Stock.StockFiche.Search.FicheList" });
                                await FicheTransfer();

                                // Any exception from GPS logging is caught and ignored after the
                                // fiche is already saved.
                                if (_Auth.TrackGpsLocation)
                                {
                                    try
                                    {
                                        PriroVik.Model.GPS.eGpsTrack track = new PriroVik.Model.GPS.eGpsTrack();
                                        track.CustomerName = _Fiche.CUSTOMERCODE;
                                        track.ModuleName = lngMain.Products;
                                        track.RefNo = 0;
                                        await Task.Delay(50);
                                        await gps.SaveGPSLocation(track);
                                    }
                                    catch (Exception) { }
                                }
                            }
                            else
                            {
                                sData.hideIndicator(indicator);
                                stackSave.IsVisible = true;
                                sData.LongMessage(saveResult.Message);
                            }
                        }
                    }
                }
                else
                {
                    sData.ShortMessage(lngFicheMessage.FicheNotFound);
                }
            }
        }

        /// <summary>
        /// On a failed delete the button returns and the message is shown; on success the page is
        /// closed.
        /// </summary>
        private async void imgDeleteTempFiche_Tapped(object sender, EventArgs e)
        {
            if (await DisplayAlert(lngCommon.Warning, lngCommon.DeleteQuestionMessage, lngCommon.Delete, lngCommon.Cancel))
            {
                sData.showIndicator(indicator);
                stackDelete.IsVisible = false;
                using (StockFicheLocalDB f = new StockFicheLocalDB())
                {
                    eOperationResult<eTempStockFiche> deleteResult;
                    f.DeleteFiche(_Fiche, out deleteResult);
                    if (deleteResult.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        sData.ActiveFiche = null;
                        sData.ShortMessage(lngCommon.DeleteSuccessMessage);
                        await Navigation.PopAsync(true);
                        return;
                    }
                    sData.hideIndicator(indicator);
                    stackDelete.IsVisible = true;
                    sData.LongMessage(deleteResult.Message);
                }
            }
        }

        #region Util Methods
        /// <summary>
        /// Time is two-digit hour and minute, so 9:05 becomes "09:05"; tempRecordForTotal later
        /// reads these labels back.
        /// </summary>
        private void UpdateDateAndTime()
        {
            lblFicheDate.Text = DateTime.Now.Date.ToString(sData.DateStringFormatForScreen());
            string hour = (DateTime.Now.Hour.ToString().Length <= 1) ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString();
            string minute = (DateTime.Now.Minute.ToString().Length <= 1) ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString();
            lblFicheTime.Text = hour + ":" + minute;
        }
        #endregion
    }
}
