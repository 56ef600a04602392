/*
 * Resolves a scanned or typed barcode on the item search page into either a saved serial line or a
 * selected stock card. Blank input ends the call early. In serial-barcode mode with keyboard
 * input, a fiche or stock-fiche manager builds a line for the code; the user may be asked to
 * confirm a warning, then the line is saved and OperationSuccess runs. Otherwise wStockManager
 * looks up matching stock cards. The active fiche's TRCODE and Source then decide whether a
 * default serial or lot number is attached before the card goes to SetItemFromBarcode. When
 * several cards match, a popup lets the user pick one. The page fields _Source, activeFiche,
 * FromCamera, indicator and txtSearchByBarcode steer and reflect every step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.SimpleAudioPlayer;
using Newtonsoft.Json;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Stock;
using PriroVik.EntityMain;
using PriroVik.EntityMain.Stock;
using PriroVik.CustomControls;
using PriroVik.Worker.Stock;
using PriroVik.Worker.Fiche;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Stock;
using PriroVik.Helper;
using Rg.Plugins.Popup.Extensions;

namespace PriroVik.Views.Stock
{
    public partial class SearchItem : mContentPage
    {
        /// <summary>
        /// Takes one of three paths: serial-line saving, local card detail, or server card lookup.
        /// It awaits dialogs and popups on the way, so any caller continues only after the user has
        /// answered them.
        /// </summary>
        private async Task getItemFromBarcode(string Barcode)
        {
            // Upper-cases the code once, so server lookups and the later CODE comparisons all use
            // the same case; for example "ab12x" is handled as "AB12X".
            string BarcodeCode = Barcode.ToUpper();
            // Blank input stops here with no lookup at all. Only keyboard input gets the box
            // refocused and emptied; camera input leaves the box as it is.
            if (string.IsNullOrWhiteSpace(BarcodeCode))
            {
                await Task.Delay(50);
                if (!FromCamera)
                {
                    txtSearchByBarcode.Focus();
                    txtSearchByBarcode.Text = "";
                }
                return;
            }
            // Serial mode applies only to keyboard input. A camera scan made while the box is
            // checked takes the card-lookup path further down instead.
            if (chkSerialBarcode.IsChecked.Value && !FromCamera)
            {
                if (_Source == Globals.eItemChoosenFrom.FROM_FICHE)
                {
                    using (wFicheManager fiche = new wFicheManager())
                    {
                        // The quantity comes from the quick-amount box and defaults to 1. A blank
                        // box gives 1, and any parsed value at or below zero is forced to 1, so
                        // "0" or "-2" both become 1.
                        var valQuan = string.IsNullOrWhiteSpace(txtQuicklyAmountBarcode.Text) ? 1 : sData.convertDoubleFromString(txtQuicklyAmountBarcode.Text);
                        valQuan = valQuan <= 0 ? 1 : valQuan;
                        // A CustomerID of 0 is sent when no fiche is active.
                        var ItemResult = await fiche.GetSeriallyItemLine(BarcodeCode, valQuan, activeFiche == null ? 0 : activeFiche.CustomerID);
                        // On a failed lookup the user hears the error sound, the box is cleared
                        // for the next scan and the server message is shown under the generic
                        // error text.
                        if (!ItemResult.IsSucceeded)
                        {
                            errorSound.Play();
                            txtSearchByBarcode.Focus();
                            txtSearchByBarcode.Text = "";
                            await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + ItemResult.Message, lngCommon.OK);
                            return;
                        }
                        // A warning does not stop the flow by itself. Continue goes on to the
                        // save, while Cancel resets the box and nothing is saved.
                        if (ItemResult.IsWarning)
                        {
                            if (!await DisplayAlert(lngCommon.Warning, ItemResult.WarningMessage, lngCommon.Continue, lngCommon.Cancel))
                            {
                                txtSearchByBarcode.Focus();
                                txtSearchByBarcode.Text = "";
                                return;
                            }
                        }
                        // A successful result is expected to carry an eTempItemLine. An ID of 0
                        // marks a new line to insert, and any other ID updates the existing one.
                        eTempItemLine fileInfo = ItemResult.ReturnData as eTempItemLine;
                        bool isUpdate = fileInfo.ID == 0 ? false : true;
                        // ItemResult is reused, so from here on the checks refer to the save
                        // result rather than the lookup.
                        ItemResult = await fiche.SaveSeriallyRecord(fileInfo, isUpdate);
                        if (!ItemResult.IsSucceeded)
                        {
                            errorSound.Play();
                            txtSearchByBarcode.Focus();
                            txtSearchByBarcode.Text = "";
                            await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + ItemResult.Message, lngCommon.OK);
                            return;
                        }
                        // Reached only when both the lookup and the save succeeded.
                        OperationSuccess();
                    }
                }
                else if (_Source == Globals.eItemChoosenFrom.FROM_STOCK)
                {
                    // Works like the fiche branch but goes through wStockFicheManager and expects
                    // an eTempStockLine back.
                    using (wStockFicheManager fiche = new wStockFicheManager())
                    {
                        var valQuan = string.IsNullOrWhiteSpace(txtQuicklyAmountBarcode.Text) ? 1 : sData.convertDoubleFromString(txtQuicklyAmountBarcode.Text);
                        valQuan = valQuan <= 0 ? 1 : valQuan;
                        var ItemResult = await fiche.GetSeriallyItemLine(BarcodeCode, valQuan, activeFiche == null ? 0 : activeFiche.CustomerID);
                        if (!ItemResult.IsSucceeded)
                        {
                            errorSound.Play();
                            txtSearchByBarcode.Focus();
                            txtSearchByBarcode.Text = "";
                            await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + ItemResult.Message, lngCommon.OK);
                            return;
                        }
                        if (ItemResult.IsWarning)
                        {
                            if (!await DisplayAlert(lngCommon.Warning, ItemResult.WarningMessage, lngCommon.Continue, lngCommon.Cancel))
                            {
                                txtSearchByBarcode.Focus();
                                txtSearchByBarcode.Text = "";
                                return;
                            }
                        }
                        // ID 0 again selects an insert, and a non-zero ID selects an update.
                        eTempStockLine fileInfo = ItemResult.ReturnData as eTempStockLine;
                        bool isUpdate = fileInfo.ID == 0 ? false : true;
                        ItemResult = await fiche.SaveSeriallyRecord(fileInfo, isUpdate);
                        if (!ItemResult.IsSucceeded)
                        {
                            errorSound.Play();
                            txtSearchByBarcode.Focus();
                            txtSearchByBarcode.Text = "";
                            await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + ItemResult.Message, lngCommon.OK);
                            return;
                        }
                        // Runs only after both the stock-line lookup and the save succeeded.
                        OperationSuccess();
                    }
                }
                else
                {
                    // For any other source, serial mode only opens the detail view of the card
                    // found in the local stock database. When no local card matches, nothing is
                    // shown.
                    using (wFicheManager fiche = new wFicheManager())
                    {
                        using (StockLocalDB sld = new StockLocalDB())
                        {
                            var stockCard = await sld.GetStockCardByBarcode(BarcodeCode, null);
                            if (stockCard != null)
                                fiche.cardDetailInfo(indicator, this.Navigation, stockCard.LOGICALREF, stockCard.CODE);

                            // Returning inside both using blocks disposes the local database and
                            // the manager before leaving.
                            return;
                        }
                    }
                }
            }
            else
            {
                // Card lookup path, used for non-serial input and for every camera scan.
                using (wStockManager ws = new wStockManager())
                {
                    // The busy indicator is shown for the server call. Most exits below hide it
                    // before returning or opening a popup, and the final hide after the branching
                    // covers the paths that fall through.
                    sData.showIndicator(indicator);
                    // The result can hold several cards when the code matches more than one item.
                    // The customer ID goes along, or 0 without an active fiche.
                    var CardList = await ws.GetStockCardByBarcodeOrSerial(BarcodeCode, activeFiche == null ? 0 : activeFiche.CustomerID);
                    // A null or empty result shows a not-found alert with the code in brackets,
                    // for example "[ AB12X ]", then resets the box only for keyboard input.
                    if (CardList == null || CardList.Count == 0)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Error, lngStockMessage.ProductNotFoundMessage + $" [ {BarcodeCode} ]", lngCommon.OK);
                        await Task.Delay(50);
                        if (!FromCamera)
                        {
                            txtSearchByBarcode.Focus();
                            txtSearchByBarcode.Text = "";
                        }
                        return;
                    }
                    // Only fiche and stock sources consult the active fiche. Any other source
                    // takes the first card straight away. With one of these sources but no active
                    // fiche, no card is set and only the indicator is hidden.
                    if (_Source == Globals.eItemChoosenFrom.FROM_FICHE || _Source == Globals.eItemChoosenFrom.FROM_STOCK)
                    {
                        if (activeFiche != null)
                        {
                            // Applies to TRCODE 1 or 26 whose Source is not Stock. For serial- or
                            // lot-tracked cards, the code is checked through
                            // ControlSerialNumberListForPurch before the card is accepted.
                            if ((activeFiche.TRCODE == 1 || activeFiche.TRCODE == 26) && activeFiche.Source != eParentForm.Stock)
                            {
                                // Exactly one match is handled inline. Two or more matches open
                                // the selection popup below with the full list and the code.
                                if (CardList.Count == 1)
                                {
                                    eStockCard Card = CardList[0];
                                    if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                                    {
                                        // Builds a one-entry list whose serial code is the scanned
                                        // code, tied to the card's LOGICALREF, so the server
                                        // checks just this number.
                                        List<eStockSerialNumber> SNList = new List<eStockSerialNumber>();
                                        eStockSerialNumber defSerialNumber = new eStockSerialNumber();
                                        defSerialNumber.CODE = BarcodeCode.ToUpper();
                                        defSerialNumber.ITEMREF = Card.LOGICALREF;
                                        SNList.Add(defSerialNumber);
                                        var snResults = await ws.ControlSerialNumberListForPurch(Card.LOGICALREF, Card.TRACKTYPE, SNList);
                                        // A null or empty reply is reported as a connection
                                        // problem. A reply without an entry for this code sets no
                                        // card and falls through to the final hide.
                                        if (snResults != null && snResults.Count > 0)
                                        {
                                            // The match compares against the upper-cased code, so
                                            // an entry returned in another case would not be
                                            // found.
                                            var resultSN = snResults.FirstOrDefault(f => f.CODE == BarcodeCode.ToUpper());
                                            if (resultSN != null)
                                            {
                                                // An entry marked IS_SELECTED blocks the card and
                                                // shows a short already-used message.
                                                if (resultSN.IS_SELECTED)
                                                {
                                                    sData.hideIndicator(indicator);
                                                    sData.ShortMessage(lngCommon.Error + " " + lngStockMessage.SerialNumberAlreadyUsed + $"[ {BarcodeCode} ]");
                                                    return;
                                                }
                                                // The locally built serial object is attached, not
                                                // the server's entry, and the card is then passed
                                                // on.
                                                Card.DefaultSerialNumber = defSerialNumber;
                                                SetItemFromBarcode(Card);
                                            }
                                        }
                                        else
                                        {
                                            sData.hideIndicator(indicator);
                                            sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        SetItemFromBarcode(CardList[0]);
                                    }
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    await this.Navigation.PushPopupAsync(new popSelectStockCardForSerial(CardList, BarcodeCode.ToUpper()));
                                }
                            }
                            else if (activeFiche.TRCODE == 6 && activeFiche.Source != eParentForm.Stock)
                            {
                                if (CardList.Count == 1)
                                {
                                    eStockCard Card = CardList[0];
                                    if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                                    {
                                        eStockSerialNumber Serial = new eStockSerialNumber();
                                        Serial.CODE = BarcodeCode.ToUpper();
                                        Serial.ITEMREF = Card.LOGICALREF;
                                        var defSNList = await ws.StockSerialNumberListForSales(Card.LOGICALREF, Card.TRACKTYPE, activeFiche.WarehouseNR);
                                        if (defSNList != null && defSNList.Count > 0)
                                        {
                                            // DefaultSerialNumber becomes the entry whose CODE
                                            // equals the scanned code, or null when none matches;
                                            // the card is passed on either way.
                                            Card.DefaultSerialNumber = defSNList.FirstOrDefault(g => g.CODE == BarcodeCode.ToUpper());
                                        }
                                        SetItemFromBarcode(Card);
                                    }
                                    else
                                    {
                                        SetItemFromBarcode(CardList[0]);
                                    }
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    await this.Navigation.PushPopupAsync(new popSelectStockCardForSerial(CardList, BarcodeCode.ToUpper()));
                                }
                            }
                            else if ((activeFiche.TRCODE == 2 || activeFiche.TRCODE == 3) && activeFiche.Source != eParentForm.Stock)
                            {
                                eStockCard Card = CardList[0];
                                if (CardList.Count == 1)
                                {
                                    if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                                    {
                                        eStockSerialNumber Serial = new eStockSerialNumber();
                                        Serial.CODE = BarcodeCode.ToUpper();
                                        Serial.ITEMREF = Card.LOGICALREF;
                                        // Here the serial list is looked up by the fiche's
                                        // CustomerID rather than its warehouse.
                                        var defSNList = await ws.GetStockSerialNumberForSalesReturns(Card.LOGICALREF, Card.TRACKTYPE, activeFiche.CustomerID);
                                        if (defSNList != null && defSNList.Count > 0)
                                        {
                                            Card.DefaultSerialNumber = defSNList.FirstOrDefault(g => g.CODE == BarcodeCode.ToUpper());
                                        }
                                    }
                                    // Tracked and untracked cards both reach SetItemFromBarcode
                                    // here; only tracked ones may carry a default number.
                                    SetItemFromBarcode(Card);
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    await this.Navigation.PushPopupAsync(new popSelectStockCardForSerial(CardList, BarcodeCode.ToUpper()));
                                }
                            }
                            else if ((activeFiche.TRCODE == 7 || activeFiche.TRCODE == 8) && activeFiche.Source != eParentForm.Stock)
                            {
                                if (CardList.Count == 1)
                                {
                                    eStockCard Card = CardList[0];
                                    if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                                    {
                                        eStockSerialNumber Serial = new eStockSerialNumber();
                                        Serial.CODE = BarcodeCode.ToUpper();
                                        Serial.ITEMREF = Card.LOGICALREF;
                                        var defSNList = await ws.StockSerialNumberListForSales(Card.LOGICALREF, Card.TRACKTYPE, activeFiche.WarehouseNR);
                                        if (defSNList != null && defSNList.Count > 0)
                                        {
                                            Card.DefaultSerialNumber = defSNList.FirstOrDefault(g => g.CODE == BarcodeCode.ToUpper());
                                        }
                                        SetItemFromBarcode(Card);
                                    }
                                    else
                                    {
                                        SetItemFromBarcode(CardList[0]);
                                    }
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    await this.Navigation.PushPopupAsync(new popSelectStockCardForSerial(CardList, BarcodeCode.ToUpper()));
                                }
                            }
                            else if (activeFiche.TRCODE == 25 || activeFiche.TRCODE == 12)
                            {
                                if (CardList.Count == 1)
                                {
                                    eStockCard Card = CardList[0];
                                    if (Card.TRACKTYPE == (int)eStockTrackTypes.Serial || Card.TRACKTYPE == (int)eStockTrackTypes.Lot)
                                    {
                                        eStockSerialNumber Serial = new eStockSerialNumber();
                                        Serial.CODE = BarcodeCode.ToUpper();
                                        Serial.ITEMREF = Card.LOGICALREF;
                                        // Looks up default serial numbers by warehouse, as the
                                        // TRCODE 6 branch does.
                                        var defSNList = await ws.StockSerialNumberListForSales(Card.LOGICALREF, Card.TRACKTYPE, activeFiche.WarehouseNR);
                                        if (defSNList != null && defSNList.Count > 0)
                                        {
                                            Card.DefaultSerialNumber = defSNList.FirstOrDefault(g => g.CODE == BarcodeCode.ToUpper());
                                        }
                                        SetItemFromBarcode(Card);
                                    }
                                    else
                                    {
                                        SetItemFromBarcode(CardList[0]);
                                    }
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    await this.Navigation.PushPopupAsync(new popSelectStockCardForSerial(CardList, BarcodeCode.ToUpper()));
                                }
                            }
                            else if (activeFiche.TRCODE == 50 || activeFiche.TRCODE == 13 || activeFiche.TRCODE == 200)
                            {
                                if (CardList.Count == 1)
                                {
                                    eStockCard Card = CardList[0];
                                    SetItemFromBarcode(Card);
                                }
                                else
                                {
                                    // Unlike the other branches, the indicator is not hidden
                                    // before this popup; it is hidden only by the final call after
                                    // the popup returns.
                                    await Task.Delay(50);
                                    await this.Navigation.PushPopupAsync(new popSelectStockCardForSerial(CardList, BarcodeCode.ToUpper()));
                                }
                            }
                            else if (activeFiche.Source == eParentForm.Stock)
                            {
                                if (CardList.Count == 1)
                                {
                                    eStockCard Card = CardList[0];
                                    SetItemFromBarcode(CardList[0]);
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    await this.Navigation.PushPopupAsync(new popSelectStockCardForSerial(CardList, BarcodeCode.ToUpper()));
                                }
                            }
                        }
                    }
                    else
                    {
                        SetItemFromBarcode(CardList[0]);
                    }
                    // Hides the indicator for every path that reaches the end of the lookup
                    // without returning early.
                    sData.hideIndicator(indicator);
                }
            }
        }
    }
}
