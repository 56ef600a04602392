// Stand-in for Android.Views.View and GravityFlags (Mono.Android): a native view as a plain object.
using System;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; private set; }

        public Drawable Background { get; set; }

        public void SetBackgroundDrawable(Drawable background)
        {
            Background = background;
        }
    }

    /// <summary>
    /// Lacks Top (48), Bottom (80) and other members of Android's GravityFlags.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17
    }
}
