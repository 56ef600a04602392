// Stands in for Xamarin.Forms: common controls (Label, Button, Image, Entry, Editor, SearchBar, Switch, Picker, DatePicker, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
        public string OldTextValue { get; }
        public string NewTextValue { get; }
    }

    public class ToggledEventArgs : EventArgs
    {
        public ToggledEventArgs(bool value) { Value = value; }
        public bool Value { get; }
    }

    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(DateTime oldDate, DateTime newDate) { OldDate = oldDate; NewDate = newDate; }
        public DateTime OldDate { get; }
        public DateTime NewDate { get; }
    }

    /// <summary>
    /// Only four keyboards exist in this stub. Xamarin.Forms also offers Chat, Telephone, Url and
    /// Plain, and builds others through Keyboard.Create.
    /// </summary>
    public class Keyboard
    {
        readonly string _name;
        internal Keyboard(string name) { _name = name; }
        public static Keyboard Default { get; } = new Keyboard("Default");
        public static Keyboard Text { get; } = new Keyboard("Text");
        public static Keyboard Email { get; } = new Keyboard("Email");
        public static Keyboard Numeric { get; } = new Keyboard("Numeric");
        public override string ToString() => _name;
    }

    [ContentProperty(nameof(Text))]
    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label), Color.Default);
        /// <summary>
        /// The default font size is fixed at 14 in this stub, and the other controls here do the
        /// same. Xamarin.Forms defaults FontSize to -1 and derives a platform-dependent size from
        /// it.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Label), 14d);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Label), FontAttributes.None);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Label), null);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Label), TextAlignment.Start);
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(Label), TextAlignment.Start);
        public static readonly BindableProperty LineBreakModeProperty = BindableProperty.Create(nameof(LineBreakMode), typeof(LineBreakMode), typeof(Label), LineBreakMode.WordWrap);
        public static readonly BindableProperty TextDecorationsProperty = BindableProperty.Create(nameof(TextDecorations), typeof(TextDecorations), typeof(Label), TextDecorations.None);
        public static readonly BindableProperty TextTransformProperty = BindableProperty.Create(nameof(TextTransform), typeof(TextTransform), typeof(Label), TextTransform.Default);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Label), default(Thickness));
        public static readonly BindableProperty LineHeightProperty = BindableProperty.Create(nameof(LineHeight), typeof(double), typeof(Label), -1d);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
        public LineBreakMode LineBreakMode { get => (LineBreakMode)GetValue(LineBreakModeProperty); set => SetValue(LineBreakModeProperty, value); }
        public TextDecorations TextDecorations { get => (TextDecorations)GetValue(TextDecorationsProperty); set => SetValue(TextDecorationsProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public double LineHeight { get => (double)GetValue(LineHeightProperty); set => SetValue(LineHeightProperty, value); }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Button), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Button), 14d);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Button), FontAttributes.None);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Button), null);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Button), Color.Default);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(Button), -1d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(Button), -1);
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(Button), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Button), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Button), null);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Button), default(Thickness));
        public static readonly BindableProperty TextTransformProperty = BindableProperty.Create(nameof(TextTransform), typeof(TextTransform), typeof(Button), TextTransform.Default);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
        public FileImageSource Image { get => ImageSource as FileImageSource; set => ImageSource = value; }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }

        public event EventHandler Clicked;

        /// <summary>The user pressed the button.</summary>
        public void SendClicked()
        {
            if (!IsEnabled) return;
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ImageButton : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageButton), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ImageButton), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ImageButton), null);

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public event EventHandler Clicked;

        public void SendClicked()
        {
            if (!IsEnabled) return;
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(Image), null);

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    }

    public class InputView : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InputView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((InputView)b).OnTextChanged((string)o, (string)n));
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(InputView), Keyboard.Default);
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(InputView), int.MaxValue);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(InputView), false);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(InputView), null);
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(InputView), Color.Default);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(InputView), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(InputView), 14d);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(InputView), FontAttributes.None);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(InputView), null);
        public static readonly BindableProperty TextTransformProperty = BindableProperty.Create(nameof(TextTransform), typeof(TextTransform), typeof(InputView), TextTransform.Default);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public Color PlaceholderColor { get => (Color)GetValue(PlaceholderColorProperty); set => SetValue(PlaceholderColorProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        protected virtual void OnTextChanged(string oldValue, string newValue) => TextChanged?.Invoke(this, new TextChangedEventArgs(oldValue, newValue));
    }

    public class Entry : InputView
    {
        public new static readonly BindableProperty TextProperty = InputView.TextProperty;
        public new static readonly BindableProperty TextColorProperty = InputView.TextColorProperty;
        public new static readonly BindableProperty PlaceholderProperty = InputView.PlaceholderProperty;
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(Entry), false);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Entry), TextAlignment.Start);
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(Entry), TextAlignment.Center);
        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(Entry), ReturnType.Default);

        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }

        public event EventHandler Completed;

        /// <summary>The user pressed the keyboard's return key.</summary>
        public void SendCompleted()
        {
            if (!IsEnabled) return;
            // Only Completed is raised here. The Xamarin.Forms Entry also executes ReturnCommand
            // with ReturnCommandParameter when the return key is pressed.
            Completed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Editor : InputView
    {
        public new static readonly BindableProperty TextProperty = InputView.TextProperty;

        public event EventHandler Completed;

        public void SendCompleted()
        {
            if (IsEnabled) Completed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class SearchBar : InputView
    {
        public new static readonly BindableProperty TextProperty = InputView.TextProperty;

        public event EventHandler SearchButtonPressed;

        /// <summary>
        /// This only raises the event: it ignores IsEnabled and has no SearchCommand. The
        /// Xamarin.Forms SearchBar first executes SearchCommand with SearchCommandParameter when
        /// CanExecute allows it.
        /// </summary>
        public void OnSearchButtonPressed() => SearchButtonPressed?.Invoke(this, EventArgs.Empty);
    }

    public class Switch : View
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(Switch), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Switch)b).Toggled?.Invoke(b, new ToggledEventArgs((bool)n)));

        public bool IsToggled { get => (bool)GetValue(IsToggledProperty); set => SetValue(IsToggledProperty, value); }

        public event EventHandler<ToggledEventArgs> Toggled;
    }

    public class Picker : View
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Picker), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Picker), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Picker), 14d);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Picker), FontAttributes.None);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Picker), TextAlignment.Start);
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(Picker), null,
            propertyChanged: (b, o, n) => ((Picker)b).OnItemsSourceChanged((IList)o, (IList)n));
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1, BindingMode.TwoWay,
            coerceValue: (b, v) => ((Picker)b).ClampIndex((int)v),
            propertyChanged: (b, o, n) => ((Picker)b).OnSelectedIndexChanged());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(Picker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Picker)b).OnSelectedItemChanged(n));

        readonly ObservableCollection<string> _items = new ObservableCollection<string>();
        bool _syncing;

        public Picker()
        {
            _items.CollectionChanged += (s, e) =>
            {
                if (ItemsSource != null) return;
                var clamped = ClampIndex(SelectedIndex);
                if (clamped != SelectedIndex) SelectedIndex = clamped;
                else SyncSelectedItem();
            };
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        /// <summary>
        /// In this stub, Items can still be edited while ItemsSource is set, and the next
        /// ResetItems overwrites those edits. Xamarin.Forms locks Items while ItemsSource is set
        /// and throws InvalidOperationException on any change.
        /// </summary>
        public IList<string> Items => _items;
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        public event EventHandler SelectedIndexChanged;

        int ClampIndex(int index)
        {
            int count = ItemsSource?.Count ?? _items.Count;
            if (index < -1) return -1;
            if (index >= count) return count - 1;
            return index;
        }

        void OnItemsSourceChanged(IList oldValue, IList newValue)
        {
            if (oldValue is INotifyCollectionChanged oldNcc) oldNcc.CollectionChanged -= OnItemsSourceCollectionChanged;
            if (newValue is INotifyCollectionChanged newNcc) newNcc.CollectionChanged += OnItemsSourceCollectionChanged;
            if (newValue == null && oldValue != null) _items.Clear();
            else ResetItems();
        }

        void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => ResetItems();

        void ResetItems()
        {
            var source = ItemsSource;
            if (source == null) return;
            _items.Clear();
            foreach (var item in source) _items.Add(GetDisplayMember(item));
            var clamped = ClampIndex(SelectedIndex);
            if (clamped != SelectedIndex) SelectedIndex = clamped;
            else if (SelectedItem != null && source.IndexOf(SelectedItem) >= 0) SelectedIndex = source.IndexOf(SelectedItem);
            else SyncSelectedItem();
        }

        /// <summary>
        /// There is no ItemDisplayBinding in this stub, so every item is shown through its
        /// ToString() and a null item gives null. Xamarin.Forms applies ItemDisplayBinding when one
        /// is set.
        /// </summary>
        internal string GetDisplayMember(object item)
        {
            return item?.ToString();
        }

        void SyncSelectedItem()
        {
            _syncing = true;
            try
            {
                int i = SelectedIndex;
                object item = null;
                if (i >= 0)
                {
                    if (ItemsSource != null) item = i < ItemsSource.Count ? ItemsSource[i] : null;
                    else item = i < _items.Count ? _items[i] : null;
                }
                SelectedItem = item;
            }
            finally { _syncing = false; }
        }

        void OnSelectedIndexChanged()
        {
            SyncSelectedItem();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnSelectedItemChanged(object item)
        {
            if (_syncing) return;
            int index = ItemsSource != null ? ItemsSource.IndexOf(item) : (item is string s ? _items.IndexOf(s) : -1);
            if (index != SelectedIndex) SelectedIndex = index;
        }
    }

    public class DatePicker : View
    {
        /// <summary>
        /// The coercion here only drops the time of day. Xamarin.Forms also clamps Date between
        /// MinimumDate and MaximumDate, and this stub has neither property.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DatePicker), default(DateTime), BindingMode.TwoWay,
            coerceValue: (b, v) => ((DateTime)v).Date,
            propertyChanged: (b, o, n) => ((DatePicker)b).DateSelected?.Invoke(b, new DateChangedEventArgs((DateTime)o, (DateTime)n)),
            defaultValueCreator: b => DateTime.Today);
        public static readonly BindableProperty FormatProperty = BindableProperty.Create(nameof(Format), typeof(string), typeof(DatePicker), "d");
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(DatePicker), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(DatePicker), 14d);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(DatePicker), FontAttributes.None);

        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        public string Format { get => (string)GetValue(FormatProperty); set => SetValue(FormatProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }

        public event EventHandler<DateChangedEventArgs> DateSelected;
    }

    public class ActivityIndicator : View
    {
        public static readonly BindableProperty IsRunningProperty = BindableProperty.Create(nameof(IsRunning), typeof(bool), typeof(ActivityIndicator), false);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ActivityIndicator), Color.Default);

        public bool IsRunning { get => (bool)GetValue(IsRunningProperty); set => SetValue(IsRunningProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class BoxView : View
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(BoxView), Color.Default);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }
}
