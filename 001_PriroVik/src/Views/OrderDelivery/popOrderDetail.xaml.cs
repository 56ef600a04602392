/*
 * Shows a popup listing item lines with their stock names and codes, filtered as the user types in
 * the search bar. The constructor keeps the full list, and every search filters that list again
 * from the start. Tapping the background does not close the popup; only the close button does.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Stock;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

using System;
using System.Linq;
using System.Collections.Generic;

using PriroVik.Model.lorlarixProcess;
using PriroVik.CustomControls;

using PriroVik.Helper;

namespace PriroVik.Views.OrderDelivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popOrderDetail : PopupPage
    {
		// Properties 
		protected override bool OnBackgroundClicked() { return false; }
		/// <summary>
		/// Full list given to the constructor; filtering never changes it.
		/// </summary>
		List<PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine> _Lines;
		// Constructors 
		public popOrderDetail(List<PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine> Lines)
        {
			_Lines = Lines;
			InitializeComponent();
			// Must run after InitializeComponent, because lstItemList is created there; the empty
			// search text shows every line.
			DetailItemLine();
		}

		// Events 
		private void btnClose_Clicked(object sender, EventArgs e)
		{
			// Closes every open popup, not just this one.
			Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(this.Navigation);
		}
		private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
		{
			DetailItemLine(e.NewTextValue);
		}
		private void DetailItemLine(string SearchText = "")
		{

			// filtre is Text
			List<PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine> search = _Lines;
			// Blank or whitespace-only text skips filtering and shows the full list.
			if (string.IsNullOrWhiteSpace(SearchText) == false)
			{
				// Comparing both sides in the same case makes the match case-insensitive, so "ab"
				// matches the code "XAB1".
				search = search.Where(c =>
									c.STOCK_NAME.ToLower().Contains(SearchText.ToLower()) == true ||
									c.STOCK_CODE.ToLower().Contains(SearchText.ToLower()) == true ||
									c.STOCK_NAME.ToUpper().Contains(SearchText.ToUpper()) == true ||
									c.STOCK_CODE.ToUpper().Contains(SearchText.ToUpper()) == true ||
									c.STOCK_NAME.Contains(SearchText) == true ||
									c.STOCK_CODE.Contains(SearchText) == true
									).ToList();

			}
			// View List


			if (search != null)
			{
				var filtered = search.ToList();
				lstItemList.ItemsSource = filtered;
			}
			else
			{
				lstItemList.ItemsSource = search;
			}

		}
		private void lstItemList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Not seleceted, then select null
			lstItemList.SelectedItem = null;
		}

		// Methods 
		protected override void OnSizeAllocated(double width, double height)
		{
			//base code
			try
			{
				if (Device.Idiom == TargetIdiom.Tablet)
				{
					// On tablets, a width of 900 gives 150 on each side, leaving the content 600
					// wide.
					stackPage.Margin = new Thickness(width / 6, 50, width / 6, 50);
				}
				base.OnSizeAllocated(width, height);
			}
			catch (Exception ex)
			{

			}
		}

    }
}
