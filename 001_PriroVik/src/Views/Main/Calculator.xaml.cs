/*
 * A popup calculator page. Digit buttons build the number in txtResult. Operator buttons store a
 * pending operator and fold the previous one into the running result. Equals applies the pending
 * operator and can be pressed again to repeat it. All handlers share the fields below. After a
 * division by zero, digits, operators and Equals do nothing until ClearAll resets the state. Frame
 * margins are recomputed from the device idiom and orientation whenever the page is resized.
 */
namespace PriroVik.Views.Main {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rg.Plugins.Popup.Extensions;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\Main\\Calculator.xaml")]
    public partial class Calculator : global::Rg.Plugins.Popup.Pages.PopupPage {
        
        /// <summary>
        /// When true, the next digit replaces the display instead of appending to it, and
        /// BackClicked is blocked. Set after an operator, Equals or ClearAll.
        /// </summary>
        private bool isNewEntry;
        
        /// <summary>
        /// Set by Operate when dividing by zero. Only ClearAll clears it, and until then
        /// ButtonClicked, OperatorClicked and Equals return without acting.
        /// </summary>
        private bool divideByZeroError;
        
        /// <summary>
        /// Set by the first Equals so further presses reuse dblOperand. For example, 2 + 3 = =
        /// shows 5, then 8.
        /// </summary>
        private bool isRepeatLastOperation;
        
        /// <summary>
        /// Running result, used as the left operand of Operate.
        /// </summary>
        private double dblResult;
        
        /// <summary>
        /// Right operand captured on the first Equals press and kept for repeated presses.
        /// </summary>
        private double dblOperand;
        
        /// <summary>
        /// '\0' means no operator is pending. Otherwise it holds the first character of the pressed
        /// operator button's text, which Operate matches against '+', '-', 'x' and '÷'.
        /// </summary>
        private char chPreviousOperator;
        
        public Calculator() {
            this.InitializeComponent();
            // The decimal button shows the separator from the shared number format, and
            // ButtonClicked uses the same string to allow only one separator per entry.
            System.Globalization.NumberFormatInfo CultureNumberFormat = PriroVik.Helper.sData.numberFormat;
            DecimalPoint = CultureNumberFormat.NumberDecimalSeparator;
            btnDecimalPoint.Text = DecimalPoint;
        }
        
        private string DecimalPoint = "";
        
        private async void CloseButton(object sender, System.EventArgs e) {
            await System.Threading.Tasks.Task.Delay(50);
            await this.Navigation.PopPopupAsync(true);
        }
        
        /// <summary>
        /// Returning false keeps the popup open when the area outside it is tapped.
        /// </summary>
        protected override bool OnBackgroundClicked() {
            return false;
        }
        
        /// <summary>
        /// Margins are percentages of the page's current Width and Height, not the passed
        /// arguments. For example, a landscape tablet page of 1000x600 gets side margins of 200 and
        /// top and bottom margins of 60. Any exception is swallowed, and in that case
        /// base.OnSizeAllocated is skipped.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height) {
            try {
                double _top = 0;
                double _side = 0;
                if ((Xamarin.Forms.Device.Idiom == TargetIdiom.Tablet)) {
                    if ((this.Width > this.Height)) {
                        _side = ((this.Width * 20) 
                                    / 100);
                        _top = ((this.Height * 10) 
                                    / 100);
                        this.mainFrame.Margin = new Thickness(_side, _top, _side, _top);
                    }
                    else {
                        _side = ((this.Width * 10) 
                                    / 100);
                        _top = ((this.Height * 15) 
                                    / 100);
                        this.mainFrame.Margin = new Thickness(_side, _top, _side, _top);
                    }
                }
                else {
                    if ((Xamarin.Forms.Device.Idiom == TargetIdiom.Phone)) {
                        if ((this.Width > this.Height)) {
                            _side = ((this.Width * 15) 
                                        / 100);
                            _top = ((this.Height * 4) 
                                        / 100);
                            this.mainFrame.Margin = new Thickness(_side, _top, _side, _top);
                        }
                        else {
                            _side = ((this.Width * 10) 
                                        / 100);
                            _top = ((this.Height * 15) 
                                        / 100);
                            this.mainFrame.Margin = new Thickness(_side, _top, _side, _top);
                        }
                    }
                    else {
                        if ((this.Width > this.Height)) {
                            _side = ((this.Width * 15) 
                                        / 100);
                            _top = ((this.Height * 4) 
                                        / 100);
                            this.mainFrame.Margin = new Thickness(_side, _top, _side, _top);
                        }
                        else {
                            _side = ((this.Width * 10) 
                                        / 100);
                            _top = ((this.Height * 15) 
                                        / 100);
                            this.mainFrame.Margin = new Thickness(_side, _top, _side, _top);
                        }
                    }
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception) {
            }
        }
        
