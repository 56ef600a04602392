using System.Runtime.CompilerServices;
using PriroVik;
using PriroVik.CustomControls;
using DevExpress.Mobile.DataGrid;
using Xamarin.Forms;
using MobileLanguages.Language;

namespace PriroVik.Views.Report.Manager
{
	public partial class mPurchaseSalesAnalysis : mContentPage
	{
	}
}
