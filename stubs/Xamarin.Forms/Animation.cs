// Stands in for Xamarin.Forms: animations end at once (no frames are drawn); Easing curves.
using System;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class Easing
    {
        readonly Func<double, double> _easingFunc;
        public Easing(Func<double, double> easingFunc) { _easingFunc = easingFunc ?? throw new ArgumentNullException(nameof(easingFunc)); }

        public static readonly Easing SinIn = new Easing(x => 1 - Math.Cos(x * Math.PI / 2));
        public static readonly Easing SinOut = new Easing(x => Math.Sin(x * Math.PI / 2));
        public static readonly Easing CubicIn = new Easing(x => x * x * x);
    }

    public static class ViewExtensions
    {
        public static Task<bool> FadeTo(this VisualElement view, double opacity, uint length = 250, Easing easing = null)
        {
            // Opacity is set at once, ignoring length and easing; Xamarin.Forms animates over
            // length milliseconds.
            view.Opacity = opacity;
            return Task.FromResult(false);
        }
    }
}
