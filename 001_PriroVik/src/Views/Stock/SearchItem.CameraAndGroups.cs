/*
 * Handles the stock search page's scan results, camera launch, cascading group and special-code
 * pickers, picture search and item group list. SetItemFromBarcode takes a scanned card and
 * branches on _Source: 0 builds or reuses an item line on the active fiche, 2 builds or reuses a
 * stock fiche line, and any other value opens card details. The picker handlers form a five-level
 * chain under PickerGroupList, where choosing a level clears every deeper level and fills the next
 * one. btnSearchByPicture_Clicked then reads all six pickers at once. Picker entries are
 * "CODE~NAME" strings, and every consumer splits on '~' and keeps the part before it as the code.
 */
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Pictures;
using PriroVik.Views.Stock.StockFiche;
using PriroVik.EntityMain.Stock;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    public partial class SearchItem : CustomControls.mContentPage
    {
        
        /// <summary>
        /// Every manager opened here lives for the whole method, so each early return below still
        /// disposes them. Every exit that opens a page or shows an error hides the indicator first,
        /// except a null card, which does nothing.
        /// </summary>
        private async void SetItemFromBarcode(eStockCard tCard)
        {
            using (var w = new Worker.Stock.wStockManager())
            {
                using (FicheLocalDB fm = new FicheLocalDB())
                {
                    using (StockFicheLocalDB sfm = new StockFicheLocalDB())
                    {
                        using (Worker.Fiche.wStockFicheManager sw = new Worker.Fiche.wStockFicheManager())
                        {
                            using (Worker.Fiche.wFicheManager wf = new Worker.Fiche.wFicheManager())
                            {
                                eTempItemLine TempLine = null;

                                eStockCard Card = tCard;
                                if (Card != null)
                                {
                                    
                                    // Source 0 works on item lines of activeFiche. With
                                    // CombineSameCode on, a card already on the fiche reopens its
                                    // existing line instead of adding a second one.
                                    if (_Source == 0)
                                    {
                                        if (Helper.sData.ActiveUser.GeneralSettings.CombineSameCode)
                                        {
                                            try
                                            {
                                                // A lookup that throws is treated the same as "no
                                                // line for this code", so the scan falls through to
                                                // creating a new temp line.
                                                TempLine = fm.GetLine(activeFiche.FicheID, Card.CODE);
                                            }
                                            catch (Exception) { TempLine = null; }

                                            if (TempLine != null)
                                            {
                                                // Only a found line whose LINETYPE is not 1 is
                                                // reused. A LINETYPE 1 line is skipped, and the code
                                                // below prepares a fresh line as if nothing matched.
                                                if (TempLine.LINETYPE != 1)
                                                {
                                                    Helper.sData.hideIndicator(indicator);
                                                    // With AddQuickItem the short popup is used unless
                                                    // the fiche has a nonzero LINEEXCTYP or the card's
                                                    // TRACKTYPE is 1 or 2. Those cases open the full
                                                    // ItemLine page. The third constructor argument is
                                                    // true here because TempLine is an existing line.
                                                    if (Auth.AddQuickItem)
                                                    {
                                                        // Clears the scan box before any page opens, so the
                                                        // next scan starts empty.
                                                        txtSearchByBarcode.Text = "";
                                                        if (activeFiche != null)
                                                        {
                                                            using (FicheLocalDB fiche = new FicheLocalDB())
                                                            {
                                                                // Re-reads the fiche from the local database by
                                                                // Source and FicheID so the LINEEXCTYP check uses
                                                                // the stored value. A null result skips the check
                                                                // and keeps the quick-item route.
                                                                Model.lorlarixProcess.Fiche.eTempFiche fcash = fiche.GetFicheLocalDB(activeFiche.Source, activeFiche.FicheID);

                                                                if (fcash != null)
                                                                {
                                                                    if (fcash.LINEEXCTYP != 0)
                                                                    {
                                                                        await Navigation.PushAsync(new ItemLine(Card, TempLine, true, 0), true);
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if (Card.TRACKTYPE == 2 || Card.TRACKTYPE == 1)
                                                        {
                                                            await Navigation.PushAsync(new ItemLine(Card, TempLine, true, 0), true);
                                                            return;
                                                        }
                                                        await Task.Delay(50);
                                                        // The popup receives _Source along with the existing
                                                        // line so it can save back to the right kind of
                                                        // fiche.
                                                        await Navigation.PushPopupAsync(new AddQuickItem(Card, TempLine, true, 0, _Source), true);
                                                        return;
                                                    }
                                                    // Without AddQuickItem, every reused line is edited
                                                    // on the full ItemLine page.
                                                    await Navigation.PushAsync(new ItemLine(Card, TempLine, true, 0), true);
                                                    return;
                                                }
                                            }
                                        }

                                        // Reached when combining is off, nothing matched, or the
                                        // match had LINETYPE 1. A failed preparation shows the
                                        // worker's message and stops before any page opens.
                                        var operationResult = await wf.PrepareTempLine(Card, false);
                                        if (!operationResult.IsSucceeded)
                                        {
                                            Helper.sData.hideIndicator(indicator);
                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, operationResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                            return;
                                        }

                                        // The "as" cast leaves TempLine null if ReturnData is not
                                        // an eTempItemLine. The pages below receive whatever this
                                        // yields.
                                        TempLine = operationResult.ReturnData as eTempItemLine;

                                        Helper.sData.hideIndicator(indicator);
                                        // Same routing as the reuse branch, but the third argument
                                        // is false because this is a new line: LINEEXCTYP nonzero
                                        // or TRACKTYPE 1/2 opens ItemLine, otherwise the quick
                                        // popup opens.
                                        if (Auth.AddQuickItem)
                                        {
                                            txtSearchByBarcode.Text = "";
                                            if (activeFiche != null)
                                            {
                                                using (FicheLocalDB fiche = new FicheLocalDB())
                                                {
                                                    Model.lorlarixProcess.Fiche.eTempFiche fcash = fiche.GetFicheLocalDB(activeFiche.Source, activeFiche.FicheID);
                                                    if (fcash != null)
                                                    {
                                                        if (fcash.LINEEXCTYP != 0)
                                                        {
                                                            await Navigation.PushAsync(new ItemLine(Card, TempLine, false, 0), true);
                                                            return;
                                                        }
                                                    }
                                                }
                                            }

                                            if (Card.TRACKTYPE == 2 || Card.TRACKTYPE == 1)
                                            {
                                                await Navigation.PushAsync(new ItemLine(Card, TempLine, false, 0), true);
                                                return;
                                            }

                                            await Task.Delay(50);
                                            await Navigation.PushPopupAsync(new AddQuickItem(Card, TempLine, false, 0, _Source), true);
                                            return;
                                        }

                                        await Navigation.PushAsync(new ItemLine(Card, TempLine, false, 0), true);
                                        return;
                                        
                                    }
                                    else if (_Source == 2)
                                    {
                                        // Source 2 works on stock fiche lines through
                                        // StockFicheLocalDB and wStockFicheManager, and these are
                                        // separate from the item-line managers used above.
                                        eTempStockLine TempLine1 = null;
                                        bool CombineSame = Helper.sData.ActiveUser.GeneralSettings.CombineSameCode;
                                        if (activeFiche != null && CombineSame)
                                        {
                                          
                                            // Combining is considered when activeFiche.TRCODE is
                                            // 25 or the global Helper.sData.ActiveFiche has TRCODE
                                            // 12, 13 or 200. Any other fiche always gets a new
                                            // line.
                                            if (activeFiche.TRCODE == 25 || Helper.sData.ActiveFiche.TRCODE == 12 || Helper.sData.ActiveFiche.TRCODE == 13 || Helper.sData.ActiveFiche.TRCODE == 200)
                                            {
                                                // With CombineSerials_Lots on, cards with TRACKTYPE
                                                // 1 or 2 are never looked up, so each scan of them
                                                // makes a new line. With it off, every card code is
                                                // looked up.
                                                if (Auth.CombineSerials_Lots)
                                                {
                                                    if (Card.TRACKTYPE != 1 && Card.TRACKTYPE != 2)
                                                    {
                                                        try
                                                        {
                                                            TempLine1 = sfm.GetLine(activeFiche.FicheID, Card.CODE);
                                                        }
                                                        catch (Exception) { TempLine1 = null; }
                                                    }
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        TempLine1 = sfm.GetLine(activeFiche.FicheID, Card.CODE);
                                                    }
                                                    catch (Exception) { TempLine1 = null; }
                                                }
                                                

                                                if (TempLine1 != null)
                                                {
                                                    // A matched line whose LINETYPE is not 1 opens
                                                    // sfItemLine in edit mode (true). Here the indicator
                                                    // is hidden only after the page push has been
                                                    // awaited.
                                                    if (TempLine1.LINETYPE != 1)
                                                    {
                                                        await Navigation.PushAsync(new sfItemLine(Card, TempLine1, true ,Auth.AddStockLineQuickly));
                                                        Helper.sData.hideIndicator(indicator);
                                                        return;
                                                    }
                                                }
                                                
                                            }
                                        }

                                        // Starts empty. It is only filled and saved in the
                                        // default-serial shortcut further down.
                                        List<eStockSerialNumber> serialList = new List<eStockSerialNumber>();

                                        eOperationResult<eTempStockLine> operationResult = null;
                                        // Unlike the item-line worker, this preparation is
                                        // synchronous and reports through an out parameter. A
                                        // failed result ends the scan with the worker's message.
                                        TempLine1 = sw.PrepareTempLine(Card, out operationResult);
                                        if (!operationResult.IsSucceeded)
                                        {
                                            Helper.sData.hideIndicator(indicator);
                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, operationResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                            return;
                                        }


                                        // For TRCODE 50, 13 or 200, a card with TRACKTYPE 1 or 2
                                        // that carries a DefaultSerialNumber is saved straight to
                                        // the fiche without opening a page. Every other
                                        // combination opens sfItemLine for a new line.
                                        var fichenIsSales = (activeFiche.TRCODE == 50 || activeFiche.TRCODE == 13 || activeFiche.TRCODE == 200);
                                        if (fichenIsSales)
                                        {
                                            if (Card.TRACKTYPE == 2 || Card.TRACKTYPE == 1)
                                            {
                                                if (Card.DefaultSerialNumber != null)
                                                {
                                                    serialList = new List<eStockSerialNumber>();
                                                    // Builds a new serial entry from four fields of the
                                                    // card's default serial: ITEMREF, CODE, SLREF and
                                                    // INVENNO. That single entry is the serial list for
                                                    // the line.
                                                    serialList.Add(
                                                         new eStockSerialNumber
                                                         {
                                                             ITEMREF = Card.DefaultSerialNumber.ITEMREF,
                                                             CODE = Card.DefaultSerialNumber.CODE,
                                                             SLREF = Card.DefaultSerialNumber.SLREF,
                                                             INVENNO = Card.DefaultSerialNumber.INVENNO
                                                         });


                                                    // Validates and completes the line with its serial
                                                    // before writing. The indicator is hidden right
                                                    // after, so the alerts below appear without it.
                                                    var saveOperationResult = await sw.PrepareTempLineForSave(Card, TempLine1, false, serialList);
                                                    Helper.sData.hideIndicator(indicator);
                                                    if (!saveOperationResult.IsSucceeded)
                                                    {
                                                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, saveOperationResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                                        await Task.Delay(50);
                                                        // After a failure, the scan box only gets focus back
                                                        // and is cleared when the scan came from the text
                                                        // box. Camera scans leave it alone.
                                                        if (!FromCamera)
                                                        {
                                                            txtSearchByBarcode.Focus();
                                                            txtSearchByBarcode.Text = "";
                                                        }
                                                        return;
                                                    }

                                                    // A warning does not block the save. The user picks
                                                    // Continue to go on, and Cancel returns without
                                                    // writing the line.
                                                    if (saveOperationResult.IsWarning)
                                                    {
                                                        if (!await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, saveOperationResult.WarningMessage, MobileLanguages.Language.Common.lngCommon.Continue, MobileLanguages.Language.Common.lngCommon.Cancel))
                                                        {
                                                            return;
                                                        }
                                                    }

                                                    var sLine = saveOperationResult.ReturnData as eTempStockLine;


                                                    // Reuses saveOperationResult as the out parameter,
                                                    // so from here on it holds the outcome of the
                                                    // database write, not of the preparation.
                                                    sfm.AddOrUpdateStockFicheLine(sLine, serialList, false, out saveOperationResult);
                                                    if (saveOperationResult.IsSucceeded)
                                                    {
                                                        // On success a short message is shown and, for
                                                        // text-box scans, the box is refocused and cleared
                                                        // ready for the next barcode.
                                                        Helper.sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.AddSuccessMessage);
                                                        await Task.Delay(50);
                                                        if (!FromCamera)
                                                        {
                                                            txtSearchByBarcode.Focus();
                                                            txtSearchByBarcode.Text = "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    await Navigation.PushAsync(new sfItemLine(Card, TempLine1, false, Auth.AddStockLineQuickly));
                                                    Helper.sData.hideIndicator(indicator);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                await Navigation.PushAsync(new sfItemLine(Card, TempLine1, false, Auth.AddStockLineQuickly));
                                                Helper.sData.hideIndicator(indicator);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            await Navigation.PushAsync(new sfItemLine(Card, TempLine1, false, Auth.AddStockLineQuickly));
                                            Helper.sData.hideIndicator(indicator);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Any _Source other than 0 or 2 only shows the card's
                                        // details, and cardDetailInfo is given the indicator and
                                        // navigation to manage itself.
                                        wf.cardDetailInfo(indicator, Navigation, Card.LOGICALREF, Card.CODE);
                                    }
                                   
                                   
                                }
                                return;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Both camera controls stay disabled while the permission check and settings lookup run,
        /// so repeated taps cannot open several scanners. Each exit path re-enables them.
        /// </summary>
        private async void btnSearchByCamera_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(10);
            Helper.sData.showIndicator(indicator);
            stackSearchByCamera.IsEnabled = false;
            btnSearchByCamera.IsEnabled = false;

            
            // Without a granted camera permission the method restores the controls and stops
            // silently. Any prompt or message is left to CheckPermission.
            var status = await Helper.CheckPermission.Check<Permissions.Camera>(new Permissions.Camera());
            if (status != PermissionStatus.Granted)
            {
                Helper.sData.hideIndicator(indicator);
                stackSearchByCamera.IsEnabled = true;
                btnSearchByCamera.IsEnabled = true;
                return;
            }


            using (SQLiteManager.Login.PrinterManager pm = new SQLiteManager.Login.PrinterManager())
            {
                // The camera choice comes from the record PrinterManager stores. Without that
                // record, scanning cannot start and the user gets the camera-settings error.
                var printer = pm.Get();

                if (printer == null)
                {

                    Helper.sData.hideIndicator(indicator);
                    stackSearchByCamera.IsEnabled = true;
                    btnSearchByCamera.IsEnabled = true;
                    await DisplayAlert(
                        MobileLanguages.Language.Common.lngCommon.Error,
                        MobileLanguages.Language.Settings.lngSettingsMessage.CameraSettingsNotFound,
                        MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }
                else
                {
                    // UseOtherCamera opens the ZXingCamera popup with no arguments. Otherwise
                    // CameraPage receives the serial checkbox state, the page's _Source and a
                    // quantity per scan.
                    if (printer.UseOtherCamera)
                    {
                        await Task.Delay(50);
                        await Navigation.PushPopupAsync(new Camera.ZXingCamera(),true);
                    }
                    else
                    {
                        await Task.Delay(20);
                        // A blank quantity box means 1, and any parsed value of zero or less is
                        // also forced to 1. For example "3" gives 3, while "" or "0" give 1.
                        double qAmount = string.IsNullOrWhiteSpace(txtQuicklyAmountCamera.Text) ? 1 : Helper.sData.convertDoubleFromString(txtQuicklyAmountCamera.Text);
                        if (qAmount <= 0) qAmount = 1;
                        await Navigation.PushPopupAsync(new Camera.CameraPage(chkSerialCamera.IsChecked.Value, _Source, qAmount), true);
                    }
                }

                // Runs once the popup push has been awaited, restoring the controls and hiding the
                // indicator for both camera kinds.
                stackSearchByCamera.IsEnabled = true;
                btnSearchByCamera.IsEnabled = true;
                Helper.sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Plays the check animation and success sound, then after 750 ms hides the animation and
        /// readies the scan box for the next entry.
        /// </summary>
        private async void OperationSuccess()
        {          
            anmCheck.IsPlaying = true;
            anmCheck.IsVisible = true;
            anmCheck.Play();
            successSound.Play();

            await Task.Delay(750);
            anmCheck.Pause();
            anmCheck.IsVisible = false;
            anmCheck.IsPlaying = false;

            txtSearchByBarcode.Focus();
            txtSearchByBarcode.Text = "";
        }

        /// <summary>
        /// Level 1 of the picker chain. The chosen group's code is the text before '~': "G1~Name"
        /// gives "G1", which is passed as the parent code for level 1 subgroups.
        /// </summary>
        private void PickerGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // A SelectedIndex of -1 means nothing is chosen, as after a Clear from the level
            // above, so nothing below is touched.
            if (PickerGroupList.SelectedIndex != -1)
            {
              
                using (var w = new Worker.Stock.wStockManager())
                {
                    var txt = PickerGroupList.SelectedItem.ToString();
                    var list = w.StockSubGroupList(1, txt.Split('~')[0],true);
                    // Every deeper picker is emptied and deselected, because their old entries
                    // belonged to the previously chosen group.
                    PickerSpecode1.Items.Clear();
                    PickerSpecode2.Items.Clear();
                    PickerSpecode3.Items.Clear();
                    PickerSpecode4.Items.Clear();
                    PickerSpecode5.Items.Clear();


                    PickerSpecode1.SelectedItem = null;
                    PickerSpecode2.SelectedItem = null;
                    PickerSpecode3.SelectedItem = null;
                    PickerSpecode4.SelectedItem = null;
                    PickerSpecode5.SelectedItem = null;

                    if (list != null && list.Count > 0)
                    {
                        foreach (eStockGroup item in list)
                        {
                            
                            // A subgroup with a blank CODE becomes an empty entry. Choosing it
                            // yields an empty code downstream, since "".Split('~')[0] is "".
                            if (string.IsNullOrWhiteSpace(item.CODE))
                            {
                                PickerSpecode1.Items.Add("");
                                continue;
                            }
                            PickerSpecode1.Items.Add($"{item.CODE}~{item.NAME}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Level 2 of the chain. It fills PickerSpecode2 from the level 2 subgroups of the code
        /// chosen in PickerSpecode1 and resets pickers 2 to 5.
        /// </summary>
        private void PickerSpecode1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerSpecode1.SelectedIndex != -1)
            {
                using (var w = new Worker.Stock.wStockManager())
                {
                    var txt = PickerSpecode1.SelectedItem.ToString();
                    var list = w.StockSubGroupList(2, txt.Split('~')[0],true);
                    PickerSpecode2.Items.Clear();
                    PickerSpecode3.Items.Clear();
                    PickerSpecode4.Items.Clear();
                    PickerSpecode5.Items.Clear();

                    PickerSpecode2.SelectedItem = null;
                    PickerSpecode3.SelectedItem = null;
                    PickerSpecode4.SelectedItem = null;
                    PickerSpecode5.SelectedItem = null;

                    if (list != null && list.Count > 0)
                    {
                        foreach (eStockGroup item in list)
                        {
                            
                            if (string.IsNullOrWhiteSpace(item.CODE))
                            {
                                PickerSpecode2.Items.Add("");
                                continue;
                            }
                            PickerSpecode2.Items.Add($"{item.CODE}~{item.NAME}");
                        }
                            
                    }
                }
            }
        }

        /// <summary>
        /// Level 3 of the chain. It fills PickerSpecode3 from the code chosen in PickerSpecode2 and
        /// resets pickers 3 to 5.
        /// </summary>
        private void PickerSpecode2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerSpecode2.SelectedIndex != -1)
            {
                using (var w = new Worker.Stock.wStockManager())
                {
                    var txt = PickerSpecode2.SelectedItem.ToString();
                    var list = w.StockSubGroupList(3, txt.Split('~')[0],true);
                    PickerSpecode3.Items.Clear();
                    PickerSpecode4.Items.Clear();
                    PickerSpecode5.Items.Clear();

                    PickerSpecode3.SelectedItem = null;
                    PickerSpecode4.SelectedItem = null;
                    PickerSpecode5.SelectedItem = null;

                    if (list != null && list.Count > 0)
                    {
                        foreach (eStockGroup item in list)
                        {
                           
                            if (string.IsNullOrWhiteSpace(item.CODE))
                            {
                                PickerSpecode3.Items.Add("");
                                continue;
                            }
                            PickerSpecode3.Items.Add($"{item.CODE}~{item.NAME}");
                        }
                            
                    }
                }
            }
        }

        /// <summary>
        /// Level 4 of the chain. It fills PickerSpecode4 from the code chosen in PickerSpecode3 and
        /// resets pickers 4 and 5.
        /// </summary>
        private void PickerSpecode3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerSpecode3.SelectedIndex != -1)
            {
                using (var w = new Worker.Stock.wStockManager())
                {
                    var txt = PickerSpecode3.SelectedItem.ToString();
                    var list = w.StockSubGroupList(4, txt.Split('~')[0],true);
                    PickerSpecode4.Items.Clear();
                    PickerSpecode5.Items.Clear();
                    PickerSpecode4.SelectedItem = null;
                    PickerSpecode5.SelectedItem = null;

                    if (list != null && list.Count > 0)
                    {
                        foreach (eStockGroup item in list)
                        {
                            
                            if (string.IsNullOrWhiteSpace(item.CODE))
                            {
                                PickerSpecode4.Items.Add("");
                                continue;
                            }
                            
                                PickerSpecode4.Items.Add($"{item.CODE}~{item.NAME}");
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Level 5, the last of the chain. PickerSpecode5 has no handler shown here, so a selection
        /// in it only matters to the picture search.
        /// </summary>
        private void PickerSpecode4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerSpecode4.SelectedIndex != -1)
            {
                using (var w = new Worker.Stock.wStockManager())
                {
                    var txt = PickerSpecode4.SelectedItem.ToString();
                    var list = w.StockSubGroupList(5, txt.Split('~')[0],true);
                    PickerSpecode5.Items.Clear();
                    PickerSpecode5.SelectedItem = null;
                    if (list != null && list.Count > 0)
                    {
                        foreach (eStockGroup item in list)
                        {
                           
                            if (string.IsNullOrWhiteSpace(item.CODE))
                            {
                                PickerSpecode5.Items.Add("");
                                continue;
                            }
                            PickerSpecode5.Items.Add($"{item.CODE}~{item.NAME}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the picture filter from the code box and the six pickers. An unselected picker
        /// contributes an empty string, and a selected one contributes the code before '~'.
        /// </summary>
        private async void btnSearchByPicture_Clicked(object sender, EventArgs e)
        {
            using (PictureLocalDB w = new PictureLocalDB())
            {
                var specode = new eStockPictureSP();
                specode.STOCKCODE = txtSearchPictureByCode.Text;
                var pickerGroup = PickerGroupList.SelectedItem == null ? "" : PickerGroupList.SelectedItem.ToString();
                specode.STOCKGROUP = pickerGroup.Split('~')[0];
                var spe1 = PickerSpecode1.SelectedItem == null ? "" : PickerSpecode1.SelectedItem.ToString();
                specode.SPECODE = spe1.Split('~')[0];
                var spe2 = PickerSpecode2.SelectedItem == null ? "" : PickerSpecode2.SelectedItem.ToString();
                specode.SPECODE2 = spe2.Split('~')[0];
                var spe3 = PickerSpecode3.SelectedItem == null ? "" : PickerSpecode3.SelectedItem.ToString();
                specode.SPECODE3 = spe3.Split('~')[0];
                var spe4 = PickerSpecode4.SelectedItem == null ? "" : PickerSpecode4.SelectedItem.ToString();
                specode.SPECODE4 = spe4.Split('~')[0];
                var spe5 = PickerSpecode5.SelectedItem == null ? "" : PickerSpecode5.SelectedItem.ToString();
                specode.SPECODE5 = spe5.Split('~')[0];

                // Matches are shown sorted by STOCKNAME on the pictures page for this _Source. An
                // empty or null result only shows a short not-found message.
                var list = w.GetPictureList(specode);
                if (list != null && list.Count > 0)
                {
                    list = list.OrderBy(z => z.STOCKNAME).ToList();
                    await Navigation.PushAsync(new Pictures.stockPictures(_Source, list));
                }
                else
                {
                    await Task.Delay(50);
                    Helper.sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.PictureNotFoundMessage);
                }
                // The code box is cleared whether or not pictures were found.
                txtSearchPictureByCode.Text = "";
            }
           
        }

        /// <summary>
        /// Opens the cards of a tapped group, or its subgroups first when the settings allow two
        /// category areas and the group has any.
        /// </summary>
        private async void lstItemGroup_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            
            if (lstItemGroup.SelectedItem != null)
            {
                // The rows are expected to be eStockGroup, and any other selected object does
                // nothing.
                var group = lstItemGroup.SelectedItem as eStockGroup;
                if (group != null)
                {
                    using (var ws = new Worker.Stock.wStockManager())
                    {
                        // StockCategoryCriteria is a comma list with spaces removed, for example
                        // "A, B" becomes ["A","B"]. Split always returns at least one element, so
                        // an empty setting gives [""] and the first area is "".
                        var txt = Helper.sData.ActiveUser.GeneralSettings.StockCategoryCriteria.Replace(" ", "").Trim().Split(',');
                        if (txt != null && txt.Length > 0)
                        {

                            // With two or more entries, a group that has level 1 subgroups sets
                            // StockGroupArea to the second entry and opens the ItemSubGroup popup.
                            // Without subgroups it falls back to the first entry.
                            if (txt.Length > 1)
                            {

                                var ssgroup = ws.StockSubGroupList(1, group.CODE, false);
                                if (ssgroup != null && ssgroup.Count > 0)
                                {
                                    StockGroupArea = txt[1].Trim();

                                    await Task.Delay(50);
                                    await Navigation.PushPopupAsync(new ItemSubGroup(_Source, group.CODE, 1),true);
                                    // Clearing the selection lets the same row be tapped again. It
                                    // also re-enters this handler with null, which the check at
                                    // the top ignores.
                                    lstItemGroup.SelectedItem = null;
                                    return;
                                }

                                StockGroupArea = txt[0].Trim();
                            }
                            else
                            {
                                StockGroupArea = txt[0].Trim();
                            }

                            Helper.sData.showIndicator(indicator);
                            lstItemGroup.IsEnabled = false;

                            // Cards are fetched by group code within the chosen area. An empty
                            // result opens no page and shows no message, and the list is
                            // re-enabled either way.
                            var list1 = await ws.stockCardListByGroupCode(group.CODE, StockGroupArea);
                            if (list1 != null && list1.Count > 0)
                            {
                                await Navigation.PushAsync(new StockCardList(_Source, list1, 0, ""));

                            }

                            Helper.sData.hideIndicator(indicator);
                            lstItemGroup.IsEnabled = true;
                            lstItemGroup.SelectedItem = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggling a row's switch opens that row's group cards directly, always in the first
        /// criteria area and without the subgroup step.
        /// </summary>
        private async void RbSelect_Toggled(object sender, ToggledEventArgs e)
        {
            
            if (sender is Switch sw)
            {
                // Only turning the switch on acts. Resetting it to off below fires this handler
                // again, and that call is ignored here.
                if (sw.IsToggled)
                {
                    using (var ws = new Worker.Stock.wStockManager())
                    {
                        Helper.sData.showIndicator(indicator);
                        // The switch's BindingContext is the row's eStockGroup.
                        var sGroup = sw.BindingContext as eStockGroup;
                        if (sGroup != null)
                        {
                            var txt = Helper.sData.ActiveUser.GeneralSettings.StockCategoryCriteria.Replace(" ", "").Trim().Split(',');
                            if (txt != null && txt.Length > 0)
                            {
                                var list = await ws.stockCardListByGroupCode(sGroup.CODE, txt[0].Trim());
                                if (list != null && list.Count > 0)
                                {
                                    await Navigation.PushAsync(new StockCardList(_Source, list,0,""));
                                }
                                // The switch is turned back off after the search, even when no
                                // cards were found, so it works as a one-shot trigger. It stays on
                                // if the criteria split yields nothing.
                                sw.IsToggled = false;
                            }
                        }
                        Helper.sData.hideIndicator(indicator);
                    }
                }
            }
        }

        /// <summary>
        /// Filters the loaded group list by the search text and rebinds the ListView through its
        /// BindingContext. A null or empty itemGroupList leaves the view unchanged.
        /// </summary>
        private void txtItemGroupSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {

            var finalFonData = itemGroupList;
            if (itemGroupList != null && itemGroupList.Count > 0)
            {
                // Blank text keeps the full list. Otherwise a group matches when its CODE or NAME
                // contains the text in lower case, in upper case or as typed, so "ab" matches the
                // code "XAB1".
                if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    finalFonData = itemGroupList.Where(
                            c => c.CODE.ToLower().Contains(e.NewTextValue.ToLower())
                            || c.NAME.ToLower().Contains(e.NewTextValue.ToLower())
                            || c.CODE.ToUpper().Contains(e.NewTextValue.ToUpper())
                            || c.NAME.ToUpper().Contains(e.NewTextValue.ToUpper())
                            || c.CODE.Contains(e.NewTextValue)
                            || c.NAME.Contains(e.NewTextValue)).ToList();
                }

                if (finalFonData != null)
                {
                    // Binds a new list copy, so the view never holds a reference to itemGroupList
                    // itself.
                    var list = finalFonData.ToList();
                    lstItemGroup.BindingContext = list;
                }
                else
                {
                    lstItemGroup.BindingContext = finalFonData;
                }


            }
        }
    }
}
