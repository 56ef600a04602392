// Stand-in for Lottie.Forms (AnimationView): a plain view that holds which animation it shows and whether it plays; nothing is drawn.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(string), typeof(AnimationView), null);
        public static readonly BindableProperty IsPlayingProperty = BindableProperty.Create(nameof(IsPlaying), typeof(bool), typeof(AnimationView), false, BindingMode.TwoWay);

        public string Animation { get => (string)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
        public bool IsPlaying { get => (bool)GetValue(IsPlayingProperty); set => SetValue(IsPlayingProperty, value); }

        public void Play() => IsPlaying = true;

        public void Pause() => IsPlaying = false;
    }
}
