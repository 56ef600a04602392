// Stand-in for Syncfusion SfRangeSlider (Syncfusion.SfRangeSlider.XForms): a plain view holding its range and value; a value change raises ValueChanging.
using System;
using Xamarin.Forms;

namespace Syncfusion.SfRangeSlider.XForms
{
    public class ValueEventArgs : EventArgs
    {
        public ValueEventArgs(double value) { Value = value; }
        public double Value { get; }
    }

    public class SfRangeSlider : View
    {
        /// <summary>
        /// This stub has no Minimum property, unlike Syncfusion's SfRangeSlider, which has one
        /// alongside Maximum.
        /// </summary>
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfRangeSlider), 100.0);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRangeSlider), 0.0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfRangeSlider)b).ValueChanging?.Invoke(b, new ValueEventArgs((double)n)));
        public static readonly BindableProperty StepFrequencyProperty = BindableProperty.Create(nameof(StepFrequency), typeof(double), typeof(SfRangeSlider), 1.0);
        public static readonly BindableProperty TickFrequencyProperty = BindableProperty.Create(nameof(TickFrequency), typeof(double), typeof(SfRangeSlider), 1.0);
        public static readonly BindableProperty TrackThicknessProperty = BindableProperty.Create(nameof(TrackThickness), typeof(double), typeof(SfRangeSlider), 1.0);

        public SfRangeSlider()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.ControlCreated(nameof(SfRangeSlider));
        }

        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double StepFrequency { get => (double)GetValue(StepFrequencyProperty); set => SetValue(StepFrequencyProperty, value); }
        public double TickFrequency { get => (double)GetValue(TickFrequencyProperty); set => SetValue(TickFrequencyProperty, value); }
        public double TrackThickness { get => (double)GetValue(TrackThicknessProperty); set => SetValue(TrackThicknessProperty, value); }

        public event EventHandler<ValueEventArgs> ValueChanging;
    }
}
