// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour value.
namespace Android.Graphics
{
    /// <summary>
    /// Unlike Mono.Android's Color, has no A, R, G, B properties.
    /// </summary>
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Transparent
        {
            get { return new Color(0); }
        }

        public static Color White
        {
            get { return new Color(unchecked((int)0xFFFFFFFF)); }
        }

        public int ToArgb()
        {
            return argb;
        }

        public static explicit operator int(Color color)
        {
            return color.argb;
        }
    }
}
