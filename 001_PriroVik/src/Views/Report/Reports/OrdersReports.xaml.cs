/*
 * Xamarin.Forms page that lists the order reports a user may open. The constructor keeps the
 * report parameters, builds the XAML, sets the title, shows only the report entries the user is
 * authorized for, and then loads favorite icons. Each tap handler creates a wMenuManager and
 * passes it the stored parameters together with this page's Navigation. Favorite markers are
 * loaded and toggled through wFavoriteMenu.
 */
using PriroVik.Worker.Menu;
using PriroVik.Worker.Reports;
using MobileLanguages;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Reports
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OrdersReports : PriroVik.CustomControls.mContentPage
    {
		/// <summary>
		/// Set once in the constructor and passed unchanged to every report tap handler.
		/// </summary>
		PriroVik.EntityMain.Report.eReportParameter _Parameters;

		public OrdersReports (PriroVik.EntityMain.Report.eReportParameter Parameters)
		{
			_Parameters = Parameters;

			InitializeComponent ();

			Title = Language.Report.lngReportHeader.OrderReports;

			// Runs after InitializeComponent because it changes the named stacks that the XAML
			// creates.
			SetAuthorized();

			LoadFavoriteIcon();
		}

		private void SetAuthorized()
		{
			// All four entries are hidden first, so only names in the authorization list become
			// visible; a null list leaves every entry hidden.
			DisableAllReport();

			using (wReports _MenuOperation = new wReports())
			{
				List<string> appAuthorize = _MenuOperation.UserReportsForAuthorize();

				if (appAuthorize == null)
					return;

				// Names that match no case are ignored, and a duplicate name only sets the same
				// entry visible again.
				foreach (string item in appAuthorize)
				{
					switch (item)
					{
						case "SatisSiparisListesi":
							stackSalesOrder.IsVisible = true;
							break;
						case "AlisSiparisListesi":
							stackPurchOrder.IsVisible = true;
							break;
						case "BekleyenSatisSiparisler":
							stackWaitingOrderSales.IsVisible = true;
							break;
						case "BekleyenAlisSiparisler":
							stackWaitingOrderPurch.IsVisible = true;
							break;
					}
				}
			}
		}

		void DisableAllReport()
		{
			stackSalesOrder.IsVisible = false;
			stackPurchOrder.IsVisible = false;
			stackWaitingOrderSales.IsVisible = false;
			stackWaitingOrderPurch.IsVisible = false;
		}

		protected override void OnAppearing()
		{
			// Shows the main stack again in case OnDisappearing hid it on Android.
			stackMain.IsVisible = true;
			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			if (Device.RuntimePlatform == "Android")
			{
				stackMain.IsVisible = false;
			}
			base.OnDisappearing();
		}

		void TapSalesOrder_Tapped(object sender, EventArgs e)
		{
			using (wMenuManager _MenuOperation = new wMenuManager())
			{
				_MenuOperation.SalesOrderReport_OnClick(_Parameters, this.Navigation);
			}
		}

		void TapPurchOrder_Tapped(object sender, EventArgs e)
		{
			using (wMenuManager _MenuOperation = new wMenuManager())
			{
				_MenuOperation.PurchOrderReport_OnClick(_Parameters, this.Navigation);
			}
		}

		void TapPendingOrderSales_Tapped(object sender, EventArgs e)
		{
			using (wMenuManager _MenuOperation = new wMenuManager())
			{
				_MenuOperation.PendingOrderSalesReport_OnClick(_Parameters, this.Navigation);
			}
		}

		void TapPendingOrderPurch_Tapped(object sender, EventArgs e)
		{
			using (wMenuManager _MenuOperation = new wMenuManager())
			{
				_MenuOperation.PendingOrderPurchReport_OnClick(_Parameters, this.Navigation);
			}
		}

		#region FAVORITE ICONS

		void LoadFavoriteIcon()
		{
			using (wFavoriteMenu _MenuOperation = new wFavoriteMenu())
			{
				// stackMain is the root passed in, so the icon loader works on the stack that
				// holds all report entries.
				var root = this.stackMain;
				_MenuOperation.LoadFavoriteIcon(root);
			}
		}

		void FavoriteImage_Pressed(object sender, EventArgs e)
		{
			using (wFavoriteMenu _MenuOperation = new wFavoriteMenu())
			{
				Image img = sender as Image;
				// Events from senders that are not an Image are ignored.
				if (img != null)
				{
					_MenuOperation.ReportFavoriteImage_Pressed(img, this);
				}
			}
		}
		#endregion FAVORITE ICONS
	}
}
