// Stand-in for Xamarin.Forms.Forms (Xamarin.Forms.Platform.Android): Forms.Init on the platform side.
using Android.Content;
using Android.OS;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            // The bundle is ignored, and Xamarin.Forms' own Init registers much more.
            Context = activity;
            IsInitialized = true;
        }
    }
}
