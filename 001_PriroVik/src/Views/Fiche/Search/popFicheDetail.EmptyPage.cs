/*
 * Defines a popup page whose constructor only builds the layout declared in its compiled XAML
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DevExpress.Mobile.DataGrid.Theme;
using Syncfusion.Licensing;
using Syncfusion.SfRangeSlider.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.BusyIndicator;

using PriroVik;
using PriroVik.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms.Internals;
using Newtonsoft.Json.Serialization;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Acr.UserDialogs;

namespace PriroVik.Views.Fiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popFicheDetail : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Takes no arguments and sets up nothing beyond the XAML content.
        /// </summary>
        public popFicheDetail()
        {
            // Builds the controls declared in XAML, so named elements are only set once this call
            // returns.
            InitializeComponent();
        }
    }
}
