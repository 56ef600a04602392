/*
 * Opens a SQLite connection to DBName inside Path, creating the folder first, with DateTime values
 * stored as ticks; the caller owns the returned connection.
 */
using Android.Util;
using SQLite;
using System.IO;
using PriroVik.Helper;

namespace PriroVik.Droid.Helper
{
    public class GetDroidConnection : ISqLiteConnection
    {
        public SQLiteConnection GetSqLiteConnection(string Path, string DBName)
        {
            if (!System.IO.Directory.Exists(Path))
            {
                System.IO.Directory.CreateDirectory(Path);
            }

            var dbPath = System.IO.Path.Combine(Path, DBName);

            SQLiteConnection Conn = new SQLiteConnection(dbPath, storeDateTimeAsTicks: true);

            return Conn;
        }
    }
}
