// Stands in for Xamarin.Forms.Xaml's value converters: XAML strings to Thickness, Color, LayoutOptions, GridLength, font sizes, enums, ...
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    internal static class Converter
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// Conversion here follows a fixed list of types. After that it tries named static members,
        /// implicit operators and string constructors. The Xamarin.Forms XAML loader also honours
        /// TypeConverter attributes on types and properties, which this code never consults.
        /// </summary>
        public static object Convert(object value, Type target, object targetObject, XElement ctx = null, XamlLoader loader = null)
        {
            if (target == null || value == null) return value;
            if (target.IsInstanceOfType(value)) return value;
            var under = Nullable.GetUnderlyingType(target);
            if (under != null) target = under;
            if (value is string s) return FromString(s, target, targetObject, ctx, loader);
            var op = Implicit(value.GetType(), target);
            if (op != null) return op.Invoke(null, new[] { value });
            if (target.IsEnum && value is IConvertible) return Enum.ToObject(target, value);
            if (target == typeof(string)) return System.Convert.ToString(value, inv);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                try { return System.Convert.ChangeType(value, target, inv); } catch (Exception) { }
            return value;
        }

        static MethodInfo Implicit(Type from, Type to) =>
            to.GetMethods(BindingFlags.Public | BindingFlags.Static).Concat(from.GetMethods(BindingFlags.Public | BindingFlags.Static))
              .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == to && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));

        static double[] Numbers(string s) =>
            s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => double.Parse(x, NumberStyles.Float, inv)).ToArray();

        static object FromString(string s, Type t, object targetObject, XElement ctx, XamlLoader loader)
        {
            var str = s.Trim();
            if (t == typeof(string) || t == typeof(object)) return s;
            if (t.IsEnum)
            {
                var names = str.Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim());
                if (str.Length == 0) return Activator.CreateInstance(t);
                return Enum.Parse(t, string.Join(",", names), true);
            }
            if (t == typeof(bool)) return bool.Parse(str);
            if (t == typeof(double) || t == typeof(float))
            {
                if (!double.TryParse(str, NumberStyles.Float, inv, out var d))
                {
                    if (Enum.TryParse<NamedSize>(str, true, out var named)) d = Device.GetNamedSize(named, targetObject?.GetType() ?? typeof(Label));
                    else throw new FormatException("'" + s + "' is not a number");
                }
                return t == typeof(float) ? (object)(float)d : d;
            }
            if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(str, t, inv);
            if (t == typeof(DateTime)) return DateTime.Parse(str, inv);
            if (t == typeof(TimeSpan)) return TimeSpan.Parse(str, inv);
            if (t == typeof(Uri)) return new Uri(str, UriKind.RelativeOrAbsolute);
            if (t == typeof(Type)) return loader?.ResolveTypeName(str, ctx);
            if (t == typeof(Thickness))
            {
                var n = Numbers(str);
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (t == typeof(Color))
            {
                if (str.StartsWith("#")) return Color.FromHex(str);
                if (str.StartsWith("Color.")) str = str.Substring(6);
            }
            if (t == typeof(GridLength)) return Length(str);
            if (t == typeof(Rectangle)) { var n = Numbers(str); return new Rectangle(n[0], n[1], n[2], n[3]); }
            if (t == typeof(Point)) { var n = Numbers(str); return new Point(n[0], n[1]); }
            if (t == typeof(Size)) { var n = Numbers(str); return new Size(n[0], n[1]); }
            if (t == typeof(RowDefinitionCollection))
            {
                var c = new RowDefinitionCollection();
                foreach (var part in str.Split(',')) c.Add(new RowDefinition { Height = Length(part.Trim()) });
                return c;
            }
            if (t == typeof(ColumnDefinitionCollection))
            {
                var c = new ColumnDefinitionCollection();
                foreach (var part in str.Split(',')) c.Add(new ColumnDefinition { Width = Length(part.Trim()) });
                return c;
            }
            if (t == typeof(ImageSource)) return ImageSource.FromFile(str);
            // named static members: Color.White, LayoutOptions.FillAndExpand, Keyboard.Numeric, ...
            var member = str.StartsWith(t.Name + ".") ? str.Substring(t.Name.Length + 1) : str;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase;
            var f = t.GetField(member, flags);
            if (f != null && t.IsAssignableFrom(f.FieldType)) return f.GetValue(null);
            var p = t.GetProperty(member, flags);
            if (p != null && t.IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0) return p.GetValue(null);
            var op = Implicit(typeof(string), t);
            if (op != null) return op.Invoke(null, new object[] { s });
            var ctor = t.GetConstructor(new[] { typeof(string) });
            if (ctor != null) return ctor.Invoke(new object[] { s });
            throw new FormatException("cannot convert '" + s + "' to " + t.Name);
        }

        static GridLength Length(string s)
        {
            if (string.Equals(s, "Auto", StringComparison.OrdinalIgnoreCase)) return GridLength.Auto;
            if (s.EndsWith("*"))
            {
                var n = s.Substring(0, s.Length - 1).Trim();
                return new GridLength(n.Length == 0 ? 1 : double.Parse(n, NumberStyles.Float, inv), GridUnitType.Star);
            }
            return new GridLength(double.Parse(s, NumberStyles.Float, inv), GridUnitType.Absolute);
        }
    }
}
