/*
 * Builds, entirely in code, a popup where the user picks a source (main) and a target branch,
 * factory and warehouse. The pickers cascade: changing a branch or factory reloads that side's
 * warehouse list through WsStockHelper, and each choice is copied into the shared
 * popBranchWarehouseState object. indPage, fixed at construction, decides the service type, which
 * warehouse pickers are visible, the template page name, and which group of stored fields in
 * popBranchWarehouseState is read or cleared. Pressing Select re-reads every picker, validates and
 * saves through popBranchWarehouseState, writes a six-part semicolon string to globaLocation, and
 * closes the popup.
 */
using PriroVik.Helper;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockFiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popBranchWarehouse : PopupPage
    {
        /// <summary>
        /// Page index from the caller: 0 and 1 map to the INPUT and INPUT_RET service types, 0 to 3
        /// select a group of stored values in popBranchWarehouseState, and 2 switches branch
        /// loading to the all-branches call.
        /// </summary>
        int indPage;
        /// <summary>
        /// Current source-side selections; the assortment selection is only filled from stored
        /// state for pages 2 and 3.
        /// </summary>
        _BranchList selectMainBranch, selectMainFactory, selectMainWarehouse, selectMainAssortment;
        _BranchList selectTargetBranch, selectTargetFactory, selectTargetWarehouse, selectTargetAssortment;
        string strBarcode;
        /// <summary>
        /// Side of the most recent branch change; SetComboBoxDataSource reads it to choose whether
        /// the main or the target warehouse picker is refilled.
        /// </summary>
        BranchListType selectBranchListType;
        /// <summary>
        /// Set only by the two branch handlers, so the factory and warehouse handlers see the
        /// service type from the last branch change, not a freshly computed one.
        /// </summary>
        Graphic_Service_Type graphicServiceType;
        /// <summary>
        /// Template page name chosen by getPageNameToTemplate; it stays null for indices 2 to 4,
        /// and pageInit skips its call in that case.
        /// </summary>
        string aPageName;

        StackLayout stackPage;
        Frame frmBranchList;
        StackLayout stackMain;
        Label lblKaynak;
        Picker PickerMainBranch;
        Picker PickerMainFactory;
        Picker PickerMainWarehouse;
        StackLayout stackTarget;
        Picker PickerTargetBranch;
        Picker PickerTargetFactory;
        Picker PickerTargetWarehouse;
        Button btnSelect;
        Button btnClose;

        /// <summary>
        /// InitializeComponent must run first, because visiblePage sets IsVisible on pickers it
        /// creates; getPageNameToTemplate reads indPage, so it must follow that assignment.
        /// </summary>
        public popBranchWarehouse(int _indexPage,string transferUuid)
        {
            InitializeComponent();
            indPage = _indexPage;
            getPageNameToTemplate();
            visiblePage();

 
        }

        /// <summary>
        /// The converter is added to Resources before any label is built, because CreateHeaderLabel
        /// and CreatePickerRow fetch it by the "strToUpper" key. The tree is a frame holding a
        /// scroll view with the source and target stacks (three picker rows each), followed by the
        /// Select and Close buttons.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("strToUpper", new ConvertStringToUpper());

            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Center,
                DurationIn = 250,
                EasingIn = Easing.CubicIn
            };

            lblKaynak = CreateHeaderLabel(lngStock.Source);

            PickerMainBranch = new Picker();
            PickerMainBranch.Focused += PickerMainBranch_Focused;
            PickerMainBranch.SelectedIndexChanged += PickerMainBranch_SelectedIndexChanged;

            PickerMainFactory = new Picker();
            PickerMainFactory.Focused += PickerMainFactory_Focused;
            PickerMainFactory.SelectedIndexChanged += PickerMainFactory_SelectedIndexChanged;

            PickerMainWarehouse = new Picker();
            PickerMainWarehouse.Focused += PickerMainWarehouse_Focused;

            stackMain = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 10, 0, 10),
                Children =
                {
                    lblKaynak,
                    CreatePickerRow(lngCommon.Branch, PickerMainBranch, new Thickness(0, 10, 0, 0)),
                    CreatePickerRow(lngCommon.Factory, PickerMainFactory, new Thickness(0)),
                    CreatePickerRow(lngCommon.Warehouse, PickerMainWarehouse, new Thickness(0))
                }
            };

            PickerTargetBranch = new Picker();
            PickerTargetBranch.SelectedIndexChanged += PickerTargetBranch_SelectedIndexChanged;

            PickerTargetFactory = new Picker();
            PickerTargetFactory.SelectedIndexChanged += PickerTargetFactory_SelectedIndexChanged;

            PickerTargetWarehouse = new Picker();

            stackTarget = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 20, 0, 10),
                Children =
                {
                    CreateHeaderLabel(lngStock.Target),
                    CreatePickerRow(lngCommon.Branch, PickerTargetBranch, new Thickness(0, 10, 0, 0)),
                    CreatePickerRow(lngCommon.Factory, PickerTargetFactory, new Thickness(0)),
                    CreatePickerRow(lngCommon.Warehouse, PickerTargetWarehouse, new Thickness(0))
                }
            };

            btnSelect = new Button
            {
                Text = lngCommon.Select,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetStyle("stlButtonMicro")
            };
            btnSelect.Clicked += btnSelect_Clicked;

            btnClose = new Button
            {
                Text = lngCommon.Close,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetStyle("stlButtonCloseMicro")
            };
            btnClose.Clicked += btnClose_Clicked;

            frmBranchList = new Frame
            {
                Style = GetStyle("stlFrame"),
                Padding = new Thickness(8),
                Content = new StackLayout
                {
                    Padding = new Thickness(20),
                    Children =
                    {
                        new ScrollView
                        {
                            Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children = { stackMain, stackTarget }
                            }
                        },
                        new StackLayout
                        {
                            Children = { btnSelect, btnClose }
                        }
                    }
                }
            };

            stackPage = new StackLayout
            {
                Padding = new Thickness(30, 5, 30, 30),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { frmBranchList }
            };

            Content = stackPage;
        }

        /// <summary>
        /// Reads the style from the application-level resources, not from this page's own
        /// dictionary, so the keys must be defined at application level.
        /// </summary>
        private static Style GetStyle(string key)
        {
            return (Style)Application.Current.Resources[key];
        }

        /// <summary>
        /// Reads this page's resource dictionary, so it only works after InitializeComponent has
        /// added "strToUpper".
        /// </summary>
        private IValueConverter GetUpperConverter()
        {
            return (IValueConverter)Resources["strToUpper"];
        }

        private Label CreateHeaderLabel(string caption)
        {
            var label = new Label
            {
                Style = GetStyle("stlLeftLabelMicro"),
                FontAttributes = FontAttributes.Bold
            };
            // Path "." binds to the BindingContext itself and the caption goes in only as the
            // converter parameter, so the shown text is whatever ConvertStringToUpper returns for
            // that parameter.
            label.SetBinding(Label.TextProperty, new Binding(".", converter: GetUpperConverter(), converterParameter: caption));
            // A dynamic resource is re-read whenever "MaroonWhiteSmokeColor" is replaced at
            // runtime, so the header color follows such changes.
            label.SetDynamicResource(Label.TextColorProperty, "MaroonWhiteSmokeColor");
            return label;
        }

        /// <summary>
        /// Lays out caption, colon and picker in a 3 : 0.2 : 6.8 star grid; of the 10 star units
        /// the caption gets 30%, the colon 2% and the picker 68% of the width. The margin is
        /// applied to the outer stack, so callers give only the first row of each side a top gap.
        /// </summary>
        private StackLayout CreatePickerRow(string caption, Picker picker, Thickness margin)
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6.8, GridUnitType.Star) });

            var captionLabel = new Label { Style = GetStyle("stlLeftLabelMicro") };
            captionLabel.SetBinding(Label.TextProperty, new Binding(".", converter: GetUpperConverter(), converterParameter: caption));
            Grid.SetColumn(captionLabel, 0);
            grid.Children.Add(captionLabel);

            var separatorLabel = new Label { Text = ":", Style = GetStyle("stlLeftLabelMicro") };
            Grid.SetColumn(separatorLabel, 1);
            grid.Children.Add(separatorLabel);

            // The picker's Title reuses the row caption, so the same word serves as its prompt.
            picker.Title = caption;
            picker.Style = GetStyle("stlPickerMicro");
            Grid.SetColumn(picker, 2);
            grid.Children.Add(picker);

            var frame = new Frame
            {
                Style = GetStyle("stlFrame"),
                Padding = new Thickness(12, 5, 12, 5),
                Content = grid
            };

            return new StackLayout
            {
                Margin = margin,
                Children = { frame }
            };
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string and throws FormatException for non-numeric
        /// text.
        /// </summary>
        int ConvertStringToInt32(string val)
        {
            return Convert.ToInt32(val);
        }

        /// <summary>
        /// Only indices 0 and 1 map to a real service type; every other index gives NONE, and the
        /// handlers then store and load nothing.
        /// </summary>
        private Graphic_Service_Type getServiceType(int pageIndex)
        {
            switch (pageIndex)
            {
                case 0: return Graphic_Service_Type.INPUT;  
                case 1: return Graphic_Service_Type.INPUT_RET;
                default: return Graphic_Service_Type.NONE;
            }
        }

        /// <summary>
        /// The branch and factory pickers get the same visibility on both paths; only the warehouse
        /// pickers differ, shown for pages 0 and 1 and hidden otherwise. Factory visibility on both
        /// sides follows isFactoryActive.
        /// </summary>
        private void visiblePage()
        {
            if (indPage == 0 || indPage == 1)
            {
                PickerMainBranch.IsVisible = true;

                PickerMainWarehouse.IsVisible = true;

                PickerMainFactory.IsVisible = isFactoryActive;
            }
            else
            {
                PickerMainBranch.IsVisible = true;

                PickerMainWarehouse.IsVisible = false;

                PickerMainFactory.IsVisible = isFactoryActive;
            }


            if (indPage == 0 || indPage == 1)
            {
                PickerTargetBranch.IsVisible = true;

                PickerTargetWarehouse.IsVisible = true;

                PickerTargetFactory.IsVisible = isFactoryActive;
            }
            else
            {
                PickerTargetBranch.IsVisible = true;

                PickerTargetWarehouse.IsVisible = false;

                PickerTargetFactory.IsVisible = isFactoryActive;
            }
        }

        /// <summary>
        /// The service call is skipped when aPageName is null or empty, which holds for page
        /// indices 2 to 4.
        /// </summary>
        async private void pageInit(Graphic_Service_Type _serviceType)
        {
            if (!string.IsNullOrEmpty(aPageName))
            {
                var res = await WsStockHelper.WsGetDescTemplatesWithPageName(aPageName);
                if (res.islemSonuc)
                {
                    if (res.Value.Any())
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Refills the warehouse picker of the side named by selectBranchListType, filtered by the
        /// given branch's branchUuid. The factory filter is the selected factory's tryUuid only
        /// when isFactoryActive is true and a factory is chosen; for example, with the target
        /// factory picker at index -1 an empty string is sent. Nothing is loaded for service type
        /// NONE or a null branch. Callers do not await this async void method, so the list may
        /// arrive after the handler has returned.
        /// </summary>
        async private void SetComboBoxDataSource(_BranchList selectMain)
        {
            Graphic_Service_Type graphicServiceType = getServiceType(indPage);
            if (graphicServiceType == Graphic_Service_Type.INPUT || graphicServiceType == Graphic_Service_Type.INPUT_RET)
            {
                if (selectMain != null)
                {
                    if (selectBranchListType == BranchListType.TARGET)
                    {
                        if (isFactoryActive)
                        {
                            int factoryIndex = PickerTargetFactory.SelectedIndex;
                            await WsStockHelper.WsGetWarehouseListToWarehouseTransferBackRetWorkOrder(PickerTargetWarehouse, selectMain.branchUuid, factoryIndex == -1 ? "" : ((_ListData)PickerTargetFactory.SelectedItem).tryUuid);
                        }
                        else
                            await WsStockHelper.WsGetWarehouseListToWarehouseTransferBackRetWorkOrder(PickerTargetWarehouse, selectMain.branchUuid, "");
                    }
                    else if (selectBranchListType == BranchListType.MAIN)
                    {
                        if (isFactoryActive)
                        {
                            int factoryIndex = PickerMainFactory.SelectedIndex;
                            await WsStockHelper.WsGetWarehouseListToWarehouseTransferBackRetWorkOrder(PickerMainWarehouse, selectMain.branchUuid, factoryIndex == -1 ? "" : ((_ListData)PickerMainFactory.SelectedItem).tryUuid);
                        }
                        else
                            await WsStockHelper.WsGetWarehouseListToWarehouseTransferBackRetWorkOrder(PickerMainWarehouse, selectMain.branchUuid, "");
                    }
                }
            }
        }

        /// <summary>
        /// Both service-type arms do the same thing: store the branch in shared state, refresh
        /// visibility and reload the main warehouse list. Setting selectBranchListType to MAIN
        /// before SetComboBoxDataSource is what routes that reload to PickerMainWarehouse.
        /// </summary>
        async private void PickerMainBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectMainBranch = (_BranchList)PickerMainBranch.SelectedItem;
            selectBranchListType = BranchListType.MAIN;
            graphicServiceType = getServiceType(indPage);
            if (graphicServiceType == Graphic_Service_Type.INPUT)
            {
                popBranchWarehouseState.selectMainBranch = selectMainBranch;
                visiblePage();
                SetComboBoxDataSource(selectMainBranch);
            }
            else if (graphicServiceType == Graphic_Service_Type.INPUT_RET)
            {
                popBranchWarehouseState.selectMainBranch = selectMainBranch;
                visiblePage();
                SetComboBoxDataSource(selectMainBranch);
            }
        }

        /// <summary>
        /// The warehouse reload is filtered by selectMainBranch and by this factory choice, but the
        /// picker it fills is chosen by selectBranchListType, which only the branch handlers set.
        /// </summary>
        async private void PickerMainFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectMainFactory = (_BranchList)PickerMainFactory.SelectedItem;
            if (graphicServiceType == Graphic_Service_Type.INPUT || graphicServiceType == Graphic_Service_Type.INPUT_RET)
            {

                popBranchWarehouseState.selectMainFactory = selectMainFactory;
                visiblePage();
                SetComboBoxDataSource(selectMainBranch);
            }
        }

        /// <summary>
        /// Only copies the chosen main warehouse into shared state; no other picker depends on the
        /// warehouse, so nothing is reloaded.
        /// </summary>
        async private void PickerMainWarehouseChanged()
        {
            selectMainWarehouse = (_BranchList)PickerMainWarehouse.SelectedItem;
            if (graphicServiceType == Graphic_Service_Type.INPUT || graphicServiceType == Graphic_Service_Type.INPUT_RET)
            {
                popBranchWarehouseState.selectMainWarehouse = selectMainWarehouse;
            }
        }

        /// <summary>
        /// Mirror of the main-branch handler: marking the side as TARGET routes the warehouse
        /// reload to PickerTargetWarehouse.
        /// </summary>
        async private void PickerTargetBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectTargetBranch = (_BranchList)PickerTargetBranch.SelectedItem;
            selectBranchListType = BranchListType.TARGET;
            graphicServiceType = getServiceType(indPage);
            if (graphicServiceType == Graphic_Service_Type.INPUT)
            {
                popBranchWarehouseState.selectTargetBranch = selectTargetBranch;
                visiblePage();
                SetComboBoxDataSource(selectTargetBranch);
            }
            else if (graphicServiceType == Graphic_Service_Type.INPUT_RET)
            {
                popBranchWarehouseState.selectTargetBranch = selectTargetBranch;
                visiblePage();
                SetComboBoxDataSource(selectTargetBranch);
            }
        }

        /// <summary>
        /// Like the main factory handler, it relies on graphicServiceType and selectBranchListType
        /// as last set by a branch handler.
        /// </summary>
        async private void PickerTargetFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectTargetFactory = (_BranchList)PickerTargetFactory.SelectedItem;
            if (graphicServiceType == Graphic_Service_Type.INPUT)
            {
                popBranchWarehouseState.selectTargetFactory = selectTargetFactory;
                visiblePage();
                SetComboBoxDataSource(selectTargetBranch);
            }
            else if (graphicServiceType == Graphic_Service_Type.INPUT_RET)
            {
                popBranchWarehouseState.selectTargetFactory = selectTargetFactory;
                visiblePage();
                SetComboBoxDataSource(selectTargetBranch);
            }
        }

        /// <summary>
        /// Every picker is read again, so the result matches what is on screen even if a change
        /// handler did not run. If controlValues rejects the page, the popup stays open and nothing
        /// is saved. globaLocation holds main branch, main factory, main warehouse, target branch,
        /// target factory, target warehouse, in that order; with no main factory it looks like
        /// "b1;;w1;b2;f2;w2". The four branch and warehouse selections must be non-null here, since
        /// they are dereferenced directly; the two factories fall back to an empty string.
        /// </summary>
        private void btnSelect_Clicked(object sender, EventArgs e)
        {
            selectMainBranch = (_BranchList)PickerMainBranch.SelectedItem;
            selectTargetBranch = (_BranchList)PickerTargetBranch.SelectedItem;
            selectMainFactory = (_BranchList)PickerMainFactory.SelectedItem;
            selectTargetFactory = (_BranchList)PickerTargetFactory.SelectedItem;
            selectMainWarehouse = (_BranchList)PickerMainWarehouse.SelectedItem;
            selectTargetWarehouse = (_BranchList)PickerTargetWarehouse.SelectedItem;
            if (!popBranchWarehouseState.controlValues(indPage)) { return; }
            popBranchWarehouseState.SaveGlobaleValue(indPage);
            popBranchWarehouseState.globaLocation = string.Format("{0};{1};{2};{3};{4};{5}", selectMainBranch.branchUuid, selectMainFactory != null ? selectMainFactory.tryUuid : "", selectMainWarehouse.branchUuid,
                                                                                              selectTargetBranch.branchUuid, selectTargetFactory != null ? selectTargetFactory.tryUuid : "", selectTargetWarehouse.branchUuid);
            // PopAsync is not awaited, so the handler returns before the popup has finished
            // closing.
            PopupNavigation.PopAsync();
        }

        /// <summary>
        /// Closes without saving, but values the change handlers already wrote to
        /// popBranchWarehouseState are left as they are.
        /// </summary>
        private void btnClose_Clicked(object sender, EventArgs e)
        {
            PopupNavigation.PopAsync();
        }

        /// <summary>
        /// Clears the stored selections for one page index. Pages 0 and 1 also reset globaLocation
        /// to empty; pages 2 and 3 also clear the assortments but leave globaLocation untouched;
        /// any other index changes nothing. The parameter hides the indPage field.
        /// </summary>
        private void RemoveGlobalValues(int indPage)
        {
            switch (indPage)
            {
                case 0:
                    popBranchWarehouseState.MainBranchInTransfer = null;
                    popBranchWarehouseState.MainFactoryInTransfer = null;
                    popBranchWarehouseState.MainWarehouseInTransfer = null;

                    popBranchWarehouseState.TargetBranchInTransfer = null;
                    popBranchWarehouseState.TargetFactoryInTransfer = null;
                    popBranchWarehouseState.TargetWarehouseInTransfer = null;

                    popBranchWarehouseState.globaLocation = "";
                    break;
                case 1:
                    popBranchWarehouseState.MainBranchInTransferReturen = null;
                    popBranchWarehouseState.MainFactoryInTransferReturen = null;
                    popBranchWarehouseState.MainWarehouseInTransferReturen = null;

                    popBranchWarehouseState.TargetBranchInTransferReturen = null;
                    popBranchWarehouseState.TargetFactoryInTransferReturen = null;
                    popBranchWarehouseState.TargetWarehouseInTransferReturen = null;

                    popBranchWarehouseState.globaLocation = "";
                    break;
                case 2:
                    popBranchWarehouseState.MainBranchOutTransfer = null;
                    popBranchWarehouseState.MainFactoryOutTransfer = null;
                    popBranchWarehouseState.MainWarehouseOutTransfer = null;
                    popBranchWarehouseState.MainAssortmentOutTransfer = null;

                    popBranchWarehouseState.TargetBranchOutTransfer = null;
                    popBranchWarehouseState.TargetFactoryOutTransfer = null;
                    popBranchWarehouseState.TargetWarehouseOutTransfer = null;
                    popBranchWarehouseState.TargetAssortmentOutTransfer = null;
                    break;
                case 3:
                    popBranchWarehouseState.MainBranchSupply = null;
                    popBranchWarehouseState.MainFactorySupply = null;
                    popBranchWarehouseState.MainWarehouseSupply = null;
                    popBranchWarehouseState.MainAssortmentSupply = null;

                    popBranchWarehouseState.TargetBranchSupply = null;
                    popBranchWarehouseState.TargetFactorySupply = null;
                    popBranchWarehouseState.TargetWarehouseSupply = null;
                    popBranchWarehouseState.TargetAssortmentSupply = null;
                    break;

            }
        }

        /// <summary>
        /// Restores the stored selections first. A side with no stored branch gets its branch list
        /// from the service (the all-branches call for page 2) and has its factory, warehouse and
        /// assortment reset; a side with a stored branch reuses the cached list and reselects it.
        /// Factories and warehouses of both sides are then reloaded, which needs a non-null branch
        /// on each side.
        /// </summary>
        async void SetPickerSelectValues(int _indPage)
        {
            SetPickerSelectGlobalValues(_indPage);
            bool isMainBranchNull = false;
            bool isTargetBranchNull = false;
            bool isMainEqualTarget = false;

            // The first clause implies the second, so the test reduces to selectMainBranch being
            // null; the factory check has no effect.
            if ((selectMainBranch == null && selectMainFactory == null)
                || (selectMainBranch == null))
            {
                isMainBranchNull = true;
            }
            else
                isMainBranchNull = false;

            if ((selectTargetBranch == null && selectTargetFactory == null)
                || (selectTargetBranch == null))
            {
                isTargetBranchNull = true;
            }
            else
                isTargetBranchNull = false;

            if (isMainBranchNull)
            {
                if (_indPage != 2)
                    await WsStockHelper.WsGetBranchList(PickerMainBranch, null, BranchListType.MAIN);
                else
                    await WsStockHelper.WsGetBranchListToAll(PickerMainBranch, null, BranchListType.MAIN);

                // After a fresh load the branch is whatever the helper left selected, and the
                // dependent choices are cleared so that values from a different branch are not
                // carried over.
                selectMainBranch = (_BranchList)PickerMainBranch.SelectedItem;
                selectMainFactory = null;
                selectMainWarehouse = null;
                selectMainAssortment = null;
            }
            else
            {
                PickerMainBranch.ItemsSource = popBranchWarehouseState.listbranchMain;
                PickerMainBranch.SelectedItem = selectMainBranch;
            }

            if (isTargetBranchNull)
            {
                if (_indPage != 2)
                    await WsStockHelper.WsGetBranchList(PickerTargetBranch, null, BranchListType.TARGET);
                else
                    await WsStockHelper.WsGetBranchListToAll(PickerTargetBranch, null, BranchListType.TARGET);

                selectTargetBranch = (_BranchList)PickerTargetBranch.SelectedItem;
                selectTargetFactory = null;
                selectTargetWarehouse = null;
                selectTargetAssortment = null;

                if (_indPage != 2)
                    await WsStockHelper.WsGetFactoryListFast(null, selectTargetBranch.branchUuid);
            }
            else
            {
                PickerTargetBranch.ItemsSource = popBranchWarehouseState.listbranchTarget;
                PickerTargetBranch.SelectedItem = selectTargetBranch;
            }

            // These loads use the final branch and factory choices, whether restored from shared
            // state or freshly loaded above.
            await WsStockHelper.WsGetFactoryListFast(PickerMainFactory, selectMainBranch.branchUuid);
            await WsStockHelper.WsGetFactoryListFast(PickerTargetFactory, selectTargetBranch.branchUuid);

            // The factory filter is used only when isFactoryActive is true and a factory is set;
            // otherwise the warehouses are filtered by branch alone with an empty string.
            await WsStockHelper.WsGetWarehouseListFast(PickerMainWarehouse, selectMainBranch.branchUuid, isFactoryActive == true && selectMainFactory != null ? selectMainFactory.tryUuid : "");
            await WsStockHelper.WsGetWarehouseListFast(PickerTargetWarehouse, selectTargetBranch.branchUuid, isFactoryActive == true && selectTargetFactory != null ? selectTargetFactory.tryUuid : "");
        }

        /// <summary>
        /// Copies one page's stored group into the selection fields. Pages 0 and 1 leave the
        /// assortment fields untouched; for any index outside 0 to 3 the fields keep their current
        /// values.
        /// </summary>
        void SetPickerSelectGlobalValues(int _indPage)
        {
            switch (_indPage)
            {
                case 0:
                    selectMainBranch = popBranchWarehouseState.MainBranchInTransfer;
                    selectMainFactory = popBranchWarehouseState.MainFactoryInTransfer;
                    selectMainWarehouse = popBranchWarehouseState.MainWarehouseInTransfer;

                    selectTargetBranch = popBranchWarehouseState.TargetBranchInTransfer;
                    selectTargetFactory = popBranchWarehouseState.TargetFactoryInTransfer;
                    selectTargetWarehouse = popBranchWarehouseState.TargetWarehouseInTransfer;
                    break;
                case 1:
                    selectMainBranch = popBranchWarehouseState.MainBranchInTransferReturen;
                    selectMainFactory = popBranchWarehouseState.MainFactoryInTransferReturen;
                    selectMainWarehouse = popBranchWarehouseState.MainWarehouseInTransferReturen;

                    selectTargetBranch = popBranchWarehouseState.TargetBranchInTransferReturen;
                    selectTargetFactory = popBranchWarehouseState.TargetFactoryInTransferReturen;
                    selectTargetWarehouse = popBranchWarehouseState.TargetWarehouseInTransferReturen;
                    break;
                case 2:
                    selectMainBranch = popBranchWarehouseState.MainBranchOutTransfer;
                    selectMainFactory = popBranchWarehouseState.MainFactoryOutTransfer;
                    selectMainWarehouse = popBranchWarehouseState.MainWarehouseOutTransfer;
                    selectMainAssortment = popBranchWarehouseState.MainAssortmentOutTransfer;

                    selectTargetBranch = popBranchWarehouseState.TargetBranchOutTransfer;
                    selectTargetFactory = popBranchWarehouseState.TargetFactoryOutTransfer;
                    selectTargetWarehouse = popBranchWarehouseState.TargetWarehouseOutTransfer;
                    selectTargetAssortment = popBranchWarehouseState.TargetAssortmentOutTransfer;
                    break;
                case 3:
                    selectMainBranch = popBranchWarehouseState.MainBranchSupply;
                    selectMainFactory = popBranchWarehouseState.MainFactorySupply;
                    selectMainWarehouse = popBranchWarehouseState.MainWarehouseSupply;
                    selectMainAssortment = popBranchWarehouseState.MainAssortmentSupply;

                    selectTargetBranch = popBranchWarehouseState.TargetBranchSupply;
                    selectTargetFactory = popBranchWarehouseState.TargetFactorySupply;
                    selectTargetWarehouse = popBranchWarehouseState.TargetWarehouseSupply;
                    selectTargetAssortment = popBranchWarehouseState.TargetAssortmentSupply;
                    break;
            }
        }

        /// <summary>
        /// Indices 0 and 1 get their own template names, 2 to 4 leave aPageName null, and any other
        /// index, including a negative one, falls back to the transfer template. The method
        /// contains no await, so it runs to completion synchronously during construction.
        /// </summary>
        async void getPageNameToTemplate()
        {
            switch(indPage)
            {
                case 0:  aPageName = "StockTransfer.cshtml"; 
                    break;
                case 1: aPageName = "StockTransferReturn.cshtml";
                    break;
                case 2:
                case 3:
                case 4:
                    break;
                default: aPageName = "StockTransfer.cshtml";
                    break;
            }
        }

        /// <summary>
        /// Subscribed to PickerMainBranch.Focused in InitializeComponent; the body is empty, so
        /// focusing the picker triggers nothing.
        /// </summary>
        private void PickerMainBranch_Focused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to PickerMainFactory.Focused; the empty body means focus has no effect.
        /// </summary>
        private void PickerMainFactory_Focused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to PickerMainWarehouse.Focused; the empty body means focus has no effect.
        /// </summary>
        private void PickerMainWarehouse_Focused(object sender, FocusEventArgs e)
        {
        }
    }
}
