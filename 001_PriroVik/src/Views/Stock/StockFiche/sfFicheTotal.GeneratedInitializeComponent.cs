/*
 * Loads this page's XAML layout, then looks up each named element and stores it in a field for the
 * page's other code.
 */
namespace PriroVik.Views.Stock.StockFiche {
    using Xamarin.CustomControls;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    public partial class sfFicheTotal : global::PriroVik.CustomControls.mContentPage {
        
        /// <summary>
        /// Must run before those fields are read; until the lookups below run, they are null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(sfFicheTotal));
            stackDocumentType = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackDocumentType");
            PickerDocumentType = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "PickerDocumentType");
            stackMain = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackMain");
            lblPickerMainBranch = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblPickerMainBranch");
            lblPickerMainFactory = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblPickerMainFactory");
            lblPickerMainWarehouse = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblPickerMainWarehouse");
            stackTarget = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackTarget");
            PickerTargetBranch = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "PickerTargetBranch");
            PickerTargetFactory = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "PickerTargetFactory");
            PickerTargetWarehouse = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "PickerTargetWarehouse");
            stackTransporter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackTransporter");
            PickerTransporter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "PickerTransporter");
            stackEwaybillArea = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackEwaybillArea");
            txtDriverName = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtDriverName");
            txtDriverSurname = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtDriverSurname");
            txtDriverTckNo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtDriverTckNo");
            txtDriverPlateNo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtDriverPlateNo");
            lblFicheDate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblFicheDate");
            lblFicheTime = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblFicheTime");
            txtDocumentNumber = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtDocumentNumber");
            txtSpecode1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtSpecode1");
            txtExp1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtExp1");
            txtExp2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtExp2");
            imgGeneralMenu = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "imgGeneralMenu");
            stackSave = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackSave");
            imgSaveTempFiche = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "imgSaveTempFiche");
            stackDelete = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackDelete");
            imgDeleteTempFiche = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "imgDeleteTempFiche");
            indicator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator>(this, "indicator");
        }
    }
}
