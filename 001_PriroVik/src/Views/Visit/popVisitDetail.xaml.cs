/*
 * Popup that shows one visit: the constructor keeps the visit and, after InitializeComponent, sets
 * it as the binding context, and the close button pops this popup off the popup stack.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Visit
{
    /// <summary>
    /// Ziyaret listesinden seçilen ziyaretin detayı (popup).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popVisitDetail : PopupPage
    {
        Model.Visit.eVisit _Visit;

        public popVisitDetail(Model.Visit.eVisit Visit)
        {
            _Visit = Visit;
            InitializeComponent();
            BindingContext = _Visit;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopPopupAsync();
        }
    }
}
