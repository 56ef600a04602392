/*
 * A popup page for editing a single item line: the quantity, unit, gross and net price, and six
 * discount rates. The constructor fills the controls from a temporary line object and the stock
 * card, and then sets which fields the user's authorization allows them to change. OnAppearing
 * adds the stock balance and reference prices. Changing the unit recomputes the main-unit quantity
 * and balance, and may re-price the line. When the page disappears, the edited values are written
 * back into the same line object the caller passed in, and a "fromAddQuick" message is sent so
 * other pages can react.
 */
using PriroVik.Helper;
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddQuickItem : Rg.Plugins.Popup.Pages.PopupPage
    {

        /// <summary>
        /// The card supplies the code and name, the balance and reserved quantities, the cost
        /// price, and the customer and purchase price history shown in OnAppearing.
        /// </summary>
        private PriroVik.EntityMain.Stock.eStockCard _StockCard;
        private Model.lorlarixProcess.ItemLine.eTempItemLine _TempLine;
        private List<PriroVik.EntityMain.Stock.eStockPrice> _StockPrice;
        /// <summary>
        /// The units are added to PickerUnitList in this list's order, so a picker index can be
        /// used directly as an index into this list.
        /// </summary>
        private List<PriroVik.EntityMain.Stock.eStockUnit> _StockUnits;
        private Model.lorlarixProcess.Fiche.eTempFiche _CurrentFiche;
        private bool _isUpdate;
        private int _TempLineID;
        /// <summary>
        /// _Source decides which extras appear. Only 0 shows the last-price, purchase-price and
        /// minimum-price labels, and 2 hides the discount stacks.
        /// </summary>
        private int _LineType = 1;
        private int _Source = -1;
        /// <summary>
        /// Stays false until OnAppearing finishes, so the unit picker's SelectedItem assignment in
        /// the constructor does not run the change handler.
        /// </summary>
        private bool isPageLoaded;
        /// <summary>
        /// Captured from the active user when the page is built, so later changes to the user's
        /// settings do not affect an open page.
        /// </summary>
        private PriroVik.EntityMain.User.eAuthorization _Auth;
        private PriroVik.EntityMain.User.eGeneralSettings _General;
        private bool NetPriceFocused = false;
        private bool GrossPriceFocused = false;

        /// <summary>
        /// The numeric fields are made non-editable while values are loaded into them, and editable
        /// again at the end. The constructor therefore brackets all of its programmatic Text writes
        /// between SetDisabledNumericControl and SetEnabledNumericControl.
        /// </summary>
        public AddQuickItem(PriroVik.EntityMain.Stock.eStockCard StockCard, Model.lorlarixProcess.ItemLine.eTempItemLine TempLine, bool isUpdate, int LineType, int Source)
        {

            _Auth = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail;
            _General = PriroVik.Helper.sData.ActiveUser.GeneralSettings;

            InitializeComponent();

            this.FlowDirection = PriroVik.Helper.sData._FlowDirection;
            SetDisabledNumericControl();

            _StockCard = StockCard;
            _TempLine = TempLine;
            _StockPrice = StockCard.Price;
            _StockUnits = StockCard.Units;
            _Source = Source;
            _LineType = LineType;
            // A null or empty unit list leaves the picker empty, and then GetBalance and the unit
            // handlers find no unit and change nothing.
            if (_StockUnits != null && _StockUnits.Count > 0)
            {
                foreach (var item in _StockUnits)
                {
                    PickerUnitList.Items.Add(item.NAME);
                }
            }

            // In main-unit mode the entry holds SECOND_AMOUNT and the label holds AMOUNT.
            // Otherwise the entry holds AMOUNT and the label starts at "0".
            if (_General.UseOnlyMainUnit)
            {
                txtAmount.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.UnitDecimal(), _TempLine.SECOND_AMOUNT);
                lblMainAmount.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.UnitDecimal(), _TempLine.AMOUNT);
            }
            else
            {
                txtAmount.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.UnitDecimal(), _TempLine.AMOUNT);
                lblMainAmount.Text = "0";
            }

            txtPrice.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.PriceDecimal(), _TempLine.PRICE);
            txtNetPrice.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.PriceDecimal(), _TempLine.NET_PRICE);
            txtIsk1.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.DiscountDecimal(), _TempLine.DISC1_RATE);
            txtIsk2.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.DiscountDecimal(), _TempLine.DISC2_RATE);
            txtIsk3.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.DiscountDecimal(), _TempLine.DISC3_RATE);
            txtIsk4.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.DiscountDecimal(), _TempLine.DISC4_RATE);
            txtIsk5.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.DiscountDecimal(), _TempLine.DISC5_RATE);
            txtIsk6.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.DiscountDecimal(), _TempLine.DISC6_RATE);

            txtLineExp1.Text = _TempLine.LINEEXP;
            txtLineSpecode1.Text = _TempLine.SPECODE1;

            _isUpdate = isUpdate;
            btnAddItem.IsEnabled = true;
            // The button caption reflects whether an existing line is being edited.
            btnAddItem.Text = _isUpdate ? lngCommon.Update : lngCommon.Add;

            // The picker is matched by unit name, and which name is used follows the same
            // UseOnlyMainUnit split as the amounts.
            if (_General.UseOnlyMainUnit)
            {
                PickerUnitList.SelectedItem = _TempLine.SECOND_UNIT_NAME;
            }
            else
            {
                PickerUnitList.SelectedItem = _TempLine.UNIT_NAME;
            }


            // The net price field is recomputed from the loaded price and discounts, replacing the
            // NET_PRICE value written just above.
            NetPriceFromGrossPrice();

            // _CurrentFiche is loaded only when there is an active fiche. Otherwise it stays null.
            using (SQLiteManager.Fiche.FicheLocalDB _FicheDB = new SQLiteManager.Fiche.FicheLocalDB())
            {
                if (PriroVik.Helper.sData.ActiveFiche != null)
                {
                    _CurrentFiche = _FicheDB.GetFicheLocalDB(PriroVik.Helper.sData.ActiveFiche.Source, PriroVik.Helper.sData.ActiveFiche.FicheID);
                }
            }

            if (_isUpdate)
            {
                _TempLineID = TempLine.ID;
            }

            // Runs after all values are loaded, so the authorization settings decide which
            // controls the user can change.
            setAuthorize();
            SetEnabledNumericControl();
        }

        /// <summary>
        /// The balance is computed here, after the constructor has selected the unit, because
        /// GetBalance reads the picker's current selection.
        /// </summary>
        protected override void OnAppearing()
        {
            GetBalance();

            lblItemName.Text = _StockCard.CODE + " - " + _StockCard.NAME;

            CustomerLastPrice();
            PurchasePrice();
            MinSalesPrice();
            // Focus is posted to the main thread so it is queued after the page's appearance
            // instead of running inside this override.
            Device.BeginInvokeOnMainThread(() =>
            {
                txtAmount.Focus();
            });
            // Set only after all loading is done, so every unit change from this point triggers
            // recalculation in PickerUnitList_SelectedIndexChanged.
            isPageLoaded = true;
            base.OnAppearing();
        }

        /// <summary>
        /// Converts the card's main-unit balance and reserved quantities into the selected unit.
        /// With no matching selected unit, the label is left unchanged.
        /// </summary>
        private void GetBalance()
        {
            string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
            PriroVik.EntityMain.Stock.eStockUnit _StockUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);
            if (_StockUnit != null)
            {
                // Zero conversion factors are replaced with 1 on the shared unit object itself, so
                // later code that divides by them sees 1.
                _StockUnit.UINFO1 = _StockUnit.UINFO1 == 0 ? 1 : _StockUnit.UINFO1;
                _StockUnit.UINFO2 = _StockUnit.UINFO2 == 0 ? 1 : _StockUnit.UINFO2;

                // The main-unit quantity is divided by UINFO2 and multiplied by UINFO1. For
                // example, a balance of 120 with UINFO1 = 1 and UINFO2 = 12 shows 10, and a
                // reserve of 24 shows 2, leaving 8 deliverable.
                double _Balance = (_StockCard.BALANCE / _StockUnit.UINFO2) * _StockUnit.UINFO1;
                double _Reserved = (_StockCard.RESERVED / _StockUnit.UINFO2) * _StockUnit.UINFO1;
                double availableQty = _Balance - _Reserved;

                // The detailed view shows all three figures. Otherwise a single figure is shown:
                // the raw balance when NegativeBalanceControlType is 0, or the balance minus the
                // reserve for any other value.
                if (_Auth.UseDetailStockBalance)
                {
                    lblItemBalance.Text = MobileLanguages.Language.Stock.lngStock.ActualBalance + " : " + _Balance.ToString(sData.UnitDecimal()) + " - " + MobileLanguages.Language.Stock.lngStock.OrderRezerve + " : " + _Reserved.ToString(sData.UnitDecimal()) + " - " + MobileLanguages.Language.Stock.lngStock.DeliverableBalance + " : " + availableQty.ToString(sData.UnitDecimal());
                }
                else
                {
                    if (_General.NegativeBalanceControlType == 0)
                    {
                        lblItemBalance.Text = MobileLanguages.Language.Main.lngMain.Available + " : " + _Balance.ToString(sData.UnitDecimal());
                    }
                    else
                    {
                        lblItemBalance.Text = MobileLanguages.Language.Main.lngMain.Available + " : " + availableQty.ToString(sData.UnitDecimal());
                    }
                }
            }
        }

        /// <summary>
        /// Returning false keeps the popup open when the user taps outside it. It closes only
        /// through the close button.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        /// <summary>
        /// Turns off editing on every numeric entry at once. The constructor calls it before
        /// loading values.
        /// </summary>
        private void SetDisabledNumericControl()
        {
            txtPrice.IsEditable = false;
            txtNetPrice.IsEditable = false;
            txtAmount.IsEditable = false;

            txtIsk1.IsEditable = false;
            txtIsk2.IsEditable = false;
            txtIsk3.IsEditable = false;
            txtIsk4.IsEditable = false;
            txtIsk5.IsEditable = false;
            txtIsk6.IsEditable = false;
        }

        private void SetEnabledNumericControl()
        {
            txtPrice.IsEditable = true;
            txtNetPrice.IsEditable = true;
            txtAmount.IsEditable = true;

            txtIsk1.IsEditable = true;
            txtIsk2.IsEditable = true;
            txtIsk3.IsEditable = true;
            txtIsk4.IsEditable = true;
            txtIsk5.IsEditable = true;
            txtIsk6.IsEditable = true;
        }

        /// <summary>
        /// This runs on every disappearance, including a close with btnClose, so the edited values
        /// are always copied back into the caller's line object.
        /// </summary>
        protected override void OnDisappearing()
        {
            // In main-unit mode AMOUNT comes from the main-amount label, which holds the entered
            // quantity converted to the main unit. Otherwise it comes from the entry directly.
            // SECOND_AMOUNT always takes the entry text.
            _TempLine.AMOUNT = PriroVik.Helper.sData.convertDoubleFromString(_General.UseOnlyMainUnit ? lblMainAmount.Text : txtAmount.Text);
            _TempLine.SECOND_AMOUNT = PriroVik.Helper.sData.convertDoubleFromString(txtAmount.Text);
            _TempLine.PRICE = PriroVik.Helper.sData.convertDoubleFromString(txtPrice.Text);
            _TempLine.DISC1_RATE = PriroVik.Helper.sData.convertDoubleFromString(txtIsk1.Text);
            _TempLine.DISC2_RATE = PriroVik.Helper.sData.convertDoubleFromString(txtIsk2.Text);
            _TempLine.DISC3_RATE = PriroVik.Helper.sData.convertDoubleFromString(txtIsk3.Text);
            _TempLine.DISC4_RATE = PriroVik.Helper.sData.convertDoubleFromString(txtIsk4.Text);
            _TempLine.DISC5_RATE = PriroVik.Helper.sData.convertDoubleFromString(txtIsk5.Text);
            _TempLine.DISC6_RATE = PriroVik.Helper.sData.convertDoubleFromString(txtIsk6.Text);

            // Subscribers registered for "fromAddQuick" on this page type are told the popup has
            // closed, after the line has been updated.
            MessagingCenter.Send<AddQuickItem, string>(this, "fromAddQuick", "ok");
            base.OnDisappearing();

        }

        /// <summary>
        /// Enables or disables each input according to the active user's authorization. It does
        /// nothing when there is no active user.
        /// </summary>
        private void setAuthorize()
        {
            if (PriroVik.Helper.sData.ActiveUser != null)
            {
                PriroVik.EntityMain.User.eAuthorization _auth = _Auth;
                PriroVik.EntityMain.User.eGeneralSettings _gs = _General;

                txtPrice.IsEnabled = _auth.ChangePrice;
                txtNetPrice.IsEnabled = _auth.ChangePrice && _auth.UseNetPrice;
                txtIsk1.IsEnabled = _auth.ChangeDiscount;
                // Discounts 2 to 6 also require ApplyMaxDiscount to be off, while discount 1 needs
                // only ChangeDiscount.
                txtIsk2.IsEnabled = _auth.ChangeDiscount && !_auth.ApplyMaxDiscount;
                txtIsk3.IsEnabled = _auth.ChangeDiscount && !_auth.ApplyMaxDiscount;
                txtIsk4.IsEnabled = _auth.ChangeDiscount && !_auth.ApplyMaxDiscount;
                txtIsk5.IsEnabled = _auth.ChangeDiscount && !_auth.ApplyMaxDiscount;
                txtIsk6.IsEnabled = _auth.ChangeDiscount && !_auth.ApplyMaxDiscount;
                PickerUnitList.IsEnabled = _auth.ChangeUnit;

                // In this case both discount stacks are hidden, whatever the discount permissions
                // are.
                if (_Source == 2) //Açık Girişten Gelmesi Durumu
                {

                    txtPrice.IsEnabled = _auth.ChangePrice;
                    txtNetPrice.IsEnabled = _auth.ChangePrice && _auth.UseNetPrice;
                    stackDiscount.IsVisible = false;
                    stackDiscount2.IsVisible = false;

                }

                // The main-amount label is visible only in main-unit mode, the only mode in which
                // its value is stored.
                lblMainAmount.IsVisible = _gs.UseOnlyMainUnit;

            }
        }

        /// <summary>
        /// Shows the first entry of the card's customer price history, as the net price, then
        /// quantity and unit, then date. It appears only when allowed and _Source is 0.
        /// </summary>
        private void CustomerLastPrice()
        {
            if (_Auth.CustomerLastPrice && _Source == 0)
            {
                if (_StockCard != null && _StockCard.CustomerLastPrice != null && _StockCard.CustomerLastPrice.Count > 0)
                {
                    var lastPrices = _StockCard.CustomerLastPrice[0];
                    lblCustomerLastPrice.IsVisible = true;
                    lblCustomerLastPrice.Text =
                        lngCommon.Sales.ToUpper() + " : " +
                        lastPrices.NET_PRICE.ToString(PriroVik.Helper.sData.PriceDecimal()) + " - " +
                        "(" + lastPrices.AMOUNT.ToString() + "-" + lastPrices.UNITNAME + ") - " +
                        lastPrices.DATE_;
                }
            }
        }

        /// <summary>
        /// Same layout as the customer last price, taken from the first entry of the purchase price
        /// list.
        /// </summary>
        private void PurchasePrice()
        {
            if (_Auth.PurchasePrice && _Source == 0)
            {
                if (_StockCard != null && _StockCard.Top10PurchasePrice != null && _StockCard.Top10PurchasePrice.Count > 0)
                {
                    var PurchasePrices = _StockCard.Top10PurchasePrice[0];
                    lblPurchasePrice.IsVisible = true;
                    lblPurchasePrice.Text =
                        lngCommon.Purchase.ToUpper() + " : " +
                        PurchasePrices.NET_PRICE.ToString(PriroVik.Helper.sData.PriceDecimal()) + " - " +
                        "(" + PurchasePrices.AMOUNT.ToString() + "-" + PurchasePrices.UNITNAME + ") - " +
                        PurchasePrices.DATE_;
                }
            }
        }
        /// <summary>
        /// Shown only when MinPriceControl is set and _Source is 0.
        /// </summary>
        private void MinSalesPrice()
        {
            if (_Auth.MinPriceControl && _Source == 0)
            {
                if (_StockCard != null)
                {
                    lblMinSalesPrice.IsVisible = true;
                    // The figure shown as the minimum is the card's COST_PRICE.
                    lblMinSalesPrice.Text = "Minimum : " + _StockCard.COST_PRICE.ToString(PriroVik.Helper.sData.PriceDecimal());
                }
            }
        }

        /// <summary>
        /// Ignored until the page has loaded and while nothing is selected.
        /// </summary>
        private async void PickerUnitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isPageLoaded && PickerUnitList.SelectedIndex != -1)
            {
                // The picker index is used directly into _StockUnits, which works because the
                // picker items were added in list order.
                PriroVik.EntityMain.Stock.eStockUnit _StockUnit = _StockUnits == null ? null : _StockUnits[PickerUnitList.SelectedIndex];

                if (_StockUnit != null)
                {
                    _StockUnit.UINFO1 = _StockUnit.UINFO1 == 0 ? 1 : _StockUnit.UINFO1;

                    double Quantity = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtAmount.Text);
                    // The reverse of GetBalance's conversion. For example, 3 of a unit with UINFO1
                    // = 1 and UINFO2 = 12 gives 36 in the main unit.
                    Quantity = (Quantity * _StockUnit.UINFO2) / _StockUnit.UINFO1;
                    lblMainAmount.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.UnitDecimal(), Quantity);

                    GetBalance();

                    // In main-unit mode the line's unit and price are left as they are. Only the
                    // main amount and balance change.
                    if (!_General.UseOnlyMainUnit)
                    {
                        using (Worker.Fiche.wFicheManager _TempManager = new Worker.Fiche.wFicheManager())
                        {
                            _TempLine.USREF = _StockUnit.USREF;
                            _TempLine.UOMREF = _StockUnit.UOMREF;
                            _TempLine.UINFO1 = _StockUnit.UINFO1 == 0 ? 1 : _StockUnit.UINFO1;
                            _TempLine.UINFO2 = _StockUnit.UINFO2 == 0 ? 1 : _StockUnit.UINFO2;
                            _TempLine.UNIT_NAME = _StockUnit.NAME;

                            // The line's barcode is replaced only when the new unit has one.
                            // Otherwise the previous barcode stays.
                            if (!string.IsNullOrWhiteSpace(_StockUnit.BARCODE)) //İlk Barkod Geliyor.
                            {
                                _TempLine.BARCODE = _StockUnit.BARCODE;
                            }
                            // The new price is looked up from the card's price list for the line,
                            // which now carries the new unit references. The wFicheManager is
                            // disposed only after the awaited lookup completes.
                            SetItemPrice(await _TempManager.GetPrice(_StockPrice, _TempLine));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the main-unit label from the entry, using the unit found by its name in the
        /// picker. Nothing changes when no unit matches.
        /// </summary>
        private void SetMainUnitAmount()
        {

            string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
            PriroVik.EntityMain.Stock.eStockUnit _StockUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);

            if (_StockUnit != null)
            {
                double Quantity = string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtAmount.Text);
                Quantity = (Quantity * _StockUnit.UINFO2) / _StockUnit.UINFO1;
                lblMainAmount.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.UnitDecimal(), Quantity);
            }
        }

        private void txtSecondAmount_Unfocused(object sender, FocusEventArgs e)
        {
            SetMainUnitAmount();
        }

        /// <summary>
        /// Decreases the quantity by 1 and clamps it at 0, then refreshes the main-unit amount. For
        /// example, 0.5 becomes 0.
        /// </summary>
        private void btnStepperMinus_Clicked(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            var item = btn.BindingContext;
            double Qty = PriroVik.Helper.sData.convertDoubleFromString(txtAmount.Text) - 1;
            if (Qty < 0) { Qty = 0; }
            txtAmount.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.UnitDecimal(), Qty);
            SetMainUnitAmount();
        }

        /// <summary>
        /// Increases the quantity by 1, with no upper limit, and refreshes the main-unit amount.
        /// </summary>
        private void btnStepperPlus_Clicked(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            var item = btn.BindingContext;
            double Qty = PriroVik.Helper.sData.convertDoubleFromString(txtAmount.Text) + 1;
            txtAmount.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.UnitDecimal(), Qty);
            SetMainUnitAmount();
        }

        /// <summary>
        /// After a short delay, every popup on the navigation stack is popped, not only this one.
        /// OnDisappearing then stores the values and sends the message.
        /// </summary>
        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(50);
            await Navigation.PopAllPopupAsync();
        }

        /// <summary>
        /// On tablets the content is inset by a sixth of the width on each side, so it uses the
        /// middle two-thirds. Any exception here is swallowed.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    stackPage.Margin = new Thickness(width / 6, 0, width / 6, 0);
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Net Fiyat Girilen Fiyattan Hesaplaniyor
        /// </summary>
        private void NetPriceFromGrossPrice()
        {
            // Reads the gross price and the six discount fields, treating blank fields as 0. The
            // net price is then computed by wStockManager for the active fiche.
            using (Worker.Stock.wStockManager wStock = new Worker.Stock.wStockManager())
            {
                double Price = string.IsNullOrWhiteSpace(txtPrice.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtPrice.Text);
                double DiscountARate1 = string.IsNullOrWhiteSpace(txtIsk1.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk1.Text);
                double DiscountARate2 = string.IsNullOrWhiteSpace(txtIsk2.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk2.Text);
                double DiscountARate3 = string.IsNullOrWhiteSpace(txtIsk3.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk3.Text);
                double DiscountARate4 = string.IsNullOrWhiteSpace(txtIsk4.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk4.Text);
                double DiscountARate5 = string.IsNullOrWhiteSpace(txtIsk5.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk5.Text);
                double DiscountARate6 = string.IsNullOrWhiteSpace(txtIsk6.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk6.Text);
                // Only positive rates are passed, in field order. For example, 10, 0 and 5 in
                // fields 1 to 3 give the list [10, 5].
                List<double> DiscRates = new List<double>();
                if (DiscountARate1 > 0) { DiscRates.Add(DiscountARate1); }
                if (DiscountARate2 > 0) { DiscRates.Add(DiscountARate2); }
                if (DiscountARate3 > 0) { DiscRates.Add(DiscountARate3); }
                if (DiscountARate4 > 0) { DiscRates.Add(DiscountARate4); }
                if (DiscountARate5 > 0) { DiscRates.Add(DiscountARate5); }
                if (DiscountARate6 > 0) { DiscRates.Add(DiscountARate6); }

                double NetPrice = wStock.CalculateNetPrice(sData.ActiveFiche.FicheID, Price, DiscRates);
                // The net field is written with editing turned off and then re-enabled, the same
                // way the constructor loads values.
                txtNetPrice.IsEditable = false;
                txtNetPrice.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.PriceDecimal(), NetPrice);
                txtNetPrice.IsEditable = true;
            }
        }

        /// <summary>
        /// Brüt Fiyat - Net Fiyat Üzerinden Hesaplaniyor
        /// </summary>
        private void GrossPriceFromNetPrice()
        {
            // The inverse calculation: it derives a gross price from the entered net price and the
            // current discounts.
            using (Worker.Stock.wStockManager wStock = new Worker.Stock.wStockManager())
            {
                double Price = string.IsNullOrWhiteSpace(txtPrice.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtPrice.Text);
                double NetPrice = string.IsNullOrWhiteSpace(txtNetPrice.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtNetPrice.Text);
                // A blank or zero net price leaves every field as it is.
                if (NetPrice == 0) { return; }
                double DiscountARate1 = string.IsNullOrWhiteSpace(txtIsk1.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk1.Text);
                double DiscountARate2 = string.IsNullOrWhiteSpace(txtIsk2.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk2.Text);
                double DiscountARate3 = string.IsNullOrWhiteSpace(txtIsk3.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk3.Text);
                double DiscountARate4 = string.IsNullOrWhiteSpace(txtIsk4.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk4.Text);
                double DiscountARate5 = string.IsNullOrWhiteSpace(txtIsk5.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk5.Text);
                double DiscountARate6 = string.IsNullOrWhiteSpace(txtIsk6.Text) ? 0 : PriroVik.Helper.sData.convertDoubleFromString(txtIsk6.Text);
                List<double> DiscRates = new List<double>();
                if (DiscountARate1 > 0) { DiscRates.Add(DiscountARate1); }
                if (DiscountARate2 > 0) { DiscRates.Add(DiscountARate2); }
                if (DiscountARate3 > 0) { DiscRates.Add(DiscountARate3); }
                if (DiscountARate4 > 0) { DiscRates.Add(DiscountARate4); }
                if (DiscountARate5 > 0) { DiscRates.Add(DiscountARate5); }
                if (DiscountARate6 > 0) { DiscRates.Add(DiscountARate6); }

                double GrossPrice = wStock.CalculateGrossPrice(sData.ActiveFiche.FicheID, NetPrice, DiscRates);
                // When the computed gross equals the net price, and the existing gross is higher
                // than the net, the gap is entered as discount 1 instead of rewriting the gross
                // price.
                if (GrossPrice == NetPrice && Price > NetPrice)
                {
                    // For example, a gross of 200 with a net of 150 gives (200 - 150) / 200 * 100
                    // = 25. This is formatted with TotalDecimal rather than DiscountDecimal.
                    double Discount = ((Price - NetPrice) / Price) * 100;
                    txtIsk1.IsEditable = false;
                    txtIsk1.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.TotalDecimal(), Discount);
                    txtIsk1.IsEditable = true;
                }
                else
                {
                    // Otherwise the computed gross price replaces the price field, again written
                    // while the field is non-editable.
                    txtPrice.IsEditable = false;
                    txtPrice.Text = PriroVik.Helper.sData.convertStringFromDouble(PriroVik.Helper.sData.PriceDecimal(), GrossPrice);
                    txtPrice.IsEditable = true;
                }
            }
        }

    }
}
