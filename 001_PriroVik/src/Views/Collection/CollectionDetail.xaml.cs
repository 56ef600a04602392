/*
 * Shows an entry page for one customer's cash collection, credit card collection, cash payment, or
 * check or bond collection, laid out according to the source type passed in. The constructor sets
 * the title and visible sections, shows the customer's code, name and signed balance from the
 * owning CollectionMain, prefills the total, and starts loading a default cash or bank card. While
 * the page is visible, MessagingCenter messages from picker pages replace the selected card or
 * project label. The default-card lookup and the card picker messages write the same card id
 * fields, so whichever runs last decides the selection.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Collection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionDetail : CustomControls.mContentPage
    {
        PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination _Customer;
        /// <summary>
        /// Logical reference of the selected cash or bank card; 0 when the selection is cleared.
        /// </summary>
        int _CardID;
        /// <summary>
        /// The bank card's MAIN_BANKREF; always 0 for cash cards and for a cleared selection.
        /// </summary>
        int _MainCardID;
        /// <summary>
        /// Stays null when projects are disabled; when the query returns rows, index 0 holds a
        /// blank entry.
        /// </summary>
        List<PriroVik.EntityMain.Common.Project.eProject> _ProjectList;
        PriroVik.EntityMain.User.eAuthorization _Auth;
        PriroVik.EntityMain.User.eGeneralSettings _General;
        CollectionMain _Main;

        /// <summary>
        /// Holds a CollectionType value and picks the layout, the default card source and which
        /// picker message is handled.
        /// </summary>
        int _Source = -1;
        /// <summary>
        /// Used only with CheckBond: 1 means check, any other value means bond.
        /// </summary>
        int _Type = -1;

        /// <summary>
        /// Main must be non-null, because its balance and total are read here.
        /// </summary>
        public CollectionDetail(CollectionMain Main, PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination Customer, int Source, int Type = -1)
        {
            _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            _General = Helper.sData.ActiveUser.GeneralSettings;

            _Customer = Customer;
            _Main = Main;
            _Source = Source;
            _Type = Type;
            InitializeComponent();

            // Total stays locked until OnAppearing finishes and unlocks it.
            txtTotal.IsEditable = false;

            // A source that matches no case keeps the title and section visibility defined in
            // XAML.
            switch (_Source)
            {
                case (int)PriroVik.Constant.Enums.CollectionType.CashCollection:
                    {
                        this.Title = MobileLanguages.Language.Collection.lngCollection.CashCollection.ToUpper();
                        stackCardCode.IsVisible = true;
                        stackCheckBond.IsVisible = false;
                        stackCreditNumberNo.IsVisible = false;
                        lblCardCode.Text = MobileLanguages.Language.Collection.lngCollection.CashCode.ToUpper();
                    }
                    break;
                case (int)PriroVik.Constant.Enums.CollectionType.CreditCardCollection:
                    {
                        stackCardCode.IsVisible = true;
                        stackCheckBond.IsVisible = false;
                        stackCreditNumberNo.IsVisible = true;
                        this.Title = MobileLanguages.Language.Collection.lngCollection.CreditCardCollection.ToUpper();
                        lblCardCode.Text = MobileLanguages.Language.Collection.lngCollection.BankCode.ToUpper();
                    }
                    break;
                case (int)PriroVik.Constant.Enums.CollectionType.CashPayment:
                    {
                        stackCardCode.IsVisible = true;
                        stackCheckBond.IsVisible = false;
                        stackCreditNumberNo.IsVisible = false;
                        this.Title = MobileLanguages.Language.Collection.lngCollection.CashPayment.ToUpper();
                        lblCardCode.Text = MobileLanguages.Language.Collection.lngCollection.CashCode.ToUpper();
                    }
                    break;
                case (int)PriroVik.Constant.Enums.CollectionType.CheckBond:
                    {
                        stackCardCode.IsVisible = false;
                        stackCheckBond.IsVisible = true;
                        stackCreditNumberNo.IsVisible = false;
                        if (Type == 1)
                        {
                            this.Title = MobileLanguages.Language.Collection.lngCollection.CheckCollection.ToUpper();
                            lblCheckBondHeader.Text = MobileLanguages.Language.Collection.lngCollection.CheckNumber.ToUpper();
                        }
                        else
                        {
                            this.Title = MobileLanguages.Language.Collection.lngCollection.BondCollection.ToUpper();
                            lblCheckBondHeader.Text = MobileLanguages.Language.Collection.lngCollection.BondNumber.ToUpper();
                        }
                    }
                    break;
            }

            lblCustomerCode.Text = _Customer.CODE;
            lblCustomerName.Text = _Customer.DEFINITION_;
            // Suffix follows the balance sign: -150.5 gets the first label, 200 gets the second,
            // and exactly 0 gets none.
            string Src = _Main._CustomerBalance < 0 ? " ( Alacak ) " : (_Main._CustomerBalance > 0) ? " ( Borç )" : "";
            lblCustomerBalance.Text = _Main._CustomerBalance.ToString("N2") + Src;
            dtExpDate.Date = DateTime.Now.Date;
            GetProjectList();
            stackPrePayment.IsVisible = _General.UseForGSM;
            stackProject.IsVisible = _General.UseProject;
            // A zero or negative total from the main page shows as 0, formatted with
            // TotalDecimal() decimals.
            txtTotal.Text = Helper.sData.convertStringFromDouble(Helper.sData.TotalDecimal(), _Main._Total <= 0 ? 0 : _Main._Total);
            // Async void call that is not awaited, so the default card fields fill in only after
            // the lookup finishes, possibly after the page has appeared.
            SetCashBankCode();

            if (_Auth.CreateDocumentNumber)
            {
                // A document number is prefilled only when the user's authorization allows it;
                // otherwise the field keeps its XAML default.
                txtDocumentNumber.Text = Helper.sData.DocumentNumber();
            }

            Helper.sData.hideIndicator(indicator);
        }

        private void GetProjectList()
        {
            // With projects disabled nothing is queried, and _ProjectList stays null.
            if (_General.UseProject)
            {
                using (SQLiteManager.General.GeneralLocalDB objdb = new SQLiteManager.General.GeneralLocalDB())
                {
                    _ProjectList = objdb.GetProjectList();
                    if (_ProjectList != null && _ProjectList.Count > 0)
                    {
                        // Blank first entry with LOGICALREF 0 gives a "no project" choice; it is
                        // not added when the list is null or empty.
                        _ProjectList.Insert(0, new PriroVik.EntityMain.Common.Project.eProject
                        {
                            LOGICALREF = 0,
                            CODE = "",
                            NAME = ""
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first card of the matching list as the default. CheckBond matches neither
        /// branch, and an empty or null list leaves the card fields as they are.
        /// </summary>
        private async void SetCashBankCode()
        {
            using (Worker.Cash.wCashManager objwCash = new Worker.Cash.wCashManager())
            {
                using (Worker.Bank.wBankManager objwBank = new Worker.Bank.wBankManager())
                {
                    if (_Source == (int)PriroVik.Constant.Enums.CollectionType.CashCollection || _Source == (int)PriroVik.Constant.Enums.CollectionType.CashPayment)
                    {
                        var cashList = await objwCash.cashCardList();
                        if (cashList != null && cashList.Count > 0)
                        {
                            var List = cashList[0];
                            _CardID = List.LOGICALREF;
                            // Cash cards have no main bank, so the main reference is reset to 0.
                            _MainCardID = 0;
                            txtCardCode.Text = List.CODE;
                            lblCardName.Text = List.NAME;
                        }
                    }
                    else if (_Source == (int)PriroVik.Constant.Enums.CollectionType.CreditCardCollection)
                    {
                        var bankList = await objwBank.bankCardList();
                        if (bankList != null && bankList.Count > 0)
                        {
                            var List = bankList[0];
                            _CardID = List.LOGICALREF;
                            // Bank cards also carry their main bank reference, unlike cash cards.
                            _MainCardID = List.MAIN_BANKREF;
                            txtCardCode.Text = List.CODE;
                            lblCardName.Text = List.NAME;
                        }
                    }
                }
            }
        }

        protected override async void OnAppearing()
        {
            try
            {
                // Same condition as in OnDisappearing, so the message subscribed here is the one
                // removed there. CheckBond and credit card sources both fall to the bank branch.
                if (_Source == (int)PriroVik.Constant.Enums.CollectionType.CashCollection || _Source == (int)PriroVik.Constant.Enums.CollectionType.CashPayment)
                {
                    MessagingCenter.Subscribe(this, "popCash", (popCashBankCard page, PriroVik.EntityMain.Cash.CashCard.eCashCard cashCard) =>
                    {
                        // A null card from the picker clears the selection: both ids become 0 and
                        // the texts become empty.
                        if (cashCard != null)
                        {
                            _CardID = cashCard.LOGICALREF;
                            _MainCardID = 0;
                            txtCardCode.Text = cashCard.CODE;
                            lblCardName.Text = cashCard.NAME;
                        }
                        else
                        {
                            _CardID = 0;
                            _MainCardID = 0;
                            txtCardCode.Text = "";
                            lblCardName.Text = "";
                        }
                    });
                }
                else
                {
                    // Bank selections also store MAIN_BANKREF, which cash selections set to 0.
                    MessagingCenter.Subscribe(this, "popBank", (popCashBankCard page, PriroVik.EntityMain.Bank.BankCard.eBankCard bankCard) =>
                    {
                        if (bankCard != null)
                        {
                            _CardID = bankCard.LOGICALREF;
                            _MainCardID = bankCard.MAIN_BANKREF;
                            txtCardCode.Text = bankCard.CODE;
                            lblCardName.Text = bankCard.NAME;
                        }
                        else
                        {
                            _CardID = 0;
                            _MainCardID = 0;
                            txtCardCode.Text = "";
                            lblCardName.Text = "";
                        }
                    });
                }
            }
            catch (Exception)
            { }

            // A null project leaves the label unchanged. Only the label text is set here, and no
            // project id is stored.
            MessagingCenter.Subscribe(this, "popProject", (Fiche.popProject page, PriroVik.EntityMain.Common.Project.eProject project) =>
            {
                if (project != null)
                {
                    lblPickerProject.Text = project.CODE + "~" + project.NAME;
                }
            });

            // After a 50 ms delay, the customer card list page is removed from the navigation
            // stack, so going back skips it.
            await Task.Delay(50);
            Helper.sData.RemoveNavigationPage(Navigation, new List<string>() { "PriroVik.Views.Customers.CustomerCardList" });
            Helper.sData.hideIndicator(indicator);
            // From here on the user can edit the total.
            txtTotal.IsEditable = true;

            base.OnAppearing();
        }

        /// <summary>
        /// Unsubscribe must use the same sender and argument types as Subscribe, because
        /// MessagingCenter keys subscriptions by those types as well as the message name.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (_Source == (int)PriroVik.Constant.Enums.CollectionType.CashCollection || _Source == (int)PriroVik.Constant.Enums.CollectionType.CashPayment)
            {
                try
                {
                    MessagingCenter.Unsubscribe<popCashBankCard, PriroVik.EntityMain.Cash.CashCard.eCashCard>(this, "popCash");
                }
                catch (Exception)
                { }
            }
            else
            {
                try
                {
                    MessagingCenter.Unsubscribe<popCashBankCard, PriroVik.EntityMain.Bank.BankCard.eBankCard>(this, "popBank");
                }
                catch (Exception)
                { }
            }

            // Removed for every source, matching the unconditional subscription in OnAppearing.
            MessagingCenter.Unsubscribe<Fiche.popProject, PriroVik.EntityMain.Common.Project.eProject>(this, "popProject");
            base.OnDisappearing();
        }
    }
}
