// Stands in for Xamarin.Forms: Style, Setter and ResourceDictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms
{
    [ContentProperty(nameof(Value))]
    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty(nameof(Setters))]
    public sealed class Style
    {
        public Style(Type targetType) { TargetType = targetType; }

        public Type TargetType { get; }
        public IList<Setter> Setters { get; } = new List<Setter>();
        public Style BasedOn { get; set; }
        public bool ApplyToDerivedTypes { get; set; }
        public string Class { get; set; }

        IEnumerable<Setter> AllSetters()
        {
            var chain = new List<Style>();
            for (var s = this; s != null && !chain.Contains(s); s = s.BasedOn) chain.Add(s);
            chain.Reverse();
            return chain.SelectMany(s => s.Setters);
        }

        internal void Apply(BindableObject target)
        {
            foreach (var setter in AllSetters())
            {
                if (setter.Property == null) continue;
                if (setter.Value is BindingBase binding && setter.Property.ReturnType != typeof(BindingBase)) target.SetBinding(setter.Property, binding);
                else target.SetValueCore(setter.Property, setter.Value, ValueSource.Style, false);
            }
        }

        internal void UnApply(BindableObject target)
        {
            foreach (var setter in AllSetters())
            {
                if (setter.Property == null) continue;
                if (target.GetSource(setter.Property) == ValueSource.Style) target.ClearValue(setter.Property);
            }
        }
    }

    public class ResourceDictionary : IDictionary<string, object>
    {
        readonly Dictionary<string, object> _inner = new Dictionary<string, object>();

        public ICollection<ResourceDictionary> MergedDictionaries { get; } = new ObservableCollection<ResourceDictionary>();
        /// <summary>
        /// The Source URI is only stored here. Xamarin.Forms loads the XAML dictionary it names and
        /// merges it in.
        /// </summary>
        public Uri Source { get; set; }

        /// <summary>Raised when a key gets a new value, so that DynamicResource users can follow.</summary>
        internal event Action<string> ValueChanged;

        public void Add(string key, object value)
        {
            // A key that is already present is overwritten here, and ValueChanged is raised.
            // Xamarin.Forms throws ArgumentException when Add is given a key that already exists.
            _inner[key] = value;
            ValueChanged?.Invoke(key);
        }

        public void Add(Style style)
        {
            if (style?.TargetType == null) throw new ArgumentException("style must have a TargetType");
            _inner[style.TargetType.FullName] = style;
        }

        public void Add(ResourceDictionary mergedResourceDictionary) => MergedDictionaries.Add(mergedResourceDictionary);

        public object this[string key]
        {
            get
            {
                if (TryGetValue(key, out var v)) return v;
                throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            }
            set
            {
                _inner[key] = value;
                ValueChanged?.Invoke(key);
            }
        }

        public bool TryGetValue(string key, out object value)
        {
            if (key != null && _inner.TryGetValue(key, out value)) return true;
            foreach (var merged in MergedDictionaries.Reverse())
                if (merged != null && merged.TryGetValue(key, out value)) return true;
            value = null;
            return false;
        }

        public bool ContainsKey(string key) => TryGetValue(key, out _);
        public bool Remove(string key) => _inner.Remove(key);
        public void Clear() => _inner.Clear();
        public int Count => _inner.Count;
        public ICollection<string> Keys => _inner.Keys;
        public ICollection<object> Values => _inner.Values;
        public bool IsReadOnly => false;
        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);
        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)_inner).Contains(item);
        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, object>>)_inner).CopyTo(array, arrayIndex);
        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)_inner).Remove(item);
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _inner.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
