// Stand-in for Xamarin.CustomControls.AccordionView (AccordionView, AccordionItemView, AccordionItemClickEventArgs): plain stacks; an item shows its sub-items while expanded and raises OnClick when tapped.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Xamarin.CustomControls
{
    public class AccordionItemClickEventArgs : EventArgs { }

    /// <summary>The accordion: a vertical stack of items with a border.</summary>
    public class AccordionView : StackLayout
    {
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(AccordionView), 1.0);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(AccordionView), 0.0);

        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public double CornerRadius { get => (double)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }

    /// <summary>An item: its header (Text) and, below it, its sub-items, shown while Expanded; a tap on the item or its header toggles Expanded when it has sub-items and raises OnClick.</summary>
    [ContentProperty(nameof(Items))]
    public class AccordionItemView : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(AccordionItemView), string.Empty);
        public static readonly BindableProperty IconTintColorProperty = BindableProperty.Create(nameof(IconTintColor), typeof(Color), typeof(AccordionItemView), Color.Default);
        public static readonly BindableProperty ExpandedProperty = BindableProperty.Create(nameof(Expanded), typeof(bool), typeof(AccordionItemView), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((AccordionItemView)b).body.IsVisible = (bool)n);

        readonly Label header;
        readonly StackLayout body;
        readonly ObservableCollection<View> items = new ObservableCollection<View>();

        public AccordionItemView()
        {
            Spacing = 0;
            header = new Label();
            header.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            body = new StackLayout { Spacing = 0, IsVisible = false };
            Children.Add(header);
            Children.Add(body);
            var itemTap = new TapGestureRecognizer();
            itemTap.Tapped += (s, e) => Click();
            GestureRecognizers.Add(itemTap);
            var headerTap = new TapGestureRecognizer();
            headerTap.Tapped += (s, e) => Click();
            header.GestureRecognizers.Add(headerTap);
            items.CollectionChanged += Items_CollectionChanged;
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color IconTintColor { get => (Color)GetValue(IconTintColorProperty); set => SetValue(IconTintColorProperty, value); }
        public bool Expanded { get => (bool)GetValue(ExpandedProperty); set => SetValue(ExpandedProperty, value); }

        /// <summary>The sub-items (shown below the header while Expanded).</summary>
        public IList<View> Items => items;

        /// <summary>The header label that shows Text.</summary>
        public Label Header => header;

        public event EventHandler<AccordionItemClickEventArgs> OnClick;

        /// <summary>The user taps the item's header.</summary>
        public void Click()
        {
            if (items.Count > 0) Expanded = !Expanded;
            OnClick?.Invoke(this, new AccordionItemClickEventArgs());
        }

        void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                body.Children.Clear();
                return;
            }
            if (e.OldItems != null)
                foreach (View view in e.OldItems) body.Children.Remove(view);
            if (e.NewItems != null)
            {
                int index = e.NewStartingIndex;
                foreach (View view in e.NewItems)
                {
                    if (index >= 0 && index <= body.Children.Count) body.Children.Insert(index++, view);
                    else body.Children.Add(view);
                }
            }
        }
    }
}
