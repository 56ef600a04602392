using System.Threading.Tasks;

namespace PriroVik.Helper.TransferManager
{
    /// <summary>
    /// Veritabanı (.db3) dosyalarını silen / kopyalayan platform servisi.
    /// </summary>
    public interface IDBFiles
    {
        /// <summary>
        /// TransferDatabase empties TempFolder with this before every download.
        /// </summary>
        Task<bool> DeleteFiles(string FolderPath);

        /// <summary>
        /// TransferDatabase calls this only after every archive entry has been extracted.
        /// </summary>
        Task<bool> CopyFiles(string Source, string Destination);
    }
}
