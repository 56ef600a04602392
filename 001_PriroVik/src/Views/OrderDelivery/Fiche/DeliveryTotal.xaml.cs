/*
 * Shows and saves the totals tab of a delivery fiche. The constructor loads the lookup lists once
 * from the general local database: payment plans, branches, factories, departments, salesmen and
 * transporters, plus warehouses when they are not tied to a branch. ShowTotals reloads the active
 * fiche into _Fiche, matches its reference numbers against those lists to fill labels and pickers,
 * and only then sets isPageLoaded. The save-invoice handler reads _Fiche, so ShowTotals must have
 * run first; the handler validates the fiche, turns its transaction code into the user's invoice
 * type, saves it, opens the print page, transfers the fiche and can record a GPS point. Leaving
 * the page writes _Fiche back while its STATUS is 0.
 */
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.User;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.GPS;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.Views.Fiche;
using PriroVik.Worker.GPS;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Fiche;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.OrderDelivery.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryTotal : mContentPage
    {
        /// <summary>
        /// Local copy of the active fiche, loaded by ShowTotals and null until then; OnDisappearing
        /// and the save handler both read and change it.
        /// </summary>
        eTempFiche _Fiche;

        /// <summary>
        /// Filled once in the constructor. Any list may be null if the database returns null, so
        /// every lookup below checks for null first.
        /// </summary>
        List<ePayPlan> _PayPlanList;
        List<eBranch> _BranchList;
        List<eFactory> _FactoryList;
        List<eDepartment> _DepartmentList;
        List<eWareHouse> _WarehouseList;
        List<eSalesman> _SalesmanList;
        List<eTransporter> _TransporterList;

        eAuthorization _Auth;
        /// <summary>
        /// Its BranchWarehouseRelation flag decides whether the warehouse list is loaded once
        /// unfiltered or reloaded per fiche by branch and factory.
        /// </summary>
        eGeneralSettings _General;
        /// <summary>
        /// False while ShowTotals fills the controls and after the page disappears, true once
        /// filling ends; the warehouse focus handler shows its message only when this is true.
        /// </summary>
        bool isPageLoaded;

        public DeliveryTotal()
        {
            // The settings must be read before the list loaders run, because GetWarehouseList
            // reads _General; the pickers those loaders fill exist only after InitializeComponent.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;

            InitializeComponent();

            this.IconImageSource = "totalFiche.png";
            this.Title = lngFiche.Total;

            GetPayPlanList();
            GetBranchList();
            GetFactoryList();
            GetDepartmentList();
            GetSalesmanList();
            GetTransporterList();
            // With the relation on, the warehouse list is loaded later by ShowTotals, filtered by
            // the fiche's branch and factory.
            if (!_General.BranchWarehouseRelation)
            {
                GetWarehouseList(null, null);
            }

            sData.hideIndicator(indicator);

        }

        #region getLists
        /// <summary>
        /// Each loader opens its own GeneralLocalDB in a using block, so the connection is disposed
        /// right after the single read.
        /// </summary>
        private void GetPayPlanList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _PayPlanList = db.GetPayPlanList();
            }
        }

        private void GetBranchList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _BranchList = db.GetBranchList();
            }
        }

        private void GetFactoryList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _FactoryList = db.GetFactoryList();
            }
        }

        private void GetDepartmentList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _DepartmentList = db.GetDepartmentList();
            }
        }

        /// <summary>
        /// The branch and factory arguments are ignored unless BranchWarehouseRelation is on;
        /// otherwise both filters are null. The picker is cleared and refilled in list order on
        /// every call, and the selection is later matched by name.
        /// </summary>
        private void GetWarehouseList(int? BranchNumber, int? FactoryNumber)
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

                _WarehouseList = db.GetWareHouseList(branchNr, factoryNr);

                PickerWarehouse.Items.Clear();
                if (_WarehouseList != null)
                {
                    foreach (var item in _WarehouseList)
                    {
                        PickerWarehouse.Items.Add(item.NAME);
                    }
                }
            }
        }

        private void GetSalesmanList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _SalesmanList = db.GetSalesmanList();
            }
        }

        private void GetTransporterList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _TransporterList = db.GetTransporterList();
                // A blank entry with LOGICALREF 0 goes in at index 0 only when real transporters
                // exist, so the user can pick none; choosing it gives an empty transporter value
                // at save. The picker is not cleared here, because this runs once from the
                // constructor.
                if (_TransporterList != null && _TransporterList.Count > 0)
                {
                    _TransporterList.Insert(0, new eTransporter()
                    {
                        LOGICALREF = 0,
                        CODE = "",
                        NAME = ""
                    });

                    foreach (var item in _TransporterList)
                    {
                        PickerTransporter.Items.Add(item.NAME);
                    }
                }
            }
        }

        #endregion

        protected override void OnAppearing()
        {
            sData.hideIndicator(indicator);
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Only a loaded fiche with STATUS 0 is written back when leaving; fiches with any
            // other status are left as they are.
            if (_Fiche != null && _Fiche.STATUS == 0)
            {
                tempRecordForTotal();
            }

            isPageLoaded = false;
            base.OnDisappearing();
        }

        //Total
        public void ShowTotals()
        {
            // Nothing happens when there is no active fiche; the fiche is always re-read from the
            // database by its FicheID rather than taken from memory.
            if (sData.ActiveFiche != null)
            {
                using (OrderDeliveryLocalDB db = new OrderDeliveryLocalDB())
                {
                    _Fiche = db.GetFicheLocalDB(sData.ActiveFiche.FicheID);
                }

                if (_Fiche != null)
                {
                    // Kept false while the pickers are set, so focus events raised during filling
                    // do not show the warning message.
                    isPageLoaded = false;
                    //General - Common Attributes
                    lblFicheDate.Text = sData.DateStringFromDatabase(_Fiche.DATE);
                    txtDocumentNumber.Text = _Fiche.DOCUMENT_NUMBER;
                    txtExp1.Text = _Fiche.GEN_EXPL1;
                    txtExp2.Text = _Fiche.GEN_EXPL2;
                    lblFicheTime.Text = _Fiche.TIME;
                    // Maps LINEEXCTYP 0, 2 and 4 to the local, transaction and pricing currency
                    // labels; for example 2 gives the transaction currency, and any other value
                    // leaves the label blank.
                    PickerLineExchLabel.Text = _Fiche.LINEEXCTYP == 0 ? lngFiche.LocalCurrency : (_Fiche.LINEEXCTYP == 2 ? lngFiche.TransactionCurrency : (_Fiche.LINEEXCTYP == 4 ? lngFiche.PricingCurrency : ""));
                    PickerCurrencyCodeLabel.Text = _Fiche.TRCURRCODE;

                    // When no payment plan matches, the label keeps whatever text it already had.
                    // The same holds for department, branch, factory and salesman.
                    ePayPlan PayPlan = _PayPlanList == null ? null : _PayPlanList.FirstOrDefault(z => z.LOGICALREF == _Fiche.PAYMENT_REF);
                    if (PayPlan != null)
                    {
                        lblPickerPaymentPlan.Text = PayPlan.CODE + "~" + PayPlan.DEFINITION_;
                    }

                    eDepartment Department = _DepartmentList == null ? null : _DepartmentList.FirstOrDefault(z => z.NR == _Fiche.DEPARTMENT_NR);
                    if (Department != null)
                    {
                        lblPickerDepartment.Text = Department.NAME;
                    }

                    eBranch Branch = _BranchList == null ? null : _BranchList.FirstOrDefault(z => z.NR == _Fiche.BRANCH_NR);
                    if (Branch != null)
                    {
                        lblPickerBranch.Text = Branch.NAME;
                    }

                    eFactory Factory = _FactoryList == null ? null : _FactoryList.FirstOrDefault(z => z.NR == _Fiche.FACTORY_NR);
                    if (Factory != null)
                    {
                        lblPickerFactory.Text = Factory.NAME;
                    }

                    // The warehouse list is rebuilt before the warehouse is selected. A missing
                    // branch passes null and a missing factory passes 0; both matter only when the
                    // branch-warehouse relation is on.
                    GetWarehouseList(Branch?.NR, Factory == null ? 0 : Factory.NR);

                    eWareHouse Warehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(z => z.NR == _Fiche.WAREHOUSE_NUMBER);
                    if (Warehouse != null)
                    {
                        PickerWarehouse.SelectedItem = Warehouse.NAME;
                    }

                    eSalesman Salesman = _SalesmanList == null ? null : _SalesmanList.FirstOrDefault(z => z.LOGICALREF == _Fiche.SALESMAN_ID);
                    if (Salesman != null)
                    {
                        // Shown as CODE~DEFINITION_. The save handler splits this text on '~' to
                        // get the code back, so "S01~Name" yields "S01".
                        lblPickerSalesman.Text = Salesman.CODE + "~" + Salesman.DEFINITION_;
                    }

                    // Matched on CODE, but the picker is set by NAME, which is what the save
                    // handler later reads back.
                    eTransporter Transporter = _TransporterList == null ? null : _TransporterList.FirstOrDefault(z => z.CODE == _Fiche.TRANSPORTER_CODE);
                    if (Transporter != null)
                    {
                        PickerTransporter.SelectedItem = Transporter.NAME;
                    }

                    isPageLoaded = true;
                }
                else
                    sData.ShortMessage(lngFicheMessage.FicheNotFound);
            }
        }

        private void frameWarehouse_Tapped(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the lines of the active fiche and sums their SHIPPED_AMOUNT. With a sum of 0, only
        /// users without AuthWarehouse are pushed out of the picker. With any shipped amount, for
        /// example 3 + 0 = 3, everyone is pushed out and warned once the page is loaded. With no
        /// lines, the picker stays open.
        /// </summary>
        private void PickerWarehouse_Focused(object sender, FocusEventArgs e)
        {
            using (OrderDeliveryLocalDB db = new OrderDeliveryLocalDB())
            {
                List<eTempItemLine> list = db.GetLineList(sData.ActiveFiche.FicheID);
                if (list != null && list.Count > 0)
                {
                    var check = list.Sum(z => z.SHIPPED_AMOUNT);

                    if (check == 0)
                    {
                        if (!sData.ActiveUser.AuthorizationDetail.AuthWarehouse)
                        {
                            PickerWarehouse.Unfocus();
                            return;
                        }
                    }
                    else
                    {
                        PickerWarehouse.Unfocus();
                        if (isPageLoaded)
                            sData.ShortMessage(lngFicheMessage.ProductInTheListMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in this order: invoice authorization, user confirmation, OrderControl, active
        /// fiche, driver data, warehouse, salesman, then document number. Any failure returns
        /// before the fiche is changed.
        /// </summary>
        private async void imgSaveInvoiceTempFiche_Tapped(object sender, EventArgs e)
        {
            if (!sData.ActiveUser.AuthorizationDetail.InvoiceAfterDelivery)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngCommon.NoAuthorization);
                return;
            }

            if (await DisplayAlert(lngCommon.Info, lngFicheMessage.FicheWillBeSaveQuestion, lngCommon.Save, lngCommon.Cancel))
            {
                using (OrderDeliveryLocalDB db = new OrderDeliveryLocalDB())
                {
                    using (wGpsTracking gps = new wGpsTracking())
                    {
                        if (!await OrderControl())
                            return;

                        // The picker holds transporter names. No selection or the blank first
                        // entry gives an empty string, which counts as no transporter below.
                        string TransporterCode = PickerTransporter.SelectedItem == null ? "" : PickerTransporter.SelectedItem.ToString();
                        string DriverName = txtDriverName.Text;
                        string DriverSurname = txtDriverSurname.Text;
                        string DriverTckNo = txtDriverTckNo.Text;
                        string DriverPlateNo = txtDriverPlateNo.Text;

                        eActiveFiche FicheHeader = sData.ActiveFiche;

                        if (FicheHeader == null)
                        {
                            await DisplayAlert(lngCommon.Error, lngFicheMessage.FicheNotFound, lngCommon.OK);
                            return;
                        }
                        // Called with the invoice save type before the e-document check and again
                        // after it.
                        SetEDocumentInfo((int)eSaveTypes.Invoice);

                        //e-İrsaliye gönderilmesi istenmiyor ise tasiyici ve sofor bilgilerini kontrol etmiyoruz..
                        if (FicheHeader.InputOutput == (int)eInvoiceTypes.DELIVERY && _Fiche.E_INVOICE != (int)eB2BInvoice.NotSending && _Fiche.INSTEADOF_DESP != (int)eInsteadOfDispatch.True && string.IsNullOrWhiteSpace(TransporterCode))
                        {
                            // Reached only for a delivery fiche that is sent as an e-document, is
                            // not marked instead-of-dispatch, and has no transporter; then all
                            // four driver fields must be filled.
                            if (string.IsNullOrWhiteSpace(DriverName) || string.IsNullOrWhiteSpace(DriverSurname) || string.IsNullOrWhiteSpace(DriverTckNo) || string.IsNullOrWhiteSpace(DriverPlateNo))
                            {
                                await DisplayAlert("HATA", "e-Fatura / e-Arşiv faturalarda taşıyıcı bilgisi veya sürücü bilgilerinin tamamı dolu olmalıdır.", "Tamam");
                                return;
                            }
                        }

                        SetEDocumentInfo((int)eSaveTypes.Invoice);

                        var PickerText = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
                        // The selected name must match a warehouse in the current list, so an
                        // empty selection or a stale name stops the save.
                        if (_WarehouseList == null || _WarehouseList.FirstOrDefault(z => z.NAME == PickerText) == null)
                        {
                            sData.hideIndicator(indicator);
                            await Task.Delay(50);
                            sData.LongMessage(lngFicheMessage.WarehouseCodeNotEmptyMessage);
                            return;
                        }

                        // Delivery orders skip the salesman check; other types need the code
                        // before '~' in the salesman label to exist in _SalesmanList.
                        if (_Fiche.TRCODE != (int)eOrderDeliveryTypes.DeliveryOrder)
                        {
                            var SalesmanCode = string.IsNullOrWhiteSpace(lblPickerSalesman.Text) ? "" : lblPickerSalesman.Text.Split('~')[0];
                            if (_SalesmanList == null || _SalesmanList.FirstOrDefault(p => p.CODE == SalesmanCode) == null)
                            {
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.LongMessage(lngFicheMessage.SalesmanCodeNotEmptyMessage);
                                return;
                            }
                        }

                        // Fiches that come from an invoice and are not delivery orders need a
                        // document number, unless the user may leave the invoice number empty.
                        if (_Fiche.SOURCE == (int)eFicheSource.FROMFICHE && _Fiche.TRCODE != (int)eOrderDeliveryTypes.DeliveryOrder && (!sData.ActiveUser.AuthorizationDetail.EmptyInvoiceNumber && string.IsNullOrWhiteSpace(txtDocumentNumber.Text)))
                        {
                            sData.ShortMessage(lngFicheMessage.InvoiceNumberNotEmptyMessage);
                            return;
                        }

                        _Fiche.SHIPPED_TYPE = 1; //1-Temin Edecek 0-Kayit Yapildi
                        _Fiche.SOURCE = 1;
                        // Captured before TRCODE is overwritten, because the original type is lost
                        // after the next line and is still needed for PAYMENT_CASH_ID.
                        bool isDeliveryOrder = _Fiche.TRCODE == (int)eOrderDeliveryTypes.DeliveryOrder;
                        // A sales order becomes the user's sales invoice type; every other code,
                        // delivery orders included, becomes the purchase invoice type.
                        _Fiche.TRCODE = _Fiche.TRCODE == (int)eOrderDeliveryTypes.SalesOrder ? sData.ActiveUser.AuthorizationDetail.SalesInvoiceType : sData.ActiveUser.AuthorizationDetail.PurchInvoiceType;

                        //Update date and time
                        UpdateDateAndTime();

                        // Both save buttons stay hidden during the save and are shown again only
                        // when it fails.
                        sData.showIndicator(indicator);
                        stackSaveInvoice.IsVisible = false;
                        stackSaveWaybill.IsVisible = false;
                        tempRecordForTotal();

                        // Only delivery orders get the user's default payment cash; every other
                        // fiche gets 0.
                        _Fiche.PAYMENT_CASH_ID = isDeliveryOrder ? sData.ActiveUser.UserDetail.DefaultPaymentCash : 0;

                        eOperationResult<eTempFiche> ficheOperationResult;
                        db.SaveFiche(_Fiche, out ficheOperationResult);

                        if (ficheOperationResult.IsSucceeded)
                        {
                            sData.hideIndicator(indicator);
                            // Clearing the active fiche means a later ShowTotals call does nothing
                            // until another fiche becomes active.
                            sData.ActiveFiche = null;

                            await Task.Delay(50);
                            sData.ShortMessage(lngCommon.SaveSuccessMessage);

                            // The saved fiche is re-read by ID so the print page shows what is
                            // stored in the database.
                            FICHE printingFiche = db.GetFICHEForSave(_Fiche.ID);
                            sData.hideIndicator(indicator);
                            await Navigation.PushAsync(new PrintFiche(printingFiche));

                            await Task.Delay(50);
                            // Removes the delivery order page from the navigation stack by its
                            // type name, after the print page has been pushed.
                            sData.RemoveNavigationPage(Navigation, new List<string>() { "PriroVik.Views.OrderDelivery.Fiche.pageDeliveryOrder" });

                            await FicheTransfer();

                            if (sData.ActiveUser.AuthorizationDetail.TrackGpsLocation)
                            {
                                try
                                {
                                    PriroVik.Model.GPS.eGpsTrack gpsTrack = new PriroVik.Model.GPS.eGpsTrack();
                                    gpsTrack.CustomerName = printingFiche.FicheHeader.CUSTOMERNAME;
                                    // The module name comes from the stored fiche's SOURCE:
                                    // invoice, dispatch or order; any other value gives an empty
                                    // name.
                                    gpsTrack.ModuleName = printingFiche.FicheHeader.SOURCE == (int)eFicheSource.FROMFICHE ? "Fatura" : printingFiche.FicheHeader.SOURCE == (int)eFicheSource.FROMDISPATCH ? "İrsaliye" : printingFiche.FicheHeader.SOURCE == (int)eFicheSource.FROMORDER ? "Sipariş" : "";
                                    gpsTrack.RefNo = 0;
                                    await Task.Delay(50);
                                    await gps.SaveGPSLocation(gpsTrack);
                                }
                                catch (Exception)
                                {
                                    // A failure while recording GPS ends the handler quietly,
                                    // because the fiche has already been saved and transferred.
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // On failure the changed TRCODE, SOURCE and other fields stay on
                            // _Fiche in memory, and the buttons come back so the user can try
                            // again.
                            sData.hideIndicator(indicator);
                            stackSaveInvoice.IsVisible = true;
                            stackSaveWaybill.IsVisible = true;
                            await Task.Delay(50);
                            sData.LongMessage(ficheOperationResult.Message);
                        }
                    }
                }
            }
        }
    }
}
