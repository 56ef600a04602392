/*
 * Shows a page of customer report entries, each a layout that opens a report when tapped. The
 * constructor first hides every entry, then shows those whose keys are in the list from
 * wReports.UserReportsForAuthorize, then hides a fixed group depending on whether a customer card
 * was passed, and finally hands stackMain to wFavoriteMenu. The order matters: SetAuthorized only
 * turns entries on and SetReportItemVisible only turns them off, so swapping them would let hidden
 * entries reappear. Each tap handler creates a short-lived wMenuManager and passes it the stored
 * card and the page's Navigation.
 */
using System;
using PriroVik.CustomControls;
using PriroVik.Worker.Menu;
using PriroVik.Worker.Reports;
using PriroVik.EntityMain.Customer.CARD;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Reports
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CustomerReports : mContentPage
    {

        /// <summary>
        /// Customer card fixed at construction. Null means the page was opened without a specific
        /// customer. SetReportItemVisible uses that to choose which entries to hide, and most tap
        /// handlers pass the card on unchanged, null included.
        /// </summary>
        eCustomerCard _Card;
        public CustomerReports (eCustomerCard Card)
        {
            _Card = Card;
            IconImageSource = "reportsCard.png";

            // Must come before the visibility calls, because the named stack fields are only
            // assigned by InitializeComponent; touching them earlier would throw a null reference.
            InitializeComponent();
            SetAuthorized();
            SetReportItemVisible();
            LoadFavoriteIcon();
        }

        /// <summary>
        /// Builds the visible set from the user's report keys. Each matching key turns its entry
        /// on, and keys not listed below fall through to default and are ignored. Several keys
        /// share one entry, so an entry is shown if any of its keys is present, and duplicate keys
        /// change nothing. A null list leaves every entry hidden.
        /// </summary>
        void SetAuthorized()
        {
            // Starts from nothing visible so that entries the XAML declares visible do not stay on
            // for users who lack the matching key.
            DisableAllReport();

            using (wReports wReports = new wReports())
            {
                var list = wReports.UserReportsForAuthorize();
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        switch (item)
                        {
                            case "CariBakiyeListe":
                                stackBakiyeListe.IsVisible = true;
                                break;
                            case "CariExtre":
                                stackExtre.IsVisible = true;
                                break;
                            case "StokluCariExtre":
                                stackExtreWithStock.IsVisible = true;
                                break;
                            case "YakindakiCariler":
                                stackYakindakiCariler.IsVisible = true;
                                break;
                            case "CariHareketListe":
                                stackHareketListesi.IsVisible = true;
                                break;
                            case "CariStokTercihSatis":
                                stackEnCokStokSatis.IsVisible = true;
                                break;
                            case "CariStokTercihAlis":
                                stackEnCokStokAlis.IsVisible = true;
                                break;
                            case "HareketGormeyenCariler":
                                stackHareketGormeyenCariler.IsVisible = true;
                                break;
                            case "EncokSatisYapilanCari":
                                stackEnCokSatis.IsVisible = true;
                                break;
                            case "EncokAlimYapilanCari":
                                stackEnCokAlis.IsVisible = true;
                                break;
                            case "GPSRaporu":
                                stackGPSRaporu.IsVisible = true;
                                break;
                            // This one key controls two entries, open checks and open bonds, which
                            // cannot be granted separately.
                            case "MusteriCekSenetListe":
                                stackAcikCekler.IsVisible = true;
                                stackAcikSenetler.IsVisible = true;
                                break;
                            // Either invoice-list key, sales or purchase, shows the single
                            // invoices entry.
                            case "SatisFaturaListesi":
                                stackFaturalar.IsVisible = true;
                                break;
                            case "AlisFaturaListesi":
                                stackFaturalar.IsVisible = true;
                                break;
                            // Any of the four waybill keys shows the same waybills entry.
                            case "SatisIrsaliyeListesi":
                                stackIrsaliyeler.IsVisible = true;
                                break;
                            case "AlisIrsaliyeListesi":
                                stackIrsaliyeler.IsVisible = true;
                                break;
                            case "BekleyenSatisIrsaliyeler":
                                stackIrsaliyeler.IsVisible = true;
                                break;
                            case "BekleyenAlisIrsaliyeler":
                                stackIrsaliyeler.IsVisible = true;
                                break;
                            // Any of the four order keys shows the same orders entry.
                            case "SatisSiparisListesi":
                                stackSiparisler.IsVisible = true;
                                break;
                            case "AlisSiparisListesi":
                                stackSiparisler.IsVisible = true;
                                break;
                            case "BekleyenSiparisler":
                                stackSiparisler.IsVisible = true;
                                break;
                            case "FaturaKesilmeyenSiparisler":
                                stackSiparisler.IsVisible = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Hides all 16 entries that SetAuthorized can show. A new report entry must be added both
        /// here and in the switch above, or it keeps its XAML visibility regardless of the user's
        /// keys.
        /// </summary>
        void DisableAllReport()
        {
            stackAcikCekler.IsVisible = false;
            stackAcikSenetler.IsVisible = false;
            stackBakiyeListe.IsVisible = false;
            stackEnCokAlis.IsVisible = false;
            stackHareketGormeyenCariler.IsVisible = false;
            stackEnCokSatis.IsVisible = false;
            stackEnCokStokSatis.IsVisible = false;
            stackEnCokStokAlis.IsVisible = false;
            stackExtre.IsVisible = false;
            stackExtreWithStock.IsVisible = false;
            stackYakindakiCariler.IsVisible = false;
            stackFaturalar.IsVisible = false;
            stackIrsaliyeler.IsVisible = false;
            stackHareketListesi.IsVisible = false;
            stackSiparisler.IsVisible = false;
            stackGPSRaporu.IsVisible = false;
        }
        /// <summary>
        /// Restores stackMain, undoing the hide that OnDisappearing applies on Android.
        /// </summary>
        protected override void OnAppearing()
        {
            stackMain.IsVisible = true;
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            // Only Android hides the content when the page disappears; on other platforms
            // stackMain stays visible throughout.
            if(Device.RuntimePlatform == "Android")
            {
                stackMain.IsVisible = false;
            }
            base.OnDisappearing();
        }
        /// <summary>
        /// Narrows the authorized set and never shows anything. With a card it hides the list-wide
        /// entries: balance list, top purchasers, top sales and customers without transactions.
        /// Without a card it hides the per-customer document lists: orders, invoices and waybills.
        /// Example: a user holding "CariBakiyeListe" and "SatisFaturaListesi" sees only invoices
        /// when a card is passed and only the balance list when it is null.
        /// </summary>
        void SetReportItemVisible()
        {
            if (_Card != null)
            {
                stackBakiyeListe.IsVisible = false;
                stackEnCokAlis.IsVisible = false;
                stackEnCokSatis.IsVisible = false;
                stackHareketGormeyenCariler.IsVisible = false;
            }
            else
            {
                stackSiparisler.IsVisible = false;
                stackFaturalar.IsVisible = false;
                stackIrsaliyeler.IsVisible = false;
            }
        }
        /// <summary>
        /// Every tap handler follows this pattern. A new wMenuManager is disposed at the end of the
        /// using block, and _Card is passed as is, which may be null when the page has no customer.
        /// </summary>
        void TapCustomerBalance_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerBalance_OnClick(_Card, Navigation);
            }
        }

        void TapCustomerExtre_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager())
            {
                mm.CustomerExtre_OnClick(_Card, Navigation);
            }
        }
        void TapCustomerExtreWithStock_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager())
            {
                mm.CustomerExtreWithStock_OnClick(_Card, Navigation);
            }
        }
        /// <summary>
        /// Unlike the other handlers, this one passes only Navigation, so the nearby-customers
        /// report does not depend on the current card.
        /// </summary>
        void TapNearCustomers_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.NearCustomers_OnClick(Navigation);

            }
        }

        void TapCustomerDailyTransaction_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerDailyTransaction_OnClick(_Card, Navigation);

            }
        }

        void TapCustomerTopStocksSales_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerTopStocksSales_OnClick(_Card, Navigation);

            }
        }
        void TapCustomerTopStocksPurch_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerTopStocksPurch_OnClick(_Card, Navigation);

            }
        }

        void TapCustomerNotSales_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerNotSales_OnClick(_Card, Navigation);

            }
        }
        void TapCustomerTopSales_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerTopSales_OnClick(_Card, Navigation);

            }
        }
        void TapCustomerTopBuy_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerTopBuy_OnClick(_Card, Navigation);

            }
        }

        /// <summary>
        /// The GPS entry stays available whether or not a card is present, because
        /// SetReportItemVisible does not hide it in either case.
        /// </summary>
        void TapGPSReport_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.GPSReport_OnClick(_Card, Navigation);

            }
        }

        /// <summary>
        /// Checks and bonds are separate taps but are granted together by the single
        /// "MusteriCekSenetListe" key.
        /// </summary>
        void TapCustomerChecks_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerChecks_OnClick(_Card, Navigation);

            }
        }
        void TapCustomerBonds_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerBonds_OnClick(_Card, Navigation);

            }
        }
        /// <summary>
        /// Reached only when a card was passed, because the orders entry is hidden when _Card is
        /// null.
        /// </summary>
        void TapCustomerOrders_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerOrders_OnClick(_Card, Navigation);

            }
        }
        /// <summary>
        /// Like orders, the invoices entry is hidden without a card, so this handler normally runs
        /// with a non-null _Card.
        /// </summary>
        void TapCustomerInvoice_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerInvoice_OnClick(_Card, Navigation);

            }
        }
        /// <summary>
        /// Waybills follow the same rule as orders and invoices.
        /// </summary>
        void TapCustomerWaybill_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager mm = new wMenuManager ())
            {
                mm.CustomerWaybill_OnClick(_Card, Navigation);

            }
        }

        /// <summary>
        /// Passes stackMain to wFavoriteMenu so it can set favorite icons within the page's main
        /// layout. It runs last, after all visibility has been settled.
        /// </summary>
        void LoadFavoriteIcon()
        {
            using (wFavoriteMenu favorite = new wFavoriteMenu())
            {
                StackLayout layout = stackMain;
                favorite.LoadFavoriteIcon(layout);
            }
        }
        /// <summary>
        /// The sender is cast with as, so a press from anything other than an Image does nothing.
        /// The page itself is passed along with the image.
        /// </summary>
        void FavoriteImage_Pressed(object sender, EventArgs e)
        {
            using (wFavoriteMenu favorite = new wFavoriteMenu())
            {
                Image image = sender as Image;
                if(image != null)
                {
                    favorite.ReportFavoriteImage_Pressed(image, this);
                }
            }
        }
    }
}
