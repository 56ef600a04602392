/*
 * Code-behind for a popup that edits one stock line, covering the price fields, the add/update
 * button and filling the price from a stock price record. The focus handlers set GrossPriceFocused
 * or NetPriceFocused, and the matching Unfocused handlers run the gross/net conversion and clear
 * the flag. btnAddItem_Clicked copies discounts, price, note, currency, unit and amount from the
 * controls into _TempLine. When the source is a fiche, it then prepares the line through
 * wFicheManager and writes it through FicheLocalDB, closing all popups on success. SetItemPrice
 * converts a stock price to the line's unit, adjusts it for VAT by fiche source and transaction
 * code, and converts foreign currencies at today's rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using PriroVik.EntityMain.Stock;
using Xamarin.Forms;
using PriroVik.Model;
using PriroVik.EntityMain.User;
using PriroVik.Worker.Fiche;
using Rg.Plugins.Popup.Extensions;
using PriroVik.Model.lorlarixProcess.ItemLine;

namespace PriroVik.Views.Stock
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AddQuickItem : PopupPage
    {
        /// <summary>
        /// Leaving the gross price field runs the gross-to-net conversion and then clears the flag,
        /// so the save handler does not run it a second time.
        /// </summary>
        void txtPrice_Unfocused(object sender, FocusEventArgs e)
        {
            NetPriceFromGrossPrice();
            GrossPriceFocused = false;
        }

        /// <summary>
        /// Mirror of the gross handler, converting in the other direction from the net price field.
        /// </summary>
        void txtNetPrice_Unfocused(object sender, FocusEventArgs e)
        {
            GrossPriceFromNetPrice();
            NetPriceFocused = false;
        }

        /// <summary>
        /// Leaving a discount field recomputes from the gross price side only, and the focus flags
        /// are left untouched.
        /// </summary>
        void txtIsk_Unfocused(object sender, FocusEventArgs e)
        {
            NetPriceFromGrossPrice();
        }

        /// <summary>
        /// The flag stays true until the matching Unfocused handler or the save handler clears it.
        /// </summary>
        void TxtPrice_Focused(object sender, FocusEventArgs e)
        {
            GrossPriceFocused = true;
        }

        void TxtNetPrice_Focused(object sender, FocusEventArgs e)
        {
            NetPriceFocused = true;
        }

        //Stok ekleme, güncelleme
        async void btnAddItem_Clicked(object sender, EventArgs e)
        {

            // Yields briefly before any control values are read.
            await Task.Delay(100);

            //Ana Miktar Hesaplanıyor..
            SetMainUnitAmount();

            //Fiyat hesaplaması için
            if (GrossPriceFocused)
            {
                // A price field still flagged as focused has not had its Unfocused conversion yet,
                // so that conversion runs here before the price text is read.
                NetPriceFromGrossPrice();
                GrossPriceFocused = false;
            }
            if (NetPriceFocused)
            {
                GrossPriceFromNetPrice();
                NetPriceFocused = false;
            }

            // Blank or whitespace text becomes 0, and anything else is parsed by
            // convertDoubleFromString. All six discount rates are read this same way.
            _TempLine.DISC1_RATE = string.IsNullOrWhiteSpace(txtIsk1.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk1.Text);
            _TempLine.DISC2_RATE = string.IsNullOrWhiteSpace(txtIsk2.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk2.Text);
            _TempLine.DISC3_RATE = string.IsNullOrWhiteSpace(txtIsk3.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk3.Text);
            _TempLine.DISC4_RATE = string.IsNullOrWhiteSpace(txtIsk4.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk4.Text);
            _TempLine.DISC5_RATE = string.IsNullOrWhiteSpace(txtIsk5.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk5.Text);
            _TempLine.DISC6_RATE = string.IsNullOrWhiteSpace(txtIsk6.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk6.Text);
                        
            // PRICE is read from the gross price field after the pending conversions above have
            // run.
            _TempLine.PRICE = string.IsNullOrWhiteSpace(txtPrice.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtPrice.Text);

            _TempLine.SHELFCODE = _StockCard.SHELFCODE;
            _TempLine.LINEEXP = txtLineExp1.Text;
            _TempLine.SPECODE1 = txtLineSpecode1.Text;

            // Currency fields are only set for a fiche source, and only for the three listed
            // exchange types; any other LINEEXCTYP leaves them as they were.
            if (_Source == (int)Enums.AddItemSource.Fiche)
            {
                if (_CurrentFiche.LINEEXCTYP == (int)Enums.stockPriceType.Local_Currency)
                {
                    // Local currency has no transaction currency, and PRRATE 1 makes PRPRICE equal
                    // PRICE, so a PRICE of 50 gives a PRPRICE of 50.
                    _TempLine.TRCURR = 0;
                    _TempLine.TRRATE = 0;
                    _TempLine.PRCURR = 0;
                    _TempLine.PRRATE = 1;
                    _TempLine.PRPRICE = _TempLine.PRICE;
                    _TempLine.PRCURRCODE = _General.DefaultCurrencyCode;
                }
                else if (_CurrentFiche.LINEEXCTYP == (int)Enums.stockPriceType.Transaction_Currency)
                {
                    _TempLine.TRCURR = _CurrentFiche.TRCURR;
                    _TempLine.TRRATE = _CurrentFiche.TRRATE;
                    _TempLine.PRCURR = _CurrentFiche.TRCURR;
                    // The rate is 1 for currency 0 or the default currency and the fiche's TRRATE
                    // otherwise; with TRRATE 30, a PRICE of 600 gives a PRPRICE of 20.
                    _TempLine.PRRATE = _CurrentFiche.TRCURR == 0 || _CurrentFiche.TRCURR == _General.DefaultCurrencyNo ? 1 : _CurrentFiche.TRRATE;

                    if (_TempLine.PRRATE > 0)
                    {
                        _TempLine.PRPRICE = _TempLine.PRICE / _TempLine.PRRATE;
                    }
                    else if (_CurrentFiche.TRCURR == 0 || _CurrentFiche.TRCURR == _General.DefaultCurrencyNo)
                    {
                        _TempLine.PRPRICE = _TempLine.PRICE;
                    }
                    else
                    {
                        // A foreign currency with a non-positive rate gets PRPRICE 0 instead of a
                        // division.
                        _TempLine.PRPRICE = 0;
                    }
                    _TempLine.PRCURRCODE = _CurrentFiche.TRCURRCODE;
                }
                else if (_CurrentFiche.LINEEXCTYP == (int)Enums.stockPriceType.Ref_Currency)
                {
                    // Reference currency sets the same fields the same way as the transaction
                    // currency branch, taken from the fiche's transaction currency.
                    _TempLine.TRCURR = _CurrentFiche.TRCURR;
                    _TempLine.TRRATE = _CurrentFiche.TRRATE;
                    _TempLine.PRCURR = _CurrentFiche.TRCURR;
                    _TempLine.PRRATE = _CurrentFiche.TRCURR == 0 || _CurrentFiche.TRCURR == _General.DefaultCurrencyNo ? 1 : _CurrentFiche.TRRATE;
                    if (_TempLine.PRRATE > 0)
                    {
                        _TempLine.PRPRICE = _TempLine.PRICE / _TempLine.PRRATE;
                    }
                    else if (_CurrentFiche.TRCURR == 0 || _CurrentFiche.TRCURR == _General.DefaultCurrencyNo)
                    {
                        _TempLine.PRPRICE = _TempLine.PRICE;
                    }
                    else
                    {
                        _TempLine.PRPRICE = 0;
                    }
                    _TempLine.PRCURRCODE = _CurrentFiche.TRCURRCODE;

                }                   
            }

            //Seçili Birim
            string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
            // The picker text is matched to a unit NAME, and the first match wins. No selection
            // gives empty text, and no match leaves every unit field on the line unchanged.
            PriroVik.EntityMain.Stock.eStockUnit UnitByText = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
            if (UnitByText != null)
            {
                _TempLine.SECOND_UINFO1 = UnitByText.UINFO1;
                _TempLine.SECOND_UINFO2 = UnitByText.UINFO2;
                _TempLine.SECOND_UNIT_NAME = UnitByText.NAME;
            }


            //Sadece Ana Birim Seçiliyse:
            if (_General.UseOnlyMainUnit)
            {
                // In main-unit-only mode, AMOUNT comes from the label filled by SetMainUnitAmount,
                // while SECOND_AMOUNT keeps the amount typed in the selected unit.
                _TempLine.AMOUNT = string.IsNullOrWhiteSpace(lblMainAmount.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(lblMainAmount.Text);
                _TempLine.SECOND_AMOUNT = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtAmount.Text);
            }
            else
            {
                // Otherwise the typed amount fills both amounts, and the selected unit's
                // references become the line's main unit.
                _TempLine.AMOUNT = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtAmount.Text);
                _TempLine.SECOND_AMOUNT = _TempLine.AMOUNT;
                if (UnitByText != null)
                {
                    _TempLine.UINFO1 = UnitByText.UINFO1;
                    _TempLine.UINFO2 = UnitByText.UINFO2;
                    _TempLine.UNIT_NAME = UnitByText.NAME;
                    _TempLine.UOMREF = UnitByText.UOMREF;
                    _TempLine.USREF = UnitByText.USREF;
                }
            }
                               

            if (_Source == (int)Enums.AddItemSource.Fiche)
            {
                // Disabled to block repeated taps while saving; the prepare-failure and
                // cancelled-warning paths turn it back on.
                btnAddItem.IsEnabled = false;
                using (PriroVik.Worker.Fiche.wFicheManager wf = new wFicheManager())
                {
                    using (PriroVik.SQLiteManager.Fiche.FicheLocalDB f = new PriroVik.SQLiteManager.Fiche.FicheLocalDB())
                    {
                        // The result carries IsSucceeded, IsWarning, the messages and the prepared
                        // line in ReturnData.
                        var tempResult = await wf.PrepareTempLineForSave(_StockCard, _TempLine, _isUpdate, _LineType, null);                        

                        eTempItemLine data = null;

                        if (!tempResult.IsSucceeded)
                        {
                            btnAddItem.IsEnabled = true;
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, tempResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                            return;
                        }
                        else if (tempResult.IsWarning)
                        {
                            // A warning asks whether to continue; choosing Cancel aborts the save
                            // and re-enables the button.
                            var confirm = await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, tempResult.WarningMessage, MobileLanguages.Language.Common.lngCommon.Continue, MobileLanguages.Language.Common.lngCommon.Cancel);
                            if (!confirm)
                            {
                                btnAddItem.IsEnabled = true;
                                return;
                            }
                        }

                        // The prepared line from ReturnData, cast with as, is what gets stored,
                        // not _TempLine itself.
                        data = tempResult.ReturnData as PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;
                        if (_isUpdate)
                        {
                            // On update the existing row ID is restored so the write targets the
                            // same line.
                            data.ID = _TempLineID;
                        }
                        // tempResult is reused as the out parameter, so the check below reflects
                        // the database write, not the preparation.
                        f.AddOrUpdateItemLine(data, null, _isUpdate, false, false,false, out tempResult);

                        if (tempResult.IsSucceeded)
                        {
                            if (_isUpdate)
                            {
                                PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.UpdateSuccessMessage);
                            }
                            else
                            {
                                PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.AddSuccessMessage);
                            }

                            // Short pause after the toast before every popup on the stack is
                            // closed.
                            await Task.Delay(50);
                            await Navigation.PopAllPopupAsync();
                        }
                        else
                        {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage, MobileLanguages.Language.Common.lngCommon.OK);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Does nothing for a null price. Otherwise it sets txtPrice and _TempLine.SALES_PRICE and
        /// finishes by calling NetPriceFromGrossPrice.
        /// </summary>
        void SetItemPrice(PriroVik.EntityMain.Stock.eStockPrice price)
        {

            double Price = 0;

            if (price != null)
            {
                Price = price.PRICE;

                // The price's own unit is found by UOMREF, and unit conversion only happens when
                // it differs from the line's unit.
                PriroVik.EntityMain.Stock.eStockUnit fromUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(x => x.UOMREF == price.UOMREF);
                if (fromUnit != null && _TempLine.UOMREF != fromUnit.UOMREF)
                {
                    // Zero factors become 1 so the divisions below cannot divide by zero; this
                    // writes into the unit objects held in _StockUnits.
                    fromUnit.UINFO1 = fromUnit.UINFO1 == 0 ? 1 : fromUnit.UINFO1;
                    fromUnit.UINFO2 = fromUnit.UINFO2 == 0 ? 1 : fromUnit.UINFO2;

                    if (fromUnit.UINFO1 > fromUnit.UINFO2)
                    {
                        // Example: from-unit factors 12/1 and line factors 1/1 turn a price of 120
                        // into 120*12*1/(1*1) = 1440.
                        Price = Price * fromUnit.UINFO1 * _TempLine.UINFO2 / (fromUnit.UINFO2 * _TempLine.UINFO1);
                    }
                    else if (fromUnit.UINFO2 > fromUnit.UINFO1)
                    {
                        // Example: from-unit factors 1/4 and line factors 1/1 turn a price of 100
                        // into 100/(4*1)*(1*1) = 25.
                        Price = (Price / (fromUnit.UINFO2 * fromUnit.UINFO1) * (_TempLine.UINFO2 * _TempLine.UINFO1));
                    }
                    else if (_TempLine.UINFO2 > _TempLine.UINFO1)
                    {
                        // Reached when the from-unit factors are equal. Example: line factors 1/3
                        // and from-unit factors 1/1 turn a price of 10 into 10*(3*1)*(1*1) = 30.
                        Price = Price * (_TempLine.UINFO2 * _TempLine.UINFO1) * (fromUnit.UINFO2 * fromUnit.UINFO1);
                    }
                    else
                    {
                        // Example: line factors 2/1 and from-unit factors 1/1 turn a price of 10
                        // into (10/(1*2))*(1*1) = 5.
                        Price = (Price / (_TempLine.UINFO2 * _TempLine.UINFO1)) * (fromUnit.UINFO2 * fromUnit.UINFO1);
                    }
                }

                // The line's VAT is used as a percentage.
                double KDV = _TempLine.VAT;
                if (price.VAT_INC == 1)
                {
                    // A VAT-included price on a commercial or retail commercial sale, other than
                    // proforma purchase or expense invoice, has VAT removed: 118 at 18 becomes
                    // 100, rounded to PriceDecimal places.
                    if ((_CurrentFiche.SOURCE == (int)Enums.interFaceValidType.TicariSatis || _CurrentFiche.SOURCE == (int)Enums.interFaceValidType.PerakendeTicariSatis) && (_CurrentFiche.TRCODE != (int)Enums.eTransactionCode.ProFormaPurchase && _CurrentFiche.TRCODE != (int)Enums.eTransactionCode.ExpenseInvoice))
                    {
                        Price = System.Math.Round(Price / (1 + (KDV / 100)), _General.PriceDecimal);
                    }
                }
                else
                {
                    // A VAT-excluded price gets VAT added only for proforma purchase or expense
                    // invoice on those sources: 100 at 18 becomes 118.
                    if ((_CurrentFiche.SOURCE == (int)Enums.interFaceValidType.TicariSatis || _CurrentFiche.SOURCE == (int)Enums.interFaceValidType.PerakendeTicariSatis))
                    {
                        if (_CurrentFiche.TRCODE == (int)Enums.eTransactionCode.ProFormaPurchase || _CurrentFiche.TRCODE == (int)Enums.eTransactionCode.ExpenseInvoice)
                        {
                            Price = System.Math.Round(Price + (Price * KDV / 100), _General.PriceDecimal);
                        }
                    }
                }

                // SALES_PRICE holds the unit- and VAT-adjusted price before any currency
                // conversion below.
                txtPrice.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.PriceDecimal(), Price);
                _TempLine.SALES_PRICE = Price;


                // A positive SalesPriceRate lowers SALES_PRICE by that percentage while the text
                // field keeps the full price, so 200 at 10 becomes 180.
                if (Price > 0 && _Auth.SalesPriceRate > 0)
                {
                    var discountRate = Price * _Auth.SalesPriceRate / 100;

                    _TempLine.SALES_PRICE = Price - discountRate;
                }

                // For currencies other than TRY and the default, the text shows the price times
                // today's rate. A missing rate (0) shows a message and sets the text to 0, and
                // SALES_PRICE is not converted.
                if (price.CURRENCY != (int)Enums.exchangeRate.TRY && price.CURRENCY != _General.DefaultCurrencyNo)//TL Kuru Hariç
                {
                    using (SQLiteManager.Currency.CurrencyLocalDB c = new SQLiteManager.Currency.CurrencyLocalDB())
                    {
                        var Rate = c.GetCurrencyRate(DateTime.Now.Date, price.CURRENCY);
                        if (Rate == 0)
                        {
                            PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound);
                            txtPrice.Text = "0";
                        }
                        else
                        {
                            txtPrice.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.PriceDecimal(), Price * Rate);
                        }
                    }
                }
                // Runs after the text is set on every non-null path, including the zero-rate case.
                NetPriceFromGrossPrice();
            }
        }
    }
}
