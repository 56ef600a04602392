// Stands in for Xamarin.Forms: pages (Page, ContentPage, NavigationPage, TabbedPage, CarouselPage, MasterDetailPage) and toolbar items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public class MenuItem : Element
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MenuItem), null);
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(MenuItem), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MenuItem), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MenuItem), null);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(MenuItem), true);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }
        public FileImageSource Icon { get => IconImageSource as FileImageSource; set => IconImageSource = value; }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }

        public event EventHandler Clicked;

        /// <summary>The user chose the item.</summary>
        public void Activate()
        {
            if (!IsEnabled) return;
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ToolbarItem : MenuItem
    {
        public ToolbarItem() { }

        public ToolbarItem(string name, string icon, Action activated, ToolbarItemOrder order = ToolbarItemOrder.Default, int priority = 0)
        {
            Text = name;
            if (!string.IsNullOrEmpty(icon)) IconImageSource = ImageSource.FromFile(icon);
            if (activated != null) Clicked += (s, e) => activated();
            Order = order;
            Priority = priority;
        }

        public ToolbarItemOrder Order { get; set; }
        public int Priority { get; set; }
    }

    public partial class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page), null);
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(Page), null);
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(Page), false);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Page), default(Thickness));

        ElementCollection<ToolbarItem> _toolbarItems;
        bool _hasAppeared;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }
        public FileImageSource Icon { get => IconImageSource as FileImageSource; set => IconImageSource = value; }
        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public IList<ToolbarItem> ToolbarItems => _toolbarItems ?? (_toolbarItems = new ElementCollection<ToolbarItem>(this));

        /// <summary>True while the page is on screen (between Appearing and Disappearing).</summary>
        public bool HasAppeared => _hasAppeared;

        public event EventHandler Appearing;
        public event EventHandler Disappearing;

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }

        /// <summary>Back was pressed; true when the page handled it.</summary>
        protected virtual bool OnBackButtonPressed()
        {
            var app = Parent as Application;
            if (app == null || ReferenceEquals(this, app.MainPage)) return false;
            if (app.ModalStackInternal.Contains(this))
            {
                app.PopModal(this);
                return true;
            }
            return false;
        }

        internal virtual IEnumerable<Page> VisibleChildPages => Enumerable.Empty<Page>();

        public void SendAppearing()
        {
            if (_hasAppeared) return;
            _hasAppeared = true;
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
            foreach (var child in VisibleChildPages.ToList()) child?.SendAppearing();
            // Xamarin.Forms leaves sizing to the platform renderer. This stub does the sizing
            // itself: a page that has no width yet is laid out at its parent's size, or at the
            // screen size if the parent has no width either.
            if (Width <= 0)
            {
                var holder = Parent as VisualElement;
                Layout(holder != null && holder.Width > 0 ? new Rectangle(0, 0, holder.Width, holder.Height) : new Rectangle(0, 0, Screen.Width, Screen.Height));
            }
        }

        public void SendDisappearing()
        {
            if (!_hasAppeared) return;
            foreach (var child in VisibleChildPages.ToList()) child?.SendDisappearing();
            _hasAppeared = false;
            OnDisappearing();
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        public Task DisplayAlert(string title, string message, string cancel) =>
            DialogRequests.Open(DialogKind.Alert, this, title, message, null, cancel, null, null).Task;

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel) =>
            DialogRequests.Open(DialogKind.Alert, this, title, message, accept, cancel, null, null).Task.ContinueWith(t => t.Result == accept && accept != null, TaskContinuationOptions.ExecuteSynchronously);

        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons) =>
            DialogRequests.Open(DialogKind.ActionSheet, this, title, null, null, cancel, destruction, buttons).Task;
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage), null,
            propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.CreateAttached("HasBackButton", typeof(bool), typeof(NavigationPage), true);

        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);
        public static void SetHasBackButton(Page page, bool value) => page.SetValue(HasBackButtonProperty, value);

        readonly List<Page> _stack = new List<Page>();

        public NavigationPage() { }
        public NavigationPage(Page root) { PushCore(root); }

        public Page CurrentPage => _stack.Count > 0 ? _stack[_stack.Count - 1] : null;
        public IReadOnlyList<Page> NavigationStack => _stack.ToList();

        internal override IEnumerable<Page> VisibleChildPages { get { if (CurrentPage != null) yield return CurrentPage; } }

        void PushCore(Page page)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            if (_stack.Contains(page)) throw new InvalidOperationException("Page must not already have a parent.");
            _stack.Add(page);
            AddLogicalChild(page);
        }

        public Task PushAsync(Page page) => PushAsync(page, true);

        /// <summary>
        /// The animated flag is ignored, the returned task is already complete, and no Pushed event
        /// is raised. Xamarin.Forms animates the push, completes the task afterwards and raises
        /// Pushed. PopAsync and PopToRootAsync below likewise raise neither Popped nor
        /// PoppedToRoot.
        /// </summary>
        public Task PushAsync(Page page, bool animated)
        {
            var previous = CurrentPage;
            PushCore(page);
            if (HasAppeared)
            {
                previous?.SendDisappearing();
                page.SendAppearing();
            }
            OnPropertyChanged(nameof(CurrentPage));
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync() => PopAsync(true);

        public Task<Page> PopAsync(bool animated)
        {
            if (_stack.Count <= 1) return Task.FromResult<Page>(null);
            var page = CurrentPage;
            if (HasAppeared) page.SendDisappearing();
            _stack.RemoveAt(_stack.Count - 1);
            RemoveLogicalChild(page);
            if (HasAppeared) CurrentPage?.SendAppearing();
            OnPropertyChanged(nameof(CurrentPage));
            return Task.FromResult(page);
        }

        public Task PopToRootAsync() => PopToRootAsync(true);

        public Task PopToRootAsync(bool animated)
        {
            if (_stack.Count <= 1) return Task.CompletedTask;
            var current = CurrentPage;
            if (HasAppeared) current.SendDisappearing();
            var removed = _stack.Skip(1).ToList();
            _stack.RemoveRange(1, _stack.Count - 1);
            foreach (var p in removed) RemoveLogicalChild(p);
            if (HasAppeared) CurrentPage?.SendAppearing();
            OnPropertyChanged(nameof(CurrentPage));
            return Task.CompletedTask;
        }

        internal void InsertPageBefore(Page page, Page before)
        {
            int index = _stack.IndexOf(before);
            if (index < 0) throw new ArgumentException("before must be a child of the NavigationPage", nameof(before));
            if (_stack.Contains(page)) throw new ArgumentException("Cannot insert page which is already in the navigation stack");
            _stack.Insert(index, page);
            InsertLogicalChildBefore(page, before);
        }

        internal void RemovePage(Page page)
        {
            // Removing the current page goes through PopAsync, which returns early when only the
            // root is left, so the root page stays and no error is raised. Xamarin.Forms throws
            // InvalidOperationException when asked to remove the root page while it is displayed.
            // A page that is not in the stack is also ignored here, where Xamarin.Forms throws
            // ArgumentException.
            if (ReferenceEquals(page, CurrentPage))
            {
                PopAsync(false);
                return;
            }
            if (_stack.Remove(page)) RemoveLogicalChild(page);
        }

        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage != null && CurrentPage.SendBackButtonPressed()) return true;
            if (_stack.Count > 1)
            {
                PopAsync();
                return true;
            }
            return base.OnBackButtonPressed();
        }
    }

    public abstract class MultiPage<T> : Page where T : Page
    {
        ElementCollection<T> _children;
        T _current;

        public IList<T> Children
        {
            get
            {
                if (_children == null)
                {
                    _children = new ElementCollection<T>(this);
                    _children.CollectionChanged += (s, e) =>
                    {
                        if (_current == null || !_children.Contains(_current)) CurrentPage = _children.FirstOrDefault();
                    };
                }
                return _children;
            }
        }

        public T CurrentPage
        {
            get => _current;
            set
            {
                if (ReferenceEquals(_current, value)) return;
                var old = _current;
                _current = value;
                if (HasAppeared)
                {
                    old?.SendDisappearing();
                    value?.SendAppearing();
                }
                OnPropertyChanged();
                OnCurrentPageChanged();
            }
        }

        public event EventHandler CurrentPageChanged;

        protected virtual void OnCurrentPageChanged() => CurrentPageChanged?.Invoke(this, EventArgs.Empty);

        internal override IEnumerable<Page> VisibleChildPages { get { if (_current != null) yield return _current; } }
    }

    [ContentProperty(nameof(Children))]
    public class TabbedPage : MultiPage<Page> { }

    [ContentProperty(nameof(Children))]
    public class CarouselPage : MultiPage<ContentPage> { }

    public class MasterDetailPage : Page
    {
        public static readonly BindableProperty IsPresentedProperty = BindableProperty.Create(nameof(IsPresented), typeof(bool), typeof(MasterDetailPage), false);
        public static readonly BindableProperty MasterBehaviorProperty = BindableProperty.Create(nameof(MasterBehavior), typeof(MasterBehavior), typeof(MasterDetailPage), MasterBehavior.Default);

        Page _master;
        Page _detail;

        public bool IsPresented { get => (bool)GetValue(IsPresentedProperty); set => SetValue(IsPresentedProperty, value); }
        public MasterBehavior MasterBehavior { get => (MasterBehavior)GetValue(MasterBehaviorProperty); set => SetValue(MasterBehaviorProperty, value); }

        public Page Master
        {
            get => _master;
            set
            {
                if (value != null && value.Title == null) throw new InvalidOperationException("Title property must be set on Master page");
                Swap(ref _master, value);
            }
        }

        public Page Detail
        {
            get => _detail;
            set => Swap(ref _detail, value);
        }

        void Swap(ref Page field, Page value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            if (ReferenceEquals(field, value)) return;
            var old = field;
            if (old != null && HasAppeared) old.SendDisappearing();
            field = value;
            ReplaceChild(old, value);
            if (value != null && HasAppeared) value.SendAppearing();
            OnPropertyChanged(name);
        }

        internal override IEnumerable<Page> VisibleChildPages
        {
            get
            {
                if (_master != null) yield return _master;
                if (_detail != null) yield return _detail;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (IsPresented && MasterBehavior != MasterBehavior.Split)
            {
                IsPresented = false;
                return true;
            }
            if (_detail != null && _detail.SendBackButtonPressed()) return true;
            return base.OnBackButtonPressed();
        }
    }
}
