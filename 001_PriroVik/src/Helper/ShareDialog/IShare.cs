using System.Threading.Tasks;

namespace PriroVik.Helper.ShareDialog
{
    /// <summary>
    /// Dosya paylaşım penceresini açan platform servisi.
    /// </summary>
    public interface IShare
    {
        /// <summary>
        /// DownloadFile.ShareFile calls this only on platforms other than Android.
        /// </summary>
        Task Show(string title, string message, string filePath);
    }
}
