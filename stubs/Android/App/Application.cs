// Stand-in for Android.App.Application (Mono.Android): the application context.
using Android.Content;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Context context;

        public static Context Context
        {
            get { return context ?? (context = new Application()); }
        }
    }
}
