// Stand-in for Rg.Plugins.Popup.Popup (Android side of Rg.Plugins.Popup): Init with the activity; the popup stack itself is in stubs/Libraries.
using Android.Content;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context context)
        {
            IsInitialized = true;
        }
    }
}
