// Stand-in for Xamarin.Essentials.Platform (Android side of Xamarin.Essentials): Init with the activity that hosts the app.
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
