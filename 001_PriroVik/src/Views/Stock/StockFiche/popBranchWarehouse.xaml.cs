/*
 * Lets the user choose a source branch, factory and warehouse, plus a target set when TRCODE is
 * 25, then builds and stores a new temporary stock fiche from those choices and opens it. Pickers
 * are filled from the local general database, and the lists kept in fields hold the entities
 * behind each picker's names, so a selection is turned back into an entity either by index or by
 * name. When the branch-warehouse relation setting is on, changing a branch or factory reloads the
 * matching warehouse picker filtered by both; when it is off, the warehouses are loaded once,
 * unfiltered. Pressing select validates the choices, then runs PrepareStockFiche, fills the fiche
 * by TRCODE, runs InsertFiche, pushes the fiche page and closes all popups.
 */
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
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
    public partial class popBranchWarehouse : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Backing list for both branch pickers, which get one name per entry in this order, so a
        /// picker's SelectedIndex maps straight back into this list.
        /// </summary>
        List<eBranch> _BranchList;
        /// <summary>
        /// Backing list for both factory pickers, filled in the same order, so SelectedIndex also
        /// indexes this list.
        /// </summary>
        List<eFactory> _FactoryList;
        /// <summary>
        /// Replaced on every main warehouse reload; btnSelect looks up the chosen warehouse name
        /// here, so it must match what PickerMainWarehouse currently shows.
        /// </summary>
        List<eWareHouse> _MainWarehouseList;
        List<eWareHouse> _TargetWarehouseList;

        /// <summary>
        /// TRCODE in these parameters decides whether the target section is shown, which checks
        /// btnSelect runs and which fiche fields get set.
        /// </summary>
        eTempFicheParameters _Parameters;
        /// <summary>
        /// Set when the page disappears; the async paths check it after their delays so no message
        /// is shown once the popup has gone.
        /// </summary>
        bool isPageClosed;

        eAuthorization _Auth;
        eGeneralSettings _General;

        public popBranchWarehouse(eTempFicheParameters Parameters)
        {
            // Settings are read before anything else because GetMainWarehouseList and the
            // selection handlers read _General.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;

            _Parameters = Parameters;
            InitializeComponent();

            // Picker items must be added before SelectedItem is set, since the selected name is
            // matched against the picker's items.
            GetBranchList();
            var authBranch = sData.ActiveUser.UserDetail.Branch;
            PickerMainBranch.SelectedItem = authBranch?.NAME;
            PickerTargetBranch.SelectedItem = authBranch?.NAME;

            GetFactoryList();
            var authFactory = sData.ActiveUser.UserDetail.Factory;
            PickerMainFactory.SelectedItem = authFactory?.NAME;
            PickerTargetFactory.SelectedItem = authFactory?.NAME;

            // With the relation on, main warehouses are filtered by the user's own branch and
            // factory, and a missing factory becomes 0; otherwise both warehouse pickers are
            // filled with the unfiltered list.
            if (_General.BranchWarehouseRelation)
                GetMainWarehouseList(authBranch?.NR, authFactory?.NR ?? 0);
            else
            {
                GetMainWarehouseList(null, null);
                GetTargetWarehouseList(null, null);
            }

            var authWarehouse = sData.ActiveUser.UserDetail.Warehouse;
            // Preselects the user's own warehouse by name; the picker shows no selection if that
            // name is not in the loaded list.
            PickerMainWarehouse.SelectedItem = authWarehouse.NAME;

            ShowView(Parameters.TRCODE);
        }

        protected override void OnDisappearing()
        {
            // Lets btnSelect skip its messages once the popup is no longer on screen.
            isPageClosed = true;
            base.OnDisappearing();
        }

        private void ShowView(int TRCODE)
        {
            // For these codes only a source location is needed, so the target section is hidden
            // and the source label is retitled; for 25 and any other code the target section stays
            // visible.
            if (TRCODE == 50 || TRCODE == 12 || TRCODE == 13 || TRCODE == 200)
            {
                lblKaynak.Text = MobileLanguages.Language.Stock.lngStock.BranchAndWarehouseInfo;
                stackTarget.IsVisible = false;
            }
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open on a tap outside it, so it closes only through
            // btnClose or after a fiche has been created.
            return false;
        }

        private void GetBranchList()
        {
            // A null result leaves both branch pickers empty and _BranchList null, which the later
            // lookups guard with the null-conditional operator.
            using (GeneralLocalDB ldbGeneral = new GeneralLocalDB())
                if ((_BranchList = ldbGeneral.GetBranchList()) != null)
                    foreach (var branch in _BranchList)
                    {
                        PickerMainBranch.Items.Add(branch.NAME);
                        PickerTargetBranch.Items.Add(branch.NAME);
                    }
        }

        private void GetFactoryList()
        {
            // Same pattern as GetBranchList, for factories.
            using (GeneralLocalDB ldbGeneral = new GeneralLocalDB())
                if ((_FactoryList = ldbGeneral.GetFactoryList()) != null)
                    foreach (var factory in _FactoryList)
                    {
                        PickerMainFactory.Items.Add(factory.NAME);
                        PickerTargetFactory.Items.Add(factory.NAME);
                    }
        }

        private void GetMainWarehouseList(int? BranchNumber, int? FactoryNumber)
        {
            using (GeneralLocalDB ldbGeneral = new GeneralLocalDB())
            {
                int? _branch = null;
                int? _factory = null;
                // The arguments count only when the relation is on; for example, a call with (3,
                // 1) while the relation is off still queries with (null, null) and lists every
                // warehouse.
                if (_General.BranchWarehouseRelation)
                {
                    _branch = BranchNumber;
                    _factory = FactoryNumber;
                }

                _MainWarehouseList = ldbGeneral.GetWareHouseList(_branch, _factory);
                // Cleared before refilling so a reload replaces the previous names rather than
                // adding to them.
                PickerMainWarehouse.Items.Clear();
                if (_MainWarehouseList != null)
                    foreach (var warehouse in _MainWarehouseList)
                        PickerMainWarehouse.Items.Add(warehouse.NAME);
            }
        }

        private void GetTargetWarehouseList(int? BranchNumber, int? FactoryNumber)
        {
            using (GeneralLocalDB ldbGeneral = new GeneralLocalDB())
            {
                int? _branch = null;
                int? _factory = null;
                if (_General.BranchWarehouseRelation)
                {
                    _branch = BranchNumber;
                    _factory = FactoryNumber;
                }

                // Same as the main reload, but it fills the target picker and
                // _TargetWarehouseList.
                _TargetWarehouseList = ldbGeneral.GetWareHouseList(_branch, _factory);
                PickerTargetWarehouse.Items.Clear();
                if (_TargetWarehouseList != null)
                    foreach (var warehouse in _TargetWarehouseList)
                        PickerTargetWarehouse.Items.Add(warehouse.NAME);
            }
        }

        private void PickerMainBranch_Focused(object sender, FocusEventArgs e)
        {
            // Users without AuthWarehouse cannot change the main branch; unfocusing right away
            // closes the picker so the preset selection stays.
            if (!sData.ActiveUser.AuthorizationDetail.AuthWarehouse)
                PickerMainBranch.Unfocus();
        }

        private void PickerMainBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation)
                if (PickerMainBranch.SelectedIndex != -1)
                {
                    // Index lookup relies on the picker items having been added in _BranchList
                    // order.
                    var selectedBranch = _BranchList?[PickerMainBranch.SelectedIndex];
                    if (selectedBranch != null)
                    {
                        // Only the branch index is known here, so the factory is found by its
                        // displayed name; no selection or no match passes 0 as the factory number.
                        var selectedFactoryText = PickerMainFactory.SelectedItem == null ? "" : PickerMainFactory.SelectedItem.ToString();
                        var selectedFactory = _FactoryList?.FirstOrDefault(c => c.NAME == selectedFactoryText);
                        GetMainWarehouseList(selectedBranch?.NR, selectedFactory?.NR ?? 0);
                        // After the reload, the user's own warehouse is selected again when its
                        // name is in the filtered list.
                        PickerMainWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
                    }
                }
        }

        private void PickerMainFactory_Focused(object sender, FocusEventArgs e)
        {
            // Same AuthWarehouse gate as the main branch picker.
            if (!sData.ActiveUser.AuthorizationDetail.AuthWarehouse)
                PickerMainFactory.Unfocus();
        }

        private void PickerMainFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation)
                if (PickerMainFactory.SelectedIndex != -1)
                {
                    // Mirror of the branch handler: the factory comes by index and the branch by
                    // name, with no match giving a null branch number.
                    var selectedBranchText = PickerMainBranch.SelectedItem == null ? "" : PickerMainBranch.SelectedItem.ToString();
                    var selectedBranch = _BranchList?.FirstOrDefault(c => c.NAME == selectedBranchText);
                    var selectedFactory = _FactoryList?[PickerMainFactory.SelectedIndex];
                    GetMainWarehouseList(selectedBranch?.NR, selectedFactory?.NR ?? 0);
                    PickerMainWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
                }
        }

        private void PickerMainWarehouse_Focused(object sender, FocusEventArgs e)
        {
            // Without AuthWarehouse the main warehouse stays on the user's own warehouse.
            if (!sData.ActiveUser.AuthorizationDetail.AuthWarehouse)
                PickerMainWarehouse.Unfocus();
        }

        private void PickerTargetBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation)
                if (PickerTargetBranch.SelectedIndex != -1)
                {
                    // Same logic as the main branch handler, but it reloads the target warehouse
                    // picker.
                    var selectedBranch = _BranchList?[PickerTargetBranch.SelectedIndex];
                    if (selectedBranch != null)
                    {
                        var selectedFactoryText = PickerTargetFactory.SelectedItem == null ? "" : PickerTargetFactory.SelectedItem.ToString();
                        var selectedFactory = _FactoryList?.FirstOrDefault(c => c.NAME == selectedFactoryText);
                        GetTargetWarehouseList(selectedBranch?.NR, selectedFactory?.NR ?? 0);
                        // The user's own warehouse is also preferred as the target; with TRCODE 25
                        // the user must then change one side, or the same-warehouse check below
                        // refuses it.
                        PickerTargetWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
                    }
                }
        }

        private void PickerTargetFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation)
                if (PickerTargetFactory.SelectedIndex != -1)
                {
                    var selectedBranchText = PickerTargetBranch.SelectedItem == null ? "" : PickerTargetBranch.SelectedItem.ToString();
                    var selectedBranch = _BranchList?.FirstOrDefault(c => c.NAME == selectedBranchText);
                    // Factory by index and branch by name, as in the main factory handler.
                    var selectedFactory = _FactoryList?[PickerTargetFactory.SelectedIndex];
                    GetTargetWarehouseList(selectedBranch?.NR, selectedFactory?.NR ?? 0);
                    PickerTargetWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
                }
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            // An empty string stands for no selection, so the IsNullOrWhiteSpace checks below
            // treat it as missing.
            string MainBranchText = (PickerMainBranch.SelectedItem == null ? "" : PickerMainBranch.SelectedItem).ToString();
            string MainFactoryText = (PickerMainFactory.SelectedItem == null ? "" : PickerMainFactory.SelectedItem).ToString();
            string MainWarehouseText = (PickerMainWarehouse.SelectedItem == null ? "" : PickerMainWarehouse.SelectedItem).ToString();
            string TargetBranchText = (PickerTargetBranch.SelectedItem == null ? "" : PickerTargetBranch.SelectedItem).ToString();
            string TargetFactoryText = (PickerTargetFactory.SelectedItem == null ? "" : PickerTargetFactory.SelectedItem).ToString();
            string TargetWarehouseText = (PickerTargetWarehouse.SelectedItem == null ? "" : PickerTargetWarehouse.SelectedItem).ToString();

            eBranch MainBranch = null;
            eFactory MainFactory = null;
            eWareHouse MainWarehouse = null;
            eBranch TargetBranch = null;
            eFactory TargetFactory = null;
            eWareHouse TargetWarehouse = null;

            // Code 25 is the only one that needs a target, so only here are both sides required
            // and compared.
            if (_Parameters.TRCODE == 25) //Ambar Fişi
            {
                if (string.IsNullOrWhiteSpace(MainBranchText) || string.IsNullOrWhiteSpace(MainWarehouseText) ||
                    string.IsNullOrWhiteSpace(TargetBranchText) || string.IsNullOrWhiteSpace(TargetWarehouseText))
                {
                    // The short delay comes before the message, and the isPageClosed check comes
                    // after it, so a popup closed meanwhile shows nothing.
                    await Task.Delay(50);
                    if (!isPageClosed) sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.BranchAndWarehouseCannotBeEmpty);
                    return;
                }

                // Names are matched by equality, so if two entries share a name the first one
                // wins; a factory with no selection stays null and is stored as 0 later.
                MainBranch = _BranchList?.FirstOrDefault(f => f.NAME == MainBranchText);
                MainFactory = _FactoryList?.FirstOrDefault(f => f.NAME == MainFactoryText);
                MainWarehouse = _MainWarehouseList?.FirstOrDefault(f => f.NAME == MainWarehouseText);
                TargetBranch = _BranchList?.FirstOrDefault(f => f.NAME == TargetBranchText);
                TargetFactory = _FactoryList?.FirstOrDefault(f => f.NAME == TargetFactoryText);
                TargetWarehouse = _TargetWarehouseList?.FirstOrDefault(f => f.NAME == TargetWarehouseText);

                // The names may be non-empty yet absent from the current warehouse lists, which is
                // reported with the same empty-selection message.
                if (MainWarehouse == null || TargetWarehouse == null)
                {
                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.BranchAndWarehouseCannotBeEmpty);
                    return;
                }

                // Equal NR means the source and target are the same warehouse, and such a fiche is
                // refused.
                if (MainWarehouse.NR == TargetWarehouse.NR)
                {
                    if (!isPageClosed)
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.WarehouseCodeCannotBeSame);
                    }
                    return;
                }
            }
            else //Diğer fişler
            {
                // Other codes need only the main branch and warehouse; target entities stay null
                // and are never read for them.
                if (string.IsNullOrWhiteSpace(MainBranchText) || string.IsNullOrWhiteSpace(MainWarehouseText))
                {
                    if (!isPageClosed)
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.BranchAndWarehouseCannotBeEmpty);
                    }
                    return;
                }

                MainBranch = _BranchList?.FirstOrDefault(f => f.NAME == MainBranchText);
                MainFactory = _FactoryList?.FirstOrDefault(f => f.NAME == MainFactoryText);
                MainWarehouse = _MainWarehouseList?.FirstOrDefault(f => f.NAME == MainWarehouseText);
            }


            using (StockFicheLocalDB ldbStockFiche = new StockFicheLocalDB())
            {
                eOperationResult<eTempStockFiche> ficheOperationResult = null;

                // The out result reports whether preparation worked; Fiche is used only when
                // IsSucceeded is true.
                eTempStockFiche Fiche = ldbStockFiche.PrepareStockFiche(_Parameters, out ficheOperationResult);
                if (ficheOperationResult.IsSucceeded)
                {
                    // Each new fiche gets a fresh GUID before insert.
                    Fiche.GUID = sData.GUID();

                    if (_Parameters.TRCODE == 25) //Ambar Fişi
                    {
                        Fiche.CUSTOMERCODE = lngStock.WarehouseFiche;
                        // MainBranch and TargetBranch are non-null here only if their names
                        // matched _BranchList, because the check above covers the warehouses
                        // alone.
                        Fiche.MAIN_BRANCH_NR = MainBranch.NR;
                        Fiche.MAIN_FACTORY_NR = (MainFactory == null) ? 0 : MainFactory.NR;
                        Fiche.MAIN_WAREHOUSE_NUMBER = MainWarehouse.NR;
                        Fiche.MAIN_WAREHOUSE_CODE = MainWarehouse.NAME;
                        Fiche.MAIN_WAREHOUSE_COST_GROUP = MainWarehouse.COSTGRP;
                        Fiche.TARGET_BRANCH_NR = TargetBranch.NR;
                        Fiche.TARGET_FACTORY_NR = (TargetFactory == null) ? 0 : TargetFactory.NR;
                        Fiche.TARGET_WAREHOUSE_NUMBER = TargetWarehouse.NR;
                        Fiche.TARGET_WAREHOUSE_CODE = TargetWarehouse.NAME;
                        Fiche.TARGET_WAREHOUSE_COST_GROUP = TargetWarehouse.COSTGRP;
                    }
                    else if (_Parameters.TRCODE == 50) //Sayım Fişi
                    {
                        Fiche.CUSTOMERCODE = lngStock.CountFiche;
                        Fiche.MAIN_BRANCH_NR = MainBranch.NR;
                        Fiche.MAIN_FACTORY_NR = (MainFactory == null) ? 0 : MainFactory.NR;
                        Fiche.MAIN_WAREHOUSE_NUMBER = MainWarehouse.NR;
                        Fiche.MAIN_WAREHOUSE_CODE = MainWarehouse.NAME;
                        Fiche.MAIN_WAREHOUSE_COST_GROUP = MainWarehouse.COSTGRP;
                    }
                    else if (_Parameters.TRCODE == 12) //Sarf Fişi
                    {
                        Fiche.CUSTOMERCODE = lngStock.ConsumablesFiche;
                        Fiche.MAIN_BRANCH_NR = MainBranch.NR;
                        Fiche.MAIN_FACTORY_NR = (MainFactory == null) ? 0 : MainFactory.NR;
                        Fiche.MAIN_WAREHOUSE_NUMBER = MainWarehouse.NR;
                        Fiche.MAIN_WAREHOUSE_CODE = MainWarehouse.NAME;
                        Fiche.MAIN_WAREHOUSE_COST_GROUP = MainWarehouse.COSTGRP;
                    }
                    else if (_Parameters.TRCODE == 13) //Üretim Fişi
                    {
                        Fiche.CUSTOMERCODE = lngStock.Production;
                        Fiche.MAIN_BRANCH_NR = MainBranch.NR;
                        Fiche.MAIN_FACTORY_NR = (MainFactory == null) ? 0 : MainFactory.NR;
                        Fiche.MAIN_WAREHOUSE_NUMBER = MainWarehouse.NR;
                        Fiche.MAIN_WAREHOUSE_CODE = MainWarehouse.NAME;
                        Fiche.MAIN_WAREHOUSE_COST_GROUP = MainWarehouse.COSTGRP;
                    }
                    else if (_Parameters.TRCODE == 200) //Hızlı Üretim Fişi
                    {
                        Fiche.CUSTOMERCODE = lngStock.FastProduction;
                        Fiche.MAIN_BRANCH_NR = MainBranch.NR;
                        Fiche.MAIN_FACTORY_NR = (MainFactory == null) ? 0 : MainFactory.NR;
                        Fiche.MAIN_WAREHOUSE_NUMBER = MainWarehouse.NR;
                        Fiche.MAIN_WAREHOUSE_CODE = MainWarehouse.NAME;
                        Fiche.MAIN_WAREHOUSE_COST_GROUP = MainWarehouse.COSTGRP;
                    }

                    // The result variable is reused, so the check below reads the insert's
                    // outcome, not the preparation's.
                    ldbStockFiche.InsertFiche(Fiche, out ficheOperationResult);
                    if (ficheOperationResult.IsSucceeded)
                    {
                        // The fiche is registered as active together with its parameters before
                        // its page is opened.
                        sData.SetStockActiveFiche(Fiche, _Parameters);

                        await Task.Delay(50);
                        // The fiche page is pushed first and then every popup, this one included,
                        // is removed, so the user lands on the new fiche.
                        await Navigation.PushAsync(new pageStockFiche(Fiche), true);
                        await Task.Delay(50);
                        await Navigation.PopAllPopupAsync();
                    }
                    else
                    {
                        if (!isPageClosed)
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(ficheOperationResult.Message);
                        }
                    }
                }
                else
                {
                    // A failed preparation shows its own message and leaves the popup open for
                    // another try.
                    if (!isPageClosed)
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(ficheOperationResult.Message);
                    }
                }
            }
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            // Short delay before all popups are removed.
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                // On tablets a sixth of the width is used as the left and right margin; for
                // example, a width of 1200 gives 200 on each side, leaving 800 for content.
                if (Device.Idiom == TargetIdiom.Tablet)
                    stackPage.Margin = new Thickness(width / 6, 0, width / 6, 0);

                // Inside the try, so an exception from the margin step also skips the base call,
                // and any exception is swallowed.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception) { }
        }          
    }
}
