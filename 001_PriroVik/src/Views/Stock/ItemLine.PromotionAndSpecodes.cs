/*
 * Event handlers for the item-line page that each fetch a list and, if it has any entries, open a
 * popup showing it. The warehouse-balance and variant handlers await a fetch keyed by the current
 * stock card's LOGICALREF and wrap it in the busy indicator, with short delays before showing and
 * hiding it. Both promotion handlers go through SetPromotion, which acts only after the page has
 * loaded and while the promotion toggle is on. The specode handlers store the chosen slot (1 or 2)
 * in the shared _SpecodeNumber field before opening the picker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Extensions;

using PriroVik.Helper;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Stock;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Stock;
using PriroVik.Worker.Fiche;
using PriroVik.Views.Fiche;

using PriroVik.CustomControls;

namespace PriroVik.Views.Stock
{
	public partial class ItemLine: mContentPage
	{
        #region WareHouse Balance
        private async void imgWarehouseBalance_Tapped(object sender, EventArgs e)
        {
            using (wStockManager stockDB = new wStockManager())
            {
                await Task.Delay(50);
                sData.showIndicator(indicator);

                // Loads per-warehouse balance and reserved amounts for the card on this page.
                List<eStockBalance> whList = await stockDB.GetWareHouseBalance(_StockCard.LOGICALREF);
                if (whList != null && whList.Count > 0)
                {
                    // The selected unit is found by matching the picker's text to a unit NAME;
                    // with no selection the text is empty, and with no match the popup is skipped.
                    string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();
                    eStockUnit SelectedUnit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);

                    if (SelectedUnit != null)
                    {
                        // A zero conversion factor is replaced by 1 so the division below never
                        // divides by zero; this writes back into the unit object held in
                        // _StockUnits.
                        SelectedUnit.UINFO1 = SelectedUnit.UINFO1 == 0 ? 1 : SelectedUnit.UINFO1;
                        SelectedUnit.UINFO2 = SelectedUnit.UINFO2 == 0 ? 1 : SelectedUnit.UINFO2;

                        for (int i = 0; i < whList.Count; i++)
                        {
                            // Converts amounts into the selected unit, for example with UINFO1 1
                            // and UINFO2 12 a balance of 24 becomes 2.
                            whList[i].BALANCE = whList[i].BALANCE / SelectedUnit.UINFO2 * SelectedUnit.UINFO1;
                            whList[i].RESERVED = whList[i].RESERVED / SelectedUnit.UINFO2 * SelectedUnit.UINFO1;
                        }

                        await Task.Delay(50);
                        await Navigation.PushPopupAsync(new popWarehouseBalance(whList));
                    }
                }

                // Runs whether or not the popup was shown, so the indicator is hidden after an
                // empty list or an unmatched unit too.
                await Task.Delay(50);
                sData.hideIndicator(indicator);
            }
        }
        #endregion

        #region Select Promotion
        private void rbPromotion_Toggled(object sender, ToggledEventArgs e)
        {
            SetPromotion();
        }

        private async void SetPromotion()
        {
            // Toggle events raised before isPageLoaded is set do nothing.
            if (isPageLoaded)
            {
                if (rbPromotion.IsToggled)
                {
                    using (FicheLocalDB db = new FicheLocalDB())
                    {
                        // Reads the lines already stored for the active fiche; the user is warned
                        // and nothing opens if there are none.
                        List<eTempItemLine> TempList = db.GetLineList(sData.ActiveFiche.FicheID);
                        if (TempList == null || TempList.Count == 0)
                        {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.ProductListEmpty, MobileLanguages.Language.Common.lngCommon.OK);
                            return;
                        }

                        // Only lines with LINETYPE 0 are offered for promotion, and the same
                        // warning is shown if filtering leaves none.
                        TempList = TempList.Where(x => x.LINETYPE == 0).ToList();
                        if (TempList == null || TempList.Count == 0)
                        {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.ProductListEmpty, MobileLanguages.Language.Common.lngCommon.OK);
                            return;
                        }

                        await Navigation.PushPopupAsync(new ItemListForPromotion(TempList));
                    }
                }
            }
        }

        private void framePromotion_Tapped(object sender, EventArgs e)
        {
            // Tapping the frame runs the same check, so it opens nothing while the toggle is off.
            SetPromotion();
        }
        #endregion

        #region Specode

        private async void imgSpecode1_Tapped(object sender, EventArgs e)
        {
            using (CustomerLocalDB db = new CustomerLocalDB())
            {
                // The slot number is recorded before the picker opens, so other code in the class
                // can tell which specode is being chosen.
                _SpecodeNumber = 1;
                List<eSpecodes> speList = db.SpecodeList(2, 1);

                if (speList != null && speList.Count > 0)
                {
                    await Navigation.PushPopupAsync(new popSpecodes(speList));
                }
            }
        }

        private async void imgSpecode2_Tapped(object sender, EventArgs e)
        {
            using (CustomerLocalDB db = new CustomerLocalDB())
            {
                // Same flow as the first specode handler, but for slot 2.
                _SpecodeNumber = 2;
                List<eSpecodes> speList = db.SpecodeList(2, 2);

                if (speList != null && speList.Count > 0)
                {
                    await Navigation.PushPopupAsync(new popSpecodes(speList));
                }
            }
        }

        #endregion

        #region StockVariant
        private async void frameVariantTapped_Tapped(object sender, EventArgs e)
        {
            using (wStockManager db = new wStockManager())
            {
                await Task.Delay(50);
                sData.showIndicator(indicator);

                // Variants are fetched for the current stock card, and the popup opens only when
                // at least one is returned.
                List<eStockVariant> lstVariant = await db.StockVariantList(_StockCard.LOGICALREF);
                if (lstVariant != null && lstVariant.Count > 0)
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new popVariants(lstVariant));
                }

                await Task.Delay(50);
                sData.hideIndicator(indicator);
            }
        }
        #endregion
    }
}
