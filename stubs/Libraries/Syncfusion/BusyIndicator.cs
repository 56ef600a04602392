// Stand-in for Syncfusion SfBusyIndicator (Syncfusion.SfBusyIndicator.XForms): a plain view that holds IsBusy and its look.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    /// <summary>
    /// Only two animation types are kept here. The Syncfusion enum has more, such as SingleCircle
    /// and Gear.
    /// </summary>
    public enum AnimationTypes { Ball, DoubleCircle }

    public class SfBusyIndicator : View
    {
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SfBusyIndicator), false);
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SfBusyIndicator), string.Empty);
        public static readonly BindableProperty AnimationTypeProperty = BindableProperty.Create(nameof(AnimationType), typeof(AnimationTypes), typeof(SfBusyIndicator), AnimationTypes.Ball);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfBusyIndicator), Color.Default);
        public static readonly BindableProperty ViewBoxWidthProperty = BindableProperty.Create(nameof(ViewBoxWidth), typeof(int), typeof(SfBusyIndicator), 0);
        public static readonly BindableProperty ViewBoxHeightProperty = BindableProperty.Create(nameof(ViewBoxHeight), typeof(int), typeof(SfBusyIndicator), 0);

        public SfBusyIndicator()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.ControlCreated(nameof(SfBusyIndicator));
        }

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public AnimationTypes AnimationType { get => (AnimationTypes)GetValue(AnimationTypeProperty); set => SetValue(AnimationTypeProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public int ViewBoxWidth { get => (int)GetValue(ViewBoxWidthProperty); set => SetValue(ViewBoxWidthProperty, value); }
        public int ViewBoxHeight { get => (int)GetValue(ViewBoxHeightProperty); set => SetValue(ViewBoxHeightProperty, value); }
    }
}
