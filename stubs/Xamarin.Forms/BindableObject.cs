// Stands in for Xamarin.Forms: BindableObject and BindableProperty (plain objects, no rendering).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

    public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
    public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
    public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
    public delegate object CoerceValueDelegate(BindableObject bindable, object value);
    public delegate object CreateDefaultValueDelegate(BindableObject bindable);

    public sealed class BindableProperty
    {
        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        internal bool IsAttached { get; set; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; set; }
        internal BindingPropertyChangingDelegate PropertyChanging { get; set; }
        internal ValidateValueDelegate ValidateValue { get; set; }
        internal CoerceValueDelegate CoerceValue { get; set; }
        internal CreateDefaultValueDelegate DefaultValueCreator { get; set; }

        BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode)
        {
            // Unlike Xamarin.Forms, which throws on a null name or type and on a default value
            // that doesn't fit the return type, this stub checks no argument.
            PropertyName = propertyName;
            ReturnType = returnType;
            DeclaringType = declaringType;
            if (defaultValue == null && returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null)
                defaultValue = Activator.CreateInstance(returnType);
            DefaultValue = defaultValue;
            DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode;
        }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode)
            {
                ValidateValue = validateValue,
                PropertyChanged = propertyChanged,
                PropertyChanging = propertyChanging,
                CoerceValue = coerceValue,
                DefaultValueCreator = defaultValueCreator,
            };
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            var p = Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged, propertyChanging, coerceValue, defaultValueCreator);
            p.IsAttached = true;
            return p;
        }

        public override string ToString() => DeclaringType.Name + "." + PropertyName;
    }

    /// <summary>Where a property value came from; a higher source wins over a lower one.</summary>
    internal enum ValueSource { Default = 0, Inherited = 1, Style = 2, Dynamic = 3, Local = 4 }

    internal sealed class PropertySlot
    {
        public object Value;
        public ValueSource Source;
        public BindingExpression Binding;
        public string DynamicKey;
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject), null,
            propertyChanged: (b, o, n) => b.BindingContextChangedCore());

        readonly Dictionary<BindableProperty, PropertySlot> _slots = new Dictionary<BindableProperty, PropertySlot>();

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set => SetValue(BindingContextProperty, value);
        }

        internal PropertySlot GetSlot(BindableProperty property, bool create)
        {
            if (!_slots.TryGetValue(property, out var slot) && create)
            {
                slot = new PropertySlot { Value = DefaultOf(property), Source = ValueSource.Default };
                _slots[property] = slot;
            }
            return slot;
        }

        object DefaultOf(BindableProperty property)
        {
            if (property.DefaultValueCreator != null)
                return property.DefaultValueCreator(this);
            return property.DefaultValue;
        }

        internal IEnumerable<KeyValuePair<BindableProperty, PropertySlot>> Slots => _slots;

        public object GetValue(BindableProperty property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            if (_slots.TryGetValue(property, out var slot)) return slot.Value;
            if (property.DefaultValueCreator != null) return GetSlot(property, true).Value;
            return property.DefaultValue;
        }

        public void SetValue(BindableProperty property, object value)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            SetValueCore(property, value, ValueSource.Local, fromBinding: false);
        }

        public void ClearValue(BindableProperty property)
        {
            var slot = GetSlot(property, false);
            if (slot == null) return;
            slot.Source = ValueSource.Default;
            if (slot.Binding != null) { slot.Binding.Unapply(); slot.Binding = null; }
            SetStoredValue(property, slot, DefaultOf(property));
        }

        internal ValueSource GetSource(BindableProperty property) => GetSlot(property, false)?.Source ?? ValueSource.Default;

        /// <summary>Sets a value on behalf of a given source; returns false when a stronger source holds the property.</summary>
        internal bool SetValueCore(BindableProperty property, object value, ValueSource source, bool fromBinding)
        {
            var slot = GetSlot(property, true);
            if (source < slot.Source && !(source == ValueSource.Style && slot.Source == ValueSource.Style)) return false;
            if (property == BindingContextProperty && source != ValueSource.Inherited)
                slot.Source = ValueSource.Local;
            else if (source > slot.Source || source == ValueSource.Local)
                slot.Source = source;
            // A value that can't be converted is stored here as given; Xamarin.Forms logs a
            // warning and leaves the property unchanged.
            value = ConvertTo(value, property.ReturnType);
            if (property.ValidateValue != null && !property.ValidateValue(this, value))
                throw new ArgumentException("Value is an invalid value for " + property.PropertyName, nameof(value));
            if (property.CoerceValue != null) value = property.CoerceValue(this, value);
            SetStoredValue(property, slot, value);
            if (!fromBinding && slot.Binding != null)
            {
                var mode = slot.Binding.EffectiveMode;
                if (mode == BindingMode.TwoWay || mode == BindingMode.OneWayToSource)
                    slot.Binding.PushToSource();
                else if (source == ValueSource.Local)
                {
                    // a local value replaces a one-way binding, as in Forms
                    slot.Binding.Unapply();
                    slot.Binding = null;
                }
            }
            return true;
        }

        void SetStoredValue(BindableProperty property, PropertySlot slot, object value)
        {
            var old = slot.Value;
            if (Equals(old, value) && !(property == BindingContextProperty && !ReferenceEquals(old, value)))
            {
                slot.Value = value;
                return;
            }
            // Only the property's changing callback runs here; Xamarin.Forms also raises the
            // object's PropertyChanging event for the change.
            property.PropertyChanging?.Invoke(this, old, value);
            slot.Value = value;
            OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, old, value);
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || type == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            var under = Nullable.GetUnderlyingType(type) ?? type;
            if (under.IsInstanceOfType(value)) return value;
            try
            {
                if (under == typeof(string)) return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                if (under.IsEnum)
                {
                    if (value is string es) return Enum.Parse(under, es, true);
                    return Enum.ToObject(under, value);
                }
                if (under == typeof(ImageSource) && value is string s) return ImageSource.FromFile(s);
                if (value is string named)
                {
                    // named values: Color.Red, LayoutOptions.Center, Keyboard.Numeric, GridLength.Auto
                    var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase;
                    var field = under.GetField(named.Trim(), flags);
                    if (field != null && field.FieldType == under) return field.GetValue(null);
                    var prop = under.GetProperty(named.Trim(), flags);
                    if (prop != null && prop.PropertyType == under) return prop.GetValue(null);
                    if (under == typeof(Color)) return Color.FromHex(named);
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(under))
                {
                    if (value is string str && string.IsNullOrWhiteSpace(str) && under != typeof(string)) return Activator.CreateInstance(under);
                    return Convert.ChangeType(value, under, System.Globalization.CultureInfo.InvariantCulture);
                }
                var op = under.GetMethod("op_Implicit", new[] { value.GetType() });
                if (op != null && op.ReturnType == under) return op.Invoke(null, new[] { value });
            }
            catch (Exception) { }
            return value;
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (targetProperty == null) throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null) throw new ArgumentNullException(nameof(binding));
            var slot = GetSlot(targetProperty, true);
            slot.Binding?.Unapply();
            slot.Binding = new BindingExpression(binding, this, targetProperty);
            slot.Binding.Apply();
        }

        internal object InheritedContext;

        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            // A null bindable is ignored in this stub; in Xamarin.Forms the call throws.
            if (bindable == null) return;
            bindable.InheritedContext = value;
            var slot = bindable.GetSlot(BindingContextProperty, true);
            if (slot.Binding != null) { slot.Binding.Apply(); return; }
            if (slot.Source == ValueSource.Local) return;
            bindable.SetValueCore(BindingContextProperty, value, ValueSource.Inherited, false);
        }

        void BindingContextChangedCore()
        {
            foreach (var kv in new List<KeyValuePair<BindableProperty, PropertySlot>>(_slots))
                if (kv.Key != BindingContextProperty && kv.Value.Binding != null && kv.Value.Binding.UsesContext)
                    kv.Value.Binding.Apply();
            OnBindingContextChanged();
        }

        protected virtual void OnBindingContextChanged()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default,
            IValueConverter converter = null, string stringFormat = null)
        {
            self.SetBinding(targetProperty, new Binding(path, mode, converter, null, stringFormat));
        }
    }
}
