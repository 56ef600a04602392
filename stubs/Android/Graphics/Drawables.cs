// Stand-in for Android.Graphics.Drawables (Mono.Android): Drawable and GradientDrawable as plain values.
namespace Android.Graphics.Drawables
{
    public abstract class Drawable
    {
    }

    public class GradientDrawable : Drawable
    {
        public int Color { get; private set; }

        public void SetColor(int argb)
        {
            Color = argb;
        }
    }
}
