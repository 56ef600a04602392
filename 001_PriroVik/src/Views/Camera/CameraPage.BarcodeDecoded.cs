/*
 * Handles a barcode decoded by the camera popup's scanner. The fiche that is active when the event
 * fires is captured, and all further work is queued onto the main thread. A non-empty result
 * pauses decoding, is stored in _Barcode and shown in lblResult. In serial-reading mode, _Source
 * chooses the path. Source 0 builds and saves an item line through wFicheManager, and source 2
 * does the same for a stock line through wStockFicheManager. Source 1 looks up a stock card in the
 * local database and may close the popup. Outside serial mode, the popup simply unsubscribes and
 * closes after one read.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using Mim.Barcode;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Worker.Fiche;
using MobileLanguages.Language.Common;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Stock;

namespace PriroVik.Views.Camera
{
    public partial class CameraPage : PopupPage
    {
        #region [ Event Methods ]
        private void BarcodeScanner_BarcodeDecoded(object sender, BarcodeEventArgs e)
        {
            // This is read on the event's own thread, before the dispatch, so the closure uses the
            // fiche that was active when the barcode arrived.
            var activeFiche = Helper.sData.ActiveFiche;

            // The lambda is async, so the handler returns at once, and the saves and alerts finish
            // later on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                #region [ Scanner Event ]
                // A blank or whitespace result is ignored entirely, and the decoder stays on for
                // the next read.
                if (!string.IsNullOrWhiteSpace(e.Barcode.Result))
                {
                    // Decoding is switched off while this barcode is processed. It is switched
                    // back on only in the continuous-reading step at the end of the serial branch.
                    barcodeScanner.BarcodeDecoder = false;
                    _Barcode = e.Barcode.Result;
                    barcodeSound.Play();
                    SetStartStopSettings();

                    lblResult.Text = e.Barcode.Result;

                    // In serial mode the popup stays open so that several barcodes can be recorded
                    // one after another.
                    if (_isSerialReading)
                    {
                        DisableControls();
                        if (_Source == 0)
                        {
                            using (var ficheManager = new wFicheManager())
                            {
                                indicator.IsRunning = true;

                                // When no fiche is active, the customer ID sent is 0;
                                // _DefaultAmount is passed as the amount for the line.
                                var result = await ficheManager.GetSeriallyItemLine(e.Barcode.Result, _DefaultAmount, activeFiche?.CustomerID ?? 0);
                                if (!result.IsSucceeded)
                                {
                                    // Every failure path stops the indicator, re-enables controls
                                    // and returns. Returning skips the re-arm step, so decoding
                                    // stays off.
                                    indicator.IsRunning = false;
                                    errorSound.Play();
                                    EnableControls();
                                    await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + result.Message, lngCommon.OK);
                                    return;
                                }

                                // A warning is not a failure. Choosing Continue goes on to the
                                // save, while Cancel clears _Barcode and drops this read.
                                if (result.IsWarning)
                                {
                                    indicator.IsRunning = false;
                                    var returnValue = await DisplayAlert(lngCommon.Warning, result.WarningMessage, lngCommon.Continue, lngCommon.Cancel);
                                    if (!returnValue)
                                    {
                                        EnableControls();
                                        _Barcode = "";
                                        return;
                                    }
                                }

                                var tempItemLine = result.ReturnData as eTempItemLine;

                                // An ID of 0 means the line is not stored yet, so the save inserts
                                // it. Any other ID, such as 15, makes isUpdate true and updates
                                // that record.
                                bool isUpdate = tempItemLine.ID != 0;
                                result = await ficheManager.SaveSeriallyRecord(tempItemLine, isUpdate);
                                if (!result.IsSucceeded)
                                {
                                    indicator.IsRunning = false;
                                    EnableControls();
                                    errorSound.Play();

                                    _Barcode = "";
                                    await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + result.Message, lngCommon.OK);
                                    return;
                                }

                                indicator.IsRunning = false;

                                // After the success handling, the stock name is added on a new
                                // line under the barcode already shown in lblResult.
                                OperationSuccess();
                                lblResult.Text += "\n" + tempItemLine.STOCK_NAME;

                                indicator.IsRunning = false;
                            }
                        }
                        else if (_Source == 2)
                        {
                            // This path matches source 0 step for step, but it goes through the
                            // stock fiche manager and works on an eTempStockLine.
                            using (var ficheManager = new wStockFicheManager())
                            {
                                indicator.IsRunning = true;

                                var result = await ficheManager.GetSeriallyItemLine(e.Barcode.Result, _DefaultAmount, activeFiche?.CustomerID ?? 0);
                                if (!result.IsSucceeded)
                                {
                                    indicator.IsRunning = false;
                                    errorSound.Play();
                                    EnableControls();
                                    await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + result.Message, lngCommon.OK);
                                    return;
                                }

                                if (result.IsWarning)
                                {
                                    indicator.IsRunning = false;
                                    var returnValue = await DisplayAlert(lngCommon.Warning, result.WarningMessage, lngCommon.Continue, lngCommon.Cancel);
                                    if (!returnValue)
                                    {
                                        EnableControls();
                                        _Barcode = "";
                                        return;
                                    }
                                }

                                var tempStockLine = result.ReturnData as eTempStockLine;

                                bool isUpdate = tempStockLine.ID != 0;
                                result = await ficheManager.SaveSeriallyRecord(tempStockLine, isUpdate);
                                if (!result.IsSucceeded)
                                {
                                    indicator.IsRunning = false;
                                    EnableControls();
                                    errorSound.Play();

                                    _Barcode = "";
                                    await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage + "\n" + result.Message, lngCommon.OK);
                                    return;
                                }

                                indicator.IsRunning = false;

                                OperationSuccess();
                                lblResult.Text += "\n" + tempStockLine.STOCK_NAME;
                                // Both quantities are shown joined by a slash; for example, AMOUNT
                                // 2 and SECOND_AMOUNT 24 are shown as "2  /  24".
                                lblResult.Text += "\n" + tempStockLine.AMOUNT.ToString() + "  /  " + tempStockLine.SECOND_AMOUNT.ToString();

                                indicator.IsRunning = false;
                            }
                        }
                        else if (_Source == 1)
                        {
                            using (var ficheManager = new wFicheManager())
                            {
                                // Source 1 saves nothing; it only looks up the barcode in the
                                // local stock database.
                                using (StockLocalDB db = new StockLocalDB())
                                {
                                    var stockCard = await db.GetStockCardByBarcode(e.Barcode.Result, null);
                                    // When no card matches, nothing is shown, and control falls
                                    // through to the common re-enable step below.
                                    if(stockCard != null)
                                    {
                                        // The card's LOGICALREF and CODE are handed to
                                        // cardDetailInfo together with this page's Navigation.
                                        ficheManager.cardDetailInfo(null, Navigation, stockCard.LOGICALREF, stockCard.CODE);

                                        // Unsubscribing first means that any later decode can no
                                        // longer reach this handler while the popup is closing.
                                        barcodeScanner.BarcodeDecoded -= BarcodeScanner_BarcodeDecoded;
                                        disableScanner(this);
                                        await Task.Delay(50);
                                        await Navigation.PopPopupAsync();
                                    }
                                }
                            }
                        }

                        // This point is reached after a successful save, after any source 1
                        // lookup, or when _Source is none of 0, 1 or 2.
                        EnableControls();
                        // When continuous reading is checked, the code waits 500 ms, turns
                        // decoding back on and starts the next scan. When it is unchecked,
                        // decoding stays off and the popup stays open.
                        if (chkSerialRead.IsChecked.Value)
                        {
                            await Task.Delay(500);
                            barcodeScanner.BarcodeDecoder = true;
                            imgScanBarcode_Tapped();
                        }
                    }
                    else
                    {
                        // In single-read mode the decoded value stays in _Barcode, and the popup
                        // is closed after the handler detaches and the scanner is disabled.
                        barcodeScanner.BarcodeDecoded -= BarcodeScanner_BarcodeDecoded;
                        disableScanner(this);
                        await Task.Delay(50);
                        await Navigation.PopPopupAsync();
                    }
                }
                #endregion
            });
        }
        #endregion
    }
}
