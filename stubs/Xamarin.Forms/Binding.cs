// Stands in for Xamarin.Forms: bindings (path, converter, StringFormat, modes) evaluated on plain objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Xamarin.Forms
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding() { }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
            string stringFormat = null, object source = null)
        {
            // No check on path here; Xamarin.Forms throws ArgumentNullException for a null path
            // and ArgumentException for an empty or blank one.
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }
    }

    /// <summary>A binding applied to one target property: reads the source path, listens for changes, writes back in two-way mode.</summary>
    internal sealed class BindingExpression
    {
        readonly BindingBase _binding;
        readonly BindableObject _target;
        readonly BindableProperty _property;
        readonly List<KeyValuePair<INotifyPropertyChanged, string>> _listening = new List<KeyValuePair<INotifyPropertyChanged, string>>();
        object _source;
        bool _pushing;

        public BindingExpression(BindingBase binding, BindableObject target, BindableProperty property)
        {
            _binding = binding;
            _target = target;
            _property = property;
        }

        Binding B => _binding as Binding;

        public bool UsesContext => B == null || B.Source == null;

        public BindingMode EffectiveMode => _binding.Mode == BindingMode.Default ? _property.DefaultBindingMode : _binding.Mode;

        string[] Parts
        {
            get
            {
                var path = (B?.Path ?? ".").Trim();
                if (path.Length == 0 || path == ".") return new string[0];
                var list = new List<string>();
                foreach (var raw in path.Split('.'))
                {
                    var part = raw.Trim();
                    if (part.Length == 0) continue;
                    int br = part.IndexOf('[');
                    if (br > 0) { list.Add(part.Substring(0, br)); part = part.Substring(br); }
                    while (part.StartsWith("["))
                    {
                        int end = part.IndexOf(']');
                        if (end < 0) break;
                        list.Add(part.Substring(0, end + 1));
                        part = part.Substring(end + 1);
                    }
                    if (part.Length > 0) list.Add(part);
                }
                return list.ToArray();
            }
        }

        object CurrentSource()
        {
            if (!UsesContext) return B.Source;
            if (_property == BindableObject.BindingContextProperty) return _target.InheritedContext;
            return _target.BindingContext;
        }

        public void Apply()
        {
            Unlisten();
            _source = CurrentSource();
            var mode = EffectiveMode;
            if (mode == BindingMode.OneWayToSource) { PushToSource(); return; }
            bool ok = TryEvaluate(listen: mode != BindingMode.OneTime, out var value, out _, out _);
            object result;
            if (!ok) result = _property.DefaultValue;
            else
            {
                var b = B;
                if (b?.Converter != null)
                    value = b.Converter.Convert(value, _property.ReturnType, b.ConverterParameter, CultureInfo.CurrentUICulture);
                if (_binding.StringFormat != null && value != null)
                    value = string.Format(CultureInfo.CurrentCulture, _binding.StringFormat, value);
                result = value;
            }
            _target.SetValueCore(_property, result, ValueSource.Local, fromBinding: true);
        }

        public void Unapply()
        {
            Unlisten();
            _source = null;
        }

        void Unlisten()
        {
            foreach (var kv in _listening) kv.Key.PropertyChanged -= OnSourceChanged;
            _listening.Clear();
        }

        void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_pushing) return;
            foreach (var kv in _listening)
            {
                if (!ReferenceEquals(kv.Key, sender)) continue;
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == kv.Value || (kv.Value.StartsWith("[") && e.PropertyName == "Item[]"))
                {
                    Apply();
                    return;
                }
            }
        }

        /// <summary>Walks the path; owner/last part give the place to write back.</summary>
        bool TryEvaluate(bool listen, out object value, out object owner, out string lastPart)
        {
            owner = null;
            lastPart = null;
            value = _source;
            var parts = Parts;
            if (parts.Length == 0) return true; // a self binding applies even to a null context: its converter still runs, as in Forms
            object current = _source;
            for (int i = 0; i < parts.Length; i++)
            {
                if (current == null) { value = null; return false; }
                if (listen && current is INotifyPropertyChanged npc)
                {
                    npc.PropertyChanged += OnSourceChanged;
                    _listening.Add(new KeyValuePair<INotifyPropertyChanged, string>(npc, parts[i]));
                }
                owner = current;
                lastPart = parts[i];
                if (!TryGetMember(current, parts[i], out current)) { value = null; return false; }
            }
            value = current;
            return true;
        }

        static bool TryGetMember(object obj, string part, out object value)
        {
            value = null;
            if (part.StartsWith("["))
            {
                var index = part.Substring(1, part.Length - 2);
                if (obj is IList list && int.TryParse(index, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
                {
                    if (i < 0 || i >= list.Count) return false;
                    value = list[i];
                    return true;
                }
                if (obj is IDictionary dict) { value = dict.Contains(index) ? dict[index] : null; return true; }
                foreach (var pi in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    var ps = pi.GetIndexParameters();
                    if (ps.Length != 1) continue;
                    try
                    {
                        object key = ps[0].ParameterType == typeof(string) ? index : System.Convert.ChangeType(index, ps[0].ParameterType, CultureInfo.InvariantCulture);
                        value = pi.GetValue(obj, new[] { key });
                        return true;
                    }
                    catch (Exception) { }
                }
                return false;
            }
            var type = obj.GetType();
            var prop = FindProperty(type, part);
            if (prop != null)
            {
                try { value = prop.GetValue(obj); } catch (TargetInvocationException) { value = null; }
                return true;
            }
            // Public fields are bound here too, read here and written in PushToSource;
            // Xamarin.Forms binds only to properties.
            var field = type.GetField(part, BindingFlags.Public | BindingFlags.Instance);
            if (field != null) { value = field.GetValue(obj); return true; }
            return false;
        }

        static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        }

        public void PushToSource()
        {
            if (_pushing) return;
            if (_source == null) _source = CurrentSource();
            var parts = Parts;
            if (parts.Length == 0 || _source == null) return;
            object current = _source;
            for (int i = 0; i < parts.Length - 1; i++)
                if (current == null || !TryGetMember(current, parts[i], out current)) return;
            if (current == null) return;
            var last = parts[parts.Length - 1];
            var value = _target.GetValue(_property);
            _pushing = true;
            try
            {
                var prop = FindProperty(current.GetType(), last);
                Type destType = prop?.PropertyType;
                FieldInfo field = null;
                if (prop == null)
                {
                    field = current.GetType().GetField(last, BindingFlags.Public | BindingFlags.Instance);
                    destType = field?.FieldType;
                }
                if (destType == null) return;
                var b = B;
                if (b?.Converter != null)
                    value = b.Converter.ConvertBack(value, destType, b.ConverterParameter, CultureInfo.CurrentUICulture);
                if (!TryConvert(value, destType, out var converted)) return;
                if (prop != null && prop.CanWrite) prop.SetValue(current, converted);
                else field?.SetValue(current, converted);
            }
            catch (Exception) { }
            finally { _pushing = false; }
        }

        static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (value == null) return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
            if (type.IsInstanceOfType(value)) return true;
            var under = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (value is string s)
                {
                    if (under == typeof(string)) return true;
                    if (string.IsNullOrWhiteSpace(s))
                    {
                        if (Nullable.GetUnderlyingType(type) != null) { result = null; return true; }
                        return false;
                    }
                    if (under.IsEnum) { result = Enum.Parse(under, s, true); return true; }
                }
                if (under == typeof(string)) { result = System.Convert.ToString(value, CultureInfo.InvariantCulture); return true; }
                if (value is IConvertible) { result = System.Convert.ChangeType(value, under, CultureInfo.InvariantCulture); return true; }
            }
            catch (Exception) { }
            return false;
        }
    }
}
