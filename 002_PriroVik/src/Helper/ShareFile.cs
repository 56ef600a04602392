/*
 * Implements IShare on Android by building a send intent for a file path and opening the system
 * chooser from the application context. The MIME type is taken from the lower-cased text after the
 * last dot. The title serves as both the subject and the chooser heading.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Java.IO;
using PriroVik.Helper.ShareDialog;

namespace PriroVik.Droid.Helper
{
    public class ShareFile : IShare
    {
        private readonly Context _context;

        public ShareFile()
        {
            _context = Application.Context;
        }

        public Task Show(string title, string message, string filePath)
        {
            // For "report.PDF" this yields "pdf". A path with no dot gives an index of -1, so the
            // whole path becomes the extension and falls to the default type.
            string extension = filePath.Substring(filePath.LastIndexOf(".") + 1).ToLower();
            string extTemp = string.Empty;

            switch (extension)
            {
                case "pdf":
                    extTemp = "application/pdf";
                    break;

                case "xlsx":
                    extTemp = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    break;

                case "png":
                    extTemp = "image/png";
                    break;

                default:
                    extTemp = "*/*";
                    break;
            }

            Android.Net.Uri uri = Android.Net.Uri.FromFile(new File(filePath));
            Intent shareIntent = new Intent(Intent.ActionSend);
            shareIntent.SetDataAndType(uri, extTemp);
            shareIntent.SetFlags(ActivityFlags.NoHistory);
            shareIntent.PutExtra(Intent.ExtraStream, uri);
            shareIntent.PutExtra(Intent.ExtraText, message ?? string.Empty);
            shareIntent.PutExtra(Intent.ExtraSubject, title ?? string.Empty);
            shareIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
            Intent chooserIntent = Intent.CreateChooser(shareIntent, title ?? string.Empty);
            chooserIntent.SetFlags(ActivityFlags.ClearTop);
            // Starting an activity from the application context instead of an activity requires
            // the new-task flag.
            chooserIntent.SetFlags(ActivityFlags.NewTask);
            _context.StartActivity(chooserIntent);
            return Task.FromResult(true);
        }
    }
}
