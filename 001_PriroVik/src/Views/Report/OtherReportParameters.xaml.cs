/*
 * Collects the filter values for a report before it is produced: dates, salesman, system user,
 * cash card, branch, factory, warehouse and print design. The constructor fills the pickers from
 * the local databases, preselects the active user's own branch, factory and warehouse, then shows
 * or hides the input groups according to the report name. Pickers hold only names, which are
 * mapped back to entities through the parallel lists, either by index or by name. Popup pages send
 * their choices back through MessagingCenter while the page is visible, and
 * PrepareEmailOrCreateFile copies everything into the shared eReportParameter once the server is
 * reachable.
 */
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.Views.Collection;
using PriroVik.Views.Fiche;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherReportParameters : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// Parameter object handed in by the caller; PrepareEmailOrCreateFile writes the screen
        /// values into this same instance, so the caller sees them.
        /// </summary>
        private eReportParameter _Parameters;
        /// <summary>
        /// Kept in the same order as PickerBranch.Items, so PickerBranch_SelectedIndexChanged can
        /// index it with the picker's SelectedIndex.
        /// </summary>
        private List<eBranch> _BranchList;
        /// <summary>
        /// Same order as PickerFactory.Items, which PickerFactory_SelectedIndexChanged relies on
        /// when it indexes this list.
        /// </summary>
        private List<eFactory> _FactoryList;
        /// <summary>
        /// Replaced on each GetWarehouseList call, together with the warehouse picker items.
        /// </summary>
        private List<eWareHouse> _WarehouseList;
        private eAuthorization _Auth;
        private eGeneralSettings _General;
        /// <summary>
        /// Used only to turn a typed salesman code into its LOGICALREF when the parameters are
        /// prepared.
        /// </summary>
        private List<eSalesman> _SalesmanList;
        public OtherReportParameters(eReportParameter Parameters)
        {
            // _General must be set before any picker selection below, because GetWarehouseList and
            // the branch and factory handlers read BranchWarehouseRelation.
            _Auth = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail;
            _General = PriroVik.Helper.sData.ActiveUser.GeneralSettings;
            _Parameters = Parameters;
            InitializeComponent();
            this.Title = MobileLanguages.Language.Report.lngReport.Parameters;
            var rangeCollection = PriroVik.Helper.sData.DatePeriods();
            SegDateControl.ItemsSource = rangeCollection;
            SegDateControl.VisibleSegmentsCount = rangeCollection.Count;
            // Setting index 1 and then 0 makes index 0 a real change, so a selection-changed
            // handler runs for it and fills the two date pickers.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;
            // The lists are loaded before anything is preselected, so the user's branch name can
            // be matched among the picker items.
            GetSalesmanList();
            GetBranchList();
            SetDesignList();
            Helper.sData.hideIndicator(indicator);
            PickerBranch.SelectedItem = PriroVik.Helper.sData.ActiveUser.UserDetail.Branch.NAME;
            GetFactoryList();
            // A user without a factory gets the empty string, which matches no item, and the
            // warehouse query below then uses factory number 0.
            PickerFactory.SelectedItem = PriroVik.Helper.sData.ActiveUser.UserDetail.Factory == null ? "" : PriroVik.Helper.sData.ActiveUser.UserDetail.Factory.NAME;

            var factoryNumber = PriroVik.Helper.sData.ActiveUser.UserDetail.Factory == null ? 0 : PriroVik.Helper.sData.ActiveUser.UserDetail.Factory.NR;
            // Warehouses are filtered by the user's branch and factory number; GetWarehouseList
            // ignores both when BranchWarehouseRelation is off.
            GetWarehouseList(PriroVik.Helper.sData.ActiveUser.UserDetail.Branch.NR, factoryNumber);
            PickerWarehouse.SelectedItem = PriroVik.Helper.sData.ActiveUser.UserDetail.Warehouse.NAME;
            // This runs after the pickers are filled, and GetBeginnerDate inside it sets the date
            // range again, replacing the index chosen above.
            setElementScreenShow();
            // Without the branch–warehouse relation the list is reloaded unfiltered and the user's
            // warehouse is selected again, because the refill starts with Items.Clear().
            if (!_General.BranchWarehouseRelation)
            {
                GetWarehouseList(null, null);
                PickerWarehouse.SelectedItem = PriroVik.Helper.sData.ActiveUser.UserDetail.Warehouse.NAME;
            }
        }
        protected override void OnAppearing()
        {
            try
            {
                // Handlers are registered on each appearance and removed in OnDisappearing, so a
                // page shown again does not handle the same message twice; a null payload clears
                // the related fields.
                MessagingCenter.Subscribe<popCashBankCard, eCashCard>(this, "popCash", (page, cashCard) =>
                {//collection
                    if (cashCard != null)
                    {
                        txtCashCardCode.Text = cashCard.CODE;
                        lblCashCardBalance.Text = "---";
                        GetCashCardBalance();
                    }
                    else
                    {
                        txtCashCardCode.Text = "";
                        lblCashCardBalance.Text = "---";
                    }
                });
                // The salesman code goes into the entry that PrepareEmailOrCreateFile reads later;
                // the name only goes to the label beside it.
                MessagingCenter.Subscribe<popSalesmanCard, eSalesman>(this, "popSalesman", (page, salesman) =>
                {//Fiche
                    if (salesman != null)
                    {
                        txtSalesmanCode.Text = salesman.CODE;
                        lblSalesmanName.Text = salesman.DEFINITION_;
                    }
                    else
                    {
                        txtSalesmanCode.Text = "";
                        lblSalesmanName.Text = "";
                    }
                });
                // The system user code lands in txtSysUserCode, which the SaticiRotaRapor report
                // sends as CustomerCode.
                MessagingCenter.Subscribe<popSysUsers, eSysUsers>(this, "popSysUsers", (page, sysUser) =>
                {//Fiche
                    if (sysUser != null)
                    {
                        txtSysUserCode.Text = sysUser.Code;
                        lblSysUserName.Text = sysUser.Name;
                    }
                    else
                    {
                        txtSysUserCode.Text = "";
                        lblSysUserName.Text = "";
                    }
                });

            }
            catch (Exception)
            {

            }
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            try
            {
                // Removes exactly the three subscriptions made in OnAppearing, so the popups'
                // messages stop reaching this page once it is hidden.
                MessagingCenter.Unsubscribe<popCashBankCard, eCashCard>(this, "popCash");
                MessagingCenter.Unsubscribe<popSalesmanCard, eSalesman>(this, "popSalesman");
                MessagingCenter.Unsubscribe<popSysUsers, eSysUsers>(this, "popSysUsers");


            }
            catch (Exception)
            {

            }
            base.OnDisappearing();
        }
        private void GetSalesmanList()
        {
            // Each lookup opens and disposes its own GeneralLocalDB instance.
            using (GeneralLocalDB _LocalDB = new GeneralLocalDB())
            {
                _SalesmanList = _LocalDB.GetSalesmanList();
            }
        }
        private void SetDesignList()
        {
            using (lorlarixLocalDB _localDb = new lorlarixLocalDB())
            {
                var user = PriroVik.Helper.sData.ActiveUser;
                // Designs come from the user's printer section and are kept only when ModuleName
                // equals the report name. When none match, or none exist at all, one default entry
                // '<ReportName>.repx' is offered, e.g. 'KasaHareketRapor.repx'.
                List<eDesign> list = _localDb.geti2bDesigns(user.UserDetail.PrinterSection);
                if (list != null && list.Count > 0)
                {
                    list = list.Where(f => f.ModuleName == _Parameters.ReportName).ToList();
                    if (list != null && list.Count > 0)
                    {
                        foreach (var item in list)
                        {
                            PickerDesignList.Items.Add(item.DesignName);
                        }
                    }
                    else
                    {
                        PickerDesignList.Items.Add(_Parameters.ReportName + ".repx");
                    }
                }
                else
                {
                    PickerDesignList.Items.Add(_Parameters.ReportName + ".repx");
                }
                // Index 0 is always valid here, because at least one entry was added above.
                PickerDesignList.SelectedIndex = 0;
            }
        }
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string date1 = "", date2 = "";
            // Maps the segment index to a pair of start and end date strings, then parses them
            // back into the two date pickers.
            PriroVik.Helper.sData.GetDateStringForReport(SegDateControl.SelectedIndex, out date1, out date2);
            dtDate1.Date = PriroVik.Helper.sData.DateTimeFromScreen(date1);
            dtDate2.Date = PriroVik.Helper.sData.DateTimeFromScreen(date2);
        }
        private void GetBranchList()
        {
            using (GeneralLocalDB _LocalDB = new GeneralLocalDB())
            {
                _BranchList = _LocalDB.GetBranchList();
                // A null list leaves the picker empty, and the selection handlers then also see a
                // null list.
                if (_BranchList != null)
                {
                    foreach (var item in _BranchList)
                    {
                        PickerBranch.Items.Add(item.NAME);
                    }
                }
            }
        }
        private void GetFactoryList()
        {
            using (GeneralLocalDB _LocalDB = new GeneralLocalDB())
            {
                _FactoryList = _LocalDB.GetFactoryList();
                if (_FactoryList != null)
                {
                    foreach (var item in _FactoryList)
                    {
                        PickerFactory.Items.Add(item.NAME);
                    }
                }
            }
        }
        /// <summary>
        /// Clears and refills the warehouse picker. The filters are used only when
        /// BranchWarehouseRelation is on; otherwise both are passed as null whatever the caller
        /// gives, and the query is not limited to a branch or factory.
        /// </summary>
        private void GetWarehouseList(int? BranchNumber, int? FactoryNumber)
        {
            using (GeneralLocalDB _LocalDB = new GeneralLocalDB())
            {
                int? BranchNumber_ = null;
                int? FactoryNumber_ = null;
                if (_General.BranchWarehouseRelation)
                {
                    BranchNumber_ = BranchNumber;
                    FactoryNumber_ = FactoryNumber;
                }
                _WarehouseList = _LocalDB.GetWareHouseList(BranchNumber_, FactoryNumber_);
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
        /// <summary>
        /// With the relation on, a new branch reloads the warehouses for that branch and for the
        /// factory currently shown, found by name. With no factory selected or found, factory
        /// number 0 is used. The warehouse selection is cleared, since the old choice may not be in
        /// the new list.
        /// </summary>
        private void PickerBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation)
            {
                if (PickerBranch.SelectedIndex != -1)
                {
                    // The index lookup depends on _BranchList having the same order as the picker
                    // items.
                    var _Branch = _BranchList == null ? null : _BranchList[PickerBranch.SelectedIndex];
                    if (_Branch != null)
                    {
                        string selectedFactory = PickerFactory.SelectedItem == null ? "" : PickerFactory.SelectedItem.ToString();
                        var factory = _FactoryList == null ? null : _FactoryList.FirstOrDefault(c => c.NAME == selectedFactory);
                        GetWarehouseList(_Branch?.NR, factory == null ? 0 : factory.NR);
                        PickerWarehouse.SelectedItem = null;
                    }
                }
            }
        }
        /// <summary>
        /// Without AuthWarehouse the picker loses focus as soon as it gets it, so the preselected
        /// branch stays; the factory and warehouse pickers below follow the same rule.
        /// </summary>
        private void PickerBranch_Focused(object sender, FocusEventArgs e)
        {
            if (PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.AuthWarehouse == false)
            {
                PickerBranch.Unfocus();
            }
        }
        /// <summary>
        /// Mirrors the branch handler: here the branch is found by its displayed name and the
        /// factory by index, again with factory number 0 when none is found.
        /// </summary>
        private void PickerFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation)
            {
                if (PickerFactory.SelectedIndex != -1)
                {
                    var selectedBranch = PickerBranch.SelectedItem == null ? "" : PickerBranch.SelectedItem.ToString();
                    var branch = _BranchList == null ? null : _BranchList.FirstOrDefault(c => c.NAME == selectedBranch);
                    var _Factory = _FactoryList == null ? null : _FactoryList[PickerFactory.SelectedIndex];
                    GetWarehouseList(branch?.NR, _Factory == null ? 0 : _Factory.NR);
                    PickerWarehouse.SelectedItem = null;
                }
            }
        }
        private void PickerFactory_Focused(object sender, FocusEventArgs e)
        {
            if (PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.AuthWarehouse == false)
            {
                PickerFactory.Unfocus();
            }
        }
        private void PickerWarehouse_Focused(object sender, FocusEventArgs e)
        {
            if (PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.AuthWarehouse == false)
            {
                PickerWarehouse.Unfocus();
            }
        }
        /// <summary>
        /// Sets both dates for the given period index and moves the segmented control to it; e.g.
        /// GetBeginnerDate(3) selects the fourth entry of DatePeriods.
        /// </summary>
        private void GetBeginnerDate(int Type)
        {
            var date1 = ""; var date2 = "";
            PriroVik.Helper.sData.GetDateStringForReport(Type, out date1, out date2);
            dtDate1.Date = PriroVik.Helper.sData.DateTimeFromScreen(date1);
            dtDate2.Date = PriroVik.Helper.sData.DateTimeFromScreen(date2);
            SegDateControl.SelectedIndex = Type;
        }
        private void setElementScreenShow()
        {
            // One flag controls the e-mail, share and design groups together.
            stackSendEmail.IsVisible = _Parameters.IsEMailVisible;
            stackShare.IsVisible = _Parameters.IsEMailVisible;
            stackDesign.IsVisible = _Parameters.IsEMailVisible;
            switch (_Parameters.ReportName)
            {
                // This report takes a single start date: the segment control and end date are
                // hidden, and the date group is squeezed to almost no height.
                case "SaticiGPSRapor":
                    stackMainDate.HeightRequest = 1; stackDateGroup.HeightRequest = 0.1;
                    stackSysUsers.IsVisible = (false);
                    SegDateControl.IsVisible = (false);
                    stackBaslangicTarih.IsVisible = (true);
                    stackBitisTarih.IsVisible = (false);
                    stackSalesmanCode.Padding = new Thickness(10, 10, 10, 0);
                    // Users limited to their own fiches cannot change the salesman, which is
                    // preset to their own code.
                    txtSalesmanCode.IsEnabled = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches == false;
                    txtSalesmanCode.Text = PriroVik.Helper.sData.ActiveUser.UserDetail.Salesman.CODE;
                    stackBranch.IsVisible = (false);
                    stackFactory.IsVisible = (false);
                    stackWarehouse.IsVisible = (false);
                    stackCashCardCode.IsVisible = (false);
                    GetBeginnerDate(0);
                    break;
                case "SaticiGunlukRapor":
                    stackSysUsers.IsVisible = (false);
                    stackBaslangicTarih.IsVisible = (true);
                    stackBitisTarih.IsVisible = (true);
                    stackSalesmanCode.Padding = new Thickness(10, 10, 10, 0);
                    txtSalesmanCode.IsEnabled = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches == false;
                    txtSalesmanCode.Text = PriroVik.Helper.sData.ActiveUser.UserDetail.Salesman.CODE;
                    stackBranch.IsVisible = (false);
                    stackFactory.IsVisible = (false);
                    stackWarehouse.IsVisible = (false);
                    stackCashCardCode.IsVisible = (false);
                    GetBeginnerDate(0);
                    break;
                // The two visit list reports set up the same fields: only the date range, with no
                // salesman, branch, factory, warehouse or cash card.
                case "ZiyaretListesi":
                    stackSysUsers.IsVisible = (false);
                    stackBaslangicTarih.IsVisible = (true);
                    stackBitisTarih.IsVisible = (true);
                    stackBitisTarih.Margin = new Thickness(0, 0, 0, 10);
                    stackSalesmanCode.IsVisible = (false);
                    stackBranch.IsVisible = (false);
                    stackFactory.IsVisible = (false);
                    stackWarehouse.IsVisible = (false);
                    stackCashCardCode.IsVisible = (false);
                    GetBeginnerDate(0);
                    break;
                case "GelismisZiyaretListesi":
                    stackSysUsers.IsVisible = (false);
                    stackBaslangicTarih.IsVisible = (true);
                    stackBitisTarih.IsVisible = (true);
                    stackBitisTarih.Margin = new Thickness(0, 0, 0, 10);
                    stackSalesmanCode.IsVisible = (false);
                    stackBranch.IsVisible = (false);
                    stackFactory.IsVisible = (false);
                    stackWarehouse.IsVisible = (false);
                    stackCashCardCode.IsVisible = (false);
                    GetBeginnerDate(0);
                    break;
                // The route report filters by system user instead of salesman. The user is preset
                // to the active user and locked under OnlyOwnFiches.
                case "SaticiRotaRapor":
                    stackBaslangicTarih.IsVisible = (true);
                    stackBitisTarih.IsVisible = (true);
                    stackSalesmanCode.IsVisible = (false);
                    stackSysUsers.Padding = new Thickness(10, 10, 10, 0);
                    txtSysUserCode.IsEnabled = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches == false;
                    txtSysUserCode.Text = PriroVik.Helper.sData.ActiveUser.SysUser.Code;
                    stackSysUsers.IsVisible = (true);
                    stackBranch.IsVisible = (false);
                    stackFactory.IsVisible = (false);
                    stackWarehouse.IsVisible = (false);
                    stackCashCardCode.IsVisible = (false);
                    GetBeginnerDate(0);
                    break;
                // The cash movement report adds the cash card code and starts at period index 3,
                // like the default case.
                case "KasaHareketRapor":
                    stackBaslangicTarih.IsVisible = (true);
                    stackBitisTarih.IsVisible = (true);
                    stackSalesmanCode.IsVisible = (false);
                    stackSysUsers.IsVisible = (false);
                    stackBranch.IsVisible = (false);
                    stackFactory.IsVisible = (false);
                    stackWarehouse.IsVisible = (false);
                    stackCashCardCode.IsVisible = (true);
                    GetBeginnerDate(3);
                    break;
                // Any other report name keeps every group as laid out and starts at period index
                // 3.
                default:
                    GetBeginnerDate(3);
                    break;
            }

        }
        /// <summary>
        /// The entry works like a button: focusing it opens the salesman popup after a short delay
        /// and then releases focus. The choice comes back through the "popSalesman" message.
        /// </summary>
        private async void txtSalesmanCode_Focused(object sender, FocusEventArgs e)
        {
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSalesmanCard());
            txtSalesmanCode.Unfocus();
        }
        private async void txtSysUserCode_Focused(object sender, FocusEventArgs e)
        {
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSysUsers());
            txtSysUserCode.Unfocus();
        }
        /// <summary>
        /// Returns false when the server is unreachable, after hiding the indicator and showing a
        /// message. On success it returns true with the indicator still shown and _Parameters
        /// filled from the screen.
        /// </summary>
        private async Task<bool> PrepareEmailOrCreateFile()
        {
            Helper.sData.showIndicator(indicator);
            if (!await Helper.sData.isServerConnected())
            {
                Helper.sData.hideIndicator(indicator);
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return false;
            }
            // The design name keeps only the text before the first dot: 'Sales.repx' becomes
            // 'Sales'. An empty selection falls back to the report name.
            var design = PickerDesignList.SelectedItem == null ? "" : PickerDesignList.SelectedItem.ToString();
            if (string.IsNullOrWhiteSpace(design))
            {
                _Parameters.DesignName = _Parameters.ReportName;
            }
            else
            {
                var info = design.Split('.');
                _Parameters.DesignName = info[0];
            }
            // Only the date parts are kept, so any time of day is dropped.
            _Parameters.Date1 = dtDate1.Date.Date;
            _Parameters.Date2 = dtDate2.Date.Date;
            _Parameters.SalesmanCode = txtSalesmanCode.Text;
            _Parameters.Company = Helper.sData.Company;
            _Parameters.BranchCode = PickerBranch.SelectedItem == null ? "" : PickerBranch.SelectedItem.ToString();
            _Parameters.WarehouseCode = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
            _Parameters.InfoEmailAddress = Helper.sData.ActiveUser.UserDetail.DeclarationMailAddress;
            _Parameters.OnlyOwnFiches = Helper.sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches;
            _Parameters.OnlyOwnBranch = Helper.sData.ActiveUser.AuthorizationDetail.OnlyOwnBranch;
            // SalesmanID changes only when the typed code matches a loaded salesman; otherwise it
            // keeps the value it already had.
            if (!string.IsNullOrWhiteSpace(txtSalesmanCode.Text))
            {
                var _selectedSalesman = _SalesmanList == null ? null : _SalesmanList.FirstOrDefault(x => x.CODE == txtSalesmanCode.Text);
                if (_selectedSalesman != null)
                {
                    _Parameters.SalesmanID = _selectedSalesman.LOGICALREF;
                }
            }
            // Report-specific fields: the route report sends the system user in the customer
            // fields, and the cash report sends the card code as GeneralCode. Other reports add
            // nothing.
            switch (_Parameters.ReportName)
            {
                case "SaticiRotaRapor":
                    _Parameters.CustomerCode = txtSysUserCode.Text;
                    _Parameters.CustomerName = lblSysUserName.Text;
                    break;
                case "KasaHareketRapor":
                    _Parameters.GeneralCode = txtCashCardCode.Text;
                    break;
                case "ZiyaretListesi":
                    break;
                case "GelismisZiyaretListesi":
                    break;

                default:
                    break;
            }
            return true;
        }
    }
}
