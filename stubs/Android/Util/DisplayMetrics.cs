// Stand-in for Android.Util.DisplayMetrics (Mono.Android): the screen metrics the project passes on.
namespace Android.Util
{
    public class DisplayMetrics
    {
    }
}
