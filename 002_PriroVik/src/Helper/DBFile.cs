/*
 * Runs file chores on a thread-pool task and reports success as a bool: copying database files
 * between folders, emptying a folder, and deleting one named file. Each task turns any exception
 * into false, leaving any work already done in place.
 */
using PriroVik.Helper.TransferManager;
using System;
using System.Threading.Tasks;
using System.IO;

namespace PriroVik.Droid.Helper
{
    public class DBFile : IDBFiles
    {
        public Task<bool> CopyFiles(string Source, string Destination)
        {
            string fileName = "";
            string destFileName = "";
            return Task.Run(() => {
                try
                {
                    // Only top-level files ending in .db3 are copied, overwriting same-named files
                    // in Destination. A missing folder throws and yields false, and files copied
                    // before a failure stay copied.
                    string[] files = System.IO.Directory.GetFiles(Source, "*.db3");

                    // Copy the files and overwrite destination files if they already exist.
                    if (files != null)
                    {
                        foreach (string s in files)
                        {
                            // Use static Path methods to extract only the file name from the path.
                            fileName = System.IO.Path.GetFileName(s);
                            destFileName = System.IO.Path.Combine(Destination, fileName);
                            System.IO.File.Copy(s, destFileName, true);
                        }
                    }
                     return true;
                   }
                    catch (Exception)
                    {
                        return false;
                    }
            });

        }

        public Task<bool> DeleteFiles(string FolderPath)
        {
            return Task.Run(() => {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(FolderPath);

                    // Deletes files only, not subfolders; the first file that cannot be deleted
                    // stops the loop and returns false.
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            });
        }

        public Task<bool> DeleteSelectedFile(string FolderPath, string FileName)
        {
            return Task.Run(() => {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(FolderPath);

                    foreach (FileInfo file in di.GetFiles())
                    {
                        // The name comparison is exact and case-sensitive, and true is returned
                        // even when no file matches.
                        if (file.Name == FileName)
                            file.Delete();
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            });
        }
    }
}
