/*
 * Builds the tabs of a customer detail page from the active user's authorization.
 * CustomerDetailPages is a comma-separated list of page numbers, and each number in turn adds its
 * tab, so the list order sets the tab order. For example, "3, 1,x" gives DetailGeneral then
 * DetailGraphics. The "x" parses to 0 and is skipped. A number repeated in the list adds that tab
 * again. Two of the pages also need module permissions before they are added.
 */
using PriroVik.EntityMain.Customer.CARD;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Customers.CustomerDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pageCustomerDetail : TabbedPage
    {
        eCustomerCard _CardDetail;

        public pageCustomerDetail(eCustomerCard CardDetail)
        {
            var userAuth = Helper.sData.ActiveUser.AuthorizationDetail;
            // Stored before InitializeComponent so the card is kept for the tab constructors
            // below.
            _CardDetail = CardDetail;

            InitializeComponent();

            Title = MobileLanguages.Language.Customer.lngCustomer.CustomerDetaiInfo;

            if (!string.IsNullOrWhiteSpace(userAuth.CustomerDetailPages))
            {
                var _pages = userAuth.CustomerDetailPages.Split(',');

                if (_pages != null && _pages.Length > 0)
                {
                    for (int i = 0; i < _pages.Length; i++)
                    {
                        var _page = 0;
                        // An entry that doesn't parse leaves 0, which falls to the default case
                        // and adds no tab.
                        int.TryParse(_pages[i].Trim(), out _page);

                        switch (_page)
                        {
                            case 1: //DetailGraphics
                                Children.Add(new DetailGraphics(_CardDetail));
                                break;
                            case 2: //DetailProcess
                                // The process tab appears only if at least one sales, purchase,
                                // visit, collection or payment permission is granted.
                                if (userAuth.SalesInvoiceModule || userAuth.SalesWaybillModule || userAuth.SalesOrderModule || userAuth.PurchInvoiceModule || userAuth.PurchWaybillModule || userAuth.PurchOrderModule || userAuth.VisitModule || userAuth.AdvancedVisitModule || userAuth.CollectionModule || userAuth.CashCollection || userAuth.CreditCollection || userAuth.CheckCollection || userAuth.BondCollection || userAuth.CashPayment)
                                    Children.Add(new DetailProcess(_CardDetail));
                                break;
                            case 3: //DetailGeneral
                                // Only the card's definition part is passed to this tab.
                                Children.Add(new DetailGeneral(_CardDetail.CardDefination));
                                break;
                            case 4://DetailAddress
                                Children.Add(new DetailAddress(_CardDetail.Address));
                                break;
                            case 5: //DetailReport
                                // The report tab also needs the reports module permission.
                                if (userAuth.ReportsModule)
                                    Children.Add(new Report.Reports.CustomerReports(_CardDetail));
                                break;
                            default:
                                break;
                        }

                    }
                }
            }
        }
    }
}
