/*
 * Implements IMessage on Android by showing a toast on the application context: long for
 * LongAlert, short for ShortAlert. MainActivity registers it with DependencyService.
 */
using Android.App;
using Android.Widget;
using lorlarix.Helper;

namespace PriroVik.Droid.Helper
{
    /// <summary>
    /// IMessage: kısa / uzun bildirimi Toast ile gösterir.
    /// </summary>
    public class MessageAndroid : IMessage
    {
        public void LongAlert(string message)
        {
            Toast.MakeText(Application.Context, message, ToastLength.Long).Show();
        }

        public void ShortAlert(string message)
        {
            Toast.MakeText(Application.Context, message, ToastLength.Short).Show();
        }
    }
}
