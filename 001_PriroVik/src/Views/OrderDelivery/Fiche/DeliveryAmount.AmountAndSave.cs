/*
 * Edits the delivered quantity of one order line on a delivery fiche and saves it. Choosing a row
 * from lstItemList makes it `_TempLine`, the line every other handler reads. The stepper buttons,
 * unit picker and quantity box all feed `CalculateMainAmount`, which turns the typed quantity into
 * the order line's unit and writes it to lblShippedAmount. Save copies that label and the other
 * editor fields into `_TempLine`, runs `PrepareTempLineForSave` and then `AddOrUpdateItemLine`,
 * clears the editor and returns the parent tabbed page to its default child. The serial/lot frame
 * and Save both use the shared `_SerialNumbers` list, so serial or lot choices made in the popups
 * are saved with the line.
 */
using System;
using System.Linq;
using PriroVik.Helper;
using PriroVik.Worker.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Views.Camera;
using PriroVik.Views.Stock;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;
using ZXing.Mobile;
using PriroVik.Views.OrderDelivery.Fiche;
using static PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;
using PriroVik.SQLiteManager.Stock;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using MobileLanguages.Language.Stock;
using System.Threading.Tasks;
using PriroVik.SQLiteManager.Login;

namespace PriroVik.Views.OrderDelivery.Fiche
{
    public partial class DeliveryAmount : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// Shows a one-option action sheet. Any result other than the Cancel text loads the row
        /// into the editor, so only the Cancel button leaves the list as it was.
        /// </summary>
        private async void lstItemList_ItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            eTempItemLine _item = e.SelectedItem as eTempItemLine;
            if (_item != null)
            {
                var action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, MobileLanguages.Language.Common.lngCommon.Cancel, null, MobileLanguages.Language.Stock.lngStock.DeliverProduct);
                if (action != MobileLanguages.Language.Common.lngCommon.Cancel)
                {
                    _TempLine = _item;
                    SetElementValue();
                    // Clearing BindingContext before hiding the list detaches it from its rows
                    // while the single chosen line is being edited.
                    lstItemList.BindingContext = null;
                    lstItemList.IsVisible = false;
                }
                else
                {
                    // Resetting SelectedItem lets the user pick the same row again later, because
                    // ItemSelected only fires when the selection changes.
                    lstItemList.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// The camera icon is disabled while this handler runs so repeated taps cannot open several
        /// scanners. Each return path shown turns it back on.
        /// </summary>
        private async void TapCamera_Tapped(object sender, EventArgs e)
        {
            imgCamera.IsEnabled = false;

            var status = await PriroVik.Helper.CheckPermission.Check<Permissions.Camera>(new Permissions.Camera());

            if (status != PermissionStatus.Granted)
            {
                imgCamera.IsEnabled = true;
                return;
            }

            // The camera choice is stored in the printer settings record. A null record means
            // nothing has been saved yet, so an error is shown and no scanner opens.
            PrinterManager _PrinterManager = new PrinterManager();

            var _PrinterSetting = _PrinterManager.Get();

            if (_PrinterSetting == null)
            {
                imgCamera.IsEnabled = true;
                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Settings.lngSettingsMessage.CameraSettingsNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                _PrinterManager.Dispose();
                return;
            }

            // UseOtherCamera picks the ZXing scanner popup. Otherwise the built-in CameraPage
            // popup opens with fixed arguments.
            if (_PrinterSetting.UseOtherCamera)
            {
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new ZXingCamera(), true);
            }
            else
            {
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new CameraPage(false, -1, 1), true);
            }

