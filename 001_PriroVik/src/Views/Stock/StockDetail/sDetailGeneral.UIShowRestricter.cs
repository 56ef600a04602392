/*
 * Builds the page's XAML content only when the restricter from _core, keyed by the page name, lets
 * it pass.
 */
using PriroVik.CustomControls;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sDetailGeneral : mContentPage
    {
        public sDetailGeneral()
        {
            #region Restricter
            using (var notificationRestricter2 = _core.UIShowRestricter("sDetailGeneral"))
            {
                // If refused, the constructor returns before InitializeComponent, so the page has
                // no XAML content; the using block still disposes the restricter.
                if (!notificationRestricter2.CanPass) return;
                InitializeComponent();
            }
            #endregion
        }
    }
}
