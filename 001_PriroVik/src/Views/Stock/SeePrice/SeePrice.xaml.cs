/*
 * Looks up a product by barcode or serial, typed or scanned, and shows its general price list,
 * unit and stock balances, with an optional conversion between the default currency, USD and EUR.
 * The constructor reads the user's authorization and general settings once, adds a toolbar button
 * that toggles the settings panel, takes the default currency code and fills the USD and EUR rate
 * fields from the local rates for today. Scanned codes arrive from the camera pages through
 * MessagingCenter while the page is shown; they and the search box both go to getPriceFromBarcode.
 * That method fills the labels and picker, shows the first price through ShowPrice and starts
 * GetBalance; ClearControl returns the page to its camera state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using PriroVik.Helper;
using PriroVik.Views.Camera;
using PriroVik.Worker.Stock;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.SQLiteManager.Login;
using PriroVik.Model.LocalDB;
using PriroVik.SQLiteManager.Currency;
using PriroVik.Model.Currency;
using Rg.Plugins.Popup.Extensions;

namespace PriroVik.Views.Stock.SeePrice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeePrice : CustomControls.mContentPage
    {
        /// <summary>
        /// Authorization and general settings of the active user, read once when the page is built;
        /// GetBalance and ShowPrice use them.
        /// </summary>
        eAuthorization _Auth;
        eGeneralSettings _General;
        /// <summary>
        /// Currency label used for converted prices; starts as the default currency code and
        /// follows the checked radio button.
        /// </summary>
        private string DefaultCurrency = "";
        /// <summary>
        /// Prices without a customer code for the shown card; picker items are added in the same
        /// order, so picker index i is _PriceList[i]. Null after ClearControl.
        /// </summary>
        private List<eStockPrice> _PriceList;
        public SeePrice()
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            InitializeComponent();
            this.Title = MobileLanguages.Language.Main.lngMain.SeePriceForMenu;
            NavigationPage.SetHasBackButton(this, false);

            // The Campaign toolbar button shows or hides the settings panel, with priority -1
            // among the primary items.
            ToolbarItem SettingsForCustomer = new ToolbarItem("", "Campaign.png", () =>
            {
                stackSettings.IsVisible = !stackSettings.IsVisible;
            });
            SettingsForCustomer.Order = ToolbarItemOrder.Primary;
            SettingsForCustomer.Priority = -1;
            this.ToolbarItems.Add(SettingsForCustomer);

            // The rate fields stay read-only while the page is built and become editable in
            // OnAppearing.
            txtUSDRate.IsEditable = false;
            txtEURRate.IsEditable = false;

            // The radio labelled TL shows the default currency code from settings, which is also
            // the starting DefaultCurrency.
            TL.Text = sData.ActiveUser.GeneralSettings.DefaultCurrencyCode;
            DefaultCurrency = TL.Text;
            sData.hideIndicator(indicator);
            SetCurrencyRate();
        }

        protected override void OnAppearing()
        {
            // Barcodes from either camera page are looked up like typed ones; blank results are
            // ignored. These subscriptions are removed in OnDisappearing, so they only act while
            // this page is shown.
            MessagingCenter.Subscribe<CameraPage, string>(this, "scannerSerialKey", async (page, barcode) =>
            {
                if (!String.IsNullOrWhiteSpace(barcode))
                {
                    await getPriceFromBarcode(barcode);
                }
            });

            MessagingCenter.Subscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing", async (page, barcode) =>
            {
                if (!String.IsNullOrWhiteSpace(barcode))
                {
                    await getPriceFromBarcode(barcode);
                }
            });
            base.OnAppearing();
            txtUSDRate.IsEditable = true;
            txtEURRate.IsEditable = true;
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<CameraPage, string>(this, "scannerSerialKey");
            MessagingCenter.Unsubscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing");
            base.OnDisappearing();
        }

        /// <summary>
        /// Only a newly checked button changes DefaultCurrency: ClassId "0" takes the TL label
        /// text, "1" and "20" take the button's own text, and any other ClassId leaves it
        /// unchanged.
        /// </summary>
        private void radioState_Checked(object sender, Syncfusion.XForms.Buttons.StateChangedEventArgs e)
        {
            if (e.IsChecked.Value)
            {
                Syncfusion.XForms.Buttons.SfRadioButton selectedButton = sender as Syncfusion.XForms.Buttons.SfRadioButton;
                if (selectedButton == null)
                    return;
                switch (selectedButton.ClassId)
                {
                    case "0":
                        DefaultCurrency = TL.Text;
                        break;
                    case "1":
                        DefaultCurrency = selectedButton.Text;
                        break;
                    case "20":
                        DefaultCurrency = selectedButton.Text;
                        break;
                }
            }
        }

        #region Voids
        /// <summary>
        /// Fills the rate fields from today's rates: CURNUMBER 1 goes to the USD field and 20 to
        /// the EUR field, formatted with the currency decimal setting. A null list sets both to
        /// "0"; a currency missing from the list leaves its field unchanged.
        /// </summary>
        private void SetCurrencyRate()
        {
            using (CurrencyLocalDB cdb = new CurrencyLocalDB())
            {
                List<eCurrencyRate> Rates = cdb.CurrencyRateList(DateTime.Now.Date);
                if (Rates == null)
                {
                    txtUSDRate.Text = "0";
                    txtEURRate.Text = "0";
                }
                else
                {
                    var USD = Rates.FirstOrDefault(x => x.CURNUMBER == 1);
                    var EUR = Rates.FirstOrDefault(x => x.CURNUMBER == 20);
                    if (USD != null)
                    {
                        txtUSDRate.Text = sData.convertStringFromDouble(sData.CurrencyDecimal(), USD.CURVALUE);
                    }
                    if (EUR != null)
                    {
                        txtEURRate.Text = sData.convertStringFromDouble(sData.CurrencyDecimal(), EUR.CURVALUE);
                    }
                }
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Asks for confirmation on the main thread and pops the page only when OK is chosen;
        /// returning true at once stops the default back navigation while the question is open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var action = await this.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.LiveFromFichePageMessage, MobileLanguages.Language.Common.lngCommon.OK, MobileLanguages.Language.Common.lngCommon.Cancel);
                if (action) await Navigation.PopAsync();
            });
            return true;
        }      
        /// <summary>
        /// Switches to the camera panel and disables the camera icon before the lookup; the lookup
        /// then shows the detail or clears the page.
        /// </summary>
        private async void txtSearchBar_Completed(object sender, EventArgs e)
        {
            imgCamera.IsEnabled = false;
            stackDetail.IsVisible = false;
            stackSettings.IsVisible = false;
            stackCamera.IsVisible = true;
            await getPriceFromBarcode(txtSearchBar.Text);
        }

        private void imgDeleteText_Tapped(object sender, EventArgs e)
        {
            ClearControl();
        }

        /// <summary>
        /// Resets the page on the main thread: forgets the price list, empties the picker, shows
        /// the camera panel, re-enables the camera icon, hides the indicator and clears and focuses
        /// the search box.
        /// </summary>
        private void ClearControl()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _PriceList = null;
                PickerPriceList.Items.Clear();
                stackDetail.IsVisible = false;
                stackSettings.IsVisible = false;
                stackCamera.IsVisible = true;
                imgCamera.IsEnabled = true;
                sData.hideIndicator(indicator);
                txtSearchBar.Text = "";
                txtSearchBar.Focus();
            });
        }

        /// <summary>
        /// Disables the icon and its panel while the camera opens so another tap cannot start a
        /// second one; every exit re-enables them and hides the indicator.
        /// </summary>
        private async void imgCamera_Tapped(object sender, EventArgs e)
        {
            imgCamera.IsEnabled = false;
            stackCamera.IsEnabled = false;
            await Task.Delay(10);
            sData.showIndicator(indicator);
            stackDetail.IsVisible = false;
            stackSettings.IsVisible = false;

            // Without camera permission the tap ends with no message.
            PermissionStatus checkCamera = await CheckPermission.Check<Permissions.Camera>(new Permissions.Camera());

            if (checkCamera != PermissionStatus.Granted)
            {
                sData.hideIndicator(indicator);
                imgCamera.IsEnabled = true;
                stackCamera.IsEnabled = true;
                return;
            }

            using (PrinterManager pm = new PrinterManager())
            {
                PrinterSettings ps = pm.Get();
                if (ps == null)
                {
                    sData.hideIndicator(indicator);
                    imgCamera.IsEnabled = true;
                    stackCamera.IsEnabled = true;
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Settings.lngSettingsMessage.CameraSettingsNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }

                // The UseOtherCamera setting picks the ZXing scanner, otherwise CameraPage; the
                // scanned code comes back through the MessagingCenter subscriptions.
                if (ps.UseOtherCamera)
                {
                    await Task.Delay(50);
                    await this.Navigation.PushPopupAsync(new ZXingCamera());
                }
                else
                {
                    await Task.Delay(20);
                    await this.Navigation.PushPopupAsync(new CameraPage(false, -1, 0d));
                }
            }
            sData.hideIndicator(indicator);
            imgCamera.IsEnabled = true;
            stackCamera.IsEnabled = true;
        }

        /// <summary>
        /// Blank input refocuses and clears the search box. Otherwise only the first card returned
        /// for the code is shown; no card gives an error message and ClearControl.
        /// </summary>
        private async Task getPriceFromBarcode(string Barcode)
        {
            string BarcodeCode = Barcode;
            if (string.IsNullOrWhiteSpace(BarcodeCode))
            {
                await Task.Delay(50);
                txtSearchBar.Focus();
                txtSearchBar.Text = "";
                return;
            }
            await Task.Delay(20);
            sData.showIndicator(indicator);

            using (wStockManager sm = new wStockManager())
            {
                var stockList = await sm.GetStockCardByBarcodeOrSerial(BarcodeCode, 0);
                if (stockList == null || stockList.Count == 0)
                {
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage, MobileLanguages.Language.Common.lngCommon.OK);
                    ClearControl();
                }
                else
                {
                    _PriceList = null;
                    PickerPriceList.Items.Clear();
                    eStockCard stock = stockList[0];
                    lblItemCode.Text = stock.CODE;
                    lblItemName.Text = stock.NAME;
                    // The unit label is taken from the unit with UINFO1 and UINFO2 both 1;
                    // ShowPrice later overwrites it with the price's UNITNAME.
                    if (stock.Units != null && stock.Units.Count > 0)
                    {
                        eStockUnit Unit = stock.Units.FirstOrDefault(x => x.UINFO1 == 1 && x.UINFO2 == 1);
                        if (Unit != null)
                        {
                            lblUnitName.Text = Unit.NAME;
                        }
                    }

                    lblPrice.Text = "0";
                    lblCurrency.Text = DefaultCurrency;
                    if (stock.Price != null && stock.Price.Count > 0)
                    {
                        // Only prices whose CUSTOMERCODE is "" or a single space are kept.
                        // Example: prices with codes "", "C01" and " " give two picker entries,
                        // and the first one is shown.
                        _PriceList = stock.Price.Where(x => x.CUSTOMERCODE == "" || x.CUSTOMERCODE == " ").ToList();
                        if (_PriceList != null && _PriceList.Count > 0)
                        {
                            foreach (var item in _PriceList)
                            {
                                PickerPriceList.Items.Add(item.NAME);
                            }
                            var SelectedPrice = _PriceList[0];
                            ShowPrice(SelectedPrice);

                            // GetBalance is not awaited, so the balance labels fill in after the
                            // price is shown.
                            GetBalance(stock.LOGICALREF);
                        }
                        else
                        {
                            // With no general price the page is cleared before the message, so the
                            // indicator is already hidden.
                            ClearControl();
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.SalesPricesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                        }
                    }
                    else
                    {
                        ClearControl();
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.SalesPricesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Shows one price entry. With conversion off the stored price and its currency name are
        /// shown. With conversion on, the target comes from the checked radio text (USD 1, EUR 20,
        /// else 0) and the rates from the text fields, blank meaning 0; a needed rate of 0 hides
        /// the indicator, alerts and returns without changing the labels. No checked radio also
        /// returns early.
        /// </summary>
        private async void ShowPrice(eStockPrice Price)
        {
            if (chkExchangeToCurrency.IsChecked.Value)
            {
                var PriceCurrency = Price.CURRENCY;
                var Selected = radioGroup.CheckedItem;
                if (Selected == null)
                {
                    sData.hideIndicator(indicator);
                    return;
                }

                Int32 CurrentSelected = Selected.Text == "USD" ? 1 : Selected.Text == "EUR" ? 20 : 0;
                Double USDRate = string.IsNullOrWhiteSpace(txtUSDRate.Text) ? 0 : sData.convertDoubleFromString(txtUSDRate.Text);
                Double EURRate = string.IsNullOrWhiteSpace(txtEURRate.Text) ? 0 : sData.convertDoubleFromString(txtEURRate.Text);

                // A price in the default currency (or currency 0) is shown as is for target 0 and
                // divided by the target rate otherwise. Example: PRICE 300 with USD rate 30 gives
                // 10, labelled with DefaultCurrency.
                if (PriceCurrency == _General.DefaultCurrencyNo || PriceCurrency == 0)
                {
                    switch (CurrentSelected)
                    {
                        case 0:
                            lblPrice.Text = Price.PRICE.ToString(sData.PriceDecimal());
                            lblCurrency.Text = Price.CURRENCY_NAME;
                            break;
                        case 1:
                            if (USDRate == 0)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }

                            lblPrice.Text = (Price.PRICE / USDRate).ToString(sData.PriceDecimal());
                            lblCurrency.Text = DefaultCurrency;
                            break;
                        case 20:
                            if (EURRate == 0)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }
                            lblPrice.Text = (Price.PRICE / EURRate).ToString(sData.PriceDecimal());
                            lblCurrency.Text = DefaultCurrency;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // A USD price (1) is multiplied by the USD rate for the default currency, or
                    // converted through it for EUR: 10 USD with rates 30 and 32.5 gives 300, or
                    // about 9.23 EUR. A USD price needs a nonzero USD rate even when USD is the
                    // target. EUR prices (20) follow the same rule with the rates swapped; other
                    // currencies are shown unconverted.
                    switch (PriceCurrency)
                    {
                        case 1:
                            if (USDRate == 0)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }
                            switch (CurrentSelected)
                            {
                                case 0:
                                    lblPrice.Text = (Price.PRICE * USDRate).ToString(sData.PriceDecimal());
                                    lblCurrency.Text = TL.Text;
                                    break;
                                case 1:
                                    lblPrice.Text = Price.PRICE.ToString(sData.PriceDecimal());
                                    lblCurrency.Text = Price.CURRENCY_NAME;
                                    break;
                                case 20:
                                    if (EURRate == 0)
                                    {
                                        sData.hideIndicator(indicator);
                                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                        return;
                                    }

                                    lblPrice.Text = (Price.PRICE * USDRate / EURRate).ToString(sData.PriceDecimal());
                                    lblCurrency.Text = DefaultCurrency;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case 20:
                            if (EURRate == 0)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }
                            switch (CurrentSelected)
                            {
                                case 0:
                                    lblPrice.Text = (Price.PRICE * EURRate).ToString(sData.PriceDecimal());
                                    lblCurrency.Text = TL.Text;
                                    break;
                                case 1:
                                    if (USDRate == 0)
                                    {
                                        sData.hideIndicator(indicator);
                                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                                        return;
                                    }
                                    lblPrice.Text = (Price.PRICE * EURRate / USDRate).ToString(sData.PriceDecimal());
                                    lblCurrency.Text = DefaultCurrency;
                                    break;
                                case 20:
                                    lblPrice.Text = Price.PRICE.ToString(sData.PriceDecimal());
                                    lblCurrency.Text = Price.CURRENCY_NAME;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            lblPrice.Text = Price.PRICE.ToString(sData.PriceDecimal());
                            lblCurrency.Text = Price.CURRENCY_NAME;
                            break;
                    }
                }
            }
            else
            {
                lblPrice.Text = Price.PRICE.ToString(sData.PriceDecimal());
                lblCurrency.Text = Price.CURRENCY_NAME;
            }
            // Reached unless an early return happened above: unit from the price, detail shown in
            // place of the camera panel, indicator hidden.
            lblUnitName.Text = Price.UNITNAME;
            stackCamera.IsVisible = false;
            stackDetail.IsVisible = true;
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Fills two labels with FullStockBalance: first for warehouse -1 into the general label,
        /// then for the user's own warehouse into the warehouse label. With detailed balance
        /// authorized the text lists actual, reserved and deliverable (BALANCE minus RESERVED);
        /// otherwise NegativeBalanceControlType 0 shows BALANCE and any other value BALANCE minus
        /// RESERVED. Example: BALANCE 12, RESERVED 5 shows 7.
        /// </summary>
        private async void GetBalance(int StockRef)
        {
            using (wStockManager stock = new wStockManager())
            {
                eStockBalance StockBalance = null;
                eStockBalanceSP Params = new eStockBalanceSP();
                Params.StockRef = StockRef;
                Params.NegativeBalanceControlType = _General.NegativeBalanceControlType;
                Params.WarehouseNumber = -1;
                StockBalance = await stock.FullStockBalance(Params);

                if (StockBalance != null)
                {
                    if (_Auth.UseDetailStockBalance)
                    {
                        lblGeneralBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " : " + StockBalance.BALANCE.ToString(sData.UnitDecimal())
                                            + " - " + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " : " + StockBalance.RESERVED.ToString(sData.UnitDecimal())
                                            + " - " + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " : " + (StockBalance.BALANCE - StockBalance.RESERVED).ToString(sData.UnitDecimal());
                    }
                    else
                    {
                        if (_General.NegativeBalanceControlType == 0)
                        {
                            lblGeneralBalance.Text = StockBalance.BALANCE.ToString(sData.UnitDecimal());
                        }
                        else
                        {
                            lblGeneralBalance.Text = (StockBalance.BALANCE - StockBalance.RESERVED).ToString(sData.UnitDecimal());
                        }
                    }
                }
                else
                {
                    // When no balance is returned, zeros are shown in the same layout as a real
                    // balance.
                    if (_Auth.UseDetailStockBalance)
                    {
                        lblGeneralBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " :  0 "
                                                    + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " - :  0 "
                                                    + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " - : 0";
                    }
                    else
                    {
                        lblGeneralBalance.Text = " 0 ";
                    }
                }

                // Only the warehouse number changes; the stock and control type carry over from
                // the first request.
                Params.WarehouseNumber = sData.ActiveUser.UserDetail.Warehouse.NR;
                StockBalance = await stock.FullStockBalance(Params);
                if (StockBalance != null)
                {
                    if (_Auth.UseDetailStockBalance)
                    {
                        lblWarehouseBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " : " + StockBalance.BALANCE.ToString(sData.UnitDecimal())
                                                                + " - " + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " : " + StockBalance.RESERVED.ToString(sData.UnitDecimal())
                                                                + " - " + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " : " + (StockBalance.BALANCE - StockBalance.RESERVED).ToString(sData.UnitDecimal());
                    }
                    else
                    {
                        if (_General.NegativeBalanceControlType == 0)
                        {
                            lblWarehouseBalance.Text = StockBalance.BALANCE.ToString(sData.UnitDecimal());
                        }
                        else
                        {
                            lblWarehouseBalance.Text = (StockBalance.BALANCE - StockBalance.RESERVED).ToString(sData.UnitDecimal());
                        }
                    }
                }
                else
                {
                    if (_Auth.UseDetailStockBalance)
                    {
                        lblWarehouseBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " :  0 "
                                                    + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " - :  0 "
                                                    + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " - : 0";
                    }
                    else
                    {
                        lblWarehouseBalance.Text = " 0 ";
                    }
                }
            }
        }

        /// <summary>
        /// ClearControl empties the picker, which can give index -1; that is skipped. Other indexes
        /// map straight into _PriceList.
        /// </summary>
        private void PickerPriceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerPriceList.SelectedIndex >= 0)
            {
                var Selected = _PriceList[PickerPriceList.SelectedIndex];
                if (Selected != null)
                {
                    ShowPrice(Selected);
                }
            }
        }
        #endregion

        /// <summary>
        /// The New button starts a fresh search by clearing the page.
        /// </summary>
        private void btnNew_Clicked(object sender, EventArgs e)
        {
            ClearControl();
        }
    }
}
