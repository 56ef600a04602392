// Stands in for Xamarin.Forms: cells and ListView (rows realised from ItemsSource with ItemTemplate, selection and taps).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public abstract class Cell : Element
    {
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(Cell), true);

        ElementCollection<MenuItem> _contextActions;

        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public double Height { get; set; } = -1;
        public IList<MenuItem> ContextActions => _contextActions ?? (_contextActions = new ElementCollection<MenuItem>(this));

        public event EventHandler Appearing;
        public event EventHandler Disappearing;
        public event EventHandler Tapped;

        protected virtual void OnAppearing() => Appearing?.Invoke(this, EventArgs.Empty);
        protected virtual void OnDisappearing() => Disappearing?.Invoke(this, EventArgs.Empty);
        protected internal virtual void OnTapped() => Tapped?.Invoke(this, EventArgs.Empty);

        public void SendAppearing() => OnAppearing();
        public void SendDisappearing() => OnDisappearing();
    }

    [ContentProperty(nameof(View))]
    public class ViewCell : Cell
    {
        View _view;

        public View View
        {
            get => _view;
            set
            {
                if (ReferenceEquals(_view, value)) return;
                var old = _view;
                _view = value;
                ReplaceChild(old, value);
                OnPropertyChanged();
            }
        }
    }

    public class TextCell : Cell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextCell), null);
        public static readonly BindableProperty DetailProperty = BindableProperty.Create(nameof(Detail), typeof(string), typeof(TextCell), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TextCell), Color.Default);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Detail { get => (string)GetValue(DetailProperty); set => SetValue(DetailProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex) { SelectedItem = selectedItem; SelectedItemIndex = selectedItemIndex; }
        public object SelectedItem { get; }
        public int SelectedItemIndex { get; }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item, int itemIndex) { Group = group; Item = item; ItemIndex = itemIndex; }
        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public class ListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ListView), null,
            propertyChanged: (b, o, n) => ((ListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ListView), null,
            propertyChanged: (b, o, n) => ((ListView)b).RealizeRows());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ListView), null, BindingMode.OneWayToSource,
            propertyChanged: (b, o, n) => ((ListView)b).OnSelectedItemChanged(n));
        public static readonly BindableProperty HasUnevenRowsProperty = BindableProperty.Create(nameof(HasUnevenRows), typeof(bool), typeof(ListView), false);
        public static readonly BindableProperty RowHeightProperty = BindableProperty.Create(nameof(RowHeight), typeof(int), typeof(ListView), -1);
        public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create(nameof(SeparatorColor), typeof(Color), typeof(ListView), Color.Default);
        public static readonly BindableProperty SeparatorVisibilityProperty = BindableProperty.Create(nameof(SeparatorVisibility), typeof(SeparatorVisibility), typeof(ListView), SeparatorVisibility.Default);
        public static readonly BindableProperty IsPullToRefreshEnabledProperty = BindableProperty.Create(nameof(IsPullToRefreshEnabled), typeof(bool), typeof(ListView), false);
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(ListView), false, BindingMode.TwoWay);
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(object), typeof(ListView), null);

        readonly List<Cell> _rows = new List<Cell>();
        readonly List<object> _rowItems = new List<object>();

        public ListView() { }
        /// <summary>
        /// The strategy is only stored here and changes nothing about how rows are built, unlike
        /// Xamarin.Forms, where it governs cell reuse.
        /// </summary>
        public ListView(ListViewCachingStrategy strategy) { CachingStrategy = strategy; }

        public ListViewCachingStrategy CachingStrategy { get; private set; }
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public bool HasUnevenRows { get => (bool)GetValue(HasUnevenRowsProperty); set => SetValue(HasUnevenRowsProperty, value); }
        public int RowHeight { get => (int)GetValue(RowHeightProperty); set => SetValue(RowHeightProperty, value); }
        public Color SeparatorColor { get => (Color)GetValue(SeparatorColorProperty); set => SetValue(SeparatorColorProperty, value); }
        public SeparatorVisibility SeparatorVisibility { get => (SeparatorVisibility)GetValue(SeparatorVisibilityProperty); set => SetValue(SeparatorVisibilityProperty, value); }
        public bool IsPullToRefreshEnabled { get => (bool)GetValue(IsPullToRefreshEnabledProperty); set => SetValue(IsPullToRefreshEnabledProperty, value); }
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }

        /// <summary>The rows as realised from ItemsSource and ItemTemplate, in order.</summary>
        public IReadOnlyList<Cell> TemplatedItems => _rows;

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler Refreshing;

        void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldNcc) oldNcc.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newNcc) newNcc.CollectionChanged += OnCollectionChanged;
            RealizeRows();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // rows follow the collection one change at a time; anything unusual realises them all again
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewItems != null && e.NewStartingIndex >= 0 && e.NewStartingIndex <= _rows.Count:
                    int at = e.NewStartingIndex;
                    foreach (var item in e.NewItems) InsertRow(at++, item);
                    return;
                case NotifyCollectionChangedAction.Remove when e.OldItems != null && e.OldStartingIndex >= 0 && e.OldStartingIndex + e.OldItems.Count <= _rows.Count:
                    for (int i = 0; i < e.OldItems.Count; i++) RemoveRow(e.OldStartingIndex);
                    return;
                default:
                    RealizeRows();
                    return;
            }
        }

        void RealizeRows()
        {
            while (_rows.Count > 0) RemoveRow(_rows.Count - 1);
            var source = ItemsSource;
            if (source == null) return;
            foreach (var item in source) InsertRow(_rows.Count, item);
        }

        void InsertRow(int index, object item)
        {
            var content = ItemTemplate != null ? TemplateHelper.Realize(ItemTemplate, item) : new TextCell { Text = item?.ToString(), BindingContext = item };
            Cell cell = content as Cell;
            if (cell == null)
            {
                cell = new ViewCell { View = content as View };
                cell.BindingContext = item;
            }
            _rows.Insert(index, cell);
            _rowItems.Insert(index, item);
            InsertLogicalChildBefore(cell, index + 1 < _rows.Count ? _rows[index + 1] : null);
            // Appearing is raised here as soon as a row is built, so every item gets it at once.
            // In Xamarin.Forms the platform raises it as a cell comes into view, and Disappearing
            // below as it leaves.
            cell.SendAppearing();
        }

        void RemoveRow(int index)
        {
            var row = _rows[index];
            row.SendDisappearing();
            _rows.RemoveAt(index);
            _rowItems.RemoveAt(index);
            RemoveLogicalChild(row);
        }

        void OnSelectedItemChanged(object item)
        {
            ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(item, item == null ? -1 : _rowItems.IndexOf(item)));
        }

        /// <summary>The user tapped a row.</summary>
        public void NotifyRowTapped(int index, Cell cell = null)
        {
            if (index < 0 || index >= _rows.Count) throw new ArgumentOutOfRangeException(nameof(index));
            cell = cell ?? _rows[index];
            if (!IsEnabled || !cell.IsEnabled) return;
            var item = _rowItems[index];
            SelectedItem = item; // the same item again selects nothing new, as in Forms: only ItemTapped follows
            cell.OnTapped();
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, index));
        }

        public void BeginRefresh()
        {
            IsRefreshing = true;
            Refreshing?.Invoke(this, EventArgs.Empty);
        }
    }
}