            // PrinterManager is disposed by hand here and on the missing-settings path, not by a
            // using block.
            _PrinterManager.Dispose();
            imgCamera.IsEnabled = true;

        }

        /// <summary>
        /// Clears the editor. After a short delay, focus goes back to the search box so the next
        /// item can be scanned or typed.
        /// </summary>
        private async void imgClear_Tapped(object sender, EventArgs e)
        {
            ClearElementValue();
            await Task.Delay(50);
            txtSearchItem.Focus();
        }

        private void imgSearch_Tapped(object sender, EventArgs e)
        {
            SearchItemFromList();
        }

        /// <summary>
        /// Blank or unparseable text counts as 0. For example, "abc" becomes 1 and "2.5" becomes
        /// 3.5, parsed with the current culture. The converted main amount is then refreshed.
        /// </summary>
        private void btnStepperPlus_Clicked(object sender, EventArgs e)
        {
            double value = 0;

            if (!string.IsNullOrWhiteSpace(txtDeliveryAmount.Text))
            {
                try
                {
                    value = Convert.ToDouble(txtDeliveryAmount.Text);
                }
                catch (Exception)
                {
                    value = 0;
                }
            }
            // Plain double arithmetic, with no upper limit checked here.
            value = value + 1;
            txtDeliveryAmount.Text = value.ToString();
            CalculateMainAmount();
        }

        /// <summary>
        /// Works like the plus button but never goes below zero. For example, "3" becomes 2, and
        /// "0.5" becomes -0.5, which is then clamped to 0.
        /// </summary>
        private void btnStepperMinus_Clicked(object sender, EventArgs e)
        {
            double value = 0;

            if (!string.IsNullOrWhiteSpace(txtDeliveryAmount.Text))
            {
                try
                {
                    value = Convert.ToDouble(txtDeliveryAmount.Text);
                }
                catch (Exception)
                {
                    value = 0;
                }
            }

            value = value - 1;
            if (value < 0)
            {
                value = 0;
            }
            txtDeliveryAmount.Text = value.ToString();
            CalculateMainAmount();
        }

        /// <summary>
        /// Runs as each list cell appears and colours it by delivery progress: dark green when
        /// shipped equals ordered, a fixed hex colour when shipped is more, and maroon when shipped
        /// is less, all with white text. A line with nothing shipped is then reset to white with
        /// black text.
        /// </summary>
        private void viewItemList_Appearing(object sender, EventArgs e)
        {
            StockLocalDB _StockLocalDB = new StockLocalDB();

            double AMOUNT = 0;
            double SHIPPED_AMOUNT = 0;
            double REM_AMOUNT = 0;


            var _viewcell = ((ViewCell)sender);

            if (_viewcell != null)
            {
                var _item = _viewcell.BindingContext as eTempItemLine;

                if (_item != null)
                {
                    var _Frame = _viewcell.FindByName<Frame>("frmMain");

                    if (_Frame != null)
                    {
                        var _MainGrid = _Frame.FindByName<Grid>("grdMain");
                        StackLayout _StackLabels = null;

                        if (_MainGrid != null)
                        {
                            // grdMain only has to exist. The labels themselves are found through
                            // the frame's name scope, not the grid's.
                            _StackLabels = _Frame.FindByName<StackLayout>("stackLabels");

                            if (_StackLabels != null)
                            {
                                var lblDeliveryAmount = _StackLabels.FindByName<Label>("lblDeliveryAmount");

                                var lblRemainingAmount = _StackLabels.FindByName<Label>("lblRemainingAmount");

                                var lblAmount = _StackLabels.FindByName<Label>("lblAmount");

                                var lblName = _StackLabels.FindByName<Label>("lblName");

                                var lblWarehouse = _StackLabels.FindByName<Label>("lblWarehouse");

                                var lblCode = _StackLabels.FindByName<Label>("lblCode");

                                var lblExplain = _StackLabels.FindByName<Label>("lblExplain");

                                var lblUnitName = _StackLabels.FindByName<Label>("lblUnitName");

                                AMOUNT = _item.AMOUNT;

                                SHIPPED_AMOUNT = _item.SHIPPED_AMOUNT;

                                // Goes negative when a line is over-shipped. For example, AMOUNT 5
                                // and SHIPPED_AMOUNT 7 show Remaining -2.
                                REM_AMOUNT = AMOUNT - SHIPPED_AMOUNT;

                                // Worked example: AMOUNT 10 and SHIPPED_AMOUNT 4 turn the cell
                                // maroon, labelled Delivery 4, Remaining 6, Quantity 10.
                                if (SHIPPED_AMOUNT == AMOUNT)
                                {
                                    _Frame.BackgroundColor = Color.DarkGreen;
                                }
                                else if (SHIPPED_AMOUNT > AMOUNT)
                                {
                                    _Frame.BackgroundColor = Color.FromHex("#2E5AA6");
                                }
                                else if (SHIPPED_AMOUNT < AMOUNT)
                                {
                                    _Frame.BackgroundColor = Color.Maroon;
                                }

                                lblDeliveryAmount.TextColor = Color.White;
                                lblDeliveryAmount.Text = MobileLanguages.Language.Stock.lngStock.Delivery + " : " + SHIPPED_AMOUNT;

                                lblRemainingAmount.TextColor = Color.White;
                                lblRemainingAmount.Text = MobileLanguages.Language.Stock.lngStock.Remaining + " : " + REM_AMOUNT;

                                lblAmount.TextColor = Color.White;
                                lblAmount.Text = MobileLanguages.Language.Stock.lngStock.Quantity + " : " + AMOUNT;

                                lblName.TextColor = Color.White;
                                lblWarehouse.TextColor = Color.White;
                                lblCode.TextColor = Color.White;
                                lblExplain.TextColor = Color.White;
                                lblUnitName.TextColor = Color.White;

                                // This check comes after the colour branches, so zero shipped
                                // always wins. AMOUNT 0 with SHIPPED 0 first picks dark green,
                                // then ends up white.
                                if (_item.SHIPPED_AMOUNT == 0)
                                {
                                    _Frame.BackgroundColor = Color.White;
                                    lblDeliveryAmount.TextColor = Color.Black;
                                    lblRemainingAmount.TextColor = Color.Black;
                                    lblAmount.TextColor = Color.Black;
                                    lblName.TextColor = Color.Black;
                                    lblWarehouse.TextColor = Color.Black;
                                    lblCode.TextColor = Color.Black;
                                    lblExplain.TextColor = Color.Black;
                                    lblUnitName.TextColor = Color.Black;
                                }
                            }
                        }
                    }
                }
            }
            _StockLocalDB.Dispose();
        }

        /// <summary>
        /// Work is queued on the main thread because it pushes popups. Which popup opens depends on
        /// the active fiche's TRCODE, purchase or sales order, and on the line's TRACKTYPE, serial
        /// or lot.
        /// </summary>
        private void frameSeriLotTapped_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The using block stays open across the awaited calls inside the lambda, so the
                // manager is only disposed after the sales slip query has finished.
                using (wStockManager _StockManager = new wStockManager())
                {
                    if (Helper.sData.ActiveFiche != null)
                    {
                        var _ActiveFiche = Helper.sData.ActiveFiche;

                        if (_ActiveFiche.TRCODE == (int)Model.lorlarixProcess.eFicheTransactions.PurchaseOrderFiche)
                        {
                            // The picker holds unit names. The matching `_StockUnits` entry gives
                            // the conversion factors, and when no unit matches, no popup opens.
                            var _PickerSelectedItem = (PickerShippedUnitList.SelectedItem == null) ? "" : PickerShippedUnitList.SelectedItem.ToString();

                            var _StockUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == _PickerSelectedItem);

                            if (_StockUnit != null)
                            {
                                double _Amount = !string.IsNullOrWhiteSpace(txtDeliveryAmount.Text) ? sData.convertDoubleFromString(txtDeliveryAmount.Text) : 0;

                                // Converts the typed quantity with the picked unit's factors. For
                                // example, 3 with UINFO1 1 and UINFO2 12 becomes 36. These factors
                                // are not checked for zero here. `CalculateMainAmount` replaces a
                                // zero with 1 on the same list entry when it has run.
                                _Amount = (_Amount * _StockUnit.UINFO2) / _StockUnit.UINFO1;

                                await Task.Delay(50);

                                if (_TempLine != null && _TempLine.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial)
                                {
                                    // The purchase popups get the shared `_SerialNumbers` list
                                    // itself, together with the converted amount, stock reference
                                    // and track type.
                                    await Navigation.PushPopupAsync(new StockSerialNumbersForPurch(_SerialNumbers, _Amount, _TempLine.STOCKREF, _TempLine.TRACKTYPE), true);
                                }
                                else if (_TempLine != null && _TempLine.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot)
                                {
                                    await Navigation.PushPopupAsync(new StockLotNumbersForPurch(_SerialNumbers, _Amount, _TempLine.STOCKREF, _TempLine.TRACKTYPE), true);
                                }
                            }

                        }
                        else if (_ActiveFiche.TRCODE == (int)Model.lorlarixProcess.eFicheTransactions.SalesOrderFiche)
                        {
                            var _warehouse = _TempFiche.WAREHOUSE_NUMBER;

                            // For sales, the serial or lot slips available for this stock and
                            // track type are loaded from the fiche's warehouse. When none come
                            // back, nothing opens.
                            var _Slips = await _StockManager.StockSerialNumberListForSales(_TempLine.STOCKREF, _TempLine.TRACKTYPE, _warehouse);

                            if (_Slips != null && _Slips.Count > 0)
                            {
                                if (_SerialNumbers != null)
                                {
                                    if (_SerialNumbers.Count > 0)
                                    {
                                        // Pre-marks slips that are already in `_SerialNumbers` and
                                        // copies their DELV_AMOUNT across, so the popup shows
                                        // earlier choices. A match needs CODE, SLREF, REM_AMOUNT
                                        // and SOURCE_LINEREF all to be equal.
                                        for (int i = 0; i < _Slips.Count; i++)
                                        {
                                            var _slip = _Slips[i];

                                            var _findDundantSlip = _SerialNumbers.FirstOrDefault(f => f.CODE == _slip.CODE && f.SLREF == _slip.SLREF && f.REM_AMOUNT == _slip.REM_AMOUNT && f.SOURCE_LINEREF == _slip.SOURCE_LINEREF);


                                            if (_findDundantSlip != null)
                                            {
                                                _slip.IS_SELECTED = true;
                                                _slip.DELV_AMOUNT = _findDundantSlip.DELV_AMOUNT;
                                            }
                                        }
                                    }
                                }

                                var _PickerSelectedItem = (PickerShippedUnitList.SelectedItem == null) ? "" : PickerShippedUnitList.SelectedItem.ToString();

                                var _StockUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == _PickerSelectedItem);

                                if (_StockUnit != null)
                                {
                                    double _Amount = !string.IsNullOrWhiteSpace(txtDeliveryAmount.Text) ? sData.convertDoubleFromString(txtDeliveryAmount.Text) : 0;

                                    _Amount = (_Amount * _StockUnit.UINFO2) / _StockUnit.UINFO1;

                                    await Task.Delay(50);

                                    if (_TempLine != null && _TempLine.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial)
                                    {
                                        // The sales popups get the marked slip list, not
                                        // `_SerialNumbers`. The serial and lot checks are separate
                                        // ifs, but one TRACKTYPE value can only satisfy one of
                                        // them.
                                        await Navigation.PushPopupAsync(new StockSerialNumbersForSales(_Slips, _Amount), true);
                                    }

                                    if (_TempLine != null && _TempLine.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot)
                                    {
                                        await Navigation.PushPopupAsync(new StockLotNumbersForSales(_Slips, _Amount, false), true);
                                    }
                                }


                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Saves the edited line. The button is disabled after the null check, and every later exit
        /// turns it back on: prepare failure, a cancelled warning, save failure and success.
        /// </summary>
        private async void btnSave_Clicked(object sender, EventArgs e)
        {


            using (OrderDeliveryLocalDB _OrderDeliveryLocalDB = new OrderDeliveryLocalDB())
            {
                await Task.Delay(100);
                if (_TempLine == null)
                    return;
                // Recalculates first, so lblShippedAmount matches the current quantity text and
                // unit before it is read below.
                CalculateMainAmount();

                btnSave.IsEnabled = false;

                // `_line` is the same object as `_TempLine`, so the fields set below also change
                // the selected item itself.
                var _line = _TempLine;

                _line.SERIAL_NUMBERS = lblSerialNumbers.Text;

                _line.UNIT_NAME = lblOrderUnit.Text;

                _line.SOURCEINDEX = _TempFiche.WAREHOUSE_NUMBER;

                _line.SOURCE_NAME = _TempFiche.WAREHOUSE_CODE;

                _line.SOURCECOSTGRP = _TempFiche.WAREHOUSE_COST_GROUP;

                _line.SPECODE1 = txtLineSpecode1.Text;

                // The label holds the amount already converted to the order unit, not the raw
                // typed quantity.
                _line.SHIPPED_AMOUNT = string.IsNullOrWhiteSpace(lblShippedAmount.Text) ? 0 : Helper.sData.convertDoubleFromString(lblShippedAmount.Text);

                // Uses the SHIPPED_AMOUNT just assigned. For example, 10 to be delivered and 4
                // shipped gives 6 remaining.
                _line.REMAINED_AMOUNT = _TempLine.AMOUNT_TOBE_DELIVERED - _TempLine.SHIPPED_AMOUNT;

                // The prepare step checks the line against the stock card and serial list. It
                // returns success, an optional warning and the line to store.
                var prepareResult = await _OrderDeliveryLocalDB.PrepareTempLineForSave(_StockCard, _line, true, _line.LINETYPE, _SerialNumbers);

                if (!prepareResult.IsSucceeded)
                {
                    // The error sound plays only when the serial-barcode mode checkbox is ticked.
                    // The same check is used on the later failure path.
                    if (chkSerialBarcode.IsChecked.Value)
                    {
                        errorSound.Play();
                    }
                    btnSave.IsEnabled = true;
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, prepareResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                    txtSearchItem.Text = "";
                    txtSearchItem.Focus();
                    return;
                }
                else
                {
                    if (prepareResult.IsWarning)
                    {
                        // A warning needs the user's approval. Continue goes on to save, and
                        // Cancel stops with the line left unsaved.
                        if (!await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, prepareResult.WarningMessage, MobileLanguages.Language.Common.lngCommon.Continue, MobileLanguages.Language.Common.lngCommon.Cancel))
                        {
                            btnSave.IsEnabled = true;
                            txtSearchItem.Text = "";
                            txtSearchItem.Focus();
                            return;
                        }
                    }
                }

                // The object saved is the line returned by the prepare step, which may be
                // different from `_line`.
                var TempLine = prepareResult.ReturnData as eTempItemLine;

                // The same result variable is reused as the out parameter, so the checks below
                // report the save, not the prepare step.
                _OrderDeliveryLocalDB.AddOrUpdateItemLine(TempLine, _SerialNumbers, true, out prepareResult);

                if (prepareResult.IsSucceeded)
                {
                    ClearElementValue();

                    btnSave.IsEnabled = true;

                    if (_line.LINETYPE == (int)Model.lorlarixProcess.eItemLineTYPE.PalletLine)
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                    }

                    // In serial-barcode mode, a successful save also runs `OperationSuccess`.
                    if (chkSerialBarcode.IsChecked.Value)
                    {
                        OperationSuccess();
                    }

                    await Task.Delay(50);
                    txtSearchItem.Text = "";
                    txtSearchItem.Focus();
                    // After a successful save, the parent page moves to the configured default
                    // tab.
                    SetReturnPage();

                }
                else
                {
                    if (chkSerialBarcode.IsChecked.Value)
                    {
                        errorSound.Play();
                    }
                    btnSave.IsEnabled = true;
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage, MobileLanguages.Language.Common.lngCommon.OK);
                    txtSearchItem.Text = "";
                    txtSearchItem.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Treats the parent as the `pageDeliveryOrder` tabbed page and selects the child at the
        /// index given by `_Auth.DefaultDeliveryPage`.
        /// </summary>
        void SetReturnPage()
        {
            var multipage = (MultiPage<Page>)Parent as pageDeliveryOrder;
            multipage.CurrentPage = multipage.Children[_Auth.DefaultDeliveryPage];
        }

        /// <summary>
        /// Closing discards the unsaved edit by clearing the editor, then goes back to the default
        /// tab the way a save does.
        /// </summary>
        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            ClearElementValue();
            await Task.Delay(50);
            txtSearchItem.Focus();

            SetReturnPage();
        }

        /// <summary>
        /// Sets the horizontal padding of the image row by device type and width. On a tablet wider
        /// than 500, the content is centred in a 500-wide band: width 800 gives 150 on each side.
        /// Narrower tablets get 5% (400 gives 20). Phones get 5% in portrait (360 gives 18) and 10%
        /// in landscape (700 gives 70). Other idioms keep their padding, and any exception is
        /// swallowed.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double dLeftRight = 0;

                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        dLeftRight = (width - 500) / 2;

                        stackImages.Padding = new Thickness(dLeftRight, 10, dLeftRight, 15);
                    }
                    else
                    {
                        dLeftRight = (width * 5 / 100);
                        stackImages.Padding = new Thickness(dLeftRight, 10, dLeftRight, 15);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        dLeftRight = (width * 5 / 100);
                        stackImages.Padding = new Thickness(dLeftRight, 10, dLeftRight, 15);
                    }
                    else
                    {
                        dLeftRight = (width * 10 / 100);
                        stackImages.Padding = new Thickness(dLeftRight, 10, dLeftRight, 15);
                    }
                }

                base.OnSizeAllocated(width, height); //must be called
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// SelectedIndex is -1 when the picker has no selection, so no conversion is attempted
        /// then.
        /// </summary>
        private void PickerShippedUnitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerShippedUnitList.SelectedIndex != -1)
            {
                CalculateMainAmount();
            }
        }

        /// <summary>
        /// Converts the typed quantity from the picker's unit to the order line's unit and shows
        /// the result in lblShippedAmount. If either unit is not found, a short message is shown
        /// and the label keeps its old value.
        /// </summary>
        void CalculateMainAmount()
        {
            if (_TempLine != null)
            {
                using (StockLocalDB _StockLocalDB = new StockLocalDB())
                {
                    // The order unit is looked up by the line's current UNIT_NAME. Save replaces
                    // UNIT_NAME from lblOrderUnit only after this has run.
                    var _OrderUnit = _StockLocalDB.GetStockUnit(_TempLine.STOCKREF, _TempLine.UNIT_NAME);

                    if (_OrderUnit == null)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.StockUnitsNotFoundMessage);
                        return;
                    }

                    var PickerSelected = (PickerShippedUnitList.SelectedItem == null) ? "" : PickerShippedUnitList.SelectedItem.ToString();

                    // This entry is a reference into `_StockUnits`, so setting a zero factor to 1
                    // below also changes that list for later handlers such as the serial/lot tap.
                    var _ShippedUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == PickerSelected);

                    if (_ShippedUnit == null)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.StockUnitsNotFoundMessage);
                        return;
                    }

                    // Zero factors are replaced with 1 so the division below cannot divide by
                    // zero.
                    _OrderUnit.UINFO1 = _OrderUnit.UINFO1 == 0 ? 1 : _OrderUnit.UINFO1;

                    _OrderUnit.UINFO2 = _OrderUnit.UINFO2 == 0 ? 1 : _OrderUnit.UINFO2;


                    _ShippedUnit.UINFO1 = _ShippedUnit.UINFO1 == 0 ? 1 : _ShippedUnit.UINFO1;

                    _ShippedUnit.UINFO2 = _ShippedUnit.UINFO2 == 0 ? 1 : _ShippedUnit.UINFO2;


                    double SHP_AMOUNT = string.IsNullOrWhiteSpace(txtDeliveryAmount.Text) ? 0 : sData.convertDoubleFromString(txtDeliveryAmount.Text);

                    // Each unit's ratio is UINFO2 / UINFO1, and the quantity is scaled by shipped
                    // ratio over order ratio. For example, an order unit of 1 and 12 with a
                    // shipped unit of 1 and 1 turns 24 typed into 2.
                    double MainAmount = (SHP_AMOUNT * (double)_ShippedUnit.UINFO2 / (double)_ShippedUnit.UINFO1) / ((double)_OrderUnit.UINFO2 / (double)_OrderUnit.UINFO1);

                    // Formatted with the app's configured number of unit decimals.
                    string str = sData.convertStringFromDouble(sData.UnitDecimal(), MainAmount);

                    lblShippedAmount.Text = str;
                }

            }
        }

        /// <summary>
        /// Typing straight into the quantity box does not go through the steppers, so leaving the
        /// box recalculates the converted amount.
        /// </summary>
        private void txtDeliveryAmount_Unfocused(object sender, FocusEventArgs e)
        {
            CalculateMainAmount();
        }
    }
}
