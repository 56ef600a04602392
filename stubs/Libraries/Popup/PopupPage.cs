// Stand-in for Rg.Plugins.Popup pages and animations (PopupPage, ScaleAnimation, MoveAnimationOptions): a page shown over the others; animations are held, not played.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions { Center, Left, Top, Right, Bottom }
}

namespace Rg.Plugins.Popup.Contracts
{
    /// <summary>An animation a popup plays when it opens and closes (held only).</summary>
    public interface IPopupAnimation { }
}

namespace Rg.Plugins.Popup.Animations
{
    using Rg.Plugins.Popup.Contracts;
    using Rg.Plugins.Popup.Enums;

    public class ScaleAnimation : IPopupAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Center;
        public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Center;
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; }
        public Easing EasingOut { get; set; }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    using Rg.Plugins.Popup.Animations;
    using Rg.Plugins.Popup.Contracts;

    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage), null);

        public PopupPage()
        {
            Animation = new ScaleAnimation();
        }

        public IPopupAnimation Animation { get => (IPopupAnimation)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }

        /// <summary>Whether the page is on the popup stack now.</summary>
        public bool IsShown { get; internal set; }

        internal bool ParentSetByPush { get; set; }

        /// <summary>The user taps outside the popup's content: the page decides (OnBackgroundClicked); when it allows, the popup closes.</summary>
        public async Task<bool> SendBackgroundClick()
        {
            bool close = OnBackgroundClicked();
            if (close && IsShown)
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(this);
            return close;
        }

        protected virtual bool OnBackgroundClicked() => true;
    }
}
