/*
 * Shows a page of invoice report entries, each revealed only if the user is authorized for it. The
 * constructor builds the XAML, hides every entry, then shows those whose keys come back from
 * wReports.UserReportsForAuthorize, and finally lets wFavoriteMenu load favorite icons into
 * stackMain. Each tap delegates to a short-lived wMenuManager, which receives the page's
 * Navigation.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileLanguages;
using PriroVik.EntityMain.Report;
using PriroVik.CustomControls;
using PriroVik.Worker.Menu;
using PriroVik.Worker.Reports;

namespace PriroVik.Views.Report.Reports
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InvoiceReports : mContentPage
	{
		/// <summary>
		/// Report parameters from the constructor, forwarded by the sales and purchase invoice tap
		/// handlers.
		/// </summary>
		eReportParameter _Parameters;
		public InvoiceReports(eReportParameter Parameters)
		{
			_Parameters = Parameters;

			// Must run before SetAuthorized and LoadFavoriteIcon, which use the stacks the XAML
			// creates.
			InitializeComponent();
			
			Title = Language.Report.lngReportHeader.InvoiceReports;

			SetAuthorized();
			LoadFavoriteIcon();
		}

		private void SetAuthorized()
		{
			// Hiding everything first means a null list leaves all entries hidden; unrecognized
			// keys are ignored and duplicates just set the same flag again.
			DisableAllReport();

			using (wReports Report = new wReports())
			{
				List<string> Reports = Report.UserReportsForAuthorize();
				if (Reports != null)
				{
					foreach (var item in Reports)
					{
						switch (item)
						{
							case "SatisFaturaListesi":
								stackSalesInvoice.IsVisible = true;	
								break;
							case "AlisFaturaListesi":
								stackPurchInvoice.IsVisible = true;	
								break;
							case "FisMaliyet":
								stackFisMaliyet.IsVisible = true;	
								break;
						}
					}
				}
			}
		}

		void DisableAllReport()
		{
			stackSalesInvoice.IsVisible = false;
			stackPurchInvoice.IsVisible = false;
			stackFisMaliyet.IsVisible = false;
		}


		protected override void OnAppearing()
		{
			stackMain.IsVisible = true;
			base.OnAppearing();
		}
		protected override void OnDisappearing()
		{
			// Only Android hides stackMain on leaving; OnAppearing shows it again on return.
			if (Device.RuntimePlatform == Device.Android)
			{
				stackMain.IsVisible = false;
			}
			base.OnDisappearing();
		}
		void TapSalesInvoice_Tapped(object sender, EventArgs e)
		{
			using (wMenuManager menu = new wMenuManager())
			{
				menu.SalesInvoiceReport_OnClick(_Parameters, Navigation);
			}
		}

		void TapPurchInvoice_Tapped(object sender, EventArgs e)
		{
			using (wMenuManager menu = new wMenuManager())
			{
				menu.PurchInvoiceReport_OnClick(_Parameters, Navigation);
			}
		}

		void LoadFavoriteIcon()
		{
			using (wFavoriteMenu favoriteMenu = new wFavoriteMenu())
			{
				StackLayout stackFavoriteMenu = stackMain;
				favoriteMenu.LoadFavoriteIcon(stackFavoriteMenu);
			}
		}

		void FavoriteImage_Pressed(object sender, EventArgs e)
		{
			using (wFavoriteMenu favoriteMenu = new wFavoriteMenu())
			{
				var image = sender as Image;
				// Taps from anything other than an Image do nothing.
				if (image != null)
				{
					favoriteMenu.ReportFavoriteImage_Pressed(image, this);
				}
			}
		}

		void TapFisMaliyet_Tapped(object sender, EventArgs e)
		{
			using (wMenuManager menu = new wMenuManager())
			{
				// This report receives null, not _Parameters.
				menu.FisMaliyet_OnClick(null, Navigation);
			}
		}

	}
}
