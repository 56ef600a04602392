using SQLite;

namespace PriroVik.Helper
{
    /// <summary>
    /// Klasör ve dosya adına göre SQLite bağlantısı veren platform servisi.
    /// </summary>
    public interface ISqLiteConnection
    {
        /// <summary>
        /// Path names the folder and DBName the database file inside it.
        /// </summary>
        SQLiteConnection GetSqLiteConnection(string Path, string DBName);
    }
}
