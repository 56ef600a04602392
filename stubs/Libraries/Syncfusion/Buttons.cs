// Stand-in for Syncfusion.XForms.Buttons (SfSegmentedControl, SfSegmentItem, SelectionIndicatorSettings, SfCheckBox, SfRadioButton, SfRadioGroup and their event args): plain views with bindable properties and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public enum SegmentDisplayMode { Text, Image, ImageWithText }

    public enum TextImagePosition { Left, Right, Top, Bottom }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int index, object value) { Index = index; Value = value; }
        public int Index { get; }
        public object Value { get; }
    }

    /// <summary>
    /// Only Color and StrokeThickness are kept here. The Syncfusion settings also have a Position
    /// that says where the indicator is drawn.
    /// </summary>
    public class SelectionIndicatorSettings : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SelectionIndicatorSettings), Color.Default);
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SelectionIndicatorSettings), 3.0);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public double StrokeThickness { get => (double)GetValue(StrokeThicknessProperty); set => SetValue(StrokeThicknessProperty, value); }
    }

    public class SfSegmentItem : BindableObject
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfSegmentItem), string.Empty);
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfSegmentItem), null);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(SfSegmentItem), -1.0);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(SfSegmentItem), TextAlignment.Center);
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(SfSegmentItem), TextAlignment.Center);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }

        public override string ToString() => Text;
    }

    /// <summary>The name one page's XAML uses for a segment item.</summary>
    public class SegmentItem : SfSegmentItem { }

    /// <summary>Segments from ItemsSource (texts or items), else from Children; setting SelectedIndex to another value raises SelectionChanged.</summary>
    [ContentProperty(nameof(Children))]
    public class SfSegmentedControl : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfSegmentedControl), null);
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfSegmentedControl), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfSegmentedControl)b).OnSelectedIndexChanged((int)n));
        public static readonly BindableProperty VisibleSegmentsCountProperty = BindableProperty.Create(nameof(VisibleSegmentsCount), typeof(int), typeof(SfSegmentedControl), 0);
        public static readonly BindableProperty SelectionIndicatorSettingsProperty = BindableProperty.Create(nameof(SelectionIndicatorSettings), typeof(SelectionIndicatorSettings), typeof(SfSegmentedControl), null);
        public static readonly BindableProperty DisplayModeProperty = BindableProperty.Create(nameof(DisplayMode), typeof(SegmentDisplayMode), typeof(SfSegmentedControl), SegmentDisplayMode.Text);
        public static readonly BindableProperty ImagePositionProperty = BindableProperty.Create(nameof(ImagePosition), typeof(TextImagePosition), typeof(SfSegmentedControl), TextImagePosition.Left);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfSegmentedControl), Color.Default);
        public static readonly BindableProperty FontColorProperty = BindableProperty.Create(nameof(FontColor), typeof(Color), typeof(SfSegmentedControl), Color.Default);
        public static readonly BindableProperty SelectionTextColorProperty = BindableProperty.Create(nameof(SelectionTextColor), typeof(Color), typeof(SfSegmentedControl), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfSegmentedControl), 14.0);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfSegmentedControl), null);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(SfSegmentedControl), FontAttributes.None);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(SfSegmentedControl), default(Thickness));

        readonly ObservableCollection<SfSegmentItem> children = new ObservableCollection<SfSegmentItem>();

        public SfSegmentedControl()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.ControlCreated(nameof(SfSegmentedControl));
        }

        public ObservableCollection<SfSegmentItem> Children => children;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public int VisibleSegmentsCount { get => (int)GetValue(VisibleSegmentsCountProperty); set => SetValue(VisibleSegmentsCountProperty, value); }
        public SelectionIndicatorSettings SelectionIndicatorSettings { get => (SelectionIndicatorSettings)GetValue(SelectionIndicatorSettingsProperty); set => SetValue(SelectionIndicatorSettingsProperty, value); }
        public SegmentDisplayMode DisplayMode { get => (SegmentDisplayMode)GetValue(DisplayModeProperty); set => SetValue(DisplayModeProperty, value); }
        public TextImagePosition ImagePosition { get => (TextImagePosition)GetValue(ImagePositionProperty); set => SetValue(ImagePositionProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color FontColor { get => (Color)GetValue(FontColorProperty); set => SetValue(FontColorProperty, value); }
        public Color SelectionTextColor { get => (Color)GetValue(SelectionTextColorProperty); set => SetValue(SelectionTextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>The segments as offered (ItemsSource, else Children).</summary>
        public IList<object> Segments => ItemsSource != null ? ItemsSource.Cast<object>().ToList() : children.Cast<object>().ToList();

        /// <summary>The shown text of each segment (what the device shows and picks from).</summary>
        public IList<string> SegmentTexts => Segments.Select(s => s is SfSegmentItem item ? item.Text : s?.ToString()).ToList();

        void OnSelectedIndexChanged(int newIndex)
        {
            var segments = Segments;
            object value = newIndex >= 0 && newIndex < segments.Count ? segments[newIndex] : null;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(newIndex, value));
        }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(bool? isChecked) { IsChecked = isChecked; }
        public bool? IsChecked { get; }
    }

    public class CheckBoxSettings : BindableObject
    {
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(CheckBoxSettings), Color.Default);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(CheckBoxSettings), 0.0);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(CheckBoxSettings), FontAttributes.None);
        public static readonly BindableProperty FontColorProperty = BindableProperty.Create(nameof(FontColor), typeof(Color), typeof(CheckBoxSettings), Color.Default);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(CheckBoxSettings), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(CheckBoxSettings), 14.0);
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(CheckBoxSettings), Color.Default);
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(CheckBoxSettings), 1.0);

        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public double CornerRadius { get => (double)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public Color FontColor { get => (Color)GetValue(FontColorProperty); set => SetValue(FontColorProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public Color StrokeColor { get => (Color)GetValue(StrokeColorProperty); set => SetValue(StrokeColorProperty, value); }
        public double StrokeThickness { get => (double)GetValue(StrokeThicknessProperty); set => SetValue(StrokeThicknessProperty, value); }
    }

    public class CheckBoxCheckedSettings : CheckBoxSettings { }

    public class CheckBoxUncheckedSettings : CheckBoxSettings { }

    /// <summary>A check box: IsChecked (null = intermediate) with its text; each change raises StateChanged.</summary>
    public class SfCheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(SfCheckBox), (bool?)false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfCheckBox)b).OnIsCheckedChanged((bool?)n));
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfCheckBox), string.Empty);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfCheckBox), 14.0);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(SfCheckBox), TextAlignment.Start);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(SfCheckBox), default(Thickness));
        public static readonly BindableProperty CheckedSettingsProperty = BindableProperty.Create(nameof(CheckedSettings), typeof(CheckBoxCheckedSettings), typeof(SfCheckBox), null);
        public static readonly BindableProperty UncheckedSettingsProperty = BindableProperty.Create(nameof(UncheckedSettings), typeof(CheckBoxUncheckedSettings), typeof(SfCheckBox), null);

        public SfCheckBox()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.ControlCreated(GetType().Name);
        }

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public CheckBoxCheckedSettings CheckedSettings { get => (CheckBoxCheckedSettings)GetValue(CheckedSettingsProperty); set => SetValue(CheckedSettingsProperty, value); }
        public CheckBoxUncheckedSettings UncheckedSettings { get => (CheckBoxUncheckedSettings)GetValue(UncheckedSettingsProperty); set => SetValue(UncheckedSettingsProperty, value); }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>The user taps the box: checked becomes unchecked, anything else becomes checked.</summary>
        public virtual void Toggle() => IsChecked = IsChecked != true;

        protected virtual void OnIsCheckedChanged(bool? isChecked) => StateChanged?.Invoke(this, new StateChangedEventArgs(isChecked));
    }

    /// <summary>A radio button: checking it unchecks the other radio buttons of its layout (its SfRadioGroup).</summary>
    public class SfRadioButton : SfCheckBox
    {
        public override void Toggle() => IsChecked = true;

        protected override void OnIsCheckedChanged(bool? isChecked)
        {
            // In this stub any Layout<View> parent forms the group, including a plain StackLayout
            // or Grid, not only an SfRadioGroup. There is no GroupKey grouping as in Syncfusion. A
            // button whose parent is not such a layout unchecks no other button. Each button
            // unchecked here raises its own StateChanged before this button's StateChanged is
            // raised.
            if (isChecked == true && Parent is Layout<View> layout)
                foreach (var other in layout.Children.OfType<SfRadioButton>().Where(r => r != this && r.IsChecked == true).ToList())
                    other.IsChecked = false;
            base.OnIsCheckedChanged(isChecked);
        }
    }

    /// <summary>A stack of radio buttons that form one group; CheckedItem is the one checked.</summary>
    public class SfRadioGroup : StackLayout
    {
        public SfRadioButton CheckedItem => Children.OfType<SfRadioButton>().FirstOrDefault(r => r.IsChecked == true);
    }
}
