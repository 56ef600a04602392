/*
 * Fetches report, fiche and collection documents from the reports worker, writes the Base64
 * payload it returns to a file in a given folder, and then lets the user share that file or view
 * it as a PDF. Each of the three download methods runs the same path: show the busy indicator,
 * call one wReports method inside a using block, decode the result, build the file name from the
 * design name and file type, copy the bytes into a newly created file, hide the indicator and
 * report whether the file now exists. A caller can take a folder from GetSharePath, download into
 * it, and pass the resulting path to ShareFile or ShowPDF.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using PriroVik.Model;
using PCLStorage;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PriroVik.Helper.ShareDialog
{
    public class DownloadFile : WorkerBase
    {
        public string GetSharePath()
        {
            try
            {
                // Resolves the platform's ISharePath implementation; if none is registered, Get
                // yields null and the call throws, which the catch below absorbs.
                return DependencyService.Get<ISharePath>().FolderPath();
            }
            catch (Exception)
            {
                // Any failure yields an empty string instead of an exception; Path.Combine with an
                // empty folder leaves just the bare file name.
                return "";
            }
        }
        /// <summary>
        /// Returns true only when the worker call succeeds and a file at the combined path exists
        /// afterwards; a null result, a failed result (whose message is shown) or a missing file
        /// gives false.
        /// </summary>
        public async Task<bool> DownloadFilesForReport(SfBusyIndicator indicator, PriroVik.EntityMain.Report.eReportParameter Parameters, string Folder)
        {
            using (PriroVik.Worker.Reports.wReports w = new Worker.Reports.wReports())
            {
                // The indicator is hidden again on every return path below.
                sData.showIndicator(indicator);
                // The result carries the file content as Base64 text in ReturnData, which is
                // decoded below.
                eOperationResult<string> downloadResult = await w.sendEmail(Parameters);
                if (downloadResult != null)
                {
                    if (downloadResult.IsSucceeded)
                    {
                        // FromBase64String throws FormatException on text that is not Base64; that
                        // exception is not caught here, so it reaches the caller.
                        var servicesArray = Convert.FromBase64String(downloadResult.ReturnData.ToString());
                        // "PDF" maps to .pdf, "EXCEL" to .xlsx, and any other value (the
                        // comparison is case-sensitive) gets no extension.
                        string _Extension = Parameters.FileType == "PDF" ? ".pdf" : Parameters.FileType == "EXCEL" ? ".xlsx" : "";
                        // For example, DesignName "Sales" with FileType "EXCEL" and Folder "/docs"
                        // gives "/docs/Sales.xlsx".
                        string FileName = System.IO.Path.Combine(Folder, Parameters.DesignName + _Extension);
                        if (servicesArray != null)
                        {
                            // Resolves Folder through PCLStorage so the file is created through
                            // its cross-platform API.
                            IFolder folder = await PCLStorage.FileSystem.Current.GetFolderFromPathAsync(Folder);
                            using (Stream str = new MemoryStream(servicesArray))
                            {
                                // ReplaceExisting overwrites an earlier download with the same
                                // design name and type instead of failing or renaming.
                                using (Stream fs = await (await folder.CreateFileAsync(FileName, CreationCollisionOption.ReplaceExisting)).OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
                                {
                                    // Copies in 16384-byte chunks: a 40000-byte payload is written
                                    // as 16384, 16384 and 7232 bytes, and the next Read returns 0,
                                    // which ends the loop.
                                    int bufferSize = 16384;
                                    byte[] bytes = new byte[bufferSize];
                                    int read;
                                    while (true)
                                    {
                                        read = str.Read(bytes, 0, bytes.Length);
                                        if (read <= 0)
                                            break;
                                        await fs.WriteAsync(bytes, 0, read);
                                    }
                                    // Flushing and closing finish the write before the existence
                                    // check below.
                                    await fs.FlushAsync();
                                    fs.Close();
                                }
                            } 
                            // Checks with System.IO on the same combined path, so success means
                            // the file is present, not that its content matches the payload.
                            if (File.Exists(FileName))
                            {
                                sData.hideIndicator(indicator); 
                                return true;
                            }
                            else
                            {
                                sData.hideIndicator(indicator);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        // A 50 ms pause comes between hiding the indicator and showing the
                        // server's failure message.
                        await Task.Delay(50);
                        sData.ShortMessage(downloadResult.Message);
                        return false;
                    }
                }
            }
            // Reached when the worker returned null or the decoded array was null; the result is
            // false.
            sData.hideIndicator(indicator);
            return false;
        }
        /// <summary>
        /// Same flow as DownloadFilesForReport, except that the worker call is EmailFiche and the
        /// file type and design name come from Fiche.Parameters.
        /// </summary>
        public async Task<bool> DownloadFileForFiche(SfBusyIndicator indicator, PriroVik.EntityMain.Report.FichePrint.eFichePrint Fiche, string Folder)
        {
            using (PriroVik.Worker.Reports.wReports w = new Worker.Reports.wReports())
            {
                sData.showIndicator(indicator);
                // The typed result is still read through ReturnData.ToString(), so that text must
                // be Base64 for the decode below to succeed.
                eOperationResult<PriroVik.EntityMain.Report.FichePrint.eFichePrint> downloadResult = await w.EmailFiche(Fiche);
                if (downloadResult != null)
                {
                    if (downloadResult.IsSucceeded)
                    {
                        var servicesArray = Convert.FromBase64String(downloadResult.ReturnData.ToString());
                        string _Extension = Fiche.Parameters.FileType == "PDF" ? ".pdf" : Fiche.Parameters.FileType == "EXCEL" ? ".xlsx" : "";
                        string FileName = System.IO.Path.Combine(Folder, Fiche.Parameters.DesignName + _Extension);
                        if (servicesArray != null)
                        {
                            IFolder folder = await PCLStorage.FileSystem.Current.GetFolderFromPathAsync(Folder);
                            using (Stream str = new MemoryStream(servicesArray))
                            {
                                using (Stream fs = await (await folder.CreateFileAsync(FileName, CreationCollisionOption.ReplaceExisting)).OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
                                {
                                    int bufferSize = 16384;
                                    byte[] bytes = new byte[bufferSize];
                                    int read;
                                    while (true)
                                    {
                                        read = str.Read(bytes, 0, bytes.Length);
                                        if (read <= 0)
                                            break;
                                        await fs.WriteAsync(bytes, 0, read);
                                    }
                                    await fs.FlushAsync();
                                    fs.Close();
                                }
                            }
                            if (File.Exists(FileName))
                            {
                                sData.hideIndicator(indicator); 
                                return true;
                            }
                            else
                            {
                                sData.hideIndicator(indicator);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        await Task.Delay(50);
                        sData.ShortMessage(downloadResult.Message);
                        return false;
                    }
                }
            }
            sData.hideIndicator(indicator);
            return false;
        }
        /// <summary>
        /// Same flow again, using EmailCollection for the worker call and Collection.Parameters for
        /// naming the file.
        /// </summary>
        public async Task<bool> DownloadFileForCollection(SfBusyIndicator indicator, PriroVik.EntityMain.Report.Collection.eCollectionPrint Collection, string Folder)
        {
            using (PriroVik.Worker.Reports.wReports w = new Worker.Reports.wReports())
            {
                sData.showIndicator(indicator);
                // As with the fiche, the text from ReturnData's ToString is what gets decoded as
                // Base64.
                eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint> downloadResult = await w.EmailCollection(Collection);
                if (downloadResult != null)
                {
                    if (downloadResult.IsSucceeded)
                    {
                        var servicesArray = Convert.FromBase64String(downloadResult.ReturnData.ToString());
                        string _Extension = Collection.Parameters.FileType == "PDF" ? ".pdf" : Collection.Parameters.FileType == "EXCEL" ? ".xlsx" : "";
                        string FileName = System.IO.Path.Combine(Folder, Collection.Parameters.DesignName + _Extension);
                        if (servicesArray != null)
                        {
                            IFolder folder = await PCLStorage.FileSystem.Current.GetFolderFromPathAsync(Folder);
                            using (Stream str = new MemoryStream(servicesArray))
                            {
                                using (Stream fs = await (await folder.CreateFileAsync(FileName, CreationCollisionOption.ReplaceExisting)).OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
                                {
                                    int bufferSize = 16384;
                                    byte[] bytes = new byte[bufferSize];
                                    int read;
                                    while (true)
                                    {
                                        read = str.Read(bytes, 0, bytes.Length);
                                        if (read <= 0)
                                            break;
                                        await fs.WriteAsync(bytes, 0, read);
                                    }
                                    await fs.FlushAsync();
                                    fs.Close();
                                }
                            }
                            if (File.Exists(FileName))
                            {
                                sData.hideIndicator(indicator); 
                                return true;
                            }
                            else
                            {
                                sData.hideIndicator(indicator);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        await Task.Delay(50);
                        sData.ShortMessage(downloadResult.Message);
                        return false;
                    }
                }
            }
            sData.hideIndicator(indicator);
            return false;
        }
        /// <summary>
        /// On Android the Xamarin.Essentials share sheet is used with an empty title, so the title
        /// argument only reaches the non-Android path.
        /// </summary>
        public async Task ShareFile(string title, string filePath)
        {
            if (Device.RuntimePlatform == "Android")
            {
                await Share.RequestAsync(new ShareFileRequest
                {
                    Title = "",
                    File = new ShareFile(filePath)
                });
            }
            else
            {
                // Other platforms resolve an IShare implementation through DependencyService.
                IShare _Share = DependencyService.Get<IShare>();
                // Waits 100 ms before asking the platform implementation to show the share UI.
                await Task.Delay(100);
                // Passes the caller's title, the fixed label "Dosya" and the file path.
                await _Share.Show(title, "Dosya", filePath);
            }
        }
        /// <summary>
        /// Opens the file at filePath from disk and pushes a PDFViewer page built from that stream
        /// onto the navigation stack.
        /// </summary>
        public async Task ShowPDF(Xamarin.Forms.INavigation Navigation, string filePath)
        {
            // FileMode.Open throws if the file does not exist, so a path from a failed download
            // surfaces as an exception here.
            using (FileStream fs = new FileStream(filePath, FileMode.Open))
            {
                if (fs != null)
                {
                    // The using block disposes the stream once PushAsync completes.
                    await Navigation.PushAsync(new Views.Main.PDFViewer(fs));
                }
            }
        }
    }
}
