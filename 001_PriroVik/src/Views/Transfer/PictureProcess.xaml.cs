/*
 * Manages the locally stored stock pictures through three tap handlers on this page. Add/update
 * sends the device's current picture references for sources 0 and 1 to the server and asks how
 * many pictures each source has for this device. It then downloads those pictures page by page
 * into the local picture database while a progress dialog shows the progress. Delete-unused
 * replaces the local copy of the server's reference list and then asks the local database to
 * delete unused pictures; delete-all removes the local Picture.db3 file.
 */
using Acr.UserDialogs;
using PriroVik.Model;
using PriroVik.Services.Stock;
using PriroVik.EntityMain.Picture;
using PriroVik.EntityMain.Stock;
using PriroVik.SQLiteManager.Pictures;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PictureProcess : CustomControls.mContentPage
    {
        public PictureProcess()
        {
            InitializeComponent();
            // The title comes from the localized common strings, so it follows the app's current
            // language.
            this.Title = MobileLanguages.Language.Common.lngCommon.Pictures;
        }

        /// <summary>
        /// Stops with a short message when the server is unreachable and does nothing unless the
        /// user confirms. The local database and the service sit in using blocks, so both are
        /// disposed on every exit, including the silent early returns below.
        /// </summary>
        private async void TapAddUpdatePicture_Tapped(object sender, EventArgs e)
        {
            if (await Helper.sData.isServerConnected() == false)
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.UpdateStartingMessage,
                MobileLanguages.Language.Common.lngCommon.Yes, MobileLanguages.Language.Common.lngCommon.Cancel) == true)
            {
                // Any exception thrown during the transfer is caught and dropped, so the handler
                // ends with no message; the using blocks still dispose the dialog, service and
                // database.
                try
                {
                    using (var picture = new PictureLocalDB())
                    {
                        using (var service = new StockService())
                        {
                            IDeviceInfo deviceInfo = CrossDeviceInfo.Current;
                            // The device identifier gets a fixed prefix, and this same string is
                            // sent with both count requests and every page request.
                            string deviceID = "lorlarix" + deviceInfo.Id;

                            // Source 0 comes first: the IDs already held locally for it are sent
                            // to the server, and the count is requested only after that send
                            // succeeds. A failed send ends the handler with no message.
                            List<int> IDList = picture.GetCurrentItemsRef(0);
                            var refResult = await service.SavePictureRefFromDevice(IDList, 0);
                            if (refResult.IsSucceeded == false) return;

                            var count = await service.GetPictureCount(new eStockPictureSP
                            {
                                Company = Helper.sData.Company,
                                PICTURESOURCE = 0,
                                DEVICE_ID = deviceID
                            });
                            int LogoPictureCount = count;

                            // The same send-then-count sequence repeats for source 1, reusing
                            // IDList and refResult.
                            IDList = picture.GetCurrentItemsRef(1);
                            refResult = await service.SavePictureRefFromDevice(IDList, 1);
                            if (refResult.IsSucceeded == false) return;

                            count = await service.GetPictureCount(new eStockPictureSP
                            {
                                Company = Helper.sData.Company,
                                PICTURESOURCE = 1,
                                DEVICE_ID = deviceID
                            });
                            int lorlarixPictureCount = count;

                            // When neither source has pictures for this device, nothing is
                            // downloaded and only the not-found message is shown.
                            if ((LogoPictureCount + lorlarixPictureCount) > 0)
                            {

                                // Page size comes from the user's general settings; a value of 0
                                // falls back to 25 rows per request.
                                int PictureCnt = Helper.sData.ActiveUser.GeneralSettings.PictureCount;
                                if (PictureCnt == 0) PictureCnt = 25;

                                bool isLocked = false;

                                // TotalPictureCount is the expected number; LoadedPictureCount
                                // grows by the size of each non-empty page returned.
                                int TotalPictureCount = LogoPictureCount + lorlarixPictureCount;
                                int LoadedPictureCount = 0;

                                using (IProgressDialog dlg = UserDialogs.Instance.Progress("Transfer"))
                                {
                                    // The body runs exactly once, because isLocked is set to true
                                    // at its end.
                                    while (isLocked == false && dlg.PercentComplete < 100)
                                    {
                                        dlg.PercentComplete = 1;
                                        dlg.Title = MobileLanguages.Language.Main.lngMain.Preparing;
                                        await Task.Delay(TimeSpan.FromMilliseconds(50));

                                        int loopCount = 0;
                                        int StartRowNumber, EndRowNumber;
                                        decimal Multiple;

                                        if (LogoPictureCount > 0)
                                        {
                                            // The integer division plus one always adds a page.
                                            // For 60 pictures at 25 per page this gives 60/25+1 =
                                            // 3 requests for rows 1-25, 26-50 and 51-75. For
                                            // exactly 50 it also gives 3, and the third page comes
                                            // back empty.
                                            loopCount = (LogoPictureCount / PictureCnt) + 1;
                                            StartRowNumber = 1;
                                            EndRowNumber = PictureCnt;
                                            // Share of the bar per request. For 3 requests it is
                                            // 100/3, so the bar shows 33, 67 and then 100 after
                                            // the last one.
                                            Multiple = Convert.ToDecimal(100) / Convert.ToDecimal(loopCount);
                                            for (int i = 0; i < loopCount; i++)
                                            {
                                                var param = new eStockPictureSP
                                                {
                                                    Company = Helper.sData.Company,
                                                    PICTURESOURCE = 0,
                                                    START_ROWNUMBER = StartRowNumber,
                                                    END_ROWNUMBER = EndRowNumber,
                                                    DEVICE_ID = deviceID
                                                };

                                                List<eStockPicture> stpcklist = await service.StockPictureList(param);
                                                // A null or empty page, such as the extra trailing
                                                // page, adds nothing and only moves the window
                                                // forward.
                                                if (stpcklist != null && stpcklist.Count > 0)
                                                {
                                                    LoadedPictureCount += stpcklist.Count;
                                                    for (int x = 0; x < stpcklist.Count; x++)
                                                    {
                                                        var entity = stpcklist[x];

                                                        // Each downloaded row is paired with a temporary
                                                        // record holding its ID, order number, source and
                                                        // stock reference, and both are passed to the local
                                                        // save.
                                                        var ePictureLocalTemp = new ePictureLocalTemp
                                                        {
                                                            ID = entity.ID,
                                                            ORDERNR = entity.ORDERNR,
                                                            PICTURESOURCE = entity.PICTURESOURCE,
                                                            STOCKREF = entity.STOCKREF
                                                        };

                                                        eOperationResult<eStockPicture> result;
                                                        picture.Save(entity, ePictureLocalTemp, out result);
                                                    }
                                                }

                                                // Moves the 1-based row window forward by one page
                                                // size; the first request covered 1..PictureCnt.
                                                StartRowNumber += PictureCnt;
                                                EndRowNumber += PictureCnt;

                                                // The title shows the expected total first and the
                                                // count loaded so far second.
                                                dlg.Title = "( " + TotalPictureCount.ToString() + " / " + LoadedPictureCount.ToString() + " )";
                                                // Progress is the number of finished requests times
                                                // the per-request share, rounded to an int.
                                                dlg.PercentComplete = Convert.ToInt32((Convert.ToDecimal(i + 1) * Multiple));
                                            }
                                        }

                                        if (lorlarixPictureCount > 0)
                                        {
                                            // Source 1 restarts the bar at its own first share,
                                            // because the percentage is computed from its own loop
                                            // count, not from both sources.
                                            loopCount = (lorlarixPictureCount / PictureCnt) + 1;
                                            // The names are reversed in this block: EndRowNumber
                                            // holds the page start and StartRowNumber the page
                                            // end. They are passed crosswise into the parameter,
                                            // so the requested windows are 1..PictureCnt, then the
                                            // next page, exactly as for source 0.
                                            EndRowNumber = 1;
                                            StartRowNumber = PictureCnt;
                                            Multiple = Convert.ToDecimal(100) / Convert.ToDecimal(loopCount);
                                            for (int i = 0; i < loopCount; i++)
                                            {
                                                var param = new eStockPictureSP
                                                {
                                                    Company = Helper.sData.Company,
                                                    PICTURESOURCE = 1,
                                                    START_ROWNUMBER = EndRowNumber,
                                                    END_ROWNUMBER = StartRowNumber,
                                                    DEVICE_ID = deviceID
                                                };

                                                List<eStockPicture> stpcklist = await service.StockPictureList(param);
                                                if (stpcklist != null && stpcklist.Count > 0)
                                                {
                                                    LoadedPictureCount += stpcklist.Count;
                                                    for (int x = 0; x < stpcklist.Count; x++)
                                                    {
                                                        var entity = stpcklist[x];

                                                        var ePictureLocalTemp = new ePictureLocalTemp
                                                        {
                                                            ID = entity.ID,
                                                            ORDERNR = entity.ORDERNR,
                                                            PICTURESOURCE = entity.PICTURESOURCE,
                                                            STOCKREF = entity.STOCKREF
                                                        };

                                                        eOperationResult<eStockPicture> result;
                                                        picture.Save(entity, ePictureLocalTemp, out result);
                                                    }
                                                }

                                                // Both bounds move by one page size, which keeps the
                                                // window the same width.
                                                EndRowNumber += PictureCnt;
                                                StartRowNumber += PictureCnt;

                                                dlg.Title = "( " + TotalPictureCount.ToString() + " / " + LoadedPictureCount.ToString() + " )";
                                                dlg.PercentComplete = Convert.ToInt32((Convert.ToDecimal(i + 1) * Multiple));
                                            }
                                        }

                                        // Forces the bar to 100 and sets isLocked, so the while
                                        // loop ends after this single pass.
                                        dlg.PercentComplete = 100;
                                        isLocked = true;
                                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);
                                    }
                                }

                                // A short pause after the dialog is disposed, before the handler
                                // returns.
                                await Task.Delay(100);

                            }
                            else
                            {
                                Helper.sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.NewPictureNotFoundMessage);
                            }
                        }
                    }
                }

                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Needs a server connection and user confirmation like the add/update handler, but has no
        /// try/catch, so exceptions from the service or the database are not caught here.
        /// </summary>
        private async void TapDeleteUnusedPicture_Tapped(object sender, EventArgs e)
        {
            if (await Helper.sData.isServerConnected() == false)
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.DeleteOperationStarting,
                MobileLanguages.Language.Common.lngCommon.Continue, MobileLanguages.Language.Common.lngCommon.Cancel) == true)
            {
                using (var picture = new PictureLocalDB())
                {
                    using (var service = new StockService())
                    {
                        bool isLocked = false;

                        using (IProgressDialog dlg = UserDialogs.Instance.Progress("Transfer"))
                        {
                            // Runs a single pass; isLocked is set at the end of the body. The
                            // early returns inside leave the loop and dispose the dialog, service
                            // and database.
                            while (isLocked == false)
                            {
                                dlg.PercentComplete = 0;
                                dlg.Title = MobileLanguages.Language.Main.lngMain.Preparing;
                                await Task.Delay(TimeSpan.FromMilliseconds(50));

                                // Requests the server's picture reference list with an empty
                                // parameter object. A null list returns at once, before any local
                                // data is changed.
                                List<ePictureServerTemp> serverRefList = await service.GetPictureRefFromServer(new eStockPictureSP { });
                                if (serverRefList != null)
                                {
                                    eOperationResult<ePictureServerTemp> result;
                                    // The stored server references are cleared before the new list
                                    // is written, so only the references from this request remain.
                                    // If clearing fails, its message is shown and the handler
                                    // returns.
                                    picture.DeleteAllServerRefNumber(out result);
                                    if (result.IsSucceeded == false)
                                    {
                                        Helper.sData.LongMessage(result.Message);
                                        return;
                                    }

                                    // Math.Max keeps the divisor at least 1, so an empty list
                                    // cannot cause a division by zero. With 4 references each one
                                    // adds 25 percent.
                                    decimal Multiple = Convert.ToDecimal(100) / Convert.ToDecimal(Math.Max(serverRefList.Count, 1));

                                    for (int i = 0; i < serverRefList.Count; i++)
                                    {
                                        ePictureServerTemp item = serverRefList[i];

                                        // Each reference is stored one at a time; the first
                                        // failure shows its message and returns, leaving the
                                        // references stored so far in place.
                                        picture.SaveServerRefNumber(item, out result);
                                        if (result.IsSucceeded == false)
                                        {
                                            Helper.sData.LongMessage(result.Message);
                                            return;
                                        }

                                        dlg.PercentComplete = Convert.ToInt32((Convert.ToDecimal(i + 1) * Multiple));
                                        // The short awaited delay hands control back to the UI
                                        // between items so the progress dialog can update.
                                        await Task.Delay(5);
                                    }
                                }
                                else
                                    return;

                                eOperationResult<ePictureServerTemp> Result;
                                // Runs only after the whole reference list was stored, because
                                // every failure above returns first. If it fails, no message is
                                // shown and the loop simply ends.
                                picture.DeleteUnusedPicture(out Result);
                                if (Result.IsSucceeded == true)
                                {
                                    await Task.Delay(100);

                                    dlg.PercentComplete = 100;
                                    dlg.Title = MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage;

                                    await Task.Delay(100);
                                }

                                isLocked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works only on the local file, so it skips the server check and needs only confirmation.
        /// </summary>
        private async void TapDeleteAllPicture_Tapped(object sender, EventArgs e)
        {
            if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Main.lngMainMessage.DeleteOperationStarting,
                MobileLanguages.Language.Common.lngCommon.Continue, MobileLanguages.Language.Common.lngCommon.Cancel) == true)
            {
                // Deletes the whole picture database file in the company's database folder, not
                // single records; when the file is missing nothing is deleted and the completion
                // message still appears.
                string fname = Path.Combine(Helper.sData.CompanyDBPath(), "Picture.db3");
                if (File.Exists(fname) == true)
                {
                    File.Delete(fname);
                }

                // A short pause before the completion message is shown.
                await Task.Delay(50);
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);
            }
        }
    }
}
