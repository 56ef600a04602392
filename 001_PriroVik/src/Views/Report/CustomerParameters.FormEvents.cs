/*
 * Gathers the report filters chosen on this customer report page into the shared _Parameters
 * object and handles the page's form events. PrepareEmailOrCreateFile checks that the server can
 * be reached, copies control values and the active user's defaults into _Parameters, resolves
 * branch, warehouse and currency selections, and then applies per-report required-field checks.
 * The focus handlers store which entry opened a popup in customerCardOrder or specodeOrder before
 * showing the customer or specode popup. Branch and factory picker changes reload the warehouse
 * list and reselect a warehouse. The toggle taps and the size handler only adjust switch state and
 * padding.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MobileLanguages.Language.Common;
using Plugin.DeviceInfo;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Helper;
using PriroVik.CustomControls;
using Syncfusion.SfPdfViewer.XForms;
using Syncfusion.Licensing;
using PriroVik.EntityMain.Common.Specodes;
using DevExpress.Mobile.DataGrid;
using PriroVik.EntityMain.User;
using Plugin.SimpleAudioPlayer;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Report;
using System.Reflection.Emit;
using Newtonsoft.Json;
using PriroVik.EntityMain.Common.Factory;
using Syncfusion.SfBusyIndicator.XForms;

namespace PriroVik.Views.Report
{
    public partial class CustomerParameters : CustomControls.mContentPage
    {
        #region Make PDF
        /// <summary>
        /// Returns false in two cases: the server is unreachable, or a field the chosen report
        /// needs is empty. In both cases it first hides the indicator and shows a short message. On
        /// true the indicator shown at the start is still visible, because this method never hides
        /// it on that path. _Parameters is filled in place and is not reset first. Values that are
        /// only set conditionally below therefore keep whatever they held from an earlier call.
        /// </summary>
        async Task<bool> PrepareEmailOrCreateFile()
        {
            sData.showIndicator(indicator);
            // The connectivity check runs before any control is read, so an offline attempt leaves
            // _Parameters untouched.
            if (await sData.isServerConnected() == false)
            {
                sData.hideIndicator(indicator);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return false;
            }

            // With no design picked, the report name doubles as the design name. Otherwise only
            // the text before the first dot is kept, so "Design1.xml" and "Design1.a.b" both give
            // "Design1".
            var item = PickerDesignList.SelectedItem == null ? "" : (PickerDesignList.SelectedItem).ToString();
            if (string.IsNullOrWhiteSpace(item))
            {
                _Parameters.DesignName = _Parameters.ReportName;
            }
            else
                _Parameters.DesignName = item.Split('.')[0];

            _Parameters.Date1 = dtDate1.Date.Date;
            _Parameters.Date2 = dtDate2.Date.Date;
            _Parameters.CustomerCode = txtCardCode.Text;
            _Parameters.CustomerCode2 = txtCardCode2.Text;
            _Parameters.User = sData.ActiveUser;
            _Parameters.Company = sData.Company;
            _Parameters.Specode1 = txtSpecode1.Text;
            _Parameters.Specode2 = txtSpecode2.Text;
            _Parameters.Specode3 = txtSpecode3.Text;
            _Parameters.Specode4 = txtSpecode4.Text;
            _Parameters.Specode5 = txtSpecode5.Text;
            // The custom SQL is copied only when the user's flag is on. With the flag off, any
            // earlier value stays on _Parameters.
            if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
            {
                _Parameters.CustomerCustomSql =  sData.ActiveUser.UserDetail.CustomerCustomSql;
            }
            _Parameters.CustomerName = lblCardName.Text;
            _Parameters.DebitBalance = rbDebitBalance.IsToggled;
            _Parameters.CreditBalance = rbCreditBalance.IsToggled;
            _Parameters.NoBalance = rbNoBalance.IsToggled;
            // Salesman, branch and warehouse start from the active user's own settings. Branch and
            // warehouse may be replaced just below by the picker selections.
            _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
            _Parameters.OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches;
            _Parameters.OnlyOwnBranch = sData.ActiveUser.AuthorizationDetail.OnlyOwnBranch;
            _Parameters.BranchNR = sData.ActiveUser.UserDetail.Branch.NR;
            _Parameters.WarehouseNR = sData.ActiveUser.UserDetail.Warehouse.NR;
            _Parameters.InfoEmailAddress = sData.ActiveUser.UserDetail.DeclarationMailAddress;
            _Parameters.CurrencyValuation = rbCurrencyValuation.IsToggled;
            var selectedBranch = PickerBranchList.SelectedItem == null ? "" : (PickerBranchList.SelectedItem).ToString();
            // Branches are matched by display name. An empty selection or an unmatched name keeps
            // the user's default BranchNR from above and leaves BranchCode unchanged.
            var branch = _BranchList == null ? null : _BranchList.FirstOrDefault(f => f.NAME == selectedBranch);
            if (branch != null)
            {
                _Parameters.BranchNR = branch.NR;
                _Parameters.BranchCode = branch.NAME;
            }
            var selectedWarehouse = PickerWarehouseList.SelectedItem == null ? "" : (PickerWarehouseList.SelectedItem).ToString();
            // An empty warehouse list is treated like a missing one. With no name match, the
            // user's default WarehouseNR stays.
            var warehouse = _WarehouseList == null || _WarehouseList.Count == 0 ? null : _WarehouseList.FirstOrDefault(f => f.NAME == selectedWarehouse);
            if (warehouse != null)
            {
                _Parameters.WarehouseNR = warehouse.NR;
                _Parameters.WarehouseCode = warehouse.NAME;
            }

            // With no currency selected, CurrencyNR and CurrencyCode keep their previous values.
            if (PickerCurrencyCode.SelectedItem != null)
            {
                // The local currency database is opened only for this lookup and disposed at the
                // end of the using block.
                using (var db = new SQLiteManager.Currency.CurrencyLocalDB())
                {
                    var code = (PickerCurrencyCode.SelectedItem).ToString();
                    // The localized "All" entry maps to CurrencyNR -1 with an empty code and is
                    // never looked up in the database.
                    if (code == MobileLanguages.Language.Report.lngReport.All)
                    {
                        _Parameters.CurrencyNR = -1;
                        _Parameters.CurrencyCode = "";
                    }
                    else
                    {
                        // A code the local database does not know leaves the previous currency
                        // values in place.
                        var currency = db.GetCurrency(code);
                        if (currency != null)
                        {
                            _Parameters.CurrencyNR = currency.CURNUMBER;
                            _Parameters.CurrencyCode = currency.CURCODE;
                        }
                    }
                }
            }

            // Per-report validation runs after every parameter is set, so a failing check returns
            // with _Parameters already updated.
            switch (_Parameters.ReportName)
            {
                // Cari
                case "CariExtre":
                    if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                    {
                        
                        await Task.Delay(50);
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CustomerCodeNotEmptyMessage);
                        return false;
                    }
                    else
                    {
                        // Currency valuation needs a concrete currency. For example, valuation on
                        // with "All" selected gives CurrencyCode "", so the check fails with the
                        // currency message.
                        if (_Parameters.CurrencyValuation && string.IsNullOrWhiteSpace(_Parameters.CurrencyCode))
                        {
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CurrencyCodeNotEmptyMessage);
                            return false;
                        }
                    }
                    break;
                    // Stoklu Cari
                case "StokluCariExtre":
                    if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                    {
                        await Task.Delay(50);
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CustomerCodeNotEmptyMessage);
                        return false;
                    }
                    break;
                case "CariStokTercih":
                    if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                    {
                        await Task.Delay(50);
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CustomerCodeNotEmptyMessage);
                        return false;
                    }
                    break;
                // The listed reports, and any report name not named in a case, pass with no extra
                // checks.
                case "CariBakiyeListe":
                case "HareketGormeyenCariler":
                case "EncokSatisYapilanCari":
                case "EncokAlimYapilanCari":
                case "GPSRaporu":
                case "MusteriCekSenetListe":
                case "BekleyenSiparisler":
                default:
                    break;
            }

            return true;
        }
        #endregion

        #region Form
        /// <summary>
        /// Records that the first customer code entry opened the popup and passes it the current
        /// text. Unfocusing after the popup is pushed lets a later tap raise Focused again.
        /// </summary>
        private async void txtCardCode_Focused(object sender, FocusEventArgs e)
        {
            customerCardOrder = (int)CustomerType.txtCardCode;
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popCustomerCard(txtCardCode.Text), true);
            txtCardCode.Unfocus();
        }

        /// <summary>
        /// Same flow as the first code entry, but it tags the second entry with
        /// CustomerType.txtCardCode2.
        /// </summary>
        private async void txtCardCode2_Focused(object sender, FocusEventArgs e)
        {
            customerCardOrder = (int)CustomerType.txtCardCode2;
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popCustomerCard(txtCardCode2.Text), true);
            txtCardCode2.Unfocus();
        }

        /// <summary>
        /// Sets specodeOrder to 1 and builds an eSpecodeSP holding the customer specode type, slot
        /// number 1 and the entry's current text, which the popSpecodes popup receives.
        /// </summary>
        private async void txtSpecode1_Focused(object sender, FocusEventArgs e)
        {

            specodeOrder = 1;
            eSpecodeSP selectedItem = new eSpecodeSP();
            selectedItem.SpecodeType = (int)Specodes.CustomerSpecode;
            selectedItem.SpecodeNumber = 1;
            selectedItem.Specode = txtSpecode1.Text;

            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(selectedItem), true);
            txtSpecode1.Unfocus();
        }
        /// <summary>
        /// Same flow for slot 2. The number in specodeOrder and SpecodeNumber must match the entry
        /// being edited.
        /// </summary>
        private async void txtSpecode2_Focused(object sender, FocusEventArgs e)
        {

            specodeOrder = 2;
            eSpecodeSP selectedItem = new eSpecodeSP();
            selectedItem.SpecodeType = (int)Specodes.CustomerSpecode;
            selectedItem.SpecodeNumber = 2;
            selectedItem.Specode = txtSpecode2.Text;

            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(selectedItem), true);
            txtSpecode2.Unfocus();
        }
        /// <summary>
        /// Same flow for slot 3.
        /// </summary>
        private async void txtSpecode3_Focused(object sender, FocusEventArgs e)
        {
            specodeOrder = 3;
            eSpecodeSP selectedItem = new eSpecodeSP();
            selectedItem.SpecodeType = (int)Specodes.CustomerSpecode;
            selectedItem.SpecodeNumber = 3;
            selectedItem.Specode = txtSpecode3.Text;

            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(selectedItem), true);
            txtSpecode3.Unfocus();
        }
        /// <summary>
        /// Same flow for slot 4.
        /// </summary>
        private async void txtSpecode4_Focused(object sender, FocusEventArgs e)
        {

            specodeOrder = 4;
            eSpecodeSP selectedItem = new eSpecodeSP();
            selectedItem.SpecodeType = (int)Specodes.CustomerSpecode;
            selectedItem.SpecodeNumber = 4;
            selectedItem.Specode = txtSpecode4.Text;

            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(selectedItem), true);
            txtSpecode4.Unfocus();
        }
        /// <summary>
        /// Same flow for slot 5.
        /// </summary>
        private async void txtSpecode5_Focused(object sender, FocusEventArgs e)
        {

            specodeOrder = 5;
            eSpecodeSP selectedItem = new eSpecodeSP();
            selectedItem.SpecodeType = (int)Specodes.CustomerSpecode;
            selectedItem.SpecodeNumber = 5;
            selectedItem.Specode = txtSpecode5.Text;

            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(selectedItem), true);
            txtSpecode5.Unfocus();
        }
        #endregion

        #region Rotation
        /// <summary>
        /// Sets the date group's horizontal padding from the device idiom and the available width.
        /// The vertical padding is always 5 at the top and 10 at the bottom. Other idioms leave the
        /// padding as it was. Any exception is swallowed, including one thrown by the base call.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double x = 0;
                double y = 0;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // On a tablet wider than 500, the padding centres a 500-wide column; for
                    // example, width 800 gives 150 on each side. Narrower tablets use 5 percent of
                    // the width.
                    if (width > 500)
                    {
                        y = (width - 350) / 2;
                        x = (width - 500) / 2;
                        stackDateGroup.Padding = new Thickness(x, 5, x, 10);
                    }
                    else
                    {
                        x = width * 5 / 100;
                        y = width * 15 / 100;
                        stackDateGroup.Padding = new Thickness(x, 5, x, 10);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    // A phone in portrait, where width is less than height, uses 5 percent; for
                    // example, width 400 gives 20. In landscape it uses 10 percent; for example,
                    // width 800 gives 80.
                    if (width < height)
                    {
                        x = width * 5 / 100;
                        y = width * 15 / 100;
                        stackDateGroup.Padding = new Thickness(x, 5, x, 10);
                    }
                    else
                    {
                        x = width * 10 / 100;
                        y = width * 30 / 100;
                        stackDateGroup.Padding = new Thickness(x, 5, x, 10);
                    }
                }

                // The base layout call comes after the padding change and sits inside the same try
                // block.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region SwitchTables
        /// <summary>
        /// Each tap flips its own switch, and no handler clears the others. Debit, credit and
        /// no-balance filters can therefore all be on at once.
        /// </summary>
        private void rbDebitBalance_Tapped(Object sender, EventArgs e)
        {
            rbDebitBalance.IsToggled = !rbDebitBalance.IsToggled;
        }
        private void rbCreditBalance_Tapped(Object sender, EventArgs e)
        {
            rbCreditBalance.IsToggled = !rbCreditBalance.IsToggled;
        }
        private void rbNoBalance_Tapped(Object sender, EventArgs e)
        {
            rbNoBalance.IsToggled = !rbNoBalance.IsToggled;
        }
        private void rbCurrencyValuation_Tapped(Object sender, EventArgs e)
        {
            rbCurrencyValuation.IsToggled = !rbCurrencyValuation.IsToggled;
        }
        #endregion

       
        #region PickerBranch - Factory - Warehouse
        /// <summary>
        /// Acts only when branch and warehouse are linked and a branch is selected. _BranchList is
        /// indexed by the picker's SelectedIndex, so the picker items must keep the same order as
        /// _BranchList.
        /// </summary>
        private void PickerBranchList_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (_General.BranchWarehouseRelation && PickerBranchList.SelectedIndex != -1)
            {
                var branch = _BranchList == null ? null : _BranchList[PickerBranchList.SelectedIndex];
                if (branch != null)
                {
                    // The factory is found by name. With no factory selected or no match, 0 is
                    // passed as the factory number.
                    var selectedFactory = (PickerFactoryList.SelectedItem == null) ? "" : PickerFactoryList.SelectedItem.ToString();
                    var factory = _FactoryList == null ? null : _FactoryList.FirstOrDefault(c => c.NAME == selectedFactory);
                    GetWarehouseList(branch?.NR, factory == null ? 0 : factory.NR);
                    // _WarehouseList is read right after the reload. The user's default warehouse
                    // is preferred by name, then the first entry is used. An empty list clears the
                    // selection.
                    var warehouse = _WarehouseList == null || _WarehouseList.Count == 0 ? null : _WarehouseList.FirstOrDefault(x => x.NAME == sData.ActiveUser.UserDetail.Warehouse.NAME);
                    if (warehouse != null)
                        PickerWarehouseList.SelectedItem = warehouse.NAME;
                    else
                        PickerWarehouseList.SelectedItem = _WarehouseList == null || _WarehouseList.Count == 0 ? null : _WarehouseList[0].NAME;
                }
            }
        }

        /// <summary>
        /// Mirrors the branch handler, except that here the factory is taken by picker index and
        /// the branch by name. _FactoryList must keep the picker's order.
        /// </summary>
        private void PickerFactoryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation && PickerFactoryList.SelectedIndex != -1)
            {
                var selectedBranch = (PickerBranchList.SelectedItem == null) ? "" : PickerBranchList.SelectedItem.ToString();
                var branch = _BranchList == null ? null : _BranchList.FirstOrDefault(c => c.NAME == selectedBranch);
                var factory = _FactoryList == null ? null : _FactoryList[PickerFactoryList.SelectedIndex];
                // If no branch matches by name, a null branch number is passed with the factory
                // number.
                GetWarehouseList(branch?.NR, factory == null ? 0 : factory.NR);
                var warehouse = _WarehouseList == null || _WarehouseList.Count == 0 ? null : _WarehouseList.FirstOrDefault(x => x.NAME == sData.ActiveUser.UserDetail.Warehouse.NAME);
                if (warehouse != null)
                    PickerWarehouseList.SelectedItem = warehouse.NAME;
                else
                    PickerWarehouseList.SelectedItem = _WarehouseList == null || _WarehouseList.Count == 0 ? null : _WarehouseList[0].NAME;

            }

        }

        #endregion
    }
}
