/*
 * Builds a report menu page that shows only the report entries the current user is authorized for,
 * and sends each entry's tap to a navigation call. The constructor runs InitializeComponent first,
 * because the stack layouts it creates are what SetAuthorized and LoadFavoriteIcon change.
 * SetAuthorized hides every entry, then reads a list of authority strings from wReports and makes
 * visible the entry matching each known string. Tap handlers pass the page's Navigation to a
 * short-lived wMenuManager, and the favorite icons, both setup and presses, are handled by
 * wFavoriteMenu.
 */
using PriroVik.Worker.Menu;
using PriroVik.Worker.Reports;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherReports : PriroVik.CustomControls.mContentPage
	{
		public OtherReports ()
		{
			InitializeComponent ();
            Title = "Diğer Raporlar";
            SetAuthorized();
            LoadFavoriteIcon();
        }

        private void SetAuthorized()
        {
            // Hiding everything first means a null list, an empty list, or a list with no known
            // string leaves every report entry hidden.
            DisableAllReport();
            using (wReports work = new wReports())
            {
                List<string> list = work.UserReportsForAuthorize();
                if (list != null)
                    foreach (string authority in list)
                        switch (authority)
                        {
                            case "SaticiGPSRapor":
                                stackSalesmanGPSReport.IsVisible = true;
                                break;
                            case "SaticiGunlukRapor":
                                stackSalesmanDailyReport.IsVisible = true;
                                break;
                            case "SaticiRotaRapor":
                                stackRouteList.IsVisible = true;
                                break;
                            case "ZiyaretListesi":
                                stackVisitList.IsVisible = true;
                                break;
                            case "GelismisZiyaretListesi":
                                stackAdvancedVisitList.IsVisible = true;
                                break;
                            case "KasaHareketRapor":
                                stackKasaHareketReport.IsVisible = true;
                                break;
                        }
            }
        }

        private void DisableAllReport()
        {
            stackSalesmanGPSReport.IsVisible = false;
            stackSalesmanDailyReport.IsVisible = false;
            stackRouteList.IsVisible = false;
            stackVisitList.IsVisible = false;
            stackAdvancedVisitList.IsVisible = false;
            stackKasaHareketReport.IsVisible = false;
        }

        /// <summary>
        /// Each tap creates its own wMenuManager and disposes it once the call returns; only the
        /// page's Navigation is passed in.
        /// </summary>
        private void TapSalesmanGPSReport_Tapped(object sender, System.EventArgs e)
        {
            using (wMenuManager work = new wMenuManager())
            {
                work.SalesmanGPSReport_OnClick(Navigation);
            }
        }

        private void TapSalesmanDailyReport_Tapped(object sender, System.EventArgs e)
        {
            using (wMenuManager work = new wMenuManager())
            {
                work.SalesmanDailyReport_OnClick(Navigation);
            }
        }

        private void TapKasaHareketRapor_Tapped(object sender, System.EventArgs e)
        {
            using (wMenuManager work = new wMenuManager())
            {
                work.KasaHareketRapor_OnClick(Navigation);
            }
        }

        private void TapVisitList_Tapped(object sender, System.EventArgs e)
        {
            using (wMenuManager work = new wMenuManager())
            {
                work.VisitList_OnClick(Navigation);
            }
        }

        private void TapAdvancedVisitList_Tapped(object sender, System.EventArgs e)
        {
            using (wMenuManager work = new wMenuManager())
            {
                work.AdvancedVisitList_OnClick(Navigation);
            }
        }

        private void TapPlasiyerRouteList_Tapped(object sender, System.EventArgs e)
        {
            using (wMenuManager work = new wMenuManager())
            {
                work.PlasiyerRouteList_OnClick(Navigation);
            }
        }

        private void LoadFavoriteIcon()
        {
            using (wFavoriteMenu work = new wFavoriteMenu())
            {
                // This runs after SetAuthorized in the constructor, so the report entries are
                // already hidden or shown when stackMain is handed over.
                var menuStackLayout = stackMain;
                work.LoadFavoriteIcon(menuStackLayout);
            }
        }

        private void FavoriteImage_Pressed(object sender, System.EventArgs e)
        {
            using (wFavoriteMenu work = new wFavoriteMenu())
            {
                // A sender that is not an Image is skipped without error; otherwise the pressed
                // image and this page are passed to wFavoriteMenu.
                Image menu = sender as Image;
                if (menu != null)
                    work.ReportFavoriteImage_Pressed(menu, this);
            }
        }
    }
}
