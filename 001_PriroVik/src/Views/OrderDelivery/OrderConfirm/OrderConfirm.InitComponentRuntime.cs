/*
 * Builds this page's visual tree from its XAML at runtime, then binds each named element to a
 * field of the same name. This lets the rest of the partial class reach the segmented filters,
 * date pickers, search entry, list, busy indicator, item-count label and confirm button. The load
 * must come before any lookup.
 */
namespace PriroVik.Views.OrderDelivery.OrderConfirm {
    public partial class OrderConfirm : PriroVik.CustomControls.mContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime() {
            // Parses the XAML tied to this page type into this instance and registers the x:Name
            // values in its name scope, which every following lookup searches.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::PriroVik.Views.OrderDelivery.OrderConfirm.OrderConfirm));
            // Each lookup casts the found element to the field's declared type. A name or element
            // type changed in the XAML has to be matched here.
            stackFicheType = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackFicheType");
            SegFicheTypeControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfSegmentedControl>(this, "SegFicheTypeControl");
            stackOrderStatus = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackOrderStatus");
            SegOrderStatusControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfSegmentedControl>(this, "SegOrderStatusControl");
            stackDateGroup = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "stackDateGroup");
            SegDateControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfSegmentedControl>(this, "SegDateControl");
            lblBeginDate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblBeginDate");
            dtBeginDate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.DatePicker>(this, "dtBeginDate");
            lblEndDate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblEndDate");
            dtEndDate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.DatePicker>(this, "dtEndDate");
            txtSearchBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::PriroVik.CustomControls.mEntry>(this, "txtSearchBar");
            // The list and the busy indicator found below are separate elements, so the indicator
            // can be shown while the list loads.
            lstFicheList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "lstFicheList");
            indicator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator>(this, "indicator");
            lblItemCount = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblItemCount");
            // This is the last lookup. No event handlers are attached here, so any wiring for the
            // confirm button lives in the XAML or the rest of the class.
            btnConfirm = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnConfirm");
        }
    }
}
