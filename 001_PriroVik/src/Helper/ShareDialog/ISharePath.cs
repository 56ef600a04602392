namespace PriroVik.Helper.ShareDialog
{
    /// <summary>
    /// Paylaşılacak dosyaların yazılacağı klasörü veren platform servisi.
    /// </summary>
    public interface ISharePath
    {
        /// <summary>
        /// DownloadFile.GetSharePath turns any exception thrown here into an empty string.
        /// </summary>
        string FolderPath();
    }
}
