/*
 * Handles the actions on a report parameter page: showing a report, emailing it, sharing it as a
 * file, laying out the date group and looking up a cash card balance. Each tap handler first
 * awaits PrepareEmailOrCreateFile and does its real work only when that returns true. The handlers
 * and helpers all read the page-level _Parameters, and some set fields on it before handing it to
 * a page, popup, worker or download helper. Showing a report chooses by _Parameters.ReportName: it
 * either pushes a ReportPage with a report-specific entity instance or fetches GPS data through a
 * worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Helper;
using Newtonsoft.Json;
using Xamarin.Essentials;
using System.IO;
using PriroVik.EntityMain.Cash;
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.EntityMain.User;
using PriroVik.Model.Report.OtherReport.Salesman;
using PriroVik.CustomControls;
using Rg.Plugins.Popup.Extensions;
using PriroVik.Model.Report;
using Rg.Plugins.Popup.Services;
using Permissions = Xamarin.Essentials.Permissions;
using PriroVik.EntityMain.Report;
using Button = Xamarin.Forms.Button;
using MobileLanguages.Language;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Report;
using MobileLanguages.Language.Main;
using PriroVik.Model;
using PriroVik.Model.GPS;
using PriroVik.Model.Report.OtherReport;
using PriroVik.Model.Report.Root;
using PriroVik.Model.Visit;
using PriroVik.Model.Visit_Advanced;
using eReport = PriroVik.Model.Report;
using PriroVik.Views.Report.Reports.OtherReport;
using PriroVik.Views.Collection;
using Device = Xamarin.Forms.Device;

namespace PriroVik.Views.Report
{
    public partial class OtherReportParameters : mContentPage
    {      
        /// <summary>
        /// Every path ends by hiding the indicator. Early validation returns hide it themselves
        /// before leaving, and all other paths reach the hide call at the end.
        /// </summary>
        private async void imgShowReport_Tapped(object sender, EventArgs e)
        {
            // When preparation fails, no report is opened, but the indicator is still hidden
            // below.
            if (await PrepareEmailOrCreateFile())
            {
               
                switch (_Parameters.ReportName)
                {
                    // GetSalesmanGPSReport is async void and is not awaited. The handler reaches
                    // break and hides the indicator before the GPS data has arrived.
                    case "SaticiGPSRapor":
                        if (string.IsNullOrWhiteSpace(_Parameters.SalesmanCode))
                        {
                            sData.ShortMessage(lngReport.SalesmanCodeNotEmptyMessage);
                            sData.hideIndicator(indicator);
                            return;
                        }
                        GetSalesmanGPSReport();
                       
                        break;
                    case "SaticiGunlukRapor":
                        if (string.IsNullOrWhiteSpace(_Parameters.SalesmanCode))
                        {
                            sData.ShortMessage(lngReport.SalesmanCodeNotEmptyMessage);
                            sData.hideIndicator(indicator);
                            return;
                        }
                        // Each case passes the same _Parameters, with a different empty entity
                        // instance as the second argument (eSalesmanSummaryLines here).
                        await Navigation.PushAsync(new ReportPage(_Parameters, new eSalesmanSummaryLines()));
                        break;
                    case "ZiyaretListesi":
                        await Navigation.PushAsync(new ReportPage(_Parameters, new eVisit()));
                        break;
                    case "GelismisZiyaretListesi":
                        await Navigation.PushAsync(new ReportPage(_Parameters, new eAdvancedVisit()));
                        break;
                    case "SaticiRotaRapor":
                        // The route report checks CustomerCode, not SalesmanCode, and stops before
                        // navigating when it is blank.
                        if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                        {
                            sData.ShortMessage(lngReport.SalesmanCodeNotEmptyMessage);
                            sData.hideIndicator(indicator);
                            return;
                        }
                        await Navigation.PushAsync(new ReportPage(_Parameters, new eRootLines()));
                       
                        break;
                    case "KasaHareketRapor":
                        if (string.IsNullOrWhiteSpace(_Parameters.GeneralCode))
                        {
                             sData.ShortMessage(lngReport.CashCodeNotEmptyMessage);
                             sData.hideIndicator(indicator);
                             return;
                        }
                        else
                        {

                            // ReportName is switched to "CashLineDetail" only while the page is
                            // pushed. After the 100 ms delay it is set back, so the next tap on
                            // this page still matches the "KasaHareketRapor" case.
                            _Parameters.ReportName = "CashLineDetail";
                            await Navigation.PushAsync(new ReportPage(_Parameters, new eReport.Cash.eCashLine()));
                            await Task.Delay(100);
                            _Parameters.ReportName = "KasaHareketRapor";
                        }
                       
                        break;
                    // Unknown report names do nothing except hide the indicator.
                    default:
                        break;

                }
            }

            sData.hideIndicator(indicator);

        }
        /// <summary>
        /// Marks the parameters for email and opens the SendReportEmail popup with them. The
        /// indicator is hidden afterwards, whether or not preparation succeeded.
        /// </summary>
        private async void imgSendEmail_Tapped(object sender, EventArgs e)
        {
            if (await PrepareEmailOrCreateFile())
            {
                _Parameters.SendEmail = true;
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new SendReportEmail(_Parameters), true);
            }

            await Task.Delay(50);
            sData.hideIndicator(indicator);

            
        }

        private async void imgShare_Tapped(object sender, EventArgs e)
        {

            // Sharing needs both storage write and storage read permission. If either is denied,
            // the method returns without a message.
            var storageWrite = await CheckPermission.Check(new Permissions.StorageWrite());
            
            if (storageWrite != PermissionStatus.Granted)
            {
                return;
            }

            var storageRead = await CheckPermission.Check(new Permissions.StorageRead());
            
            if (storageRead != PermissionStatus.Granted)
            {
                return;
            }

            if (await PrepareEmailOrCreateFile())
            {
                _Parameters.SendEmail = false;
                // FileType is forced to "PDF", so fileExtension always resolves to ".pdf" here.
                // For example, DesignName "Summary" gives "<share folder>/Summary.pdf".
                _Parameters.FileType = "PDF";

               
                // The DownloadFile helper is disposed when the using block ends, which is after
                // the share dialog call has been awaited.
                using (Helper.ShareDialog.DownloadFile dFile = new Helper.ShareDialog.DownloadFile())
                {
                    #region Get File Type 

                    string shareFolderPath = dFile.GetSharePath();

                    string fileExtension = _Parameters.FileType == "PDF" ? ".pdf" : _Parameters.FileType == "EXCEL" ? ".xlsx" :"";


                    string filePath = Path.Combine(shareFolderPath, _Parameters.DesignName + fileExtension);
                    #endregion Get File Type

                    // The file is shared only if the download reports success. The indicator is
                    // passed to the download call, and this branch does not hide it itself.
                    if (await dFile.DownloadFilesForReport(indicator, _Parameters, shareFolderPath))
                    {
                        await dFile.ShareFile(lngCommon.Share, filePath);
                    }

                }
            }
            else
            {
                // Only the failed-preparation branch hides the indicator here, after a short
                // delay.
                await Task.Delay(50);
                sData.hideIndicator(indicator);
            }

        }

      

        /// <summary>
        /// Because the method is async void, callers cannot await it or observe its exceptions. The
        /// worker is disposed after the navigation or the message.
        /// </summary>
        async void GetSalesmanGPSReport()
        {
            using (PriroVik.Worker.Reports.wReports w = new Worker.Reports.wReports())
            {
                #region Check Location permission

                // Location-when-in-use permission is required before the worker is asked for GPS
                // data. If it is denied, a message is shown and the method returns.
                var locationWhenInUse = await CheckPermission.Check(new Permissions.LocationWhenInUse());
                if (locationWhenInUse != PermissionStatus.Granted)
                {
                    sData.ShortMessage(lngCommon.LocationPermissionRequried);
                    return;
                }
                #endregion Check Location permission

                var result = await w.SalesmanGPSReport(_Parameters);
                if (result.IsSucceeded)
                {
                    // ReturnData is turned into a string and deserialized as a JSON list of
                    // eGpsTrack. A null result shows RecordNotFound, but an empty list still opens
                    // the GPS report page.
                    IList<PriroVik.EntityMain.User.eGpsTrack> gpsTrackList = JsonConvert.DeserializeObject<IList<PriroVik.EntityMain.User.eGpsTrack>>(result.ReturnData.ToString());
                    if (gpsTrackList != null)
                    {
                        await Navigation.PushAsync(new SalesmanGPSReport(gpsTrackList));
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.RecordNotFound);
                    }
                }
                else
                {
                    await Task.Delay(50);
                    sData.ShortMessage(lngCommon.RecordNotFound);
                }
            }

        }
        /// <summary>
        /// Sets the horizontal padding of stackDateGroup from the device idiom and size. Top and
        /// bottom padding are always 5 and 10.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double Padding = 0;

                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // On a tablet wider than 500, the content is centred in a 500-wide column. For
                    // example, width 800 gives (800 - 500) / 2 = 150 on each side.
                    if (width > 500)
                    {
                        Padding = (width - 500) / 2;

                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 10);

                    }
                    else
                    {
                        // On narrower tablets, the padding is 5% of the width.
                        Padding = width * 5 / 100;

                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 10);

                    }

                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    // On a phone, portrait uses 5% of the width and landscape uses 10%. For
                    // example, width 700 in landscape gives 70. Idioms other than tablet and phone
                    // leave the padding unchanged.
                    if (width < height)
                    {
                        Padding = width * 5 / 100;

                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 10);

                    }
                    else
                    {
                        Padding = width * 10 / 100;

                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 10);

                    }
                }
               

                // The base call is inside the try block, so an exception from it is swallowed
                // along with any exception from the padding code.
                base.OnSizeAllocated(width, height);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Focusing the code entry opens the popCashBankCard popup instead of accepting typed
        /// input. The entry is unfocused after the popup is pushed.
        /// </summary>
        async void txtCashCardCode_Focused(object sender, FocusEventArgs e)
        {
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popCashBankCard(38), true);
            txtCashCardCode.Unfocus();
        }

        /// <summary>
        /// Fetches the cash card list and shows the TOTAL_BALANCE of the card whose CODE equals
        /// GeneralCode. It is formatted with the format string from sData.TotalDecimal().
        /// </summary>
        async void GetCashCardBalance()
        {
            using (PriroVik.Worker.Reports.wReports w = new Worker.Reports.wReports())
            {
                // If preparation fails, the method does nothing at all: the label keeps its old
                // text and the indicator is not hidden here.
                if (await PrepareEmailOrCreateFile())
                {
                    var result = await w.cashCardList(_Parameters);
                    if (result.IsSucceeded)
                    {
                        IList<eCashCard> cashCardList = JsonConvert.DeserializeObject<List<eCashCard>>(result.ReturnData.ToString());

                        if (cashCardList != null && cashCardList.Count > 0)
                        {
                            // If several cards share the code, the first match wins. No match, an
                            // empty or null list, or a failed request each set the label to "---"
                            // and hide the indicator.
                            var cashCard = cashCardList.FirstOrDefault(x => x.CODE == _Parameters.GeneralCode);
                            if (cashCard == null)
                            {
                                await Task.Delay(50);
                                sData.hideIndicator(indicator);
                                lblCashCardBalance.Text = "---";
                                return;
                            }
                            lblCashCardBalance.Text = cashCard.TOTAL_BALANCE.ToString(sData.TotalDecimal());
                            await Task.Delay(50);
                            sData.hideIndicator(indicator);
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.hideIndicator(indicator);
                            lblCashCardBalance.Text = "---";
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.hideIndicator(indicator);
                        lblCashCardBalance.Text = "---";
                    }
                }
            }

        }
    }
}
