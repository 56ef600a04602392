// Stand-in for Android.Content.Res (Mono.Android): Resources, Configuration, ColorStateList as plain values.
using Android.Util;

namespace Android.Content.Res
{
    public class Resources
    {
        Configuration configuration = new Configuration();
        readonly DisplayMetrics displayMetrics = new DisplayMetrics();

        public DisplayMetrics DisplayMetrics
        {
            get { return displayMetrics; }
        }

        /// <summary>
        /// The metrics are ignored here, whereas Android applies them too.
        /// </summary>
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            if (config != null)
                configuration = config;
        }
    }

    public class Configuration
    {
        public Java.Util.Locale Locale { get; set; }
    }

    public class ColorStateList
    {
        ColorStateList(int color)
        {
        }

        public static ColorStateList ValueOf(Android.Graphics.Color color)
        {
            return new ColorStateList(color.ToArgb());
        }
    }
}
