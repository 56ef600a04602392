/*
 * Builds a three-tab page from a search view, an item list and a totals view for the given fiche,
 * and asks the user to confirm before navigating back.
 */
using MobileLanguages;
using PriroVik.Model.lorlarixProcess.Stock;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockFiche
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class pageStockFiche : TabbedPage
	{
		public pageStockFiche(eTempStockFiche TempFiche)
		{
			InitializeComponent();
            
            // With the toolbar back arrow hidden, leaving this page goes through the back-button
            // override below.
            NavigationPage.SetHasBackButton(this, false);
            this.Children.Add(new SearchItem(2));
            this.Children.Add(new sfItemList());
            this.Children.Add(new sfFicheTotal(TempFiche));
            this.CurrentPageChanged += PageFiche_CurrentPageChanged;
            this.CurrentPage = this.Children[0];
            // A null fiche yields an empty title rather than an exception.
            this.Title = TempFiche == null ? "" :TempFiche.CUSTOMERCODE;
        }

        private void PageFiche_CurrentPageChanged(object sender, System.EventArgs e)
        {
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (await DisplayAlert(Language.Common.lngCommon.Warning,
                                       Language.Fiche.lngFicheMessage.LiveFromFichePageMessage,
                                       Language.Common.lngCommon.OK,
                                       Language.Common.lngCommon.Cancel))
                {
                    await Navigation.PopAsync(true);
                } 
            });
            // Returning true cancels the default back navigation, so the page is popped only after
            // the user confirms.
            return true;
        }
    }
}
