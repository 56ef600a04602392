/*
 * Backs up and restores one company's report folders through a server. Each company is keyed by a
 * string of SysDatabase, CompanyNumber and PeriodNumber joined by underscores, and that key is
 * also the name of the company's folder in local storage. Uploading walks the company's Reports
 * folder with ZipFolder and AddFileToZip into one zip file, then sends it to the server as Base64.
 * Loading asks the server for a Base64 zip for the chosen source company and user, writes it to a
 * temporary file, and extracts it with UnZipp into the active company's folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;
using MobileLanguages;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.User;
using PCLStorage;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using PriroVik.EntityMain.Stock;
using PriroVik.Model;
using PriroVik.SQLiteManager.lorlarix;
namespace PriroVik.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaveLoadReport : mContentPage
    {
        /// <summary>
        /// Fills the pickers only when a user is logged in, and preselects that user's company and
        /// user code, so both buttons start with a selection.
        /// </summary>
        public SaveLoadReport()
        {
            InitializeComponent();
            if(Helper.sData.ActiveUser != null)
            {
                using (lorlarixLocalDB db = new lorlarixLocalDB())
                {
                    List<eCompanyInfo> companies = db.geti2bMobileCompany();
                    if(companies != null && companies.Count > 0)
                    {
                        for (int i = 0; i < companies.Count; i++)
                        {
                            // Both company pickers get the same key strings, so one selected value
                            // can be used both as a server parameter and as a local folder name.
                            pickerCompany.Items.Add(companies[i].SysDatabase + "_" + companies[i].CompanyNumber + "_" + companies[i].PeriodNumber);
                            pickerSourceCompany.Items.Add(companies[i].SysDatabase + "_" + companies[i].CompanyNumber + "_" + companies[i].PeriodNumber);
                        }
                        // Matches on the company ID of the logged-in user; if no company matches,
                        // both pickers stay unselected.
                        var actComp = companies.Where(Q => Q.ID == Helper.sData.ActiveUser.UserDetail.Company.ID).FirstOrDefault();
                        if (actComp != null)
                        {
                            pickerCompany.SelectedItem = actComp.SysDatabase + "_" + actComp.CompanyNumber + "_" + actComp.PeriodNumber;
                            pickerSourceCompany.SelectedItem = actComp.SysDatabase + "_" + actComp.CompanyNumber + "_" + actComp.PeriodNumber;
                        }
                    }
                    var users = db.GetSysUsers();
                    if(users != null && users.Count > 0)
                    {
                        for (int i = 0; i < users.Count; i++)
                        {
                            pickerUsers.Items.Add(users[i].Code);
                        }
                        pickerUsers.SelectedItem = Helper.sData.ActiveUser.SysUser.Code;
                    }
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Zips the Reports folder of the company chosen in pickerCompany and uploads it under that
        /// company and the active user's code.
        /// </summary>
        async private void btnUploadReport_Clicked(object sender, EventArgs e)
        {
            if (!await Helper.sData.isServerConnected())
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }
            if (pickerCompany.SelectedItem == null)
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                return;
            }
            string ActCompany = pickerCompany.SelectedItem.ToString();
            IFolder rootFolder = PCLStorage.FileSystem.Current.LocalStorage;
            // OpenIfExists reuses the existing folders; on a first run it creates an empty Reports
            // folder, which the next check then reports as having nothing to back up.
            IFolder activeCompanyFolder = await rootFolder.CreateFolderAsync(ActCompany, CreationCollisionOption.OpenIfExists);
            IFolder reportMain = await activeCompanyFolder.CreateFolderAsync("Reports", CreationCollisionOption.OpenIfExists);
            var TheFolders = await reportMain.GetFoldersAsync();
            // Only subfolders count, so files lying directly in Reports don't make a backup go
            // ahead.
            if (TheFolders == null || TheFolders.Count == 0)
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Report.lngReport.ReportsNotFoundForBackup);
                return;
            }
            // The zip sits in the company folder next to Reports, not inside it, so the walk below
            // never reaches the archive it is writing.
            IFile backup = await activeCompanyFolder.CreateFileAsync(ActCompany + ".zip", CreationCollisionOption.ReplaceExisting);
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(backup.Path));
            try
            {
                zip.SetLevel(9);
                // The company folder is the root for entry names, so every entry keeps its Reports
                // prefix, and extracting into a company folder rebuilds the same layout.
                ZipFolder(activeCompanyFolder.Path, reportMain.Path, zip);
                zip.Finish();
                zip.Close();
                // Holds the whole archive as Base64 text, not a path; it is sent as the Backup
                // field.
                string fullPath = Convert.ToBase64String(File.ReadAllBytes(backup.Path));
                object ParameterObj = new { Company = ActCompany, SourceUser = Helper.sData.ActiveUser.SysUser.Code, Backup = fullPath, Language = Helper.sData.DefaultLanguage };
                PriroVik.Services.ServiceObject<string> so = new Services.ServiceObject<string>();
                var result = await so.GetData(120, "Report/SaveReportTemplate", ParameterObj);
                if(result.IsSucceeded)
                {
                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);
                }
                else
                {
                    Helper.sData.ShortMessage(result.Message);
                }
            }
            catch (Exception ex)
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
            }
        }
        /// <summary>
        /// Downloads the reports saved for the company in pickerSourceCompany and the user in
        /// pickerUsers, and extracts them into the local folder of the logged-in user's company,
        /// which may be a different company.
        /// </summary>
        async private void btnLoadReport_Clicked(object sender, EventArgs e)
        {
            if (!await Helper.sData.isServerConnected())
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }
            using(lorlarixLocalDB i2b = new lorlarixLocalDB())
            {
                var companies = i2b.geti2bMobileCompany();
                if(companies != null && companies.Count>0)
                {
                    var ActiveComp = companies.Where(Q => Q.ID == Helper.sData.ActiveUser.UserDetail.Company.ID).FirstOrDefault();
                    if(ActiveComp != null)
                    {
                        string ActComp = ActiveComp.SysDatabase + "_" + ActiveComp.CompanyNumber + "_" + ActiveComp.PeriodNumber;
                        // The source company only names what to fetch from the server; files
                        // always land in the folder built on the line above.
                        string RemoteRestoreCompany = pickerSourceCompany.SelectedItem.ToString();
                        string SourceUser = pickerUsers.SelectedItem.ToString();
                        IFolder rootFolder = PCLStorage.FileSystem.Current.LocalStorage;
                        IFolder localCompanyFolder = await rootFolder.CreateFolderAsync(ActComp, CreationCollisionOption.OpenIfExists);
                        object ParameterObj = new { Company = RemoteRestoreCompany, SourceUser = SourceUser, Language = Helper.sData.DefaultLanguage };
                        PriroVik.Services.ServiceObject<string> so = new Services.ServiceObject<string>();
                        eOperationResult<string> TransferResult = await so.GetData(120, "Report/LoadReportTemplate", ParameterObj);
                        if (TransferResult.IsSucceeded)
                        {
                            IFile tempRestoreFile = await localCompanyFolder.CreateFileAsync("incoming.zip", CreationCollisionOption.ReplaceExisting);
                            try
                            {
                                // ReturnData is expected to be the Base64 text of a zip file; text
                                // that isn't valid Base64 throws, and the catch below shows the
                                // generic error.
                                byte[] bytes = Convert.FromBase64String(TransferResult.ReturnData.ToString());
                                File.WriteAllBytes(tempRestoreFile.Path, bytes);
                                await Task.Delay(100);
                                // The trailing slash is needed because UnZipp joins the folder and
                                // the entry names by plain string concatenation.
                                UnZipp(tempRestoreFile.Path, localCompanyFolder.Path + "/");
                                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);
                            }
                            catch (Exception ex)
                            {
                                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                            }
                      
                        }
                        else
                        {
                            Helper.sData.ShortMessage(TransferResult.Message);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Recurses into subfolders before adding the current folder's files, so the deepest
        /// folders' files are written first.
        /// </summary>
        private void ZipFolder(string RootFolder, string CurrentFolder, ZipOutputStream zStream)
        {
            foreach (string SubFolder in Directory.GetDirectories(CurrentFolder))
            {
                ZipFolder(RootFolder, SubFolder, zStream);
            }

            // Gives the path below the root with slashes at both ends. Example: root /data/A_1_2
            // and current /data/A_1_2/Reports/X give /Reports/X/.
            string relativePath = CurrentFolder.Substring(RootFolder.Length) + "/";

            // A length of 1 means the current folder is the root itself, where relativePath is
            // just a slash.
            if (relativePath.Length > 1)
            {
                ZipEntry dirEntry = new ZipEntry(relativePath);
                dirEntry.DateTime = DateTime.Now;
            }

            foreach (string file in Directory.GetFiles(CurrentFolder))
            {
                AddFileToZip(zStream, relativePath, file);
            }
        }

        /// <summary>
        /// Adds one file as a zip entry under relativePath and copies its bytes into the stream in
        /// 4096-byte blocks.
        /// </summary>
        private void AddFileToZip(ZipOutputStream zStream, string relativePath, string file)
        {

            byte[] buffer = new byte[4096];

            // At the root the slash is dropped so the entry is just the file name; otherwise, for
            // example, /Reports/X/ plus a.rpt gives /Reports/X/a.rpt.
            string fullFilePath = (relativePath.Length > 1 ? relativePath : string.Empty) + Path.GetFileName(file);


            ZipEntry entry = new ZipEntry(fullFilePath);
            entry.DateTime = DateTime.Now;
            zStream.PutNextEntry(entry);

            using (FileStream fs = File.OpenRead(file))
            {
                int sourceBytes;

                do
                {
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    // The loop ends after a read returns 0; writing that last zero-length block
                    // adds no bytes.
                    zStream.Write(buffer, 0, sourceBytes);

                } while (sourceBytes > 0);
            }
        }
        /// <summary>
        /// Extracts every entry of the zip file at srcDirPath under destDirPath. The caller must
        /// pass destDirPath ending in a separator, because entry names are appended to it directly.
        /// </summary>
        public void UnZipp(string srcDirPath, string destDirPath)
        {
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInputStream = null;
            FileStream fileStream = null;
            try
            {
                // With a trailing slash, GetDirectoryName returns the folder itself. For example,
                // /data/A_1_2/ gives /data/A_1_2, so that folder is the one created.
                if (!Directory.Exists(destDirPath))
                    Directory.CreateDirectory(Path.GetDirectoryName(destDirPath));
                string destRoot = Path.GetFullPath(destDirPath);
                // The trailing separator stops the prefix test from matching a sibling folder.
                // /data/A_1_2/ is not a prefix of /data/A_1_20/x, but /data/A_1_2 would be.
                if (!destRoot.EndsWith(Path.DirectorySeparatorChar.ToString()) && !destRoot.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                    destRoot += Path.DirectorySeparatorChar;
                zipInputStream = new ZipInputStream(File.OpenRead(srcDirPath));
                ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry;
                while ((zipEntry = zipInputStream.GetNextEntry()) != null)
                {
                    string entryPath = Path.GetFullPath(destDirPath + zipEntry.Name);
                    // Entries whose full path resolves outside destRoot, for example through ..
                    // parts, are skipped and not written.
                    if (!entryPath.StartsWith(destRoot, StringComparison.Ordinal))
                        continue;
                    string path = Path.GetDirectoryName(entryPath);

                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    // Directory entries only make sure their folder exists; file entries overwrite
                    // any file already at that path.
                    if (!zipEntry.IsDirectory)
                    {
                        fileStream = File.Create(entryPath);

                        int bufferSize = 2048;
                        byte[] buffer = new byte[bufferSize];
                        // bufferSize is reused here as the byte count of each read, and the loop
                        // stops when the entry's data is used up.
                        while ((bufferSize = zipInputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, bufferSize);
                        }
                    }
                    fileStream.Close();
                }
            }
            catch (System.Threading.ThreadAbortException threaEx)
            {

            }
            catch (Exception ex)
            {
                // Other errors go on to the caller. In btnLoadReport_Clicked they show the generic
                // error message instead of the success message.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the zip file and the last output file are
                // closed either way.
                if (zipInputStream != null)
                    zipInputStream.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }
    }
}
