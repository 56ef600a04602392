using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DevExpress.Mobile.DataGrid.Theme;
using Syncfusion.Licensing;
using Syncfusion.SfRangeSlider.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.BusyIndicator;

using PriroVik;
using PriroVik.Views;
using PriroVik.Models;
using PriroVik.Library;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Newtonsoft.Json;
using PriroVik.EntityMain.stc.Helpers;
using PriroVik.EntityMain.api.Controllers;
using Rg.Plugins.Popup.Extensions;
using PriroVik.EntityMain.Library.selectmodel;
using PriroVik.EntityMain.Library;
using PriroVik.EntityMain.dbmobdb;
using PriroVik.EntityMain.ent.Models;
using PriroVik.EntityMain.stc.Models;
using PriroVik.EntityMain.stc.GeneralModel;
using PriroVik.EntityMain.api.Models;
using PriroVik.EntityMain.api.Helpers;
using PriroVik.EntityMain.adap.Library;
using PriroVik.Resources;
using static PriroVik.clGlobal;
using Xamarin.Forms.Internals;
using Newtonsoft.Json.Serialization;
using PriroVik.Offline;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Acr.UserDialogs;

namespace PriroVik.Views.Fiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popFicheDetail : Rg.Plugins.Popup.Pages.PopupPage
    {
        public popFicheDetail()
        {
            InitializeComponent();
        }
    }
}
