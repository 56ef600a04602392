/*
 * Sets up the stock report parameter page for one report request. The constructor loads the
 * branch, factory and warehouse pickers from the local database and preselects the user's own
 * branch, factory and warehouse. It also fills the design list and shows or hides controls by
 * ReportName. Warehouses depend on the chosen branch and factory only when the
 * BranchWarehouseRelation setting is on, and GetWarehouseList is where they are reloaded. Lookup
 * popups send their selection back through MessagingCenter: OnAppearing subscribes, OnDisappearing
 * unsubscribes, and stockCardOrder and specodeOrder decide which field each returned value fills.
 */
using PriroVik;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.SQLiteManager.lorlarix;
using MobileLanguages.Language;
using LocLanguage = MobileLanguages;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.User;
using PriroVik.SQLiteManager.General;
using System.Collections.Generic;
using Syncfusion.XForms.Buttons;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Printer;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Report;

namespace PriroVik.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockParameters : CustomControls.mContentPage
    {
        /// <summary>
        /// The request passed in by the caller. ReportName selects the layout and list contents,
        /// and the handlers fill this object before it is handed to the report, email and share
        /// paths.
        /// </summary>
        eReportParameter _Parameters;
        List<StockCost> _stockCost;
        /// <summary>
        /// These lists keep the same order as their pickers' items, so a picker index can be used
        /// directly as a list index.
        /// </summary>
        List<eWareHouse> _WarehouseList;
        List<eBranch> _BranchList;
        List<eFactory> _FactoryList;
        eAuthorization _Auth;
        eGeneralSettings _General;
        /// <summary>
        /// Records which lookup field a returning popup fills: 1 or 2 for the stock codes, 1 to 5
        /// for the specodes. At -1 no case matches, so a message that arrives before any field was
        /// focused changes nothing.
        /// </summary>
        int stockCardOrder = -1;
        int specodeOrder = -1;

        /// <summary>
        /// Order matters here. _General and _Parameters are read by GetWarehouseList and
        /// SetDesignList, and InitializeComponent must run before any control is used. The branch
        /// and factory pickers are filled before their SelectedItem is set, because selection is by
        /// displayed name and only matches an item that is already present.
        /// </summary>
        public StockParameters(eReportParameter Parameters)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;

            _Parameters = Parameters;
            InitializeComponent();
            Title = LocLanguage.Language.Report.lngReport.Parameters;

            List<string> dateeList = sData.DatePeriods();
            SegDateControl.ItemsSource = dateeList;
            SegDateControl.VisibleSegmentsCount = dateeList.Count;
            // The index moves to 1 and then back to 0, so the last assignment is a real change
            // from 1 to 0.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;
            GetBranchList();
            GetFactoryList();

            //Kullanıcıya ait şube ve depoları getirsin
            var branch = sData.ActiveUser.UserDetail.Branch;
            PickerBranchList.SelectedItem = branch?.NAME;
            var facto = sData.ActiveUser.UserDetail.Factory;
            PickerFactoryList.SelectedItem = facto?.NAME;
            // The first warehouse load uses the user's branch and factory; a missing factory is
            // passed as 0 and a missing branch as null.
            GetWarehouseList(branch?.NR, facto == null ? 0 : facto.NR);
            var ware = sData.ActiveUser.UserDetail.Warehouse;
            PickerWarehouseList.SelectedItem = ware?.NAME;

            SetDesignList();
            setElementScreenShow();

            SetSpecodesValue();

            // With the relation off, the list is reloaded without a filter (GetWarehouseList
            // ignores its arguments in that case) and the user's warehouse is selected again.
            if (!_General.BranchWarehouseRelation)
            {
                GetWarehouseList(null, null);
                PickerWarehouseList.SelectedItem = ware?.NAME;
            }
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Maps the selected period index to a pair of date strings through sData, then parses them
        /// into the start and end date pickers.
        /// </summary>
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string date1 = "";
            string date2 = "";
            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out date1, out date2);
            dtDate1.Date = sData.DateTimeFromScreen(date1);
            dtDate2.Date = sData.DateTimeFromScreen(date2);
        }
        /// <summary>
        /// Loads branches from the local database and adds their names in list order. A null result
        /// leaves the picker empty and _BranchList null, and the handlers check for null before
        /// indexing.
        /// </summary>
        private void GetBranchList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {

                _BranchList = db.GetBranchList();
                if (_BranchList != null)
                {
                    foreach (var item in _BranchList)
                    {
                        PickerBranchList.Items.Add(item.NAME);
                    }
                }
            }
        }

        /// <summary>
        /// Loads factories the same way, so picker indices match _FactoryList.
        /// </summary>
        private void GetFactoryList()
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _FactoryList = db.GetFactoryList();
                if (_FactoryList != null)
                {
                    foreach (var item in _FactoryList)
                    {
                        PickerFactoryList.Items.Add(item.NAME);
                    }
                }
            }
        }
        /// <summary>
        /// Reloads _WarehouseList and its picker. The branch and factory numbers filter the query
        /// only when BranchWarehouseRelation is on; otherwise both are sent as null. For
        /// StokEnvanter, StokHareketListe and SeriLot, a non-empty result gets an all-warehouses
        /// entry at index 0 with NR, DIVISNR and COSTGRP set to -1. An empty or null result gets no
        /// such entry.
        /// </summary>
        void GetWarehouseList(int? BranchNumber, int? FactoryNumber)
        {
            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                int? branchNumber = null;
                int? factoryNumber = null;
                if (_General.BranchWarehouseRelation)
                {
                    branchNumber = BranchNumber;
                    factoryNumber = FactoryNumber;
                }

                _WarehouseList = db.GetWareHouseList(branchNumber, factoryNumber);

                if (_Parameters.ReportName == "StokEnvanter" || _Parameters.ReportName == "StokHareketListe" || _Parameters.ReportName == "SeriLot")
                {
                    if (_WarehouseList != null && _WarehouseList.Count > 0)
                    {
                        //Ambar listesine "Tüm Ambarlar" seçeneğini ekliyoruz.
                        _WarehouseList.Insert(0, new eWareHouse
                        {
                            NR = -1,
                            DIVISNR = -1,
                            COSTGRP = -1,
                            NAME = LocLanguage.Language.Report.lngReport.AllWarehouse
                        });

                    }
                }

                // The picker is cleared before it is refilled, so repeated loads do not stack
                // names and each item index still equals its list index.
                PickerWarehouseList.Items.Clear();
                if (_WarehouseList != null)
                {
                    foreach (var item in _WarehouseList)
                    {
                        PickerWarehouseList.Items.Add(item.NAME);
                    }
                }
            }
        }
        /// <summary>
        /// Fills the design picker with the designs stored for the user's PrinterSection whose
        /// ModuleName equals the report name. When none are stored, or none match, a single
        /// "&lt;ReportName&gt;.repx" entry such as "SeriLot.repx" is added, so index 0 always
        /// exists. The submit handlers cut that entry back to "SeriLot".
        /// </summary>
        void SetDesignList()
        {
            using (lorlarixLocalDB db = new lorlarixLocalDB())
            {
                var user = sData.ActiveUser;
                List<eDesign> designs = db.geti2bDesigns(user.UserDetail.PrinterSection);
                if (designs != null && designs.Count > 0)
                {
                    designs = designs.Where(f => f.ModuleName == _Parameters.ReportName).ToList();
                    if (designs != null && designs.Count > 0)
                    {
                        foreach (var item in designs)
                        {
                            PickerDesignList.Items.Add(item.DesignName);
                        }
                    }
                    else
                        PickerDesignList.Items.Add($"{_Parameters.ReportName}.repx");
                }
                else
                    PickerDesignList.Items.Add($"{_Parameters.ReportName}.repx");

                PickerDesignList.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Subscribes to the two lookup messages each time the page appears. A stock card message
        /// fills the code and name of the field chosen by stockCardOrder, and a null card clears
        /// them; clearing the first field also empties _Parameters.EmailAddress. A specode message
        /// works the same way, using specodeOrder across the five specode boxes.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                MessagingCenter.Subscribe<popStockCard, eStockCard>(this, "popStock", (page, stock) =>
                {
                    if (stock != null)
                    {
                        switch (stockCardOrder)
                        {
                            case 1:
                                txtCardCode.Text = stock.CODE;
                                lblCardName.Text = stock.NAME;
                                break;
                            case 2:
                                txtCardCode2.Text = stock.CODE;
                                lblCardName2.Text = stock.NAME;
                                break;
                        }
                    }
                    else
                    {
                        switch (stockCardOrder)
                        {
                            case 1:
                                txtCardCode.Text = "";
                                lblCardName.Text = "";
                                _Parameters.EmailAddress = "";
                                break;
                            case 2:
                                txtCardCode2.Text = "";
                                lblCardName2.Text = "";
                                break;
                        }
                    }
                });

                MessagingCenter.Subscribe<popSpecodes, eSpecodes>(this, "popSpecode", (page, specodes) =>
                {
                    if (specodes != null)
                    {

                        switch (specodeOrder)
                        {
                            case 1:
                                txtSpecode1.Text = specodes.SPECODE;
                                break;
                            case 2:
                                txtSpecode2.Text = specodes.SPECODE;
                                break;
                            case 3:
                                txtSpecode3.Text = specodes.SPECODE;
                                break;
                            case 4:
                                txtSpecode4.Text = specodes.SPECODE;
                                break;
                            case 5:
                                txtSpecode5.Text = specodes.SPECODE;
                                break;
                        }
                    }
                    else
                    {
                        switch (specodeOrder)
                        {
                            case 1:
                                txtSpecode1.Text = "";
                                break;
                            case 2:
                                txtSpecode2.Text = "";
                                break;
                            case 3:
                                txtSpecode3.Text = "";
                                break;
                            case 4:
                                txtSpecode4.Text = "";
                                break;
                            case 5:
                                txtSpecode5.Text = "";
                                break;
                        }
                    }
                });

            }
            catch (Exception)
            {
            }
            sData.hideIndicator(indicator);
            base.OnAppearing();
        }
        /// <summary>
        /// Removes both subscriptions to pair with OnAppearing, so each appearance starts with one
        /// subscription per message.
        /// </summary>
        protected override void OnDisappearing()
        {
            try
            {
                MessagingCenter.Unsubscribe<popStockCard, eStockCard>(this, "popStock");
                MessagingCenter.Unsubscribe<popSpecodes, eSpecodes>(this, "popSpecode");
            }
            catch (Exception)
            {
            }
            base.OnDisappearing();
        }

        /// <summary>
        /// Sets the date pickers to the period at index Type and moves the segmented control to
        /// that index. setElementScreenShow calls this with 0, 2 or 3 depending on the report.
        /// </summary>
        void GetBeginnerDate(int Type)
        {
            string date1 = "";
            string date2 = "";
            sData.GetDateStringForReport(Type, out date1, out date2);

            dtDate1.Date = sData.DateTimeFromScreen(date1);
            dtDate2.Date = sData.DateTimeFromScreen(date2);
            SegDateControl.SelectedIndex = Type;
        }

        /// <summary>
        /// When the user has stock specodes active, the five boxes start with the user's values,
        /// and a box stays editable only while its value is blank. For example, SSpecode1 "A" shows
        /// "A" and locks the first box, while an empty SSpecode2 leaves the second box open.
        /// </summary>
        void SetSpecodesValue()
        {
            if (sData.ActiveUser != null)
            {
                var user = sData.ActiveUser;
                if (user.UserDetail.isActiveSSpecodes)
                {
                    txtSpecode1.Text = user.UserDetail.SSpecode1;
                    txtSpecode1.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.SSpecode1);
                    txtSpecode2.Text = user.UserDetail.SSpecode2;
                    txtSpecode2.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.SSpecode2);
                    txtSpecode3.Text = user.UserDetail.SSpecode3;
                    txtSpecode3.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.SSpecode3);
                    txtSpecode4.Text = user.UserDetail.SSpecode4;
                    txtSpecode4.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.SSpecode4);
                    txtSpecode5.Text = user.UserDetail.SSpecode5;
                    txtSpecode5.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.SSpecode5);
                }
            }
        }
        /// <summary>
        /// The email, share and design rows follow IsEMailVisible. Each report name then shows its
        /// own controls, prefills the card codes from _Parameters and picks a starting date period.
        /// Unknown names only get period 3.
        /// </summary>
        void setElementScreenShow()
        {
            stackSendEmail.IsVisible = _Parameters.IsEMailVisible;
            stackShare.IsVisible = _Parameters.IsEMailVisible;
            stackDesign.IsVisible = _Parameters.IsEMailVisible;

            switch (_Parameters.ReportName)
            {

                // Reports without a date range shrink the date area to a near-zero height and hide
                // the period control and both date rows. The same block is used for
                // UrunHangiDepolarda, DepodakiUrunler, StokEnvanter and SeriLot.
                case "StokBakiye":
                    stackMainDate.HeightRequest = 1;
                    stackDateGroup.HeightRequest = 0.1;
                    SegDateControl.IsVisible = false;
                    stackBaslangicTarih.IsVisible = false;
                    stackBitisTarih.IsVisible = false;

                    stackBalanceType.IsVisible = true;
                    stackCardCode.Padding = new Thickness(10, 10, 10, 0);

                    txtCardCode.Text = _Parameters.StockCode;
                    lblCardName.Text = _Parameters.StockName;

                    // Both code fields start with the incoming code and name, so that stock is at
                    // both ends of the range.
                    txtCardCode2.Text = _Parameters.StockCode;
                    lblCardName2.Text = _Parameters.StockName;

                    GetBeginnerDate(3);
                    break;
                // StokExtre uses a single stock code, so the second code and the specode area are
                // hidden.
                case "StokExtre":
                    txtCardCode.Text = _Parameters.StockCode;
                    lblCardName.Text = _Parameters.StockName;

                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = false;
                    GetBeginnerDate(3);
                    break;
                case "UrunHangiDepolarda":
                    stackMainDate.HeightRequest = 1;
                    stackDateGroup.HeightRequest = 0.1;
                    SegDateControl.IsVisible = false;
                    stackBaslangicTarih.IsVisible = false;
                    stackBitisTarih.IsVisible = false;

                    stackCardCode.Padding = new Thickness(10, 10, 10, 0);

                    txtCardCode.Text = _Parameters.StockCode;
                    lblCardName.Text = _Parameters.StockName;

                    txtCardCode2.Text = _Parameters.StockCode;
                    lblCardName2.Text = _Parameters.StockName;

                    GetBeginnerDate(3);
                    break;
                case "DepodakiUrunler":
                    stackMainDate.HeightRequest = 1;
                    stackDateGroup.HeightRequest = 0.1;
                    SegDateControl.IsVisible = false;
                    stackBaslangicTarih.IsVisible = false;
                    stackBitisTarih.IsVisible = false;

                    stackBranchList.Padding = new Thickness(10, 10, 10, 0);
                    stackBranchList.IsVisible = true;
                    stackFactoryList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;

                    txtCardCode.Text = _Parameters.StockCode;
                    lblCardName.Text = _Parameters.StockName;

                    txtCardCode2.Text = _Parameters.StockCode;
                    lblCardName2.Text = _Parameters.StockName;

                    GetBeginnerDate(3);
                    break;
                // These three reports hide both code fields and keep the date selection.
                case "HareketGormeyenStoklar":
                    stackCardCode.IsVisible = false;
                    stackCardCode2.IsVisible = false;
                    GetBeginnerDate(3);
                    break;
                case "EncokSatilanStok":
                    stackCardCode.IsVisible = false;
                    stackCardCode2.IsVisible = false;
                    GetBeginnerDate(3);
                    break;
                case "EncokAlinanStok":
                    stackCardCode.IsVisible = false;
                    stackCardCode2.IsVisible = false;
                    GetBeginnerDate(3);
                    break;
                case "StokEnvanter":
                    stackMainDate.HeightRequest = 1;
                    stackDateGroup.HeightRequest = 0.1;
                    SegDateControl.IsVisible = false;
                    stackBaslangicTarih.IsVisible = false;
                    stackBitisTarih.IsVisible = false;

                    stackBranchList.IsVisible = true;
                    stackFactoryList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;

                    txtCardCode.Text = _Parameters.StockCode;
                    lblCardName.Text = _Parameters.StockName;

                    txtCardCode2.Text = _Parameters.StockCode;
                    lblCardName2.Text = _Parameters.StockName;

                    GetBeginnerDate(0);
                    break;
                case "StokHareketListe":
                    // Only this report fills the process picker, with Sales preselected. The
                    // submit handlers turn Sales into GCFlaq 4 and Purchase into 1.
                    PickerProcess.Items.Add(LocLanguage.Language.Common.lngCommon.Sales);
                    PickerProcess.Items.Add(LocLanguage.Language.Common.lngCommon.Purchase);
                    PickerProcess.SelectedItem = LocLanguage.Language.Common.lngCommon.Sales;

                    stackProcessType.IsVisible = true;                    
                    stackBranchList.IsVisible = true;
                    stackFactoryList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;

                    txtCardCode.Text = _Parameters.StockCode;
                    lblCardName.Text = _Parameters.StockName;

                    txtCardCode2.Text = _Parameters.StockCode;
                    lblCardName2.Text = _Parameters.StockName;

                    GetBeginnerDate(0);
                    break;
                case "SeriLot":
                    stackMainDate.HeightRequest = 1;
                    stackDateGroup.HeightRequest = 0.1;
                    SegDateControl.IsVisible = false;
                    stackBaslangicTarih.IsVisible = false;
                    stackBitisTarih.IsVisible = false;

                    stackBranchList.Padding = new Thickness(10, 10, 10, 0);
                    stackBranchList.IsVisible = true;
                    stackFactoryList.Padding = new Thickness(10, 10, 10, 0);
                    stackFactoryList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;

                    txtCardCode.Text = _Parameters.StockCode;
                    lblCardName.Text = _Parameters.StockName;

                    txtCardCode2.Text = _Parameters.StockCode;
                    lblCardName2.Text = _Parameters.StockName;

                    GetBeginnerDate(2);
                    break;

                default:
                    GetBeginnerDate(3);
                    break;
            }
        }

        private void dtDateBaz_DateSelected(object sender, DateChangedEventArgs e)
        {

        }
        private void frameDateBaz_Tapped(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Follows the same steps as the factory handler. With the relation on and a branch picked,
        /// it reloads the warehouses for that branch and the current factory, which is found by
        /// name. It reselects the user's warehouse when present; otherwise it picks the first
        /// entry, or null when the list is empty.
        /// </summary>
        private void PickerBranchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation)
            {
                if (PickerBranchList.SelectedIndex != -1)
                {
                    // Indexing _BranchList by the picker index relies on GetBranchList adding
                    // names in list order.
                    var branch = _BranchList == null ? null : _BranchList[PickerBranchList.SelectedIndex];
                    if (branch !=  null)
                    {
                        string selectedFactory = PickerFactoryList.SelectedItem == null ? "" : PickerFactoryList.SelectedItem.ToString();
                        var factory = _FactoryList == null ? null : _FactoryList.FirstOrDefault(c => c.NAME == selectedFactory);

                        GetWarehouseList(branch?.NR, factory == null ? 0 : factory.NR);
                        var ware = _WarehouseList == null ? null : _WarehouseList.
                                FirstOrDefault(x => x.NAME == sData.ActiveUser.UserDetail.Warehouse?.NAME);
                        if(ware != null)
                        {
                            PickerWarehouseList.SelectedItem = ware.NAME;
                        }
                        else
                        {
                            PickerWarehouseList.SelectedItem = _WarehouseList == null || _WarehouseList.Count == 0 ? null : _WarehouseList[0].NAME;
                        }
                    }
                }
            }
        }       
    }
}
