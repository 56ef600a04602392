/*
 * Returns the app-specific external files folder as the base path for shared files on Android.
 */
using System;
using Android.App;
using PriroVik.Helper.ShareDialog;

namespace PriroVik.Droid.Helper
{
    public class SharePathDroid : ISharePath
    {
        [Obsolete]
        public string FolderPath()
        {
            return Application.Context.GetExternalFilesDir("").AbsolutePath;
        }
    }
}