        /// <summary>
        /// Appends the pressed button's text to the display. On "0", pressing 0 is ignored, the
        /// separator gives "0" plus the separator, and any other digit replaces the zero. A second
        /// separator is ignored. If the previous action was Equals, the pending operator and result
        /// are cleared first, so the new number starts a fresh calculation.
        /// </summary>
        private void ButtonClicked(object sender, System.EventArgs e) {
            if ((this.divideByZeroError != true)) {
                if ((this.isNewEntry == true)) {
                    this.txtResult.Text = "0";
                    this.isNewEntry = false;
                }
                if ((this.isRepeatLastOperation == true)) {
                    this.chPreviousOperator = '\0';
                    this.dblResult = 0;
                }
                if ((((this.txtResult.Text != "0") 
                            || (((Button)(sender)) != this.btn0)) == true)) {
                    if ((((((Button)(sender)) != this.btnDecimalPoint) 
                                || (this.txtResult.Text.Contains(this.DecimalPoint) != true)) == true)) {
                        this.txtResult.Text = (((this.txtResult.Text == "0") 
                                                        && (((Button)(sender)) == this.btnDecimalPoint))
                                    ? ("0" + this.DecimalPoint)
                                    : ((this.txtResult.Text == "0")
                                        ? ((Button)(sender)).Text
                                        : (this.txtResult.Text + ((Button)(sender)).Text)));
                    }
                }
            }
        }
        
        /// <summary>
        /// With no pending operator, the display becomes dblResult. Otherwise, if a number was
        /// typed since the last operator, the pending operation is applied first: 2 + 3 x shows 5
        /// with 'x' now pending. Pressing operators back to back only swaps the pending one.
        /// Clearing isRepeatLastOperation makes the next Equals read a new operand.
        /// </summary>
        private void OperatorClicked(object sender, System.EventArgs e) {
            if ((this.divideByZeroError != true)) {
                if ((this.chPreviousOperator == '\0')) {
                    this.chPreviousOperator = ((Button)(sender)).Text[0];
                    this.dblResult = double.Parse(this.txtResult.Text);
                }
                else {
                    if ((this.isNewEntry == true)) {
                        this.chPreviousOperator = ((Button)(sender)).Text[0];
                    }
                    else {
                        this.Operate(this.dblResult, this.chPreviousOperator, double.Parse(this.txtResult.Text));
                        this.chPreviousOperator = ((Button)(sender)).Text[0];
                    }
                }
                this.isNewEntry = true;
                this.isRepeatLastOperation = false;
            }
        }
        
        /// <summary>
        /// Removes the last character and falls back to "0" when nothing is left, e.g. "12" becomes
        /// "1", then "0". Does nothing right after an operator or Equals, while isNewEntry is true.
        /// </summary>
        private void BackClicked(object sender, System.EventArgs e) {
            string _str = this.txtResult.Text;
            if (((((string.IsNullOrWhiteSpace(_str) != true) 
                        && (_str != "0")) 
                        && (this.isNewEntry != true)) 
                        == true)) {
                this.txtResult.Text = _str.Remove((_str.Length - 1));
                if ((string.IsNullOrWhiteSpace(this.txtResult.Text) == true)) {
                    this.txtResult.Text = "0";
                }
            }
        }
        
        /// <summary>
        /// Stores the result in dblResult and shows it. Any other operator character, including
        /// '\0', leaves both untouched, so Equals with no pending operator changes nothing.
        /// Division by zero shows the localized error text, keeps dblResult and locks input through
        /// divideByZeroError.
        /// </summary>
        private void Operate(double dblPreviousResult, char chPreviousOperator, double dblOperand) {
            switch (chPreviousOperator) {
                case '+':
                    this.dblResult = (dblPreviousResult + dblOperand);
                    this.txtResult.Text = this.dblResult.ToString();
                    return;
                case '-':
                    this.dblResult = (dblPreviousResult - dblOperand);
                    this.txtResult.Text = this.dblResult.ToString();
                    return;
                case 'x':
                    this.dblResult = (dblPreviousResult * dblOperand);
                    this.txtResult.Text = this.dblResult.ToString();
                    return;
                case '÷':
                    if ((dblOperand == 0)) {
                        this.txtResult.Text = MobileLanguages.Language.Common.lngCommon.ErrorDividerZero;
                        this.divideByZeroError = true;
                        return;
                    }
                    this.dblResult = (dblPreviousResult / dblOperand);
                    this.txtResult.Text = this.dblResult.ToString();
                    return;
            }
        }
        
        /// <summary>
        /// Only the first press reads the display into dblOperand. Later presses repeat the same
        /// operation on the new dblResult until an operator or digit resets isRepeatLastOperation.
        /// </summary>
        private void Equals(object sender, System.EventArgs e) {
            if ((this.divideByZeroError != true)) {
                if ((this.isRepeatLastOperation != true)) {
                    this.dblOperand = double.Parse(this.txtResult.Text);
                    this.isRepeatLastOperation = true;
                }
                this.Operate(this.dblResult, this.chPreviousOperator, this.dblOperand);
                this.isNewEntry = true;
            }
        }
        
        /// <summary>
        /// The only handler that clears divideByZeroError. It restores every field to the state of
        /// a fresh start with "0" shown.
        /// </summary>
        private void ClearAll(object sender, System.EventArgs e) {
            this.divideByZeroError = false;
            this.isRepeatLastOperation = false;
            this.dblOperand = 0;
            this.dblResult = 0;
            this.txtResult.Text = "0";
            this.isNewEntry = true;
            this.chPreviousOperator = '\0';
        }
    }
}
