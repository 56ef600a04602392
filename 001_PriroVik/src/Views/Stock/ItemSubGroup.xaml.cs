/*
 * Shows, as a popup, the stock groups one criteria level below a given group code, loads them from
 * wStockManager when built, and filters them with a search bar. Picking a group with children
 * opens another copy of this popup one level deeper. Picking a group with no children loads its
 * stock cards, pushes a StockCardList page and closes every popup. _Source passes unchanged
 * through each nested level, while _CriteriaNumber rises by one per level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.Worker.Stock;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemSubGroup : PopupPage
    {
        string _GroupCode = "";
        List<eStockGroup> _SubGroupList;
        /// <summary>
        /// _CriteriaNumber is the depth level. It is used both to load subgroups and to index the
        /// user's criteria setting.
        /// </summary>
        int _Source = -1, _CriteriaNumber;
        string _StockGroupArea = "";
        public ItemSubGroup(int Source, string GroupCode,  int CriteriaNumber)
        {
            _CriteriaNumber = CriteriaNumber;
            _Source = Source;
            _GroupCode = GroupCode;
            InitializeComponent();
            using (wStockManager ws = new wStockManager())
            {
                _SubGroupList = ws.StockSubGroupList(_CriteriaNumber, _GroupCode, false);
                lstItemSubGroup.BindingContext = _SubGroupList;
                // Spaces are stripped before the split, so "A, B, C" gives ["A","B","C"]. Level 1
                // then selects "B", and level 3 selects "" because the index is past the end.
                string[] temp = sData.ActiveUser.GeneralSettings.StockCategoryCriteria.Replace(" ", "").Trim().Split(',');
                if (temp != null && temp.Length > 0)
                {
                    _StockGroupArea = _CriteriaNumber < temp.Length ? temp[_CriteriaNumber] : "";
                }
                sData.hideIndicator(indicator);
            }
        }

        protected override bool OnBackgroundClicked()
        {
            // Return false if you don't want to close this popup page when a background of the popup page is clicked
            return false;
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            List<eStockGroup> results = _SubGroupList;
            // With a null or empty list, typing changes nothing and the current binding stays.
            if ((_SubGroupList != null) && (_SubGroupList.Count > 0))
            {
                // Empty or whitespace-only text leaves results as the full list.
                if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                    results = _SubGroupList
                        .Where(c => c.CODE.ToLower().Contains(e.NewTextValue.ToLower()) ||
                        c.NAME.ToLower().Contains(e.NewTextValue.ToLower()) ||
                        c.CODE.ToUpper().Contains(e.NewTextValue.ToUpper()) ||
                        c.NAME.ToUpper().Contains(e.NewTextValue.ToUpper()) ||
                        c.CODE.Contains(e.NewTextValue) ||
                        c.NAME.Contains(e.NewTextValue))
                        .ToList();


                if (results != null)
                {
                    // ToList gives a new list instance, so even the unfiltered case binds a
                    // reference different from _SubGroupList.
                    List<eStockGroup> temp = results.ToList();
                    lstItemSubGroup.BindingContext = temp;
                }
                else
                    lstItemSubGroup.BindingContext = results;
            }
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
                await Task.Delay(100);
                // Closes all open popups, including the parent ItemSubGroup levels, whereas
                // btnCloseThisPage closes only this one.
                await Navigation.PopAllPopupAsync();
        }

        private async void btnCloseThisPage_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(100);
            await Navigation.PopPopupAsync();
        }

        private async void LstItemSubGroup_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            using (wStockManager ws = new wStockManager())
            {
                sData.showIndicator(indicator);
                eStockGroup stockGroup = lstItemSubGroup.SelectedItem as eStockGroup;
                if (stockGroup != null)
                {
                     // Querying one level deeper with the picked code decides between drilling
                     // down and selecting this group.
                     List<eStockGroup> childList = ws.StockSubGroupList(_CriteriaNumber + 1, stockGroup.CODE, false);
                    if ((childList != null) && (childList.Count > 0))
                    {
                        await Task.Delay(50);
                        await Navigation.PushPopupAsync(new ItemSubGroup(_Source, stockGroup.CODE,  _CriteriaNumber + 1));
                        // Clearing the selection fires ItemSelected again with a null item, which
                        // the null check above skips.
                        lstItemSubGroup.SelectedItem = null;
                    }
                    else
                        SelectItem(stockGroup);
                }
                sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// This is async void, so callers don't await it, and hideIndicator in the selection
        /// handler can run before the card query ends.
        /// </summary>
        async void SelectItem(eStockGroup group)
        {
            if (group != null)
            {
                using (wStockManager ws = new wStockManager())
                {
                    sData.showIndicator(indicator);
                    var temp = await ws.stockCardListByGroupCode(group.CODE, _StockGroupArea);
                    // A null result keeps this popup open and resets the selection so the user can
                    // pick again.
                    if (temp == null)
                    {
                        lstItemSubGroup.SelectedItem = null;
                        sData.hideIndicator(indicator);
                        return;
                    }
                    await Task.Delay(50);
                    // The card list goes onto the regular navigation stack, and the popups are
                    // removed afterwards so that page becomes visible.
                    await Navigation.PushAsync(new StockCardList(_Source, temp, 0, ""));
                    await Task.Delay(50);
                    await Navigation.PopAllPopupAsync();
                    sData.hideIndicator(indicator);
                }
            }
        }

        private void RbSelect_Toggled(object sender, ToggledEventArgs e)
        {
            var rb = sender as Switch;
            if (rb != null && rb.IsToggled)
            {
                var data = rb.BindingContext as eStockGroup;
                if (data != null)
                {
                    SelectItem(data);
                    // Resetting the switch fires Toggled again with IsToggled false, which the
                    // check above ignores.
                    rb.IsToggled = false;
                }
            }
        }
    }
}
