/*
 * Downloads a zipped database package for the active company from the server method
 * Genel/DatabaseTransfer, unpacks it into a TempFolder under the company folder, then copies the
 * unpacked files into the company folder itself. The order matters: the folders are created,
 * TempFolder is emptied, the package is downloaded and Base64-decoded, and UnzipStream extracts
 * it. Files are copied only when extraction succeeds. UnzipStream uses IsInsideFolder to skip any
 * entry whose path would resolve outside TempFolder. Each outcome, including exceptions, becomes
 * an eOperationResult, so callers never see a throw.
 */
using PriroVik.Model;
using PriroVik.Services;
using PCLStorage;
using PriroVik.EntityMain.CreateSQLITE;
using System.Threading;
using System.IO;
using System;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Xamarin.Forms;
using MobileLanguages;

namespace PriroVik.Helper.TransferManager
{
    public class TransferFile : WorkerBase
    {
        /// <summary>
        /// Timeout is handed unchanged to ServiceObject.GetData. Every branch and the catch assign
        /// Result, so the returned value is never null.
        /// </summary>
        public async Task<eOperationResult<eDataTransfer>> TransferDatabase(eDataTransfer Parameter, double Timeout)
        {
            eOperationResult<eDataTransfer> Result = null;

            var MethodName = "Genel/DatabaseTransfer";
            // The company folder name is SysDatabase_CompanyNumber_PeriodNumber from LocalDb, so
            // each database, company and period gets its own folder.
            var CompanyInfo = sData.CompanyInfo();
            try
            {
                var activeCompanyFolder = await FileSystem.Current.LocalStorage.CreateFolderAsync(CompanyInfo, CreationCollisionOption.OpenIfExists);
                // OpenIfExists reuses a TempFolder left by an earlier run, which is why its files
                // are deleted before anything is extracted.
                var TempFolder = await activeCompanyFolder.CreateFolderAsync("TempFolder", CreationCollisionOption.OpenIfExists);
                await activeCompanyFolder.CreateFolderAsync("Reports", CreationCollisionOption.OpenIfExists);

                // Clearing TempFolder first means the copy step below moves only files from this
                // download.
                await DependencyService.Get<IDBFiles>().DeleteFiles(TempFolder.Path);

                var service = new ServiceObject<eDataTransfer>();
                var Data = await service.GetData(Timeout, MethodName, Parameter);
                if (Data.IsSucceeded)
                {
                    if (Data.ReturnData != null)
                    {
                        // ReturnData is expected to be the zip archive as Base64 text; text that
                        // isn't valid Base64 throws here and ends in the catch with the exception
                        // text.
                        Stream DataStream = new MemoryStream(Convert.FromBase64String(Data.ReturnData.ToString()));
                        bool Unzipped = await this.UnzipStream(DataStream, TempFolder);

                        // UnzipStream returns false for a null stream or any exception during
                        // extraction, leaving the company folder unchanged by this method.
                        if (Unzipped)
                        {
                            await DependencyService.Get<IDBFiles>().CopyFiles(TempFolder.Path, activeCompanyFolder.Path);
                            Result = new eOperationResult<eDataTransfer>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.ServerUpdateSuccessMessage);
                        }
                        else
                        {
                            Result = new eOperationResult<eDataTransfer>(eOperationResultType.Failed, "Unzip file", "File extract error..");
                        }
                    }
                    else
                    {
                        Result = new eOperationResult<eDataTransfer>(eOperationResultType.Failed, "File Transfer", "Downloaded file empty.");
                    }
                }
                else
                {
                    Result = new eOperationResult<eDataTransfer>(eOperationResultType.Failed, "File Transfer", "Server download error.");
                }
            }
            catch (Exception ex)
            {
                // Failures in any step, including folder creation and copying, are reported as
                // Failed with the full exception text as the message.
                Result = new eOperationResult<eDataTransfer>(eOperationResultType.Failed, "File Transfer", ex.ToString());
            }
            return Result;
        }
        /// <summary>
        /// Reads the archive entry by entry and writes each allowed entry to a file of the same
        /// name in TempFolder, replacing an existing one. Returns true once all entries are read,
        /// even when the archive has none.
        /// </summary>
        private async Task<bool> UnzipStream(Stream stream, IFolder TempFolder)
        {
            try
            {
                // The using block is the whole body of this if, so a null stream falls through to
                // return false.
                if(stream!=null)
                using (var unzip = new ZipInputStream(stream))
                {
                    ZipEntry fileName;
                    while ((fileName = unzip.GetNextEntry()) != null)
                    {
                        // Entries with an empty, rooted or parent-escaping name are skipped one by
                        // one rather than failing the whole extraction.
                        if (!IsInsideFolder(TempFolder.Path, fileName.Name))
                            continue;
                        using (var output = await (await TempFolder.CreateFileAsync(fileName.Name, CreationCollisionOption.ReplaceExisting)).OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
                        {
                            int size = 2048 * 8;
                            byte[] data = new byte[size];
                            // Read returns 0 at the end of the current entry, which ends the copy
                            // of this file; the 16 KB buffer size only affects how many passes
                            // that takes.
                            while (true)
                            {
                                size = unzip.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    await output.WriteAsync(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            await output.FlushAsync();
                            output.Close();
                        }
                    }
                    return true;
                }
                return false;
            }catch(Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Both sides are made absolute, and the base gets a trailing separator so a sibling such
        /// as TempFolder2 can't pass the prefix test. With base /x/TempFolder, "a.db" resolves to
        /// /x/TempFolder/a.db and passes, while "../a.db" resolves to /x/a.db and fails. The
        /// ordinal comparison is case-sensitive.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string entryName)
        {
            if (string.IsNullOrEmpty(entryName) || Path.IsPathRooted(entryName))
                return false;
            var baseFull = Path.GetFullPath(basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            var target = Path.GetFullPath(Path.Combine(baseFull, entryName));
            return target.StartsWith(baseFull, StringComparison.Ordinal);
        }
    }
}
