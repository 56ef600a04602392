/*
 * Fills a report parameter form with customer card and specode fields. The constructor loads date
 * periods, branches, factories, warehouses, currency codes and report designs from local databases
 * into pickers, preselects the active user's branch, factory and warehouse by name, and applies
 * the user's preset specodes and authorization. Each picker holds display names, while
 * _BranchList, _WarehouseList and _currCodeList keep the matching records in the same order; the
 * synthetic "All" entries carry number -1. While the page is shown it listens for results from
 * popCustomerCard and popSpecodes, and customerCardOrder and specodeOrder decide which field each
 * result fills.
 */
using PriroVik.Helper;
using PriroVik.SQLiteManager.Currency;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.lorlarix;
using MobileLanguages.Language.Report;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Currency;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.User;
using Syncfusion.SfBusyIndicator.XForms;

namespace PriroVik.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerParameters : PriroVik.CustomControls.mContentPage
    {
        #region Variables
        /// <summary>
        /// Picks which card field a "popCustomer" message fills: 1 is the first code, name and
        /// email, and 2 is the second code and name; the default -1 matches no case, so such a
        /// message changes nothing.
        /// </summary>
        int customerCardOrder = -1;
        /// <summary>
        /// Picks which of the five specode entries (1 to 5) a "popSpecode" message fills; -1 or any
        /// value outside 1 to 5 leaves every entry unchanged.
        /// </summary>
        int specodeOrder = -1;
        eReportParameter _Parameters;
        /// <summary>
        /// Kept in the same order as PickerCurrencyCode items, so a picker index maps directly to a
        /// currency record.
        /// </summary>
        List<eCurrencyCode> _currCodeList;
        /// <summary>
        /// Rebuilt by GetWarehouseList and kept index-aligned with PickerWarehouseList.
        /// </summary>
        List<eWareHouse> _WarehouseList;
        List<eBranch> _BranchList;
        List<eFactory> _FactoryList;

        /// <summary>
        /// Read once in the constructor; its OnlyOwnBranch flag locks the branch, factory and
        /// warehouse selectors.
        /// </summary>
        eAuthorization _Auth;
        /// <summary>
        /// Its BranchWarehouseRelation flag decides whether warehouses are filtered by branch and
        /// factory.
        /// </summary>
        eGeneralSettings _General;
        #endregion

        #region Constructor

        public CustomerParameters(eReportParameter Parameters)
        {
            // Both settings must be read before GetWarehouseList runs, because that method reads
            // _General.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;

            _Parameters = Parameters;
            InitializeComponent();
            Title = lngReport.Parameters;

            var DateList = sData.DatePeriods();
            SegDateControl.ItemsSource = DateList;
            SegDateControl.VisibleSegmentsCount = DateList.Count;

            // Setting 1 and then 0 makes the final assignment a real change even when the control
            // already starts at 0, so the handler fills dtDate1 and dtDate2 for the first period.
            SegDateControl.SelectedIndex = 1; //Change index of segment for control SegDateControl_SelectionChanged
            SegDateControl.SelectedIndex = 0;

            // The branch and factory pickers are filled before the SelectedItem assignments below,
            // because selection matches an existing item text; a null branch or factory leaves the
            // selection null.
            GetBranchList();
            GetFactoryList();
            var user = sData.ActiveUser.UserDetail;
            var branch = user.Branch;
            PickerBranchList.SelectedItem = branch?.NAME;

            var factory = user.Factory;
            PickerFactoryList.SelectedItem = factory?.NAME;

            //update WareHouseList
            GetWarehouseList(branch?.NR, factory?.NR ?? 0);
            // The warehouse picker was just rebuilt for the user's branch and factory, so
            // selecting by name only matches if that warehouse survived the filter; with
            // BranchWarehouseRelation off, both filters are null and the full list is loaded.
            var Warehouse = sData.ActiveUser.UserDetail.Warehouse;


            PickerWarehouseList.SelectedItem = Warehouse.NAME;
            setElementScreenShow();

            SetSpecodesValue();

            SetDesignList();

            using (CurrencyLocalDB db = new CurrencyLocalDB())
            {
                _currCodeList = db.GetCurrencyCodes();
                if (_currCodeList != null && _currCodeList.Count > 0)
                {
                    // "All" gets CURNUMBER -1, and the descending sort then moves it to the end:
                    // codes 1, 20 and 0 plus "All" become 20, 1, 0, "All". The picker is filled
                    // after sorting, so its indices still match _currCodeList.
                    _currCodeList.Insert(0, new eCurrencyCode
                    {
                        CURNUMBER = -1,
                        CURCODE = lngReport.All
                    });
                    _currCodeList = _currCodeList.OrderByDescending(s => s.CURNUMBER).ToList<eCurrencyCode>();
                    foreach (var tmp in _currCodeList)
                    {
                        PickerCurrencyCode.Items.Add(tmp.CURCODE);
                    }
                    // Selects the "All" entry by its text, whatever its position after the sort.
                    // When no codes exist, the picker stays empty.
                    PickerCurrencyCode.SelectedItem = lngReport.All;
                }
            }
            // OnlyOwnBranch disables the factory and warehouse selectors as well as the branch
            // selector, so the preselected values stay fixed.
            stackBranchList.IsEnabled = !_Auth.OnlyOwnBranch;
            stackFactoryList.IsEnabled = !_Auth.OnlyOwnBranch;
            stackWareHouseList.IsEnabled = !_Auth.OnlyOwnBranch;

            sData.hideIndicator(indicator);
            return;
        }
        #endregion

        #region Private functions

        //<< SegDateControl_SelectionChanged >> 
        //Get Beginner and End date between values from Segment Control
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            // Uses SegDateControl.SelectedIndex rather than the event arguments. The period
            // strings are converted to dates for the two date pickers.
            string Beginner = "";
            string End = "";
            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out Beginner, out End);
            dtDate1.Date = sData.DateTimeFromScreen(Beginner);
            dtDate2.Date = sData.DateTimeFromScreen(End);
        }

        /// <summary>
        /// Handlers are added each time the page appears and removed in OnDisappearing, so showing
        /// the page again does not stack duplicate handlers. Any exception during subscription is
        /// ignored.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                MessagingCenter.Subscribe<popCustomerCard, PriroVik.EntityMain.Customer.CARD.eCustomerCard>(this, "popCustomer", (page, customer) =>
                {
                    if (customer != null)
                    {
                        switch (customerCardOrder)
                        {
                            case 1:
                                txtCardCode.Text = customer.CardDefination.CODE;
                                lblCardName.Text = customer.CardDefination.DEFINITION_;
                                // Takes the email from the first address of the chosen customer
                                // and uses an empty string when there are no addresses.
                                _Parameters.EmailAddress = (customer.Address != null && customer.Address.Count > 0) ? customer.Address[0].EMAILADDR : "";
                                break;
                            case 2:
                                txtCardCode2.Text = customer.CardDefination.CODE;
                                lblCardName2.Text = customer.CardDefination.DEFINITION_;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A null customer clears the selected card slot, and for slot 1 it also
                        // clears the stored email.
                        switch (customerCardOrder)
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

                            default:
                                break;
                        }
                    }
                });

                // Writes the chosen specode's SPECODE into the entry picked by specodeOrder, or
                // clears that entry when the result is null.
                MessagingCenter.Subscribe<popSpecodes, PriroVik.EntityMain.Common.Specodes.eSpecodes>(this, "popSpecode", (page, specodes) =>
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

                            default:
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

                            default:
                                break;
                        }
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
                // Removes the same two subscriptions OnAppearing added, using the same sender
                // types and message names. Errors are swallowed.
                MessagingCenter.Unsubscribe<popCustomerCard, PriroVik.EntityMain.Customer.CARD.eCustomerCard>(this, "popCustomer");
                MessagingCenter.Unsubscribe<popSpecodes, PriroVik.EntityMain.Common.Specodes.eSpecodes>(this, "popSpecode");
            }
            catch (Exception)
            {

            }
            base.OnDisappearing();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Lists designs for the user's PrinterSection whose ModuleName equals the report name. If
        /// none match, a single default entry is added instead, built from the report name plus
        /// ".repx"; a report named Sales would get "Sales.repx".
        /// </summary>
        private void SetDesignList()
        {
            using (lorlarixLocalDB db = new lorlarixLocalDB())
            {
                var user = sData.ActiveUser;
                var designs = db.geti2bDesigns((user.UserDetail.PrinterSection));
                if (designs != null && designs.Count > 0)
                {
                    designs = designs.Where(f => f.ModuleName == _Parameters.ReportName).ToList();
                    if (designs != null && designs.Count > 0)
                    {
                        foreach (var design in designs)
                        {
                            PickerDesignList.Items.Add(design.DesignName);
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
                // At least one item was always added above, so index 0 is valid.
                PickerDesignList.SelectedIndex = 0;
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Does the same work as the segment handler for a given period index and also moves the
        /// segment control to that index.
        /// </summary>
        private void GetBeginnerDate(int Type)
        {
            string Beginner = "";
            string End = "";
            sData.GetDateStringForReport(Type, out Beginner, out End);
            dtDate1.Date = sData.DateTimeFromScreen(Beginner);
            dtDate2.Date = sData.DateTimeFromScreen(End);
            SegDateControl.SelectedIndex = Type;
        }
        /// <summary>
        /// Runs only when the user has active customer specodes: a preset value is shown and its
        /// entry is locked, while a blank or whitespace value leaves the entry editable.
        /// </summary>
        private void SetSpecodesValue()
        {
            if (sData.ActiveUser != null)
            {
                var user = sData.ActiveUser;
                if (user.UserDetail.isActiveCSpecodes)
                {
                    txtSpecode1.Text = user.UserDetail.CSpecode1;
                    txtSpecode1.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.CSpecode1);
                    txtSpecode2.Text = user.UserDetail.CSpecode2;
                    txtSpecode2.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.CSpecode2);
                    txtSpecode3.Text = user.UserDetail.CSpecode3;
                    txtSpecode3.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.CSpecode3);
                    txtSpecode4.Text = user.UserDetail.CSpecode4;
                    txtSpecode4.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.CSpecode4);
                    txtSpecode5.Text = user.UserDetail.CSpecode5;
                    txtSpecode5.IsEnabled = string.IsNullOrWhiteSpace(user.UserDetail.CSpecode5);
                }
            }
        }
        private void GetBranchList()
        {

            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _BranchList = db.GetBranchList();
                if (_BranchList != null)
                {
                    // "All" with NR -1 goes first, so picker index 0 means no branch filter. A
                    // null list leaves the picker empty.
                    _BranchList.Insert(0, new eBranch
                    {
                        NR = -1,
                        NAME = lngReport.All,
                    });
                    foreach (var tmp in _BranchList)
                    {
                        PickerBranchList.Items.Add(tmp.NAME);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the branch list, factories get no "All" entry.
        /// </summary>
        private void GetFactoryList()
        {

            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                _FactoryList = db.GetFactoryList();
                if (_FactoryList != null)
                {
                    foreach (var tmp in _FactoryList)
                    {
                        PickerFactoryList.Items.Add(tmp.NAME);
                    }
                }
            }
        }
        private void GetWarehouseList(int? BranchNumber, int? FactoryNumber)
        {

            using (GeneralLocalDB db = new GeneralLocalDB())
            {
                // Filters stay null unless BranchWarehouseRelation is on, in which case the given
                // branch and factory numbers are used.
                int? trBranchNr = null;
                int? trFactoryNr = null;
                if (_General.BranchWarehouseRelation)
                {
                    trBranchNr = BranchNumber;
                    trFactoryNr = FactoryNumber;
                }
                // Branch -1 (the "All" branch) skips the database and leaves only the "All"
                // warehouse. With the relation off, trBranchNr is null and this branch is never
                // taken.
                if (trBranchNr == -1)
                {
                    _WarehouseList = new List<eWareHouse>();
                    _WarehouseList.Add(new eWareHouse
                    {
                        NR = -1,
                        DIVISNR = -1,
                        COSTGRP = -1,
                        NAME = lngReport.All,
                    });
                }
                else
                {
                    _WarehouseList = db.GetWareHouseList(trBranchNr, trFactoryNr);
                    // "All" is prepended only when the query returned warehouses; an empty result
                    // stays empty and yields an empty picker.
                    if (_WarehouseList != null && _WarehouseList.Count > 0)
                    {
                        _WarehouseList.Insert(0, new eWareHouse
                        {
                            NR = -1,
                            DIVISNR = -1,
                            COSTGRP = -1,
                            NAME = lngReport.All,
                        });
                    }
                }
                // The picker is cleared first, so repeated calls replace its items instead of
                // appending to them.
                PickerWarehouseList.Items.Clear();
                if (_WarehouseList != null)
                {
                    foreach (var tmp in _WarehouseList)
                    {
                        PickerWarehouseList.Items.Add(tmp.NAME);
                    }
                }
            }
        }

        #endregion
    }
}
