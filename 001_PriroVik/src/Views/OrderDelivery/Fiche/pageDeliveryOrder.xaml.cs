/*
 * Builds a tabbed page for delivering a fiche. The constructor reads the active user's
 * authorization and general settings, then adds four child pages in a fixed order: header info,
 * lines, amount and totals. It opens on the tab index set in the authorization settings. Changing
 * tabs refreshes totals only on the fourth tab, and the back button asks for confirmation before
 * leaving.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PriroVik.EntityMain.User;

using PriroVik.Helper;

namespace PriroVik.Views.OrderDelivery.Fiche
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class pageDeliveryOrder : Xamarin.Forms.TabbedPage
	{
        #region Global Variable
        eAuthorization _Auth;
        eGeneralSettings _General;

        Model.lorlarixProcess.Fiche.FICHE _Fiche;

        /// <summary>
        /// Kept as a field so the tab-change handler calls ShowTotals on the same instance that was
        /// added as the fourth child.
        /// </summary>
        DeliveryTotal _DeliveryTotal;
        #endregion

        #region Constructor
        public pageDeliveryOrder(Model.lorlarixProcess.Fiche.FICHE Fiche)
		{
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            _Fiche = Fiche;

            FlowDirection = sData._FlowDirection;
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            Title = MobileLanguages.Language.Main.lngMain.DeliveryForMenu;
            
            this.CurrentPageChanged += PageFiche_CurrentPageChanged;

            Children.Add(new Views.Fiche.FicheInfo(Fiche.FicheHeader, false));

            Children.Add(new DeliveryItems(Fiche.FicheLines));

            Children.Add(new DeliveryAmount());

            _DeliveryTotal = new DeliveryTotal();

            Children.Add(_DeliveryTotal);

            // DefaultDeliveryPage must be 0 to 3, otherwise the Children indexer throws.
            CurrentPage = Children[_Auth.DefaultDeliveryPage];
        }

        private void PageFiche_CurrentPageChanged(object sender, EventArgs e)
        {
            // Indexes follow the order in which the children were added. Tabs 0, 1 and 2 do
            // nothing, and index 3 is the totals page.
            switch (Children.IndexOf(this.CurrentPage))
            {
                case 1:
                case 2:
                    break;
                case 3:
                    _DeliveryTotal.ShowTotals();
                    break;
            }
        }

#endregion

        #region Functions
        protected override bool OnBackButtonPressed()
        {
            // OnBackButtonPressed must return at once, so the awaited dialog is posted to the main
            // thread.
            Device.BeginInvokeOnMainThread(async () =>
            {

                bool action = await this.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.LiveFromFichePageMessage,
                                                      MobileLanguages.Language.Common.lngCommon.OK, MobileLanguages.Language.Common.lngCommon.Cancel);

                if (action)
                    await Navigation.PopAsync();

            });
            // Returning true cancels the default back navigation. The page is popped only when OK
            // is chosen.
            return true;
        }
        #endregion
    }
}
