// Stand-in for Syncfusion SfChart (Syncfusion.SfChart.XForms): a plain view that holds its series, axes, title, legend, behaviours and colour model; the series take the chart's binding context; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// Holds chart settings without drawing; the chart passes its binding context to its title, its
    /// axes and each added series, both when they are assigned and again when its own context
    /// changes.
    /// </summary>
    public enum ChartColorPalette { Metro, Custom, Natural }

    public enum ZoomMode { X, Y, XY }

    public class ChartColorCollection : List<Color> { }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
        public ChartColorCollection CustomBrushes { get; set; }
    }

    public class ChartTitle : BindableObject
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ChartTitle), string.Empty);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ChartTitle), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ChartTitle), 14.0);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(ChartTitle), FontAttributes.None);
        public static readonly BindableProperty TextAlignmentProperty = BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(ChartTitle), TextAlignment.Center);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }
    }

    public class ChartAxisTitle : ChartTitle { }

    /// <summary>
    /// Empty here, while the library's ChartLegend carries settings such as visibility and
    /// placement.
    /// </summary>
    public class ChartLegend : BindableObject { }

    /// <summary>
    /// Only a title and a label angle are held, while the library's axes also take settings such as
    /// range and interval.
    /// </summary>
    public abstract class ChartAxis : BindableObject
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(ChartAxisTitle), typeof(ChartAxis), null);
        public static readonly BindableProperty LabelRotationAngleProperty = BindableProperty.Create(nameof(LabelRotationAngle), typeof(double), typeof(ChartAxis), 0.0);

        public ChartAxisTitle Title { get => (ChartAxisTitle)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public double LabelRotationAngle { get => (double)GetValue(LabelRotationAngleProperty); set => SetValue(LabelRotationAngleProperty, value); }
    }

    public class CategoryAxis : ChartAxis { }

    public class NumericalAxis : ChartAxis { }

    public abstract class ChartBehavior : BindableObject { }

    public class ChartZoomPanBehavior : ChartBehavior
    {
        public static readonly BindableProperty EnableSelectionZoomingProperty = BindableProperty.Create(nameof(EnableSelectionZooming), typeof(bool), typeof(ChartZoomPanBehavior), false);
        public static readonly BindableProperty ZoomModeProperty = BindableProperty.Create(nameof(ZoomMode), typeof(ZoomMode), typeof(ChartZoomPanBehavior), ZoomMode.XY);

        public bool EnableSelectionZooming { get => (bool)GetValue(EnableSelectionZoomingProperty); set => SetValue(EnableSelectionZoomingProperty, value); }
        public ZoomMode ZoomMode { get => (ZoomMode)GetValue(ZoomModeProperty); set => SetValue(ZoomModeProperty, value); }
    }

    public class ChartBehaviorCollection : ObservableCollection<ChartBehavior> { }

    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries), null);
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(ChartSeries), string.Empty);
        public static readonly BindableProperty EnableTooltipProperty = BindableProperty.Create(nameof(EnableTooltip), typeof(bool), typeof(ChartSeries), false);
        public static readonly BindableProperty EnableAnimationProperty = BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(ChartSeries), false);
        public static readonly BindableProperty AnimationDurationProperty = BindableProperty.Create(nameof(AnimationDuration), typeof(double), typeof(ChartSeries), 1.0);
        public static readonly BindableProperty TooltipTemplateProperty = BindableProperty.Create(nameof(TooltipTemplate), typeof(DataTemplate), typeof(ChartSeries), null);
        public static readonly BindableProperty XBindingPathProperty = BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(ChartSeries), null);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public bool EnableTooltip { get => (bool)GetValue(EnableTooltipProperty); set => SetValue(EnableTooltipProperty, value); }
        public bool EnableAnimation { get => (bool)GetValue(EnableAnimationProperty); set => SetValue(EnableAnimationProperty, value); }
        public double AnimationDuration { get => (double)GetValue(AnimationDurationProperty); set => SetValue(AnimationDurationProperty, value); }
        public DataTemplate TooltipTemplate { get => (DataTemplate)GetValue(TooltipTemplateProperty); set => SetValue(TooltipTemplateProperty, value); }
        public string XBindingPath { get => (string)GetValue(XBindingPathProperty); set => SetValue(XBindingPathProperty, value); }
    }

    public abstract class XyDataSeries : ChartSeries
    {
        public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(XyDataSeries), null);

        public string YBindingPath { get => (string)GetValue(YBindingPathProperty); set => SetValue(YBindingPathProperty, value); }
    }

    public class ColumnSeries : XyDataSeries { }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries> { }

    [ContentProperty(nameof(Series))]
    public class SfChart : View
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(ChartTitle), typeof(SfChart), null,
            propertyChanged: (b, o, n) => ((SfChart)b).Adopt(n as BindableObject));
        public static readonly BindableProperty LegendProperty = BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(SfChart), null);
        public static readonly BindableProperty PrimaryAxisProperty = BindableProperty.Create(nameof(PrimaryAxis), typeof(ChartAxis), typeof(SfChart), null,
            propertyChanged: (b, o, n) => ((SfChart)b).Adopt(n as BindableObject));
        public static readonly BindableProperty SecondaryAxisProperty = BindableProperty.Create(nameof(SecondaryAxis), typeof(ChartAxis), typeof(SfChart), null,
            propertyChanged: (b, o, n) => ((SfChart)b).Adopt(n as BindableObject));
        public static readonly BindableProperty ColorModelProperty = BindableProperty.Create(nameof(ColorModel), typeof(ChartColorModel), typeof(SfChart), null);

        readonly ChartSeriesCollection series = new ChartSeriesCollection();
        readonly ChartBehaviorCollection behaviors = new ChartBehaviorCollection();

        public SfChart()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.ControlCreated(nameof(SfChart));
            Title = new ChartTitle();
            series.CollectionChanged += Series_CollectionChanged;
        }

        public ChartTitle Title { get => (ChartTitle)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ChartLegend Legend { get => (ChartLegend)GetValue(LegendProperty); set => SetValue(LegendProperty, value); }
        public ChartAxis PrimaryAxis { get => (ChartAxis)GetValue(PrimaryAxisProperty); set => SetValue(PrimaryAxisProperty, value); }
        public ChartAxis SecondaryAxis { get => (ChartAxis)GetValue(SecondaryAxisProperty); set => SetValue(SecondaryAxisProperty, value); }
        public ChartColorModel ColorModel { get => (ChartColorModel)GetValue(ColorModelProperty); set => SetValue(ColorModelProperty, value); }
        public ChartSeriesCollection Series => series;
        public ChartBehaviorCollection ChartBehaviors => behaviors;

        void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (var s in e.NewItems) Adopt(s as BindableObject);
        }

        void Adopt(BindableObject part)
        {
            if (part != null) SetInheritedBindingContext(part, BindingContext);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            Adopt(Title);
            Adopt(PrimaryAxis);
            Adopt(SecondaryAxis);
            foreach (var s in series) Adopt(s);
        }
    }
}
