/*
 * Fills the fiche totals page from the locally stored fiche and guards its header pickers.
 * ShowTotals reloads the active fiche from FicheLocalDB into the shared _Fiche field and writes
 * its totals, texts and picker selections. It clears isPageLoaded while doing so, so the selection
 * handlers ignore the changes it makes. The focus handlers cancel editing by calling Unfocus when
 * the user lacks a right or the fiche already has lines. Branch and factory choices refresh the
 * warehouse list, and a currency choice recomputes the transaction-currency fields on _Fiche,
 * stores them and calls ShowTotals again.
 */
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Common.TradingGroup;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Currency;
using PriroVik.EntityMain.User;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Currency;
using PriroVik.SQLiteManager.Fiche;
using MobileLanguages.Language;
using MobileLanguages.Language.Fiche;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche
{
    public partial class FicheTotal : mContentPage
    {
        #region methods
        /// <summary>
        /// Rebuilds every display field from the stored fiche rather than from the current control
        /// values, so it also serves as a refresh after _Fiche has been changed and saved.
        /// </summary>
        public void ShowTotals()
        {
            // While this flag is false, PickerCurrencyCode_SelectedIndexChanged and
            // PickerLineExch_SelectedIndexChanged do nothing, so the SelectedItem assignments
            // below cannot start a currency recalculation. The flag is set back to true at the end
            // even when there is no active fiche.
            isPageLoaded = false;
            if (sData.ActiveFiche != null)
            {
                using (FicheLocalDB FicheLocalDB = new FicheLocalDB())
                {
                    // Replaces the shared _Fiche with the copy held in the local database, keyed
                    // by the active fiche's source and ID. Edits made to _Fiche by the handlers
                    // must be stored before this call or they are lost.
                    _Fiche = FicheLocalDB.GetFicheLocalDB(sData.ActiveFiche.Source, sData.ActiveFiche.FicheID);
                    if (_Fiche != null)
                    {
                        // The e-waybill area is only ever made visible or hidden here for invoices
                        // and waybills. For an invoice it is shown when the fiche is some kind of
                        // e-document and is not issued instead of a dispatch.
                        if (_Fiche.SOURCE == (int)eFicheType.Invoice)
                            stackEwaybillArea.IsVisible = (_Fiche.E_INVOICE != (int)eDocType.NoEDocument) && (_Fiche.INSTEADOF_DESP != (int)eInsteadOfDispatch.Yes);
                        else if (_Fiche.SOURCE == (int)eFicheType.Waybill)
                            stackEwaybillArea.IsVisible = (_Fiche.E_WAYBILL == (int)eEwaybill.Yes);
                        else if (_Fiche.SOURCE == (int)eFicheType.Order)
                        {
                            // Order fiches only ever show these two stacks; this method never
                            // hides them again.
                            stackDeliveryDate.IsVisible = true;
                            stackCustomerOrderNumber.IsVisible = true;
                        }

                        SetEDocumentImage();
                        // The special code can't be edited while prepayment is active on the
                        // fiche.
                        txtSpecode.IsEnabled = !_Fiche.PREPAYMENT_ACTIVE;
                        // All totals are formatted with the same decimal count taken from
                        // sData.TotalDecimal().
                        lblProductTotal.Text = sData.convertStringFromDouble(sData.TotalDecimal(), _Fiche.GROSS_TOTAL);
                        lblItemDiscountTotal.Text = sData.convertStringFromDouble(sData.TotalDecimal(), _Fiche.LINE_DISCOUNTS);
                        lblGenDiscTotal.Text = sData.convertStringFromDouble(sData.TotalDecimal(), _Fiche.ADD_DISCONTS);
                        lblSubTotal.Text = sData.convertStringFromDouble(sData.TotalDecimal(), _Fiche.SUBTOTAL);
                        lblVatTotal.Text = sData.convertStringFromDouble(sData.TotalDecimal(), _Fiche.VAT_TOTAL);
                        lblGeneralTotal.Text = sData.convertStringFromDouble(sData.TotalDecimal(), _Fiche.NET_TOTAL);
                        lblCurrencyTotal.Text = sData.convertStringFromDouble(sData.TotalDecimal(), _Fiche.TRNET);
                        lblFicheDate.Text = sData.DateStringFromDatabase(_Fiche.DATE);
                        txtDocumentNumber.Text = _Fiche.DOCUMENT_NUMBER;
                        txtCustomerOrderNumber.Text = _Fiche.CUSTOMER_ORDER_NO;
                        txtExp1.Text = _Fiche.GEN_EXPL1;
                        txtExp2.Text = _Fiche.GEN_EXPL2;
                        txtExp3.Text = _Fiche.GEN_EXPL3;
                        txtExp4.Text = _Fiche.GEN_EXPL4;
                        txtExp5.Text = _Fiche.GEN_EXPL5;
                        txtExp6.Text = _Fiche.GEN_EXPL6;
                        txtSpecode.Text = _Fiche.SPECODE1;
                        lblFicheTime.Text = _Fiche.TIME;
                        // DELIVERY_DATE is converted from its database form before it is bound to
                        // the date picker.
                        dtDeliveryDate.Date = sData.DateTimeFromDatabase(_Fiche.DELIVERY_DATE);
                        // Maps the stored line exchange type to one of three localized captions.
                        // Any other value selects an empty string, which matches no picker item.
                        PickerLineExch.SelectedItem = _Fiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Local_Currency ? lngFiche.LocalCurrency : _Fiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Transaction_Currency ? lngFiche.TransactionCurrency : _Fiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Ref_Currency ? lngFiche.PricingCurrency : "";
                        PickerCurrencyCode.SelectedItem = _Fiche.TRCURRCODE;
                        // Each lookup below leaves its picker untouched when the list isn't loaded
                        // or has no matching entry, so a previous selection can remain. Payment
                        // plans and trading groups are shown as "code~definition".
                        var _PayPlan = _PayPlanList == null ? null : _PayPlanList.FirstOrDefault(z => z.LOGICALREF == _Fiche.PAYMENT_REF);
                        if (_PayPlan != null)
                            PickerPaymentPlan.SelectedItem = _PayPlan.CODE + "~" + _PayPlan.DEFINITION_;
                        var _TradingGroup = _TradingGroupList == null ? null : _TradingGroupList.FirstOrDefault(z => z.GCODE == _Fiche.TRADING_GRP);
                        if (_TradingGroup != null)
                            PickerTradingGroup.SelectedItem = _TradingGroup.GCODE + "~" + _TradingGroup.GDEF;
                        var _Branch = _BranchList == null ? null : _BranchList.FirstOrDefault(z => z.NR == _Fiche.BRANCH_NR);
                        if (_Branch != null)
                            PickerBranch.SelectedItem = _Branch.NAME;
                        var _Factory = _FactoryList == null ? null : _FactoryList.FirstOrDefault(z => z.NR == _Fiche.FACTORY_NR);
                        if (_Factory != null)
                            PickerFactory.SelectedItem = _Factory.NAME;
                        // The warehouse list depends on the branch and factory just resolved, so
                        // it must be rebuilt before the warehouse lookup on the next line. A
                        // missing branch passes null, and a missing factory passes 0.
                        GetWarehouseList(_Branch?.NR, _Factory == null ? 0 : _Factory.NR);
                        var _Warehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(z => z.NR == _Fiche.WAREHOUSE_NUMBER);
                        if (_Warehouse != null)
                            PickerWarehouse.SelectedItem = _Warehouse.NAME;
                        var _Department = _DepartmentList == null ? null : _DepartmentList.FirstOrDefault(z => z.NR == _Fiche.DEPARTMENT_NR);
                        if (_Department != null)
                            PickerDepartment.SelectedItem = _Department.NAME;
                        // Salesman and project are shown in labels rather than pickers, because
                        // they are chosen through popups opened by the frame tap handlers.
                        var _Salesman = _SalesmanList == null ? null : _SalesmanList.FirstOrDefault(z => z.LOGICALREF == _Fiche.SALESMAN_ID);
                        if (_Salesman != null)
                            lblPickerSalesman.Text = _Salesman.CODE + "~" + _Salesman.DEFINITION_;
                        var _Project = _ProjectList == null ? null : _ProjectList.FirstOrDefault(z => z.LOGICALREF == _Fiche.PROJECT_REF);
                        if (_Project != null)
                            lblPickerProject.Text = _Project.CODE + "~" + _Project.NAME;
                        var _Transporter = _TransporterList == null ? null : _TransporterList.FirstOrDefault(z => z.CODE == _Fiche.TRANSPORTER_CODE);
                        if (_Transporter != null)
                            PickerTransporter.SelectedItem = _Transporter.NAME;

                        // Invoices and orders take the document type from E_INVOICE, and all other
                        // sources take it from E_WAYBILL. Values 0, 1 and 2 select the matching
                        // picker entry, and any other value selects the fallback entry.
                        if (_Fiche.SOURCE == (int)eFicheType.Invoice || _Fiche.SOURCE == (int)eFicheType.Order)
                            PickerDocumentType.SelectedItem =
                                    _Fiche.E_INVOICE == 0 ? "0-Kağıt" :
                                    _Fiche.E_INVOICE == 1 ? "1-E-Fatura/E-Irsaliye" :
                                    _Fiche.E_INVOICE == 2 ? "2-E-Arşiv Belge" : "Belirsiz";
                        else
                            PickerDocumentType.SelectedItem =
                                _Fiche.E_WAYBILL == 0 ? "0-Kağıt" :
                                _Fiche.E_WAYBILL == 1 ? "1-E-Fatura/E-Irsaliye" :
                                _Fiche.E_WAYBILL == 2 ? "2-E-Arşiv Belge" : "Belirsiz";

                        txtDriverName.Text = _Fiche.DRV_NAME;
                        txtDriverSurname.Text = _Fiche.DRV_SURNAME;
                        txtDriverTckNo.Text = _Fiche.DRV_TCK;
                        txtDriverPlateNo.Text = _Fiche.DRV_PLATENO;
                        // Runs only when the fiche was found. A missing fiche shows a short
                        // message instead.
                        SetDailyProcess(_Fiche.SOURCE);
                    }
                    else
                        sData.ShortMessage(lngFicheMessage.FicheNotFound);
                }
            }
            isPageLoaded = true;
        }
        #endregion
        #region events
        /// <summary>
        /// Acts only when the branch–warehouse relation setting is on and an item is selected.
        /// </summary>
        private void PickerBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation && PickerBranch.SelectedIndex != -1)
            {
                // Indexes _BranchList by the picker position, so the picker items must be in the
                // same order as _BranchList. The factory, by contrast, is matched by its displayed
                // name.
                var _Branch = _BranchList == null ? null : _BranchList[PickerBranch.SelectedIndex];
                if (_Branch != null)
                {
                    string _SelectedFactory = PickerFactory.SelectedItem == null ? "" : PickerFactory.SelectedItem.ToString();
                    var _Factory = _FactoryList == null ? null : _FactoryList.FirstOrDefault(c => c.NAME == _SelectedFactory);
                    GetWarehouseList(_Branch?.NR, _Factory == null ? 0 : _Factory.NR);
                    // After the warehouse list is rebuilt, the warehouse picker is reset to the
                    // user's own default warehouse name. If that name is not in the new list,
                    // nothing is selected.
                    PickerWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
                }
            }
        }
        /// <summary>
        /// Branch, factory and warehouse pickers can only be opened by users with the AuthWarehouse
        /// right; for others, focus is dropped at once.
        /// </summary>
        private void PickerBranch_Focused(object sender, FocusEventArgs e)
        {
            if (!sData.ActiveUser.AuthorizationDetail.AuthWarehouse)
                PickerBranch.Unfocus();
        }
        private void PickerFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the branch handler, but here the factory comes from the picker index and the
            // branch is matched by name, so _FactoryList must follow the picker order.
            if (_General.BranchWarehouseRelation && PickerFactory.SelectedIndex != -1)
            {
                string _SelectedBranch = PickerBranch.SelectedItem == null ? "" : PickerBranch.SelectedItem.ToString();
                var _Branch = _BranchList == null ? null : _BranchList.FirstOrDefault(c => c.NAME == _SelectedBranch);
                var _Factory = _FactoryList == null ? null : _FactoryList[PickerFactory.SelectedIndex];
                GetWarehouseList(_Branch?.NR, _Factory == null ? 0 : _Factory.NR);
                PickerWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
            }
        }
        private void PickerFactory_Focused(object sender, FocusEventArgs e)
        {
            if (!sData.ActiveUser.AuthorizationDetail.AuthWarehouse)
                PickerFactory.Unfocus();
        }
        private void framePickerSalesman_Tapped(object sender, EventArgs e)
        {
            // Only users allowed to change the salesman code get the popup. The handler returns at
            // once, and the popup is pushed later on the main thread after a 50 ms pause.
            if (sData.ActiveUser.AuthorizationDetail.ChangeSalesmanCode)
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new popSalesmanCard());
                });
        }
        private void framePickerProject_Tapped(object sender, EventArgs e)
        {
            // The project popup receives the already loaded project list, so it opens only when at
            // least one project exists.
            if (_ProjectList != null && _ProjectList.Count > 0)
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new popProject(_ProjectList));
                });
        }
        private void PickerWarehouse_Focused(object sender, FocusEventArgs e)
        {
            if (!sData.ActiveUser.AuthorizationDetail.AuthWarehouse)
                PickerWarehouse.Unfocus();
        }
        private void PickerPaymentPlan_Focused(object sender, FocusEventArgs e)
        {
            // ChangePaymentPlan True allows a change only while the fiche has no lines, and False
            // always blocks it. Any other value leaves the picker open without a check.
            switch (_Auth.ChangePaymentPlan)
            {
                case (int)eTypeOfChangePaymentPlan.True:
                    using (FicheLocalDB FicheLocalDB = new FicheLocalDB())
                    {
                        // Lines are read from the database on each focus, so lines added elsewhere
                        // are taken into account.
                        var _LineList = FicheLocalDB.GetLineList(sData.ActiveFiche.FicheID);
                        if (_LineList != null && _LineList.Count > 0)
                        {
                            sData.ShortMessage(lngFicheMessage.ProductInTheListMessage);
                            PickerPaymentPlan.Unfocus();
                        }
                    }
                    break;
                case (int)eTypeOfChangePaymentPlan.False: PickerPaymentPlan.Unfocus(); break;
            }
        }
        private void PickerTradingGroup_Focused(object sender, FocusEventArgs e)
        {
            // The trading group is locked once the fiche has any line, with the same check as the
            // payment plan.
            using (FicheLocalDB FicheLocalDB = new FicheLocalDB())
            {
                var _LineList = FicheLocalDB.GetLineList(sData.ActiveFiche.FicheID);
                if (_LineList != null && _LineList.Count > 0)
                {
                    sData.ShortMessage(lngFicheMessage.ProductInTheListMessage);
                    PickerTradingGroup.Unfocus();
                }
            }
        }
        private void PickerCurrencyCode_Focused(object sender, FocusEventArgs e)
        {
            using (FicheLocalDB FicheLocalDB = new FicheLocalDB())
            {
                var _LineList = FicheLocalDB.GetLineList(sData.ActiveFiche.FicheID);
                if (_LineList != null && _LineList.Count > 0)
                {
                    // The lock applies even while the page is loading, but the message is shown
                    // only after loading has finished.
                    if (isPageLoaded)
                        sData.ShortMessage(lngFicheMessage.ProductInTheListMessage);
                    PickerCurrencyCode.Unfocus();
                }
            }
        }
        private async void PickerCurrencyCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made by ShowTotals, because isPageLoaded is false during that call,
            // and ignores cleared selections.
            if (isPageLoaded && PickerCurrencyCode.SelectedIndex != -1)
            {
                using (FicheLocalDB FicheLocalDB = new FicheLocalDB())
                using (CurrencyLocalDB CurLocalDB = new CurrencyLocalDB())
                {
                    string _SelectedCurrencyCode = PickerCurrencyCode.SelectedItem.ToString();
                    // An unknown code leaves _Fiche unchanged and only shows a message after a 50
                    // ms pause.
                    eCurrencyCode _Currency = CurLocalDB.GetCurrency(_SelectedCurrencyCode);
                    if (_Currency == null)
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngFicheMessage.CurrencyCodeNotFound);
                    }
                    else
                    {
                        // Uses the rate stored for today's date, whatever the fiche date is.
                        double _Rate = CurLocalDB.GetCurrencyRate(DateTime.Now.Date, _Currency.CURCODE);
                        double _Total = _Fiche.NET_TOTAL;
                        _Fiche.TRCURRCODE = _Currency.CURCODE;
                        // Choosing the default currency stores currency number 0, which means no
                        // transaction currency. In that case the rate is 0 and TRNET equals
                        // NET_TOTAL.
                        _Fiche.TRCURR = _Currency.CURNUMBER == _General.DefaultCurrencyNo ? 0 : _Currency.CURNUMBER;
                        if (_Fiche.TRCURR == 0)
                        {
                            _Fiche.TRRATE = 0;
                            _Fiche.TRNET = _Total;
                        }
                        else
                        {
                            _Fiche.TRRATE = _Rate;
                            // TRNET is the net total divided by the rate; for example, NET_TOTAL
                            // 1000 at rate 20 gives TRNET 50. A missing or zero rate gives 0
                            // instead of a division by zero.
                            _Fiche.TRNET = _Rate > 0 ? _Total / _Rate : 0;
                        }
                        // The new currency fields are stored first, because ShowTotals reloads
                        // _Fiche from the database and would otherwise overwrite them.
                        tempRecordForTotal();
                        ShowTotals();
                    }
                }
            }
        }
        /// <summary>
        /// The line exchange type is locked once the fiche has lines, as are the currency and the
        /// trading group.
        /// </summary>
        private void PickerLineExch_Focused(object sender, FocusEventArgs e)
        {
            using (FicheLocalDB FicheLocalDB = new FicheLocalDB())
            {
                var _LineList = FicheLocalDB.GetLineList(sData.ActiveFiche.FicheID);
                if (_LineList != null && _LineList.Count > 0)
                {
                    sData.ShortMessage(lngFicheMessage.ProductInTheListMessage);
                    PickerLineExch.Unfocus();
                }
            }
        }
        private void PickerLineExch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isPageLoaded && PickerLineExch.SelectedIndex != -1)
            {
                // Stores the integer before the first '-' in the selected text as LINEEXCTYP. The
                // change stays on _Fiche and is not written to the database here.
                _Fiche.LINEEXCTYP = Convert.ToInt32(PickerLineExch.SelectedItem.ToString().Split('-')[0]);
            }
        }
        #endregion
    }
}
