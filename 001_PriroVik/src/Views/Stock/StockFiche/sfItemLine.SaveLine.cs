/*
 * Saves and edits one stock line on the sfItemLine page. SaveLine copies the screen's amount,
 * unit, price, variant and serial fields onto the bound eTempStockLine, has wStockFicheManager
 * check it, stores the checked line through StockFicheLocalDB and closes the page. The tap
 * handlers open the serial/lot and variant popups, whose choices come back through the
 * MessagingCenter subscriptions made in OnAppearing. The unit picker handler recomputes the
 * main-unit amount, the balance and the price. Quantities move to the main unit as amount × UINFO2
 * ÷ UINFO1, and some handlers set a zero UINFO1 or UINFO2 to 1 directly on the shared unit
 * objects.
 */
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Currency;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.Stock;
using MobileLanguages.Language;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Stock;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockFiche
{
    public partial class sfItemLine : CustomControls.mContentPage
    {
        private async void SaveLine()
        {
            // Refreshes lblMainAmount first, because the UseOnlyMainUnit branch below reads AMOUNT
            // back from that label.
            CalculateMainAmount();
            await Task.Delay(50);
            // The save image stays hidden while the save runs; each failure or cancelled-warning
            // path below shows it again, while success leaves the page.
            imgSaveTempLine.IsVisible = false;
            // BindingContext is the _TempLine set in the constructor, so every assignment below
            // writes straight onto the line object the page was given.
            eTempStockLine TemLine = (BindingContext as eTempStockLine);
            TemLine.PRICE = 0;
            // A description longer than 150 characters is cut to its first 149; anything shorter
            // is kept as it is.
            TemLine.LINEEXP = TemLine.LINEEXP.Length > 150 ? TemLine.LINEEXP.Substring(0, 149) : TemLine.LINEEXP;
            TemLine.TRACKTYPE = _StockCard.TRACKTYPE;
            TemLine.LINETYPE = 0;
            // Stores the label text built from the chosen codes, each followed by two spaces, e.g.
            // "A1  B2  ".
            TemLine.SERIAL_NUMBERS = lblSerialNumbers.Text;
            TemLine.PRICE = String.IsNullOrWhiteSpace(txtLinePrice.Text) ? 0 : sData.convertDoubleFromString(txtLinePrice.Text);
            // Variant fields are reset to none and filled below only for a configurable card
            // (CANCONFIGURE 1) with a loaded variant list and a non-blank variant label.
            TemLine.VARIANTREF = 0;
            TemLine.VARIANTCODE = "";
            #region Variant

            if (_Variants != null && _StockCard.CANCONFIGURE == 1 && !String.IsNullOrWhiteSpace(lblVariant.Text))
            {
                // Matches on the DETAIL text that the popVariant message wrote into lblVariant; if
                // no variant has that text, the line is saved without a variant.
                eStockVariant variant = _Variants.FirstOrDefault(c => c.DETAIL == lblVariant.Text);
                TemLine.VARIANTREF = variant != null ? variant.LOGICALREF : 0; ;
                TemLine.VARIANTCODE = variant != null ? variant.DETAIL : "";
            }

            #endregion Variant

            #region SetUnitInfo!

            // The unit is found by the picker's displayed name; if no unit matches, none of the
            // unit fields below change and they keep their earlier values.
            String UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
            eStockUnit stockUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
            if (stockUnit != null)
            {
                // The SECOND_ unit fields record the chosen unit in both modes.
                TemLine.SECOND_UINFO1 = stockUnit.UINFO1;
                TemLine.SECOND_UINFO2 = stockUnit.UINFO2;
                TemLine.SECOND_UNIT_NAME = stockUnit.NAME;
            }

            // In UseOnlyMainUnit mode AMOUNT is the main-unit quantity and SECOND_AMOUNT the typed
            // one; e.g. 3 typed in a unit with UINFO1=1, UINFO2=12 saves SECOND_AMOUNT 3 and
            // AMOUNT 36.
            if (_General.UseOnlyMainUnit)
            {
                TemLine.AMOUNT = String.IsNullOrWhiteSpace(lblMainAmount.Text) ? 0 : sData.convertDoubleFromString(lblMainAmount.Text);
                TemLine.SECOND_AMOUNT = String.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
            }
            else
            {
                // Otherwise the typed quantity is the line's amount in its own unit, both amounts
                // are equal, and the line's unit fields switch to the chosen unit.
                TemLine.AMOUNT = String.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                TemLine.SECOND_AMOUNT = TemLine.AMOUNT;
                if (stockUnit != null)
                {
                    TemLine.UINFO1 = stockUnit.UINFO1;
                    TemLine.UINFO2 = stockUnit.UINFO2;
                    TemLine.UNIT_NAME = stockUnit.NAME;
                    TemLine.UOMREF = stockUnit.UOMREF;
                    TemLine.USREF = stockUnit.USREF;
                }
            }

            #endregion SetUnitInfo!

            using (wStockFicheManager vf = new wStockFicheManager())
            {
                #region StockManaged

                using (StockFicheLocalDB fm = new StockFicheLocalDB())
                {
                    // The result carries IsSucceeded with a Message, an optional IsWarning with
                    // WarningMessage, and in ReturnData the line to store; the chosen serials and
                    // the update flag go along with the card.
                    var saveOperationResult = await vf.PrepareTempLineForSave(_StockCard, TemLine, _isUpdate, _SerialNumbers);

                    // On failure nothing is stored: the save image returns, the error sound plays
                    // only in quick mode, and the message is shown.
                    if (!saveOperationResult.IsSucceeded)
                    {
                        imgSaveTempLine.IsVisible = true;
                        if (_QuickProcess)
                            errorSound.Play();

                        await DisplayAlert(lngCommon.Error, saveOperationResult.Message, lngCommon.OK);
                        return;
                    }
                    else if (saveOperationResult.IsWarning)
                    {
                        if (_QuickProcess)
                            errorSound.Play();

                        // The user can go on (true) or cancel; cancelling restores the save image
                        // and stores nothing.
                        bool warningResult = await DisplayAlert(lngCommon.Warning, saveOperationResult.WarningMessage, lngCommon.Continue, lngCommon.Cancel);
                        if (!warningResult)
                        {
                            imgSaveTempLine.IsVisible = true;
                            return;
                        }
                    }
                    // The line from ReturnData is stored rather than TemLine, and the same result
                    // variable is reused as the out parameter, so the checks below test the
                    // storage outcome.
                    var returnedObject = saveOperationResult.ReturnData as eTempStockLine;
                    fm.AddOrUpdateStockFicheLine(returnedObject, _SerialNumbers, _isUpdate, out saveOperationResult);
                    if (saveOperationResult.IsSucceeded)
                    {
                        // The page is popped before the toast and sound, so they come after this
                        // page has left.
                        await Navigation.PopAsync(true); ;
                        if (_isUpdate)
                            sData.ShortMessage(lngStockMessage.UpdateSuccessMessage);
                        else
                            sData.ShortMessage(lngStockMessage.AddSuccessMessage);

                        if (_QuickProcess)
                            successSound.Play();

                        return;
                    }
                    else
                    {
                        // A storage failure shows the generic operation error, not the storage
                        // result's Message.
                        if (_QuickProcess)
                            errorSound.Play();

                        imgSaveTempLine.IsVisible = true;
                        await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage, lngCommon.OK);
                    }
                }
                #endregion StockManaged
            }
        }

        /// <summary>
        /// Opens the serial or lot picker for the active fiche; nothing happens when no fiche is
        /// active or its TRCODE is none of 25, 12, 50, 13 or 200.
        /// </summary>
        private void frameSeriLotTapped_Tapped(object sender, EventArgs e)
        {
            if (sData.ActiveFiche != null)
            {
                if (sData.ActiveFiche.TRCODE == 25 || sData.ActiveFiche.TRCODE == 12)
                {//Perakende | Toptan Satış
                    // Runs on the main thread, where the busy indicator and popups are shown.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        using (wStockManager sm = new wStockManager())
                        {
                            sData.showIndicator(indicator);
                            int DepotNR = sData.ActiveFiche.WarehouseNR;
                            // Loads the serials or lots on hand for this card and tracking type in
                            // the fiche's warehouse; an empty or null list opens no popup.
                            List<eStockSerialNumber> serialList = await sm.StockSerialNumberListForSales(_StockCard.LOGICALREF, _StockCard.TRACKTYPE, DepotNR);
                            if (serialList != null && serialList.Count > 0)
                            {
                                // Entries already chosen for this line are pre-marked: a fetched
                                // entry counts as chosen only if CODE, SLREF, REM_AMOUNT and
                                // SOURCE_LINEREF all match, and it then takes over the chosen
                                // DELV_AMOUNT.
                                if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                {
                                    for (int i = 0; i < serialList.Count; i++)
                                    {
                                        eStockSerialNumber serial = serialList[i];
                                        eStockSerialNumber Match = _SerialNumbers.FirstOrDefault(f => f.CODE == serial.CODE && f.SLREF == serial.SLREF && f.REM_AMOUNT == serial.REM_AMOUNT && f.SOURCE_LINEREF == serial.SOURCE_LINEREF);
                                        if (Match != null)
                                        {
                                            serial.IS_SELECTED = true;
                                            serial.DELV_AMOUNT = Match.DELV_AMOUNT;
                                        }
                                    }
                                }

                                String UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
                                var stockUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
                                if (stockUnit != null)
                                {
                                    double Amount = !String.IsNullOrWhiteSpace(txtAmount.Text) ? Convert.ToDouble(txtAmount.Text) : 0;
                                    // The typed quantity goes to the popup in the main unit, e.g.
                                    // 2 in a unit with UINFO1=1, UINFO2=6 passes 12; when no unit
                                    // matches the picker text, no popup opens.
                                    Amount = Amount * stockUnit.UINFO2 / stockUnit.UINFO1;
                                    await Task.Delay(50);
                                    // Serial-tracked cards get the serial popup; any other
                                    // tracking type gets the lot popup.
                                    if (_StockCard.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial) // Seri
                                        await Navigation.PushPopupAsync(new StockSerialNumbersForSales(serialList, Amount));
                                    else
                                        await Navigation.PushPopupAsync(new StockLotNumbersForSales(serialList, Amount, false));
                                }
                            }
                            // The indicator is hidden whether or not a popup was opened.
                            sData.hideIndicator(indicator);
                        }
                    });
                }
                else if (sData.ActiveFiche.TRCODE == 50 || sData.ActiveFiche.TRCODE == 13 || sData.ActiveFiche.TRCODE == 200)
                {//Perakende | Toptan Alış
                    // These codes fetch no list: the popups get the line's current _SerialNumbers,
                    // possibly null, plus the card's reference and tracking type; choices return
                    // through the purchase subscriptions in OnAppearing.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        using (wStockManager sm = new wStockManager())
                        {
                            sData.showIndicator(indicator);

                            String UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
                            var stockUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
                            if (stockUnit != null)
                            {
                                double Amount = !String.IsNullOrWhiteSpace(txtAmount.Text) ? Convert.ToDouble(txtAmount.Text) : 0;
                                Amount = Amount * stockUnit.UINFO2 / stockUnit.UINFO1;
                                await Task.Delay(50);
                                if (_StockCard.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial) // Seri
                                    await Navigation.PushPopupAsync(new StockSerialNumbersForPurch(_SerialNumbers, Amount, _StockCard.LOGICALREF, _StockCard.TRACKTYPE));
                                else
                                    await Navigation.PushPopupAsync(new StockLotNumbersForPurch(_SerialNumbers, Amount, _StockCard.LOGICALREF, _StockCard.TRACKTYPE));
                            }
                            sData.hideIndicator(indicator);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Reacts to a new unit: recomputes the main amount, refreshes the balance and, outside
        /// UseOnlyMainUnit mode, moves the line to that unit and reprices it; index -1 (no
        /// selection) is ignored.
        /// </summary>
        private void PickerUnitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerUnitList.SelectedIndex != -1)
            {
                // Indexes _StockUnits by picker position, which depends on the constructor adding
                // picker items in the same order as _StockUnits.
                eStockUnit stockUnit = _StockUnits == null ? null : _StockUnits[PickerUnitList.SelectedIndex];
                if (stockUnit != null)
                {
                    // A zero UINFO1 becomes 1 on the shared unit object itself, so the division
                    // below cannot divide by zero and the change stays in _StockUnits.
                    stockUnit.UINFO1 = stockUnit.UINFO1 == 0 ? 1 : stockUnit.UINFO1;
                    double Amount = (String.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text)) * stockUnit.UINFO2 / stockUnit.UINFO1;
                    lblMainAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), Amount);

                    // GetBalance shows the stock in the newly selected unit, so it must run after
                    // every unit change.
                    GetBalance(_TempLine.STOCKREF, _TempLine.SOURCEINDEX);

                    // In UseOnlyMainUnit mode the line keeps its main unit and price; otherwise
                    // its unit fields change (zero factors stored as 1) and BARCODE is replaced
                    // only when the unit has one.
                    if (!_General.UseOnlyMainUnit)
                    {
                        using (wStockFicheManager wm = new wStockFicheManager())
                        {
                            _TempLine.USREF = stockUnit.USREF;
                            _TempLine.UOMREF = stockUnit.UOMREF;
                            _TempLine.UINFO1 = stockUnit.UINFO1 == 0 ? 1 : stockUnit.UINFO1;
                            _TempLine.UINFO2 = stockUnit.UINFO2 == 0 ? 1 : stockUnit.UINFO2;
                            _TempLine.UNIT_NAME = stockUnit.NAME;
                            if (!String.IsNullOrWhiteSpace(stockUnit.BARCODE))
                                _TempLine.BARCODE = stockUnit.BARCODE;

                            // GetPrice picks from the card's price list for the line's new unit;
                            // SetItemPrice then writes the result into txtLinePrice.
                            eStockPrice price = wm.GetPrice(_StockPrice, _TempLine);
                            SetItemPrice(price);
                        }
                    }
                }
            }
        }

        private void txtSecondAmount_Unfocused(object sender, FocusEventArgs e)
        {
            // Keeps lblMainAmount in step once the quantity field loses focus.
            CalculateMainAmount();
        }

        /// <summary>
        /// Writes a price record into txtLinePrice, converted to the line's unit and to the default
        /// currency; a null price leaves the field unchanged.
        /// </summary>
        private void SetItemPrice(eStockPrice price)
        {
            Double Price = 0;
            if (price != null)
            {
                Price = price.PRICE;
                eStockUnit unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(x => x.UOMREF == price.UOMREF);
                // Unit conversion happens only when the price's unit (matched by UOMREF) differs
                // from the line's unit; zero factors on that unit are set to 1 in place.
                if (unit != null && _TempLine.UOMREF != unit.UOMREF)
                {
                    unit.UINFO1 = unit.UINFO1 == 0 ? 1 : unit.UINFO1;
                    unit.UINFO2 = unit.UINFO2 == 0 ? 1 : unit.UINFO2;
                    // The branch is chosen by comparing factors; e.g. price 24 in a unit with
                    // UINFO1=1, UINFO2=12 and a line unit with 1 and 1 takes the second branch: 24
                    // ÷ (12×1) × (1×1) = 2.
                    if (unit.UINFO1 > unit.UINFO2)
                        Price = Price * (unit.UINFO2 * unit.UINFO1) * (_TempLine.UINFO2 * _TempLine.UINFO1);
                    else if (unit.UINFO2 > unit.UINFO1)
                        Price = Price / (unit.UINFO2 * unit.UINFO1) * (_TempLine.UINFO2 * _TempLine.UINFO1);
                    else if (_TempLine.UINFO2 > _TempLine.UINFO1)
                        Price = Price * (_TempLine.UINFO2 * _TempLine.UINFO1) * (unit.UINFO2 * unit.UINFO1);
                    else
                        Price = Price / (_TempLine.UINFO2 * _TempLine.UINFO1) * (unit.UINFO2 * unit.UINFO1);
                }
                // Written before the currency check, so a price in currency 0 or the default
                // currency is shown as converted above.
                txtLinePrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), Price);
                if (price.CURRENCY != 0 && price.CURRENCY != _General.DefaultCurrencyNo)
                {
                    using (CurrencyLocalDB cm = new CurrencyLocalDB())
                    {
                        // A foreign-currency price is multiplied by today's rate from the local
                        // currency table; a zero rate shows a message and sets the price to "0".
                        Double churrencyRate = cm.GetCurrencyRate(DateTime.Now.Date, price.CURRENCY);
                        if (churrencyRate == 0)
                        {
                            sData.ShortMessage(lngCommon.ExchangeRatesNotFound);
                            txtLinePrice.Text = "0";
                            return;
                        }
                        txtLinePrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), Price * churrencyRate);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the card's variants and opens popVariants when there are any; the choice returns
        /// through the "popVariant" message, which fills lblVariant, and SaveLine maps that text
        /// back to a variant.
        /// </summary>
        private async void frameVariantTapped_Tapped(object sender, EventArgs e)
        {
            using (wStockManager w = new wStockManager())
            {
                await Task.Delay(50);
                sData.showIndicator(indicator);
                List<eStockVariant> variantList = await w.StockVariantList(_StockCard.LOGICALREF);
                if (variantList != null && variantList.Count > 0)
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new popVariants(variantList));
                }
                await Task.Delay(50);
                // The indicator is hidden also when no variants came back.
                sData.hideIndicator(indicator);
            }
        }
    }
}
