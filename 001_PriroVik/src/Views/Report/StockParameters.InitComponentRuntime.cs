/*
 * Loads the page's XAML layout at runtime and binds each named element to a field of the partial
 * StockParameters class, so the rest of the class can use those controls. LoadFromXaml has to run
 * first, because FindByName only finds elements that the loaded markup has placed in the page's
 * name scope. The lookups then fetch layout containers, date pickers, pickers, entry fields,
 * labels, switches, images and a busy indicator, each by the name it has in the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;

namespace PriroVik.Views.Report
{
	public partial class StockParameters : mContentPage
    {
        /// <summary>
        /// Every field assigned below stays null until this method runs, so any code that reads
        /// those fields has to run after it.
        /// </summary>
        private void __InitComponentRuntime() {
            // Builds the element tree from the XAML tied to the StockParameters type and attaches
            // it to this page; without this step every lookup below finds nothing.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(StockParameters));
            // Each string has to match an element's name in the markup exactly, including case; a
            // name that is not found leaves its field null.
            stackMainDate = this.FindByName<global::Xamarin.Forms.StackLayout>("stackMainDate");
            stackDateGroup = this.FindByName<global::Xamarin.Forms.StackLayout>("stackDateGroup");
            SegDateControl = this.FindByName<global::Syncfusion.XForms.Buttons.SfSegmentedControl>("SegDateControl");
            stackBaslangicTarih = this.FindByName<global::Xamarin.Forms.StackLayout>("stackBaslangicTarih");
            dtDate1 = this.FindByName<global::Xamarin.Forms.DatePicker>("dtDate1");
            stackBitisTarih = this.FindByName<global::Xamarin.Forms.StackLayout>("stackBitisTarih");
            dtDate2 = this.FindByName<global::Xamarin.Forms.DatePicker>("dtDate2");
            // Each picker is fetched along with its enclosing stack, so the container and the
            // control are held in separate fields.
            stackProcessType = this.FindByName<global::Xamarin.Forms.StackLayout>("stackProcessType");
            PickerProcess = this.FindByName<global::Xamarin.Forms.Picker>("PickerProcess");
            stackBranchList = this.FindByName<global::Xamarin.Forms.StackLayout>("stackBranchList");
            PickerBranchList = this.FindByName<global::Xamarin.Forms.Picker>("PickerBranchList");
            stackFactoryList = this.FindByName<global::Xamarin.Forms.StackLayout>("stackFactoryList");
            PickerFactoryList = this.FindByName<global::Xamarin.Forms.Picker>("PickerFactoryList");
            stackWareHouseList = this.FindByName<global::Xamarin.Forms.StackLayout>("stackWareHouseList");
            PickerWarehouseList = this.FindByName<global::Xamarin.Forms.Picker>("PickerWarehouseList");
            // Two parallel blocks, each with an mEntry input between two labels; the second block
            // repeats the first under names ending in 2.
            stackCardCode = this.FindByName<global::Xamarin.Forms.StackLayout>("stackCardCode");
            lblCardCode = this.FindByName<global::Xamarin.Forms.Label>("lblCardCode");
            txtCardCode = this.FindByName<global::PriroVik.CustomControls.mEntry>("txtCardCode");
            lblCardName = this.FindByName<global::Xamarin.Forms.Label>("lblCardName");
            stackCardCode2 = this.FindByName<global::Xamarin.Forms.StackLayout>("stackCardCode2");
            lblCardCode2 = this.FindByName<global::Xamarin.Forms.Label>("lblCardCode2");
            txtCardCode2 = this.FindByName<global::PriroVik.CustomControls.mEntry>("txtCardCode2");
            lblCardName2 = this.FindByName<global::Xamarin.Forms.Label>("lblCardName2");
            stackBalanceType = this.FindByName<global::Xamarin.Forms.StackLayout>("stackBalanceType");
            // These three are Switch controls, each holding its own on/off state; nothing in this
            // method links them.
            rbDebitBalance = this.FindByName<global::Xamarin.Forms.Switch>("rbDebitBalance");
            rbCreditBalance = this.FindByName<global::Xamarin.Forms.Switch>("rbCreditBalance");
            rbNoBalance = this.FindByName<global::Xamarin.Forms.Switch>("rbNoBalance");
            stackSpecode = this.FindByName<global::Xamarin.Forms.StackLayout>("stackSpecode");
            // Five mEntry fields that share the single container stackSpecode fetched just above.
            txtSpecode1 = this.FindByName<global::PriroVik.CustomControls.mEntry>("txtSpecode1");
            txtSpecode2 = this.FindByName<global::PriroVik.CustomControls.mEntry>("txtSpecode2");
            txtSpecode3 = this.FindByName<global::PriroVik.CustomControls.mEntry>("txtSpecode3");
            txtSpecode4 = this.FindByName<global::PriroVik.CustomControls.mEntry>("txtSpecode4");
            txtSpecode5 = this.FindByName<global::PriroVik.CustomControls.mEntry>("txtSpecode5");
            stackDesign = this.FindByName<global::Xamarin.Forms.StackLayout>("stackDesign");
            PickerDesignList = this.FindByName<global::Xamarin.Forms.Picker>("PickerDesignList");
            imgShowReport = this.FindByName<global::Xamarin.Forms.Image>("imgShowReport");
            stackSendEmail = this.FindByName<global::Xamarin.Forms.StackLayout>("stackSendEmail");
            imgSendEmail = this.FindByName<global::Xamarin.Forms.Image>("imgSendEmail");
            stackShare = this.FindByName<global::Xamarin.Forms.StackLayout>("stackShare");
            imgShare = this.FindByName<global::Xamarin.Forms.Image>("imgShare");
            // The busy indicator is fetched last, though the order of these lookups has no effect
            // once the markup is loaded.
            indicator = this.FindByName<global::Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator>("indicator");
        }
    }
}
