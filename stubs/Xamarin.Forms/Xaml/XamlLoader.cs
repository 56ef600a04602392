// Stands in for Xamarin.Forms.Xaml's run-time XAML reader: builds an element tree from XAML by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    internal sealed class XamlLoader
    {
        internal const string FormsUri = "http://xamarin.com/schemas/2014/forms";
        internal const string XUri = "http://schemas.microsoft.com/winfx/2009/xaml";
        internal const string XUri2006 = "http://schemas.microsoft.com/winfx/2006/xaml";

        static readonly bool traceOn = Environment.GetEnvironmentVariable("XAML_TRACE") == "1";
        internal static void Trace(string message)
        {
            System.Diagnostics.Debug.WriteLine("[xaml] " + message);
            if (traceOn) Console.Error.WriteLine("[xaml] " + message);
        }

        /// <summary>Marks a value that is not to be set (OnPlatform without a value for this platform).</summary>
        internal static readonly object Skip = new object();

        sealed class DynamicKey { public string Key; }
        sealed class DeferException : Exception { }

        readonly Assembly asm;
        readonly object root;                      // owner of the event handlers
        readonly List<object> stack;               // objects being built, outermost first (for StaticResource)
        readonly Dictionary<string, object> names = new Dictionary<string, object>();
        readonly List<Action> deferred = new List<Action>();
        XamlLoader parent;                         // the page's loader, for a DataTemplate's x:Reference
        bool final;

        internal XamlLoader(Assembly asm, object root, List<object> outer = null)
        {
            this.asm = asm;
            this.root = root;
            stack = outer != null ? new List<object>(outer) : new List<object>();
        }

        internal void Load(XElement element)
        {
            Apply(element, root);
            Finish(root as Element);
        }

        void Finish(Element scope)
        {
            final = true;
            foreach (var d in deferred) d();
            deferred.Clear();
            if (scope == null) return;
            foreach (var kv in names)
                try { scope.RegisterName(kv.Key, kv.Value); } catch (Exception e) { Trace("RegisterName " + kv.Key + ": " + e.Message); }
        }

        static bool IsX(string ns) => ns == XUri || ns == XUri2006;
        static bool IsPropertyElement(XElement e) => e.Name.LocalName.IndexOf('.') > 0;
        static string XAttr(XElement e, string name) => (string)e.Attribute(XName.Get(name, XUri)) ?? (string)e.Attribute(XName.Get(name, XUri2006));

        #region objects

        object Create(XElement e)
        {
            var ns = e.Name.NamespaceName;
            var ln = e.Name.LocalName;
            if (IsX(ns)) return CreateIntrinsic(e);
            if (ns == FormsUri)
            {
                switch (ln)
                {
                    // OnPlatform always resolves for "Android" in this stub. Xamarin.Forms picks
                    // the value for Device.RuntimePlatform, the platform the app is running on.
                    case "OnPlatform": return OnValue(e, "Android");
                    // OnIdiom always resolves for "Phone" in this stub. Xamarin.Forms uses
                    // Device.Idiom, the current device's idiom.
                    case "OnIdiom": return OnValue(e, "Phone");
                    case "DataTemplate": return Template(e);
                    case "StaticResource": return Lookup((string)e.Attribute("Key"));
                }
            }
            var type = ResolveType(ns, ln, TypeArgs(e));
            // An element whose type cannot be found is traced and yields null, so building carries
            // on without it. Xamarin.Forms throws a XamlParseException instead.
            if (type == null) { Trace("unknown element " + e.Name); return null; }
            object obj;
            var args = e.Element(XName.Get("Arguments", XUri)) ?? e.Element(XName.Get("Arguments", XUri2006));
            if (args != null) obj = CreateWithArguments(type, args.Elements().Select(Create).ToList());
            else if (type == typeof(Style)) obj = new Style(ResolveTypeValue((string)e.Attribute("TargetType"), e));
            else if (!e.HasElements && !e.Attributes().Any(a => a.Name.Namespace == XNamespace.None) && !string.IsNullOrWhiteSpace(e.Value)
                     && ContentPropertyName(type) == null)
                return Converter.Convert(e.Value.Trim(), type, null, e, this); // <Color x:Key="k">Maroon</Color>
            else obj = Activator.CreateInstance(type, true);
            Apply(e, obj);
            if (obj is IMarkupExtension me) return me.ProvideValue(new ValueTargetProvider(null, null));
            return obj;
        }

        static object CreateWithArguments(Type type, List<object> values)
        {
            foreach (var ctor in type.GetConstructors())
            {
                var ps = ctor.GetParameters();
                if (ps.Length != values.Count) continue;
                try { return ctor.Invoke(ps.Select((p, i) => Converter.Convert(values[i], p.ParameterType, null)).ToArray()); }
                catch (Exception) { }
            }
            Trace("no constructor of " + type + " takes " + values.Count + " arguments");
            return Activator.CreateInstance(type, true);
        }

        object CreateIntrinsic(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "Null": return null;
                case "Array":
                    {
                        var t = ResolveTypeValue(e.Attribute("Type")?.Value, e) ?? typeof(object);
                        var items = e.Elements().Select(Create).ToList();
                        var array = Array.CreateInstance(t, items.Count);
                        for (int i = 0; i < items.Count; i++) array.SetValue(Converter.Convert(items[i], t, null), i);
                        return array;
                    }
                case "Static": return StaticMember((string)e.Attribute("Member"), e);
                case "Reference": return Reference((string)e.Attribute("Name"));
                case "Type": return ResolveTypeName((string)e.Attribute("TypeName"), e);
            }
            var type = ResolveType(e.Name.NamespaceName, e.Name.LocalName, null);
            if (type == null) { Trace("unknown element " + e.Name); return null; }
            return Converter.Convert(e.Value.Trim(), type, null);
        }

        object OnValue(XElement e, string platform)
        {
            var targs = TypeArgs(e);
            var t = targs != null && targs.Length == 1 ? targs[0] : typeof(object);
            object raw = e.Attribute(platform)?.Value;
            if (raw == null)
                foreach (var on in e.Elements(XName.Get("On", FormsUri)))
                {
                    var ps = ((string)on.Attribute("Platform") ?? "").Split(',').Select(s => s.Trim());
                    if (!ps.Contains(platform)) continue;
                    raw = on.Attribute("Value")?.Value;
                    if (raw == null)
                    {
                        var child = on.Elements().FirstOrDefault(c => !IsPropertyElement(c)) ?? on.Elements().FirstOrDefault()?.Elements().FirstOrDefault();
                        raw = child != null ? Create(child) : on.Value.Trim();
                    }
                    break;
                }
            if (raw == null) raw = e.Attribute("Default")?.Value;
            if (raw == null) return Skip;
            var value = raw is string s ? EvaluateAttribute(s, e, null, null) : raw;
            return value is string || value == null ? Converter.Convert(value, t, null, e, this) : value;
        }

        object Template(XElement e)
        {
            var content = e.Elements().FirstOrDefault(c => !IsPropertyElement(c) && !IsX(c.Name.NamespaceName));
            if (content == null) return new DataTemplate();
            var outer = new List<object>(stack);
            return new DataTemplate(() =>
            {
                var loader = new XamlLoader(asm, root, outer) { parent = this };
                var obj = loader.Create(content);
                loader.Finish(obj as Element);
                return obj;
            });
        }

        void Register(string name, object obj)
        {
            if (string.IsNullOrWhiteSpace(name)) return;
            names[name.Trim()] = obj;
        }

        object Reference(string name)
        {
            for (var l = this; l != null; l = l.parent)
                if (name != null && l.names.TryGetValue(name.Trim(), out var v)) return v;
            if (!final) throw new DeferException();
            // An x:Reference name that is still missing after all deferred work gives null here.
            // Xamarin.Forms's ReferenceExtension throws a XamlParseException.
            Trace("x:Reference " + name + " not found");
            return null;
        }

        object Lookup(string key)
        {
            if (key == null) return null;
            key = key.Trim();
            for (int i = stack.Count - 1; i >= 0; i--)
            {
                var rd = stack[i] as ResourceDictionary ?? (stack[i] is Element el ? ResourcesOf(el) : null);
                if (rd != null && rd.TryGetValue(key, out var v)) return v;
            }
            var app = Application.Current;
            if (app != null && app.Resources != null && app.Resources.TryGetValue(key, out var av)) return av;
            // A StaticResource key found in no dictionary gives null, and the member is then set
            // to null or converted from null. Xamarin.Forms throws a XamlParseException for a
            // missing key.
            Trace("StaticResource " + key + " not found");
            return null;
        }

        static ResourceDictionary ResourcesOf(object o)
        {
            var p = FindProperty(o.GetType(), "Resources");
            if (p == null || !typeof(ResourceDictionary).IsAssignableFrom(p.PropertyType) || p.GetIndexParameters().Length > 0) return null;
            try { return p.GetValue(o) as ResourceDictionary; } catch (Exception) { return null; }
        }

        #endregion

        #region applying attributes and children

        void Apply(XElement e, object obj)
        {
            if (obj == null) return;
            stack.Add(obj);
            try
            {
                Register(XAttr(e, "Name"), obj);
                var children = e.Elements().Where(c => !(IsX(c.Name.NamespaceName) && c.Name.LocalName == "Arguments")).ToList();
                foreach (var c in children)
                    if (IsPropertyElement(c) && c.Name.LocalName.EndsWith(".Resources"))
                        Guard(c.Name.LocalName, () => ApplyPropertyElement(obj, c));

                var attrs = e.Attributes().Where(a => !a.IsNamespaceDeclaration).OrderBy(a => a.Name.LocalName == "Property" ? 0 : 1).ToList();
                foreach (var a in attrs)
                {
                    var ans = a.Name.NamespaceName;
                    if (ans.Length > 0 && (IsX(ans) || a.Name.LocalName.IndexOf('.') < 0)) continue; // x:Name, x:Key, mc:Ignorable, ...
                    if (obj is Style && a.Name.LocalName == "TargetType") continue;
                    var attr = a;
                    Action set = () => SetMember(obj, e, ans.Length > 0 ? ans : null, attr.Name.LocalName, attr.Value, true);
                    Guard(a.Name.LocalName, () =>
                    {
                        try { set(); }
                        catch (DeferException) { Defer(attr.Name.LocalName, set); }
                    });
                }

                var content = new List<object>();
                foreach (var c in children)
                {
                    if (IsPropertyElement(c))
                    {
                        if (!c.Name.LocalName.EndsWith(".Resources")) Guard(c.Name.LocalName, () => ApplyPropertyElement(obj, c));
                        continue;
                    }
                    object value = null;
                    Guard(c.Name.LocalName, () => value = Create(c));
                    if (value == Skip) continue;
                    if (obj is ResourceDictionary rd) Guard(c.Name.LocalName, () => AddResource(rd, XAttr(c, "Key"), value));
                    else content.Add(value);
                }
                if (children.Count == 0 && !string.IsNullOrWhiteSpace(e.Value) && !(obj is ResourceDictionary)) content.Add(e.Value.Trim());
                if (content.Count > 0)
                {
                    var cp = ContentPropertyName(obj.GetType());
                    if (cp != null) Guard(cp, () => AssignItems(obj, e, cp, content));
                    else foreach (var item in content) if (!AddToCollection(obj, item)) Trace("no content property on " + obj.GetType());
                }
            }
            finally { stack.RemoveAt(stack.Count - 1); }
        }

        /// <summary>Runs the action once every element is built (an x:Reference to a later element), with the resource stack of now.</summary>
        void Defer(string what, Action action)
        {
            var snapshot = new List<object>(stack);
            deferred.Add(() =>
            {
                var saved = new List<object>(stack);
                stack.Clear(); stack.AddRange(snapshot);
                try { Guard(what, action); }
                finally { stack.Clear(); stack.AddRange(saved); }
            });
        }

        /// <summary>
        /// Every exception raised while building one child, attribute or property element is caught
        /// and only traced, so loading goes on with that part left out. In Xamarin.Forms, errors
        /// such as XamlParseException propagate out of LoadFromXaml.
        /// </summary>
        void Guard(string what, Action action)
        {
            try { action(); }
            catch (DeferException) { Trace(what + ": x:Reference to an element not built yet"); }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                Trace(what + ": " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        static void AddResource(ResourceDictionary rd, string key, object value)
        {
            if (key != null) rd[key.Trim()] = value;
            else if (value is Style st) rd.Add(st);
            else if (value is ResourceDictionary merged) rd.MergedDictionaries.Add(merged);
            else Trace("resource without x:Key: " + value);
        }

        void ApplyPropertyElement(object obj, XElement c)
        {
            var ln = c.Name.LocalName;
            var dot = ln.LastIndexOf('.');
            var owner = ResolveType(c.Name.NamespaceName, ln.Substring(0, dot), null);
            var prop = ln.Substring(dot + 1);
            var elements = c.Elements().ToList();
            if (owner != null && IsAttached(owner, prop, obj) && !(obj is Setter || obj is Style))
            {
                // attached property element, e.g. <Grid.Row>1</Grid.Row>
                var v = elements.Count > 0 ? Create(elements[0]) : c.Value.Trim();
                SetAttached(obj, c, owner, prop, v, elements.Count == 0);
                return;
            }
            var clr = FindProperty(obj.GetType(), prop);
            var ptype = FindBindable(obj.GetType(), prop)?.ReturnType ?? clr?.PropertyType;
            if (ptype != null && typeof(ResourceDictionary).IsAssignableFrom(ptype)
                && !(elements.Count == 1 && elements[0].Name.LocalName == "ResourceDictionary" && elements[0].Name.NamespaceName == FormsUri))
            {
                var rd = clr?.GetValue(obj) as ResourceDictionary;
                if (rd == null) { rd = new ResourceDictionary(); SetMember(obj, c, null, prop, rd, false); }
                stack.Add(rd);
                try
                {
                    foreach (var el in elements)
                    {
                        object value = null;
                        Guard(el.Name.LocalName, () => value = Create(el));
                        if (value != Skip) Guard(el.Name.LocalName, () => AddResource(rd, XAttr(el, "Key"), value));
                    }
                }
                finally { stack.RemoveAt(stack.Count - 1); }
                return;
            }
            if (elements.Count == 0)
            {
                if (!string.IsNullOrWhiteSpace(c.Value)) SetMember(obj, c, null, prop, c.Value.Trim(), true);
                return;
            }
            var items = new List<object>();
            foreach (var el in elements)
            {
                object v = null;
                Guard(el.Name.LocalName, () => v = Create(el));
                if (v != Skip) items.Add(v);
            }
            AssignItems(obj, c, prop, items);
        }

        /// <summary>Sets a single value onto a property, or adds the items to the collection the property holds.</summary>
        void AssignItems(object obj, XElement ctx, string prop, List<object> items)
        {
            if (items.Count == 0) return;
            var clr = FindProperty(obj.GetType(), prop);
            var ptype = FindBindable(obj.GetType(), prop)?.ReturnType ?? clr?.PropertyType;
            object current = null;
            if (clr != null && clr.GetMethod != null && clr.GetIndexParameters().Length == 0)
                try { current = clr.GetValue(obj); } catch (Exception) { }
            bool isCollection = current != null && !(current is string) && HasAdd(current);
            if (items.Count == 1 && (!isCollection || ptype == null || ptype.IsInstanceOfType(items[0])))
            {
                SetMember(obj, ctx, null, prop, items[0], false);
                return;
            }
            if (!isCollection && ptype != null && !ptype.IsInterface && !ptype.IsAbstract && ptype.GetConstructor(Type.EmptyTypes) != null && clr?.SetMethod != null)
            {
                current = Activator.CreateInstance(ptype);
                clr.SetValue(obj, current);
                isCollection = HasAdd(current);
            }
            if (!isCollection) { SetMember(obj, ctx, null, prop, items[items.Count - 1], false); return; }
            foreach (var item in items)
                if (!AddToCollection(current, item)) Trace("cannot add " + item + " to " + obj.GetType().Name + "." + prop);
        }

        static bool HasAdd(object collection) => collection is IList || collection.GetType().GetMethods().Any(m => m.Name == "Add" && m.GetParameters().Length == 1);

        static bool AddToCollection(object collection, object item)
        {
            if (item == null) return true; // an element that could not be built was already reported
            foreach (var m in collection.GetType().GetMethods().Where(m => m.Name == "Add" && m.GetParameters().Length == 1))
            {
                var pt = m.GetParameters()[0].ParameterType;
                if (item != null && !pt.IsInstanceOfType(item)) continue;
                m.Invoke(collection, new[] { item });
                return true;
            }
            if (collection is IList list) { list.Add(item); return true; }
            return false;
        }

        static string ContentPropertyName(Type type) => contentProperties.GetOrAdd(type, ContentPropertyNameCore);

        static string ContentPropertyNameCore(Type t)
        {
            for (; t != null; t = t.BaseType)
            {
                var a = t.GetCustomAttributes(false).FirstOrDefault(x => x.GetType().Name == "ContentPropertyAttribute");
                if (a != null) return a.GetType().GetProperty("Name")?.GetValue(a) as string;
            }
            return null;
        }

        #endregion

        #region members

        /// <summary>Sets one attribute or property-element value. <paramref name="raw"/> is an attribute string when <paramref name="fromAttribute"/>.</summary>
        void SetMember(object obj, XElement ctx, string ns, string name, object raw, bool fromAttribute)
        {
            var dot = name.LastIndexOf('.');
            if (dot > 0)
            {
                var owner = ResolveType(ns ?? ctx.GetDefaultNamespace().NamespaceName, name.Substring(0, dot), null);
                var prop = name.Substring(dot + 1);
                if (owner == null) { Trace("unknown owner type in " + name); return; }
                if (IsAttached(owner, prop, obj)) { SetAttached(obj, ctx, owner, prop, raw, fromAttribute); return; }
                name = prop;
            }
            var type = obj.GetType();
            if (fromAttribute && raw is string handler && !handler.StartsWith("{"))
            {
                var ev = type.GetEvent(name);
                if (ev != null) { BindEvent(obj, ev, handler.Trim()); return; }
            }
            if (obj is Setter setter && name == "Property" && raw is string pname)
            {
                setter.Property = SetterProperty(pname.Trim(), ctx);
                return;
            }
            var bp = FindBindable(type, name);
            var clr = FindProperty(type, name);
            var value = fromAttribute && raw is string s ? EvaluateAttribute(s, ctx, obj, name) : raw;
            if (value == Skip) return;
            if (value is BindingBase binding)
            {
                bool takesBinding = clr != null && clr.SetMethod != null && (typeof(BindingBase).IsAssignableFrom(clr.PropertyType) || obj is Setter);
                if (takesBinding) { clr.SetValue(obj, binding); return; }
                if (bp != null && obj is BindableObject bo) { bo.SetBinding(bp, binding); return; }
            }
            if (value is DynamicKey dk)
            {
                if (bp != null && obj is Element el) { el.SetDynamicResource(bp, dk.Key); return; }
                value = Lookup(dk.Key);
            }
            Type target = bp?.ReturnType ?? clr?.PropertyType;
            if (obj is Setter st && name == "Value" && st.Property != null) target = st.Property.ReturnType;
            if (clr != null && clr.SetMethod != null && clr.GetIndexParameters().Length == 0)
            {
                clr.SetValue(obj, Converter.Convert(value, obj is Setter && target != null ? target : clr.PropertyType, obj, ctx, this));
                return;
            }
            if (bp != null && obj is BindableObject b2)
            {
                b2.SetValue(bp, Converter.Convert(value, bp.ReturnType, obj, ctx, this));
                return;
            }
            if (clr != null && value is IEnumerable items && !(value is string))
            {
                var current = clr.GetValue(obj);
                if (current != null && HasAdd(current)) { foreach (var i in items) AddToCollection(current, i); return; }
            }
            // A member name matching no settable CLR or bindable property is traced and ignored.
            // Xamarin.Forms reports this as a XamlParseException.
            Trace("no settable property " + type.Name + "." + name);
        }

        /// <summary>Owner.Prop is attached (Grid.Row) unless the object has a CLR property Prop itself (ContentPage.Resources, also on a look-alike page).</summary>
        static bool IsAttached(Type owner, string prop, object obj)
        {
            if (FindProperty(obj.GetType(), prop) != null) return false;
            return owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Any(m => m.Name == "Set" + prop)
                || !owner.IsInstanceOfType(obj);
        }

        void SetAttached(object obj, XElement ctx, Type owner, string prop, object raw, bool fromAttribute)
        {
            var value = fromAttribute && raw is string s ? EvaluateAttribute(s, ctx, obj, prop) : raw;
            if (value == Skip) return;
            var bp = FindBindable(owner, prop);
            if (value is BindingBase binding && bp != null && obj is BindableObject bo) { bo.SetBinding(bp, binding); return; }
            if (value is DynamicKey dk)
            {
                if (bp != null && obj is Element el) { el.SetDynamicResource(bp, dk.Key); return; }
                value = Lookup(dk.Key);
            }
            var setter = owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .FirstOrDefault(m => m.Name == "Set" + prop && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType.IsInstanceOfType(obj));
            if (setter != null)
            {
                setter.Invoke(null, new[] { obj, Converter.Convert(value, setter.GetParameters()[1].ParameterType, obj, ctx, this) });
                return;
            }
            if (bp != null && obj is BindableObject b2) { b2.SetValue(bp, Converter.Convert(value, bp.ReturnType, obj, ctx, this)); return; }
            Trace("no attached property " + owner.Name + "." + prop);
        }

        BindableProperty SetterProperty(string name, XElement ctx)
        {
            var dot = name.LastIndexOf('.');
            if (dot > 0)
            {
                var owner = ResolveTypeName(name.Substring(0, dot), ctx);
                return owner == null ? null : FindBindable(owner, name.Substring(dot + 1));
            }
            var style = stack.OfType<Style>().LastOrDefault();
            var bp = style?.TargetType != null ? FindBindable(style.TargetType, name) : null;
            if (bp == null) Trace("Setter property " + name + " not found on " + style?.TargetType);
            return bp;
        }

        void BindEvent(object obj, EventInfo ev, string handler)
        {
            var invoke = ev.EventHandlerType.GetMethod("Invoke");
            var count = invoke.GetParameters().Length;
            for (var t = root?.GetType(); t != null; t = t.BaseType)
            {
                var methods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == handler && m.GetParameters().Length == count);
                foreach (var m in methods)
                {
                    var d = Delegate.CreateDelegate(ev.EventHandlerType, root, m, false);
                    if (d == null) continue;
                    ev.AddEventHandler(obj, d);
                    return;
                }
            }
            Trace("handler " + handler + " for " + obj.GetType().Name + "." + ev.Name + " not found on " + root?.GetType());
        }

        static readonly System.Collections.Concurrent.ConcurrentDictionary<(Type, string), BindableProperty> bindables = new System.Collections.Concurrent.ConcurrentDictionary<(Type, string), BindableProperty>();
        static readonly System.Collections.Concurrent.ConcurrentDictionary<(Type, string), PropertyInfo> properties = new System.Collections.Concurrent.ConcurrentDictionary<(Type, string), PropertyInfo>();
        static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, string> contentProperties = new System.Collections.Concurrent.ConcurrentDictionary<Type, string>();

        internal static BindableProperty FindBindable(Type type, string name) => bindables.GetOrAdd((type, name), k => FindBindableCore(k.Item1, k.Item2));
        internal static PropertyInfo FindProperty(Type type, string name) => properties.GetOrAdd((type, name), k => FindPropertyCore(k.Item1, k.Item2));

        static BindableProperty FindBindableCore(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var f = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (f != null && f.FieldType == typeof(BindableProperty)) return (BindableProperty)f.GetValue(null);
            }
            return null;
        }

        static PropertyInfo FindPropertyCore(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (p != null) return p;
            }
            return null;
        }

        #endregion

        #region markup extensions

        /// <summary>An attribute value: a markup extension's result, or the literal string.</summary>
        object EvaluateAttribute(string s, XElement ctx, object target, string property)
        {
            if (s.StartsWith("{}")) return s.Substring(2);
            if (!s.StartsWith("{")) return s;
            int i = 0;
            var node = MarkupNode.Parse(s, ref i);
            return Evaluate(node, ctx, target, property);
        }

        object Evaluate(object v, XElement ctx, object target, string property) =>
            v is MarkupNode n ? Evaluate(n, ctx, target, property) : v;

        object Arg(MarkupNode m, string key, XElement ctx)
        {
            if (m.Named.TryGetValue(key, out var v)) return Evaluate(v, ctx, null, null);
            return m.Positional.Count > 0 ? Evaluate(m.Positional[0], ctx, null, null) : null;
        }

        object Evaluate(MarkupNode m, XElement ctx, object target, string property)
        {
            var ns = NamespaceOf(m.Prefix, ctx);
            var name = m.Name.EndsWith("Extension") ? m.Name.Substring(0, m.Name.Length - 9) : m.Name;
            if (IsX(ns) || ns == FormsUri)
            {
                switch (name)
                {
                    case "Static": return StaticMember(Arg(m, "Member", ctx) as string, ctx);
                    case "StaticResource": return Lookup(Arg(m, "Key", ctx) as string);
                    case "DynamicResource": return new DynamicKey { Key = (Arg(m, "Key", ctx) as string)?.Trim() };
                    case "Reference": return Reference(Arg(m, "Name", ctx) as string);
                    case "Null": return null;
                    case "Type": return ResolveTypeName(Arg(m, "TypeName", ctx) as string, ctx);
                    case "Binding": return MakeBinding(m, ctx);
                    case "OnPlatform":
                    case "OnIdiom":
                        {
                            // The markup-extension forms of OnPlatform and OnIdiom use the same
                            // fixed "Android" and "Phone" choices as the element forms.
                            // Xamarin.Forms uses the running platform and idiom.
                            var key = name == "OnPlatform" ? "Android" : "Phone";
                            if (m.Named.TryGetValue(key, out var pv) || m.Named.TryGetValue("Default", out pv)) return Evaluate(pv, ctx, target, property);
                            return Skip;
                        }
                }
            }
            var type = ResolveType(ns, m.Name + "Extension", null) ?? ResolveType(ns, m.Name, null);
            // An unknown markup extension yields Skip, so the member is left unset. Xamarin.Forms
            // throws a XamlParseException for a type it cannot resolve.
            if (type == null) { Trace("unknown markup extension " + m.Prefix + ":" + m.Name); return Skip; }
            var ext = Activator.CreateInstance(type, true);
            if (m.Positional.Count > 0)
            {
                var cp = ContentPropertyName(type);
                if (cp != null) SetMember(ext, ctx, null, cp, Evaluate(m.Positional[0], ctx, null, null), false);
            }
            foreach (var kv in m.Named) SetMember(ext, ctx, null, kv.Key, Evaluate(kv.Value, ctx, null, null), false);
            if (ext is IMarkupExtension me) return me.ProvideValue(new ValueTargetProvider(target, property));
            return ext;
        }

        object MakeBinding(MarkupNode m, XElement ctx)
        {
            var path = m.Positional.Count > 0 ? Evaluate(m.Positional[0], ctx, null, null) as string : null;
            var b = new Binding(string.IsNullOrWhiteSpace(path) ? "." : path.Trim());
            foreach (var kv in m.Named) SetMember(b, ctx, null, kv.Key, Evaluate(kv.Value, ctx, null, null), false);
            return b;
        }

        object StaticMember(string member, XElement ctx)
        {
            if (member == null) return null;
            member = member.Trim();
            var dot = member.LastIndexOf('.');
            var type = dot > 0 ? ResolveTypeName(member.Substring(0, dot), ctx) : null;
            if (type == null) { Trace("x:Static type not found: " + member); return null; }
            var field = type.GetField(member.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (field != null) return field.GetValue(null);
            var prop = type.GetProperty(member.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (prop != null) return prop.GetValue(null);
            Trace("x:Static member not found: " + member);
            return null;
        }

        sealed class ValueTargetProvider : IServiceProvider, IProvideValueTarget
        {
            public ValueTargetProvider(object target, object property) { TargetObject = target; TargetProperty = property; }
            public object TargetObject { get; }
            public object TargetProperty { get; }
            /// <summary>
            /// Only IProvideValueTarget is answered, and every other service request gives null.
            /// The service provider in Xamarin.Forms also supplies IXamlTypeResolver and
            /// IRootObjectProvider, so a custom extension that asks for those gets null here.
            /// </summary>
            public object GetService(Type serviceType) => serviceType == typeof(IProvideValueTarget) ? this : null;
        }

        #endregion

        #region types

        static string NamespaceOf(string prefix, XElement ctx)
        {
            if (string.IsNullOrEmpty(prefix)) return ctx.GetDefaultNamespace().NamespaceName;
            return ctx.GetNamespaceOfPrefix(prefix)?.NamespaceName ?? "";
        }

        Type[] TypeArgs(XElement e)
        {
            var targs = XAttr(e, "TypeArguments");
            if (string.IsNullOrWhiteSpace(targs)) return null;
            return targs.Split(',').Select(a => ResolveTypeName(a.Trim(), e) ?? typeof(object)).ToArray();
        }

        /// <summary>"prefix:Name" (or "Name" in the default xmlns) to a type.</summary>
        internal Type ResolveTypeName(string qualified, XElement ctx)
        {
            if (string.IsNullOrWhiteSpace(qualified)) return null;
            qualified = qualified.Trim();
            var i = qualified.IndexOf(':');
            var prefix = i < 0 ? null : qualified.Substring(0, i);
            var name = i < 0 ? qualified : qualified.Substring(i + 1);
            return ResolveType(NamespaceOf(prefix, ctx), name, null);
        }

        /// <summary>A Type attribute value: "{x:Type p:Name}" or "p:Name".</summary>
        Type ResolveTypeValue(string value, XElement ctx)
        {
            if (value == null) return null;
            return value.StartsWith("{") ? EvaluateAttribute(value, ctx, null, null) as Type : ResolveTypeName(value, ctx);
        }

        static readonly Dictionary<string, Type> intrinsic = new Dictionary<string, Type>
        {
            { "String", typeof(string) }, { "Object", typeof(object) }, { "Boolean", typeof(bool) }, { "Int32", typeof(int) },
            { "Int64", typeof(long) }, { "Int16", typeof(short) }, { "Double", typeof(double) }, { "Single", typeof(float) },
            { "Decimal", typeof(decimal) }, { "Byte", typeof(byte) }, { "Char", typeof(char) }, { "TimeSpan", typeof(TimeSpan) },
            { "DateTime", typeof(DateTime) }, { "Uri", typeof(Uri) },
        };

        static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Type> typeCache = new System.Collections.Concurrent.ConcurrentDictionary<string, Type>();
        static readonly HashSet<Assembly> referencesLoaded = new HashSet<Assembly>();

        Type ResolveType(string nsUri, string name, Type[] typeArgs)
        {
            if (IsX(nsUri)) return intrinsic.TryGetValue(name, out var xt) ? xt : null;
            string[] namespaces;
            string asmName = null;
            if (nsUri == FormsUri) namespaces = new[] { "Xamarin.Forms", "Xamarin.Forms.Xaml" };
            else if (nsUri.StartsWith("clr-namespace:"))
            {
                var parts = nsUri.Substring("clr-namespace:".Length).Split(';');
                namespaces = new[] { parts[0].Trim() };
                var a = parts.Skip(1).Select(p => p.Trim()).FirstOrDefault(p => p.StartsWith("assembly="));
                if (a != null) asmName = a.Substring("assembly=".Length).Trim();
            }
            else if (nsUri.StartsWith("using:")) namespaces = new[] { nsUri.Substring(6).Trim() };
            else return null;
            var arity = typeArgs?.Length ?? 0;
            foreach (var n in namespaces)
            {
                var full = n + "." + name + (arity > 0 ? "`" + arity : "");
                if (!typeCache.TryGetValue(full, out var t))
                {
                    t = FindType(full, asmName);
                    if (t != null) typeCache[full] = t;
                }
                if (t != null) return arity > 0 ? t.MakeGenericType(typeArgs) : t;
            }
            return null;
        }

        Type FindType(string fullName, string asmName)
        {
            var t = asm.GetType(fullName) ?? typeof(BindableObject).Assembly.GetType(fullName);
            if (t != null) return t;
            lock (referencesLoaded)
                if (referencesLoaded.Add(asm))
                    foreach (var r in asm.GetReferencedAssemblies())
                        try { Assembly.Load(r); } catch (Exception) { }
            if (asmName != null)
                try { t = Assembly.Load(new AssemblyName(asmName)).GetType(fullName); } catch (Exception) { }
            if (t != null) return t;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                try { t = a.GetType(fullName); } catch (Exception) { }
                if (t != null) return t;
            }
            return null;
        }

        #endregion
    }

    /// <summary>A parsed markup extension: {Prefix:Name positional, Key=value, ...}; values are strings or nested nodes.</summary>
    internal sealed class MarkupNode
    {
        public string Prefix;
        public string Name;
        public readonly List<object> Positional = new List<object>();
        public readonly Dictionary<string, object> Named = new Dictionary<string, object>();

        public static MarkupNode Parse(string s, ref int i)
        {
            var node = new MarkupNode();
            i++; // '{'
            SkipWs(s, ref i);
            int start = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && s[i] != '}' && s[i] != ',') i++;
            var full = s.Substring(start, i - start);
            var colon = full.IndexOf(':');
            node.Prefix = colon < 0 ? null : full.Substring(0, colon);
            node.Name = colon < 0 ? full : full.Substring(colon + 1);
            while (i < s.Length)
            {
                SkipWs(s, ref i);
                if (i >= s.Length) break;
                if (s[i] == '}') { i++; break; }
                if (s[i] == ',') { i++; continue; }
                if (s[i] == '{') { node.Positional.Add(Parse(s, ref i)); continue; }
                var token = ReadToken(s, ref i, true, out _);
                if (i < s.Length && s[i] == '=')
                {
                    i++;
                    SkipWs(s, ref i);
                    object value;
                    if (i < s.Length && s[i] == '{' && !(i + 1 < s.Length && s[i + 1] == '}')) value = Parse(s, ref i);
                    else
                    {
                        var v = ReadToken(s, ref i, false, out var quoted);
                        value = quoted ? v : v.Trim();
                    }
                    node.Named[token.Trim()] = value;
                }
                else node.Positional.Add(token.Trim());
            }
            return node;
        }

        static void SkipWs(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

        /// <summary>Reads up to a top-level ',' or '}' (or '=' for a key); a '...' or "..." value is taken as written.</summary>
        static string ReadToken(string s, ref int i, bool key, out bool quoted)
        {
            quoted = false;
            SkipWs(s, ref i);
            if (!key && i < s.Length && (s[i] == '\'' || s[i] == '"'))
            {
                var q = s[i++];
                var sb = new System.Text.StringBuilder();
                while (i < s.Length && s[i] != q)
                {
                    if (s[i] == '\\' && i + 1 < s.Length) i++;
                    sb.Append(s[i++]);
                }
                i++;
                quoted = true;
                SkipWs(s, ref i);
                return sb.ToString();
            }
            var b = new System.Text.StringBuilder();
            int depth = 0;
            while (i < s.Length)
            {
                var c = s[i];
                if (c == '\\' && i + 1 < s.Length) { b.Append(s[i + 1]); i += 2; continue; }
                if (c == '{') depth++;
                else if (c == '}') { if (depth == 0) break; depth--; }
                else if (depth == 0 && (c == ',' || (key && c == '='))) break;
                b.Append(c);
                i++;
            }
            return b.ToString();
        }
    }
}
