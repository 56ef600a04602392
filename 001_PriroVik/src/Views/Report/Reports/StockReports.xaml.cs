/*
 * Builds the stock report menu for one stock card. The constructor stores the card, hides every
 * report entry, then shows only those whose keys are in the current user's authorized report list,
 * and loads favorite icons onto the main stack. Each tap handler passes the stored card and the
 * page's navigation to a menu manager, which opens the matching report. The main stack is shown on
 * every appearance and hidden on Android when the page disappears.
 */
using PriroVik.Worker.Menu;
using PriroVik.Worker.Reports;
using PriroVik.EntityMain.Stock;
using Plugin.SimpleAudioPlayer;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockReports : CustomControls.mContentPage
    {

        /// <summary>
        /// Set once in the constructor, never checked for null, and passed unchanged to every
        /// report handler, so all reports opened from this page use the same card.
        /// </summary>
        eStockCard _Card;
        public StockReports(eStockCard Card)
        {
            _Card = Card;
            this.IconImageSource = "reportsCard.png";
            // Must run before SetAuthorized and LoadFavoriteIcon, because both use the named XAML
            // elements, which are only created here.
            InitializeComponent();
            SetAuthorized();
            LoadFavoriteIcon();
        }

        protected override void OnAppearing()
        {
            // Restores the stack that OnDisappearing hides on Android. Without this, an Android
            // page would stay blank when the user navigates back to it.
            stackMain.IsVisible = true;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                stackMain.IsVisible = false;
            }
            base.OnDisappearing();
        }

        private void SetAuthorized()
        {
            // Everything is hidden first, so the default is deny. A null list leaves all entries
            // hidden, unknown keys reach the default case and show nothing, and duplicate keys
            // only set true again.
            DisableAllReport();
            using (wReports wReports = new wReports())
            {
                var lstAuthorize = wReports.UserReportsForAuthorize();
                if (lstAuthorize != null)
                {
                    foreach (var item in lstAuthorize)
                    {
                        // String switch cases match the exact, case-sensitive text. For example,
                        // the list ["StokBakiye", "SeriLot"] shows only stackBakiyeListe and
                        // stackSeriLot.
                        switch (item)
                        {
                            case "StokBakiye":
                                stackBakiyeListe.IsVisible = true;
                                break;
                            case "StokEnvanter":
                                stackEnvanterRapor.IsVisible = true;
                                break;
                            case "StokHareketListe":
                                stackHareketListe.IsVisible = true;
                                break;
                            case ("SeriLot"):
                                stackSeriLot.IsVisible = true;
                                break;
                            case ("UrunHangiDepolarda"):
                                stackKartDepoBakiye.IsVisible = true;
                                break;
                            case ("DepodakiUrunler"):
                                stackDepoKartBakiye.IsVisible = true;
                                break;
                            case ("HareketGormeyenStoklar"):
                                stackHareketGormeyenStoklar.IsVisible = true;
                                break;
                            case ("EncokSatilanStok"):
                                stackEncokSatilan.IsVisible = true;
                                break;
                            case ("EncokAlinanStok"):
                                stackEnCokAlinan.IsVisible = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These nine stacks match the nine cases in SetAuthorized, so a new report row has to be
        /// added to both places. Otherwise it starts visible or can never be shown.
        /// </summary>
        private void DisableAllReport()
        {
            stackBakiyeListe.IsVisible = false;
            stackEnvanterRapor.IsVisible = false;
            stackHareketListe.IsVisible = false;
            stackSeriLot.IsVisible = false;
            stackKartDepoBakiye.IsVisible = false;
            stackDepoKartBakiye.IsVisible = false;
            stackHareketGormeyenStoklar.IsVisible = false;
            stackEnCokAlinan.IsVisible = false;
            stackEncokSatilan.IsVisible = false;
        }

        /// <summary>
        /// Each handler creates a menu manager for the tap and disposes of it as soon as the call
        /// returns. No manager is kept between taps.
        /// </summary>
        private void TapItemBalance_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.ItemBalance_OnClick(_Card, Navigation);
            }
        }

        private void TapItemEnvanter_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.ItemEnvanter_OnClick(_Card, Navigation);
            }
        }

        private void TapItemTransaction_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.ItemTransaction_OnClick(_Card, Navigation);
            }
        }

        private void TapSeriLot_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.seriLot_OnClick(_Card, Navigation);
            }
        }

        private void TapItemWhichWarehouse_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.ItemWhichWarehouse_OnClick(_Card, Navigation);
            }
        }

        private void TapWarehouseBalance_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.WarehouseBalance_OnClick(_Card, Navigation);
            }
        }

        /// <summary>
        /// Works the same way as the handlers above: only the manager method called is different.
        /// </summary>
        private void TapStockNotSales_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.StockNotSales_OnClick(_Card, Navigation);
            }
        }

        private void TapTopStocksSales_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.TopStocksSales_OnClick(_Card, Navigation);
            }
        }

        /// <summary>
        /// This tap can only come from stackEnCokAlinan, which SetAuthorized shows for the
        /// "EncokAlinanStok" key.
        /// </summary>
        private void TapTopStocksBuy_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wMenuManager = new wMenuManager())
            {
                wMenuManager.TopStocksBuy_OnClick(_Card, Navigation);
            }
        }

        private void LoadFavoriteIcon()
        {
            using (wFavoriteMenu wFavoriteMenu = new wFavoriteMenu())
            {
                // The favorite menu is given the page's main stack, so the report rows inside it
                // can be marked.
                var stackView = this.stackMain;
                wFavoriteMenu.LoadFavoriteIcon(stackView);
            }
        }

        private void FavoriteImage_Pressed(object sender, EventArgs e)
        {
            using (wFavoriteMenu wFavoriteMenu = new wFavoriteMenu())
            {
                // The as cast gives null when the sender is not an Image, so the press is then
                // ignored and no error is thrown.
                var imagePressed = sender as Image;
                if (imagePressed != null)
                {
                    // The page itself is passed along with the image, so the favorite menu gets
                    // the page as well as the pressed icon.
                    wFavoriteMenu.ReportFavoriteImage_Pressed(imagePressed, this);
                }
            }
        }
    }
}
