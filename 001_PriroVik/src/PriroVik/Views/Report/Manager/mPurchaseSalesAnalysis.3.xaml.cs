using System.Runtime.CompilerServices;
using PriroVik;
using PriroVik.Controls;
using PriroVik.CustomControls;
using PriroVik.E05;
using PriroVik.E06;
using PriroVik.E07;
using DevExpress.Mobile.DataGrid;
using Xamarin.Forms;
using MobileLanguages.Language;

namespace PriroVik.Views.Report.Manager
{
	public partial class mPurchaseSalesAnalysis : mContentPage
	{
	}
}
