// Stands in for Xamarin.Forms: layouts and content holders (StackLayout, Grid, AbsoluteLayout, RelativeLayout, ContentView, ScrollView, Frame).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms
{
    /// <summary>A child list that makes its owner the parent of what is added.</summary>
    internal class ElementCollection<T> : ObservableCollection<T> where T : Element
    {
        internal Element Owner { get; }
        internal ElementCollection(Element owner) { Owner = owner; }

        protected override void InsertItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            base.InsertItem(index, item);
            Owner.InsertLogicalChildBefore(item, index + 1 < Count ? this[index + 1] : null);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            Owner.RemoveLogicalChild(item);
        }

        protected override void SetItem(int index, T item)
        {
            var old = this[index];
            base.SetItem(index, item);
            Owner.RemoveLogicalChild(old);
            Owner.InsertLogicalChildBefore(item, index + 1 < Count ? this[index + 1] : null);
        }

        protected override void ClearItems()
        {
            var items = new List<T>(this);
            base.ClearItems();
            foreach (var i in items) Owner.RemoveLogicalChild(i);
        }
    }

    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Layout), default(Thickness));
        public static readonly BindableProperty IsClippedToBoundsProperty = BindableProperty.Create(nameof(IsClippedToBounds), typeof(bool), typeof(Layout), false);

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public bool IsClippedToBounds { get => (bool)GetValue(IsClippedToBoundsProperty); set => SetValue(IsClippedToBoundsProperty, value); }

        /// <summary>The child views (for a ContentView or Frame: its Content).</summary>
        public IReadOnlyList<Element> Children => LogicalChildren.OfType<View>().Cast<Element>().ToList();
    }

    [ContentProperty(nameof(Children))]
    public abstract class Layout<T> : Layout where T : View
    {
        ElementCollection<T> _children;
        public new IList<T> Children => _children ?? (_children = CreateChildren());
        internal virtual ElementCollection<T> CreateChildren() => new ElementCollection<T>(this);
    }

    public class StackLayout : Layout<View>
    {
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(StackLayout), StackOrientation.Vertical);
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing), typeof(double), typeof(StackLayout), 6d);

        public StackOrientation Orientation { get => (StackOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
    }

    public sealed class RowDefinition : BindableObject
    {
        public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(GridLength), typeof(RowDefinition), GridLength.Star);
        public RowDefinition() { }
        public RowDefinition(GridLength height) { Height = height; }
        public GridLength Height { get => (GridLength)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
    }

    public sealed class ColumnDefinition : BindableObject
    {
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(GridLength), typeof(ColumnDefinition), GridLength.Star);
        public ColumnDefinition() { }
        public ColumnDefinition(GridLength width) { Width = width; }
        public GridLength Width { get => (GridLength)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
    }

    public sealed class RowDefinitionCollection : ObservableCollection<RowDefinition> { }
    public sealed class ColumnDefinitionCollection : ObservableCollection<ColumnDefinition> { }

    public class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(Grid), 6d);
        public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(Grid), 6d);
        public static readonly BindableProperty RowDefinitionsProperty = BindableProperty.Create(nameof(RowDefinitions), typeof(RowDefinitionCollection), typeof(Grid), null,
            defaultValueCreator: b => new RowDefinitionCollection());
        public static readonly BindableProperty ColumnDefinitionsProperty = BindableProperty.Create(nameof(ColumnDefinitions), typeof(ColumnDefinitionCollection), typeof(Grid), null,
            defaultValueCreator: b => new ColumnDefinitionCollection());

        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);

        public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
        public double ColumnSpacing { get => (double)GetValue(ColumnSpacingProperty); set => SetValue(ColumnSpacingProperty, value); }
        public RowDefinitionCollection RowDefinitions { get => (RowDefinitionCollection)GetValue(RowDefinitionsProperty); set => SetValue(RowDefinitionsProperty, value); }
        public ColumnDefinitionCollection ColumnDefinitions { get => (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty); set => SetValue(ColumnDefinitionsProperty, value); }

        public new IGridList<View> Children => (IGridList<View>)base.Children;
        internal override ElementCollection<View> CreateChildren() => new GridElementCollection(this);

        public interface IGridList<T> : IList<T> where T : View
        {
            void Add(View view, int left, int top);
            void Add(View view, int left, int right, int top, int bottom);
        }

        sealed class GridElementCollection : ElementCollection<View>, IGridList<View>
        {
            public GridElementCollection(Grid owner) : base(owner) { }

            /// <summary>
            /// Negative left or top is stored as given here, and any spans already on the view are
            /// kept. Xamarin.Forms throws ArgumentOutOfRangeException for a negative left or top,
            /// and sets both spans to 1.
            /// </summary>
            public void Add(View view, int left, int top)
            {
                SetColumn(view, left);
                SetRow(view, top);
                base.Add(view);
            }

            public void Add(View view, int left, int right, int top, int bottom)
            {
                SetColumn(view, left);
                SetRow(view, top);
                // When right is not greater than left, the span becomes 1 here (left 2, right 2
                // gives span 1), as it does for bottom and top below. Xamarin.Forms throws
                // ArgumentOutOfRangeException instead.
                SetColumnSpan(view, Math.Max(1, right - left));
                SetRowSpan(view, Math.Max(1, bottom - top));
                base.Add(view);
            }
        }
    }

    public class AbsoluteLayout : Layout<View>
    {
        public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached("LayoutBounds", typeof(Rectangle), typeof(AbsoluteLayout), new Rectangle(0, 0, -1, -1));
        public static readonly BindableProperty LayoutFlagsProperty = BindableProperty.CreateAttached("LayoutFlags", typeof(AbsoluteLayoutFlags), typeof(AbsoluteLayout), AbsoluteLayoutFlags.None);

        public static void SetLayoutBounds(BindableObject bindable, Rectangle bounds) => bindable.SetValue(LayoutBoundsProperty, bounds);
        public static void SetLayoutFlags(BindableObject bindable, AbsoluteLayoutFlags flags) => bindable.SetValue(LayoutFlagsProperty, flags);
    }

    public sealed class Constraint
    {
        readonly Func<RelativeLayout, double> _measure;
        Constraint(Func<RelativeLayout, double> measure) { _measure = measure; }

        public static Constraint Constant(double size) => new Constraint(p => size);
        public static Constraint RelativeToParent(Func<RelativeLayout, double> measure) => new Constraint(measure);

        internal static Constraint FromMeasure(Func<RelativeLayout, double> measure) => new Constraint(measure);

        internal double Compute(RelativeLayout parent) => _measure(parent);
    }

    public enum ConstraintType { RelativeToParent, RelativeToView, Constant }

    /// <summary>The XAML form of a Constraint: {ConstraintExpression Type=RelativeToParent, Property=Width, Factor=1, Constant=-75}.</summary>
    public class ConstraintExpression : Xamarin.Forms.Xaml.IMarkupExtension
    {
        public ConstraintType Type { get; set; }
        public string Property { get; set; }
        public double Factor { get; set; } = 1;
        public double Constant { get; set; }
        public string ElementName { get; set; }

        static double Measure(VisualElement e, string property)
        {
            // Only X, Y and Height are told apart here: any other name, null included, reads
            // Width. Xamarin.Forms looks up the named View property instead.
            switch (property)
            {
                case "X": return e.X;
                case "Y": return e.Y;
                case "Height": return e.Height;
                default: return e.Width;
            }
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            double factor = Factor, constant = Constant;
            string property = Property;
            switch (Type)
            {
                case ConstraintType.Constant:
                    return Constraint.Constant(constant);
                case ConstraintType.RelativeToParent:
                    return Constraint.RelativeToParent(p => Measure(p, property) * factor + constant);
                default:
                    var target = (serviceProvider?.GetService(typeof(Xamarin.Forms.Xaml.IProvideValueTarget)) as Xamarin.Forms.Xaml.IProvideValueTarget)?.TargetObject as Element;
                    var name = ElementName;
                    return Constraint.FromMeasure(p =>
                    {
                        var view = (target?.FindByName(name) ?? p?.FindByName(name)) as VisualElement;
                        return view == null ? constant : Measure(view, property) * factor + constant;
                    });
            }
        }
    }

    public class RelativeLayout : Layout<View>
    {
        public static readonly BindableProperty XConstraintProperty = BindableProperty.CreateAttached("XConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty YConstraintProperty = BindableProperty.CreateAttached("YConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty WidthConstraintProperty = BindableProperty.CreateAttached("WidthConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty HeightConstraintProperty = BindableProperty.CreateAttached("HeightConstraint", typeof(Constraint), typeof(RelativeLayout), null);

        public static void SetXConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(XConstraintProperty, value);
        public static void SetYConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(YConstraintProperty, value);
        public static void SetWidthConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(WidthConstraintProperty, value);
        public static void SetHeightConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(HeightConstraintProperty, value);

        public new IRelativeList<View> Children => (IRelativeList<View>)base.Children;
        internal override ElementCollection<View> CreateChildren() => new RelativeElementCollection(this);

        public interface IRelativeList<T> : IList<T> where T : View
        {
            void Add(T view, Constraint xConstraint = null, Constraint yConstraint = null, Constraint widthConstraint = null, Constraint heightConstraint = null);
        }

        sealed class RelativeElementCollection : ElementCollection<View>, IRelativeList<View>
        {
            public RelativeElementCollection(RelativeLayout owner) : base(owner) { }

            public void Add(View view, Constraint xConstraint = null, Constraint yConstraint = null, Constraint widthConstraint = null, Constraint heightConstraint = null)
            {
                SetXConstraint(view, xConstraint);
                SetYConstraint(view, yConstraint);
                SetWidthConstraint(view, widthConstraint);
                SetHeightConstraint(view, heightConstraint);
                base.Add(view);
            }
        }
    }

    [ContentProperty(nameof(Content))]
    public class ContentView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView), null,
            propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class Frame : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Frame), Color.Default);
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(Frame), true);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(Frame), -1f);

        public Frame() { Padding = new Thickness(20); }

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
        public float CornerRadius { get => (float)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }

    [ContentProperty(nameof(Content))]
    public class ScrollView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ScrollView), null,
            propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(ScrollOrientation), typeof(ScrollView), ScrollOrientation.Vertical);

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public ScrollOrientation Orientation { get => (ScrollOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
    }
}
