/*
 * Builds a four-tab document-entry screen (fiche info, item search, item list, totals) and opens
 * it on the search tab. It reads the active user's authorization and general settings from sData,
 * can add a campaign toolbar item that jumps to the totals tab, and titles the page from the
 * active fiche's source and transaction code through the local database. It may also show a
 * general discount popup at startup. Totals refresh whenever the totals tab becomes current, and
 * the back button asks for confirmation before leaving.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Helper;
using PriroVik.Views.Stock;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Common;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.EntityMain.User;
using Rg.Plugins.Popup.Extensions;


namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pageFiche : TabbedPage
    {
        #region Private

        /// <summary>
        /// Kept as a field so the toolbar action and the tab-change handler can reach the totals
        /// tab.
        /// </summary>
        FicheTotal _FicheTotal;
        eAuthorization _Auth;
        eGeneralSettings _General;

        #endregion

        #region Constructors

        public pageFiche(eTempFiche TempFiche)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;

            InitializeComponent();

            this.FlowDirection = sData._FlowDirection;

            NavigationPage.SetHasBackButton(this, false);

            if (_General.UseCampaign && _Auth.ApplyCampaign)
            {
                // The lambda runs only when tapped, after _FicheTotal is set and Children[3]
                // exists; any exception is swallowed.
                ToolbarItems.Add(new ToolbarItem("", "Campaign.png", () =>
                {
                    try
                    {
                        CurrentPage = Children[3];
                        _FicheTotal.ShowCampaign();
                    }
                    catch (Exception) { }

                }, ToolbarItemOrder.Secondary, 0));            
            }

            Children.Add(new FicheInfo(TempFiche, true) { FlowDirection = sData._FlowDirection });
            Children.Add(new SearchItem(0) { FlowDirection = sData._FlowDirection });
            Children.Add(new ItemList() { FlowDirection = sData._FlowDirection });

            _FicheTotal = new FicheTotal() { FlowDirection = sData._FlowDirection };   
            
            // Added fourth, so index 3 in the handler and toolbar action means this tab; changing
            // the Add order breaks those indices.
            Children.Add(_FicheTotal);            

            // Subscribed before the first CurrentPage change, so that change goes through the
            // handler, which does nothing for index 1.
            CurrentPageChanged += PageFiche_CurrentPageChanged;

            CurrentPage = Children[1];

            if (sData.ActiveFiche != null)
            {
                using (var localDB = new GeneralLocalDB())
                {
                    var af = sData.ActiveFiche;

                    // --1 = FATURA
                    if (af.Source == 1)
                    {
                        // If no invoice type matches TRCODE, the title keeps its existing value;
                        // the same holds for the waybill and order branches.
                        var invCode = localDB.GetInvoiceType(af.TRCODE);

                        if (invCode != null)
                            Title = sData.ToTitleCase(invCode.NAME);

                        //--*** Proforma Invoice
                        if (af.TRCODE == 4 && invCode != null)
                            Title = sData.ToTitleCase(invCode.NAME);                      
                    }

                    else if (af.Source == 2)
                    {
                        //--Waybill type
                        var bsCode = localDB.GetWaybillType(af.TRCODE);

                        if (bsCode != null)
                            Title = sData.ToTitleCase(bsCode.NAME);
                    }

                    else if (af.Source == 3)
                    {
                        //--Order type
                        var ordCode = localDB.GetOrderType(af.TRCODE);

                        if (ordCode != null)
                            Title = sData.ToTitleCase(ordCode.NAME);
                    }


                    // Not awaited, so the constructor returns before any popup appears; this runs
                    // only when an active fiche exists.
                    ShowDiscount(TempFiche);
                }               
            }
        }

        void PageFiche_CurrentPageChanged(object sender, EventArgs e)
        {
            // IndexOf gives -1 for a page that isn't a child, which falls to default.
            switch (Children.IndexOf(CurrentPage))
            {
                case 1://Tabbed page'in sırası
                case 2:
                    break;
                case 3:
                    _FicheTotal.ShowTotals();
                    break;
                default:
                    return;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true cancels the default back navigation; the page is popped only if the
            // user confirms.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (await DisplayAlert(lngCommon.Warning, lngFicheMessage.LiveFromFichePageMessage, lngCommon.OK, lngCommon.Cancel))
                    await Navigation.PopAsync(true);

            });
            return true;
        }
        #endregion

        #region Private Methods

        private async void ShowDiscount(eTempFiche TempFiche)
        {
            // Shown only when no discount is applied yet and the user may both see it at startup
            // and change the general discount.
            if (!TempFiche.IS_DISCOUNT_APPLIED && sData.ActiveUser.AuthorizationDetail.ShowDiscountAtStartup && sData.ActiveUser.AuthorizationDetail.ChangeGeneralDiscount)
                await Navigation.PushPopupAsync(new GeneralDiscount(TempFiche));
        }


        #endregion
    }
}
