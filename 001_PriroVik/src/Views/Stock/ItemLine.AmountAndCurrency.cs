/*
 * Handlers for the stock line page that turn the typed amount and prices into derived values and
 * open serial or lot pickers. Quantities entered in the selected unit are scaled by that unit's
 * UINFO2/UINFO1 ratio, both for the main-amount label and for the amount handed to the serial or
 * lot popup. The popup shown depends on the active fiche's TRCODE. For most codes, a serial list
 * is fetched and pre-marked with the entries already held in _SerialNumbers. Price fields hold a
 * local price, a foreign currency price and a rate. Unfocus handlers chain the conversion helpers
 * so each of these stays consistent with the others, and every pass ends by recomputing the net
 * price from the gross price.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Currency;
using PriroVik.Worker.Stock;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    public partial class ItemLine : CustomControls.mContentPage
    {  
        /// <summary>
        /// Runs on the main thread because it reads pickers and text boxes and pushes popups. Each
        /// TRCODE branch, and the purchase branch's unit lookup, opens a popup only when all of its
        /// lookups succeed. When a fiche has Source 3, when no fiche is active, or when no serial
        /// list comes back, the indicator is simply shown and hidden again.
        /// </summary>
        void frameSeriLotTapped_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
                {
                    // One manager instance serves the whole handler, including the awaited fetches
                    // inside the branches, and is disposed when the handler finishes.
                    using (wStockManager sm = new wStockManager())
                    {
                        sData.showIndicator(indicator);

                        // The warehouse is matched by its displayed name against _WarehouseList,
                        // so an empty selection yields "" and finds no match.
                        string WarehouseText = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
                        if (sData.ActiveFiche != null)
                        {
                            var ActiveFiche = sData.ActiveFiche;
                            string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();

                            double Amount = 0;
                            // Purchase-side codes pass the current _SerialNumbers straight to the
                            // popup, with no fetch from the manager.
                            if (ActiveFiche.TRCODE == 1 || ActiveFiche.TRCODE == 26)
                            {
                                if (ActiveFiche.Source != 3)
                                {
                                    // Units are looked up by display name. If no unit matches, no
                                    // popup opens and the amount stays 0.
                                    var unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
                                    if (unit != null)
                                    {
                                        // The zero guard is written back into the cached unit
                                        // object, so later lookups of this unit see 1 rather than
                                        // 0.
                                        unit.UINFO1 = unit.UINFO1 == 0 ? 1 : unit.UINFO1;
                                        // Example: with 3 typed, UINFO2 = 12 and UINFO1 = 1, the
                                        // amount sent to the popup is 3 × 12 / 1 = 36.
                                        Amount = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                                        Amount *= unit.UINFO2 / unit.UINFO1;//ürünün birim miktarı

                                        await Task.Delay(50);
                                        // TRACKTYPE chooses between the serial popup and the lot
                                        // popup. Any value other than Serial falls through to the
                                        // lot popup.
                                        if (_StockCard.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial)
                                        {
                                            await Navigation.PushPopupAsync(new StockSerialNumbersForPurch(_SerialNumbers, Amount, _StockCard.LOGICALREF, _StockCard.TRACKTYPE));
                                        }
                                        else
                                        {
                                            await Navigation.PushPopupAsync(new StockLotNumbersForPurch(_SerialNumbers, Amount, _StockCard.LOGICALREF, _StockCard.TRACKTYPE));
                                        }
                                    }
                                }
                            }
                            else if (ActiveFiche.TRCODE == 6)
                            {
                                if (ActiveFiche.Source != 3)
                                {
                                    // If the selected warehouse name is not found, 0 is sent as
                                    // the warehouse reference.
                                    int wareRefNr = 0;
                                    var selectedItem = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(z => z.NAME == WarehouseText);
                                    if (selectedItem != null) wareRefNr = selectedItem.NR;

                                    // The fetched list is what the popup edits, so existing
                                    // selections must be copied onto it before it is shown.
                                    var sendSerialNrs = await sm.StockSerialNumberListForSales(_StockCard.LOGICALREF, _StockCard.TRACKTYPE, wareRefNr);
                                    if (sendSerialNrs != null && sendSerialNrs.Count > 0)
                                    {
                                        // An entry counts as already chosen only when CODE, SLREF,
                                        // REM_AMOUNT and SOURCE_LINEREF all match. The popup then
                                        // opens with IS_SELECTED set and the earlier DELV_AMOUNT
                                        // restored.
                                        if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                        {
                                            for (int i = 0; i < sendSerialNrs.Count; i++)
                                            {
                                                var serial = sendSerialNrs[i];
                                                var temp = _SerialNumbers.FirstOrDefault(f => f.CODE == serial.CODE && f.SLREF == serial.SLREF && f.REM_AMOUNT == serial.REM_AMOUNT && f.SOURCE_LINEREF == serial.SOURCE_LINEREF);
                                                if (temp != null)
                                                {
                                                    serial.IS_SELECTED = true;
                                                    serial.DELV_AMOUNT = temp.DELV_AMOUNT;
                                                }
                                            }
                                        }

                                        // The amount is scaled only after the list is fetched and
                                        // marked, so a missing unit still leaves the fetched list
                                        // unused and opens no popup.
                                        var unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
                                        if (unit != null)
                                        {
                                            unit.UINFO1 = unit.UINFO1 == 0 ? 1 : unit.UINFO1;
                                            Amount = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                                            Amount *= unit.UINFO2 / unit.UINFO1;//ürünün birim miktarı
                                            
                                            await Task.Delay(50);
                                            if (_StockCard.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial)
                                            {
                                                await Navigation.PushPopupAsync(new StockSerialNumbersForSales(sendSerialNrs, Amount));
                                            }
                                            else
                                            {
                                                // The third argument is false here and in the TRCODE
                                                // 7/8 branch, and true only in the TRCODE 2/3
                                                // branch.
                                                await Navigation.PushPopupAsync(new StockLotNumbersForSales(sendSerialNrs, Amount, false));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (ActiveFiche.TRCODE == 2 || ActiveFiche.TRCODE == 3)
                            {
                                if (ActiveFiche.Source != 3)
                                {
                                    // This branch keys the fetch on the fiche's CustomerID instead
                                    // of a warehouse reference.
                                    var custRefNr = ActiveFiche.CustomerID;
                                    var sendSerialNrs = await sm.GetStockSerialNumberForSalesReturns(_StockCard.LOGICALREF, _StockCard.TRACKTYPE, custRefNr);
                                    if (sendSerialNrs != null && sendSerialNrs.Count > 0)
                                    {
                                        if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                        {
                                            for (int i = 0; i < sendSerialNrs.Count; i++)
                                            {
                                                var serial = sendSerialNrs[i];
                                                // Unlike the other sales branches, the match ignores
                                                // SOURCE_LINEREF, so CODE, SLREF and REM_AMOUNT are
                                                // enough to restore a selection.
                                                var temp = _SerialNumbers.FirstOrDefault(f => f.CODE == serial.CODE && f.SLREF == serial.SLREF && f.REM_AMOUNT == serial.REM_AMOUNT);
                                                if (temp != null)
                                                {
                                                    serial.IS_SELECTED = true;
                                                    serial.DELV_AMOUNT = temp.DELV_AMOUNT;
                                                }
                                            }
                                        }

                                        var unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
                                        if (unit != null)
                                        {
                                            unit.UINFO1 = unit.UINFO1 == 0 ? 1 : unit.UINFO1;
                                            Amount = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                                            Amount *= unit.UINFO2 / unit.UINFO1;//ürünün birim miktarı
                                            
                                            await Task.Delay(50);  
                                            if (_StockCard.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial)
                                            {
                                                await Navigation.PushPopupAsync(new StockSerialNumbersForSales(sendSerialNrs, Amount));
                                            }
                                            else
                                            {
                                                await Navigation.PushPopupAsync(new StockLotNumbersForSales(sendSerialNrs, Amount, true));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (ActiveFiche.TRCODE == 7 || ActiveFiche.TRCODE == 8)
                            {
                                if (ActiveFiche.Source != 3)
                                {
                                    int wareRefNr = 0;
                                    var selectedItem = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(z => z.NAME == WarehouseText);
                                    if (selectedItem != null) wareRefNr = selectedItem.NR;

                                    // The same warehouse-based fetch and four-field matching as
                                    // the TRCODE 6 branch are repeated here for codes 7 and 8.
                                    var sendSerialNrs = await sm.StockSerialNumberListForSales(_StockCard.LOGICALREF, _StockCard.TRACKTYPE, wareRefNr);
                                    if (sendSerialNrs != null && sendSerialNrs.Count > 0)
                                    {
                                        if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                        {
                                            for (int i = 0; i < sendSerialNrs.Count; i++)
                                            {
                                                var serial = sendSerialNrs[i];
                                                var temp = _SerialNumbers.FirstOrDefault(f => f.CODE == serial.CODE && f.SLREF == serial.SLREF && f.REM_AMOUNT == serial.REM_AMOUNT && f.SOURCE_LINEREF == serial.SOURCE_LINEREF);
                                                if (temp != null)
                                                {
                                                    serial.IS_SELECTED = true;
                                                    serial.DELV_AMOUNT = temp.DELV_AMOUNT;
                                                }
                                            }
                                        }

                                        var unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
                                        if (unit != null)
                                        {
                                            unit.UINFO1 = unit.UINFO1 == 0 ? 1 : unit.UINFO1;
                                            Amount = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                                            Amount *= unit.UINFO2 / unit.UINFO1;//ürünün birim miktarı

                                            await Task.Delay(50);
                                            if (_StockCard.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial)
                                            {
                                                await Navigation.PushPopupAsync(new StockSerialNumbersForSales(sendSerialNrs, Amount));
                                            }
                                            else
                                            {
                                                await Navigation.PushPopupAsync(new StockLotNumbersForSales(sendSerialNrs, Amount, false));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The indicator is hidden here only after every awaited popup push in the
                        // taken branch has returned.
                        sData.hideIndicator(indicator);
                    }
                });
        }

        /// <summary>
        /// Each tap flips the contract toggle and switches the line label between the upper-cased
        /// contract-number text and the explanation text.
        /// </summary>
        void frameContract_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                rbContract.IsToggled = !rbContract.IsToggled;
                lblLineExplain.Text = rbContract.IsToggled ? lngStock.ContractNo.ToUpper() : lngCommon.Explanation.ToUpper();
            });
        }

        /// <summary>
        /// Leaving the amount box refreshes the main-amount label from the current unit.
        /// </summary>
        void txtAmount_Unfocused(object sender, FocusEventArgs e)
        {
            CalculateMainAmount();
        }

        /// <summary>
        /// Unlike the popup path, this guards UINFO1 only locally and leaves the cached unit
        /// unchanged. Example: 5 typed, UINFO2 = 6, UINFO1 = 0 gives 5 × 6 / 1 = 30. Nothing is
        /// written when no unit matches the picker text.
        /// </summary>
        void CalculateMainAmount()
        {
            string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
            var unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
            if (unit != null)
            {
                double Amount = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                double amount = Amount * unit.UINFO2 / (unit.UINFO1 == 0 ? 1 : unit.UINFO1);
                lblMainAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), amount);
            }
        }

        /// <summary>
        /// These flags are raised on focus and cleared by the matching unfocus handlers after their
        /// recalculation runs.
        /// </summary>
        void TxtLinePrice_Focused(object sender, FocusEventArgs e)
        {
            GrossPriceFocused = true;
        }

        void TxtLineNetPrice_Focused(object sender, FocusEventArgs e)
        {
            NetPriceFocused = true;
        }

        /// <summary>
        /// Gross price edits flow outward: the currency price is derived from the local price, and
        /// then the net price is derived.
        /// </summary>
        void txtLinePrice_Unfocused(object sender, FocusEventArgs e)
        {
            CalculateFromLocalCurrency();
            GrossPriceFocused = false;
        }

        /// <summary>
        /// The foreign price first sets the local price, and the local pass then re-derives the
        /// currency price from the rounded local value. The shown currency price can therefore
        /// shift slightly after a round trip.
        /// </summary>
        void txtForeignCurrency_Unfocused(object sender, FocusEventArgs e)
        {
            CalculateFromForeignCurrency();
            CalculateFromLocalCurrency();
        }

        /// <summary>
        /// The net price is first pushed back into the gross price. The local-currency pass then
        /// recomputes the net from that gross, so all three fields agree.
        /// </summary>
        void txtLineNetPrice_Unfocused(object sender, FocusEventArgs e)
        {
            GrossPriceFromNetPrice();
            CalculateFromLocalCurrency();
            NetPriceFocused = false;
        }

        void txtLineDisc_Unfocused(object sender, FocusEventArgs e)
        {
            CalculateFromLocalCurrency();
        }

        /// <summary>
        /// The manager is disposed after the detail call returns, with the page's navigation and
        /// indicator passed in.
        /// </summary>
        async void imgDetail_Tapped(object sender, EventArgs e)
        {
            using (wStockManager sm = new wStockManager())
            {
                await sm.CardDetailInfo(_StockCard, Navigation, indicator, null);
            }
        }

        /// <summary>
        /// Selection changes raised before isPageLoaded is set, or with no selection (index -1),
        /// are ignored.
        /// </summary>
        void PickerCurrencyCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isPageLoaded && PickerCurrencyCode.SelectedIndex != -1)
            {
                string CurrencyCode = PickerCurrencyCode.SelectedItem.ToString();

                using (CurrencyLocalDB cDb = new CurrencyLocalDB())
                {
                    if (!string.IsNullOrWhiteSpace(CurrencyCode))
                    {
                        // The rate is read from the local currency store for today's date only.
                        var rate = cDb.GetCurrencyRate(DateTime.Now.Date, CurrencyCode);
                        txtLineCurrencyRate.Text = sData.convertStringFromDouble("N4", rate);
                    }
                    else
                    {
                        // A blank code clears both currency fields and puts the picker back on the
                        // default currency code.
                        txtLineCurrencyPrice.Text = "0";
                        txtLineCurrencyRate.Text = "0";
                        PickerCurrencyCode.SelectedItem = _General.DefaultCurrencyCode;
                    }

                    CalculateFromLocalCurrency();
                }
            }
        }

        /// <summary>
        /// The picker is dropped out of focus at once unless the fiche's LINEEXCTYP is
        /// Ref_Currency.
        /// </summary>
        void PickerCurrencyCode_Focused(object sender, FocusEventArgs e)
        {
            if (_CurrentFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Ref_Currency)
            {
                // Even for Ref_Currency, a logged-in user without ChangePrice cannot keep focus.
                // With no active user, the picker stays usable.
                if (sData.ActiveUser != null && !_Auth.ChangePrice)
                {
                    PickerCurrencyCode.Unfocus();
                }
            }
            else
            {
                PickerCurrencyCode.Unfocus();
            }
        }

        /// <summary>
        /// Derives the local price from the currency price and rate. With no currency selected,
        /// both currency fields are zeroed.
        /// </summary>
        void CalculateFromForeignCurrency()
        {
            string CurrencyCode = PickerCurrencyCode.SelectedItem == null ? "" : PickerCurrencyCode.SelectedItem.ToString();
            if (!string.IsNullOrWhiteSpace(CurrencyCode))
            {
                // CHECK AND CALCULATE PRICE FROM FOREIGN CURRENCY
                double Price = 0;
                double Rate = string.IsNullOrWhiteSpace(txtLineCurrencyRate.Text) ? 0 : sData.convertDoubleFromString(txtLineCurrencyRate.Text);
                double CurrencyPrice = string.IsNullOrWhiteSpace(txtLineCurrencyPrice.Text) ? 0 : sData.convertDoubleFromString(txtLineCurrencyPrice.Text);
                // A zero or negative rate leaves every field untouched in this method.
                if (Rate > 0)
                {
                    if (CurrencyPrice > 0)
                    {
                        // Example: currency price 25 at rate 4 gives a local price of 100. All
                        // three fields are then rewritten in their display formats.
                        Price = CurrencyPrice * Rate;
                        txtLinePrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), Price);
                        txtLineCurrencyPrice.Text = sData.convertStringFromDouble(sData.CurrencyDecimal(), CurrencyPrice);
                        txtLineCurrencyRate.Text = sData.convertStringFromDouble("N4", Rate);
                    }
                    else
                    {
                        // With no currency price entered, an existing local price is used to
                        // derive it instead, through the local-currency pass.
                        Price = string.IsNullOrWhiteSpace(txtLinePrice.Text) ? 0 : sData.convertDoubleFromString(txtLinePrice.Text);
                        if (Price > 0)
                            CalculateFromLocalCurrency();
                    }
                }
            }
            else
            {
                txtLineCurrencyRate.Text = "0";
                txtLineCurrencyPrice.Text = "0";
            }
        }

        /// <summary>
        /// Derives the currency price from the local price and rate. It is the common end point of
        /// every price and discount edit.
        /// </summary>
        void CalculateFromLocalCurrency()
        {
            string CurrencyCode = PickerCurrencyCode.SelectedItem == null ? "" : PickerCurrencyCode.SelectedItem.ToString();
            if (!string.IsNullOrWhiteSpace(CurrencyCode))
            {
                // CHECK AND CALCULATE PRICE FROM LOCAL CURRENCY //
                double Price = string.IsNullOrWhiteSpace(txtLinePrice.Text) ? 0 : sData.convertDoubleFromString(txtLinePrice.Text);
                double Rate = string.IsNullOrWhiteSpace(txtLineCurrencyRate.Text) ? 0 : sData.convertDoubleFromString(txtLineCurrencyRate.Text);
                double totalPrice = 0;
                // With no positive rate the currency price is shown as 0, but the local price is
                // kept.
                if (Rate > 0)
                {
                    // Example: local price 100 at rate 4 gives a currency price of 25.
                    totalPrice = Price / Rate;//local currency / rate
                    txtLineCurrencyPrice.Text = sData.convertStringFromDouble(sData.CurrencyDecimal(), totalPrice);
                    txtLineCurrencyRate.Text = sData.convertStringFromDouble("N4", Rate);
                    txtLinePrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), Price);
                }
                else
                {
                    txtLineCurrencyPrice.Text = "0";
                }
            }
            else
            {
                // A blank currency code zeroes both currency fields and restores the default code,
                // as the picker handler does.
                txtLineCurrencyPrice.Text = "0";
                txtLineCurrencyRate.Text = "0";
                PickerCurrencyCode.SelectedItem = _General.DefaultCurrencyCode;
            }

            // This runs on every path, including the blank-currency and zero-rate cases, so the
            // net price always follows the current gross price.
            NetPriceFromGrossPrice();
        }
    }
}
