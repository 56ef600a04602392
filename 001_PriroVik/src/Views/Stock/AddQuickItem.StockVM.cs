/*
 * Shows a popup for entering one stock line (quantity, unit, gross and net price, up to six
 * discount rates, explanation and special code) and builds its whole control tree in code. Every
 * control reads and writes the StockVM set as BindingContext. A quantity change updates AMOUNT and
 * calls LineAmount_Changed, and then the price is rechecked through txtPrice_Unfocused and
 * OnPriceAndQuantityChanged. Discount entries produce a rate list for ChangedDiscountRates, and
 * leaving the net price runs the matching promotion calculation and rewrites the price. Adding
 * checks quantity, price, the purchase and minimum sales price limits and promotions before the
 * view model puts the line into the basket and closes.
 */
using Acr.UserDialogs;
using PriroVik.CustomControls;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StockTexts = MobileLanguages.Language.Stock.lngStock;
using CommonTexts = MobileLanguages.Language.Common.lngCommon;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddQuickItem : PopupPage
    {
        public AddQuickItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the layout from top to bottom: info labels, quantity stepper, unit picker with
        /// the main amount bound to AMOUNT, price and net price, two rows of three discount
        /// entries, line texts, then the buttons. All event handlers are attached here as each
        /// control is created.
        /// </summary>
        private void InitializeComponent()
        {
            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Bottom,
                PositionOut = MoveAnimationOptions.Center,
                DurationIn = 250,
                EasingIn = Easing.CubicIn,
            };

            lblItemName = CreateInfoLabel("");
            lblItemBalance = CreateInfoLabel("");
            lblCustomerLastPrice = CreateInfoLabel("");
            lblCustomerLastPrice.IsVisible = false;
            lblPurchasePrice = CreateInfoLabel("");
            lblPurchasePrice.IsVisible = false;
            lblMinSalesPrice = CreateInfoLabel("");
            lblMinSalesPrice.IsVisible = false;
            stackTopInfo = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { lblItemName, lblItemBalance, lblCustomerLastPrice, lblPurchasePrice, lblMinSalesPrice }
            };

            btnStepperMinus = CreateStepperButton(" - ");
            btnStepperMinus.Clicked += btnStepperMinus_Clicked;
            txtAmount = new mNumericEntry
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "1",
                Placeholder = StockTexts.Quantity,
                Keyboard = Keyboard.Numeric,
                Style = GetStyle("stlNumericEntryMicro"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            txtAmount.Unfocused += txtSecondAmount_Unfocused;
            txtAmount.Behaviors.Add(new EntryNumericValidation());
            btnStepperPlus = CreateStepperButton("+");
            btnStepperPlus.Clicked += btnStepperPlus_Clicked;
            var stackAmount = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { CreateInfoLabel(StockTexts.Quantity), btnStepperMinus, txtAmount, btnStepperPlus }
            };

            PickerUnitList = new Picker
            {
                Title = CommonTexts.Choose,
                Style = GetStyle("stlPickerMicro")
            };
            PickerUnitList.SelectedIndexChanged += PickerUnitList_SelectedIndexChanged;
            lblMainAmount = new mEntry
            {
                IsReadOnly = true,
                Style = GetStyle("stlEntryMicro"),
                HorizontalTextAlignment = TextAlignment.Center,
                WidthRequest = 80,
                FontAttributes = FontAttributes.Bold
            };
            lblMainAmount.SetBinding(Entry.TextProperty, "AMOUNT");
            lblMainAmount.SetDynamicResource(Entry.TextColorProperty, "MaroonWhiteSmokeColor");
            var stackUnit = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { CreateInfoLabel(StockTexts.Unit), PickerUnitList, lblMainAmount }
            };

            txtPrice = CreateNumericEntry(StockTexts.Price);
            txtPrice.Unfocused += txtPrice_Unfocused;
            txtPrice.Focused += TxtPrice_Focused;
            txtNetPrice = CreateNumericEntry(StockTexts.Price);
            txtNetPrice.Unfocused += txtNetPrice_Unfocused;
            txtNetPrice.Focused += TxtNetPrice_Focused;
            var stackPrice = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { CreateInfoLabel(StockTexts.Price), txtPrice, CreateInfoLabel(StockTexts.Net), txtNetPrice }
            };

            txtIsk1 = CreateDiscountEntry();
            txtIsk2 = CreateDiscountEntry();
            txtIsk3 = CreateDiscountEntry();
            stackDiscount = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { CreateInfoLabel(StockTexts.DiscountRate), txtIsk1, txtIsk2, txtIsk3 }
            };

            txtIsk4 = CreateDiscountEntry();
            txtIsk5 = CreateDiscountEntry();
            txtIsk6 = CreateDiscountEntry();
            stackDiscount2 = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { CreateInfoLabel(StockTexts.DiscountRate), txtIsk4, txtIsk5, txtIsk6 }
            };

            lblLineExplain = new Label { Text = CommonTexts.Explanation, Style = GetStyle("stlLeftLabelMicro") };
            txtLineExp1 = CreateLineEntry(150);
            lblLineSpecode = new Label { Text = CommonTexts.Specode1, Style = GetStyle("stlLeftLabelMicro") };
            txtLineSpecode1 = CreateLineEntry(16);
            var stackLine = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { lblLineExplain, txtLineExp1, lblLineSpecode, txtLineSpecode1 }
            };

            btnClose = new Button
            {
                Text = CommonTexts.Close,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetStyle("stlButtonCloseMicro")
            };
            btnClose.Clicked += btnClose_Clicked;
            btnAddItem = new Button
            {
                Text = CommonTexts.Add,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetStyle("stlButtonMicro")
            };
            btnAddItem.Clicked += btnAddItem_Clicked;
            btnAddItem.SetBinding(BindingContextProperty, ".");
            var stackButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { btnClose, btnAddItem }
            };

            frmStockList = new Frame
            {
                Style = GetStyle("stlFrame"),
                Padding = new Thickness(8),
                Content = new StackLayout
                {
                    Padding = new Thickness(20),
                    Children =
                    {
                        stackTopInfo,
                        stackAmount,
                        stackUnit,
                        stackPrice,
                        stackDiscount,
                        stackDiscount2,
                        stackLine,
                        new StackLayout { Margin = new Thickness(5) },
                        stackButtons
                    }
                }
            };

            stackPage = new StackLayout
            {
                Padding = new Thickness(30, 5, 30, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { frmStockList }
            };

            Content = stackPage;
        }

        /// <summary>
        /// Looks up a style by key in the application resources; the key must exist there and hold
        /// a Style, or the lookup or the cast fails.
        /// </summary>
        private static Style GetStyle(string key)
        {
            return (Style)Application.Current.Resources[key];
        }

        private static Label CreateInfoLabel(string text)
        {
            return new Label
            {
                Text = text,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = GetStyle("stlLeftLabelMicro"),
                VerticalTextAlignment = TextAlignment.Center
            };
        }

        /// <summary>
        /// Stepper buttons carry the page's BindingContext through a "." binding.
        /// </summary>
        private static Button CreateStepperButton(string text)
        {
            var button = new Button
            {
                Text = text,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                Style = GetStyle("stlButtonMicro"),
                WidthRequest = 50
            };
            button.SetBinding(BindingContextProperty, ".");
            return button;
        }

        /// <summary>
        /// Numeric entries start at "0" and validate their input through EntryNumericValidation. A
        /// null placeholder sets none, which is how the discount entries are made.
        /// </summary>
        private static mNumericEntry CreateNumericEntry(string placeholder)
        {
            var entry = new mNumericEntry
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "0",
                Keyboard = Keyboard.Numeric,
                Style = GetStyle("stlNumericEntryMicro"),
                WidthRequest = 50,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            if (placeholder != null)
                entry.Placeholder = placeholder;
            entry.Behaviors.Add(new EntryNumericValidation());
            return entry;
        }

        /// <summary>
        /// All six discount entries share txtIsk_Unfocused, which reads every one of them, so
        /// changing any single one recomputes the full rate list.
        /// </summary>
        private mNumericEntry CreateDiscountEntry()
        {
            var entry = CreateNumericEntry(null);
            entry.Unfocused += txtIsk_Unfocused;
            return entry;
        }

        /// <summary>
        /// Free-text line entry capped at maxLength characters: 150 for the explanation and 16 for
        /// the special code.
        /// </summary>
        private static mEntry CreateLineEntry(int maxLength)
        {
            return new mEntry
            {
                Text = "",
                Style = GetStyle("stlEntryMicro"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                MaxLength = maxLength
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Passes the raw picker index to UnitID_SelectedChanged, including -1 when nothing is
        /// selected.
        /// </summary>
        private void PickerUnitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((StockVM)BindingContext).UnitID_SelectedChanged((sender as Picker).SelectedIndex);
        }


        /// <summary>
        /// Lowers AMOUNT by one only if the result stays above zero: "3" becomes "2", while "1"
        /// (which would give 0) or text that does not parse is left unchanged. After a change, the
        /// view model recalculates the line and the price is rechecked.
        /// </summary>
        private void btnStepperMinus_Clicked(object sender, EventArgs e)
        {
            double dblAmount = 1;
           
            StockVM stsn = (StockVM)BindingContext;
            if (double.TryParse(stsn.AMOUNT, out dblAmount))
            {
                dblAmount = dblAmount - 1;

                if (dblAmount > 0)
                {
                    stsn.AMOUNT = dblAmount.ToString("G29");
                    ((StockVM)BindingContext).LineAmount_Changed();
                    txtPrice_Unfocused(null, null);
                }
            }
        }

       

        /// <summary>
        /// Raises AMOUNT by one after an optional stock check. The check runs only for a unit with
        /// a non-zero factor that is either greater than 1 or the base unit, and only while BASKET
        /// is not -1.
        /// </summary>
        private async void btnStepperPlus_Clicked(object sender, EventArgs e)
        {

            int intOutOff = 0, intAmount = 1, intBalance = 0, intBasket = 0;
            double temp = 1;
            StockVM stsn = (StockVM)BindingContext;

            if (double.TryParse(stsn.AMOUNT, out temp))
            {
                temp = temp + 1;

                if (stsn.ForSearch.UNITS[stsn.UnitID].FACTOR != 0) 
                {
                    if ((stsn.ForSearch.UNITS[stsn.UnitID].FACTOR > 1 || stsn.ForSearch.UNITS[stsn.UnitID].BARCODE == Common.BaseUnit) && stsn.ForSearch.BASKET != -1)
                    {
                        // Stock figures are turned into whole numbers. The main amount divided by
                        // the unit factor gives the quantity in this unit, e.g. main amount 24
                        // with factor 12 gives 2.
                        intAmount = Convert.ToInt32(Convert.ToDouble(stsn.lblMainAmount) / stsn.ForSearch.UNITS[stsn.UnitID].FACTOR);
                        intBalance = Convert.ToInt32((float)stsn.ForSearch.BALANCEACTUAL);
                        intBasket = Convert.ToInt32(((float)stsn.ForSearch.BASKET));
                        intOutOff = Convert.ToInt32((float)stsn.ForSearch.ORDERREMAINDER);

                        // Remaining stock is balance plus ORDERREMAINDER minus basket and this
                        // quantity. For example, balance 10, remainder 0, basket 8 and quantity 2
                        // give 0, which counts as nothing left. StockNegative 0 refuses the
                        // increase, 1 lets the user confirm it, and any other value skips the
                        // check.
                        if (Common.StockNegative == 0)
                        {
                            if ((intBalance + intOutOff) - (intBasket + intAmount) <= 0)
                            {
                                UserDialogs.Instance.Alert(Common.lngCommon.NoSellableStock, Common.lngCommon.ThereIs, Common.lngCommon.Ok);
                                return;
                            }
                        }
                        else if (Common.StockNegative == 1)
                        {
                            if ((intBalance + intOutOff) - (intBasket + intAmount) <= 0)
                            {

                                bool Message = await UserDialogs.Instance.ConfirmAsync(Common.lngCommon.NoSellableStockForQty, Common.lngCommon.ThereIs, Common.lngCommon.Yes, Common.lngCommon.No);
                                if (!Message)
                                    return;
                            }
                        }
                    }
                }
                stsn.AMOUNT = temp.ToString("G29");
                ((StockVM)BindingContext).LineAmount_Changed();
                // Rechecking the price with a null sender leaves every entry's background as it
                // is.
                txtPrice_Unfocused(null, null);
            }
        }
        /// <summary>
        /// DiscountMethod 1 selects the multiply variant; 0 and every other value use the sum
        /// variant. Both build the same list and differ only in the alert title shown for
        /// duplicates.
        /// </summary>
        public List<double?> ChangedDiscountRatesList()
        {
            switch (Common.DiscountMethod)
            {
                case 0:
                    return GetDiscountSumRates();
                case 1:
                    return GetDiscountMultiplyRates();
                default:
                    return GetDiscountSumRates();
            }
        }
        /// <summary>
        /// Reads the six discount entries in order and turns percentages into fractions ("10"
        /// becomes 0.1). Text that does not parse is skipped, so the list can hold fewer than six
        /// rates. Returns null when nothing parses, or when two non-zero rates are equal; in that
        /// case the entries holding a repeated value turn red and an alert is shown. Zero rates may
        /// repeat, e.g. 10, 0, 0 is accepted but 10, 10 is not.
        /// </summary>
        private List<double?> GetDiscountSumRates()
        {
            var disc = new List<double?>();
            // Colours are reset first, so a duplicate corrected since the last check no longer
            // shows red.
            txtIsk1.TextColor = Color.Black;
            txtIsk2.TextColor = Color.Black;
            txtIsk3.TextColor = Color.Black;
            txtIsk4.TextColor = Color.Black;
            txtIsk5.TextColor = Color.Black;
            txtIsk6.TextColor = Color.Black;
            if (double.TryParse(txtIsk1.Text, out double disc1))
                disc.Add(disc1 / 100);
            if (double.TryParse(txtIsk2.Text, out double disc2))
                disc.Add(disc2 / 100);
            if (double.TryParse(txtIsk3.Text, out double disc3))
                disc.Add(disc3 / 100);
            if (double.TryParse(txtIsk4.Text, out double disc4))
                disc.Add(disc4 / 100);
            if (double.TryParse(txtIsk5.Text, out double disc5))
                disc.Add(disc5 / 100);
            if (double.TryParse(txtIsk6.Text, out double disc6))
                disc.Add(disc6 / 100);
            if (disc.Count <= 0)
                return null;
            else if (disc.Count(x => x != 0) != disc.Where(x => x != 0).Distinct().Count())
            {
                if (disc.FindAll(x => x == disc1 / 100).Count >= 2)
                    txtIsk1.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc2 / 100).Count >= 2)
                    txtIsk2.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc3 / 100).Count >= 2)
                    txtIsk3.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc4 / 100).Count >= 2)
                    txtIsk4.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc5 / 100).Count >= 2)
                    txtIsk5.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc6 / 100).Count >= 2)
                    txtIsk6.TextColor = Color.Red;
                UserDialogs.Instance.Alert(Common.lngCommon.Message13, Common.lngCommon.Error, Common.lngCommon.Ok);
                return null;
            }
            else
                return disc;
        }
        /// <summary>
        /// Same reading and duplicate rule as GetDiscountSumRates; only the alert caption differs.
        /// </summary>
        private List<double?> GetDiscountMultiplyRates()
        {
            var disc = new List<double?>();
            txtIsk1.TextColor = Color.Black;
            txtIsk2.TextColor = Color.Black;
            txtIsk3.TextColor = Color.Black;
            txtIsk4.TextColor = Color.Black;
            txtIsk5.TextColor = Color.Black;
            txtIsk6.TextColor = Color.Black;
            if (double.TryParse(txtIsk1.Text, out double disc1))
                disc.Add(disc1 / 100);
            if (double.TryParse(txtIsk2.Text, out double disc2))
                disc.Add(disc2 / 100);
            if (double.TryParse(txtIsk3.Text, out double disc3))
                disc.Add(disc3 / 100);
            if (double.TryParse(txtIsk4.Text, out double disc4))
                disc.Add(disc4 / 100);
            if (double.TryParse(txtIsk5.Text, out double disc5))
                disc.Add(disc5 / 100);
            if (double.TryParse(txtIsk6.Text, out double disc6))
                disc.Add(disc6 / 100);
            if (disc.Count <= 0)
                return null;
            else if (disc.Count(x => x != 0) != disc.Where(x => x != 0).Distinct().Count())
            {
                if (disc.FindAll(x => x == disc1 / 100).Count >= 2)
                    txtIsk1.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc2 / 100).Count >= 2)
                    txtIsk2.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc3 / 100).Count >= 2)
                    txtIsk3.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc4 / 100).Count >= 2)
                    txtIsk4.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc5 / 100).Count >= 2)
                    txtIsk5.TextColor = Color.Red;
                if (disc.FindAll(x => x == disc6 / 100).Count >= 2)
                    txtIsk6.TextColor = Color.Red;
                UserDialogs.Instance.Alert(Common.lngCommon.Message13, Common.lngCommon.Message14, Common.lngCommon.Ok);
                return null;
            }
            else
                return disc;
        }
        /// <summary>
        /// Multiplies Total by the rate parsed from Lang, or by 1 when Lang is empty, and rounds to
        /// two places. For example, Total 12.345 with Lang "0.5" gives 6.1725, rounded to 6.17.
        /// Lang goes through decimal.Parse, so non-numeric text throws.
        /// </summary>
        public static decimal DiscountCalculate(decimal Total, string Lang)
        {
            decimal Discount;
            if (Lang == "")
                Discount = Math.Round((1 * Total), 2);
            else
                Discount = Math.Round((decimal.Parse(Lang) * Total), 2);

            return Discount;
        }
        /// <summary>
        /// Runs for any discount entry. The new rate list is sent to the view model first, as null
        /// when it is empty or rejected, and an emptied entry is then shown as 0. The discounted
        /// amount is recalculated from the net price, rounded to two places and stored in
        /// DISCOUNTOUR and lblMainTransactionslinePrice. If the net price does not parse, the
        /// method stops before that.
        /// </summary>
        private void txtIsk_Unfocused(object sender, FocusEventArgs e)
        {
            if (sender is Entry)
            {
                List<double?> discrates = ChangedDiscountRatesList();
                if (discrates == null)
                    ((StockVM)BindingContext).ChangedDiscountRates(null);
                else
                    ((StockVM)BindingContext).ChangedDiscountRates(discrates.ToArray());


                if ((sender as Entry).Text == "")
                {
                    (sender as Entry).Text = "0";
                }

                // A gross price that is missing or zero takes this branch, which also copies
                // txtBRUTFIYAT into the net price entry at the end.
                if (!decimal.TryParse(txtPrice.Text, out decimal priceValue) || priceValue == 0)
                {

                    decimal ln, ln2;
                    try
                    {
                        ln = Math.Round(decimal.Parse(txtNetPrice.Text), 2);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    // Commas are turned into dots before the rate is passed on, so "12,5" is sent
                    // as "12.5".
                    if ((sender as Entry).Text != "")
                        ln2 = ((StockVM)BindingContext).DiscountCalculate(ln, (sender as Entry).Text.Replace(",", "."));
                    else
                        ln2 = ((StockVM)BindingContext).DiscountCalculate(ln, 0);
                    ((StockVM)BindingContext).DISCOUNTOUR = Convert.ToDouble(Math.Round(ln2, 2)).ToString("G29");

                    /* Kısmi İade */
                    ((StockVM)BindingContext).lblMainTransactionslinePrice = ((StockVM)BindingContext).DISCOUNTOUR;
                    /* Kısmi İade */

                    txtNetPrice.Text = txtBRUTFIYAT.Text;
                }
                else
                {

                    decimal ln, ln2;
                    try
                    {
                        ln = Math.Round(decimal.Parse(txtNetPrice.Text), 2);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    if ((sender as Entry).Text != "")
                        ln2 = ((StockVM)BindingContext).DiscountCalculate(ln, (sender as Entry).Text.Replace(",", "."));
                    else
                        ln2 = ((StockVM)BindingContext).DiscountCalculate(ln, 0);
                    ((StockVM)BindingContext).DISCOUNTOUR = Convert.ToDouble(Math.Round(ln2, 2)).ToString("G29");
                    ((StockVM)BindingContext).lblMainTransactionslinePrice = ((StockVM)BindingContext).DISCOUNTOUR;
                }

            }
        }

        /// <summary>
        /// The steppers call this with a null sender, and then the background reset is skipped. A
        /// price that parses is copied into txtBRUTFIYAT and checked against the limits; any other
        /// text only raises an alert.
        /// </summary>
        private void txtPrice_Unfocused(object sender, FocusEventArgs e)
        {
            double tempAmount;
            if ((sender as Entry) != null)
            {
                (sender as Entry).BackgroundColor = Color.White;
            }
            if (double.TryParse(txtPrice.Text, out tempAmount))
            {
                txtBRUTFIYAT.Text = txtPrice.Text;
                OnPriceAndQuantityChanged();
            }
            else
            {
                UserDialogs.Instance.Alert(Common.lngCommon.Message15, Common.lngCommon.Price, Common.lngCommon.Ok);
            }
        }

        /// <summary>
        /// Handles the quantity entry. Text that parses becomes AMOUNT, the line is recalculated,
        /// and the price is rechecked with txtPrice as sender, which sets its background back to
        /// white. Text that does not parse changes nothing.
        /// </summary>
        private void txtSecondAmount_Unfocused(object sender, FocusEventArgs e)
        {
            double dblAmount = 0;
            if (double.TryParse((sender as Entry).Text, out dblAmount))
            {
                ((StockVM)BindingContext).AMOUNT = (sender as Entry).Text;
                ((StockVM)BindingContext).LineAmount_Changed();
                txtPrice_Unfocused(txtPrice, null);
            }
        }
        /// <summary>
        /// Returns null and shows an alert when the quantity does not parse, and callers stop on
        /// null; PriceForControl below works the same way for the price.
        /// </summary>
        private double? QuantityForControl()
        {
            if (double.TryParse(txtAmount.Text, out double tempAmount))
                return tempAmount;
            else
            {
                DisplayAlert("Hatalı Miktar", "Miktar Hatası", "Tamam");
                return null;
            }
        }
        private double? PriceForControl()
        {
            if (double.TryParse(txtPrice.Text, out double tempPrice))
                return tempPrice;
            else
            {
                DisplayAlert("Hatalı Fiyat", "Fiyat Hatası", "Tamam");
                return null;
            }
        }
        /// <summary>
        /// The checks run in order: purchase price limit, then minimum sales price, then
        /// promotions. A purchase limit replaces the entered price with the limit and ends the
        /// check. A minimum sales price hit shows an alert and sets USEDISCOUNTPRICE to 0, but the
        /// checks continue.
        /// </summary>
        private void OnPriceAndQuantityChanged()
        {
            double? productQuantity = QuantityForControl();
            double? productPrice = PriceForControl();
            decimal? discountRate = 0;
            if (productQuantity == null || productPrice == null)
                return;
            var limitedPurchPrice = ((StockVM)BindingContext).CheckPurchasePrice(productPrice, productQuantity);
            if (limitedPurchPrice != null)
            {
                var messageOfUnitPrice = limitedPurchPrice > 0 ? Common.lngCommon.UnitPriceCantBeLower + " : " + limitedPurchPrice.ToString() + " alınız." : Common.lngCommon.Message7;
                DisplayAlert(Common.lngCommon.Message2, messageOfUnitPrice, Common.lngCommon.Ok);
                txtPrice.Text = limitedPurchPrice.ToString();
                return;
            }
            if (((StockVM)BindingContext).CheckMinSalesPrice(productPrice, productQuantity, out double? message, out discountRate))
            {
                var messageOfUnitPrice = message > 0 ? Common.lngCommon.UnitPriceCantBeLower + " : " + message.ToString() + " alınız." : Common.lngCommon.Message7;
                DisplayAlert(Common.lngCommon.Message2, messageOfUnitPrice, Common.lngCommon.Ok);
                ((StockVM)BindingContext).BGRSIRKET.USEDISCOUNTPRICE = 0;
            }
            if (Common.MainTransaction.DOC_TYPE != 7 && Common.MainTransaction.DOC_TYPE != 8)/* Satış İade Ve Alış İsade Tiplerinde Fiyat Kontrolü Bu Satırları Geçecek*/
            {
                // Quantity and discount rate are cast to int, which truncates: 2.7 becomes 2.
                if (((StockVM)BindingContext).PromotionFound((int)productQuantity, (int)discountRate))
                    Common.GLOBALBASKET.WARNINGS = true;
                else
                    Common.GLOBALBASKET.WARNINGS = false;
            }
        }
        /// <summary>
        /// Focus restores the default background; txtPrice_Unfocused sets it to white again when
        /// focus leaves.
        /// </summary>
        private void TxtPrice_Focused(object sender, FocusEventArgs e)
        {
            ((Entry)sender).BackgroundColor = Color.Default;
        }

        private void TxtNetPrice_Focused(object sender, FocusEventArgs e)
        {
            ((Entry)sender).BackgroundColor = Color.Default;
        }
        private void TxtPriceCheck_Unfocused()
        {
            if (decimal.Parse(txtPrice.Text) == 0)
            {
                txtPrice.BackgroundColor = Color.Red;
            }
            else
            {
                ((StockVM)BindingContext).TopPrice = ((StockVM)BindingContext).NetPrice;
            }
        }

        /// <summary>
        /// Recomputes the line from the net total the user typed. The entered value is divided by
        /// AMOUNT to get a unit net price, e.g. 100 with amount "4" gives 25. The flat rate is
        /// applied with the item's VAT, and then promotions fill LineTotalAmount and LineAmulgam.
        /// Afterwards the minimum sales price is checked again, and txtPrice shows TopPrice, in red
        /// when WARNINGS is set on the view model.
        /// </summary>
        private void txtNetPrice_Unfocused(object sender, FocusEventArgs e)
        {
            decimal LineTotalAmount = 0, LineAmulgam = 0;
            decimal NETFIYAT = 0;
            double LineAmount = 0, LinePrice = 0, PriceOthr = 0;
            int cntr;
            string TRPAYMENTCODE = "";
            StockVM stv = (StockVM)BindingContext;
            if (stv == null)
                return;
            NETFIYAT = 0;
            LineTotalAmount = 0;
            PriceOthr = 0;
            LineAmount = Convert.ToDouble(stv.LineAmount);

            string vl, lv = stv.TRPAYMENTCODE;

            // An empty payment code on the line falls back to the document's TRADINGGROUP.
            if (lv == "")
                vl = Common.MainTransaction.TRADINGGROUP;
            else
                vl = lv;
            // For DOC_TYPE 8 the comparison price comes from SELECTEDRTCT, or else from
            // SELECTEDRTFT, and stays 0 when neither is set. Other document types use priceDB.
            if (Common.MainTransaction.DOC_TYPE == 8)
            {
                if ((stv.SELECTEDRTCT) != null)
                {
                    PriceOthr = (double)stv.SELECTEDRTCT.PRICE;
                }
                else if ((stv.SELECTEDRTFT) != null)
                {
                    /* Kısm Faturalama */
                    PriceOthr = (double)stv.SELECTEDRTFT.PRICE;
                    /* Kısmi Faturalama */
                }
            }
            else
            {
                PriceOthr = stv.priceDB;
            }
            // An empty entry gives a unit net price of 0; otherwise AMOUNT must parse and be
            // non-zero for the division.
            if ((sender as Entry).Text != "")
                NETFIYAT = Convert.ToDecimal(decimal.Parse((sender as Entry).Text) / decimal.Parse(stv.AMOUNT));
            else
                NETFIYAT = 0;
            stv.TXTFlatRate = ((StockVM)BindingContext).ApplyItFlatRate(NETFIYAT, ((StockVM)BindingContext).ForSearch.VAT);
            // Within each promotion collection, only the first line with a positive CAMPAIGNINFO4
            // is calculated, and then the inner loop breaks; lines without it are passed over by
            // continue. LineTotalAmount and LineAmulgam are passed by ref to every calculation, so
            // later collections see the values left by earlier ones.
            foreach (DevExpress.Xpo.XPCollection<PriroVik_Entity.ORFLINE> or in Common.AllPromotions)
            {
                foreach (PriroVik_Entity.ORFLINE orfs in or)
                {
                    cntr = or.Count;
                    TRPAYMENTCODE = vl;
                    if (cntr > 0 && orfs.CAMPAIGNINFO4 > 0)
                    {
                        // PROMOTIONGROUP chooses the calculation; any group not listed here, such
                        // as 105, makes no call and leaves the totals unchanged.
                        switch (orfs.PROMOTIONGROUP)
                        {
                            case 100:/* Miktar */
                                PROMOTIONS.CalculatePromotion100(orfs, LineAmount, NETFIYAT, ref LineTotalAmount, ref LineAmulgam, PriceOthr, TRPAYMENTCODE);
                                break;

                            case 101:/* Tutar */
                                PROMOTIONS.CalculatePromotion101(orfs, LineAmount, NETFIYAT, ref LineTotalAmount, ref LineAmulgam, PriceOthr, TRPAYMENTCODE, Common.AllPromotions);
                                break;

                            case 102:/* Ödeme Tipi */
                                PROMOTIONS.CalculatePromotion102(orfs, LineAmount, NETFIYAT, ref LineTotalAmount, ref LineAmulgam, PriceOthr, TRPAYMENTCODE);
                                break;

                            case 103:/* Birim Fiyatı Miktarina Göre */
                                PROMOTIONS.CalculatePromotion103(orfs, LineAmount, NETFIYAT, ref LineTotalAmount, ref LineAmulgam, PriceOthr, TRPAYMENTCODE, Common.AllPromotions);
                                break;

                            case 104:/* Birim Fiyatı Tutarina Göre */
                                PROMOTIONS.CalculatePromotion104(orfs, LineAmount, NETFIYAT, ref LineTotalAmount, ref LineAmulgam, PriceOthr, TRPAYMENTCODE, Common.AllPromotions);
                                break;

                            case 106:/* Tutar Bakiye */
                                PROMOTIONS.CalculatePromotion106(orfs, LineAmount, NETFIYAT, ref LineTotalAmount, ref LineAmulgam, PriceOthr, TRPAYMENTCODE, Common.AllPromotions);
                                break;


                            default:
                                break;
                        }

                    }
                    else
                    {
                        continue;
                    }
                    break;
                }

            }
            

            // With a zero total, the net price and discount fields are not touched. Otherwise net
            // price = (total + flat rate price) / AMOUNT + LineAmulgam, and DISCOUNT is the
            // entered value minus the total; e.g. entered 100 and total 90 give a discount of 10.
            if (LineTotalAmount != 0)
            {
                ((StockVM)BindingContext).LineNetTotal = LineTotalAmount + stv.TXTFlatRatePrice;
                if (txtNetPrice.Text != "")
                {
                    ((StockVM)BindingContext).NetPrice = Convert.ToDouble((((StockVM)BindingContext).LineNetTotal / decimal.Parse(stv.AMOUNT)) + LineAmulgam);
                    if ((sender as Entry).Text == "")
                        (sender as Entry).Text = "0";
                       
                    ((StockVM)BindingContext).DISCOUNT = decimal.Parse((sender as Entry).Text) - LineTotalAmount;
                    ((StockVM)BindingContext).DISCOUNTOUR = Convert.ToDouble(((StockVM)BindingContext).DISCOUNT);
                        /* Kısmi İade */
                        ((StockVM)BindingContext).lblMainTransactionslinePrice = ((StockVM)BindingContext).TopPrice;
                    /* Kısmi İade */
                }
                else
                {
                    ((StockVM)BindingContext).NetPrice = 0;
                    ((StockVM)BindingContext).DISCOUNT = 0;
                    ((StockVM)BindingContext).DISCOUNTOUR = 0;
                }
            }

            /* Kademeli Fiyat Senaryosu*/
            decimal? dec = new decimal();
            ((StockVM)BindingContext).CheckMinSalesPrice(((StockVM)BindingContext).TopPrice, ((StockVM)BindingContext).LineAmount, out double? msg, out dec);
            /* Kademeli Fiyat Senaryosu*/
            txtPrice.Text = Convert.ToDouble(((StockVM)BindingContext).TopPrice).ToString("G29");

            if (((StockVM)BindingContext).WARNINGS == true)
            {
                txtPrice.TextColor = Color.Red;
            }
            else
            {
                txtPrice.TextColor = Color.Black;
            }
        }

        /// <summary>
        /// Writes the quantity and the gross price, rounded to two places, into the view model,
        /// recalculates the line and applies the current discount rates before any check. A
        /// purchase price limit puts the limit into the price entry and returns without adding; a
        /// minimum sales price hit only warns. The line is picked into the basket with true when
        /// Quick is null, and then the view model closes the page.
        /// </summary>
        private void btnAddItem_Clicked(object sender, EventArgs e)
        {
            double tempPrice;
            decimal dcmPrice;
            double dblAmount;
            if (double.TryParse(txtAmount.Text, out dblAmount))
            {
                dblAmount = Convert.ToDouble(dblAmount);
                ((StockVM)BindingContext).LineAmount = (dblAmount);
                if (double.TryParse(txtPrice.Text, out tempPrice))
                {
                    dcmPrice = decimal.Parse(txtPrice.Text);
                    ((StockVM)BindingContext).TopPrice = Convert.ToDouble(Math.Round(dcmPrice, 2));
                    ((StockVM)BindingContext).LineAmount_Changed();
                    var discountRates = ChangedDiscountRatesList();
                    ((StockVM)BindingContext).ChangedDiscountRates(discountRates == null ? null : discountRates.ToArray());

                    double? quantityInCheck = QuantityForControl();
                    double? priceInCheck = PriceForControl();
                    if (quantityInCheck == null || priceInCheck == null)
                        return;
                    
                    var limitedPurchPrice = ((StockVM)BindingContext).CheckPurchasePrice(priceInCheck, quantityInCheck);
                    if (limitedPurchPrice!=null)
                    {
                        var messageOfUnitPrice = limitedPurchPrice>0? "Alınabilir Fiyat En Az: " + limitedPurchPrice.ToString() + " alınız." :Common.lngCommon.Message7;
                        DisplayAlert(Common.lngCommon.Message2, messageOfUnitPrice, Common.lngCommon.Ok);
                        txtPrice.Text = limitedPurchPrice.ToString();
                        return;
                    }
                    // The quantity is truncated to int for the minimum sales price check.
                    if (((StockVM)BindingContext).CheckMinSalesPrice(dcmPrice, (int)quantityInCheck, out double? message, out decimal? discountRate))
                    {
                        var messageOfUnitPrice = message > 0 ? Common.lngCommon.UnitPriceCantBeLower + " : "+message.ToString() + " alınız." : Common.lngCommon.Message7;
                        DisplayAlert(Common.lngCommon.Message2, messageOfUnitPrice, Common.lngCommon.Ok);
                        ((StockVM)BindingContext).BGRSIRKET.USEDISCOUNTPRICE = 0;
                    }
                    if (Common.MainTransaction.DOC_TYPE != 7 && Common.MainTransaction.DOC_TYPE != 8)/* Satış İade Ve Alış İsade Tiplerinde Fiyat Kontrolü Bu Satırları Geçecek*/
                    {
                        if (((StockVM)BindingContext).PromotionFound((int)quantityInCheck, (int)discountRate))
                            Common.GLOBALBASKET.WARNINGS = true;
                        else
                            Common.GLOBALBASKET.WARNINGS = false;
                    }
                    if (((StockVM)BindingContext).Quick == null)
                        (BindingContext as StockVM).PickToBasket(true);
                    else
                        (BindingContext as StockVM).PickToBasket(false);
                    
                    (BindingContext as StockVM).PopAsync();
                }
                else
                {
                    UserDialogs.Instance.Alert(Common.lngCommon.Message15, Common.lngCommon.Price, Common.lngCommon.Ok);
                }
            }
            else
            {
                UserDialogs.Instance.Alert(Common.lngCommon.Message15,Common.lngCommon.Message16, Common.lngCommon.Ok);
            }
        }
        /// <summary>
        /// Closes through page navigation without calling the view model, so no line is added.
        /// </summary>
        private void btnClose_Clicked(object sender, EventArgs e)
        {
            this.Navigation.PopAsync();
        }

    }
    public partial class AddQuickItem : PopupPage
    {
        #region Fields

        /// <summary>
        /// Controls created in InitializeComponent; txtIsk1 to txtIsk6 are read in that order into
        /// the discount rate list.
        /// </summary>
        private StackLayout stackPage;
        private Frame frmStockList;
        private StackLayout stackTopInfo;
        private Label lblItemName;
        private Label lblItemBalance;
        private Label lblCustomerLastPrice;
        private Label lblPurchasePrice;
        private Label lblMinSalesPrice;
        private Button btnStepperMinus;
        private mNumericEntry txtAmount;
        private Button btnStepperPlus;
        private Picker PickerUnitList;
        private mEntry lblMainAmount;
        private mNumericEntry txtPrice;
        private mNumericEntry txtNetPrice;
        private StackLayout stackDiscount;
        private mNumericEntry txtIsk1;
        private mNumericEntry txtIsk2;
        private mNumericEntry txtIsk3;
        private StackLayout stackDiscount2;
        private mNumericEntry txtIsk4;
        private mNumericEntry txtIsk5;
        private mNumericEntry txtIsk6;
        private Label lblLineExplain;
        private mEntry txtLineExp1;
        private Label lblLineSpecode;
        private mEntry txtLineSpecode1;
        private Button btnClose;
        private Button btnAddItem;

        #endregion
    }
}
