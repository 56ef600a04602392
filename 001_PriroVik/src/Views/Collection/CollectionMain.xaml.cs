/*
 * Page that offers one customer card's collection and payment options, showing only those the
 * active user's authorization allows, and opens a CollectionDetail page for the chosen option. The
 * constructor reads authorization and settings from sData.ActiveUser, keeps the customer and its
 * balance, and applies visibility after building the view. Each tap handler hides stackMain before
 * pushing the detail page, and OnAppearing shows it again.
 */
#region Using

using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.User;
using PriroVik.CustomControls;
using PriroVik.Helper;
using MobileLanguages.Language.Collection;
using System;

#endregion

namespace PriroVik.Views.Collection
{
    public partial class CollectionMain : mContentPage
    {
        eAuthorization _Auth;
        eGeneralSettings _General;
        eCustomerCardDefination _Customer;
        /// <summary>
        /// Both totals are public, and each handler passes this page to CollectionDetail; _Total is
        /// 0 when the caller omits it.
        /// </summary>
        public double _Total;
        public double _CustomerBalance;

        #region Constructor

        public CollectionMain(eCustomerCardDefination Customer, double Total = 0)
        {
            this._Auth = sData.ActiveUser.AuthorizationDetail;
            this._General = sData.ActiveUser.GeneralSettings;

            this._Customer = Customer;
            this._Total = Total;
            // BALANCE is read once here as a double, so later changes to the card's balance do not
            // update this field.
            this._CustomerBalance = this._Customer.BALANCE;
            // SetAuthorize must come after InitializeComponent, since the stack controls it sets
            // are created by the XAML load.
            this.InitializeComponent();
            this.Title = lngCollection.CollectionType;


            this.SetAuthorize();
        }
        #endregion

        #region Methods
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override void OnAppearing()
        {
            // Restores the menu that a tap handler hid, so it reappears when the user comes back
            // from CollectionDetail.
            this.stackMain.IsVisible = true;
            base.OnAppearing();
        }

        void SetAuthorize()
        {
            // Each option row is visible only while its matching authorization flag is true.
            this.stackCashCollection.IsVisible = _Auth.CashCollection;
            this.stackCreditCollection.IsVisible = _Auth.CreditCollection;
            this.stackCheckCollection.IsVisible = _Auth.CheckCollection;
            this.stackBondCollection.IsVisible = _Auth.BondCollection;
            this.stackCashPayment.IsVisible = _Auth.CashPayment;
        }

        #endregion

        #region Action

        async void CashCollection_Tapped(object sender, EventArgs e)
        {
            this.stackMain.IsVisible = false;
            await this.Navigation.PushAsync(new CollectionDetail(this, this._Customer, 38), true);
        }

        async void CreditCardCollection_Tapped(object sender, EventArgs e)
        {
            this.stackMain.IsVisible = false;
            await this.Navigation.PushAsync(new Collection.CollectionDetail(this, this._Customer, 39), true);
        }

        async void CheckCollection_Tapped(object sender, EventArgs e)
        {
            this.stackMain.IsVisible = false;
            // Check and bond collection pass the same third argument, 5, and differ only in the
            // fourth argument, 1 or 2.
            await this.Navigation.PushAsync(new Collection.CollectionDetail(this, this._Customer, 5, 1), true);
        }

        async void BondCollection_Tapped(object sender, EventArgs e)
        {
            this.stackMain.IsVisible = false;
            await this.Navigation.PushAsync(new Collection.CollectionDetail(this, this._Customer, 5, 2), true);
        }
        async void CashPayment_Tapped(object sender, EventArgs e)
        {
            this.stackMain.IsVisible = false;
            await this.Navigation.PushAsync(new Collection.CollectionDetail(this, this._Customer, 40), true);
        }
        #endregion

    }
}
