/*
 * Handles the price, unit, warehouse and stock-balance parts of the item line entry page, working
 * on shared page fields such as _TempLine, _StockUnits, _StockPrice, _Auth, _General and
 * _CurrentFiche. Choosing a unit recomputes the main-unit amount, reloads balances and fetches a
 * new price through wFicheManager. Choosing a price list applies that price through SetItemPrice,
 * and choosing a warehouse reloads balances for it. SetAuthorize maps the user's authorization and
 * general settings onto which fields are enabled or visible. OnDisappearing removes the page's
 * MessagingCenter subscriptions, including the serial or lot ones that match the active fiche's
 * direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PriroVik.CustomControls;
using PriroVik.Worker.Fiche;
using PriroVik.Model.lorlarixProcess;
using PriroVik.EntityMain.Stock;
using Syncfusion.XForms.Buttons;

namespace PriroVik.Views.Stock
{
    public partial class ItemLine : CustomControls.mContentPage
    {
        /// <summary>
        /// Unsubscribes the page from each message it listens for. MessagingCenter matches on
        /// sender type, argument type and message name, so each call must use exactly the same
        /// three as its subscription or it removes nothing.
        /// </summary>
        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<PriroVik.Views.Customers.CustomerLastPrice, PriroVik.EntityMain.Stock.eCustomerLastPrice>(this, "customerPrice");
            MessagingCenter.Unsubscribe<popSpecodes, PriroVik.EntityMain.Common.Specodes.eSpecodes>(this, "popSpecode");
            MessagingCenter.Unsubscribe<popVariants, PriroVik.EntityMain.Stock.eStockVariant>(this, "popVariant");
            MessagingCenter.Unsubscribe<PriroVik.Views.Fiche.ItemListForPromotion, PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine>(this, "promotionItem");

            // The serial and lot unsubscribes depend on the active fiche, so they are skipped when
            // there is none.
            if (Helper.sData.ActiveFiche != null)
            {
                PriroVik.Model.lorlarixProcess.eActiveFiche ActiveFiche = Helper.sData.ActiveFiche;

                //Alış faturası serino ekranı kapandı.
                if ((_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot) && ActiveFiche.Source != 3 && ActiveFiche.InputOutput == 1)
                {
                    // Purchase side: when InputOutput is 1 and Source is not 3, the serial and lot
                    // list screens for purchases are the senders.
                    MessagingCenter.Unsubscribe<StockSerialNumbersForPurch, List<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber>>(this, "serialNumberListForPurche");
                    MessagingCenter.Unsubscribe<StockLotNumbersForPurch, List<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber>>(this, "lotNumberListForPurche");

                }
                else if ((_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot) && ActiveFiche.Source != 3 && ActiveFiche.InputOutput == 4) //Satış faturaları serino ekranı kapandı
                {
                    // Sales side: the same track-type and Source checks apply, but with
                    // InputOutput 4 and the sales serial and lot screens as senders.
                    MessagingCenter.Unsubscribe<StockSerialNumbersForSales, List<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber>>(this, "serialNumberListForSales");
                    MessagingCenter.Unsubscribe<StockLotNumbersForSales, List<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber>>(this, "lotNumberListForSales");
                }
            }

            // The base call comes after all unsubscribes.
            base.OnDisappearing();
        }

        /// <summary>
        /// Makes each of the twelve numeric fields read-only through IsEditable and leaves
        /// IsEnabled, which SetAuthorize controls, untouched.
        /// </summary>
        private void SetDisabledNumericControl()
        {
            txtLinePrice.IsEditable = false;
            txtLineNetPrice.IsEditable = false;
            txtAmount.IsEditable = false;
            txtLineVatRate.IsEditable = false;
            txtLineDisc1.IsEditable = false;
            txtLineDisc2.IsEditable = false;
            txtLineDisc3.IsEditable = false;
            txtLineDisc4.IsEditable = false;
            txtLineDisc5.IsEditable = false;
            txtLineDisc6.IsEditable = false;
            txtLineCurrencyRate.IsEditable = false;
            txtLineCurrencyPrice.IsEditable = false;
        }

        /// <summary>
        /// Mirror of SetDisabledNumericControl that makes the same twelve fields editable again.
        /// </summary>
        private void SetEnabledNumericControl()
        {
            txtLinePrice.IsEditable = true;
            txtLineNetPrice.IsEditable = true;
            txtAmount.IsEditable = true;
            txtLineVatRate.IsEditable = true;
            txtLineDisc1.IsEditable = true;
            txtLineDisc2.IsEditable = true;
            txtLineDisc3.IsEditable = true;
            txtLineDisc4.IsEditable = true;
            txtLineDisc5.IsEditable = true;
            txtLineDisc6.IsEditable = true;
            txtLineCurrencyRate.IsEditable = true;
            txtLineCurrencyPrice.IsEditable = true;
        }

        /// <summary>
        /// Loads two balances for the stock and converts them from main units to the selected unit.
        /// The general label gets the value fetched with warehouse number -1, and the warehouse
        /// label gets the value for the given warehouse. The method is async void, so callers do
        /// not wait, and the labels change whenever the queries finish.
        /// </summary>
        private async void GetBalance(Int32 StockRef, Int32 WarehouseNumber)
        {
            using (PriroVik.Worker.Stock.wStockManager stock = new PriroVik.Worker.Stock.wStockManager())
            {
                // The selected unit is found by its display name. If nothing is selected or the
                // unit list is null, unit stays null and both labels keep their previous text.
                String UnitText = (PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString());
                PriroVik.EntityMain.Stock.eStockUnit unit = (_StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText));

                if (unit != null)
                {
                    // Zero conversion factors become 1. This is written back onto the shared unit
                    // object, so later readers also see 1, and the division below never divides by
                    // zero.
                    unit.UINFO1 = (unit.UINFO1 == 0 ? 1 : unit.UINFO1);
                    unit.UINFO2 = (unit.UINFO2 == 0 ? 1 : unit.UINFO2);

                    PriroVik.EntityMain.Stock.eStockBalance balanceLocal = null;
                    PriroVik.EntityMain.Stock.eStockBalanceSP Params = new PriroVik.EntityMain.Stock.eStockBalanceSP();

                    Params.StockRef = StockRef;
                    Params.NegativeBalanceControlType = _General.NegativeBalanceControlType;
                    // The same Params object is reused for the second query, with only the
                    // warehouse number changed.
                    Params.WarehouseNumber = -1;
                    balanceLocal = await stock.FullStockBalance(Params);

                    if (balanceLocal != null)
                    {
                        // Converts main units to the selected unit, e.g. a balance of 24 with
                        // UINFO1 = 1 and UINFO2 = 12 gives 24 / 12 * 1 = 2.
                        balanceLocal.BALANCE = (balanceLocal.BALANCE / unit.UINFO2) * unit.UINFO1;
                        balanceLocal.RESERVED = (balanceLocal.RESERVED / unit.UINFO2) * unit.UINFO1;

                        // Detailed mode shows actual, reserved and deliverable (actual minus
                        // reserved). Otherwise a single number is shown: the actual balance when
                        // NegativeBalanceControlType is 0, and actual minus reserved for any other
                        // value, e.g. 10 and 3 give 7.
                        if (_Auth.UseDetailStockBalance == true)
                        {
                            lblGeneralBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " : " + balanceLocal.BALANCE.ToString(Helper.sData.UnitDecimal()) + " - " + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " : " + balanceLocal.RESERVED.ToString(Helper.sData.UnitDecimal()) + " - " + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " : " + (balanceLocal.BALANCE - balanceLocal.RESERVED).ToString(Helper.sData.UnitDecimal());
                        }
                        else
                        {
                            if (_General.NegativeBalanceControlType == 0)
                            {
                                lblGeneralBalance.Text = balanceLocal.BALANCE.ToString(Helper.sData.UnitDecimal());
                            }
                            else
                            {
                                lblGeneralBalance.Text = (balanceLocal.BALANCE - balanceLocal.RESERVED).ToString(Helper.sData.UnitDecimal());
                            }
                        }
                    }
                    else
                    {
                        // With no balance record, zero texts are shown in the same detailed or
                        // simple form.
                        if (_Auth.UseDetailStockBalance == true)
                            lblGeneralBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " :  0 " + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " - :  0 " + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " - : 0";
                        else
                            lblGeneralBalance.Text = " 0 ";
                    }
                    // Second query uses the same stock and control type, now for the requested
                    // warehouse.
                    Params.WarehouseNumber = WarehouseNumber;
                    balanceLocal = await stock.FullStockBalance(Params);

                    if (balanceLocal != null)
                    {
                        // Same unit conversion as for the general balance.
                        balanceLocal.BALANCE = (balanceLocal.BALANCE / unit.UINFO2) * unit.UINFO1;
                        balanceLocal.RESERVED = (balanceLocal.RESERVED / unit.UINFO2) * unit.UINFO1;

                        if (_Auth.UseDetailStockBalance == true)
                        {
                            lblWarehouseBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " : " + balanceLocal.BALANCE.ToString(Helper.sData.UnitDecimal()) + " - " + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " : " + balanceLocal.RESERVED.ToString(Helper.sData.UnitDecimal()) + " - " + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " : " + (balanceLocal.BALANCE - balanceLocal.RESERVED).ToString(Helper.sData.UnitDecimal());
                        }
                        else
                        {
                            if (_General.NegativeBalanceControlType == 0)
                            {
                                lblWarehouseBalance.Text = balanceLocal.BALANCE.ToString(Helper.sData.UnitDecimal());
                            }
                            else
                            {
                                lblWarehouseBalance.Text = (balanceLocal.BALANCE - balanceLocal.RESERVED).ToString(Helper.sData.UnitDecimal());
                            }
                        }
                    }
                    else
                    {
                        if (_Auth.UseDetailStockBalance == true)
                            lblWarehouseBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " :  0 " + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " - :  0 " + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " - : 0";
                        else
                            lblWarehouseBalance.Text = " 0 ";
                    }
                }
            }
        }

        /// <summary>
        /// Applies user rights and general settings to the page. Nothing changes without an active
        /// user. ActiveFiche is read directly, so it must be set whenever this runs.
        /// </summary>
        private void SetAuthorize()
        {
            if (Helper.sData.ActiveUser != null)
            {
                PriroVik.EntityMain.User.eAuthorization auth = _Auth;

                // The last-price and purchase-price panels appear only for new lines, when the
                // user has the right and the list holds at least one entry. When editing, both are
                // hidden.
                if (_isUpdate == false)
                {
                    stackCustomerLastPrice.IsVisible = (auth.CustomerLastPrice == true && (_CustomerLastPrice != null && _CustomerLastPrice.Count > 0));
                    stackPurchasePrice.IsVisible = (auth.PurchasePrice == true && (_PurchasePrice != null && _PurchasePrice.Count > 0));
                }
                else
                {
                    stackCustomerLastPrice.IsVisible = stackPurchasePrice.IsVisible = false;
                }

                txtLinePrice.IsEnabled = auth.ChangePrice;
                // Net price editing needs both the price-change right and UseNetPrice.
                txtLineNetPrice.IsEnabled = (auth.ChangePrice && auth.UseNetPrice);
                txtLineDisc1.IsEnabled = auth.ChangeDiscount;
                // With ApplyMaxDiscount on, only the first discount field stays editable even when
                // discounts may be changed.
                txtLineDisc2.IsEnabled = ((auth.ChangeDiscount) && (!auth.ApplyMaxDiscount));
                txtLineDisc3.IsEnabled = ((auth.ChangeDiscount) && (!auth.ApplyMaxDiscount));
                txtLineDisc4.IsEnabled = ((auth.ChangeDiscount) && (!auth.ApplyMaxDiscount));
                txtLineDisc5.IsEnabled = ((auth.ChangeDiscount) && (!auth.ApplyMaxDiscount));
                txtLineDisc6.IsEnabled = ((auth.ChangeDiscount) && (!auth.ApplyMaxDiscount));
                txtLineVatRate.IsEnabled = auth.ChangeVat;
                chkVatInclude.IsEnabled = auth.ChangeVat;
                stackWarehouse.IsVisible = (auth.AuthWarehouse && _General.DifferentWarehouse == true);
                // The delivery date is shown only for lines whose SOURCE_ is 3.
                stackDeliveryDate.IsVisible = (_TempLine.SOURCE_ == 3);
                // The GSM panel needs the UseForGSM setting and a fiche TRCODE of 7 or 8.
                stackUseForGSM.IsVisible = (_General.UseForGSM == true && (Helper.sData.ActiveFiche.TRCODE == 7 || Helper.sData.ActiveFiche.TRCODE == 8));

                // The VAT-included checkbox then follows this panel, replacing the earlier
                // assignment, so it is enabled only when the fiche Source is 3 and the user may
                // change VAT.
                stackIncluding.IsEnabled = (Helper.sData.ActiveFiche.Source == 3 && auth.ChangeVat == true);
                chkVatInclude.IsEnabled = stackIncluding.IsEnabled;

                PickerUnitList.IsEnabled = auth.ChangeUnit;
                lblMainAmount.IsVisible = _General.UseOnlyMainUnit;

                // New lines on InputOutput 4 fiches open the customer last-price display when
                // AutoCustomerLastPrice is on. Every other case moves focus to the quantity field.
                if (_Auth.AutoCustomerLastPrice && !_isUpdate && Helper.sData.ActiveFiche.InputOutput == 4)
                {
                    showCustomerPrice();
                }
                else
                {
                    // Focus is posted to the main thread after a 50 ms delay, so the page can
                    // finish its current work before focus is requested.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(50);
                        txtAmount.Focus();
                    });
                }
            }
        }

        /// <summary>
        /// Converts a price record to the line's unit and adjusts it for the fiche's VAT rules. It
        /// writes the result to the gross or net price field, optionally sets SALES_PRICE, sets the
        /// currency rate and code from LINEEXCTYP, and recalculates. A foreign-currency price is
        /// then converted with today's rate. A null price changes nothing.
        /// </summary>
        private void SetItemPrice(eStockPrice price, bool FromNetPrice, bool FromPickerPrice)
        {
            Double _Price = 0;

            if (price != null)
            {
                _Price = price.PRICE;

                // Unit conversion runs only when the price belongs to a unit other than the line's
                // current unit.
                eStockUnit unit = (_StockUnits == null ? null : _StockUnits.FirstOrDefault(x => x.UOMREF == price.UOMREF));
                if (unit != null && _TempLine.UOMREF != unit.UOMREF)
                {
                    unit.UINFO1 = (unit.UINFO1 == 0 ? 1 : unit.UINFO1);
                    unit.UINFO2 = (unit.UINFO2 == 0 ? 1 : unit.UINFO2);

                    // The branch is chosen by comparing the price unit's factors. Example: a price
                    // of 120 for a unit with UINFO1 = 1 and UINFO2 = 12, on a line with factors 1
                    // and 1, takes the second branch: 120 / (12 * 1) * (1 * 1) = 10.
                    if (unit.UINFO1 > unit.UINFO2)
                    {
                        _Price = (_Price * (unit.UINFO2 * unit.UINFO1) * (_TempLine.UINFO2 * _TempLine.UINFO1));
                    }
                    else if (unit.UINFO2 > unit.UINFO1)
                    {
                        _Price = (_Price / (unit.UINFO2 * unit.UINFO1) * (_TempLine.UINFO2 * _TempLine.UINFO1));
                    }
                    else
                    {
                        // When the price unit's factors are equal, the line's own factors choose
                        // between multiplying and dividing.
                        if (_TempLine.UINFO2 > _TempLine.UINFO1)
                        {
                            _Price = (_Price * (_TempLine.UINFO2 * _TempLine.UINFO1) * (unit.UINFO2 * unit.UINFO1));
                        }
                        else
                        {
                            _Price = (_Price / (_TempLine.UINFO2 * _TempLine.UINFO1) * (unit.UINFO2 * unit.UINFO1));
                        }
                    }
                }

                // A blank VAT field counts as a 0% rate.
                Double vatRate = (String.IsNullOrWhiteSpace(txtLineVatRate.Text) ? 0 : Helper.sData.convertDoubleFromString(txtLineVatRate.Text));

                // For a VAT-included price on a Source 1 or 2 fiche whose TRCODE is neither 7 nor
                // 2, VAT is removed, e.g. 118 at 18% gives 118 / 1.18 = 100, rounded to
                // PriceDecimal, and the checkbox is cleared.
                if (price.VAT_INC == 1)
                {
                    chkVatInclude.IsChecked = true;

                    //Satınalma ve satınalma iadede faturaya göre net kdv haraiçnde mi dahilde mi kontrolü
                    if ((_CurrentFiche.SOURCE== 1 || _CurrentFiche.SOURCE == 2) && (_CurrentFiche.TRCODE != 7 && _CurrentFiche.TRCODE != 2))
                    {
                        chkVatInclude.IsChecked = false;
                        _Price = Math.Round((_Price / (1 + (vatRate / 100))), _General.PriceDecimal);
                    }
                }
                else
                {
                    // For a VAT-excluded price on Source 1 or 2 fiches with TRCODE 7 or 2, VAT is
                    // added, e.g. 100 at 18% gives 118, and the checkbox is set.
                    chkVatInclude.IsChecked = false;
                    //Satınalma ve Satış iadelerde satır girilirken kdv hariç ise kdv lineVat oranı kadar hesaplanarak kdv dahil yapılacak. Fiş genel toplamında bu kdv dahil fiyattan iskontsuz kdv dahil
                    //hesap yapılacak.
                    if (_CurrentFiche.SOURCE == 1 || _CurrentFiche.SOURCE == 2)
                    {
                        if (_CurrentFiche.TRCODE == 7 || _CurrentFiche.TRCODE == 2)
                        {
                            chkVatInclude.IsChecked = true;
                            _Price = Math.Round((_Price + (_Price * vatRate / 100)), _General.PriceDecimal);
                        }
                    }
                }

                // FromNetPrice chooses the target field. When it is set, the gross price is
                // derived from the net price further down.
                if (FromNetPrice)
                {
                    txtLineNetPrice.Text = Helper.sData.convertStringFromDouble(Helper.sData.PriceDecimal(), _Price);
                }
                else
                {
                    txtLinePrice.Text = Helper.sData.convertStringFromDouble(Helper.sData.PriceDecimal(), _Price);
                }

                //Satış promosyonunda ürün seçilince fiyatları altta düzenliyordu 
                if (FromPickerPrice)
                {
                    // When the price comes from a picker, SALES_PRICE on the page's
                    // binding-context line gets the price. If both the price and SalesPriceRate
                    // are positive, it is reduced by that percentage, e.g. 200 at rate 10 gives
                    // 180.
                    PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine temp = (this.BindingContext as PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine);

                    temp.SALES_PRICE = _Price;

                    if (_Price > 0 && _Auth.SalesPriceRate  > 0)
                    {
                        Double discount = (_Price * _Auth.SalesPriceRate / 100);
                        temp.SALES_PRICE = temp.SALES_PRICE - discount;                  
                    }
                }


                //Stok da varyanta girilmiş fiyat döviz cinsinden ise. Local currency ye göre fiyat hesaplanacak
                txtLineCurrencyRate.Text = "1";
                // The line currency follows LINEEXCTYP. Local currency gets rate 1 and the default
                // code. Transaction and reference currency get the fiche's currency and rate, or
                // rate 1 when the fiche currency is the default. Rates are formatted with four
                // decimals.
                if (_CurrentFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Local_Currency)
                {
                    txtLineCurrencyRate.Text = "1";
                    PickerCurrencyCode.SelectedItem = _General.DefaultCurrencyCode;
                }
                else if (_CurrentFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Transaction_Currency)
                {
                    txtLineCurrencyRate.Text = (_CurrentFiche.TRCURRCODE == _General.DefaultCurrencyCode ? "1" : Helper.sData.convertStringFromDouble("N4", _CurrentFiche.TRRATE));
                    PickerCurrencyCode.SelectedItem = _CurrentFiche.TRCURRCODE;
                }
                else if (_CurrentFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Ref_Currency)
                {
                    txtLineCurrencyRate.Text = (_CurrentFiche.TRCURRCODE == _General.DefaultCurrencyCode ? "1" : Helper.sData.convertStringFromDouble("N4", _CurrentFiche.TRRATE));
                    PickerCurrencyCode.SelectedItem = _CurrentFiche.TRCURRCODE;
                }

                // The gross price is derived from the net price before CalculateFromLocalCurrency
                // runs. That calculation runs for every applied price.
                if (FromNetPrice)
                {
                    GrossPriceFromNetPrice();
                }
                CalculateFromLocalCurrency();

                // A price in another currency (CURRENCY non-zero and not the default number) is
                // multiplied by today's rate from the local currency store, e.g. 10 at rate 30
                // gives 300. A missing rate comes back as 0, shows a short message and writes a
                // price of 0.
                if (price.CURRENCY != 0 && price.CURRENCY != _General.DefaultCurrencyNo)
                {
                    using (PriroVik.SQLiteManager.Currency.CurrencyLocalDB currencies = new PriroVik.SQLiteManager.Currency.CurrencyLocalDB())
                    {
                        Double Rate = currencies.GetCurrencyRate(DateTime.Now.Date, price.CURRENCY);

                        if (Rate == 0)
                        {
                            Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound);
                        }

                        txtLinePrice.Text = Helper.sData.convertStringFromDouble(Helper.sData.PriceDecimal(), _Price * Rate);

                        if (_CurrentFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Local_Currency)
                        {
                            txtLineCurrencyRate.Text = "1";
                            PickerCurrencyCode.SelectedItem = _General.DefaultCurrencyCode;
                        }
                        else if (_CurrentFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Transaction_Currency)
                        {
                            txtLineCurrencyRate.Text = (_CurrentFiche.TRCURRCODE == _General.DefaultCurrencyCode ? "1" : Helper.sData.convertStringFromDouble("N4", _CurrentFiche.TRRATE));
                            PickerCurrencyCode.SelectedItem = _CurrentFiche.TRCURRCODE;
                        }
                        else if (_CurrentFiche.LINEEXCTYP == (int)Model.Enums.stockPriceType.Ref_Currency)
                        {
                            // For reference currency, the price's own currency code and its
                            // looked-up rate are shown. If that code is not found, the fields keep
                            // the values set earlier.
                            PriroVik.EntityMain.Currency.eCurrencyCode curCode = currencies.GetCurrency(price.CURRENCY);

                            if (curCode != null)
                            {
                                txtLineCurrencyRate.Text = Helper.sData.convertStringFromDouble("N4", (Rate));
                                PickerCurrencyCode.SelectedItem = curCode.CURCODE;
                            }
                        }

                        // Recalculates once more so the converted price feeds the local-currency
                        // figures.
                        CalculateFromLocalCurrency();
                    }
                }
            }
        }

        /// <summary>
        /// Ignored until the page has loaded and when the selection is cleared (-1). The unit
        /// handler clears it without re-applying a price this way. The picker index maps directly
        /// into _StockPrice, so both must list prices in the same order.
        /// </summary>
        private void PickerPriceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isPageLoaded && PickerPriceList.SelectedIndex != -1)
            {
                Int32 intpos = PickerPriceList.SelectedIndex;
                eStockPrice price = (_StockPrice == null ? null : _StockPrice[intpos]);

                SetItemPrice(price, false, true);
            }
        }

        private async void PickerUnitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isPageLoaded && PickerUnitList.SelectedIndex != -1)
            {
                // The picker index maps directly into _StockUnits, so both must list units in the
                // same order.
                eStockUnit unit = (_StockUnits == null ? null : _StockUnits[PickerUnitList.SelectedIndex]);

                if (unit != null)
                {
                    unit.UINFO1 = (unit.UINFO1 == 0 ? 1 : unit.UINFO1);

                    // Main-unit amount is the entered quantity times UINFO2 divided by UINFO1,
                    // e.g. 3 with UINFO1 = 1 and UINFO2 = 12 gives 36. A blank quantity gives 0.
                    Double newAmount = ((String.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : Helper.sData.convertDoubleFromString(txtAmount.Text)) * unit.UINFO2 / unit.UINFO1);
                    lblMainAmount.Text = Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), (newAmount));

                    // Balances are reloaded using the line's SOURCEINDEX as warehouse number. This
                    // call is not awaited.
                    GetBalance(_TempLine.STOCKREF, _TempLine.SOURCEINDEX);

                    // Unless only the main unit is used, the line's unit fields are updated before
                    // GetPrice, so the price lookup sees the new unit. The barcode is replaced
                    // only when the unit has one.
                    if (_General.UseOnlyMainUnit == false)
                    {
                        using (wFicheManager _fiche = new wFicheManager())
                        {
                            _TempLine.USREF = unit.USREF;
                            _TempLine.UOMREF = unit.UOMREF;
                            _TempLine.UINFO1 = (unit.UINFO1 == 0 ? 1 : unit.UINFO1);
                            _TempLine.UINFO2 = (unit.UINFO2 == 0 ? 1 : unit.UINFO2);
                            _TempLine.UNIT_NAME = unit.NAME;

                            if (!String.IsNullOrWhiteSpace(unit.BARCODE))
                            {
                                _TempLine.BARCODE = unit.BARCODE;
                            }

                            eStockPrice price = await _fiche.GetPrice(_StockPrice, _TempLine);

                            // Clears the price-list selection so no list appears chosen for the
                            // newly fetched price. Its handler ignores the resulting -1.
                            PickerPriceList.SelectedItem = null;
                            SetItemPrice(price, false, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The price-list picker gives up focus when there is no active user or the user lacks
        /// UseDefinedPrice, which keeps it from being opened.
        /// </summary>
        private void PickerPriceList_Focused(object sender, FocusEventArgs e)
        {
            if (Helper.sData.ActiveUser != null)
            {
                if (!_Auth.UseDefinedPrice)
                {
                    PickerPriceList.Unfocus();
                }
            }
            else
            {
                PickerPriceList.Unfocus();
            }
        }

        /// <summary>
        /// The warehouse picker gives up focus unless the user has warehouse rights and different
        /// warehouses are allowed, the same rule SetAuthorize uses for its visibility.
        /// </summary>
        private void PickerWarehouse_Focused(object sender, FocusEventArgs e)
        {
            if (_Auth.AuthWarehouse == false || _General.DifferentWarehouse == false)
            {
                PickerWarehouse.Unfocus();
            }
        }

        /// <summary>
        /// Reloads balances for the chosen warehouse's NR. Unlike the price-list and unit handlers,
        /// it has no isPageLoaded check, so it also runs while the page loads.
        /// </summary>
        private void PickerWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerWarehouse.SelectedIndex != -1 && _WarehouseList != null)
            {
                PriroVik.EntityMain.Common.Warehouse.eWareHouse warehouse = (_WarehouseList == null ? null : _WarehouseList[PickerWarehouse.SelectedIndex]);

                if (warehouse != null)
                {
                    GetBalance(_TempLine.STOCKREF, warehouse.NR);
                }
            }
        }
    }
}
