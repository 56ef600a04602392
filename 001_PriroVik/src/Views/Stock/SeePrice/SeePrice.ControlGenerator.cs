/*
 * Sets up the price-list part of the SeePrice page and looks up a stock card by typed code to show
 * its price. Each time the page appears LoadDefault resets the price-list number, balance number
 * and transferred card, asks ControlGenerator for the stackPrice layout with the empty-data style
 * and applies the user's settings and authorizations to the balance labels and price-list picker.
 * Completing the search box matches a card by code, binds it to stackDetail with
 * PrepareStockDetail and then calls RequestPrice, which reads the card back from that binding and
 * picks the price at index IPriceList. AddControls builds a name, price and currency control for
 * one price entry.
 */
using DevExpress.Data;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.EntityMain.Stock;
using MobileLanguages;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace PriroVik.Views.Stock.SeePrice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeePrice : mContentPage
    {
        #region Fields
        private int ISalesPrice = 0;
        /// <summary>
        /// Warehouse balance number: taken from WhoseWarehouseBalance only when the general balance
        /// is both enabled in settings and authorized, otherwise left at 0.
        /// </summary>
        private int IWareHouseBalance = 0;
        /// <summary>
        /// Selected price-list number, set from the first picker entry after a reset; RequestPrice
        /// uses it both as the request argument and as an index into the returned list.
        /// </summary>
        private int IPriceList = 0;
        #endregion
        /// <summary>
        /// 0-> Ana Sayfa
        /// 1-> Mal devreden stok fişi
        /// </summary>
        /// <param name="TempFicheID"></param>
        public SeePrice(int TempFicheID = 0)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs LoadDefault on every appearance, so coming back to the page resets the price-list
        /// choice, the currency label and the generated price rows.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await LoadDefault();
        }

        #region Default
        private async Task LoadDefault()
        {
            try
            {
                IPriceList = 0;
                ISalesPrice = 0;
                IWareHouseBalance = 0;
                // Cleared so PrepareStockDetail cannot fall back to a card left from an earlier
                // visit.
                StockCardTransfer = null;

                ControlGenerator.ControlGenerate(
                                              ControlGenerator.ControlType.StackLayout,
                                              "stackPrice",
                                              "stlStockEmptyData",
                                              "",
                                              true);

                btnNew.Text = Language.Common.lngCommon.AddNewPrice;
                lblCurrency.Text = "TL";

                // The general balance label needs both the setting value 1 and the user
                // authorization; either one missing hides it and keeps IWareHouseBalance at 0.
                if(sData.ActiveUser.GeneralSettings.StockCardBalanceShow == 1 &&
                 sData.ActiveUser.UserAuthorizations.StockCardBalanceShow)
                {
                    lblGeneralBalance.IsVisible = true;
                    IWareHouseBalance = sData.ActiveUser.RawGeneralSettings.WhoseWarehouseBalance;
                }
                else
                {
                    lblGeneralBalance.IsVisible = false;
                }

                // Same two-part rule for the warehouse balance label, with no number stored.
                if (sData.ActiveUser.GeneralSettings.StockCardWarehouseBalanceShow == 1 &&
                 sData.ActiveUser.UserAuthorizations.StockCardWarehouseBalanceShow)
                {
                    lblWarehouseBalance.IsVisible = true;
                }
                else
                {
                    lblWarehouseBalance.IsVisible = false;
                }


                if (sData.ActiveUser.GeneralSettings.StockCardPriceListShow == 1 &&
                 sData.ActiveUser.UserAuthorizations.StockCardPriceListShow)
                {
                    PickerPriceList.IsVisible = true;
                    // Price-list numbers are loaded from settings only when not already cached;
                    // the picker gets a new list copy and starts at the first entry, whose
                    // PriceList becomes IPriceList. An empty list makes the [0] access throw,
                    // which the catch below reports.
                    if (List_PriceListNumberTemp == null)
                        List_PriceListNumberTemp = sData.ActiveUser.RawGeneralSettings.PriceListNumber;
                    PickerPriceList.ItemsSource = new List<ePriceListNumberTemp>(List_PriceListNumberTemp);
                    PickerPriceList.SelectedIndex = 0;
                    IPriceList = List_PriceListNumberTemp[0].PriceList;
                }
                else
                {
                    PickerPriceList.IsVisible = false;
                }

            }
            catch (Exception ex)
            {
                // Any error during setup is shown in an alert instead of leaving the page.
                await DisplayAlert(Language.Common.lngCommon.Error, ex.Message, Language.Common.lngCommon.OK);
            }
        }
        #endregion

        #region Extra

        /// <summary>
        /// Clears the generated price rows and shows the price-list picker only while currency
        /// conversion is off; e.IsChecked is a nullable bool, so an undetermined (null) state hides
        /// the picker just like checked.
        /// </summary>
        private async void chkExchangeToCurrency_StateChanged(object sender, StateChangedEventArgs e)
        {
            stackPrice.Children.Clear();
            if (e.IsChecked == false)
            {
                PickerPriceList.IsVisible = true;
            }
            else
            {
                PickerPriceList.IsVisible = false;
            }
        }

        #endregion

        # region Method

        private void btnQuickAdd_Clicked(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                DisplayAlert(Language.Common.lngCommon.Error, ex.Message, Language.Common.lngCommon.OK);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Unlike LoadDefault, always reloads the price-list numbers from settings, discarding the
        /// cache, then selects the first list and shows "TL" as the currency.
        /// </summary>
        public async void TLClicked(object sender, EventArgs e)
        {
            await Task.Delay(50);

            List_PriceListNumberTemp = null;

            List_PriceListNumberTemp = sData.ActiveUser.RawGeneralSettings.PriceListNumber;
            PickerPriceList.ItemsSource = new List<ePriceListNumberTemp>(List_PriceListNumberTemp);
            PickerPriceList.SelectedIndex = 0;
            IPriceList = List_PriceListNumberTemp[0].PriceList;
            lblCurrency.Text = "TL";

        }
        /// <summary>
        /// Handles back itself and returns true so the default back navigation does not also run:
        /// Source 2 opens the menu page, any other Source is first set to 99 and the page is
        /// closed. ActiveFiche must not be null here.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (sData.ActiveFiche.Source == 2)
            {
                cProses proses = new cProses();
                proses.OpenPage(new PriroVik.Views.Menu.Menu(), Navigation);
            }

            else if (sData.ActiveFiche.Source == 3)
            {
                sData.ActiveFiche.Source = 99;
                cProses proses = new cProses();
                proses.ClosePage(Navigation);
            }

            else
            {
                sData.ActiveFiche.Source = 99;
                cProses proses = new cProses();
                proses.ClosePage(Navigation);
            }

            return true;
        }
        private List<eStockCard> List_StockCard = new List<eStockCard>();

        /// <summary>
        /// Looks up the typed code and shows its price. An empty search hides the detail and New
        /// button and puts the picker back on its first list. Otherwise an exact trimmed CODE match
        /// wins; failing that, a substring match on CODE is used when it gives exactly one card,
        /// and zero or several matches open the search popup instead.
        /// </summary>
        private async void txcSearchBar_Completed(object sender, EventArgs e)
        {
            ControlGenerator.ControlGenerate(ControlGenerator.ControlType.StackLayout, "stackPrice", "stlStockEmptyData", "", true);

            List<eStockCard> List_StockCardTemp = new List<eStockCard>();

            // Controls suggest
            if (string.IsNullOrEmpty(txtSearchBar.Text))
            {
                btnNew.IsVisible = stackDetail.IsVisible = false;
                UIProperties.SetOpacity(new List<View>() { stackDetail }, 1);

                if(List_PriceListNumberTemp == null)
                    List_PriceListNumberTemp = sData.ActiveUser.RawGeneralSettings.PriceListNumber;
                PickerPriceList.ItemsSource = new List<ePriceListNumberTemp>(List_PriceListNumberTemp);
                PickerPriceList.SelectedIndex = 0;
                IPriceList = List_PriceListNumberTemp[0].PriceList;
                lblCurrency.Text = "TL";

                return;
            }

            // The local list was just created empty, so the card list always comes from
            // sData.StockCards.
            if (List_StockCardTemp == null || List_StockCardTemp.Count.Equals(0))
            {
                List_StockCardTemp = sData.StockCards;
            }

            if (List_StockCardTemp == null) return;

            eStockCard card = new eStockCard();

            //Code araması
            card = List_StockCardTemp.FirstOrDefault(item => item.CODE.Trim() == txtSearchBar.Text.Trim());

            // Example: cards "AB1" and "AB2" with search "AB" have no exact match and two
            // substring matches, so the popup opens; search "B1" matches only "AB1", which is then
            // shown.
            if (card == null)
            {
                //Code komple aramada bulunamadı. BarcodeOrCode üzerinde aratıyorum!
                List<eStockCard> list = List_StockCardTemp.Where(item => item.CODE.Trim().Contains(txtSearchBar.Text.Trim())).ToList();

                if (list == null)
                {
                    return;
                }

                if (list.Count == 1)
                {
                    card = list[0];
                }
                else
                {
                    // The popup gets the indicator by ref, the Kodda search type, the trimmed text
                    // and the whole card list; this handler returns right after pushing it and
                    // shows no detail itself.
                    using (DX_SearchStockCardWindow scw = new DX_SearchStockCardWindow(
                        ref indicator,
                        DX_SearchStockCardWindow.SearchType.Kodda,
                        txtSearchBar.Text.Trim(),
                        List_StockCardTemp))
                    {
                        await Task.Delay(50);
                        await Navigation.PushPopupAsync(scw);
                    }
                    return;
                }
            }

            // From here one card is known: the detail and New button are shown, the card is bound,
            // then its price is requested.
            btnNew.IsVisible = stackDetail.IsVisible = true;

            PrepareStockDetail(card.LOGICALREF);

            await RequestPrice();
        }

        /// <summary>
        /// Requires PrepareStockDetail to have bound an eStockCard to stackDetail, since the code
        /// sent to GetPriceList is read from that binding. An exception from the request hides the
        /// indicator and is shown in an alert.
        /// </summary>
        private async Task RequestPrice()
        {
            using (cStockManager sm = new cStockManager())
            {
                sData.showIndicator(ref indicator);

                try
                {
                    List_StockPriceList = await sm.GetPriceList(((eStockCard)stackDetail.BindingContext).CODE.Trim(), IPriceList);
                }
                catch (Exception ex)
                {
                    sData.hideIndicator(ref indicator);
                    await DisplayAlert(Language.Common.lngCommon.Error, ex.Message, Language.Common.lngCommon.OK);
                    return;
                }

                sData.hideIndicator(ref indicator);

                // Three cases give "not found" with 0.00: no prices, fewer than IPriceList + 1
                // entries, or a non-positive price at that index. Example: IPriceList 2 with two
                // entries is not found; with three entries and PRICE 15.5 at index 2 the text is
                // "15.50" (N2 format, culture separator).
                if (List_StockPriceList.Count == 0)
                {
                    SetPrice(PriceType.Fiyatbulunamadı, "0.00");
                }
                else if (List_StockPriceList.Count <= IPriceList)
                {
                    SetPrice(PriceType.Fiyatbulunamadı, "0.00");
                }
                else if (List_StockPriceList[IPriceList].PRICE <= 0)
                {
                    SetPrice(PriceType.Fiyatbulunamadı, "0.00");
                }
                else
                {
                    SetPrice(PriceType.Gelen, List_StockPriceList[IPriceList].PRICE.ToString("N2"));
                    // Syncs the picker to the index just used, then takes the currency from CURR,
                    // falling back to "TL" when it is blank after trimming.
                    PickerPriceList.SelectedIndex = IPriceList;
                    IPriceList = PickerPriceList.SelectedIndex;
                    lblCurrency.Text = String.IsNullOrEmpty(List_StockPriceList[IPriceList].CURR.Trim()) ? "TL" : List_StockPriceList[IPriceList].CURR.ToString();
                }
            }
        }

        /// <summary>
        /// Finds the card by LOGICALREF in the cached stock cards, falling back to
        /// StockCardTransfer; the binding context is that found instance itself, since the new
        /// eStockCard is replaced at once.
        /// </summary>
        private void PrepareStockDetail(int stockId)
        {
            eStockCard Source = PriroVik.Helper.sData.StockCards.FirstOrDefault(item => item.LOGICALREF == stockId);
            if (Source == null)
            {
                Source = StockCardTransfer;
            }

            eStockCard Target = new eStockCard(); Target = Source;

            stackDetail.BindingContext = Target;
        }

        /// <summary>
        /// Generates three controls for one price entry: a grid item with the definition name
        /// (width 120, column 0, "Start"), a grid item with the price text (width 180, column 1,
        /// "End") and a button with the currency text (width 80, column 1).
        /// </summary>
        private void AddControls(eStockPriceInfo PriceInfo)
        {
            try
            {
                // The name is coloured #EE5A5A when it equals the definition-not-found message,
                // otherwise #04540A.
                ControlGenerator.ControlGenerate(
                         ControlGenerator.ControlType.GrdItem,
                         "",
                         PriceInfo.DefinitionName, 
                         "",
                         false,
                         120,
                         35,
                         0,
                         PriceInfo.DefinitionName,
                         "Start",
                         0,
                         0,
                         "",
                         "",
                         "#FFFFFF",
                         PriceInfo.DefinitionName.Equals(Language.Stock.lngSeePriceMessage.DefinitionNoFoundMessage) ? "#EE5A5A" : "#04540A",
                         false,
                         0,
                         0,
                         0,
                         5,
                         5,
                         1);

                // Price and currency get #EE5A5A when the price text is exactly "0,00" or the name
                // is "İskonto", otherwise #04540A.
                ControlGenerator.ControlGenerate(
                         ControlGenerator.ControlType.GrdItem,
                         "",
                         PriceInfo.PriceToString,
                         "",
                         false,
                         180,
                         35,
                         1,
                         PriceInfo.DefinitionName,
                         "End",
                         0,
                         0,
                         "",
                         "",
                         "#FFFFFF",
                         PriceInfo.PriceToString.Equals("0,00") ? "#EE5A5A": PriceInfo.DefinitionName.Equals("İskonto") ? "#EE5A5A" :"#04540A",
                         false,
                         0,
                         0,
                         0,
                         5,
                         5,
                         1);
                ControlGenerator.ControlGenerate(
                                                    ControlGenerator.ControlType.Button,
                                                    "",
                                                    PriceInfo.CURRToString,
                                                    "",
                                                    false,
                                                    80,
                                                    35,
                                                    1,
                                                    PriceInfo.DefinitionName,
                                                    "End",
                                                    0,
                                                    0,
                                                    "",
                                                    "",
                                                    "#FFFFFF",
                                                    PriceInfo.PriceToString.Equals("0,00") ? "#EE5A5A" : PriceInfo.DefinitionName.Equals("İskonto") ? "#EE5A5A" : "#04540A",
                                                    false,
                                                    0,
                                                    0,
                                                    0,
                                                    1,
                                                    1,
                                                    0,
                                                    0, null, false, true);

            }
            catch(Exception ex)
            {
                // Any error while generating is shown in an alert, which is not awaited.
                DisplayAlert(Language.Common.lngCommon.Error, ex.Message, Language.Common.lngCommon.OK);
            }
        }
        #endregion
    }
}
