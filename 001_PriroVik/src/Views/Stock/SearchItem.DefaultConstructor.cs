/*
 * Builds the search page, loading its XAML-defined layout when constructed.
 */
using PriroVik.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchItem : mContentPage
    {
        public SearchItem()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
