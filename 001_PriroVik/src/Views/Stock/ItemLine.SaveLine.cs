/*
 * Saves one item line from the edit page, and fills the page back in from a stored line. The save
 * handler first settles any pending gross or net price edit. It then copies every input control
 * into the bound eTempItemLine and lets wFicheManager.PrepareTempLineForSave check and adjust the
 * line. After the user confirms any warning, it writes the line through FicheLocalDB and closes
 * the page. PrepareTempLineForScreen does the reverse mapping, formatting stored numbers into text
 * fields and selecting picker items by name, while two helpers keep gross and net price in step
 * through wStockManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages.Language.Stock;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Currency;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Currency;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Stock;
using PriroVik.Views.Customers;
using Rg.Plugins.Popup.Extensions;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.Stock;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using Syncfusion.XForms.Buttons;
using PriroVik.Model;
using System.Threading.Tasks;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemLine : mContentPage
    {
        /// <summary>
        /// Save handler; steps run in a fixed order: price recalculation, reading controls,
        /// currency fields, validation, then storing. Every path that returns without closing the
        /// page makes stackSaveTempLine visible again, so the user can correct input and tap save
        /// once more.
        /// </summary>
        async void imgSaveTempLine_Tapped(object sender, EventArgs e)
        {
            // The three disposables live for the whole handler: vf prepares the line, fm stores
            // it, and currency resolves the picked currency code.
            using (var vf = new wFicheManager())
            {
                using (var fm = new FicheLocalDB())
                {
                    using (CurrencyLocalDB currency = new CurrencyLocalDB())
                    {
                        // Runs before any control is read, so lblMainAmount is up to date when the
                        // main-unit amount branch below parses it.
                        CalculateMainAmount();

                        // If save was tapped while the gross price was still being edited, the
                        // local currency recalculation for that edit runs here, and the flag is
                        // cleared so it is not repeated.
                        if (GrossPriceFocused)
                        {
                            CalculateFromLocalCurrency();
                            GrossPriceFocused = false;
                        }

                        // For a pending net price edit, the gross price is first derived from the
                        // typed net price and then recalculated, so txtLinePrice already holds the
                        // derived value when it is saved as PRICE below.
                        if (NetPriceFocused)
                        {
                            GrossPriceFromNetPrice();
                            CalculateFromLocalCurrency();
                            NetPriceFocused = false;
                        }

                        // The short await yields to the UI before the save area is hidden.
                        await Task.Delay(75);

                        // While the save area is hidden, the save control cannot be tapped a
                        // second time during this save.
                        stackSaveTempLine.IsVisible = false;
                        // The line being saved is the page's binding context, edited in place;
                        // LINEEXP is not read from a control here but taken from the bound line
                        // itself.
                        eTempItemLine Line = this.BindingContext as eTempItemLine;
                        // Sözleşme uygulaması var mı?

                        var UseDeliveryCodeForSpecode1 = false;

                        // Contract handling applies only when UseForGSM is on and the active fiche
                        // has Source 1 with TRCODE 7 or 8. With UseForGSM on but another fiche,
                        // neither branch runs and SPECODE1 keeps whatever the line already held.
                        if (_General.UseForGSM)
                        {
                            if (sData.ActiveFiche.Source == 1 && (sData.ActiveFiche.TRCODE == 7 || sData.ActiveFiche.TRCODE == 8))
                            {
                                if (rbContract.IsToggled)
                                {
                                    // In contract mode the contract number field must not be
                                    // blank; otherwise the save stops with a message and the save
                                    // area is shown again.
                                    if (string.IsNullOrWhiteSpace(txtLineExp1.Text))
                                    {
                                        stackSaveTempLine.IsVisible = true;

                                        await Task.Delay(50);
                                        sData.ShortMessage(lngStockMessage.ContractNoNotEmptyMessage);

                                        return;
                                    }

                                    // A contract line takes the configured delivery code and also
                                    // stores it as SPECODE1; the flag makes sure SPECODE1 is set
                                    // to it again after the warehouse step below.
                                    Line.DELIVERY_CODE = _General.DeliveryCode;
                                    UseDeliveryCodeForSpecode1 = true;
                                    Line.SPECODE1 = Line.DELIVERY_CODE;
                                }
                                else
                                {
                                    UseDeliveryCodeForSpecode1 = false;
                                    // Without a contract the delivery code is cleared, and
                                    // SPECODE1 comes from the special code field, cut to its first
                                    // 16 characters.
                                    Line.DELIVERY_CODE = "";

                                    var spcode1 = txtLineSpecode1.Text;
                                    Line.SPECODE1 = spcode1.Length > 16 ? spcode1.Substring(0, 16) : spcode1;
                                }
                            }
                        }
                        // Eğer sözleşme uygulaması yok ise,
                        else
                        {
                            var spcode1 = txtLineSpecode1.Text;
                            // Outside GSM mode SPECODE1 always comes from the text field; a 20
                            // character entry keeps only its first 16 characters.
                            Line.SPECODE1 = spcode1.Length > 16 ? spcode1.Substring(0, 16) : spcode1;
                        }

                        var spcode2 = txtLineSpecode2.Text;
                        // SPECODE2 is limited to 38 characters in the same way.
                        Line.SPECODE2 = spcode2.Length > 38 ? spcode2.Substring(0, 38) : spcode2;

                        // Each numeric field follows one rule: blank or whitespace text becomes 0,
                        // anything else is parsed by sData.convertDoubleFromString.
                        Line.PRICE = string.IsNullOrWhiteSpace(txtLinePrice.Text) ? 0 : sData.convertDoubleFromString(txtLinePrice.Text);
                        Line.VAT = string.IsNullOrWhiteSpace(txtLineVatRate.Text) ? 0 : sData.convertDoubleFromString(txtLineVatRate.Text);

                        Line.DISC1_RATE = string.IsNullOrWhiteSpace(txtLineDisc1.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc1.Text);
                        Line.DISC2_RATE = string.IsNullOrWhiteSpace(txtLineDisc2.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc2.Text);
                        Line.DISC3_RATE = string.IsNullOrWhiteSpace(txtLineDisc3.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc3.Text);
                        Line.DISC4_RATE = string.IsNullOrWhiteSpace(txtLineDisc4.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc4.Text);
                        Line.DISC5_RATE = string.IsNullOrWhiteSpace(txtLineDisc5.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc5.Text);
                        Line.DISC6_RATE = string.IsNullOrWhiteSpace(txtLineDisc6.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc6.Text);

                        // The picked date is formatted with the screen date format and then turned
                        // into the stored form by DateStringForDatabase, so the time part is never
                        // stored.
                        Line.DELIVERY_DATE = sData.DateStringForDatabase(dtDeliveryDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                        Line.LINEEXP = Line.LINEEXP.Length > 150 ? Line.LINEEXP.Substring(0, 149) : Line.LINEEXP;
                        // Tracking type and shelf code come from the stock card, not from the
                        // page, while serial numbers are taken as the label text.
                        Line.TRACKTYPE = _StockCard.TRACKTYPE;
                        Line.SERIAL_NUMBERS = lblSerialNumbers.Text;
                        Line.SHELFCODE = _StockCard.SHELFCODE;

                        Line.VAT_INC = chkVatInclude.IsChecked.Value ? 1 : 0;
                        // Variant fields are reset first, so a line saved without a variant stores
                        // 0 and an empty code.
                        Line.VARIANTREF = 0;
                        Line.VARIANTCODE = "";

                        // A variant is set only when the card is configurable, the variant list is
                        // loaded and a variant label is shown. It is matched by its DETAIL text,
                        // and if no match is found the reset values stay.
                        if (_Variants != null && _StockCard.CANCONFIGURE == 1 && !string.IsNullOrWhiteSpace(lblVariant.Text))
                        {
                            var v = _Variants.FirstOrDefault(c => c.DETAIL == lblVariant.Text);

                            Line.VARIANTREF = v == null ? 0 : v.LOGICALREF;
                            Line.VARIANTCODE = v == null ? "" : v.DETAIL;
                        }

                        // The unit is matched by its display name. With nothing selected the
                        // search text is empty, and no unit is found unless one has an empty name.
                        // A found unit always fills the second-unit fields.
                        string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
                        var unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);

                        if (unit != null)
                        {
                            Line.SECOND_UINFO1 = unit.UINFO1;
                            Line.SECOND_UINFO2 = unit.UINFO2;
                            Line.SECOND_UNIT_NAME = unit.NAME;
                        }

                        // In main-unit mode AMOUNT is the computed main amount from the label, and
                        // SECOND_AMOUNT is the typed amount.
                        if (_General.UseOnlyMainUnit)
                        {
                            Line.AMOUNT = string.IsNullOrWhiteSpace(lblMainAmount.Text) ? 0 : sData.convertDoubleFromString(lblMainAmount.Text);
                            Line.SECOND_AMOUNT = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                        }
                        else
                        {
                            // Otherwise both amounts equal the typed value (typed 5 gives AMOUNT 5
                            // and SECOND_AMOUNT 5), and the main unit fields come from the
                            // selected unit when one was found.
                            Line.AMOUNT = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text);
                            Line.SECOND_AMOUNT = Line.AMOUNT;

                            if (unit != null)
                            {
                                Line.UINFO1 = unit.UINFO1;
                                Line.UINFO2 = unit.UINFO2;
                                Line.UNIT_NAME = unit.NAME;
                                Line.UOMREF = unit.UOMREF;
                                Line.USREF = unit.USREF;
                            }
                        }

                        // For line types 0 and 1 the promotion toggle decides the type, 1 when
                        // toggled and 0 otherwise, and a non-promotion line gets its promotion
                        // line number reset to 0.
                        if (_LineType == 0 || _LineType == 1)
                        {
                            Line.LINETYPE = rbPromotion.IsToggled ? 1 : 0;

                            if (Line.LINETYPE != 1)
                            {
                                Line.PROM_LINE_NUMBER = 0;
                            }
                        }
                        else
                        {
                            // Any other line type is kept as given, and the promotion toggle is
                            // ignored.
                            Line.LINETYPE = _LineType;
                        }

                        // The warehouse is matched by name; when nothing matches, the source
                        // fields keep their previous values.
                        string WarehouseText = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
                        var Warehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(f => f.NAME == WarehouseText);

                        if (Warehouse != null)
                        {
                            Line.SOURCEINDEX = Warehouse.NR;
                            Line.SOURCE_NAME = Warehouse.NAME;
                            Line.SOURCECOSTGRP = Warehouse.COSTGRP;
                        }

                        if (UseDeliveryCodeForSpecode1)
                        {
                            Line.SPECODE1 = Line.DELIVERY_CODE;
                        }

                        // Currency fields are written only when the picked code resolves to a
                        // currency record; otherwise the TR and PR fields stay as they were.
                        string CurrencyCode = PickerCurrencyCode.SelectedItem == null ? "" : PickerCurrencyCode.SelectedItem.ToString();
                        var currentCurrency = currency.GetCurrency(CurrencyCode);

                        if (currentCurrency != null)
                        {
                            // With LINEEXCTYP 0 the transaction currency and rate are zeroed, the
                            // price rate is 1, and the price in the default currency equals PRICE.
                            if (this._CurrentFiche.LINEEXCTYP == 0)
                            {
                                Line.TRCURR = 0;
                                Line.TRRATE = 0;
                                Line.PRCURR = 0;
                                Line.PRRATE = 1;
                                Line.PRPRICE = Line.PRICE;
                                Line.PRCURRCODE = _General.DefaultCurrencyCode;
                            }
                            else if (this._CurrentFiche.LINEEXCTYP == 2)
                            {
                                Line.TRCURR = _CurrentFiche.TRCURR;
                                Line.TRRATE = _CurrentFiche.TRRATE;
                                Line.PRCURR = currentCurrency.CURNUMBER;
                                Line.PRRATE = string.IsNullOrWhiteSpace(txtLineCurrencyRate.Text) ? 0 : sData.convertDoubleFromString(txtLineCurrencyRate.Text);
                                Line.PRPRICE = string.IsNullOrWhiteSpace(txtLineCurrencyPrice.Text) ? 0 : sData.convertDoubleFromString(txtLineCurrencyPrice.Text);
                                Line.PRCURRCODE = currentCurrency.CURCODE;
                            }
                            else if (this._CurrentFiche.LINEEXCTYP == 4)
                            {
                                Line.TRCURR = _CurrentFiche.TRCURR;
                                Line.TRRATE = _CurrentFiche.TRRATE;
                                Line.PRCURR = currentCurrency.CURNUMBER;
                                Line.PRRATE = string.IsNullOrWhiteSpace(txtLineCurrencyRate.Text) ? 0 : sData.convertDoubleFromString(txtLineCurrencyRate.Text);
                                Line.PRPRICE = string.IsNullOrWhiteSpace(txtLineCurrencyPrice.Text) ? 0 : sData.convertDoubleFromString(txtLineCurrencyPrice.Text);
                                Line.PRCURRCODE = currentCurrency.CURCODE;
                            }
                        }

                        // The prepare step can end three ways: failure shows an error and stops;
                        // success with a warning asks the user to continue or cancel; plain
                        // success goes on to storing.
                        eOperationResult<eTempItemLine> saveOperationResult = await vf.PrepareTempLineForSave(this._StockCard, Line, _isUpdate, Line.LINETYPE, _SerialNumbers);

                        if (!saveOperationResult.IsSucceeded)
                        {
                            stackSaveTempLine.IsVisible = true;
                            await DisplayAlert(lngCommon.Error, saveOperationResult.Message, lngCommon.OK);

                            return;
                        }
                        else
                        {
                            if (saveOperationResult.IsWarning)
                            {
                                if (!(await DisplayAlert(lngCommon.Warning, saveOperationResult.WarningMessage, lngCommon.Continue, lngCommon.Cancel)))
                                {
                                    stackSaveTempLine.IsVisible = true;
                                    return;
                                }
                            }
                        }

                        // The line returned by the prepare step is what gets stored, not the
                        // edited binding context. AddOrUpdateItemLine writes its outcome back into
                        // saveOperationResult, so the check that follows reflects the store step.
                        eTempItemLine tl = saveOperationResult.ReturnData as eTempItemLine;
                        fm.AddOrUpdateItemLine(tl, _SerialNumbers, this._isUpdate, false, false, false, out saveOperationResult);

                        if (saveOperationResult.IsSucceeded)
                        {
                            // The page is closed first, and the toast that follows says whether
                            // the line was updated or added.
                            await Navigation.PopAsync(true);
                            if (_isUpdate)
                            {
                                sData.ShortMessage(lngStockMessage.UpdateSuccessMessage);
                            }
                            else
                            {
                                sData.ShortMessage(lngStockMessage.AddSuccessMessage);
                            }
                        }
                        else
                        {
                            // When storing fails, the page stays open with the save area shown
                            // again, and the error text comes from the store result.
                            stackSaveTempLine.IsVisible = true;
                            await DisplayAlert(lngCommon.Error, saveOperationResult.Message, lngCommon.OK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the save mapping: stored numbers are formatted with the decimal settings from
        /// sData, and pickers are selected by stored name strings. In main-unit mode the typed
        /// amount shows SECOND_AMOUNT and the label shows AMOUNT; otherwise the label is set to
        /// "0".
        /// </summary>
        void PrepareTempLineForScreen(eTempItemLine et)
        {
            using (CurrencyLocalDB currency = new CurrencyLocalDB())
            {
                if (_General.UseOnlyMainUnit)
                {
                    txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), et.SECOND_AMOUNT);
                    lblMainAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), et.AMOUNT);
                }
                else
                {
                    txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), et.AMOUNT);
                    lblMainAmount.Text = "0";
                }

                txtLinePrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), et.PRICE);
                txtLineNetPrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), et.NET_PRICE);
                txtLineVatRate.Text = sData.convertStringFromDouble("N0", et.VAT);
                txtLineDisc1.Text = sData.convertStringFromDouble(sData.DiscountDecimal(), et.DISC1_RATE);
                txtLineDisc2.Text = sData.convertStringFromDouble(sData.DiscountDecimal(), et.DISC2_RATE);
                txtLineDisc3.Text = sData.convertStringFromDouble(sData.DiscountDecimal(), et.DISC3_RATE);
                txtLineDisc4.Text = sData.convertStringFromDouble(sData.DiscountDecimal(), et.DISC4_RATE);
                txtLineDisc5.Text = sData.convertStringFromDouble(sData.DiscountDecimal(), et.DISC5_RATE);
                txtLineDisc6.Text = sData.convertStringFromDouble(sData.DiscountDecimal(), et.DISC6_RATE);

                // The unit picker shows the second unit name in main-unit mode and the main unit
                // name otherwise, matching which amount went into the amount field above.
                if (_General.UseOnlyMainUnit)
                    PickerUnitList.SelectedItem = et.SECOND_UNIT_NAME;
                else
                    PickerUnitList.SelectedItem = et.UNIT_NAME;

                PickerWarehouse.SelectedItem = et.SOURCE_NAME;

                dtDeliveryDate.Date = sData.DateTimeFromDatabase(et.DELIVERY_DATE);

                // The serial and lot area is shown only for TRACKTYPE 1 or 2 when an active fiche
                // exists and its Source is not 3.
                stackSeriLot.IsVisible = (_StockCard.TRACKTYPE == 2 || _StockCard.TRACKTYPE == 1) && sData.ActiveFiche != null && sData.ActiveFiche.Source != 3;
                stackVariant.IsVisible = _StockCard.CANCONFIGURE == 1;

                // The contract toggle is on only when the stored delivery code equals the
                // configured one, GSM mode is on and the fiche Source is not 3; the caption of the
                // explanation field follows the toggle.
                rbContract.IsToggled = et.DELIVERY_CODE == _General.DeliveryCode && _General.UseForGSM && !(sData.ActiveFiche.Source == 3);
                lblLineExplain.Text = rbContract.IsToggled ? lngStock.ContractNo.ToUpper() : lngCommon.Explanation.ToUpper();

                chkVatInclude.IsChecked = et.VAT_INC == 1;
                // The promotion area needs line type 0 or 1 and the UsePromotion permission; the
                // toggle reflects the page's _LineType, not the stored LINETYPE.
                stackPromotion.IsVisible = (_LineType == 0 || _LineType == 1) && _Auth.UsePromotion;
                rbPromotion.IsToggled = _LineType == 1;

                // The variant label is looked up through the page's _TempLine reference by
                // LOGICALREF, and it is left unchanged when there is no reference or no variant
                // list.
                if (_TempLine.VARIANTREF > 0 && _Variants != null && _Variants.Count > 0)
                {
                    var v = _Variants.FirstOrDefault(c => c.LOGICALREF == _TempLine.VARIANTREF);
                    lblVariant.Text = v == null ? "" : v.DETAIL;
                }

                // With LINEEXCTYP 0 the rate shows "1", the currency price copies the local price
                // text, and the default currency is picked. With 2 the picker shows the fiche's
                // currency, and with 4 it shows the line's own price currency. Any other value
                // leaves these controls unchanged before the final recalculation.
                switch (_CurrentFiche.LINEEXCTYP)
                {
                    case 0:
                        {
                            txtLineCurrencyRate.Text = "1";
                            txtLineCurrencyPrice.Text = txtLinePrice.Text;
                            PickerCurrencyCode.SelectedItem = _General.DefaultCurrencyCode;
                        }
                        break;
                    case 2:
                        {
                            txtLineCurrencyRate.Text = sData.convertStringFromDouble("N4", et.PRRATE);
                            txtLineCurrencyPrice.Text = sData.convertStringFromDouble(sData.CurrencyDecimal(), et.PRPRICE);
                            PickerCurrencyCode.SelectedItem = this._CurrentFiche.TRCURRCODE;
                        }
                        break;
                    case 4:
                        {
                            txtLineCurrencyRate.Text = sData.convertStringFromDouble("N4", et.PRRATE);
                            txtLineCurrencyPrice.Text = sData.convertStringFromDouble(sData.CurrencyDecimal(), et.PRPRICE);
                            PickerCurrencyCode.SelectedItem = et.PRCURRCODE;
                        }
                        break;
                }

                CalculateFromLocalCurrency();
            }
        }

        /// <summary>
        /// When the customer's last-price list has entries, it opens in a popup with mode 2. When
        /// the list is empty or missing, focus moves to the amount field on the main thread after a
        /// 50 ms pause.
        /// </summary>
        async void showCustomerPrice()
        {
            if (this._CustomerLastPrice != null && this._CustomerLastPrice.Count > 0)
            {
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new CustomerLastPrice(2, this._CustomerLastPrice), true);
            }
            else
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(50);
                    txtAmount.Focus();
                });
            }
        }

        /// <summary>
        /// Same flow for purchase prices, opening the shared popup with mode 1.
        /// </summary>
        async void showPurchasePrice()
        {
            if (this._PurchasePrice != null && this._PurchasePrice.Count > 0)
            {
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new CustomerLastPrice(1, this._PurchasePrice), true);
            }
            else
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(50);
                    txtAmount.Focus();
                });
            }
        }

        /// <summary>
        /// A picked price is applied only when a user is active, price changes are allowed and a
        /// record was picked; it is converted first and then passed on with the flags true and
        /// false.
        /// </summary>
        void selectCustomerPrice(eCustomerLastPrice Price)
        {
            if (sData.ActiveUser != null && this._Auth.ChangePrice && Price != null)
            {
                SetItemPrice(ConvertPrice(Price), true, false);
            }
        }

        /// <summary>
        /// Maps a price history record into a stock price, and gives null for null input. PRICE
        /// starts as the local net price.
        /// </summary>
        eStockPrice ConvertPrice(eCustomerLastPrice p)
        {
            using (CurrencyLocalDB currency = new CurrencyLocalDB())
            {
                eStockPrice sp = null;

                if (p != null)
                {
                    sp = new eStockPrice();
                    sp.CODE = "";
                    sp.CURRENCY = p.CURRENCY_NR;
                    sp.CURRENCY_NAME = p.CURRENCY_CODE;
                    sp.CUSTOMERCODE = p.CUSTOMER_NAME;
                    sp.CUSTOMERNAME = p.CUSTOMER_NAME;
                    sp.CYPHCODE = "";
                    sp.PRICE = p.NET_PRICE;
                    // Eğer fiyatın dövizli olduğu tespit edilmiş ise,
                    if (sp.CURRENCY != 0 && this._General.DefaultCurrencyNo != sp.CURRENCY)
                    {
                        var currentCurrencyRate = currency.GetCurrencyRate(DateTime.Now.Date, sp.CURRENCY);

                        if (currentCurrencyRate != 0)
                        {
                            // Fiyatı günün kurundan yerel para birimine çevir.
                            sp.PRICE = p.CURRENCY_NETPRICE * currentCurrencyRate;
                        }
                    }

                    sp.PRIORITY = 0;
                    sp.UOMREF = p.UOMREF;
                    sp.VAT_INC = p.VATINC;
                    sp.UNITNAME = p.UNITNAME;
                }

                return sp;
            }
        }

        void imgCustomerLastPrice_Tapped(object sender, EventArgs e)
        {
            showCustomerPrice();
        }

        void imgPurchasePrice_Tapped(object sender, EventArgs e)
        {
            showPurchasePrice();
        }

        /// <summary>
        /// Only positive discount rates are passed on, in field order, so blank, zero or negative
        /// fields are skipped: rates 10, 0, 5 become the list [10, 5]. The net price is then
        /// computed for the active fiche and shown with the price decimal setting.
        /// </summary>
        void NetPriceFromGrossPrice()
        {
            using (wStockManager vf = new wStockManager())
            {
                double GrossPrice = string.IsNullOrWhiteSpace(txtLinePrice.Text) ? 0 : sData.convertDoubleFromString(txtLinePrice.Text);
                double Discount1 = string.IsNullOrWhiteSpace(txtLineDisc1.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc1.Text);
                double Discount2 = string.IsNullOrWhiteSpace(txtLineDisc2.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc2.Text);
                double Discount3 = string.IsNullOrWhiteSpace(txtLineDisc3.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc3.Text);
                double Discount4 = string.IsNullOrWhiteSpace(txtLineDisc4.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc4.Text);
                double Discount5 = string.IsNullOrWhiteSpace(txtLineDisc5.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc5.Text);
                double Discount6 = string.IsNullOrWhiteSpace(txtLineDisc6.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc6.Text);

                List<double> discounts = new List<double>();
                if (Discount1 > 0) discounts.Add(Discount1);
                if (Discount2 > 0) discounts.Add(Discount2);
                if (Discount3 > 0) discounts.Add(Discount3);
                if (Discount4 > 0) discounts.Add(Discount4);
                if (Discount5 > 0) discounts.Add(Discount5);
                if (Discount6 > 0) discounts.Add(Discount6);

                var NetPrice = vf.CalculateNetPrice(sData.ActiveFiche.FicheID, GrossPrice, discounts);

                txtLineNetPrice.IsEditable = false;
                txtLineNetPrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), NetPrice);
                txtLineNetPrice.IsEditable = true;
            }
        }
        /// <summary>
        /// Works out the gross price from the typed net price and the same ordered list of positive
        /// discounts. A blank or zero net price returns at once and changes nothing.
        /// </summary>
        void GrossPriceFromNetPrice()
        {
            using (wStockManager vf = new wStockManager())
            {
                double GrossPrice = string.IsNullOrWhiteSpace(txtLinePrice.Text) ? 0 : sData.convertDoubleFromString(txtLinePrice.Text);
                double NetPrice = string.IsNullOrWhiteSpace(txtLineNetPrice.Text) ? 0 : sData.convertDoubleFromString(txtLineNetPrice.Text);

                if (NetPrice == 0) return;

                double Discount1 = string.IsNullOrWhiteSpace(txtLineDisc1.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc1.Text);
                double Discount2 = string.IsNullOrWhiteSpace(txtLineDisc2.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc2.Text);
                double Discount3 = string.IsNullOrWhiteSpace(txtLineDisc3.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc3.Text);
                double Discount4 = string.IsNullOrWhiteSpace(txtLineDisc4.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc4.Text);
                double Discount5 = string.IsNullOrWhiteSpace(txtLineDisc5.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc5.Text);
                double Discount6 = string.IsNullOrWhiteSpace(txtLineDisc6.Text) ? 0 : sData.convertDoubleFromString(txtLineDisc6.Text);

                List<double> discounts = new List<double>();
                if (Discount1 > 0) discounts.Add(Discount1);
                if (Discount2 > 0) discounts.Add(Discount2);
                if (Discount3 > 0) discounts.Add(Discount3);
                if (Discount4 > 0) discounts.Add(Discount4);
                if (Discount5 > 0) discounts.Add(Discount5);
                if (Discount6 > 0) discounts.Add(Discount6);

                var Price = vf.CalculateGrossPrice(sData.ActiveFiche.FicheID, NetPrice, discounts);

                // When the computed gross equals the net, the typed gross is higher and the
                // UseLineDiscountForNetPrice permission is set, the gap goes into the first
                // discount as a percentage: gross 200 and net 150 give (50 / 200) × 100 = 25.
                if (Price == NetPrice && GrossPrice > NetPrice && _Auth.UseLineDiscountForNetPrice)
                {
                    var doDiscount = ((GrossPrice - NetPrice) / GrossPrice) * 100;

                    txtLineDisc1.IsEditable = false;
                    txtLineDisc1.Text = sData.convertStringFromDouble(sData.TotalDecimal(), doDiscount);
                    txtLineDisc1.IsEditable = true;
                }
                else
                {
                    // In every other case the computed gross replaces the price field, and the
                    // discounts stay as typed.
                    txtLinePrice.IsEditable = false;
                    txtLinePrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), Price);
                    txtLinePrice.IsEditable = true;
                }
            }
        }
    }
}
