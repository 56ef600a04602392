/*
 * Shows the header fields and totals of a temporary fiche, filling its pickers from local SQLite
 * lookup stores. The constructor loads each lookup list into a field and, for most lists, adds
 * picker items in the same order, so a picker index matches the list position. It then enables or
 * hides controls according to the active user's authorization and general settings. While the page
 * is visible, MessagingCenter handlers from popup pages refresh totals or fill the salesman,
 * project and special code fields. On disappearing, a fiche still at status 0 is saved through
 * tempRecordForTotal before the handlers are removed.
 */
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Common.TradingGroup;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Currency;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager;
using PriroVik.SQLiteManager.Currency;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Views.Stock;
using MobileLanguages.Language.Fiche;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FicheTotal : CustomControls.mContentPage
    {
        /// <summary>
        /// The fiche being edited. OnDisappearing skips saving when it is null, but the salesman
        /// handler and SetEDocumentImage read it without a check, so it must be set before they
        /// run.
        /// </summary>
        eTempFiche _Fiche;
        /// <summary>
        /// Both settings objects are captured once from the active user at construction and are not
        /// refreshed afterwards.
        /// </summary>
        eAuthorization _Auth;
        eGeneralSettings _General;
        List<ePayPlan> _PayPlanList;
        List<eBranch> _BranchList;
        List<eFactory> _FactoryList;
        List<eDepartment> _DepartmentList;
        List<eWareHouse> _WarehouseList;
        List<eSalesman> _SalesmanList;
        List<eProject> _ProjectList;
        List<eTransporter> _TransporterList;
        List<eTradingGroup> _TradingGroupList;
        List<eCurrencyCode> _currCodeList;
        /// <summary>
        /// Set to true only at the end of OnAppearing and never reset in this code.
        /// </summary>
        bool isPageLoaded;

		public FicheTotal()
		{
            // These are read first because GetProjectList and the enable and visibility rules
            // below depend on _General and _Auth.
            _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            _General = Helper.sData.ActiveUser.GeneralSettings;

            // Must run before the Get* calls, since they add items to pickers declared in XAML.
            InitializeComponent();
            this.IconImageSource = "totalFiche.png";
            this.Title = MobileLanguages.Language.Fiche.lngFiche.Total;
            GetPayPlanList();
            GetBranchList();
            GetFactoryList();
            GetDepartmentList();
            // Only fills the list; the salesman is chosen through the popSalesman popup, not a
            // picker.
            GetSalesmanList();
            // Projects are kept in a list only and are chosen through the popProject popup.
            GetProjectList();
            GetTransporterList();
            GetTradingGroupList();
            Helper.sData.hideIndicator(indicator);
            // Currency codes are added in database order with no blank entry; a null or empty
            // result leaves the picker empty.
            using (CurrencyLocalDB db = new CurrencyLocalDB())
            {
                _currCodeList = db.GetCurrencyCodes();
                if (_currCodeList != null && _currCodeList.Count > 0)
                {
                    foreach (eCurrencyCode currcode in _currCodeList)
                    {
                        PickerCurrencyCode.Items.Add(currcode.CURCODE);
                    }
                }
            }

            // Fixed order: index 0 is local, 1 is transaction and 2 is pricing currency.
            PickerLineExch.Items.Add(MobileLanguages.Language.Fiche.lngFiche.LocalCurrency);
            PickerLineExch.Items.Add(MobileLanguages.Language.Fiche.lngFiche.TransactionCurrency);
            PickerLineExch.Items.Add(MobileLanguages.Language.Fiche.lngFiche.PricingCurrency);

            // Without ChangeDocumentType the picker keeps its XAML state. With it, the picker is
            // enabled only when e-invoice or e-waybill is in use.
            if (_Auth.ChangeDocumentType)
            {
                PickerDocumentType.IsEnabled = _General.UsingEinvoice || _General.UsingEWaybill;
            }
            PickerCurrencyCode.IsEnabled = _Auth.ChangeFicheCurrency;
            PickerLineExch.IsEnabled = _Auth.ChangeFicheLineCurrency;
            // Branch, factory and warehouse are all gated by the same AuthWarehouse flag.
            PickerBranch.IsEnabled = _Auth.AuthWarehouse;
            PickerFactory.IsEnabled = _Auth.AuthWarehouse;
            PickerWarehouse.IsEnabled = _Auth.AuthWarehouse;
            // ChangePaymentPlan is numeric: 0 or 1 enables the picker, and any other value
            // disables it.
            PickerPaymentPlan.IsEnabled = (_Auth.ChangePaymentPlan == 0 || _Auth.ChangePaymentPlan == 1);
            PickerTradingGroup.IsEnabled = _Auth.ChangeFicheTradingGroup;
            stackProject.IsVisible = _General.UseProject;
            stackResetVAT.IsVisible = _Auth.ResetVAT;
            imgWaitTempFiche.IsVisible = _Auth.WaitFiche;
            lblWaitFiche.IsVisible = _Auth.WaitFiche;

            // With the branch-warehouse relation on, the warehouse picker stays empty here until
            // GetWarehouseList is called with branch and factory numbers.
            if (!_General.BranchWarehouseRelation)
            {
                GetWarehouseList();
            }

            // Appends a number to the text each label already has from XAML, so the labels read as
            // expense 1 to 6.
            lblExp1.Text += " (1) ";
            lblExp2.Text += " (2) ";
            lblExp3.Text += " (3) ";
            lblExp4.Text += " (4) ";
            lblExp5.Text += " (5) ";
            lblExp6.Text += " (6) ";
        }

        #region Methods

        void GetPayPlanList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _PayPlanList = db.GetPayPlanList();

                if (_PayPlanList != null)
                {
                    foreach (ePayPlan payplan in _PayPlanList)
                    {
                        // Item text joins code and definition with a tilde; for example, code "30"
                        // with definition "Net" becomes "30~Net".
                        PickerPaymentPlan.Items.Add(payplan.CODE + "~" + payplan.DEFINITION_);
                    }
                }
            }
        }
        void GetBranchList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _BranchList = db.GetBranchList();

                if (_BranchList != null)
                {
                    foreach (eBranch branch in _BranchList)
                    {
                        PickerBranch.Items.Add(branch.NAME);
                    }
                }
            }
        }
        void GetFactoryList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _FactoryList = db.GetFactoryList();

                if (_FactoryList != null)
                {
                    foreach (eFactory factory in _FactoryList)
                    {
                        PickerFactory.Items.Add(factory.NAME);
                    }
                }
            }
        }
        void GetDepartmentList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _DepartmentList = db.GetDepartmentList();

                if (_DepartmentList != null)
                {
                    foreach (eDepartment department in _DepartmentList)
                    {
                        PickerDepartment.Items.Add(department.NAME);
                    }
                }
            }
        }
        /// <summary>
        /// Branch and factory filters are passed on only when BranchWarehouseRelation is on. For
        /// example, with the relation off, GetWarehouseList(2, 3) queries with (null, null) and
        /// lists every warehouse.
        /// </summary>
        void GetWarehouseList(int? BranchNumber = null, int? FactoryNumber = null)
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                int? bNumber = null;
                int? fNumber = null;
                if (_General.BranchWarehouseRelation)
                {
                    bNumber = BranchNumber;
                    fNumber = FactoryNumber;
                }
                _WarehouseList = db.GetWareHouseList(bNumber, fNumber);
                // Cleared before refilling so repeated calls do not duplicate items; a null or
                // empty result leaves the picker empty with nothing selected.
                PickerWarehouse.Items.Clear();

                if (_WarehouseList != null && _WarehouseList.Count > 0)
                {
                    foreach (eWareHouse warehouse in _WarehouseList)
                    {
                        PickerWarehouse.Items.Add(warehouse.NAME);
                    }

                    // The first warehouse returned becomes the default selection, chosen by its
                    // name.
                    PickerWarehouse.SelectedItem = _WarehouseList[0].NAME;
                }
            }
        }
        void GetSalesmanList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _SalesmanList = db.GetSalesmanList();
            }
        }
        void GetProjectList()
        {
            if (_General.UseProject)
            {
                using (GeneralLocalDB db = new GeneralLocalDB())
                {
                    _ProjectList = db.GetProjectList();

                    if (_ProjectList != null && _ProjectList.Count > 0)
                    {
                        // A blank project with LOGICALREF 0 at index 0 stands for "no project",
                        // but only when at least one project exists.
                        _ProjectList.Insert(0, new eProject { LOGICALREF = 0, CODE = string.Empty, NAME = string.Empty });
                    }
                }
            }
        }
        void GetTransporterList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _TransporterList = db.GetTransporterList();

                if (_TransporterList != null && _TransporterList.Count > 0)
                {
                    // The blank first entry gives the picker an empty choice at index 0 that maps
                    // to LOGICALREF 0, keeping picker and list indices aligned.
                    _TransporterList.Insert(0, new eTransporter { LOGICALREF = 0, CODE = string.Empty, NAME = string.Empty });

                    foreach (eTransporter transporter in _TransporterList)
                    {
                        PickerTransporter.Items.Add(transporter.NAME);
                    }
                }
            }
        }
        void GetTradingGroupList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _TradingGroupList = db.GetTradingGroupList();

                if (_TradingGroupList != null && _TradingGroupList.Count > 0)
                {
                    // The blank group has empty code and definition, so its picker item shows as
                    // just "~".
                    _TradingGroupList.Insert(0, new eTradingGroup { LOGICALREF = 0, GCODE = string.Empty, GDEF = string.Empty });

                    foreach (eTradingGroup tGrp in _TradingGroupList)
                    {
                        PickerTradingGroup.Items.Add(tGrp.GCODE + "~" + tGrp.GDEF);
                    }
                }
            }
        }

        #endregion

        #region Lifecycle
        /// <summary>
        /// Handlers are registered on every appearance and removed in OnDisappearing, which keeps
        /// them from being added twice.
        /// </summary>
        protected override void OnAppearing()
        {
            MessagingCenter.Subscribe<GeneralDiscount, eTempFiche>(this, "popGeneralDiscount", (GeneralDiscount page, eTempFiche fiche) =>
            {
                // The fiche sent with the message is ignored; the totals are simply recomputed.
                ShowTotals();
            });
            MessagingCenter.Subscribe<popSalesmanCard, eSalesman>(this, "popSalesman", (popSalesmanCard page, eSalesman Salesman) =>
            {
                if (Salesman != null)
                {
                    lblPickerSalesman.Text = Salesman.CODE + "~" + Salesman.DEFINITION_;

                    // When DifferentSalesmanCode is off, the chosen salesman is copied to every
                    // line of the fiche, and each line is saved one by one.
                    if (!_General.DifferentSalesmanCode)
                    {
                        using (FicheLocalDB db = new FicheLocalDB())
                        {
                            var items = db.GetLineList(_Fiche.ID);
                            if (items != null && items.Count > 0)
                            {
                                for (int i = 0; i < items.Count; i++)
                                {
                                    eTempItemLine itemLine = items[i];
                                    itemLine.SALESMAN_REF = Salesman.LOGICALREF;
                                    // The operation result is discarded, so a failed line update
                                    // is not reported here.
                                    db.UpdateLine(itemLine, null, true, out eOperationResult<eTempItemLine> result);
                                }
                            }
                        }
                    }
                }
            });
            MessagingCenter.Subscribe<popProject, eProject>(this, "popProject", (popProject page, eProject project) =>
            {
                if (project != null)
                {
                    lblPickerProject.Text = project.CODE + "~" + project.NAME;
                }
            });
            MessagingCenter.Subscribe<popSpecodes, eSpecodes>(this, "popSpecode", (popSpecodes page, eSpecodes specode) =>
            {
                if (specode != null)
                {
                    txtSpecode.Text = specode.SPECODE;
                }
            });

            Helper.sData.hideIndicator(indicator);

            isPageLoaded = true;
            // Moves focus to the general menu image once the page has appeared.
            imgGeneralMenu.Focus();
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            // Only a fiche still at STATUS 0 is saved, and this runs before the handlers are
            // removed.
            if (_Fiche != null && _Fiche.STATUS == 0)
            {
                tempRecordForTotal();
            }

            MessagingCenter.Unsubscribe<GeneralDiscount, eTempFiche>(this, "popGeneralDiscount");
            MessagingCenter.Unsubscribe<popSalesmanCard, eSalesman>(this, "popSalesman");
            MessagingCenter.Unsubscribe<popProject, eProject>(this, "popProject");
            MessagingCenter.Unsubscribe<popSpecodes, eSpecodes>(this, "popSpecode");

            base.OnDisappearing();
        }
        #endregion

        private void SetEDocumentImage()
        {
            // Sources 1 and 3 use the E_INVOICE flag and others use E_WAYBILL. A flag of 2 picks
            // the archive image, any other value picks the default image, and 0 hides the image
            // area. For example, SOURCE 3 with E_INVOICE 2 shows earsiv.png.
            if(_Fiche.SOURCE == 1 || _Fiche.SOURCE == 3)
            {
                imgEDocument.Source = _Fiche.E_INVOICE == 1 ? "efatura.png" : _Fiche.E_INVOICE == 2 ? "earsiv.png" : "efatura.png";
                stackEInvoiceImage.IsVisible = _Fiche.E_INVOICE != 0;
            }
            else
            {
                imgEDocument.Source = _Fiche.E_WAYBILL == 1 ? "eirsaliye.png" : _Fiche.E_WAYBILL == 2 ? "earsiv.png" : "eirsaliye.png";
                stackEInvoiceImage.IsVisible = _Fiche.E_WAYBILL != 0;
            }
            // For source 1, the e-waybill area shows for an e-invoice unless INSTEADOF_DESP is 1.
            // For source 2, it shows only when E_WAYBILL is 1. Other sources leave its visibility
            // unchanged.
            if(_Fiche.SOURCE == 1)
            {
                stackEwaybillArea.IsVisible = _Fiche.E_INVOICE != 0 && _Fiche.INSTEADOF_DESP != 1;
            }
            else if(_Fiche.SOURCE == 2)
            {
                stackEwaybillArea.IsVisible = _Fiche.E_WAYBILL == 1;
            }
        }
    }
}
