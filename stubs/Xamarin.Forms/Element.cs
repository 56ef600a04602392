// Stands in for Xamarin.Forms: Element, VisualElement and View (tree, BindingContext inheritance, names, resources, styles).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public class Element : BindableObject
    {
        public static readonly BindableProperty ClassIdProperty = BindableProperty.Create(nameof(ClassId), typeof(string), typeof(Element), null);
        public static readonly BindableProperty AutomationIdProperty = BindableProperty.Create(nameof(AutomationId), typeof(string), typeof(Element), null);

        Element _parent;
        readonly List<Element> _logicalChildren = new List<Element>();
        internal INameScope NameScopeInternal;

        public string ClassId { get => (string)GetValue(ClassIdProperty); set => SetValue(ClassIdProperty, value); }
        public string AutomationId { get => (string)GetValue(AutomationIdProperty); set => SetValue(AutomationIdProperty, value); }
        public string StyleId { get; set; }

        public Element Parent
        {
            get => _parent;
            set
            {
                if (ReferenceEquals(_parent, value)) return;
                _parent = value;
                if (value != null) SetInheritedBindingContext(this, value.BindingContext);
                if (value != null) ResourcesReachable();
                OnPropertyChanged();
            }
        }

        /// <summary>The elements this one holds (content, children, cells, toolbar items): what a viewer walks.</summary>
        public IReadOnlyList<Element> LogicalChildren => _logicalChildren;

        internal void AddLogicalChild(Element child)
        {
            if (child == null || _logicalChildren.Contains(child)) return;
            _logicalChildren.Add(child);
            child.Parent = this;
            ChildJoined(child);
        }

        /// <summary>A child joined an element already laid out: it gets its size now.</summary>
        internal virtual void ChildJoined(Element child) { }

        internal void InsertLogicalChild(int index, Element child)
        {
            if (child == null || _logicalChildren.Contains(child)) return;
            _logicalChildren.Insert(Math.Max(0, Math.Min(index, _logicalChildren.Count)), child);
            child.Parent = this;
            ChildJoined(child);
        }

        /// <summary>Adds a child just before a sibling already held (at the end when there is none).</summary>
        internal void InsertLogicalChildBefore(Element child, Element before)
        {
            int index = before == null ? -1 : _logicalChildren.IndexOf(before);
            if (index < 0) AddLogicalChild(child);
            else InsertLogicalChild(index, child);
        }

        internal void RemoveLogicalChild(Element child)
        {
            if (child == null || !_logicalChildren.Remove(child)) return;
            if (ReferenceEquals(child.Parent, this)) child.Parent = null;
        }

        internal void ReplaceChild(Element oldChild, Element newChild)
        {
            if (oldChild != null) RemoveLogicalChild(oldChild);
            if (newChild != null) AddLogicalChild(newChild);
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var child in _logicalChildren.ToList())
                SetInheritedBindingContext(child, BindingContext);
            base.OnBindingContextChanged();
        }

        #region names
        INameScope NearestNameScope()
        {
            for (var e = this; e != null; e = e.Parent)
                if (e.NameScopeInternal != null) return e.NameScopeInternal;
            return null;
        }

        public void RegisterName(string name, object scopedElement)
        {
            var scope = NearestNameScope();
            if (scope == null) NameScopeInternal = scope = new NameScope();
            scope.RegisterName(name, scopedElement);
            // as the XAML compiler does: a named element carries its name as StyleId
            if (scopedElement is Element named && named.StyleId == null) named.StyleId = name;
        }

        public object FindByName(string name) => NearestNameScope()?.FindByName(name);
        #endregion

        #region resources
        internal bool TryGetResource(string key, out object value)
        {
            for (var e = this; e != null; e = e.Parent)
            {
                if (e is VisualElement ve && ve.ResourcesOrNull != null && ve.ResourcesOrNull.TryGetValue(key, out value)) return true;
                if (e is Application app && app.ResourcesOrNull != null && app.ResourcesOrNull.TryGetValue(key, out value)) return true;
            }
            var current = Application.Current;
            if (current?.ResourcesOrNull != null && current.ResourcesOrNull.TryGetValue(key, out value)) return true;
            value = null;
            return false;
        }

        public void SetDynamicResource(BindableProperty property, string key)
        {
            var slot = GetSlot(property, true);
            slot.DynamicKey = key;
            if (TryGetResource(key, out var value)) SetValueCore(property, value, ValueSource.Dynamic, false);
        }

        /// <summary>A resource changed: every DynamicResource user of the key below this element takes the new value.</summary>
        internal void RefreshDynamicResource(string key)
        {
            foreach (var kv in Slots.ToList())
                if (kv.Value.DynamicKey == key && TryGetResource(key, out var value))
                    SetValueCore(kv.Key, value, ValueSource.Dynamic, false);
            foreach (var child in _logicalChildren.ToList())
                child.RefreshDynamicResource(key);
        }

        /// <summary>The element got a parent: it and everything below it may now reach more resources (the XAML tree is built bottom-up).</summary>
        void ResourcesReachable()
        {
            OnResourcesReachable();
            foreach (var child in _logicalChildren.ToList()) child.ResourcesReachable();
        }

        /// <summary>Dynamic resources and implicit styles are looked up again from where the element now is.</summary>
        internal virtual void OnResourcesReachable()
        {
            foreach (var kv in Slots.ToList())
                if (kv.Value.DynamicKey != null && TryGetResource(kv.Value.DynamicKey, out var value))
                    SetValueCore(kv.Key, value, ValueSource.Dynamic, false);
        }
        #endregion
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => (T)element.FindByName(name);
    }

    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused) { VisualElement = visualElement; IsFocused = isFocused; }
        public bool IsFocused { get; }
        public VisualElement VisualElement { get; }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumHeightRequestProperty = BindableProperty.Create(nameof(MinimumHeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumWidthRequestProperty = BindableProperty.Create(nameof(MinimumWidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty InputTransparentProperty = BindableProperty.Create(nameof(InputTransparent), typeof(bool), typeof(VisualElement), false);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create(nameof(Rotation), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(VisualElement), null,
            propertyChanged: (b, o, n) => ((VisualElement)b).OnStyleChanged((Style)o, (Style)n));
        public static readonly BindableProperty IsFocusedProperty = BindableProperty.Create(nameof(IsFocused), typeof(bool), typeof(VisualElement), false);
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty XProperty = BindableProperty.Create(nameof(X), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty YProperty = BindableProperty.Create(nameof(Y), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty FlowDirectionProperty = BindableProperty.Create(nameof(FlowDirection), typeof(FlowDirection), typeof(VisualElement), FlowDirection.MatchParent);

        ResourceDictionary _resources;
        Style _implicitStyle;
        IList<Behavior> _behaviors;

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public double MinimumHeightRequest { get => (double)GetValue(MinimumHeightRequestProperty); set => SetValue(MinimumHeightRequestProperty, value); }
        public double MinimumWidthRequest { get => (double)GetValue(MinimumWidthRequestProperty); set => SetValue(MinimumWidthRequestProperty, value); }
        public bool InputTransparent { get => (bool)GetValue(InputTransparentProperty); set => SetValue(InputTransparentProperty, value); }
        public double Rotation { get => (double)GetValue(RotationProperty); set => SetValue(RotationProperty, value); }
        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }
        public bool IsFocused => (bool)GetValue(IsFocusedProperty);
        public double Width => (double)GetValue(WidthProperty);
        public double Height => (double)GetValue(HeightProperty);
        public double X => (double)GetValue(XProperty);
        public double Y => (double)GetValue(YProperty);
        public FlowDirection FlowDirection { get => (FlowDirection)GetValue(FlowDirectionProperty); set => SetValue(FlowDirectionProperty, value); }

        public ResourceDictionary Resources
        {
            get
            {
                if (_resources == null) Resources = new ResourceDictionary();
                return _resources;
            }
            set
            {
                if (_resources != null) _resources.ValueChanged -= RefreshDynamicResource;
                _resources = value;
                if (_resources != null) _resources.ValueChanged += RefreshDynamicResource;
                OnPropertyChanged();
            }
        }
        internal ResourceDictionary ResourcesOrNull => _resources;

        public IList<Behavior> Behaviors => _behaviors ?? (_behaviors = new BehaviorCollection(this));

        /// <summary>
        /// A new proxy is built on every read here, while Xamarin.Forms keeps one proxy per
        /// element, so two reads do not give the same object.
        /// </summary>
        public INavigation Navigation => new NavigationProxy(this);

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;
        public event EventHandler SizeChanged;

        /// <summary>
        /// In this stub the element focuses itself, so Focused fires at once when it is enabled; in
        /// Xamarin.Forms Focus sends a request to the platform renderer, which decides whether
        /// focus moves.
        /// </summary>
        public bool Focus()
        {
            if (!IsEnabled) return false;
            if (IsFocused) return true;
            SetValue(IsFocusedProperty, true);
            Focused?.Invoke(this, new FocusEventArgs(this, true));
            return true;
        }

        public void Unfocus()
        {
            if (!IsFocused) return;
            SetValue(IsFocusedProperty, false);
            Unfocused?.Invoke(this, new FocusEventArgs(this, false));
        }

        /// <summary>Gives the element its place; there is no renderer, so a page is laid out once at a phone's size.</summary>
        public void Layout(Rectangle bounds)
        {
            bool changed = bounds.Width != Width || bounds.Height != Height;
            SetValue(XProperty, bounds.X);
            SetValue(YProperty, bounds.Y);
            SetValue(WidthProperty, bounds.Width);
            SetValue(HeightProperty, bounds.Height);
            if (changed)
            {
                OnSizeAllocated(bounds.Width, bounds.Height);
                SizeChanged?.Invoke(this, EventArgs.Empty);
                foreach (var child in LogicalChildren.OfType<VisualElement>().ToList())
                    LayoutChild(child);
            }
        }

        /// <summary>
        /// Each visual child gets the parent's full size, or its own WidthRequest/HeightRequest, at
        /// 0,0, ignoring margins, options, minimums and siblings; Xamarin.Forms layouts measure and
        /// arrange children instead. Example: in a 360 by 640 page, a child with HeightRequest 50
        /// gets 360 by 50.
        /// </summary>
        void LayoutChild(VisualElement child)
        {
            double w = child.WidthRequest > 0 ? child.WidthRequest : Width;
            double h = child.HeightRequest > 0 ? child.HeightRequest : Height;
            child.Layout(new Rectangle(0, 0, w, h));
        }

        internal override void ChildJoined(Element child)
        {
            // A child that joins a parent already laid out is sized at once by the rule in
            // LayoutChild, except a page, which stays unsized until something lays it out.
            if (Width > 0 && child is VisualElement ve && !(child is Page)) LayoutChild(ve);
        }

        protected virtual void OnSizeAllocated(double width, double height) { }

        #region styles
        void OnStyleChanged(Style oldStyle, Style newStyle)
        {
            (oldStyle ?? _implicitStyle)?.UnApply(this);
            if (newStyle != null) newStyle.Apply(this);
            else _implicitStyle?.Apply(this);
        }

        internal override void OnResourcesReachable()
        {
            base.OnResourcesReachable();
            Style nearest = null;
            for (var t = GetType(); t != null && t != typeof(Element); t = t.BaseType)
            {
                if (TryGetResource(t.FullName, out var found) && found is Style s && (t == GetType() || s.ApplyToDerivedTypes))
                {
                    nearest = s;
                    break;
                }
            }
            if (ReferenceEquals(nearest, _implicitStyle)) return;
            var old = _implicitStyle;
            _implicitStyle = nearest;
            if (Style == null)
            {
                old?.UnApply(this);
                nearest?.Apply(this);
            }
        }
        #endregion
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), default(Thickness));

        ObservableCollection<IGestureRecognizer> _gestureRecognizers;

        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }
        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }

        public IList<IGestureRecognizer> GestureRecognizers
        {
            get
            {
                if (_gestureRecognizers == null)
                {
                    _gestureRecognizers = new ObservableCollection<IGestureRecognizer>();
                    _gestureRecognizers.CollectionChanged += (s, e) =>
                    {
                        if (e.OldItems != null) foreach (var g in e.OldItems.OfType<Element>()) RemoveLogicalChild(g);
                        if (e.NewItems != null) foreach (var g in e.NewItems.OfType<Element>()) AddLogicalChild(g);
                    };
                }
                return _gestureRecognizers;
            }
        }
    }

    public abstract class Behavior : BindableObject
    {
        protected virtual void OnAttachedTo(BindableObject bindable) { }
        protected virtual void OnDetachingFrom(BindableObject bindable) { }
        /// <summary>
        /// AttachTo does no type check here: attaching a Behavior&lt;T&gt; to something that is not
        /// a T fails only at the cast in Behavior&lt;T&gt;, with InvalidCastException, where
        /// Xamarin.Forms throws InvalidOperationException first.
        /// </summary>
        internal void AttachTo(BindableObject bindable) => OnAttachedTo(bindable);
        internal void DetachFrom(BindableObject bindable) => OnDetachingFrom(bindable);
    }

    public abstract class Behavior<T> : Behavior where T : BindableObject
    {
        protected override void OnAttachedTo(BindableObject bindable) { base.OnAttachedTo(bindable); OnAttachedTo((T)bindable); }
        protected virtual void OnAttachedTo(T bindable) { }
        protected override void OnDetachingFrom(BindableObject bindable) { OnDetachingFrom((T)bindable); base.OnDetachingFrom(bindable); }
        protected virtual void OnDetachingFrom(T bindable) { }
    }

    internal sealed class BehaviorCollection : Collection<Behavior>
    {
        readonly BindableObject _owner;
        public BehaviorCollection(BindableObject owner) { _owner = owner; }
        protected override void InsertItem(int index, Behavior item) { base.InsertItem(index, item); item.AttachTo(_owner); }
        protected override void RemoveItem(int index) { this[index].DetachFrom(_owner); base.RemoveItem(index); }
        protected override void SetItem(int index, Behavior item) { this[index].DetachFrom(_owner); base.SetItem(index, item); item.AttachTo(_owner); }
        protected override void ClearItems() { foreach (var b in this) b.DetachFrom(_owner); base.ClearItems(); }
    }
}

namespace Xamarin.Forms.Internals
{
    public interface INameScope
    {
        object FindByName(string name);
        void RegisterName(string name, object scopedElement);
    }

    public class NameScope : INameScope
    {
        readonly Dictionary<string, object> _names = new Dictionary<string, object>();

        public object FindByName(string name) => name != null && _names.TryGetValue(name, out var o) ? o : null;

        /// <summary>
        /// Registering a name twice replaces the earlier entry here; Xamarin.Forms throws
        /// ArgumentException for a name already in the scope.
        /// </summary>
        public void RegisterName(string name, object scopedElement)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("name");
            _names[name] = scopedElement;
        }

        public static void SetNameScope(BindableObject bindable, INameScope value)
        {
            // Only an Element takes the scope in this stub; for any other BindableObject the call
            // is ignored, whereas Xamarin.Forms stores it as an attached property on any
            // BindableObject.
            if (bindable is Element e) e.NameScopeInternal = value;
        }
    }
}
