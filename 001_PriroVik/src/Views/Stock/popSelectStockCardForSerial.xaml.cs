/*
 * Shows a popup listing stock cards that match a scanned barcode, lets the user pick one, and
 * checks or attaches a serial or lot record for that barcode. Which server lookup runs depends on
 * the active fiche's transaction code and on the card's track type. The chosen card is kept in a
 * field and broadcast through MessagingCenter when the popup disappears. Close clears that field
 * first, so nothing is sent. Tapping the background does not dismiss the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Worker.Stock;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popSelectStockCardForSerial : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Set by Select and cleared by Close; OnDisappearing sends it only when it is non-null.
        /// </summary>
        eStockCard Card;
        /// <summary>
        /// Stored as passed; it is upper-cased wherever it is compared with serial codes.
        /// </summary>
        string BarcodeCode = "";
        public popSelectStockCardForSerial(List<eStockCard> CardList,string _BarcodeCode)
        {
            BarcodeCode = _BarcodeCode;
            InitializeComponent();
            // The list control exists only after InitializeComponent, so the binding must come
            // after it.
            lstStockCard.BindingContext = CardList;
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open on outside taps, so it closes only through the
            // two buttons.
            return false;
        }

        protected override void OnDisappearing()
        {
            if (Card != null)
            {
                // Subscribers registered for this sender type and the "stockSerialKey" message
                // receive the chosen card, whichever button popped the popup.
                MessagingCenter.Send<popSelectStockCardForSerial, eStockCard>(this, "stockSerialKey", Card);
            }
            base.OnDisappearing();
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            using (wStockManager ws = new wStockManager())
            {
                // With no selection, the popup stays open and Card is left as it was.
                if (lstStockCard.SelectedItem == null)
                {
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ChooseErrorMessage);
                    return;
                }

                // Card is stored before the checks run. An early return below leaves it set but
                // keeps the popup open, and Close then clears it.
                Card = (lstStockCard.SelectedItem) as eStockCard;
                eActiveFiche activeFiche = sData.ActiveFiche;

                // The search list holds one record built from the barcode. Its amounts and source
                // line come from the card's current default serial.
                List<eStockSerialNumber> eNewSerialNumbers = new List<eStockSerialNumber>();
                eStockSerialNumber defSerialNumber = new eStockSerialNumber();
                defSerialNumber.CODE = BarcodeCode.ToUpper();
                defSerialNumber.ITEMREF = Card.LOGICALREF;
                defSerialNumber.REM_AMOUNT = Card.DefaultSerialNumber.REM_AMOUNT;
                defSerialNumber.DELV_AMOUNT = Card.DefaultSerialNumber.REM_AMOUNT;
                defSerialNumber.SOURCE_LINEREF = Card.DefaultSerialNumber.SOURCE_LINEREF;
                eNewSerialNumbers.Add(defSerialNumber);

                // Transaction codes are grouped, and each group calls a different lookup. The
                // first three groups skip the lookup when Source is 3.
                if (activeFiche.TRCODE == 1 || activeFiche.TRCODE == 26 || activeFiche.TRCODE == 6)
                {
                    if (activeFiche.Source != 3)
                    {
                        if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                        {
                            // The card's default is replaced only when a returned entry matches
                            // the barcode and is not already selected. A selected match rejects
                            // the barcode, and a null or empty list is reported as a connection
                            // error.
                            List<eStockSerialNumber> PurchBarcodeInfo = await ws.ControlSerialNumberListForPurch(Card.LOGICALREF, Card.TRACKTYPE, eNewSerialNumbers);
                            if (PurchBarcodeInfo != null && PurchBarcodeInfo.Count > 0)
                            {
                                eStockSerialNumber SerialNumberInfo = PurchBarcodeInfo.FirstOrDefault(f => f.CODE == BarcodeCode.ToUpper());
                                if (SerialNumberInfo != null)
                                {
                                    if (SerialNumberInfo.IS_SELECTED)
                                    {
                                        await Task.Delay(50);
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.Error + "-" + MobileLanguages.Language.Stock.lngStockMessage.SerialNumberAlreadyUsed + " ( " + BarcodeCode + " )");
                                        return;
                                    }
                                    Card.DefaultSerialNumber = defSerialNumber;
                                }
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }
                        }
                    }
                }


                else if (activeFiche.TRCODE == 2 || activeFiche.TRCODE == 3)
                {
                    if (activeFiche.Source != 3)
                    {
                        if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                        {
                            // Looks up serials by customer. Only Serial tracking replaces the
                            // default with the matching entry. Lot tracking, and any empty result,
                            // keep the existing default.
                            List<eStockSerialNumber> SalesReBarcodeInfo = await ws.GetStockSerialNumberForSalesReturns(Card.LOGICALREF, Card.TRACKTYPE, activeFiche.CustomerID);
                            if (SalesReBarcodeInfo != null && SalesReBarcodeInfo.Count > 0)
                            {
                                if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial)
                                {
                                    Card.DefaultSerialNumber = SalesReBarcodeInfo.FirstOrDefault(g => g.CODE == BarcodeCode.ToUpper());
                                }
                            }
                        }
                    }
                }
                else if (activeFiche.TRCODE == 7 || activeFiche.TRCODE == 8)
                {
                    if (activeFiche.Source != 3)
                    {
                        if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                        {
                            // Same handling as the branch above, but the lookup is filtered by the
                            // fiche's warehouse instead of the customer.
                            List<eStockSerialNumber> SalesBarcodeInfo = await ws.StockSerialNumberListForSales(Card.LOGICALREF, Card.TRACKTYPE, activeFiche.WarehouseNR);
                            if (SalesBarcodeInfo != null && SalesBarcodeInfo.Count > 0)
                            {
                                if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial)
                                {
                                    Card.DefaultSerialNumber = SalesBarcodeInfo.FirstOrDefault(g => g.CODE == BarcodeCode.ToUpper());
                                }
                            }
                        }
                    }
                }
                else if (activeFiche.TRCODE == 25 || activeFiche.TRCODE == 12)
                {
                    // Unlike the other groups, this one has no Source check, so the lookup runs
                    // for every source.
                    if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                    {
                        List<eStockSerialNumber> SalesBarcodeInfo = await ws.StockSerialNumberListForSales(Card.LOGICALREF, Card.TRACKTYPE, activeFiche.WarehouseNR);
                        if (SalesBarcodeInfo != null && SalesBarcodeInfo.Count > 0)
                        {
                            if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial)
                            {
                                Card.DefaultSerialNumber = SalesBarcodeInfo.FirstOrDefault(g => g.CODE == BarcodeCode.ToUpper());
                            }
                        }
                    }
                }
                // Popping all popups triggers OnDisappearing, which sends Card.
                await Task.Delay(100);
                await Navigation.PopAllPopupAsync();
            }
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            // Clearing first means OnDisappearing sends no message.
            Card = null;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                // On tablets each side margin is one sixth of the width, so content uses two
                // thirds of it. For example, a width of 900 gives margins of 150 each and 600 of
                // content.
                if (Device.Idiom == TargetIdiom.Tablet)
                    stackPage.Margin = new Thickness(width / 6, 0, width / 6, 0);


                base.OnSizeAllocated(width, height);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
